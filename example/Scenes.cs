// The scenes in build order, built in code as the scene files would lay them out: each object is
// named after the field that holds it, and every public field a script uses is filled.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Splash and Menu are registered ahead of these, so the four maps get build indices 2 to 5 in
	/// this order.
	/// </summary>
	public static readonly string[] Maps = { "Only_de_aztec", "Only_de_nuke", "Only_de_dust", "Only_de_city" };

	public static void Register ()
	{
		// The order of registration fixes each scene's index, which Application.LoadLevel(int) and
		// loadedLevel use.
		Engine.RegisterScene ("Splash", Splash);
		Engine.RegisterScene ("Menu", Menu);
		foreach (string map in Maps)
			Engine.RegisterScene (map, Level);
	}

	/// <summary>
	/// Objects are made while Engine.building is set, so SetActive only records the flag. Nothing
	/// wakes until Engine.Load has built the whole scene, and then only objects active in the
	/// hierarchy wake.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		// The parent is set before SetActive, so an object under an inactive parent is inactive in
		// the hierarchy even when its own flag is on.
		go.transform.parent = parent?.transform;
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// Makes a child object that holds a Text, with an empty string unless text is given.
	/// </summary>
	static Text Label (string name, GameObject parent, string text = "")
	{
		Text label = Make (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static Button[] Buttons (GameObject parent, int count, string prefix = "")
	{
		// With a prefix, names count from 1 ("LevelSelection1" to "LevelSelection16"); without
		// one, they count from 0 ("0" to "16").
		return Enumerable.Range (0, count).Select (i => Make (prefix + (prefix == "" ? i : i + 1), parent).AddComponent<Button> ()).ToArray ();
	}

	static void Splash ()
	{
		Make ("Splash").AddComponent<loadingSplash> ();
		GameObject image = Make ("SplashImage");
		image.AddComponent<Image> ();
		image.AddComponent<PanelFadeOut> ();
	}

	static void Menu ()
	{
		GameObject canvas = Make ("Canvas");
		SliderController slider = canvas.AddComponent<SliderController> ();
		GameObject menu = Make ("Menu", canvas);
		MainMenu_Script main = menu.AddComponent<MainMenu_Script> ();
		// Panels that start hidden are made inactive, so their scripts get Awake and OnEnable only
		// when something later calls SetActive(true) on them.
		GameObject dog = Make ("DogSelection", canvas, false);
		PlayerSelection_Script select = dog.AddComponent<PlayerSelection_Script> ();
		GameObject popUp = Make ("BuyPopUp", canvas, false);
		GameObject levels = Make ("LevelSelection", canvas, false);
		LevelSelection_Script level = levels.AddComponent<LevelSelection_Script> ();
		GameObject shop = Make ("AttachmentSystem", canvas, false);
		WeaponCaches caches = shop.AddComponent<WeaponCaches> ();
		GameObject loading = Make ("loading", canvas, false);
		GameObject cong = Make ("gos_Cong", canvas, false);
		GameObject notAvailable = Make ("gos_VideoNotAvaiable", canvas, false);
		GameObject buyFailed = Make ("buyPopUpFailed", canvas, false);

		slider.gos_Menu = menu;
		slider.gos_DogSelection = dog;
		// Some objects exist only as a field's value and are referenced by no other script here.
		slider.gos_watchVideo = Make ("gos_watchVideo", canvas, false);
		slider.gos_Cong = cong;
		slider.gos_buyFailPanel = buyFailed;
		slider.gos_VideoNotAvaiable = notAvailable;
		// gos_Video is active from the start and carries a Button, so Show lists it as clickable.
		slider.gos_Video = Make ("gos_Video", canvas).AddComponent<Button> ();
		slider.totalScore = Label ("totalScore", canvas);

		// The same objects are shared between scripts: dog is BIKESelection here, dogSelection for
		// PlayerSelection_Script and SceneSelection for WeaponCaches.
		main.BIKESelection = dog;
		main.AttachmentSystem = shop;
		main.bulletWindow = Make ("bulletWindow", canvas, false);
		main.gos_Cong = cong;
		main.gos_VideoNotAvaiable = notAvailable;
		main.BotSelection = Make ("BotSelection", canvas, false);
		main.loading = loading;
		main.exitPanel = Make ("exitPanel", canvas, false);
		main.Coins = Make ("Coins", canvas, false);

		select.buyButton = Make ("buyButton", dog, false);
		select.buyButton.AddComponent<Button> ();
		select.playButton = Make ("playButton", dog);
		select.playButton.AddComponent<Button> ();
		select.dogSelection = dog;
		select.buyPopUpSuccess = popUp;
		select.buyPopUpFailed = buyFailed;
		select.levelSelection = levels;
		select.loading = loading;
		select.menuObj = menu;
		// Makes four meshes, BIKEMeshObjs0 to BIKEMeshObjs3, of which only the first (i == 0)
		// starts active.
		select.BIKEMeshObjs = Enumerable.Range (0, 4).Select (i => Make ("BIKEMeshObjs" + i, dog, i == 0)).ToArray ();
		select.BIKEPriceDisplayText = Label ("BIKEPriceDisplayText", dog, " ");
		select.headingText = Label ("headingText", dog, " City ");
		select.image1 = Make ("image1", dog);
		select.image2 = Make ("image2", dog);
		select.image3 = Make ("image3", dog);
		select.image4 = Make ("image4", dog);

		popUp.AddComponent<buyPopUP> ().dogSelection = dog;

		level.loading = loading;
		level.menuObj = menu;
		level.levelObj = levels;
		// Makes sixteen level buttons, LevelSelection1 to LevelSelection16, inside the inactive
		// LevelSelection panel.
		level.de_scene_level = Buttons (levels, 16, "LevelSelection");

		caches.ak47panel = Make ("ak47panel", shop, false);
		caches.mp5panel = Make ("mp5panel", shop, false);
		caches.sniperpanel = Make ("sniperpanel", shop, false);
		caches.m4panel = Make ("m4panel", shop, false);
		caches.shotgunPanel = Make ("shotgunPanel", shop, false);
		caches.gos_Menu = menu;
		caches.gos_WeaponSystem = Make ("gos_WeaponSystem", shop);
		caches.gos_HealthSystem = Make ("gos_HealthSystem", shop, false);
		caches.gos_BulletSystem = Make ("gos_BulletSystem", shop, false);
		caches.AttachmentSystem = shop;
		caches.SceneSelection = dog;
		caches.loading = loading;
		caches.buyAlert = Label ("buyAlert", shop);
		// Each of the 17 weapon buttons (named "0" to "16") also carries the Text kept in
		// WeaponText. The three health buttons sit under the inactive gos_HealthSystem.
		caches.WeaponText = Buttons (caches.gos_WeaponSystem, 17).Select (b => b.gameObject.AddComponent<Text> ()).ToArray ();
		caches.HealthText = Buttons (caches.gos_HealthSystem, 3).Select (b => b.gameObject.AddComponent<Text> ()).ToArray ();
		// Builds 17 prices of 500 * i: 0 for the first weapon, 500 for the second and 8000 for the
		// last.
		caches.WeaponPrice = Enumerable.Range (0, 17).Select (i => 500 * i).ToArray ();
		caches.HealthPrice = new[] { 500, 1000, 2000 };
	}

	// The four maps share this layout.
	static void Level ()
	{
		GameObject camera = Make ("Main Camera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<CameraNavigator> ().navigator = Make ("navigator", camera);
		GameObject player = Make ("FPS Player");
		player.AddComponent<FPSPlayer> ();
		// followPoint is a child of the player, found by its tag. The three enemies Enemy1 to
		// Enemy3 are tagged "Flesh" and carry no scripts.
		Make ("followPoint", player).tag = "followPoint";
		for (int i = 1; i <= 3; i++)
			Make ("Enemy" + i).tag = "Flesh";

		GameObject dog = Make ("Dog");
		dog.AddComponent<Animation> ();
		GameOverDogMovemet walk = dog.AddComponent<GameOverDogMovemet> ();
		walk.target1 = Make ("target1").transform;
		// The two walk targets sit 20 units apart on the x axis, at -10 and 10.
		walk.target1.position = new Vector3 (-10, 0, 0);
		walk.target2 = Make ("target2").transform;
		walk.target2.position = new Vector3 (10, 0, 0);

		GameObject canvas = Make ("Canvas");
		GuiController gui = canvas.AddComponent<GuiController> ();
		// The assignment also gives back the panel, so one object is both gui.GamePlayPanel and
		// the parent of the HUD below.
		GameObject play = gui.GamePlayPanel = Make ("GamePlayPanel", canvas);
		gui.healthIMage = Make ("healthIMage", play).AddComponent<Image> ();
		GameObject crosshair = Make ("crosshair", play);
		crosshair.AddComponent<Image> ();
		crosshair.AddComponent<GraphicIgnoreRaycast> ();
		gui.timeText = Label ("timeText", play);
		gui.enemiesText = Label ("enemiesText", play);
		gui.loadingPanel = Make ("loadingPanel", canvas, false);
		gui.loadingPanel.AddComponent<Loading> ();
		gui.PausePanel = Make ("PausePanel", canvas, false);
		gui.GameOverPanel = Make ("GameOverPanel", canvas, false);
		GameObject complete = gui.MissionCompletePanel = Make ("MissionCompletePanel", canvas, false);
		complete.AddComponent<MissionComplete> ();
		// Both end panels get an Image and a PanelFadeIn and start inactive, so the fade begins
		// only when a panel is shown.
		foreach (GameObject panel in new[] { gui.GameOverPanel, complete }) {
			panel.AddComponent<Image> ();
			panel.AddComponent<PanelFadeIn> ();
		}
		gui.missionBonusText = Label ("missionBonusText", complete);
		gui.timeBonusText = Label ("timeBonusText", complete);
		gui.totalScoreText = Label ("totalScoreText", complete);
		gui.settingPannel = Make ("settingPannel", canvas, false);
		Make ("GameController").AddComponent<GameController> ();
		gui.ammoGen = Make ("ammoGen");
		// Spawned pickups appear at this position, so Show prints them "at (5.0, 0.0, 5.0)".
		gui.ammoGen.transform.position = new Vector3 (5, 0, 5);
		spawnPickUps spawner = gui.ammoGen.AddComponent<spawnPickUps> ();
		// Frame starts only behaviours that are active and enabled, so Start, and with it
		// InvokeRepeating, waits until the spawner is enabled.
		spawner.enabled = false;
		// The template hangs under an inactive "prefabs" object, so it is never woken and
		// GameObject.Find never sees it. Its copies have no parent and keep its own active flag,
		// so they are active.
		spawner.pickUp = Make ("pickUp", Make ("prefabs", null, false));

		GameObject voices = Make ("MissionVoices");
		voices.AddComponent<AudioSource> ();
		MissionVoices mission = voices.AddComponent<MissionVoices> ();
		// The clip is given a name so that Show can print "played l1_Audio" once MissionVoices
		// plays it.
		mission.l1_Audio = new AudioClip { name = "l1_Audio" };
		mission.censor = Make ("censor", voices, false);
		mission.fire07 = Make ("fire07", voices);
		mission.fire08 = Make ("fire08", voices);
		mission.policeLevel01 = Make ("policeLevel01", voices);
		mission.policeLevel01.AddComponent<Animation> ();

		GameObject bots = Make ("Bots");
		// Makes five bots, bot1 to bot5, under Bots, all starting inactive.
		bots.AddComponent<botControl> ().bots = Enumerable.Range (1, 5).Select (i => Make ("bot" + i, bots, false)).ToArray ();

		GameObject light = Make ("Light");
		light.AddComponent<Light> ();
		light.AddComponent<blinkLight> ();
	}
}
