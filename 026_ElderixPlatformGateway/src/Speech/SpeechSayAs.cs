namespace Elderix.PlatformGateway.Speech
{
	/// <summary>
	/// Interpret-AS string values used in phrase for SSML.
	/// </summary>
	public enum SpeechSayAs
	{
		/// <summary>
		/// SpellOut is first with no NotSet member, so any unassigned SpeechSayAs value reads as
		/// SpellOut.
		/// </summary>
		SpellOut,
		NumberOrdinal,
		NumberCardinal,
		Date,
		DayMonthYear,
		MonthDayYear,
		YearMonthDay,
		YearMonth,
		MonthYear,
		MonthDay,
		DayMonth,
		Year,
		Month,
		Day,
		Time,
		Time24,
		Time12,
		Telephone,
		Currency,
		Text
	}
}
