/*
 * Holds the state of one tracked conversation for call record linking: flags, call identifiers,
 * time stamps, per-device and per-queue maps, and the string keys under which call info entries
 * are stored. Most members are plain properties that the event-processing logic reads and writes.
 * A few members have logic of their own: one resolves the destination device, one picks the oldest
 * global call id, and two maintain SIP silent-monitor entries in a concurrent dictionary, logging
 * and swallowing errors. Others accumulate per-queue transfer counts, build a call info snapshot
 * that appends serialized hold and transfer pairs, and clear hold initiators when the call first
 * becomes a conference.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CallControl;
using jaltaRen.CallControl.Events;
using Csla.C5;
using jaltaRen.Configuration;
using jaltaRen.Interfaces;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Common;
using Timer = System.Threading.Timer;
using jaltaRen.Framework.ContactCenterManagement;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    public abstract partial class ConvMetadata
    {
        public bool RecoveredCallIsACD = false;
        public bool IsHPiQ = false;
        public const string RequestHelpEnd = "End";
        public bool AddedToCallFinish = false;

        #region State Duration Array Values
        private bool mIsACD = false;
        private bool mIsFinished = false;
        /// <summary>
        /// Single stats object for the call. MitaiCallStats and MccCallStats both view it with an
        /// 'as' cast, so at most one of them is non-null, depending on the runtime type stored
        /// here.
        /// </summary>
        private DraleLioStats.BaseStats mDralelioCallStats = null;
        public Timer EventsBufferTimer = null;
        /// <summary>
        /// Plain List exposed as a public field. Anything sharing it with the EventsBuffer timer
        /// callback must coordinate access itself, because List gives no synchronization.
        /// </summary>
        public List<ConvEvent> EventsBuffer = new List<ConvEvent>();

        /// <summary>
        /// Set only inside the class, so the identity stays fixed from outside.
        /// </summary>
        public Guid UniqueID { get; private set; }
        public NodeTypes CallType { get; private set; }
        public MediaServer CurrentMedia { get; private set; }
        public MediaServer OriginatingMedia { get; set; }

        /// <summary>
        /// Only applicable to DraleLio-T. Ingored from DraleLio-MM since it came int the possesion later from Supervisor ovetakes the call.
        /// Collection to take care of the time when event is offered on multiple devices.
        /// </summary>
        private Dictionary<string, DateTime> mTimeOfferedToDevice = new Dictionary<string, DateTime>();
        /// <summary>
        /// Flag for events on this call that share identical time stamps.
        /// </summary>
        private bool mHasNonCompliantEventsWithSameTimeStamps = false;
        private BaseRecord m_currentCallData;
        private bool m_isConference;
        private ConvAgent _nativeTransferringDevice;

        /// <summary>
        /// Keys under which call info entries are stored and looked up. The string values are what
        /// gets matched, and several differ from the constant names (for example
        /// "AgentAndAnsweringQueue", "LastAgentGrpOffered", "TransferInitiators"). Renaming a
        /// constant is harmless, but changing a value changes the key.
        /// </summary>
        public const string c_AgentAndQueue = "AgentAndAnsweringQueue";
        public const string c_AgentCallLegId = "AgentCallLegId";
        public const string c_ANI_KEY = "PFANI";
        public const string c_Call_ID = "CallIds";
        public const string c_CallbackPreferredDateTime = "CallbackPreferredDateTime";
        public const string c_CallbackTimeReceived = "CallbackTimeReceived";
        public const string c_CALLER_NAME_KEY = "PFCALLERNAME";
        public const string c_CallForwardFrom = "CallForwardFrom";
        public const string c_CALLPARTICIPANTS = "CallParticipants";
        public const string c_COLLECTED_DIGITS_KEY = "PFCOLLECTEDDIGITS";
        public const string c_COLLECTED_INFO_KEY = "PFCOLLECTEDINFO";
        public const string c_CONFERENCEINFO = "IsConference";
        public const string c_DNIS_KEY = "PFDNIS";
        public const string c_DNIS_NAME_KEY = "PFDNISNAME";
        public const string c_FROM_ADDRESS = "FromAddress";
        public const string c_FROM_NAME = "FromName";
        public const string c_GLOBAL_CALL_ID = "GlobalCallId";
        public const string c_GlobalCallIDsList = "GlobalCallIDs";
        public const string c_HangupOnRemoveHold = "HangupOnRemoveHold";
        public const string c_HOLDINITIATORHELDDEVICE = "HoldInitiatorHeldDevice";
        public const string c_InviteInitiator = "InviteInitiator";
        public const string c_IsCallbackConference = "IsCallbackConference";
        public const string c_LAST_ACCOUNT_CODE_SET = "LastAccountCodeSet";
        public const string c_LAST_AGENT_GROUP_ANSBY = "LastAgentGroupAnsBy";
        public const string c_LAST_AGENT_GROUP_OFFERED = "LastAgentGrpOffered";
        public const string c_NEW_SCREENPOP_VARIABLE = "NewScreenPopVariable";
        public const string c_OLDEST_GLOBAL_CALL_ID = "OldestGlobalCallId";
        /// <summary>
        /// Unlike the other constants, this value is lower case and contains a space. Comparisons
        /// against it must use the exact text.
        /// </summary>
        public const string c_OutboundCall = "outbound call";
        public const string c_OUTBOUNDCALLTYPE = "OutboundCallType";
        public const string c_PathRedirectedTo = "PathRedirectedTo";
        public const string c_PRIMARY_GLOBAL_CALL_ID = "PrimaryGlobalCallId";
        public const string c_QUEUE_KEY = "Queue";
        public const string c_RECEIVING_AGENT_KEY = "ReceivingAgent";
        public const string c_RECEIVING_EXTENSION_KEY = "ReceivingExtension";
        public const string C_Redirect = "Redirect";
        public const string c_REQUEST_HELP_FROM_NAME = "RequestHelpFromName";
        public const string c_REQUEST_HELP_INFO = "RequestHelpInfo";
        public const string c_REQUEST_HELP_STATE = "RequestHelpState";
        public const string c_REQUEST_HELP_SUPERVISORID = "SupervisorID";
        public const string c_ScreenPopOnRingingUrl = "ScreenPopOnRinging";
        public const string c_SECONDARY_GLOBAL_CALL_ID = "SecondaryGlobalCallId";
        public const string c_SENDING_AGENT_KEY = "SendingAgent";
        public const string c_SENDING_EXTENSION_KEY = "SendingExtension";
        public const string c_SUBJECT = "Subject";
        public const string c_SUPERVISOR_CALL_ID = "SupervisorCallID";
        public const string C_TIME_AGENT_ESTABLISHED = "TimeAgentEstablished";
        public const string C_TIME_ENTERED_QUEUE = "TimeEnteredQueue";
        public const string C_TIME_LAST_ACCOUNT_CODE_SET = "TimeLastAcctCodeSet";
        public const string C_TIME_OF_LAST_AGENT_RESPONSE = "TimeOfLastAgentResponse";
        public const string C_TIME_OF_LAST_CUSTOMER_RESPONSE = "TimeOfLastCustomerResponse";
        public const string C_TIME_OFFERED_TO_AGENT = "TimeOfferedToAgent";
        public const string c_TO_ADDRESS = "ToAddress";
        public const string c_TO_NAME = "ToName";
        public const string C_TRANSFER_COUNT = "TransferCount";
        public const string c_TransferInitiator = "TransferInitiators";
        public const string c_TransferringState = "TransferringState";
        public const string c_VERIFIED_COLLECTED_DIGITS_KEY = "PFVERIFIEDCOLLECTEDDIGITS";

        /// <summary>
        /// Reads the stored c_TO_ADDRESS value through GetData and asks the device manager for a
        /// device with that SIP endpoint. The device's PKey is returned when one matches.
        /// </summary>
        internal Guid GetToId()
        {
            var device = this.MyDeviceMgr.GetDeviceBySipEndpoint(this.GetData(c_TO_ADDRESS));
            if (device != null)
            {
                return device.PKey;
            }
            else
            {
                // Guid.Empty means no device was found for the address, so callers must treat
                // Empty as "not found" rather than as a real key.
                return Guid.Empty;
            }
        }
        public Guid FutureQueueKey { get; set; }
        public Queue Queue { get; set; }

        public Guid PreviousQueuePkey { get; set; }

        public bool NonACDSupTransToQueue { get; private set; }
        public Guid OriginalQueueKey { get; set; }

        public StatisticMgr MyDeviceMgr { get; private set; }
        protected ConversationTracker Tracker { get; private set; }
        /// <summary>
        /// Returns the key with the earliest time in GloballCallidsByTime, but only when there are
        /// at least two entries. With zero or one entry the result is string.Empty. Example: {"a":
        /// 10:00, "b": 09:00} yields "b".
        /// </summary>
        public string OldestCallId
        {
            get
            {
                if (this.GloballCallidsByTime.Count > 1)
                {
                    // OrderBy is a stable sort, so when two ids share the earliest time, the one
                    // enumerated first wins.
                    return this.GloballCallidsByTime.OrderBy(kvp => kvp.Value).First().Key;
                }
                return string.Empty;
            }
        }

        public ObservableDictionary<Guid, string> CallParticipants { get; private set; }
        public HashSet<string> MonitoringDevices { get; set; }
        public HashSet<string> MonitoredDevices { get; set; }
        public ConcurrentDictionary<string, string> SipSilentMonitorSupervisors { get; set; }

        /// <summary>
        /// Stores the silent-monitor level under the supervisor key as the enum's name text, not as
        /// its numeric value. An existing key is overwritten through the indexer; a new key goes in
        /// through TryAdd, and only a successful add is logged.
        /// </summary>
        public void AddOrUpdateSipSilentMonitor(string key, SilentMonitorLevel value)
        {
            try
            {
                if (this.SipSilentMonitorSupervisors.ContainsKey(key))
                {
                    this.SipSilentMonitorSupervisors[key] = value.ToString();
                    Logger.Log(this, Level.Debug, "Update key:[{0}], value:[{1}] in SipSilentMonitorSupervisors", key, value);
                }
                else
                {
                    if (this.SipSilentMonitorSupervisors.TryAdd(key, value.ToString()))
                    {
                        Logger.Log(this, Level.Debug, "Added key:[{0}], value:[{1}] in SipSilentMonitorSupervisors", key, value);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, ex.ToString());
            }
        }

        /// <summary>
        /// Removes the supervisor entry if present and logs the removal. A key that is absent is a
        /// silent no-op, and exceptions are logged and swallowed as in AddOrUpdateSipSilentMonitor.
        /// </summary>
        public void RemoveSipSilentMonitor(string key)
        {
            try
            {
                string value;
                if (this.SipSilentMonitorSupervisors.ContainsKey(key) &&
                    this.SipSilentMonitorSupervisors.TryRemove(key, out value))
                {
                    Logger.Log(this, Level.Debug, "Removed key:[{0}] from SipSilentMonitorSupervisors", key);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, ex.ToString());
            }
        }

        public bool HasCalledItself { get; set; }
        public bool fsOutCallToQueue { get; set; }

        #endregion

        #region "SummData Properties"

        /// <summary>
        /// IsRealTime dereferences Tracker directly, so reading it while IsAttachedToTracker is
        /// false throws. Check IsAttachedToTracker first.
        /// </summary>
        public bool IsAttachedToTracker { get { return this.Tracker != null; } }
        public bool? IsRealTime { get { return this.Tracker.Realtime; } }

        public string PFDNIS { get { return GetDetail(CallEventDetailType.PFDNIS); } }
        public string ANI { get; set; }
        public string DNIS { get; set; }

        public string RecievingAgentKey { get; set; }
        public string OutboundDestination { get; set; }
        public string AltertingDevice { get; set; }

        public DNISDigits DnisDigits { get; set; }

        public BaseRecord CurrentCallData
        {
            get { return m_currentCallData; }
            set { m_currentCallData = value; }
        }

        public ConvEvent CurrentEvent { get; set; }

        public string IQPort { get; set; }
        public bool IsMCCJunkOrNoReply { get; set; }

        /// <summary>
        /// A port counts as valid when it is neither null nor empty. IVRExit and IVREnter depend on
        /// this check.
        /// </summary>
        public bool HasValidIQPort { get { return IsValidIQPort(this.IQPort); } }

        protected bool IsValidIQPort(string port)
        {
            return !String.IsNullOrEmpty(port);
        }

        /// <summary>
        /// Events hands out the live list, so changes made through it affect this conversation.
        /// SortedEvents builds a new list from sortedEvents' values on every read, so edits to that
        /// copy are not kept.
        /// </summary>
        public List<CallEventData> Events { get { return events; } }
        public List<CallEventData> SortedEvents { get { return sortedEvents.Values.ToList(); } }
        public int EventCount { get { return this.events.Count; } }

        /// <summary>
        /// Gets the Time that this conversation was offered to the system.
        /// </summary>
        public DateTime TimeOfferedToSystem { get; protected set; }

        /// <summary>
        /// Gets the Time that this conversation was offered to the agent.
        /// </summary>
        public DateTime TimeOfferedToAgent { get; protected set; }

        /// <summary>
        /// Gets the last event time.
        /// </summary>
        public DateTime LastEventTime { get; protected internal set; }
        /// <summary>
        /// Both IVR times read as DateTime.MinValue unless HasValidIQPort is true. The IVREnter
        /// setter still stores its value, which becomes visible once a valid IQPort is set.
        /// </summary>
        public DateTime IVRExit { get { return HasValidIQPort ? m_dtIVRExit : DateTime.MinValue; } }
        public DateTime IVREnter { get { return HasValidIQPort ? m_dtIVREnter : DateTime.MinValue; } set { m_dtIVREnter = value; } }
        public Dictionary<string, DateTime> CallEnteredIVR { get; set; }
        public Dictionary<string, DateTime> CallExitedIVR { get; set; }
        public Dictionary<string, DateTime> CallTerminatedIVR { get; set; }
        public List<string> QueuedOfferredCallIds { get; set; }
        /// <summary>
        /// TimeCreated is backed by m_dtCreated.
        /// </summary>
        public DateTime TimeCreated { get { return m_dtCreated; } set { m_dtCreated = value; } }

        public bool IgnoreNativeEvents { get; set; }

        public string CallBackRequestCallerNumber { get; set; }

        public int LoggedOutParkDuration { get; set; }

        public DateTime LastLoggedOutTime { get; set; }

        public Agent ParkingAgent { get; set; }

        public int TransferCount { get; set; }

        public string DefaultGlobalCallId { get; protected set; }

        public string OriginalGlobalCallId { get { return mOriginalCall; } set { mOriginalCall = value; } }
        public DateTime OriginalGlobalCallIdTime { get; protected set; }
        public string PreLinkOriginalGlobalCallId { get; protected set; }
        public string ProspectOriginalCallId { get; protected set; }

        public string DeclineAgentsLegId { get; set; }

        public HashSet<string> GlobalCallIDs { get; private set; }
        public HashSet<string> LocalCallIDs { get; protected set; }

        /// <summary>
        /// Source for OldestCallId. The time values decide which id counts as oldest.
        /// </summary>
        public Dictionary<string, DateTime> GloballCallidsByTime { get; set; }

        public HashSet<string> AgentAndAnsweringQueue { get; protected set; }

        /// <summary>
        /// KEY : the device that put the call on hold. VALUE : the device that was holded.
        /// </summary>
        /// KEY : the call ID of the device that put the call on hold. VALUE : the maintained globalCallID of the device that was holded.
        public Dictionary<string, string> HoldInitiatorHeldDevicePair { get; protected set; }

        /// <summary>
        /// Key is first leg transferring device local callid, value is the second lotransferring device local callid.
        /// </summary>
        public Dictionary<string, string> TransferInitiators { get; protected set; }

        /// <summary>
        /// Key is the QueueKey, value is a list of times during which this call was unanswered and repollable on a specific queue.
        /// </summary>
        public HashDictionary<Guid, List<DequeuedUnansweredData>> DequeuedUnansweredQueues { get; protected set; }
        public HashDictionary<Guid, List<AbandonedCallsData>> AbandonedCallsByAgent { get; protected set; }
        /// <summary>
        /// Value is an int counter per device key.
        /// </summary>
        public Dictionary<Guid, int> RequeuedDevices { get; protected set; }
        /// <summary>
        /// Key is the device's call id, value is the deviceId of the device. This could be participants of a conference as well as the main line parties.
        /// </summary>
        public ConcurrentDictionary<string, DeviceId> CallInfoParticipants { get; protected set; }

        /// <summary>
        /// Key is the DeviceId, Value is the CallInfoId.
        /// </summary>
        public Dictionary<string, string> CallIdsByDeviceIds { get; protected set; }

        /// <summary>
        /// Key is the DeviceId, Value is the list of ConferenceIds.
        /// </summary>
        public Dictionary<string, HashSet<string>> ConferenceIdsByDeviceIds { get; protected set; }

        /// <summary>
        /// Key is the target CreditlayerOutAct Queue, global call id is the call id before the first transfer out event occurs towards the credit layer queue.
        /// TransferToAgent is a count of transfer events that occur towards an agent on the credit layer queue.
        /// TransferToNotAgent is a count of transfer events that occur that are not towards an agent on the credit layer queue.
        /// TransferToUnknown is a count of transfer event that may occur to an agent on the credit layer queue, we cant be sure until it terminates.
        /// </summary>
        public Dictionary<Queue, QueueTransferCounts> CreditQueueTransferOutCounts { get; set; }

        /// <summary>
        /// True if this call is transferred to an unknown location. if it becomes the same as the CreditGlobalCallId it is credited as a transfer out for stats.
        /// 
        /// </summary>
        public bool TransferToUnknownCredited { get; set; }

        /// <summary>
        /// Adds one transfer-out to the count kept for creditQueue, either as a transfer to an
        /// agent or as one not to an agent. The call does nothing when CreditQueueTransferOutCounts
        /// is null. Entries are keyed by the Queue object, so matching follows Queue's equality.
        /// </summary>
        public void SetQueueCallTransferredToAgent(Queue creditQueue, bool isToAgent)
        {
            if (this.CreditQueueTransferOutCounts != null)
            {
                QueueTransferCounts count = new QueueTransferCounts();

                // Exactly one of the two counters gets 1, so this record represents a single
                // transfer.
                count.TransferToAgent += (isToAgent == true) ? 1 : 0;
                count.TransferToNotAgent += (isToAgent == false) ? 1 : 0;
                count.TransferToUnknownEventTime = DateTime.MinValue;

                // Example: the first call with isToAgent true inserts {ToAgent 1, ToNotAgent 0},
                // and a later call with false makes it {1, 1}. Only a newly inserted entry gets
                // TransferToUnknownEventTime set to MinValue; an existing entry keeps its value.
                if (this.CreditQueueTransferOutCounts.ContainsKey(creditQueue))
                {
                    this.CreditQueueTransferOutCounts[creditQueue].TransferToAgent += count.TransferToAgent;
                    this.CreditQueueTransferOutCounts[creditQueue].TransferToNotAgent += count.TransferToNotAgent;
                }
                else
                {
                    this.CreditQueueTransferOutCounts.Add(creditQueue, count);
                }
            }
        }

        public bool IsACD
        {
            get
            {
                return (mIsACD);
            }
            set
            {
                mIsACD = value;
            }
        }

        public bool IsParked { get; set; }

        public Guid? AgentAcceptedWorkItemCorrelationId { get; set; }

        public bool IsBeingRetrieved { get; set; }

        /// <summary>
        /// Array of per-device integer maps. Its meaning per index is defined where it is filled.
        /// </summary>
        private ConcurrentDictionary<Guid, int>[] StateDurations { get; set; }
        public Dictionary<Guid, AccCodeEntry> LastAccCodeEntryByAgent { get; set; }
        private ConcurrentDictionary<Guid, List<QueueStateDuration>[]> QueueStateDurations { get; set; }

        protected Dictionary<string, double> CallWaitingDurations { get; set; }

        /// <summary>
        /// Stores the last known queue a call event was on for a specific device
        /// </summary>
        public Dictionary<string, Queue> QueueForDevice { get; set; }

        public Dictionary<string, HashSet<Queue>> InterflowedQueueForDevice { get; set; }

        public Dictionary<Guid, List<CallSegmentInfo>> CallSegmentInfos { get; protected set; }

        public Dictionary<Guid, Tuple<DateTime, Guid>> AnsweringAgentGroup { get; set; }

        public Dictionary<string, ANIDigits> ANIForDevice { get; set; }

        /// <summary>
        /// Stores all the devices that have been summarized in this conversation already
        /// </summary>
        private HashSet<Guid> SummarizedDevices { get; set; }

        internal HashSet<Device> DevicesAffected { get; set; }

        internal Dictionary<Guid, List<AccCode>> AccountCodesEnteredByAgents { get; set; }

        public Dictionary<AccCodeEntry, double> AccountCodesByAgentByQueue { get; set; }

        /// <summary>
        /// True only when ANI and DNIS are equal and both are set. The null checks are needed
        /// because two nulls compare equal with ==.
        /// </summary>
        internal bool IsSelfCalling()
        {
            return ANI == DNIS && ANI != null && DNIS != null;
        }

        public ObservableDictionary<string, string> RequestHelpByAgent { get; set; }
        public Dictionary<string, List<string>> RequestHelpBySupervisor { get; set; }
        private Dictionary<string, string> SupervisorCallIDs { get; set; }
        public Dictionary<string, bool> TransferredIn { get; set; }
        public Dictionary<string, bool> TransferredOut { get; set; }
        public Dictionary<string, bool> Conferenced { get; set; }
        public Dictionary<string, ConvEvent> LastTransfer { get; set; }
        public List<string> ConferencedLineParty { get; set; }

        /// <summary>
        /// KEY is the Device, VALUE is Inboxitemstate.
        /// </summary>
        private Dictionary<Device, List<Tuple<InboxItemState, string>>> DevicesByOriginalInbox { get; set; } //Have to preserver insertion order.

        public ConvAgent NativeTransferringDevice
        {
            get { return _nativeTransferringDevice; }
            set { _nativeTransferringDevice = value; }
        }

        public string NativeTransferCallid { get; set; }
        public string NativeTransferredCallid { get; set; }

        /// <summary>
        /// Devices and DeviceStates both expose deviceStates directly, and Devices is a live view
        /// of its keys.
        /// </summary>
        public IEnumerable<CallEventDevice> Devices { get { return deviceStates.Keys; } }
        public Dictionary<CallEventDevice, CallEventDeviceState> DeviceStates { get { return deviceStates; } }

        public bool IsCallCreatedByServiceInititated { get; set; }
        public bool IsCallCreatedForTransfer { get; set; }
        public bool IsCallTransferredToQueue { get; set; }
        /// <summary>
        /// IsFinished is backed by mIsFinished.
        /// </summary>
        public bool IsFinished { get { return mIsFinished; } set { mIsFinished = value; } }
        public bool IsValidToCalculateStatistics { get; set; }
        public bool IsKilled { get; set; }
        public bool IsCleanedUp { get; protected set; }

        /// <summary>
        /// Each read returns a new dictionary copied from m_callInfoMap, so callers can change it
        /// without touching the stored map. The hold-initiator and transfer-initiator pairs are
        /// then added, each serialized and flagged false, but only when non-empty.
        /// </summary>
        public Dictionary<string, Tuple<string, bool>> CallInfoMap
        {
            get
            {
                Dictionary<string, Tuple<string, bool>> callInfoMap = new Dictionary<string, Tuple<string, bool>>(m_callInfoMap);

                //add others
                string pairString = string.Empty;
                pairString = GetPairStringFromDictionary(this.HoldInitiatorHeldDevicePair);
                if (pairString != string.Empty)
                {
                    // Dictionary.Add throws if the stored map already has this key, so
                    // m_callInfoMap must never contain c_HOLDINITIATORHELDDEVICE or
                    // c_TransferInitiator itself.
                    callInfoMap.Add(c_HOLDINITIATORHELDDEVICE, new Tuple<string, bool>(pairString, false));
                }

                pairString = GetPairStringFromDictionary(this.TransferInitiators);
                if (pairString != string.Empty)
                {
                    callInfoMap.Add(c_TransferInitiator, new Tuple<string, bool>(pairString, false));
                }

                return callInfoMap;
            }
            set
            {
                // The setter replaces the stored map reference; the serialized pairs are produced
                // on read and never stored.
                this.m_callInfoMap = value;
            }
        }

        /// <summary>
        /// Serializes each pair as key;value| with a trailing pipe. For example {"A":"B","C":"D"}
        /// becomes "A;B|C;D|". An empty dictionary gives string.Empty, which the getter uses to
        /// skip the entry, and a null dictionary throws at the foreach.
        /// </summary>
        private string GetPairStringFromDictionary(Dictionary<string, string> dictionaryToString)
        {
            string pairString = string.Empty;
            foreach (KeyValuePair<string, string> pair in dictionaryToString)
            {
                pairString += pair.Key + ";" + pair.Value + "|";
            }

            return pairString;
        }

        /// <summary>
        /// Projects only the stored entries to their string values, dropping the bool flag. Unlike
        /// CallInfoMap, it does not include the hold or transfer pair entries.
        /// </summary>
        public Dictionary<string, string> CallInfoMapNoIVRFlag
        {
            get
            {
                return this.m_callInfoMap.ToDictionary(keyPair => keyPair.Key, keyPair => keyPair.Value.Item1);
            }
        }

        /// <summary>
        /// Returns null when the stored stats are missing or of the multimedia type.
        /// </summary>
        public DraleLioStats.MiTAIFacts.MitaiCallStats MitaiCallStats
        {
            get { return this.mDralelioCallStats as DraleLioStats.MiTAIFacts.MitaiCallStats; }
        }

        /// <summary>
        /// Returns null when the stored stats are missing or are not MultiMediaStats.
        /// </summary>
        public DraleLioStats.MultiMediaFacts.MultiMediaStats MccCallStats
        {
            get { return this.mDralelioCallStats as DraleLioStats.MultiMediaFacts.MultiMediaStats; }
        }

        /// <summary>
        /// The SegmentID of the CB conference segment while the call is being distributed to the agent.
        /// It is cleared in IDLE state.
        /// </summary>
        public ConversationDetailSegment ActiveSegment { get; set; }

        public string SilentMonitoringCallId { get; set; }
        /// <summary>
        /// Segments keyed by a long id.
        /// </summary>
        public Dictionary<long, ConversationDetailSegment> Segments { get; set; }

        public bool DeviceDomainSet { get; protected set; }
        public DeviceDomain ANIDomain { get; set; }
        public DeviceDomain CalledDomain { get; set; }

        /// <summary>
        /// Entering a conference clears all hold initiators, but only on the false-to-true
        /// transition, so setting true again leaves current holds alone. Every set, including one
        /// with an unchanged value, writes "True" or "False" under c_CONFERENCEINFO.
        /// </summary>
        public bool IsConference
        {
            get { return m_isConference; }
            set
            {
                //Only clear all hold initiators if we have transitioned from non conference to conference.
                if (value && !m_isConference)
                    this.ClearAllHoldInitiators();

                m_isConference = value;
                this.UpdateCallInfo(c_CONFERENCEINFO, m_isConference.ToString(), true, false);
            }
        }
        public bool WasEverInConference { get; set; }

        public bool IsNativeConference { get; set; }
        public bool IsNativeHold { get; set; }

        public bool IsEstablished { get; protected set; }

        public ConvAgent TaggedToRecieveACDCall { get; set; }
        public bool Native { get; set; }

        /// <summary>
        /// TimeOfLastStateChange is backed by mTimeOfLastStateChange and can be set only inside the
        /// class hierarchy.
        /// </summary>
        public DateTime TimeOfLastStateChange
        {
            get { return this.mTimeOfLastStateChange; }
            protected set { this.mTimeOfLastStateChange = value; }
        }

        public bool MarkedAsStale { get; set; }

        #endregion
    }
}
