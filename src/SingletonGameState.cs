/// <summary>
/// The state that the HUD, the touch buttons and the mobs share. Health starts full.
/// </summary>
public class SingletonGameState {
	public static SingletonGameState Instance = new SingletonGameState();

	public bool ShowCrafting, ShowFurnace, Digging, Building, isLoading;
	public int MaxHealth = 10;
	public int PlayerHealth = 10;

	/// <summary>
	/// Plays the hit sound through the Player's AudioSource.
	/// </summary>
	public void PlayHitSound() {
		UnityEngine.AudioSource source = (UnityEngine.AudioSource)UnityEngine.GameObject.Find("Player").GetComponent(typeof(UnityEngine.AudioSource));
		source.PlayOneShot((UnityEngine.AudioClip)UnityEngine.Resources.Load("PlayerHit"));
	}
}
