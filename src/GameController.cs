/*
 * Runs a level's win and lose rules. Start sets an eight-minute countdown and counts the objects
 * tagged "Flesh". While GuiController's gameOver, missionComplete and pause flags are all false,
 * Update ticks the timer, zeroes the player's hit points when time runs out, and schedules the
 * game-over or mission-complete handler. Each handler sets its GuiController flag, which stops
 * that loop, and queues at most one ad through the IsAdShown latch. The static timeCount and
 * TotalEnemies are read by GuiController and MissionComplete for the clock, the kill count and the
 * time bonus.
 */
using UnityEngine;
using ChartboostSDK;
using Heyzap;
using UnityEngine.Advertisements;

public class GameController : MonoBehaviour
{
	GameObject MainCam;
	GameObject Player;

		/// <summary>
		/// Number of "Flesh" objects at Start; GuiController subtracts the live count from it to
		/// get the kills.
		/// </summary>
		public	static int TotalEnemies;

	public static float timeCount;
	bool isMissionCompleted;
	public bool IsAdShown;

	void Start()
	{
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		GoogleMobileAdsDemoScript.instance.RequestInterstitial ();
		HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.Fetch ();
		HZInterstitialAd.Fetch ();
		IsAdShown = false;
		// Seconds left in the level: 8*60 = 480, which the HUD shows as 08:00.
		timeCount = 8*60;


		MainCam=GameObject.Find("Main Camera");			//Getting Main Camera
		Player = GameObject.Find("FPS Player");		//Getting Player
		TotalEnemies=(GameObject.FindGameObjectsWithTag("Flesh").Length); 
	
	}

	void Update()
	{
		if(!GuiController.gameOver && !GuiController.missionComplete && !GuiController.pause)
		{
			if(timeCount >= 0.0f)
			{
				timeCount -= Time.deltaTime;
			}
			else
			{
				// Once the clock drops below zero it is pinned at 0 and the player is killed, so
				// the hit-point check below starts game over in the same frame.
				timeCount = 0.0f;
				Player.GetComponent<FPSPlayer>().hitPoints=0;
			}
			if(Player.GetComponent<FPSPlayer >().hitPoints <= 2)	//If Player Is Dead
			{
				// This schedules a call on every frame until gameOver is set two seconds later, so
				// several calls can be queued; ShowGameOver cancels the ones still pending.
				Invoke("ShowGameOver",2.0f);
			}
		
			if(GameObject.FindGameObjectsWithTag("Flesh").Length == 0)   //If player Complete The Mission
			{
				Invoke("ShowMissionComplete", 2.0f);
			}

			MainCam.SendMessage("ShowNavigator",true);		//Access Function From MainCamera
		}
		else
			MainCam.SendMessage("ShowNavigator",false);		//Access Function From MainCamera

	}

	void ShowGameOver()						//If Mission Will Fail..
	{
		GuiController.gameOver = true;
		// Drops the calls that Update queued in the frames before gameOver stopped it.
		CancelInvoke("ShowGameOver");

			// IsAdShown lets only one ad be scheduled per level, even if both handlers run.
			if (IsAdShown == false) {
				IsAdShown = true;
				Invoke ("go_FailAds_call", 0.5f);
			}
	}
	void ShowMissionComplete()				//If Complete Mission
	{
		GuiController.missionComplete = true;
		CancelInvoke("ShowMissionComplete");

			if (IsAdShown == false) {
				IsAdShown = true;
				Invoke ("go_CompleteAds_call", 0.5f);
			}
	}

	void go_FailAds_call()
	{
		// Providers are tried in order and the first ready one is shown; on Android, with none
		// ready, a StartApp ad is shown and another is loaded.
		if (Advertisement.IsReady()) {
			Advertisement.Show();
		}
		else if (HZVideoAd.IsAvailable()) {
			HZVideoAd.Show();
		}  else if (HZInterstitialAd.IsAvailable()) {
			HZInterstitialAd.Show();
		}  else if (Application.platform == RuntimePlatform.Android) { 
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
		}
		// Shared counter whose parity other screens check, so they try an ad only on every second
		// chance.
		MainMenu_Script.adCountShow++;
	}

	void go_CompleteAds_call()
	{
		if (Advertisement.IsReady()) {
			Advertisement.Show();
		} else {
			GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
			GoogleMobileAdsDemoScript.instance.RequestInterstitial ();
		}

		MainMenu_Script.adCountShow++;
	}
}
