/*
 * Turns a call-control event into a human-readable, multi-line text record. Serialize writes a
 * header of time of day, DN and event type, then passes the same StringBuilder to one of three
 * helpers, chosen by the event's EventClass. Each helper casts the event to the concrete type
 * implied by its EventType and appends labelled fields. Devices and global call IDs are rendered
 * through DeviceFormatter and GlobalCallIdFormatter, which turn null inputs into placeholder text
 * instead of throwing. The builder is appended to in order and never cleared, so header text
 * always comes before body text.
 */
using System;
using System.Linq;
using System.Text;



namespace jaltaRen.CallControl.Events.Formatters
{
    /// <summary>
    /// Public entry point; the other classes in this namespace are internal helpers that it
    /// delegates to.
    /// </summary>
    public static class TextReportFormatter
    {
        public static BaseCallControlEvent Deserialize(string input)
        {
            throw new NotImplementedException("Not implemented");
        }

        /// <summary>
        /// Builds the record for one event. The header ends with a space rather than a line break,
        /// so the helper's first AppendFormat continues the same line. An event whose EventClass is
        /// not one of the three handled values gets only the header. Example: an event at
        /// 14:03:07.25 on DN 2001 of type CallHeldEvent starts "14:03:07.2500000 DN:[2001]
        /// Type:[CallHeldEvent] ", because TimeSpan prints seven fraction digits when the fraction
        /// is nonzero.
        /// </summary>
        public static string Serialize(BaseCallControlEvent input)
        {
            // One builder is shared by the header and the chosen helper, which appends directly
            // into it rather than returning its own string.
            StringBuilder mitaiformattedEvent = new StringBuilder();

                // Only TimeOfDay is written, so the date part of EventTime is dropped and records
                // from different days carry no date.
                mitaiformattedEvent.AppendFormat("{0} DN:[{1}] Type:[{2}] ",
                   input.EventTime.TimeOfDay,
                   input.EventHeader.DN,
                   input.EventType);

            // Each case casts input to the class its EventClass implies. If the value and the
            // runtime type disagree, the cast throws InvalidCastException and no body text is
            // appended.
            switch (input.EventClass)
            {
                case EventClass.ACDPathEvent:
                    ACDPathEventFormatter.Deserialize((PathEvent)input, mitaiformattedEvent);
                    break;
                case EventClass.CallEvent:
                    CallEventFormatter.Deserialize((CallEvent)input, mitaiformattedEvent);
                    break;
                case EventClass.FeatureEvent:
                    FeatureEventFormatter.Deserialize((FeatureEvent)input, mitaiformattedEvent);
                    break;
            }

            return mitaiformattedEvent.ToString();
        }
    }

