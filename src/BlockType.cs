/// <summary>
/// What a block or an item is. HUD's recipes match on these names, and an empty slot (0) prints as
/// "Air".
/// </summary>
public enum BlockType {
	Air = 0,
	Dirt,
	Stone,
	Wood,
	Plank,
	Stick,
	WoodenPick,
	StonePick,
	Blaster,
	IronOre,
	DiamondOre,
	Bench,
	Furnace,
	Coal,
	IronBar,
	StoneSword,
	IronSword,
	DiamondSword,
	IronPick,
	DiamondPick,
	WoodenAxe,
	StoneAxe,
	IronAxe,
	DiamondAxe,
	Glass,
	Sand,
	MetalWall
}
