/*
 * Drives the in-level HUD and panels. It holds the static gameOver, missionComplete and pause
 * flags that GameController reads and sets, and Start resets them. Each Update refreshes the
 * health bar, clock, kill count and bonus texts, then GameManager shows the panel for the current
 * flag. BtnController handles the UI buttons and chooses an action by which panel is active, which
 * it finds by name.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Advertisements;
using ChartboostSDK;
using Heyzap;


public class GuiController : MonoBehaviour 
{	
	public static bool gameOver;
	public static bool missionComplete;
	public static string strGameOverReason;
	public string[]  message;
	/// <summary>
	/// Fill fraction for the health image, from 0 to 1; Start sets it to full.
	/// </summary>
	public static float healthValue;
	public Image healthIMage;

	public GameObject loadingPanel;
	public GameObject GamePlayPanel;
	public GameObject PausePanel;
	public GameObject GameOverPanel;
	public GameObject MissionCompletePanel;
	public GameObject settingPannel;
	public GameObject ammoGen;

	public Text missionBonusText;
	public Text timeBonusText;
	public Text totalScoreText;

	public Text timeText;
	public	Text	enemiesText;

	/// <summary>
	/// Latch that lets the result dialog be scheduled only once, even though GameManager runs every
	/// frame.
	/// </summary>
	bool isMissionCompleteApear;
	int killed;

	public static bool pause = false;

	public void Setting()
	{
		GamePlayPanel.SetActive (false);
		settingPannel.SetActive (true);
		// A timeScale of 0 freezes time-based motion while the settings panel is open.
		Time.timeScale = 0;
	}
	public void settingsResume()
	{
		GamePlayPanel.SetActive (true);
		settingPannel.SetActive (false);
		Time.timeScale = 1;
	}

	void pickup()
	{
		ammoGen.GetComponent<spawnPickUps>().enabled=true;
	}
	
	void Start()
	{
		Invoke ("pickup", 4);
		healthValue = 1.0f;
		Time.timeScale = 1;
		// Statics keep their values across Application.LoadLevel, so a restarted level has to
		// clear them here or it would open paused or already over.
		GuiController.pause = false;
		GuiController.gameOver = false;
		GuiController.missionComplete = false;
		isMissionCompleteApear = false;
		PlayerPrefs.SetInt ("missionComplete", 0);
	}
	void OnEnable()
	{
		GoogleMobileAdsDemoScript.instance.RequestInterstitial ();
	}


	void GameManager()
	{
		
		// Pause is checked first, so if gameOver or missionComplete is also set, the pause panel
		// still wins.
		if(GuiController.pause == true)
		{
			PausePanel.SetActive(true);
		}
		else if(gameOver == true)
		{
			PausePanel.SetActive(false);
			GamePlayPanel.SetActive(false);

			if(isMissionCompleteApear == false)
			{
				isMissionCompleteApear=true;
				Invoke("MissionFailDialogueApear",1.0f);
			}
		}
		else if(missionComplete == true)
		{
			PausePanel.SetActive(false);
			GamePlayPanel.SetActive(false);

			if(isMissionCompleteApear == false)
			{
				isMissionCompleteApear=true;
				Invoke("MissionCompleteDialogueApear",1.0f);
			}
		}
	}




	void MissionCompleteDialogueApear()
	{
		MissionCompletePanel.SetActive(true);	
	}

	void MissionFailDialogueApear()
	{
		GameOverPanel.SetActive(true);	
	}

	void Update()
	{
		// The HUD is refreshed only while timeBonusText is assigned; GameManager runs either way.
		if( timeBonusText )
		{
			healthIMage.fillAmount = healthValue;
			timeBonusText.text=MissionComplete.timeBonus+"";
			missionBonusText.text=MissionComplete.missionCompleteBonus+"";
			totalScoreText.text=PlayerPrefs.GetInt("TotalCoins")+"";
			
			string timeString=null;
			// The cast applies before % and /. For example, 125.7 becomes 125, giving 125 % 60 = 5
			// seconds and 125 / 60 = 2 minutes, which shows as "02:05".
			int second=(int)GameController.timeCount%60;
			int minutes=(int)GameController.timeCount/60;
			if(second<10)
			{
				timeString="0"+minutes+":0"+second;
			}
			else
			{
				timeString="0"+minutes+":"+second;
			}
			
			timeText.text=timeString;	
			
			// Under ten seconds the clock turns red.
			if(GameController.timeCount < 10)
			{
				timeText.color=Color.red;
			}
			
			
			// Kills are the starting count minus the live count. For example, 12 at start with 4
			// left displays "12/8".
			killed=GameController.TotalEnemies - (GameObject.FindGameObjectsWithTag("Flesh").Length);
			enemiesText.text=GameController.TotalEnemies+"/"+killed;	
			
			Debug.Log(GameController.TotalEnemies+"/"+killed);
		}
		GameManager ();
		
	}

	public void BtnController (string btnName)
	{
		if(btnName == "Pause")
		{
           GamePlayPanel.SetActive (false);
			PausePanel.SetActive(true);
			pause = true;
			Time.timeScale=0;
			// adCountShow is also advanced by the menu and GameController, so an ad is tried only
			// when the shared count is even. The providers are checked in order, with the mobile
			// interstitial as the last resort.
			if (MainMenu_Script.adCountShow % 2 == 0) {
				if (Advertisement.IsReady ()) {
					Advertisement.Show();
				} else if (HZVideoAd.IsAvailable ()) {
					HZVideoAd.Show();
				} 
	else if (HZInterstitialAd.IsAvailable ()) {
					HZInterstitialAd.Show();
				} else {
					 GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
					GoogleMobileAdsDemoScript.instance.RequestInterstitial ();
				} 
			}
			MainMenu_Script.adCountShow++;
		}	
	
	
		// GameObject.Find returns only active objects, so a shared button name such as "Restart"
		// or "Menu" acts under whichever panel is showing.
		if(GameObject.Find("PausePanel"))
		{
			
			if(btnName == "Resume")
			{
				pause=false;
				GamePlayPanel.SetActive(true);
				PausePanel.SetActive(false);
				Time.timeScale=1;
		    
			}else if(btnName == "Restart")
			{
				Time.timeScale=1;
				// Reloads the current scene; Start then resets the static flags.
				Application.LoadLevel(Application.loadedLevel);
			}else if(btnName == "Menu")
			{
				Time.timeScale=1;
				SliderController.dogSelection=false;
				// Loading.Start loads the scene named in loadedLevelName, so the name is set
				// before the loading panel is shown.
				PlayerSelection_Script.loadedLevelName="Menu";
				loadingPanel.SetActive(true);
			}
		}
		
		if(GameObject.Find("GameOverPanel"))
		{
			
			if(btnName == "Restart")
			{	
				Time.timeScale=1;
				Application.LoadLevel(Application.loadedLevel);
				
			}else if(btnName == "Menu")
			{
				SliderController.dogSelection=false;
				PlayerSelection_Script.loadedLevelName="Menu";
				loadingPanel.SetActive(true);
				
			}
			else if(btnName == "DogSelection")
			{
				SliderController.dogSelection=true;
				PlayerSelection_Script.loadedLevelName="Menu";
				loadingPanel.SetActive(true);
			}
		}
		
		if(GameObject.Find("MissionCompletePanel"))
		{			
			// Unlike "Menu", "Next" leaves loadedLevelName and dogSelection as they are before
			// showing the loading panel.
			if(btnName == "Next")
			{
				Time.timeScale=1;
				loadingPanel.SetActive(true);
				
			}else if(btnName == "Menu")
			{
				SliderController.dogSelection=false;
				PlayerSelection_Script.loadedLevelName="Menu";
				loadingPanel.SetActive(true);
				
			}
			else if(btnName == "DogSelection")
			{
				SliderController.dogSelection=true;
				PlayerSelection_Script.loadedLevelName="Menu";
				loadingPanel.SetActive(true);
			}
			
		}
	}
	
}
