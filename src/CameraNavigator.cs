using UnityEngine;

/// <summary>
/// Sits on the Main Camera and receives GameController's ShowNavigator message every frame: the
/// navigator shows during play and hides while paused or after the mission ends.
/// </summary>
public class CameraNavigator : MonoBehaviour {
	public GameObject navigator;

	void ShowNavigator(bool show)
	{
		navigator.SetActive (show);
	}
}
