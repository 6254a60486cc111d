/*
 * Serves remote start, stop and capability requests for call recording. It resolves the recorder
 * for a media server through an injected lookup and wraps it in a new RecorderController on each
 * call. Every operation runs through Invoke, which turns any exception into a logged error on the
 * returned response instead of letting it escape. Start and stop requests are first logged with
 * the media server name read from the enterprise configuration.
 */
using System;
using System.ServiceModel;

using jaltaRen.CallRecording;
using jaltaRen.Configuration.EnterpriseServices.CallRecording;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using RecordingMessages = jaltaRen.Configuration.EnterpriseServices.CallRecording;
using jaltaRen.Framework.Common.Logging;
using System.Linq;

namespace jaltaRen.Services.EnterpriseServer.Recording
{
	/// <summary>
	/// In single instance mode one object serves every call, so the cached config service is shared
	/// across requests.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
	public class RemoteRecorderController : IRemoteRecorderController
	{
		#region -----  Variables  ----------------------------

		private readonly Func<Guid, ICallRecorder> mRecorderFinder;
		/// <summary>
		/// Created lazily by GetConfigService on the first logged request and reused afterwards.
		/// </summary>
		private EnterpriseConfigService mConfigService;

		#endregion

		#region -----  Construction  -------------------------

		public RemoteRecorderController(Func<Guid, ICallRecorder> aRecorderFinder)
		{
			mRecorderFinder = aRecorderFinder;
		}

		#endregion

		#region -----  Implementation of IRemoteRecorderController  -------------------------

		public SupportsManualControlResponse SupportsManualControl(SupportsManualControlRequest aRequest)
		{
			return Invoke<SupportsManualControlResponse>(aResponse =>
			{
				aResponse.SupportsManualControl = GetRecorderControlllerFor(aRequest.MediaServerId).SupportsManualControl();
			});
		}

		public StartRecordingResponse StartRecording(RecordingMessages.StartRecordingRequest aRequest)
		{
			return Invoke<StartRecordingResponse>(aResponse =>
			{
				// Logging runs inside the Invoke action before the recorder call, so a failed
				// configuration lookup also ends as an error response and the recording is not
				// started.
				LogRecordingRequest("Start", aRequest);

				GetRecorderControlllerFor(aRequest.MediaServerId).StartRecording(new jaltaRen.CallRecording.Requests.StartRecordingRequest(aRequest.Extension));
			});
		}

		public StopRecordingResponse StopRecording(RecordingMessages.StopRecordingRequest aRequest)
		{
			return Invoke<StopRecordingResponse>(aResponse =>
			{
				LogRecordingRequest("Stop", aRequest);

				GetRecorderControlllerFor(aRequest.MediaServerId).StopRecording(new jaltaRen.CallRecording.Requests.StopRecordingRequest(aRequest.Extension));
			});
		}

		private EnterpriseConfigService GetConfigService()
		{
			return mConfigService ?? (mConfigService = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Configuration.CreateEnterpriseConfigService());
		}

		/// <summary>
		/// The new() constraint lets Invoke build the response itself. The response is always
		/// returned, carrying either the action's results or the error set from the caught
		/// exception.
		/// </summary>
		private static TResponse Invoke<TResponse>(Action<TResponse> aAction) where TResponse : Response, new()
		{
			var lResponse = new TResponse();

			try
			{
				aAction(lResponse);
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, new Token(typeof(RemoteRecorderController)), ex.ToString());
				lResponse.SetError(ex);
			}

			return lResponse;
		}

		private RecorderController GetRecorderControlllerFor(Guid aMediaServerId)
		{
			return new RecorderController(mRecorderFinder(aMediaServerId));
		}

		private void LogRecordingRequest(string aRecordingOperationHeader, RecordingMessages.RecordingRequest aRecordingRequest)
		{
			// FirstOrDefault leaves the name null when no node row has the requested id; the id
			// itself is still logged.
			string lMediaServerName = GetConfigService().SyncYourSite().Data.tblEnterpriseConfig_Node
				.Where(aRow => aRow.Pkey == aRecordingRequest.MediaServerId)
				.Select(aRow => aRow.Name)
				.FirstOrDefault();

			Logger.Log(Level.Info,
				new Token(typeof(RemoteRecorderController)),
				"{0} recording request received for extension [{1}] on media server [{2}] : [{3}]",
				aRecordingOperationHeader,
				aRecordingRequest.Extension,
				lMediaServerName,
				aRecordingRequest.MediaServerId);
		}

		#endregion
	}
}
