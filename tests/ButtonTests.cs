/*
 * Drives the three touch buttons from BuildScene with touch lines and frames. It then reads the
 * Digging and Building flags of SingletonGameState or the Player's CharacterMotor.inputJump.
 */
using UnityEngine;
using Xunit;

public class ButtonTests : SceneTest {
	[Fact]
	public void DigTouchSetsDiggingAndATouchElsewhereOrTheFingerLiftedClearsIt() {
		Play("touch 50 50 Moved\nframe");
		Assert.True(SingletonGameState.Instance.Digging);
		Play("frame");
		Assert.False(SingletonGameState.Instance.Digging);
		Play("touch 50 50 Moved\nframe");
		// (500, 500) lies in none of the button rects.
		Play("touch 500 500 Began\nframe");
		Assert.False(SingletonGameState.Instance.Digging);
	}

	[Fact]
	public void DigTouchWhileAPanelShowsChangesNothing() {
		SingletonGameState.Instance.ShowFurnace = true;
		Play("touch 50 50 Began\nframe");
		Assert.False(SingletonGameState.Instance.Digging);
	}

	[Fact]
	public void FireTouchThatBeginsOnItSetsBuilding() {
		Play("touch 900 50 Moved\nframe");
		Assert.False(SingletonGameState.Instance.Building);
		Play("touch 900 50 Began\nframe");
		Assert.True(SingletonGameState.Instance.Building);
	}

	[Fact]
	public void JumpTouchSetsInputJumpOnTheGroundOnly() {
		CharacterMotor motor = Find<CharacterMotor>("Player");
		Play("touch 900 200 Began\nframe");
		Assert.True(motor.inputJump);
		// (10, 700) also misses every button, and the Player starts grounded.
		Play("touch 10 700 Began\nframe");
		Assert.False(motor.inputJump);
		// With the Player off the ground, a touch elsewhere leaves inputJump as it was set.
		motor.inputJump = true;
		Find<CharacterController>("Player").isGrounded = false;
		Play("touch 10 700 Began\nframe");
		Assert.True(motor.inputJump);
	}
}
