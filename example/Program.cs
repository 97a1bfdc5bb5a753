// The start. It does the engine's part: builds the scene that the game's scene file would hold,
// from the game's own classes, then runs frames on commands read one a line (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program {
	public static void Main() {
		BuildScene();
		Play(Console.In);
	}

	/// <summary>
	/// Clears Engine.objects and resets loadedLevelName first, so a second call gives a fresh scene
	/// that Play will run; Inventory and SingletonGameState keep their state.
	/// </summary>
	public static void BuildScene() {
		Engine.objects.Clear();
		Application.loadedLevelName = "";
		GameObject player = new GameObject("Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<CharacterMotor>();
		player.AddComponent<MouseLook>();
		player.AddComponent<AudioSource>();
		player.AddComponent<HandleAnimations>();
		new GameObject("TerrainManager").AddComponent<TerrainBrain>().Seed = 48213;
		new GameObject("Weapons").AddComponent<PlayerWeapons>();
		new GameObject("HUD").AddComponent<HUD>();
		// Rects are screen pixels, checked by GUITexture.HitTest through Rect.Contains with the
		// right and bottom edges left out: a touch at (50, 50) lands on DigButton and one at (140,
		// 50) does not.
		AddButton<DigButton>("DigButton", new Rect(20, 20, 120, 120));
		AddButton<FireButton>("FireButton", new Rect(884, 20, 120, 120));
		AddButton<JumpButton>("JumpButton", new Rect(884, 160, 120, 120));
		// The Sparks prefab is an asset, not a part of the scene.
		GameObject sparks = new GameObject("Sparks");
		// The GameObject constructor put sparks into the scene. Taking it out stops frames from
		// running it and PrintScreen from listing it, while the mobs still hold its transform to
		// clone.
		Engine.objects.Remove(sparks);
		AudioClip hitSound = (AudioClip)Resources.Load("MobHit");
		MobAI mob = AddMob("Mob", new Vector3(0, 0, 10)).AddComponent<MobAI>();
		mob.Sparks = sparks.transform;
		mob.HitSound = hitSound;
		MobAIPassive passiveMob = AddMob("PassiveMob", new Vector3(-8, 0, 0)).AddComponent<MobAIPassive>();
		passiveMob.Sparks = sparks.transform;
		passiveMob.HitSound = hitSound;
	}

	private static void AddButton<T>(string name, Rect rect) where T : MonoBehaviour, new() {
		GameObject button = new GameObject(name);
		button.AddComponent<GUITexture>().pixelInset = rect;
		button.AddComponent<T>();
	}

	private static GameObject AddMob(string name, Vector3 position) {
		GameObject mob = new GameObject(name);
		mob.transform.position = position;
		mob.AddComponent<Rigidbody>();
		mob.AddComponent<AudioSource>();
		return mob;
	}

	// Runs the commands until the input ends or a level loads.
	public static void Play(TextReader input) {
		string line;
		// The level check comes first, so once a frame loads a level no further line is read.
		while (Application.loadedLevelName == "" && (line = input.ReadLine()) != null) {
			string[] words = line.Split(' ');
			// rest is the line after its first word, trimmed: "click View Seed" gives "View Seed".
			// A first word that matches no case skips the line.
			string rest = line.Substring(words[0].Length).Trim();
			switch (words[0]) {
			case "touch":
				Touch touch = new Touch();
				touch.position = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
				touch.phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), words[3]);
				// Touches add up until the next frame, which empties Input.touches, so several
				// touch lines before one frame all count.
				List<Touch> touches = new List<Touch>(Input.touches);
				touches.Add(touch);
				Input.touches = touches.ToArray();
				break;
			case "key":
				Engine.keys.Add(rest);
				break;
			case "click":
				// A trailing number picks which control with that label is clicked: "click
				// stoneIcon 2" clicks the second "button: stoneIcon", while "click View Seed"
				// keeps index 1 because "Seed" is no number.
				int space = rest.LastIndexOf(' '), index;
				Engine.clickIndex = 1;
				if (space > 0 && int.TryParse(rest.Substring(space + 1), out index)) {
					Engine.clickIndex = index;
					rest = rest.Substring(0, space);
				}
				Engine.click = "button: " + rest;
				break;
			case "type":
				Engine.typed = rest;
				break;
			case "frame":
				// Without a count one frame runs, and the screen prints once after the last frame.
				int frames = words.Length > 1 ? int.Parse(words[1]) : 1;
				for (int i = 0; i < frames && Application.loadedLevelName == ""; i++) {
					Engine.Frame();
				}
				PrintScreen();
				break;
			}
		}
	}

	// The controls of the last GUI pass, then each object's name and place.
	private static void PrintScreen() {
		Engine.Print("----");
		foreach (string control in Engine.controls) {
			Engine.Print(control);
		}
		foreach (GameObject o in Engine.objects) {
			GUITexture texture = o.GetComponent<GUITexture>();
			Engine.Print(o.name + " " + (texture != null ? texture.pixelInset.ToString() : o.transform.position.ToString()));
		}
	}
}
