using System;

namespace BrariTo.RAI
{
	/// <summary>
	/// Immutable class containing details of an active call download.
	/// Instances of this class can be created if the
	/// <see cref="P:BrariTo.RAI.RaiCallRecordingEventArgs.CallId"/> is
	/// expected to be supplied to <see cref="M:BrariTo.RAI.IRaiConnection.ExportCallToFile(BrariTo.RAI.RaiCallDownloadDetails)"/>
	/// </summary>
	public class RaiCallDownloadDetails
	{
		/// <summary>
		/// The database ID of the call to download.
		/// </summary>
		public UInt32 DatabaseID { get; private set; }

		/// <summary>
		/// The ID of the call to download. Must be expected
		/// to be supplied to <see cref="M:BrariTo.RAI.IRaiConnection.ExportCallToFile(BrariTo.RAI.RaiCallDownloadDetails)"/>
		/// </summary>
		public UInt32 CallID { get; private set; }

		/// <summary>
		/// The fully qualified name of the target file to save the exported call.
		/// This should have a .WAV extension.
		/// </summary>
		public string WAVFileName { get; private set; }

		/// <summary>
		/// If <see langword="true"/>, the exported call will use a higher quality if possible.
		/// </summary>
		public bool HighQuality { get; private set; }

		/// <summary>
		/// Initialises a new instance of <see cref="RaiCallDownloadDetails"/>
		/// </summary>
		/// <param name="databaseID"><see cref="P:BrariTo.RAI.RaiCallDownloadDetails.DatabaseID"/></param>
		/// <param name="callID">
		/// The id of the call to download. Must be expected
		/// to be supplied to <see cref="M:BrariTo.RAI.IRaiConnection.ExportCallToFile(BrariTo.RAI.RaiCallDownloadDetails)"/>
		/// </param>
		/// <param name="wavFileName">
		/// <see cref="P:BrariTo.RAI.RaiCallDownloadDetails.WAVFileName"/>
		/// </param>
		public RaiCallDownloadDetails(UInt32 databaseID, uint callID, string wavFileName, bool highQuality = false)
		{
			// All four values are set only here, so an instance keeps the same download target for
			// its lifetime.
			DatabaseID = databaseID;
			CallID = callID;
			WAVFileName = wavFileName;
			HighQuality = highQuality;
		}

		/// <summary>
		/// Builds the call data request from the database ID and call ID only; the target file name
		/// and quality flag are not part of this message.
		/// </summary>
		public RBSI.SID_MESSAGE CreateCallDataMessage()
		{
			return RaiHelper.CreateCallDataMessage(DatabaseID, CallID);
		}
	}
}
