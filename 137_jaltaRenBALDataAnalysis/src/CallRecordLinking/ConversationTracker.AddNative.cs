/*
 * Routes one conversation event onto the call record (ConvMetadata) it belongs to, and records the
 * event there. AddNative first looks the call up by the event's OriginalCallId. A switch on the
 * event type may then swap that call for a better match (via SearchExistingCall, agent lines or
 * GetCallById), set hold, conference, transfer and ignore flags, rewrite device ids on the event,
 * and collect extra call ids into a list. After the switch, a call-creating event with no known
 * call gets a new AgnConvMetadata; otherwise every collected id is linked into and added to the
 * chosen call. The event is then stored on the call, per-device call ids are recorded, and the
 * tracker's reverse lookups are refreshed from the call's ids.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.Timers;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Configuration.BusinessObjects.SIP;
using Elderix.Routing.Workflow.Common.Telephony;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    public partial class ConversationTracker
    {
        /// <summary>
        /// Has no return value; the result is left as side effects. These are cEvent.Ignore,
        /// cEvent.IgnoreNative, cEvent.ConversationMetadata, rewritten device and connection ids on
        /// the event, and flags and id sets on the chosen ConvMetadata. Several early returns leave
        /// the method before the final step that stores the event on a call and refreshes the id
        /// maps. They are taken for no media, IgnoreNative, an already finished call, a parked
        /// call, a DECT transfer, and an agent vetoing a clear. After one of them the event is not
        /// attached to any call by this method.
        /// </summary>
        public void AddNative(ConvEvent cEvent)
        {
            // Events without a Media are dropped before any lookup. The rest of the method reads
            // cEvent.Media.FKSite, PBXType, ID and AccessCode without further null checks (one in
            // the Transferred case re-checks), so this guard is what keeps those reads valid.
            if (cEvent.Media == null)
            {
                return;
            }

            // mediaExistsForCall means that a tracked call was found for this event. It starts
            // true only when the OriginalCallId lookup succeeds, and some branches set it true
            // later. After the switch it chooses between creating a new call (false, and
            // IsCallCreateEvent accepts the event) and linking the collected ids into whatever
            // call ends up in the local variable.
            bool mediaExistsForCall = false;

            // call is the working target for the whole method, and many branches below reassign
            // it. callids starts with the event's own OriginalCallId. Every id added to it is
            // linked into the final call after the switch, but only on the linking path: when a
            // new call is created, the list is not used at all.
            ConvMetadata call = GetCallById(cEvent.OriginalCallId);
            List<string> callids = new List<string>();
            callids.Add(cEvent.OriginalCallId);
            if (call != null)
            {
                // The established event is stored as CurrentEvent before the switch. It therefore
                // lands on the call found by id, even if the Established case later moves the
                // event to a different call via SearchExistingCall or an agent line.
                if (cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.ConversationEstablished)
                {
                    call.CurrentEvent = cEvent;
                }

                mediaExistsForCall = true;
            }

            // Each case may replace call with a better match and may add ids to callids. Event
            // types not listed here hit the default and go straight to the create-or-link step
            // with the id lookup result unchanged.
            switch (cEvent.EventType)
            {
                // Alerting and queued events share one branch. With a known call they filter
                // duplicates, re-match service-initiated calls and detect DECT transfers. Without
                // one they only look for a help-request alert to ignore.
                case global::Elderix.PlatformGateway.Messaging.EventType.ConversationAlerting:
                case global::Elderix.PlatformGateway.Messaging.EventType.ConversationQueued:
                    // With a call known by id, a repeated delivered event is marked Ignore. The
                    // break inside this if leaves the whole switch, so none of the checks after it
                    // run for the duplicate, but the event is still linked and stored on the call
                    // afterwards.
                    if (mediaExistsForCall)
                    {
                        if (isDuplicateCallDeliveredEvent(call, cEvent))
                        {
                            cEvent.Ignore = true;
                            break;
                        }
                        else
                        {
                            // The IsCallCreatedByServiceInititated flag is set at the end of this
                            // method for UnknownConversationType events. A call carrying it is
                            // searched again with the third argument false. A match replaces call
                            // and clears the flag on the old call, so this alerting or queued
                            // event and everything after it attach to the matched call instead.
                            // With no match the old call and its flag stay as they were.
                            if (call.IsCallCreatedByServiceInititated)
                            {
                                bool bo;
                                ConvMetadata metadata = SearchExistingCall(cEvent, out bo, false);
                                if (metadata != null)
                                {
                                    call.IsCallCreatedByServiceInititated = false;
                                    call = metadata;
                                }
                                else
                                {
                                    mediaExistsForCall = true;
                                }
                            }

                            // Both ids are read with .Id directly, so these device types are
                            // expected to be present on the event. The event counts as a DECT
                            // transfer when three things hold: it is alerting, the call is already
                            // established, and the display name is either empty or equal to
                            // FastTake followed by the access-codeless name. For example, an
                            // access-codeless name of 1234 matches a display name of FastTake +
                            // "1234".
                            string displayUsername = cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.DnDisplayName).Id;
                            string userInfoAccesscodelessName = cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.DNAccessCodeless).Id;
                            if (cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.ConversationAlerting && call.IsEstablished
                                  && (string.IsNullOrEmpty(displayUsername) || displayUsername.Equals(FastTake + userInfoAccesscodelessName)))
                            {
                                // This flag is consumed in the Cleared case. There, one later
                                // clear is ignored and the flag is reset, provided the call's last
                                // event was neither alerting nor held.
                                call.IsTransferredToDectPhone = true;
                            }
                        }
                    }
                    else
                    {
                        // With no call by id, a search still runs, so that a help-request alert
                        // from an agent's device is marked Ignore. The found call also stays in
                        // call. mediaExistsForCall stays false, though, so if IsCallCreateEvent
                        // accepts this event a new call replaces it after the switch; otherwise
                        // the ids are linked into the found call.
                        bool x;
                        call = SearchExistingCall(cEvent, out x, false);
                        if (call != null && call.IsRequestHelpCallingDeviceFromAgent(cEvent))
                        {
                            cEvent.Ignore = true;
                        }
                    }
                    break;
                // Established events carry most of the matching logic: help-request filtering,
                // blind-transfer re-matching, special DN mapping, intercept pickup, three-party
                // detection, transfer display fix-up and agent-line linking.
                case global::Elderix.PlatformGateway.Messaging.EventType.ConversationEstablished:
                    if (mediaExistsForCall)
                    {
                        // A help-request establish is marked Ignore but keeps going through the
                        // remaining checks. Only IgnoreNative further down ends the method early.
                        if (call.IsRequestHelpCallingDeviceFromAgent(cEvent))
                        {
                            cEvent.Ignore = true;
                        }

                        //If this is a transferring device, search for existing call based on conv id
                        if (call.IsBlindTransferred(cEvent))
                        {
                            // Check if there is another call with the native call ID
                            bool mediaExistsForTransferCall;
                            // Passing true as the third argument lets the search return another
                            // call that holds the native call id. When it does, every later step
                            // of this case acts on that call, including the IgnoreNative copy and
                            // the queue and device checks.
                            var transferCall = SearchExistingCall(cEvent, out mediaExistsForTransferCall, true);
                            if (transferCall != null)
                            {
                                call = transferCall;
                            }

                            // The employee behind DnidDisplayName is mapped to a special DN only
                            // under three conditions: both lookups succeed, its own LineUri
                            // differs from the DnDisplayName id, and that id appears in the
                            // configured SpecialDeviceDNs list. For example, an employee on line A
                            // whose event shows configured special DN B gets B recorded against
                            // it, and is also added to the call's affected devices.
                            Employee transferringEmployee = cEvent.GetDeviceByType(global::Elderix.PlatformGateway.Messaging.DeviceType.DnidDisplayName) as Employee;
                            global::Elderix.PlatformGateway.Messaging.DeviceId userInfoLinedisplayname = cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.DnDisplayName);
                            string[] specialDeviceDNs = DraleLioSipSettings.SpecialDeviceDNs;

                            if (transferringEmployee != null && userInfoLinedisplayname != null && transferringEmployee.LineUri != userInfoLinedisplayname.Id
                                && specialDeviceDNs.Contains(userInfoLinedisplayname.Id))
                            {
                                call.DevicesAffected.Add(transferringEmployee);
                                call.SpecialDnToDeviceMap.Add(userInfoLinedisplayname.Id, transferringEmployee);
                                Logger.Log(Level.Info, "Native Call Established - adding to SpecialDN Map [{0}]-[{1}]", userInfoLinedisplayname.Id, transferringEmployee.LineUri);
                            }

                            mediaExistsForCall = true;
                        }

                        // IgnoreNative copies the call's IgnoreNativeEvents setting onto the
                        // event. When it is set, the method returns at once: the event is not
                        // linked, not stored on the call and not given ConversationMetadata.
                        cEvent.IgnoreNative = call.IgnoreNativeEvents;

                        if (cEvent.IgnoreNative)
                        {
                            return;
                        }

                        // ToLanguageTag holds the Ani device id and is used as an endpoint key. It
                        // is tried first as a queue under this media's ID, then as a SIP endpoint
                        // at the media's site. A matching queue or offboard media server only
                        // logs. The intercept, three-party, transfer fix-up and agent-line checks
                        // run only when neither matches.
                        string ToLanguageTag = cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.Ani).Id;

                        Queue queue = DeviceMgr.GetQueue(cEvent.Media.ID, ToLanguageTag);
                        Device device = DeviceMgr.GetDeviceBySipEndpoint(cEvent.Media.FKSite, ToLanguageTag);
                        if (queue != null)
                        {
                            Logger.Log(Level.Info, "Queue {0} Call Established Recieved", queue.ID);
                        }
                        else if (device != null && device is OffboardMediaServer)
                        {
                            Logger.Log(Level.Info, "Endpoint {0} Call Established Recieved", device.ID);
                        }
                        else
                        {
                            // An intercept pickup is recognised when all three pairs match through
                            // DevicesMatch: the call's ANI with the event's Ani id, its DNIS with
                            // DnisDisplayName, and its OutboundDestination with DnDisplayName.
                            // Such an event is marked Ignore and the three-party and transfer
                            // checks are skipped, but the agent-line check after them still runs.
                            global::Elderix.PlatformGateway.Messaging.DeviceId callingDevice = cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.Ani);
                            string calledDevice = cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.DnisDisplayName).Id;
                            global::Elderix.PlatformGateway.Messaging.DeviceId outboundDestination = cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.DnDisplayName);
                            // This will happen during an intercept pickup - need to ignore the native event.
                            if (DevicesMatch(call.ANI, callingDevice.Id) && DevicesMatch(call.DNIS, calledDevice)
                                && DevicesMatch(call.OutboundDestination, outboundDestination.Id))
                            {
                                cEvent.Ignore = true;
                            }
                            else
                            {
                                // The three-party check applies only to native voice events whose
                                // cause is UknownCause116 and whose DnDisplayName differs from the
                                // call's ANI. MyConversationEvent is tested for null before its
                                // MediaType is read.
                                if (cEvent.IsNative && call.ANI != outboundDestination.Id && cEvent.MyConversationEvent != null && cEvent.EventCause == global::Elderix.PlatformGateway.Messaging.EventCause.UknownCause116 && cEvent.MyConversationEvent.MediaType == global::Elderix.PlatformGateway.Messaging.MediaType.Voice)
                                {
                                    // This section checks to see if it is a 3 party conference from the native CTI's.
                                    // Since we are are trying to track this call as a single call/conversation 
                                    // but a 3rd party call has come in in while the main call was alerted (pre CallEstablished) 
                                    // Ignore the CallEstablishment from the native CTI.
                                    bool mediaExistsForThirdCall;
                                    // If another call has the DnDisplayName id as its ANI, the
                                    // event moves to that call, and the Native value of the call
                                    // being left is carried over onto it. Otherwise the current
                                    // call is kept, provided the alerting device stored when it
                                    // was created (see the create step after the switch) equals
                                    // the event's UserInfoDevice id.
                                    ConvMetadata threePartyCheckCall = SearchExistingCall(cEvent, out mediaExistsForThirdCall, false);
                                    if (threePartyCheckCall != null && threePartyCheckCall.ANI == outboundDestination.Id)
                                    {
                                        bool wasEverInConference = call.Native;
                                        call = threePartyCheckCall;
                                        call.Native = wasEverInConference;
                                    }
                                    else if (call.AltertingDevice == cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.UserInfoDevice).Id)
                                    {
                                        mediaExistsForCall = true;
                                    }
                                }

                                // NativeTransferredCallid and NativeTransferringDevice come from
                                // transfer handling (the Transferred case sets the id). When this
                                // establish arrives on that call id, DnDisplayName on the event is
                                // rewritten to the transferring employee's LineUri unless it
                                // already equals it. Later readers of the event, including the
                                // agent-line check below, then see the transferring device's line.
                                if (cEvent.OriginalCallId.Equals(call.NativeTransferredCallid) && call.NativeTransferringDevice != null)
                                {
                                    if (!outboundDestination.Id.Equals(call.NativeTransferringDevice.Employee.LineUri))
                                    {
                                        cEvent.ModifyDeviceId(global::Elderix.PlatformGateway.Messaging.DeviceType.DnDisplayName, call.NativeTransferringDevice.Employee.LineUri);
                                    }
                                }
                            }

                            // This repeats the SIP endpoint lookup used for device, cast to
                            // Employee. The agent-line search runs only for the four listed PBX
                            // types, an employee with an active voice agent, and a blank
                            // DnDisplayName.
                            Employee establishingEmployee = DeviceMgr.GetDeviceBySipEndpoint(cEvent.Media.FKSite, ToLanguageTag) as Employee;
                            if (establishingEmployee != null && establishingEmployee.ActiveVoiceAgent != null
                                    && (cEvent.Media.PBXType == PbxType.Mike_Ronsons || cEvent.Media.PBXType == PbxType.Mike_Burlington ||
                                        cEvent.Media.PBXType == PbxType.Mike_Copperleaf || cEvent.Media.PBXType == PbxType.Mike_Brampton)
                                    && string.IsNullOrWhiteSpace(outboundDestination.Id))
                            {
                                ConvAgent convAgent = establishingEmployee.ActiveVoiceAgent as ConvAgent;
                                // The search takes the first line that has a call id, is talking,
                                // has metadata with an ANI, and was answered within 5 seconds of
                                // this event either way; Duration makes the difference absolute.
                                // For example, an answer at 12 s and an event at 9 s differ by 3 s
                                // and match, while a gap of 6 s does not.
                                AgnLineInfo acceptedLine = convAgent.LinesEnumerable.FirstOrDefault(l => !string.IsNullOrEmpty(l.CurrentCall) && l.IsTalkState() &&
                                                                                                    l.CurrentcallMetadata != null && !string.IsNullOrWhiteSpace(l.CurrentcallMetadata.ANI) &&
                                                                                                    ((cEvent.EventTime - l.AnswerTimeOfCall).Duration() <= TimeSpan.FromSeconds(5)));
                                if (acceptedLine != null)
                                {
                                    Logger.Log(Level.Debug, "Potential established call [{0}] is found for Agent [{1}]. Linking calls to ensure 1 Inbox item. ANI [{2}] DNIS [{3}] - Native ANI [{4}] DNIS [{5}]", acceptedLine.CurrentLineState, convAgent.ID, acceptedLine.CurrentcallMetadata.ANI, acceptedLine.CurrentcallMetadata.DNIS, outboundDestination.Id, ToLanguageTag);
                                    // The matching line's call becomes the target, and the event's
                                    // GlobalCallId joins callids. The native ids and the
                                    // already-tracked call thereby end up on one record, which is
                                    // the single inbox item named in the log.
                                    call = acceptedLine.CurrentcallMetadata;
                                    callids.Add(cEvent.GlobalCallId);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Established without a known id: call becomes whatever the search finds.
                        // That call receives the collected ids after the switch, unless the create
                        // step replaces it with a new call.
                        bool x;
                        call = SearchExistingCall(cEvent, out x, false);
                    }
                    break;
                // Held events with no tracked call make no change here, but still go through
                // create-or-link.
                case global::Elderix.PlatformGateway.Messaging.EventType.ConversationHeld:
                    {
                        if (mediaExistsForCall)
                        {
                            // Hold is recorded as native only when the call has no supervisor help
                            // requests. Any entry in RequestHelpBySupervisor leaves IsNativeHold
                            // false, even on a real hold.
                            call.IsNativeHold = call.RequestHelpBySupervisor.Any() ? false : true;
                        }
                    }
                    break;
                // Retrieved events clear the native hold and, for the four listed PBX types, may
                // turn the retrieve into a native conference between the retrieved call and the
                // retrieving agent's active call.
                case global::Elderix.PlatformGateway.Messaging.EventType.ConversationRetrieved:
                    {
                        if (mediaExistsForCall)
                        {
                            call.IsNativeHold = false;
                        }

                        //This code is here to fix a problem with MIVC (one step transfer)resulting in the "ConversationRetrieved" event being generated on the recipient of the call and then immediately on the sender of the call
                        //The real fix for this is to correct the MIVC handling in the switch
                        if (cEvent.IsMIVC() && call != null)
                        {
                            // Here call is non-null only when the id lookup found it. Nothing in
                            // this method sets ProcessRetrieveEvent back to true except the
                            // Cleared case, which sets it on an agent's other live calls during a
                            // consultation.
                            call.ProcessRetrieveEvent = false;
                        }
                        if (mediaExistsForCall)
                        {
                            // Conference detection on retrieve applies only to the four listed PBX
                            // types. The retrieving agent is found through the UserDnidName device
                            // at the media's site. A conference is assumed only when four things
                            // hold: that agent has an active call, the call differs from the
                            // retrieved one, the active call is not on a held line, and the agent
                            // has more than one line.
                            if (cEvent.Media.PBXType == PbxType.Mike_Ronsons || cEvent.Media.PBXType == PbxType.Mike_Burlington ||
                              cEvent.Media.PBXType == PbxType.Mike_Copperleaf || cEvent.Media.PBXType == PbxType.Mike_Brampton)
                            {
                                string nextDeviceName = cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.UserDnidName).Id;
                                if (!string.IsNullOrEmpty(nextDeviceName))
                                {
                                    Employee retrievingEmployee = DeviceMgr.GetDeviceBySipEndpoint(cEvent.Media.FKSite, nextDeviceName) as Employee;

                                    ConvAgent retrievingAgent = null;
                                    if (retrievingEmployee != null)
                                    {
                                        retrievingAgent = retrievingEmployee.ActiveVoiceAgent as ConvAgent;
                                    }
                                    ConvMetadata currentActiveCall = retrievingAgent != null ? retrievingAgent.ActiveCall : null;
                                    if (currentActiveCall != null && call != currentActiveCall)
                                    {
                                        // If the active call sits on a held line, this is a plain
                                        // retrieve of a held call and only logs. A single-line
                                        // agent cannot be conferencing, so that case also only
                                        // logs.
                                        if (retrievingAgent.LinesEnumerable.Any(l => l.CurrentcallMetadata == currentActiveCall && l.IsHold()))
                                        {
                                            Logger.Log(Level.Info, "Agent [{0}] retrieves the call [{1}]", retrievingAgent.EmployeeID, call.OriginalGlobalCallId);
                                        }
                                        else if (retrievingAgent.LinesEnumerable.Count() == 1)
                                        {
                                            Logger.Log(Level.Info, "Agent [{0}] retrieves the call [{1}] only has 1 line do not set as conference", retrievingAgent.EmployeeID, call.OriginalGlobalCallId);
                                        }
                                        else
                                        {
                                            // This builds a log text covering every line that has
                                            // a call id, one entry per line, such as " CallId:
                                            // [c1] LineState [Talk] ".
                                            string currentCalls = "";
                                            foreach (var it in retrievingAgent.LinesEnumerable.Where(c => !string.IsNullOrEmpty(c.CurrentCall)))
                                            {
                                                currentCalls += " CallId: [" + it.CurrentCall + "] LineState [" + it.CurrentLineState.ToString() + "] ";
                                            }
                                            Logger.Log(Level.Info, "Agent [{0}] is performing a conference with [{1}]", retrievingAgent.EmployeeID, currentCalls);
                                            // The retrieved call becomes a native conference in
                                            // four steps. It is unparked, the active call's global
                                            // id is queued in callids for linking, both conference
                                            // flags are set, and the retrieving agent is recorded
                                            // as Transferred among the transfer initiators.
                                            call.IsParked = false;
                                            callids.Add(currentActiveCall.OriginalGlobalCallId);
                                            call.IsConference = true;
                                            call.IsNativeConference = true;
                                            call.UpdateTransferInitiators(retrievingAgent.EmployeeID, TransferringState.Transferred);

                                            // Each agent on the retrieved call is keyed by its
                                            // employee PKey string. Its ConferenceIdsByDeviceIds
                                            // set is created on first sight, which also adds the
                                            // agent to the event's affected devices once. The set
                                            // is then given the agent's native id from
                                            // CallIdsByDeviceIds, or a debug line is logged when
                                            // none exists.
                                            foreach (var device in call.DevicesAffected)
                                            {
                                                if (device is ConvAgent)
                                                {
                                                    // An agent is skipped when its overriding state is
                                                    // Worktimer. It is also skipped when it is NOT_READY
                                                    // and both calls' global ids parse as GUIDs.
                                                    // dummyGuid only receives the parse results.
                                                    var convAgent = device as ConvAgent;
                                                    // want to avoid the issue when a retrieve comes when agent is idle
                                                    // the CallEstablished from switch is not there
                                                    // TTS-49828 for more info
                                                    // but allow for skill switch, when events are ASR + XferWithAgent
                                                    // where the agent maybe in "WorkTimer" now
                                                    if ((Guid.TryParse(currentActiveCall.OriginalGlobalCallId, out Guid dummyGuid) && Guid.TryParse(call.OriginalGlobalCallId, out dummyGuid)
                                                            && convAgent.GetOverridingState() == AgentStates.NOT_READY)
                                                            || convAgent.GetOverridingState() == AgentStates.Worktimer)
                                                    {
                                                        Logger.Log(Level.Debug, "Skipping adding [{0}] on the retrieve as they are idle or in worktimer", convAgent.EmployeeID);
                                                        continue;
                                                    }
                                                    string callIdPkey = convAgent.Employee.PKey.ToString();
                                                    if (!call.ConferenceIdsByDeviceIds.ContainsKey(callIdPkey))
                                                    {
                                                        call.ConferenceIdsByDeviceIds.Add(callIdPkey, new HashSet<string>());
                                                        if (!cEvent.AffectedDevices.Contains(device))
                                                        {
                                                            cEvent.AffectedDevices.Add(device);
                                                        }
                                                    }
                                                    if (call.CallIdsByDeviceIds.ContainsKey(callIdPkey))
                                                    {
                                                        call.ConferenceIdsByDeviceIds[callIdPkey].Add(call.CallIdsByDeviceIds[callIdPkey]);
                                                    }
                                                    else
                                                    {
                                                        Logger.Log(Level.Debug, "Could not find an associated native call for device [{0}]", callIdPkey);
                                                    }
                                                }
                                            }
                                            // The same bookkeeping runs for agents on the active
                                            // call, but without the NOT_READY/Worktimer skip and
                                            // without logging when an agent has no native id.
                                            foreach (var device in currentActiveCall.DevicesAffected)
                                            {
                                                if (device is ConvAgent)
                                                {
                                                    string callIdPkey = (device as ConvAgent).Employee.PKey.ToString();
                                                    if (!currentActiveCall.ConferenceIdsByDeviceIds.ContainsKey(callIdPkey))
                                                    {
                                                        currentActiveCall.ConferenceIdsByDeviceIds.Add(callIdPkey, new HashSet<string>());
                                                        if (!cEvent.AffectedDevices.Contains(device))
                                                        {
                                                            cEvent.AffectedDevices.Add(device);
                                                        }
                                                    }
                                                    if (currentActiveCall.CallIdsByDeviceIds.ContainsKey(callIdPkey))
                                                    {
                                                        currentActiveCall.ConferenceIdsByDeviceIds[callIdPkey].Add(currentActiveCall.CallIdsByDeviceIds[callIdPkey]);
                                                    }
                                                }
                                            }
                                            // The retrieved call becomes the agent's active call,
                                            // so the next retrieve by this agent compares against
                                            // it.
                                            retrievingAgent.ActiveCall = call;
                                        }
                                    }

                                }
                            }
                        }
                    }
                    break;
                // Transferred events link the consult legs into the tracked call. They then pick
                // the transferring agent's line call to link, which depends on whether the
                // destination is a queue or media server or an ordinary party.
                case global::Elderix.PlatformGateway.Messaging.EventType.ConversationTransferred:
                    {
                        // This variable is declared outside the call block so the final check of
                        // this case can compare the primary device with it. It stays null whenever
                        // call is null.
                        Employee transferingFromEmployeeObj = null;
                        if (call != null)
                        {
                            // Each connection's call id first pulls in any calls already linked to
                            // it, and is then added to call. The primary device's own connection
                            // id is recorded per device. NativeTransferredCallid ends up as the
                            // last connection's id, which the Established case later compares
                            // against.
                            call.IsNativeHold = false;
                            foreach (global::Elderix.PlatformGateway.Messaging.ConnectionId id in cEvent.ConnectionIDs)
                            {
                                List<ConvMetadata> calls = GetLinkedCalls(id.CallId);
                                if (calls.Count > 0)
                                {
                                    call.LinkCalls(calls);
                                }
                                call.AddCallId(id.CallId);
                                if (cEvent.PrimaryDeviceId.DevicePkey == id.DevicePkey)
                                {
                                    call.AddCallIdByDevice(id.DevicePkey.ToString(), id.CallId);
                                }
                                call.NativeTransferredCallid = id.CallId;
                            }
                            call.NativeTransferCallid = cEvent.OriginalCallId;
                            call.AddCallIdByDevice(cEvent.PrimaryDeviceId.DevicePkey.ToString(), call.NativeTransferredCallid);

                            // transferredTo and transferredFrom come from the consult DNIS and
                            // ANI. If transferredTo resolves to no device, the media's access code
                            // is stripped once from its front and the lookup is retried. For
                            // example, access code 9 turns 95551234 into 5551234.
                            string transferredTo = cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.TransferConsultDNIS).Id;
                            string transferredFrom = cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.TransferConsultANI).Id;
                            transferingFromEmployeeObj = DeviceMgr.GetDeviceBySipEndpoint(cEvent.Media.FKSite, transferredFrom) as Employee;
                            if (transferingFromEmployeeObj != null)
                            {
                                ConvAgent transferringAgent = transferingFromEmployeeObj.ActiveVoiceAgent as ConvAgent;
                                Device destinationDevice = DeviceMgr.GetDeviceBySipEndpoint(cEvent.Media.FKSite, transferredTo);
                                if (destinationDevice == null)
                                {
                                    if (transferredTo.StartsWith(cEvent.Media.AccessCode))
                                    {
                                        transferredTo = transferredTo.Remove(0, cEvent.Media.AccessCode.Length);
                                    }
                                    destinationDevice = DeviceMgr.GetDeviceBySipEndpoint(cEvent.Media.FKSite, transferredTo);
                                }
                                // For a transfer to an offboard media server or queue, the
                                // transferring agent's lines are scanned. The first line whose
                                // call has an ANI matching transferredFrom and a DNIS matching
                                // transferredTo is linked, and the scan stops there. Lines with no
                                // tracked call or non-matching devices are passed over.
                                if (destinationDevice != null && (destinationDevice is OffboardMediaServer || destinationDevice is ConvQueue))
                                {
                                    ConvMetadata callToLink = null;
                                    if (transferringAgent != null && transferringAgent.LinesEnumerable.Any())
                                    {
                                        //Linking to active call
                                        foreach (var line in transferringAgent.LinesEnumerable)
                                        {
                                            if (line != null && !string.IsNullOrEmpty(line.CurrentCall))
                                            {
                                                callToLink = GetCallById(line.CurrentCall);
                                                //When agent to agent consult, each party has 2 calls with identical ANIs and DNIS
                                                if (callToLink != null && DevicesMatch(callToLink.ANI, transferredFrom) && DevicesMatch(callToLink.DNIS, transferredTo))
                                                {
                                                    callids.Add(callToLink.OriginalGlobalCallId);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (transferringAgent != null)
                                {
                                    foreach (var line in transferringAgent.LinesEnumerable)
                                    {
                                        if (line != null && !string.IsNullOrEmpty(line.CurrentCall))
                                        {
                                            ConvMetadata currentLineCall = GetCallById(line.CurrentCall);
                                            if (currentLineCall != null)
                                            {
                                                if (currentLineCall.CallPickup)
                                                {
                                                    cEvent.Ignore = true;
                                                }
                                                else
                                                {
                                                    // This is the self-transfer path: both DNs are the
                                                    // same, cEvent.IsMIVC() is true, and
                                                    // PotentialTransferDNs was set by the Cleared case.
                                                    // The clearing DN is removed from the candidates and
                                                    // from this event's connected devices. If exactly
                                                    // one device remains, it becomes the new
                                                    // TransferConsultDNIS.
                                                    if (transferredTo == transferredFrom && cEvent.IsMIVC() && call.PotentialTransferDNs != null)
                                                    {
                                                        List<string> connectedDevices = new List<string>();
                                                        cEvent.ConnectionIDs.ForEach(f => { connectedDevices.Add(f.DeviceId); });

                                                        Logger.Log(this, Level.Info, "Removing [{0}] as a potential DN for the transfer as its being cleared", transferredFrom);
                                                        call.PotentialTransferDNs.Remove(transferredFrom);
                                                        connectedDevices.Remove(transferredFrom);

                                                        if (connectedDevices.Count == 1)
                                                        {
                                                            // When the remaining device is a queue key or an
                                                            // endpoint of this media, it is replaced by the
                                                            // receiving agent's ID. That swap needs voice media
                                                            // and a non-empty RecievingAgentKey.
                                                            if (cEvent.Media != null && cEvent.MyConversationEvent != null && cEvent.MyConversationEvent.MediaType == global::Elderix.PlatformGateway.Messaging.MediaType.Voice)
                                                            {
                                                                if (m_deviceMgr.Queues.ContainsKey(DeviceHelper.MakeKey(cEvent.Media.ID, connectedDevices.FirstOrDefault())) || m_deviceMgr.IsEndpointForThisMedia(cEvent.Media, connectedDevices.FirstOrDefault()))
                                                                {
                                                                    // set translated device as the destination for the transfer.
                                                                    if (!string.IsNullOrEmpty(call.RecievingAgentKey))
                                                                    {
                                                                        // new Guid throws on non-empty text that is not a
                                                                        // GUID, so RecievingAgentKey must hold one here.
                                                                        string username = DeviceMgr.GetAgentByPkey(new Guid(call.RecievingAgentKey)).ID;

                                                                        if (!string.IsNullOrEmpty(username))
                                                                        {
                                                                            connectedDevices[0] = username;
                                                                            Logger.Log(Level.Info, "{0} - Setting connectedDevices To: [{1}] for call: [{2}]", this, username, call.ToString());
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                            Logger.Log(this, Level.Info, "Changing the TransferredTo DN from [{0}] To[{1}]", cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.TransferConsultDNIS).Id, connectedDevices.FirstOrDefault());
                                                            // The write goes through the DeviceId returned by
                                                            // GetDeviceIdByType, so the event itself is changed.
                                                            // The log just before it therefore shows the old
                                                            // value.
                                                            cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.TransferConsultDNIS).Id = connectedDevices.FirstOrDefault();
                                                        }

                                                        // With exactly two connections, the first
                                                        // connection's device becomes the first remaining
                                                        // potential DN and the second becomes the possibly
                                                        // rewritten TransferConsultDNIS. For example,
                                                        // candidates [ANI, DNIS] with the ANI cleared gives
                                                        // the DNIS first. Each connection whose device is a
                                                        // known employee line is then added once to the
                                                        // affected devices.
                                                        if (cEvent.ConnectionIDs.Count == 2)
                                                        {
                                                            cEvent.ConnectionIDs[0].DeviceId = call.PotentialTransferDNs.FirstOrDefault();
                                                            cEvent.ConnectionIDs[1].DeviceId = cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.TransferConsultDNIS).Id;
                                                            cEvent.ConnectionIDs.ForEach(c =>
                                                            {
                                                                if (!string.IsNullOrEmpty(c.DeviceId) && m_deviceMgr.EmployeeByLineUri.ContainsKey(c.DeviceId))
                                                                {
                                                                    Employee emp = m_deviceMgr.EmployeeByLineUri[c.DeviceId];
                                                                    if (emp != null)
                                                                    {
                                                                        CollectionUtil.AddUnique(cEvent.AffectedDevices, emp);
                                                                        ConvAgent empagent = emp.ActiveVoiceAgent as ConvAgent;
                                                                        if (empagent == null)
                                                                        {
                                                                            // This return leaves only the lambda for this
                                                                            // connection. The other connection is still
                                                                            // processed and the outer method continues.
                                                                            return;
                                                                        }
                                                                        // add both the native calls to the old call list so that the abandon can ignore the call gid for recall
                                                                        foreach (AgnLineInfo heldLine in empagent.LinesEnumerable)
                                                                        {
                                                                            // Every held line of that agent is added to callids,
                                                                            // whichever call it carries.
                                                                            if (heldLine.IsHold())
                                                                            {
                                                                                Logger.Log(this, Level.Info, "Adding callId [{0}] to the callIds call [{1}]", heldLine.CurrentCall, call.OriginalGlobalCallId);
                                                                                callids.Add(heldLine.CurrentCall);
                                                                            }
                                                                        }
                                                                        if (call is AgnConvMetadata && cEvent.MyConversationEvent != null && cEvent.MyConversationEvent.MediaType == global::Elderix.PlatformGateway.Messaging.MediaType.Voice)
                                                                        {
                                                                            // The leg remap needs voice media on an
                                                                            // AgnConvMetadata call, this agent as the receiving
                                                                            // agent, and a PotentialTransferredCallID, which is
                                                                            // the oldest call id stored by the Cleared case. The
                                                                            // agent's SIP leg is pointed at that id and that
                                                                            // call is marked not finished. The agent's native id
                                                                            // from this call is copied onto it, and the
                                                                            // transferring employee's entry is removed there.
                                                                            if (empagent.PKey.ToString() == call.RecievingAgentKey && !string.IsNullOrEmpty(call.PotentialTransferredCallID))
                                                                            {
                                                                                if ((call as AgnConvMetadata).SipGcid.CallLegsByEmployeePkey.ContainsKey(empagent.Employee.PKey.ToString()))
                                                                                {
                                                                                    (call as AgnConvMetadata).SipGcid.CallLegsByEmployeePkey[emp.PKey.ToString()] = call.PotentialTransferredCallID;
                                                                                    // this is so that the native cti event that comes in next is processed properly in CloseOfflineCall
                                                                                    CallsByGlobalCallIDs[call.PotentialTransferredCallID].IsFinished = false;
                                                                                    // If this call has no CallIdsByDeviceIds entry for
                                                                                    // the employee, callIdByDeviceIdToAdd stays empty
                                                                                    // and the empty string is what gets added.
                                                                                    Logger.Log(Level.Info, "{0} - Setting CallLegsByEmployeePkey for Device: [{1}] to: [{2}] - call isFinished: [{3}]", this, emp.ID, call.PotentialTransferredCallID, CallsByGlobalCallIDs[call.PotentialTransferredCallID].ToString());

                                                                                    string callIdByDeviceIdToAdd = string.Empty;
                                                                                    call.CallIdsByDeviceIds.ToList().ForEach(item => { if (item.Key == emp.PKey.ToString()) callIdByDeviceIdToAdd = item.Value; });

                                                                                    CallsByGlobalCallIDs[call.PotentialTransferredCallID].AddCallIdByDevice(emp.PKey.ToString(), callIdByDeviceIdToAdd);
                                                                                    CallsByGlobalCallIDs[call.PotentialTransferredCallID].CallIdsByDeviceIds.Remove(transferingFromEmployeeObj.PKey.ToString());

                                                                                    Logger.Log(Level.Info, "{0} - Adding AddCallIdByDevice for Device: [{1}] : [{2}] - Removing: [{3}]", this, emp.ID, callIdByDeviceIdToAdd, transferingFromEmployeeObj.PKey.ToString());
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            });
                                                        }
                                                        else
                                                        {
                                                            Logger.Log(this, Level.Warning, "There are less than 2 connectionIDs which will cause issues [{0}]", cEvent.OriginalCallId);
                                                        }
                                                    }
                                                    // The held test comes after the self-transfer block.
                                                    // A held line therefore gets both the rewrite and
                                                    // the linking before the scan ends, while a non-held
                                                    // line may repeat the self-transfer work on the next
                                                    // line.
                                                    if (line.IsHold())
                                                    {
                                                        callids.Add(currentLineCall.OriginalGlobalCallId);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // For the four listed PBX types a transfer ends the native conference
                            // flag. IsConference is left as it was.
                            if (call.IsNativeConference)
                            {
                                if (cEvent.Media.PBXType == PbxType.Mike_Ronsons || cEvent.Media.PBXType == PbxType.Mike_Burlington ||
                                    cEvent.Media.PBXType == PbxType.Mike_Copperleaf || cEvent.Media.PBXType == PbxType.Mike_Brampton)
                                {
                                    call.IsNativeConference = false;
                                }
                            }
                        }

                        // CEL transfer event is also being processed as a Conversation event. Since we ignore CEL we need need to explicitly link the call 
                        // for consults where we have an empty block transfer event.
                        if (call == null || (cEvent.GetDeviceByType(global::Elderix.PlatformGateway.Messaging.DeviceType.TransferConsultDNIS) != null && cEvent.GetDeviceByType(global::Elderix.PlatformGateway.Messaging.DeviceType.TransferConsultDNIS) == null))
                        {
                            // When the primary device is the one that started the transfer,
                            // matched either by the TransferConsultANI id or by the transferring
                            // employee's ID, the event's secondary call id is added to callids.
                            // Any other outcome of the enclosing check marks the event Ignore.
                            global::Elderix.PlatformGateway.Messaging.DeviceId conversationInitiatedTransferFrom = cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.TransferConsultANI);
                            if (cEvent.PrimaryDeviceId.DeviceId.Equals(conversationInitiatedTransferFrom.Id) || (transferingFromEmployeeObj != null && cEvent.PrimaryDeviceId.DeviceId.Equals(transferingFromEmployeeObj.ID)))
                            {
                                callids.Add(cEvent.MyConversationEvent.CallLinkageData.SecondaryCallId);
                            }
                        }
                        else
                        {
                            // Ignoring CEL Transfer Event
                            cEvent.Ignore = true;
                        }
                    }
                    break;
                // Cleared events on a tracked call run a series of filters that may ignore or stop
                // the event. Without a tracked call, an agent's line call may be force-linked.
                case global::Elderix.PlatformGateway.Messaging.EventType.ConversationCleared:
                    {
                        if (mediaExistsForCall)
                        {
                            if (call.IsNativeConference)
                            {
                                if (cEvent.Media.PBXType == PbxType.Mike_Ronsons || cEvent.Media.PBXType == PbxType.Mike_Burlington ||
                                    cEvent.Media.PBXType == PbxType.Mike_Copperleaf || cEvent.Media.PBXType == PbxType.Mike_Brampton)
                                {
                                    // This is a double-clear filter for a native conference on the
                                    // four listed PBX types. A Cleared that repeats the last
                                    // event's GlobalCallId within 2 seconds, on a call with at
                                    // most two participants, is marked Ignore and both conference
                                    // flags are reset. For example, clears at 1.0 s and 2.5 s (gap
                                    // 1.5 s) with two participants trigger it. The event is still
                                    // stored on the call afterwards.
                                    if (call.LastEvent.GlobalCallId == cEvent.GlobalCallId && call.LastEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.ConversationCleared)
                                    {
                                        TimeSpan ts = cEvent.EventTime - call.LastEvent.EventTime;
                                        if (ts.TotalSeconds <= 2 && call.CallInfoParticipants.Count <= 2)
                                        {
                                            cEvent.Ignore = true;
                                            call.IsNativeConference = call.IsConference = false;
                                            Logger.Log(Level.Info, "Ignoring Native Seconad CallCleared with same callid {0} because we were in a Conf", cEvent.GlobalCallId);
                                        }
                                    }
                                }
                            }
                            // An already finished call ends processing here: Ignore is not set, no
                            // ids are linked and the event is not stored.
                            if (call.IsFinished)
                            {
                                // call has been cleared the normal way - no need to do anything here since something else has taken care of closing the call and dealing with agent statistics
                                if (!cEvent.IsMIVC())
                                {
                                    Logger.Log(Level.Info, "Non MiVC SIP - Native CallCleared with callid {0} - This call is already finished", cEvent.GlobalCallId);
                                }

                                return;
                            }

                            // A parked call swallows the clear completely. The event is marked
                            // Ignore and the method returns before storing it.
                            if (call.IsParked)
                            {
                                cEvent.Ignore = true;
                                Logger.Log(Level.Info, "Ignoring Native CallCleared with callid {0} as this call is parked", cEvent.OriginalCallId);
                                return;
                            }

                            // A call marked as going to a DECT phone swallows one clear, provided
                            // its last event was neither alerting nor held. The flag is reset
                            // here, so the next clear on that call goes through the normal path.
                            if (call.IsTransferredToDectPhone && call.LastEvent.EventType != global::Elderix.PlatformGateway.Messaging.EventType.ConversationAlerting && call.LastEvent.EventType != global::Elderix.PlatformGateway.Messaging.EventType.ConversationHeld)
                            {
                                call.IsTransferredToDectPhone = false;
                                cEvent.Ignore = true;
                                Logger.Log(Level.Info, "Ignoring Native CallCleared with callid {0} as this call is only being transferred to a Dect Phone", cEvent.OriginalCallId);
                                return;
                            }

                            // When the primary device maps to an employee with an active voice
                            // agent, the agent's ShouldProcessClearEvent may set ignore through
                            // the ref parameter. If it does, the method returns before storing the
                            // event. This method does not set cEvent.Ignore for that case itself.
                            if (cEvent.PrimaryDevice != null)
                            {
                                bool ignore = false;
                                Employee emp = DeviceMgr.GetDeviceBySipEndpoint(cEvent.Media.FKSite, cEvent.PrimaryDevice.ID) as Employee;
                                if (emp != null && emp.ActiveVoiceAgent != null)
                                {
                                    ConvAgent agent = emp.ActiveVoiceAgent as ConvAgent;
                                    if (agent != null)
                                    {
                                        agent.ShouldProcessClearEvent(cEvent, ref ignore);
                                    }

                                    if (cEvent.IsMIVC())
                                    {
                                        // ConsultDnDisplayName is the consult target, and the
                                        // block below runs only when it equals this employee's own
                                        // line.
                                        var transferToDevice = cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.ConsultDnDisplayName);
                                        List<string> connectedDevices = new List<string>();
                                        // If the agent has a consultation call aimed at its own
                                        // line, the clearing call's ANI and DNIS become the
                                        // transfer candidates. Every other live line's call (a
                                        // different UniqueID, not idle, not worktimer) receives
                                        // the clearing call's oldest id as
                                        // PotentialTransferredCallID, those candidates, and
                                        // ProcessRetrieveEvent set to true. The Transferred case
                                        // reads all three later.
                                        if (agent.HasConsultationCall() && transferToDevice != null && emp.LineUri == transferToDevice.Id)
                                        {
                                            connectedDevices.Add(call.ANI);
                                            connectedDevices.Add(call.DNIS);
                                            
                                            foreach (AgnLineInfo line in agent.LinesEnumerable)
                                            {
                                                if (line != null && !string.IsNullOrEmpty(line.CurrentCall) &&
                                                line.CurrentcallMetadata != null && call.UniqueID != line.CurrentcallMetadata.UniqueID &&
                                                line.CurrentLineState != LineStates.Idle && line.CurrentLineState != LineStates.Worktimer)
                                                {
                                                    ConvMetadata data = GetCallById(line.CurrentCall);
                                                    data.PotentialTransferredCallID = call.OldestCallId;
                                                    // The same connectedDevices list object is assigned
                                                    // to every such call. Removing a DN from one call's
                                                    // PotentialTransferDNs in the Transferred case
                                                    // therefore removes it for all of them.
                                                    data.PotentialTransferDNs = connectedDevices;
                                                    data.ProcessRetrieveEvent = true;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (ignore)
                                {
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // With no tracked call for this id, each affected device that maps to
                            // an employee with an active voice agent is checked in a fixed order.
                            // A cleared id equal to the agent's LastCallIdCleared only logs, and
                            // so does an InvalidParty cause. Otherwise a single-line agent links
                            // its line's call, and a multi-line agent links its lines that are
                            // flagged ctiDown.
                            foreach (Device d in cEvent.AffectedDevices)
                            {
                                Employee emp = DeviceMgr.GetDeviceBySipEndpoint(cEvent.Media.FKSite, d.ID) as Employee;
                                if (emp != null && emp.ActiveVoiceAgent != null)
                                {
                                    ConvAgent agent = emp.ActiveVoiceAgent as ConvAgent;
                                    bool isMVCAgent = false;

                                    if (agent != null)
                                    {
                                        // TTS-49129
                                        // In case of native agent and ConversationClear received, if relevant CallId (call.OriginalCallId) isn't being tracked as part of the native AgentCallIdList,
                                        // do NOT force-link, because otherwise the agent will end up in WorkTimer because of CheckCloseAndCloseOfflineCall
                                        if (cEvent.IsNative && cEvent.MyConversationEvent != null)
                                        {
                                            // isMVCAgent is true only for native events whose
                                            // conversation media is voice, chat or callback. It
                                            // tightens the single-line force-link below.
                                            if (cEvent.MyConversationEvent.MediaType == global::Elderix.PlatformGateway.Messaging.MediaType.Voice ||
                                                cEvent.MyConversationEvent.MediaType == global::Elderix.PlatformGateway.Messaging.MediaType.Chat ||
                                                cEvent.MyConversationEvent.MediaType == global::Elderix.PlatformGateway.Messaging.MediaType.Callback)
                                            {
                                                isMVCAgent = true;
                                            }
                                        }

                                        if (agent.LastCallIdCleared == cEvent.OriginalCallId)
                                        {
                                            Logger.Log(Level.Info, "Ignore Force Linking {0} as CallCleared since the clearing callIds are the same", cEvent.OriginalCallId);
                                        }
                                        else if (cEvent.EventCause == global::Elderix.PlatformGateway.Messaging.EventCause.InvalidParty)
                                        {
                                            Logger.Log(Level.Info, "Ignore Force Linking {0} as CallCleared came on callid {1} with no such call since the call is busy", cEvent.OriginalCallId, cEvent.OriginalCallId);
                                        }
                                        else if (agent.LinesEnumerable.Count() == 1)
                                        {
                                            // This applies to a single-line agent whose line has a
                                            // call id. mediaExistsForCall is set before the
                                            // checks, so no new call is created after the switch
                                            // even when linking is then skipped.
                                            AgnLineInfo info = agent.LinesEnumerable.FirstOrDefault();
                                            if (info != null && !string.IsNullOrEmpty(info.CurrentCall))
                                            {
                                                mediaExistsForCall = true;
                                                call = GetCallById(info.CurrentCall);
                                                // For isMVCAgent events, a tracked call that was
                                                // never in a conference is not linked. call is reset
                                                // and the next device is tried. If no tracked call
                                                // exists, the line id is still added, but call stays
                                                // null, so nothing gets linked from it.
                                                if (isMVCAgent)
                                                {
                                                    // TTS-48389
                                                    // For native agents, if there is no call in the ConvTracker dictionary that has the current callId,
                                                    // DO NOT force-link.

                                                    if (call != null && !call.WasEverInConference)
                                                    {
                                                        call = null;
                                                        continue;
                                                    }

                                                    Logger.Log(Level.Debug, "Ignore Force Linking {0} as CallCleared came on callid {1} with no such call - Possible call gone to VM", cEvent.OriginalCallId, cEvent.OriginalCallId);
                                                }
                                                callids.Add(info.CurrentCall); //For single lines
                                                Logger.Log(Level.Info, "Force Linking Line call {0} with {1} as CallCleared came on callid {2} with no such call single line, EventCause [{3}]", info.CurrentCall, cEvent.OriginalCallId, cEvent.OriginalCallId, cEvent.EventCause);
                                            }
                                        }
                                        else
                                        {
                                            // In the multi-line case, each line flagged ctiDown
                                            // that is not idle, not worktimer and has metadata is
                                            // force-linked and has its flag cleared. call is
                                            // overwritten per matching line, so the last such
                                            // line's call receives all of their ids.
                                            foreach (AgnLineInfo info in agent.LinesEnumerable)
                                            {
                                                // if ctidown is set true after a event, but no events came back and an idle or worktimer event came for that particular line, then the ctidown needs to be cleared up
                                                if (info.ctiDown && !info.IsIdle && !info.IsWorktimer && info.CurrentcallMetadata != null)
                                                {
                                                    mediaExistsForCall = true;
                                                    call = GetCallById(info.CurrentCall);
                                                    callids.Add(info.CurrentCall);
                                                    Logger.Log(Level.Info, "Force Linking Line call {0} with {1} as CallCleared came on callid {2} with no such call multiple lines", info.CurrentCall, cEvent.OriginalCallId, cEvent.OriginalCallId);
                                                    info.ctiDown = false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // This log is written whether or not a force-link happened.
                            Logger.Log(Level.Info, "Native CallCleared recieved on call that no longer exists callid {0}", cEvent.OriginalCallId);
                        }
                    }
                    break;
                // Conferenced events mark the call as a conference and collect the call ids of
                // every agent line tied to it.
                case global::Elderix.PlatformGateway.Messaging.EventType.ConversationConferenced:
                    {
                        List<string> connectionIDs = new List<string>();
                        if (call != null)
                        {
                            // PSTN media only logs and leaves the conference flags unchanged. The
                            // connection ids below are recorded either way, and the PSTN
                            // post-processing after the switch may still set the flags.
                            if (cEvent.Media != null && cEvent.Media.PBXType == PbxType.PSTN)
                            {
                                Logger.Log(this, Level.Info, "Ignoring Conference Event for call id:{0}", cEvent.OriginalCallId);
                            }
                            else
                            {
                                call.IsConference = true;
                                call.IsNativeConference = true;
                                call.WasEverInConference = true;
                            }

                            // Each connection's call id, line party and per-device id are added to
                            // the call, and the conference id bookkeeping is updated.
                            // connectionIDs collects the device PKeys as strings for the
                            // agent-line scan after this block.
                            foreach (global::Elderix.PlatformGateway.Messaging.ConnectionId id in cEvent.ConnectionIDs)
                            {
                                call.AddCallId(id.CallId.ToString());
                                if (!call.ConferencedLineParty.Contains(id.DeviceId))
                                {
                                    call.ConferencedLineParty.Add(id.DeviceId);
                                }
                                call.AddCallIdByDevice(id.DevicePkey.ToString(), id.CallId);
                                connectionIDs.Add(id.DevicePkey.ToString());
                                AddConferenceIdsByDevicePkey(cEvent, call, id.CallId);
                            }

                            // if its the native conference, add all the linked calls along
                            if (call.IsNativeConference && cEvent.IsMIVC())
                            {
                                // For native conferences where cEvent.IsMIVC() is true, each
                                // participant that is an employee whose agent's crediting line is
                                // not idle contributes its agent's current linked call's UniqueID
                                // as a call id.
                                call.CallInfoParticipants.ForEach(p =>
                                {
                                    Employee employee = DeviceMgr.GetDeviceByPkey(p.Value.DevicePkey) as Employee;
                                    if (employee != null && employee.ActiveVoiceAgent != null && ((employee.ActiveVoiceAgent as ConvAgent)).CurrentCredittingLine.CurrentLineState != LineStates.Idle)
                                    {
                                        callids.Add(((employee.ActiveVoiceAgent as ConvAgent)).GetCurrentLinkedCall().UniqueID.ToString());
                                    }
                                });
                            }
                        }
                           
                        // The conference initiator is found through PSTNConferenceInitiator at the
                        // media's site. Every line of that agent that has metadata gets its call
                        // id linked, whether or not the line's call is a conference.
                        ConvAgent conversationInitiatedAgent = null;
                        Employee conversationInitiatedEmployee = DeviceMgr.GetDeviceBySipEndpoint(cEvent.Media.FKSite, cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.PSTNConferenceInitiator).Id) as Employee;
                        if (conversationInitiatedEmployee != null)
                        {
                            conversationInitiatedAgent = conversationInitiatedEmployee.ActiveVoiceAgent as ConvAgent;
                        }
                        if (conversationInitiatedAgent != null)
                        {
                            foreach (AgnLineInfo line in conversationInitiatedAgent.LinesEnumerable)
                            {
                                if (line.CurrentcallMetadata != null)
                                {
                                    callids.Add(line.CurrentCall);
                                }
                            }
                        }
                        // Each connected device PKey is parsed back to a Guid; a failed parse
                        // leaves Guid.Empty for the lookup. For agents found this way, only lines
                        // whose tracked call is already a conference are linked.
                        foreach (string connid in connectionIDs)
                        {
                            Guid pkguid;
                            Guid.TryParse(connid, out pkguid);
                            Device device = DeviceMgr.GetDeviceByPkey(pkguid);
                            Employee convEmp = null;
                            if (device != null && device is jaltaRen.BAL.DataAnalysis.Devices.Employee)
                            {
                                convEmp = device as Employee;
                            }
                            if (convEmp != null)
                            {
                                ConvAgent convAgent = convEmp.ActiveVoiceAgent as ConvAgent;
                                if (convAgent != null && convAgent.LinesEnumerable.Any())
                                {
                                    foreach (AgnLineInfo line in convAgent.LinesEnumerable)
                                    {
                                        if (line != null && !string.IsNullOrEmpty(line.CurrentCall))
                                        {
                                            ConvMetadata currentLineCall = GetCallById(line.CurrentCall);
                                            if (currentLineCall != null)
                                            {
                                                if (currentLineCall.IsConference)
                                                {
                                                    callids.Add(line.CurrentCall);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                default:
                    break;
            }


            // A new call is created only when no tracked call was found and IsCallCreateEvent
            // accepts the event. Any call picked up by a search in the switch is then discarded,
            // and callids is not linked into the new call.
            if (!mediaExistsForCall && IsCallCreateEvent(cEvent))
            {
                //Create a new call if there is no call reference and the call is a start-call event
                call = new AgnConvMetadata(cEvent.Media, this);
                // The alerting device is remembered so a later Established event can recognise its
                // own call in the three-party check.
                if (cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.ConversationAlerting)
                {
                    call.AltertingDevice = cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.UserInfoDevice).Id;
                }

                // The handler captures the local call, which is not reassigned after this point.
                // It therefore always reports participant changes of this new call.
                call.CallParticipants.CollectionChanged += (object s, NotifyCollectionChangedEventArgs e) =>
                {
                    HandleCallPariciptantsChange(call);
                };

                // ActiveCalls is incremented only here, once per call created by this method.
                ActiveCalls++;

            }
            else
            {
                //Link the call to each relevant GlobalCallID
                foreach (string addCallId in callids)
                {
                    // An id not yet on the call first pulls in any calls already linked to that
                    // id. AddCallId is then called for every entry while call is non-null,
                    // including empty or already-present ids.
                    if (!string.IsNullOrEmpty(addCallId) && call != null && !call.GlobalCallIDs.Contains(addCallId))
                    {
                        List<ConvMetadata> calls = GetLinkedCalls(addCallId);
                        if (calls.Count > 0)
                        {
                            call.LinkCalls(calls);
                        }
                    }
                    if (call != null)
                    {
                        call.AddCallId(addCallId);
                    }
                }
            }

            if (call != null)
            {
                // UnknownConversationType events mark the call as service-initiated, which makes
                // the next alerting or queued event re-search for a better match. The event's own
                // id is added straight into GlobalCallIDs.
                if (cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.UnknownConversationType)
                {
                    call.IsCallCreatedByServiceInititated = true;
                    call.GlobalCallIDs.Add(cEvent.OriginalCallId);
                }
                if (cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.ConversationConferenced)
                {
                    // For conferenced events, the initiator agent's crediting line supplies the
                    // participant map. If that line is idle, the line holding this call under the
                    // event's OriginalCallId is used instead. When neither gives one, the map
                    // stays empty.
                    Device device = cEvent.GetDeviceByType(global::Elderix.PlatformGateway.Messaging.DeviceType.PSTNConferenceInitiator);
                    if (device != null && device is Employee)
                    {
                        ConvAgent currentAgent = (device as Employee).ActiveVoiceAgent as ConvAgent;
                        if (currentAgent != null)
                        {
                            System.Collections.Concurrent.ConcurrentDictionary<string, global::Elderix.PlatformGateway.Messaging.DeviceId> connectedDevices = new System.Collections.Concurrent.ConcurrentDictionary<string, global::Elderix.PlatformGateway.Messaging.DeviceId>();

                            if (currentAgent.CurrentCredittingLine.CurrentLineState == LineStates.Idle)
                            {
                                // Need to find from all lines to get the connected devices as we have picked up a different line
                                AgnLineInfo currentLine = currentAgent.LinesEnumerable.FirstOrDefault(l => l.CurrentcallMetadata == call && l.CurrentCall == cEvent.OriginalCallId);
                                if (currentLine != null)
                                {
                                    connectedDevices = currentLine.CurrentcallMetadata.CallInfoParticipants;
                                }
                            }
                            else
                            {
                                connectedDevices = currentAgent.CurrentCredittingLine.CurrentcallMetadata.CallInfoParticipants;
                            }

                            List<string> additionalDevices = new List<string>();
                            // Queue and media-server devices that are not already participants are
                            // removed from the event's DeviceIDs. Devices with an empty PKey or an
                            // unknown PKey are kept. For example, participants {A, B} and event
                            // devices {A, B, Q}, with Q a queue, leave {A, B}.
                            cEvent.DeviceIDs.ForEach(dId =>
                            {
                                if (!connectedDevices.ContainsKey(dId.Id) && dId.DevicePkey != Guid.Empty)
                                {
                                    Device d = DeviceMgr.GetDeviceByPkey(dId.DevicePkey);
                                    if (d != null)
                                    {
                                        if (d is Queue || d is MediaServer)
                                        {
                                            additionalDevices.Add(dId.Id);
                                        }
                                    }
                                }
                            });

                            if (additionalDevices.Any())
                            {
                                // Aggregate needs at least one element, which the Any check
                                // guarantees. The log text joins the ids with commas.
                                Logger.Log(Level.Info, "Removing additional devices on native Conferenced event : {0} : {1}", cEvent.GlobalCallId, additionalDevices.Aggregate((i, j) => i + ", " + j));
                                CollectionUtil.RemoveWhere(cEvent.DeviceIDs, d => additionalDevices.Contains(d.Id));
                            }

                            // For PSTN media, each known participant device missing from the
                            // event's DeviceIDs is added as an Unknown-typed DeviceId carrying its
                            // PKey. It is also added as an affected device if not already one, and
                            // each such addition marks the call a conference. ToList takes a
                            // snapshot of the participant map before iterating it.
                            if (call.CurrentMedia != null && call.CurrentMedia.PBXType == PbxType.PSTN)
                            {
                                call.CallInfoParticipants.ToList().ForEach(p =>
                                {
                                    Device participantAgent = DeviceMgr.GetDeviceByPkey(p.Value.DevicePkey);
                                    if (participantAgent != null)
                                    {
                                        global::Elderix.PlatformGateway.Messaging.DeviceId deviceId = new global::Elderix.PlatformGateway.Messaging.DeviceId(global::Elderix.PlatformGateway.Messaging.DeviceType.Unknown, p.Key);
                                        if (cEvent.DeviceIDs.Find(l => (l.Id == p.Key)) == null)
                                        {
                                            deviceId.DevicePkey = p.Value.DevicePkey;
                                            cEvent.DeviceIDs.Add(deviceId);
                                            if (!cEvent.AffectedDevices.Any(c => c.PKey == participantAgent.PKey))
                                            {
                                                cEvent.AffectedDevices.Add(participantAgent);
                                                Logger.Log(this, Level.Info, "Adding {0} as a conferencing device", participantAgent.Name);
                                                call.IsConference = true;
                                                call.IsNativeConference = true;
                                                call.WasEverInConference = true;
                                            }
                                        }
                                    }
                                });
                                // More than two participants also marks the call a conference,
                                // even when no device was added above.
                                if (call.CallInfoParticipants.Count > 2)
                                {
                                    call.IsConference = true;
                                    call.IsNativeConference = true;
                                    call.WasEverInConference = true;
                                }

                                if(call.IsConference)
                                {
                                    Logger.Log(this, Level.Info, "Setting callid {0} as a conference", call.OriginalGlobalCallId);
                                }
                            }
                        }
                    }
                }
                // The event now points at its call, and its data is appended to the call's event
                // record.
                cEvent.ConversationMetadata = call;

                // Create ConversationEventData object for the conversation event and store it in call record
                ConversationEventData convEventData = new ConversationEventData(cEvent);
                call.Add(convEventData);

                if (cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.ConversationQueued)
                {
                    Guid pkguid = cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.Ani).DevicePkey;
                    string internalToLanguageTag = pkguid.ToString();
                    // For queued events, the connection's device and the Ani device PKey both map
                    // to the connection's call id. For native ImplicitlyHeldCall events outside
                    // the four listed PBX types, the device from
                    // GetCalledDeviceForCallforwardNoAnswer replaces the Ani PKey when one is
                    // found. The extra true argument is passed only for non-voice media.
                    if (cEvent.EventCause == global::Elderix.PlatformGateway.Messaging.EventCause.ImplicitlyHeldCall && cEvent.IsNative &&
                        !(cEvent.Media.PBXType == PbxType.Mike_Ronsons || cEvent.Media.PBXType == PbxType.Mike_Burlington ||
                          cEvent.Media.PBXType == PbxType.Mike_Copperleaf || cEvent.Media.PBXType == PbxType.Mike_Brampton))
                    {
                        global::Elderix.PlatformGateway.Messaging.DeviceId newAssignedService = GetCalledDeviceForCallforwardNoAnswer(cEvent);
                        // need to track COW call rather than ANL of the original agent.
                        internalToLanguageTag = newAssignedService != null ? newAssignedService.DevicePkey.ToString() : internalToLanguageTag;
                    }

                    call.AddCallIdByDevice(cEvent.ConnectionID.DevicePkey.ToString(), cEvent.ConnectionID.CallId);
                    call.AddCallIdByDevice(internalToLanguageTag, cEvent.ConnectionID.CallId,
                                            cEvent.MyConversationEvent.MediaType != global::Elderix.PlatformGateway.Messaging.MediaType.Voice);
                }

                // For alerting events, the user-info device is keyed both by its id text and by
                // its PKey string. Lookups by either key then find the connection's call id.
                if (cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.ConversationAlerting)
                {
                    Guid pkguid = cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.UserInfoDevice).DevicePkey;
                    string usrInfoLinePkeyString = pkguid.ToString();

                    call.AddCallIdByDevice(cEvent.GetDeviceIdByType(global::Elderix.PlatformGateway.Messaging.DeviceType.UserInfoDevice).Id, cEvent.ConnectionID.CallId);
                    call.AddCallIdByDevice(usrInfoLinePkeyString, cEvent.ConnectionID.CallId);
                }

                // For accepted voice events, the connection device maps to the event's
                // GlobalCallId. This is skipped when its PKey is empty.
                if (cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.ConversationAccepted && cEvent.MyConversationEvent.MediaType == global::Elderix.PlatformGateway.Messaging.MediaType.Voice && cEvent.ConnectionID.DevicePkey != Guid.Empty)
                {
                    call.AddCallIdByDevice(cEvent.ConnectionID.DevicePkey.ToString(), cEvent.GlobalCallId);
                }

                //Update reverse lookups
                UpdateCallIdMap(call);

                // Just before this, the call's reverse lookups were refreshed from its ids. The
                // log then lists every global id now on the call, comma-joined, such as c1,c2.
                string glist = String.Join(",", call.GlobalCallIDs.ToArray());
                Logger.Log(Level.Info, "Native calls linked: {0}", glist);
            }
            else
            {
                // This is reached when no call was found or created: the event stays unlinked and
                // is not stored anywhere.
                Logger.Log(Level.Debug, "Native event {0} with callid {1} didnt find any call to Link to", cEvent.EventType, cEvent.OriginalCallId);
            }
        }
    }
}
