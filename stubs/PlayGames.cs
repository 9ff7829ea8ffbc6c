// Stand-in for the Google Play Games plug-in, a sign-in service: Activate makes it Social's
// platform; sign-in, score and progress reports and its screens only print.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		/// <summary>Lets a test make the sign-in fail.</summary>
		public static bool signInFails;

		public static PlayGamesPlatform Activate()
		{
			PlayGamesPlatform platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}

		public ILocalUser localUser
		{
			get { return this; }
		}

		public void Authenticate(Action<bool> callback)
		{
			Debug.Log(signInFails ? "Sign-in failed" : "Signed in");
			callback(!signInFails);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Score " + score + " reported to " + board);
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("Progress " + progress + " reported for " + achievementID);
			callback(true);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Achievements shown");
		}

		public void ShowLeaderboardUI(string board)
		{
			Debug.Log("Leaderboard " + board + " shown");
		}
	}
}
