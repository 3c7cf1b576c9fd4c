// Stand-in for the Google Play Games plug-in: sign-in succeeds; scores and achievement progress are
// kept in memory per id and printed by the leaderboard and achievement screens; after SignOut a
// report answers false.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		public static bool DebugLogEnabled;
		readonly Dictionary<string, List<long>> m_scores = new Dictionary<string, List<long>>();
		readonly Dictionary<string, double> m_achievements = new Dictionary<string, double>();
		bool m_signedIn;

		public static void Activate() {
			Social.Active = new PlayGamesPlatform();
		}

		public ILocalUser localUser => this;

		public void Authenticate(Action<bool> callback) {
			m_signedIn = true;
			Debug.Log("Play Games: signed in");
			callback(true);
		}

		public void SignOut() {
			m_signedIn = false;
			Debug.Log("Play Games: signed out");
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			if (m_signedIn) {
				if (!m_scores.ContainsKey(board))
					m_scores[board] = new List<long>();
				m_scores[board].Add(score);
			}
			callback(m_signedIn);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			if (m_signedIn)
				m_achievements[achievementID] = progress;
			callback(m_signedIn);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) {
			// Steps are added to the progress stored in memory, from 0 for an unknown id, whereas
			// the plug-in counts steps on the Play Games service.
			ReportProgress(achievementID, m_achievements.GetValueOrDefault(achievementID) + steps, callback);
		}

		public void ShowAchievementsUI() {
			Debug.Log("Play Games achievements: " + string.Join(", ", m_achievements.Select(a => a.Key + " " + a.Value)));
		}

		public void ShowLeaderboardUI(string board) {
			Debug.Log("Play Games leaderboard " + board + ": " + string.Join(", ", m_scores.GetValueOrDefault(board, new List<long>())));
		}

		public void ShowLeaderboardUI() {
			Debug.Log("Play Games leaderboards: " + m_scores.Count);
			foreach (string board in m_scores.Keys)
				ShowLeaderboardUI(board);
		}
	}
}

namespace GooglePlayGames.OurUtils {

	public static class Misc {
		public static T CheckNotNull<T>(T value) {
			if (value == null)
				throw new ArgumentNullException(nameof(value));
			return value;
		}
	}
}

namespace GooglePlayGames.BasicApi {

	public interface OnStateLoadedListener {
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer {

	public class TurnBasedMatch {
	}

	public class Invitation {
	}
}
