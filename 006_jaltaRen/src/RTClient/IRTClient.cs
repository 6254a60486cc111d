/*
 * Declares the contracts of the real-time client. IRTClient connects, logs in with a ClientType,
 * reports both steps through ConnectionAck and LoginRC, and exposes sub-handlers for monitors, the
 * data link and client call details. Monitor subscriptions are keyed by a device Guid, and each
 * Add method has a Remove counterpart that takes the same key. The other interfaces cover call
 * callbacks, pending device requests, stream connection state and visual queue actions.
 */
using System;
using System.Collections.Generic;
using jaltaRen.RTStream;

namespace jaltaRen.RTClient
{
	/// <summary>
	/// Calls are identified by string IDs here, not by Guids, and MakeCall takes its destination as
	/// a string too.
	/// </summary>
	public interface ICallback
	{
		void RequeueCall(string callID);
		void RemoveCall(string callID);
		void MakeCall(string callID, string dest);

        void RejectCall(string callID);
	}

	/// <summary>
	/// Unknown is 0, so an unset interface type reads as Unknown; the rest run implicitly to
	/// ClientCallDetailCtrl at 8.
	/// </summary>
	public enum RTInterfaceTypes
	{
		Unknown,
		Monitor,
		DeviceCtrl,
		Replay,
		DataLink,
		MCCMsgCtrl,
        MCCChatMsgCtrl,
        SoftphoneCtrl,
		ClientCallDetailCtrl
	}

	public interface IClientCallDetails
	{
        /// <summary>
        /// Both methods take the media Guid and a global call ID alongside the local call ID.
        /// AddClientCallDetail carries one valueName/valueData pair per call.
        /// </summary>
        ClientCallDetailMsg AddClientCallDetail(DateTime timeStamp, Guid media, string extnReporting, string miTAICallID, string valueName, string valueData, string globalCallID);
        ClientCallAnnotationMsg AddCallAnnotation(Guid media, string extn, string callID, string annotation, string globalCallID);
    }

    public interface IDataLinkHandler
    {
        event EventHandler<MediaTimeChangedEventArgs> MediaTimeChanged;
        void AddMediaTimeMonitor(Guid pkey);
    }

	public interface IDeviceControlState
	{
		bool IsRequestPendingForDevice(Guid pkey);
		/// <summary>
		/// The list form returns one bool for the whole list, not one per key.
		/// </summary>
		bool IsRequestPendingForDevices(List<Guid> pkey);
	}

	public interface IMonitorEvents
	{
		/// <summary>
		/// QueueNow and QueueGroupNow share QueueNowEventArgs, as do QueueTotals and
		/// QueueGroupTotals. A handler attached to both events of a pair cannot tell the source
		/// from the argument type alone.
		/// </summary>
		event EventHandler<QueueNowEventArgs> QueueNow;
		event EventHandler<QueueByPeriodEventArgs> QueueByPeriod;
        event EventHandler<QueueGroupByPeriodEventArgs> QueueGroupByPeriod;
        event EventHandler<QueueTotalsEventArgs> QueueTotals;
		event EventHandler<AgentStateChangedEventArgs> AgentStateChanged;
		event EventHandler<AgentShiftEventArgs> AgentShift;
		event EventHandler<QueueNowEventArgs> QueueGroupNow;
		event EventHandler<QueueTotalsEventArgs> QueueGroupTotals;
		event EventHandler<ExtensionStateChangedEventArgs> ExtensionStateChanged;
		event EventHandler<EmployeeStateChangedEventArgs> EmployeeStateChanged;
		event EventHandler<AgentGroupEventArgs> AgentGroup;
		event EventHandler<MediaTimeChangedEventArgs> MediaTimeChanged;
		event EventHandler<StreamStatsChangedEventArgs> StreamStatsChanged;
		event EventHandler<AlarmEventArgs> AlarmEvent;
		event EventHandler<EmployeeAdherenceChangedEventArgs> EmployeeAdherenceChanged;
		event EventHandler<ActualEventAdherenceSnapShotEventArgs> ActualEventAdherenceSnapShot;
		event EventHandler<ActualEventAdherenceDeltaEventArgs> ActualEventAdherenceDelta;
		event EventHandler<OutOfAdherenceSnapShotEventArgs> OutOfAdherenceSnapShot;
		event EventHandler<OutOfAdherenceDeltaEventArgs> OutOfAdherenceDelta;
	}

    /// <summary>
    /// Repeats the four queue and queue-group events of IMonitorEvents and adds an Add and a Remove
    /// method for each, keyed by the device's Guid.
    /// </summary>
    public interface IMonitorHandler
    {
        event EventHandler<QueueNowEventArgs> QueueNow;
        event EventHandler<QueueTotalsEventArgs> QueueTotals;
        event EventHandler<QueueNowEventArgs> QueueGroupNow;
        event EventHandler<QueueTotalsEventArgs> QueueGroupTotals;

        void AddQueueNowMonitor(Guid pkey);
        void RemoveQueueNowMonitor(Guid pkey);

        void AddQueueTotalsMonitor(Guid pkey);
        void RemoveQueueTotalsMonitor(Guid pkey);

        void AddQueueGroupNowMonitor(Guid pkey);
        void RemoveQueueGroupNowMonitor(Guid pkey);

        void AddQueueGroupTotalsMonitor(Guid pkey);
        void RemoveQueueGroupTotalsMonitor(Guid pkey);
    }

	public interface IRTClient
	{
        event EventHandler<SrvrConnectionAckEventArgs> ConnectionAck;
        event EventHandler<SrvrLoginAckEventArgs> LoginRC;

		bool IsConnected { get; }
		/// <summary>
		/// Unlike IsConnected, IsLoggedIn has a setter, so code outside the implementation can
		/// change the logged-in flag.
		/// </summary>
		bool IsLoggedIn { get; set; }
        IClientCallDetails ClientCallDetailsCtrl { get; }

		IMonitorHandler Monitors { get; }
		IDataLinkHandler DataLink {get; }

		void Connect();
		void Disconnect();

		void Login(string userName, string userPassword, ClientType type);
	}

    public interface IStream
    {
        bool IsConnected { get; }

        event EventHandler Connected;
        event EventHandler Disconnected;
    }


	public interface IVisualQueue
	{
		event EventHandler<VisualQueueDeltaEventArgs> VisualQueueDelta;
		event EventHandler<VisualQueueSnapshotEventArgs> VisualQueueSnapshot;

		/// <summary>
		/// Every action names the queue the call is in. The abandoned-call actions also take the
		/// time the call was offered to that queue, and a callback names the employee by Guid.
		/// </summary>
		void RedirectCall(string callID, Guid fromQueue, string dest);
		void RemoveCall(string callID, Guid fromQueue);
		void RemoveAbandonedCall(Guid fromQueue, DateTime offeredToQueue, string callID);
		void CallbackAbandonedCall(Guid fromQueue, DateTime offeredToQueue, string callID, Guid callbackEmployee);
	}
}
