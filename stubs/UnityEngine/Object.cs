// Stand-in for Unity's objects, game objects and components: only the members the scripts call.
// A destroyed object tests false and equals null, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		internal virtual bool alive => !destroyed;

		public static implicit operator bool(Object o) => !(o is null) && o.alive;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Copies a game object with its children and components. Public fields are copied, as Unity
		/// serializes them; a reference into the copied tree points at its copy. The copy runs from
		/// the next frame.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, null, copies);
			foreach (KeyValuePair<Object, Object> pair in copies.Where(p => p.Key is Component && !(p.Key is Transform))) {
				foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					object value = field.GetValue(pair.Key);
					field.SetValue(pair.Value, value is Object o && copies.TryGetValue(o, out Object c) ? c : value);
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (MonoBehaviour script in copies.Values.OfType<MonoBehaviour>()) Engine.Call(script, "Awake");
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component component in original.components) copies[component] = copy.Add(component.GetType());
			foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		/// <summary>Takes the object out of the scene at once; a game object takes its children along.</summary>
		public static void Destroy(Object obj) {
			obj.destroyed = true;
			if (obj is GameObject gameObject) {
				Engine.scene.Remove(gameObject);
				foreach (Transform child in gameObject.transform.children) Destroy(child.gameObject);
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		/// <summary>The stand-in's own: a prefab is kept out of the frame step; its copies run.</summary>
		public bool prefab;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name = "GameObject") {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add(this);
		}

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		Component AddComponent(Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>(true)) {
				if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
			}
			Component component = Add(type);
			Engine.Call(component, "Awake");
			return component;
		}

		internal Component Add(Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			// As Unity's serialization does, public arrays start empty rather than null.
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.FieldType.IsArray && f.GetValue(component) == null)) {
				field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
			}
			components.Add(component);
			return component;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Running().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal override bool alive => !destroyed && gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();
		public Camera camera => GetComponent<Camera>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
