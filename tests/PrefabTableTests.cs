/*
 * Checks that collecting prefabs from a throwaway data folder writes a table equal to the
 * repository's PrefabTable.cs with one added line for the top-level prefab.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PrefabTableTests
{
	[Fact]
	public void CollectPrefabsWritesThePrefabTableOfTheFirstCommit()
	{
		string dataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		string forest = Path.Combine(dataPath, "Resources", "Prefabs", "trackPieces", "forest");
		Directory.CreateDirectory(forest);
		File.WriteAllText(Path.Combine(forest, "forestpiece_test.prefab"), "");
		File.WriteAllText(Path.Combine(forest, "forestpiece_test.prefab.meta"), "");
		File.WriteAllText(Path.Combine(dataPath, "Resources", "Prefabs", "top.prefab"), "");
		EngineHost.Reset();
		EngineHost.SetDataPath(dataPath);

		new GameObject("main").AddComponent<MGMain>().collectPrefabs();

		// Replace puts the root_top line after every opening brace that ends a line.
		string expected = File.ReadAllText(Path.Combine(Repo.root, "src", "PrefabTable.cs")).Replace("{\n", "{\n\tpublic static string root_top = \"Prefabs/top\";\n");
		Assert.Equal(expected, File.ReadAllText(Path.Combine(dataPath, "PrefabTable.cs")));
		Directory.Delete(dataPath, true);
	}
}
