using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.CallControl.Events;
using System.Threading;
using System.Configuration;

namespace jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue
{
    /// <summary>
    /// Represents a "path", which is broadly defined as a number to which calls can be delivered.
    /// <para />
    /// This number could be a real Queue, a Path Queue, a Path UQ, or an ACD Group UQ.
    /// </summary>
    public class QueuePathEventsHandler : Queue
    {
        private static TimeSpan s_requeueWindow;
        private static TimeSpan s_forwardCallWindow;
        private static TimeSpan s_staleCallTimeout;
        private static TimeSpan s_staleMCCRecordTimeout;
        private static TimeSpan s_abandonWindow;

        /// <summary>
        /// The lock timeout, in ms, used for all entity locks in this class.
        /// </summary>
        private const int mLockTimeout = -1;

        /// <summary>
        /// A lock object verifying mutual exclusivity between writer and reader threads.
        /// </summary>
        private readonly ReaderWriterLock m_collectionLock;

        private readonly Dictionary<string, PendingCallRecord> m_forwardedCallMap;

        private readonly Dictionary<string, PendingCallRecord> m_deliveredCallMap;

        /// <summary>
        /// A collection of calls which have been marked as abandoned and are awaiting a linked call.
        /// Calls are purged from the held collection in the following ways:<p />
        /// <list type="bullet">
        /// <item>Calls/Linked Call records are removed from abandoned list if the call has been marked as requeued.</item>
        /// <item>Calls/Linked Call records are removed from abandoned list if the call has been marked as linked.</item>
        /// <item>Calls are removed in an audit after they self expire, after that time has passed another linked record won't be seen, and the caller has been waiting for that long.</item>
        /// </list>
        /// </summary>
        private readonly Dictionary<string, PendingCallRecord> m_abandonedCallMap;

        internal IVQSnapShotProvider m_snapShotProvider;

        /// <summary>
        /// The object we use to get the current Acd Time
        /// </summary>
        protected IACDTimeProvider m_acdTimeProvider;

        protected bool m_interflowAdoptsThisPriority;
        protected byte m_priority;
        protected EventHandler<QueueCallEventArgs> m_callEnteredQueueEvent;
        protected EventHandler<QueueCallEventArgs> m_callExitedQueueEvent;
        protected EventHandler<QueueCallEventArgs> m_abandonedCallUpdatedEvent;

        private readonly TimeSpan m_staleRecordTimeout;

        static QueuePathEventsHandler()
        {
            s_requeueWindow = TimeSpan.FromMinutes(2.0);
            s_forwardCallWindow = TimeSpan.FromMinutes(1.0);
            s_staleCallTimeout = TimeSpan.FromHours(24);
            s_staleMCCRecordTimeout = TimeSpan.Zero;
            s_abandonWindow = TimeSpan.FromMinutes(5.0);

            Int32 reqLimitMins = 2;
            Int32 staleLimitMins = 240;
            Int32 staleMccLimitMins = 0;
            Int32 abndLimitMins = 5;

            try
            {
                // A missing setting converts to 0 and falls back to 240 minutes (4 hours). This
                // replaces the 24-hour starting value. Text that is not a number throws and also
                // leaves 240.
                staleLimitMins = Convert.ToInt32(ConfigurationManager.AppSettings["VisualQueueStaleCallLimitMins"]);
                if (staleLimitMins <= 0)
                {
                    // ensure that the value is valid, and set it
                    // to a sane default if it isn't.
                    staleLimitMins = 240;
                }
            }
            catch (Exception)
            {
                // leave value at default.
            }

            try
            {
                reqLimitMins = Convert.ToInt32(ConfigurationManager.AppSettings["VisualQueueRequeueLimitMins"]);
                if (reqLimitMins <= 0)
                {
                    reqLimitMins = 2;
                }
            }
            catch (Exception)
            {
                // leave value at default.
            }

            try
            {
                // The MCC stale timeout may be zero, which disables the stale audit for such
                // queues. Only negative values are reset.
                staleMccLimitMins = Convert.ToInt32(ConfigurationManager.AppSettings["VisualQueueStaleMCCRecordLimitMins"]);
                if (staleMccLimitMins < 0)
                {
                    staleMccLimitMins = 0;
                }
            }
            catch (Exception)
            {
                // leave value at default.
            }

            try
            {
                abndLimitMins = Convert.ToInt32(ConfigurationManager.AppSettings["VisualQueueAbandonLimitMins"]);
                if (abndLimitMins <= 0)
                {
                    abndLimitMins = 5;
                }
            }
            catch (Exception)
            {
                // leave value at default.
            }

            // Every window is set again from whole minutes, so the starting values above only
            // matter if this line is never reached.
            s_staleCallTimeout = TimeSpan.FromMinutes(staleLimitMins);
            s_requeueWindow = TimeSpan.FromMinutes(reqLimitMins);
            s_staleMCCRecordTimeout = TimeSpan.FromMinutes(staleMccLimitMins);
            s_abandonWindow = TimeSpan.FromMinutes(abndLimitMins);

            LoggerUtil.LogInfo(
                "Visual Queue init",
                @"Stale call threshold:[{0} hrs] Requeue Window:[{1} min]  Abandon Window:[{2} min]",
                s_staleCallTimeout.TotalHours, 
                s_requeueWindow.TotalMinutes, 
                s_abandonWindow.TotalMinutes);
        }

        public byte Priority
        {
            get { return m_priority; }
            set
            {
				// A byte can never be below zero, so in practice only values above 75 are
				// rejected.
				if (value < 0 || value > 75)
				{
					throw new ArgumentOutOfRangeException("value", value, "Only priorities between 1 and 64 are valid (0-75 for Inter-Tel).");
				}

				m_priority = value;
            }
        }

