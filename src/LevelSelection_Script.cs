/*
 * Level-select screen. On enable, it unlocks level 0 for the current scene name and makes each
 * level button interactable only if its unlock key is 1. A level button stores its index in the
 * "SelectLevel" pref, then a coroutine shows the loading panel and an interstitial and loads the
 * scene. The keys take the form "<loadedLevelName>_level_<i>", the same form MissionComplete
 * writes after a win.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using UnityEngine.Advertisements;


public class LevelSelection_Script : MonoBehaviour 
{
	public GameObject loading;
	public GameObject menuObj;
	public GameObject levelObj;

    public Button[] 									de_scene_level;

    void OnEnable()
	{
        // Level 0 is always unlocked, so the first button is always usable.
        PlayerPrefs.SetInt(PlayerSelection_Script.loadedLevelName+"_level_"+0,1);

        for (int i = 0; i < de_scene_level.Length; i++)
        {
            Debug.Log(PlayerPrefs.GetInt("level" + PlayerSelection_Script.loadedLevelName + "_level_" + i));
            // For example, with loadedLevelName "Scene" this tests "Scene_level_3". A value of 1
            // enables button 3; any other value, including a missing key, which GetInt reads as 0,
            // disables it.
            if (PlayerPrefs.GetInt(PlayerSelection_Script.loadedLevelName + "_level_" + i) == 1)
            {
                de_scene_level[i].interactable = true;
            }
            else
							{
								de_scene_level[i].interactable = false;
							}
        }        
	}
	void Update()
	{
	}
	
	public void BtnController(string btnName)
	{
		// Button n stores SelectLevel n−1 (for example, "LevelSelection5" stores 4), the index
		// MissionComplete uses to pick the bonus. Names not listed do nothing.
		switch (btnName) {
		case "LevelSelection1":
		PlayerPrefs.SetInt("SelectLevel",0);
				StartCoroutine (showAdsLevel ());
				break;
			
		case "LevelSelection2":
			PlayerPrefs.SetInt("SelectLevel",1);
			StartCoroutine (showAdsLevel ());
				break;
		case "LevelSelection3":
			PlayerPrefs.SetInt("SelectLevel",2);
			StartCoroutine (showAdsLevel ());
				break;
		case "LevelSelection4":
			PlayerPrefs.SetInt("SelectLevel",3);
			StartCoroutine (showAdsLevel ());
				break;
		case "LevelSelection5":
			PlayerPrefs.SetInt("SelectLevel",4);
			StartCoroutine (showAdsLevel ());
				break;
		case "LevelSelection6":
			PlayerPrefs.SetInt("SelectLevel",5);
			StartCoroutine (showAdsLevel ());
				break;
		case "LevelSelection7":
			PlayerPrefs.SetInt("SelectLevel",6);
			StartCoroutine (showAdsLevel ());
				break;
		case "LevelSelection8":
			PlayerPrefs.SetInt("SelectLevel",7);
			StartCoroutine (showAdsLevel ());
				break;
		case "LevelSelection9":
			PlayerPrefs.SetInt("SelectLevel",8);
			StartCoroutine (showAdsLevel ());
				break;
		case "LevelSelection10":
			PlayerPrefs.SetInt("SelectLevel",9);
			StartCoroutine (showAdsLevel ());
				break;
		case "LevelSelection11":
			PlayerPrefs.SetInt("SelectLevel",10);
			StartCoroutine (showAdsLevel ());
				break;
		case "LevelSelection12":
			PlayerPrefs.SetInt("SelectLevel",11);
			StartCoroutine (showAdsLevel ());
				break;
		case "LevelSelection13":
			PlayerPrefs.SetInt("SelectLevel",12);
			StartCoroutine (showAdsLevel ());
				break;
		case "LevelSelection14":
			PlayerPrefs.SetInt("SelectLevel",13);
			StartCoroutine (showAdsLevel ());
				break;
		case "LevelSelection15":
			PlayerPrefs.SetInt("SelectLevel",14);
			StartCoroutine (showAdsLevel ());
				break;
		case "LevelSelection16":
			PlayerPrefs.SetInt("SelectLevel",15);
			StartCoroutine (showAdsLevel ());
				break;
		case "Back":
				menuObj.SetActive(true);
				levelObj.SetActive(false);
				break;
		}
	}

	/// <summary>
	/// The 1.5 s wait lets the loading panel appear before the interstitial. After 0.5 s more, the
	/// scene in loadedLevelName is loaded; this coroutine does not change that name, so the chosen
	/// level is passed only through SelectLevel.
	/// </summary>
	IEnumerator showAdsLevel ()
	{
		loading.SetActive(true);
		yield return new WaitForSeconds (1.5f);
		GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
		GoogleMobileAdsDemoScript.instance.RequestInterstitial ();
		yield return new WaitForSeconds (0.5f);
					Application.LoadLevelAsync (PlayerSelection_Script.loadedLevelName);
	}

	public void Back()
	{
		Application.LoadLevel ("Menu");
	}
	
	public	void ButtonClick()
	{
		if (PlayerPrefs.GetInt("sound") == 1) {
		}
	}
}
