// Stand-in for Unity Ads (stubs/UnityAds): ads are ready once initialised, and a shown ad reports it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isInitialized;

		public static void Initialize (string appId, bool testMode)
		{
			isInitialized = true;
		}

		public static bool isReady (string zoneId)
		{
			return isInitialized;
		}

		public static void Show (string zoneId, ShowOptions options)
		{
			options.resultCallback (isReady (zoneId) ? ShowResult.Finished : ShowResult.Failed);
		}
	}

	public class ShowOptions
	{
		/// <summary>
		/// Pause the game while the ad shows (the stand-in's ad ends at once).
		/// </summary>
		public bool pause;
		public Action<ShowResult> resultCallback;
	}
}
