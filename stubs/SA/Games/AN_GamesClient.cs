// Stand-in for Play Games services: the client; submitting needs a signed-in player, loading does not.
using System;
using System.Collections.Generic;
using SA.Android.GMS.Auth;

namespace SA.Android.GMS.Games
{
	public class AN_GamesClient
	{
		internal AN_GamesClient()
		{
		}

		public void SubmitScore(string leaderboardId, long score, Action<AN_Result> callback)
		{
			if (AN_GoogleSignIn.SignedInAccount == null)
			{
				callback(NotSignedIn());
				return;
			}
			List<(long score, DateTime day, string player)> scores;
			if (!AN_Games._scores.TryGetValue(leaderboardId, out scores)) AN_Games._scores[leaderboardId] = scores = new List<(long score, DateTime day, string player)>();
			scores.Add((score, AN_Games.Today, AN_GoogleSignIn.SignedInAccount.GetDisplayName()));
			callback(new AN_Result());
		}

		public void LoadBestScores(string leaderboardId, Action<AN_LeaderboardResult> callback)
		{
			List<(long score, DateTime day, string player)> scores;
			AN_Games._scores.TryGetValue(leaderboardId, out scores);
			callback(new AN_LeaderboardResult(scores, AN_Games.Today));
		}

		public void SetAchievementProgress(string achievementId, float percent, bool showBanner, Action<AN_Result> callback)
		{
			if (AN_GoogleSignIn.SignedInAccount == null)
			{
				callback(NotSignedIn());
				return;
			}
			float old = AN_Games.GetAchievementProgress(achievementId);
			AN_Games._achievements[achievementId] = Math.Max(old, percent);
			if (showBanner && old < 100f && percent >= 100f) UnityEngine.Debug.Log("Games: achievement unlocked: " + achievementId);
			callback(new AN_Result());
		}

		/// <summary>
		/// This only logs, unlike the real client, which opens the Play Games screen; the two
		/// methods below do the same.
		/// </summary>
		public void ShowLeaderboard(string leaderboardId)
		{
			UnityEngine.Debug.Log("Games: showing leaderboard " + leaderboardId);
		}

		public void ShowAllLeaderboards()
		{
			UnityEngine.Debug.Log("Games: showing all leaderboards");
		}

		public void ShowAchievements()
		{
			UnityEngine.Debug.Log("Games: showing achievements");
		}

		AN_Result NotSignedIn()
		{
			return new AN_Result(new AN_Error("Games: no player signed in"));
		}
	}
}
