namespace AnimationOrTween
{
	/// <summary>
	/// These enums offer easy-to-understand values that don't depend on the order of values in the enum.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Signed values let the sign match Direction: -1 reverse, 1 forward, 0 none.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	public enum EnableCondition
	{
		/// <summary>
		/// Explicit values keep meaning fixed even if entries are reordered.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	public enum Direction
	{
		/// <summary>
		/// Toggle is 0, the default, flipping the current direction.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
