/*
 * Checks that the splash scene clears FromLevel, shows a splash ad and loads the menu after about
 * 3.5 seconds, and that the first run's 1500 coins are granted only once.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void SplashStartsTheAdsClearsFromLevelAndLoadsTheMenu ()
	{
		Play.Start ("Splash", ("FromLevel", 1));
		string output = Play.Run ("wait 3.4");
		Assert.Equal ("Splash", Engine.sceneName);
		Assert.Equal (0, PlayerPrefs.GetInt ("FromLevel"));
		Assert.Contains ("ad: StartApp splash", output);
		Assert.Contains ("scene: Menu", Play.Run ("wait 0.2"));
	}

	[Fact]
	public void FirstRunGivesFifteenHundredCoinsOnce ()
	{
		Play.Start ("Menu");
		Play.Run ("wait 0.1");
		Assert.Equal (1500, PlayerPrefs.GetInt ("TotalCoins"));
		// Reloading the menu keeps the coin text at 1500, so the grant is not repeated.
		Play.Capture (() => Engine.Load ("Menu"));
		Assert.Contains ("  totalScore \"1500 \"", Play.Run ("wait 0.1", "show"));
	}
}
