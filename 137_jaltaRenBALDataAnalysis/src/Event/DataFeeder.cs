using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Stream;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using System.Threading;

namespace jaltaRen.BAL.DataAnalysis.Event
{
    /// <summary>
    /// Routes telephony events either straight into linking and statistics (live) or into a holding
    /// buffer (not live), and replays a day's recorded event files per offboard media node in time
    /// order.
    /// </summary>
    public class DataFeeder
    {
        protected List<ConvEvent> mEarliestEventsPerNode;
        protected List<Queue<ConvEvent>> mEventBuffersPerNode;
        protected PostFilter mPostfilterSystem;
        private Csla.C5.ArrayList<ConvEvent> mMessageBuffer;
        private StatisticMgr DeviceMgr { get; set; }
        public bool RunningLive { get; protected set; }
        public List<RawDataFile> RawDataFiles { get; set; }
        // synchronization object mlock 
        private object mLock = new object();
        public DataFeeder(StatisticMgr deviceMgr) {
            mMessageBuffer = new Csla.C5.ArrayList<ConvEvent>();
            DeviceMgr = deviceMgr;
            RunningLive = true;
            CreatePostfilterSystem();
        }

        private void CreatePostfilterSystem() {
            mPostfilterSystem = new IgnoredDeviceFilter();
            mPostfilterSystem.NextFilter = new DeviceMissingFilter();
            mPostfilterSystem.NextFilter.NextFilter = new RouterInternalFilter();
            mPostfilterSystem.NextFilter.NextFilter.NextFilter = new EventTypePostFilter();
        }

        /// <summary>
        /// Leaves live mode and discards everything buffered, including replay state. Events
        /// arriving after this are deferred until Start.
        /// </summary>
        public void Stop() {
            RunningLive = false;
            mMessageBuffer.Clear();
            CloseRawDataFiles();
            if (mEarliestEventsPerNode != null) {
                mEarliestEventsPerNode.Clear();
            }
            if (mEventBuffersPerNode != null) {
                mEventBuffersPerNode.Clear();
            }
        }

        private void CloseRawDataFiles() {
            if (RawDataFiles != null) {
                foreach (RawDataFile rawDataFile in RawDataFiles) {
                    rawDataFile.Close();
                }
                RawDataFiles.Clear();
            }
        }

        /// <summary>
        /// Events buffered while not live are processed in arrival order before the buffer is
        /// cleared. RunningLive is set first so that NewEvent calls during the flush go straight
        /// through.
        /// </summary>
        public void Start() {
            RunningLive = true;
            // Flush the buffer --> aka process all the buffered messages
            foreach (ConvEvent convEvent in mMessageBuffer)
            {
                if (convEvent != null) {
                    LaunchEvent(convEvent);
                }
            }
            mMessageBuffer.Clear(); // Empty Buffer
        }

        public void NewEvent(ConvEvent convEvent) {
            // if we are running live, then launch the event
            if (RunningLive == true) {
                LaunchEvent(convEvent);
            } else {
                if (Devices.Global.IsOnDemandSummarizeMode == false) {
                    //If RUNNING_ON_DEMAND then we expect that the EventHistory server is no longer getting events from the NodeRouter [since it is stopped], and thus this message is pointless.
                    Logger.Log(Level.Warning, "{0} will not be processed as EnterpriseServer is not running in live mode.", convEvent.EventType.ToString());
                }

                // otherwise defer the event
                mMessageBuffer.Add(convEvent);
            }
        }

        /// <summary>
        /// Leaves live mode before opening the files, so events arriving meanwhile are buffered by
        /// NewEvent. Returns true only if no exception occurred and at least one file opened with
        /// data. The `||` is written with Open() first so every file is still opened and added
        /// after one returns true. On failure RunningLive stays false even though the log says it
        /// stays in live mode.
        /// </summary>
        public bool PrepareReplay(DateTime day) {
            RunningLive = false;

            bool hasSuccess = true;
            bool hasRawDataFilesWithData = false;
            try {
                CloseRawDataFiles();
                RawDataFiles = new List<RawDataFile>();
                var allOffboardMedia = DeviceMgr.Media.Values.Where(i => MediaTypeHelper.IsOffboardMedia(i.NodeType));
                foreach (var media in allOffboardMedia) {
                    RawDataFile nextFile = new RawDataFile(media.ID, StreamTypes.ConversationEvent, day);
                    hasRawDataFilesWithData = (nextFile.Open() || hasRawDataFilesWithData);
                    RawDataFiles.Add(nextFile);
                }

                // Both per-node lists are indexed in parallel with RawDataFiles. Slot i always
                // refers to file i.
                mEarliestEventsPerNode = new List<ConvEvent>(RawDataFiles.Count);
                // each node gets its own buffer to avoid one node using all the buffer space
                mEventBuffersPerNode = new List<Queue<ConvEvent>>(RawDataFiles.Count);
                FillEventBuffersWithInitialData();
            } catch (Exception e) {
                Logger.Log(Level.Error, "Could not prepare for replay. Staying in live mode.");
                Logger.Log(Level.Error, e);
                CloseRawDataFiles();
                mEarliestEventsPerNode?.Clear();
                mEventBuffersPerNode?.Clear();
                hasSuccess = false;
            }
            return hasSuccess && hasRawDataFilesWithData;
        }

        /// <summary>
        /// Each node gets a queue with capacity 100 and its first event. A null seed means that
        /// node has no more events.
        /// </summary>
        protected void FillEventBuffersWithInitialData() {
            for (int nodeCount = 0; nodeCount < RawDataFiles.Count; nodeCount++) {
                mEventBuffersPerNode.Add(new Queue<ConvEvent>(100));
                // Seed with an event per node
                mEarliestEventsPerNode.Add(GetNextEventFromFile(RawDataFiles[nodeCount], mEventBuffersPerNode[nodeCount]));
            }
        }

        public ConvEvent PeekNextRecord() {
            ConvEvent next = null;

            if (RunningLive) {
                // We are still in "live" mode...so there is either an error, or we didn't first call PrepareReplay()
                Logger.Log(Level.Error, "Still in live mode. Cannot replay. Did you call the method PrepareReplay?");
            } else {
                DateTime earliestEventTime = DateTime.MaxValue;

                foreach (ConvEvent eventSeed in mEarliestEventsPerNode) {
                    if (eventSeed != null && eventSeed.EventTime <= earliestEventTime) {
                        earliestEventTime = eventSeed.EventTime;
                        next = eventSeed;
                    }
                }
            }
            return next;
        }

