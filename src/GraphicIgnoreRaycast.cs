/*
 * Reports every screen point as outside this UI graphic, so raycasts pass through it to whatever
 * lies behind.
 */
using UnityEngine;

public class GraphicIgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter
{
	public	bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
	{
		return false;
	}
}