    /// <summary>
    /// Appends the body for path events. It writes a Cause/CallID line that closes the header line,
    /// then one tab-indented device line for each field the concrete type carries, and last the
    /// global call ID when there is one.
    /// </summary>
    static class ACDPathEventFormatter
    {
        public static void Deserialize(PathEvent input, StringBuilder builder)
        {
            // This is written before the switch, so every path event, unknown types included, gets
            // Cause and CallID. CallID must be non-null because its ID is read directly.
            builder.AppendFormat("Cause:[{0}] CallID:[{1}]\r\n",
                input.Cause,
                input.CallID.ID
                );

            // Each case casts input to the class matching its EventType. The labels are padded
            // with spaces so that the " - " separators line up in one column.
            switch (input.EventType)
            {
                // A path request shows the caller and forwarding devices.
                case EventType.PathRequestEvent:
                    PathRequestEvent prEvt = (PathRequestEvent)input;

                    // Devices go through DeviceFormatter, so a null device prints DEVICE IS NULL
                    // instead of throwing.
                    builder.AppendFormat("\tCallerDevice              - {0}\r\n",
                                        DeviceFormatter.Deserialize(prEvt.AcdCallerDevice));
                    builder.AppendFormat("\tAcdForwardingDevice       - {0}\r\n",
                                        DeviceFormatter.Deserialize(prEvt.AcdForwardingDevice));
                    break;
                // A disconnected request prints the same two devices as a plain request.
                case EventType.PathRequestDisconnectedEvent:
                    PathRequestDisconnectedEvent prdEvt = (PathRequestDisconnectedEvent)input;

                    builder.AppendFormat("\tCallerDevice              - {0}\r\n",
                                        DeviceFormatter.Deserialize(prdEvt.AcdCallerDevice));
                    builder.AppendFormat("\tAcdForwardingDevice       - {0}\r\n",
                                        DeviceFormatter.Deserialize(prdEvt.AcdForwardingDevice));
                    break;
                // A rerouted request adds the path exit device and the unavailable answer-point
                // device to the two request devices.
                case EventType.PathRequestReroutedEvent:
                    PathRequestReroutedEvent prrEvt = (PathRequestReroutedEvent)input;

                    builder.AppendFormat("\tCallerDevice              - {0}\r\n",
                                        DeviceFormatter.Deserialize(prrEvt.AcdCallerDevice));
                    builder.AppendFormat("\tAcdForwardingDevice       - {0}\r\n",
                                        DeviceFormatter.Deserialize(prrEvt.AcdForwardingDevice));
                    builder.AppendFormat("\tAcdPathExitDevice         - {0}\r\n",
                                        DeviceFormatter.Deserialize(prrEvt.AcdPathExitDevice));
                    builder.AppendFormat("\tUnavailableAnsPointDevice - {0}\r\n",
                                        DeviceFormatter.Deserialize(prrEvt.PathUnavailableAnswerPointDevice));
                    break;
                // A requeue request shows the agent caller device in place of the forwarding
                // device.
                case EventType.PathRequeueRequestEvent:
                    PathRequeueRequestEvent prReqEvt = (PathRequeueRequestEvent)input;

                    builder.AppendFormat("\tCallerDevice              - {0}\r\n",
                                        DeviceFormatter.Deserialize(prReqEvt.AcdCallerDevice));
                    builder.AppendFormat("\tAcdAgentCallerDevice      - {0}\r\n",
                                        DeviceFormatter.Deserialize(prReqEvt.AcdAgentCallerDevice));
                    break;
                // A disconnected requeue request shows only the caller device.
                case EventType.PathRequeueRequestDisconnectedEvent:
                    PathRequeueRequestDisconnectedEvent prrdEvt = (PathRequeueRequestDisconnectedEvent)input;

                    builder.AppendFormat("\tCallerDevice              - {0}\r\n",
                                        DeviceFormatter.Deserialize(prrdEvt.AcdCallerDevice));
                    break;
                // A rerouted requeue request prints the same four devices as
                // PathRequestReroutedEvent.
                case EventType.PathRequeueRequestRerouted:
                    PathRequeueRequestRerouted prrrEvt = (PathRequeueRequestRerouted)input;

                    builder.AppendFormat("\tCallerDevice              - {0}\r\n",
                                        DeviceFormatter.Deserialize(prrrEvt.AcdCallerDevice));
                    builder.AppendFormat("\tAcdForwardingDevice       - {0}\r\n",
                                        DeviceFormatter.Deserialize(prrrEvt.AcdForwardingDevice));
                    builder.AppendFormat("\tAcdPathExitDevice         - {0}\r\n",
                                        DeviceFormatter.Deserialize(prrrEvt.AcdPathExitDevice));
                    builder.AppendFormat("\tUnavailableAnsPointDevice - {0}\r\n",
                                        DeviceFormatter.Deserialize(prrrEvt.PathUnavailableAnswerPointDevice));
                    break;
                // For this type only the cast runs, so nothing is added beyond the Cause/CallID
                // line and the optional global ID.
                case EventType.PathInterflowDisconnected:
                    PathInterflowDisconnected pidEvt = (PathInterflowDisconnected)input;
                    break;
                // Interflow rerouting shows where the call left the path and the interflow target.
                case EventType.PathInterflowRerouted:
                    PathInterflowRerouted pirEvt = (PathInterflowRerouted)input;
                    builder.AppendFormat("\tAcdPathExitDevice         - {0}\r\n",
                                        DeviceFormatter.Deserialize(pirEvt.AcdPathExitDevice));
                    builder.AppendFormat("\tInterflowDevice           - {0}\r\n",
                                        DeviceFormatter.Deserialize(pirEvt.InterflowDevice));
                    break;
                // A redirected call shows only the exit device.
                case EventType.PathCallRedirected:
                    PathCallRedirected pcrEvt = (PathCallRedirected)input;
                    builder.AppendFormat("\tAcdPathExitDevice         - {0}\r\n",
                                        DeviceFormatter.Deserialize(pcrEvt.AcdPathExitDevice));
                    break;
                // The queued, overflowed and failed-queue variants each print just the agent group
                // device.
                case EventType.PathCallQueued:
                    PathCallQueued pcqEvt = (PathCallQueued)input;
                    builder.AppendFormat("\tAcdAgentGroupDevice       - {0}\r\n",
                                        DeviceFormatter.Deserialize(pcqEvt.AcdAgentGroupDevice));
                    break;
                case EventType.PathCallQueuedOverflowed:
                    PathCallQueuedOverflowed pcqoEvt = (PathCallQueuedOverflowed)input;
                    builder.AppendFormat("\tAcdAgentGroupDevice       - {0}\r\n",
                                        DeviceFormatter.Deserialize(pcqoEvt.AcdAgentGroupDevice));
                    break;
                case EventType.PathCallQueuedFailed:
                    PathCallQueuedFailed pcqfEvt = (PathCallQueuedFailed)input;
                    builder.AppendFormat("\tAcdAgentGroupDevice       - {0}\r\n",
                                        DeviceFormatter.Deserialize(pcqfEvt.AcdAgentGroupDevice));
                    break;
                // A delivered call shows both the agent group and the agent it reached.
                case EventType.PathCallDelivered:
                    PathCallDelivered pcdEvt = (PathCallDelivered)input;
                    builder.AppendFormat("\tAcdAgentGroupDevice       - {0}\r\n",
                                        DeviceFormatter.Deserialize(pcdEvt.AcdAgentGroupDevice));
                    builder.AppendFormat("\tAcdAgentDevice            - {0}\r\n",
                                        DeviceFormatter.Deserialize(pcdEvt.AcdAgentDevice));
                    break;
                // Abandoned, RAD-started and call-back-requested events add no lines of their own.
                case EventType.PathCallAbandoned:
                    PathCallAbandoned pcaEvt = (PathCallAbandoned)input;
                    break;
                case EventType.PathRADStarted:
                    PathRADStarted radEvt = (PathRADStarted)input;
                    break;
                case EventType.PathCallBackRequested:
                    break;
                // An unrecognised path type keeps the Cause/CallID line and adds the raw data on a
                // line of its own.
                default:
                    builder.AppendFormat("Unknown PathEvent - {0} Raw:[{1}]\r\n", input.EventType, input.RawData);
                    break;
            }

            // Unlike call events, path events leave the GlobalCallID line out entirely when the ID
            // is null, instead of printing "none" parts.
            if (input.GlobalCallId != null)
            {
                builder.AppendFormat("\tGlobalCallID              - {0}\r\n", GlobalCallIdFormatter.Format(input.GlobalCallId));
            }
        }
    }

