// Stand-in for Unity 4's Social API (UnityEngine.Social and UnityEngine.SocialPlatforms): it hands
// each call on to the active platform, which the game sets to Play Games.
using System;

namespace UnityEngine {

	public static class Social {
		public static SocialPlatforms.ISocialPlatform Active;

		public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore (long score, string board, Action<bool> callback) {
			Active.ReportScore (score, board, callback);
		}

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress (achievementID, progress, callback);
		}

		public static void ShowLeaderboardUI () {
			Active.ShowLeaderboardUI ();
		}

		public static void ShowAchievementsUI () {
			Active.ShowAchievementsUI ();
		}
	}
}

namespace UnityEngine.SocialPlatforms {

	public interface ILocalUser {
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, Action<bool> callback);
		void ReportProgress (string achievementID, double progress, Action<bool> callback);
		void ShowLeaderboardUI ();
		void ShowAchievementsUI ();
	}
}

namespace UnityEngine.SocialPlatforms.Impl {

	/// <summary>
	/// No sign-in service is here: authenticating signs in at once and answers true.
	/// </summary>
	public class LocalUser : ILocalUser {
		public bool authenticated;

		public void Authenticate (Action<bool> callback) {
			authenticated = true;
			Console.WriteLine ("signed in");
			callback (true);
		}
	}
}
