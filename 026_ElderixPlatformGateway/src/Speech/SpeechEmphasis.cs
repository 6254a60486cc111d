namespace Elderix.PlatformGateway.Speech
{
	/// <summary>
	/// The amount of emphasis to use
	/// </summary>
	public enum SpeechEmphasis
	{
		/// <summary>
		/// NotSet comes first, so it is the default for unassigned values.
		/// </summary>
		NotSet,
		Strong,
		Moderate,
		None,
		Reduced
	}
}
