using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Does the engine's part for a test: each starts afresh, builds the objects that its scene would
// hold, drives them by keys, frames and the engine's messages, and reads the scripts' own objects.
public abstract class Host {
	protected Host() {
		Application.Reset();
	}

	// Loads the scene at the end of a frame, then runs its first frame.
	protected static void Load(string scene) {
		Application.LoadLevel(scene);
		Frames(2);
	}

	protected static void Frames(int count) {
		for (int i = 0; i < count; i++) {
			Application.Frame();
		}
	}

	protected static void Tap(string key) {
		Input.Press(key);
		Application.Frame();
		Input.Release(key);
	}

	protected static void Touch(Component target, GameObject other) {
		target.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));
	}

	protected static T Find<T>() where T : UnityEngine.Object {
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	// An object with a Renderer, a Collider2D, a Rigidbody2D, an AudioSource and the script.
	protected static T Thing<T>(string name, string tag = "Untagged") where T : Component {
		GameObject thing = new GameObject(name) { tag = tag };
		thing.AddComponent<Renderer>();
		thing.AddComponent<Collider2D>();
		thing.AddComponent<Rigidbody2D>();
		thing.AddComponent<AudioSource>();
		return thing.AddComponent<T>();
	}

	// The player standing on the ground, each animation controller named after its field.
	protected static ControllerScript Player() {
		new GameObject("Ground") { layer = 8 }.AddComponent<Collider2D>();
		ControllerScript player = Thing<ControllerScript>("Player", "Player");
		player.gameObject.AddComponent<Animator>();
		player.groundCheck = new GameObject("GroundCheck").transform;
		player.whatIsGround = 1 << 8;
		foreach (var field in typeof(ControllerScript).GetFields().Where(f => f.FieldType == typeof(RuntimeAnimatorController))) {
			field.SetValue(player, new RuntimeAnimatorController { name = field.Name });
		}
		return player;
	}

	// A level: its MainScript, the player, an exit and what the test adds.
	protected static void Level(string name, Action more = null) {
		Application.scenes[name] = () => {
			new GameObject("Main").AddComponent<MainScript>();
			Player();
			Thing<ChangeLevel>("Exit");
			more?.Invoke();
		};
	}

	// The player touches the exit, opened for that choice.
	protected static void Choose(bool good) {
		ChangeLevel exit = Find<ChangeLevel>();
		exit.exitEnabled = true;
		exit.goodExit = good;
		Touch(exit, GameObject.Find("Player"));
		Frames(2);
	}

	protected static string Powers() {
		Persistence p = Find<Persistence>();
		return string.Join(" ", new[] { p.wings ? "wings" : "", p.strength ? "strength" : "", p.fly ? "fly" : "", p.horns ? "horns" : "" }.Where(s => s != ""));
	}

	protected static string Animation() {
		return Find<Animator>().runtimeAnimatorController.name;
	}
}
