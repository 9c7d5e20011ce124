// Stand-in for the Unity engine's Social API (Game Center): a plain sign-in that answers through
// the callback, and scores and progress kept in a list so the host can show them.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement
	{
	}

	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public static class GameCenterPlatform
	{
		public static void ShowDefaultAchievementCompletionBanner(bool value) { }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		sealed class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				callback(authenticated);
			}
		}

		/// <summary>Every score and progress report, as "score ID VALUE" or "progress ID PERCENT".</summary>
		public static readonly List<string> Reported = new List<string>();
		static readonly LocalUser user = new LocalUser();

		public static ILocalUser localUser { get { return user; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Reported.Add("score " + board + " " + score);
			callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Reported.Add("progress " + achievementID + " " + progress.ToString(System.Globalization.CultureInfo.InvariantCulture));
			callback(true);
		}

		public static void ShowLeaderboardUI() { Show("leaderboard", "score "); }

		public static void ShowAchievementsUI() { Show("achievements", "progress "); }

		static void Show(string view, string prefix)
		{
			Engine.Print?.Invoke(view + ":");
			foreach (string r in Reported) if (r.StartsWith(prefix)) Engine.Print?.Invoke("  " + r.Substring(prefix.Length));
		}

		internal static void Reset()
		{
			Reported.Clear();
			user.authenticated = false;
		}
	}
}
