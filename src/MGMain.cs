using UnityEngine;

public class MGMain : MGCoreSystem
{
	PrefabDirectory _rootDirectory;

	void Start()
	{
        init();
	}

	public void collectPrefabs()
	{
	}

	void writePrefabLines(ref string s, PrefabDirectory pfd, string parentPrepend = "", string directoryPrepend = "") 
	{
		foreach(string f in pfd.prefabs)
		{
			string g = f.Replace(".prefab", string.Empty);
			s += "\tpublic static string " + string.Concat(parentPrepend, pfd.name, "_", g) + " = \"" + directoryPrepend + pfd.name + "/" + g + "\";\n";
		}

		foreach(var fd in pfd.directories) 
		{
			writePrefabLines(ref s, fd.Value, string.Concat(parentPrepend, (pfd.name != "root" ? string.Concat(pfd.name, "_") : string.Empty)), string.Concat(directoryPrepend, (pfd.name != "root" ? string.Concat(pfd.name, "/") : "Prefabs/")));
		}

		s += string.Empty;
	}
	

	void processPrefabsInDirectory(System.IO.DirectoryInfo dInfo, PrefabDirectory parentDirectory)
	{
	}

	public override void Update()
	{
		base.Update();
		MGTime.handleTime();
	}
}
