/*
 * Links incoming conversation events to tracked calls (ConvMetadata), looks calls up by global
 * call id, finishes every active call, and applies offboard messages (call detail, annotation, IVR
 * enter/exit, help request) to the calls they name. HandleNewCallEvent is the linking entry point.
 * Under locker it asks GetPreferredLinkedCalls for candidates, falls back to SearchExistingCall,
 * lets GetCallForEvent choose one, and then attaches the event and refreshes the id map. Shared
 * state is the active map CallsByGlobalCallIDs, the parked map ParkedCallsByGlobalCallIDs and the
 * IQ map mCallsFromIQByTradCallID. The lookup and offboard methods shown here take no lock
 * themselves.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Elderix.PlatformGateway.Messaging;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    public partial class ConversationTracker
    {
        /// <summary>
        /// Returns the call the event was linked to, or null. A null argument or a TenantDataCached
        /// event returns null before the lock is taken, and nothing is linked.
        /// </summary>
        public ConvMetadata HandleNewCallEvent(ConversationEventData callEventData)
        {
            ConvMetadata retConvMetadata = null;
            if (callEventData == null) { return retConvMetadata; }

            if (callEventData.ConversationEvent != null && callEventData.ConversationEvent.EventType == EventType.TenantDataCached)
                return retConvMetadata;

            // The whole find-then-attach sequence runs under locker. Against other code holding
            // the same lock, the candidate search and the id-map update cannot interleave with
            // another event's linking.
            lock (locker)
            {

                // The result may be empty, hold one call, or hold several calls; only the empty
                // case triggers the fallback search below.
                List<ConvMetadata> foundCalls = GetPreferredLinkedCalls(callEventData);

                //If no calls found using the call IDs method, look for an existing call
                if (foundCalls.Count == 0)
                {
                    bool foundExistingBridge = false;
                    // The fallback passes false as the third argument. Its result is used only
                    // when the out flag reports a hit, so a returned value is ignored when the
                    // flag is false.
                    ConvMetadata existingBridge = SearchExistingCall(callEventData.ConversationEvent, out foundExistingBridge, false);
                    if (foundExistingBridge)
                        foundCalls.Add(existingBridge);

                }

                // Turns the candidate list, which may be empty or have several entries, into the
                // single call for this event. A null result leaves the event unlinked and only
                // produces the warning below.
                retConvMetadata = GetCallForEvent(callEventData.Media, foundCalls, callEventData);
                // Built before the branch, but read only by the warning log when no call is found.
                var idString = string.Join(",", callEventData.CallIds.ToArray());

                if (retConvMetadata != null)
                {
                    // Passed by ref, so the call may be swapped here. Every step below works on
                    // the possibly replaced call, not on the one GetCallForEvent returned.
                    ValidateReEstablishedEvent(callEventData, ref retConvMetadata);

                    jaltaRen.Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Debug, "LinkTrace: Call Linked [{0}], EventType [{1}] Parked[{2}]", retConvMetadata.UniqueID.ToString(), callEventData.ConversationEvent.EventType.ToString(), retConvMetadata.IsParked.ToString());

                    // The event and the call point at each other before Add. UpdateCallIdMap runs
                    // after Add, so it sees the call with this event already in it.
                    callEventData.ConversationEvent.ConversationMetadata = retConvMetadata;
                    retConvMetadata.CurrentEvent = callEventData.ConversationEvent;
                    retConvMetadata.Add(callEventData, true);
                    UpdateCallIdMap(retConvMetadata);

                    // Only an Established event asks for the visual-queue detail to be
                    // recalculated; every other linked event passes false.
                    bool recalculate = callEventData.ConversationEvent.EventType == EventType.Established;
                    UpdateVisualQCallDetail(retConvMetadata, recalculate);

                }
                else
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Warn, "LinkTrace: No Call found to link event EventType [{0}] Callids [{1}]", callEventData.ConversationEvent.EventType.ToString(), idString);
                }

                return retConvMetadata;

            } //end lock

        }

        /// <summary>
        /// Checks the active map first and the parked map only on a miss, so an id present in both
        /// resolves to the active call. A null id returns null without touching either map.
        /// </summary>
        public ConvMetadata GetCallById(string callId)
        {
            ConvMetadata retVal = null;
            if (callId != null)
                retVal = CallsByGlobalCallIDs.ContainsKey(callId) ? CallsByGlobalCallIDs[callId] : null;

            if (callId != null && retVal == null)
                retVal = ParkedCallsByGlobalCallIDs.ContainsKey(callId) ? ParkedCallsByGlobalCallIDs[callId] : null;

            return retVal;
        }

        /// <summary>
        /// Scans every active call and matches on the GlobalCallId of its CurrentEvent, not on the
        /// dictionary key, so a call stored under a different key can still match. Parked calls are
        /// not searched. Any exception during the scan is logged and null is returned unless a
        /// match was already found.
        /// </summary>
        public ConvEvent GetConvEventByCallId(string callId)
        {
            ConvEvent retVal = null;

            try
            {
                foreach (KeyValuePair<string, ConvMetadata> kp in CallsByGlobalCallIDs)
                {
                    if (kp.Value.CurrentEvent != null && kp.Value.CurrentEvent.GlobalCallId == callId)
                    {
                        retVal = kp.Value.CurrentEvent;
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(exc);
            }

            return retVal;
        }

        /// <summary>
        /// Mirror of GetCallById with the order reversed. For an id present in both maps it returns
        /// the parked call, where GetCallById returns the active one.
        /// </summary>
        public ConvMetadata GetParkedCallById(string callId)
        {
            ConvMetadata retVal = null;
            if (callId != null)
                retVal = ParkedCallsByGlobalCallIDs.ContainsKey(callId) ? ParkedCallsByGlobalCallIDs[callId] : null;

            if (callId != null && retVal == null)
                retVal = CallsByGlobalCallIDs.ContainsKey(callId) ? CallsByGlobalCallIDs[callId] : null;

            return retVal;
        }

        //called to find a call by its id in the IQ map
        public ConvMetadata GetCallbyIQmap(jaltaRen.BAL.DataAnalysis.Devices.MediaServer mediaserver, string callID)
        {
            if (!string.IsNullOrEmpty(callID))
            {
                string key = CreateCallIDKey(mediaserver, callID);
                if (!mCallsFromIQByTradCallID.ContainsKey(key))
                    return null;
                return mCallsFromIQByTradCallID[key];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Public overload for one id. It returns a list with zero or one active call; the parked
        /// map is not consulted.
        /// </summary>
        public List<ConvMetadata> GetLinkedCalls(string globalCallID)
        {
            List<ConvMetadata> foundCalls = new List<ConvMetadata>();

            if (CallsByGlobalCallIDs.ContainsKey(globalCallID) && !foundCalls.Contains(CallsByGlobalCallIDs[globalCallID]))
            {
                foundCalls.Add(CallsByGlobalCallIDs[globalCallID]);
            }

            return foundCalls;
        }

        /// <summary>
        /// Set all calls as isFinished and flush all call details to db.
        /// </summary>
        public void FinishAndFlushAllCalls()
        {
            foreach (ConvMetadata convMetadata in CallsByGlobalCallIDs.Values)
            {
                convMetadata.IsFinished = true;

                // The setting promotes the trace line from Trace to Debug. The ShouldLog check
                // skips building convMetadata.ToString() when that level is off.
                Level logLevel = jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Debug : Level.Trace;

                if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(logLevel))
                    jaltaRen.Framework.Common.Logging.Logger.Log(logLevel, "LinkerTrace FinishAndFlushAllCalls call isFinished {0} - {1}",
                        convMetadata.OriginalGlobalCallId,
                        convMetadata.ToString());

                convMetadata.CallParticipants.Clear();
                QueueCallForFinish(convMetadata, "FinishAndFlushAllCalls", false);
            }

            //finish them all
            ProcessCallsToFinish(true);
        }

        #region Private

        /// <summary>
        /// Collects the distinct active calls named by any of the event's ids. Several ids can map
        /// to the same ConvMetadata, so duplicates are filtered: ids A and B on call X plus C on
        /// call Y give [X, Y]. That count of 2 writes the full id list to the Trace log.
        /// </summary>
        private List<ConvMetadata> GetLinkedCalls(CallEventData callEventData)
        {
            List<ConvMetadata> foundCalls = new List<ConvMetadata>();

            foreach (string callID in callEventData.CallIds)
            {
                if (CallsByGlobalCallIDs.ContainsKey(callID) && !foundCalls.Contains(CallsByGlobalCallIDs[callID]))
                {
                    foundCalls.Add(CallsByGlobalCallIDs[callID]);
                }
            }

            if (foundCalls.Count > 1)
            {
                StringBuilder message = new StringBuilder();
                message.AppendFormat("LinkedCalls returning a count of: {0}\nCallIDs involved are:\n", foundCalls.Count);
                foreach (string NextID in callEventData.CallIds)
                {
                    message.AppendFormat("GlobalCallID: {0}\n", NextID);
                }

                if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(Framework.Common.Logging.Level.Trace))
                    jaltaRen.Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Trace, message.ToString());

            }

            return foundCalls;
        }

        /// <summary>
        /// the GlobalCallId and Bridge A and B Ids
        /// in the eventData will tell us what call 
        /// is stored in the CallsByGlobalCallIDs dictionary. 
        /// </summary>
        /// <param name="eventData"></param>
        /// <returns></returns>
        private ConvMetadata GetExistingCallBeingBridged(ConversationEventData eventData)
        {
            ConvMetadata retVal = null;

            if (eventData.ConversationEvent.GlobalCallId.Equals(eventData.ConversationEvent.BridgeAId))
                CallsByGlobalCallIDs.TryGetValue(eventData.ConversationEvent.BridgeBId, out retVal);

            else if (eventData.ConversationEvent.GlobalCallId.Equals(eventData.ConversationEvent.BridgeBId))
                CallsByGlobalCallIDs.TryGetValue(eventData.ConversationEvent.BridgeAId, out retVal);

            return retVal;
        }

        /// <summary>
        /// Finds a ConvMetadata that the incoming ConversationEvent can be linked to.
        /// </summary>
        /// <param name="eventData"></param>
        /// <returns></returns>
        private List<ConvMetadata> GetPreferredLinkedCalls(ConversationEventData eventData)
        {
            List<ConvMetadata> foundCalls = new List<ConvMetadata>();

            if (eventData.CallIds.Count() == 1)
            {
                //overriding states
                ConvMetadata conv;
                // overridingState is true only for a ConnectionStateChanged event whose primary
                // device is an Employee and whose active voice agent's PreviousOveridingState is
                // AfterCallWorkComplete, CallControl or CampCompleteAutoIn. Only then can a
                // non-unpark single-id event be matched against the parked map.
                bool overridingState = false;
                Employee employee = null;

                if ((eventData.ConversationEvent.PrimaryDevice != null) && (eventData.ConversationEvent.EventType == EventType.ConnectionStateChanged) &&
                      (eventData.ConversationEvent.PrimaryDevice is Employee))
                {

                    employee = eventData.ConversationEvent.PrimaryDevice as Employee;

                    if (employee.ActiveVoiceAgent != null)
                        overridingState = ((employee.ActiveVoiceAgent.PreviousOveridingState == AgentStates.AfterCallWorkComplete) || (employee.ActiveVoiceAgent.PreviousOveridingState == AgentStates.CallControl) || (employee.ActiveVoiceAgent.PreviousOveridingState == AgentStates.CampCompleteAutoIn)) ? true : false;

                }

                // emp comes from the event's Device.BaseDevice, which need not be the
                // PrimaryDevice checked above. It is null when the device is absent or is not an
                // Employee.
                Employee emp = null;
                if (eventData.Device != null && eventData.Device.BaseDevice != null)
                {
                    emp = eventData.Device.BaseDevice as Employee;
                }

                // The parked map wins for unpark events and overriding states. Otherwise a
                // ConferenceReconfigured event takes a parked call only when five conditions hold:
                // emp's agent is silent monitoring, is listed in the call's MonitoringDevices, and
                // the call's SilentMonitoringCallId equals the event's id. Every other event falls
                // to the active map.
                if ((eventData.ConversationEvent.IsUnparkEvent || overridingState) && ParkedCallsByGlobalCallIDs.TryGetValue(eventData.CallIds.FirstOrDefault(), out conv))
                {
                    foundCalls.Add(conv);
                }
                else if (eventData.ConversationEvent.EventType == EventType.ConferenceReconfigured &&
                    ParkedCallsByGlobalCallIDs.TryGetValue(eventData.CallIds.FirstOrDefault(), out conv) && emp != null &&
                    emp.ActiveVoiceAgent != null && emp.ActiveVoiceAgent.IsSilentMonitoring &&
                    conv.MonitoringDevices.Contains(emp.ActiveVoiceAgent.ID) && conv.SilentMonitoringCallId == eventData.CallIds.FirstOrDefault())
                {
                    //case PS-32547: post unpark silent monitoring
                    foundCalls.Add(conv); // found a parked call while we are trying to link an event for post unpark silent monitoring
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Debug : Level.Trace,
                        "LinkerTrace - Event contains 1 call ID. Returning existing call. ID[{0}] EventType[{1}] Call[{2}] SilentMonitoring Device[{3}]", eventData.CallIds.FirstOrDefault().ToString(), eventData.ConversationEvent.EventType.ToString(), conv.UniqueID.ToString(), eventData.Device.Id);

                }
                else if (CallsByGlobalCallIDs.TryGetValue(eventData.CallIds.FirstOrDefault(), out conv))
                {
                    // When an agent with exactly one line reports a state change, a found call
                    // whose UniqueID differs from that line's LineKey is replaced by the agent's
                    // OverridingCall, if one exists. Example: the id maps to call X, but the
                    // agent's only line is keyed to call Y and OverridingCall is Y, so Y is
                    // returned instead of X.
                    if (eventData.ConversationEvent.EventType == EventType.ConnectionStateChanged) //I3EE-6804 - agent is on two active call line.
                    {
                        string lineKey = string.Empty;
                        if (emp != null && emp.ActiveVoiceAgent != null && ((ConvAgent)emp.ActiveVoiceAgent).LinesEnumerable.Count() == 1)
                        {
                            lineKey = ((ConvAgent)emp.ActiveVoiceAgent).LinesEnumerable.First().LineKey;
                        }
                        // lineKey stays empty when emp or its agent is missing, or when the agent
                        // has zero or several lines. In that case the looked-up call is kept
                        // unchanged.
                        if (!string.IsNullOrEmpty(lineKey) && (lineKey != conv.UniqueID.ToString()))
                        {
                            if (((ConvAgent)emp.ActiveVoiceAgent).OverridingCall != null)
                            {
                                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Debug, "Potential Call Unique Id : [{0}]  Employee ActiveVoiceAgent Line Id : [{1}]  ", conv.UniqueID.ToString(), lineKey);
                                conv = ((ConvAgent)emp.ActiveVoiceAgent).OverridingCall;
                            }
                        }

                    }

                    foundCalls.Add(conv);
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Debug : Level.Trace,
                        "LinkerTrace - Event contains 1 call ID. Returning existing call. ID[{0}] EventType[{1}] Call[{2}]", eventData.CallIds.FirstOrDefault().ToString(), eventData.ConversationEvent.EventType.ToString(), conv.UniqueID.ToString());

                }
                else
                {
                    // No match leaves foundCalls empty.
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Debug : Level.Trace,
                        "LinkerTrace - Event contains 1 call ID. No call found, new call may be created. ID[{0}] EventType[{1}]", eventData.CallIds.FirstOrDefault().ToString(), eventData.ConversationEvent.EventType.ToString());

                }

            }
            else
            {
                // parkedCalls gathers every distinct candidate from either map. matchingCalls
                // gathers calls whose complex call id matches the event's SipGcid. foundNewCall
                // records whether any non-blank id is absent from the active map.
                List<ConvMetadata> parkedCalls = new List<ConvMetadata>();
                List<ConvMetadata> matchingCalls = new List<ConvMetadata>();

                bool foundNewCall = false;
                foreach (string gcid in eventData.CallIds)
                {
                    // IsNullOrWhiteSpace already covers null and empty, so blank ids of any kind
                    // are skipped.
                    if (!string.IsNullOrEmpty(gcid) && !string.IsNullOrWhiteSpace(gcid))
                    {
                        ConvMetadata conv = null;

                        // The parked map is tried first only for unpark events, hold removal, or a
                        // Failure event that involves a VoicePort device. Other events look only
                        // in the active map.
                        if (eventData.ConversationEvent.IsUnparkEvent || eventData.ConversationEvent.MyConversationEvent.IsRemovingHold ||
                            (eventData.ConversationEvent.EventType == EventType.Failure && eventData.ConversationEvent.DeviceIDs.Any(c => c.DeviceType == DeviceType.VoicePort)))
                        {
                            // A parked hit never reaches the active lookup for the same id: it
                            // breaks on an exact match and continues otherwise. A parked hit
                            // therefore never sets foundNewCall. A parked miss falls through to
                            // the active lookup.
                            if (ParkedCallsByGlobalCallIDs.TryGetValue(gcid, out conv))
                            {
                                if (!parkedCalls.Contains(conv))
                                    parkedCalls.Add(conv);

                                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Debug : Level.Trace,
                                    "LinkerTrace - Potential call found. ID[{0}] EventType[{1}] Call[{2}]", gcid, eventData.ConversationEvent.EventType.ToString(), conv.UniqueID.ToString());

                                if (conv.CompareComplexCallId(eventData.SipGcid))
                                {
                                    matchingCalls.Add(conv);

                                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Debug : Level.Trace,
                                        "LinkerTrace - Exact match found for event. ID[{0}] EventType[{1}] Call[{2}]", gcid, eventData.ConversationEvent.EventType.ToString(), conv.UniqueID.ToString());
                                    break;
                                }
                                continue;
                            }
                        }

                        // An id missing from the active map marks the event as carrying a new call
                        // id. That later blocks the all-parked fallback.
                        if (CallsByGlobalCallIDs.TryGetValue(gcid, out conv))
                        {
                            if (!parkedCalls.Contains(conv))
                                parkedCalls.Add(conv);

                            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Debug : Level.Trace,
                                "LinkerTrace - Potential call found. ID[{0}] EventType[{1}] Call[{2}]", gcid, eventData.ConversationEvent.EventType.ToString(), conv.UniqueID.ToString());

                            if (conv.CompareComplexCallId(eventData.SipGcid))
                            {
                                matchingCalls.Add(conv);

                                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Debug : Level.Trace,
                                    "LinkerTrace - Exact match found for event. ID[{0}] EventType[{1}] Call[{2}]", gcid, eventData.ConversationEvent.EventType.ToString(), conv.UniqueID.ToString());
                                // Each exact match breaks out of the whole id loop, so
                                // matchingCalls holds at most one call and later ids are not
                                // examined.
                                break;
                            }

                        }
                        else
                        {
                            foundNewCall = true;
                            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Debug : Level.Trace,
                                "LinkerTrace - New call ID found for event. ID[{0}] EventType[{1}]", gcid, eventData.ConversationEvent.EventType.ToString());

                        }
                    }
                }

                // An exact SIP match is returned directly, except for Originated events. Those go
                // through the candidate rules below even when a match exists.
                if (matchingCalls.Count > 0 && eventData.ConversationEvent.EventType != EventType.Originated)
                {
                    foundCalls = matchingCalls;

                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Debug : Level.Trace,
                        "LinkerTrace - Returning exact matches. Count[{0}] EventType[{1}]", matchingCalls.Count, eventData.ConversationEvent.EventType.ToString());
                }
                else if (parkedCalls.Count == 1)
                {
                    // A single candidate is accepted when it is not parked, or when the event is
                    // Originated, the device state is Failed or OutOfService, the event is
                    // Established caused by unpark or make-call, or it is a VoicePort Failure. For
                    // example, a parked call hit by a plain Held event is rejected here, leaving
                    // the list empty.
                    if (parkedCalls.FirstOrDefault().IsParked == false ||
                    eventData.ConversationEvent.EventType == EventType.Originated ||
                    eventData.ConversationEvent.DeviceState == DeviceState.Failed ||
                    eventData.ConversationEvent.DeviceState == DeviceState.OutOfService ||
                    (eventData.ConversationEvent.EventType == EventType.Established && eventData.ConversationEvent.EventCause == EventCause.ActionUnpark) ||
                    (eventData.ConversationEvent.EventType == EventType.Established && eventData.ConversationEvent.EventCause == EventCause.ActionMakeCall) ||
                    (eventData.ConversationEvent.EventType == EventType.Failure && eventData.ConversationEvent.DeviceIDs.Any(c => c.DeviceType == DeviceType.VoicePort)))
                    {
                        //case PS-52798: call made from voiceport being linked with old call
                        foundCalls.Add(parkedCalls.FirstOrDefault());
                        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Debug : Level.Trace,
                            "LinkerTrace - One potential call found, unparked. Returning call. EventType[{0}]  Call[{1}]",
                            eventData.ConversationEvent.EventType.ToString(), parkedCalls.FirstOrDefault().UniqueID.ToString());

                    }
                }
                else if (parkedCalls.Count > 1)
                {
                    // Every unparked candidate is added. If the event is Originated, or is
                    // Established or MergeCompleted caused by unpark or make-call, every candidate
                    // qualifies whether parked or not.
                    foreach (ConvMetadata PossibleUnparkedCall in parkedCalls)
                    {

                        if (PossibleUnparkedCall.IsParked == false || eventData.ConversationEvent.EventType == EventType.Originated ||
                            ((eventData.ConversationEvent.EventType == EventType.Established || eventData.ConversationEvent.EventType == EventType.MergeCompleted) &&
                                (eventData.ConversationEvent.EventCause == EventCause.ActionUnpark || eventData.ConversationEvent.EventCause == EventCause.ActionMakeCall)))
                        {
                            foundCalls.Add(PossibleUnparkedCall);
                            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Debug : Level.Trace,
                                "LinkerTrace - Unparked call found. Adding to return list. IDs[{0}] EventType[{1}]  Call[{2}]", PossibleUnparkedCall.GetLinkedIDListString(),
                                eventData.ConversationEvent.EventType.ToString(), PossibleUnparkedCall.UniqueID.ToString());

                        }
                    }

                    // If no candidate qualified, every id was known, and the event is not
                    // MergeCompleted, all candidates are returned anyway. Ids A and B on two
                    // parked calls give both calls. Adding an unknown id C sets foundNewCall, and
                    // the result stays empty.
                    if (foundCalls.Count == 0 && !foundNewCall && eventData.ConversationEvent.EventType != EventType.MergeCompleted)
                    {
                        foundCalls = parkedCalls;
                        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Debug : Level.Trace,
                            "LinkerTrace - All found calls are parked. Returning full list. Count [{0}] EventType[{1}]", parkedCalls.Count, eventData.ConversationEvent.EventType.ToString());
                    }

                }

            }
            return foundCalls;
        }

        /// <summary>
        /// Parses the contents of the first message item into key/value data and applies it to the
        /// call named by the event's GlobalCallId and to the IVR data provider. For non-callback
        /// conferences it then refreshes the inbox of each participant that is an Employee with an
        /// active voice agent. A null event, null MessageInfo or null first item does nothing.
        /// </summary>
        private void HandleOffboardCallDetail(ConvEvent agnConvEvent)
        {
            if (agnConvEvent == null)
                return;

            if (agnConvEvent.MyConversationEvent.MessageInfo != null)
            {
                MessageInfoItem msgItem = agnConvEvent.MyConversationEvent.MessageInfo[0];
                if (msgItem != null)
                {
                    Dictionary<string, string> newData = ConvMetadata.CreateKeyValueDataFromXMLData(msgItem.Contents);
                    ConvMetadata md = GetCallById(agnConvEvent.GlobalCallId);
                    // If the active lookup finds a call with no participants, the parked-first
                    // lookup is tried. It returns the parked entry when one exists, and otherwise
                    // the same active call again.
                    if (md != null && md.CallParticipants.Keys.Count == 0)
                        md = GetParkedCallById(agnConvEvent.GlobalCallId);

                    if (md != null)
                    {

                        md.UpdateCallInfo(newData, true, false);
                        agnConvEvent.Media.IvrCallDataProvider.UpdateCallInfromation(agnConvEvent.GlobalCallId, md);
                        // A callback conference gets its call info and IVR update but no inbox
                        // refresh for any participant.
                        if (md.IsCallbackConference())
                            return;
                        foreach (Guid callParticipantID in md.CallParticipants.Keys)
                        {
                            Employee emp = DeviceMgr.GetDeviceByPkey(callParticipantID) as Employee;

                            if (emp != null && emp.ActiveVoiceAgent != null)
                            {
                                if (agnConvEvent.EventType == EventType.MessageSent)
                                {
                                    ConvAgent convAgent = emp.ActiveVoiceAgent as ConvAgent;
                                    // The skip checks apply only to MessageSent events for a busy
                                    // agent with an active call and no consultation call. All
                                    // other participants fall through to the inbox refresh at the
                                    // end of the loop body.
                                    if (convAgent != null && convAgent.ActiveCall != null && convAgent.GetOverridingState() == AgentStates.Busy && !convAgent.HasConsultationCall())
                                    {
                                        EventType type = convAgent.ActiveCall.LastEvent.EventType;
                                        string value = convAgent.ActiveCall.LastEvent.GlobalCallId;
                                        // Two forms of the last event's GlobalCallId are handled.
                                        // A numeric id such as "12345" with a Delivered event
                                        // skips the refresh. A Guid-form id skips it only when the
                                        // event is Delivered and ignored and its VoiceInbox and
                                        // VoiceQueue device ids are equal. A numeric id with any
                                        // other event type never reaches the Guid test and
                                        // refreshes normally.
                                        int val;
                                        Guid valGuid = Guid.Empty;
                                        //A client will send the call-detail offboard message
                                        //before the GCID was set to the native GCID.
                                        if ((int.TryParse(convAgent.ActiveCall.LastEvent.GlobalCallId, out val)))
                                        {
                                            if (type == EventType.Delivered)
                                            {
                                                jaltaRen.Framework.Common.Logging.Logger.Log(this, Framework.Common.Logging.Level.Debug, "Igoring call detail for agent [{0}]-[{1}-{2}] due to the fact they are making an outbound call and we have not received the FS call established", new object[] { convAgent.Name, value, type});
                                                // continue moves to the next participant, so this
                                                // conditional refresh replaces the unconditional one
                                                // at the end of the loop body.
                                                RefreshInboxOnClearInvite(newData, agnConvEvent, emp);
                                                continue;
                                            }
                                        }
                                        else if (Guid.TryParse(convAgent.ActiveCall.LastEvent.GlobalCallId, out valGuid) && type == EventType.Delivered && convAgent.ActiveCall.LastEvent.Ignore)
                                        {
                                            DeviceId b = convAgent.ActiveCall.LastEvent.GetDeviceIdByType(DeviceType.VoiceInbox);
                                            DeviceId vq = convAgent.ActiveCall.LastEvent.GetDeviceIdByType(DeviceType.VoiceQueue);
                                            if (b != null && vq != null && b.Id == vq.Id)
                                            {
                                                jaltaRen.Framework.Common.Logging.Logger.Log(this, Framework.Common.Logging.Level.Debug, "Igoring call detail for agent [{0}]-[{1}-{2}] due to the fact they are making an outbound call and we have not received the native call established", new object[] { convAgent.Name, value, type });
                                                RefreshInboxOnClearInvite(newData, agnConvEvent, emp);
                                                continue;
                                            }
                                        }
                                    }
                                }

                                //As the client can send multipe Offboard-Call-Detail messages to cater there needs, we need to updat the agents inbox item as well.
                                emp.ActiveVoiceAgent.Inbox.RefreshCallInfo(agnConvEvent.GlobalCallId);
                            }
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Refreshes the agent's inbox item only when the data has an InviteInitiator key whose
        /// value is null or empty. A missing key or a non-empty value does nothing. Any exception
        /// is logged and swallowed, so the caller's participant loop keeps going.
        /// </summary>
        private void RefreshInboxOnClearInvite(Dictionary<string, string> newData, ConvEvent agnConvEvent, Employee emp)
        {
            try
            {
                if (newData != null && newData.ContainsKey("InviteInitiator") && string.IsNullOrEmpty(newData["InviteInitiator"]))
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.Debug, "Refresh Inbox Item - MessageID: [{0}] - Emp: [{1}]", new object[] { agnConvEvent.GlobalCallId, emp.ID });

                    emp.ActiveVoiceAgent.Inbox.RefreshCallInfo(agnConvEvent.GlobalCallId);
                }
            }
            catch (Exception exc)
            {
                Logger.Log(exc);
            }
        }

        /// <summary>
        /// Adds an annotation built from the event time, the primary device's ID and the first
        /// message item's contents. A call missing from both maps, null MessageInfo or a null first
        /// item makes this a no-op.
        /// </summary>
        private void HandleOffboardCallAnnotation(ConvEvent agnEvent)
        {
            ConvMetadata md = GetCallById(agnEvent.GlobalCallId);

            if (md != null && agnEvent.MyConversationEvent.MessageInfo != null)
            {
                MessageInfoItem msgItem = agnEvent.MyConversationEvent.MessageInfo[0];
                if (msgItem != null)
                    md.AddAnnotation(new RTStream.CallAnnotation(agnEvent.EventTime, agnEvent.PrimaryDevice.ID, msgItem.Contents));
            }
        }

        /// <summary>
        /// Routes by event type to the media's IVR data provider; IVRAbandoned is handled as an
        /// exit. Any other event type is ignored.
        /// </summary>
        private void HandleOffboardIVREnterExit(jaltaRen.BAL.DataAnalysis.Event.ConvEvent agEvent)
        {
            if (agEvent.EventType == EventType.CallEnteredIVR)
                agEvent.Media.IvrCallDataProvider.HandleCallEntered(agEvent.GlobalCallId, agEvent);

            else if (agEvent.EventType == EventType.CallExitedIVR || agEvent.EventType == EventType.IVRAbandoned)
                agEvent.Media.IvrCallDataProvider.HandleCallExited(agEvent.GlobalCallId, agEvent);

        }

        //PS-41652 help request offboard. The help request message is sent by client with primary device = agent (not emp)
        private void HandleRequestHelpCommand(ConvEvent agnEvent)
        {
            // UserData that is not a string yields a null message, which is still recorded.
            string msg = agnEvent.MyConversationEvent.UserData as string;
            Agent ag = agnEvent.PrimaryDevice as Agent;
            // A StatisticsEmployee primary device is resolved to its agent for the event's media.
            // If no agent results either way, nothing is recorded.
            if (agnEvent.PrimaryDevice is StatisticsEmployee)
            {
                ag = (agnEvent.PrimaryDevice as StatisticsEmployee).GetAgent(agnEvent.Media);
            }

            if (ag == null)
                return;


            // The event's GlobalCallId is tried first, then the agent's current linked call. With
            // neither available, an error is logged and the request is dropped.
            ConvMetadata conv = GetCallById(agnEvent.GlobalCallId);
            if (conv == null)
            {
                conv = ag.GetCurrentLinkedCall();
            }

            if (conv == null)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "HandleRequestHelpCommand: no line exists for agent");
                return;
            }

            // The request is recorded against the agent's PKey with the message and an empty
            // string as the third argument.
            conv.AddRequestHelpInfo(ag.PKey.ToString(), msg, "");
        }
        #endregion
    }
}
