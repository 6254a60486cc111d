/*
 * Holds the bookkeeping for one conversation. The constructor creates every collection and picks a
 * per-media stats object from the originating media's node type. The methods then map devices,
 * keyed by MakeKey() or PKey, to ANI digits, queues, interflow queues, account codes and offer
 * times. Per-state durations are built up per device and per queue: device seconds are summed at
 * once, while queue spans are stored and merged when read. The rest finds the answering agent
 * group per queue, spots blind transfers in the recorded events, and matches request-help
 * initiators.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Csla.C5;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using System.Text;
using jaltaRen.RTStream;
using jaltaRen.CallControl.Events;
using EventType = Elderix.PlatformGateway.Messaging.EventType;
using DeviceType = Elderix.PlatformGateway.Messaging.DeviceType;


namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    public abstract partial class ConvMetadata
    {

        #region [Private Variables]

        private string mOriginalCall = string.Empty;

        public Tuple<bool, bool> ConvInterFlowData = new Tuple<bool, bool>(false, false);

        /// <summary>
        /// Keyed by queue.MakeKey(). SetFinalANICallerForQueue fills it and
        /// GetFinalANICallerForQueue reads it, falling back to the conversation's c_ANI_KEY data
        /// when a queue has no entry.
        /// </summary>
        private Dictionary<string, string> FinalANIForQueue = new Dictionary<string, string>();
        //Tracks IDs of all the calls that got Transferred to any device.
        //Info includes DeviceId and Call Ids.
        public List<string> DetailTrackingList =
                                        new List<string>();

        #endregion

        private DateTime mTimeOfLastStateChange = DateTime.Now;

        protected List<CallEventData> events = new List<CallEventData>();
        protected SortedList<string, CallEventData> sortedEvents = new SortedList<string, CallEventData>();
        private Dictionary<CallEventDevice, CallEventDeviceState> deviceStates = new Dictionary<CallEventDevice, CallEventDeviceState>();
        private Dictionary<string, CallEventDetail> callDetails = new Dictionary<string, CallEventDetail>();
        protected Dictionary<string, Tuple<string, bool>> m_callInfoMap = new Dictionary<string, Tuple<string, bool>>();
        private List<CallAnnotation> m_annotations = new List<CallAnnotation>();
        protected Dictionary<Queue, List<Device>> m_AnsweredDevices = new Dictionary<Queue, List<Device>>();
        private string m_XMLCallInfo = string.Empty;
        private DateTime m_dtIVRExit = DateTime.MinValue;
        private DateTime m_dtIVREnter = DateTime.MinValue;
        /// <summary>
        /// Stays DateTime.MinValue when the constructor gets no tracker; otherwise it takes the
        /// tracker's current time.
        /// </summary>
        private DateTime m_dtCreated = DateTime.MinValue;
        private int callKillTimeSeconds = 10;

        #region Constructor

        /// <summary>
        /// Creates every collection here so later methods can index, add or TryAdd without null
        /// checks. The given media becomes both the originating and the current media.
        /// </summary>
        protected ConvMetadata(MediaServer media, ConversationTracker tracker, string ivrPort)
        {
            UniqueID = Guid.NewGuid();
            OriginatingMedia = media;
            CurrentMedia = media;

            // One slot per AgentStates name, indexed by (int)state. Slots start null;
            // AddStateDuration creates them on first use, and GetStateDuration reads a null slot
            // as zero.
            StateDurations = new ConcurrentDictionary<Guid, int>[Enum.GetNames(typeof(AgentStates)).Length];
            // Keyed by queue PKey. Each value is an array with one slot per AgentStates name, and
            // each slot holds raw time spans that GetQueueStateDuration merges when read.
            QueueStateDurations = new ConcurrentDictionary<Guid, List<QueueStateDuration>[]>();
            LastAccCodeEntryByAgent = new Dictionary<Guid, AccCodeEntry>();
            SummarizedDevices = new HashSet<Guid>();
            DevicesAffected = new HashSet<Device>();
            AccountCodesEnteredByAgents = new Dictionary<Guid, List<AccCode>>();
            AccountCodesByAgentByQueue = new Dictionary<AccCodeEntry, double>();
            TransferredIn = new Dictionary<string, bool>();
            TransferredOut = new Dictionary<string, bool>();
            LastTransfer = new Dictionary<string, ConvEvent>();
            Conferenced = new Dictionary<string, bool>();
            ConferencedLineParty = new List<string>();
            CallIdsByDeviceIds = new Dictionary<string, string>();
            ConferenceIdsByDeviceIds = new Dictionary<string, HashSet<string>>();
            CallWaitingDurations = new Dictionary<string, double>();
            CallSegmentInfos = new Dictionary<Guid, List<CallSegmentInfo>>();
            QueueForDevice = new Dictionary<string, Queue>();
            InterflowedQueueForDevice = new Dictionary<string, HashSet<Queue>>();
            AnsweringAgentGroup = new Dictionary<Guid, Tuple<DateTime, Guid>>();
            ANIForDevice = new Dictionary<string, ANIDigits>();
            Segments = new Dictionary<long, ConversationDetailSegment>();
            DequeuedUnansweredQueues =
                new HashDictionary<Guid, List<DequeuedUnansweredData>>();
            AbandonedCallsByAgent = new HashDictionary<Guid, List<AbandonedCallsData>>();
            RequeuedDevices = new Dictionary<Guid, int>();

            GlobalCallIDs = new HashSet<string>();
            GloballCallidsByTime = new Dictionary<string, DateTime>();

            AgentAndAnsweringQueue = new HashSet<string>();

            // Starts with no original global call ID and a MinValue time.
            this.OriginalGlobalCallIdTime = DateTime.MinValue;
            this.OriginalGlobalCallId = null;
            LocalCallIDs = new HashSet<string>();

            // Both the calling and called domains start as Private.
            ANIDomain = DeviceDomain.Private;
            CalledDomain = DeviceDomain.Private;

            IsFinished = false;
            IsCleanedUp = false;
            IsKilled = false;
            IsBeingRetrieved = false;
            IsCallCreatedByServiceInititated = false;

            IsVWMCallback = false;

            MonitoringDevices = new HashSet<string>();
            MonitoredDevices = new HashSet<string>();
            SipSilentMonitorSupervisors = new System.Collections.Concurrent.ConcurrentDictionary<string, string>();

            NativeTransferringDevice = null;
            NativeTransferCallid = string.Empty;
            IsTransferredToDectPhone = false;
            QueuedOfferredCallIds = new List<string>();
            PotentialCallForwardingDNs = new List<string>();

            SpecialDnToDeviceMap = new Dictionary<string, Device>();
            SpecialDeviceDN = new List<string>();

            Tracker = tracker;
            // With no tracker, only a debug line is logged, and MyDeviceMgr, m_dtCreated and
            // CallType keep their defaults.
            if (Tracker == null)
            {
                Logger.Log(Level.Debug, "Test");
            }
            else
            {
                MyDeviceMgr = Tracker.DeviceMgr;
                m_dtCreated = Tracker.CurrentTime;
                CallType = OriginatingMedia.NodeType;
            }

            IQPort = ivrPort;

            // DateTime.MinValue marks these times as not set yet; the Time Offered methods and
            // GetTimeOfferedTodevice test for it.
            TimeOfferedToSystem = DateTime.MinValue;
            TimeOfferedToQueue = DateTime.MinValue;
            ACDTime = DateTime.MinValue;

            mTimeOfferedToDevice = new Dictionary<string, DateTime>();
            CallEnteredIVR = new Dictionary<string, DateTime>();
            CallExitedIVR = new Dictionary<string, DateTime>();
            CallTerminatedIVR = new Dictionary<string, DateTime>();
            CallParticipants = new ObservableDictionary<Guid, string>();
            RequestHelpByAgent = new ObservableDictionary<string, string>();
            RequestHelpBySupervisor = new Dictionary<string, List<string>>();
            SupervisorCallIDs = new Dictionary<string, string>();

            CallInfoParticipants = new ConcurrentDictionary<string, DeviceId>();
            IsConference = false;
            IsNativeConference = false;

            // Routes change notifications from the two observable dictionaries to their handlers,
            // so adding or removing entries triggers them.
            RequestHelpByAgent.CollectionChanged += RequestHelpByAgent_CollectionChanged;
            CallParticipants.CollectionChanged += CallParticipants_CollectionChanged;

            TaggedToRecieveACDCall = null;

            DevicesByOriginalInbox = new Dictionary<Device, List<Tuple<InboxItemState, string>>>();
            CreditQueueTransferOutCounts = new Dictionary<Queue, QueueTransferCounts>();
            TransferToUnknownCredited = false;

            EventsBuffer = new List<ConvEvent>();

            // A msc_TAIProcess node gets MitaiCallStats and every other node type gets
            // MultiMediaStats. Both are built on the tracker's device manager and get the same
            // stats stream on the next line.
            if (media.NodeType == NodeTypes.msc_TAIProcess)
            {
                mDralelioCallStats = new MitaiCallStats(tracker.DeviceMgr);
            }
            else
            {
                mDralelioCallStats = new MultiMediaStats(tracker.DeviceMgr);
            }
            mDralelioCallStats.DralelioStatsStream = tracker.DralelioStatStream;

            HoldInitiatorHeldDevicePair = new Dictionary<string, string>();
            TransferInitiators = new Dictionary<string, string>();
            IsCallTransferredToQueue = false;
        }
        #endregion Constructor
        #region other functions

        /// <summary>
        /// Gives, for example, "Conversation with Linked IDs:A,B," for global call IDs A and B.
        /// </summary>
        public override string ToString()
        {
            return "Conversation with " + GetLinkedIDListString();
        }
        /// <summary>
        /// Appends each global call ID followed by a comma, so the text keeps a trailing comma, and
        /// an empty set gives just "Linked IDs:". An exception while looping is logged, and the
        /// text built so far is returned.
        /// </summary>
        public string GetLinkedIDListString()
        {
            StringBuilder sb = new StringBuilder("Linked IDs:");
            try
            {
                foreach (string id in GlobalCallIDs)
                {
                    sb.Append(id).Append(',');
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            return sb.ToString();
        }

        public void SetANIForDevice(Device device, ANIDigits ani)
        {
            // A later call for a device with the same key replaces the earlier ANI.
            ANIForDevice[device.MakeKey()] = ani;
        }

        public ANIDigits GetANIForDevice(Device device)
        {
            // Stays null when no ANI was stored for the device's key.
            ANIDigits ani = null;

            if (ANIForDevice.ContainsKey(device.MakeKey()))
            {
                ani = ANIForDevice[device.MakeKey()];
            }
            return ani;
        }

        /// <summary>
        /// Sets the value of the last found final ani and matches it to the most significeant queue
        /// </summary>
        /// <param name="queue">Queue based on Qid</param>
        /// <param name="finalANI">ANI of the agent the call is on</param>
        public void SetFinalANICallerForQueue(Queue queue, string finalANI)
        {
            // A null or empty ANI falls back to the conversation's c_ANI_KEY data, so the stored
            // value can still be empty when that data is empty too.
            if (string.IsNullOrEmpty(finalANI))
            {
                finalANI = GetData(ConvMetadata.c_ANI_KEY);
                if (string.IsNullOrEmpty(finalANI))
                {
                    finalANI = GetData(ConvMetadata.c_ANI_KEY);
                }
            }

            // Overwrites any earlier final ANI for the same queue key.
            FinalANIForQueue[queue.MakeKey()] = finalANI;
        }

        /// <summary>
        /// Returns the full ani based upon the Queue the call goes to
        /// </summary>
        /// <param name="queue">Queue based on Qid</param>
        /// <returns></returns>
        public string GetFullANICallerForQueue(Queue queue)
        {
            // The result comes only from the conversation's c_ANI_KEY data.
            return GetData(ConvMetadata.c_ANI_KEY);
        }

        public string GetFinalANICallerForQueue(Queue queue)
        {
            // A stored final ANI for this queue wins; otherwise the conversation-level ANI is
            // returned.
            if (FinalANIForQueue.ContainsKey(queue.MakeKey()))
            {
                return (FinalANIForQueue[queue.MakeKey()]);
            }
            return GetData(ConvMetadata.c_ANI_KEY);
        }

        /// <summary>
        /// Tags the queue name to a device. The queue name is based upon the Qid, and can be one of the
        /// following: local, interflow, transfer.
        /// </summary>
        /// <param name="device">Device Object</param>
        /// <returns>The queue associated with the device. Null if no Queue matches device.</returns>
        public Queue SetQueueForDevice(Device device)
        {
            Queue q = null;
            // Reads the current queue ID from conversation data before the null check, so a null
            // device still causes this lookup.
            string queueId = GetData(ConvMetadata.c_QUEUE_KEY);

            if (device == null)
            {
                return null;
            }

            Guid qid = default(Guid);
            // An empty queue ID falls back to FutureQueueKey. A non-empty value must parse as a
            // GUID, or the Guid constructor throws FormatException.
            if (string.IsNullOrEmpty(queueId))
            {
                qid = FutureQueueKey;
            }
            else
            {
                qid = new Guid(queueId);
            }
            // Guid.Empty means no queue is known: nothing is stored and null is returned.
            if (qid != Guid.Empty)
            {
                // The "as Queue" cast yields null when the found device is not a Queue, and that
                // null is still stored for the device.
                q = (Tracker.DeviceMgr.GetDeviceByPkey(qid) as Queue);

                SetQueueForDevice(device, q);
            }

            return q;
        }

        public void SetQueueForDevice(Device device, Queue queue)
        {
            // Overwrites any earlier queue for the same device key.
            QueueForDevice[device.MakeKey()] = queue;
        }

        public void SetAgentAndQueueForAccountCode(AccCode code, Agent agent, Queue queue)
        {
            // Searches by agent, code and queue compared with ==, rather than by AccCodeEntry key
            // lookup. Each new triple is added once with a starting value of 0.
            if (!AccountCodesByAgentByQueue.Any(x => ((x.Key.Agent == agent) && (x.Key.AccountCode == code) && (x.Key.Queue == queue))))
            {
                AccountCodesByAgentByQueue.Add(new AccCodeEntry(code, agent, queue), 0);
            }
        }

        public void SetAgentAndQueueForAccountCode(AccCode code, Agent agent)
        {
            // A null account code records nothing.
            if (code == null)
            {
                return;
            }

            string queueId = GetData(ConvMetadata.c_QUEUE_KEY);
            // Resolves the queue the same way SetQueueForDevice does. Nothing is recorded when no
            // queue ID is known or the ID does not resolve to a Queue.
            Guid qid = string.IsNullOrEmpty(queueId) ? FutureQueueKey : new Guid(queueId);
            Queue q = null;

            if (qid != Guid.Empty)
            {
                q = (Tracker.DeviceMgr.GetDeviceByPkey(qid) as Queue);
                if (q != null)
                {
                    SetAgentAndQueueForAccountCode(code, agent, q);
                }
            }
        }

        /// <summary>
        /// Tagged a queue to a device that is an interflow queue.
        /// </summary>
        /// <param name="device">Queue device is associated with.</param>
        /// <param name="queue">The interflow queue</param>
        public void SetInterflowedQueueForDevice(Device device, Queue queue)
        {
            try
            {
                if (device == null)
                {
                    return;
                }

                // A device can collect several interflow queues; the HashSet collapses repeats of
                // the same queue.
                if (!InterflowedQueueForDevice.ContainsKey(device.MakeKey()))
                {
                    InterflowedQueueForDevice.Add(device.MakeKey(), new HashSet<Queue>());
                }
                InterflowedQueueForDevice[device.MakeKey()].Add(queue);
            }
            catch (Exception e)
            {
                // Errors are logged as warnings and swallowed, so callers never see an exception
                // from here.
                Logger.Log(Level.Warning, "Exeption {0} occured at SetInterflowedQueueForDevice in ConvMetaData", e.Message);
            }
        }

        /// <summary>
        /// Returns the normal Queue the device is to associate with.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public Queue GetQueueForDevice(Device device)
        {
            if (device == null)
            {
                Logger.Log(Level.Warning, "Device passed in GetQueueForDevice is null");
                return null;
            }

            // A Queue device counts as its own queue. Any other device is looked up in
            // QueueForDevice, and the result is null when it has no mapping.
            Queue q = device as Queue;

            if (q == null)
            {
                QueueForDevice.TryGetValue(device.MakeKey(), out q);
            }
            return q;
        }

        public Dictionary<AccCodeEntry, double> GetEntriesForDevice(AccCode code = null, Agent agent = null, Queue queue = null)
        {
            // A null filter argument matches everything. For example, passing only an agent
            // returns that agent's entries across all codes and queues, copied into a new
            // dictionary.
            return AccountCodesByAgentByQueue.Where(x=> {
                return ((code == null || x.Key.AccountCode == code) && (agent == null || x.Key.Agent == agent) && (queue == null || x.Key.Queue == queue));
            }).ToDictionary(p => p.Key, p => p.Value);
        }

        /// <summary>
        /// Returns the interflow Queue the device is dialing to.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public HashSet<Queue> GetQueueForInterflowDevice(Device device)
        {
            if (device == null)
            {
                Logger.Log(Level.Warning, "Device passed in GetQueueForDevice is null");
                // Null is returned both here and, further down, when the device has no interflow
                // queues.
                return null;
            }
            HashSet<Queue> q = null;

            InterflowedQueueForDevice.TryGetValue(device.MakeKey(), out q);

            return q;
        }
#endregion
#region Answering Agent Group & ACD queue

        /// <summary>
        /// Sets the answering agent group for agents in an ACD that is a part of a queue.
        /// 
        /// </summary>
        /// <param name="queue">The queue leg of the skill where an answer was received.</param>
        /// <param name="agentGroup">The agent group that indicates which agents were in that skill for the given queue.</param>
        /// <param name="time">Time returned from agent.(Expected)</param>
        public void SetAnsweringAgentGroup(Guid queue, Guid agentGroup, DateTime time)
        {
            // Rejects empty GUIDs or an unset time with a warning and leaves the map unchanged.
            if (Guid.Empty == queue || Guid.Empty == agentGroup || time == DateTime.MinValue)
            {
                Logger.Log(Level.Warning,
                   "Setting agent group with bad parameters. Agent Group:{0} Queue:{1} Time:{2}"
                   , agentGroup, queue, time);
                return;
            }
            if (AnsweringAgentGroup.ContainsKey(queue))
            {
                // Keeps the entry with the latest time; equal or earlier times are ignored.
                // Example: group G1 at 10:00, then G2 at 10:05 replaces it, then G3 at 10:03 is
                // dropped, leaving G2.
                if (time > AnsweringAgentGroup[queue].Item1)
                {
                    AnsweringAgentGroup[queue] = new Tuple<DateTime, Guid>(time, agentGroup);
                }
            }
            else
            {
                AnsweringAgentGroup.Add(queue, new Tuple<DateTime, Guid>(time, agentGroup));
            }
        }
        // These two functions are not the best place to keep these. Only ACD specific conversation and its container need to evaluate these methods.
        /// <summary>
        /// Searches for the agent group that answered a call.
        /// </summary>
        /// <param name="queue">Queue that recieved the answer.</param>
        /// <returns></returns>
        public Guid GetAnsweringAgentGroup(Guid queue)
        {
            // Guid.Empty when no answer was recorded for the queue.
            Guid answeringAgentGroup = Guid.Empty;
            if (AnsweringAgentGroup.ContainsKey(queue))
                answeringAgentGroup = AnsweringAgentGroup[queue].Item2;

            return answeringAgentGroup;
        }

        #endregion Answering Agent Group & ACD queue

        #region Time Offered

        public DateTime GetTimeOfferedTodevice(Device device)
        {
            // Order of precedence: the device's own offer time, then the queue offer time, then
            // the system offer time when the queue time is unset.
            DateTime time = this.TimeOfferedToQueue;
            if (time == DateTime.MinValue)
            {
                time = this.TimeOfferedToSystem;
            }

            if (mTimeOfferedToDevice.ContainsKey(device.MakeKey()))
            {
                time = mTimeOfferedToDevice[device.MakeKey()];
            }

            return time;
        }

        /// <summary>
        /// Assigns offered time to a device. Asssigns time offered to system as well.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="time"></param>
        public void SetTimeOfferedToDevice(Device device, DateTime time)
        {
            // Keeps the earlier of the stored time and the new time, and a stored MinValue counts
            // as unset. Example: stored 10:05, new 10:02 gives 10:02; new 10:07 would keep 10:05.
            if (!mTimeOfferedToDevice.ContainsKey(device.MakeKey()))
            {
                mTimeOfferedToDevice[device.MakeKey()] = time;
            }
            else
            {
                if (mTimeOfferedToDevice[device.MakeKey()] == DateTime.MinValue)
                {
                    mTimeOfferedToDevice[device.MakeKey()] = time;
                }
                else
                {
                    mTimeOfferedToDevice[device.MakeKey()] =
                        mTimeOfferedToDevice[device.MakeKey()] < time ? mTimeOfferedToDevice[device.MakeKey()] : time;
                }
            }

            // Feeds every device offer into the system offer time, so that time also moves to the
            // earliest device offer.
            SetTimeOfferedToSystem(time);
        }

        /// <summary>
        /// Assigns time offered to a system.
        /// </summary>
        /// <param name="time"></param>
        public void SetTimeOfferedToSystem(DateTime time)
        {
            // The first value is taken as is. After that, only an earlier time that is not
            // MinValue replaces it.
            if (TimeOfferedToSystem == DateTime.MinValue)
            {
                TimeOfferedToSystem = time;
            }
            else
            {
                if (time != DateTime.MinValue && time < TimeOfferedToSystem)
                {
                    TimeOfferedToSystem = time;
                }
            }
        }

        /// <summary>
        /// Assigns time offered to an agent. This may not equate to any device.
        /// </summary>
        /// <param name="time"></param>
        public void SetTimeOfferedToAgent(DateTime time)
        {
            // Same earliest-time rule as SetTimeOfferedToSystem, applied to the agent offer time.
            if (TimeOfferedToAgent == DateTime.MinValue)
            {
                TimeOfferedToAgent = time;
            }
            else
            {
                if (time != DateTime.MinValue && time < TimeOfferedToAgent)
                {
                    TimeOfferedToAgent = time;
                }
            }
        }

        #endregion Time Offered

        #region State And Queue Times
        /// <summary>
        /// Records a single span per conversation: once one is credited, TransferToUnknownCredited
        /// blocks further spans. It fills only the queue spans and leaves StateDurations untouched.
        /// </summary>
        public void AddStateDurationForUnknownCalledDevice(Queue queue, AgentStates state, DateTime startTime, DateTime endTime, double time)
        {
            if (queue != null && !this.TransferToUnknownCredited)
            {
                // TryAdd keeps any existing array for the queue, and the list for this state is
                // created only when first needed.
                QueueStateDurations.TryAdd(queue.PKey, new List<QueueStateDuration>[Enum.GetNames(typeof(AgentStates)).Length]);
                if (QueueStateDurations[queue.PKey][(int)state] == null)
                {
                    QueueStateDurations[queue.PKey][(int)state] = new List<QueueStateDuration>();
                }
                QueueStateDurations[queue.PKey][(int)state].Add(new QueueStateDuration() { mStartTime = startTime, mEndTime = endTime });

                this.TransferToUnknownCredited = true;
            }
        }
        /// <summary>
        /// Device time is truncated to whole seconds and summed per state, so 12.7 adds 12. Queue
        /// time is kept as a raw span for later merging. Any exception is logged and swallowed, so
        /// the steps done before the failure stay applied.
        /// </summary>
        public void AddStateDuration(Device device, Queue queue, AgentStates state,
                                     DateTime startTime, DateTime endTime, double time)
        {
            try
            {
                // startTime is passed as the offer time, so the earliest-kept offer time is the
                // earliest span start seen for the device.
                SetTimeOfferedToDevice(device, startTime);
                AddDeviceAffected(device);
                AddDeviceAffected(queue);

                if (StateDurations[(int)state] == null)
                {
                    StateDurations[(int)state] = new ConcurrentDictionary<Guid, int>();
                }
                // TryAdd covers the first entry for this device; after that the seconds are added
                // to the running total.
                if (!StateDurations[(int)state].TryAdd(device.PKey, (int)time))
                {
                    StateDurations[(int)state][device.PKey] += (int)time;
                }

                if (queue != null)
                {
                    SetTimeOfferedToDevice(queue, startTime);
                    // Any state span tied to a queue marks the conversation as ACD.
                    IsACD = true;

                    QueueStateDurations.TryAdd(queue.PKey, new List<QueueStateDuration>[Enum.GetNames(typeof(AgentStates)).Length]);
                    if (QueueStateDurations[queue.PKey][(int)state] == null)
                    {
                        QueueStateDurations[queue.PKey][(int)state] = new List<QueueStateDuration>();
                    }
                    QueueStateDurations[queue.PKey][(int)state].Add(new QueueStateDuration() { mStartTime = startTime, mEndTime = endTime });
                }
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Warning,"ConvMetadata::AddStateDuration - An Error occured: {0}",ex);
            }            
        }

        public bool IsStatePegged(Device device, AgentStates state)
        {
            // For a queue this tests the merged span length; for other devices it tests the summed
            // seconds.
            return GetStateDuration(device, state) > 0;
        }

        public double GetACDTalkDuration(Device device)
        {
            return GetStateDuration(device, AgentStates.ACD);
        }

        public double GetTotalTalkDuration(Device device)
        {
            // Adds ACD, Talk and InterflowTalk seconds; a null device gives 0.
            double talkDuration = 0;
            if (device != null)
            {
                talkDuration += GetStateDuration(device, AgentStates.ACD);
                talkDuration += GetStateDuration(device, AgentStates.Talk);
                talkDuration += GetStateDuration(device, AgentStates.InterflowTalk);
            }

            return talkDuration;
        }

        public double GetTotalHoldDuration(Device device)
        {
            // Adds Hold and ACDHold seconds; a null device gives 0.
            double holdTime = 0;

            if (device != null)
            {
                holdTime += GetStateDuration(device, AgentStates.Hold);
                holdTime += GetStateDuration(device, AgentStates.ACDHold);
            }

            return holdTime;
        }

        public double GetTotalTimeToAnswer(Device device)
        {
            // Total call time to answer = total call waiting time + device wait time.
            Queue queue = device as Queue;
            // Example: 30 s of recorded queue waiting plus 8 s of Alert on the device gives 38. A
            // null device resolves to no queue and yields 0.
            if (queue == null)
                queue = GetQueueForDevice(device);

            return GetTotalCallWaiting(queue) + GetStateDuration(device, AgentStates.Alert);
        }

        /// <summary>
        /// Accumulates the total time a call is offered to a queue. Note, this does not
        /// take into account multiple legs that may be in the queue simulatneously, or for that matter,
        /// multiple legs that may be in the queue, in thier respected durations, simultaneously.
        /// </summary>
        /// <param name="d">A queue device for which to calculate the total wait time for.</param>
        /// <returns>The accumuated duration a call leg that is associated with the queue 
        /// to the queue.</returns>
        private double GetTotalCallWaiting(Device d)
        {
            Queue q = d as Queue;
            // A non-queue device is resolved through QueueForDevice. The result is 0 when no queue
            // is found or no waiting time was added for it.
            if (q == null && d != null)
                q = GetQueueForDevice(d);

            double acc = 0;
            if (q != null && CallWaitingDurations.ContainsKey(q.MakeKey()))
            {
                acc = CallWaitingDurations[q.MakeKey()];
            }
            return acc;
        }        

        public int GetStateDuration(Device device, AgentStates state)
        {
            int duration = 0;
            // Queues are measured from their merged spans. Other devices read StateDurations by
            // PKey and get 0 when the state slot or the device entry is missing.
            if (device is Queue)
            {
                duration = GetQueueStateDuration(device, state);
            }
            else if (device != null && StateDurations != null && StateDurations[(int)state] != null)
            {
                StateDurations[(int)state].TryGetValue(device.PKey, out duration);
            }
            return duration;
        }

        /// <summary>
        /// Sums the queue durations of a state, joining spans that begin before the merged group ends.
        /// </summary>
        private int GetQueueStateDuration(Device device, AgentStates state)
        {
            try
            {
                int total = 0;
                if (QueueStateDurations.ContainsKey(device.PKey) && QueueStateDurations[device.PKey][(int)state] != null)
                {
                    // Works on a copy so the stored spans stay as recorded.
                    List<QueueStateDuration> remaining = new List<QueueStateDuration>(QueueStateDurations[device.PKey][(int)state]);
                    // Repeatedly takes the earliest-starting span and merges the spans that start
                    // before the group ends, then adds the length of the group.
                    while (remaining.Count > 0)
                    {
                        // Linear scan for the span with the earliest start, which opens the next
                        // group.
                        QueueStateDuration earliest = remaining[0];
                        foreach (QueueStateDuration span in remaining)
                        {
                            if (span.mStartTime < earliest.mStartTime)
                            {
                                earliest = span;
                            }
                        }
                        remaining.Remove(earliest);

                        QueueStateDuration latest = earliest;
                        int index = 0;
                        while (index < remaining.Count)
                        {
                            // An entry equal to the current end span is dropped, so the same span
                            // is not counted twice.
                            if (remaining[index].Equals(latest))
                            {
                                remaining.RemoveAt(index);
                            }
                            else if (remaining[index].mStartTime < latest.mEndTime)
                            {
                                // An overlapping span that ends later becomes the group's new end.
                                // The scan restarts from 0 because spans skipped earlier may now
                                // overlap the longer group; overlapping spans that end sooner are
                                // dropped as contained.
                                if (remaining[index].mEndTime > latest.mEndTime)
                                {
                                    latest = remaining[index];
                                    remaining.RemoveAt(index);
                                    index = 0;
                                    continue;
                                }
                                remaining.RemoveAt(index);
                            }
                            else
                            {
                                index++;
                            }
                        }
                        // Example: spans 10:00–10:05, 10:03–10:08 and 10:10–10:12 form groups of
                        // 480 s and 120 s, for 600 s in total. Spans that only touch are not
                        // merged, but their lengths add up the same.
                        total += (int)(latest.mEndTime - earliest.mStartTime).TotalSeconds;
                    }
                }
                return total;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Error occured when calculating queue state time.");
                Logger.Log(Level.Warning, ex);
                // Unlike the other methods here, this logs the error and then rethrows it to the
                // caller.
                throw;
            }
        }

        public void AddCallWaitingTime(Queue queue, double time)
        {
            if (queue != null)
            {
                string qid = queue.MakeKey();
                // Sums per queue key, so waits of 20 and 15 give 35. It also marks the
                // conversation as ACD and records the queue as affected.
                if (CallWaitingDurations.ContainsKey(qid))
                {
                    CallWaitingDurations[qid] += time;
                }
                else
                {
                    CallWaitingDurations[qid] = time;
                }
                this.IsACD = true;
                AddDeviceAffected(queue);
            }
        }
        #endregion State And Queue Times

        #region Blind Transfer Handling 
        internal bool IsBlindTransferred(ConvEvent cEvent)
        {
            bool status = false;
            try
            {
                // Only Release events are examined; any other event type returns false.
                if (cEvent.EventType == EventType.Release)
                {
                    string callingDevice = cEvent.GetDeviceIdByType(DeviceType.Initiator).Id;
                    string otherPartyDevice = cEvent.GetDeviceIdByType(DeviceType.OtherParty).Id;

                    // Skip the check for the future other(xref) links as they will only be there if the call has been blind transferred.
                    var lastEvent = Events.LastOrDefault(c => (c is ConversationEventData) && (c as ConversationEventData).ConversationEvent != null && (c as ConversationEventData).ConversationEvent.EventType == EventType.Established) as ConversationEventData;

                    // A blind transfer is reported when the releasing initiator differs from the
                    // last Established initiator and the release's other party is that initiator.
                    // Example: last Established started by B, Release with initiator A and other
                    // party B, gives true.
                    if (lastEvent?.ConversationEvent != null && lastEvent.ConversationEvent.GetDeviceIdByType(DeviceType.Initiator).Id != callingDevice
                        && otherPartyDevice != null &&
                        lastEvent.ConversationEvent.GetDeviceIdByType(DeviceType.Initiator).Id == otherPartyDevice)
                    {
                        var originalDevice = cEvent.GetDeviceIdByType(DeviceType.CalledDevice);

                        Logger.Log(this, Level.Debug, "Detected a BlindTransfer, CallingDevice [{0}] CalledDevice [{1}]"
                                                        , callingDevice, originalDevice == null ? "" : originalDevice.Id);
                        status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged, and the method returns false.
                Logger.Log(this, ex);
            }
            return status;
        }
        #endregion

        #region Request Help Handling
        internal bool IsRequestHelpCallingDeviceFromAgent(ConvEvent evt)
        {
            // Returns true only when a request-help name is stored and the event's initiator is an
            // Employee whose Name equals it exactly.
            string name = GetData(ConvMetadata.c_REQUEST_HELP_FROM_NAME);
            if (!string.IsNullOrEmpty(name))
            {
                Device d = evt.GetDeviceByType(DeviceType.Initiator);
                if (d is Employee && (d as Employee).Name == name)
                {
                    return true;
                }
            }
            return false;
        }
#endregion

    }
}