    /// <summary>
    /// Appends the body for call events. The state comes first, then, depending on the type, a
    /// cause line and tab-indented details. Causes, call IDs and global call IDs are read from each
    /// concrete event class, not from CallEvent.
    /// </summary>
    static class CallEventFormatter
    {
        public static void Deserialize(CallEvent input, StringBuilder builder)
        {
            // State stays on the header line; each case body finishes that line or leaves it open.
            builder.AppendFormat("State:[{0}] ", input.EventState);

            switch (input.EventType)
            {
                // A received call lists the caller, agent group, original destination and group
                // devices. GlobalCallId is passed on even when null, because GlobalCallIdFormatter
                // substitutes a placeholder.
                case EventType.CallReceivedEvent:
                    CallReceivedEvent callRecvTypedEvent = (CallReceivedEvent)input;

                    builder.AppendFormat("Cause:[{0}] CallID:[{1}]\r\n",
                        callRecvTypedEvent.EventCause,
                        callRecvTypedEvent.CallID.ID
                        );

                    builder.AppendFormat("\tCallerDevice                 - {0}\r\n", DeviceFormatter.Deserialize(callRecvTypedEvent.CallingDevice));
                    builder.AppendFormat("\tAgentGroupDevice             - {0}\r\n", DeviceFormatter.Deserialize(callRecvTypedEvent.AcdAgentGroup));
                    builder.AppendFormat("\tOriginalDestinationDevice    - {0}\r\n", DeviceFormatter.Deserialize(callRecvTypedEvent.OriginalDestinationDevice));
                    builder.AppendFormat("\tGroupDevice                  - {0}\r\n", DeviceFormatter.Deserialize(callRecvTypedEvent.GroupDevice));
                    builder.AppendFormat("\tGlobalCallID                 - {0}\r\n", GlobalCallIdFormatter.Format(callRecvTypedEvent.GlobalCallId));

                    break;
                // This case starts with a space, giving two spaces after State, and ends without a
                // line break. The same holds for ConferenceFeature, InService, OutOfService,
                // WorkTimerExpired and ResilientDevice events, so those records end mid-line.
                case EventType.AccountCodeSetEvent:
                    AccountCodeSetEvent accountCodeTypedEvent = (AccountCodeSetEvent)input;

                    builder.AppendFormat(" EventCause:[{0}] AccountCode:[{1}] Verified:[{2}]",
                                          accountCodeTypedEvent.EventCause,
                                          accountCodeTypedEvent.AccountCode,
                                          accountCodeTypedEvent.AccountCodeVerified
                                          );
                    break;
                // A cleared call also reports the work-timer flag and whether another group member
                // answered.
                case EventType.CallClearedEvent:
                    CallClearedEvent callClearedTypedEvent = (CallClearedEvent)input;
                    builder.AppendFormat("Cause:[{0}] CallID:[{1}] WorkTimer:[{2}] CallAnsweredByAnotherGrpMember:[{3}]\r\n",
                        callClearedTypedEvent.EventCause, callClearedTypedEvent.CallID.ID, callClearedTypedEvent.IsWorkTimerActive, callClearedTypedEvent.CallAnsweredByAnotherGrpMember);
                    builder.AppendFormat("\tGlobalCallID            - {0}\r\n", GlobalCallIdFormatter.Format(callClearedTypedEvent.GlobalCallId));
                    break;
                // A delivered call shows the called device and the original destination, so a
                // diversion before delivery is visible.
                case EventType.CallDeliveredEvent:
                    CallDeliveredEvent callDeliveredTypedEvent = (CallDeliveredEvent)input;
                    builder.AppendFormat("Cause:[{0}] CallID:[{1}]\r\n",
                        callDeliveredTypedEvent.EventCause, callDeliveredTypedEvent.CallID.ID);
                    builder.AppendFormat("\tCalledDevice            - {0}\r\n", DeviceFormatter.Deserialize(callDeliveredTypedEvent.CalledDevice));
                    builder.AppendFormat("\tOriginalDestDevice      - {0}\r\n", DeviceFormatter.Deserialize(callDeliveredTypedEvent.OriginalDestinationDevice));
                    builder.AppendFormat("\tGlobalCallID            - {0}\r\n", GlobalCallIdFormatter.Format(callDeliveredTypedEvent.GlobalCallId));
                    break;
                // A diverted call shows only where it was sent.
                case EventType.CallDivertedEvent:
                    CallDivertedEvent callDivertedTypedEvent = (CallDivertedEvent)input;
                    builder.AppendFormat("Cause:[{0}] CallID:[{1}]\r\n",
                        callDivertedTypedEvent.EventCause, callDivertedTypedEvent.CallID.ID);
                    builder.AppendFormat("\tDestinationDevice       - {0}\r\n", DeviceFormatter.Deserialize(callDivertedTypedEvent.DestinationDevice));
                    builder.AppendFormat("\tGlobalCallID            - {0}\r\n", GlobalCallIdFormatter.Format(callDivertedTypedEvent.GlobalCallId));
                    break;
                case EventType.CallEstablishedEvent:
                    CallEstablishedEvent callEstablishedTypedEvent = (CallEstablishedEvent)input;
                    // The leading space gives two spaces after State on this line.
                    builder.AppendFormat(" Cause:[{0}] CallID:[{1}]\r\n",
                        callEstablishedTypedEvent.EventCause, callEstablishedTypedEvent.CallID.ID);
                    builder.AppendFormat("\tConnectedDevice         - {0}\r\n", DeviceFormatter.Deserialize(callEstablishedTypedEvent.ConnectedDevice));
                    builder.AppendFormat("\tControllerDevice        - {0}\r\n", DeviceFormatter.Deserialize(callEstablishedTypedEvent.ControllerDevice));
                    builder.AppendFormat("\tGlobalCallID            - {0}\r\n", GlobalCallIdFormatter.Format(callEstablishedTypedEvent.GlobalCallId));
                    break;
                // Failed and held calls print the cause line and the global ID; held calls add the
                // other and third devices after it.
                case EventType.CallFailedEvent:
                    CallFailedEvent callFailedTypedEvent = (CallFailedEvent)input;
                    builder.AppendFormat("Cause:[{0}] CallID:[{1}]\r\n",
                        callFailedTypedEvent.EventCause, callFailedTypedEvent.CallID.ID);
                    builder.AppendFormat("\tGlobalCallID            - {0}\r\n", GlobalCallIdFormatter.Format(callFailedTypedEvent.GlobalCallId));
                    break;
                case EventType.CallHeldEvent:
                    CallHeldEvent callHeldTypedEvent = (CallHeldEvent)input;
                    builder.AppendFormat("Cause:[{0}] CallID:[{1}]\r\n",
                        callHeldTypedEvent.EventCause, callHeldTypedEvent.CallID.ID);
                    builder.AppendFormat("\tGlobalCallID            - {0}\r\n", GlobalCallIdFormatter.Format(callHeldTypedEvent.GlobalCallId));
                    builder.AppendFormat("\tOtherDevice             - {0}\r\n", DeviceFormatter.Deserialize(callHeldTypedEvent.OtherDevice));
                    builder.AppendFormat("\tThirdDevice             - {0}\r\n", DeviceFormatter.Deserialize(callHeldTypedEvent.ThirdDevice));
                    break;
                case EventType.CallOriginatedEvent:
                    CallOriginatedEvent callOriginatedTypedEvent = (CallOriginatedEvent)input;
                    // Originated and queued events print only the cause on the header line; no
                    // CallID is read for them.
                    builder.AppendFormat(" EventCause:[{0}]\r\n",
                        callOriginatedTypedEvent.EventCause);
                    builder.AppendFormat("\tGlobalCallID            - {0}\r\n", GlobalCallIdFormatter.Format(callOriginatedTypedEvent.GlobalCallId));
                    builder.AppendFormat("\tOtherDevice             - {0}\r\n", DeviceFormatter.Deserialize(callOriginatedTypedEvent.OtherDevice));
                    builder.AppendFormat("\tThirdDevice             - {0}\r\n", DeviceFormatter.Deserialize(callOriginatedTypedEvent.ThirdDevice));
                    break;
                case EventType.CallQueuedEvent:
                    CallQueuedEvent callQueuedTypedEvent = (CallQueuedEvent)input;
                    builder.AppendFormat(" EventCause:[{0}]\r\n",
                        callQueuedTypedEvent.EventCause);
                    builder.AppendFormat("\tGlobalCallID            - {0}\r\n", GlobalCallIdFormatter.Format(callQueuedTypedEvent.GlobalCallId));
                    break;
                // A retrieved call is the fullest call record: connected device, agent group,
                // global ID, then the other and third devices.
                case EventType.CallRetrievedEvent:
                    CallRetrievedEvent callRetrievedTypedEvent = (CallRetrievedEvent)input;
                    builder.AppendFormat("Cause:[{0}] CallID:[{1}]\r\n",
                        callRetrievedTypedEvent.EventCause, callRetrievedTypedEvent.CallID.ID);
                    builder.AppendFormat("\tConnectedDevice         - {0}\r\n", DeviceFormatter.Deserialize(callRetrievedTypedEvent.ConnectedDevice));
                    builder.AppendFormat("\tAcdAgentGroup           - {0}\r\n", DeviceFormatter.Deserialize(callRetrievedTypedEvent.AcdAgentGroup));
                    builder.AppendFormat("\tGlobalCallID            - {0}\r\n", GlobalCallIdFormatter.Format(callRetrievedTypedEvent.GlobalCallId));
                    builder.AppendFormat("\tOtherDevice             - {0}\r\n", DeviceFormatter.Deserialize(callRetrievedTypedEvent.OtherDevice));
                    builder.AppendFormat("\tThirdDevice             - {0}\r\n", DeviceFormatter.Deserialize(callRetrievedTypedEvent.ThirdDevice));
                    break;
                // A transferred call reports the work-timer flag next to the cause.
                case EventType.CallTransferredEvent:
                    CallTransferredEvent callTransferredTypedEvent = (CallTransferredEvent)input;
                    builder.AppendFormat("Cause:[{0}] CallID:[{1}] WorkTimer:[{2}]\r\n",
                        callTransferredTypedEvent.EventCause, callTransferredTypedEvent.CallID.ID, callTransferredTypedEvent.IsWorkTimerActive);
                    builder.AppendFormat("\tGlobalCallID            - {0}\r\n", GlobalCallIdFormatter.Format(callTransferredTypedEvent.GlobalCallId));
                    break;
                // A conferenced call shows the party device type and member count on the header
                // line, then the conferencing device.
                case EventType.CallConferencedEvent:
                    CallConferencedEvent callConferencedTypedEvent = (CallConferencedEvent)input;
                    builder.AppendFormat(" EventCause:[{0}] PartyDeviceType:[{1}] PartyMemberCount:[{2}]\r\n",
                        callConferencedTypedEvent.EventCause, callConferencedTypedEvent.PartyDeviceType, callConferencedTypedEvent.PartyMemberCount);
                    builder.AppendFormat("\tConferencing Device     - {0}\r\n", DeviceFormatter.Deserialize(callConferencedTypedEvent.ConferencingDevice));
                    builder.AppendFormat("\tGlobalCallID            - {0}\r\n", GlobalCallIdFormatter.Format(callConferencedTypedEvent.GlobalCallId));
                    break;
                case EventType.CallConferenceMemberEvent:
                    CallConferenceMemberEvent callConferenceMemberTypedEvent = (CallConferenceMemberEvent)input;
                    // Conference member events close the header line with a bare line break, so
                    // the member details start on a tab-indented line.
                    builder.AppendFormat("\r\n");
                    builder.AppendFormat("\tDevice                  - {0}\r\n", GetConferenceMemberDescription(callConferenceMemberTypedEvent.ConferenceMemberInfo));
                    break;
                case EventType.ConferenceFeatureEvent:
                    ConferenceFeatureEvent callConferenceFeatureTypedEvent = (ConferenceFeatureEvent)input;
                    builder.AppendFormat(" EventCause:[{0}]",
                        callConferenceFeatureTypedEvent.EventCause);
                    break;
                case EventType.ConferenceHeldEvent:
                    ConferenceHeldEvent callConferenceHeldTypedEvent = (ConferenceHeldEvent)input;
                    // Conference held, extension in use, remote party update and routing device
                    // events use the same pattern: a bare line break, then only the global ID.
                    builder.AppendFormat("\r\n");
                    builder.AppendFormat("\tGlobalCallID            - {0}\r\n", GlobalCallIdFormatter.Format(callConferenceHeldTypedEvent.GlobalCallId));
                    break;
                // A dropped-device event shows the work-timer flag, the dropped device, the global
                // ID, and the other and third devices.
                case EventType.DeviceDroppedEvent:
                    DeviceDroppedEvent callDeviceDroppedTypedEvent = (DeviceDroppedEvent)input;
                    builder.AppendFormat(" EventCause:[{0}] IsWorktimerActive:[{1}]\r\n",
                        callDeviceDroppedTypedEvent.EventCause, callDeviceDroppedTypedEvent.IsWorkTimerActive);
                    builder.AppendFormat("\tDropped Device          - {0}\r\n", DeviceFormatter.Deserialize(callDeviceDroppedTypedEvent.DroppedDevice));
                    builder.AppendFormat("\tGlobalCallID            - {0}\r\n", GlobalCallIdFormatter.Format(callDeviceDroppedTypedEvent.GlobalCallId));
                    builder.AppendFormat("\tOtherDevice             - {0}\r\n", DeviceFormatter.Deserialize(callDeviceDroppedTypedEvent.OtherDevice));
                    builder.AppendFormat("\tThirdDevice             - {0}\r\n", DeviceFormatter.Deserialize(callDeviceDroppedTypedEvent.ThirdDevice));
                    break;
                case EventType.ExtensionInUseEvent:
                    ExtensionInUseEvent callExtensionInUseTypedEvent = (ExtensionInUseEvent)input;
                    builder.AppendFormat("\r\n");
                    builder.AppendFormat("\tGlobalCallID            - {0}\r\n", GlobalCallIdFormatter.Format(callExtensionInUseTypedEvent.GlobalCallId));
                    break;
                case EventType.InServiceEvent:
                    InServiceEvent callInServiceTypedEvent = (InServiceEvent)input;
                    builder.AppendFormat(" EventCause:[{0}]",
                        callInServiceTypedEvent.EventCause);
                    break;
                case EventType.OutOfServiceEvent:
                    OutOfServiceEvent callOutOfServiceTypedEvent = (OutOfServiceEvent)input;
                    builder.AppendFormat(" EventCause:[{0}]",
                        callOutOfServiceTypedEvent.EventCause);
                    break;
                case EventType.RemotePartyUpdateEvent:
                    RemotePartyUpdateEvent callRemotePartyUpdateTypedEvent = (RemotePartyUpdateEvent)input;
                    builder.AppendFormat("\r\n");
                    builder.AppendFormat("\tGlobalCallID            - {0}\r\n", GlobalCallIdFormatter.Format(callRemotePartyUpdateTypedEvent.GlobalCallId));
                    break;
                case EventType.RoutingDeviceEvent:
                    RoutingDeviceEvent callRoutingDeviceTypedEvent = (RoutingDeviceEvent)input;
                    builder.AppendFormat("\r\n");
                    builder.AppendFormat("\tGlobalCallID            - {0}\r\n", GlobalCallIdFormatter.Format(callRoutingDeviceTypedEvent.GlobalCallId));
                    break;
                case EventType.WorkTimerExpiredEvent:
                    WorkTimerExpiredEvent callWorkTimerExpiredTypedEvent = (WorkTimerExpiredEvent)input;
                    builder.AppendFormat(" EventCause:[{0}]",
                        callWorkTimerExpiredTypedEvent.EventCause);
                    break;
                // A monitor-set event adds nothing after State.
                case EventType.MonitorSetEvent:
                    MonitorSetEvent callMonitorSetTypedEvent = (MonitorSetEvent)input;
                    break;
                case EventType.ResilientDeviceEvent:
                    ResilientDeviceEvent callResilientDeviceTypedEvent = (ResilientDeviceEvent)input;
                    builder.AppendFormat(" EventCause:[{0}]",
                        callResilientDeviceTypedEvent.EventCause);
                    break;
                case EventType.CallAnswered:
                    // Group call events read Cause, not EventCause, and pair the calling device
                    // with the group member that handled the call.
                    GroupCallAnsweredEvent galEvt = (GroupCallAnsweredEvent)input;
                    builder.AppendFormat(" EventCause:[{0}]\r\n", galEvt.Cause);
                    builder.AppendFormat("\tCallingDevice                 - {0}\r\n", DeviceFormatter.Deserialize(galEvt.CallingDevice));
                    builder.AppendFormat("\tGroupMemberDevice             - {0}\r\n", DeviceFormatter.Deserialize(galEvt.GroupMemberDevice));
                    builder.AppendFormat("\tGlobalCallID                  - {0}\r\n", GlobalCallIdFormatter.Format(galEvt.GlobalCallId));
                    break;
                case EventType.CallDisconnected:
                    GroupCallDisconnectedEvent gdcEvt = (GroupCallDisconnectedEvent)input;
                    builder.AppendFormat(" EventCause:[{0}]\r\n", gdcEvt.Cause);
                    builder.AppendFormat("\tCallingDevice                 - {0}\r\n", DeviceFormatter.Deserialize(gdcEvt.CallingDevice));
                    builder.AppendFormat("\tGroupMemberDevice             - {0}\r\n", DeviceFormatter.Deserialize(gdcEvt.GroupMemberDevice));
                    builder.AppendFormat("\tGlobalCallID                  - {0}\r\n", GlobalCallIdFormatter.Format(gdcEvt.GlobalCallId));
                    break;
                case EventType.CallDistributed:
                    GroupCallDistributedEvent gdEvt = (GroupCallDistributedEvent)input;
                    builder.AppendFormat(" EventCause:[{0}]\r\n", gdEvt.Cause);
                    builder.AppendFormat("\tCallingDevice                 - {0}\r\n", DeviceFormatter.Deserialize(gdEvt.CallingDevice));
                    builder.AppendFormat("\tGroupMemberDevice             - {0}\r\n", DeviceFormatter.Deserialize(gdEvt.GroupMemberDevice));
                    builder.AppendFormat("\tGlobalCallID                  - {0}\r\n", GlobalCallIdFormatter.Format(gdEvt.GlobalCallId));
                    break;
                // The waiting and waiting-party-disconnected variants show the group waiting
                // device in place of the calling and member devices.
                case EventType.CallIsWaiting:
                    GroupCallIsWaitingEvent giwEvt = (GroupCallIsWaitingEvent)input;
                    builder.AppendFormat(" EventCause:[{0}]\r\n", giwEvt.Cause);
                    builder.AppendFormat("\tGroupWaitingDevice            - {0}\r\n", DeviceFormatter.Deserialize(giwEvt.GroupWaitingDevice));
                    builder.AppendFormat("\tGlobalCallID                  - {0}\r\n", GlobalCallIdFormatter.Format(giwEvt.GlobalCallId));
                    break;
                // An overflowed call shows the group overflow device in place of a group member.
                case EventType.CallOverflowed:
                    GroupCallOverflowedEvent gcoEvt = (GroupCallOverflowedEvent)input;
                    builder.AppendFormat(" EventCause:[{0}]\r\n", gcoEvt.Cause);
                    builder.AppendFormat("\tCallingDevice                 - {0}\r\n", DeviceFormatter.Deserialize(gcoEvt.CallingDevice));
                    builder.AppendFormat("\tGroupOverflowDevice           - {0}\r\n", DeviceFormatter.Deserialize(gcoEvt.GroupOverflowDevice));
                    builder.AppendFormat("\tGlobalCallID                  - {0}\r\n", GlobalCallIdFormatter.Format(gcoEvt.GlobalCallId));
                    break;
                case EventType.CallWaitingPartyDisconnected:
                    GroupCallWaitingPartyDisconnectedEvent gcwpdEvt = (GroupCallWaitingPartyDisconnectedEvent)input;
                    builder.AppendFormat(" EventCause:[{0}]\r\n", gcwpdEvt.Cause);
                    builder.AppendFormat("\tGroupWaitingDevice            - {0}\r\n", DeviceFormatter.Deserialize(gcwpdEvt.GroupWaitingDevice));
                    builder.AppendFormat("\tGlobalCallID                  - {0}\r\n", GlobalCallIdFormatter.Format(gcwpdEvt.GlobalCallId));
                    break;
                // An unhandled type is still recorded with its raw data, on the header line and
                // without a closing line break.
                default:
                    builder.AppendFormat("Ignoring CallEvent - {0} Raw:[{1}]",
                        input.EventType,
                        input.RawData);
                    break;
            }

        }