        /// <summary>
        /// Processes only the single earliest event and refills that node's slot. The `&lt;=` means
        /// that when times tie, the later node index wins. Returns null when every slot is null.
        /// </summary>
        public ConvEvent PopAndProcessNextRecord() {
            ConvEvent next = null;
            if (RunningLive) {
                // We are still in "live" mode...so there is either an error, or we didn't first call PrepareReplay()
                Logger.Log(Level.Error, "Still in live mode. Cannot replay. Did you call the method PrepareReplay?");
            } else {
                DateTime earliestEventTime = DateTime.MaxValue;
                int nodeIndex = -1;

                // There might not be any events left to replay
                for (int nodeCount = 0; nodeCount < mEarliestEventsPerNode.Count; nodeCount++) {
                    ConvEvent chronologicalCandidate = mEarliestEventsPerNode[nodeCount];
                    if (chronologicalCandidate != null && chronologicalCandidate.EventTime <= earliestEventTime) {
                        earliestEventTime = chronologicalCandidate.EventTime;
                        next = chronologicalCandidate;
                        nodeIndex = nodeCount;
                    }
                }

                if (nodeIndex != -1) {
                    LaunchEvent(next);
                    mEarliestEventsPerNode[nodeIndex] = GetNextEventFromFile(RawDataFiles[nodeIndex], mEventBuffersPerNode[nodeIndex]);
                    if (mEarliestEventsPerNode[nodeIndex] == null) {
                        RawDataFiles[nodeIndex].Close();
                        RawDataFiles.RemoveAt(nodeIndex);
                        mEarliestEventsPerNode.RemoveAt(nodeIndex);
                        mEventBuffersPerNode.RemoveAt(nodeIndex);
                    }
                }
            }

            return next;
        }

        /// <summary>
        /// A k-way merge over nodes. On each pass, exhausted nodes (null slot) are closed and
        /// removed from all three parallel lists. The index is not advanced after a removal, so the
        /// element shifted into that slot is checked next. Here `&lt;` means that when times tie,
        /// the lowest index wins, unlike PeekNextRecord and PopAndProcessNextRecord.
        /// </summary>
        public void Replay() {
            if (RunningLive) {
                // We are still in "live" mode...so there is either an error, or we didn't first call PrepareReplay()
                Logger.Log(Level.Error, "Still in live mode. Cannot replay. Did you call the method PrepareReplay?");
                return;
            }

            Stopwatch stopWatch = Stopwatch.StartNew();
            Logger.Log(Level.Info, "Starting Replay");

            int eventCount = 0;
            int sourceCount = RawDataFiles.Count();
            int sourceWithMinDate;
            do {
                sourceWithMinDate = -1; // assume done
                DateTime minDate = DateTime.MaxValue;
                for (int sourceIndex = 0; sourceIndex < sourceCount; ) {
                    if (mEarliestEventsPerNode[sourceIndex] == null) {
                        RawDataFiles[sourceIndex].Close();
                        RawDataFiles.RemoveAt(sourceIndex);
                        mEarliestEventsPerNode.RemoveAt(sourceIndex);
                        mEventBuffersPerNode.RemoveAt(sourceIndex);
                        sourceCount = RawDataFiles.Count; // reset count
                        continue;
                    }

                    if (mEarliestEventsPerNode[sourceIndex].EventTime < minDate) {
                        sourceWithMinDate = sourceIndex;
                        minDate = mEarliestEventsPerNode[sourceIndex].EventTime;
                    }
                    sourceIndex++;
                }

                if (sourceWithMinDate > -1) {
                    eventCount++;

                    LaunchEvent(mEarliestEventsPerNode[sourceWithMinDate]);
                    mEarliestEventsPerNode[sourceWithMinDate] = GetNextEventFromFile(RawDataFiles[sourceWithMinDate], mEventBuffersPerNode[sourceWithMinDate]);
                }
            } while (sourceWithMinDate > -1); // quit when no more events
            stopWatch.Stop();

            Logger.Log(Level.Info, "Replay complete. {0} records pushed in {1} seconds", eventCount, stopWatch.Elapsed.TotalSeconds);
        }

        /// <summary>
        /// Returns one event and queues the rest of each chunk of up to 500 lines. Reading
        /// continues until one usable event is found or the file ends. Unparsable lines are
        /// skipped. Returns null only when the file has no more events.
        /// </summary>
        private ConvEvent GetNextEventFromFile(RawDataFile rawDataFile, Queue<ConvEvent> eventBuffer) {
            ConvEvent next = null;

            try {
                // If there is an event buffered in memory, return it
                if (eventBuffer.Count() > 0) {
                    next = eventBuffer.Dequeue();
                } else {
                    // There are no stored events, so we read in some more rows from the file
                    // Continue until we run out of data from the file, or until we read a full buffer, whichever comes first
                    bool stillHasData = true;
                    while (next == null && stillHasData) {
                        int eventsRead = 500;
                        string[] lines;
                        // eventsRead goes in as the requested count (500) and comes back as the
                        // number of lines actually read. The loop below must use the returned
                        // value.
                        stillHasData = rawDataFile.ReadManyLines(out lines, ref eventsRead);
                        if (stillHasData) {
                            for (int eventsReadThisTime = 0; eventsReadThisTime < eventsRead; eventsReadThisTime++) {
                                try {
                                    ConversationEvent convEvent = null;
                                    try
                                    {
                                        convEvent = ConversationEvent.MakeConversationEvent(lines[eventsReadThisTime]);
                                    }
                                    catch (Exception ex)
                                    {
                                        if (Logger.ShouldLog(Level.Finer))
                                            Logger.Log(Level.Finer, "Record couldn't be converted to ConversationEvent [{0}] Exception[{1}-{2}]", lines[eventsReadThisTime], ex.Message, ex.StackTrace); 
                                    }
                                    if (convEvent != null) {
                                        ConvEvent nextEvent = CreateConvEvent(convEvent, rawDataFile.MediaID);
                                        if (nextEvent != null) {
                                            rawDataFile.LastReadConversationEvent = convEvent;
                                            if (next == null) {
                                                // if it is the first event we read, return it
                                                next = nextEvent;
                                            } else {
                                                // if it is not the first event we read, buffer it
                                                eventBuffer.Enqueue(nextEvent);
                                            }
                                        }
                                    }
                                } catch (Exception e) {
                                    Logger.Log(Level.Error, "Could not deserialize line: {0}", lines[eventsReadThisTime]);
                                    Logger.Log(Level.Error, e);
                                }
                            }
                        } else if ( rawDataFile.LastReadConversationEvent != null && 
                                    rawDataFile.LastReadConversationEvent.EventType != EventType.MediaServerDropouts) {
                            //We never got to read the last event from this source, send a ead:mediaServerDropout event for it.
                            ConversationEvent dropoutEvent = new ConversationEvent
                            {
                                EventType = EventType.MediaServerDropouts,
                                Cause = EventCause.ConnectionRecreatedDueToUnrecoverableError,
                                ConnectionID = new ConnectionId { CallId = string.Empty, DeviceId = DeviceMgr.GetMedia(rawDataFile.MediaID).IPAddress },
                                Time = DeviceMgr.GetMedia(rawDataFile.MediaID).ACDTime.AddMinutes(5) //This is a faked date should not be used in any calcultions as date will be incorrect.
                            };

                            rawDataFile.LastReadConversationEvent = dropoutEvent;
                            ConvEvent nextEvent = CreateConvEvent(dropoutEvent, rawDataFile.MediaID);
                            if (nextEvent != null)
                            {
                                if (next == null)
                                {
                                    // if it is the first event we read, return it
                                    next = nextEvent;
                                }
                                else
                                {
                                    // if it is not the first event we read, buffer it
                                    eventBuffer.Enqueue(nextEvent);
                                }
                            }
                        }
                    }
                }
            } catch (Exception e) {
                Logger.Log(e);
                if (next != null) {
                    Logger.Log(Level.Error, "Error reading event in DataFeeder::LaunchEvent() on event [{0}]", next.ToStringVerbose());
                }
            }
            return next;
        }
        protected virtual ConvEvent CreateConvEvent(ConversationEvent convEvent, string mediaId) {
            return new ConvEvent(convEvent, DeviceMgr, mediaId);
        }

