/*
 * Stand-in for the Google Play Games plug-in and its service: no account or server is reached.
 * Sign-in always succeeds; scores and achievements are kept in memory for the run and printed by
 * the leaderboard and achievements screens. The types after PlayGamesLocalUser are for the build
 * only.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		private readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
		private readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		private readonly List<string> unlocked = new List<string>();

		public static PlayGamesPlatform Instance { get; private set; }

		/// <summary>Makes the one instance the active social platform.</summary>
		public static PlayGamesPlatform Activate()
		{
			if (Instance == null) Instance = new PlayGamesPlatform();
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return user; } }

		/// <summary>Keeps the best score of each leaderboard; fails before sign-in.</summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated)
			{
				long best;
				if (!scores.TryGetValue(board, out best) || score > best) scores[board] = score;
			}
			callback(user.authenticated);
		}

		/// <summary>Unlocks the achievement at 100; fails before sign-in.</summary>
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (user.authenticated && progress >= 100 && !unlocked.Contains(achievementID)) unlocked.Add(achievementID);
			callback(user.authenticated);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Play Games achievements unlocked: " + (unlocked.Count > 0 ? string.Join(", ", unlocked) : "none"));
		}

		public void ShowLeaderboardUI(string board)
		{
			long score;
			Debug.Log("Play Games leaderboard " + board + ": " + (scores.TryGetValue(board, out score) ? score.ToString() : "no score"));
		}
	}

	public class PlayGamesLocalUser : ILocalUser
	{
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public class PlayerStats
		{
		}
	}

	public class TokenClient
	{
	}
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration
	{
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes
	{
		Success
	}

	public enum ResponseStatus
	{
		Success
	}
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent
	{
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class TurnBasedMatch
	{
	}

	public class Invitation
	{
	}
}

namespace GooglePlayGames.BasicApi.Nearby
{
	public class EndpointDetails
	{
	}
}

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status
	{
	}

	public class PendingResult<R>
	{
	}

	public class GoogleApiClient
	{
	}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class PlayerStats
	{
	}

	public class Stats_LoadPlayerStatsResultObject
	{
	}
}
