// A stand-in for the Unity engine: value types and the static services the scripts call.
namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public override string ToString () {
			return $"({x:0.###}, {y:0.###})";
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString () {
			return $"({x:0.###}, {y:0.###}, {z:0.###})";
		}
	}

	public struct Quaternion {
		/// <summary>
		/// The identity here carries no components, unlike Unity's, which is (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color {
		public float r, g, b, a;

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () {
			return $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString () {
			return $"({x:0.###}, {y:0.###}, {width:0.###}, {height:0.###})";
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		// max is left out, also when it is below min.
		public static int Range (int min, int max) {
			return min <= max ? random.Next(min, max) : min - random.Next(min - max);
		}

		public static float Range (float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Time {
		public static float deltaTime { get { return Engine.deltaTime; } }
	}

	// One fixed window size.
	public static class Screen {
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	public static class Debug {
		internal static string last;

		// A message equal to the one just before it is not printed again, as the console's
		// collapse does.
		public static void Log (object message) {
			if (message.ToString() != last)
				System.Console.WriteLine(message);
			last = message.ToString();
		}
	}

	// Fed by the host for one frame.
	public static class Input {
		public static Vector3 mousePosition;
		internal static bool click;
		internal static string[] keys = { };

		public static bool GetKey (string name) {
			return System.Array.IndexOf(keys, name) >= 0;
		}

		public static bool GetKeyDown (string name) {
			// This gives true on every frame the key is listed, unlike Unity, which reports a key
			// down only on the frame it is pressed.
			return GetKey(name);
		}

		public static bool GetMouseButtonDown (int button) {
			return click && button == 0;
		}
	}
}
