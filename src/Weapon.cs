/// <summary>
/// The weapons that the hotbar can select.
/// </summary>
public enum Weapon {
	DiamondPick,
	IronPick,
	StonePick,
	Blaster
}
