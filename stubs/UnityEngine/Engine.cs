// A stand-in for the Unity engine: the player loop, the stand-in's own class. The host names
// the object under the mouse and runs the frames.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float deltaTime = 0.02f;
		// The scene: every object that is loaded and not destroyed.
		public static List<GameObject> objects = new List<GameObject>();
		public static GameObject hover;
		static GameObject lastHover;
		static int frame;
		static List<(MonoBehaviour behaviour, string methodName, int frame)> invokes = new List<(MonoBehaviour, string, int)>();

		public static void Reset () {
			objects.Clear();
			invokes.Clear();
			hover = lastHover = null;
			frame = 0;
			Input.mousePosition = new Vector3();
			Debug.last = null;
		}

		// Takes an object and its children out of the scene: destroyed, or kept as a prefab.
		public static void Remove (GameObject gameObject) {
			objects.Remove(gameObject);
			foreach (Transform child in gameObject.transform.children)
				Remove(child.gameObject);
		}

		// Two colliders meet: each object gets OnTriggerEnter with the other's collider.
		public static void Touch (GameObject a, GameObject b) {
			Collider colliderA = a.GetComponent<Collider>(), colliderB = b.GetComponent<Collider>();
			if (colliderA != null && colliderB != null) {
				a.SendMessage("OnTriggerEnter", colliderB);
				b.SendMessage("OnTriggerEnter", colliderA);
			}
		}

		// contacts: the host's physics, the triggers of this frame, after Start and before Update.
		public static void Frame (bool click = false, string[] keys = null, System.Action contacts = null) {
			frame++;
			Input.click = click;
			Input.keys = keys ?? new string[0];
			List<MonoBehaviour> behaviours = objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.awake)) {
				behaviour.awake = true;
				Call(behaviour, "Awake");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && b.enabled)) {
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			contacts?.Invoke();
			if (hover != lastHover) {
				lastHover?.SendMessage("OnMouseExit");
				hover?.SendMessage("OnMouseEnter");
				lastHover = hover;
			}
			hover?.SendMessage("OnMouseOver");
			if (click)
				hover?.SendMessage("OnMouseDown");
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.enabled && behaviour.gameObject.active && objects.Contains(behaviour.gameObject))
					Call(behaviour, "Update");
			foreach (Rigidbody body in objects.Where(o => o.active).Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null).ToList())
				body.Step();
			foreach (var due in invokes.Where(i => i.frame <= frame).ToList()) {
				invokes.Remove(due);
				if (objects.Contains(due.behaviour.gameObject))
					Call(due.behaviour, due.methodName);
			}
		}

		internal static void Invoke (MonoBehaviour behaviour, string methodName, float time) {
			invokes.Add((behaviour, methodName, frame + (int)System.Math.Ceiling(time / deltaTime - 0.001f)));
		}

		// Calls a script's method by name, public or private, with the value if it takes one.
		internal static void Call (MonoBehaviour behaviour, string methodName, object value = null) {
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}
}
