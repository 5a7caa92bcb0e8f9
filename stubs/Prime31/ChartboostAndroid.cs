// Stand-in for Prime31's ChartboostAndroid (stubs/Prime31): keeps the app id and the locations whose "more apps" page is cached.
using System.Collections.Generic;

namespace Prime31
{
	public static class ChartboostAndroid
	{
		public static string appId;
		public static List<string> cachedMoreApps = new List<string> ();

		public static void init (string appId, string appSignature, bool startSession)
		{
			ChartboostAndroid.appId = appId;
		}

		public static void cacheMoreApps (string location)
		{
			cachedMoreApps.Add (location);
		}
	}
}
