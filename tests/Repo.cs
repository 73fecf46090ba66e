using System.IO;

public static class Repo
{
	// The checkout's top folder, found upwards from the test binaries.
	public static string root
	{
		get
		{
			string dir = System.AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "README.md"))) dir = Path.GetDirectoryName(dir);
			return dir;
		}
	}
}
