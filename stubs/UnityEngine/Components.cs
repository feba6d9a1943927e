// A plain stand-in for the Unity engine, written for the scripts in src/: the components and values
// that they use. No physics simulation, no rendering and no sound output.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Renderer : Component {
		public Material material = new Material();
		/// <summary>
		/// The box is taken from position and scale alone, where Unity's bounds come from the
		/// rendered mesh.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class Material : Object {
		public Color color;
		public Vector2 mainTextureOffset;
	}

	public class TextMesh : Component {
		public string text;
		public Color color;
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	// Mass 1: a force adds force times the fixed time step to the velocity.
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;

		public void AddForce(Vector2 force) {
			velocity = new Vector2(velocity.x + force.x * Time.fixedDeltaTime, velocity.y + force.y * Time.fixedDeltaTime);
		}
	}

	public class RuntimeAnimatorController : Object {
	}

	public class Animator : Component {
		private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public RuntimeAnimatorController runtimeAnimatorController;

		/// <summary>
		/// Any parameter name is stored and read back here, where Unity's Animator warns about and
		/// ignores names that its controller does not define.
		/// </summary>
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public bool GetBool(string name) { return Get<bool>(name); }
		public float GetFloat(string name) { return Get<float>(name); }
		public int GetInteger(string name) { return Get<int>(name); }

		private T Get<T>(string name) {
			object value;
			return parameters.TryGetValue(name, out value) ? (T) value : default(T);
		}
	}

	// A box: the object's position plus and minus half its scale.
	public class Collider2D : Component {
		internal bool Touches(Vector2 point, float radius) {
			float dx = Math.Max(Math.Abs(point.x - transform.position.x) - Math.Abs(transform.localScale.x) / 2, 0);
			float dy = Math.Max(Math.Abs(point.y - transform.position.y) - Math.Abs(transform.localScale.y) / 2, 0);
			return dx * dx + dy * dy <= radius * radius;
		}
	}

	public class Collision2D {
		public Collision2D(GameObject gameObject) {
			this.gameObject = gameObject;
		}

		public GameObject gameObject { get; }
	}

	public static class Physics2D {
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) {
			return Object.FindObjectsOfType<Collider2D>()
				.FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Touches(point, radius));
		}
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public struct Vector2 {
		public float x, y;
		public static readonly Vector2 zero = new Vector2(0, 0);

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color red = new Color(1, 0, 0, 1);
		public static readonly Color blue = new Color(0, 0, 1, 1);

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public enum KeyCode {
		/// <summary>
		/// Only Space is defined, where Unity's KeyCode holds every key.
		/// </summary>
		Space
	}

	public static class Mathf {
		public static float Abs(float f) { return Math.Abs(f); }
	}
}
