// Stand-in for the StartApp ad SDK, an ad service that is not rebuilt: it holds one loaded ad,
// prints it when shown, and never keeps an ad on screen for the back key to close.
using System;

namespace StartApp {

	public static class StartAppWrapper {
		static bool loaded;

		public static void loadAd () {
			loaded = true;
		}

		public static void showAd () {
			if (loaded) {
				Console.WriteLine ("ad: StartApp");
				loaded = false;
			}
		}

		public static bool onBackPressed (string gameObjectName) {
			return false;
		}
	}
}
