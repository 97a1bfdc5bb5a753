/// <summary>
/// Checks each frame whether the primary mouse button is held, doing nothing either way.
/// </summary>
public class HandleAnimations : UnityEngine.MonoBehaviour {
	public HandleAnimations () {
	}

	private void  Start() {
	
	}
	
	private void  Update () {
		if (UnityEngine.Input.GetMouseButton (0)) {
		}
	}
}
