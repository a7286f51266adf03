/*
 * Drives the selection screen. The static BIKEIndex picks which of BIKEMeshObjs is shown, and a
 * PlayerPrefs flag named "isBIKE<index>Purchased" for each index decides whether Play or Buy is
 * offered. UI buttons route through BtnController by string name, and the map buttons set the
 * static loadedLevelName. Buy checks the TotalCoins preference and opens a success or failure
 * popup, with buyPopUP finishing the purchase. Play shows an ad on every third press, then swaps
 * this panel for level selection. BIKEIndex is static, so it keeps its value between activations
 * and is also read by buyPopUP and SliderController.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections.Generic;

public class PlayerSelection_Script : MonoBehaviour {
	public GameObject buyButton;
	public GameObject playButton;
	public GameObject dogSelection;
	public GameObject buyPopUpSuccess;
	public GameObject buyPopUpFailed;
	public GameObject levelSelection;
	public GameObject MyCamera;
	public GameObject loading;
	public string animation_name;
	public GameObject menuObj;

	public GameObject[] BIKEMeshObjs;
	public Text BIKEPriceDisplayText;
	public Text headingText;
	/// <summary>
	/// Static, so the chosen index outlives this component and is shared with buyPopUP and
	/// SliderController; index 0 is treated as owned without a purchase.
	/// </summary>
	public static int BIKEIndex = 0;

	/// <summary>
	/// Scene name picked by the map buttons; reset to the aztec map on every enable.
	/// </summary>
	public static string loadedLevelName;
	public GameObject image1;
	public GameObject image2;
	public GameObject image3;
	public GameObject image4;
	// Use this for initialization
	void Start()
	{
	}

	/// <summary>
	/// Runs each time the panel is shown: it starts the ad networks and pre-fetches ads so they can
	/// be ready when Play is pressed, restores normal time scale, and resets the map choice and
	/// preview images to the first map.
	/// </summary>
	void OnEnable () {
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
		Heyzap.HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZVideoAd.Fetch ();
		Heyzap.HZInterstitialAd.Fetch ();
		dogSelection = this.gameObject;
		Time.timeScale = 1;
		loadedLevelName = "Only_de_aztec";
		image1.SetActive (true);
		image2.SetActive (false);
		image3.SetActive (false);
		image4.SetActive (false);
		// Maps the persisted index to its animation name; an index above 3 leaves animation_name
		// as it was.
		if(BIKEIndex ==0)
		{
			animation_name = "dog1";
		}
		else if(BIKEIndex ==1)
		{
			animation_name = "dog2";
		}
		else if(BIKEIndex ==2)
		{
			animation_name = "dog3";
		}
		else if(BIKEIndex ==3)
		{
			animation_name = "dog4";
		}



		GoogleMobileAdsDemoScript.instance.RequestInterstitial ();
	}
	void Update()
	{
		// Escape goes back to the menu by swapping which panel is active.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			menuObj.SetActive (true);

			this.gameObject.SetActive (false);
		}
		// Each frame, an owned item other than index 0 forces Play on and Buy off. A purchase
		// completed elsewhere (buyPopUP or a rewarded video) therefore shows up without calling
		// showBIKEINFO again. For index 0 or an unowned item, the buttons keep whatever
		// showBIKEINFO set.
		if(BIKEIndex == 0 || PlayerPrefs.GetInt("isBIKE" + BIKEIndex +"Purchased", 0) == 0)
		{
			return;
		}
		playButton.SetActive (true);
		buyButton.SetActive (false);
	}
	// play Button Click
	public void BtnController(string btnName)
	{
		// Button names must match these strings exactly; an unknown name does nothing. Each map
		// case activates one of the four preview images and deactivates the other three.
		switch(btnName)
		{
		case "aztec":
			loadedLevelName = "Only_de_aztec";
			image1.SetActive (true);
			image2.SetActive (false);
			image3.SetActive (false);
			image4.SetActive (false);
			break;
		case "nuke":
			loadedLevelName = "Only_de_nuke";
			image1.SetActive (false);
			image2.SetActive (true);
			image3.SetActive (false);
			image4.SetActive (false);
			break;
		case "snow":
			// The "snow" button loads the dust scene.
			loadedLevelName = "Only_de_dust";
			image1.SetActive (false);
			image2.SetActive (false);
			image3.SetActive (true);
			image4.SetActive (false);
			break;
		case "city":
			loadedLevelName = "Only_de_city";
			image1.SetActive (false);
			image2.SetActive (false);
			image3.SetActive (false);
			image4.SetActive (true);
			break;

		case "Next":
			showNextBIKE();
			break;
		case "Previous":
			showPreviousBIKE();
			break;
		case "Play":


			StartCoroutine (waitPlayAds ());
			break;
		case "Buy":
			purchaseBIKEs();
			break;
		case "buyBack":
			buyPopUpFailed.SetActive(false);
			break;
		case "Back":
			menuObj.SetActive (true);
			this.gameObject.SetActive (false);
			break;
		}
	}	
	/// <summary>
	/// Shows the loading panel. When MainMenu_Script.adCountShow is a multiple of 3, it waits a
	/// second and shows the first ready ad in this priority order. The counter is then incremented,
	/// so counts 0, 3 and 6 show an ad while 1 and 2 do not. After half a second it hides loading
	/// and opens level selection.
	/// </summary>
	IEnumerator waitPlayAds()
	{
		loading.SetActive (true);
		if (MainMenu_Script.adCountShow % 3 == 0)
		{
			yield return new WaitForSeconds(1f);
			if (Advertisement.IsReady ()) 
			{
				Advertisement.Show ();
			} 
			else if (Heyzap.HZVideoAd.IsAvailable ()) 
			{
				Heyzap.HZVideoAd.Show ();
			} 
			else if(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
			{
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
			}
			else if(Heyzap.HZInterstitialAd.IsAvailable())
			{
				Heyzap.HZInterstitialAd.Show ();
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				StartApp.StartAppWrapper.showAd ();
				StartApp.StartAppWrapper.loadAd ();
			}
		}
		MainMenu_Script.adCountShow++;
		yield return new WaitForSeconds(0.5f);
		loading.SetActive (false);
		levelSelection.SetActive (true);
		this.gameObject.SetActive (false);  
	}
	//DogSelection
	void showNextBIKE()
	{
		BIKEIndex++;
		if (BIKEIndex > BIKEMeshObjs.Length - 1)
		{
			BIKEIndex = 0;
		}

		for(int i = 0;i <= BIKEMeshObjs.Length - 1;i++)
		{
			BIKEMeshObjs[i].SetActive(false);
		}
		BIKEMeshObjs[BIKEIndex].SetActive(true);
		showBIKEINFO();
	}
	/// <summary>
	/// Steps back with wrap-around: index 0 becomes Length - 1, which is 3 with four meshes.
	/// </summary>
	void showPreviousBIKE()
	{
		BIKEIndex--;
		if (BIKEIndex < 0)
		{
			BIKEIndex = BIKEMeshObjs.Length - 1;
		}

		for(int i = 0;i <= BIKEMeshObjs.Length - 1;i++)
		{
			BIKEMeshObjs[i].SetActive(false);
		}
		BIKEMeshObjs[BIKEIndex].SetActive(true);
		showBIKEINFO();
	}
	/// <summary>
	/// Sets the heading, animation name and Play/Buy state for the current index. Index 0 needs no
	/// purchase, while indices 1 to 3 show Buy until their purchased flag equals 1. An index
	/// outside 0 to 3 changes nothing.
	/// </summary>
	void showBIKEINFO()
	{
		switch(BIKEIndex)
		{
		case 0:
			animation_name = "dog1";
			headingText.text = " City ";
			BIKEPriceDisplayText.text = " ";
			playButton.SetActive (true);
			buyButton.SetActive (false);
			break;
		case 1:
			animation_name = "dog2";
			headingText.text ="De_Dust";
			if(PlayerPrefs.GetInt("isBIKE" + BIKEIndex +"Purchased", 0) == 1)
			{
				playButton.SetActive (true);
				buyButton.SetActive (false);
				BIKEPriceDisplayText.text = string.Empty;
			}
			else
			{
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
			break;
		case 2:
			animation_name = "dog3";
			headingText.text = "De_Nuke";
			if(PlayerPrefs.GetInt("isBIKE" + BIKEIndex +"Purchased", 0) == 1)
			{
				playButton.SetActive (true);
				buyButton.SetActive (false);
				BIKEPriceDisplayText.text = string.Empty;
			}
			else
			{
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
			break;
		case 3:
			animation_name = "dog4";
			headingText.text = "De_Aztec";
			if(PlayerPrefs.GetInt("isBIKE" + BIKEIndex +"Purchased", 0) == 1)
			{
				playButton.SetActive (true);
				buyButton.SetActive (false);
				BIKEPriceDisplayText.text = string.Empty;
			}
			else
			{
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
			break;
		}


	}
	/// <summary>
	/// Compares TotalCoins with the price for the index (3000, 5000 or 10000) without spending
	/// anything. With enough coins, it stores the price in buyPopUP.BIKECost and opens the success
	/// popup, where Yes deducts the coins. Index 0 has no case, so Buy does nothing there.
	/// </summary>
	void purchaseBIKEs()
	{
		Debug.Log("purchaseDog Index:"+BIKEIndex);
		switch(BIKEIndex)
		{
		case 1:
			if(PlayerPrefs.GetInt("TotalCoins") >= 3000)
			{
				buyPopUP.BIKECost = 3000;
				buyPopUpSuccess.SetActive(true);
			}
			else
			{
				buyPopUpFailed.SetActive(true);
			}
			break;
		case 2:
			if(PlayerPrefs.GetInt("TotalCoins") >= 5000)
			{
				buyPopUP.BIKECost = 5000;
				buyPopUpSuccess.SetActive(true);
			}
			else
			{
				buyPopUpFailed.SetActive(true);
			}
			break;
		case 3:
			if(PlayerPrefs.GetInt("TotalCoins") >= 10000)
			{
				buyPopUP.BIKECost = 10000;
				buyPopUpSuccess.SetActive(true);
			}
			else
			{
				buyPopUpFailed.SetActive(true);
			}
			break;
		}
	}
}
