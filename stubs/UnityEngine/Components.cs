/*
 * Stand-in for the Unity engine: sound, cameras, physics bodies and contacts, and the editor
 * attributes. Nothing is heard, drawn or simulated; each component holds what the scripts set.
 */
using System;

namespace UnityEngine {
	public class AudioClip : Object {
	}

	public enum AudioRolloffMode {
		Logarithmic,
		Linear,
		Custom
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class AudioListener : Behaviour {
		public static bool pause;
	}

	public class Camera : Behaviour {
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
		public Vector3 centerOfMass;
	}

	public class Collider : Behaviour {
	}

	public class BoxCollider : Collider {
	}

	public class Renderer : Behaviour {
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	public class Collision {
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public class Sprite : Object {
	}

	public class HideInInspector : Attribute {
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {
		}
	}
}
