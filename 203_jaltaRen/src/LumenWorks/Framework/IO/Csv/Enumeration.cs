namespace LumenWorks.Framework.IO.Csv
{
	/// <summary>
	/// Possible actions when a field is missing.
	/// </summary>
	public enum MissingFieldAction
	{
		/// <summary>
		/// Throw a <see cref="System.MissingFieldException"/>.
		/// </summary>
		ParseError = 0,

		/// <summary>
		/// Replace by an empty string.
		/// </summary>
		ReplaceByEmpty = 1,

		/// <summary>
		/// Replace by null.
		/// </summary>
		ReplaceByNull = 2,
	}

	/// <summary>
	/// Possible actions to take when an error occurs while parsing the CSV.
	/// </summary>
	public enum ParseErrorAction
	{
		/// <summary>
		/// The error will be raised as an event.
		/// </summary>
		RaiseEvent = 0,

		/// <summary>
		/// The current line will be ignored and the reading proceeds at the next line.
		/// </summary>
		AdvanceToNextLine = 1,

		/// <summary>
		/// The error will be thrown as an exception and the reader will not proceed.
		/// </summary>
		ThrowException = 2,
	}

	/// <summary>
	/// Specifies operations to perform on values retrieved from the CSV.
	/// </summary>
	[System.Flags]
	public enum ValueTrimmingOptions
	{
		/// <summary>
		/// No trimming is performed on any values.
		/// </summary>
		None = 0,

		/// <summary>
		/// Values, without quotes, will be trimmed.
		/// </summary>
		UnquotedOnly = 1,

		/// <summary>
		/// Values, with quotes, will be trimmed.
		/// </summary>
		QuotedOnly = 2,

		/// <summary>
		/// All values will be trimmed.
		/// </summary>
		All = 3,
	}
}
