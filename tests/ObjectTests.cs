/*
 * Checks the scripts on the level objects one at a time: the NPC's conversation and choice, the
 * sign's bubble, the heavy block, the horned wall, Greg's crushing, the platforms and the
 * scrolling background. Each test builds its objects through Host, either in a registered scene
 * followed by Load or straight into the scene. It then sends the engine's messages and taps keys
 * by hand, and reads the results off the objects.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ObjectTests : Host {
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheNpcTalksToThePlayerAloneAndHisChoiceOpensEveryExit(bool good) {
		Level("Level0", () => {
			ConversationBubble talk = Thing<ConversationBubble>("NPC");
			talk.transform.position = new Vector3(0, 3, 0);
			talk.text = new[] { "one", "two" };
			Thing<ChangeLevel>("Exit2");
			Thing<HeavyBlockScript>("Block");
		});
		Load("Level0");
		ControllerScript player = Find<ControllerScript>();
		ConversationBubble npc = Find<ConversationBubble>();
		// A trigger from anything but the player, here the block, opens no bubble and leaves input
		// on.
		npc.gameObject.SendMessage("OnTriggerEnter2D", GameObject.Find("Block").GetComponent<Collider2D>());
		Assert.Null(GameObject.Find("TextBubble"));
		Assert.True(player.InputEnabled);

		npc.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
		TextMesh bubble = GameObject.Find("TextBubble").GetComponent<TextMesh>();
		Assert.False(player.InputEnabled);
		Assert.Equal("one", bubble.text);
		// The bubble sits 2 above the NPC: y 3 gives 5.
		Assert.Equal(5, bubble.transform.position.y);
		Tap("return");
		Assert.Equal("two", bubble.text);
		// Two more returns past the last line bring up the bottom option, in red.
		Tap("return");
		Tap("return");
		Assert.Equal(npc.bottomOption, bubble.text);
		Assert.Equal(Color.red, bubble.color);
		Tap("up");
		Assert.Equal(npc.topOption, bubble.text);
		Assert.Equal(Color.blue, bubble.color);
		if (!good) {
			Tap("down");
		}
		// Each exit is set to the opposite first, so the check after space shows that the choice
		// itself sets goodExit.
		foreach (ChangeLevel exit in UnityEngine.Object.FindObjectsOfType<ChangeLevel>()) {
			exit.goodExit = !good;
		}
		Tap("space");
		// Color32 becomes Color by dividing each byte by 255, so 152 gives about 0.596.
		Color colour = good ? new Color32(152, 170, 255, 255) : new Color32(212, 44, 44, 255);
		Assert.All(UnityEngine.Object.FindObjectsOfType<ChangeLevel>(), exit => {
			Assert.True(exit.exitEnabled);
			Assert.Equal(good, exit.goodExit);
			Assert.Equal(colour, exit.renderer.material.color);
		});
		Assert.True(player.InputEnabled);
		Assert.Null(GameObject.Find("TextBubble"));
	}

	[Fact]
	public void TheSignShowsItsBubbleWhileThePlayerAloneIsNear() {
		Application.scenes["Level0"] = () => {
			Player();
			Thing<DialogueBubble>("Sign").text = "Mind the gap";
		};
		Load("Level0");
		GameObject sign = GameObject.Find("Sign");
		Collider2D player = Find<ControllerScript>().GetComponent<Collider2D>();
		Collider2D ground = GameObject.Find("Ground").GetComponent<Collider2D>();
		// The ground's enter and exit are ignored; only the player's show and hide the bubble.
		sign.SendMessage("OnTriggerEnter2D", ground);
		Assert.Null(GameObject.Find("TextBubble"));
		sign.SendMessage("OnTriggerEnter2D", player);
		Assert.Equal("Mind the gap", GameObject.Find("TextBubble").GetComponent<TextMesh>().text);
		sign.SendMessage("OnTriggerExit2D", ground);
		Assert.NotNull(GameObject.Find("TextBubble"));
		sign.SendMessage("OnTriggerExit2D", player);
		Assert.Null(GameObject.Find("TextBubble"));
	}

	[Fact]
	public void AHeavyBlockIsPushableOnlyWithStrengthAndSoundsWhileThePlayerTouchesIt() {
		Application.scenes["Level0"] = () => {
			Player();
			Thing<HeavyBlockScript>("Block");
		};
		Load("Level0");
		HeavyBlockScript block = Find<HeavyBlockScript>();
		Assert.True(block.rigidbody2D.isKinematic);
		block.Heavy = true;
		Assert.False(block.rigidbody2D.isKinematic);
		GameObject player = GameObject.Find("Player");
		Touch(block, player);
		Assert.True(block.audio.isPlaying);
		block.gameObject.SendMessage("OnCollisionExit2D", new Collision2D(player));
		Assert.False(block.audio.isPlaying);
	}

	[Fact]
	public void OnlyAPlayerWithHornsBreaksTheWall() {
		Level("Level2", () => Thing<HornsObject>("Wall"));
		Load("Level2");
		HornsObject wall = Find<HornsObject>();
		GameObject player = GameObject.Find("Player");
		Touch(wall, player);
		// The implicit bool is false once the wall is destroyed, so this shows the wall still
		// stands.
		Assert.True(wall);
		Find<Persistence>().horns = true;
		Touch(wall, player);
		Assert.False(wall);
	}

	[Theory]
	[InlineData("PhysPlatform")]
	[InlineData("Heavy Block")]
	public void GregCrushedOpensEveryExitAsEvilButThePlayerCannotKillHim(string crusher) {
		Level("Level1", () => {
			Thing<PhysicsKill>("Greg");
			// The crusher is a bare object with only the tag; the theory shows that either tag
			// kills Greg.
			new GameObject("Crusher") { tag = crusher };
		});
		Load("Level1");
		PhysicsKill greg = Find<PhysicsKill>();
		ChangeLevel exit = Find<ChangeLevel>();
		exit.goodExit = true;
		Touch(greg, GameObject.Find("Player"));
		Assert.True(greg);
		Assert.False(exit.exitEnabled);
		Touch(greg, GameObject.Find("Crusher"));
		Assert.False(greg);
		Assert.True(exit.exitEnabled);
		Assert.False(exit.goodExit);
		Assert.Equal((Color) new Color32(212, 44, 44, 255), exit.renderer.material.color);
	}

	[Theory]
	[InlineData(typeof(PlatformMoveScript))]
	[InlineData(typeof(PlatformMoveScript2))]
	public void APlatformRisesPastItsDistanceThenSinksBelowItsStart(Type script) {
		// The platform is built by class name outside any Load, so the first frame runs Start
		// before the first Update.
		Component platform = new GameObject("Platform").AddComponent(script.Name);
		script.GetField("speed").SetValue(platform, 1f);
		script.GetField("distance").SetValue(platform, 3f);
		float[] heights = Enumerable.Range(0, 11).Select(_ => {
			Application.Frame();
			return platform.transform.position.y;
		}).ToArray();
		// Starting at y 0, it moves 1 a frame, turns at 4 (past distance 3) and turns again at -1
		// (below the start).
		Assert.Equal(new float[] { 1, 2, 3, 4, 3, 2, 1, 0, -1, 0, 1 }, heights);
	}

	[Fact]
	public void TheBackgroundScrollsWithTime() {
		ScrollScript background = Thing<ScrollScript>("Background");
		background.speed = 2;
		Frames(3);
		// Time.time rises by 0.02 at the end of each frame, so the third Update sees 0.04; 0.08 is
		// that times speed 2, checked to 5 places.
		Assert.Equal(0.08f, background.renderer.material.mainTextureOffset.x, 5);
	}
}
