/*
 * Fades the attached UI Image to half alpha over 1.5 seconds each time the object is enabled.
 */
using UnityEngine;

public class PanelFadeIn : MonoBehaviour {

	void OnEnable()
	{
		GetComponent<UnityEngine.UI.Image> ().CrossFadeAlpha (0.5f, 1.5f, false);
	}
}
