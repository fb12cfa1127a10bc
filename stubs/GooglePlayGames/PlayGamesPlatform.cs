// Stand-in for the Google Play Games plug-in, a sign-in and leaderboard service that is not here.
// Activate makes it Social.Active; sign-in succeeds at once (there is no account service to ask); it
// keeps each leaderboard's best score and the unlocked achievements, and logs what its screens would show.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public sealed class PlayGamesLocalUser : ILocalUser
	{
		internal bool signedIn;

		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			UnityEngine.Debug.Log("PlayGames: signed in");
			callback(true);
		}
	}
}

namespace GooglePlayGames
{
	public sealed class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance = new PlayGamesPlatform();
		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
		readonly Dictionary<string, long> best = new Dictionary<string, long>();
		readonly List<string> unlocked = new List<string>();
		string defaultBoard;

		public static PlayGamesPlatform Activate()
		{
			Social.Active = instance;
			return instance;
		}

		internal static void Clear()
		{
			instance = new PlayGamesPlatform();
		}

		public ILocalUser localUser { get { return user; } }

		/// <summary>
		/// Unlike the plug-in, which sends the score to the Google Play Games service and passes
		/// its answer to the callback, this stub stores it only in memory and always calls back
		/// true, even when the score is not a new best.
		/// </summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			long kept;
			if (!best.TryGetValue(board, out kept) || score > kept)
				best[board] = score;
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (progress >= 100.0 && !unlocked.Contains(achievementID))
				unlocked.Add(achievementID);
			callback(true);
		}

		public void ShowLeaderboardUI()
		{
			if (defaultBoard != null)
				ShowLeaderboardUI(defaultBoard);
			else
				UnityEngine.Debug.Log("PlayGames: leaderboards: " + string.Join(", ", best.Select(b => b.Key + " " + b.Value)));
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			long kept;
			UnityEngine.Debug.Log("PlayGames: leaderboard " + leaderboardId + ": " + (best.TryGetValue(leaderboardId, out kept) ? "best " + kept : "no score"));
		}

		public void ShowAchievementsUI()
		{
			UnityEngine.Debug.Log("PlayGames: achievements unlocked: " + (unlocked.Count > 0 ? string.Join(", ", unlocked) : "none"));
		}

		public void SetDefaultLeaderboardForUI(string leaderboardId)
		{
			defaultBoard = leaderboardId;
		}

		public void SignOut()
		{
			user.signedIn = false;
			UnityEngine.Debug.Log("PlayGames: signed out");
		}
	}
}
