// The start: does the engine's part for the scripts. It builds the objects of each scene as the
// engine would load them (scenes are not written), then plays through with one choice, good or
// evil, for each of Level0, Level1 and Level2: dotnet run --project example -- good evil good
using System;
using System.Linq;
using UnityEngine;

// Three arguments, each good or evil, one per level; anything else exits with code 1.
if (args.Length != 3 || args.Any(a => a != "good" && a != "evil")) {
	Console.Error.WriteLine("usage: dotnet run --project example -- good|evil good|evil good|evil");
	return 1;
}

Scene("Title", () => {
	new GameObject("Title").AddComponent<TitleScript>();
	foreach (string name in new[] { "Start", "StartHover", "credits", "creditsHover" }) {
		new GameObject(name).AddComponent<Renderer>();
	}
});
Scene("Credits", () => new GameObject("Credits").AddComponent<CreditsScreenScript>());
foreach (string level in new[] { "Level0", "Level1", "Level2" }) {
	Scene(level, BuildLevel);
}

// LoadLevel only records the name. The frame after it builds the Title, and the Tap then runs the
// Title's Start and Update with space down.
Application.LoadLevel("Title");
Application.Frame();
Tap("space");
foreach (string choice in args) {
	// This frame runs Start and the first updates of the level built at the end of the last frame.
	Application.Frame();
	GameObject player = GameObject.Find("Player");
	Persistence persistence = UnityEngine.Object.FindObjectOfType<Persistence>();
	string powers = string.Join(" ", new[] { persistence.wings ? "wings" : "", persistence.strength ? "strength" : "",
		persistence.fly ? "fly" : "", persistence.horns ? "horns" : "" }.Where(p => p != ""));
	Console.WriteLine("  powers: " + (powers == "" ? "none" : powers) + "; animation: " + player.GetComponent<Animator>().runtimeAnimatorController.name);

	// With no physics, the trigger and later the collision are sent by hand as the engine's
	// messages.
	GameObject.Find("NPC").SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
	ConversationBubble npc = UnityEngine.Object.FindObjectOfType<ConversationBubble>();
	TextMesh bubble = GameObject.Find("TextBubble").GetComponent<TextMesh>();
	// Return is tapped until the bubble shows the bottom option; up then turns it to the top
	// option, the good one.
	while (bubble.text != npc.bottomOption) {
		Console.WriteLine("  NPC: " + bubble.text);
		Tap("return");
	}
	if (choice == "good") {
		Tap("up");
	}
	Console.WriteLine("  chose: " + bubble.text);
	Tap("space");
	GameObject.Find("Exit").SendMessage("OnCollisionEnter2D", new Collision2D(player));
	// This frame carries out the exit's load: the next level, or the Credits after Level2.
	Application.Frame();
}
// Any key leaves the Credits for the Title, where escape quits.
Tap("return");
Tap("escape");
Console.WriteLine(Application.quitCalled ? "The game quit." : "The game did not quit.");
return 0;

static void Scene(string name, Action build) {
	Application.scenes[name] = () => {
		Console.WriteLine("Scene " + Application.loadedLevelName);
		build();
	};
}

// A press is down only from the next frame's start, so the key is down for this one frame.
static void Tap(string key) {
	Input.Press(key);
	Application.Frame();
	Input.Release(key);
}

static void BuildLevel() {
	new GameObject("Main").AddComponent<MainScript>();
	GameObject ground = new GameObject("Ground") { layer = 8 };
	ground.transform.localScale = new Vector3(40, 1, 1);
	ground.AddComponent<Collider2D>();

	GameObject player = new GameObject("Player") { tag = "Player" };
	player.transform.position = new Vector3(-10, 1, 0);
	ControllerScript controller = player.AddComponent<ControllerScript>();
	foreach (var field in typeof(ControllerScript).GetFields().Where(f => f.FieldType == typeof(RuntimeAnimatorController))) {
		field.SetValue(controller, new RuntimeAnimatorController { name = field.Name });
	}
	controller.groundCheck = new GameObject("GroundCheck").transform;
	// At y 0.5 the check point lies on the top edge of the ground's box, which spans y -0.5 to
	// 0.5, so the player starts grounded; whatIsGround is 1 << 8, which is 256.
	controller.groundCheck.position = new Vector3(-10, 0.5f, 0);
	controller.whatIsGround = 1 << ground.layer;
	player.AddComponent<Animator>();
	player.AddComponent<Rigidbody2D>();
	player.AddComponent<AudioSource>();
	player.AddComponent<Collider2D>();

	GameObject npc = new GameObject("NPC");
	npc.transform.position = new Vector3(0, 1, 0);
	npc.AddComponent<Renderer>();
	npc.AddComponent<Collider2D>();
	ConversationBubble conversation = npc.AddComponent<ConversationBubble>();
	conversation.text = new[] { "Traveller, the way on is shut.", "Help me, or take what I have." };
	conversation.topOption = "I will help you.";
	conversation.bottomOption = "Hand it over.";

	GameObject exit = new GameObject("Exit");
	exit.transform.position = new Vector3(10, 1, 0);
	exit.AddComponent<Renderer>();
	exit.AddComponent<ChangeLevel>();
}
