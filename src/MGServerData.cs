/// <summary>
/// Singleton whose getString reads a locally stored string, empty when the key is absent.
/// </summary>
public class MGServerData
{
	public static MGServerData instance { get; private set; }

	public MGServerData()
	{
		instance = this;
	}

	public string getString(string key)
	{
		return MGLocalStorage.getString(key, string.Empty);
	}
}
