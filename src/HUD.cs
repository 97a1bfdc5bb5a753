/*
 * Draws the in-game HUD with Unity's immediate-mode GUI: a hotbar of owned tools and blocks, a row
 * of hearts, and pop-up windows for the menu, saving, the world seed, a 3x3 crafting grid and a
 * two-slot furnace. OnGUI runs on every GUI pass and draws nothing while the game state reports
 * loading. Each window opens from either a shared game-state flag (crafting, furnace) or a private
 * flag set from the menu window. Filling a crafting or furnace slot takes one block out of the
 * static Inventory, and emptying it puts the block back, so the slot fields and the inventory
 * together hold the player's items. Recipes are matched by joining the names of the nine grid
 * slots into one string.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;

public class HUD : MonoBehaviour {

	/// <summary>
	/// Each flag opens its own window in OnGUI (save is ID 2, menu 3, seed 4). Menu buttons set
	/// them, and each window's own close or cancel button clears them.
	/// </summary>
	private bool showSave, showMenu, showSeed;
	/// <summary>
	/// Text in the save-name field. Start seeds it from PlayerPrefs "filename", and DrawSave
	/// rewrites it on every pass.
	/// </summary>
	private string saveString;

	private Texture2D dirtIcon, stoneIcon, leavesIcon, woodIcon, plankIcon, stickIcon, woodenPickIcon, stonePickIcon, blasterIcon, ironOreIcon, diamondOreIcon, benchIcon, furnaceIcon, coalIcon, ironBarIcon, stoneSwordIcon, ironSwordIcon, diamondSwordIcon, ironPickIcon, diamondPickIcon, woodenAxeIcon, stoneAxeIcon, ironAxeIcon, diamondAxeIcon, sandIcon, glassIcon, metalWallIcon;

	/// <summary>
	/// Icon drawn in each crafting cell: the digit is the row (1–3) and the letter the column
	/// (A–C). Each one is set and cleared together with the matching blockType field.
	/// </summary>
	private Texture2D craftTexture1A, craftTexture1B, craftTexture1C;
	private Texture2D craftTexture2A, craftTexture2B, craftTexture2C;
	private Texture2D craftTexture3A, craftTexture3B, craftTexture3C;

	private Texture2D finishedTexture;
	
	/// <summary>
	/// Type picked in the inventory scroll view of either window. 0 means nothing is picked, and a
	/// slot only accepts a block while this is non-zero.
	/// </summary>
	private BlockType currentSelectedBlockType;

	/// <summary>
	/// Block held in each crafting cell, where 0 means empty. GetCraftingString joins them in the
	/// order 1A..1C, 2A..2C, 3A..3C, and the recipe patterns depend on that order.
	/// </summary>
	private BlockType blockType1A, blockType1B, blockType1C;
	private BlockType blockType2A, blockType2B, blockType2C;
	private BlockType blockType3A, blockType3B, blockType3C;

	/// <summary>
	/// Furnace input slots and their icons. The bottom slot must hold Coal for any furnace recipe
	/// to match.
	/// </summary>
	private Texture2D furnaceTextureTop, furnaceTextureBottom, finishedFurnaceTexture;

	private BlockType blockTypeFurnaceTop, blockTypeFurnaceBottom;

	/// <summary>
	/// Window rectangles are computed once from the screen size when the component is built. OnGUI
	/// stores the rect that GUI.Window returns back into these fields.
	/// </summary>
	private Rect craftingRect = new Rect(Screen.width / 16, Screen.height / 8, Screen.width - Screen.width / 8, Screen.height - Screen.height / 4);
	private Rect furnaceRect = new Rect(Screen.width / 8, Screen.height / 8, Screen.width - Screen.width / 4, Screen.height - Screen.height / 4);
	private Rect saveRect = new Rect(Screen.width / 8, Screen.height / 4, Screen.width - Screen.width / 4, Screen.height / 2);
	private Rect seedRect = new Rect(Screen.width / 8, Screen.height / 4, Screen.width - Screen.width / 4, Screen.height / 2);
	private Rect menuRect = new Rect(Screen.width / 4, Screen.height / 8, Screen.width / 2, Screen.height - Screen.height / 4);
	/// <summary>
	/// Shared by the crafting and furnace inventory views, so both remember the same scroll offset.
	/// </summary>
	public Vector2 scrollPosition = Vector2.zero;

	/// <summary>
	/// Base pixel unit for buttons, grid cells and window layout offsets.
	/// </summary>
	private int buttonSize = 64;
	/// <summary>
	/// Fixed pixel width of the hotbar strip, centred horizontally on the screen.
	/// </summary>
	private int hotbarWidth = 630;

	private Texture2D heartIcon;

	/// <summary>
	/// Set by the menu's Quit button. Update then loads the main-menu scene on its next run.
	/// </summary>
	private bool goToMainMenu;

	// Use this for initialization
	void Start () {
		Screen.lockCursor = true;
		Screen.lockCursor = false;
		// The cursor starts hidden. OnGUI then locks it on every pass while it stays hidden.
		Screen.showCursor = false;
		dirtIcon = (Texture2D)Resources.Load("dirtIcon");
		sandIcon = (Texture2D)Resources.Load("sandIcon");
		stoneIcon = (Texture2D)Resources.Load("stoneIcon");
		leavesIcon = (Texture2D)Resources.Load("Leaves");
		woodIcon = (Texture2D)Resources.Load("woodIcon");
		plankIcon = (Texture2D)Resources.Load("plankIcon");
		stickIcon = (Texture2D)Resources.Load("Stick");
		woodenPickIcon = (Texture2D)Resources.Load("WoodenPickIcon");
		stonePickIcon = (Texture2D)Resources.Load("StonePickIcon");
		heartIcon = (Texture2D)Resources.Load("heart");
		blasterIcon = (Texture2D)Resources.Load("BlasterIcon");
		ironOreIcon = (Texture2D)Resources.Load("IronOreIcon");
		diamondOreIcon = (Texture2D)Resources.Load("DiamondIcon");
		benchIcon = (Texture2D)Resources.Load("BenchIcon");
		furnaceIcon = (Texture2D)Resources.Load("FurnaceIcon");
		coalIcon = (Texture2D)Resources.Load("CoalIcon");
		ironBarIcon = (Texture2D)Resources.Load("IronBar");
		stoneSwordIcon = (Texture2D)Resources.Load("StoneSwordIcon");
		ironSwordIcon = (Texture2D)Resources.Load("IronSwordIcon");
		diamondSwordIcon = (Texture2D)Resources.Load("DiamondSwordIcon");
		ironPickIcon = (Texture2D)Resources.Load("IronPickIcon");
		diamondPickIcon = (Texture2D)Resources.Load("DiamondPickIcon");
		woodenAxeIcon = (Texture2D)Resources.Load("WoodenAxeIcon");
		stoneAxeIcon = (Texture2D)Resources.Load("StoneAxeIcon");
		ironAxeIcon = (Texture2D)Resources.Load("IronAxeIcon");
		diamondAxeIcon = (Texture2D)Resources.Load("DiamondAxeIcon");
		glassIcon = (Texture2D)Resources.Load("GlassIcon");
		metalWallIcon = (Texture2D)Resources.Load("MetalWallIcon");
		
		// Pre-fills the save dialog with the stored file name.
		saveString = PlayerPrefs.GetString("filename");
	}

	void Update ()
	{
		// The scene change happens in Update, after the autosave has already run inside the menu
		// window callback.
		if (goToMainMenu)
		{
			Application.LoadLevel("MainMenu");
		}
	}

	void OnGUI ()
	{
		// While loading, neither the hotbar, the hearts nor any window is drawn.
		if (SingletonGameState.Instance.isLoading) 
		{			
			return;
		}
		DrawHotbar ();
		DrawHealth();
		// Holding Escape keeps setting the flag, so the menu cannot be closed while the key is
		// held.
		if (GUI.Button(new Rect(10, 10, 100, 50), "Menu") || Input.GetKey(KeyCode.Escape))
		{
			showMenu = true;
		}
		if (SingletonGameState.Instance.ShowCrafting) 
		{
			// The window IDs 0–4 are distinct, so every open window keeps its own GUI state.
			craftingRect = GUI.Window(0, craftingRect, DrawCrafting, string.Empty);
		} 
		if (SingletonGameState.Instance.ShowFurnace) 
		{
			furnaceRect = GUI.Window (1, furnaceRect, DrawFurnace, string.Empty);
		}
		if (showSave)
		{
			saveRect = GUI.Window (2, saveRect, DrawSave, string.Empty);
		}
		if (showMenu)
		{
			menuRect = GUI.Window (3, menuRect, DrawMenu, string.Empty);
		}
		if (showSeed)
		{
			seedRect = GUI.Window (4, seedRect, DrawSeed, string.Empty);
		}
		// The cursor is locked exactly when it is hidden. Each window shows the cursor while it is
		// open and hides it again from its close button.
		Screen.lockCursor = !Screen.showCursor;
	}
	
	void DrawMenu(int windowID)
	{
		// This runs on every GUI pass while the menu is open, so the cursor stays visible and
		// mouse look stays disabled for as long as the window is shown.
		Screen.showCursor = true;
		GameObject.Find("Player").GetComponent<MouseLook>().enabled = false;
		
		GUILayoutOption[] layout = { GUILayout.MinHeight(buttonSize) };
		
		GUILayout.BeginVertical ();	
		if (GUILayout.Button ("Save", layout))
		{
			// Swaps the menu for the save dialog in one click, so only one of the two is ever open
			// from here.
			showSave = true;
			showMenu = false;

		}
		
		if (GUILayout.Button ("View Seed", layout))
		{
			showSeed = true;
			showMenu = false;
		}

		if (GUILayout.Button ("Quit", layout))
		{
			// Writes the world under the fixed name "autosave" before leaving the scene.
			TerrainBrain t = GameObject.Find("TerrainManager").GetComponent<TerrainBrain>();
			t.Save("autosave");
			goToMainMenu = true;
		}
		
		if (GUILayout.Button("Close", layout))
		{
			showMenu = false;
			Screen.showCursor = false;
		}
		
		GUILayout.EndHorizontal();
	}
	
	void DrawSeed(int windowID)
	{
		Screen.showCursor = true;
		GameObject.Find("Player").GetComponent<MouseLook>().enabled = false;
		
		GUIStyle s = new GUIStyle();
		s.font = (Font)Resources.Load("Minecraftia");
		s.normal.background = (Texture2D)Resources.Load("textbg");
		s.alignment = TextAnchor.MiddleCenter;
		
		TerrainBrain t = GameObject.Find("TerrainManager").GetComponent<TerrainBrain>();
		
		// The TextField's return value is discarded, so any edits are thrown away on the next pass
		// and the seed is display-only. Line breaks are stripped, and at most 20 characters are
		// shown.
		GUI.TextField (new Rect (10, 32, saveRect.width - 32, buttonSize), t.Seed.ToString().Replace("\n", String.Empty).Replace("\r", String.Empty), 20, s);
		
		GUILayoutOption[] layout = { GUILayout.MinHeight(buttonSize) };
		
		GUILayout.BeginArea(new Rect(10, buttonSize * 2, buttonSize * 4, buttonSize * 4));
		GUILayout.BeginHorizontal();
		if (GUILayout.Button ("Close", layout))
		{
			showSeed = false;
			Screen.showCursor = false;
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea ();
	}

	void DrawSave(int windowID)
	{
		Screen.showCursor = true;
		GameObject.Find("Player").GetComponent<MouseLook>().enabled = false;

		GUIStyle s = new GUIStyle();
		s.font = (Font)Resources.Load("Minecraftia");
		s.normal.background = (Texture2D)Resources.Load("textbg");
		s.alignment = TextAnchor.MiddleCenter;

		// Line breaks are stripped before each draw and the field caps input at 20 characters, so
		// the name passed to Save is at most 20 characters with no newlines.
		saveString = GUI.TextField (new Rect (10, 32, saveRect.width - 32, buttonSize), saveString.Replace("\n", String.Empty).Replace("\r", String.Empty), 20, s);
		
		GUILayoutOption[] layout = { GUILayout.MinHeight(buttonSize) };
		
		GUILayout.BeginArea(new Rect(10, buttonSize * 2, buttonSize * 4, buttonSize * 4));
		GUILayout.BeginHorizontal();
		if (GUILayout.Button ("Save", layout))
		{
			TerrainBrain t = GameObject.Find("TerrainManager").GetComponent<TerrainBrain>();
			// Saves under whatever the field currently holds, including an empty string.
			t.Save(saveString);
			showSave = false;
			Screen.showCursor = false;
		}
		
		if (GUILayout.Button ("Cancel", layout))
		{
			showSave = false;
			Screen.showCursor = false;
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea ();
	}

	void DrawCrafting (int windowID)
	{
		Screen.showCursor = true;
		GameObject.Find("Player").GetComponent<MouseLook>().enabled = false;
		int topOffset = 10;
		int leftOffset = 10;
		
		GUILayoutOption[] layout = { GUILayout.MaxWidth(buttonSize), GUILayout.MaxHeight(buttonSize) };
		// The grid area starts one eighth of the window width past the window's own x offset.
		// Three rows of three cells, each buttonSize wide, sit inside a four-cell-wide area.
		float startCraftingArea = craftingRect.x + craftingRect.width / 8;
		float craftingAreaWidth = buttonSize * 4;
		GUILayout.BeginArea(new Rect(startCraftingArea, topOffset, craftingAreaWidth, buttonSize * 4));
		
		GUILayout.BeginVertical();
		GUILayout.BeginArea(new Rect(leftOffset, topOffset, buttonSize * 4, buttonSize));
		GUILayout.BeginHorizontal();
		
		if (GUILayout.Button (craftTexture1A, layout))
		{
			CraftButtonTapped(0, 0);
		}
		if (GUILayout.Button (craftTexture1B, layout))
		{
			CraftButtonTapped(0, 1);
		}
		if (GUILayout.Button (craftTexture1C, layout))
		{
			CraftButtonTapped(0, 2);
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(leftOffset, topOffset + buttonSize, buttonSize * 4, buttonSize));
		GUILayout.BeginHorizontal();
		
		if (GUILayout.Button (craftTexture2A, layout))
		{
			CraftButtonTapped(1, 0);
		}
		if (GUILayout.Button (craftTexture2B, layout))
		{
			CraftButtonTapped(1, 1);
		}
		if (GUILayout.Button (craftTexture2C, layout))
		{
			CraftButtonTapped(1, 2);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(leftOffset, topOffset + buttonSize * 2, buttonSize * 4, buttonSize));
		GUILayout.BeginHorizontal();
		
		if (GUILayout.Button (craftTexture3A, layout))
		{
			CraftButtonTapped(2, 0);
		}
		if (GUILayout.Button (craftTexture3B, layout))
		{
			CraftButtonTapped(2, 1);
		}
		if (GUILayout.Button (craftTexture3C, layout))
		{
			CraftButtonTapped(2, 2);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		GUILayout.EndVertical();
		
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(startCraftingArea + craftingAreaWidth + buttonSize, topOffset + buttonSize, buttonSize * 2, buttonSize));
		
		GUILayout.BeginHorizontal();
		
		// The preview is recomputed on every pass from the current grid contents. With no matching
		// recipe, the texture lookup returns null.
		finishedTexture = GetTextureForBlockType(GetItemFromRecipe(GetCraftingString()).finishedItem);
		if (GUILayout.Button (finishedTexture, layout))
		{
			// Clicking the preview is what actually crafts. Craft re-checks the recipe itself.
			Craft();
		}
		
		if (GUILayout.Button ("X", layout))
		{
			SingletonGameState.Instance.ShowCrafting = false;
			Screen.showCursor = false;
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		
		//Scroll view for inventory
		scrollPosition = GUI.BeginScrollView(new Rect(leftOffset, buttonSize * 4, craftingRect.width, buttonSize * 2 + 10), scrollPosition, new Rect(0, 0, craftingRect.width, 200));
		GUILayout.BeginHorizontal();
		
		// Hashtable keys remove duplicates from Inventory.Blocks, so each type gets one button
		// however many are held. The button order follows the Hashtable, not the inventory.
		Hashtable hashTable = new Hashtable();
		foreach (BlockType b in Inventory.Blocks)
		{
			hashTable[b] = null;
		}
		ArrayList hashTableKeys = new ArrayList(hashTable.Keys);
		
		foreach (BlockType b in hashTableKeys)
		{
			if (GUILayout.Button (GetTextureForBlockType(b), layout))
			{
				// Only selects the type. A block moves into a slot only when a crafting cell or
				// furnace slot is clicked afterwards.
				currentSelectedBlockType = b;
			}
		}
		
		GUILayout.EndHorizontal();
		GUI.EndScrollView();
	}

	void DrawFurnace (int windowID)
	{
		Screen.showCursor = true;
		GameObject.Find("Player").GetComponent<MouseLook>().enabled = false;
		
		int topOffset = buttonSize;
		int leftOffset = 20;
		
		GUILayoutOption[] layout = { GUILayout.MaxWidth(buttonSize), GUILayout.MaxHeight(buttonSize) };
		// Same layout scheme as the crafting grid, but with one column of two slots: top is the
		// item to smelt and bottom is the fuel.
		float startFurnaceArea = furnaceRect.x + furnaceRect.width / 8;
		float furnaceAreaWidth = buttonSize;
		GUILayout.BeginArea(new Rect(startFurnaceArea, topOffset, furnaceAreaWidth, buttonSize * 4));
		
		GUILayout.BeginVertical();
		if (GUILayout.Button (furnaceTextureTop, layout))
		{
			FurnaceButtonTapped(true);
		}
		
		if (GUILayout.Button (furnaceTextureBottom, layout))
		{
			FurnaceButtonTapped(false);
		}
		
		GUILayout.EndVertical();
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(startFurnaceArea + furnaceAreaWidth + buttonSize, topOffset + buttonSize / 2, buttonSize * 2, buttonSize));
		
		GUILayout.BeginHorizontal();
		
		// The result preview is recomputed on every pass, so it updates as soon as both slots hold
		// a valid pair.
		finishedFurnaceTexture = GetTextureForBlockType(GetFurnaceItemFromRecipe());
		if (GUILayout.Button (finishedFurnaceTexture, layout))
		{
			FurnaceCraft();
		}
		
		if (GUILayout.Button ("X", layout))
		{
			SingletonGameState.Instance.ShowFurnace = false;
			Screen.showCursor = false;
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		
		//Scroll view for inventory
		scrollPosition = GUI.BeginScrollView(new Rect(leftOffset, buttonSize * 4, craftingRect.width, buttonSize * 2 + 10), scrollPosition, new Rect(0, 0, craftingRect.width, 200));
		GUILayout.BeginHorizontal();
		
		Hashtable hashTable = new Hashtable();
		foreach (BlockType b in Inventory.Blocks)
		{
			hashTable[b] = null;
		}
		ArrayList hashTableKeys = new ArrayList(hashTable.Keys);
		
		foreach (BlockType b in hashTableKeys)
		{
			if (GUILayout.Button (GetTextureForBlockType(b), layout))
			{
				currentSelectedBlockType = b;
			}
		}
		
		GUILayout.EndHorizontal();
		GUI.EndScrollView();
	}

	private void FurnaceButtonTapped(bool isTop)
	{
		Texture2D newTexture = GetTextureForBlockType(currentSelectedBlockType);
		
		if (isTop)
		{
			// Toggle rule: an empty slot with a selection takes one block of that type from the
			// inventory. In every other case (slot occupied, or nothing selected), the slot's
			// content goes back to the inventory and the slot is cleared.
			if (blockTypeFurnaceTop == 0 && currentSelectedBlockType != 0)
			{
				furnaceTextureTop = newTexture;
				blockTypeFurnaceTop = currentSelectedBlockType;
				Inventory.RemoveBlock(blockTypeFurnaceTop);
				// Unlike the crafting grid, the selection is cleared after each placement, so the
				// next furnace slot needs a fresh pick.
				currentSelectedBlockType = 0;
			}
			else 
			{
				Inventory.AddBlock(blockTypeFurnaceTop);
				furnaceTextureTop = null;
				blockTypeFurnaceTop = 0;
			}
		}
		
		else 
		{
			if (blockTypeFurnaceBottom == 0 && currentSelectedBlockType != 0)
			{
				furnaceTextureBottom = newTexture;
				blockTypeFurnaceBottom = currentSelectedBlockType;
				Inventory.RemoveBlock(blockTypeFurnaceBottom);
				currentSelectedBlockType = 0;
			}
			else 
			{
				Inventory.AddBlock(blockTypeFurnaceBottom);
				furnaceTextureBottom = null;
				blockTypeFurnaceBottom = 0;
			}
		}
	}

	private BlockType GetFurnaceItemFromRecipe()
	{
		// Only two recipes exist: Coal in the bottom slot with IronOre on top gives IronBar, and
		// Coal with Sand gives Glass. Any other pair gives 0.
		if (blockTypeFurnaceBottom == BlockType.Coal)
		{
			if (blockTypeFurnaceTop == BlockType.IronOre)
			{
				return BlockType.IronBar;
			}
			if (blockTypeFurnaceTop == BlockType.Sand)
			{
				return BlockType.Glass;
			}
		}
		return 0;
	}

	private void FurnaceCraft()
	{
		// Both inputs were already taken from the inventory when placed, so clearing the slots
		// consumes them. Exactly one product is added.
		BlockType finished = GetFurnaceItemFromRecipe();
		if (finished != 0)
		{
			Inventory.AddBlock(finished);
			blockTypeFurnaceTop = 0;
			blockTypeFurnaceBottom = 0;
			furnaceTextureBottom = null;
			furnaceTextureTop = null;
		}
	}
	
	private void CraftButtonTapped(int x, int y)
	{
		// The texture is looked up before the branch, so it is ready if the cell gets filled. When
		// the cell is being emptied instead, it goes unused.
		Texture2D newTexture = GetTextureForBlockType(currentSelectedBlockType);
		switch (x)
		{
		case 0:
			switch (y)
			{
			case 0:
				// Same toggle rule as the furnace slots. Clicking an occupied cell always returns
				// its block and empties it, even while another type is selected.
				if (blockType1A == 0 && currentSelectedBlockType != 0)
				{
					craftTexture1A = newTexture;
					blockType1A = currentSelectedBlockType;
					Inventory.RemoveBlock(blockType1A);
				}
				else 
				{
					Inventory.AddBlock(blockType1A);
					craftTexture1A = null;
					blockType1A = 0;
				}
				break;
			case 1:
				if (blockType1B == 0 && currentSelectedBlockType != 0)
				{
					craftTexture1B = newTexture;
					blockType1B = currentSelectedBlockType;
					Inventory.RemoveBlock(blockType1B);
				}
				else 
				{
					Inventory.AddBlock(blockType1B);
					craftTexture1B = null;
					blockType1B = 0;
				}
				break;
			case 2:
				if (blockType1C == 0 && currentSelectedBlockType != 0)
				{
					craftTexture1C = newTexture;
					blockType1C = currentSelectedBlockType;
					Inventory.RemoveBlock(blockType1C);
				}
				else 
				{
					Inventory.AddBlock(blockType1C);
					craftTexture1C = null;
					blockType1C = 0;
				}
				break;
			}
			break;
		case 1:
			switch (y)
			{
			case 0:
				if (blockType2A == 0 && currentSelectedBlockType != 0)
				{
					craftTexture2A = newTexture;
					blockType2A = currentSelectedBlockType;
					Inventory.RemoveBlock(blockType2A);
				}
				else 
				{
					Inventory.AddBlock(blockType2A);
					craftTexture2A = null;
					blockType2A = 0;
				}
				break;
			case 1:
				if (blockType2B == 0 && currentSelectedBlockType != 0)
				{
					craftTexture2B = newTexture;
					blockType2B = currentSelectedBlockType;
					Inventory.RemoveBlock(blockType2B);
				}
				else 
				{
					Inventory.AddBlock(blockType2B);
					craftTexture2B = null;
					blockType2B = 0;
				}
				break;
			case 2:
				if (blockType2C == 0 && currentSelectedBlockType != 0)
				{
					craftTexture2C = newTexture;
					blockType2C = currentSelectedBlockType;
					Inventory.RemoveBlock(blockType2C);
				}
				else 
				{
					Inventory.AddBlock(blockType2C);
					craftTexture2C = null;
					blockType2C = 0;
				}
				break;
			}
			break;
		case 2:
			switch (y)
			{
			case 0:
				if (blockType3A == 0 && currentSelectedBlockType != 0)
				{
					craftTexture3A = newTexture;
					blockType3A = currentSelectedBlockType;
					Inventory.RemoveBlock(blockType3A);
				}
				else 
				{
					Inventory.AddBlock(blockType3A);
					craftTexture3A = null;
					blockType3A = 0;
				}
				break;
			case 1:
				if (blockType3B == 0 && currentSelectedBlockType != 0)
				{
					craftTexture3B = newTexture;
					blockType3B = currentSelectedBlockType;
					Inventory.RemoveBlock(blockType3B);
				}
				else 
				{
					Inventory.AddBlock(blockType3B);
					craftTexture3B = null;
					blockType3B = 0;
				}
				break;
			case 2:
				if (blockType3C == 0 && currentSelectedBlockType != 0)
				{
					craftTexture3C = newTexture;
					blockType3C = currentSelectedBlockType;
					Inventory.RemoveBlock(blockType3C);
				}
				else 
				{
					Inventory.AddBlock(blockType3C);
					craftTexture3C = null;
					blockType3C = 0;
				}
				break;
			}
			break;
		}
		
		// The selection stays after placing so more cells can be filled with the same type. It is
		// cleared only once the inventory holds none of that type.
		if (Inventory.GetAmountOfType(currentSelectedBlockType) == 0)
		{
			currentSelectedBlockType = 0;
		}
	}
	
	private string GetCraftingString()
	{
		// Each BlockType is turned into text and concatenated. For example, Stone in the top row
		// and 2B only, with the rest empty, yields nine names, with the empty cells' text filling
		// the gaps.
		return string.Empty + blockType1A + blockType1B + blockType1C 
			+ blockType2A + blockType2B + blockType2C 
				+ blockType3A + blockType3B + blockType3C;
	}
	
	private CraftingResult GetItemFromRecipe(string recipeString)
	{
		// Recipes are checked with Contains and in a fixed order, and the first match wins. The
		// three pick patterns cover all nine cells: three across the top, then one down the middle
		// column.
		if (recipeString.Contains("StoneStoneStoneAirStoneAirAirStoneAir"))
		{
			return new CraftingResult(BlockType.StonePick, 1);
		}
		if (recipeString.Contains("IronBarIronBarIronBarAirIronBarAirAirIronBarAir"))
		{
			return new CraftingResult(BlockType.IronPick, 1);
		}
		if (recipeString.Contains("DiamondOreDiamondOreDiamondOreAirDiamondOreAirAirDiamondOreAir"))
		{
			return new CraftingResult(BlockType.DiamondPick, 1);
		}
		// This must be checked before the bench. A full stone ring with an empty centre contains
		// "StoneStoneAirStoneStone" (cells 1C, 2A, 2B, 2C, 3A), so with the order swapped the
		// furnace layout would yield a bench.
		if (recipeString.Contains("StoneStoneStoneStoneAirStoneStoneStoneStone"))
		{
			return new CraftingResult(BlockType.Furnace, 1);
		}
		// This shorter pattern matches anywhere in the nine-cell string. For example, Stone in 1A
		// and 1B, 1C empty, and Stone in 2A and 2B gives a bench.
		if (recipeString.Contains("StoneStoneAirStoneStone"))
		{
			return new CraftingResult(BlockType.Bench, 1);
		}
		if (recipeString.Contains("IronBarIronBarAirIronBarIronBar"))
		{
			return new CraftingResult(BlockType.MetalWall, 1);
		}
		// The no-match result, which the preview and Craft both handle.
		return new CraftingResult(BlockType.Air, 1);
	}
	
	private void Craft()
	{
		CraftingResult result = GetItemFromRecipe(GetCraftingString());
		BlockType finished = result.finishedItem;
		int amount = result.quantity;
		
		// Crafting happens only when the result type is non-zero. The ingredients already left the
		// inventory when they were placed, so clearing every filled cell is what consumes them.
		if (finished != 0)
		{
			Inventory.AddBlocks(finished, amount);
			// The selection is cleared after a craft, so the next placement needs a fresh pick
			// from the inventory.
			currentSelectedBlockType = 0;
			
			if (blockType1A != 0)
			{
				craftTexture1A = null;
				blockType1A = 0;
			}
			if (blockType1B != 0)
			{
				craftTexture1B = null;
				blockType1B = 0;
			}
			if (blockType1C != 0)
			{
				craftTexture1C = null;
				blockType1C = 0;
			}
			
			if (blockType2A != 0)
			{
				craftTexture2A = null;
				blockType2A = 0;
			}
			if (blockType2B != 0)
			{
				craftTexture2B = null;
				blockType2B = 0;
			}
			if (blockType2C != 0)
			{
				craftTexture2C = null;
				blockType2C = 0;
			}
			
			if (blockType3A != 0)
			{
				craftTexture3A = null;
				blockType3A = 0;
			}
			if (blockType3B != 0)
			{
				craftTexture3B = null;
				blockType3B = 0;
			}
			if (blockType3C != 0)
			{
				craftTexture3C = null;
				blockType3C = 0;
			}
		}
	}
	
	private void DrawHotbar ()
	{
		PlayerWeapons p = GameObject.Find("Weapons").GetComponent<PlayerWeapons>();
		
		GUI.DrawTexture(new Rect((Screen.width / 2) - hotbarWidth / 2, Screen.height - 80, hotbarWidth, 70), (Texture2D)Resources.Load("hotbar"));
		
		GUILayout.BeginArea(new Rect((Screen.width / 2) - hotbarWidth / 2, Screen.height - 78, hotbarWidth, 80));
		GUILayout.BeginHorizontal();
		GUILayoutOption[] layout = { GUILayout.MaxWidth(buttonSize), GUILayout.MaxHeight(buttonSize) };
		// Hotbar slots are numbered from 1, in this fixed order, and only for types the inventory
		// holds. For example, holding a StonePick, Dirt and Sand gives the pick 1, Dirt 2 and Sand
		// 3, and those number keys select them.
		int index = 1;
		
		int diamondPickIndex = -1;
		int ironPickIndex = -1;
		int stonePickIndex = -1;
		int blasterIndex = -1;
		int dirtIndex = -1;
		int benchIndex = -1;
		int stoneIndex = -1;
		int furnaceIndex = -1;
		int sandIndex = -1;
		int glassIndex = -1;
		int metalWallIndex = -1;
		
		// The else-if chain shows only the best pick held (diamond, then iron, then stone), so a
		// single hotbar slot serves all picks.
		if (Inventory.GetAmountOfType(BlockType.DiamondPick) > 0)
		{
			diamondPickIndex = index;
			// Input.GetKey with the slot number as a key name selects the item while that number
			// key is held, the same as clicking its button.
			if (GUILayout.Button (GetTextureForBlockType(BlockType.DiamondPick), layout) || Input.GetKey(""+diamondPickIndex))
			{
				p.SelectWeapon(Weapon.DiamondPick);
			}
			index++; 
		}
		
		else if (Inventory.GetAmountOfType(BlockType.IronPick) > 0)
		{
			ironPickIndex = index;
			if (GUILayout.Button (GetTextureForBlockType(BlockType.IronPick), layout) || Input.GetKey(""+ironPickIndex))
			{
				p.SelectWeapon(Weapon.IronPick);
			}
			index++;
		}
		
		else if (Inventory.GetAmountOfType(BlockType.StonePick) > 0)
		{
			stonePickIndex = index;
			if (GUILayout.Button (GetTextureForBlockType(BlockType.StonePick), layout) || Input.GetKey(""+stonePickIndex))
			{
				p.SelectWeapon(Weapon.StonePick);
			}
			index++;
		}
		
		// The Blaster always takes the slot after the pick. If no pick is held, it becomes slot 1.
		if (Inventory.GetAmountOfType(BlockType.Blaster) > 0)
		{
			blasterIndex = index;
			if (GUILayout.Button (GetTextureForBlockType(BlockType.Blaster), layout) || Input.GetKey(""+blasterIndex))
			{
				p.SelectWeapon(Weapon.Blaster);
			}
			index++;
		}
		
		// Placeable blocks pass their type to SelectBlock, whereas the tools above go through
		// SelectWeapon.
		if (Inventory.GetAmountOfType(BlockType.Dirt) > 0)
		{
			dirtIndex = index;
			if (GUILayout.Button (GetTextureForBlockType(BlockType.Dirt), layout) || Input.GetKey(""+dirtIndex))
			{
				p.SelectBlock(BlockType.Dirt);
			}
			index++;
		}
		
		if (Inventory.GetAmountOfType(BlockType.Stone) > 0)
		{
			stoneIndex = index;
			if (GUILayout.Button (GetTextureForBlockType(BlockType.Stone), layout) || Input.GetKey(""+stoneIndex))
			{
				p.SelectBlock(BlockType.Stone);
			}
			index++;
		}
		
		if (Inventory.GetAmountOfType(BlockType.Sand) > 0)
		{
			sandIndex = index;
			if (GUILayout.Button (GetTextureForBlockType(BlockType.Sand), layout) || Input.GetKey(""+sandIndex))
			{
				p.SelectBlock(BlockType.Sand);
			}
			index++;
		}

		if (Inventory.GetAmountOfType(BlockType.Bench) > 0)
		{
			benchIndex = index;
			if (GUILayout.Button (GetTextureForBlockType(BlockType.Bench), layout) || Input.GetKey(""+benchIndex))
			{
				p.SelectBlock(BlockType.Bench);
			}
			index++;
		}

		if (Inventory.GetAmountOfType(BlockType.Furnace) > 0)
		{
			furnaceIndex = index;
			if (GUILayout.Button (GetTextureForBlockType(BlockType.Furnace), layout) || Input.GetKey(""+furnaceIndex))
			{
				p.SelectBlock(BlockType.Furnace);
			}
			index++;
		}

		if (Inventory.GetAmountOfType(BlockType.Glass) > 0)
		{
			glassIndex = index;
			if (GUILayout.Button (GetTextureForBlockType(BlockType.Glass), layout) || Input.GetKey(""+glassIndex))
			{
				p.SelectBlock(BlockType.Glass);
			}
			index++;
		}
		
		if (Inventory.GetAmountOfType(BlockType.MetalWall) > 0)
		{
			metalWallIndex = index;
			if (GUILayout.Button (GetTextureForBlockType(BlockType.MetalWall), layout) || Input.GetKey(""+metalWallIndex))
			{
				p.SelectBlock(BlockType.MetalWall);
			}
			index++;
		}

		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}

	private Texture2D GetTextureForBlockType(BlockType b) 
	{
		// Maps item types to the icons loaded in Start.
		switch (b)
		{
		case BlockType.Dirt:
			return dirtIcon;
		case BlockType.Stone:
			return stoneIcon;
		case BlockType.Wood:
			return woodIcon;
		case BlockType.Plank:
			return plankIcon;
		case BlockType.Stick:
			return stickIcon;
		case BlockType.WoodenPick:
			return woodenPickIcon;
		case BlockType.StonePick:
			return stonePickIcon;
		case BlockType.Blaster:
			return blasterIcon;
		case BlockType.IronOre:
			return ironOreIcon;
		case BlockType.DiamondOre:
			return diamondOreIcon;
		case BlockType.Bench:
			return benchIcon;
		case BlockType.Furnace:
			return furnaceIcon;
		case BlockType.Coal:
			return coalIcon;
		case BlockType.IronBar:
			return ironBarIcon;
		case BlockType.StoneSword:
			return stoneSwordIcon;
		case BlockType.IronSword:
			return ironSwordIcon;
		case BlockType.DiamondSword:
			return diamondSwordIcon;
		case BlockType.IronPick:
			return ironPickIcon;
		case BlockType.DiamondPick:
			return diamondPickIcon;
		case BlockType.WoodenAxe:
			return woodenAxeIcon;
		case BlockType.StoneAxe:
			return stoneAxeIcon;
		case BlockType.IronAxe:
			return ironAxeIcon;
		case BlockType.DiamondAxe:
			return diamondAxeIcon;
		case BlockType.Glass:
			return glassIcon;
		case BlockType.Sand:
			return sandIcon;
		case BlockType.MetalWall:
			return metalWallIcon;
		// Any type not listed, including an empty slot's 0, gets null, so such buttons are drawn
		// without an icon.
		default:
			return null;
		}
	}

	private void DrawHealth ()
	{
		int iconSize = 32;
		// The area is centred on the width of MaxHealth hearts but is only PlayerHealth hearts
		// wide. With 32-pixel icons, MaxHealth 10 and PlayerHealth 4, it starts 160 px left of
		// centre and is 128 px wide, so hearts are lost from the right.
		GUILayout.BeginArea(new Rect((Screen.width / 2) - iconSize * SingletonGameState.Instance.MaxHealth / 2, Screen.height - 120, iconSize * SingletonGameState.Instance.PlayerHealth, iconSize));
		GUILayout.BeginHorizontal();
		for (int i = 0; i < SingletonGameState.Instance.PlayerHealth; i++)
		{
			// Hearts are placed by hand at 32-pixel steps with a 1-pixel inset, so the horizontal
			// layout group does not position them.
			GUI.DrawTexture(new Rect(i * iconSize + 1, 0, iconSize, iconSize), heartIcon);
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
}
