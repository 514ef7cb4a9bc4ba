/*
 * The typed commands of the host: each line stands for what Unity would get from the player,
 * the device or the physics engine.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Commands {
	/// <summary>
	/// Splits on spaces and drops empty entries, so a blank or all-space line gives no words and
	/// falls to the empty case. A missing argument, a bad number or an unknown object throws, and
	/// the catch below prints the line with the exception message, so the input loop carries on.
	/// </summary>
	public static void Run (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w.Length == 0 ? "" : w [0]) {
			case "":
				break;
			case "load":
				Application.LoadLevel (w [1]);
				break;
			case "wait":
				Player.Run (Number (w [1]));
				break;
			case "key":
				Player.Press (Enum.Parse<KeyCode> (w [1]));
				break;
			case "tap":
				// Usable gives null for a control that is hidden or not interactable, so the tap
				// then does nothing.
				Button button = Usable<Button> (w [1]);
				button?.onClick.Invoke ();
				break;
			case "slide":
				Slider slider = Usable<Slider> (w [1]);
				// Sliders follow the same rule: "slide SpeedSlider 0.5" sets 0.5 only while the
				// slider can be used, and otherwise the value stays as it was.
				if (slider) {
					slider.value = Number (w [2]);
				}
				break;
			case "touch":
			case "leave":
				// Both objects get the trigger message, each with the other's collider, so scripts
				// on either side react as they would to one physics contact.
				string message = w [0] == "touch" ? "OnTriggerEnter" : "OnTriggerExit";
				Find (w [1]).SendMessage (message, Find (w [2]).GetComponent<Collider> ());
				Find (w [2]).SendMessage (message, Find (w [1]).GetComponent<Collider> ());
				break;
			case "hit":
				// Each side gets a Collision that names the other object, with a single contact
				// point at that other object's position.
				Find (w [1]).SendMessage ("OnCollisionEnter", Contact (Find (w [2])));
				Find (w [2]).SendMessage ("OnCollisionEnter", Contact (Find (w [1])));
				break;
			case "tilt":
				Transform t = Find (w [1]).transform;
				// Keeps the current x and y Euler angles and replaces only z, so "tilt X 30" sets
				// the roll to 30 degrees whatever it was before.
				t.rotation = Quaternion.Euler (t.eulerAngles.x, t.eulerAngles.y, Number (w [2]));
				break;
			case "set":
				PlayerPrefs.SetInt (w [1], int.Parse (w [2]));
				break;
			case "pref":
				Console.WriteLine (w [1] + " = " + PlayerPrefs.GetInt (w [1]));
				break;
			case "show":
				Show (Find (w [1]));
				break;
			default:
				Console.WriteLine ("unknown command: " + line);
				break;
			}
		} catch (Exception e) {
			Console.WriteLine ("cannot run '" + line + "': " + e.Message);
		}
	}

	/// <summary>
	/// The named object, an active one first.
	/// </summary>
	public static GameObject Find (string name) {
		// GameObject.Find sees only active objects. The fallback searches Player.objects by exact
		// name, so hidden panels and stations can still be shown or touched. If neither finds the
		// name, it throws, and Run reports that as a failed command.
		return GameObject.Find (name) ?? Player.objects.Find (go => go.name == name) ?? throw new ArgumentException ("no object " + name);
	}

	/// <summary>
	/// The named control if the player can use it: shown and interactable.
	/// </summary>
	static T Usable<T> (string name) where T : Selectable {
		// If the object has no component of type T, control is null and the next line throws,
		// which Run reports.
		T control = Find (name).GetComponent<T> ();
		return control.interactable && control.gameObject.activeInHierarchy ? control : null;
	}

	static float Number (string text) {
		// Uses the invariant culture so "0.5" parses the same on every machine, whatever its
		// decimal separator.
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static Collision Contact (GameObject other) {
		return new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = other.transform.position } } };
	}

	/// <summary>
	/// Prints one line with the name, the active state and a part for each kind of component found.
	/// For example, a Slider adds its value and, being a Selectable, also its interactable flag.
	/// </summary>
	static void Show (GameObject go) {
		string s = go.name + (go.activeInHierarchy ? " active" : " inactive");
		if (go.GetComponent<Text> () is Text text) {
			s += ", text '" + text.text + "'";
		}
		if (go.GetComponent<Slider> () is Slider slider) {
			s += ", value " + slider.value.ToString (CultureInfo.InvariantCulture);
		}
		if (go.GetComponent<Selectable> () is Selectable control) {
			s += ", interactable " + control.interactable;
		}
		if (go.GetComponent<Camera> () is Camera camera) {
			s += ", camera " + (camera.enabled ? "on" : "off");
		}
		// Adds one part for each AudioSource, since an object can hold several.
		foreach (AudioSource sound in go.GetComponents<AudioSource> ()) {
			s += string.Format (CultureInfo.InvariantCulture, ", sound {0} pitch {1:F2} volume {2:F2}", sound.isPlaying ? "playing" : "stopped", sound.pitch, sound.volume);
		}
		Console.WriteLine (s + ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles);
	}
}
