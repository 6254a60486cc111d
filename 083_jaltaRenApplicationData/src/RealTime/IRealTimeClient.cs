/*
 * Describes a real-time client that connects by IP address or host name and keeps subscriptions to
 * monitors keyed by an eDATA_TYPE and a Guid. It raises events for server acknowledgements, login,
 * reconnects, call details, annotations, presence, visual queues and IVR endpoints. It also
 * carries an auditor replay mode with positioning, play, pause and stop, and it extends
 * IMonitorEvents, IStream and IDisposable.
 */
using System;
using System.Net;

using jaltaRen.Realtime;
using jaltaRen.RTClient;
using jaltaRen.RTStream;

namespace jaltaRen.Application.Data.RealTime
{ 
	public interface IRealTimeClient : IMonitorEvents, IStream, IDisposable
	{
        bool ContainsMonitor( eDATA_TYPE monitorType, Guid pKey );
        /// <summary>
        /// Returns an int count for a monitor type and key, where ContainsMonitor only answers
        /// whether a monitor exists.
        /// </summary>
        int GetMonitorSubscriptions( eDATA_TYPE monitorType, Guid pKey );
        void AddMonitor( eDATA_TYPE deviceType, Guid devicePkey );
        void RemoveMonitor( eDATA_TYPE deviceType, Guid devicePkey );

        void BeginBatchMonitor();
        /// <summary>
        /// Returns a short, the same type as the Int16 carried by BatchMonitorCompleted, and pairs
        /// with BeginBatchMonitor.
        /// </summary>
        short EndBatchMonitor();
        void Open(IPAddress address, int port);
        /// <summary>
        /// Overloads the IPAddress form with a host name. ConnectedIp, ConnectedPort and Host
        /// expose the connection values.
        /// </summary>
        void Open(String host, Int32 port);
        void Close();
        void Reconnect();
        String UserName { get; set; }
        bool IsLoggedIn();
        IPAddress ConnectedIp { get; }
        Int32 ConnectedPort { get; }
        String Host { get; }
        void ClearAlarms(Int32 nodeId);

        #region Events
        event Action<SrvrAckEventArgs> Acknowledgement;
        event Action<SrvrLoginAckEventArgs> LoggedIn;
        event Action<Int32> Reconnecting;
        #endregion

        #region RealTimeAuditor
        /// <summary>
        /// IsAuditor has only a getter, so SetReplayMode is the member this interface offers for
        /// changing it, and ReplayModeChanged is the matching event.
        /// </summary>
        void SetReplayMode(bool isAuditor);
        DateTime AuditorDate { get; set; }
        void MoveTo(TimeSpan tsPoint);
        /// <summary>
        /// MoveTo and Play take TimeSpan points, and Play also takes an Int32 speed.
        /// </summary>
        void Play(TimeSpan tsStartPoint, Int32 iSpeed);
        void Pause();
        void Stop();

        event EventHandler ReplayModeChanged;
        event EventHandler AuditorNoData;
        event EventHandler<AuditorEventArgs> AuditorPlaying;
        event EventHandler AuditorStopped;
        event EventHandler<AuditorEventArgs> AuditorTimeSync;
        event EventHandler LoadDayComplete;
        #endregion

        #region Client Call Details
        void AddClientCallDetailMonitor(DateTime timeStamp, Guid Media, string miTAICallID);
        /// <summary>
        /// Both the call detail monitor and the annotation monitor have an overload that adds a
        /// global call id to the media id and the call id.
        /// </summary>
        void AddClientCallDetailMonitor(DateTime timeStamp, Guid Media, string miTAICallID, string globalMiTAICallID);
        event EventHandler<ClientCallDetailsEventArgs> OnClientDetailsReceived;
        #endregion

        #region Events
        event Action<Int16> BatchMonitorCompleted;
        event EventHandler<CallAnnotationsEventArgs> CallAnnotationsReceived;
        event EventHandler<CallDetailsArgs> CallDetailsReceived;
        event EventHandler NewCallReceived;
        event EventHandler CallAnswerInvoked;
        event EventHandler<PresenceEventArgs> AgentPresenceChanged;
        #endregion

        #region Call Annotation
        void AddClientCallAnnotationMonitor(Guid Media, string miTAICallID);
        void AddClientCallAnnotationMonitor(Guid Media, string miTAICallID, string globalMiTAICallID);
        bool AttachNewAnnotation(Guid Media, String extn, String miTAICallID, String strAnnotation, String strEnteredBy, DateTime dateEntered);
        #endregion

        #region Screen Pop
        void SendCallDetails(String strCallID, Guid mediaID, System.Collections.Specialized.NameValueCollection details);
        #endregion


        /// <summary>
        /// These two methods share their names with the CallAnswerInvoked and NewCallReceived
        /// events.
        /// </summary>
        void InvokeCallAnswered();
        void InvokeNewCallReceived();

        #region Classification Code
        void AddClassificationCode(Guid extnPKey, string extnID, string code);
        void AgentSetMKBStatus(Guid extnPKey, string extnID, string code, bool enable);
        #endregion

        bool IsAuditor { get; }
        bool IsPause { get; set; }
        ClientType ClientType { get; set; }
        void RefreshMonitor(eDATA_TYPE monitorType, Guid pKey);

        event EventHandler<VisualQueueDeltaEventArgs> VisualQueueDelta;
        event EventHandler<VisualQueueSnapshotEventArgs> VisualQueueSnapshot;
        event EventHandler<AgentInboxChangedEventArgs> AcdConversationData;
        event EventHandler<EmployeeShiftDayChangedEventArgs> EmployeeShiftDayChanged;
        event EventHandler<ExtensionNowEventArgs> ExtensionNowChanged;

        event EventHandler<IVRStateDeltaEventArgs> IvrEndpointChanged;
        event EventHandler<IVRStateSnapshotEventArgs> IvrEndpointSnapshot;
        event EventHandler<ConcurrentAgentsEventArgs> ConcurrentAgentsChanged;
    }
}
