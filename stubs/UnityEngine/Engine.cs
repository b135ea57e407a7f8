// The stand-in's own class, not Unity's: the engine's part. It keeps the one scene, steps frames
// and delivers collisions and trigger entries, as Unity would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		/// <summary>The names of the clips played, and "vibrate", in order.</summary>
		public static readonly List<string> played = new List<string>();

		internal static List<GameObject> Running() => scene.Where(g => !g.transform.root.gameObject.prefab).ToList();

		/// <summary>
		/// One frame: every enabled script of every running object gets Start once, then FixedUpdate,
		/// Update and OnGUI. Objects made during the frame run from the next one.
		/// </summary>
		public static void Step(float deltaTime) {
			Time.deltaTime = deltaTime;
			GUI.shown.Clear();
			List<MonoBehaviour> scripts = Running().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts.Where(s => s && s.enabled && !s.started)) {
				script.started = true;
				Call(script, "Start");
			}
			foreach (string method in new[] { "FixedUpdate", "Update", "OnGUI" }) {
				foreach (MonoBehaviour script in scripts) {
					if (script && script.enabled && script.started) Call(script, method);
				}
			}
			Input.heldBefore = Input.held;
			Input.keysDown.Clear();
		}

		/// <summary>Both objects' scripts get OnCollisionEnter with the other one.</summary>
		public static void Collide(GameObject a, GameObject b) {
			Deliver(a, "OnCollisionEnter", new Collision { gameObject = b });
			Deliver(b, "OnCollisionEnter", new Collision { gameObject = a });
		}

		/// <summary>The trigger's scripts get OnTriggerEnter with the collider that entered.</summary>
		public static void Trigger(GameObject trigger, Collider entering) => Deliver(trigger, "OnTriggerEnter", entering);

		static void Deliver(GameObject target, string method, object argument) {
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList()) Call(script, method, argument);
		}

		/// <summary>Empties the scene and what was recorded of it.</summary>
		public static void Clear() {
			foreach (GameObject g in scene.ToList()) Object.Destroy(g);
			played.Clear();
			GUI.shown.Clear();
			Input.held = Input.heldBefore = false;
			Input.keysDown.Clear();
		}

		/// <summary>Calls the most derived method of that name, public or not, as Unity does.</summary>
		internal static void Call(Component component, string method, params object[] arguments) {
			for (Type type = component.GetType(); type != null; type = type.BaseType) {
				MethodInfo m = type.GetMethod(method, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null && m.GetParameters().Length == arguments.Length) {
					m.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
					return;
				}
			}
		}
	}
}
