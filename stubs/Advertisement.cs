//stand-in for the Unity Ads service: no network, ready once initialized, and an ad is a printed line
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		static bool initialized;

		/// <summary>
		/// gameId and testMode are ignored here.
		/// </summary>
		public static void Initialize (string gameId, bool testMode) { initialized = true; }

		public static bool isReady () { return initialized; }

		public static void Show () { System.Console.WriteLine ("ad shown"); }
	}
}
