/*
 * Stand-in for the Unity engine: the frame loop, time, input, scenes, saved settings and the
 * log. Player is not a Unity class; it lets a host program run frames as the Unity player does.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Frame steps every MonoBehaviour through Start, Update, coroutines and LateUpdate, in that
	/// order. Load swaps scenes by destroying every object and running a builder from Scenes.
	/// </summary>
	public static class Player {
		/// <summary>
		/// Scene builders by name, filled by the host; Application.LoadLevel runs one.
		/// </summary>
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();
		public static List<GameObject> objects = new List<GameObject> ();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode> ();
		static List<Routine> routines = new List<Routine> ();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
		}

		/// <summary>
		/// Presses a key for the next frame.
		/// </summary>
		public static void Press (KeyCode key) {
			pressed.Add (key);
		}

		/// <summary>
		/// Runs frames of 0.02 seconds for the given time.
		/// </summary>
		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds / 0.02f); i++) {
				Frame (0.02f);
			}
		}

		public static void Frame (float step) {
			Time.deltaTime = step * Time.timeScale;
			(keys, pressed) = (pressed, keys);
			List<MonoBehaviour> all = new List<MonoBehaviour> ();
			objects.ForEach (go => all.AddRange (go.GetComponents<MonoBehaviour> ()));
			foreach (MonoBehaviour b in all) {
				if (!b.started && Live (b)) {
					b.started = true;
					Call (b, "Start");
				}
			}
			all.ForEach (b => { if (b.started && Live (b)) Call (b, "Update"); });
			foreach (Routine r in routines.ToArray ()) {
				if (r.owner is not null && !(r.owner && r.owner.gameObject.activeInHierarchy)) {
					routines.Remove (r);
				} else if ((r.wait -= Time.deltaTime) < 1e-4f) {
					Advance (r);
				}
			}
			all.ForEach (b => { if (b.started && Live (b)) Call (b, "LateUpdate"); });
			keys.Clear ();
		}

		static bool Live (MonoBehaviour b) {
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Call (MonoBehaviour b, string method) {
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null) {
				Try (() => m.Invoke (b, null));
			}
		}

		/// <summary>
		/// Runs a script call; an exception is logged and play goes on, as in Unity.
		/// </summary>
		internal static object Try (Func<object> call) {
			try {
				return call ();
			} catch (Exception e) {
				e = e is TargetInvocationException ? e.InnerException : e;
				Debug.Log (e.GetType ().Name + ": " + e.Message);
				return false;
			}
		}

		internal static void Begin (MonoBehaviour owner, IEnumerator body) {
			Advance (new Routine { owner = owner, body = body });
		}

		static void Advance (Routine r) {
			routines.Remove (r);
			if ((bool)Try (() => r.body.MoveNext ())) {
				r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
				routines.Add (r);
			}
		}

		internal static void Later (Object obj, float seconds) {
			Begin (null, DestroyLater (obj, seconds));
		}

		static IEnumerator DestroyLater (Object obj, float seconds) {
			yield return new WaitForSeconds (seconds);
			Object.Destroy (obj);
		}

		/// <summary>
		/// In Unity a load completes in the next frame; here the new scene is built inside this
		/// call.
		/// </summary>
		internal static void Load (string name) {
			if (!Scenes.TryGetValue (name, out Action build)) {
				Debug.Log ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (GameObject go in objects.ToArray ()) {
				go.DestroyTree ();
			}
			routines.Clear ();
			Application.loadedLevelName = name;
			build ();
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public enum KeyCode {
		Escape = 27
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Player.keys.Contains (key);
		}
	}

	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel (string name) {
			Player.Load (name);
		}

		public static void OpenURL (string url) {
			// Unlike Unity, nothing opens; the address is only printed.
			Console.WriteLine ("Open URL: " + url);
		}

		public static void Quit () {
			// Unlike Unity, play goes on after this.
			Console.WriteLine ("Application quit");
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory only, unlike Unity, which saves the values to disk.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key) {
			return values.GetValueOrDefault (key) is int i ? i : 0;
		}

		public static float GetFloat (string key) {
			return values.GetValueOrDefault (key) is float f ? f : 0;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
		}

		public static void SetFloat (string key, float value) {
			values [key] = value;
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Handheld {
		public static void Vibrate () {
			Console.WriteLine ("Vibrate");
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (string sceneName) {
			Player.Load (sceneName);
		}
	}
}
