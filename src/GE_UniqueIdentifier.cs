/// <summary>
/// Makes a new GUID on the first call, saves it, and returns the stored one on every later call.
/// </summary>
public static class GE_UniqueIdentifier
{
	const string _key = "deviceUniqueIdentifier";

	public static string generateDeviceUniqueIdentifier(bool b)
	{
		string id = MGLocalStorage.getString(_key, string.Empty);
		if (id == string.Empty)
		{
			id = System.Guid.NewGuid().ToString();
			MGLocalStorage.setString(_key, id);
		}
		return id;
	}
}