        /// <summary>
        /// Returns "(null)" for a missing member. Otherwise it returns one line of device type,
        /// call reference, DN and name, without the Domain and Dialed fields that DeviceFormatter
        /// writes.
        /// </summary>
        static string GetConferenceMemberDescription(ConferenceMember device)
        {
            if (device == null)
            {
                return "(null)";
            }
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("DeviceType:[{0}] RefID:[{1}] DN:[{2}] Name:[{3}]",
                device.DeviceType, device.CallReferenceID, device.DN, device.DeviceName);

            return builder.ToString();
        }
    }

    /// <summary>
    /// Renders a three-part global call ID as "global / primary / secondary".
    /// </summary>
    static class GlobalCallIdFormatter
    {
        /// <summary>
        /// A shared placeholder built from three nulls. Format uses it when no ID object is given,
        /// so it never dereferences null.
        /// </summary>
        static readonly MiTAIGlobalCallId emptyCallId = new MiTAIGlobalCallId(null, null, null);

        /// <summary>
        /// Example: parts "G1", null and "" give "G1 / none / none". A null callId is replaced by
        /// the placeholder before any property is read.
        /// </summary>
        public static string Format(MiTAIGlobalCallId callId)
        {
            MiTAIGlobalCallId effectiveCallId = callId ?? emptyCallId;

            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("{0} / {1} / {2}",
                GetCallIdString(effectiveCallId.GlobalCallId),
                GetCallIdString(effectiveCallId.PrimaryGlobalCallId),
                GetCallIdString(effectiveCallId.SecondaryGlobalCallId));
            return builder.ToString();
        }

