/*
 * Drives a recorder over the AsciiStream protocol. Each public operation first sends a LOGIN
 * command through the TransactionManager to confirm the session, then sends its own command.
 * SendCommand is the single path to the transport: it refuses to send when not connected and turns
 * a failed response into an exception. mConnectionInfo, set by Connect and cleared by Disconnect,
 * supplies the credentials for each LOGIN and the recorder server used in returned URLs.
 */
using System;
using System.Data;

using jaltaRen.CallRecording.Calvonia.Properties;
using jaltaRen.CallRecording.Requests;
using jaltaRen.CallRecording.Responses;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CallRecording.Calvonia.AsciiStream
{
	/// <summary>
	/// Call Recorder implementation for Oasys Tracer.
	/// </summary>
	#region NIY: Baseline
	internal class AsciiStreamApiRecorder : IManualControlRecorder
	{
		#region public variables and properties
		public Boolean IsConnected { get { return mTransactionManager.IsConnected; } }
		#endregion public variables and properties

		#region Constructors

		public AsciiStreamApiRecorder()
		{
			mTransactionManager = new TransactionManager();
		}		
		#endregion Constructors

		#region private members variables and properties

		private ConnectionInfo mConnectionInfo;
		private readonly TransactionManager mTransactionManager;

		#endregion private members variables and properties

		#region ICallRecorder.<public methods>

		public DataTable DefaultConnectionData()
		{
			throw new NotImplementedException();
		}

		public void ValidateConfig(DataTable aConnectionInfo)
		{
			ConnectionInfo.CreateFrom(aConnectionInfo); //can be used for validation
		}

		public void Connect(ConnectRequest connectRequest)
		{
			// An existing connection is logged out and closed first, so a second Connect replaces
			// the session. If the LOGIN ping then fails, the transport is closed again before the
			// error is rethrown.
			if (IsConnected) Disconnect();
			mConnectionInfo = ConnectionInfo.CreateFrom(connectRequest.ConnectionInfo);
			mTransactionManager.Connect(mConnectionInfo);
			try { Ping(); } //required by Connect to confirm the credentials
			catch { Disconnect(); throw; }
		}

		public void Disconnect()
		{
			if (IsConnected)
			{
				//since the under lying connection will be immediately closed, no need to care to read the response after sending the logout command
				try { SendCommand(new LogoutCommand(CalvoniaUtil.GenerateId())); }								
				catch (CalvoniaException ge) { Logger.Log(this,ge); } //is already closed
			}
			// The transport is closed and the connection info dropped even when LOGOUT fails, so
			// the recorder ends disconnected either way.
			mTransactionManager.Disconnect();
			mConnectionInfo = null;
		}

		#region IDisposable.<public methods>

		public void Dispose()
		{
			Disconnect();
		}
		#endregion IDisposable.<public methods>
		
		/// <summary>
		/// Sends two ATTACH_INFO commands to the call at the extension: first the caller's CallId,
		/// then a freshly generated SegmentId, which is returned. If the first fails, the second is
		/// not sent. A missing call is logged as a warning and rethrown; other failures propagate
		/// unlogged.
		/// </summary>
		public TagRecordingResponse TagRecording(TagRecordingRequest aRequest)
		{
			Ping();
			try
			{
				SendCommand(new AttachInfoToCallCommand(CalvoniaUtil.GenerateId(), aRequest.Extension, "CallId", aRequest.CallId.ToString()));
				Guid segmentId = CalvoniaUtil.GenerateId();
				SendCommand(new AttachInfoToCallCommand(CalvoniaUtil.GenerateId(), aRequest.Extension, "SegmentId", segmentId.ToString()));		
				return new TagRecordingResponse(segmentId);
			}
			catch (CallNotInProgressException ge)
			{
				// this is a legitimate failure mode that we should log as a warning.
				Logger.Log(this, Level.Warning, "{0}",
					new ZenvafenSystemMessage(
							"CaR0001",
							"Calvonia call not in progress during call tagging",
							String.Format("Calvonia server error {0} occured trying to tag extension {1}", ge.Message, aRequest.Extension), Level.Warning));
				throw;
			}
		}
				
		public GetRecordsResponse GetRecords(GetRecordsRequest aRequest)
		{
			Ping();
			// Sends no recorder query beyond the ping; the single record's URL is built locally
			// from the CallId and the connection info.
			return new GetRecordsResponse(new CallRecordCollection(new CallRecord[]{new CallRecord(aRequest.CallId, CalvoniaUtil.ConstructUrl("CallId", aRequest.CallId, mConnectionInfo))} ));
		}

		public GetPreRecordingUrlResponse GetPreRecordingUrl(GetPreRecordingUrlRequest aRequest)
		{	
			Ping();
			// The quotes keep the '~' inside one field when the text is split. In the returned
			// status message, each "??" is replaced by the recorder server name.
			return new GetPreRecordingUrlResponse(SendCommand(new RequestCallInfoCommand(CalvoniaUtil.GenerateId(), aRequest.Extension, "\"~PLAY_URL\"")).StatusMessage.Replace(@"??", mConnectionInfo.RecorderServer));
		}

		#endregion ICallRecorder.<public methods>

		#region IManualControlRecorder.<public methods>

		public void StartRecording(StartRecordingRequest aRequest)
		{	
			Ping();
			SendCommand(new StartRecordingCommand(CalvoniaUtil.GenerateId(), aRequest.Extension));
		}

		public void StopRecording(StopRecordingRequest aRequest)
		{
			Ping();
			SendCommand(new StopRecordingCommand(CalvoniaUtil.GenerateId(), aRequest.Extension));
		}
				
		#endregion

		/// <summary>
		/// Validates the Tracer Connection
		/// </summary>
		private void Ping()
		{
			SendCommand(new LoginCommand(CalvoniaUtil.GenerateId(), "CalvoniaWrapper", mConnectionInfo.UserName, mConnectionInfo.Password, "Y"));
		}

		/// <summary>
		/// Returns the response only when it did not fail. A status message containing "No Matching
		/// Call" becomes CallNotInProgressException; any other failure becomes CalvoniaException.
		/// </summary>
		private ResponseMessage SendCommand(ICalvoniaMessage aCommand)
		{
			if (!IsConnected) throw new NotConnectedException();
			ResponseMessage response = mTransactionManager.Transact(aCommand);					

			if (response.Failed())
			{
				if (response.StatusMessage.Contains("No Matching Call"))
				{
					throw new CallNotInProgressException(response.StatusMessage);
				}
				throw new CalvoniaException(response.StatusMessage);
			}
			return response;
		}
	}
	#endregion
}
