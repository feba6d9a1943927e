/*
 * Checks ControllerScript's movement for a player standing on the ground: walking and turning with
 * footsteps, jumps with and without wings, flying, and disabled input. The constructor builds the
 * player outside any scene load and runs one frame, so Start has run before each test.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Host {
	private readonly ControllerScript player;

	public PlayerTests() {
		player = Player();
		Application.Frame();
	}

	[Fact]
	public void TheHorizontalKeysMoveAndTurnHimWithFootstepsOnlyWhileHeWalksOnTheGround() {
		Input.Press("left");
		Application.Frame();
		Assert.Equal(-10, player.rigidbody2D.velocity.x);
		Assert.Equal(-1, player.transform.localScale.x);
		Assert.True(player.audio.isPlaying);
		Input.Release("left");
		Input.Press("right");
		Application.Frame();
		Assert.Equal(10, player.rigidbody2D.velocity.x);
		Assert.Equal(1, player.transform.localScale.x);
		// Moving the check point to y 5 puts it 4.5 above the ground's box, so he is airborne and
		// the footsteps stop.
		player.groundCheck.position = new Vector3(0, 5, 0);
		Application.Frame();
		Assert.False(player.audio.isPlaying);
		player.groundCheck.position = new Vector3(0, 0, 0);
		Application.Frame();
		Assert.True(player.audio.isPlaying);
		Input.Release("right");
		Application.Frame();
		Assert.Equal(0, player.rigidbody2D.velocity.x);
		Assert.False(player.audio.isPlaying);
	}

	[Theory]
	[InlineData(false, 1)]
	[InlineData(true, 2)]
	public void HeJumpsOnceWithoutWingsAndTwiceWithThemUntilHeLands(bool wings, int jumps) {
		player.HasDoubleJump = wings;
		Assert.Equal(jumps, Jumps());
		// Leaving the ground and landing again gives the jumps back.
		player.groundCheck.position = new Vector3(0, 5, 0);
		Application.Frame();
		player.groundCheck.position = new Vector3(0, 0, 0);
		Application.Frame();
		Assert.Equal(jumps, Jumps());
	}

	/// <summary>
	/// There are three taps, each from zero velocity. A tap counts when it leaves an upward
	/// velocity, so jumps past the limit add nothing.
	/// </summary>
	private int Jumps() {
		int count = 0;
		for (int i = 0; i < 3; i++) {
			player.rigidbody2D.velocity = Vector2.zero;
			Tap("space");
			count += player.rigidbody2D.velocity.y > 0 ? 1 : 0;
		}
		return count;
	}

	[Fact]
	public void FlyingFollowsBothAxes() {
		player.HasFly = true;
		Input.Press("left");
		Input.Press("up");
		Application.Frame();
		Assert.Equal(-10, player.rigidbody2D.velocity.x);
		Assert.Equal(10, player.rigidbody2D.velocity.y);
	}

	[Fact]
	public void NothingMovesHimWhileHisInputIsDisabled() {
		player.InputEnabled = false;
		Input.Press("left");
		Tap("space");
		Assert.Equal(0, player.rigidbody2D.velocity.x);
		Assert.Equal(0, player.rigidbody2D.velocity.y);
		Assert.Equal(1, player.transform.localScale.x);
	}
}