        /// <summary>
        /// Null and empty strings both map to "none", so an empty part cannot be told apart from a
        /// missing one.
        /// </summary>
        public static string GetCallIdString(string globalCallId)
        {
            if (!String.IsNullOrEmpty(globalCallId))
                return globalCallId;

            return "none";
        }
    }

    /// <summary>
    /// Appends the body for feature events. Unlike the other helpers it writes no cause or call ID,
    /// and an unlisted type appends nothing, leaving only the header.
    /// </summary>
    static class FeatureEventFormatter
    {
        public static void Deserialize(BaseCallControlEvent input, StringBuilder builder)
        {
            switch (input.EventType)
            {
                case EventType.ACDAgentFeatureEvent:
                    ACDAgentFeatureEvent agentEvt = (ACDAgentFeatureEvent)input;

                    // Only this agent feature case ends with a line break; the other cases leave
                    // the record ending mid-line.
                    builder.AppendFormat("FeatureType:[{0}] State:[{1}] AgentID:[{2}]\r\n",
                        agentEvt.FeatureType, agentEvt.State, agentEvt.AgentID);
                    break;
                case EventType.ActivateFeatureEvent:
                    ActivateFeatureEvent actEvt = (ActivateFeatureEvent)input;

                    // Activate and forward feature lines separate their fields with a comma,
                    // unlike the other cases.
                    builder.AppendFormat("FeatureType:[{0}], State:[{1}]",
                        actEvt.FeatureType, actEvt.State);
                    break;
                case EventType.ForwardFeatureEvent:
                    ForwardFeatureEvent fwdEvt = (ForwardFeatureEvent)input;

                    builder.AppendFormat("FeatureType:[{0}], ForwardDestination:[{1}]",
                        fwdEvt.FeatureType, fwdEvt.ForwardDestination);
                    break;
                case EventType.GroupPresenceFeatureEvent:
                    GroupPresenceFeatureEvent gpfEvt = (GroupPresenceFeatureEvent)input;

                    // Argument {1} is written first, so the label comes before the feature type.
                    // An empty InvokerDN marks a query result, anything else an action. Example:
                    // FeatureType T with groups g1 and g2 gives "Query Result: [T g1, g2]"; with
                    // InvokerDN 1234 it gives "Action: [T g1, g2] Invoker: [1234]".
                    builder.AppendFormat("{1}: [{0}",
                        gpfEvt.FeatureType, string.IsNullOrEmpty(gpfEvt.InvokerDN) ?
                                                                    "Query Result" :
                                                                    "Action");

                    // The first group is written without a comma and each later one with a leading
                    // comma, so no separator trails. Groups must be non-null; an empty array
                    // leaves only the feature type inside the brackets.
                    if (gpfEvt.Groups.Length > 0)
                    {
                        builder.AppendFormat(" {0}", gpfEvt.Groups[0]);
                        for (int i = 1; i < gpfEvt.Groups.Length; i++)
                            builder.AppendFormat(", {0}", gpfEvt.Groups[i]);
                    }

                    builder.AppendFormat("]");

                    // The invoker is shown only in the action form, matching the label chosen
                    // above.
                    if (!String.IsNullOrEmpty(gpfEvt.InvokerDN))
                        builder.AppendFormat(" Invoker: [{0}]", gpfEvt.InvokerDN);

                    break;
                case EventType.UserIDFeatureEvent:
                    UserIDFeatureEvent uidEvt = (UserIDFeatureEvent)input;

                    builder.AppendFormat("FeatureType: [{0}] State: [{1}]",
                        uidEvt.FeatureType, uidEvt.State);

                    // NillType stands for no user type, so the UserType field is omitted in that
                    // case.
                    if (uidEvt.UserType != HotDeskUserType.NillType)
                        builder.AppendFormat(" UserType: [{0}]",
                            uidEvt.UserType);

                    // The hot-desking user and registration DN each go on their own tab-indented
                    // line; the last one has no closing line break.
                    builder.AppendFormat("\r\n\tHotDeskingUser: [{0}]\r\n\tRegistrationDN: [{1}]",
                        uidEvt.HotDeskingUser, uidEvt.RegistrationDN);
                    break;
                case EventType.BridgeFeatureEvent:
                    // Bridge events spread their data over three lines: state, then bridge status,
                    // then the actionee and bridged party.
                    BridgeFeatureEvent bridgeFeatureEvt = (BridgeFeatureEvent)input;

                    builder.AppendFormat("FeatureType: [{0}] State: [{1}]",
                        bridgeFeatureEvt.EventType, bridgeFeatureEvt.State);

                    builder.AppendFormat("\r\n\tBridgeStatus: [{0}]",
                        bridgeFeatureEvt.BridgeStatus);

                    builder.AppendFormat("\r\n\tActionee: [{0}] BridgedParty: [{1}]",
                        bridgeFeatureEvt.Actionee, bridgeFeatureEvt.BridgedParty);
                    break;
                default:
                    break;

            }
        }
    }

