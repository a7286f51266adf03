/*
 * Splash-scene startup: requests banner and interstitial ads, starts each ad network, restores
 * time scale, resets the FromLevel preference to 0 and schedules the Menu scene. The coroutine
 * waits 2.5 seconds, shows the splash ad on Android, waits one more second, then starts an
 * asynchronous load, so the menu load begins about 3.5 seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class loadingSplash : MonoBehaviour {

	void Awake()
	{
	}
	// Use this for initialization
	void Start () {
		GoogleMobileAdsDemoScript.instance.RequestBanner ();
		GoogleMobileAdsDemoScript.instance.RequestInterstitial ();
		if (Application.platform == RuntimePlatform.Android) {
			StartApp.StartAppWrapper.init ();
			StartApp.StartAppWrapper.loadAd ();
		}
		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
		UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		Heyzap.HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZVideoAd.Fetch ();
		Heyzap.HZInterstitialAd.Fetch ();
			Time.timeScale = 1;
		PlayerPrefs.SetInt ("FromLevel", 0);
		StartCoroutine (loadMainMenu ());
	}
	IEnumerator loadMainMenu()
	{
		yield return new WaitForSeconds(2.5f);
		if (Application.platform == RuntimePlatform.Android) {
			StartApp.StartAppWrapper.showSplash ();
		}
		yield return new WaitForSeconds(1f);
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Menu");
	}
}
