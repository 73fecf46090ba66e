/*
 * Sets a named layer on an object and, recursively, on all of its descendants.
 */
using UnityEngine;

public class MGTools
{
	public static void recursiveLayerChange(Transform root, string layerName)
	{
		int layer = LayerMask.NameToLayer(layerName);
		root.gameObject.layer = layer;
		foreach(Transform child in root)
		{
			recursiveLayerChange(child, layerName);
		}
	}
}