    /// <summary>
    /// Renders one device as a single line of bracketed fields, with extra fields chosen by
    /// DeviceDomain.
    /// </summary>
    static class DeviceFormatter
    {
        public static string Deserialize(BaseDevice device)
        {
            StringBuilder builder = new StringBuilder();

            // Null becomes the text DEVICE IS NULL, which is why callers pass device properties
            // without checking them first.
            if (device != null)
            {
                // The common fields end with a space so that the domain-specific fields follow on
                // the same line.
                builder.AppendFormat("Domain:[{0}] RefID:[{1}] DN:[{2}] Name:[{3}] Dialed:[{4}] ",
                    device.DeviceDomain, device.CallReferenceID, device.Dn, device.Name, device.DialedDigits);
                // Each domain case casts to the matching subclass, so DeviceDomain must agree with
                // the runtime type or the cast throws.
                switch (device.DeviceDomain)
                {
                    // Internal devices add nothing beyond the common fields.
                    case DeviceDomain.Internal:
                        {
                            InternalDevice internalDevice = (InternalDevice)device;
                            break;
                        }
                    case DeviceDomain.External:
                        {
                            ExternalDevice externalDevice = (ExternalDevice)device;
                            // The trunk number and trunk name are joined by a hyphen, so trunk 5
                            // named T prints as Trunk:[5-T], followed by the calling line
                            // category.
                            builder.AppendFormat("Trunk:[{0}-{1}] CLC:[{2}]",
                                externalDevice.TrunkNumber, externalDevice.TrunkName, externalDevice.CallingLineCategory);
                            break;
                        }
                    case DeviceDomain.ANI:
                        {
                            ANIDevice aniDevice = (ANIDevice)device;
                            // ANI devices show the same trunk pair and whether the DN is complete.
                            builder.AppendFormat("Trunk:[{0}-{1}] DNComplete:[{2}]",
                                    aniDevice.TrunkNumber, aniDevice.TrunkName, aniDevice.IsDNComplete);
                            break;
                        }
                    // Other and third devices repeat Dn and Name under the labels Device and Name.
                    case DeviceDomain.OtherDevice:
                    case DeviceDomain.ThirdDevice:
                        {
                            builder.AppendFormat("Device:[{0}] Name:[{1}]",
                                device.Dn, device.Name);
                            break;
                        }
                    // An unlisted domain keeps the common fields and names the domain value.
                    default:
                        builder.AppendFormat("Unknown Device - {0}", device.DeviceDomain);
                        break;
                }
            }
            else
                builder.Append("DEVICE IS NULL");

            return builder.ToString();
        }
    }


}
