/// <summary>
/// Each frame, unless the crafting or furnace panel shows, sets the shared Building flag when a
/// touch begins over this object's GUI texture. It sets the flag to true but never back to false.
/// </summary>
public class FireButton : UnityEngine.MonoBehaviour {
	public FireButton() {}

	private void  Start() {
	}

	private void  Update() {
		if (SingletonGameState.Instance.ShowCrafting || SingletonGameState.Instance.ShowFurnace) {
			return;
		}
		if (UnityEngine.Input.touchCount <= 0 || SingletonGameState.Instance.ShowCrafting) {
			return;
		}
		foreach (UnityEngine.Touch touch in UnityEngine.Input.touches) {
			if (touch.phase == UnityEngine.TouchPhase.Began && this.guiTexture.HitTest(touch.position)) {
				SingletonGameState.Instance.Building = true;
			}
		}
	}
}
