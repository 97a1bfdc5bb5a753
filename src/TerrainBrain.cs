using System.Collections.Generic;
using System.IO;

/// <summary>
/// The world's manager, on "TerrainManager". The scene sets Seed.
/// </summary>
public class TerrainBrain : UnityEngine.MonoBehaviour {
	public int Seed;

	/// <summary>
	/// Writes the world to a file called name under the persistent data path: the seed on the first
	/// line, then one line for each block in the inventory.
	/// </summary>
	public void Save(string name) {
		List<string> lines = new List<string>();
		lines.Add(this.Seed.ToString());
		foreach (BlockType b in Inventory.Blocks) {
			lines.Add(b.ToString());
		}
		File.WriteAllLines(Path.Combine(UnityEngine.Application.persistentDataPath, name), lines);
	}
}
