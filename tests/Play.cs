using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts a test in one of the host's scenes as a fresh program would, and runs the host's commands.
static class Play
{
	public static string Start (string scene, params (string key, int value)[] prefs)
	{
		Scenes.Register ();
		PlayerPrefs.DeleteAll ();
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetInt (key, value);
		MainMenu_Script.adCountShow = 1;
		SliderController.dogSelection = false;
		PlayerSelection_Script.BIKEIndex = 0;
		PlayerSelection_Script.loadedLevelName = scene;
		WeaponCaches.IsHealth = WeaponCaches.IsWeapon = WeaponCaches.IsBullet = false;
		Advertisement.noFill = false;
		Time.timeScale = 1;
		return Capture (() => Engine.Load (scene));
	}

	public static string Run (params string[] commands)
	{
		return Capture (() => Array.ForEach (commands, Host.Execute));
	}

	public static string Capture (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	public static bool Shows (string name)
	{
		return GameObject.Find (name);
	}

	public static string Text (string name)
	{
		return GameObject.Find (name).GetComponent<UnityEngine.UI.Text> ().text;
	}

	public static int Coins { get { return PlayerPrefs.GetInt ("TotalCoins"); } }
}
