using UnityEngine;

/// <summary>
/// Enabled by GuiController 4 seconds into the level; from then on a copy of pickUp appears at this
/// object's position, then again every spawnTime seconds.
/// </summary>
public class spawnPickUps : MonoBehaviour {
	public GameObject pickUp;
	public float spawnTime = 5f;

	void Start () {
		InvokeRepeating ("Spawn", 0f, spawnTime);
	}

	void Spawn()
	{
		Instantiate (pickUp, transform.position, transform.rotation);
	}
}
