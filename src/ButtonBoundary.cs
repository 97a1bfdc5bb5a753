/// <summary>
/// Holds a pair of 2D corners, min and max, both starting at zero.
/// </summary>
public class ButtonBoundary {
	public UnityEngine.Vector2 min = UnityEngine.Vector2.zero;
	public UnityEngine.Vector2 max = UnityEngine.Vector2.zero;
	
	public ButtonBoundary() {
	}
}
