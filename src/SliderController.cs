/*
 * Runs the menu's coin display and rewarded-video flow. Start shows either the menu or the
 * selection panel, depending on the static dogSelection flag. Each frame it prints TotalCoins and
 * shows the video button only while a Unity Ads video is ready. WatchVideo shows the ad, and on
 * completion HandleShowResult marks the item at PlayerSelection_Script.BIKEIndex as purchased and
 * opens the congratulation panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class SliderController : MonoBehaviour {

	/// <summary>
	/// Static, so a value set elsewhere before Start decides which panel opens first.
	/// </summary>
	public static bool dogSelection = false;
	public Slider[] mySlider;
	public GameObject gos_Menu;
	public GameObject gos_DogSelection;
	public GameObject gos_watchVideo;
	public GameObject gos_Cong;
	public GameObject gos_buyFailPanel;
	public GameObject gos_VideoNotAvaiable;
	public Button gos_Video;
	public Text totalScore;

	private int cashAdded;
	private string zoneId = "rewardedVideoZone";

	void Start () {
		if (dogSelection) {
			gos_Menu.SetActive(false);
			gos_DogSelection.SetActive(true);
		}
		else
		{
			gos_Menu.SetActive(true);
			gos_DogSelection.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () {
		totalScore.text = PlayerPrefs.GetInt ("TotalCoins") + " ";
		if (Advertisement.IsReady ())
		{
			gos_Video.gameObject.SetActive (true);
		}
		else
		{
			gos_Video.gameObject.SetActive (false);
		}
		}

	public void VideoDialogue(){
		gos_watchVideo.SetActive (true);
	}

	public void WatchVideo(string bonusPoints)
	{
		// Parses the button's argument as an int; a non-numeric string throws FormatException
		// before any ad is shown.
		cashAdded = System.Int32.Parse (bonusPoints);
		if (string.IsNullOrEmpty (zoneId))
		{
			zoneId = null;
		}
		
		var options = new ShowOptions { resultCallback = HandleShowResult };
		StartCoroutine (ShowAdWhenReady (options));
	}

	public void Congratulaion(){
		gos_Cong.SetActive (true);
	}

	public void CloseDialogue(){
		gos_watchVideo.SetActive (false);
		gos_Cong.SetActive (false);
		gos_buyFailPanel.SetActive (false);
	}

	/// <summary>
	/// Shows the ad at once if one is ready. Otherwise it closes the dialogues and shows a
	/// not-available notice, which VideoNotShow hides two seconds later. The loop then yields each
	/// frame until an ad becomes ready.
	/// </summary>
	IEnumerator ShowAdWhenReady(ShowOptions options)
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show(zoneId, options);
		}
		else
		{
			CloseDialogue();
			gos_VideoNotAvaiable.SetActive(true);
			Invoke ("VideoNotShow", 2f);
		}
		while (!Advertisement.IsReady())
		{
			yield return null;
		}
		
	}
	void VideoNotShow()
	{
		Debug.Log ("Xarr Sa");
		gos_VideoNotAvaiable.SetActive(false);
	}
	/// <summary>
	/// Finished writes the purchased flag for the current index to PlayerPrefs; Skipped only logs;
	/// Failed closes the dialogues and shows the congratulation panel without writing the flag.
	/// </summary>
	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			PlayerPrefs.SetInt ("isBIKE" + PlayerSelection_Script.BIKEIndex + "Purchased", 1);
			CloseDialogue();
			Congratulaion();
			break;
		case ShowResult.Skipped:
			
			Debug.LogWarning("Video was skipped.");
			break;
		case ShowResult.Failed:
			
			Debug.LogWarning ("Video failed to show.");
			CloseDialogue();
			Congratulaion();
			break;
		}
	}
}
