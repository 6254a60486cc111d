/*
 * Part of the conversation tracker that turns raw call-control events into tracked call records,
 * expires stale records, and decides when a call is finished. GetLinkedCallsByCallID looks for
 * existing candidate records through the IQ and MiTAI lookup maps. GetCallForEvent then either
 * creates a new record or keeps one candidate and merges the rest into it, adjusting ActiveCalls.
 * CheckIfAuditIsRequired counts calls and periodically runs AuditCalls, which sweeps the maps
 * against time cutoffs. ValidateCall and QueueCallForFinish mark calls finished and enqueue their
 * original global ID in mCallsToFinish; RemoveIfExists undoes that. The DumpEvent overloads share
 * one rotating log writer, m_sw, which SetStreamWriter opens, rotates or closes on each call.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics;
using static jaltaRen.BAL.NodeTypes;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Linq;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    public partial class ConversationTracker
    {
        /// <summary>
        /// Finds existing tracked calls that a MiTAI event on a media server belongs to. It returns
        /// an empty list when the device is not a MediaServer or the event is not MiTAI data. It
        /// tries the IQ-by-trad-call-ID map first, then falls back to a lookup chosen by event
        /// type.
        /// </summary>
        private List<ConvMetadata> GetLinkedCallsByCallID(Guid media, CallEventData callEventData)
        {
            var linkedCalls = new List<ConvMetadata>();
            var mediaServer = DeviceMgr.GetDeviceByPkey(media) as MediaServer;
            if (mediaServer != null && callEventData is MiTAICallEventData)
            {
                // Only PathEvent and CallEvent carry a CallID here; any other event type leaves
                // TradCallId empty, so the key is built from the media server and an empty ID.
                var evt = (callEventData as MiTAICallEventData).BaseEvent;
                // Get TradCallId from MiTAI evt
                var TradCallId = string.Empty;
                if (evt is jaltaRen.CallControl.Events.PathEvent)
                {
                    jaltaRen.CallControl.Events.PathEvent pe = evt as jaltaRen.CallControl.Events.PathEvent;
                    if (pe.CallID != null && pe.CallID.ID != null) { TradCallId = pe.CallID.ID; }
                }
                else if (evt is jaltaRen.CallControl.Events.CallEvent)
                {
                    jaltaRen.CallControl.Events.CallEvent pe = evt as jaltaRen.CallControl.Events.CallEvent;
                    if (pe.CallID != null && pe.CallID.ID != null) { TradCallId = pe.CallID.ID; }
                }
                // The key combines the server and the call ID, so the same trad call ID on two
                // servers maps to different entries.
                var tradCallIDkey = CreateCallIDKey(mediaServer, TradCallId);

                if (mCallsFromIQByTradCallID.ContainsKey(tradCallIDkey))
                {
                    var call = mCallsFromIQByTradCallID[tradCallIDkey];
                    // An IQ-created call only qualifies while it is unfinished and has received no
                    // events yet, which means it is still waiting for its first MiTAI event.
                    if (!call.IsFinished && call.Events.Count == 0 && !linkedCalls.Contains(call))
                    {
                        linkedCalls.Add(call);
                    }
                }

                // The fallback lookups run only when the trad-call-ID match found nothing, and
                // each one replaces the list rather than adding to it.
                if (linkedCalls.Count == 0)
                {
                    switch (evt.EventType)
                    {
                        // Leg, legback and switchback events never get a fallback lookup, so they
                        // link only through the trad-call-ID map above.
                        case jaltaRen.CallControl.Events.EventType.LEG:
                        case jaltaRen.CallControl.Events.EventType.LEGBACK:
                        case jaltaRen.CallControl.Events.EventType.SWITCHBACK:
                            break;
                        case jaltaRen.CallControl.Events.EventType.PATHREQUEST:
                            // A path request links to an IQ call through the ACD caller device's
                            // DN; a missing event or caller device leaves the list empty.
                            var pathRequestEvent = evt as jaltaRen.CallControl.Events.PathRequestEvent;
                            if (pathRequestEvent == null || pathRequestEvent.AcdCallerDevice == null)
                                break;
                            linkedCalls = FindIQLinkedCalls(pathRequestEvent.AcdCallerDevice.Dn);
                            break;
                        case jaltaRen.CallControl.Events.EventType.CallReceivedEvent:                            
                            // A received call links through the calling device's DN, in the same
                            // way as a path request.
                            var callReceivedEvent = evt as jaltaRen.CallControl.Events.CallReceivedEvent;
                            if (callReceivedEvent == null || callReceivedEvent.CallingDevice == null)
                                break;
                            linkedCalls = FindIQLinkedCalls(callReceivedEvent.CallingDevice.Dn);
                            break;
                        case jaltaRen.CallControl.Events.EventType.ACCEPT:
                        case jaltaRen.CallControl.Events.EventType.SYSTEM:
                        case jaltaRen.CallControl.Events.EventType.HELDMOH:
                        case jaltaRen.CallControl.Events.EventType.METHODS:
                        case jaltaRen.CallControl.Events.EventType.REASONCODE:
                        case jaltaRen.CallControl.Events.EventType.OOS:
                        case jaltaRen.CallControl.Events.EventType.InServiceEvent:
                        case jaltaRen.CallControl.Events.EventType.UNHELD:
                        case jaltaRen.CallControl.Events.EventType.TASK:
                            // These event types look for a MiTAI call with the same trad call ID
                            // whose last event was a path event.
                            linkedCalls = FindBrokenGlobalCallIDCalls(mediaServer, TradCallId);
                            break;
                        default:

                            // Unlisted event types end with no linked calls, which makes
                            // GetCallForEvent create a new call.
                            break;

                    }
                }
            }
            return linkedCalls;
        }
        /// <summary>
        /// Returns at most one call, taken from the MiTAI trad-call-ID map. That call must be
        /// unfinished, must have at least one event, and its most recent event must wrap a
        /// PathEvent.
        /// </summary>
        private List<ConvMetadata> FindBrokenGlobalCallIDCalls(MediaServer mediaServer, string evtCallID)
        {
            var linkedCalls = new List<ConvMetadata>();
            var tradCallIDkey = CreateCallIDKey(mediaServer, evtCallID);
            if (mCallsByMitaiTradCallID.ContainsKey(tradCallIDkey))
            {
                var call = mCallsByMitaiTradCallID[tradCallIDkey];
                if (!call.IsFinished && call.Events.Count != 0 && !linkedCalls.Contains(call) && (call.Events.Last().BaseEvent is CallControl.Events.PathEvent))
                {
                    linkedCalls.Add(call);
                }
            }
            return linkedCalls;
        }
        /// <summary>
        /// Returns at most one IQ-created call stored under the DN. That call must be unfinished,
        /// have no events yet, and have a non-empty IQPort.
        /// </summary>
        private List<ConvMetadata> FindIQLinkedCalls(string DN)
        {
            //The DN for the external caller created by the IQ port is 
            //a junction DN.  So using a caller DN to lookup the call
            //will not work.  Got a call from IQ Port - find call by port name.
            var linkedCalls = new List<ConvMetadata>();
            if (mCallsFromIQByDN.ContainsKey(DN))
            {
                var call = mCallsFromIQByDN[DN];
                if (!call.IsFinished && call.Events.Count == 0 && !linkedCalls.Contains(call) && !String.IsNullOrEmpty(call.IQPort))
                {
                    linkedCalls.Add(call);
                }
            }
            return linkedCalls;
        }

        /// <summary>
        /// Chooses the call record that will receive the event. A new record is created when there
        /// are no candidates. A new record is also created when the first candidate is parked and
        /// the event is call-detail data with no transferring or request-help detail. Otherwise one
        /// candidate is kept and the others are merged into it. The linkedCalls list passed in is
        /// changed by this method.
        /// </summary>
        private ConvMetadata GetCallForEvent(MediaServer media, List<ConvMetadata> linkedCalls, CallEventData eventData)
        {
            ConvMetadata call = null;
            bool isCallDetailData = eventData is CallDetailEventData;
            // Example: a parked first candidate plus a CallDetailEventData whose details include
            // "RequestHelpState" does not start a new call; it falls through to reuse that parked
            // candidate.
            if (linkedCalls.Count == 0 || (linkedCalls[0].IsParked && isCallDetailData && ShouldCreateCallEvent(eventData)))
            {
                //check node type
                if (media != null && media.NodeType == NodeTypes.SIP)
                {
                    ConversationEventData convData = eventData as ConversationEventData;
                    if (isCallDetailData || (convData != null && IsCallCreateEvent(convData.ConversationEvent)))
                    {
                        call = new AgnConvMetadata(media, this);
                        // The handler keeps the call in step with its participant list for as long
                        // as the record lives; every add or remove of a participant calls
                        // HandleCallPariciptantsChange.
                        call.CallParticipants.CollectionChanged += (a, b) =>
                        {
                            HandleCallPariciptantsChange(call);
                        };
                        ActiveCalls++;
                    }
                }
                else
                {
                    // Any non-SIP node gets a LinkedCall, and so does a null media.
                    call = new LinkedCall(media, this);
                    ActiveCalls++;
                }
            }
            else
            {
                int linkedCallPosition = 0;

                // By default the first candidate is kept. An originated event with cause
                // LCA_FOLLOWROUTE instead looks for a candidate that started earlier than the
                // first one.
                if (eventData.BaseEvent != null
                    && eventData.BaseEvent.EventClass == CallControl.Events.EventClass.CallEvent
                    && eventData.BaseEvent.EventType == CallControl.Events.EventType.CallOriginatedEvent
                    && (eventData.BaseEvent as CallControl.Events.CallOriginatedEvent).EventCause == CallControl.Events.CallOriginatedCause.LCA_FOLLOWROUTE)
                {
                    int olderLinkedCallPosition = 0;
                    // The scan stops at the first candidate whose first event is earlier than
                    // candidate 0's, which is not always the earliest of all. Example: first-event
                    // times 10:00:05, 10:00:03, 10:00:01 select index 1.
                    for(int i = 1; i < linkedCalls.Count; i++)
                    {
                        if(linkedCalls[olderLinkedCallPosition].Events.Count > 0 && linkedCalls[i].Events.Count > 0 && linkedCalls[i].Events[0].EventTime < linkedCalls[olderLinkedCallPosition].Events[0].EventTime)
                        {
                            olderLinkedCallPosition = i;
                            break;
                        }
                    }
                    linkedCallPosition = olderLinkedCallPosition;
                }
                call = linkedCalls[linkedCallPosition];
                // The chosen call is removed so that only the other candidates remain to be merged
                // into it.
                linkedCalls.RemoveAt(linkedCallPosition);

                if (eventData is ConversationEventData)
                {
                    call.CurrentEvent = (eventData as ConversationEventData).ConversationEvent;
                }
                // Every remaining candidate is folded into the kept call. ActiveCalls drops by
                // their count, so three candidates leave one active call and reduce the counter by
                // 2.
                call.LinkCalls(linkedCalls);
                ActiveCalls -= linkedCalls.Count;

            }
            return call;
        }

        /// <summary>
        /// Returns false when any detail is named TransferringState or RequestHelpState, compared
        /// case-insensitively. An empty detail list returns true.
        /// </summary>
        private bool ShouldCreateCallEvent(CallEventData eventData)
        {
            return !eventData.Details.Any(c => c.DetailName.ToLower() == "TransferringState".ToLower() || c.DetailName.ToLower() == "RequestHelpState".ToLower());
        }

        /// <summary>
        /// Lists the conversation event types that may start a new SIP call record; every other
        /// type returns false.
        /// </summary>
        private bool IsCallCreateEvent(jaltaRen.BAL.DataAnalysis.Event.ConvEvent evt)
        {
            switch (evt.EventType)
            {
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_CCT_ANSWER:
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_CCT_ORIGINATED:
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_CALLLEG_INFO:
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_CALL_INFO_EXT:
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_CALL_PROGRESS_EXT:
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_DISCONNECT:
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_INDICATION_EXT:
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_LAST_PARTY_DISC:
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_OFFER_EXT:
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_ORIGINATED_EXT:
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_PARTY_CHANGE:
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_ADJUNCT_ROUTE:
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_TRANSFERRING_EXT:
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_EST_CONNECTION_EXT:
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_CONNECTION_CLEARED_EXT:
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_UI_HELD_EXT:
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_UI_PARTY_CHANGE_EXT:
                case global::Elderix.PlatformGateway.Messaging.EventType.CONV_UI_RETRIEVED_EXT:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Runs the audit only outside live realtime mode and only once CurrentTime has been set.
        /// </summary>
        private void CheckIfAuditIsRequired()
        {
            //only audit the tracked calls every 500 checks.

            if (!jaltaRen.BAL.DataAnalysis.Devices.Global.IsRunningInLiveRealtimeMode && CurrentTime != DateTime.MinValue)
            {
                // The counter is reset only when it passes 500, so the audit runs on the 501st
                // qualifying check after each reset.
                mNumAuditChecks++;
                if (mNumAuditChecks > 500)
                {
                    mNumAuditChecks = 0;
                    AuditCalls();
                }
            }
        }

        /// <summary>
        /// Removes tracked calls using time cutoffs measured back from CurrentTime. Nothing runs
        /// before CurrentTime is set or while CallDetailTracking is on.
        /// </summary>
        private void AuditCalls()
        {
            if (CurrentTime == DateTime.MinValue)
                return;

            if (this.CallDetailTracking)
            {
                return;
            }                

            //Go through all tracked calls and remove them based on some criteria

            DateTime completeCallTime;
            if (jaltaRen.BAL.DataAnalysis.Devices.Global.IsOnDemandSummarizeMode)
            {
                // On-demand summarize mode uses a fixed 5400-second window. Example: CurrentTime
                // 12:00:00 gives a cutoff of 10:30:00.
                completeCallTime = CurrentTime.AddSeconds(-5400);//90mins
            }
            else
            {
                // Otherwise the cutoff is CompleteCallReleaseLimit seconds before CurrentTime; a
                // limit of 0 makes the cutoff equal to CurrentTime.
                completeCallTime = CurrentTime.AddSeconds(CompleteCallReleaseLimit * -1);
            }

            if (DisposeOfCallObjectAfterXsec > 0)
            {
                // With a positive DisposeOfCallObjectAfterXsec, finished calls with no
                // participants are removed from the global-call-ID map whatever their age.
                RemoveExpiredCalls(
                    (call) => call.IsFinished && call.CallParticipants.Count == 0
                , false, CallsByGlobalCallIDs);
            }
            // Each of the four lookup maps is swept on its own with the same rule: no participants
            // and a last event at or before the cutoff. These sweeps pass false as the flag, and
            // the stale-limit sweeps below pass true.
            RemoveExpiredCalls(
                (call) => call.LastEventTime <= completeCallTime && call.CallParticipants.Count == 0, false,
                CallsByGlobalCallIDs
            );
            RemoveExpiredCalls(
                (call) => call.LastEventTime <= completeCallTime && call.CallParticipants.Count == 0, false,
               mCallsByMitaiTradCallID
            );
            RemoveExpiredCalls(
                (call) => call.LastEventTime <= completeCallTime && call.CallParticipants.Count == 0, false,
                mCallsFromIQByDN
            );
            RemoveExpiredCalls(
                (call) => call.LastEventTime <= completeCallTime && call.CallParticipants.Count == 0, false,
                mCallsFromIQByTradCallID
            );

            // The voice stale limit applies to voice-media calls that are not HPiQ, and it ignores
            // participant count. It sweeps all four maps.
            if (StaleCallLimitsInSeconds.Voice > 0)
            {
                var voiceStaleCallTime = CurrentTime.AddSeconds(StaleCallLimitsInSeconds.Voice * -1);
                RemoveExpiredCalls(
                    (call) => call.CallType.IsVoiceMedia() && !call.IsHPiQ && call.LastEventTime <= voiceStaleCallTime, true,
                    CallsByGlobalCallIDs
                );
                RemoveExpiredCalls(
                    (call) => call.CallType.IsVoiceMedia() && !call.IsHPiQ && call.LastEventTime <= voiceStaleCallTime, true,
                    mCallsByMitaiTradCallID
                );
                RemoveExpiredCalls(
                    (call) => call.CallType.IsVoiceMedia() && !call.IsHPiQ && call.LastEventTime <= voiceStaleCallTime, true,
                    mCallsFromIQByDN
                );
                RemoveExpiredCalls(
                    (call) => call.CallType.IsVoiceMedia() && !call.IsHPiQ && call.LastEventTime <= voiceStaleCallTime, true,
                    mCallsFromIQByTradCallID
                );
            }
            if (StaleCallLimitsInSeconds.SIP > 0)
            {
                // The SIP stale limit also sweeps the parked-call map. It then runs the
                // call-detail expiry check, which happens only when this limit is positive.
                var sipStaleCallTime = CurrentTime.AddSeconds(StaleCallLimitsInSeconds.SIP * -1);
                RemoveExpiredCalls(
                    (call) => call.CallType == NodeTypes.SIP && !call.IsHPiQ && call.LastEventTime <= sipStaleCallTime, true,
                    CallsByGlobalCallIDs
                );
                RemoveExpiredCalls(
                    (call) => call.CallType == NodeTypes.SIP && !call.IsHPiQ && call.LastEventTime <= sipStaleCallTime, true,
                    ParkedCallsByGlobalCallIDs
                );
                MarkCallDetailExpiredAsFinished();
            }
            if (StaleCallLimitsInSeconds.Email > 0)
            {
                // Email and chat stale limits sweep only the global-call-ID map and, unlike voice
                // and SIP, do not exclude HPiQ calls.
                var emailStaleCallTime = CurrentTime.AddSeconds(StaleCallLimitsInSeconds.Email * -1);
                RemoveExpiredCalls(
                    (call) => call.CallType == NodeTypes.MCCEmail && call.LastEventTime <= emailStaleCallTime, true,
                    CallsByGlobalCallIDs
                );
            }
            if (StaleCallLimitsInSeconds.Chat > 0)
            {
                var chatStaleCallTime = CurrentTime.AddSeconds(StaleCallLimitsInSeconds.Chat * -1);
                RemoveExpiredCalls(
                    (call) => call.CallType == NodeTypes.MCCWebChat && call.LastEventTime <= chatStaleCallTime, true,
                    CallsByGlobalCallIDs
                );
            }
        }

        /// <summary>
        /// Marks as finished two kinds of participant-less calls in the global-call-ID map. The
        /// first is a call whose last event is a call-leg info event more than 200 ms before
        /// CurrentTime. The second is a call with no LastEvent and exactly one event older than 200
        /// ms.
        /// </summary>
        private void MarkCallDetailExpiredAsFinished()
        {            
            bool enableTraceLogging = jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging;
            // Turning on the linker trace setting raises these trace messages from INFO to NOTICE,
            // so they can be seen without full INFO logging.
            Level logLevel = enableTraceLogging ? Level.NOTICE : Level.INFO;
            foreach (string callId in this.CallsByGlobalCallIDs.Keys)
            {
                ConvMetadata call = CallsByGlobalCallIDs[callId];
                if (call.CallParticipants.Count == 0 && call.LastEvent != null && call.LastEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.CONV_CALLLEG_INFO)
                {
                    // Example: CurrentTime 10:00:00.500 and a last event at 10:00:00.250 give 250
                    // ms, which is over the 200 ms limit, so the call is marked finished.
                    if (this.CurrentTime.Subtract(call.LastEvent.EventTime) > TimeSpan.FromMilliseconds(200))
                    {
                        if (Logger.ShouldLog(logLevel))
                        {
                            Logger.Log(logLevel, "LinkerTrace MarkCallDetailExpiredAsFinished - Is CallDetail - isFinished: [{0}] - Call: [{1}]", call.IsFinished, call.ToString());
                        }
                        call.IsFinished = true;
                    }
                }
                if(call.CallParticipants.Count == 0 && call.LastEvent == null && call.Events.Count == 1)
                {
                    if (this.CurrentTime.Subtract(call.Events.First().EventTime) > TimeSpan.FromMilliseconds(200))
                    {
                        // In this branch the log line is skipped for calls that are already
                        // finished, but the flag is still set.
                        if (!call.IsFinished && Logger.ShouldLog(logLevel))
                        {
                            Logger.Log(logLevel, "LinkerTrace MarkCallDetailExpiredAsFinished - LastEvent is NULL - Call isFinished: [{0}]", call.ToString());
                        }
                        call.IsFinished = true;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps m_sw in step with the realtime and LogEventsToFile settings. When logging is on, a
        /// new file is opened if there is none or if the current one has grown past 5,120,000
        /// bytes. When logging is off, any open file is closed.
        /// </summary>
        private void SetStreamWriter()
        {
            try
            {
                bool enable = mRealtime && LogEventsToFile;
                if (enable)
                {
                    if (m_sw == null || m_sw.BaseStream.Length > 5120000)
                    {
                        // Log files go in a CallControlEventLog folder under the data directory,
                        // which is created if it is missing.
                        string dir = jaltaRen.BAL.Settings.Common.DataDir + "\\CallControlEventLog";
                        if (!Directory.Exists(dir))
                            Directory.CreateDirectory(dir);

                        if (m_sw != null)
                            m_sw.Close(); // close current log file

                        // Each file name carries a timestamp down to the second, so each rotation
                        // opens a new file instead of overwriting one. FileShare.Read lets other
                        // readers open the file while it is being written.
                        string LogFile = string.Format("{0}\\MiTAIEvents{1}.txt", dir, DateTime.Now.ToString("MMddyy-HHmmss"));
                        this.m_sw = new StreamWriter(new FileStream(LogFile, FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read), System.Text.Encoding.UTF8, 4096);
                    }
                }
                else
                {
                    if (m_sw != null)
                    {
                        m_sw.Close();
                        m_sw = null;
                    }
                }

            }
            catch
            {
                // Any failure while opening or rotating turns logging off until the next call
                // tries again.
                m_sw = null;
            }
        }

        private void UpdateDevice(CallEventData data)
        {
            var callDevice = GetCallDevice(data.RawDevice);
            data.Device = callDevice;
        }

        /// <summary>
        /// Returns one CallEventDevice wrapper per raw device, created the first time and reused
        /// after that, so events on the same device share one instance. A null device gives null.
        /// Access to the map is locked.
        /// </summary>
        private CallEventDevice GetCallDevice(Device device)
        {
            if (device == null)
                return null;
            lock (this.mDeviceMap)
            {
                if (!this.mDeviceMap.ContainsKey(device))
                {
                    CallEventDevice eventDevice = new CallEventDevice
                    {
                        BaseDevice = device
                    };
                    this.mDeviceMap.Add(device, eventDevice);
                    return eventDevice;
                }
                return this.mDeviceMap[device];
            }
        }

        /// <summary>
        /// Public entry that runs the same finish check used when a call is cleared.
        /// </summary>
        public void AuditedCallVerification(ConvMetadata call)
        {
            ValidateCall(ref call);
        }

        /// <summary>
        /// Writes one MiTAI event to the log as a pipe-separated line. The line holds the node ID,
        /// the tracker time in milliseconds, the event time, the event type and the raw data.
        /// Nothing is written when logging is off or the node is unknown.
        /// </summary>
        private void DumpEvent(Guid nodePkey, CallControl.Events.BaseEvent MiTAIEvent)
        {
            try
            {
                SetStreamWriter();
                if (m_sw == null)
                    return; // no logging required

                Device device = m_deviceMgr.GetDeviceByPkey(nodePkey);
                if (device != null)
                {
                    m_sw.WriteLine("Node {0}\t| {1} | {2}\t| {3}\t| {4}", device.ID, CurrentTime.ToString("HH:mm:ss.fff"), MiTAIEvent.EventTime.ToString("HH:mm:ss"), MiTAIEvent.EventType.ToString(), MiTAIEvent.RawData);
                    m_sw.Flush();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "MiTaiCallTracking:DumpEvent() - {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Same line layout for an ALVOTO record, using the parser's record time, function code and
        /// record text. This overload does not call Flush, so the line stays in the writer's
        /// 4096-byte buffer until a later flush or close.
        /// </summary>
        private void DumpEvent(Guid nodePkey, ALVOTORecord record)
        {
            try
            {
                SetStreamWriter();
                if (m_sw == null)
                    return; // no logging required

                Device device = m_deviceMgr.GetDeviceByPkey(nodePkey);
                if (device != null)
                {
                    m_sw.WriteLine("Node {0}\t| {1} | {2}\t| {3}\t| {4}", device.ID, CurrentTime.ToString("HH:mm:ss.fff"), record.Parser.RecordTime.ToString("HH:mm:ss"), record.Parser.FunctionCode, record.Parser.Record);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "MCCCallTracking:DumpEvent() - {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Same line layout for an IQ call-detail string, with the type column fixed to
        /// IQ_CallDetails and the time supplied by the caller.
        /// </summary>
        private void DumpEvent(Guid nodePkey, String record, DateTime time)
        {
            try
            {
                SetStreamWriter();
                if (m_sw == null)
                    return; // no logging required

                Device device = m_deviceMgr.GetDeviceByPkey(nodePkey);
                if (device != null)
                {
                    m_sw.WriteLine("Node {0}\t| {1} | {2}\t| {3}\t| {4}", device.ID, CurrentTime.ToString("HH:mm:ss.fff"), time.ToString("HH:mm:ss"), "IQ_CallDetails", record);
                    m_sw.Flush();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "MiTaiCallTracking:DumpEvent() - {0}", ex.ToString());
            }
        }

        /// <summary>
        /// In realtime mode only, finds the tracked call by the event's global call ID and passes
        /// the event to the matching notification. Events for unknown calls and other event types
        /// are ignored.
        /// </summary>
        private void ValidateEvent(CallControl.Events.BaseEvent callControlEvent)
        {
            if (mRealtime)
            {
                ConvMetadata call = null;

                switch (callControlEvent.EventType)
                {
                    case CallControl.Events.EventType.CallReceivedEvent: // Call is redirected - Validate Extn anyway as we may be transferring
                        var ReceivedEvent = callControlEvent as CallControl.Events.CallReceivedEvent;
                        if (ReceivedEvent != null)
                        {
                            call = GetCall(ReceivedEvent.GlobalCallId);
                            if (call != null)
                            {
                                this.CheckRaiseCallReceivedEvent(call, ReceivedEvent);
                            }
                        }
                        break;                    

                    case CallControl.Events.EventType.DeviceDroppedEvent:
                        var deviceDropped = callControlEvent as CallControl.Events.DeviceDroppedEvent;
                        call = GetCall(deviceDropped.GlobalCallId);
                        if (call != null)
                        {
                            this.NotifyDeviceDropped(call, deviceDropped);
                        }                        
                        break;
                    case CallControl.Events.EventType.CallConferencedEvent:
                        var confEvent = callControlEvent as CallControl.Events.CallConferencedEvent;
                        call = GetCall(confEvent.GlobalCallId);
                        if (call != null)
                        {
                            this.NofifyCallConferenced(call, confEvent);
                        }
                        break;
                    case CallControl.Events.EventType.CallEstablishedEvent: // Established call indications
                        var establishedEvent = callControlEvent as CallControl.Events.CallEstablishedEvent;
                        call = GetCall(establishedEvent.GlobalCallId);
                        if (call != null)
                        {
                            this.NotifyNewCall(call, establishedEvent);
                        }                       
                        break;

                    // A clear first runs the finish check and sends the cleared notification. It
                    // then decides whether the call's queue entry should be removed.
                    case CallControl.Events.EventType.CallClearedEvent: // If a call was cleared then validate it - at this point there should no longer be a customer connection
                        {
                            var clearEvent = callControlEvent as CallControl.Events.CallClearedEvent;
                            call = GetCall(clearEvent.GlobalCallId);
                            if (call != null)
                            {
                                ValidateCall(ref call);
                                if (call != null)
                                {
                                    NotifyCallCleared(call, clearEvent);
                                    if (call.CurrentCallData == null)
                                    {
                                        Logger.Log(Level.WARN, "MiTAICallTracker::ValidateEvent - call.CurrentCallData is Null for {0}", clearEvent.GlobalCallId.ToString());
                                        return;
                                    }
                                    if (call.CurrentCallData.State == CallControl.Events.CallState.Queued
                                        || call.CurrentCallData.State == CallControl.Events.CallState.ASSIGNEDTOAGENT
                                        || call.CurrentCallData.State == CallControl.Events.CallState.COMPLETING) // these are the 3 possible states for a call in a queue
                                    {
                                        // The clearing DN is resolved on the call's current media.
                                        // A clear that comes from an IQ port keeps the queue
                                        // entry.
                                        var clearEventDN = DeviceMgr.GetExtnAnyMediaServer(call.CurrentMedia.ID, clearEvent.DN);
                                        if (clearEventDN != null && clearEventDN.ExtensionType == ExtensionType.IQPort) //check if the call is in IVQ based on DN. If it is - do not remove it.
                                        {
                                            if (Logger.ShouldLog(Level.INFO))
                                            {
                                                Logger.Log(Level.INFO, "MiTAICalLTacker::Validate Event - Call {0} in Queue received a call clear from HPiQ port, do not clear the IVQ", clearEvent.GlobalCallId.ToString());
                                            }
                                        }
                                        else
                                        {
                                            // The entry is removed only when the queue still holds
                                            // the call's original global ID and the clear refers
                                            // to the same call ID as the call's current data.
                                            Guid queuePKey = call.GetQueuePkey();
                                            if (queuePKey != Guid.Empty)
                                            {
                                                var node = DeviceMgr.GetQueueByPkey(queuePKey);
                                                if (node != null && node.CallData != null)
                                                {
                                                    if (node.CallData.Contains(call.OriginalGlobalCallId) && call.CurrentCallData.ID.ID == clearEvent.CallID.ID)
                                                        node.CallData.RemoveCall(call.OriginalGlobalCallId);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    Logger.Log(Level.WARN, "MiTAICallTracker::ValidateEvent - Call {0} does not exist anymore", clearEvent.GlobalCallId.ToString());
                                }
                            }
                            break;
                        }
                }
            }
        }


        /// <summary>
        /// If the call is not yet marked finished, it works that out first. A call that ends up
        /// finished is queued for finishing, and this method's name is recorded as the source.
        /// </summary>
        internal void ValidateCall(ref ConvMetadata call)
        {
            if (!call.IsFinished)
                call.CalculateCallFinished();

            if (call.IsFinished)
                QueueCallForFinish(call, nameof(ValidateCall));

        }

        /// <summary>
        /// Reverses a finish decision: the call is marked unfinished and its original global ID is
        /// taken out of mCallsToFinish if it is there. Exceptions are logged, not thrown.
        /// </summary>
        internal void RemoveIfExists(ref ConvMetadata call)
        {
            try
            {
                bool enableTraceLogging = jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging;
                Level logLevel = enableTraceLogging ? Level.NOTICE : Level.INFO;
                call.IsFinished = false;
                string tmpStr;
                if (call.OriginalGlobalCallId != null && mCallsToFinish.TryRemove(call.OriginalGlobalCallId, out tmpStr))
                {
                    if (Logger.ShouldLog(logLevel))
                    {
                        Logger.Log(logLevel, "LinkerTrace - Somehow call is marked as finished but participants are not zero. Removing callId: [{0}] from mCallsToFinish - GetCallForEvent CallParticipants Count {1} call {2} - {3}"
                            , call.OriginalGlobalCallId, call.CallParticipants.Count, call.OriginalGlobalCallId, call.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Marks the call finished and enqueues its original global ID in mCallsToFinish. The
        /// stale-call message is logged only while the call has not yet been added.
        /// </summary>
        private void QueueCallForFinish(ConvMetadata call, string callingMethod, bool forceRemoval = false)
        {
            bool enableTraceLogging = jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging;
            Level logLevel = enableTraceLogging ? Level.NOTICE : Level.INFO;
            if (!call.AddedToCallFinish && Logger.ShouldLog(logLevel))
            {
                Logger.Log(logLevel, "[{0}] - Audit found a stale Call - CallID: [{1}] - LastEvtTime: [{2}] - ParticipantCount: [{3}] - ForceRemoval: [{4}] - IsFinished: [{5}] - Call: [{6}]",
                    callingMethod, call.OriginalGlobalCallId, call.LastEventTime, call.CallParticipants.Count, forceRemoval, call.IsFinished, call.ToString());
            }
            if (call.LastEvent != null)
            {
                // A last event of answer or originated adds an extra log entry but does not
                // return, so the call is still marked finished below.
                if (call.LastEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.CONV_CCT_ANSWER ||
                    call.LastEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.CONV_CCT_ORIGINATED)
                {
                    if (Logger.ShouldLog(logLevel))
                    {
                        Logger.Log(logLevel, "[{0}] - Aborting Audit on call stale - CallID: [{1}] - LastEvtTime: [{2}] - ParticipantCount: [{3}] - ForceRemoval: [{4}] - IsFinished: [{5}] - Call: [{6}]",
                            callingMethod, call.OriginalGlobalCallId, call.LastEventTime, call.CallParticipants.Count, forceRemoval, call.IsFinished, call.ToString());
                    }
                }
            }

            call.IsFinished = true;

            //IQ-509 HPiQ stats are null during LCA call flows
            if ((this.Realtime && jaltaRen.BAL.DataAnalysis.Devices.Global.IsRunningInLiveRealtimeMode) ||
                    jaltaRen.BAL.DataAnalysis.Devices.Global.IsOnDemandSummarizeMode)
            {
                call.IsValidToCalculateStatistics = true;
            }

            // TryAdd fails for an ID already queued, so the flag and its log line are set only
            // once per ID. A call with a null original ID is marked finished but never enqueued.
            if (call.OriginalGlobalCallId != null && mCallsToFinish.TryAdd(call.OriginalGlobalCallId, call.OriginalGlobalCallId))
            {
                call.AddedToCallFinish = true;
                if (Logger.ShouldLog(logLevel))
                {
                    Logger.Log(logLevel, "LinkerTrace QueueCallForFinish call isFinished - mCallsToFinish Adding {0} - {1}", call.OriginalGlobalCallId, call.ToString());
                }
            }
        }
    }
}
