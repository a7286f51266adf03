/*
 * Starts level-specific events from the saved "SelectLevel" preference: level 0 plays a voice
 * clip, shows the censor object and starts a police walk animation after one second, levels 6 and
 * 7 hide a fire object after three seconds, and levels 1 to 5 do nothing.
 */
using UnityEngine;

public class MissionVoices : MonoBehaviour {
	public AudioClip l1_Audio;
	public GameObject censor;
	public GameObject fire07;
	public GameObject fire08;
	public GameObject policeLevel01;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("SelectLevel") == 0) {
			// Invoke finds the method by its name string, so renaming LevelOne, LevelSeven or
			// LevelEight silently stops these delayed calls.
			Invoke ("LevelOne", 1f);
		} else if ((PlayerPrefs.GetInt ("SelectLevel") == 1) || 
		(PlayerPrefs.GetInt ("SelectLevel") == 2) ||
		(PlayerPrefs.GetInt ("SelectLevel") == 3) || 
		(PlayerPrefs.GetInt ("SelectLevel") == 4) ||
			(PlayerPrefs.GetInt ("SelectLevel") == 5)) {
			
		} else if (PlayerPrefs.GetInt ("SelectLevel") == 6) {
			Invoke ("LevelSeven", 3f);
		} else if (PlayerPrefs.GetInt ("SelectLevel") == 7) {
			Invoke ("LevelEight", 3f);
		}
	}

	void LevelOne()
	{
		GetComponent<AudioSource> ().PlayOneShot (l1_Audio);
		censor.SetActive (true);
		policeLevel01.GetComponent<Animation> ().Play ("Walk with carbine aimed");
	}

	void LevelSeven()
	{
		fire07.SetActive (false);
	}
	void LevelEight()
	{
		fire08.SetActive (false);
	}
}
