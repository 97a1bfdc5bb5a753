public class DigButton : UnityEngine.MonoBehaviour {
	public DigButton() {}

	private void  Start() {
	}

	private void  Update() {
		if (SingletonGameState.Instance.ShowCrafting || SingletonGameState.Instance.ShowFurnace) {
			return;
		}
		// Digging is reset before the scan, so lifting the finger clears it. While a panel shows,
		// the early return leaves Digging unchanged.
		SingletonGameState.Instance.Digging = false;
		if (UnityEngine.Input.touchCount <= 0 || SingletonGameState.Instance.ShowCrafting) {
			return;
		}
        foreach (UnityEngine.Touch touch in UnityEngine.Input.touches) {
			if (this.guiTexture.HitTest(touch.position)) {
				SingletonGameState.Instance.Digging = true;
			}
		}
	}

}
