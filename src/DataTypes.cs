/// <summary>
/// Row types for Data's tables. A Cars row counts as free but locked when it is coin-purchasable
/// and its DataID is not yet owned.
/// </summary>
public static class DataTypes
{
	public class Cars
	{
		public string id;
		public string DataID;
		public bool unlocksYouTuber;
		public string specialUnlockID = string.Empty;
		public bool coinPurchasable;

		public bool IsFreeButLocked()
		{
			return coinPurchasable && !GE_GameSettings.isCarOwned(DataID);
		}
	}

	public class Tracks
	{
		public Data.Tracks track;
		public bool fixedTrack;
		public string leaderboardID;
	}
}
