/*
 * Plays the map scene through commands (waits, kills, field settings and clicks) and checks the
 * clock, game over and mission complete, rewards and level unlocks, pausing and its buttons,
 * pickups, level events, bots and small effects. Ads counts the lines of captured output that
 * begin with "ad:", so a test can require exactly one ad for each end of game. KillAll kills
 * Enemy1 to Enemy3; the tests treat the mission as complete once all three are dead.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests
{
	const string Map = "Only_de_aztec";
	const string Gui = "click GuiController BtnController ";

	static int Ads (string output)
	{
		return output.Split ('\n').Count (l => l.StartsWith ("ad:"));
	}

	static string KillAll ()
	{
		return Play.Run ("kill Enemy1", "kill Enemy2", "kill Enemy3");
	}

	[Fact]
	public void ClockCountsDownFromEightMinutes ()
	{
		Play.Start (Map);
		Play.Run ("wait 0.03");
		// The clock starts at 08:00, and after about two seconds in total it reads 07:58.
		Assert.Equal ("08:00", Play.Text ("timeText"));
		Play.Run ("wait 1.97");
		Assert.Equal ("07:58", Play.Text ("timeText"));
		Assert.True (Play.Shows ("navigator"));
	}

	[Fact]
	public void RunningOutOfTimeKillsThePlayer ()
	{
		Play.Start (Map);
		// The text turns red somewhere between 10.1 and 9.9 seconds left. When the clock reaches
		// zero, the player's hit points drop to 0 and game over follows within two seconds.
		Play.Run ("wait 0.1", "set GameController timeCount 10.5", "wait 0.4");
		Assert.False (GameObject.Find ("timeText").GetComponent<Text> ().color.Equals (Color.red));
		Play.Run ("wait 0.2");
		Assert.True (GameObject.Find ("timeText").GetComponent<Text> ().color.Equals (Color.red));
		Play.Run ("wait 10");
		Assert.Equal ("00:00", Play.Text ("timeText"));
		Assert.Equal (0, GameObject.Find ("FPS Player").GetComponent<FPSPlayer> ().hitPoints);
		Play.Run ("wait 2");
		Assert.True (GuiController.gameOver);
	}

	[Fact]
	public void GameOverAtTwoHitPointsOrFewer ()
	{
		Play.Start (Map);
		// 3 hit points do not end the game, and the health bar fill reads hit points over 100,
		// here 0.03.
		string output = Play.Run ("wait 0.1", "set FPSPlayer hitPoints 3", "wait 3");
		Assert.False (GuiController.gameOver);
		Assert.Equal (0.03f, GameObject.Find ("healthIMage").GetComponent<Image> ().fillAmount, 3);
		// At 2 hit points the game ends between 1.9 and 2.1 seconds later. The play panels are
		// hidden at once, but the game-over panel only appears after the further six seconds.
		output += Play.Run ("set FPSPlayer hitPoints 2", "wait 1.9");
		Assert.False (GuiController.gameOver);
		output += Play.Run ("wait 0.2");
		Assert.False (Play.Shows ("GamePlayPanel") || Play.Shows ("navigator") || Play.Shows ("GameOverPanel"));
		output += Play.Run ("wait 1", "wait 5");
		Assert.True (Play.Shows ("GameOverPanel"));
		Assert.Equal (1, Ads (output));
	}

	[Fact]
	public void MissionCompletesWhenNoEnemyIsLeft ()
	{
		Play.Start (Map);
		string output = Play.Run ("wait 0.1", "kill Enemy2", "wait 0.1");
		Assert.Equal ("3/1", Play.Text ("enemiesText"));
		// After the last kill, missionComplete is set by 2.1 seconds. The complete panel shows
		// later, and exactly one ad is printed across the whole sequence.
		output += KillAll () + Play.Run ("wait 2.1");
		Assert.True (GuiController.missionComplete);
		Assert.False (Play.Shows ("GamePlayPanel") || Play.Shows ("navigator") || Play.Shows ("MissionCompletePanel"));
		output += Play.Run ("wait 1", "wait 5");
		Assert.True (Play.Shows ("MissionCompletePanel"));
		Assert.Equal (1, Ads (output));
	}

	[Fact]
	public void GameOverWinsOverCompleteInTheSameFrame ()
	{
		Play.Start (Map);
		// Low health and the last kill arrive in the same run, and the game-over panel takes
		// precedence over mission complete, with a single ad.
		string output = Play.Run ("wait 0.1", "set FPSPlayer hitPoints 1", "kill Enemy1", "kill Enemy2", "kill Enemy3", "wait 5");
		Assert.True (Play.Shows ("GameOverPanel") && !Play.Shows ("MissionCompletePanel"));
		Assert.Equal (1, Ads (output));
	}

	[Theory]
	[InlineData (5, 60, true)]
	[InlineData (6, 70, false)]
	[InlineData (10, 150, false)]
	public void RewardIsTheLevelBonusPlusTimeBonusUpToLevelFive (int level, int bonus, bool timed)
	{
		Play.Start (Map, ("FirstTimeCoins", 1), ("TotalCoins", 100), ("SelectLevel", level));
		// The clock is set to 125.5 seconds before the kills, so the time bonus can be computed.
		Play.Run ("wait 0.1", "set GameController timeCount 125.5");
		KillAll ();
		Play.Run ("wait 3.1");
		// The cast applies before the division, so (int)123.4 = 123 and 123 / 10 = 12. For
		// example, level 5 gives 100 + 60 + 12 = 172 coins, while level 6 gives 100 + 70 = 170
		// because there is no time bonus after level five. The 2.1 is the time the expectation
		// assumes runs off the clock before the reward is taken.
		int timeBonus = (int)(125.5f - 2.1f) / 10;
		Assert.Equal (100 + bonus + (timed ? timeBonus : 0), Play.Coins);
		Assert.Equal (bonus + "", Play.Text ("missionBonusText"));
		Assert.Equal (timeBonus + "", Play.Text ("timeBonusText"));
		Assert.Equal (Play.Coins + "", Play.Text ("totalScoreText"));
		Assert.Equal (level + 1, PlayerPrefs.GetInt ("SelectLevel"));
		// Completing level L stores L + 1 as the selected level and unlocks the key for map plus
		// "_level_" plus (L + 1).
		Assert.Equal (1, PlayerPrefs.GetInt (Map + "_level_" + (level + 1)));
	}

	[Fact]
	public void NextLoadsTheSameMapAtTheNextLevel ()
	{
		Play.Start (Map, ("SelectLevel", 2));
		Play.Run ("wait 0.1");
		KillAll ();
		// Next shows the loading panel and reloads the same map about a second later, with
		// SelectLevel moved from 2 to 3.
		Play.Run ("wait 3.1", Gui + "Next");
		Assert.True (Play.Shows ("loadingPanel"));
		Assert.Contains ("scene: " + Map, Play.Run ("wait 1.1"));
		Assert.Equal (3, PlayerPrefs.GetInt ("SelectLevel"));
	}

	[Fact]
	public void PauseStopsTheClockUntilResume ()
	{
		Play.Start (Map);
		MainMenu_Script.adCountShow = 2;
		// The first pause at a count of 2 shows a video ad. The clock freezes at 07:59 with
		// timeScale at 0. Later pauses in the same scene print no ad, and the clock only moves
		// again while resumed.
		string output = Play.Run ("wait 0.1", Gui + "Pause", "wait 2");
		Assert.Equal ("07:59", GameObject.Find ("Canvas").GetComponent<GuiController> ().timeText.text);
		Assert.True (Play.Shows ("PausePanel") && !Play.Shows ("GamePlayPanel") && !Play.Shows ("navigator"));
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("ad: Unity Ads video", output);
		Assert.DoesNotContain ("ad:", Play.Run (Gui + "Resume", Gui + "Pause", Gui + "Resume", "wait 1"));
		Assert.Equal ("07:58", Play.Text ("timeText"));
		Play.Run ("click GuiController Setting");
		Assert.True (Play.Shows ("settingPannel") && Time.timeScale == 0);
		Play.Run ("click GuiController settingsResume");
		Assert.True (Play.Shows ("GamePlayPanel") && !Play.Shows ("settingPannel") && Time.timeScale == 1);
	}

	[Fact]
	public void PausePanelRestartsOrGoesToTheMenu ()
	{
		Play.Start (Map);
		// Restart reloads the map straight away. Menu shows the loading panel first and loads the
		// menu within 1.1 seconds.
		Assert.Contains ("scene: " + Map, Play.Run ("wait 0.1", Gui + "Pause", Gui + "Restart"));
		Play.Run ("wait 0.1", Gui + "Pause", Gui + "Menu");
		Assert.True (Play.Shows ("loadingPanel"));
		Assert.Contains ("scene: Menu", Play.Run ("wait 1.1"));
	}

	[Theory]
	[InlineData ("Restart", "scene: " + Map, "")]
	[InlineData ("Menu", "scene: Menu", "Menu")]
	[InlineData ("DogSelection", "scene: Menu", "DogSelection")]
	public void GameOverPanelButtons (string button, string scene, string panel)
	{
		Play.Start (Map);
		Play.Run ("wait 0.1", "set FPSPlayer hitPoints 0", "wait 3.2");
		string output = Play.Run (Gui + button, "wait 1.2");
		Assert.Contains (scene, output);
		// An empty panel skips the check. Otherwise the named menu panel must show and the other
		// one must not, and && binds tighter than ||.
		Assert.True (panel == "" || Play.Shows (panel) && !Play.Shows (panel == "Menu" ? "DogSelection" : "Menu"));
	}

	[Fact]
	public void PickupsSpawnOnceTheSpawnerIsEnabledAtFourSeconds ()
	{
		Play.Start (Map);
		// Nothing spawns before four seconds. By 4.1 seconds the spawner is enabled and the first
		// pickup sits at (5, 0, 5), and five seconds later there are two pickups.
		Play.Run ("wait 3.9");
		Assert.False (Play.Shows ("pickUp(Clone)"));
		Play.Run ("wait 0.2");
		Assert.True (GameObject.Find ("ammoGen").GetComponent<spawnPickUps> ().enabled);
		Assert.Equal (new Vector3 (5, 0, 5), GameObject.Find ("pickUp(Clone)").transform.position);
		Play.Run ("wait 5");
		Assert.Equal (2, Engine.sceneObjects.Count (g => g.name == "pickUp(Clone)"));
	}

	[Theory]
	[InlineData (0)]
	[InlineData (3)]
	[InlineData (6)]
	[InlineData (7)]
	public void LevelEventsPlayTheirVoiceOrPutOutTheirFire (int level)
	{
		Play.Start (Map, ("SelectLevel", level));
		Play.Run ("wait 3.1");
		// Only level 0 shows the censor object, plays l1_Audio and starts the police walk
		// animation. Levels 6 and 7 remove fire07 and fire08 respectively.
		Assert.Equal (level == 0, Play.Shows ("censor"));
		Assert.Equal (level == 0 ? "l1_Audio" : null, GameObject.Find ("MissionVoices").GetComponent<AudioSource> ().played?.name);
		Assert.Equal (level == 0 ? "Walk with carbine aimed" : null, GameObject.Find ("policeLevel01").GetComponent<Animation> ().playing);
		Assert.Equal (level != 6, Play.Shows ("fire07"));
		Assert.Equal (level != 7, Play.Shows ("fire08"));
	}

	[Theory]
	[InlineData (2, 2)]
	[InlineData (3, 3)]
	[InlineData (5, 5)]
	[InlineData (4, 0)]
	public void BotsChosenOnTheMenuJoinTheLevel (int chosen, int active)
	{
		const string Menu = "click MainMenu_Script BtnController ";
		Play.Start ("Menu");
		// The bot count is chosen on the menu and then the full path to the map is followed:
		// selection, Play, level 1. The map then shows that many bots; a choice of 4 leaves none
		// active.
		string output = Play.Run ("wait 0.1", Menu + "Play", "wait 0.6", Menu + "Bots " + chosen, Menu + "Bot Selection Next", Menu + "BulletNext",
			"click PlayerSelection_Script BtnController Play", "wait 1.6", "click LevelSelection_Script BtnController LevelSelection1", "wait 2.2");
		Assert.Contains ("scene: " + Map, output);
		Assert.Equal (active, Enumerable.Range (1, 5).Count (i => Play.Shows ("bot" + i)));
	}

	[Fact]
	public void DogWalksBetweenItsTargetsAfterTheMission ()
	{
		Play.Start (Map);
		Play.Run ("wait 0.1");
		KillAll ();
		// 2.5 seconds after the kills the dog is still idle and followPoint has been detached. A
		// second later it walks.
		Play.Run ("wait 2.5");
		Transform dog = GameObject.Find ("Dog").transform;
		Assert.Null (dog.GetComponent<Animation> ().playing);
		Assert.Null (GameObject.Find ("followPoint").transform.parent);
		Play.Run ("wait 1");
		Assert.Equal ("walk", dog.GetComponent<Animation> ().playing);
		// The loop steps 0.03 seconds at a time for at most 900 steps (27 seconds) until the dog
		// is within 1 unit of target1.
		for (int i = 0; i < 900 && (dog.position - GameObject.Find ("target1").transform.position).magnitude >= 1; i++)
			Play.Run ("wait 0.03");
		Assert.True ((dog.position - GameObject.Find ("target1").transform.position).magnitude < 1);
		Play.Run ("wait 5");
		Assert.True (dog.position.x > -8);
	}

	[Fact]
	public void LightBlinksEverySecond ()
	{
		Play.Start (Map);
		Light light = GameObject.Find ("Light").GetComponent<Light> ();
		// The light is on just before one second, off just after it, and on again a second later.
		Play.Run ("wait 0.97");
		Assert.True (light.enabled);
		Play.Run ("wait 0.1");
		Assert.False (light.enabled);
		Play.Run ("wait 1");
		Assert.True (light.enabled);
	}

	[Fact]
	public void PanelsFadeWhenEnabled ()
	{
		Play.Start ("Splash");
		// The stub's CrossFadeAlpha sets alpha immediately, so the fade's target can be read
		// without waiting: 0 for the splash image and 0.5 for the game-over panel.
		Assert.Equal (0, GameObject.Find ("SplashImage").GetComponent<Image> ().alpha);
		Play.Start (Map);
		Play.Run ("wait 0.1", "set FPSPlayer hitPoints 0", "wait 3.2");
		Assert.Equal (0.5f, GameObject.Find ("GameOverPanel").GetComponent<Image> ().alpha);
	}

	[Fact]
	public void TheCrosshairNeverTakesClicks ()
	{
		Play.Start (Map);
		// The crosshair rejects raycasts at any point, so it never takes clicks.
		Assert.False (GameObject.Find ("crosshair").GetComponent<GraphicIgnoreRaycast> ().IsRaycastLocationValid (new Vector2 (1, 1), null));
	}
}
