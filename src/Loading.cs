/*
 * Loading screen: initializes Unity Ads, waits one second, starts a coroutine that shows an ad
 * once one is ready, and loads the scene named by PlayerSelection_Script.loadedLevelName.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class Loading : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
			
		yield return new WaitForSeconds(1.0f);
		StartCoroutine (ShowAdWhenReady());
		Debug.Log (PlayerSelection_Script.loadedLevelName);
		Application.LoadLevelAsync(PlayerSelection_Script.loadedLevelName);

	}

	IEnumerator ShowAdWhenReady()
	{
		// Checks readiness once per frame, with no time limit.
		while (!Advertisement.IsReady ())
		{
			yield return null;
		}
		Advertisement.Show();
	}
}
