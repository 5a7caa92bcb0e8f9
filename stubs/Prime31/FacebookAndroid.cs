// Stand-in for Prime31's FacebookAndroid (stubs/Prime31): a share dialog that reports completion once Facebook is initialised.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public static class FacebookAndroid
	{
		/// <summary>
		/// Raised when a dialog closes: true when it completed.
		/// </summary>
		public static event Action<bool> dialogCompletedEvent;

		static bool initialized;

		public static void init (bool printDebug)
		{
			initialized = true;
		}

		public static void showDialog (string dialogType, Dictionary<string, string> parameters)
		{
			if (dialogCompletedEvent != null)
				dialogCompletedEvent (initialized);
		}
	}
}
