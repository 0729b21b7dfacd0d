// Stand-in for Unity's Social API and Game Center (a sign-in and leaderboard service, not rebuilt):
// signing in always succeeds, reported scores are kept in memory and the leaderboard UI is a log line.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class LocalUser
	{
		public bool authenticated;
		public void Authenticate(Action<bool> callback) { authenticated = true; Debug.Log("Social: signed in"); callback(true); }
	}

	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();
		internal static Dictionary<string, long> scores = new Dictionary<string, long>();
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (localUser.authenticated) scores[board] = score;
			callback(localUser.authenticated);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public enum TimeScope { Today, Week, AllTime }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public static class GameCenterPlatform
	{
		public static void ShowLeaderboardUI(string board, TimeScope timeScope)
		{
			long score;
			Social.scores.TryGetValue(board, out score);
			Debug.Log("Leaderboard " + board + ": " + score);
		}
	}
}
