namespace BrariTo.RAI
{
	/// <summary>
	/// Event arguments delivered to <see cref="E:BrariTo.RAI.IRaiConnection.GetCallStatusResponse"/> when
	/// a request is made to replay a call.
	/// </summary>
	public class RaiGetCallStatusArgs : RaiEventArgs
	{
		// This is here simply to make it impossible for this class to be
		// instantiated outside of this assembly/namespace.
		internal RaiGetCallStatusArgs(int logicalRecorder, uint callID, RBSI.SIE_REPLAY_STATUS status)
			: base(logicalRecorder)
		{
			// Status and CancelDownload have public setters, so an event handler can change them
			// and the values read afterwards may differ from what the recorder sent.
			CallID = callID;
			Status = status;
			// Downloads continue unless a handler sets this to true.
			CancelDownload = false;
		}

		/// <summary>
		/// The ID of the call whose status was requested.
		/// </summary>
		public uint CallID { get; private set; }

		/// <summary>
		/// The returned request status.
		/// </summary>
		public RBSI.SIE_REPLAY_STATUS Status { get; set; }

		/// <summary>
		/// May be set to <see langword="true"/> in the event handler delegate to cancel the download
		/// of the call.
		/// </summary>
		public bool CancelDownload { get; set; }
	}
}
