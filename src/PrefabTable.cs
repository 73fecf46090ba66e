/*
 * Prefab path constants in the form MGMain.collectPrefabs writes.
 */
using UnityEngine;

public class PrefabTable
{
	public static string trackPieces_forest_forestpiece_test = "Prefabs/trackPieces/forest/forestpiece_test";
}
