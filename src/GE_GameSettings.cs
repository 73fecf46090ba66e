/*
 * Reads and writes the player's saved state through MGLocalStorage keys. Coins, owned cars and
 * purchases are stored as ints (0/1 for the flags), distance records as one float per track, and
 * the daily rewards as the date they were last taken. A missing key yields its default, so a fresh
 * install has no coins and no cars, and every daily reward is available.
 */
using System;
using System.Collections.Generic;

public static class GE_GameSettings
{
	public const int carCost = 500;
	public static readonly bool showFailyBrakesButton = false;
	public const string failyBrakesURLAndroid = "http://www.othergame.example/android";

	/// <summary>
	/// One shared generator, so repeated GetRandomCarID reads draw from a single sequence.
	/// </summary>
	static readonly Random _random = new Random();

	static string today
	{
		// The local calendar day as eight digits. The daily flags compare a saved string with it,
		// so each reward opens again once the device's date changes.
		get { return DateTime.Today.ToString("yyyyMMdd"); }
	}

	public static int numCoins
	{
		get { return MGLocalStorage.getInt("numCoins", 0); }
	}

	public static void addCoins(int amount)
	{
		// Reads the total, then writes total plus amount; a negative amount subtracts.
		MGLocalStorage.setInt("numCoins", numCoins + amount);
	}

	public static int coinsPreAddition
	{
		get { return MGLocalStorage.getInt("coinsPreAddition", 0); }
		set { MGLocalStorage.setInt("coinsPreAddition", value); }
	}

	public static bool isCarOwned(string carID)
	{
		// Any stored value other than 1 counts as not owned.
		return MGLocalStorage.getInt("carOwned_" + carID, 0) == 1;
	}

	public static void unlockCar(string carID)
	{
		MGLocalStorage.setInt("carOwned_" + carID, 1);
	}

	public static string selectedCar
	{
		get { return MGLocalStorage.getString("selectedCar", string.Empty); }
		set { MGLocalStorage.setString("selectedCar", value); }
	}

	// Index in GE_Assets.instance.carPrefabNames of a random owned car, -1 when none is owned.
	public static int GetRandomCarID
	{
		get
		{
			List<int> owned = new List<int>();
			for (int i = 0; i < GE_Assets.instance.carPrefabNames.Length; i++)
			{
				if (isCarOwned(GE_Assets.instance.carDataIDs[i]))
				{
					owned.Add(i);
				}
			}
			// Example: owned indices {0, 3} give Next(2) as 0 or 1, so the result is index 0 or 3.
			return owned.Count == 0 ? -1 : owned[_random.Next(owned.Count)];
		}
	}

	public static bool hasPlayedTutorial
	{
		get { return MGLocalStorage.getInt("hasPlayedTutorial", 0) == 1; }
		set { MGLocalStorage.setInt("hasPlayedTutorial", value ? 1 : 0); }
	}

	public static bool hasPurchasediAP(string productID)
	{
		return MGLocalStorage.getInt("iap_" + productID, 0) == 1;
	}

	public static void setItemPurchaseded(string productID)
	{
		MGLocalStorage.setInt("iap_" + productID, 1);
	}

	public static float getDistanceRecord(Data.Tracks level)
	{
		// The key uses the enum name, as in "distanceRecord_daytona"; a track never played reads
		// 0.
		return MGLocalStorage.getFloat("distanceRecord_" + level, 0f);
	}

	public static void setDistanceRecord(Data.Tracks level, float distance)
	{
		MGLocalStorage.setFloat("distanceRecord_" + level, distance);
	}

	public static bool eligibleForShareCoins
	{
		// True until redeemCoinsForSharing writes today's string, then false for the rest of that
		// day.
		get { return MGLocalStorage.getString("shareCoinsDay", string.Empty) != today; }
	}

	public static void redeemCoinsForSharing()
	{
		addCoins(100);
		MGLocalStorage.setString("shareCoinsDay", today);
	}

	// The day a free car was last claimed is kept under "freeCarDay".
	public static bool freebieAvailable
	{
		get { return MGLocalStorage.getString("freeCarDay", string.Empty) != today; }
	}

	public static int runsSinceAutoSwitch
	{
		get { return MGLocalStorage.getInt("runsSinceAutoSwitch", -1); }
		set { MGLocalStorage.setInt("runsSinceAutoSwitch", value); }
	}

	public static bool hasManuallySetPerformance
	{
		get { return MGLocalStorage.getInt("hasManuallySetPerformance", 0) == 1; }
	}

	public static DTranslation.eLanguage chosenLanguage
	{
		// Stored as the enum's int: 0 is en and 1 is ja.
		get { return (DTranslation.eLanguage)MGLocalStorage.getInt("chosenLanguage", (int)DTranslation.eLanguage.en); }
	}
}
