/*
 * Links incoming telephony records to the in-memory conversation objects (ConvMetadata) that
 * represent calls. The AddRecord overloads cover conversation events, call-control events, voice
 * call-detail records and MCC records. Each wraps its input as event data, refreshes the device,
 * and routes it to HandleNewCallEvent, which looks calls up by global call ID and falls back to
 * call-ID linking. SearchExistingCall matches an event against calls on the called agent's lines
 * first and then the calling agent's, comparing ANI and DNIS by suffix through DevicesMatch. The
 * lookup maps CallsByGlobalCallIDs, ParkedCallsByGlobalCallIDs and mCallsByMitaiTradCallID, plus
 * the pending-finish map mCallsToFinish, are shared state kept current as calls change.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Properties;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using Elderix.PlatformGateway.Messaging;
using BaseEvent = jaltaRen.CallControl.Events.BaseEvent;
using CallControlEventType = jaltaRen.CallControl.Events.EventType;
using DeviceId = Elderix.PlatformGateway.Messaging.DeviceId;
using DeviceType = Elderix.PlatformGateway.Messaging.DeviceType;
using EventCause = Elderix.PlatformGateway.Messaging.EventCause;
using EventType = Elderix.PlatformGateway.Messaging.EventType;
using Level = jaltaRen.Framework.Common.Logging.Level;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking;

public partial class ConversationTracker
{
    /// <summary>
    /// Cleanup delay in seconds, taken from settings only when no unit test is running and the
    /// setting is between 1 and 120 inclusive. For example, a setting of 30 yields 30, while 0, a
    /// negative value or 300 all yield 0.
    /// </summary>
    public int DisposeOfCallObjectAfterXsec
    {
        get
        {
            // Both bounds are checked so that a value outside 1..120 never reaches callers; it
            // falls through to 0 instead.
            if (IsUnitTestRunning == false &&
                Properties.Settings.Default.EnableCallObjectsCleanUpAfterXsec > 0 &&
                Properties.Settings.Default.EnableCallObjectsCleanUpAfterXsec <= 120)
            {
                return Properties.Settings.Default.EnableCallObjectsCleanUpAfterXsec;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Keeps the finished state in step with the participant list. An empty list marks the call
    /// finished and queues it. A non-empty list clears the flag and withdraws any pending finish
    /// request, so a call that regains a participant is not finished later.
    /// </summary>
    private void HandleCallPariciptantsChange(ConvMetadata call)
    {
        // The linker trace can be raised from Debug to Information by a setting without code
        // changes; ShouldLog below avoids building the message when that level is off.
        Level logLevel = Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Information : Level.Debug;

        if (Logger.ShouldLog(logLevel))
            Logger.Log(logLevel,
                       "LinkerTrace GetCallForEvent CallParticipants Count {0} call {1} - {2}",
                       call.CallParticipants.Count,
                       call.OriginalGlobalCallId, call.ToString());


        if (call.CallParticipants.Count == 0)
        {
            // The flag is set before queuing, so the queue sees a call already marked finished.
            call.IsFinished = true;
            QueueCallForFinish(call, "HandleCallPariciptantsChange", false);

            if (Logger.ShouldLog(logLevel))
                Logger.Log(logLevel,
                           "LinkerTrace GetCallForEvent CallParticipants Count {0} call isFinished {1} - {2}",
                           call.CallParticipants.Count,
                           call.OriginalGlobalCallId, call.ToString());


            // Segment info is refreshed from the call's last event after it has been queued, so
            // the final segment reflects the event that emptied the call.
            call.UpdateSegmentInfo(new ConversationEventData(call.LastEvent));
        }
        else if (call.CallParticipants.Count > 0)
        {
            call.IsFinished = false;

            // ConcurrentDictionary throws on a null key, so the removal is only attempted when the
            // call has a global ID.
            if (call.OriginalGlobalCallId != null)
            {
                string empStr;
                // TryRemove returns false when no finish was pending, in which case nothing is
                // logged.
                if (mCallsToFinish.TryRemove(call.OriginalGlobalCallId, out empStr))
                {
                    if (Logger.ShouldLog(logLevel))
                        Logger.Log(logLevel, "LinkerTrace - Removing callId: [{0}] from mCallsToFinish - GetCallForEvent CallParticipants Count {1} call {2} - {3}",
                                   call.OriginalGlobalCallId,
                                   call.CallParticipants.Count,
                                   call.OriginalGlobalCallId, call.ToString());
                }
            }
        }
    }

    

    /// <summary>
    /// Fallback match on the called employee's own line. Both the call's ANI and its DNIS must
    /// match that line, and the event's calling device must match callingDevice. A line such as
    /// "sip:1234@host" against ANI "1234" fails DevicesMatch in both suffix directions, but passes
    /// the StartsWith test on "sip:1234".
    /// </summary>
    private bool CheckOlderRecordsForMatch(ConvMetadata call, Employee calledEmployee, DeviceId calling,
                                           string callingDevice)
    {
        var ANIMatched = DevicesMatch(call.ANI, calledEmployee.LineUri) ||
                         calledEmployee.LineUri.StartsWith(string.Format("sip:{0}", call.ANI));
        var DNISMatched = DevicesMatch(call.DNIS, calledEmployee.LineUri) ||
                          calledEmployee.LineUri.StartsWith(string.Format("sip:{0}", call.DNIS));
        // All three conditions are required, so a call whose ANI or DNIS points elsewhere is never
        // accepted here.
        return (ANIMatched && DNISMatched && DevicesMatch(calling.Id, callingDevice));
    }

    /// <summary>
    /// Called device is the desired device we want to link on from the native events.
    /// However, there are some exceptions
    /// </summary>
    /// <param name="cEvent"></param>
    /// <returns></returns>
    protected DeviceId GetCalledDeviceForCallforwardNoAnswer(ConvEvent cEvent)
    {
        // Either lookup may return null when the event carries no device of that type.
        var calledDevice = cEvent.GetDeviceIdByType(DeviceType.Called);
        var alertingDevice = cEvent.GetDeviceIdByType(DeviceType.Alerting);


        // The called device is swapped only if it has no key, the alerting device has one, and
        // their IDs differ. Any other combination keeps the called device, including null.
        if (calledDevice != null && (calledDevice.DevicePkey == Guid.Empty) &&
            alertingDevice != null && alertingDevice.DevicePkey != Guid.Empty &&
            calledDevice.Id != alertingDevice.Id)
        {
            // The called device ID (SIP URI) may be missing for some PN platforms (e.g. iOS). In this
            // case, the ID is retrieved from the Alerting device ID to allow for proper call linking.
            Logger.Log(Level.Trace,
                       "SearchExistingCall - Called device with ID: {0} in Event {1} has been replaced with AlertingDevice with ID: {2}", 
                       calledDevice.Id, cEvent.EventType, alertingDevice.Id);
            return alertingDevice;
        }
        // Returned unchanged in every other case, so the result may be null.
        return calledDevice;
    }

   

    /// <summary>
    /// Finds the tracked call an event belongs to. It scans calls on the called agent's lines, then
    /// the calling agent's lines, and stops at the first rule that matches. It returns null, with
    /// callfound false, when the called ID is empty or no rule matches. Some matches also set
    /// cEvent.Ignore for native Originated or ServiceInitiated events.
    /// </summary>
    protected ConvMetadata SearchExistingCall(ConvEvent cEvent, out bool callfound, bool isBlindTransferFromNonMonitoredDn = false)
    {
        ConvMetadata curCall = null;
        callfound = false;

        string calledstr = string.Empty;
        string callingstr = string.Empty;

        var calledDevice = cEvent.GetDeviceIdByType(DeviceType.Called);
        var callingDevice = cEvent.GetDeviceIdByType(DeviceType.Calling);
        var redirectionDevice = cEvent.GetDeviceIdByType(DeviceType.LastRedirection);

        Employee calledEmployee = null;
        Employee callingEmployee = null;

        // Filled only for non-native Originated events with cause OriginalCalled; the
        // call-forwarding rules below compare the DNIS against it. Those rules cannot match while
        // it stays empty, because DevicesMatch rejects empty values.
        var originalCalledId = "";
        

        // For this case the Surrogate device takes the called role, and the device that was
        // originally dialed is kept in originalCalledId. With no Surrogate device, calledDevice
        // becomes null and the search ends at the empty-called check.
        if (cEvent.EventCause == EventCause.OriginalCalled && cEvent.EventType == EventType.Originated &&
            !cEvent.IsNative)
        {
            if (calledDevice != null)
                originalCalledId = calledDevice.Id;

            calledDevice = cEvent.GetDeviceIdByType(DeviceType.Surrogate);
        }

        if (cEvent.EventCause == EventCause.callForwardNoAnswer && cEvent.EventType == EventType.ServiceInitiated &&
            cEvent.IsNative)
        {
            // For a native call-forward-no-answer service start, the alerting device may stand in
            // for the called device.
            calledDevice = GetCalledDeviceForCallforwardNoAnswer(cEvent);
        }


        // Situation where a consult call is picked up at the desktop window when the parking destination has 'admitted' this phone (yes, this is a feature)
        if (cEvent.IsNative && redirectionDevice != null && !string.IsNullOrEmpty(redirectionDevice.Id) &&
            cEvent.EventCause == EventCause.Retrieved && cEvent.EventType == EventType.ServiceInitiated)
        {
            // kind of a pseudo-implementation of CCR overlap
            if (calledDevice == null)
                calledDevice = redirectionDevice;
            calledDevice.Id = redirectionDevice.Id;
            // This overwrites fields on the event's own called device object. When the event has
            // no called device, the redirection device is used in its place.
            calledDevice.DevicePkey = redirectionDevice.DevicePkey;
            Logger.Log(Level.Trace,
                       "SearchExistingCall - Called device in Event {0} has be replaced with LastRedirectionDevice ID: {1}", cEvent.EventType, calledDevice.Id);
        }

        // The employee and ID string are taken after all substitutions above, so they describe
        // whichever device finally plays the called role.
        if (calledDevice != null)
        {
            calledEmployee = FindEmployee(calledDevice);
            calledstr = calledDevice.Id;
        }

        if (callingDevice != null)
        {
            callingEmployee = FindEmployee(callingDevice);
            callingstr = callingDevice.Id;
        }

        // IsNullOrWhiteSpace already covers the empty case. The literal "anonymous" is later given
        // special treatment by DevicesMatch and by the consult-back rule.
        if (String.IsNullOrEmpty(callingstr) || string.IsNullOrWhiteSpace(callingstr))
        {
            Logger.Log(Level.Information, "Calling device in Event {0} is anonymous", cEvent.EventType);
            callingstr = "anonymous";
        }

        // Without a called ID no rule can be applied, so the search ends here with callfound still
        // false.
        if (string.IsNullOrEmpty(calledstr))
        {
            Logger.Log(Level.Information,
                    "Called device in Event {0} in SearchExistingCall is empty or null", cEvent.EventType);
            return null;
        }

        ConvAgent calledAgent = null;
        ConvAgent callingAgent = null;

        if (calledEmployee != null)
        {
            // The cast yields null when the active voice agent is not a ConvAgent, and then the
            // whole called-agent pass is skipped.
            calledAgent = calledEmployee.ActiveVoiceAgent as ConvAgent;
        }


        if (callingEmployee != null)
        {
            callingAgent = callingEmployee.ActiveVoiceAgent as ConvAgent;
        }
        // Computed once and applied to cEvent.Ignore only by the two line-URI based matches below.
        // Native Originated and ServiceInitiated events that match that way are flagged to be
        // ignored.
        bool ignoreNativeEvent = cEvent.IsNative && (cEvent.EventType == EventType.ServiceInitiated || cEvent.EventType == EventType.Originated); 

        // First pass: each call currently on the called agent's lines is tested against the rules
        // below in order, and the first match breaks the loop.
        if (calledAgent != null && calledAgent.LinesEnumerable.Any())
        {

            foreach (AgnLineInfo line in calledAgent.LinesEnumerable)
            {
                if(line != null && line.CurrentCall != null && !String.IsNullOrEmpty(line.CurrentCall))
                {
                    // A line in Worktimer is skipped, so a call in after-call work is never
                    // matched from the called side.
                    if (line.CurrentLineState == LineStates.Worktimer)
                    {
                        Logger.Log(Level.Information, "ConversationTracker::SearchExistingCall() - Not searching as the call is in worktimer {0}", line.CurrentCall);
                        continue;
                    }

                    curCall = GetCallById(line.CurrentCall);

                    if (curCall != null)
                    {
                        if (cEvent.IsNative)
                        {
                            // Duration makes the gap absolute, so a native event more than one
                            // minute before or after the call's last event is skipped. For
                            // example, a gap of 90 seconds skips the call, while 45 seconds keeps
                            // testing it.
                            if ((cEvent.EventTime - curCall.LastEventTime).Duration() > TimeSpan.FromMinutes(1))
                                continue;
                        }

                        // just to avoid an exception that might pop up way way down the road
                        if (curCall.CallParticipants.Count == 0 && line.PreviousLineState == LineStates.Worktimer)
                            continue;

                        // Calls without an ANI or DNIS are logged as warnings and skipped; only
                        // calls with both values go on to the matching rules.
                        if (curCall.ANI == null)
                        {
                            Logger.Log(Level.Warning,
                                       "ConversationTracker::SearchExistingCall() - Null ANI. Call {0}",
                                       curCall.GetLinkedIDListString());
                            continue;
                        }

                        if (curCall.DNIS == null)
                        {
                            Logger.Log(Level.Warning,
                                       "ConversationTracker::SearchExistingCall() - Null DNIS. Call {0}",
                                       curCall.GetLinkedIDListString());
                            continue;
                        }

                        // Techincally this is not necessary - I just wanted to include it.
                        if (DevicesMatch(curCall.ANI, callingstr) &&
                            (DevicesMatch(curCall.DNIS, calledstr) || (curCall.RecievingAgentKey != null && curCall.RecievingAgentKey.Equals(calledAgent.PKey.ToString()))))

                        {
                            if (!cEvent.IsNative)
                            {
                                Logger.Log(Level.Information, "Call found for agent [{2}], exact match. ANI [{0}] DNIS [{1}] DeviceState [{3}]  EventCause [{4}] for Non-native event",
                                                        curCall.ANI, curCall.DNIS, calledAgent.ID, cEvent.DeviceState, cEvent.EventCause);
                            }
                            // Exact match: the call's ANI matches the calling ID, and either its
                            // DNIS matches the called ID or its receiving agent key equals the
                            // called agent's key. Native events break silently, while non-native
                            // ones are logged first.
                            callfound = true;
                            break;
                        }

                        // Reversed outbound match. The call's ANI and DNIS both match the called
                        // employee's own line, and its outbound destination matches the calling
                        // ID.
                        if (DevicesMatch(curCall.ANI, calledEmployee.LineUri) &&
                            DevicesMatch(curCall.DNIS, calledEmployee.LineUri) &&
                            DevicesMatch(curCall.OutboundDestination, callingstr))
                        {
                            callfound = true;
                            // Only native Originated or ServiceInitiated events end up flagged to
                            // be ignored; every other event has the flag cleared here.
                            cEvent.Ignore = ignoreNativeEvent;

                            // Native matches break without logging; non-native ones fall through
                            // to the log line before breaking.
                            if (cEvent.IsNative)
                            {
                                break;
                            }
                            Logger.Log(Level.Information, "Call found for agent [{2}], exact match. ANI [{0}] DNIS [{1}] DeviceState [{3}] EventCause [{4}] for Non-native event",
                                                    curCall.ANI, curCall.DNIS, calledAgent.ID, cEvent.DeviceState, cEvent.EventCause);
                            break;
                        }

                        // Same handling as the previous rule, but using the looser line-URI test
                        // in CheckOlderRecordsForMatch.
                        if (CheckOlderRecordsForMatch(curCall, calledEmployee, callingDevice, callingstr))
                        {
                            callfound = true;
                            cEvent.Ignore = ignoreNativeEvent;

                            if (cEvent.IsNative)
                            {
                                break;
                            }

                            Logger.Log(Level.Information, "Call found for agent [{2}], exact match. ANI [{0}] DNIS [{1}] DeviceState [{3}] EventCause [{4}] for Non-native event",
                                                    curCall.ANI, curCall.DNIS, calledAgent.ID, cEvent.DeviceState, cEvent.EventCause);
                            break;
                        }

                        // This scenario is where someone is consulting to an external number via native call model, then consults back, two things occur
                        // one is the original call is picked up, other is that the consulted is "joined" - we already have the call on the system
                        // we don't want to link this call to the original call because they are DIFFERENT calls
                        // it is possible the call is redirected back to the original caller. the linked list will link them in that case
                        if (cEvent.IsNative && (DevicesMatch(curCall.DNIS, calledstr) &&
                                                (!DevicesMatch(curCall.ANI, "anonymous") &&
                                                (callingDevice == null || string.IsNullOrEmpty(callingDevice.Id)))))
                        {
                            callfound = true;
                            Logger.Log(Level.Trace,
                                "Potential Call found for agent [{4}], but not an exact match. ANI [{0}] DNIS [{1}] - Native ANI [{2}] DNIS [{3}]",
                                curCall.ANI, curCall.DNIS, callingDevice != null ? callingDevice.Id : "NULL", calledDevice.Id,
                                calledAgent.ID);
                            break;
                        }


                        // This scenario occurs when the active agent/employee continues to monitor the conversation after hitting the record button
                        // in the thin client desktop window - the system thought the active agent was speaking to the recording service
                        // also think of MCC or for a failover scenario
                        if ((DevicesMatch(curCall.ANI, calledstr) && DevicesMatch(curCall.DNIS, callingstr)) &&
                            curCall.IsBeingRetrieved)
                        {
                            // A call whose ANI and DNIS are the event's called and calling IDs,
                            // the reverse of the normal direction, is accepted only while it is
                            // being retrieved.
                            callfound = true;
                            break;
                        }


                        // Call-forwarding match for non-native events: the call's DNIS is compared
                        // with the device originally dialed rather than with the surrogate that
                        // replaced it.
                        if (!cEvent.IsNative && !String.IsNullOrEmpty(originalCalledId) &&
                            DevicesMatch(curCall.ANI, callingstr) &&
                            DevicesMatch(curCall.DNIS, originalCalledId))
                        {
                            callfound = true;
                            Logger.Log(Level.Information, "Call found for agent [{2}], exact match. ANI [{0}] DNIS [{1}] DeviceState [{3}] EventCause [{4}] for native event due to callforwarding",
                                                   curCall.ANI, curCall.DNIS, calledAgent.ID, cEvent.DeviceState, cEvent.EventCause);
                            break;
                        }

                        // The called employee's line appearing among the call's monitoring devices
                        // counts as a match for silent monitoring.
                        if (curCall.MonitoringDevices.Contains(calledEmployee.LineUri))
                        {
                            Logger.Log(Level.Trace,
                                "Potential Call found for agent [{4}] (silent monitoring), but not an exact match. ANI [{0}] DNIS [{1}] - Native ANI [{2}] DNIS [{3}]",
                                curCall.ANI, curCall.DNIS, callingDevice != null ? callingDevice.Id : "NULL", calledDevice.Id,
                                calledAgent.ID);
                            callfound = true;
                            break;
                        }
                        // Logged once for every call on the line that no rule accepted; the loop
                        // then moves to the next line.
                        Logger.Log(Level.Warning,
                                "Call not found, Calls ANI {0} DNIS {1} ReceivingAgentKey {2} and native ANI {3} DNIS{4} ReceivingAgentKey {5}", curCall.ANI, curCall.DNIS, curCall.RecievingAgentKey, callingDevice != null ? callingDevice.Id : "NULL",
                                calledDevice != null ? calledDevice.Id : "NULL", calledAgent.PKey.ToString());
                    }
                }
            }
        }


        // Second pass, run only when the first found nothing. It does not apply the Worktimer,
        // time-window or null ANI/DNIS checks from the first pass.
        if (!callfound && callingAgent != null && callingAgent.LinesEnumerable.Any())
        {


            foreach (AgnLineInfo line in callingAgent.LinesEnumerable)
            {
                if(line != null && line.CurrentCall != null && !String.IsNullOrEmpty(line.CurrentCall))
                {
                    curCall = GetCallById(line.CurrentCall);

                    if (curCall != null)
                    {

                        // Direct match: ANI to calling and DNIS to called, with no agent-key
                        // alternative.
                        if (DevicesMatch(curCall.ANI, callingstr) && DevicesMatch(curCall.DNIS, calledstr))
                        {
                            callfound = true;
                            break;
                        }

                        // Forwarding match against originalCalledId; it cannot succeed while that
                        // string is empty.
                        if (DevicesMatch(curCall.ANI, callingstr) && DevicesMatch(curCall.DNIS, originalCalledId))
                        {
                            Logger.Log(Level.Information, "Call found for agent [{2}], exact match. ANI [{0}] DNIS [{1}] DeviceState [{3}] EventCause [{4}] to callforwarding",
                                                   curCall.ANI, curCall.DNIS, callingAgent.ID, cEvent.DeviceState, cEvent.EventCause);
                            callfound = true;
                            break;
                        }

                        // A reversed ANI/DNIS pair is accepted here only when the event carries a
                        // non-empty last-redirection device.
                        if (DevicesMatch(curCall.ANI, calledstr) && DevicesMatch(curCall.DNIS, callingstr) &&
                                redirectionDevice != null && !string.IsNullOrEmpty(redirectionDevice.Id))
                        {
                            callfound = true;
                            break;
                        }

                        // Consulting to a special DN (route point or auto attendant) while the calling agent is outbound
                        // or has a call on hold
                        bool isOutbound = callingAgent.IsOutbound();
                        // A retrieve is recognised only for Originated and ServiceInitiated
                        // events; other event types with cause Retrieved do not count.
                        bool isRetrieved = cEvent.EventCause == EventCause.Retrieved &&
                                           (cEvent.EventType == EventType.Originated ||
                                            cEvent.EventType == EventType.ServiceInitiated);
                        // Because && binds tighter than ||, this reads as isOutbound OR
                        // ((isRetrieved OR Conferenced) AND any of the calling agent's lines is on
                        // hold). An outbound agent therefore qualifies without any held line.
                        if (isOutbound || (isRetrieved || cEvent.EventType == EventType.Conferenced) &&
                            callingAgent.LinesEnumerable.Any(agentLine => LineStateHelper.IsHoldState(agentLine.CurrentLineState)))
                        {
                            string[] specialDN = DraleLioSipSettings.SpecialDeviceDNs;

                            // A call qualifies when its ANI matches the caller, its DNIS differs
                            // from the called ID, no called agent was resolved, and its DNIS is
                            // one of the configured special DNs.
                            if (DevicesMatch(curCall.ANI, callingstr) && !DevicesMatch(curCall.DNIS, calledstr) &&
                                calledAgent == null && specialDN.Contains(curCall.DNIS))
                            {
                                Logger.Log(Level.Information,
                                    "Linking call since we believe the DNIS is either a RoutePoint or an AA DNIS [{0}] ANI [{1}]. This usually occurs when consulting to a special DN",
                                    (curCall.DNIS), (curCall.ANI));
                                callfound = true;
                                // The matched DNIS is recorded on the call as a special device DN
                                // before returning it.
                                curCall.SpecialDeviceDN.Add(curCall.DNIS);
                                break;
                            }
                        }


                        // Hack to deal with blind transfer Ad-Hoc from a non-monitored DN
                        // all of the rest of the system puts this call on car4 where car1 or monitored DN refers
                        if (isBlindTransferFromNonMonitoredDn)
                        {
                            // Loosest rule: either ANI or DNIS matching is enough. It applies only
                            // when the caller passes isBlindTransferFromNonMonitoredDn as true.
                            if (DevicesMatch(curCall.ANI, callingstr) || DevicesMatch(curCall.DNIS, calledstr))
                            {
                                callfound = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
        // curCall may still hold the last call examined even though no rule matched, so callfound
        // alone decides whether it is returned.
        if (callfound == false)
            return null;

        return curCall;
    }

    #region "device handling"

    /// <summary>
    /// Searches the device manager by key first, then by ID, to find the employee.
    /// </summary>
    /// <param name="deviceToLocate"></param>
    /// <returns>null if not found. no action required by caller</returns>
    private Employee FindEmployee(DeviceId deviceToLocate)
    {
        // Both stay null unless a lookup succeeds; the method returns null when neither lookup
        // finds an employee.
        Employee employee = null;
        Device tempDevice = null;

        // IntegratedAutomation Employees are tracked using their EndpointDevices. The DeviceLineUri
        // is most likely the Endpoint Device extension and we want to specifically find the Device by the Pkey.
        if (!deviceToLocate.DevicePkey.Equals(Guid.Empty))
        {
            // A keyed device that exists but is not an Employee leaves employee null, so the
            // lookup by ID below still runs.
            tempDevice = DeviceMgr.GetDeviceByPkey(deviceToLocate.DevicePkey);
            if (tempDevice != null && tempDevice is Employee)
                employee = tempDevice as Employee;
        }

        // Falls back to a lookup by device ID whenever the key was empty or did not resolve to an
        // employee.
        if (employee == null)
        {
            employee = DeviceMgr.GetEmployee(deviceToLocate.Id);
        }
        else if (tempDevice != null && tempDevice is Employee && employee == null)
        {
            employee = (tempDevice as Employee);
        }

        return employee;
    }

    /// <summary>
    /// Suffix comparison of two device identifiers. Either value being null or empty gives false,
    /// leading zeros are stripped, and a match in either direction counts. For example, "00123" and
    /// "9123" become "123" and "9123", and "9123" ends with "123", so they match.
    /// </summary>
    private bool DevicesMatch(string value1, string value2)
    {
        if (String.IsNullOrEmpty(value1) || String.IsNullOrEmpty(value2))
            return false;

        // remove any padding zeros - so we get a true comparison. Zeros are allowed as an identifier
        value1 = value1.TrimStart(new[] { '0' });
        value2 = value2.TrimStart(new[] { '0' });

        // A suffix match lets a short extension match a longer full number that ends with it.
        if (value1.EndsWith(value2))
        {
            return true;
        }

        // When the second value is "anonymous", a whitespace-only first value also matches. The
        // empty case was already rejected at the top.
        if (value2 == "anonymous")
            return (value2.EndsWith(value1) ||
                    String.IsNullOrWhiteSpace(value1) || String.IsNullOrEmpty(value1));
        return value2.EndsWith(value1);
    }

    #endregion





    /// <summary>
    /// Entry point for conversation events, dispatched by event type. Events without media are
    /// dropped before any handling.
    /// </summary>
    public void AddRecord(ConvEvent cEvent)
    {
        if (cEvent.Media == null)
            return;

        switch (cEvent.EventType)
        {
            case EventType.CallDetail:
                // Call-detail events go through offboard handling first, then are rewrapped as
                // call-detail data and linked through the media-server overload.
                HandleOffboardCallDetail(cEvent);

                CallEventData call = new CallDetailEventData(cEvent);
                HandleNewCallEvent(call.Media, call);
                break;
            case EventType.CallAnnotation:
                // Annotations only get offboard handling; they are never linked to a call here.
                HandleOffboardCallAnnotation(cEvent);
                return;
            case EventType.IVRStart:
            case EventType.IVREnd:
            case EventType.QueueAdvisory:
                // IVR start, IVR end and queue advisory events get offboard IVR handling, then
                // follow the same linking path as the default case.
                HandleOffboardIVREnterExit(cEvent);
                var convEventData = new ConversationEventData(cEvent);
                if (convEventData.Media == null)
                    return;
                UpdateDevice(convEventData);
                ConvMetadata call2 = HandleNewCallEvent(convEventData);
                
                if (call2 != null)
                {
                    

                    // elderix supervised transfer
                    if (cEvent.MyConversationEvent.EventType == EventType.SuspendComplete)
                    {
                        // On SuspendComplete, a blind or supervised transfer makes the call ignore
                        // native events, and Unhold makes it accept them again.
                        if (cEvent.MyConversationEvent.Cause == EventCause.BlindTransfer ||
                            cEvent.MyConversationEvent.Cause == EventCause.SupervisedTransfer)
                        {
                            call2.IgnoreNativeEvents = true;
                            Logger.Log(this, Level.Information,
                                       "Setting IgnorenativeEvents on call [{0}] due to supervised transfer in progress",
                                       call2.GetLinkedIDListString());
                        }
                        else if (cEvent.MyConversationEvent.Cause == EventCause.Unhold ||
                                 cEvent.MyConversationEvent.Cause == EventCause.SupervisedTransfer)
                        {
                            call2.IgnoreNativeEvents = false;
                            Logger.Log(this, Level.Information,
                                       "Setting IgnorenativeEvents on call [{0}] to false since the transfer is completed",
                                       call2.GetLinkedIDListString());
                        }
                    }

                    // The linked call is attached to the event before ValidateCall runs.
                    // ValidateCall takes the call by ref, so it may reassign call2.
                    cEvent.ConversationMetadata = call2;
                    ValidateCall(ref call2);
                }
                break;
            case EventType.IVRRequestHelp:
                // Help requests are handled as a command and are not linked to any call.
                HandleRequestHelpCommand(cEvent);
                return;
            default:
                // All remaining types are wrapped as conversation event data. Data without media
                // is dropped before the device is updated or any linking happens.
                var cEventData = new ConversationEventData(cEvent);

                if (cEventData.Media == null)
                    return;

                UpdateDevice(cEventData);
                ConvMetadata call1 = HandleNewCallEvent(cEventData);
                if (call1 != null)
                {
                    
                    // elderix supervised transfer
                    if (cEvent.MyConversationEvent.EventType == EventType.SuspendComplete)
                    {
                        if (cEvent.MyConversationEvent.Cause == EventCause.BlindTransfer ||
                            cEvent.MyConversationEvent.Cause == EventCause.SupervisedTransfer)
                        {
                            // Same transfer handling as the IVR branch: native events are ignored
                            // during a blind or supervised transfer.
                            call1.IgnoreNativeEvents = true;
                            Logger.Log(this, Level.Information,
                                       "Setting IgnorenativeEvents on call [{0}] due to supervised transfer in progress",
                                       call1.GetLinkedIDListString());
                        }
                        else if (cEvent.MyConversationEvent.Cause == EventCause.Unhold ||
                                 cEvent.MyConversationEvent.Cause == EventCause.SupervisedTransfer)
                        {
                            call1.IgnoreNativeEvents = false;
                            Logger.Log(this, Level.Information,
                                       "Setting IgnorenativeEvents on call [{0}] to false since the transfer is completed",
                                       call1.GetLinkedIDListString());
                        }
                    }

                    // The linked call is attached to the event before validation, as in the IVR
                    // branch.
                    cEvent.ConversationMetadata = call1;
                    ValidateCall(ref call1);
                }
                break;
        }
    }


    /// <summary>
    /// Call-control path: dump the event, wrap it with the device manager, update the device, link
    /// it, then validate the event and any linked call. Returns null only when the device manager
    /// or media is missing; otherwise the record is returned whether or not a call was linked.
    /// </summary>
    public MiTAICallEventData AddRecord(MediaServer media, BaseEvent callControlEvent)
    {
        if (m_deviceMgr == null || media == null) return null;
        DumpEvent(media.PKey,callControlEvent);
        MiTAICallEventData record = new MiTAICallEventData(callControlEvent, media, m_deviceMgr);
        UpdateDevice(record);
        ConvMetadata call = HandleNewCallEvent(media, record);

        // Event validation runs even when no call was linked.
        ValidateEvent(callControlEvent);

        if (call != null)
        {
            ValidateCall(ref call);
        }

        return record;
    }

    /// <summary>
    /// This is for voice call detail only.
    /// </summary>
    /// <param name="voiceMediaServer"></param>
    /// <param name="record"></param>
    public void AddRecord(VoiceMediaServer voiceMediaServer, IACDRecord record)
    {
        // Only IACDFunctionCode records are handled; any other record returns without effect.
        IACDFunctionCode voiceRecord = record as IACDFunctionCode;
        if (voiceRecord == null)
            return;

        CallEventData cEvent = null;

        if (voiceRecord.IsClientCallDetailEvent)
        {
            cEvent = new CallDetailEventData(record);
            UpdateDevice(cEvent);
            
        }
        else if (voiceRecord.IsClientCallAnnotationEvent)
        {
            cEvent = new CallAnnotationEventData(record);
            UpdateDevice(cEvent);
            // The annotation is stored against its call IDs before the event is linked below.
            AddCallAnnotation(record, (cEvent as CallAnnotationEventData).CallIds);
        }
        else if (voiceRecord.IsCallRecordingEvent)
        {
            // the call recroding app may go away, I don't see a Linker behavior for this
        }

        // Recording events leave cEvent null and are not linked.
        if (cEvent != null)
        {
           
            HandleNewCallEvent(voiceMediaServer, cEvent);
        }
    }

    /// <summary>
    /// MCC path. Trace records still update the device but are never linked, because the linking
    /// branch requires a non-trace record whatever the SMDR trace flag says.
    /// </summary>
    public void AddRecord(MCCMediaServer media, ALVOTORecord record)
    {
        if (m_deviceMgr == null || media == null) return;

        MCCEventData cEvent = new MCCEventData(record);

        // Runs for every record, trace or not, before the trace filter below.
        UpdateDevice(cEvent);

        // the check for IsTraceEvent is to ensure a double add of a record does not occur from the traceRecord()
        // because the parsed event is also sent to the parent Media server.  Xbus fixes have improved this,
        // however, there can be a problem with tracing because of this
        if (record.IsTraceEvent && media.IsSMDRTraceEnabled)
        {
            // do nothing 
        }
        else
        {
            if (!record.IsTraceEvent)
            {
                ConvMetadata call = HandleNewCallEvent(media, cEvent);
                // The record is dumped only for non-trace records, and only after linking.
                DumpEvent(media.PKey,record);

                if (call != null)
                {
                    ValidateCall(ref call);
                }
            }
        }
    }

    /// <summary>
    /// Repoints parked-call entries that referred to deadCall. Each entry is moved to newCall when
    /// newCall is parked, or removed when it is not.
    /// </summary>
    public void UpdateParkedCalls(ConvMetadata newCall, ConvMetadata deadCall)
    {
        // The Where query runs lazily over the ConcurrentDictionary, whose enumerator tolerates
        // the updates and removals made inside the loop.
        var parkedCalls = ParkedCallsByGlobalCallIDs.Where(p => p.Value == deadCall);
        if (parkedCalls.Any())
        {
            foreach (var parkedCall in parkedCalls)
            {
                // TryUpdate succeeds only while the entry still holds deadCall, so a concurrent
                // change to that key is not overwritten.
                if(newCall.IsParked)
                    ParkedCallsByGlobalCallIDs.TryUpdate(parkedCall.Key, newCall, parkedCall.Value);
                else
                {
                    ConvMetadata tempConv = null;
                    ParkedCallsByGlobalCallIDs.TryRemove(parkedCall.Key, out tempConv);
                }
            }
        }
    }

    /// <summary>
    /// Maps every global call ID of the call to it and keeps the parked map in step. It then asks
    /// whether an audit is due.
    /// </summary>
    public void UpdateCallIdMap(ConvMetadata call)
    {
        foreach (string globalCallId in call.GlobalCallIDs)
        {
            // A global ID stays with its current call when that call's latest event is a native
            // Diverted and the incoming call's latest event is a conference consult call or a
            // normal transfer.
            if (call.CurrentEvent != null && CallsByGlobalCallIDs.ContainsKey(globalCallId) && !Equals(call, CallsByGlobalCallIDs[globalCallId])
                && CallsByGlobalCallIDs[globalCallId].CurrentEvent != null && CallsByGlobalCallIDs[globalCallId].CurrentEvent.IsNative
                && CallsByGlobalCallIDs[globalCallId].CurrentEvent.EventType == EventType.Diverted &&
                (
                    (call.CurrentEvent.EventType == EventType.ConsultCall && call.CurrentEvent.EventCause == EventCause.conference)
                    || (call.CurrentEvent.EventType == EventType.Transfered && call.CurrentEvent.EventCause == EventCause.normal)
                )
                
                )
            {
                continue;
            }
            // ValidateCallLink decides per ID whether the link may be made; IDs it rejects are
            // left as they are.
            if (ValidateCallLink(globalCallId, call))
            {
                CallsByGlobalCallIDs[globalCallId] = call;
                if (call.IsParked)
                    ParkedCallsByGlobalCallIDs[globalCallId] = call;
                else
                {
                    // A call that is no longer parked is removed from the parked map, but only
                    // where that entry points at this same call.
                    if (ParkedCallsByGlobalCallIDs.ContainsKey(globalCallId) &&
                        ParkedCallsByGlobalCallIDs[globalCallId] != null &&
                        Equals(ParkedCallsByGlobalCallIDs[globalCallId], call))
                    {
                        ConvMetadata tempConv = null;
                        ParkedCallsByGlobalCallIDs.TryRemove(globalCallId, out tempConv);
                    }
                }
            }
        }
        CheckIfAuditIsRequired();
    }

    public void UpdateLocalCallIdMap(ConvMetadata call)
    {
        // Local call IDs are mapped only while call-ID linking is enabled; otherwise the map and
        // the audit check are both skipped.
        if (StatisticGlobal.Settings.EnableCallIDLinking)
        {
            foreach (string callId in call.LocalCallIDs)
            {
                mCallsByMitaiTradCallID[callId] = call;
            }
            CheckIfAuditIsRequired();
        }
    }

    /// <summary>
    /// Can be used in the applications
    /// </summary>
    /// <param name="call"></param>
    public void UpdateIQMap(ConvMetadata call)
    {
        foreach (string callId in call.LocalCallIDs)
        {
        }
        CheckIfAuditIsRequired();
    }

    /// <summary>
    /// Core linking step, serialized by locker. It breaks special links, finds calls by global ID,
    /// falls back to call-ID lookup, picks one call, adds the event, then updates the maps. Returns
    /// null for null event data or when no call is chosen.
    /// </summary>
    public ConvMetadata HandleNewCallEvent(MediaServer media, CallEventData callEventData)
    {
        if (callEventData == null)
            return null;

        lock (locker)
        {
            List<ConvMetadata> calls;
            ConvMetadata call;

            // Runs first because it may replace callEventData with rebuilt data whose global ID
            // keeps only the primary part.
            BreakSpecialMitaiLink(ref callEventData);

            calls = GetLinkedCalls(callEventData);
            
            // CheckForHangingPathEvent will tell calls which do not want to be linked on publicly known globalcallids to link via
            // the call by id linking system.
            if (calls.Count == 0 || CheckForHangingPathEvent(calls, callEventData))
                calls.AddRange(GetLinkedCallsByCallID(media.PKey, callEventData));

            call = GetCallForEvent(media, calls, callEventData);

            if (call != null)
            {
                // The maps are updated after Add so that they reflect the call's state including
                // this event.
                call.Add(callEventData, true);
                UpdateCallIdMap(call);
                UpdateVisualQCallDetail(call, false);
            }
            return call;
        }
    }

    /// <summary>
    /// For a queued event that replaces the local call ID, or a device drop replaced by a new path,
    /// the global call ID is cut down to its primary part. The event data is then rebuilt around
    /// it. Both the base event and the caller's reference are changed.
    /// </summary>
    private void BreakSpecialMitaiLink(ref CallEventData callEventData)
    {
        if (callEventData != null && callEventData.BaseEvent != null)
        {
            switch (callEventData.BaseEvent.EventType)
            {
                case CallControlEventType.CallQueuedEvent:
                    var cqe = callEventData.BaseEvent as CallQueuedEvent;
                    if (cqe != null && cqe.EventCause == CallQueuedCause.ReplacingLocalCallId &&
                        !String.IsNullOrEmpty(cqe.GlobalCallId.PrimaryGlobalCallId))
                    {
                        // The other two parts become empty strings, so linking on them no longer
                        // ties this event to the previous path.
                        cqe.GlobalCallId = new MiTAIGlobalCallId(cqe.GlobalCallId.PrimaryGlobalCallId, string.Empty, string.Empty);
                        callEventData = new MiTAICallEventData(cqe, callEventData.Media, this.DeviceMgr);
                    }
                    break;
                case CallControlEventType.DeviceDroppedEvent:
                    var dde = callEventData.BaseEvent as DeviceDroppedEvent;
                    if (dde != null && dde.EventCause == DeviceDroppedCause.ReplacedByNewPath &&
                        !String.IsNullOrEmpty(dde.GlobalCallId.PrimaryGlobalCallId))
                    {
                        dde.GlobalCallId = new MiTAIGlobalCallId(dde.GlobalCallId.PrimaryGlobalCallId, string.Empty, string.Empty);
                        callEventData = new MiTAICallEventData(dde, callEventData.Media, this.DeviceMgr);
                    }
                    break;
            }
        }
    }
}
