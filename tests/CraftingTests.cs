using System;
using Xunit;

public class CraftingTests : SceneTest {
	// Selects the item (the hotbar's button of a type comes first), then taps the grid slots (0 to 8, in order). An empty slot is clicked by its
	// place among the empty buttons, which the slots filled before it no longer count in.
	private void Place(string icon, params int[] slots) {
		Play("click " + icon + "\nframe");
		for (int i = 0; i < slots.Length; i++) {
			Play("click empty " + (slots[i] - i + 1) + "\nframe");
		}
	}

	private string[] Open(BlockType item, int amount) {
		SingletonGameState.Instance.ShowCrafting = true;
		Inventory.AddBlocks(item, amount);
		return Play("frame");
	}

	[Fact]
	public void GridMakesAStonePickAndUsesItUp() {
		Open(BlockType.Stone, 5);
		Place("stoneIcon 2", 0, 1, 2, 4, 7);
		Assert.Equal(0, Inventory.GetAmountOfType(BlockType.Stone));
		string[] lines = Shown("click StonePickIcon\nframe\nframe");
		Assert.Equal(new[] { BlockType.StonePick }, Inventory.Blocks);
		Assert.Equal(10, Array.FindAll(lines, l => l == "button: empty").Length);
		Play("click X\nframe");
		Assert.False(SingletonGameState.Instance.ShowCrafting);
	}

	[Fact]
	public void FurnaceRecipeIsTriedBeforeTheBench() {
		Open(BlockType.Stone, 8);
		Place("stoneIcon 2", 0, 1, 2, 3, 5, 6, 7, 8);
		Play("click FurnaceIcon\nframe");
		Assert.Equal(new[] { BlockType.Furnace }, Inventory.Blocks);
	}

	[Fact]
	public void GridThatMatchesNothingStaysAndATapTakesTheItemBack() {
		Open(BlockType.Stone, 2);
		Place("stoneIcon 2", 0);
		Play("click empty 9\nframe");
		Assert.Equal(new[] { BlockType.Stone }, Inventory.Blocks);
		Play("click stoneIcon 2\nframe");
		Assert.Equal(new[] { BlockType.Stone, BlockType.Stone }, Inventory.Blocks);
	}
}

public class FurnaceTests : SceneTest {
	// Puts the top item, then the fuel (each clicked by its inventory button), into the furnace and returns the result button's label.
	private string Smelt(BlockType top, string topIcon, BlockType fuel, string fuelIcon) {
		SingletonGameState.Instance.ShowFurnace = true;
		Inventory.AddBlock(top);
		Inventory.AddBlock(fuel);
		Play("click " + topIcon + "\nframe\nclick empty 1\nframe\nclick " + fuelIcon + "\nframe");
		string[] lines = Play("click empty 1\nframe");
		return lines[Array.IndexOf(lines, "button: X") - 1];
	}

	[Fact]
	public void IronOreOverCoalGivesAnIronBar() {
		Assert.Equal("button: IronBar", Smelt(BlockType.IronOre, "IronOreIcon", BlockType.Coal, "CoalIcon"));
		Play("click IronBar\nframe\nclick X\nframe");
		Assert.Equal(new[] { BlockType.IronBar }, Inventory.Blocks);
		Assert.False(SingletonGameState.Instance.ShowFurnace);
	}

	[Fact]
	public void SandOverCoalGivesGlass() {
		Assert.Equal("button: GlassIcon", Smelt(BlockType.Sand, "sandIcon 2", BlockType.Coal, "CoalIcon"));
	}

	[Fact]
	public void OtherFuelMakesNothing() {
		Assert.Equal("button: empty", Smelt(BlockType.IronOre, "IronOreIcon", BlockType.Wood, "woodIcon"));
		Play("click empty 1\nframe");
		Assert.Empty(Inventory.Blocks);
	}
}
