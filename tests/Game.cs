/*
 * Plays the game as a player does through the host: a fresh start with some saved settings, the
 * scene loaded through Application.LoadLevel and the host's typed commands. The tests read the
 * results back from the objects and PlayerPrefs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Game {
	/// <summary>
	/// A fresh start with the given saved ints, each "KEY VALUE", then the scene.
	/// </summary>
	public static void Load (string scene, params string[] settings) {
		Scenes.Register ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Do (settings.Select (setting => "set " + setting).ToArray ());
		Application.LoadLevel (scene);
	}

	/// <summary>
	/// Level n with car 1, run until play begins.
	/// </summary>
	public static void Drive (int level, params string[] settings) {
		Load ("Gameplay", settings.Append ("car 1").Append ("CurrentLevel " + level).ToArray ());
		Do ("wait 3.1");
	}

	public static void Do (params string[] lines) {
		foreach (string line in lines) {
			Commands.Run (line);
		}
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	public static string Log (params string[] lines) {
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		try {
			Do (lines);
		} finally {
			Console.SetOut (console);
		}
		return log.ToString ();
	}

	public static GameObject Find (string name) {
		return Commands.Find (name);
	}

	public static T Get<T> (string name) {
		return Find (name).GetComponent<T> ();
	}

	public static bool Shown (string name) {
		return Find (name).activeInHierarchy;
	}

	public static string Text (string name) {
		return Get<Text> (name).text;
	}

	public static int Pref (string key) {
		return PlayerPrefs.GetInt (key);
	}

	/// <summary>
	/// The gameplay panels shown, as "0 8".
	/// </summary>
	public static string Panels () {
		return string.Join (" ", Get<UIHandler> ("Gameplay").UI.Where (panel => panel.activeSelf).Select (panel => panel.name.Substring (5)));
	}
}
