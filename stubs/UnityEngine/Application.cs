// A plain stand-in for the Unity engine, written for the scripts in src/: scene loading, frames,
// resources, input, time and the log. The host (the example, the tests) maps each scene's name to
// the code that builds its objects, since scenes are not written, and runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Application {
		// For the host: the code that builds each scene's objects; a scene not named here is empty.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static string pending;

		public static string loadedLevelName { get; private set; } = "";
		public static bool quitCalled { get; private set; }

		// Carried out at the end of the frame.
		public static void LoadLevel(string name) {
			pending = name;
		}

		public static void Quit() {
			quitCalled = true;
		}

		// For the host: one frame. Every new behaviour's Start comes before any Update.
		public static void Frame() {
			Input.NextFrame();
			List<MonoBehaviour> fresh;
			while ((fresh = Behaviours().Where(b => !b.started).ToList()).Count > 0) {
				foreach (MonoBehaviour behaviour in fresh.Where(b => b.live)) {
					behaviour.started = true;
					behaviour.Message("Start");
				}
			}
			foreach (string message in new[] { "FixedUpdate", "Update", "LateUpdate" }) {
				foreach (MonoBehaviour behaviour in Behaviours().ToList().Where(b => b.started && b.live)) {
					behaviour.Message(message);
				}
			}
			if (pending != null) {
				foreach (GameObject gameObject in GameObject.scene.Where(g => !g.kept).ToList()) {
					Object.Destroy(gameObject);
				}
				loadedLevelName = pending;
				pending = null;
				Action build;
				if (scenes.TryGetValue(loadedLevelName, out build)) {
					build();
				}
			}
			Time.time += Time.fixedDeltaTime;
		}

		private static IEnumerable<MonoBehaviour> Behaviours() {
			return GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.live);
		}

		// For the host: starts afresh, with no scene, no input and the clock at zero.
		public static void Reset() {
			GameObject.scene.Clear();
			scenes.Clear();
			Input.Reset();
			pending = null;
			loadedLevelName = "";
			quitCalled = false;
			Time.time = 0;
		}
	}

	public static class Time {
		internal const float fixedDeltaTime = 0.02f;
		public static float time { get; internal set; }
	}

	public static class Debug {
		// To standard error, as a player's log.
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}

	public static class Resources {
		// Resources/<path>.prefab beside the program names the components, one class name a line.
		public static Object Load(string path) {
			GameObject prefab = new GameObject(path, false);
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab"))) {
				if (line.Trim() != "") {
					prefab.AddComponent(line.Trim());
				}
			}
			return prefab;
		}
	}

	// Buttons and axes come from ProjectSettings/InputManager.asset beside the program. A key is
	// down in the frame after it is pressed, and held until it is released.
	public static class Input {
		private static readonly HashSet<string> held = new HashSet<string>();
		private static readonly HashSet<string> pressed = new HashSet<string>();
		private static HashSet<string> down = new HashSet<string>();
		private static Dictionary<string, string[]> axes;

		public static bool anyKeyDown { get { return down.Count > 0; } }

		public static float GetAxis(string axisName) {
			string[] buttons = Buttons(axisName);
			return (held.Contains(buttons[1]) ? 1 : 0) - (held.Contains(buttons[0]) ? 1 : 0);
		}

		public static bool GetButtonDown(string buttonName) {
			return Buttons(buttonName).Any(down.Contains);
		}

		public static bool GetKeyDown(KeyCode key) {
			return down.Contains(key.ToString().ToLowerInvariant());
		}

		public static bool GetKey(KeyCode key) {
			return held.Contains(key.ToString().ToLowerInvariant());
		}

		// For the host, with the settings' key names ("left", "space", "escape").
		public static void Press(string key) {
			held.Add(key);
			pressed.Add(key);
		}

		public static void Release(string key) {
			held.Remove(key);
		}

		internal static void NextFrame() {
			down = new HashSet<string>(pressed);
			pressed.Clear();
		}

		internal static void Reset() {
			held.Clear();
			pressed.Clear();
			down.Clear();
		}

		// The negative and positive key of the entry of that name.
		private static string[] Buttons(string name) {
			if (axes == null) {
				axes = new Dictionary<string, string[]>();
				string[] entry = null;
				foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "InputManager.asset"))) {
					string[] pair = line.Trim().TrimStart('-', ' ').Split(new[] { ':' }, 2);
					if (pair[0] == "m_Name") {
						axes[pair[1].Trim()] = entry = new string[2];
					} else if (pair[0] == "negativeButton") {
						entry[0] = pair[1].Trim();
					} else if (pair[0] == "positiveButton") {
						entry[1] = pair[1].Trim();
					}
				}
			}
			string[] buttons;
			if (!axes.TryGetValue(name, out buttons)) {
				throw new ArgumentException("Input Axis " + name + " is not setup.");
			}
			return buttons;
		}
	}
}
