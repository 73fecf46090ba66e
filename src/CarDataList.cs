/// <summary>
/// Lists the four cars the scene builds. Each pairs the name used in the car's asset path with the
/// id that Data.Cars rows match on.
/// </summary>
public class CarDataList
{
	public CarStringData[] carData;

	// In step with Data.Cars.
	public CarDataList()
	{
		carData = new CarStringData[]
		{
			new CarStringData { prefabName = "compact", carDataID = "Compact" },
			new CarStringData { prefabName = "santa", carDataID = "Santa" },
			new CarStringData { prefabName = "random", carDataID = "Random" },
			new CarStringData { prefabName = "pickup", carDataID = "Pickup" }
		};
	}
}
