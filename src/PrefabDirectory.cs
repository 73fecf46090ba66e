/*
 * One folder node in MGMain's prefab tree: its prefab file names and its subfolders keyed by name.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefabDirectory 
{
	public string 		name;
	public Dictionary<string, PrefabDirectory> directories = new Dictionary<string, PrefabDirectory> ();
	public List<string> prefabs = new List<string> ();
}
