/*
 * Drives the menu scene through text commands and checks what the tests can observe: which objects
 * are found, what texts read, which preferences are saved, and what the captured console output
 * says about ads, store pages and scene loads. Each test starts with Play.Start, which clears
 * preferences and resets the shared static fields, then sends commands through Play.Run. The
 * constants below are command prefixes that end in a space, so a button name or argument can
 * follow. Play.Start puts MainMenu_Script.adCountShow back to 1, so any test that expects an ad
 * must set the count after starting.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests
{
	const string Menu = "click MainMenu_Script BtnController ";
	const string Select = "click PlayerSelection_Script BtnController ";
	const string Shop = "click WeaponCaches ";

	/// <summary>
	/// Opens the menu straight on the selection screen, with optional preferences seeded first.
	/// </summary>
	static void OpenSelection (params (string key, int value)[] prefs)
	{
		Play.Start ("Menu", prefs);
		// This has to come after Play.Start, because Play.Start sets dogSelection back to false.
		// With it set, StartPanelAndCoinTextFollowTheSliderController finds DogSelection showing
		// and Menu hidden.
		SliderController.dogSelection = true;
		Play.Run ("wait 0.1");
	}

	[Fact]
	public void PlayShowsLoadingThenBotSelectionWithCoins ()
	{
		Play.Start ("Menu");
		// The output of both runs is joined before the check. The count is still 1 from
		// Play.Start, so no interstitial is expected here, whereas AdsAlternateOnTheSharedCount
		// gets an AdMob one with the count at 2.
		string output = Play.Run ("wait 0.1", Menu + "Play");
		Assert.True (Play.Shows ("loading"));
		output += Play.Run ("wait 0.5");
		Assert.False (Play.Shows ("loading") || Play.Shows ("Menu"));
		Assert.True (Play.Shows ("BotSelection") && Play.Shows ("Coins"));
		Assert.DoesNotContain ("interstitial", output);
	}

	[Fact]
	public void MenuButtonsOpenTheirPanels ()
	{
		Play.Start ("Menu");
		Play.Run ("wait 0.1", Menu + "Play", "wait 0.5", Menu + "Bot Selection Next");
		Assert.True (Play.Shows ("bulletWindow") && !Play.Shows ("BotSelection"));
		Play.Run (Menu + "BulletBack");
		Assert.True (Play.Shows ("BotSelection") && !Play.Shows ("bulletWindow"));
		Play.Run (Menu + "Bot Selection Next", Menu + "BulletNext");
		Assert.True (Play.Shows ("DogSelection") && !Play.Shows ("bulletWindow"));
		// Restarting gives a fresh menu, so Back is tested from BotSelection without the panels
		// opened above.
		Play.Start ("Menu");
		Play.Run ("wait 0.1", Menu + "Play", "wait 0.5", Menu + "Bot Selection Back");
		Assert.True (Play.Shows ("Menu") && !Play.Shows ("BotSelection"));
		// Rate and More print the store pages they open to the console, and the assertions below
		// match those lines.
		string output = Play.Run (Menu + "Rate", Menu + "More");
		Assert.Contains ("url: https://play.google.com/store/apps/details?id=com.example.shooter", output);
		Assert.Contains ("url: https://play.google.com/store/apps/developer?id=Example+Studio", output);
		Play.Run (Menu + "Exit");
		Assert.True (Play.Shows ("exitPanel"));
		Play.Run (Menu + "Attachments");
		Assert.True (Play.Shows ("AttachmentSystem") && !Play.Shows ("Menu"));
	}

	[Fact]
	public void EscapeOpensTheExitPanelOnlyWhileTheMenuShows ()
	{
		Play.Start ("Menu");
		// Escape is pressed while BotSelection covers the menu, so the exit panel must stay shut.
		// Once Back returns to the menu, the same key opens it.
		Play.Run ("wait 0.1", Menu + "Play", "wait 0.5", "key Escape");
		Assert.False (Play.Shows ("exitPanel"));
		Play.Run (Menu + "Bot Selection Back", "key Escape");
		Assert.True (Play.Shows ("exitPanel"));
	}

	[Fact]
	public void AdsAlternateOnTheSharedCount ()
	{
		Play.Start ("Menu");
		MainMenu_Script.adCountShow = 2;
		// With the count set to 2, pressing Play leads to an AdMob interstitial within the waits.
		Assert.Contains ("ad: AdMob interstitial", Play.Run ("wait 0.1", Menu + "Play", "wait 1.5"));
		Play.Start ("Menu", ("FromLevel", 1));
		// Play.Start set the count to 1 just before loading. Reading 2 here means that loading the
		// menu with FromLevel set raised it by one.
		Assert.Equal (2, MainMenu_Script.adCountShow);
		MainMenu_Script.adCountShow = 2;
		// Reloading the menu with the count at 2 shows a Chartboost interstitial. The next reload,
		// with no reset in between, shows none.
		Assert.Contains ("ad: Chartboost interstitial", Play.Capture (() => Engine.Load ("Menu")));
		Assert.DoesNotContain ("interstitial", Play.Capture (() => Engine.Load ("Menu")));
	}

	[Fact]
	public void RewardedVideoAddsCoinsWhenFinished ()
	{
		Play.Start ("Menu");
		// The trailing 500 is the reward. 1500 first-run coins plus 500 gives the 2000 asserted
		// below.
		Play.Run ("wait 0.1", "click MainMenu_Script WatchVideo 500");
		Assert.Equal (2000, Play.Coins);
		Assert.True (Play.Shows ("gos_Cong"));
	}

	[Fact]
	public void NoVideoReadyShowsNotAvailableAndAddsNothing ()
	{
		Play.Start ("Menu");
		Play.Run ("wait 0.1");
		// No fill is switched on after the first wait, so the first-run 1500 coins are already
		// granted and must stay unchanged.
		Advertisement.noFill = true;
		Play.Run ("click MainMenu_Script WatchVideo 500");
		Assert.True (Play.Shows ("gos_VideoNotAvaiable"));
		Assert.False (Play.Shows ("gos_Video"));
		// The selection screen's video button also finds nothing. After two seconds the notice is
		// gone, no coins are added and entry 0 stays unbought.
		Play.Run ("click SliderController WatchVideo 0", "wait 2");
		Assert.False (Play.Shows ("gos_VideoNotAvaiable"));
		Assert.Equal (1500, Play.Coins);
		Assert.Equal (0, PlayerPrefs.GetInt ("isBIKE0Purchased"));
	}

	[Fact]
	public void StartPanelAndCoinTextFollowTheSliderController ()
	{
		// With FirstTimeCoins already 1, the preset 700 coins are kept instead of the 1500 a first
		// run gives.
		OpenSelection (("FirstTimeCoins", 1), ("TotalCoins", 700));
		Assert.True (Play.Shows ("DogSelection") && !Play.Shows ("Menu"));
		// The coin text carries a trailing space.
		Assert.Equal ("700 ", Play.Text ("totalScore"));
		Assert.True (Play.Shows ("gos_Video"));
	}

	[Fact]
	public void WatchingAVideoUnlocksTheCurrentEntry ()
	{
		OpenSelection ();
		// Next moves from entry 0 to entry 1, so the video unlocks entry 1 rather than the
		// starting one.
		Play.Run (Select + "Next", "click SliderController WatchVideo 0", "wait 0.1");
		Assert.Equal (1, PlayerPrefs.GetInt ("isBIKE1Purchased"));
		Assert.True (Play.Shows ("playButton") && !Play.Shows ("buyButton"));
	}

	[Fact]
	public void MapChoiceSetsTheLevelAndShowsOnlyItsImage ()
	{
		OpenSelection ();
		string[] maps = { "aztec", "nuke", "snow", "city" };
		// Map button i sets the level name to Scenes.Maps[i] and leaves only image i+1 showing.
		// For example, "snow" gives Scenes.Maps[2] and only image3 is shown.
		for (int i = 0; i < 4; i++) {
			Play.Run (Select + maps [i]);
			Assert.Equal (Scenes.Maps [i], PlayerSelection_Script.loadedLevelName);
			Assert.Equal (new[] { i + 1 }, Enumerable.Range (1, 4).Where (n => Play.Shows ("image" + n)));
		}
	}

	[Fact]
	public void BrowsingWrapsAndShowsBuyUntilBought ()
	{
		OpenSelection (("isBIKE2Purchased", 1));
		// Previous from entry 0 wraps around to entry 3, which is not bought and so shows Buy,
		// with only its mesh visible.
		Play.Run (Select + "Previous", "wait 0.5");
		Assert.Equal (3, PlayerSelection_Script.BIKEIndex);
		Assert.Equal ("De_Aztec", Play.Text ("headingText"));
		Assert.True (Play.Shows ("buyButton") && !Play.Shows ("playButton"));
		Assert.Equal (new[] { 3 }, Enumerable.Range (0, 4).Where (n => Play.Shows ("BIKEMeshObjs" + n)));
		// Next from entry 3 wraps around to entry 0, which shows Play without any purchase
		// preference.
		Play.Run (Select + "Next");
		Assert.Equal (" City ", Play.Text ("headingText"));
		Assert.True (Play.Shows ("playButton") && !Play.Shows ("buyButton"));
		// Two more steps go 0 to 1 to 2. Entry 2 was marked bought through the preferences, so
		// Play shows instead of Buy.
		Play.Run (Select + "Next", Select + "Next", "wait 0.1");
		Assert.Equal ("De_Nuke", Play.Text ("headingText"));
		Assert.True (Play.Shows ("playButton") && !Play.Shows ("buyButton"));
	}

	[Fact]
	public void BuyingAnEntryTakesItsPriceOnYes ()
	{
		OpenSelection (("FirstTimeCoins", 1), ("TotalCoins", 6000));
		// Two Nexts select entry 2. No closes the popup without charging, while Yes takes 6000 −
		// 1000 = 5000 coins and records the purchase.
		Play.Run (Select + "Next", Select + "Next", Select + "Buy");
		Assert.True (Play.Shows ("BuyPopUp"));
		Play.Run ("click buyPopUP BtnController No");
		Assert.False (Play.Shows ("BuyPopUp"));
		Assert.Equal (6000, Play.Coins);
		Play.Run (Select + "Buy", "click buyPopUP BtnController Yes", "wait 0.1");
		Assert.Equal (1000, Play.Coins);
		Assert.Equal (1, PlayerPrefs.GetInt ("isBIKE2Purchased"));
		Assert.True (Play.Shows ("DogSelection") && Play.Shows ("playButton") && !Play.Shows ("BuyPopUp"));
	}

	[Fact]
	public void TooFewCoinsOpenTheFailPopup ()
	{
		OpenSelection (("FirstTimeCoins", 1), ("TotalCoins", 2999));
		// Entry 1 costs more than 2999 coins, so the fail popup opens instead of the buy popup.
		// Backing out leaves the coins and the purchase flag unchanged.
		Play.Run (Select + "Next", Select + "Buy");
		Assert.True (Play.Shows ("buyPopUpFailed") && !Play.Shows ("BuyPopUp"));
		Play.Run (Select + "buyBack");
		Assert.False (Play.Shows ("buyPopUpFailed"));
		Assert.Equal (2999, Play.Coins);
		Assert.Equal (0, PlayerPrefs.GetInt ("isBIKE1Purchased"));
	}

	[Fact]
	public void PlayFromTheSelectionOpensLevelsWithAnAdEveryThirdCount ()
	{
		OpenSelection ();
		// At a count of 3, Play on the selection shows a Unity Ads video. After the next
		// OpenSelection resets the count to 1, no ad appears.
		MainMenu_Script.adCountShow = 3;
		string output = Play.Run (Select + "Play", "wait 1.5");
		Assert.True (Play.Shows ("LevelSelection") && !Play.Shows ("DogSelection"));
		Assert.Contains ("ad: Unity Ads video", output);
		Play.Run ("click LevelSelection_Script BtnController Back");
		Assert.True (Play.Shows ("Menu") && !Play.Shows ("LevelSelection"));
		OpenSelection ();
		Assert.DoesNotContain ("ad:", Play.Run (Select + "Play", "wait 1.5"));
		OpenSelection ();
		Play.Run (Select + "Back");
		Assert.True (Play.Shows ("Menu") && !Play.Shows ("DogSelection"));
		OpenSelection ();
		// Escape on the selection screen goes back to the menu without opening the exit panel.
		Play.Run ("key Escape");
		Assert.True (Play.Shows ("Menu") && !Play.Shows ("DogSelection") && !Play.Shows ("exitPanel"));
	}

	[Fact]
	public void ALevelStartsTheChosenMapBehindAnInterstitial ()
	{
		OpenSelection ();
		Play.Run (Select + "city", Select + "Play", "wait 0.6");
		// Level buttons count from 1 while SelectLevel counts from 0, so LevelSelection1 stores 0.
		// The chosen map, city, is the scene that loads behind the loading screen and the
		// interstitial.
		string output = Play.Run ("click LevelSelection_Script BtnController LevelSelection1");
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectLevel"));
		Assert.True (Play.Shows ("loading"));
		output += Play.Run ("wait 2");
		Assert.Contains ("ad: AdMob interstitial", output);
		Assert.Equal ("Only_de_city", Engine.sceneName);
	}

	[Fact]
	public void ALockedLevelRefusesItsClickUntilUnlocked ()
	{
		// The level_2 key unlocks LevelSelection3, which stores SelectLevel 2. LevelSelection2
		// stays locked, so the host reports its click as not clickable.
		OpenSelection (("Only_de_aztec_level_2", 1));
		Play.Run (Select + "Play", "wait 0.6");
		Assert.Equal ("not clickable: LevelSelection2\n", Play.Run ("click LevelSelection_Script BtnController LevelSelection2"));
		Play.Run ("click LevelSelection_Script BtnController LevelSelection3");
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectLevel"));
	}

	[Fact]
	public void ShopShowsPricesAndSwitchesPanels ()
	{
		Play.Start ("Menu", ("isWeapon3Purchased", 1), ("isHealth1Purchased", 1));
		Play.Run ("wait 0.1", Menu + "Attachments", "wait 0.1");
		// Price texts are named by their index. Weapon 0 is free and weapon 3 shows Purchased
		// because of its seeded preference.
		Assert.Equal (new[] { "Free", "500", "1000", "Purchased" }, Enumerable.Range (0, 4).Select (n => Play.Text (n + "")));
		Play.Run (Shop + "Btn_Controller Health", "wait 0.1");
		Assert.True (Play.Shows ("gos_HealthSystem") && !Play.Shows ("gos_WeaponSystem"));
		// Health tier 1 was seeded as bought. Tiers 0 and 2 show prices of 500 and 2000.
		Assert.Equal (new[] { "500", "Purchased", "2000" }, Enumerable.Range (0, 3).Select (n => Play.Text (n + "")));
		Play.Run (Shop + "Btn_Controller Bullets", "wait 0.1");
		Assert.True (Play.Shows ("gos_BulletSystem") && !Play.Shows ("gos_HealthSystem"));
		Play.Run (Shop + "Btn_Controller Weapon", Shop + "ak47");
		Assert.True (Play.Shows ("gos_WeaponSystem") && Play.Shows ("ak47panel"));
		Play.Run (Shop + "Ak47Back", Shop + "Btn_Controller Back");
		Assert.True (Play.Shows ("Menu") && !Play.Shows ("AttachmentSystem"));
	}

	[Fact]
	public void BuyingAWeaponSpendsCoinsAndDisablesItsButton ()
	{
		Play.Start ("Menu");
		Play.Run ("wait 0.1", Menu + "Attachments", Shop + "PurchaseWeapons 2");
		// 1500 first-run coins minus weapon 2's price of 1000 leaves 500. The weapon also becomes
		// the selected Gun.
		Assert.Equal (500, Play.Coins);
		Assert.Equal (1, PlayerPrefs.GetInt ("isWeapon2Purchased"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Gun"));
		Assert.Equal ("Purchased", Play.Text ("2"));
		Assert.Equal ("Buy Successfully!", Play.Text ("buyAlert"));
		// The bought weapon's button stops taking clicks. One second later the alert text is
		// cleared.
		Assert.Equal ("not clickable: 2\n", Play.Run (Shop + "PurchaseWeapons 2"));
		Play.Run ("wait 1");
		Assert.Equal ("", Play.Text ("buyAlert"));
	}

	[Fact]
	public void ShopRefusesTooFewCoinsAndWeaponsAlreadyBought ()
	{
		Play.Start ("Menu", ("FirstTimeCoins", 1), ("TotalCoins", 1000), ("isWeapon1Purchased", 1));
		// 1000 coins do not cover weapon 3, so only the alert changes.
		Play.Run ("wait 0.1", Menu + "Attachments", Shop + "PurchaseWeapons 3");
		Assert.Equal ("Not Enough Cash!", Play.Text ("buyAlert"));
		Assert.Equal (0, PlayerPrefs.GetInt ("isWeapon3Purchased"));
		// Weapon 1 was already bought, so clicking it spends nothing, sets no alert, and both
		// buttons stay present.
		Play.Run ("wait 1", Shop + "PurchaseWeapons 1");
		Assert.Equal ("", Play.Text ("buyAlert"));
		Assert.Equal (1000, Play.Coins);
		Assert.True (Play.Shows ("3") && Play.Shows ("1"));
	}

	[Fact]
	public void HealthTiersAddToHealthInAnyOrder ()
	{
		Play.Start ("Menu", ("FirstTimeCoins", 1), ("TotalCoins", 3500));
		Play.Run ("wait 0.1", Menu + "Attachments", Shop + "Btn_Controller Health", "wait 0.1");
		// 3500 coins pay for tiers 1, 2 and 0 in that order and end at 0. With tier 0 at 500 and
		// tier 2 at 2000, tier 1 costs 1000. Health reads 80 after tiers 1 and 2, and 90 once tier
		// 0 is added.
		Play.Run (Shop + "PurchaseHealths 1", Shop + "PurchaseHealths 2");
		Assert.Equal (80, PlayerPrefs.GetInt ("Health"));
		Play.Run (Shop + "PurchaseHealths 0");
		Assert.Equal (90, PlayerPrefs.GetInt ("Health"));
		Assert.Equal (0, Play.Coins);
	}

	[Fact]
	public void ShopNextOpensTheMapSelection ()
	{
		Play.Start ("Menu");
		MainMenu_Script.adCountShow = 2;
		// Next in the shop opens the selection screen, and with the count at 2 an AdMob
		// interstitial is shown on the way.
		string output = Play.Run ("wait 0.1", Menu + "Attachments", Shop + "Btn_Controller Next", "wait 1.5");
		Assert.Contains ("ad: AdMob interstitial", output);
		Assert.True (Play.Shows ("DogSelection") && !Play.Shows ("AttachmentSystem"));
	}

	[Fact]
	public void LoadingScreenShowsAnAdAndLoadsTheChosenMap ()
	{
		Play.Start ("Only_de_aztec");
		// The loading screen reads the static level name, so setting it to Menu and enabling the
		// panel by hand makes the map scene load the menu. After 0.9 seconds the map is still
		// loaded; by 1.1 seconds the menu has loaded and a video ad has been printed.
		PlayerSelection_Script.loadedLevelName = "Menu";
		GameObject.Find ("Canvas").GetComponent<GuiController> ().loadingPanel.SetActive (true);
		string output = Play.Run ("wait 0.9");
		Assert.Equal ("Only_de_aztec", Engine.sceneName);
		output += Play.Run ("wait 0.2");
		Assert.Contains ("ad: Unity Ads video", output);
		Assert.Equal ("Menu", Engine.sceneName);
	}
}
