// A plain stand-in for the Unity engine, written for the scripts in src/: the scene's objects and
// their components, with only the members that the scripts call. Nothing of the engine is rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		public string name { get; set; }

		// False for null and for destroyed objects, as in Unity.
		public static implicit operator bool(Object obj) {
			return obj != null && !obj.destroyed;
		}

		// A new scene GameObject with the same name, tag and component types.
		public static Object Instantiate(Object original) {
			GameObject source = (GameObject) original;
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			foreach (Component component in source.components.Where(c => !(c is Transform))) {
				copy.AddComponent(component.GetType());
			}
			return copy;
		}

		public static void Destroy(Object obj) {
			GameObject gameObject = obj as GameObject;
			if (gameObject != null) {
				gameObject.components.ForEach(c => c.destroyed = true);
				GameObject.scene.Remove(gameObject);
			} else {
				((Component) obj).gameObject.components.Remove((Component) obj);
			}
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target) {
			(target as GameObject ?? ((Component) target).gameObject).kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object {
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		private static bool constructing;
		private readonly bool inScene;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) : this(name, true) {
		}

		// Outside the scene, as Resources.Load returns it.
		internal GameObject(string name, bool inScene) {
			this.name = name;
			this.inScene = inScene;
			if (inScene) {
				scene.Add(this);
			}
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component {
			return (T) AddComponent(typeof(T));
		}

		// The class is found by name in the loaded assemblies.
		public Component AddComponent(string className) {
			return AddComponent(AppDomain.CurrentDomain.GetAssemblies()
				.Select(a => a.GetType(className) ?? a.GetType("UnityEngine." + className))
				.First(t => t != null));
		}

		internal Component AddComponent(Type type) {
			Component component;
			constructing = true;
			try {
				component = (Component) Activator.CreateInstance(type);
			} finally {
				constructing = false;
			}
			component.gameObject = this;
			components.Add(component);
			if (inScene && activeSelf && component is MonoBehaviour) {
				((MonoBehaviour) component).Message("Awake");
			}
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name) {
			return scene.FirstOrDefault(g => g.activeSelf && g.name == name);
		}

		// As in Unity, not while a component is being created.
		public static GameObject FindGameObjectWithTag(string tag) {
			if (constructing) {
				throw new InvalidOperationException("FindGameObjectWithTag is not allowed to be called from a MonoBehaviour constructor");
			}
			return scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);
		}

		// Calls the method of that name on every behaviour of this object, as collisions and
		// triggers reach the scripts.
		public void SendMessage(string methodName, object value) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
				behaviour.Message(methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	// The engine calls its messages (Awake, Start, FixedUpdate, Update, LateUpdate, collisions) by
	// name, private ones too.
	public class MonoBehaviour : Component {
		internal bool started;

		internal bool live { get { return !destroyed && gameObject.activeSelf; } }

		internal void Message(string methodName, params object[] args) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && !destroyed) {
				method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
			}
		}
	}
}
