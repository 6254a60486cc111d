/*
 * Links the call-control and IVR data coming from each media server into one ConvMetadata object
 * per conversation and keeps those objects indexed by every global call ID they have gained.
 * Incoming IVR client data goes through AddClientCallDetails, which finds or creates the
 * conversation, merges any conversations that share a newly reported global ID, updates its
 * key/value data and then pushes caller details to the queue's VisualQ call data. Lookups,
 * annotations, transfer counts and the orphan check all resolve calls through the same
 * CallsByGlobalCallIDs map, so a conversation reached by any of its IDs is the same shared object.
 * Pulse throttles the periodic AuditCalls, and CurrentTime follows the wall clock in realtime but
 * a media server's ACD clock otherwise.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Timers;
using System.Configuration;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Configuration.BusinessObjects;

using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

using jaltaRen.RTStream;
using jaltaRen.CallControl.Events;
using Elderix.PlatformGateway.Messaging;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    public partial class ConversationTracker
    {
        /// <summary>
        /// Plain Dictionary, not a concurrent one, mapping a caller number to a display name;
        /// AddOrUpdateCallerNameAndNumberMapping decides when an entry may be overwritten.
        /// </summary>
        public Dictionary<string, string> CallerNameByNumber = new Dictionary<string, string>();
        public event ConvExpiredEventHandler OnConvExpired;

        public EventHandler<ConvStateChangedEventArgs> OnCallReceived;
        public EventHandler<ConvStateChangedEventArgs> OnCallEstablished;
        public EventHandler<ConvStateChangedEventArgs> OnCallEnded;
        public EventHandler<ConvStateChangedEventArgs> OnCallConferenced;
        public EventHandler<ConvStateChangedEventArgs> OnDeviceDropped;
        public EventHandler<ConvStateChangedEventArgs> OnCallCleared;

        /// <summary>
        /// Starts at construction time, so Pulse runs the first audit only after one full audit
        /// interval has passed.
        /// </summary>
        private DateTime LastAudit = DateTime.Now;
        private Statistics.StatisticMgr m_deviceMgr = null;
        private StreamWriter m_sw = null;
        private DraleLioStats.StatisticWriterStream m_dralelioStatsStream = null;

        #region Fields
        private readonly bool mScreenPopExtraLogging;
        private bool mRealtime;
        private int mNumAuditChecks = 0;

        private const int c_MiTAI_LOG_FILE_SIZE = 5120000;
        public const int CALL_KILL_TIME_SECONDS_DEFAULT = 5;

        /// <summary>
        /// Concurrent maps from call IDs to conversations; the same ConvMetadata can be stored
        /// under several keys at once.
        /// </summary>
        private ConcurrentDictionary<string, ConvMetadata> mCallsByMitaiTradCallID = new ConcurrentDictionary<string, ConvMetadata>();
        private ConcurrentDictionary<string, ConvMetadata> mCallsFromIQByDN = new ConcurrentDictionary<string, ConvMetadata>();
        private ConcurrentDictionary<string, ConvMetadata> mCallsFromIQByTradCallID = new ConcurrentDictionary<string, ConvMetadata>();
        #endregion
        #region ConvManagement
        //filled by signals from the mitai link process indicating end of calls
        protected ConcurrentDictionary<string, string> mCallsToFinish = new ConcurrentDictionary<string, string>();
        private DateTime m_dtLastProcessCallsToFinish = DateTime.MinValue;
        //check call queue stage every 5 seconds
        private readonly TimeSpan c_PROCESS_CALLS_QUEUED_FOR_COMPLETION = (Global.IsOnDemandSummarizeMode ? TimeSpan.FromMinutes(1) : TimeSpan.FromSeconds(5));

        /// <summary>
        /// Port names whose IVR data AddClientCallDetails drops, checked only while running in
        /// realtime.
        /// </summary>
        private Dictionary<string, string> mPortIgnoreList = new Dictionary<string, string>();

        /// <summary>
        /// Keyed by media server ID; when non-empty, AddClientCallDetails accepts data only from
        /// media servers listed here.
        /// </summary>
        private Dictionary<string, MediaServer> m_monitoredMedias = new Dictionary<string, MediaServer>();

        private readonly Dictionary<Device, CallEventDevice> mDeviceMap = new Dictionary<Device, CallEventDevice>();

        private List<string> mIgnoreDNList = new List<string>();
        #endregion

        /// <summary>
        /// Sets up both global-ID maps first, so lookups made while the monitored-media and port
        /// lists are being filled find empty maps rather than null.
        /// </summary>
        public ConversationTracker(StatisticMgr deviceMgr)
        {
            this.CallsByGlobalCallIDs = new ConcurrentDictionary<string, ConvMetadata>();
            this.ParkedCallsByGlobalCallIDs = new ConcurrentDictionary<string, ConvMetadata>();

            m_deviceMgr = deviceMgr;

            // TryParse also writes false when the setting is missing or not a boolean, so extra
            // screen-pop logging stays off unless the value parses as true.
            this.mScreenPopExtraLogging = false;
            bool.TryParse(ConfigurationManager.AppSettings["ScreenPopExtraLogging"], out this.mScreenPopExtraLogging);

            PopulateMonitoredMedias();
            PopulatePortIgnoreList();

            // The release limit is the configured end-call threshold plus five; a threshold of 10
            // gives 15 hangups.
            this.CompleteCallReleaseLimit = jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EndCallThreshold + 5;

            this.StaleCallLimitsInSeconds = new StaleCallLimitsInSecondsStruct();
            SetStaleThresholds(settings);
            this.TraceFlushingEnabled = true;
            CallDetailTracking = false;
        }

        #region Properties
        public bool LogEventsToFile { get; set; }

        /// <summary>
        /// Several global IDs can point at conversations with the same UniqueID, so the count
        /// dedupes on UniqueID: three map keys whose values carry two distinct UniqueIDs give 2.
        /// </summary>
        public int UniqueCallCount
        {
            get
            {
                Dictionary<Guid, Guid> unique = new Dictionary<Guid, Guid>();
                foreach (var kvp in this.CallsByGlobalCallIDs)
                {
                    unique[kvp.Value.UniqueID] = kvp.Value.UniqueID;
                }
                return unique.Count;
            }
        }

        public Statistics.StatisticMgr DeviceMgr
        {
            get { return m_deviceMgr; }
            set { m_deviceMgr = value; }
        }

        /// <summary>
        /// Created on first access and then reused for the life of the tracker.
        /// </summary>
        public DraleLioStats.StatisticWriterStream DralelioStatStream
        {
            get
            {
                if (m_dralelioStatsStream == null)
                {
                    //in the call tracker, for its own purposes, we add a suffix to the file name to differentiate it
                    //between all the other dralelio stats
                    m_dralelioStatsStream = new DraleLioStats.StatisticWriterStream(true);
                }
                return m_dralelioStatsStream;
            }
        }

        /// <summary>
        /// Setting the flag also writes an info log entry with the new value.
        /// </summary>
        public bool Realtime
        {
            get { return this.mRealtime; }
            set
            {
                this.mRealtime = value;
                Logger.Log(Level.Info, "MitaiCallTracking:SetRealtime - Mitai linker is running in realtime [{0}]", value);
            }
        }

        public bool TraceFlushingEnabled { get; set; }

        public MediaServer TimeKeepingMedia { get; set; }

        /// <summary>
        /// Realtime uses the wall clock; otherwise the ACD time of TimeKeepingMedia is used when
        /// one is set, which lets replayed data keep its own timeline, and the wall clock is the
        /// fallback when none is set.
        /// </summary>
        public virtual DateTime CurrentTime
        {
            get
            {
                if (this.Realtime)
                    return DateTime.Now;
                if (this.TimeKeepingMedia != null)
                    return this.TimeKeepingMedia.ACDTime;
                return DateTime.Now;
            }
        }

        private StaleCallLimitsInSecondsStruct mStaleCallLimitsInSeconds;
        public StaleCallLimitsInSecondsStruct StaleCallLimitsInSeconds { get { return mStaleCallLimitsInSeconds; } private set { mStaleCallLimitsInSeconds = value; } }

        //set when processing hangup events - this is the number of hangups the process tracker must see to know all legs of the call have been hung up
        public int CompleteCallReleaseLimit { get; protected set; }
        #endregion

        #region ConvMetadata
        public ConcurrentDictionary<string, ConvMetadata> CallsByGlobalCallIDs { get; private set; }

        public ConcurrentDictionary<string, ConvMetadata> ParkedCallsByGlobalCallIDs { get; private set; }

        public int ActiveCalls { get; protected set; }

        /// <summary>
        /// Number of entries currently in mCallsToFinish.
        /// </summary>
        public int CallsSlatedForFinish
        {
            get { return this.mCallsToFinish.Count; }
        }
        #endregion

        #region ConvLinking Behaviors

        public bool CallDetailTracking { get; private set; }

        /// <summary>
        /// A new number is always added. An existing number keeps its name unless the new name is
        /// non-empty and isNameConfiguredInYSE is true, so a name from that source overrides
        /// earlier ones and an empty name never wipes a stored one.
        /// </summary>
        public void AddOrUpdateCallerNameAndNumberMapping(string number, string name, bool isNameConfiguredInYSE = false)
        {
            if (!this.CallerNameByNumber.ContainsKey(number))
            {
                this.CallerNameByNumber.Add(number, name);
            }
            else
            {
                if (!string.IsNullOrEmpty(name) & isNameConfiguredInYSE)
                {
                    this.CallerNameByNumber[number] = name;
                }
            }
        }

        /// <summary>
        /// Returns an empty string, never null, for a null, empty or unknown number.
        /// </summary>
        public string GetCallerNameByNumber(string number)
        {
            if (!string.IsNullOrEmpty(number) && this.CallerNameByNumber.ContainsKey(number))
            {
                return this.CallerNameByNumber[number];
            }

            return string.Empty;
        }

        public void EnableDebugDetailsTracking(bool enable)
        {
            this.CallDetailTracking = enable;
        }

        /// <summary>
        /// Runs the audit at once, skipping the interval check that Pulse applies.
        /// </summary>
        public void PulseForUnitTest()
        {
            AuditCalls();
        }

        /// <summary>
        /// Throttles AuditCalls by wall-clock time, not CurrentTime. With
        /// Global.AuditCallsEveryXSeconds at 30, a Pulse 10 seconds after the last audit returns at
        /// once, and one at 31 seconds audits and resets LastAudit.
        /// </summary>
        public void Pulse()
        {
            if (DateTime.Now - this.LastAudit < TimeSpan.FromSeconds(Global.AuditCallsEveryXSeconds))
            {
                return;
            }
            
            this.LastAudit = DateTime.Now;
            AuditCalls();
        }
        #endregion
        #region Misc interaction
        /// <summary>
        /// Finds tracked calls that no media server reports as active. Each entry in
        /// activeCallsAllMedia is one media server's list of live call events; a conversation is
        /// orphaned when none of its GlobalCallIDs equals any event's ConnectionID.CallId and it is
        /// not already finished.
        /// </summary>
        public List<ConvMetadata> CheckConversations(List<List<ConversationEvent>> activeCallsAllMedia)
        {
            if (activeCallsAllMedia == null)
            {
                // Null input means the active-call lists could not be gathered, so null is
                // returned instead of an empty list to avoid treating every call as orphaned.
                return null;
            }

            // Works on a snapshot so calls added or removed during the scan do not disturb the
            // loops.
            var allCallsCopyDictionary = new Dictionary<string, ConvMetadata>(GetAllLinkedCalls());

            var orphanedCalls = new List<ConvMetadata>();

            foreach (ConvMetadata metadata in allCallsCopyDictionary.Values)
            {
                ConversationEvent activeCall = null;
                foreach (var possibleElderixCallId in metadata.GlobalCallIDs)
                {
                    foreach (var mediaCalls in activeCallsAllMedia)
                    {
                        // A null list for any media aborts the whole check with null. The check
                        // only runs inside the loops, so with no tracked calls the result is an
                        // empty list even when some media list is null.
                        if (mediaCalls == null)
                        {
                            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "Cannot check for orphaned calls, since some of the connected media do not support it.");
                            return null;
                        }

                        for (int i = 0; i < mediaCalls.Count; i++)
                        {
                            if (mediaCalls[i].ConnectionID.CallId.Equals(possibleElderixCallId))
                            {
                                activeCall = mediaCalls[i];
                                break;
                            }
                        }

                        // The breaks stop at the first match, first across events, then across
                        // media, then across the call's global IDs.
                        if (activeCall != null)
                            break;
                    }

                    if (activeCall != null)
                        break;
                }

                //we couldn't locate the call anywhere in the server
                if (activeCall == null && !metadata.IsFinished)
                {
                    orphanedCalls.Add(metadata);
                }

            }

            return orphanedCalls;
        }

        /// <summary>
        /// Unknown calls and calls already cleaned up are ignored; otherwise the kill is handed to
        /// the call itself along with the triggering event.
        /// </summary>
        public void KillConversation(jaltaRen.BAL.DataAnalysis.Event.ConvEvent cEvent)
        {
            ConvMetadata info = GetCall(cEvent.GlobalCallId);

            if (info == null || info.IsCleanedUp)
                return;

            info.ForceKill(cEvent);
        }
        #endregion
        #region High-Level Conversaton manipulations

        /// <summary>
        /// Pushes the call's caller name, address and detail XML to the call data of its queue,
        /// which is skipped entirely in on-demand summarize mode. The queue comes from
        /// FutureQueueKey when that is set; otherwise the Queue data value is looked up on the
        /// originating media, as a device key when isGuid matches it or by its raw text when not.
        /// </summary>
        public void UpdateVisualQCallDetail(ConvMetadata call, bool forceUpdate = false)
        {
            if (Global.IsOnDemandSummarizeMode)
            {
                return;
            }

            Queue queue;
            var info = call.GetData("Queue", "PFCALLERNAME", "PFVERIFIEDCOLLECTEDDIGITS");
            if (info.ContainsKey("Queue") && !string.IsNullOrEmpty(info["Queue"]))
            {
                try
                {
                    bool changed = false;
                    // For a key value, the device found by that key supplies the ID used to ask
                    // the media for its queue.
                    if (isGuid.IsMatch(info["Queue"]))
                    {
                        Guid queueID = new Guid(info["Queue"]);
                        if (call.FutureQueueKey != System.Guid.Empty)
                        {
                            queue = m_deviceMgr.GetDeviceByPkey(call.FutureQueueKey) as Queue;
                        }
                        else
                        {
                            queue = m_deviceMgr.GetQueue(call.OriginatingMedia.ID, m_deviceMgr.GetDeviceByPkey(queueID).ID);
                        }
                    }
                    else
                    {
                        if (call.FutureQueueKey != System.Guid.Empty)
                        {
                            queue = m_deviceMgr.GetDeviceByPkey(call.FutureQueueKey) as Queue;
                        }
                        else
                        {
                            //we should never come here in realtime
                            queue = m_deviceMgr.GetQueue(call.OriginatingMedia.ID, info["Queue"]);
                        }
                    }
                    // With no queue, no queue call data or no CurrentCallData on the call, nothing
                    // is pushed.
                    if (queue != null)
                    {
                        var callData = queue.CallData;
                        if (callData != null)
                        {
                            if (call.CurrentCallData != null)
                            {
                                string callDetail = ConvMetadata.GetIVQReadyXMLWad(call);
                                // A forced push happens before the new detail XML is stored; if
                                // anything then differs, the changed flag causes a second push
                                // with the updated values.
                                if (forceUpdate)
                                {
                                    callData.UpdateCallerInformation(call);
                                }

                                if (call.CurrentCallData.Details != callDetail)
                                {
                                    changed = true;
                                }
                                call.CurrentCallData.Details = callDetail;
                                string initName = call.GetData("InviteInitiator");
                                string fName = call.GetData("FromName");
                                string fAddress = call.GetData("FromAddress");

                                // If InviteInitiator is set, the To fields are shown as the
                                // caller. If only transfer initiators exist, the ternaries still
                                // pick the From fields, so the displayed values stay the same.
                                if (!string.IsNullOrEmpty(initName) || call.TransferInitiators.Count > 0)
                                {
                                    fName = (string.IsNullOrEmpty(initName) ? call.GetData("FromName") : call.GetData("ToName"));
                                    fAddress = (string.IsNullOrEmpty(initName) ? call.GetData("FromAddress") : call.GetData("ToAddress"));
                                }

                                if (call.CurrentCallData.CallerInfo == null)
                                {
                                    call.CurrentCallData.CallerInfo = new jaltaRen.CallControl.Events.BaseDevice();
                                }
                                // An empty name or address leaves the previous value in place and
                                // does not count as a change.
                                if (!string.IsNullOrEmpty(fName))
                                {
                                    if (call.CurrentCallData.CallerInfo.Name != fName)
                                    {
                                        changed = true;
                                    }
                                    call.CurrentCallData.CallerInfo.Name = fName;
                                }
                                if (!string.IsNullOrEmpty(fAddress))
                                {
                                    if (call.CurrentCallData.CallerInfo.Dn != fAddress)
                                    {
                                        changed = true;
                                    }
                                    call.CurrentCallData.CallerInfo.Dn = fAddress;
                                }
                                if (changed)
                                {
                                    callData.UpdateCallerInformation(call);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure while resolving the queue or pushing details is logged and
                    // swallowed, so IVR data processing carries on.
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Failed to acquire IVQ Call Details {0}", e.ToString());
                }
            }
        }

        /// <summary>
        /// Skipped in on-demand summarize mode; otherwise the update goes to the IVR call-data
        /// provider of the call's current media.
        /// </summary>
        public void UpdateIVRCallDetail(string callID, ConvMetadata call)
        {
            if (Global.IsOnDemandSummarizeMode)
            {
                return;
            }

            call.CurrentMedia.IvrCallDataProvider.UpdateCallInfromation(callID, call);
        }
        #endregion
        #region Low-Level Conversation and Event manipulation
        /// <summary>
        /// Entry point for IVR client data. It returns false and changes nothing when the media key
        /// is empty, the port is empty, both call IDs are empty, callInfo is empty, or the global
        /// ID is "0"; it also returns false for data from an unmonitored media, or, in realtime,
        /// from an ignored port. Otherwise it returns true.
        /// </summary>
        public bool AddClientCallDetails(DateTime timeStamp, Guid media, string IVRPort, string CallID, string globalCallID, string callInfo)
        {
            if (media == Guid.Empty || string.IsNullOrEmpty(IVRPort) || (string.IsNullOrEmpty(globalCallID) && string.IsNullOrEmpty(CallID)) || (string.IsNullOrEmpty(callInfo) || globalCallID == "0"))
                return false;


            MediaServer mediaSrv = m_deviceMgr.GetDeviceByPkey(media) as MediaServer;
            // When the media key resolves to no MediaServer, the monitored-media filter does not
            // apply.
            if (this.m_monitoredMedias != null && this.m_monitoredMedias.Count > 0 && mediaSrv != null && !this.m_monitoredMedias.ContainsKey(mediaSrv.ID))
            {
                return false;
            }

            if (this.mRealtime && this.mPortIgnoreList != null && !string.IsNullOrEmpty(IVRPort) && this.mPortIgnoreList.ContainsKey(IVRPort))
            {
                Logger.Log(Level.Info, "Call ID Tracking - IVR data received from port {0}, call ID {1}, data {2}. Data will be ignored as the port is in the ignore list", IVRPort, globalCallID, callInfo);
                return false;
            }

            ConvMetadata info;
            bool valueChanged = false;
            // In realtime with event logging on, the raw data is written as a fixed-width record.
            // Without a global ID, time 14:03:05, call ID "123" and port "P1" give "--w140305"
            // followed by "123" padded to 7, "P1" padded to 7, then callInfo.
            if (this.mRealtime && LogEventsToFile)
            {
                string evtString;

                if (string.IsNullOrEmpty(globalCallID))
                {
                    evtString = string.Format("--{0}{1}{2}{3}{4}",
                                                 'w',
                                                 timeStamp.ToString("HHmmss"),
                                                 CallID.PadRight(7, ' '),
                                                 IVRPort.PadRight(7, ' '),
                                                 callInfo);
                }
                else
                {
                    // With a global ID the record carries a "G" marker, the call ID left-aligned
                    // in 6 columns, the port in 7 and the global ID in 40, followed by callInfo.
                    evtString = string.Format("--{0}{1}G{2,-6}{3,-7}{4,-40}{5}",
                                                  'w',
                                                  timeStamp.ToString("HHmmss"),
                                                  CallID,
                                                  IVRPort,
                                                  globalCallID,
                                                  callInfo);
                }
                DumpEvent(media, evtString, timeStamp);
            }

            // Data that carries a global ID is tracked under that ID; a new conversation gets its
            // IVR entry time from the event and is registered in the global-ID map at once.
            if (!string.IsNullOrEmpty(globalCallID))
            {
                info = GetCallById(globalCallID);

                if (info == null)
                {
                    info = new LinkedCall(mediaSrv, this);
                    info.CurrentCallData = null;
                    info.IVREnter = timeStamp;
                    info.AddCallId(globalCallID, timeStamp);
                    UpdateCallIdMap(info);
                }
            }
            else
            {
                // Without a global ID the call is found through the per-media IQ map by call ID. A
                // stored call on a different port counts as a different call, so a new
                // conversation replaces it in that map.
                info = GetCallbyIQmap(mediaSrv, CallID);

                if (info == null || info.IQPort != IVRPort)
                {
                    info = new LinkedCall(mediaSrv, this);
                    info.CurrentCallData = null;
                    info.IVREnter = timeStamp;
                    info.IQPort = IVRPort;
                    info.SetCallIdKey(mediaSrv, CallID);
                    UpdateIQMap(info);
                }
            }
            info.IQPort = IVRPort;
            Dictionary<string, string> details = ConvMetadata.CreateKeyValueDataFromXMLData(callInfo);

            // In realtime a PFANI entry marks the start of a new call on the port, so the existing
            // conversation is checked through ValidateCall, which receives info by reference and
            // may replace it.
            if (this.mRealtime && details.ContainsKey("PFANI"))
            {
                //this means the port has been recycled for the next call and gloablCallID matches a call which has ended and "re-used"
                Logger.Log(Level.Verbose, "Call ID Tracking - IVR data received from port {0}, call ID {1}, data {2}. Existing call will be recycled", IVRPort, globalCallID, callInfo);
                ValidateCall(ref info);
            }

            // If info comes back null, a fresh conversation is registered under the incoming
            // global ID.
            if (info == null)
            {
                info = new LinkedCall(mediaSrv, this);
                info.CurrentCallData = null;
                info.AddCallId(globalCallID, timeStamp);
                info.IVREnter = timeStamp;
                UpdateCallIdMap(info);
                info.IQPort = IVRPort;
            }

            info.LastEventTime = this.CurrentTime;
            valueChanged = true;

            // At most one ID tag is used, chosen in the order GlobalCallId, PrimaryGlobalCallId,
            // SecondaryGlobalCallId. The Primary and Secondary follow-ups below test the details
            // directly, so data with both GlobalCallId and PrimaryGlobalCallId links by
            // GlobalCallId yet still runs the Primary follow-up.
            if (details.ContainsKey("GlobalCallId") || details.ContainsKey("PrimaryGlobalCallId") || details.ContainsKey("SecondaryGlobalCallId"))
            {
                string globalCallIdTag = "";
                if (details.ContainsKey("GlobalCallId"))
                {
                    globalCallIdTag = "GlobalCallId";
                }
                else if (details.ContainsKey("PrimaryGlobalCallId"))
                {
                    globalCallIdTag = "PrimaryGlobalCallId";
                }
                else if (details.ContainsKey("SecondaryGlobalCallId"))
                {
                    globalCallIdTag = "SecondaryGlobalCallId";
                }

                if (details[globalCallIdTag] != "")
                {
                    // Conversations already known under the reported ID are merged into this one
                    // before the ID is added and the map refreshed, so every ID ends up pointing
                    // at the merged conversation.
                    List<ConvMetadata> existingCalls = GetLinkedCalls(details[globalCallIdTag]);
                    if (existingCalls.Count > 0)
                    {
                        info.LinkCalls(existingCalls);
                    }

                    info.AddCallId(details[globalCallIdTag]);
                    UpdateCallIdMap(info);

                    if (details.ContainsKey("PrimaryGlobalCallId"))
                    {
                        CheckRaiseCallReceivedEvent(info);
                        // The linked-call change is raised with the globalCallID argument, not the
                        // tag value.
                        if (info.Queue != null && info.Queue.CallData != null)
                            info.Queue.CallData.RaiseLinkedCallChanged(globalCallID);
                    }

                    if (details.ContainsKey("SecondaryGlobalCallId"))
                    {
                        CheckRaiseCallReceivedEvent(info);
                    }
                }
                else
                {
                    // An empty tag value means no update, unless the callback check below sets the
                    // flag again.
                    valueChanged = false;
                }
            }

            //check if extension
            if (!CollectionUtil.IsNullOrEmpty(info.IQPort) && details.ContainsKey("CallbackTimeReceived"))
            {
                //check if it's HPiq
                Extn extn = mediaSrv != null ? this.DeviceMgr.GetExtn(mediaSrv.ID, info.IQPort) : null;
                if (extn != null && extn.ExtensionType == ExtensionType.IQCallback)
                {
                    info.IsHPiQ = true;
                }
                valueChanged = true;
            }

            if (valueChanged == true)
            {
                // The key/value data is merged only when something is flagged as changed.
                info.UpdateCallInfo(details, true, true);
            }
            //update VisualQ with the latest visual notification
            // if this is currently only ini notification
            if (callInfo.Contains("PFANI"))
            {
                info.IVREnter = timeStamp;
            }
            // valueChanged doubles as forceUpdate, so changed data always makes an immediate push
            // to the queue call data.
            UpdateVisualQCallDetail(info, valueChanged);
            return true;
        }

        public bool AddClientCallDetailMonitor(long clientHandle, DateTime timeStamp, Guid media, string callID)
        {
            try
            {
                
                return true;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error adding client call detail to a call. {0}", e);
                
            }
            return false;
        }

        /// <summary>
        /// Copies email fields into both the email keys and the telephony keys the rest of the code
        /// reads: the recipient fills the DNIS name and number, the sender fills the caller name
        /// and the subject fills the verified digits. It returns false only for an empty CallID and
        /// true even when no call is found.
        /// </summary>
        public bool AddClientEmailDetails(string CallID, string ToAddress, string ToName, string FromAddress, string FromName, string Subject)
        {
            if (string.IsNullOrEmpty(CallID))
                return false;
            ConvMetadata info = GetCallById(CallID);

            if (info != null)
            {
                info.UpdateCallInfo("PFDNISNAME", ToName, true, false);
                info.UpdateCallInfo("PFDNIS", ToAddress, true, false);
                info.UpdateCallInfo("PFVERIFIEDCOLLECTEDDIGITS", Subject, true, false);
                info.UpdateCallInfo("ToAddress", ToAddress, true, false);
                info.UpdateCallInfo("ToName", ToName, true, false);
                info.UpdateCallInfo("FromAddress", FromAddress, true, false);
                info.UpdateCallInfo("FromName", FromName, true, false);
                info.UpdateCallInfo("PFCALLERNAME", FromName, true, false);
                info.UpdateCallInfo("Subject", Subject, true, false);
            }
            return true;
        }

        /// <summary>
        /// Returns true and sets callInfo only when the call exists and has non-empty ClientInfo;
        /// otherwise callInfo is left as passed in.
        /// </summary>
        public bool GetClientCallDetail(DateTime timeStamp, Guid media, string callID, ref string callInfo)
        {
            string callIDVal = callID;

            bool found = false;

            ConvMetadata info = GetCallById(callIDVal);
            if (info != null)
            {
                if (!string.IsNullOrEmpty(info.ClientInfo))
                {
                    found = true;
                    callInfo = info.ClientInfo;

                    // Extra screen-pop logging dumps every raw event record and the ClientInfo,
                    // each line also gated on verbose logging.
                    if (this.mScreenPopExtraLogging)
                    {
                        if (Logger.ShouldLog(Level.Verbose))
                            Logger.Log(Level.Verbose, "GetClientCallDetail - records and ClientInfo data found for call ID {0}", callID);
                        if (info.Events.Count > 0)
                        {
                            foreach (var evt in info.Events)
                            {
                                if (evt != null)
                                {
                                    if (Logger.ShouldLog(Level.Verbose))
                                        Logger.Log(Level.Verbose, "GetClientCallDetail - record: {0}", evt.BaseEvent.RawData);
                                }
                            }
                            if (Logger.ShouldLog(Level.Verbose))
                                Logger.Log(Level.Verbose, "GetClientCallDetail - ClientInfo for call ID {0}: {1}", callID, info.ClientInfo);
                        }
                    }
                }
                else
                {
                    if (Logger.ShouldLog(Level.Verbose))
                        Logger.Log(Level.Verbose, "GetClientCallDetail - No call detail for call ID {0}", callID);
                }
            }
            else
            {
                // A lookup for call ID "0", ignoring surrounding spaces, is logged at verbose
                // level; any other missing ID is logged as a warning.
                Logger.Log(callID.Trim() == "0" ? Level.Verbose : Level.Warning, "GetClientCallDetail - Cannot find call ID {0}", callID);
            }

            return found;
        }

        /// <summary>
        /// Groups base events by conversation UniqueID. When several global IDs share a UniqueID,
        /// each visit rebuilds the list and the last one wins, so each UniqueID appears once.
        /// </summary>
        public Dictionary<Guid, List<BaseEvent>> GetAllCalls()
        {
            Dictionary<Guid, List<BaseEvent>> events = new Dictionary<Guid, List<BaseEvent>>();

            foreach (var entry in this.CallsByGlobalCallIDs)
            {
                List<BaseEvent> list = new List<BaseEvent>();
                events[entry.Value.UniqueID] = list;
                foreach (var evt in entry.Value.Events)
                {
                    events[entry.Value.UniqueID].Add(evt.BaseEvent);
                }
            }
            return events;
        }

        /// <summary>
        /// A point-in-time copy of the global-ID map that callers can iterate freely; the values
        /// are the same ConvMetadata objects as in the live map.
        /// </summary>
        public Dictionary<string, ConvMetadata> GetAllLinkedCalls()
        {
            Dictionary<string, ConvMetadata> events = new Dictionary<string, ConvMetadata>();
            foreach (var entry in this.CallsByGlobalCallIDs)
            {
                events[entry.Key] = entry.Value;
            }
            return events;
        }

        /// <summary>
        /// Same snapshot approach for parked calls.
        /// </summary>
        public Dictionary<string, ConvMetadata> GetAllParkedCalls()
        {
            Dictionary<string, ConvMetadata> events = new Dictionary<string, ConvMetadata>();
            foreach (var entry in this.ParkedCallsByGlobalCallIDs)
            {
                events[entry.Key] = entry.Value;
            }
            return events;
        }

        /// <summary>
        /// Tries GlobalCallId, then PrimaryGlobalCallId, then SecondaryGlobalCallId, and returns
        /// the first conversation found, or null for a null ID or no match.
        /// </summary>
        public ConvMetadata GetCall(MiTAIGlobalCallId callId)
        {
            if (callId == null)
            {
                return null;
            }
            return this.GetCallById(callId.GlobalCallId) ??
                   (this.GetCallById(callId.PrimaryGlobalCallId) ?? this.GetCallById(callId.SecondaryGlobalCallId));
        }

        public ConvMetadata GetCall(string globalCallId)
        {
            return GetCallById(globalCallId);
        }

        public ConvMetadata GetCallInfo(string callID)
        {
            string callIDVal = callID;
            return GetCallById(callIDVal);
        }

        /// <summary>
        /// Returns null for an unknown call; otherwise only the requested keys from the call's
        /// data.
        /// </summary>
        public Dictionary<string, string> GetCallInfo(Guid media, string callID, string[] keys)
        {
            ConvMetadata metadata = GetCallById(callID);
            if (metadata == null)
            {
                return null;
            }
            return metadata.GetData(keys);
        }

        /// <summary>
        /// Logs an annotation record to the event dump and attaches it to the call found by the
        /// record's global ID. When the record's ACD time is unset, the current tracker time is
        /// used for the dump and the annotation.
        /// </summary>
        public void AddCallAnnotation(IACDRecord record)
        {
            string globalCallID = record.Parser.GlobalCallID;
            var call = this.GetCallById(globalCallID);
            if (call != null)
            {
                DateTime time = (record.ACDTime == DateTime.MinValue) ? this.CurrentTime : record.ACDTime;
                string evtString = string.Format("--{0}{1:HHmmss}{2,-7}{3,-7}G{4,-6}{5,-24}{6,-40}{7}", 'a',
                                                                                           record.ACDTime,
                                                                                           record.Extn.ID,
                                                                                           record.Agent != null ? record.Agent.ID : string.Empty,
                                                                                           record.Parser.CallID,
                                                                                           string.Empty,
                                                                                           globalCallID,
                                                                                           record.Parser.CallInfo);
                this.DumpEvent(record.Media.PKey, evtString, time);

                // The annotation author is the agent's name, else the extension's name, else
                // empty.
                call.AddAnnotation(new CallAnnotation(time,
                                                      record.Agent != null ? record.Agent.Name : record.Extn != null ? record.Extn.Name : string.Empty,
                                                      record.Parser.CallInfo));
            }
            else
            {
                // The failure message shows the record's call ID, not the global ID that was
                // looked up.
                if (Logger.ShouldLog(Level.Verbose))
                    Logger.Log(Level.Verbose, "Call annotation error - Cannot find call ID {0}", record.Parser.CallID);
            }
        }

        /// <summary>
        /// A dump record is written for every ID, even ones with no tracked call; only the calls
        /// found are annotated, so two IDs belonging to one conversation annotate it twice.
        /// </summary>
        public void AddCallAnnotation(IACDRecord record, IEnumerable<String> callids)
        {
            foreach (string globalCallID in callids)
            {
                DateTime time = (record.ACDTime == DateTime.MinValue) ? this.CurrentTime : record.ACDTime;
                string evtString = string.Format("--{0}{1:HHmmss}{2,-7}{3,-7}G{4,-6}{5,-24}{6,-40}{7}", 'a',
                                                                                           record.ACDTime,
                                                                                           record.Extn.ID,
                                                                                           record.Agent != null && record.Agent.ID != null ? record.Agent.ID : string.Empty,
                                                                                           record.Parser.CallID,
                                                                                           string.Empty,
                                                                                           globalCallID,
                                                                                           record.Parser.CallInfo);
                this.DumpEvent(record.Media.PKey, evtString, time);

                ConvMetadata call = this.GetCall(globalCallID);
                if (call != null)
                {
                    call.AddAnnotation(new CallAnnotation(time,
                                                          record.Agent != null ? record.Agent.Name : record.Extn != null ? record.Extn.Name : string.Empty,
                                                          record.Parser.CallInfo));
                }
            }
        }

        /// <summary>
        /// The count is kept as text in the call data; a missing or non-numeric value parses to 0,
        /// so the first transfer stores 1 and a stored "2" becomes 3. The data entry and the
        /// TransferCount property are updated together.
        /// </summary>
        public void IncrementTransferCount(string callID)
        {
            ConvMetadata metadata = GetCall(callID);
            if (metadata != null)
            {
                int count = 0;
                int.TryParse(metadata.GetData("TransferCount"), out count);
                ++count;
                metadata.UpdateCallInfo("TransferCount", count.ToString(), true, false);
                metadata.TransferCount = count;
            }
        }

        /// <summary>
        /// Returns globalID itself when the collection has it; otherwise the first of the call's
        /// other global IDs that the collection has, or null when the call is unknown or none
        /// match.
        /// </summary>
        public string GetKnownGlobalIDFromCollection(string globalID, List<string> collection)
        {
            string id = null;
            if (collection.Contains(globalID))
            {
                id = globalID;
            }
            else
            {
                ConvMetadata info = GetCall(globalID);
                if (info != null)
                {
                    foreach (var callGlobalId in from callGlobalId in info.GlobalCallIDs
                                                 where collection.Contains(callGlobalId)
                                                 select callGlobalId)
                    {
                        id = callGlobalId;
                        break;
                    }
                }
            }
            return id;
        }

        /// <summary>
        /// Same lookup as the list overload, checking membership against a HashSet.
        /// </summary>
        public string GetKnownGlobalIDFromCollection(string globalID, HashSet<string> collection)
        {
            string id = null;
            if (collection.Contains(globalID))
            {
                id = globalID;
            }
            else
            {
                ConvMetadata info = GetCall(globalID);
                if (info != null)
                {
                    foreach (var callGlobalId in info.GlobalCallIDs)
                    {
                        if (collection.Contains(callGlobalId))
                        {
                            id = callGlobalId;
                            break;
                        }
                    }
                }
            }
            return id;
        }
        #endregion
    }
}