        /// <summary>
        /// Returns the snap-shot provider, which represents an un-touchable state for this queue.
        /// </summary>
        public IVQSnapShotProvider SnapShotProvider
        {
            get { return m_snapShotProvider; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the queue should adopt the priority of a call when it is received.
        /// </summary>
        /// <remarks>
        /// This is used for calls which are rerouted by requeue or time-of-day rules and would otherwise adopt
        /// the priority of their home queue.  For example, a priority 1 call routed to a priority 6 that uses
        /// this scheme should still be shown as a priority 1 call.
        /// </remarks>
        public bool InterflowPriorityEnabled
        {
            get { return m_interflowAdoptsThisPriority; }
            set { m_interflowAdoptsThisPriority = value; }
        }
       
		public void SetDialable(string value)
		{
			m_Dialable = value;
		}

        /// <summary>
        /// A call has entered the queue.
        /// </summary>
        /// <remarks>
        /// This event will be fired any time a call is queued, assigned a new position in the queue, or removed from the
        /// queue for reassignment.
        /// </remarks>
        public event EventHandler<QueueCallEventArgs> CallEnteredQueue
        {
            add { m_callEnteredQueueEvent += value; }
            remove { m_callEnteredQueueEvent -= value; }
        }

        /// <summary>
        /// A call has exited the queue.
        /// <para />
        /// The callers of this event will receive a record indicating why the call has been sent out
        /// of the queue.
        /// </summary>
        public event EventHandler<QueueCallEventArgs> CallExitedQueue
        {
            add { m_callExitedQueueEvent += value; }
            remove { m_callExitedQueueEvent -= value; }
        }

        /// <summary>
        /// Occurs when the queue has removed or dropped a call.
        /// </summary>
        public event EventHandler<QueueCallEventArgs> AbandonedCallUpdated
        {
            add { m_abandonedCallUpdatedEvent += value; }
            remove { m_abandonedCallUpdatedEvent -= value; }
        }

        internal event SnapShotChangedHandler SnapShotChanged;

        private void OnSnapShotChanged(string globalId, BaseRecord record, SnapShotChangeType changeType)
        {
            //Fire the snapshot changed event
            if (this.SnapShotChanged != null)
            {
                this.SnapShotChanged(this, new SnapShotChangedEventArgs(globalId, record, changeType));
            }
        }

        public QueuePathEventsHandler(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr, IACDTimeProvider timeProvider, QueueConvData parentVoiceQueueVisualData)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            m_collectionLock = new ReaderWriterLock();
            m_snapShotProvider = new IVQSnapShotProvider(deviceMgr);

            m_forwardedCallMap = new Dictionary<string, PendingCallRecord>();
            m_deliveredCallMap = new Dictionary<string, PendingCallRecord>();
            m_abandonedCallMap = new Dictionary<string, PendingCallRecord>();

            if (timeProvider != null)
            {
                this.m_acdTimeProvider = timeProvider;
            }
            else
            {
                LoggerUtil.LogWarning("QueuePathEventsHandler", "ACD Time provider was not provided, using system time");
                this.m_acdTimeProvider = new SystemAcdTimeProvider();
            }

            m_interflowAdoptsThisPriority = false;
            m_priority = 1;
            // Only queues whose parent is a StatisticsQueue use the stale-call timeout. All others
            // use the MCC timeout, which defaults to zero. A zero timeout makes AuditStaleRecords
            // return at once, so no stale removal happens for those queues.
            this.m_staleRecordTimeout = parentVoiceQueueVisualData.MyQueue is StatisticsQueue ? s_staleCallTimeout : s_staleMCCRecordTimeout;

            parentVoiceQueueVisualData.LinkedCallChanged += this.OnLinkedCallChanged;
        }

        public override string ToString()
        {
            return m_snapShotProvider.ToString();
        }

         public void HandleGenericEvent(BaseQueueEvent evt)
        {
            if (evt is InQueueEvent)
            {
                InQueueEvent inEvt = (evt as InQueueEvent);
                // Time-of-day reroutes, interflow on a full queue and route-point reroutes count
                // as transfers before the path request is built. A reroute on a full queue is not
                // counted here.
                if (inEvt.Cause == InQueueEventCause.EN_QUEUE_REOUTE_TOD ||
                    inEvt.Cause == InQueueEventCause.EN_QUEUE_INTERFLOW_Q_FULL ||
                    inEvt.Cause == InQueueEventCause.EN_QUEUE_REOUTE_POINT)
                {
                    this.IncrementTransferCount(inEvt.ConversationID);
                }

                BuildPathRequestedEvent(inEvt);
            }
            else if (evt is OutQueueEvent)
            {
                OutQueueEvent outEvent = (evt as OutQueueEvent);
                this.BuildPathOutqueueEvent(outEvent);
            }
        }

        private void BuildPathOutqueueEvent(OutQueueEvent outQueueEvent)
        {
            PathEvent newEvent = null;
            bool isValidCause = true;

            //Convert parameters
            switch (outQueueEvent.Cause)
            {
                case OutQueueEventCause.EN_QUEUE_OUTQ_BUSY:
                case OutQueueEventCause.EN_QUEUE_OUTQ_DISCONNECT:
                case OutQueueEventCause.EN_QUEUE_OUTQ_403:
                case OutQueueEventCause.EN_QUEUE_OUTQ_EXISTS:
                case OutQueueEventCause.EN_QUEUE_OUTQ_ABORT:
                case OutQueueEventCause.EN_QUEUE_OUTQ_STALL:
                case OutQueueEventCause.EN_QUEUE_OUTQ_TOPIQ:
                case OutQueueEventCause.EN_QUEUE_OUTQ_PRIVACY:
                case OutQueueEventCause.EN_QUEUE_OUTQ_UNDEFINED:
                    {
                        newEvent = new PathCallDelivered(outQueueEvent);
                        newEvent.Cause = PathEventCause.EC_PATH_DELIVERED_TO_ANSWERPOINT;

                        // Need to add  Agent information
                        (newEvent as PathCallDelivered).AcdAgentDevice = BuildUnknownDevice();
                        (newEvent as PathCallDelivered).AcdAgentGroupDevice = BuildUnknownDevice();

                        break;
                    }

                case OutQueueEventCause.EN_QUEUE_OUTQ_INTERFLOW:
                    {
                        newEvent = new PathInterflowRerouted();
                        newEvent.Cause = PathEventCause.EC_PATH_REROUTED_TO_INTERFLOW_TO_PATH;

                        //Set the appropriate device
                        (newEvent as PathInterflowRerouted).AcdPathExitDevice = new BaseDevice();
                        (newEvent as PathInterflowRerouted).InterflowDevice = new BaseDevice() { Dn = outQueueEvent.DestinationPoint };
                        break;
                    }
                case OutQueueEventCause.EN_QUEUE_OUTQ_REROUTE:
                case OutQueueEventCause.EN_QUEUE_OUTQ_025:
                    {
                        newEvent = new PathCallRedirected();
                        newEvent.Cause = PathEventCause.EC_PATH_REDIRECTED;
                        (newEvent as PathCallRedirected).AcdPathExitDevice = new BaseDevice();
                        break;
                    }

                // An unknown exit reason is handled as a drop. SHOW_NONE makes HandlePathEvent
                // ignore the event, so nothing is removed.
                case OutQueueEventCause.EN_QUEUE_OUTQ_UNKNOWN:
                    {
                        LoggerUtil.LogWarning("BuildPathOutqueueEvent", " : OutQueueEvent with cause Unknown handled as dropped call.");

                        newEvent = new PathCallAbandoned();
                        newEvent.Cause = PathEventCause.EN_QUEUE_OUTQ_UNKNOWN;
                        newEvent.EventType = EventType.SHOW_NONE;

                        break;
                    }

                case OutQueueEventCause.EN_QUEUE_OUTQ_DEQUEUE:
                    {
                        string stMsg = string.Format(" : Call dequeued due to Router synchronization. MessageId[{0}], QueueId[{1}], EventTime[{2}]",
                            outQueueEvent.ConversationID, outQueueEvent.QueueID, outQueueEvent.Item.EventTime);
                        LoggerUtil.LogWarning("BuildPathOutqueueEvent", stMsg);

                        newEvent = new PathCallDelivered(outQueueEvent);
                        newEvent.Cause = PathEventCause.EC_PATH_DELIVERED_TO_BAD_QUEUE;

                        // Need to add Agent information as unknown
                        (newEvent as PathCallDelivered).AcdAgentDevice = BuildUnknownDevice();
                        (newEvent as PathCallDelivered).AcdAgentGroupDevice = BuildUnknownDevice();

                        break;
                    }
                default:
                    {
                        isValidCause = false;
                        StringBuilder sb = new StringBuilder();

                        sb.AppendFormat(
                            "Unhandled OutQueueEvent with Cause:[{0}]  ConversationID:[{1}]  ConversationGroupID:[{2}]  DestinationPoint:[{3}]  QueueID:[{4}]  DN:[{5}]  EventClass:[{6}]  EventTime:[{7}]  EventType:[{8}]  RawData:[{9}]",
                            outQueueEvent.Cause,
                            outQueueEvent.ConversationID,
                            outQueueEvent.ConversationGroupID,
                            outQueueEvent.DestinationPoint,
                            outQueueEvent.QueueID,
                            outQueueEvent.Item.DN,
                            outQueueEvent.Item.EventClass,
                            outQueueEvent.Item.EventTime,
                            outQueueEvent.Item.EventType,
                            outQueueEvent.Item.RawData);

                        LoggerUtil.LogError("BuildPathOutqueueEvent", sb.ToString());
                        break;
                    }
            }

            if (isValidCause)
            {
                newEvent.CallID = new CallID(outQueueEvent.ConversationID);
                newEvent.EventTime = outQueueEvent.Item.EventTime;
                newEvent.State = EventState.FINISHED;
                // The global ID is built from the conversation ID alone, so event lookups match
                // the records queued by the in-queue path.
                newEvent.GlobalCallId = new MiTAIGlobalCallId(outQueueEvent.ConversationID, string.Empty, string.Empty);

                HandlePathEvent(newEvent);
            }
        }

        private void BuildPathRequestedEvent(InQueueEvent inQueueEvent)
        {
            PathRequestEvent pathRequestEvent = new PathRequestEvent(inQueueEvent);
            pathRequestEvent.CallID = new CallID(inQueueEvent.ConversationID);
            bool isValidCause = true;

            switch (inQueueEvent.Cause)
            {
                case InQueueEventCause.EN_QUEUE_REOUTE_TOD:
                    pathRequestEvent.Cause = PathEventCause.EC_PATH_REQUEST_REROUTED_TO_TOD;
                    break;
                case InQueueEventCause.EN_QUEUE_REOUTE_Q_FULL:
                case InQueueEventCause.EN_QUEUE_REOUTE_POINT:
                case InQueueEventCause.EN_QUEUE_INTERFLOW_Q_FULL:
                    pathRequestEvent.Cause = PathEventCause.EC_PATH_REQUEST_REROUTED_TO_OVERFLOW;
                    break;
                case InQueueEventCause.EN_QUEUE_NEW_CALL:
                case InQueueEventCause.EN_QUEUE_INTERFLOW:
                    pathRequestEvent.Cause = PathEventCause.EC_PATH_REQUEST_NEW;
                    break;
                case InQueueEventCause.EN_QUEUE_REQUEUE_PATH:
                    pathRequestEvent.Cause = PathEventCause.EC_PATH_REQUEST_REISSUE_OVERFLOW;
                    break;
                case InQueueEventCause.EN_QUEUE_SYNC:
                    {
                        //Handle InQueue with cause reason 8
                        //Treat as regular new call
                        pathRequestEvent.Cause = PathEventCause.EC_PATH_REQUEST_NEW;
                        StringBuilder warning = new StringBuilder();
                        warning.AppendFormat("Call queued due to Router sync. MessageID[{0}], QueueID[{1}], EventTime[{2}]", inQueueEvent.ConversationID, inQueueEvent.QueueID, inQueueEvent.Item.EventTime.ToString());
                        LoggerUtil.LogWarning("BuildPathRequestedEvent", warning.ToString());
                        break;
                    }

                default:
                    {
                        isValidCause = false;
                        StringBuilder sb = new StringBuilder();
                        sb.AppendFormat(
                            "Unhandled InQueueEvent with Cause:[{0}]  ConversationID:[{1}]  ConversationGroupID:[{2}]  CustomerName:[{3}]  QueueID:[{4}]  DN:[{5}]  EventClass:[{6}]  EventTime:[{7}]  EventType:[{8}]  RawData:[{9}]",
                            inQueueEvent.Cause,
                            inQueueEvent.ConversationID,
                            inQueueEvent.ConversationGroupID,
                            inQueueEvent.CustomerName,
                            inQueueEvent.QueueID,
                            inQueueEvent.Item.DN,
                            inQueueEvent.Item.EventClass,
                            inQueueEvent.Item.EventTime,
                            inQueueEvent.Item.EventType,
                            inQueueEvent.Item.RawData);
                        LoggerUtil.LogError("BuildPathRequestedEvent", sb.ToString());
                        break;
                    }
            }

            if (isValidCause)
            {
                pathRequestEvent.EventTime = inQueueEvent.Item.EventTime;
                // This cast needs the in-queue item to be an MCCEvent.
                pathRequestEvent.OriginalOfferedTime = (inQueueEvent.Item as MCCEvent).OriginalOfferedTime;
                pathRequestEvent.State = EventState.FINISHED;
                pathRequestEvent.GlobalCallId = new MiTAIGlobalCallId(inQueueEvent.ConversationID, string.Empty, string.Empty);
                // The caller device starts as an unknown device and is then filled from the
                // event's customer fields.
                pathRequestEvent.AcdCallerDevice = BuildUnknownDevice();    //Create as a filler to be updated later
                pathRequestEvent.AcdCallerDevice.Dn = inQueueEvent.CustomerAddress;
                pathRequestEvent.AcdCallerDevice.Name = inQueueEvent.CustomerName;
                pathRequestEvent.AcdCallerDevice.CallReferenceID = new CallReferenceID(inQueueEvent.ConversationID);
                pathRequestEvent.EmailDevice = new EmailDevice(inQueueEvent.QueueAddress, inQueueEvent.QueueName, inQueueEvent.CustomerAddress, inQueueEvent.CustomerName, inQueueEvent.Subject);
                this.HandlePathEvent(pathRequestEvent);
            }
        }

        /// <summary>
        /// Handles path events for each queue that is affected using suppliec reFract devices.
        /// <para />
        /// This method assumes no specific ordering of events coming off of the Reflex card, and
        /// is therefore responsible for keeping track of such things as pending MCC events for
        /// queues that the EstQ card returns before their MCC counterparts.
        /// </summary>
        /// <param name="ControlEvent">The event to handle.</param>
        public void HandlePathEvent(BaseEvent ControlEvent)
        {
            // In on-demand summarize mode the live queue view is not kept up to date.
            if (Global.IsOnDemandSummarizeMode) return;

            try
            {
                switch (ControlEvent.EventType)
                {
                    case EventType.HOLD_PATH_CALL_REQUESTED:
                        this.HandleCallRequested(ControlEvent);
                        break;

                    case EventType.HOLD_PATH_CALL_REQUEUED:
                        this.HandleCallRequeued(ControlEvent as PathEvent);
                        break;

                    case EventType.RINGING_PATH_CALL_QUEUED:
                    case EventType.RINGING_PATH_CALL_QUEUED_FAILED:
                        this.HandleCallQueued(ControlEvent as PathEvent);
                        break;

                    case EventType.HOLD_CALL_RECEIVED:
                        this.HandleCallReceived(ControlEvent as CallReceivedEvent);
                        break;

                    case EventType.HOLD_PATH_CALL_REROUTED:
                        this.HandleCallRerouted(ControlEvent as PathEvent);
                        break;
                        

                    case EventType.HOLD_PATH_INTERFLOW_REROUTED:
                    case EventType.HOLD_PATH_REQUEUE_REQUEST_REROUTED:
                    case EventType.HOLD_PATH_CALL_REDIRECTED:
                        this.HandleCallRoutedOut(ControlEvent as PathEvent);
                        break;

                    case EventType.HOLD_PATH_CALL_DELIVERED:
                    case EventType.HOLD_PATH_CALL_DELIVERED_WITH_STATUS:
                        this.HandleCallDelivered(ControlEvent);
                        break;

                    case EventType.HOLD_PATH_INTERFLOW_DISCONNECTED:
                    case EventType.HOLD_PATH_CALL_ABANDONED:
                    case EventType.ABANDONED_REQUEUE:
                        this.HandleCallDropped(ControlEvent as PathEvent);
                        break;
                    case EventType.ABANDONED_PATH_REQUEST:
                        {
                            PathRequestDisconnectedEvent pathDisconnectEvent = ControlEvent as PathRequestDisconnectedEvent;
                            // A disconnect that carries a forwarding number was already handled by
                            // the earlier reroute event, so it is dropped here.
                            if (!string.IsNullOrEmpty(pathDisconnectEvent.AcdForwardingDevice.Dn))
                            {
                                // Ignore - case of no answe or busy. Has been handled by HOLD_PATH_CALL_REROUTED event before.
                                // Raciung will also recieve EN_QUEUE_OUTQ_REROUTE with abandoned cause.
                                return;
                            }
                            this.HandleCallDropped(ControlEvent as PathEvent);
                            break;
                        }

                    case EventType.HOLD_PATH_CALL_QUEUED:
                    case EventType.HOLD_PATH_CALL_QUEUE_OVERFLOWED:
                    case EventType.HOLD_PATH_CALL_QUEUED_FAILED:
                        // Ignored events.

                        break;

                    case EventType.SHOW_NONE:
                        // Ignored event
                        break;

                    // We do not handle these events in our analysis.
                    //
                    // Inter-Tel API events.
                    case EventType.ABANDONED_PATH_RECALL:
                    case EventType.TRANSFER_AGENT_REROUTE:
                    case EventType.ACD_GROUP_QUERY_REPLY:
                    case EventType.ACD_AGENT_STATE_QUERY_CFM:
                    case EventType.ACD_AGENT_DESKTOP_QUERY_CFM:
                    case EventType.ACD_SERVICE_LEVEL_THRESHOLD:
                    case EventType.ACD_FAC_CONTROL:
                    case EventType.ACD_FAC_STATUS_QUERY_CFM:
                    case EventType.CSQ_AGENT_INFO_VERSION:
                    case EventType.CSQ_AGENT_STATE:
                    case EventType.ASQ_AGENT_SESSION_INFO:
                    case EventType.ASQ_AGENT_SESSION_INFO_FAILED:
                    case EventType.CDQ_CALLER_INFO:
                    case EventType.CDQ_CALLER_INFO_FAILED:
                    case EventType.CDQ_ACDG_CALLER_STAT:
                    case EventType.CDQ_CALLER_INFO_FAILED_NOT_IN_QUEUE:
                    case EventType.CDQ_TRANSPORT_CALLER_INFO:
                    case EventType.AGENTS_INITIALIZED:
                    case EventType.DEVICE_STATE_INFO:
                    case EventType.LANMGR_EVENT_QUEUE_SET:
                        break;

                    default:
                        {
                            break;
                        }
                }
            }
            catch (System.Exception ex)
            {
                LoggerUtil.LogError("QueuePathEventsHandler - HandlePathEvent", ex.ToString());
            }
        }

        /// <summary>
        /// Gets the number of calls that are currently queued, or in any path to this queue.
        /// <para />
        /// This property is safe to call in a multithreaded environment.
        /// </summary>
        public int QueuedCallCount
        {
            get
            {
                this.m_collectionLock.AcquireReaderLock(mLockTimeout);

                try
                {
                    return this.m_snapShotProvider.QueuedCallCount;
                }
                finally
                {
                    // Always release the lock, but only if we have it.
                    if (this.m_collectionLock.IsReaderLockHeld)
                    {
                        this.m_collectionLock.ReleaseReaderLock();
                    }
                }
            }
        }

        /// <summary>
        /// Returns all calls that are currently queued in this queue.
        /// </summary>
        public IList<BaseRecord> GetAllCalls()
        {
            this.m_collectionLock.AcquireReaderLock(mLockTimeout);

            try
            {
                return this.m_snapShotProvider.GetAllCalls();
            }
            finally
            {
                // Always release the lock, but only if we have it.
                if (this.m_collectionLock.IsReaderLockHeld)
                {
                    this.m_collectionLock.ReleaseReaderLock();
                }
            }
        }

        /// <summary>
        /// Returns the current call data of the requested call.
        /// <para />
        /// Note: If the requested call is not in this queue, null is returned.
        /// </summary>
        /// <param name="id">The call to return</param>
        public BaseRecord GetCall(string id)
        {
            ConvMetadata meta = m_snapShotProvider.GetCall(id);
            BaseRecord record = null;

            if(meta != null)
            {
                record = meta.CurrentCallData;
            }

            return record;
        }

        /// <summary>
        /// Returns a value indicating whether this queue contains the specified call record.
        /// </summary>
        public bool Contains(string globalCallID)
        {
            return this.m_snapShotProvider.ContainsCall(globalCallID);
        }

        public void RemoveCall(string globalID)
        {
            try
            {
                LoggerUtil.LogComment("QueuePathEventsHandler - RemoveCall", "Removing call due to user action - MiTAIGlobalID:[{0}]", globalID);

                BaseRecord removedRecord = RemoveCallInternal(globalID);
                if (removedRecord != null)
                {
                    removedRecord.State = CallState.FINISHED;
                    RaiseCallExitedQueueEvent(removedRecord);
                }
                else
                {
                    removedRecord = new CallRecord(new CallID(0));
                    removedRecord.MiTAIGlobalId = globalID;
                    removedRecord.State = CallState.FINISHED;
                    removedRecord.Queue = StatisticManager.GetQueueAnyMediaServer("0", Dialable).PKey;

                    removedRecord.CallerInfo = new BaseDevice();
                    removedRecord.CallerInfo.CallReferenceID = new CallReferenceID(0);
                    removedRecord.CallerInfo.Dn = "";
                    removedRecord.CallerInfo.Name = "";

                    removedRecord.Priority = m_priority;
                    removedRecord.TimeOfferedToSystem = new DateTime();
                    removedRecord.TimeOfferedToQueue = new DateTime();
                    removedRecord.TransferCount = 0;

                    removedRecord.Details = "";

                    RaiseCallExitedQueueEvent(removedRecord);
                }
            }
            catch(System.Exception ex)
            {
                LoggerUtil.LogError("QueuePathEventsHandler - RemoveCall", ex.ToString());
            }
        }

        /// <summary>
        /// Audits internal collections for calls which have reached their expiration time 
        /// (requeue time, forward-wait time, etc) and should be cancelled.
        /// <para />
        /// These are calls which have already been sent out of the Inter-Tel path.
        /// </summary>
        public override void AuditDevice()
        {
            // Pending maps are aged out first, then stale snapshot entries are removed.
            this.AuditDeliveredCalls();
            this.AuditAbandonedCalls();
            this.AuditHangingCalls();
            this.AuditStaleRecords();
        }

        public override void ACDDateChanged()
        {
            this.AuditStaleRecords();
        }

        public string ReportCollections()
        {
            return string.Format(
                @"Path:[{0}] PendingFwd:[{1}] Queued:[{2}]",
                Dialable,
                m_forwardedCallMap.Count,
                m_snapShotProvider.QueuedCallCount);
        }

        #region Path Event Handlers
        /// <summary>
        /// Match up the incoming call record with a pending forwarded list, thereby updating the time stamp
        /// so it is counted again at this, the new owner path.
        /// </summary>
        /// <param name="incomingCall">New call to match against path.</param>
        internal void HandleCallRoutedIn(BaseRecord incomingCall)
        {
            this.m_collectionLock.AcquireWriterLock(mLockTimeout);

            try
            {
                // If we have it in our forward map, it was already counted at the first path.
                PendingCallRecord pendingForwardedCall;
                // A call already in the forward map was counted when it first arrived. It is moved
                // here instead of being counted again.
                if (this.m_forwardedCallMap.TryGetValue(incomingCall.MiTAIGlobalId, out pendingForwardedCall))
                {
                    BaseRecord queuedCallData = pendingForwardedCall.PendingCall;

                    // If it still has elements from the first forwarding source, merge them now
                    //  and wait for another call to come in with info on the final forward location.
                    if (pendingForwardedCall.PendingCall.ForwardDestination != null)
                    {
                        // The pending call names a forward destination other than this path. The
                        // call is passed on to that destination without adding a transfer
                        // (increment false), because the hop through this path was only an
                        // intermediate step.
                        if (pendingForwardedCall.PendingCall.ForwardDestination.Dn != Dialable)
                        {
                            this.m_forwardedCallMap.Remove(incomingCall.MiTAIGlobalId);

                            // The call keeps its incoming priority only when it arrives as PATH
                            // and this queue does not impose its own priority on interflowed
                            // calls. In every other case this queue's priority replaces it.
                            if (incomingCall.State == CallState.PATH && !m_interflowAdoptsThisPriority)
                            {
                                queuedCallData.Priority = incomingCall.Priority;
                            }
                            else
                            {
                                queuedCallData.Priority = this.Priority;
                            }
                            this.NotifyDestinationPath(queuedCallData.ForwardDestination, incomingCall, false);
                            return;
                        }
                        else
                        {
                            // merge and supercede
                            queuedCallData.Merge(incomingCall);
                        }
                    }
                    else
                    {
                        int newPosition = 0;

                        // Set the priority and update in the queue if it has been updated along it's path to us.
                        if (incomingCall.State == CallState.PATH && !m_interflowAdoptsThisPriority)
                        {
                            queuedCallData.Priority = incomingCall.Priority;
                            if (this.m_snapShotProvider.ContainsCall(queuedCallData.MiTAIGlobalId))
                            {
                                // The snapshot may hold the call under a linked global ID. The
                                // stored ID is used so that the remove and the enqueue below act
                                // on the same entry.
                                string newGlobalID = m_snapShotProvider.GetGlobalDInQueuedCalls(queuedCallData.MiTAIGlobalId);
                                queuedCallData.MiTAIGlobalId = newGlobalID;
                                this.m_snapShotProvider.RemoveCall(newGlobalID);

                                this.OnSnapShotChanged(newGlobalID, queuedCallData, SnapShotChangeType.ItemRemoved);

                                // The call is taken out and enqueued again so that its position is
                                // worked out afresh with this queue's priority.
                                newPosition = this.m_snapShotProvider.Enqueue(newGlobalID, this.m_priority);

                                this.OnSnapShotChanged(newGlobalID, queuedCallData, SnapShotChangeType.ItemEnqueued);

                            }
                        }
                        else
                        {
                            newPosition = this.m_snapShotProvider.GetCallPosition(queuedCallData.MiTAIGlobalId);
                        }

                        this.m_forwardedCallMap.Remove(incomingCall.MiTAIGlobalId);
                        // A negative position means the call is not in the snapshot. The call is
                        // then only taken out of the forward map, and no exit or enter event is
                        // raised.
                        if (newPosition >= 0)
                        {
                            this.RepositionCall(queuedCallData, newPosition);
                            return;
                        }
                    }
                }
                else
                {
                    // We still haven't been told much about this call...
                    if (this.m_snapShotProvider.ContainsCall(incomingCall.MiTAIGlobalId))
                    {
                        var globalID = this.m_snapShotProvider.GetGlobalDInQueuedCalls(incomingCall.MiTAIGlobalId);
                        var queuedCallData = this.m_snapShotProvider.GetCall(globalID).CurrentCallData;
                        queuedCallData.MiTAIGlobalId = globalID;
                        this.RepositionCall(queuedCallData, 0);
                        return;
                    }

                    // The call has not been seen here yet. It is parked as pending forwarded until
                    // an event places it in the queue.
                    pendingForwardedCall = new PendingCallRecord(incomingCall);
                    this.AddPendingForwardedCall(pendingForwardedCall);
                }
            }
            finally
            {
                // Always release the lock if we have it.
                if (this.m_collectionLock.IsWriterLockHeld)
                {
                    this.m_collectionLock.ReleaseLock();
                }
            }
        }

        private void RepositionCall(BaseRecord callRecord, int position)
        {
            // Listeners learn of a position change as an exit (DEQUEUED) followed by an entry
            // (QUEUED) at the new position. Changing the order would leave the call shown twice.
            callRecord.State = CallState.DEQUEUED;
            this.RaiseCallExitedQueueEvent(callRecord);
            callRecord.State = CallState.Queued;
            this.RaiseCallEnteredQueueEvent(callRecord, position);
        }

        /// <summary>
        /// Handle a CallRequested event occurring in this queue.
        /// </summary>
        private void HandleCallRequested(BaseEvent baseEvent)
        {
            String queueCallGlobalID;

            // Only place this call if it has not been placed by the voice side already.
            if (baseEvent.EventClass == jaltaRen.CallControl.Events.EventClass.EC_QUEUE)
            {
                // **Take advantage of MCC scheme**
                // MCC-side record was inserted by Avaya.  Look it up in the link manager,
                // place in our queue and be done with it.
                MCCRecord mccRecord = this.BuildMccRecordFromBaseEvent(baseEvent);

                this.m_collectionLock.AcquireWriterLock(mLockTimeout);

                int position;

                try
                {
                    LoggerUtil.LogComment("QueuePathEventsHandler - HandleCallRequested", string.Format("Adding call to ACD Queue - Path:[{0}] GlobalId:[{1}]", Dialable, mccRecord.MiTAIGlobalId));

                    // The snapshot may already hold the call under another global ID that is
                    // linked to it. That existing ID is reused so the call is never queued twice.
                    queueCallGlobalID = this.m_snapShotProvider.GetGlobalDInQueuedCalls(mccRecord.MiTAIGlobalId) ?? mccRecord.MiTAIGlobalId;
                    if (!this.m_snapShotProvider.ContainsCall(queueCallGlobalID))
                    {
                        var meta = DeviceManager.CallTracking.GetCall(mccRecord.MiTAIGlobalId);
                        meta.CurrentCallData = mccRecord;
                        mccRecord.TransferCount = meta.TransferCount;

                        position = this.m_snapShotProvider.Enqueue(queueCallGlobalID, this.m_priority);
                            
                        this.OnSnapShotChanged(queueCallGlobalID, mccRecord, SnapShotChangeType.ItemEnqueued);
                    }
                    else
                    {
                        // The call is already queued. The new MCC record takes over the existing
                        // ID and merges the old data. The old entry is then announced as exited
                        // before the new one is enqueued, so listeners see a replacement and not a
                        // duplicate.
                        mccRecord.MiTAIGlobalId = queueCallGlobalID;
                        var existingRecord = this.m_snapShotProvider.GetCall(queueCallGlobalID).CurrentCallData;
                        this.m_snapShotProvider.RemoveCall(queueCallGlobalID);

                        this.OnSnapShotChanged(queueCallGlobalID, null, SnapShotChangeType.ItemRemoved);

                        mccRecord.Merge(existingRecord);
                        mccRecord.State = CallState.DEQUEUED;
                        this.RaiseCallExitedQueueEvent(existingRecord);

                        var meta = DeviceManager.CallTracking.GetCall(mccRecord.MiTAIGlobalId);
                        meta.CurrentCallData = mccRecord;
                        mccRecord.TransferCount = meta.TransferCount;

                        position = this.m_snapShotProvider.Enqueue(queueCallGlobalID, this.m_priority);

                        this.OnSnapShotChanged(queueCallGlobalID, mccRecord, SnapShotChangeType.ItemEnqueued);
                        mccRecord.State = CallState.ENQUEUED;
                    }
                }
                finally
                {
                    // Always release the lock if we have it.
                    if (this.m_collectionLock.IsWriterLockHeld)
                    {
                        this.m_collectionLock.ReleaseLock();
                    }
                }

                // The entered event is raised after the writer lock has been released, so
                // listeners run without holding it.
                this.RaiseCallEnteredQueueEvent(mccRecord, position);
            }

            // Handle path event w/Unknown device. 
            else
            {
                // **Pathed Voice Mail Scheme**
                // Since this is a pathed voice-side record, we don't know much.
                // Build a record and put it in our forwarding list and wait for a CallReceived.
                CallRecord record = UpdateCall(baseEvent as PathEvent);

                // MiTaiGlobalCallID may have found a forwarding map... we're now changed...
                var pendingRecord = new PendingCallRecord(record);

                this.m_collectionLock.AcquireWriterLock(mLockTimeout);

                int position;

                try
                {
                    PendingCallRecord forwardRecord;
                    // A pending forward for this call means it was counted elsewhere first. Its
                    // priority is carried over, and the forwarded copy is announced as exited
                    // before the call is queued here.
                    if (this.m_forwardedCallMap.TryGetValue(record.MiTAIGlobalId, out forwardRecord))
                    {
                        this.m_forwardedCallMap.Remove(record.MiTAIGlobalId);
                        record.Merge(forwardRecord.PendingCall);
                        record.Priority = forwardRecord.PendingCall.Priority;
                        record.State = CallState.DEQUEUED;
                        this.RaiseCallExitedQueueEvent(record);
                        record.State = CallState.ENQUEUED;
                    }
                    else if (record.ForwardInfo != null && DeviceManager.GetQueue(this.MediaServer.ID, pendingRecord.PendingCall.ForwardInfo.Dn) != null)
                    {
                        this.AddPendingForwardedCall(pendingRecord);
                    }

                    LoggerUtil.LogComment("QueuePathEventsHandler - HandleCallRequested", string.Format("Adding call to ACD Queue - Path:[{0}] GlobalId:[{1}]", Dialable, record.MiTAIGlobalId));

                    queueCallGlobalID = this.m_snapShotProvider.GetGlobalDInQueuedCalls(record.MiTAIGlobalId) ?? record.MiTAIGlobalId;
                    if (!this.m_snapShotProvider.ContainsCall(queueCallGlobalID))
                    {
                        position = this.m_snapShotProvider.Enqueue(queueCallGlobalID, this.m_priority);

                        this.OnSnapShotChanged(queueCallGlobalID, record, SnapShotChangeType.ItemEnqueued);
                        // A call that reaches a queue is no longer abandoned, so any abandoned
                        // entries for it or for its linked IDs are cleared.
                        this.RemoveLinkedCallsFromAbandonedCallsList(queueCallGlobalID);
                    }
                    else
                    {
                        record.MiTAIGlobalId = queueCallGlobalID;
                        var existingRecord = this.m_snapShotProvider.GetCall(queueCallGlobalID).CurrentCallData;
                        this.m_snapShotProvider.RemoveCall(queueCallGlobalID);

                        this.OnSnapShotChanged(queueCallGlobalID, null, SnapShotChangeType.ItemRemoved);

                        record.Merge(existingRecord);
                        record.State = CallState.DEQUEUED;
                        this.RaiseCallExitedQueueEvent(existingRecord);

                        position = this.m_snapShotProvider.Enqueue(queueCallGlobalID, this.m_priority);

                        this.OnSnapShotChanged(queueCallGlobalID, record, SnapShotChangeType.ItemEnqueued);
                        record.State = CallState.ENQUEUED;
                    }
                }
                finally
                {
                    // Always release the lock if we have it.
                    if (this.m_collectionLock.IsWriterLockHeld)
                    {
                        this.m_collectionLock.ReleaseLock();
                    }
                }

                this.RaiseCallEnteredQueueEvent(record, position);
            }
        }

        private MCCRecord BuildMccRecordFromBaseEvent(BaseEvent baseEvent)
        {
            MCCRecord mccRecord;

            switch (baseEvent.EventType)
            {
                case EventType.HOLD_PATH_CALL_REQUESTED:
                    {
                        // Munge the record - one could argue that it should handle it's own internal data...
                        var pRequested = (PathRequestEvent)baseEvent;

                        var mcc = new MCCRecord(pRequested.CallID);

                        mcc.Queue = this.PKey;
                        mcc.CallerInfo = pRequested.AcdCallerDevice;

                        mccRecord = mcc;

                        string details = string.Empty;
                        string uniqueCallId = string.Empty;

                        StatisticMgr statMgr = this.DeviceManager;
                        if (statMgr != null && statMgr.CallTracking != null)
                        {
                            statMgr.CallTracking.AddClientEmailDetails(pRequested.CallID.ID, pRequested.EmailDevice.ToAddress, pRequested.EmailDevice.ToName, pRequested.EmailDevice.FromAddress, pRequested.EmailDevice.FromName, pRequested.EmailDevice.Subject);
                        }

                        if (this.GetCallDetails(pRequested.CallID.ID, out details, out uniqueCallId))
                        {
                            mccRecord.Details = details;
                        }

                        // It is possible to not know the global call ID if Avaya's call record was
                        // dropped due to their main processor running out of slots.  Also, when you have
                        // multiple calls going in and out of the queue...
                        if (pRequested.GlobalCallId != null)
                        {
                            mccRecord.MiTAIGlobalId = pRequested.GlobalCallId.GetFirstCallID();
                        }

                        mccRecord.Priority = this.m_priority;
                        mccRecord.State = CallState.ENQUEUED;

                        this.AssignCallRecordTime(baseEvent, mccRecord);
                    }
                    break;

                case EventType.HOLD_PATH_CALL_DELIVERED:
                    {
                        var pDelivered = (PathCallDelivered)baseEvent;

                        var mcc = new MCCRecord(pDelivered.CallID);
                        mcc.CallerInfo = BuildUnknownDevice();

                        mccRecord = mcc;

                        string details = string.Empty;
                        string uniqueCallId = string.Empty;

                        // This reads the ID before the null check below, so a delivered event
                        // needs a global call ID.
                        if (this.GetCallDetails(pDelivered.GlobalCallId.GetFirstCallID(), out details, out uniqueCallId))
                        {
                            mccRecord.Details = details;
                        }

                        if (pDelivered.GlobalCallId != null)
                        {
                            mccRecord.MiTAIGlobalId = pDelivered.GlobalCallId.GetFirstCallID();
                        }
                        mccRecord.State = CallState.FINISHED;   
                    }
                    break;

                default:
                    // Only request and delivered events can be turned into MCC records.
                    throw new NotImplementedException(string.Format("BuildMccRecordFromBaseEvent does not contain a case for {0}", baseEvent.EventType));
            }

            return mccRecord;
        }

        /// <summary>
        /// Handle a CallQueued event occurring in this queue.
        /// </summary>
        private void HandleCallQueued(PathEvent pathEvent)
        {
            this.m_collectionLock.AcquireWriterLock(mLockTimeout);

            try
            {
                BaseRecord record;

                // A call that is already queued only changes its state to RINGING. Its position
                // stays the same and no event is raised.
                if (this.m_snapShotProvider.ContainsCall(pathEvent.GlobalCallId.GetFirstCallID()))
                {
                    record = this.m_snapShotProvider.GetCall(this.m_snapShotProvider.GetGlobalDInQueuedCalls(pathEvent.GlobalCallId.GetFirstCallID())).CurrentCallData;
                    record.State = CallState.Ringing;
                    return;
                }

                record = this.UpdateCall(pathEvent);
                string queueCallID = this.m_snapShotProvider.GetGlobalDInQueuedCalls(record.MiTAIGlobalId) ?? record.MiTAIGlobalId;
                int position = this.m_snapShotProvider.Enqueue(queueCallID, this.m_priority);

                this.OnSnapShotChanged(queueCallID, record, SnapShotChangeType.ItemEnqueued);

                // The lock is released before the entered event is raised, so handlers never run
                // under the writer lock. The check in finally then skips a second release.
                this.m_collectionLock.ReleaseLock();

                this.RaiseCallEnteredQueueEvent(record, position);
            }
            finally
            {
                // Always release the lock.
                if (this.m_collectionLock.IsWriterLockHeld)
                {
                    this.m_collectionLock.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Handle a CallRequeued event occurring in this queue, notable for the race-condition effect built in.
        /// Sometimes we won't receive notice that a call has been dropped before being requeued.
        /// If it's in the map we already have it at a new location.
        /// </summary>
        private void HandleCallRequeued(PathEvent pathEvent)
        {
            this.m_collectionLock.AcquireWriterLock(mLockTimeout);

            try
            {
                PathRequeueRequestEvent pathRequeueEvent = pathEvent as PathRequeueRequestEvent;

                var record = this.UpdateCall(pathEvent);
                PendingCallRecord pendingRecord;
                // A call delivered within the requeue window and now requeued keeps its earlier
                // priority and its time offered to the system. Its wait time therefore runs on from
                // the first offer.
                if (this.m_deliveredCallMap.TryGetValue(pathRequeueEvent.GlobalCallId.GetFirstCallID(), out pendingRecord))
                {
                    this.m_deliveredCallMap.Remove(record.MiTAIGlobalId);
                    record.Priority = pendingRecord.PendingCall.Priority;
                    record.TimeOfferedToSystem = pendingRecord.PendingCall.TimeOfferedToSystem;
                }

                LoggerUtil.LogComment("QueuePathEventsHandler - HandleCallRequeued", string.Format("Requeuing call to ACD Queue - Path:[{0}] MiTAIGlobalId:[{1}]", Dialable, record.MiTAIGlobalId));

                string queueCallID = this.m_snapShotProvider.GetGlobalDInQueuedCalls(record.MiTAIGlobalId) ?? record.MiTAIGlobalId;
                // Requeue, and not Enqueue, is used here, so the snapshot provider decides the
                // position of a returning call.
                int position = this.m_snapShotProvider.Requeue(queueCallID, this.m_priority);

                this.OnSnapShotChanged(queueCallID, record, SnapShotChangeType.ItemRequeued);

                // The lock is released before the entered event is raised, so listeners run
                // outside the writer lock.
                this.m_collectionLock.ReleaseLock();

                this.RaiseCallEnteredQueueEvent(record, position);
            }
            finally
            {
                // Always release the lock, but only if we have it.
                if (this.m_collectionLock.IsWriterLockHeld)
                {
                    this.m_collectionLock.ReleaseLock();
                }
            }
        }   

        public void UpdateCallerInformation(BaseRecord call)
        {
            if (!this.m_snapShotProvider.ContainsCall(call.MiTAIGlobalId))
            {
                return;
            }

            int position = this.m_snapShotProvider.GetCallPosition(call.MiTAIGlobalId);

            // The stored record is announced again at its current position so listeners pick up
            // the new caller details.
            call = this.m_snapShotProvider.GetCall(call.MiTAIGlobalId).CurrentCallData;
            call.State = CallState.Queued;
            this.RaiseCallExitedQueueEvent(call);
            call.State = CallState.Queued;
            this.RaiseCallEnteredQueueEvent(call, position);
        }

        private void HandleCallReceived(CallReceivedEvent callReceivedEvent)
        {
            this.m_collectionLock.AcquireWriterLock(mLockTimeout);

            try
            {
                if (this.m_snapShotProvider.ContainsCall(callReceivedEvent.GlobalCallId.GetFirstCallID()))
                {
                    var record = (CallRecord)this.m_snapShotProvider.GetCall(callReceivedEvent.GlobalCallId.GetFirstCallID()).CurrentCallData;

                    if (callReceivedEvent.CallingDevice != null)
                    {
                        var receivedRecord = this.UpdateCall(callReceivedEvent);
                        // The earliest known offered times are kept. A time of MinValue on the
                        // queued record means it is unknown and is ignored.
                        if (record.TimeOfferedToSystem != DateTime.MinValue && record.TimeOfferedToSystem < receivedRecord.TimeOfferedToSystem)
                        {
                            receivedRecord.TimeOfferedToSystem = record.TimeOfferedToSystem;
                        }
                        if (record.TimeOfferedToQueue != DateTime.MinValue && record.TimeOfferedToQueue < receivedRecord.TimeOfferedToQueue)
                        {
                            receivedRecord.TimeOfferedToQueue = record.TimeOfferedToQueue;
                        }

                        // Zero on the queued record means it has no priority of its own, and this
                        // queue's priority is used instead.
                        if (record.Priority != 0) 
                            receivedRecord.Priority = record.Priority;
                        else
                            receivedRecord.Priority = m_priority;

                        //Check for the situation where the received callRecord has multiple Global Call ID's
                        //This would happen when the Avaya and Snapshot provider have different Global Call ID's
                        //In that case we remove the extra callRecord that is causing the duplicate
                        List<string> ids = m_snapShotProvider.GetAllCallIDs();
                        
                        // Both the Avaya-assigned ID and the router-assigned primary ID are in the
                        // snapshot, so one call is listed twice. The entry under the primary ID is
                        // removed and announced as finished. The record then goes back to the
                        // Avaya ID.
                        if(ids.Contains(callReceivedEvent.GlobalCallId.GlobalCallId) && ids.Contains(callReceivedEvent.GlobalCallId.PrimaryGlobalCallId))
                        {
                            string warning = string.Format(" : Found two records for one call - GlobalCallIds:[{0}, {1}], attempting to remove the extra record", callReceivedEvent.GlobalCallId.GlobalCallId, callReceivedEvent.GlobalCallId.PrimaryGlobalCallId);
                            LoggerUtil.LogWarning("QueuePathEventsHandler - HandleCallReceived", warning);

                            //Set the record to remove to the globalCallId set by the Router and remove it
                            record.MiTAIGlobalId = callReceivedEvent.GlobalCallId.PrimaryGlobalCallId;
                            record.State = CallState.FINISHED;
                            RemoveCallInternal(record.MiTAIGlobalId);
                            RaiseCallExitedQueueEvent(record);

                            //Reset the record to the Global Call ID set by Avaya and update it
                            record.MiTAIGlobalId = callReceivedEvent.GlobalCallId.GlobalCallId;
                            receivedRecord.State = CallState.Ringing;
                        }

                        // The received record takes on whichever linked ID the snapshot actually
                        // holds the call under.
                        receivedRecord.MiTAIGlobalId = this.m_snapShotProvider.GetGlobalDInQueuedCalls(record.MiTAIGlobalId);

                        this.OnSnapShotChanged(receivedRecord.MiTAIGlobalId, receivedRecord, SnapShotChangeType.PriorityChanged);
                        var position = this.m_snapShotProvider.GetCallPosition(receivedRecord.MiTAIGlobalId);

                        this.RaiseCallExitedQueueEvent(receivedRecord);
                        record.State = CallState.Queued;
                        this.RaiseCallEnteredQueueEvent(receivedRecord, position);
                        this.RemoveLinkedCallsFromAbandonedCallsList(record.MiTAIGlobalId);
                    }
                }
            }
            finally
            {
                // Always release the lock, but only if we have it.
                if (this.m_collectionLock.IsWriterLockHeld)
                {
                    this.m_collectionLock.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Handle a CallRoutedOut event, occurring when a call has been forwarded out of the
        /// Inter-Tel system.
        /// <para />
        /// We will keep track of which queue the call has been forwarded ot and count it there
        /// when our counterpart receives notice that the call has arrived.
        /// </summary>
        private void HandleCallRoutedOut(PathEvent pathEvent)
        {
            var callMetadata =  this.m_snapShotProvider.GetCall(pathEvent.GlobalCallId.GetFirstCallID());
            BaseRecord record = null;
            if(callMetadata != null)
                record = callMetadata.CurrentCallData;

            if (record != null)
            {
                // Only an interflow reroute marks the call as PATH. Every other route-out finishes
                // it. Either way, the state is set to FINISHED just before the exit event.
                if (pathEvent.EventType == EventType.HOLD_PATH_INTERFLOW_REROUTED)
                {
                    record.State = CallState.PATH;
                }
                else
                {
                    record.State = CallState.FINISHED;
                }
            }
            else
            {
                record = this.UpdateCall(pathEvent);
            }

            // The removal uses the linked snapshot ID when one exists, so the entry actually
            // stored is the one that goes.
            string globalID = this.m_snapShotProvider.GetGlobalDInQueuedCalls(pathEvent.GlobalCallId.GetFirstCallID()) ?? pathEvent.GlobalCallId.GetFirstCallID();
            this.RemoveCallInternal(globalID);
            record.MiTAIGlobalId = globalID;
            record.State = CallState.FINISHED;
            RaiseCallExitedQueueEvent(record);

            // This uses the overload that increments the transfer count, so each queue-to-queue
            // route-out adds one transfer.
            this.NotifyDestinationPath(GetRoutingDestination(pathEvent), record);
        }

        /// <summary>
        /// Handle a CallRerouted event, occurring when a call has been forwarded out of the path,
        /// but still in the Inter-Tel system.
        /// </summary>
        private void HandleCallRerouted(PathEvent pathEvent)
        {
            var record = this.UpdateCall(pathEvent);
            var pendingRecord = new PendingCallRecord(record);
            var statisticMgr = this.DeviceManager;

            var callMetadata =  this.m_snapShotProvider.GetCall(record.MiTAIGlobalId);
            CallRecord existingRecord = null;
            if(callMetadata != null)
                existingRecord = (CallRecord)callMetadata.CurrentCallData;

            if (existingRecord != null) 
            {
                // The call is removed only from the snapshot here. No destination is notified,
                // because the call was already queued and the reroute is reported through other
                // events.
                string globalCallID = this.m_snapShotProvider.GetGlobalDInQueuedCalls(existingRecord.MiTAIGlobalId) ?? pathEvent.GlobalCallId.GetFirstCallID();

                existingRecord.MiTAIGlobalId = globalCallID;
                m_snapShotProvider.RemoveCall(globalCallID);

                this.OnSnapShotChanged(globalCallID, null, SnapShotChangeType.ItemRemoved);

                this.RaiseCallExitedQueueEvent(existingRecord);
            }
            // IFF - the reroute request is placed before the call is dropped from the path.
            else if (record.ForwardInfo != null && record.ForwardDestination != null)
            {
                if (statisticMgr.GetQueue(MediaServer.ID, pendingRecord.PendingCall.ForwardInfo.Dn) != null)
                {
                    this.AddPendingForwardedCall(pendingRecord);
                }

                if (statisticMgr.GetQueue(MediaServer.ID, pendingRecord.PendingCall.ForwardDestination.Dn) != null)
                {
                    record.TimeOfferedToQueue = pathEvent.EventTime;
                    this.NotifyDestinationPath(record.ForwardDestination, record);
                }
            }
            else
            {
                // A rerouted call that is neither queued nor carries forward information cannot be
                // placed. HandlePathEvent catches the exception and logs it.
                throw new InvalidOperationException("Rerouted call does not have forwarding information present");
            }
        }

        /// <summary>
        /// Handle a CallDelivered event, occurring when already in a queue (Overflow, requeue, etc.) and delivered
        /// to the call's first true destination, unless there is another na event for requeuing.
        /// </summary>
        private void HandleCallDelivered(BaseEvent baseEvent)
        {
            PathEvent pathEvent = baseEvent as PathEvent;
            string globalCallID;
            BaseRecord record;
            
            if (baseEvent.EventClass == jaltaRen.CallControl.Events.EventClass.EC_QUEUE)
            {
                globalCallID = pathEvent.GlobalCallId.GetFirstCallID();
                if (this.m_snapShotProvider.ContainsCall(globalCallID))
                {
                    record = this.m_snapShotProvider.GetCall(this.m_snapShotProvider.GetGlobalDInQueuedCalls(globalCallID)).CurrentCallData;
                    // A queued record without a global ID is rebuilt from the delivered event, so
                    // that it can still be keyed in the delivered map.
                    if (string.IsNullOrEmpty(record.MiTAIGlobalId))
                    {
                        record = this.BuildMccRecordFromBaseEvent(pathEvent);
                    }

                    globalCallID = this.m_snapShotProvider.GetGlobalDInQueuedCalls(globalCallID);
                    if (record != null)
                    { 
                        record.MiTAIGlobalId = globalCallID;
                    }
                }
                else
                {
                    record = this.BuildMccRecordFromBaseEvent(pathEvent);
                    globalCallID = record.MiTAIGlobalId;
                }
                record.State = CallState.FINISHED;
                // Delivered calls are kept for the requeue window. A requeue that arrives later
                // can then take back their priority and their time offered to the system.
                // AuditDeliveredCalls clears the entries once the window passes.
                this.m_deliveredCallMap[globalCallID] = new PendingCallRecord(record);
                this.RemoveCallInternal(globalCallID);

                this.RaiseCallExitedQueueEvent(record);
            }
            else
            {

                if (this.m_snapShotProvider.ContainsCall(pathEvent.GlobalCallId.GetFirstCallID()))
                {
                    record = (CallRecord)this.m_snapShotProvider.GetCall(this.m_snapShotProvider.GetGlobalDInQueuedCalls(pathEvent.GlobalCallId.GetFirstCallID())).CurrentCallData;
                    globalCallID = this.m_snapShotProvider.GetGlobalDInQueuedCalls(pathEvent.GlobalCallId.GetFirstCallID());
                    record.MiTAIGlobalId = globalCallID;
                }
                else
                {
                    record = this.UpdateCall(pathEvent);
                    globalCallID = record.MiTAIGlobalId;
                }
                record.State = CallState.FINISHED;
                this.m_deliveredCallMap[record.MiTAIGlobalId] = new PendingCallRecord(record);
                this.RemoveCallInternal(globalCallID);
                this.RaiseCallExitedQueueEvent(record);
            }
        }

        /// <summary>
        /// Handle a CallDropped event occurring in this queue.
        /// Pass this path event to the reflex card handler for conversion into the Reflex-Card style.
        /// Create a cloned instance of the reflex record so it survives the impending action.
        /// </summary>
        private void HandleCallDropped(PathEvent pathEvent)
        {
            BaseRecord record;
            ConvMetadata callInfo = null;
            

            // If the message has already been handled, pull up the record.
            if (this.m_snapShotProvider.ContainsCall(pathEvent.GlobalCallId.GetFirstCallID()))
            {
                record = this.m_snapShotProvider.GetCall(pathEvent.GlobalCallId.GetFirstCallID()).CurrentCallData;
                callInfo = this.StatisticManager.CallTracking.GetCallById(record.MiTAIGlobalId);
            }
            else
            {
                // Else update it to add it if it's not there, or modify it if it is.
                record = this.UpdateCall(pathEvent);
                callInfo = this.StatisticManager.CallTracking.GetCallById(record.MiTAIGlobalId);
                if (record.CallerInfo != null && record.MiTAIGlobalId != null)
                {
                    if (this.m_snapShotProvider.ContainsCall(record.MiTAIGlobalId))
                    {
                        record = this.m_snapShotProvider.GetCall(record.MiTAIGlobalId).CurrentCallData;
                    }

                    // When no caller number is known, the name and number are filled from call
                    // tracking data (PFCALLERNAME and PFANI).
                    if (callInfo != null && string.IsNullOrEmpty(record.CallerInfo.Dn))
                    {
                        record.CallerInfo.Name = callInfo.GetData("PFCALLERNAME");
                        record.CallerInfo.Dn = callInfo.GetData("PFANI");
                    }
                }
            }
            if (pathEvent.EventType == EventType.HOLD_PATH_CALL_ABANDONED)
            {
                DateTime tmpAcdNow = this.m_acdTimeProvider.GetAcdTime();
                DateTime tmpEventTime = pathEvent.EventTime;
                // The abandon time takes its date from the current ACD time and its hour, minute
                // and second from the event. Voice-side event times carry only a time of day. Any
                // fraction of a second is dropped. For example, ACD now 2:05:10 PM and an event at
                // 2:04:58.7 PM give an abandon time of 2:04:58 PM today.
                record.TimeAbandoned = new DateTime(tmpAcdNow.Year, tmpAcdNow.Month, tmpAcdNow.Day, tmpEventTime.Hour, tmpEventTime.Minute, tmpEventTime.Second);
                // A call counts as abandoned only when its caller number is known, is not an IVR
                // and is not in a transfer. Otherwise it is closed as FINISHED, so IVR legs and
                // transfers to another path never show as abandoned here.
                if (record.CallerInfo == null || record.CallerInfo.Dn == null || this.isCallerIVR(record.CallerInfo.Dn) || IsCallerPerformingTransfer(callInfo))
                {
                    //IVR Caller or call my be transferred to another path so cancel the path's abondoned call state.
                    //When callInfo CallFinishedTimeStamp is !null, backend has marked it as Finished and caller has hung up.
                    //If caller is still in the Queue the state will change to QUEUED via callinfo ES tracking even if backend
                    //marked it as Finished.
                    record.State = CallState.FINISHED;
                }
                else
                {
                    record.State = CallState.Abandoned;
                    // A deep copy is kept so that the later change of MiTAIGlobalId below, and any
                    // further changes to the live record, leave the parked abandoned entry as it
                    // was at the moment of abandonment.
                    this.m_abandonedCallMap[record.MiTAIGlobalId] = new PendingCallRecord(DeepCopy.Copy(record));
                    
                    //Check if backend already links the calls together, 
                    //If so fire event updates again to Remove the linked call flag to false.
                    if (callInfo != null && callInfo.IsFinished)
                    {
                        var linkedConvData = callInfo.Events.Where(events => events.BaseEvent != null && events.BaseEvent is CallClearedEvent).FirstOrDefault();
                        if (linkedConvData != null)
                        {
                            var linkedCallConvData = callInfo.Events.Where(events => events.BaseEvent is PathRequestEvent).FirstOrDefault();
                            if (linkedCallConvData != null && linkedCallConvData.CallIds != null)
                            {
                                record.MiTAIGlobalId = linkedCallConvData.CallIds.FirstOrDefault();
                            }
                        }
                    }
                }
            }
            else
            {
                record.State = CallState.FINISHED;
            }

            if (pathEvent.EventType == EventType.HOLD_PATH_CALL_DELIVERED)
            {
                //Hold onto the delivered call in case a requeue event arrives and can use this    
                this.m_deliveredCallMap[record.MiTAIGlobalId] = new PendingCallRecord(record);
            }

            // The removal always uses the event's first call ID, not the possibly relinked record
            // ID.
            this.RemoveCallInternal(pathEvent.GlobalCallId.GetFirstCallID());

            RaiseCallExitedQueueEvent(record);
        }

        private bool IsCallerPerformingTransfer(ConvMetadata callMetadata)
        {
            bool isTranserring = false;

            if (callMetadata == null)
                return (isTranserring);

            return (callMetadata.IsPerformingTransfer());

        }

         private void NotifyDestinationPath(BaseDevice routingDestinationDevice, BaseRecord callRecord)
         {
             NotifyDestinationPath(routingDestinationDevice, callRecord, true);
         }

        /// <summary>
        /// Notifies another queue that a call will be placed in it shortly.
        /// <para />
        /// This is for IFF and Destination points which are queues, allowing the accurate
        /// calculation of the current queued call count at the destination queue.
        /// </summary>
        /// <param name="routingDestinationDevice">The destination to forward the call to.</param>
        /// <param name="callRecord">The call record to forward.</param>
        /// <param name="increment">Whether the transfer count is incremented when the destination is another queue.</param>
        private void NotifyDestinationPath(BaseDevice routingDestinationDevice, BaseRecord callRecord, bool increment)
        {
            string caller = "Unknown";

            if (callRecord.CallerInfo != null)
            {
                caller = string.Format("{0}-{1}", callRecord.CallerInfo.Dn, callRecord.CallerInfo.Name);
            }

            LoggerUtil.LogComment("QueuePathEventsHandler - NotifyDestinationPath", string.Format("Call routing out of queue - Reason:[{0}] SourceQueue:[{1}] DestDN:[{2}] DestName:[{3}] MiTAIGlobalId:[{4}] Caller:[{5}]", callRecord.State, Dialable, routingDestinationDevice.Dn, routingDestinationDevice.Name, callRecord.MiTAIGlobalId, caller));

            // Get the destination queue to see if it's a queue or a Unknown number.
            Queue destinationPath = this.DeviceManager.GetQueue(this.MediaServer.ID, routingDestinationDevice.Dn);
            if (destinationPath != null)
            {
                QueuePathEventsHandler destinationVisualHandler = null;
                                
                Queue queue = destinationPath;
                // The destination may be a handler itself or a queue whose QueueCallData holds
                // one. A destination that is neither is an unknown number and is not told about
                // the call.
                if (destinationPath is QueuePathEventsHandler)
                {
                    destinationVisualHandler = (QueuePathEventsHandler)destinationPath;
                }
                else
                {
                    var callData = queue.CallData as QueueCallData;
                    if(callData != null)
                    {  
                        destinationVisualHandler = callData.PathEventsHandler;
                    }
                }

                if (destinationVisualHandler != null)
                {
                    //Only track the transfer count if this event is from a queue --> queue
                    if (increment && destinationVisualHandler.PKey != this.PKey)
                    {
                         // The count is increased on the call tracking entry and copied to the
                         // record in one step, so both hold the same value. For example, a count
                         // of 2 becomes 3 on both. This happens only when the call moves to a
                         // different queue handler.
                         callRecord.TransferCount = (DeviceManager.CallTracking.GetCall(callRecord.MiTAIGlobalId).TransferCount += 1);
                    }
                    
                    destinationVisualHandler.HandleCallRoutedIn(callRecord);
                }
            }
        }

        /// <summary>
        /// Removes a call from the/teh internals (not in a map so no requeue).
        /// <para />
        /// No event will fire from this.
        /// </summary>
        /// <param name="globalID">The global call ID to remove.</param>
        private BaseRecord RemoveCallInternal(string globalID)
        {
            BaseRecord removedCall = null;

            this.m_collectionLock.AcquireWriterLock(mLockTimeout);

            try
            {
                // The lookup goes through the snapshot's linked ID. Callers may pass any ID of the
                // call and the stored entry is still found.
                var globalCallID = this.m_snapShotProvider.GetGlobalDInQueuedCalls(globalID);
                // Remove from the queue
                if (this.m_snapShotProvider.ContainsCall(globalCallID))
                {
                    LoggerUtil.LogComment("QueuePathEventsHandler - RemoveCallInternal", string.Format("Removing call from ACD Queue - Path:[{0}] globalID:[{1}]", Dialable, globalID));
                    removedCall = this.m_snapShotProvider.RemoveCall(globalCallID);
                    this.OnSnapShotChanged(globalCallID, null, SnapShotChangeType.ItemRemoved);
                }

                // Remove it from any traces of a pending forwarded state.
                PendingCallRecord pendingCall;
                // The forward map entry is dropped only when it holds exactly the ID being
                // removed. A pending forward under another linked ID stays.
                if (removedCall != null && removedCall.CallerInfo != null && this.m_forwardedCallMap.TryGetValue(removedCall.MiTAIGlobalId, out pendingCall))
                {
                    if (pendingCall.PendingCall.MiTAIGlobalId == globalID)
                    {
                        LoggerUtil.LogComment("QueuePathEventsHandler - RemoveCallInternal", string.Format("Removing call from Forward Map - Path:[{0}] MiTAIGlobalId:[{1}]", Dialable, removedCall.MiTAIGlobalId));
                        this.m_forwardedCallMap.Remove(removedCall.MiTAIGlobalId);
                    }
                }
            }
            finally
            {
                // Always release the lock, but only if we have it.
                if (this.m_collectionLock.IsWriterLockHeld)
                {
                    this.m_collectionLock.ReleaseWriterLock();
                }
            }
            
            return removedCall;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Extract the routing destination from the path event, the parameters vary
        /// depending on the event.
        /// </summary>
        private static BaseDevice GetRoutingDestination(PathEvent pathEvent)
        {
            BaseDevice routingDestinationDevice;

            // Extract the device info from the appropriate parameter.
            switch (pathEvent.EventType)
            {
                case EventType.HOLD_PATH_INTERFLOW_REROUTED:
                    {
                        routingDestinationDevice = ((PathInterflowRerouted)pathEvent).InterflowDevice;
                    }
                    break;
                case EventType.HOLD_PATH_CALL_REROUTED:
                    {
                        routingDestinationDevice = ((PathRequestReroutedEvent)pathEvent).AcdPathExitDevice;
                    }
                    break;
                case EventType.HOLD_PATH_CALL_REDIRECTED:
                    {
                        routingDestinationDevice = ((PathCallRedirected)pathEvent).AcdPathExitDevice;
                    }
                    break;
                default:
                    {
                        routingDestinationDevice = new BaseDevice() { Name = "Unknown", Dn = (-1).ToString() };
                        string dialError = string.Format("Unhandled event for call being routed out, unable to determine destination DN - Event:[{0}]", pathEvent.EventType);
                        LoggerUtil.LogWarning("QueuePathEventsHandler - DetermineRoutingDestination", dialError);
                    }
                    break;
            }

            return routingDestinationDevice;
        }

        private bool GetCallDetails(string globalID, out string calldetails, out string uniqueCallId)
        {
            bool retVal = false;
            StatisticMgr statMgr = this.DeviceManager;

            calldetails = string.Empty;
            uniqueCallId = string.Empty;

            if (statMgr != null && statMgr.CallTracking != null)
            {
                calldetails = ConvMetadata.GetIVQReadyXMLWad(statMgr.CallTracking.GetCall(globalID));
                retVal = calldetails != string.Empty;

                var cvMeta = statMgr.CallTracking.GetCallInfo(globalID);
                if (cvMeta != null)
                {
                    uniqueCallId = cvMeta.UniqueID.ToString();
                }
            }

            return retVal;
        }

        private void IncrementTransferCount(string messageID)
        {
            StatisticMgr mgr = this.DeviceManager;

            if (mgr != null && mgr.CallTracking != null)
            {
                mgr.CallTracking.IncrementTransferCount(messageID);
            }
        }

        private CallRecord UpdateCall(BaseCallControlEvent callControlEvent)
        {
            CallRecord record;
            StatisticMgr statMgr = this.DeviceManager;

            switch (callControlEvent.EventType)
            {
                case EventType.HOLD_PATH_CALL_REQUESTED:
                    {
                        PathRequestEvent rfEvent = (PathRequestEvent)callControlEvent;
                        record = new CallRecord(rfEvent.CallID);
                        record.CallerInfo = rfEvent.AcdCallerDevice.Clone();

                        string details = string.Empty;
                        string uniqueCallId = string.Empty;

                        if (this.GetCallDetails(rfEvent.GlobalCallId.GetFirstCallID(), out details, out uniqueCallId))
                        {
                            record.Details = details;
                        }
                        if (rfEvent.GlobalCallId != null)
                        {
                            record.MiTAIGlobalId = rfEvent.GlobalCallId.GetFirstCallID();
                        }
                        record.ForwardInfo = rfEvent.AcdForwardingDevice;
                        record.Priority = this.m_priority;
                        record.State = CallState.ENQUEUED;
                        if (statMgr != null)
                        {
                            // A previous record from another queue means the call arrived by
                            // transfer. The count is one more than before, for example 1 becomes
                            // 2.
                            var meta = statMgr.CallTracking.GetCall(record.MiTAIGlobalId);
                            BaseRecord tempPreviousRecord = meta.CurrentCallData;
                            if (tempPreviousRecord != null)
                            {
                                //New call has old Queue attached             
                                if (!tempPreviousRecord.Queue.Equals(Guid.Empty) && tempPreviousRecord.Queue != this.PKey)
                                {
                                    //Assume called not been placed yet by Voice Queue Processor
                                    record.TransferCount = tempPreviousRecord.TransferCount + 1;
                                }
                            }

                        }
                        this.AssignCallRecordTime(callControlEvent, record);
                    }
                    break;

                case EventType.HOLD_PATH_CALL_REQUEUED:
                    {
                        PathRequeueRequestEvent rfEvent = (PathRequeueRequestEvent)callControlEvent;

                        var meta = statMgr.CallTracking.GetCallById(rfEvent.GlobalCallId.GetFirstCallID());
                        record = new CallRecord(rfEvent.CallID);
                        record.CallerInfo = rfEvent.AcdCallerDevice;
                        string details = string.Empty;
                        string uniqueCallId = string.Empty;

                        if (this.GetCallDetails(rfEvent.GlobalCallId.GetFirstCallID(), out details, out uniqueCallId))
                        {
                            record.Details = details;
                        }
                        record.MiTAIGlobalId = rfEvent.GlobalCallId.GetFirstCallID();
                        record.State = CallState.ENQUEUED;
                        if (meta != null)
                        {
                            record.TransferCount = meta.TransferCount;
                        }
                        this.AssignCallRecordTime(callControlEvent, record);
                    }

                    break;

                case EventType.HOLD_CALL_RECEIVED:
                    {
                        CallReceivedEvent rfEvent = (CallReceivedEvent)callControlEvent;

                        record = new CallRecord(rfEvent.CallID);
                        record.CallerInfo = rfEvent.CallingDevice;
                        string details = string.Empty;
                        string uniqueCallId = string.Empty;

                        if (this.GetCallDetails(rfEvent.GlobalCallId.GetFirstCallID(), out details, out uniqueCallId))
                        {
                            record.Details = details;
                        }
                        record.MiTAIGlobalId = rfEvent.GlobalCallId.GetFirstCallID();
                        record.State = CallState.Queued;

                        this.AssignCallRecordTime(callControlEvent, record);
                    }

                    break;

                case EventType.RINGING_PATH_CALL_QUEUED:
                    {
                        PathCallQueued rfEvent = (PathCallQueued)callControlEvent;

                        record = new CallRecord(rfEvent.CallID);
                        record.CallerInfo = BuildUnknownDevice();
                        string details = string.Empty;
                        string uniqueCallId = string.Empty;

                        if (this.GetCallDetails(rfEvent.GlobalCallId.GetFirstCallID(), out details, out uniqueCallId))
                        {
                            record.Details = details;
                        }
                        record.MiTAIGlobalId = rfEvent.GlobalCallId.GetFirstCallID();
                        record.State = CallState.Ringing;

                        this.AssignCallRecordTime(callControlEvent, record);
                    }

                    break;

                case EventType.RINGING_PATH_CALL_QUEUED_FAILED:
                    {
                        PathCallQueuedOverflowed rfEvent = (PathCallQueuedOverflowed)callControlEvent;

                        record = new CallRecord(rfEvent.CallID);
                        record.CallerInfo = BuildUnknownDevice();

                        string details = string.Empty;
                        string uniqueCallId = string.Empty;

                        if (this.GetCallDetails(rfEvent.GlobalCallId.GetFirstCallID(), out details, out uniqueCallId))
                        {
                            record.Details = details;
                        }
                        record.MiTAIGlobalId = rfEvent.GlobalCallId.GetFirstCallID();
                        record.State = CallState.Ringing;

                        this.AssignCallRecordTime(callControlEvent, record);
                    }

                    break;

                case EventType.HOLD_PATH_INTERFLOW_REROUTED:
                    {
                        PathInterflowRerouted rfEvent = (PathInterflowRerouted)callControlEvent;

                        record = new CallRecord(rfEvent.CallID);
                        record.CallerInfo = BuildUnknownDevice();

                        string details = string.Empty;
                        string uniqueCallId = string.Empty;

                        if (this.GetCallDetails(rfEvent.GlobalCallId.GetFirstCallID(), out details, out uniqueCallId))
                        {
                            record.Details = details;
                        }

                        record.MiTAIGlobalId = rfEvent.GlobalCallId.GetFirstCallID();
                        record.State = CallState.PATH;
                        this.AssignCallRecordTime(callControlEvent, record);
                    }

                    break;

                case EventType.HOLD_PATH_CALL_REDIRECTED:
                    {
                        PathCallRedirected rfEvent = (PathCallRedirected)callControlEvent;

                        record = new CallRecord(rfEvent.CallID);
                        record.CallerInfo = BuildUnknownDevice();

                        string details = string.Empty;
                        string uniqueCallId = string.Empty;

                        if (this.GetCallDetails(rfEvent.GlobalCallId.GetFirstCallID(), out details, out uniqueCallId))
                        {
                            record.Details = details;
                        }
                        record.MiTAIGlobalId = rfEvent.GlobalCallId.GetFirstCallID();
                        record.State = CallState.FINISHED;
                        this.AssignCallRecordTime(callControlEvent, record);
                    }

                    break;

                case EventType.HOLD_PATH_CALL_REROUTED:
                    {
                        PathRequestReroutedEvent rfEvent = (PathRequestReroutedEvent)callControlEvent;

                        record = new CallRecord(rfEvent.CallID);
                        record.CallerInfo = rfEvent.AcdCallerDevice;
                        record.ForwardInfo = rfEvent.PathUnavailableAnswerPointDevice;
                        record.ForwardDestination = rfEvent.AcdPathExitDevice;
                        string details = string.Empty;
                        string uniqueCallId = string.Empty;

                        if (this.GetCallDetails(rfEvent.GlobalCallId.GetFirstCallID(), out details, out uniqueCallId))
                        {
                            record.Details = details;
                        }

                        record.MiTAIGlobalId = rfEvent.GlobalCallId.GetFirstCallID();
                        record.State = CallState.FINISHED;
                        this.AssignCallRecordTime(callControlEvent, record);
                    }

                    break;

                case EventType.HOLD_PATH_REQUEUE_REQUEST_REROUTED:
                    {
                        PathRequeueRequestRerouted rfEvent = (PathRequeueRequestRerouted)callControlEvent;

                        record = new CallRecord(rfEvent.CallID);
                        record.CallerInfo = BuildUnknownDevice();
                        string details = string.Empty;
                        string uniqueCallId = string.Empty;

                        if (this.GetCallDetails(rfEvent.GlobalCallId.GetFirstCallID(), out details, out uniqueCallId))
                        {
                            record.Details = details;
                        }

                        record.MiTAIGlobalId = rfEvent.GlobalCallId.GetFirstCallID();
                        record.State = CallState.FINISHED;
                        this.AssignCallRecordTime(callControlEvent, record);
                    }

                    break;

                case EventType.HOLD_PATH_CALL_DELIVERED:
                    {
                        PathCallDelivered rfEvent = (PathCallDelivered)callControlEvent;

                        record = new CallRecord(rfEvent.CallID);
                        record.CallerInfo = BuildUnknownDevice();
                        string details = string.Empty;
                        string uniqueCallId = string.Empty;

                        if (this.GetCallDetails(rfEvent.GlobalCallId.GetFirstCallID(), out details, out uniqueCallId))
                        {
                            record.Details = details;
                        }

                        record.MiTAIGlobalId = rfEvent.GlobalCallId.GetFirstCallID();
                        record.State = CallState.FINISHED;
                        this.AssignCallRecordTime(callControlEvent, record);
                    }

                    break;

                case EventType.ABANDONED_PATH_REQUEST:
                    {
                        PathRequestDisconnectedEvent rfEvent = (PathRequestDisconnectedEvent)callControlEvent;

                        record = new CallRecord(rfEvent.CallID);
                        record.CallerInfo = rfEvent.AcdCallerDevice;
                        string details = string.Empty;
                        string uniqueCallId = string.Empty;

                        if (this.GetCallDetails(rfEvent.GlobalCallId.GetFirstCallID(), out details, out uniqueCallId))
                        {
                            record.Details = details;
                        }

                        record.MiTAIGlobalId = rfEvent.GlobalCallId.GetFirstCallID();
                        record.State = CallState.FINISHED;
                        this.AssignCallRecordTime(callControlEvent, record);
                    }

                    break;

                case EventType.ABANDONED_REQUEUE:
                    {
                        PathRequeueRequestDisconnectedEvent rfEvent = (PathRequeueRequestDisconnectedEvent)callControlEvent;

                        record = new CallRecord(rfEvent.CallID);
                        record.CallerInfo = rfEvent.AcdCallerDevice;
                        string details = string.Empty;
                        string uniqueCallId = string.Empty;

                        if (this.GetCallDetails(rfEvent.GlobalCallId.GetFirstCallID(), out details, out uniqueCallId))
                        {
                            record.Details = details;
                        }

                        record.MiTAIGlobalId = rfEvent.GlobalCallId.GetFirstCallID();
                        record.State = CallState.FINISHED;
                        this.AssignCallRecordTime(callControlEvent, record);
                    }

                    break;

                case EventType.HOLD_PATH_CALL_ABANDONED:
                    {
                        PathCallAbandoned rfEvent = (PathCallAbandoned)callControlEvent;

                        record = new CallRecord(rfEvent.CallID);
                        record.CallerInfo = BuildUnknownDevice();
                        string details = string.Empty;
                        string uniqueCallId = string.Empty;

                        if (this.GetCallDetails(rfEvent.GlobalCallId.GetFirstCallID(), out details, out uniqueCallId))
                        {
                            record.Details = details;
                        }

                        if (rfEvent.GlobalCallId != null)
                        {
                            record.MiTAIGlobalId = rfEvent.GlobalCallId.GetFirstCallID();
                        }

                        this.AssignCallRecordTime(callControlEvent, record);
                        record.State = CallState.FINISHED;
                    }

                    break;

                case EventType.HOLD_PATH_INTERFLOW_DISCONNECTED:
                    {
                        PathInterflowDisconnected rfEvent = (PathInterflowDisconnected)callControlEvent;

                        record = new CallRecord(rfEvent.CallID);
                        record.CallerInfo = BuildUnknownDevice();
                        string details = string.Empty;
                        string uniqueCallId = string.Empty;

                        if (this.GetCallDetails(rfEvent.GlobalCallId.GetFirstCallID(), out details, out uniqueCallId))
                        {
                            record.Details = details;
                        }
                        record.MiTAIGlobalId = rfEvent.GlobalCallId.GetFirstCallID();
                        record.State = CallState.FINISHED;
                        this.AssignCallRecordTime(callControlEvent, record);
                    }

                    break;

                case EventType.ABANDONED_QUEUE_OVERFLOW:
                    {
                        PathCallQueuedFailed rfEvent = (PathCallQueuedFailed)callControlEvent;

                        record = new CallRecord(rfEvent.CallID);
                        record.CallerInfo = BuildUnknownDevice();

                        string details = string.Empty;
                        string uniqueCallId = string.Empty;

                        if (this.GetCallDetails(rfEvent.GlobalCallId.GetFirstCallID(), out details, out uniqueCallId))
                        {
                            record.Details = details;
                        }

                        record.MiTAIGlobalId = rfEvent.GlobalCallId.GetFirstCallID();
                        record.State = CallState.FINISHED;
                        this.AssignCallRecordTime(callControlEvent, record);
                    }

                    break;

                default:
                    throw new ApplicationException("Unhandled event cause!");
            }

            // A handler with no queue key takes one from the call tracking entry for the call.
            // This sets the key for every later call as well.
            if (this.PKey == Guid.Empty)
            {

                var linkerResults = this.DeviceManager.CallTracking.GetCall(record.MiTAIGlobalId);
                
                this.PKey = linkerResults.GetQueuePkey();

            }
            record.Queue = this.PKey;

            // The call tracking entry's current data is replaced with each record built here.
            // Other code that reads CurrentCallData sees the latest event.
            if (statMgr != null)
            {
                var meta = statMgr.CallTracking.GetCall(record.MiTAIGlobalId);
                meta.CurrentCallData = record;
            }

            return record;
        }

        /// <summary>
        /// Builds an event for use in a cross-queue notification of incoming calls that have been forwarded.
        /// </summary>
        private static BaseDevice BuildUnknownDevice()
        {
            var result = new InternalDevice
                {
                    CallReferenceID = new CallReferenceID(-1),
                    Name = string.Empty,
                    Dn = string.Empty
                };

            return result;
        }

        private void AssignCallRecordTime(BaseEvent controlEvent, BaseRecord callRecord)
        {
            if ((controlEvent.EventClass == jaltaRen.CallControl.Events.EventClass.EC_QUEUE))
            {
                this.AssignCallRecordTimeFromMCCEvent(controlEvent, callRecord);
            }
            else
            {
                this.AssignCallRecordTimeFromVoiceEvent(controlEvent, callRecord);
            }
        }

        private void AssignCallRecordTimeFromVoiceEvent(BaseEvent controlEvent, BaseRecord callRecord)
        {
            // Voice side events are representative of elapsed time since a given time and we don't know
            // that time, as Avaaya doesn't tell us.  Adapt this event-time to today's - negative is fine -
            // since we don't care how long ago something happened, just how long it has been in the queue.

            DateTime acdNow = this.m_acdTimeProvider.GetAcdTime();

            // Voice-side event times are treated as a time of day only and are moved onto the ACD
            // date. For example, ACD now at 10:00 and an event at 09:58 give 09:58 today, so the
            // call has been waiting two minutes.
            DateTime eventTime = acdNow.Date + controlEvent.EventTime.TimeOfDay;

            // If the moved time lands more than 12 hours after ACD now, the event is taken to come
            // from the day before. For example, an event at 11:59:59 PM handled at 12:00:01 AM
            // first maps to almost 24 hours ahead, and is then shifted back one day. The MinValue
            // guard skips the shift when the time provider has no real time.
            if( ( eventTime - acdNow ) > TimeSpan.FromHours(12) && acdNow != DateTime.MinValue )
            {
                // we got a date/time that may be in the past but was processed on a different day
                // than when it was generated.  ie: this.EventTime = '11:59:59.44444 PM' and acdNow is '12:00:00.0000 AM'
                // This should be ignored by the logic that checks for stale calls
                LoggerUtil.LogWarning(
                    "QueuePathEventsHandler - AssignCallRecordTime",
                    "Time inconsistency detected (shifting back 1 day) - MiTAIGlobalId:[{0}] Event Time:[{1}] ACD Time:[{2}]",
                    callRecord.MiTAIGlobalId,
                    eventTime,
                    acdNow);

                eventTime = eventTime.AddDays(-1);
            }

            callRecord.TimeOfferedToSystem = this.GetTimeOfferedToSystemFromLinker(callRecord.MiTAIGlobalId, eventTime);
            callRecord.TimeOfferedToQueue = this.GetTimeOfferedToQueueFromLinker(callRecord.MiTAIGlobalId, eventTime);
        }

        private void AssignCallRecordTimeFromMCCEvent(BaseEvent controlEvent, BaseRecord callRecord)
        {
            // For an MCC request that carries an original offered time, that time is used for the
            // system offer. Otherwise the event time is used. The queue offer time always comes
            // from the event time.
            if (controlEvent is PathRequestEvent && (controlEvent as PathRequestEvent).OriginalOfferedTime != DateTime.MinValue)
            { 
                callRecord.TimeOfferedToSystem = this.GetTimeOfferedToSystemFromLinker(callRecord.MiTAIGlobalId, (controlEvent as PathRequestEvent).OriginalOfferedTime);
            }            
            else
            {
                callRecord.TimeOfferedToSystem = this.GetTimeOfferedToSystemFromLinker(callRecord.MiTAIGlobalId, controlEvent.EventTime);
            }

            callRecord.TimeOfferedToQueue = this.GetTimeOfferedToQueueFromLinker(callRecord.MiTAIGlobalId, controlEvent.EventTime);
        }

        private void AddPendingForwardedCall(PendingCallRecord pendingRecord)
        {
            if (!this.m_forwardedCallMap.ContainsKey(pendingRecord.PendingCall.MiTAIGlobalId))
            {
                LoggerUtil.LogComment("QueuePathEventsHandler - AddPendingForwardedCall", string.Format("Adding call to Forward Map - Path:[{0}] MiTAIGlobalId:[{1}]", Dialable, pendingRecord.PendingCall.MiTAIGlobalId));
                this.m_forwardedCallMap.Add(pendingRecord.PendingCall.MiTAIGlobalId, pendingRecord);
            }
            else
            {
                LoggerUtil.LogComment("QueuePathEventsHandler - AddPendingForwardedCall", string.Format("Updating call to Forward Map - Path:[{0}] MiTAIGlobalId:[{1}]", Dialable, pendingRecord.PendingCall.MiTAIGlobalId));
                this.m_forwardedCallMap[pendingRecord.PendingCall.MiTAIGlobalId] = pendingRecord;
            }
        }

        /// <summary>
        /// Raises the <see cref="m_callEnteredQueueEvent" /> event handler with the given event data.
        /// </summary>
        /// <param name="baseRecord">The call which has entered the queue.</param>
        /// <param name="positionInQueue">The position of the call in the queue, across all queues in this path.</param>
        private void RaiseCallEnteredQueueEvent(BaseRecord baseRecord, int positionInQueue)
        {
            if (this.m_callEnteredQueueEvent != null)
            {
                LoggerUtil.LogComment("QueuePathEventsHandler - FireCallEnteredQueueEvent(): ", "CALL ENTER - Path:[{0}] Pos:[{1}] {2}", this.Dialable, positionInQueue, baseRecord);
                // Listeners get a deep copy, so their changes never reach the record held here.
                // The record passed in is not copied back after the event.
                this.m_callEnteredQueueEvent(this, new QueueCallEventArgs(QueueCallEventState.ADDED, DeepCopy.Copy(baseRecord), this.PKey, positionInQueue));
            }
        }

        /// <summary>
        /// Raises the <see cref="m_callExitedQueueEvent" /> event handler with the given event data.
        /// </summary>
        /// <param name="baseRecord">The call which has exited the queue.</param>
        private void RaiseCallExitedQueueEvent(BaseRecord baseRecord)
        {
            if (this.m_callExitedQueueEvent != null)
            {
                LoggerUtil.LogComment("QueuePathEventsHandler - FireCallExitedQueueEvent(): ", "CALL EXIT - Path:[{0}] {1}", Dialable, baseRecord);

                // For good measure, if this call is still in ENQUEUED state, change it to FINISHED...
                if (baseRecord.State == CallState.ENQUEUED)
                {
                    baseRecord.State = CallState.FINISHED;
                }

                this.m_callExitedQueueEvent(this, new QueueCallEventArgs(QueueCallEventState.REMOVED, DeepCopy.Copy(baseRecord), this.PKey, -1));
            }
        }

        private void RaiseAbandonedCallUpdatedEvent(BaseRecord baseRecord)
        {
            if (this.m_abandonedCallUpdatedEvent != null)
            {
                LoggerUtil.LogComment("QueuePathEventsHandler - RaiseAbandonedCallUpdatedEvent(): ", "ABANDONED CALL UPDATE - Path:[{0}] {1}", Dialable, baseRecord);
                this.m_abandonedCallUpdatedEvent(this, new QueueCallEventArgs(QueueCallEventState.REMOVED, DeepCopy.Copy(baseRecord), this.PKey, -1));
            }
        }

        /// <summary>
        /// Goes through a given pending call map and removes all items that have
        /// "timed out" by comparing their insert time to some given threshhold.
        /// </summary>
        /// <param name="pendingCallMap">The list to adjust, it can not be null.</param>
        /// <param name="timeoutThreshold">The time limit after which the call is considered invalid.</param>
        /// <returns>A non-null list of the pending calls that were removed due to timeout.</returns>
        private static List<PendingCallRecord> AuditPendingCallCollection(Dictionary<string, PendingCallRecord> pendingCallMap, TimeSpan timeoutThreshold)
        {
            // The keys are copied first so that entries can be removed while the map is being
            // walked.
            var allKeys = new string[ pendingCallMap.Keys.Count ];
            pendingCallMap.Keys.CopyTo(allKeys, 0);

            var callsToRemove = new List<PendingCallRecord>();
            
            for (int count = 0; count != allKeys.Length; count++)
            {
                PendingCallRecord queueCall;
                // Age is measured against DateTime.Now, not ACD time. An entry is removed once
                // more time than the threshold has passed since it was received.
                if (pendingCallMap.TryGetValue(allKeys[count], out queueCall) && (DateTime.Now - queueCall.TimeReceived) > timeoutThreshold)
                {
                    callsToRemove.Add(queueCall);
                    pendingCallMap.Remove(allKeys[count]);
                }
            }

            return callsToRemove;
        }

        /// <summary>
        /// Performs an audit on our internal collection of delivered calls, anything that has been here
        /// longer than the requeue window is dropped.
        /// </summary>
        private void AuditDeliveredCalls()
        {
            AuditPendingCallCollection(this.m_deliveredCallMap, s_requeueWindow);
        }

        /// <summary>
        /// Performs an audit on our internal collection of abandoned calls.
        /// </summary>
        private void AuditAbandonedCalls()
        {
            AuditPendingCallCollection(this.m_abandonedCallMap, s_abandonWindow);
        }

        /// <summary>
        /// Performs an audit on our internal collection of calls that are in forward state,
        /// calls waiting past the time of an internal timeout are canceled.
        /// </summary>
        private void AuditHangingCalls()
        {
            // Forwarded calls that wait longer than the forward window for their destination are
            // dropped and logged. No exit event is raised for them.
            List<PendingCallRecord> removedCalls = AuditPendingCallCollection(this.m_forwardedCallMap, s_forwardCallWindow);
            if (removedCalls.Count > 0)
            {
                StringBuilder callsToRequeue = new StringBuilder();
                callsToRequeue.AppendFormat("Path {0}-{1}-{2} - Did not receive forwarding information for the following calls ", MediaServer.ID, Dialable, Name);
                callsToRequeue.AppendFormat("(\tCalls marked with * may have had their redirect rerouted out of this queue due to it being unavailable:\r\n");

                for (int count = 0; count != removedCalls.Count; count++)
                {
                    // A star marks a call that had a forward destination. Its redirect may have
                    // been sent out of this queue while it was unavailable.
                    callsToRequeue.AppendFormat(removedCalls[count].PendingCall.ForwardDestination != null ? "\t*{0}\r\n" : "\t{0}\r\n", removedCalls[count].PendingCall.CallerInfo.CallReferenceID);
                }

                LoggerUtil.LogComment("QueuePathEventsHandler - AuditHangingCalls", callsToRequeue.ToString());
            }
        }        

        protected void AuditStaleRecords()
        {
            // A timeout of zero or less turns the whole stale audit off, including the pass that
            // drops IDs call tracking no longer knows.
            if (m_staleRecordTimeout <= TimeSpan.Zero)
            {
                return;
            }

            var snapshotCalls = m_snapShotProvider.GetAllCalls();

            StringBuilder removedRecords = null;

            for (int count = 0; count < snapshotCalls.Count; count++)
            {
                var isStale = false;
                // The loop works on a list taken before any removal, so removing entries inside it
                // does not skip any.
                var currentRecord = snapshotCalls[count];

                var currentAcdTime = m_acdTimeProvider.GetAcdTime();

                LoggerUtil.LogWarning(
                    "QueuePathEventsHandler - AuditStaleRecords",
                    " CurrentAcdTime {0} record.TimeOfferedToQueue {1} m_staleRecordTimeout {2}", currentAcdTime, currentRecord.TimeOfferedToQueue, m_staleRecordTimeout);

                // Obvious stale record?
                if ((currentAcdTime - currentRecord.TimeOfferedToQueue) > m_staleRecordTimeout && !currentRecord.IsHPiQRecord)
                {
                    isStale = true;
                }
                else
                {
                    var callOnRecord = DeviceManager.CallTracking.GetCall(currentRecord.MiTAIGlobalId);
                    if (callOnRecord == null || callOnRecord.IsFinished)
                    {
                        isStale = true;
                    }
                    else
                    {
                        // By checking that the Queue pkey equals the processor assigned to the currently tracking record
                        // we determine that the record we are seeing is the call tracking record, and not us simply missing
                        // the final end record for the call and holding on to a state record that we want to see as ABANDONED.
                        //
                        // In most cases this should be caught by the above logic as well.
                        var processorQueuePKey = callOnRecord.GetQueuePkey();
                        // A record is kept only when call tracking still places the call in this
                        // queue. Either its processor queue is this one, or its current data is
                        // QUEUED in this queue with a non-empty IQPort. Anything else is taken to
                        // be a leftover whose final event was never seen.
                        if (processorQueuePKey != PKey)
                        {
                            // Check that the call tracking record state is in a queue.
                            // Handles the case of call being transferred to a route point or a path UQ (and therefore not in a queue) from another path UQ.
                            //  In that scenario the calltracking record's queue datamember holds the key of the previous path Q and the processor queue is the new path UQ
                            if (callOnRecord.CurrentCallData == null || callOnRecord.CurrentCallData.Queue != PKey || callOnRecord.CurrentCallData.State != CallState.Queued || callOnRecord.IQPort == "")
                            {
                                isStale = true;
                            }
                        }
                    }
                }

                if (isStale)
                {
                    if (removedRecords == null)
                    {
                        removedRecords = new StringBuilder(200);

                        removedRecords.AppendFormat(" Path {0}-{1}-{2} - Removed the following stale records from the queue:\r\n",
                            MediaServer.ID, Dialable, Name);
                    }

                    removedRecords.AppendFormat("\t{0}\r\n", currentRecord);

                    RemoveCallInternal(currentRecord.MiTAIGlobalId);

                    currentRecord.State = CallState.FINISHED;
                    this.RaiseCallExitedQueueEvent(currentRecord);
                }
            }

            var ivqDataPreSpecialAudit = m_snapShotProvider.GetAllCallIDs();

            // An array copy of the ID list is taken before removals begin. The loop also walks
            // backwards, so each index still refers to the ID that was read for it.
            var ivqDataPostSpecialAudit = ivqDataPreSpecialAudit.ToArray();

            if (ivqDataPreSpecialAudit.Count > 0) // Don't bother to iterate if there's no data.
            {
                for (int count = ivqDataPreSpecialAudit.Count - 1; count >= 0; count--)
                {
                    if (DeviceManager.CallTracking.GetCall(ivqDataPreSpecialAudit[count]) == null)
                    {

                        if (removedRecords == null)
                        {
                            removedRecords = new StringBuilder(200);
                        }

                        removedRecords.AppendFormat(" Path {0}--{1}--{2} - Call missing from Linker, removing from IVQ: {3}\r\n", MediaServer.ID, Dialable, Name,
                            ivqDataPreSpecialAudit[count]);

                        // Call tracking no longer has this call, so there is no real record to
                        // report. A blank FINISHED record carrying only the ID, this path's queue
                        // key and this queue's priority is raised, so listeners can still drop the
                        // entry.
                        CallRecord cRecord = new CallRecord(new CallID(0));
                        cRecord.MiTAIGlobalId = ivqDataPostSpecialAudit[count];
                        cRecord.State = CallState.FINISHED;
                        cRecord.Queue = StatisticManager.GetQueueAnyMediaServer("0", Dialable).PKey;

                        cRecord.CallerInfo = new BaseDevice();
                        cRecord.CallerInfo.CallReferenceID = new CallReferenceID(0);
                        cRecord.CallerInfo.Dn = "";
                        cRecord.CallerInfo.Name = "";

                        cRecord.Priority = m_priority;
                        cRecord.TimeOfferedToSystem = new DateTime();
                        cRecord.TimeOfferedToQueue = new DateTime();
                        cRecord.TransferCount = 0;
                        cRecord.Details = "";

                        CallRecord removedCallFromIVQ = cRecord;

                        RemoveCallInternal(ivqDataPostSpecialAudit[count]);

                        RaiseCallExitedQueueEvent(removedCallFromIVQ);
                    }
                }
            }

            if (removedRecords != null)
            {
                LoggerUtil.LogWarning("QueuePathEventsHandler - AuditStaleRecords", removedRecords.ToString());
            }
        }

        /// <summary>
        /// Retrieves the time the call was offered to the system from the linker, setting it
        /// to the event time if the linker does not know it yet.
        /// </summary>
        /// <param name="globalID">The global call ID.</param>
        /// <param name="eventTime">The time to use when the linker has no time yet.</param>
        private DateTime GetTimeOfferedToSystemFromLinker(string globalID, DateTime eventTime)
        {
            StatisticMgr statMgr = this.DeviceManager;
            // The fallback is call tracking's current time. This reads CallTracking before the
            // null check below.
            DateTime timeOfferedToSystem = statMgr.CallTracking.CurrentTime;

            if (statMgr != null && statMgr.CallTracking != null)
            {
                var meta = statMgr.CallTracking.GetCall(globalID);
                // The first time that gets recorded wins. Later events never move it, so wait
                // times run from the first offer. TimeOfferedToQueue below follows the same rule.
                if (meta.TimeOfferedToSystem == DateTime.MinValue)
                {
                    meta.SetTimeOfferedToSystem(eventTime); 
                }
                timeOfferedToSystem = meta.TimeOfferedToSystem;
            }

            return timeOfferedToSystem;
        }

        private DateTime GetTimeOfferedToQueueFromLinker(string globalID, DateTime eventTime)
        {
            StatisticMgr statMgr = this.DeviceManager;
            DateTime timeOfferedToQueue = statMgr.CallTracking.CurrentTime;

            if (statMgr != null && statMgr.CallTracking != null)
            {
                var meta = statMgr.CallTracking.GetCall(globalID);
                if (meta != null)
                {
                    if (meta.TimeOfferedToQueue == DateTime.MinValue)
                    { 
                        meta.TimeOfferedToQueue = eventTime;
                    }
                    timeOfferedToQueue = meta.TimeOfferedToQueue;
                }
            }

            return timeOfferedToQueue;
        }

        /// <summary>
        /// Remove the current call record and any linked call records from the Abandoned calls list,
        /// </summary>
        /// <remarks>
        /// A call record can be removed from the abandoned calls list if:
        /// 
        ///     - A call with the same global id has been requeued               .
        ///     - A call with a linked global id has been requeued or an agent has answered the call.
        ///
        /// When a linked global id is detected an updated event is fired for the linked cau record
        /// </remarks>
        /// <param name="globalCallId">The global call ID.</param>
        private void RemoveLinkedCallsFromAbandonedCallsList(string globalCallId)
        {
            // Returns early so that a lookup is skipped when nothing is parked as abandoned.
            if (this.m_abandonedCallMap.Count == 0)
            {
                return;
            }

            ConvMetadata result = this.StatisticManager.CallTracking.GetCallById(globalCallId);
            if (result != null)
            {
                // Every global ID linked to the call is checked. Only linked entries other than
                // the given ID raise an update event, because the given call is being handled by
                // its own caller.
                foreach (var linkedGlobalKey in result.GlobalCallIDs)
                {
                    // Remove the record if it exists in the map.
                    PendingCallRecord existingCallRecord;
                    if (m_abandonedCallMap.TryGetValue(linkedGlobalKey, out existingCallRecord))
                    {
                        m_abandonedCallMap.Remove(linkedGlobalKey);

                        if (linkedGlobalKey != globalCallId)
                        {
                            existingCallRecord.PendingCall.State = CallState.FINISHED;
                            this.RaiseAbandonedCallUpdatedEvent(existingCallRecord.PendingCall);
                        }
                    }
                }
            }
        }

        private void OnLinkedCallChanged(object sender, LinkedCallChangedArgs args)
        {
            // A link change reported by the parent queue can make a parked abandoned call part of
            // a call that is still live, so the abandoned list is checked again.
            this.RemoveLinkedCallsFromAbandonedCallsList(args.GlobalID);
        }

        #endregion
        internal delegate void SnapShotChangedHandler(object sender, SnapShotChangedEventArgs args);
    }
}
