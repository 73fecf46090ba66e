/// <summary>
/// Constant English text strings for the game's messages and buttons.
/// </summary>
public static class GE_CopyDeck
{
	public const string ViewMoreCALVAVEXGames = "View more games";
	public const string NewCarUnlocked = "New car unlocked!";
	public const string NewRecord = "New record!";
	public const string RemoveAds = "Remove ads";
}
