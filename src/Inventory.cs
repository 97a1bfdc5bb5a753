using System.Collections.Generic;

/// <summary>
/// What the player holds: one entry in Blocks per item, so a type repeats once for each held.
/// </summary>
public static class Inventory {
	public static List<BlockType> Blocks = new List<BlockType>();

	public static void AddBlock(BlockType type) {
		Blocks.Add(type);
	}

	public static void AddBlocks(BlockType type, int amount) {
		for (int i = 0; i < amount; i++) {
			AddBlock(type);
		}
	}

	/// <summary>
	/// Takes one item of the type.
	/// </summary>
	public static void RemoveBlock(BlockType type) {
		Blocks.Remove(type);
	}

	public static int GetAmountOfType(BlockType type) {
		return Blocks.FindAll(b => b == type).Count;
	}
}
