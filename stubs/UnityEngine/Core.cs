// Stand-in for the Unity engine's object model: Object, Component, Behaviour, MonoBehaviour,
// GameObject and Transform, with the life cycle (Awake, OnEnable, Start, Update), Invoke and
// coroutines, and Engine, the part a host drives: scenes, frames, keys and the scene's objects.
// Unity itself can't run here; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool (Object exists)
		{
			// Only a null reference converts to false here; in Unity a destroyed object converts
			// to false as well.
			return exists is not null;
		}

		// A copy of a GameObject and its components, placed at position and rotation, with no parent.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Anything but a GameObject throws at this cast, whereas Unity clones any Object.
			// Children are not copied either, while Unity copies the whole hierarchy.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in source.components.Where (c => !(c is Transform)))
				copy.Attach (c.CloneFor (copy));
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component CloneFor (GameObject owner)
		{
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			if (copy is MonoBehaviour b)
				b.awake = b.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				bool wasOn = isActiveAndEnabled;
				// Disabling sends no OnDisable here, which Unity would call; only turning on sends
				// OnEnable.
				isEnabled = value;
				if (!wasOn && isActiveAndEnabled && this is MonoBehaviour b && b.awake)
					b.Send ("OnEnable");
			}
		}

		public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int resumeFrame;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		// Calls a message method by name, private ones too; false when this script has none.
		internal bool Send (string method, params object[] args)
		{
			MethodInfo m = null;
			for (Type t = GetType (); m == null && t != null; t = t.BaseType)
				m = t.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args.Select (a => a.GetType ()).ToArray (), null);
			if (m == null)
				return false;
			try {
				if (m.Invoke (this, args) is IEnumerator routine)
					StartCoroutine (routine);
			} catch (TargetInvocationException e) {
				// As in Unity, a script's exception is logged and the frame goes on.
				Debug.LogError (e.InnerException);
			}
			return true;
		}

		internal void Wake ()
		{
			if (!awake) {
				awake = true;
				Send ("Awake");
			}
			if (enabled)
				Send ("OnEnable");
		}

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new Engine.Call { owner = this, method = methodName, at = Engine.time + time, rate = -1 });
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Call { owner = this, method = methodName, at = Engine.time + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.invokes.RemoveAll (c => c.owner == this && c.method == methodName);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = this, routine = routine };
			Engine.Step (co);
			return co;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; internal set; } = true;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			if (!Engine.building && activeInHierarchy && c is MonoBehaviour b)
				b.Wake ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { name = name };
			Attach (c);
			return c;
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public void SetActive (bool value)
		{
			List<GameObject> tree = transform.Subtree ().Select (t => t.gameObject).ToList ();
			List<GameObject> wasActive = tree.Where (g => g.activeInHierarchy).ToList ();
			// Deactivating an object sends no OnDisable to its scripts here, unlike Unity.
			activeSelf = value;
			if (Engine.building)
				return;
			foreach (GameObject g in tree.Where (g => g.activeInHierarchy && !wasActive.Contains (g)))
				g.Wake ();
		}

		// Awake (the first time) and OnEnable for each script of an object that has become active.
		internal void Wake ()
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				b.Wake ();
		}

		public void SendMessage (string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				received |= b.Send (methodName, value);
			if (!received)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// A tag that is not defined gives an empty array here, while Unity throws for it.
			return Engine.objects.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		internal IEnumerable<Transform> Subtree ()
		{
			return new[] { this }.Concat (children.SelectMany (c => c.Subtree ()));
		}
	}

	// What the host drives: the registered scenes, the frame loop, the pressed key, the scene's objects.
	public static class Engine
	{
		public const float frameTime = 1f / 30f;
		internal class Call
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float rate;
		}

		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Call> invokes = new List<Call> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static bool building;
		internal static double time;
		internal static int frame;
		internal static KeyCode? key;
		internal static int pendingLoad = -1;

		public static int sceneIndex { get; private set; } = -1;
		public static string sceneName { get { return scenes [sceneIndex].Key; } }
		public static IReadOnlyList<GameObject> sceneObjects { get { return objects; } }

		public static void RegisterScene (string name, Action build)
		{
			if (IndexOf (name) < 0)
				scenes.Add (new KeyValuePair<string, Action> (name, build));
		}

		internal static int IndexOf (string name)
		{
			return scenes.FindIndex (s => s.Key == name);
		}

		public static void Load (string name)
		{
			Load (IndexOf (name));
		}

		// Replaces the scene at once: the old objects go, the new ones are built, then woken.
		internal static void Load (int index)
		{
			objects.Clear ();
			invokes.Clear ();
			coroutines.Clear ();
			pendingLoad = -1;
			sceneIndex = index;
			building = true;
			scenes [index].Value ();
			building = false;
			Console.WriteLine ("scene: " + sceneName);
			foreach (GameObject g in objects.Where (g => g.activeInHierarchy).ToList ())
				g.Wake ();
		}

		public static void Press (KeyCode pressed)
		{
			key = pressed;
			Frame ();
		}

		public static void Frame ()
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			Time.time = (float)time;
			foreach (MonoBehaviour b in Behaviours ().Where (b => !b.started).ToList ())
				if (b.isActiveAndEnabled && !b.started) {
					b.started = true;
					b.Send ("Start");
				}
			foreach (MonoBehaviour b in Behaviours ().Where (b => b.started).ToList ())
				if (b.isActiveAndEnabled)
					b.Send ("Update");
			for (Call c; (c = invokes.Where (i => i.at <= time + 1e-6).OrderBy (i => i.at).FirstOrDefault ()) != null;) {
				if (c.rate < 0)
					invokes.Remove (c);
				else
					c.at += Math.Max (c.rate, frameTime);
				c.owner.Send (c.method);
			}
			foreach (Coroutine co in coroutines.ToList ())
				if (co.resumeFrame < frame && co.resumeAt <= time + 1e-6 && coroutines.Remove (co) && co.owner.gameObject.activeInHierarchy)
					Step (co);
			key = null;
			if (pendingLoad >= 0)
				Load (pendingLoad);
		}

		static IEnumerable<MonoBehaviour> Behaviours ()
		{
			return objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ());
		}

		internal static void Step (Coroutine co)
		{
			try {
				if (!co.routine.MoveNext ())
					return;
			} catch (Exception e) {
				Debug.LogError (e);
				return;
			}
			co.resumeFrame = frame;
			co.resumeAt = co.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
			coroutines.Add (co);
		}
	}
}
