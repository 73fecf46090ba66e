/*
 * A core-system subclass. Start calls init, and Update runs the base update before
 * MGTime.handleTime. collectPrefabs scans Resources/Prefabs under the data path into a
 * PrefabDirectory tree and rewrites PrefabTable.cs with one static path string per prefab.
 */
using System.Linq;
using UnityEngine;

public class MGMain : MGCoreSystem
{
	PrefabDirectory _rootDirectory;

	void Start()
	{
        init();
	}

	// Writes PrefabTable.cs under Application.dataPath: a path for each prefab under Resources/Prefabs.
	public void collectPrefabs()
	{
		_rootDirectory = new PrefabDirectory();
		_rootDirectory.name = "root";
		processPrefabsInDirectory(new System.IO.DirectoryInfo(System.IO.Path.Combine(Application.dataPath, "Resources", "Prefabs")), _rootDirectory);

		// Builds the whole file as one string and then overwrites any existing file.
		string s = "using UnityEngine;\n\npublic class PrefabTable\n{\n";
		writePrefabLines(ref s, _rootDirectory);
		s += "}\n";
		System.IO.File.WriteAllText(System.IO.Path.Combine(Application.dataPath, "PrefabTable.cs"), s);
	}

	void writePrefabLines(ref string s, PrefabDirectory pfd, string parentPrepend = "", string directoryPrepend = "") 
	{
		foreach(string f in pfd.prefabs)
		{
			string g = f.Replace(".prefab", string.Empty);
			// For Prefabs/trackPieces/forest/forestpiece_test.prefab, the field name is
			// trackPieces_forest_forestpiece_test and the value is
			// "Prefabs/trackPieces/forest/forestpiece_test". A prefab at the top level becomes
			// root_name with the value "Prefabs/name".
			s += "\tpublic static string " + string.Concat(parentPrepend, pfd.name, "_", g) + " = \"" + (pfd.name != "root" ? directoryPrepend + pfd.name : "Prefabs") + "/" + g + "\";\n";
		}

		foreach(var fd in pfd.directories) 
		{
			// Below root, each level appends "name_" to the field prefix and "name/" to the path.
			writePrefabLines(ref s, fd.Value, string.Concat(parentPrepend, (pfd.name != "root" ? string.Concat(pfd.name, "_") : string.Empty)), string.Concat(directoryPrepend, (pfd.name != "root" ? string.Concat(pfd.name, "/") : "Prefabs/")));
		}

		s += string.Empty;
	}
	

	void processPrefabsInDirectory(System.IO.DirectoryInfo dInfo, PrefabDirectory parentDirectory)
	{
		// Ordinal ordering keeps the generated output the same from run to run.
		foreach(System.IO.FileInfo f in dInfo.GetFiles("*.prefab").OrderBy(f => f.Name, System.StringComparer.Ordinal))
		{
			parentDirectory.prefabs.Add(f.Name);
		}

		foreach(System.IO.DirectoryInfo d in dInfo.GetDirectories().OrderBy(d => d.Name, System.StringComparer.Ordinal))
		{
			PrefabDirectory pfd = new PrefabDirectory();
			pfd.name = d.Name;
			parentDirectory.directories.Add(d.Name, pfd);
			processPrefabsInDirectory(d, pfd);
		}
	}

	public override void Update()
	{
		base.Update();
		// Runs after the base update.
		MGTime.handleTime();
	}
}
