// Stand-in for Play Games services: a leaderboard's best score of the day and of all time, with their players.
using System;
using System.Collections.Generic;

namespace SA.Android.GMS.Games
{
	public class AN_LeaderboardResult : AN_Result
	{
		internal AN_LeaderboardResult(List<(long score, DateTime day, string player)> scores, DateTime today)
		{
			if (scores == null) return;
			foreach (var s in scores)
			{
				if (AllTimeBestPlayer.Length == 0 || s.score > AllTimeBest)
				{
					AllTimeBest = s.score;
					AllTimeBestPlayer = s.player;
				}
				if (s.day == today && (DailyBestPlayer.Length == 0 || s.score > DailyBest))
				{
					DailyBest = s.score;
					DailyBestPlayer = s.player;
				}
			}
		}

		public long DailyBest { get; private set; }
		public string DailyBestPlayer { get; private set; } = "";
		public long AllTimeBest { get; private set; }
		public string AllTimeBestPlayer { get; private set; } = "";
	}
}
