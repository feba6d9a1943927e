/*
 * Checks the scenes and the flow between them: the Title's menu, the Credits, the music, the order
 * of levels, the powers each choice grants, escape and hazards. Scenes are registered through Host
 * and moved through with Load, Tap and Choose. These let the load asked for in one frame be built
 * at that frame's end and started in the next.
 */
using UnityEngine;
using Xunit;

public class SceneTests : Host {
	[Fact]
	public void TitleMovesTheHighlightStartsTheChoiceAndQuits() {
		Application.scenes["Title"] = () => {
			new GameObject("Title").AddComponent<TitleScript>();
			foreach (string name in new[] { "Start", "StartHover", "credits", "creditsHover" }) {
				new GameObject(name).AddComponent<Renderer>();
			}
		};
		Load("Title");
		// The highlighted item is drawn in front at z -1, and the other behind at z 1.
		Assert.Equal(-1, GameObject.Find("StartHover").transform.position.z);
		Tap("down");
		Assert.Equal(-1, GameObject.Find("creditsHover").transform.position.z);
		Assert.Equal(1, GameObject.Find("StartHover").transform.position.z);
		Tap("space");
		Assert.Equal("Credits", Application.loadedLevelName);
		// Each Load rebuilds the Title with Start highlighted again.
		Load("Title");
		Tap("space");
		Assert.Equal("Level0", Application.loadedLevelName);
		Load("Title");
		Assert.False(Application.quitCalled);
		Tap("escape");
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void AnyKeyOnTheCreditsReturnsToTitle() {
		Application.scenes["Credits"] = () => new GameObject().AddComponent<CreditsScreenScript>();
		Load("Credits");
		Assert.Equal("Credits", Application.loadedLevelName);
		Tap("a");
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void OneMusicPlaysAcrossLevelsStopsOnTheCreditsAndReturnsOnLevel0(bool level0HoldsIt) {
		Level("Level0", () => {
			if (level0HoldsIt) {
				// In one case Level0 holds its own copy of the BGM prefab; either way exactly one
				// music object must remain across the levels.
				Object.Instantiate(Resources.Load("BGM"));
			}
		});
		Level("Level1");
		Load("Level0");
		AudioSource music = Find<BGMScript>().audio;
		Assert.True(music.isPlaying);
		Load("Level1");
		Assert.Same(music, Assert.Single(Object.FindObjectsOfType<BGMScript>()).audio);
		Assert.True(music.isPlaying);
		Load("Credits");
		Assert.False(music.isPlaying);
		Load("Title");
		Load("Level0");
		Assert.Same(music, Assert.Single(Object.FindObjectsOfType<BGMScript>()).audio);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void OnlyAnEnabledExitLeadsOnThroughTheLevelsToTheCreditsAndBack() {
		string[] order = { "Title", "Level0", "Level1", "Level2", "Credits", "Title" };
		foreach (string scene in order) {
			// Every scene, the Title and Credits too, gets a player and a closed exit.
			Level(scene);
		}
		Load("Title");
		GameObject player = GameObject.Find("Player");
		// Touching the exit before it is opened loads nothing, and the player survives.
		Touch(Find<ChangeLevel>(), player);
		Frames(2);
		Assert.True(player);
		for (int i = 1; i < order.Length; i++) {
			Choose(true);
			Assert.Equal(order[i], Application.loadedLevelName);
		}
	}

	/// <summary>
	/// Each row gives the two choices, then the powers and animation after each; for example, good
	/// then good gives wings, then wings fly.
	/// </summary>
	[Theory]
	[InlineData(true, true, "wings", "wingsAnimation", "wings fly", "flyAnimation")]
	[InlineData(true, false, "wings", "wingsAnimation", "wings strength", "pushwingsAnimation")]
	[InlineData(false, true, "strength", "pushAnimation", "wings strength", "pushwingsAnimation")]
	[InlineData(false, false, "strength", "pushAnimation", "strength horns", "hornsAnimation")]
	public void EachChoiceGrantsItsPowerWhichReachesThePlayerAndEveryHeavyBlock(bool level0, bool level1,
			string powers1, string animation1, string powers2, string animation2) {
		foreach (string level in new[] { "Level0", "Level1", "Level2" }) {
			Level(level, () => Thing<HeavyBlockScript>("Block"));
		}
		Load("Level0");
		Assert.Equal("normalAnimation", Animation());
		Assert.True(Find<HeavyBlockScript>().rigidbody2D.isKinematic);
		Choose(level0);
		Assert.Equal(powers1, Powers());
		Assert.Equal(animation1, Animation());
		Assert.Equal(powers1.Contains("strength"), !Find<HeavyBlockScript>().rigidbody2D.isKinematic);
		Choose(level1);
		Assert.Equal(powers2, Powers());
		Assert.Equal(animation2, Animation());
		Assert.Equal(powers2.Contains("strength"), !Find<HeavyBlockScript>().rigidbody2D.isKinematic);
	}

	[Fact]
	public void EscapeInALevelReturnsToTitleWhereThePowersAreReset() {
		Level("Level0");
		Level("Level1");
		Load("Level0");
		Choose(true);
		// The Title is built at the end of this frame, and the powers clear only in the next
		// frame.
		Tap("escape");
		Assert.Equal("Title", Application.loadedLevelName);
		Assert.Equal("wings", Powers());
		Application.Frame();
		Assert.Equal("", Powers());
	}

	[Fact]
	public void AHazardRestartsTheLevelForThePlayerAloneWithHisPowersKept() {
		Level("Level0");
		Level("Level1", () => Thing<EnvironmentDeath>("Spikes"));
		Load("Level0");
		Choose(true);
		GameObject player = GameObject.Find("Player");
		EnvironmentDeath hazard = Find<EnvironmentDeath>();
		// The hazard ignores the exit, but the player's touch destroys him and reloads the same
		// level with his powers kept.
		Touch(hazard, GameObject.Find("Exit"));
		Frames(2);
		Assert.True(player);
		Touch(hazard, player);
		Frames(2);
		Assert.False(player);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal("wings", Powers());
		Assert.Equal("wingsAnimation", Animation());
	}
}
