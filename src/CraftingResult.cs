/// <summary>
/// Pairs a BlockType with an integer quantity, both set by the constructor.
/// </summary>
public struct CraftingResult {
	public BlockType finishedItem;
	public int quantity;

	public CraftingResult(BlockType type, int quantity) {
		this.finishedItem = type;
		this.quantity = quantity;
	}
}
