// Stand-in for the FPS kit's player: only its health, which it reports to the HUD's
// GuiController.healthValue each frame as a fraction of its maximum.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100;
	public float maximumHitPoints = 100;

	void Update ()
	{
		GuiController.healthValue = hitPoints / maximumHitPoints;
	}
}
