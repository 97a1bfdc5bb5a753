/// <summary>
/// What the player holds, on "Weapons": a weapon, or a block to build with when SelectedBlock is
/// not Air.
/// </summary>
public class PlayerWeapons : UnityEngine.MonoBehaviour {
	public Weapon SelectedWeapon;
	public BlockType SelectedBlock;

	public void SelectWeapon(Weapon weapon) {
		this.SelectedWeapon = weapon;
		this.SelectedBlock = BlockType.Air;
	}

	public void SelectBlock(BlockType type) {
		this.SelectedBlock = type;
	}
}
