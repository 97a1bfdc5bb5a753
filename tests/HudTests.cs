/*
 * Checks the HUD through the controls that each frame's GUI pass records: hotbar buttons, hearts,
 * and the menu with its Save, View Seed and Quit panels. Tests click by label, type into the field
 * and press keys. They then check the recorded controls, the PlayerWeapons selection, the cursor
 * and MouseLook flags, and the files written to the working folder.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class HudTests : SceneTest {
	private static string[] Buttons(string[] lines) {
		return Array.FindAll(lines, l => l.StartsWith("button: "));
	}

	[Fact]
	public void HotbarShowsTheBestPickAndHeldBlocksAndSelectsByClickOrKey() {
		Inventory.AddBlock(BlockType.StonePick);
		Inventory.AddBlock(BlockType.IronPick);
		Inventory.AddBlocks(BlockType.Dirt, 2);
		Inventory.AddBlock(BlockType.Glass);
		string[] lines = Play("click dirtIcon\nframe");
		// Of the two picks only the iron one shows, and the two Dirt blocks share one button.
		Assert.Equal(new[] { "button: IronPickIcon", "button: dirtIcon", "button: GlassIcon", "button: Menu" }, Buttons(lines));
		PlayerWeapons weapons = Find<PlayerWeapons>("Weapons");
		Assert.Equal(BlockType.Dirt, weapons.SelectedBlock);
		// "key 1" holds the key named "1" for one frame.
		Play("key 1\nframe");
		Assert.Equal(Weapon.IronPick, weapons.SelectedWeapon);
		Assert.Equal(BlockType.Air, weapons.SelectedBlock);
	}

	[Fact]
	public void HealthDrawsOneHeartPerPoint() {
		SingletonGameState.Instance.PlayerHealth = 3;
		Assert.Equal(3, Array.FindAll(Play("frame"), l => l == "texture: heart").Length);
	}

	[Fact]
	public void MenuOpensByButtonOrEscapeAndCloses() {
		string[] lines = Play("click Menu\nframe");
		Assert.Equal(new[] { "button: Menu", "button: Save", "button: View Seed", "button: Quit", "button: Close" }, Buttons(lines));
		Assert.True(Screen.showCursor);
		Assert.False(Find<MouseLook>("Player").enabled);
		Assert.DoesNotContain("button: Close", Shown("click Close\nframe\nframe"));
		Assert.False(Screen.showCursor);
		Assert.Contains("button: Close", Play("key Escape\nframe"));
	}

	[Fact]
	public void SaveStartsFromThePrefsNameAndWritesTheWorld() {
		// PlayerPrefs reads key=value lines from this file in the working folder.
		File.WriteAllText("PlayerPrefs.txt", "filename=world1\n");
		Inventory.AddBlock(BlockType.Dirt);
		Assert.Contains("field: world1", Shown("click Menu\nframe\nclick Save\nframe\nframe"));
		File.Delete("PlayerPrefs.txt");
		// The typed text replaces the field's text in that frame, and that Save writes the file
		// mysave: the seed, then one line per held block.
		Assert.DoesNotContain("field: mysave", Shown("type mysave\nclick Save\nframe\nframe"));
		Assert.Equal(new[] { "48213", "Dirt" }, File.ReadAllLines("mysave"));
		Assert.DoesNotContain("field: mysave", Shown("click Menu\nframe\nclick Save\nframe\nclick Cancel\nframe\nframe"));
	}

	[Fact]
	public void SaveNameIsCutTo20Characters() {
		// 26 letters are typed, and the file name keeps the first 20.
		Play("click Menu\nframe\nclick Save\nframe\ntype abcdefghijklmnopqrstuvwxyz\nclick Save\nframe");
		Assert.True(File.Exists("abcdefghijklmnopqrst"));
	}

	[Fact]
	public void ViewSeedShowsTheWorldsSeedAndCloses() {
		Assert.Contains("field: 48213", Play("click Menu\nframe\nclick View Seed\nframe"));
		Assert.DoesNotContain("field: 48213", Shown("click Close\nframe\nframe"));
	}

	[Fact]
	public void QuitSavesAutosaveAndLoadsTheMainMenu() {
		// Deleting it first makes the check below show that this run wrote autosave.
		File.Delete("autosave");
		Assert.Contains("level MainMenu", Play("click Menu\nframe\nclick Quit\nframe\nframe"));
		Assert.Equal("48213", File.ReadAllLines("autosave")[0]);
	}
}
