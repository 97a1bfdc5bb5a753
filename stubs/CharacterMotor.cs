// Stand-in for the Standard Assets script CharacterMotor: only the jump request that JumpButton sets.
public class CharacterMotor : UnityEngine.MonoBehaviour {
	public bool inputJump = false;
}
