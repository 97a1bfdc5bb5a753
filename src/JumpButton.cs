/// <summary>
/// Turns touches on this object's GUI texture into jump input on the Player's CharacterMotor. Start
/// caches the Player's CharacterController, whose grounded state Update checks every frame while
/// neither the crafting nor the furnace panel shows.
/// </summary>
public class JumpButton : UnityEngine.MonoBehaviour {
	UnityEngine.CharacterController controller;
	
	public JumpButton() {
	}

	private void  Start() {
		this.controller = (UnityEngine.CharacterController)UnityEngine.GameObject.Find("Player").GetComponent(typeof(UnityEngine.CharacterController));
	}

	private void  Update() {
		if (SingletonGameState.Instance.ShowCrafting || SingletonGameState.Instance.ShowFurnace) {
			return;
		}
		CharacterMotor motor = UnityEngine.GameObject.Find("Player").GetComponent<CharacterMotor> ();
		bool grounded = this.controller.isGrounded;
		// While airborne, inputJump keeps whatever value it had when the controller last stood on
		// ground.
		if (grounded) {
			if (UnityEngine.Input.touchCount > 0) {
				motor.inputJump = false;
           		foreach (UnityEngine.Touch touch in UnityEngine.Input.touches) {
					if (touch.phase == UnityEngine.TouchPhase.Began && this.guiTexture.HitTest(touch.position)) {
						motor.inputJump = true;
					}
				}
			} else {
				motor.inputJump = false;
			}
		}
	}

	private void  LateUpdate() {
	}
}
