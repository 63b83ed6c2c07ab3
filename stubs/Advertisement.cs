// Stand-in for the Unity Ads SDK, an ad service that is not rebuilt: once initialized it is
// always ready, and showing an ad prints it.
using System;

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		static bool initialized;
		public static bool allowPrecache;

		public static bool isSupported { get { return true; } }

		public static void Initialize (string appId, bool testMode) {
			initialized = true;
		}

		public static bool isReady (string zone = null) {
			return initialized;
		}

		public static void Show (string zone = null) {
			Console.WriteLine ("ad: Unity Ads " + (zone ?? "default"));
		}
	}
}
