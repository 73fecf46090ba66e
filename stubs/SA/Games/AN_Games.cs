// Stand-in for Play Games services: an in-memory game server (leaderboard scores, achievement progress).
using System;
using System.Collections.Generic;

namespace SA.Android.GMS.Games
{
	public static class AN_Games
	{
		internal static Dictionary<string, List<(long score, DateTime day, string player)>> _scores = new Dictionary<string, List<(long score, DateTime day, string player)>>();
		internal static Dictionary<string, float> _achievements = new Dictionary<string, float>();
		static DateTime? _today;

		public static AN_GamesClient GetClient()
		{
			return new AN_GamesClient();
		}

		// For tests: the day new scores are filed under (today's date unless set).
		public static DateTime Today
		{
			get { return _today ?? DateTime.Today; }
			set { _today = value.Date; }
		}

		// For tests: an achievement's stored progress (0 if never set).
		public static float GetAchievementProgress(string achievementId)
		{
			float progress;
			return _achievements.TryGetValue(achievementId, out progress) ? progress : 0f;
		}

		// For tests: an empty server and the real date.
		public static void Reset()
		{
			_scores.Clear();
			_achievements.Clear();
			_today = null;
		}
	}
}
