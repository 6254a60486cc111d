namespace WCFStreamingCommon.EventArgs
{
	using System;

	// ReSharper disable once InconsistentNaming
	public class FileTransferCompleteEventArgs
	{
		/// <summary>
		/// Reports whether a transfer ended well, keyed by file name.
		/// </summary>
		public string Filename { get; set; }
		public Boolean Success { get; set; }
	}

	// ReSharper disable once InconsistentNaming
	public class FileTransferStartedEventArgs
	{
		public string Filename { get; set; }
	}

	// ReSharper disable once InconsistentNaming
	public class FileTransferUpdateEventArgs
	{
		public string Filename { get; set; }
		/// <summary>
		/// A whole-number percentage, expected between 0 and 100.
		/// </summary>
		public int PercentageComplete { get; set; }
	}
}
