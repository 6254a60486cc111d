/*
 * Declares the realtime client: opening and closing a stream connection with credentials, adding
 * and removing device monitors singly or in batches, a replay mode with playback controls and
 * events, and call detail requests, on top of the RTClient monitor-event and stream interfaces.
 */
using System;
using System.Net;

#pragma warning disable 1591

namespace jaltaRen.Realtime
{

	public interface IRealtimeClient : RTClient.IMonitorEvents, RTClient.IStream, IDisposable
	{
		/// <summary>
		/// Adds a subscription for realtime information
		/// </summary>
		/// <param name="devicePkey"></param>
		void AddMonitor(eDATA_TYPE deviceType, Guid devicePkey);

		/// <summary>
		/// Removes a subscription
		/// </summary>
		/// <param name="devicePkey"></param>
		void RemoveMonitor(eDATA_TYPE deviceType, Guid devicePkey);

		/// <summary>
		/// EndBatchMonitor returns a short, the same type as the batch ID passed to
		/// BatchMonitorCompleted handlers.
		/// </summary>
		void BeginBatchMonitor();
		short EndBatchMonitor();
		void Open(IPAddress address, int port);
		void Close();
		string UserName {get;set;}
		string Password {get;set;}
		RTClient.RTClient Client { get; }
	
		void SetReplayMode(bool isAuditor);
		DateTime AuditorDate {get;set;}
		/// <summary>
		/// Playback positions are passed as TimeSpan values.
		/// </summary>
		void MoveTo(TimeSpan tsPoint);
		void Play(TimeSpan tsStartPoint, int iSpeed);
		void Pause();
		void Stop();

		event EventHandler ReplayModeChanged;
		event EventHandler AuditorNoData;
		event EventHandler<AuditorEventArgs> AuditorPlaying;
		event EventHandler AuditorStopped;
		event EventHandler<AuditorEventArgs> AuditorFinished;
		event EventHandler<AuditorEventArgs> AuditorTimeSync;
		event EventHandler LoadDayComplete;

		event EventHandler ConfigDataChanged;
		void AddClientCallDetailMonitor(DateTime timeStamp, Guid Media, string miTAICallID);
		event EventHandler<RTClient.ClientCallDetailsEventArgs> OnClientDetailsReceived;
		event BatchMonitorCompletedHandler BatchMonitorCompleted;
    }
}
