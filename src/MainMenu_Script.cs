/*
 * Main menu. It initializes the ad SDKs, grants 1500 starting coins once, and on each enable after
 * returning from a level may show an ad. The static adCountShow, shared with GameController and
 * GuiController, allows ads only on even values. BtnController switches menu panels by button
 * name. WatchVideo plays a rewarded video, and HandleShowResult credits the coins to "TotalCoins".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using ChartboostSDK;
using Heyzap;
using System.Collections.Generic;
public class MainMenu_Script : MonoBehaviour 
{
	public GameObject BIKESelection;
	public GameObject AttachmentSystem;
	public GameObject bulletWindow;

	public GameObject gos_Cong;
	public GameObject gos_VideoNotAvaiable;
	public GameObject BotSelection;
	public GameObject loading;
	public GameObject exitPanel;
	public GameObject Coins;

	private	string 							zoneId 			= "rewardedVideo"; 

	/// <summary>
	/// Starts odd, so the first Play press shows no ad and raises the count to 2, and the second
	/// press shows one.
	/// </summary>
	public static int adCountShow=1;



	void Start () {
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		GoogleMobileAdsDemoScript.instance.RequestBanner ();

		// An unset FirstTimeCoins reads as 0, so the 1500-coin gift is granted once and then the
		// flag blocks it for as long as the prefs persist.
		if(PlayerPrefs.GetInt("FirstTimeCoins") == 0)
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+1500);
			PlayerPrefs.SetInt("FirstTimeCoins",1);
		}
		


	}
	void OnEnable()
	{
		Debug.Log ("Called My Side");
	
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);

		GoogleMobileAdsDemoScript.instance.RequestInterstitial ();
		Chartboost.cacheInterstitial(CBLocation.Default);
		HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.Fetch ();
		HZInterstitialAd.Fetch ();
		Time.timeScale = 1.0f;


		Coins.SetActive(false);
		exitPanel.SetActive (false);
		// FromLevel is unset only on the very first enable and is 1 after that, even across
		// launches, so the ad check is skipped only then.
		if (PlayerPrefs.GetInt ("FromLevel") == 1) {
			if (adCountShow % 2 == 0) {
				if (Chartboost.hasInterstitial(CBLocation.Default)) {
					Chartboost.showInterstitial(CBLocation.Default);
				}
				else if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				}
			}
			adCountShow++;
		}

		PlayerPrefs.SetInt ("FromLevel", 1);
	}

	public void BtnController(string btnName)
	{
		switch (btnName) {
		case "Play":				
			StartCoroutine (waitPlayAds ());
				break;

		case "Rate":
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shooter");
				break;
		case "Bot Selection Next":
					BotSelection.SetActive(false);
					bulletWindow.SetActive(true);
				break;
		case "Bot Selection Back":
					BotSelection.SetActive(false);
					gameObject.SetActive(true);
				break;
		case "Bots 2":
					PlayerPrefs.SetInt("Bots",2);
				break;
		case "Bots 3":
					PlayerPrefs.SetInt("Bots",3);
				break;
		case "Bots 5":
					PlayerPrefs.SetInt("Bots",5);
				break;
		case "More":
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
				break;
		case "Attachments":
					AttachmentSystem.SetActive(true);
					gameObject.SetActive(false);
				break;

		case "Exit":
					exitPanel.SetActive(true);
				break;


		case "BulletNext":
			BIKESelection.SetActive(true);
			bulletWindow.SetActive(false);
			break;
		
		case "BulletBack":
			bulletWindow.SetActive(false);
			BotSelection.SetActive(true);
			break;

		}
	}



	/// <summary>
	/// When the count is even, an interstitial is shown after one second and the next one is
	/// requested. Deactivating this object comes last because that stops the coroutine running on
	/// it.
	/// </summary>
	IEnumerator waitPlayAds()
	{
		loading.SetActive (true);
		if (adCountShow % 2 == 0) {
			yield return new WaitForSeconds (1.0f);
				GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
				GoogleMobileAdsDemoScript.instance.RequestInterstitial ();
		}
		adCountShow++;
		yield return new WaitForSeconds (0.5f);
		loading.SetActive (false);
		Coins.SetActive(true);
		this.BotSelection.SetActive(true);
		gameObject.SetActive (false);
		
	}
	private int cashAdded;
	public void WatchVideo(string bonusPoints) 
	{
		// The reward is parsed from the button's string and kept in cashAdded until
		// HandleShowResult uses it; int.Parse throws on text that is not a number.
		cashAdded = int.Parse (bonusPoints);
		if (string.IsNullOrEmpty (zoneId))
			zoneId = null;
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		StartCoroutine (ShowAdWhenReady(options));
	}

	IEnumerator ShowAdWhenReady(ShowOptions options)
	{
		// If no ad is ready, this hides the congratulations dialog and shows the "not available"
		// notice for two seconds. The loop after it only waits until an ad is ready and does not
		// show one.
		if( Advertisement.IsReady() ) 
		{
			Advertisement.Show(zoneId,options);
		}
		else
		{
			CloseDialogue();
			gos_VideoNotAvaiable.SetActive(true);
			Invoke("VideoNotShow",2.0f);

		}
		while (!Advertisement.IsReady ()) 
		{
			yield return null;
		}
		
		
	}
	private void VideoNotShow()
	{
		gos_VideoNotAvaiable.SetActive(false);
	}
	private void HandleShowResult (ShowResult result) {
		switch (result) {
		// Finished and Failed both close and reopen the congratulations dialog, but only Finished
		// adds cashAdded; Skipped only logs.
		case ShowResult.Finished:
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+cashAdded);
			CloseDialogue();
			Congratulaion();
			break;
		case ShowResult.Skipped:
			Debug.LogWarning ("Video was skipped.");
			break;
		case ShowResult.Failed:
			Debug.LogWarning ("Video failed to show.");
			
			CloseDialogue();
			Congratulaion();
			break;
		}
	}

	public void Congratulaion()
	{
		gos_Cong.SetActive(true);
	}
	
	public	void CloseDialogue()
	{
		gos_Cong.SetActive(false);
	}
	
	void Update ()
	{	
		// Forces normal time on every frame while the menu is active.
		Time.timeScale=1;		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape opens the exit panel only while an active object named "Menu" exists.
			if(GameObject.Find("Menu"))
			{
				exitPanel.SetActive(true);
			}
		}
	}
}
