// Stand-in for Unity's runtime services: Time, PlayerPrefs (kept in PlayerPrefs.txt), Application
// and SceneManager (scene loads at the end of the frame), Screen and SleepTimeout, Input, Debug
// (standard error), WaitForSeconds, and the components that only keep state here: Light,
// Animation, AudioSource, AudioClip and Camera.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		internal static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (file))
						foreach (string[] pair in File.ReadAllLines (file).Select (l => l.Split ('=')).Where (p => p.Length == 2))
							values [pair [0]] = int.Parse (pair [1]);
				}
				return values;
			}
		}

		public static IEnumerable<string> Lines ()
		{
			return Values.OrderBy (p => p.Key, StringComparer.Ordinal).Select (p => p.Key + "=" + p.Value);
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return Values.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Values [key] = value;
		}

		public static void DeleteAll ()
		{
			Values.Clear ();
		}

		public static void Save ()
		{
			File.WriteAllLines (file, Lines ());
		}
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		/// <summary>
		/// Always reports Android here, whereas Unity reports the platform the game is actually
		/// running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int loadedLevel { get { return Engine.sceneIndex; } }

		public static void LoadLevel (int index)
		{
			Engine.pendingLoad = index;
		}

		public static void LoadLevel (string name)
		{
			if (Engine.IndexOf (name) < 0)
				Debug.LogError ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			else
				LoadLevel (Engine.IndexOf (name));
		}

		/// <summary>
		/// Returns nothing and loads at the end of the frame, exactly like LoadLevel, while Unity's
		/// version returns an AsyncOperation.
		/// </summary>
		public static void LoadLevelAsync (string name)
		{
			LoadLevel (name);
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("url: " + url);
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.key == key;
		}

		public static bool GetKeyUp (KeyCode key)
		{
			// Is true in the same frame as GetKeyDown here, whereas Unity reports a key up only in
			// the frame the key is released.
			return Engine.key == key;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}

		public static void LogWarning (object message)
		{
			Console.Error.WriteLine ("warning: " + message);
		}

		public static void LogError (object message)
		{
			Console.Error.WriteLine ("error: " + message);
		}
	}

	public class Light : Behaviour
	{
	}

	public class Camera : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	public class Animation : Behaviour
	{
		public string playing;

		public void Play (string animation)
		{
			playing = animation;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip played;

		public void PlayOneShot (AudioClip clip)
		{
			played = clip;
		}
	}

	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid (Vector2 screenPoint, Camera eventCamera);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadSceneAsync (string sceneName)
		{
			Application.LoadLevel (sceneName);
		}
	}
}
