// Stand-in for Unity's UI: Text, Image, Button and Slider keep their state (nothing is drawn), and
// the EventSystem keeps the button that was clicked last.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
		public float alpha = 1;

		// Nothing fades here: the alpha is set at once.
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale)
		{
			this.alpha = alpha;
		}
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Slider : Behaviour
	{
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current { get; } = new EventSystem ();
		public GameObject currentSelectedGameObject;
	}
}
