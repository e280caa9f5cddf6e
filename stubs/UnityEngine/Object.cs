// A stand-in for the Unity engine: objects, components and the scene hierarchy.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static void Destroy (Object obj) {
			// Either kind of object is dropped at once here, unlike Unity, which delays
			// destruction until after the current Update loop.
			if (obj is GameObject gameObject)
				Engine.Remove(gameObject);
			else if (obj is Component component)
				component.gameObject.components.Remove(component);
		}

		public static void DestroyObject (Object obj) {
			Destroy(obj);
		}

		// Copies the whole hierarchy; references inside it point at the copies.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var copies = new Dictionary<Object, Object>();
			GameObject root = Copy((GameObject)original, null, copies);
			root.name += "(Clone)";
			// The rotation argument is ignored here, unlike Unity, which gives the clone that
			// rotation.
			root.transform.position = position;
			foreach (Component component in copies.Values.OfType<Component>())
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (field.GetValue(component) is Object value && copies.ContainsKey(value))
						field.SetValue(component, copies[value]);
			return root;
		}

		static GameObject Copy (GameObject original, Transform parent, Dictionary<Object, Object> copies) {
			var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			foreach (Component component in original.components) {
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour)
					behaviour.awake = behaviour.started = false;
				copy.components.Add(clone);
				copies[component] = clone;
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		// Unity 3's meaning: this object alone, not its children.
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		public void SetActiveRecursively (bool state) {
			active = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}

		// Calls the method of that name on every script of this object, if the object is active.
		public void SendMessage (string methodName, object value = null) {
			if (active)
				foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
					Engine.Call(behaviour, methodName, value);
		}

		public static GameObject Find (string name) {
			// The name is matched whole here, unlike Unity, which walks a name holding '/' as a
			// path.
			return Engine.objects.FirstOrDefault(o => o.active && o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// An undefined tag just finds nothing here, unlike Unity, which throws.
			return Engine.objects.Where(o => o.active && o.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		// Reaches this object first, then each parent.
		public void SendMessageUpwards (string methodName, object value = null) {
			for (Transform t = transform; t != null; t = t.parent)
				t.gameObject.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		public void Invoke (string methodName, float time) {
			Engine.Invoke(this, methodName, time);
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		public List<Transform> children = new List<Transform>();
		Transform parentTransform;

		// Setting the parent keeps the local position.
		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
			}
		}

		public Vector3 position {
			// World position is the parent's position plus the local one, with no rotation or
			// scale, unlike Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		// A child by name, or a path of names split by '/'.
		public Transform Find (string name) {
			Transform found = this;
			foreach (string part in name.Split('/'))
				found = found?.children.FirstOrDefault(c => c.gameObject.name == part);
			return found;
		}

		public void Rotate (Vector3 eulers) {
			eulerAngles += eulers;
		}

		public void Translate (Vector3 translation) {
			localPosition += translation;
		}
	}
}
