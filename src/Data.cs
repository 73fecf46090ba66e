/// <summary>
/// Static game tables: two tracks with their leaderboard ids, one copy string, and one Cars row per
/// car, matched to cars by DataID. Only Compact and Pickup are coin-purchasable. GE_Main reads the
/// leaderboard ids in TrackData order.
/// </summary>
public static class Data
{
	public enum Tracks { tutorial, daytona }

	public static class copy
	{
		public const string daytona_WatchVideoTryAgain = "Watch a video to try again";
	}

	// In step with CarDataList.
	public static DataTypes.Cars[] Cars =
	{
		new DataTypes.Cars { id = "1", DataID = "Compact", coinPurchasable = true },
		new DataTypes.Cars { id = "2", DataID = "Santa" },
		new DataTypes.Cars { id = "3", DataID = "Random" },
		new DataTypes.Cars { id = "4", DataID = "Pickup", coinPurchasable = true }
	};

	public static DataTypes.Tracks[] TrackData =
	{
		new DataTypes.Tracks { track = Tracks.tutorial, leaderboardID = "lb_tutorial" },
		new DataTypes.Tracks { track = Tracks.daytona, fixedTrack = true, leaderboardID = "lb_daytona" }
	};
}
