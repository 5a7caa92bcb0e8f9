// Stand-in for Prime31's ChartboostAndroid (stubs/Prime31): the ad network's start and its cached "more apps" page; a plain stand-in that shows nothing.
namespace Prime31
{
	public static class ChartboostAndroid
	{
		public static void init (string appId, string appSignature, bool startSession)
		{
		}

		public static void cacheMoreApps (string location)
		{
		}
	}
}
