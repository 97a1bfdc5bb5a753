using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the scene as the start does, with a fresh game state, and plays it with the
// start's commands.
public abstract class SceneTest {
	private readonly StringWriter output = new StringWriter();

	protected SceneTest() {
		SingletonGameState.Instance = new SingletonGameState();
		Inventory.Blocks.Clear();
		Program.BuildScene();
		Engine.Out = output;
	}

	// The lines printed since the last call, the commands' among them.
	protected string[] Play(string commands) {
		Program.Play(new StringReader(commands));
		string[] lines = output.ToString().Split(Environment.NewLine);
		output.GetStringBuilder().Clear();
		return lines;
	}

	// What the last frame of the commands showed.
	protected string[] Shown(string commands) {
		string[] lines = Play(commands);
		return lines[(Array.LastIndexOf(lines, "----") + 1)..];
	}

	protected static T Find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}
}
