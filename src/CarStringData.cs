/// <summary>
/// Pairs a car's object name with its data id.
/// </summary>
public class CarStringData
{
	public string prefabName;
	public string carDataID;
}
