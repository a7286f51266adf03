// The host: does Unity's part for the game's scripts. It starts at the splash scene, reads one
// command a line from standard input, runs frames, and saves PlayerPrefs when the input ends.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		// Scenes must be registered first, because Load finds a scene by its registered name;
		// "Splash" is the first one registered, so it gets index 0.
		Scenes.Register ();
		Engine.Load ("Splash");
		// Runs one command per line until standard input ends and ReadLine gives null; PlayerPrefs
		// reach the file only after that, through Save.
		for (string line; (line = Console.ReadLine ()) != null;)
			Host.Execute (line);
		PlayerPrefs.Save ();
	}
}

public static class Host
{
	public static void Execute (string line)
	{
		// A run of spaces splits as one. A blank line gives no words, so FirstOrDefault gives null
		// and the null case does nothing.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// Joins everything from the fourth word on with single spaces: "click A B two words" gives
		// "two words". Three words or fewer give null.
		string arg = words.Length > 3 ? string.Join (" ", words.Skip (3)) : null;
		switch (words.FirstOrDefault ()) {
		case null:
			break;
		case "wait":
			// Turns the seconds into a count of frames of Engine.frameTime each. "wait 1" gives 1
			// / (1/30) = 30 frames, and "wait 0.01" rounds 0.3 down to no frame at all.
			for (int i = (int)Math.Round (float.Parse (words [1], CultureInfo.InvariantCulture) / Engine.frameTime); i > 0; i--)
				Engine.Frame ();
			break;
		case "click":
			Click (words [1], words [2], arg);
			break;
		case "key":
			Engine.Press (Enum.Parse<KeyCode> (words [1]));
			break;
		case "set":
			Set (words [1], words [2], arg);
			break;
		case "kill":
			// Find skips inactive objects, so naming an object that is already hidden prints "no
			// object".
			GameObject target = GameObject.Find (words [1]);
			if (target)
				target.SetActive (false);
			else
				Console.WriteLine ("no object: " + words [1]);
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("commands: wait SECONDS, click COMPONENT METHOD [ARG], key KEY, set COMPONENT FIELD VALUE, kill NAME, show");
			break;
		}
	}

	static Type Script (string name)
	{
		// Matches the simple type name only, across the assembly that holds MonoBehaviour. The
		// first match wins, and an unknown name gives null.
		return typeof (MonoBehaviour).Assembly.GetTypes ().FirstOrDefault (t => t.Name == name);
	}

	static Component Find (Type type)
	{
		// Gives the first component of that type or a subtype, going through the scene's objects
		// in creation order, inactive ones included; a null type gives null.
		return type == null ? null : Engine.sceneObjects.Select (g => g.GetComponent (type)).FirstOrDefault (c => c != null);
	}

	// What a button's On Click does: the handler runs, with the clicked button selected.
	static void Click (string component, string method, string arg)
	{
		Component target = Find (Script (component));
		// With an argument, only a public method taking one string matches; without one, only a
		// parameterless method matches. A missing script, component or method all end in "no
		// handler".
		MethodInfo handler = target?.GetType ().GetMethod (method, arg == null ? Type.EmptyTypes : new[] { typeof (string) });
		if (handler == null) {
			Console.WriteLine ("no handler: " + component + "." + method);
			return;
		}
		// The argument also names the clicked button. If no active object with a Button has that
		// name, clicked stays null and the selection is cleared.
		GameObject clicked = Engine.sceneObjects.FirstOrDefault (g => g.name == arg && g.activeInHierarchy && g.GetComponent<Button> () != null);
		if (clicked && !(clicked.GetComponent<Button> ().enabled && clicked.GetComponent<Button> ().interactable)) {
			Console.WriteLine ("not clickable: " + arg);
			return;
		}
		// The selection is set before the call so the handler can read from the event system which
		// button was clicked.
		EventSystem.current.currentSelectedGameObject = clicked;
		try {
			handler.Invoke (target, arg == null ? null : new object[] { arg });
		} catch (TargetInvocationException e) {
			Debug.LogError (e.InnerException);
		}
		// A frame follows each click that reaches the handler, so Start, Update, due invokes and
		// coroutines react to it.
		Engine.Frame ();
	}

	static void Set (string component, string field, string value)
	{
		FieldInfo info = Script (component)?.GetField (field, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);
		// A static field needs no owner. An instance field is set on the first component found of
		// the type that declares the field.
		object owner = info == null || info.IsStatic ? null : Find (info.DeclaringType);
		if (info == null || !info.IsStatic && owner == null)
			Console.WriteLine ("no field: " + component + "." + field);
		else
			info.SetValue (owner, Convert.ChangeType (value, info.FieldType, CultureInfo.InvariantCulture));
	}

	// The scene's active objects, one a line, each parent's children indented below it, then PlayerPrefs.
	static void Show ()
	{
		Console.WriteLine ("[" + Engine.sceneName + "]");
		Show (null, 0);
		Console.WriteLine ("PlayerPrefs: " + string.Join (" ", PlayerPrefs.Lines ()));
	}

	static void Show (Transform parent, int depth)
	{
		// Lists roots (parent null) first, then each object's children, in creation order. An
		// object whose activeSelf is false is skipped along with its whole subtree.
		foreach (GameObject g in Engine.sceneObjects.Where (g => g.activeSelf && g.transform.parent == parent).ToList ()) {
			string line = new string (' ', 2 * depth) + g.name;
			if (g.GetComponent<Text> () is Text text)
				line += " \"" + text.text + "\"" + (text.color.Equals (Color.red) ? " red" : "");
			if (g.GetComponent<Image> () is Image image)
				line += string.Format (CultureInfo.InvariantCulture, " fill {0:0.##} alpha {1:0.##}", image.fillAmount, image.alpha);
			if (g.GetComponent<Button> () is Button button)
				line += button.enabled && button.interactable ? " [button]" : " [button: not clickable]";
			if (g.GetComponent<Light> () is Light light)
				line += light.enabled ? " light on" : " light off";
			if (g.GetComponent<Animation> ()?.playing is string clip)
				line += " playing \"" + clip + "\"";
			if (g.GetComponent<AudioSource> ()?.played is AudioClip sound)
				line += " played " + sound.name;
			// Only objects moved off the origin show a position, for example " at (5.0, 0.0, 5.0)"
			// for ammoGen.
			if (g.transform.position.magnitude > 0)
				line += " at " + g.transform.position;
			Console.WriteLine (line);
			Show (g.transform, depth + 1);
		}
	}
}