        /// <summary>
        /// Central event pipeline. Order matters: post-filtering, pre-linking, then the time keeper
        /// and ACDTime update, then linking under mLock, then device and call crediting, then call
        /// completion. The isBufferedEvent flag is true only for events released from a conference
        /// buffer, so they skip re-buffering and cannot loop back into the same buffer.
        /// </summary>
        private void LaunchEvent(ConvEvent convEvent, bool isBufferedEvent = false) {
            try {
                //When this is on then we will see a string "LinkerTrace LaunchEvent" in the LogFile.
                //These log entries are useful to see for debugging the linker. It is off by default
                Level linkerTraceLevel = jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Info : Level.Fine;

                // Ignore native events since they are already processed by CTI Server.
                if (convEvent == null || (convEvent.IsNative && !Statistics.GlobalStats.StatisticGlobal.Settings.ProcessNativeCTIEvents)){
                    return;
                }

                // first filter for uninteresting events
                if (mPostfilterSystem != null && mPostfilterSystem.DoFilter(convEvent)) {
                    if (Logger.ShouldLog(Level.Fine))
                    {
                        Logger.Log(Level.Fine, "Post-Filtering out event {0}", convEvent.ToStringShort());
                    }
                    return;
                }

                if (!string.IsNullOrEmpty(convEvent.GlobalCallId) && Logger.ShouldLog(linkerTraceLevel)) {
                    Logger.Log(linkerTraceLevel, "LinkerTrace LaunchEvent" +
                            " - Device: [{0}] - Event: [{1}] - GCID: [{2}] - EvtTime: [{3}] - isNative [{4}]",
                            (convEvent.PrimaryDeviceId != null) ? convEvent.PrimaryDeviceId.DeviceId : "N/A", convEvent.EventType, convEvent.GlobalCallId, convEvent.EventTime.ToString(), convEvent.IsNative);
                }

                PreLinkingProcessing(convEvent);
                // for time keeping we keep an instance of a timekeeper for each node
                // so first we get the node and time keeper that fits the current event
                DeviceMgr.CheckSetTimeKeeper(convEvent.Media);
                // now we update the "last time being read"
                // when we are reading from a file the timekeeper contains the time of the last
                // record read, in the case of remote spoolfiles, this should always be "current"
                // for live data this simply reflect when the last event happened
                if ((convEvent.EventTime > DateTime.MinValue) && (convEvent.Media != null) && (convEvent.EventTime != DateTime.MinValue)) {
                    convEvent.Media.ACDTime = convEvent.EventTime;
                }
                // Replay, live feeding and the conference buffer timer callbacks (thread-pool
                // threads) all pass through here. This lock keeps their call-tracking updates from
                // interleaving. The lock is reentrant on the same thread, which matters because
                // HandleCallClearedOnMonitorDown and OnTimerElapsed call LaunchEvent recursively.
                lock (mLock)
                {
                    // new call or not
                    if ((convEvent.Media != null) && convEvent.ShouldBeLinked) {
                        int gcid;
                        // Native CTI Server Linking Process Starts Here
                        if (convEvent.IsNative && int.TryParse(convEvent.GlobalCallId, out gcid)) {
                            ConvMetadata call = DeviceMgr.CallTracking.GetCallById(convEvent.GlobalCallId);
                            //Typically these native events are a result of consulting with HuntGroups
                            if (convEvent.EventType == EventType.ConnectionEstablished && convEvent.EventCause == EventCause.CtidefAgentNowBusy && convEvent.IsNative
                                && call != null && convEvent.MyConversationEvent != null && (convEvent.MyConversationEvent.MediaType == MediaType.ECmrsdkvoiceQueueConsult
                                || convEvent.MyConversationEvent.MediaType == MediaType.ECmrsdkvoiceSupervisorListen || convEvent.MyConversationEvent.MediaType == MediaType.ECmrsdkvoiceDNIBarge
                                || convEvent.MyConversationEvent.MediaType == MediaType.ECmrsdkvoiceSupervisorCoachCallInProgress))
                            {
                                var otherEventWithEstablishedState = (ConversationEventData)call.Events.FirstOrDefault(evt => evt.TraceEventType == CallEventDataType.Established &&
                                    evt.GetEventCause() != (int)EventCause.CtidefConsultCallRequiresAction && evt.CallIds != null &&
                                    evt.CallIds.Contains(convEvent.GlobalCallId));
                                if (otherEventWithEstablishedState != null)
                                {
                                    Logger.Log(Level.Warning, "Ignoring native ESTABLISHED event on DN: [{0}] - CallID: [{1}] - EventCause [{2}].",
                                        (convEvent.PrimaryDeviceId != null) ? convEvent.PrimaryDeviceId.DeviceId : "N/A", convEvent.GlobalCallId, convEvent.EventCause);
                                    return;
                                }

                            }

                            // For a native conference call, buffering starts only when the first
                            // buffered-worthy event is a ConnectionCleared. From then on, every
                            // later conference event is added to call.EventsBuffer and not
                            // processed until OnTimerElapsed sorts out the duplicates.
                            if (!isBufferedEvent && call != null && convEvent.MyConversationEvent.MediaType == MediaType.ECmrsdkconf) {
                                if (call.IsNativeConference && call.EventsBufferTimer == null) {
                                    if (convEvent.EventType == EventType.ConnectionCleared) {    //Start the buffer timer only if the first event is a release event for conference participant
                                        StartBufferTimer(call, convEvent.Media.EventBufferDueTime); // Buffering Events Starts Here for the conference call
                                    }
                                }
                                if(call.EventsBufferTimer != null) {
                                    call.EventsBuffer.Add(convEvent); //Add the event to the buffer till once the timer expires; then do deduplication logic
                                    return;
                                }
                            }

                            if (call != null && convEvent.MyConversationEvent != null && convEvent.MyConversationEvent.MediaType == MediaType.ECmrsdkconf) {
                                if (call.LastEvent != null && call.LastEvent.GlobalCallId == convEvent.GlobalCallId &&
                                    convEvent.EventType == EventType.ConnectionTransferred && call.LastEvent.EventType == EventType.ConnectionEstablished)  {
                                     TimeSpan elapsedTimefromLastEvent = convEvent.EventTime - call.LastEventTime;
                                     // A TRANSFERRED event within 2 seconds of an ESTABLISHED
                                     // event on the same global call id is dropped. For example,
                                     // ESTABLISHED at 10:00:00.0 followed by TRANSFERRED at
                                     // 10:00:01.5 gives 1.5 s, so the event is ignored.
                                     if(elapsedTimefromLastEvent.TotalSeconds <= 2) {
                                         Logger.Log(Level.Warning, "Ignoring native TRANSFERRED event for CallID: [{0}] - Most likely Emp [{1}] consulted a HuntGroup, and upon HuntGroup member Emp [{2}] answering, a TRANSFERRED event was generated.", convEvent.GlobalCallId,
                                         (convEvent.SecondaryDevice != null) ? convEvent.SecondaryDevice.ID : "N/A", (convEvent.PrimaryDevice != null) ? convEvent.PrimaryDevice.ID : "N/A");
                                         return;
                                     }
                                }
                                else
                                {
                                    if (call.LastEvent != null && !call.IsNativeConference) {
                                        if ((call.LastEvent.EventType == EventType.ConnectionHeld && !call.ProcessRetrieveEvent && convEvent.EventType == EventType.ConnectionRetrieved) ||
                                            (call.LastEvent.EventType == EventType.ConnectionCreated && convEvent.EventType == EventType.ConnectionRetrieved && (convEvent.EventTime.Subtract(call.LastEvent.EventTime) < new TimeSpan(0,0,0,0,500)))) // The 500 ms
                                        {
                                            Logger.Log(Level.Warning, "Ignoring native RETRIEVED event for CallID: [{0}] - a call retrieved event is generated when it should of not when consulting through the conference button or consulting has caused retrieved events that are un-neccessary.",
                                                convEvent.ToStringVerbose());
                                            return;
                                        }
                                    }
                                    //If eventType is Established and if the connection id and "CTIConnectedID" both are belonging to a Queue device; then ignore the native event and not add it to the metadata
                                    if (convEvent.EventType == EventType.ConnectionEstablished) {
                                        DeviceId answeringDevice = convEvent.DeviceIDs.FirstOrDefault(dev => dev.DeviceType == DeviceType.Acd);
                                        if (answeringDevice != null && answeringDevice.DevicePkey != Guid.Empty && (DeviceMgr.GetQueueByPkey(answeringDevice.DevicePkey) != null)) {
                                            Logger.Log(Level.Warning, "Ignoring native ESTABLISHED event for CallID: [{0}] - AnsweringDevice [{1}] is a QUEUE", convEvent.GlobalCallId, answeringDevice.Id);
                                            return;
                                        }
                                    }
                                }
                            }
                            //Don't create another call, just add to the only one you already have.
                            DeviceMgr.CallTracking.AddNative(convEvent);
                            if(convEvent.EventType == EventType.ConnectionEstablished && convEvent.IgnoreNative)
                            {
                                return; //Ignore this native event.
                            }

                            if (!convEvent.IsGeneratedManually)
                            {
                                // Manually generated events are excluded here. Without this, the
                                // cleared event produced by HandleCallClearedOnMonitorDown could
                                // trigger itself again.
                                HandleCallClearedOnMonitorDown(convEvent);
                            }

                            convEvent.TransferringDevice = convEvent.GetDeviceByType(DeviceType.CtiOriginating);
                        } else {
                            //Don't create another call, just add to the only one you already have.
                            DeviceMgr.CallTracking.AddRecord(convEvent);
                        }

                        // Shifts the event history so that PreviousToLastEvent always holds the
                        // event before the current one. isLastEventOffered and the
                        // Offered/NotObtainable repair below both depend on this.
                        if (convEvent.ConversationMetadata != null) {
                            if (convEvent.ConversationMetadata.LastEvent != null) {
                                convEvent.ConversationMetadata.PreviousToLastEvent = convEvent.ConversationMetadata.LastEvent;
                            }
                            convEvent.ConversationMetadata.LastEvent = convEvent;
                        }
                    }

                    if (!string.IsNullOrEmpty(convEvent.GlobalCallId)) {
                        //This an event received from a device.
                        convEvent.ConversationMetadata = DeviceMgr.CallTracking.GetCallById(convEvent.GlobalCallId);
                    }

                    // cnv is read again later because the linking steps may have replaced
                    // ConversationMetadata.
                    ConvMetadata cnv = convEvent.ConversationMetadata;
                    // Update the latest events on the call
                    if (cnv != null) {
                        // If a representative event concept could be introduced for the call, then that info could be used to update
                        // the call representative datatable record accordingly
                        cnv.CreditConvEvent(convEvent);
                    }
                    ConvMetadata creditedCnv = cnv;

                    try {
                        // A normal CallCleared that affects only a queue may actually belong to a
                        // call still waiting on a different queue of the same call. That queue is
                        // added to the event's affected devices so it releases the waiting call.
                        if (convEvent.EventType == EventType.CallCleared && convEvent.EventCause == EventCause.normal &&
                            convEvent.AffectedDevices != null && convEvent.AffectedDevices.Count == 1 && convEvent.AffectedDevices.First() is ConvQueue) {
                            //  For example, because a call that is left in mid-consult, is reported as ReleaseCallEvent for the consulting
                            //  Queue member [who made the Consult]. So although the Queue Member's call was cleared, we got a ReleaseCallEvent for it.
                            //  Similar could occur for the transfer state.
                            ConvQueue ConvQueue = (convEvent.AffectedDevices.First() as ConvQueue);
                            bool isWaitingCall = false;
                            ConvMetadata convMetadata = DeviceMgr.CallTracking.GetCallById(convEvent.GlobalCallId);
                            if (convMetadata != null && ConvQueue != null && ConvQueue.QueueNow != null && ConvQueue.QueueNow.IsWaitingCall(convMetadata))
                            {
                                isWaitingCall = true;
                            }
                            //  Check to see if any other devices on the queue belonging to the querried ConvMetadata are in waiting status
                            if (!isWaitingCall)
                            {
                                if (convMetadata != null) {
                                    foreach (var device in convMetadata.DevicesAffected) {
                                        // we are only interested in those that have the call currently on the Waiting state
                                        if (device is ConvQueue dq) {
                                            if (dq != null && dq.QueueNow != null && dq.QueueNow.IsWaitingCall(convMetadata)) {
                                                convEvent.AffectedDevices.Add(dq as Device);
                                                convEvent.defaultEventAffectsMe = true;
                                                Logger.Log
                                                   (Level.Warning, "ConnectionCleared event received on queue : {0} but actually call having callid {1} waiting on queue : {2}"
                                                    , ConvQueue.Name, convEvent.GlobalCallId, dq.Name);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    } catch (Exception e) {
                        Logger.Log(e);
                    }
                    //Add the queue to the affected devices if connection clear comes after offered event with the flow IPACDLib:Offered- require action[for consulting]>IPACDLib: Cleared-no answer
                    try {
                        //If consultation is going on, we get cleared + no answer event. We also get the connection cleared event for the queue, but we dont get the offered event for consulted leg.
                        //so checking for the last event on the queue is offered, then we will remove the call from the calldevices

                        if (convEvent.EventType == EventType.CallCleared && convEvent.EventCause == EventCause.NotObtainable && convEvent.AffectedDevices != null && convEvent.AffectedDevices.Count == 1) {
                            ConvMetadata convMetadata = DeviceMgr.CallTracking.GetCallById(convEvent.GlobalCallId);
                            if (convMetadata != null && isLastEventOffered(convMetadata, convEvent)) {
                                Queue convqueue = convMetadata.Queue;
                                if (convqueue != null && convqueue.QueueNow != null && convqueue.QueueNow.IsWaitingCall(convMetadata) && !convEvent.AffectedDevices.Contains(convqueue)) {
                                    convEvent.AffectedDevices.Add(convqueue as Device);
                                    convEvent.defaultEventAffectsMe = true;
                                    Logger.Log
                                    (Level.Info, "Removing the call [{0}] from the waiting list of the queue [{1}] due to offered event followed by connectioncleared event", convEvent.GlobalCallId, convqueue.ID);
                                }
                            }
                        }



                        // This handles the reverse order: a NotObtainable clear arrives, then a
                        // consult Offered. The earlier clear, now held in PreviousToLastEvent
                        // because LastEvent is this Offered event, is credited to the waiting
                        // queue.
                        if (convEvent.EventType == EventType.ConnectionOffered && convEvent.EventCause == EventCause.CtidefConsultCallRequiresAction)
                        {
                            ConvMetadata convMetadata = DeviceMgr.CallTracking.GetCallById(convEvent.GlobalCallId);
                            ConvEvent lastConvEvent = convMetadata != null ? convMetadata.PreviousToLastEvent : null;
                            if (convMetadata != null && lastConvEvent != null && lastConvEvent.EventType == EventType.CallCleared &&
                                lastConvEvent.EventCause == EventCause.NotObtainable)
                            {
                                Queue convqueue = convMetadata.Queue;
                                if (convqueue != null && convqueue.QueueNow != null && convqueue.QueueNow.IsWaitingCall(convMetadata))
                                {
                                    convMetadata.PreviousToLastEvent.defaultEventAffectsMe = true;
                                    convqueue.CreditConvEvent(convMetadata.PreviousToLastEvent);
                                    Logger.Log
                                    (Level.Info, "Removing the call [{0}] from the waiting list of the queue [{1}] due to connectioncleared event followed by Offered event", convEvent.GlobalCallId, convqueue.ID);
                                }
                            }
                        }
                    } catch (Exception e) {
                        Logger.Log(e);
                    }

                    foreach (Device affectedDevice in convEvent.AffectedDevices) {
                        affectedDevice.CreditConvEvent(convEvent);
                        Logger.Log(jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Info : Level.Fine, "LinkerTrace LaunchEvent Crediting Device: [{0}] -  GCID: [{1}]", affectedDevice.ID, convEvent.GlobalCallId);
                    }

                    cnv = convEvent.ConversationMetadata;
                    if (cnv != null) {
                        ClearIsHPiQFlag(cnv, convEvent);
                        // If a representative event concept could be introduced for the call, then that info could be used to update
                        // the call representative datatable record accordingly
                        if (!ReferenceEquals(cnv, creditedCnv)) {
                            cnv.CreditConvEvent(convEvent);
                        }
                        // Check to see if this call is finished (all endpoints have ended) if so round up and launch
                        if (cnv.CallParticipants.Count == 0) {
                            bool isReportable = false;

                            if (!cnv.IsFinished)
                            {
                                isReportable = true;
                            }

                            // && binds tighter than ||, so this is true for either a
                            // MediaPathDisconnected/DestinationOutOfOrder pair or any
                            // ConnectionCleared.
                            if (convEvent.EventType == EventType.MediaPathDisconnected && convEvent.EventCause == EventCause.DestinationOutOfOrder || convEvent.EventType == EventType.ConnectionCleared)
                            {
                                cnv.IsFinished = true;
                                if (cnv.IsFinished && Logger.ShouldLog(linkerTraceLevel)) {
                                    Logger.Log(linkerTraceLevel, "LinkerTrace LaunchEvent: [{0}] - GCID: [{1}] call isFinished: [{2}]",
                                        convEvent.EventType, convEvent.GlobalCallId, cnv.ToString());
                                }
                            }

                            if (isReportable) {
                                cnv.UpdateSegmentInfo(new ConversationEventData(convEvent));
                            }
                        } else {
                            if (cnv.CallParticipants.Count != 0 && cnv.IsFinished && !cnv.IsVWMCallback && convEvent.EventType == EventType.ConnectionEstablished && convEvent.EventCause == EventCause.CtidefConsultCallRequiresAction) {
                                // Remove the call when the last party moves on from the queue
                                DeviceMgr.CallTracking.RemoveIfExists(ref cnv);
                            }
                        }
                        DeviceMgr.CallTracking.ValidateCall(ref cnv);
                    }

                    // Now process calls that are out of the "traffic" time range
                    if (DeviceMgr.CallTracking != null) {
                        // Runs on every event, so calls whose traffic time has passed are finished
                        // even when no event for them arrives.
                        DeviceMgr.CallTracking.ProcessCallsToFinish(true);
                    }
                }  //For synchronization object mLock 
            } catch (Exception e) {
                Logger.Log(e);
                Logger.Log(Level.Error, "Error reading event in DataFeeder::LaunchEvent() on event [{0}]", convEvent.ToStringVerbose());
            }
        }

        // This function is used to start the buffer timer when there is conference with participants framenting the conversation events
        private void StartBufferTimer(ConvMetadata convMetadata, int timer) {
            try {
                int buffertimer = (timer != 0) ? timer : 1000;
                Logger.Log
                              (Level.Info, "ConferenceOnTimerElapsed - Starting Event BufferTimer for ConvEvent with ANI: [{0}] - DNIS: [{1}] - Timer: [{2}] ms",
                              convMetadata.ANI, convMetadata.DNIS, buffertimer);
                convMetadata.EventsBufferTimer = new Timer(OnTimerElapsed, convMetadata, buffertimer, System.Threading.Timeout.Infinite);
            } catch (Exception ex) {
                Logger.Log(ex);
            }
        }
        // This function handles the buffer timer elapsed event when there is conference with participants framenting the conversation events
        //   It does deduplication on the conversation events and update the current Conversation event with connectionID on which the conversation event was raised.
        //   After updating the conversation event connectionID it launches the conversation event and adds it to Temporary In-Memory Queue used for storing Call Offered State or Agent State.
        //  NOTE: This solution is being applied on the conversation events without GlobalCallID.
        private void OnTimerElapsed(object objArray) {
            string releasingDevice = string.Empty;
            var convMetadata = objArray as ConvMetadata;
            Monitor.Enter(mLock);
            try {
                if (convMetadata.EventsBuffer.Count == 0) {
                    return;
                }
                var releasingDevicesByCount = new Dictionary<string, int>();
                //Get Distinct Dictionary of ConnectionID and total CallCount, which are involved in the call.
                convMetadata.EventsBuffer.ForEach(evt => {
                    if (evt.EventType == EventType.ConnectionCleared) {
                        if (releasingDevicesByCount.ContainsKey(evt.ConnectionID.DeviceId)) {
                            releasingDevicesByCount[evt.ConnectionID.DeviceId]++;
                        } else {
                            releasingDevicesByCount.Add(evt.ConnectionID.DeviceId, 1);
                        }
                    } else if (evt.EventType == EventType.ConnectionRetrieved && releasingDevicesByCount.ContainsKey(evt.ConnectionID.DeviceId)) {
                        //Device is connection is retrieved, which means at some point of time it was participant of the conference and has left the conference.
                        //Setting the counter to -1, so that it is not considered as participant of the conference call while calculating dup counts of call terminated events.
                        releasingDevicesByCount[evt.ConnectionID.DeviceId] = -1;
                        Logger.Log(Level.Info, "ConferenceOnTimerElapsed - Event BufferTimer ReleaseDevices setting Device counter  to -1 since it received a retrieve device after a call cleared: [{0}] ", evt.ConnectionID.DeviceId);
                    }
                });
                if (releasingDevicesByCount.Count == 0) {
                    return;
                }
                string releaseDevicesCount = string.Empty;
                foreach (var item in releasingDevicesByCount) {
                    releaseDevicesCount += string.Format("[Device:{0} Count:{1}]", item.Key, item.Value);
                    releaseDevicesCount += " - ";
                }

                Logger.Log(Level.Info, "ConferenceOnTimerElapsed - Event BufferTimer for ConvEvent with ANI: [{0}] - DNIS: [{1}] - {2}",
                    convMetadata.ANI, convMetadata.DNIS, releaseDevicesCount);

                //Check if the conference has primary participant.
                bool isPrimaryDevice = false;
                ConvEvent clearedEvent = convMetadata.EventsBuffer.LastOrDefault(evt => evt.EventType == EventType.ConnectionCleared);
                if (convMetadata.CallParticipants.Count == 1) {//Last call party is remaining
                    Agent agent = DeviceMgr.GetAgentByReportingDN(convMetadata.CurrentMedia.ID, releasingDevicesByCount.ElementAt(0).Key);
                    if (agent != null && convMetadata.CallParticipants.ContainsKey(agent.Employee.PKey) && clearedEvent != null) {
                        if (releasingDevicesByCount.ElementAt(0).Key == clearedEvent.ConnectionID.DeviceId) {
                            isPrimaryDevice = true;
                        }
                    }
                }
                switch (releasingDevicesByCount.Count) {
                    case 1://Call cleared on this device for total 'N' counts
                        // A single device with more than 3 clears, or the last remaining
                        // participant, gets the original clear event launched. Otherwise one clear
                        // event is generated on behalf of the device that rang.
                        if (clearedEvent != null && (releasingDevicesByCount.ElementAt(0).Value > 3 || isPrimaryDevice)) {  //Treating this device as supervisor device hence just launch the call cleared event on this device.
                            releasingDevice = clearedEvent.ConnectionID.DeviceId;
                            LaunchEvent(clearedEvent, true);
                        } else {
                            //Generating a call cleared event on this and sending it to Linker
                            ConversationEventData deliveredData = (ConversationEventData)convMetadata.Events.FirstOrDefault(
                                evt => evt.TraceEventType == CallEventDataType.Ringing
                                            && evt.CallIds != null && evt.CallIds.Count() > 0 && clearedEvent != null && evt.CallIds.ElementAt(0) == clearedEvent.GlobalCallId);
                            if (deliveredData != null && deliveredData.ConversationEvent != null) {
                                DeviceId emp = deliveredData.ConversationEvent.DeviceIDs.FirstOrDefault(device => device.Id != string.Empty && device.Id != deliveredData.ConversationEvent.ConnectionID.DeviceId);
                                releasingDevice = emp != null ? emp.Id : string.Empty;
                                ConvEvent evt = GenerateCallClearedEvent(convMetadata, releasingDevicesByCount.ElementAt(0).Key, releasingDevice);
                                LaunchEvent(evt, true);
                            }
                        }
                        break;

                    case 2://Call clear is received by both the devices, this means that either two devices answered the call or single one have answered the call and other device is a observer, logic for it is following:
                        // Equal counts, for example 2 and 2, produce a generated clear for both
                        // devices. Unequal counts, for example 4 and 1, produce one only for the
                        // higher-count device.
                        if (releasingDevicesByCount.ElementAt(0).Value == releasingDevicesByCount.ElementAt(1).Value) { //Both the device has same number of counts
                            releasingDevice = convMetadata.CallInfoParticipants.FirstOrDefault(
                                item => item.Key != releasingDevicesByCount.ElementAt(0).Key &&
                                item.Key != releasingDevicesByCount.ElementAt(1).Key).Key;
                            ConvEvent evt = GenerateCallClearedEvent(convMetadata, releasingDevicesByCount.ElementAt(0).Key, releasingDevice);
                            LaunchEvent(evt, true);
                            evt = GenerateCallClearedEvent(convMetadata, releasingDevicesByCount.ElementAt(1).Key, releasingDevice);
                            LaunchEvent(evt, true);
                        } else { //Both the device has different number of counts
                            //Reason for different counts is either of the party is supervisor or a observer].
                            //Send the call cleared event on the device with the higher number of counts
                            releasingDevice = releasingDevicesByCount.ElementAt(0).Value > releasingDevicesByCount.ElementAt(1).Value
                                ? releasingDevicesByCount.ElementAt(0).Key : releasingDevicesByCount.ElementAt(1).Key;
                            ConvEvent evt = GenerateCallClearedEvent(convMetadata, releasingDevice, releasingDevice);
                            LaunchEvent(evt, true);
                        }
                        break;

                    case 3:
                        //Send the call cleared event on the device with the higher number of counts
                        //If there are more than one devices with the higher counts then send the event on all the devices with the hightest count and send to LinkerEngine
                        int diffCount = releasingDevicesByCount.GroupBy(item => item.Value).Count();
                        if (diffCount == 1) { //All have same counts [Weird - no of Call Held were same as no of Call Cleared ]
                            releasingDevice = releasingDevicesByCount.ElementAt(0).Key;
                        } else if (diffCount == 2) { //There a supervisor in this call, send the call cleared event to only "primary" participant
                            releasingDevice = releasingDevicesByCount.ElementAt(0).Key;
                        } else { //It means that the counts are different but its two device that shared the same counts, so get the device with the highest counts
                            releasingDevice = releasingDevicesByCount.Aggregate((x, y) => x.Value > y.Value ? x : y).Key;
                        }
                        ConvEvent ev = GenerateCallClearedEvent(convMetadata, releasingDevice, releasingDevice);
                        LaunchEvent(ev, true);
                        break;
                }
            } catch (Exception ex) {
                Logger.Log(ex);
            } finally { // Validation stops here
                Logger.Log
                 (Level.Info, "ConferenceOnTimerElapsed - Event BufferTimer for ConvEvent with ANI: [{0}] - DNIS: [{1}] - [{2}] left the Conference.",
                 convMetadata.ANI, convMetadata.DNIS, releasingDevice);
                StopBufferTimer(convMetadata);
                Monitor.Exit(mLock);
            }
        }

        /// <summary>
        /// Builds the clear event from the first buffered ConnectionCleared on primDevice. If there
        /// is none, the resulting exception is logged and null is returned.
        /// </summary>
        private ConvEvent GenerateCallClearedEvent(ConvMetadata convMetadata, string primDevice, string releasingDeviceID) {
            ConvEvent callClearedEvent = null;
            try {
                ConversationEvent sourceEvent = new ConversationEvent();
                ConvEvent evt = convMetadata.EventsBuffer.FirstOrDefault(e => e.EventType == EventType.ConnectionCleared && e.ConnectionID.DeviceId == primDevice);
                sourceEvent.IsNative = true;
                sourceEvent.Media = MediaFamilyType.DataStatistics;
                sourceEvent.EventType = EventType.ConnectionCleared;
                sourceEvent.OriginatingIPAddress = evt.OriginatingIPAddress;
                sourceEvent.Time = evt.EventTime;
                sourceEvent.FreeSwitchOriginatingCallid = evt.MyConversationEvent.FreeSwitchOriginatingCallid;
                sourceEvent.Cause = evt.EventCause;
                sourceEvent.CallLinkageData = new ConversationLinkageData() { GlobalCallId = evt.GlobalCallId };
                sourceEvent.DeviceIds = new List<DeviceId>() { new DeviceId(DeviceType.CallingParty, releasingDeviceID), new DeviceId(DeviceType.LocalTerminating, primDevice) };
                sourceEvent.ConnectionID = evt.ConnectionID;
                callClearedEvent = new ConvEvent(sourceEvent, evt.DeviceMgr, evt.Media.ID);

                Logger.Log
                (Level.Info, "ConferenceOnTimerElapsed - GenerateCallClearedEvent ANI: [{0}] - DNIS: [{1}] - releasingDeviceID: [{2}] on DN: [{3}]",
                convMetadata.ANI, convMetadata.DNIS, releasingDeviceID, primDevice);
            } catch (Exception ex) {
                Logger.Log(ex);
            }
            return callClearedEvent;
        }

        /// <summary>
        /// The buffer is cleared before the timer is disposed and nulled. EventsBufferTimer set
        /// back to null is what lets a later conference clear start buffering again.
        /// </summary>
        private void StopBufferTimer(ConvMetadata convMetadata) {
            try {
                convMetadata.EventsBuffer.Clear();
                convMetadata.EventsBufferTimer.Dispose();
                convMetadata.EventsBufferTimer = null;
                Logger.Log(Level.Info, "ConferenceOnTimerElapsed - Stopping Event BufferTimer for ConvEvent with ANI: [{0}] - DNIS: [{1}]",
                    convMetadata.ANI, convMetadata.DNIS);
            } catch (Exception ex) {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Generates a call cleared event to all agents on live calls when native thinks monitoring is off.
        /// </summary>
        /// <param name="convEvent"></param>
        private void HandleCallClearedOnMonitorDown(ConvEvent convEvent) {
            try {
                if (convEvent.EventType == EventType.ConnectionCleared) {
                    Employee employee = DeviceMgr.GetDeviceBySipEndpoint(convEvent.Media.FKSite, convEvent.GetDeviceIdByType(DeviceType.CallingParty).Id) as Employee;
                    if (employee != null && convEvent.ConversationMetadata != null && convEvent.ConversationMetadata.CallParticipants.Count() == 1) {//Event is the last ConnectionCleared event on the call.
                        var lastParticipant = convEvent.ConversationMetadata.CallParticipants.FirstOrDefault();
                        var emp = DeviceMgr.GetDeviceByPkey(lastParticipant.Key) as Employee;
                        if (emp == null) {//Monitor was not set on any non-acd device when the call was ACD.
                            return;
                        }
                        ConvAgent srcAgent = emp.ActiveVoiceAgent as ConvAgent;
                        bool isProcessingNativeNewCallCallRetrieve = srcAgent != null && srcAgent.ProcessingNativeNewCallCallRetrieve;
                        if (srcAgent != null && (!srcAgent.IsMonitorSet | isProcessingNativeNewCallCallRetrieve)) {
                            ConvEvent convEvent2 = new ConvEvent(new ConversationEvent {
                                CallLinkageData = new ConversationLinkageData { GlobalCallId = convEvent.OriginalCallId },
                                ConnectionID = new ConnectionId { DeviceId = emp.LineUri, CallId = convEvent.OriginalCallId },
                                DeviceIds = new List<DeviceId> { new DeviceId(DeviceType.CallingParty, emp.LineUri) },
                                EventType = EventType.ConnectionCleared,
                                Cause = convEvent.EventCause,
                                Time = convEvent.EventTime,
                                CallDirection = CallDirection.Inbound,
                                FreeSwitchOriginatingCallid = convEvent.OriginalCallId,
                                IsCallback = false,
                            }, DeviceMgr, emp.ActiveVoiceAgent.MediaServer.ID);
                            convEvent2.IsGeneratedManually = true;
                            LaunchEvent(convEvent2);
                        }
                    }
                }
            } catch (Exception ex) {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Performs the processing of the event before dispatching it down the linker processing chain.
        /// </summary>
        /// <param name="cEvent"></param>
        private void PreLinkingProcessing(ConvEvent cEvent) {
            try {
                if (cEvent.Media != null && cEvent.Media.NodeType == NodeTypes.IpAcd && cEvent.EventType == EventType.ConnectionEstablished) {
                    Device device = cEvent.PrimaryDevice;
                    string transferId;
                    Device transferringDevice;
                    if (device != null && device.CheckCallIsTransferred(cEvent, out transferId, out transferringDevice)) {
                        cEvent.TransferringDevice = transferringDevice;
                        cEvent.TransferId = transferId;
                    }
                }

                // For Voice Only Call Monitoring and Call ClearConnection Events, encode worktimer connection to event's CallID property
                // This is currently needed for broadcasting monitor data from the native reporting event server, and will probably also be needed for
                //  supporting CD1 recording / report playback.
                if ((cEvent.EventType == EventType.CallMonitorInProgress && cEvent.EventCause == EventCause.CtidefVoiceOnly)
                            || cEvent.EventType == EventType.ClearConnection) {
                    StatisticsEmployee statEmployee = cEvent.PrimaryDevice as StatisticsEmployee;
                    if (statEmployee != null) {
                        ConvAgent agent = statEmployee.GetAgent(cEvent.Media) as ConvAgent;
                        if (agent != null) {
                            AgnLineInfo worktimerLine = agent.GetWorktimerLine();
                            if (worktimerLine != null)
                                cEvent.ConnectionID.CallId = worktimerLine.LineKey;
                        }
                    }
                }
            } catch (Exception e) {
                Logger.Log(e);
            }
        }
        /// <summary>
        /// This method is used to verify that the last event for the given call is Offered event or not
        /// </summary>
        /// <param name="currevt">
        /// current event check is the event to check for validation
        /// </param>
        /// <returns></returns>
        private bool isLastEventOffered(ConvMetadata calltovalidate, ConvEvent currevt) {
            bool value = false;
            try
            {
                //If after a Queue was offered to an employee, it did NOT require any action, then it is cleared either on Queue, or the last-offered employee [so no Employee's for this call are listed as being "waiting"]
                //Now, there MAY be a ConnectionOffered event for the journal on the Queue see remove from queue section.

                //Check to see if this call was ever on a Queue.
                //If not then this function achieves nothing.

                //Verify the call was ACD and a Queue was associated with it.
                ConvEvent PreviousToLastEvent = calltovalidate.PreviousToLastEvent;
                if (calltovalidate.IsACD && calltovalidate.DevicesAffected != null && currevt.PrimaryDevice != null && PreviousToLastEvent != null && PreviousToLastEvent.PrimaryDevice != null
                        && PreviousToLastEvent.EventType == EventType.ConnectionOffered && PreviousToLastEvent.EventCause == EventCause.CtidefConsultCallRequiresAction)
                {
                    //Call has been associated to Only Queues.
                    if (calltovalidate.DevicesAffected.Count == 1 && calltovalidate.DevicesAffected.First() is ConvQueue && PreviousToLastEvent.PrimaryDevice.ID == currevt.PrimaryDevice.ID)
                    {
                        //The call is associated only to the Queue , and the previous to last event was offered on the same queue.
                        value = true;
                    }
                    else
                    {
                        DeviceId origDev = PreviousToLastEvent.GetDeviceIdByType(DeviceType.Originating);
                        List<string> devicesList = new List<string>();
                        //Event is affected by Employee,queues and groups
                        foreach (var affectedDevice in calltovalidate.DevicesAffected)
                            devicesList.Add(affectedDevice.ID);
                        if (devicesList != null && origDev != null && origDev.Id == currevt.PrimaryDevice.ID && devicesList.Contains(currevt.PrimaryDevice.ID))
                        {
                            //Event is generated on the employee and should only affected Queues.
                            value = true;
                        }
                    }
                }
            } catch (Exception ex) {
                Logger.Log(ex);
            }
            return value;
        }

        /// <summary>
        /// Resets IsHPiQ on the first of the listed event types seen for the call. Other event
        /// types leave it unchanged.
        /// </summary>
        private void ClearIsHPiQFlag(ConvMetadata convMetadata, ConvEvent cEvent) {
            try {
                // This method set ConvMetadata.IsHPiQ flag to false, after a HPi<>Q CONSULTATION call is suffcisiently completed by using established/cleared/alerting/authorization/consultacticve/ctidefmakeconsultcall states.
                switch (cEvent.EventType) {
                    case EventType.CallMonitorInProgress:
                    case EventType.ConsultCallActive:
                    case EventType.ConnectionEstablished:
                    case EventType.ConnectionCleared:
                    case EventType.Authorization:
                    case EventType.ConnectionOffered:
                    case EventType.ConnectionAlerting:
                        {
                            if (convMetadata != null && convMetadata.IsHPiQ) {
                                convMetadata.IsHPiQ = false;
                                Logger.Log(Level.Info, "HPiQSipTrace - Clearing ConvMetadata.IsHPiQ = [{0}] for CallID: [{1}] - {2}", convMetadata.IsHPiQ, cEvent.GlobalCallId, convMetadata.ToString());
                            }
                            break;
                        }
                }

            } catch (Exception ex) {
                Logger.Log(ex);
            }
        }
    }
}
