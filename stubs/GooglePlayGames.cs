// Stand-in for the parts of the Google Play Games plugin that are not in src/. Its sign-in,
// leaderboard and achievement service is not rebuilt: the platform keeps what is reported in
// memory while the local user is signed in, and prints it where the service would show its UI.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform {
		public static PlayGamesPlatform Instance;

		LocalUser user = new LocalUser ();
		public Dictionary<string, long> scores = new Dictionary<string, long> ();
		public Dictionary<string, double> achievements = new Dictionary<string, double> ();

		public static PlayGamesPlatform Activate () {
			Instance = new PlayGamesPlatform ();
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return user; } }

		public void ReportScore (long score, string board, Action<bool> callback) {
			if (user.authenticated) {
				scores[board] = score;
			}
			callback (user.authenticated);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			if (user.authenticated) {
				achievements[achievementID] = progress;
			}
			callback (user.authenticated);
		}

		public void ShowLeaderboardUI () {
			foreach (KeyValuePair<string, long> score in scores) {
				Console.WriteLine ("leaderboard: " + score.Key + " " + score.Value);
			}
		}

		public void ShowAchievementsUI () {
			foreach (KeyValuePair<string, double> achievement in achievements) {
				Console.WriteLine ("achievement: " + achievement.Key + " " + achievement.Value);
			}
		}

		public void SignOut () {
			user.authenticated = false;
			Console.WriteLine ("signed out");
		}
	}
}

namespace GooglePlayGames.OurUtils {

	public static class Misc {
		public static T CheckNotNull<T> (T value) {
			if (value == null) {
				throw new ArgumentNullException ();
			}
			return value;
		}
	}
}

namespace GooglePlayGames.BasicApi {

	public interface OnStateLoadedListener {}
}

namespace GooglePlayGames.BasicApi.Multiplayer {

	public class Invitation {}

	public class TurnBasedMatch {}
}
