/*
 * Checks the purchase store, game-services sign-in, analytics transaction IDs, and queued
 * leaderboard scores and achievements; helpers sign out if signed in, play a track to game over at
 * a given distance, and load a board's all-time best.
 */
using System.Reflection;
using Xunit;

public class ServicesTests
{
	static void signOut()
	{
		// ToggleLogin flips sign-in, so it is only called when signed in.
		if (MGGameServices.isReady) MGGameServices.ToggleLogin();
	}

	static void gameOver(Data.Tracks t, float dist)
	{
		GE_Main.instance.startLevel(t);
		GE_GameEngine.instance.playerDist = dist;
		GE_GameEngine.instance.setGameoverUI();
		EngineHost.Wait(1f);
	}

	static int best(string lb)
	{
		MGGameServices.LoadScores(lb);
		return MGGameServices.GetAllTimeBest(lb);
	}

	[Fact]
	public void StoreConnectsAndAPurchaseFailsWithItsReason()
	{
		// Marking the store not ready first shows that starting the scene connects it.
		MGIAP.isStoreReady = false;
		Scene.Start();
		Assert.True(MGIAP.isStoreReady);
		Assert.Equal("$1.99", MGIAP.BailGetPrice(MGIAP.GO_PREMIUM));
		string got = "";
		System.Action<IAP_GENERIC_STATE, string> h = (s, id) => got += s + id;
		MGIAP.TransactionComplete += h;
		MGIAP.BailPurchaseItem("gopremium");
		MGIAP.TransactionComplete -= h;
		Assert.Equal("failedgopremium", got);
		// The failure also logs an error naming the product.
		Assert.Contains(EngineHost.log, l => l.StartsWith("Error: ") && l.Contains("gopremium"));
	}

	[Fact]
	public void ToggleLoginSignsInThenOut()
	{
		Scene.Start();
		signOut();
		MGGameServices.ToggleLogin();
		Assert.True(MGGameServices.isReady);
		MGGameServices.ToggleLogin();
		Assert.False(MGGameServices.isReady);
	}

	[Fact]
	public void OnlySuccessfulPurchasesTakeTransactionIds()
	{
		Scene.Start();
		foreach (string s in new[] { "succeeded", "failed", "succeeded" }) GE_Analytics.PurchaseEnd(s, "Remove ads", "iap", 1.99f, "gopremium");
		Assert.Equal(2, UnityEngine.PlayerPrefs.GetInt("transactionID"));
	}

	[Fact]
	public void QueuedScoreReachesTheLeaderboardOnSignInAndRefreshLoadsOncePerMinute()
	{
		Scene.Start();
		signOut();
		// Backdating the last refresh by a minute lets the first refresh load at once.
		typeof(MGGameServices).GetField("lastLeaderboardRefreshTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, -60f);
		int loads = 0;
		MGGameServices.LeaderboardsLoaded h = () => loads++;
		MGGameServices.OnLeaderboardsLoaded += h;
		MGGameServices.SubmitScore(500, "lb_daytona");
		MGGameServices.ToggleLogin();
		MGGameServices.RefreshAllLeaderboards();
		// The sign-in and the refresh together give two loads.
		Assert.Equal(2, loads);
		string lb = "lb_daytona";
		Assert.Equal("500 Player 500 Player", MGGameServices.GetDailyBest(lb) + " " + MGGameServices.GetDailyBestPlayer(lb) + " " + MGGameServices.GetAllTimeBest(lb) + " " + MGGameServices.GetAllTimeBestPlayer(lb));
		MGGameServices.SubmitScore(900, lb);
		MGGameServices.RefreshAllLeaderboards();
		MGGameServices.OnLeaderboardsLoaded -= h;
		Assert.Equal(3, loads);
		Assert.Equal(500, MGGameServices.GetAllTimeBest(lb));
		MGGameServices.ToggleLogin();
		MGGameServices.ToggleLogin();
		// Signing out and in again does not resubmit the queued 500.
		Assert.Single(EngineHost.log, l => l.StartsWith("MGGS: score 500"));
		signOut();
	}

	[Fact]
	public void QueuedAchievementsReachTheServicesOnSilentSignInWithTheirBanner()
	{
		Scene.Start();
		signOut();
		SA.Android.GMS.Auth.AN_GoogleSignIn.GetClient(null).SignIn(r => { });
		MGGameServices.SetAchievement("a1");
		MGGameServices.SetAchievement("a2", false);
		// Achievements set while signed out stay at 0 progress until sign-in.
		Assert.Equal(0f, SA.Android.GMS.Games.AN_Games.GetAchievementProgress("a1"));
		MGGameServices.ToggleLogin();
		// Both reach 100 on sign-in, but only a1, set with the default, shows its unlock banner.
		Assert.Equal(200f, SA.Android.GMS.Games.AN_Games.GetAchievementProgress("a1") + SA.Android.GMS.Games.AN_Games.GetAchievementProgress("a2"));
		Assert.Contains("Games: achievement unlocked: a1", EngineHost.log);
		Assert.DoesNotContain("Games: achievement unlocked: a2", EngineHost.log);
		Assert.False(MGGameServices.IsAchievementAlreadyOnServer("a3"));
		MGGameServices.SetAchievementCompleteOnServer("a3");
		Assert.True(MGGameServices.IsAchievementAlreadyOnServer("a3"));
		signOut();
	}

	[Fact]
	public void ANormalStartSignsInAndARunsDistanceReachesItsTracksBoardNowOrAtTheNextSignIn()
	{
		signOut();
		Scene.Start();
		Assert.True(MGGameServices.isReady);
		gameOver(Data.Tracks.daytona, 1236f);
		// Scores are a tenth of the distance, rounded: 1236 gives 124 and 2344 gives 234.
		Assert.Equal(124, best("lb_daytona"));
		Scene.Tap("gIconGameOverLeaderboard");
		Assert.Contains("Games: showing leaderboard lb_daytona", EngineHost.log);
		signOut();
		gameOver(Data.Tracks.tutorial, 2344f);
		// Signed out, the leaderboard button is absent and the score waits for the next sign-in.
		Assert.Null(Scene.Find("gIconGameOverLeaderboard"));
		Assert.True(best("lb_tutorial") < 234);
		MGGameServices.ToggleLogin();
		Assert.Equal(234, best("lb_tutorial"));
		signOut();
	}
}
