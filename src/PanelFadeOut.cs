/*
 * Fades the attached UI Image to fully transparent over one second each time the object is
 * enabled.
 */
using UnityEngine;

public class PanelFadeOut : MonoBehaviour {

	void OnEnable()
	{
		GetComponent<UnityEngine.UI.Image> ().CrossFadeAlpha (0, 1.0f, false);
	}
}
