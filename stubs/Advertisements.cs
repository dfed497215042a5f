// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). It is not Unity Ads: no ad is
// fetched or shown; an ad zone is ready once the SDK is initialised, and each shown zone is kept.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public class ShowOptions
	{
		public bool pause { get; set; }
	}

	public static class Advertisement
	{
		public static readonly List<string> Shown = new List<string>();

		public static bool isSupported { get { return true; } }
		public static bool allowPrecache { get; set; }
		public static bool isInitialized { get; private set; }

		public static void Initialize(string appId, bool testMode) { isInitialized = true; }
		public static bool isReady(string zoneId) { return isInitialized; }
		public static void Show(string zoneId) { Show(zoneId, null); }
		public static void Show(string zoneId, ShowOptions options) { Shown.Add(zoneId); }

		internal static void Reset()
		{
			Shown.Clear();
			allowPrecache = isInitialized = false;
		}
	}
}
