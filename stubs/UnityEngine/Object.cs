/*
 * Stand-in for the Unity engine: objects, components and the transform hierarchy. It holds what
 * the scripts set; there is no physics or rendering.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Objects are added to Player.objects when built and found by walking that list. Destroyed
	/// objects stay behind as flagged instances that test false.
	/// </summary>
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return o is not null && !o.destroyed;
		}

		public override string ToString () {
			return (this is Component c ? c.gameObject.name : name) + " (" + GetType () + ")";
		}

		/// <summary>
		/// Unity holds destruction until the current frame's updates are done; here a zero delay
		/// flags and detaches the object at once, so later code in the same frame already sees it
		/// as gone.
		/// </summary>
		public static void Destroy (Object obj, float t = 0) {
			if (obj is null) {
				return;
			}
			if (t > 0) {
				Player.Later (obj, t);
				return;
			}
			obj.destroyed = true;
			if (obj is GameObject go) {
				go.transform.parent?.children.Remove (go.transform);
				go.DestroyTree ();
			} else if (obj is Component c) {
				c.gameObject.components.Remove (c);
			}
		}

		public static Object FindObjectOfType (Type type) {
			foreach (GameObject go in Player.objects) {
				if (go.activeInHierarchy && go.GetComponent (type) is Component c) {
					return c;
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		bool active = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name = "New Game Object") {
			this.name = name;
			transform = AddComponent<Transform> ();
			Player.objects.Add (this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Unlike Unity, no OnEnable or OnDisable is called here.
		/// </summary>
		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public Component GetComponent (Type type) {
			return components.Find (type.IsInstanceOfType);
		}

		public T GetComponent<T> () {
			return (T)(object)GetComponent (typeof(T));
		}

		public T[] GetComponents<T> () {
			return components.FindAll (c => c is T).ConvertAll (c => (T)(object)c).ToArray ();
		}

		public T GetComponentInParent<T> () {
			for (Transform t = transform; t is not null; t = t.parent) {
				if (t.gameObject.GetComponent<T> () is T found) {
					return found;
				}
			}
			return default;
		}

		public T[] GetComponentsInChildren<T> () {
			List<T> found = new List<T> ();
			Collect (found);
			return found.ToArray ();
		}

		void Collect<T> (List<T> found) {
			if (!activeInHierarchy) {
				return;
			}
			found.AddRange (GetComponents<T> ());
			foreach (Transform child in transform.children) {
				child.gameObject.Collect (found);
			}
		}

		internal void DestroyTree () {
			destroyed = true;
			components.ForEach (c => c.destroyed = true);
			Player.objects.Remove (this);
			transform.children.ForEach (child => child.gameObject.DestroyTree ());
		}

		/// <summary>
		/// Unlike Unity, a path with slashes is not resolved; only an exact name matches.
		/// </summary>
		public static GameObject Find (string name) {
			return Player.objects.Find (go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Player.objects.FindAll (go => go.tag == tag && go.activeInHierarchy).ToArray ();
		}

		/// <summary>
		/// Calls the named method, private ones too, on every component of the object that has it.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray ()) {
				MethodInfo m = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) {
					Player.Try (() => m.Invoke (c, m.GetParameters ().Length == 0 ? null : new[] { value }));
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public Component GetComponent (Type type) {
			return gameObject.GetComponent (type);
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> () {
			return gameObject.GetComponentsInChildren<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (System.Collections.IEnumerator routine) {
			Player.Begin (this, routine);
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		/// <summary>
		/// Setting the parent keeps the world position and rotation; null puts it at the root.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parent is null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent is null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent is null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent is null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward => rotation * Vector3.forward;
		public int childCount => children.Count;

		public Transform GetChild (int index) {
			return children [index];
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}

		public void LookAt (Transform target) {
			rotation = Quaternion.LookRotation (target.position - position);
		}
	}
}
