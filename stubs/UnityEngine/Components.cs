// Stand-in for Unity's physics, sound, camera and rendering components: only the members the
// scripts call. What needs speakers, a device or a screen is recorded in Engine.played.
using System.Linq;

namespace UnityEngine {
	public enum ForceMode { Impulse }

	public class Rigidbody : Component {
		public float mass = 1;
		public Vector3 velocity;
		public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force / mass;
	}

	public class Collider : Component { }

	public class CharacterController : Collider {
		public bool isGrounded { get; private set; }

		/// <summary>Moves the object; the ground is the plane y = 0, which a move ends on, never below.</summary>
		public void Move(Vector3 motion) {
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			transform.position = p;
		}
	}

	public class Collision {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) => Engine.played.Add(clip.name);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.played.Add(clip.name);
	}

	public static class Handheld {
		public static void Vibrate() => Engine.played.Add("vibrate");
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		/// <summary>The camera tagged "MainCamera".</summary>
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);
	}

	public class Material {
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public Material material = new Material();
		/// <summary>The mesh's bounds about the object's pivot; bounds follow the object in the world.</summary>
		public Bounds localBounds;
		public Bounds bounds => new Bounds { center = transform.position + transform.rotation * localBounds.center };
	}

	public class Texture2D : Object { }

	public class GUIStyle { }
}
