using System;

namespace BrariTo.RAI
{
	/// <summary>
	/// Immutable class providing partial access to the audio
	/// of an exported call.
	/// Instances of this class are delivered to the
	/// <see cref="E:BrariTo.RAI.IRaiConnection.DownloadUpdated"/> event
	/// as frames are downloaded for each call.
	/// </summary>
	public class RaiCallDownloadUpdate
	{
		public RBSI.SID_REPLAYCALLDATA2 CallDataHeader { get; private set; }

		/// <summary>
		/// The call data as an array of <see langword="byte"/> values.
		/// The format of these bytes is OS dependent and contains WAVE
		/// header information.
		/// </summary>
		public byte[] CallData { get; private set; }

		/// <summary>
		/// Copies exactly dataLength bytes starting at offset, so callData must hold at least
		/// offset plus dataLength bytes or Array.Copy throws.
		/// </summary>
		public RaiCallDownloadUpdate(RBSI.SID_REPLAYCALLDATA2 callDataHeader, byte[] callData, int offset)
		{
			CallDataHeader = callDataHeader;
			// A private copy is taken so the update does not depend on the receive buffer, which
			// can be reused after the event is raised.
			CallData = new byte[callDataHeader.dataLength];
			Array.Copy(callData, offset, CallData, 0, callDataHeader.dataLength);
		}
	}
}
