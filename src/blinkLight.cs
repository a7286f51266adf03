using UnityEngine;

public class blinkLight : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Toggles every second, starting one second after Start.
		InvokeRepeating ("blink", 1.0f, 1.0f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void blink()
	{
		// Flips the current state, so the light alternates on and off.
		gameObject.GetComponent<Light> ().enabled = !gameObject.GetComponent<Light> ().enabled;
	}
}
