// Stand-in for Prime31's PlayGameServices (stubs/Prime31): Google Play sign-in; authenticate signs the player in.
// Global namespace: GameSetup calls it without `using Prime31`.
public static class PlayGameServices
{
	public static bool signedIn;
	/// <summary>
	/// How many sign-ins were requested.
	/// </summary>
	public static int authenticateRequests;

	public static bool isSignedIn ()
	{
		return signedIn;
	}

	public static void authenticate ()
	{
		authenticateRequests++;
		signedIn = true;
	}
}
