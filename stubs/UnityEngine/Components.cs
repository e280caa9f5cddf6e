// A stand-in for the Unity engine: the built-in components, and picking by the object the host
// names under the mouse.
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
	}

	// A simple step each frame: velocity from the force, gravity, position from velocity.
	public class Rigidbody : Component {
		public bool useGravity = true;
		public bool isKinematic;
		Vector3 velocity, force;

		public void AddForce (float x, float y, float z) {
			force += new Vector3(x, y, z);
		}

		internal void Step () {
			if (isKinematic)
				return;
			velocity += force * Time.deltaTime;
			force = new Vector3(0, 0, 0);
			if (useGravity)
				velocity.y -= 9.81f * Time.deltaTime;
			transform.position += velocity * Time.deltaTime;
		}
	}

	public class Renderer : Behaviour {
		public Material material;
	}

	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);
		public Texture2D mainTexture;
	}

	// Blank placeholder art: a name and no pixels.
	public class Texture2D : Object {
		public Texture2D (int width, int height) {
		}
	}

	public class GUIText : Behaviour {
		public string text;
		public Vector2 pixelOffset;

		public bool HitTest (Vector3 screenPosition) {
			return Engine.hover == gameObject;
		}
	}

	public class GUITexture : Behaviour {
		public Texture2D texture;
		public Rect pixelInset;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Light : Behaviour {
		public Color color;
	}

	public class Camera : Behaviour {
		public static Camera main {
			get { return GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>(); }
		}

		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray { origin = transform.position, direction = new Vector3(0, 0, 1) };
		}
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// Hits the collider of the object under the mouse when it lies within the distance.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			GameObject hit = Engine.hover;
			hitInfo = new RaycastHit { collider = hit != null && hit.active ? hit.GetComponent<Collider>() : null };
			return hitInfo.collider != null && (hit.transform.position - origin).magnitude <= distance;
		}
	}
}
