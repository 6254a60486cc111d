/*
 * Turns one call-control event into a flat reporting event record. The public entry point first
 * copies the fields every event shares. It then hands the same output object to one of three
 * fillers, chosen by event class (call, feature or ACD path). Each filler casts to the concrete
 * type named by EventType and copies that type's cause, device numbers and names. Afterwards the
 * raw payload is attached, and a privacy pass puts a placeholder in any name/number pair where
 * only one half is known, writing one summary line to the info log. Every stage catches and logs
 * its own exceptions, so a caller always gets an object back, possibly only partly filled.
 */
using jaltaRen.Framework.Common.Logging;
using Elderix.DraleLio.Reporting;
using System;
using System.Text;
using CC = jaltaRen.CallControl.Events;

namespace jaltaRen.Framework.ContactCenterManagement.Interfaces.CallControl.CallControlEvents.Formatters
{
    /// <summary>
    /// Holds no per-call state: every member is static, and the only static field is the logging
    /// token, which is never reassigned here.
    /// </summary>
    public static class MiTaiToDralelioReportingEventTranslator
    {
        #region Private Members

        /// <summary>
        /// Tag attached to the info lines written by ProcessPrivateDetails; nothing else in this
        /// class uses it.
        /// </summary>
        private static Token loggingToken = new Token("ConsolidatedReporting");

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the output in a fixed order: shared header fields, then the class-specific
        /// filler, then RawEvent, then the privacy pass. The privacy pass reads fields the filler
        /// set, so it must stay last. A null input fails on the first property read, is logged, and
        /// the fresh empty object is returned. An unknown event class also lands in the catch, so
        /// RawEvent and the privacy pass are skipped for it. A failure inside a filler is swallowed
        /// there, and the remaining steps still run.
        /// </summary>
        public static IDralelioRawReportingEvent ToDralelioRawReportingEvent(CC.BaseEvent inputEvent)
        {
            // Created outside the try so that it exists to be returned even when the first header
            // read throws.
            IDralelioRawReportingEvent outputEvent = new DralelioRawReportingEvent();

            try
            {
                // Rounded to the nearest whole second by EventTimeRounding. The other time fields
                // set later from EventTime (CodeSetTime, AnsweredTime, QueuedAtTime) take the
                // unrounded value, so they can differ from this one by up to half a second.
                outputEvent.EventTime = EventTimeRounding(inputEvent.EventTime);
                outputEvent.EventTimeHourUtcOffSet = inputEvent.HourUtcOffSet;
                outputEvent.EventTimeMinuteUtcOffSet = inputEvent.MinuteUtcOffSet;
                // ServerTime is copied as given, with no rounding.
                outputEvent.ServerTime = inputEvent.ServerTime;
                outputEvent.MonitoredDN = inputEvent.DN;
                // Only objects deriving from BaseCallControlEvent carry LineDN; any other event
                // gets an empty string here rather than keeping the object's initial value.
                outputEvent.Line = inputEvent is CC.BaseCallControlEvent ? ((CC.BaseCallControlEvent)inputEvent).LineDN : string.Empty;
                outputEvent.SequenceNumber = inputEvent.SequenceNumber;
                outputEvent.NodeID = inputEvent.NodeID;
                // Class and Type drive later decisions: Class picks the filler below, and Type
                // picks the skip list in ProcessPrivateDetails.
                outputEvent.Class = inputEvent.EventClass;
                outputEvent.Type = inputEvent.EventType;

                // Exactly one filler runs per event. Each receives the same instance and only sets
                // its properties, so the caller sees their changes without any value being handed
                // back.
                if (inputEvent.EventClass == CC.EventClass.CallEvent)
                {
                    MiTaiToDralelioReportingEventTranslator.ProcessCallEvent(inputEvent, ref outputEvent);
                }
                else if (inputEvent.EventClass == CC.EventClass.FeatureEvent)
                {
                    MiTaiToDralelioReportingEventTranslator.ProcessFeatureEvent(inputEvent, ref outputEvent);
                }
                else if (inputEvent.EventClass == CC.EventClass.ACDPathEvent)
                {
                    MiTaiToDralelioReportingEventTranslator.ProcessACDPathEvent(inputEvent, ref outputEvent);
                }
                else
                {
                    // Caught by the handler below, so an event of unknown class comes back with
                    // header fields only: no RawEvent and no privacy handling.
                    throw new ApplicationException("Unknown event class !");
                }

                // Placed after the filler, which swallows its own failures, so the raw payload is
                // attached even when type-specific mapping stopped part way.
                outputEvent.RawEvent = inputEvent.RawData;

                // Must follow the filler: it inspects Type, Cause and the name/number fields the
                // filler wrote, and may overwrite blank halves with placeholders.
                MiTaiToDralelioReportingEventTranslator
                   .ProcessPrivateDetails(ref outputEvent);
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown; the return value alone does not tell a
                // partly built record from a complete one.
                Logger.Log(ex);
            }
            return outputEvent;

        }

        #endregion
        #region Private Methods
        /// <summary>
        /// Fills call-event fields in two stages. First come the state and call identifiers common
        /// to every CallEvent, then a switch on EventType that casts to the matching concrete
        /// class. The cast trusts EventType, so an object whose runtime class does not match throws
        /// InvalidCastException, which is logged here; anything set before the failing line stays
        /// on the output. Most cases copy a device's Dn and Name only when the device is non-null,
        /// otherwise leaving the output property as it was. The privacy pass later tests those
        /// pairs with IsNullOrEmpty.
        /// </summary>
        private static void ProcessCallEvent(CC.BaseEvent inputEvent, ref IDralelioRawReportingEvent outputEvent)
        {
            try
            {
                // Any event classed as a call event must be a CallEvent instance; otherwise the
                // cast throws and nothing below runs.
                CC.CallEvent callEvent = (CC.CallEvent)inputEvent;
                outputEvent.State = callEvent.EventState;
                // A missing CallID becomes an empty string rather than null.
                outputEvent.CallID = callEvent.CallID == null ? "" : callEvent.CallID.ID;

                // Without a global call id the three id fields keep their initial values. The
                // privacy pass still puts GlobalCallID into its log text, so those lines then show
                // that initial value.
                if (callEvent.GlobalCallId != null)
                {
                    outputEvent.GlobalCallID = callEvent.GlobalCallId.GlobalCallId;
                    outputEvent.PrimaryCallID = callEvent.GlobalCallId.PrimaryGlobalCallId;
                    outputEvent.SecondaryCallID = callEvent.GlobalCallId.SecondaryGlobalCallId;
                }

                // Event types with no case here reach the default branch and are reported as
                // unknown.
                switch (callEvent.EventType)
                {
                    case CC.EventType.AccountCodeSetEvent:
                        CC.AccountCodeSetEvent accountCodeSetEvent = (CC.AccountCodeSetEvent)inputEvent;
                        // The cause is converted with an explicit cast, not a lookup, so the
                        // reporting cause carries the same underlying value as the source cause.
                        // The same pattern repeats in every case below.
                        outputEvent.Cause = (EventCause)accountCodeSetEvent.EventCause;
                        outputEvent.Code = accountCodeSetEvent.AccountCode;
                        outputEvent.IsCodeVerified = accountCodeSetEvent.AccountCodeVerified;
                        // Unrounded event time, unlike the header EventTime.
                        outputEvent.CodeSetTime = inputEvent.EventTime;
                        break;
                    case CC.EventType.CallClearedEvent:
                        CC.CallClearedEvent callClearedEvent = (CC.CallClearedEvent)inputEvent;
                        outputEvent.Cause = (EventCause)callClearedEvent.EventCause;
                        // Cleared events also copy the work-timer flag; the transferred and
                        // dropped cases below do the same.
                        outputEvent.IsWorktimerActive = callClearedEvent.IsWorkTimerActive;

                        // A missing other device leaves OtherPartyDN and OtherPartyName as they
                        // were. The same guard appears in the conferenced, delivered, held,
                        // originated, received and retrieved cases.
                        if (callClearedEvent.OtherDevice != null)
                        {
                            outputEvent.OtherPartyDN = callClearedEvent.OtherDevice.Dn;
                            outputEvent.OtherPartyName = callClearedEvent.OtherDevice.Name;
                        }
                        break;
                    case CC.EventType.CallConferencedEvent:
                        CC.CallConferencedEvent callConferencedEvent = (CC.CallConferencedEvent)inputEvent;
                        outputEvent.Cause = (EventCause)callConferencedEvent.EventCause;

                        if (callConferencedEvent.ConferencingDevice != null)
                        {
                            outputEvent.ConferencingNumber = callConferencedEvent.ConferencingDevice.Dn;
                            outputEvent.ConferencingName = callConferencedEvent.ConferencingDevice.Name;
                        }

                        // Copied whether or not a conferencing device was present.
                        outputEvent.ConferencePartyCount = callConferencedEvent.PartyMemberCount;

                        if (callConferencedEvent.OtherDevice != null)
                        {
                            outputEvent.OtherPartyDN = callConferencedEvent.OtherDevice.Dn;
                            outputEvent.OtherPartyName = callConferencedEvent.OtherDevice.Name;
                        }
                        break;
                    case CC.EventType.CallConferenceMemberEvent:
                        CC.CallConferenceMemberEvent callConferenceMemberEvent = (CC.CallConferenceMemberEvent)inputEvent;
                        // This case sets no Cause. A missing member-info object yields empty
                        // strings for both fields rather than leaving them unchanged.
                        outputEvent.ConferencedPartyNumber = (callConferenceMemberEvent.ConferenceMemberInfo != null) ?
                            callConferenceMemberEvent.ConferenceMemberInfo.RemoteDeviceExtension : string.Empty;
                        outputEvent.ConferencedPartyName = (callConferenceMemberEvent.ConferenceMemberInfo != null) ?
                            callConferenceMemberEvent.ConferenceMemberInfo.RemoteDeviceName : string.Empty;
                        break;
                    case CC.EventType.CallDeliveredEvent:
                        CC.CallDeliveredEvent callDeliveredEvent = (CC.CallDeliveredEvent)inputEvent;
                        outputEvent.Cause = (EventCause)callDeliveredEvent.EventCause;

                        if (callDeliveredEvent.CalledDevice != null)
                        {
                            outputEvent.CalledNumber = callDeliveredEvent.CalledDevice.Dn;
                            outputEvent.CalledName = callDeliveredEvent.CalledDevice.Name;
                            // DigitsDialed and Domain come from whichever device a case treats as
                            // primary: called, destination, connected, calling, interflow and so
                            // on. Only one case runs per event, so these writes never compete.
                            outputEvent.DigitsDialed = callDeliveredEvent.CalledDevice.DialedDigits;
                            outputEvent.Domain = callDeliveredEvent.CalledDevice.DeviceDomain;
                        }

                        if (callDeliveredEvent.OtherDevice != null)
                        {
                            outputEvent.OtherPartyDN = callDeliveredEvent.OtherDevice.Dn;
                            outputEvent.OtherPartyName = callDeliveredEvent.OtherDevice.Name;
                        }
                        break;
                    case CC.EventType.CallDivertedEvent:
                        CC.CallDivertedEvent callDivertedEvent = (CC.CallDivertedEvent)inputEvent;
                        outputEvent.Cause = (EventCause)callDivertedEvent.EventCause;

                        if (callDivertedEvent.DestinationDevice != null)
                        {
                            outputEvent.DestinationDeviceNumber = callDivertedEvent.DestinationDevice.Dn;
                            outputEvent.DigitsDialed = callDivertedEvent.DestinationDevice.DialedDigits;
                            outputEvent.Domain = callDivertedEvent.DestinationDevice.DeviceDomain;
                        }
                        break;
                    case CC.EventType.CallEstablishedEvent:
                        CC.CallEstablishedEvent callEstablishedEvent = (CC.CallEstablishedEvent)inputEvent;
                        outputEvent.Cause = (EventCause)callEstablishedEvent.EventCause;
                        // AnsweredTime keeps the unrounded event time.
                        outputEvent.AnsweredTime = inputEvent.EventTime;

                        if (callEstablishedEvent.ConnectedDevice != null)
                        {
                            outputEvent.ConnectedNumber = callEstablishedEvent.ConnectedDevice.Dn;
                            outputEvent.ConnectedName = callEstablishedEvent.ConnectedDevice.Name;
                            outputEvent.DigitsDialed = callEstablishedEvent.ConnectedDevice.DialedDigits;
                            outputEvent.Domain = callEstablishedEvent.ConnectedDevice.DeviceDomain;
                        }
                        // Controller details are guarded separately from the connected device, so
                        // either, both or neither may be filled.
                        if (callEstablishedEvent.ControllerDevice != null)
                        {
                            outputEvent.ControllerNumber = callEstablishedEvent.ControllerDevice.Dn;
                            outputEvent.ControllerName = callEstablishedEvent.ControllerDevice.Name;
                        }
                        break;
                    case CC.EventType.CallFailedEvent:
                        CC.CallFailedEvent callFailedEvent = (CC.CallFailedEvent)inputEvent;
                        outputEvent.Cause = (EventCause)callFailedEvent.EventCause;

                        if (callFailedEvent.CalledDevice != null)
                        {
                            outputEvent.CalledNumber = callFailedEvent.CalledDevice.Dn;
                            outputEvent.CalledName = callFailedEvent.CalledDevice.Name;
                        }
                        break;
                    case CC.EventType.CallHeldEvent:
                        CC.CallHeldEvent callHeldEvent = (CC.CallHeldEvent)inputEvent;
                        outputEvent.Cause = (EventCause)callHeldEvent.EventCause;
                        // These two values are copied straight from the event, with no null check
                        // and no Dn lookup, unlike the device objects in other cases.
                        outputEvent.WaitingDevice = callHeldEvent.HeldDevice;
                        outputEvent.HoldingDevice = callHeldEvent.HoldingDevice;

                        if (callHeldEvent.OtherDevice != null)
                        {
                            outputEvent.OtherPartyDN = callHeldEvent.OtherDevice.Dn;
                            outputEvent.OtherPartyName = callHeldEvent.OtherDevice.Name;
                        }
                        break;
                    case CC.EventType.CallOriginatedEvent:
                        CC.CallOriginatedEvent callOriginatedEvent = (CC.CallOriginatedEvent)inputEvent;
                        outputEvent.Cause = (EventCause)callOriginatedEvent.EventCause;
                        // WaitingDevice is copied directly here, whereas the CallQueuedEvent case
                        // reads WaitingDevice.Dn and only when that device exists.
                        outputEvent.WaitingDevice = callOriginatedEvent.WaitingDevice;

                        if (callOriginatedEvent.OtherDevice != null)
                        {
                            outputEvent.OtherPartyDN = callOriginatedEvent.OtherDevice.Dn;
                            outputEvent.OtherPartyName = callOriginatedEvent.OtherDevice.Name;
                        }
                        break;
                    case CC.EventType.MonitorSetEvent:
                        CC.MonitorSetEvent monitorSetEvent = (CC.MonitorSetEvent)inputEvent;
                        // MonitoredDN is written again from the cast event's DN, after the header
                        // already set it from the base event's DN.
                        outputEvent.MonitoredDN = monitorSetEvent.DN;
                        outputEvent.Cause = (EventCause)monitorSetEvent.EventCause;
                        break;
                    case CC.EventType.CallQueuedEvent:
                        CC.CallQueuedEvent callQueuedEvent = (CC.CallQueuedEvent)inputEvent;
                        outputEvent.Cause = (EventCause)callQueuedEvent.EventCause;
                        // WaitingDevice is left unchanged when the queued event names no waiting
                        // device.
                        if (callQueuedEvent.WaitingDevice != null)
                            outputEvent.WaitingDevice = callQueuedEvent.WaitingDevice.Dn;
                        break;
                    case CC.EventType.CallReceivedEvent:
                        CC.CallReceivedEvent callReceivedEvent = (CC.CallReceivedEvent)inputEvent;
                        outputEvent.Cause = (EventCause)callReceivedEvent.EventCause;

                        if (callReceivedEvent.CallingDevice != null)
                        {
                            outputEvent.CallerNumber = callReceivedEvent.CallingDevice.Dn;
                            outputEvent.CallerName = callReceivedEvent.CallingDevice.Name;
                            outputEvent.DigitsDialed = callReceivedEvent.CallingDevice.DialedDigits;
                            outputEvent.Domain = callReceivedEvent.CallingDevice.DeviceDomain;
                        }
                        if (callReceivedEvent.OtherDevice != null)
                        {
                            outputEvent.OtherPartyDN = callReceivedEvent.OtherDevice.Dn;
                            outputEvent.OtherPartyName = callReceivedEvent.OtherDevice.Name;
                        }

                        // Branches on the cause converted just above, so that assignment has to
                        // stay before this switch. Divert and ACD-received causes fill queue,
                        // agent-group and group number from whichever of those devices exist. New,
                        // recalled and transferred calls fill group number and member only when
                        // both the original destination and the group device exist. Any other
                        // cause adds nothing. Example: ACDCallReceived with
                        // OriginalDestinationDevice present and AcdAgentGroup null sets
                        // QueueNumber and QueueName and leaves the agent-group fields as they
                        // were.
                        switch (outputEvent.Cause)
                        {
                            case EventCause.DivertedAlwaysFrom:
                            case EventCause.DivertedNoAnswerFrom:
                            case EventCause.ACDCallReceived:
                                if (callReceivedEvent.OriginalDestinationDevice != null)
                                {
                                    outputEvent.QueueNumber = callReceivedEvent.OriginalDestinationDevice.Dn;
                                    outputEvent.QueueName = callReceivedEvent.OriginalDestinationDevice.Name;
                                }
                                if (callReceivedEvent.AcdAgentGroup != null)
                                {
                                    outputEvent.AcdAgentGroupNumber = callReceivedEvent.AcdAgentGroup.Dn;
                                    outputEvent.AcdAgentGroupName = callReceivedEvent.AcdAgentGroup.Name;
                                }
                                if (callReceivedEvent.GroupDevice != null)
                                {
                                    outputEvent.GroupNumber = callReceivedEvent.GroupDevice.Dn;
                                }
                                break;
                            case EventCause.NewCall:
                            case EventCause.TransferRecallNoAnswer:
                            case EventCause.TransferredCall:
                                // The original destination device is only tested, not read, so a
                                // group device alone does not fill these two fields.
                                if (callReceivedEvent.OriginalDestinationDevice != null && callReceivedEvent.GroupDevice != null)
                                {
                                    outputEvent.GroupNumber = callReceivedEvent.GroupDevice.Dn;
                                    // GroupMember takes the group device's Name here, whereas the
                                    // group-call cases below put a member device's Dn into the
                                    // same field.
                                    outputEvent.GroupMember = callReceivedEvent.GroupDevice.Name;
                                }
                                break;
                        }
                        break;
                    case CC.EventType.CallRetrievedEvent:
                        CC.CallRetrievedEvent callRetrievedEvent = (CC.CallRetrievedEvent)inputEvent;
                        outputEvent.Cause = (EventCause)callRetrievedEvent.EventCause;

                        if (callRetrievedEvent.ConnectedDevice != null)
                        {
                            outputEvent.ConnectedNumber = callRetrievedEvent.ConnectedDevice.Dn;
                            outputEvent.ConnectedName = callRetrievedEvent.ConnectedDevice.Name;
                            outputEvent.DigitsDialed = callRetrievedEvent.ConnectedDevice.DialedDigits;
                            outputEvent.Domain = callRetrievedEvent.ConnectedDevice.DeviceDomain;
                        }
                        // Retrieved events can fill connected, agent-group, other-party and
                        // third-party details. Each block is guarded separately, so any subset may
                        // be present.
                        if (callRetrievedEvent.AcdAgentGroup != null)
                        {
                            outputEvent.AcdAgentGroupNumber = callRetrievedEvent.AcdAgentGroup.Dn;
                            outputEvent.AcdAgentGroupName = callRetrievedEvent.AcdAgentGroup.Name;
                        }
                        if (callRetrievedEvent.OtherDevice != null)
                        {
                            outputEvent.OtherPartyDN = callRetrievedEvent.OtherDevice.Dn;
                            outputEvent.OtherPartyName = callRetrievedEvent.OtherDevice.Name;
                        }
                        if (callRetrievedEvent.ThirdDevice != null)
                        {
                            outputEvent.ThirdPartyDN = callRetrievedEvent.ThirdDevice.Dn;
                            outputEvent.ThirdPartyName = callRetrievedEvent.ThirdDevice.Name;
                        }
                        break;
                    case CC.EventType.CallTransferredEvent:
                        CC.CallTransferredEvent callTransferredEvent = (CC.CallTransferredEvent)inputEvent;
                        outputEvent.Cause = (EventCause)callTransferredEvent.EventCause;
                        // Transfers map only the cause and the work-timer flag; no device fields
                        // are copied.
                        outputEvent.IsWorktimerActive = callTransferredEvent.IsWorkTimerActive;
                        break;
                    case CC.EventType.ConferenceHeldEvent:
                        CC.ConferenceHeldEvent conferenceHeldEvent = (CC.ConferenceHeldEvent)inputEvent;
                        outputEvent.Cause = (EventCause)conferenceHeldEvent.EventCause;

                        if (conferenceHeldEvent.HoldingDevice != null)
                        {
                            // Unlike CallHeldEvent, the holding device here is an object and only
                            // its Dn is kept.
                            outputEvent.HoldingDevice = conferenceHeldEvent.HoldingDevice.Dn;
                        }
                        break;
                    case CC.EventType.DeviceDroppedEvent:
                        CC.DeviceDroppedEvent deviceDroppedEvent = (CC.DeviceDroppedEvent)inputEvent;
                        outputEvent.Cause = (EventCause)deviceDroppedEvent.EventCause;

                        if (deviceDroppedEvent.DroppedDevice != null)
                        {
                            outputEvent.DroppedDevice = deviceDroppedEvent.DroppedDevice.Dn;
                        }
                        // Copied whether or not a dropped device was present.
                        outputEvent.IsWorktimerActive = deviceDroppedEvent.IsWorkTimerActive;
                        break;
                    case CC.EventType.ExtensionInUseEvent:
                        CC.ExtensionInUseEvent extensionInUseEvent = (CC.ExtensionInUseEvent)inputEvent;
                        outputEvent.Cause = (EventCause)extensionInUseEvent.EventCause;

                        if (extensionInUseEvent.UsingDevice != null)
                        {
                            outputEvent.ExtensionInUseUsingDeviceNumber = extensionInUseEvent.UsingDevice.Dn;
                            outputEvent.ExtensionInUseUsingDeviceName = extensionInUseEvent.UsingDevice.Name;
                        }
                        break;
                    case CC.EventType.InServiceEvent:
                        // In-service, out-of-service, work-timer-expired and resilient-device
                        // events map only their cause.
                        CC.InServiceEvent inServiceEvent = (CC.InServiceEvent)inputEvent;
                        outputEvent.Cause = (EventCause)inServiceEvent.EventCause;
                        break;
                    case CC.EventType.OutOfServiceEvent:
                        CC.OutOfServiceEvent outOfServiceEvent = (CC.OutOfServiceEvent)inputEvent;
                        outputEvent.Cause = (EventCause)outOfServiceEvent.EventCause;
                        break;
                    case CC.EventType.RemotePartyUpdateEvent:
                        CC.RemotePartyUpdateEvent remotePartyUpdateEvent = (CC.RemotePartyUpdateEvent)inputEvent;
                        outputEvent.Cause = (EventCause)remotePartyUpdateEvent.EventCause;

                        if (remotePartyUpdateEvent.ConnectedDevice != null)
                        {
                            outputEvent.ConnectedNumber = remotePartyUpdateEvent.ConnectedDevice.Dn;
                            outputEvent.ConnectedName = remotePartyUpdateEvent.ConnectedDevice.Name;
                            outputEvent.DigitsDialed = remotePartyUpdateEvent.ConnectedDevice.DialedDigits;
                            outputEvent.Domain = remotePartyUpdateEvent.ConnectedDevice.DeviceDomain;
                        }
                        break;
                    // Routing events fill numbers only, never names. If CallerName and
                    // DestinationDeviceName are still null or empty when the privacy pass runs,
                    // they receive the Private Name placeholder.
                    case CC.EventType.RoutingDeviceEvent:
                        CC.RoutingDeviceEvent routingDeviceEvent = (CC.RoutingDeviceEvent)inputEvent;
                        outputEvent.Cause = (EventCause)routingDeviceEvent.EventCause;

                        if (routingDeviceEvent.RoutingDeviceDevice != null)
                        {
                            outputEvent.RoutingDevice = routingDeviceEvent.RoutingDeviceDevice.Dn;
                        }
                        if (routingDeviceEvent.CallingDevice != null)
                        {
                            outputEvent.CallerNumber = routingDeviceEvent.CallingDevice.Dn;
                        }
                        if (routingDeviceEvent.SourceOrDestinationDevice != null)
                        {
                            outputEvent.DestinationDeviceNumber = routingDeviceEvent.SourceOrDestinationDevice.Dn;
                        }
                        break;
                    case CC.EventType.WorkTimerExpiredEvent:
                        CC.WorkTimerExpiredEvent workTimerExpiredEvent = (CC.WorkTimerExpiredEvent)inputEvent;
                        outputEvent.Cause = (EventCause)workTimerExpiredEvent.EventCause;
                        break;
                    case CC.EventType.ResilientDeviceEvent:
                        CC.ResilientDeviceEvent resilientDeviceEvent = (CC.ResilientDeviceEvent)inputEvent;
                        outputEvent.Cause = (EventCause)resilientDeviceEvent.EventCause;
                        break;
                    // The group-call cases read Cause rather than EventCause and take GroupNumber
                    // from the event's own DN. A missing calling or member device yields empty
                    // strings instead of leaving the fields unchanged, so the privacy pass sees a
                    // blank caller pair and counts it as undeterminable.
                    case CC.EventType.CallAnswered:
                        CC.GroupCallAnsweredEvent groupCallAnsweredEvent = (CC.GroupCallAnsweredEvent)inputEvent;
                        outputEvent.Cause = (EventCause)groupCallAnsweredEvent.Cause;
                        outputEvent.GroupNumber = groupCallAnsweredEvent.DN;
                        outputEvent.CallerNumber = groupCallAnsweredEvent.CallingDevice != null ? groupCallAnsweredEvent.CallingDevice.Dn : string.Empty;
                        outputEvent.CallerName = groupCallAnsweredEvent.CallingDevice != null ? groupCallAnsweredEvent.CallingDevice.Name : string.Empty;
                        outputEvent.GroupMember = groupCallAnsweredEvent.GroupMemberDevice != null ? groupCallAnsweredEvent.GroupMemberDevice.Dn : string.Empty;
                        break;
                    case CC.EventType.CallDisconnected:
                        CC.GroupCallDisconnectedEvent groupCallDisconnectedEvent = (CC.GroupCallDisconnectedEvent)inputEvent;
                        outputEvent.Cause = (EventCause)groupCallDisconnectedEvent.Cause;
                        outputEvent.GroupNumber = groupCallDisconnectedEvent.DN;
                        outputEvent.CallerNumber = groupCallDisconnectedEvent.CallingDevice != null ? groupCallDisconnectedEvent.CallingDevice.Dn : string.Empty;
                        outputEvent.CallerName = groupCallDisconnectedEvent.CallingDevice != null ? groupCallDisconnectedEvent.CallingDevice.Name : string.Empty;
                        outputEvent.GroupMember = groupCallDisconnectedEvent.GroupMemberDevice != null ? groupCallDisconnectedEvent.GroupMemberDevice.Dn : string.Empty;
                        break;
                    case CC.EventType.CallDistributed:
                        CC.GroupCallDistributedEvent groupCallDistributedEvent = (CC.GroupCallDistributedEvent)inputEvent;
                        outputEvent.Cause = (EventCause)groupCallDistributedEvent.Cause;
                        outputEvent.GroupNumber = groupCallDistributedEvent.DN;
                        outputEvent.CallerNumber = groupCallDistributedEvent.CallingDevice != null ? groupCallDistributedEvent.CallingDevice.Dn : string.Empty;
                        outputEvent.CallerName = groupCallDistributedEvent.CallingDevice != null ? groupCallDistributedEvent.CallingDevice.Name : string.Empty;
                        outputEvent.GroupMember = groupCallDistributedEvent.GroupMemberDevice != null ? groupCallDistributedEvent.GroupMemberDevice.Dn : string.Empty;
                        break;
                    case CC.EventType.CallOverflowed:
                        CC.GroupCallOverflowedEvent groupCallOverflowedEvent = (CC.GroupCallOverflowedEvent)inputEvent;
                        outputEvent.Cause = (EventCause)groupCallOverflowedEvent.Cause;
                        outputEvent.GroupNumber = groupCallOverflowedEvent.DN;
                        outputEvent.CallerNumber = groupCallOverflowedEvent.CallingDevice != null ? groupCallOverflowedEvent.CallingDevice.Dn : string.Empty;
                        outputEvent.CallerName = groupCallOverflowedEvent.CallingDevice != null ? groupCallOverflowedEvent.CallingDevice.Name : string.Empty;
                        // The overflow case records the overflow device's Dn instead of a group
                        // member.
                        outputEvent.OverFlowDestination = groupCallOverflowedEvent.GroupOverflowDevice != null ? groupCallOverflowedEvent.GroupOverflowDevice.Dn : string.Empty;
                        break;
                    case CC.EventType.CallIsWaiting:
                        CC.GroupCallIsWaitingEvent groupCallIsWaitingEvent = (CC.GroupCallIsWaitingEvent)inputEvent;
                        outputEvent.Cause = (EventCause)groupCallIsWaitingEvent.Cause;
                        outputEvent.GroupNumber = groupCallIsWaitingEvent.DN;
                        // Keeps a caller name already present and otherwise takes the waiting
                        // device's name. Name and number are each checked on their own field, so
                        // one can come from the device while the other is kept. Nothing earlier in
                        // this method writes caller fields, so a kept value is whatever the new
                        // object started with.
                        outputEvent.CallerName = string.IsNullOrEmpty(outputEvent.CallerName) && groupCallIsWaitingEvent.GroupWaitingDevice != null ? groupCallIsWaitingEvent.GroupWaitingDevice.Name : outputEvent.CallerName;
                        outputEvent.CallerNumber = string.IsNullOrEmpty(outputEvent.CallerNumber) && groupCallIsWaitingEvent.GroupWaitingDevice != null ? groupCallIsWaitingEvent.GroupWaitingDevice.Dn : outputEvent.CallerNumber;
                        // WaitingDevice is always overwritten, and becomes an empty string when no
                        // waiting device is given.
                        outputEvent.WaitingDevice = groupCallIsWaitingEvent.GroupWaitingDevice != null ? groupCallIsWaitingEvent.GroupWaitingDevice.Dn : string.Empty;
                        break;
                    case CC.EventType.CallWaitingPartyDisconnected:
                        CC.GroupCallWaitingPartyDisconnectedEvent groupCallWaitingPartyDisconnectedEvent = (CC.GroupCallWaitingPartyDisconnectedEvent)inputEvent;
                        outputEvent.Cause = (EventCause)groupCallWaitingPartyDisconnectedEvent.Cause;
                        outputEvent.GroupNumber = groupCallWaitingPartyDisconnectedEvent.DN;
                        outputEvent.WaitingDevice = groupCallWaitingPartyDisconnectedEvent.GroupWaitingDevice != null ? groupCallWaitingPartyDisconnectedEvent.GroupWaitingDevice.Dn : string.Empty;
                        break;
                    default:
                        // Caught below; the state and call-id fields set before the switch remain
                        // on the output.
                        throw new ApplicationException("Unknown Call Event !");
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed so that ToDralelioRawReportingEvent still attaches RawEvent
                // and runs the privacy pass.
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Maps feature events. FeatureState is set for every feature event, then each EventType
        /// adds its feature type and its own fields. No call or global ids are set, so the privacy
        /// pass's log lines for feature events carry whatever GlobalCallID the new object started
        /// with. Unknown types and failed casts are logged, and the state already set is kept.
        /// </summary>
        private static void ProcessFeatureEvent(CC.BaseEvent inputEvent, ref IDralelioRawReportingEvent outputEvent)
        {

            try
            {
                CC.FeatureEvent featureEvent = (CC.FeatureEvent)inputEvent;
                outputEvent.FeatureState = featureEvent.State;

                // Feature types with no case here fall to the default branch, which throws into
                // the catch below.
                switch (featureEvent.EventType)
                {
                    case CC.EventType.ACDAgentFeatureEvent:
                        CC.ACDAgentFeatureEvent acdAgntFeatureEvent =
                          (CC.ACDAgentFeatureEvent)inputEvent;
                        // FeatureType is converted by explicit cast, as causes are. The bridge
                        // case below is the only one that sets no FeatureType.
                        outputEvent.FeatureType = (FeatureType)acdAgntFeatureEvent.FeatureType;
                        outputEvent.AgentDN = acdAgntFeatureEvent.AgentID;
                        break;
                    case CC.EventType.ActivateFeatureEvent:
                        CC.ActivateFeatureEvent actFeatureEvent =
                          (CC.ActivateFeatureEvent)inputEvent;
                        outputEvent.FeatureType = (FeatureType)actFeatureEvent.FeatureType;
                        // The make-busy code is stored as text in the same Code field the
                        // account-code case uses.
                        outputEvent.Code = actFeatureEvent.MakeBusyCode.ToString();
                        break;
                    case CC.EventType.ForwardFeatureEvent:
                        CC.ForwardFeatureEvent frwdFeatureEvent =
                          (CC.ForwardFeatureEvent)inputEvent;
                        outputEvent.FeatureType = (FeatureType)frwdFeatureEvent.FeatureType;
                        outputEvent.ForwardDestination = frwdFeatureEvent.ForwardDestination;
                        break;
                    case CC.EventType.UserIDFeatureEvent:
                        CC.UserIDFeatureEvent userfeatureEvent = (CC.UserIDFeatureEvent)inputEvent;
                        outputEvent.FeatureType = (FeatureType)userfeatureEvent.FeatureType;
                        outputEvent.HotDeskingUser = userfeatureEvent.HotDeskingUser;
                        outputEvent.RegistrationDN = userfeatureEvent.RegistrationDN;
                        outputEvent.UserType = userfeatureEvent.UserType;
                        break;
                    case CC.EventType.GroupPresenceFeatureEvent:
                        CC.GroupPresenceFeatureEvent presfeatureEvent =
                          (CC.GroupPresenceFeatureEvent)inputEvent;
                        outputEvent.FeatureType = (FeatureType)presfeatureEvent.FeatureType;
                        // The group list is flattened with a pipe separator: groups "4100" and
                        // "4200" give "4100|4200". An empty list gives an empty string, and a null
                        // list makes string.Join throw ArgumentNullException, which is logged
                        // below.
                        outputEvent.GroupNumber = string.Join("|", presfeatureEvent.Groups);
                        outputEvent.Actionee = presfeatureEvent.InvokerDN;
                        break;
                    case CC.EventType.BridgeFeatureEvent:
                        CC.BridgeFeatureEvent bridgeFeatureEvent = (CC.BridgeFeatureEvent)inputEvent;
                        // Rewrites Type with the bridge event's EventType after the header already
                        // copied it from the base event.
                        outputEvent.Type = bridgeFeatureEvent.EventType;
                        outputEvent.BridgeStatus = bridgeFeatureEvent.BridgeStatus;
                        outputEvent.Actionee = bridgeFeatureEvent.Actionee;
                        outputEvent.BridgedParty = bridgeFeatureEvent.BridgedParty;
                        break;
                    default:
                        throw new ApplicationException("Unknown Feature Event !");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Maps ACD path events. As with call events, it first copies state, CallID (empty string
        /// when missing) and the global ids, then switches on EventType and casts to the concrete
        /// path class. Most cases set Cause after copying devices, so a failure while reading a
        /// device leaves Cause unset for that event. Unknown types and failed casts are logged and
        /// swallowed.
        /// </summary>
        private static void ProcessACDPathEvent(CC.BaseEvent inputEvent, ref IDralelioRawReportingEvent outputEvent)
        {
            try
            {
                CC.PathEvent pathEvent = (CC.PathEvent)inputEvent;
                outputEvent.State = pathEvent.State;
                outputEvent.CallID = pathEvent.CallID == null ? "" : pathEvent.CallID.ID;

                if (pathEvent.GlobalCallId != null)
                {
                    outputEvent.GlobalCallID = pathEvent.GlobalCallId.GlobalCallId;
                    outputEvent.PrimaryCallID = pathEvent.GlobalCallId.PrimaryGlobalCallId;
                    outputEvent.SecondaryCallID = pathEvent.GlobalCallId.SecondaryGlobalCallId;
                }

                // Switches on inputEvent rather than pathEvent; both refer to the same object.
                switch (inputEvent.EventType)
                {
                    case CC.EventType.PathRequestEvent:
                        CC.PathRequestEvent pathRequestEvent = (CC.PathRequestEvent)inputEvent;

                        if (pathRequestEvent.AcdCallerDevice != null)
                        {
                            outputEvent.CallerNumber = pathRequestEvent.AcdCallerDevice.Dn;
                            outputEvent.CallerName = pathRequestEvent.AcdCallerDevice.Name;
                            outputEvent.DigitsDialed = pathRequestEvent.AcdCallerDevice.DialedDigits;
                            outputEvent.Domain = pathRequestEvent.AcdCallerDevice.DeviceDomain;
                        }

                        if (pathRequestEvent.AcdForwardingDevice != null)
                        {
                            outputEvent.ForwardingNumber = pathRequestEvent.AcdForwardingDevice.Dn;
                            outputEvent.ForwardingName = pathRequestEvent.AcdForwardingDevice.Name;
                        }

                        // Cause is assigned after the device blocks in this and most path cases,
                        // the reverse of the call-event cases.
                        outputEvent.Cause = (EventCause)pathRequestEvent.Cause;
                        break;
                    case CC.EventType.PathRequestDisconnectedEvent:
                    // Requeue-disconnected events are read through the
                    // PathRequestDisconnectedEvent class, so their runtime object has to be
                    // castable to it; otherwise the cast throws and is logged.
                    case CC.EventType.PathRequeueRequestDisconnectedEvent:
                        CC.PathRequestDisconnectedEvent pathRequestDisconnectedEvent =
                           (CC.PathRequestDisconnectedEvent)inputEvent;

                        if (pathRequestDisconnectedEvent.AcdCallerDevice != null)
                        {
                            outputEvent.CallerNumber = pathRequestDisconnectedEvent.AcdCallerDevice.Dn;
                            outputEvent.CallerName = pathRequestDisconnectedEvent.AcdCallerDevice.Name;
                            outputEvent.DigitsDialed = pathRequestDisconnectedEvent.AcdCallerDevice.DialedDigits;
                            outputEvent.Domain = pathRequestDisconnectedEvent.AcdCallerDevice.DeviceDomain;
                        }

                        if (pathRequestDisconnectedEvent.AcdForwardingDevice != null)
                        {
                            outputEvent.ForwardingNumber = pathRequestDisconnectedEvent.AcdForwardingDevice.Dn;
                            outputEvent.ForwardingName = pathRequestDisconnectedEvent.AcdForwardingDevice.Name;
                        }

                        outputEvent.Cause = (EventCause)pathRequestDisconnectedEvent.Cause;

                        break;

                    case CC.EventType.PathRequestReroutedEvent:
                    // Likewise, requeue-rerouted events are read as PathRequestReroutedEvent.
                    case CC.EventType.PathRequeueRequestRerouted:
                        CC.PathRequestReroutedEvent pathRequesteReroutedEvent =
                           (CC.PathRequestReroutedEvent)inputEvent;

                        if (pathRequesteReroutedEvent.AcdCallerDevice != null)
                        {
                            outputEvent.CallerNumber = pathRequesteReroutedEvent.AcdCallerDevice.Dn;
                            outputEvent.CallerName = pathRequesteReroutedEvent.AcdCallerDevice.Name;
                            outputEvent.DigitsDialed = pathRequesteReroutedEvent.AcdCallerDevice.DialedDigits;
                            outputEvent.Domain = pathRequesteReroutedEvent.AcdCallerDevice.DeviceDomain;
                        }

                        if (pathRequesteReroutedEvent.AcdForwardingDevice != null)
                        {
                            outputEvent.ForwardingNumber = pathRequesteReroutedEvent.AcdForwardingDevice.Dn;
                            outputEvent.ForwardingName = pathRequesteReroutedEvent.AcdForwardingDevice.Name;
                        }
                        // The unavailable-answer-point and exit devices appear only in this
                        // rerouted case and are guarded separately.
                        if (pathRequesteReroutedEvent.PathUnavailableAnswerPointDevice != null)
                        {
                            outputEvent.QueueUnavailableAnswerPointNumber = pathRequesteReroutedEvent.PathUnavailableAnswerPointDevice.Dn;
                            outputEvent.QueueUnavailableAnswerPointName = pathRequesteReroutedEvent.PathUnavailableAnswerPointDevice.Name;
                        }
                        if (pathRequesteReroutedEvent.AcdPathExitDevice != null)
                        {
                            outputEvent.QueueExitDeviceNumber = pathRequesteReroutedEvent.AcdPathExitDevice.Dn;
                            outputEvent.QueueExitDeviceName = pathRequesteReroutedEvent.AcdPathExitDevice.Name;
                        }

                        outputEvent.Cause = (EventCause)pathRequesteReroutedEvent.Cause;

                        break;

                    case CC.EventType.PathRequeueRequestEvent:
                        CC.PathRequeueRequestEvent pathRequeueRequestEvent =
                           (CC.PathRequeueRequestEvent)inputEvent;

                        if (pathRequeueRequestEvent.AcdCallerDevice != null)
                        {
                            outputEvent.CallerNumber = pathRequeueRequestEvent.AcdCallerDevice.Dn;
                            outputEvent.CallerName = pathRequeueRequestEvent.AcdCallerDevice.Name;
                            outputEvent.DigitsDialed = pathRequeueRequestEvent.AcdCallerDevice.DialedDigits;
                            outputEvent.Domain = pathRequeueRequestEvent.AcdCallerDevice.DeviceDomain;
                        }

                        if (pathRequeueRequestEvent.AcdAgentCallerDevice != null)
                        {
                            // On requeue requests the agent device fills AgentDN and AgentName,
                            // the same fields PathCallDelivered uses for its agent.
                            outputEvent.AgentDN = pathRequeueRequestEvent.AcdAgentCallerDevice.Dn;
                            outputEvent.AgentName = pathRequeueRequestEvent.AcdAgentCallerDevice.Name;
                        }

                        outputEvent.Cause = (EventCause)pathRequeueRequestEvent.Cause;

                        break;

                    case CC.EventType.PathInterflowDisconnected:
                        CC.PathInterflowDisconnected pathrequestInterflowDisconnectedEvent =
                           (CC.PathInterflowDisconnected)inputEvent;

                        // Interflow-disconnected events map only their cause.
                        outputEvent.Cause = (EventCause)pathrequestInterflowDisconnectedEvent.Cause;
                        break;

                    case CC.EventType.PathInterflowRerouted:
                        CC.PathInterflowRerouted pathrequestInterflowReroutedEvent =
                           (CC.PathInterflowRerouted)inputEvent;

                        if (pathrequestInterflowReroutedEvent.InterflowDevice != null)
                        {
                            // DigitsDialed and Domain come from the interflow device; the exit
                            // device contributes number and name only.
                            outputEvent.QueueInterflowNumber = pathrequestInterflowReroutedEvent.InterflowDevice.Dn;
                            outputEvent.QueueInterflowName = pathrequestInterflowReroutedEvent.InterflowDevice.Name;
                            outputEvent.DigitsDialed = pathrequestInterflowReroutedEvent.InterflowDevice.DialedDigits;
                            outputEvent.Domain = pathrequestInterflowReroutedEvent.InterflowDevice.DeviceDomain;
                        }

                        if (pathrequestInterflowReroutedEvent.AcdPathExitDevice != null)
                        {
                            outputEvent.QueueExitDeviceNumber = pathrequestInterflowReroutedEvent.AcdPathExitDevice.Dn;
                            outputEvent.QueueExitDeviceName = pathrequestInterflowReroutedEvent.AcdPathExitDevice.Name;
                        }

                        outputEvent.Cause = (EventCause)pathrequestInterflowReroutedEvent.Cause;

                        break;

                    case CC.EventType.PathCallRedirected:
                        CC.PathCallRedirected pathCallRedirectedEvent = (CC.PathCallRedirected)inputEvent;

                        if (pathCallRedirectedEvent.AcdPathExitDevice != null)
                        {
                            outputEvent.QueueExitDeviceNumber = pathCallRedirectedEvent.AcdPathExitDevice.Dn;
                            outputEvent.QueueExitDeviceName = pathCallRedirectedEvent.AcdPathExitDevice.Name;
                            outputEvent.DigitsDialed = pathCallRedirectedEvent.AcdPathExitDevice.DialedDigits;
                            outputEvent.Domain = pathCallRedirectedEvent.AcdPathExitDevice.DeviceDomain;
                        }

                        outputEvent.Cause = (EventCause)pathCallRedirectedEvent.Cause;
                        break;

                    case CC.EventType.PathCallQueued:
                        CC.PathCallQueued pathCallQueuedEvent = (CC.PathCallQueued)inputEvent;
                        // Queue entry time is the unrounded event time. It is set before the
                        // device guard, so it is recorded even without an agent group.
                        outputEvent.QueuedAtTime = inputEvent.EventTime;
                        if (pathCallQueuedEvent.AcdAgentGroupDevice != null)
                        {
                            outputEvent.AcdAgentGroupNumber = pathCallQueuedEvent.AcdAgentGroupDevice.Dn;
                            outputEvent.AcdAgentGroupName = pathCallQueuedEvent.AcdAgentGroupDevice.Name;
                            outputEvent.DigitsDialed = pathCallQueuedEvent.AcdAgentGroupDevice.DialedDigits;
                            outputEvent.Domain = pathCallQueuedEvent.AcdAgentGroupDevice.DeviceDomain;
                        }

                        outputEvent.Cause = (EventCause)pathCallQueuedEvent.Cause;
                        break;

                    case CC.EventType.PathCallQueuedOverflowed:

                        CC.PathCallQueuedOverflowed pathCallQueuedOverflowedEvent =
                          (CC.PathCallQueuedOverflowed)inputEvent;

                        // The overflowed and failed queue cases copy the same agent-group fields
                        // as PathCallQueued, but set no QueuedAtTime.
                        if (pathCallQueuedOverflowedEvent.AcdAgentGroupDevice != null)
                        {
                            outputEvent.AcdAgentGroupNumber = pathCallQueuedOverflowedEvent.AcdAgentGroupDevice.Dn;
                            outputEvent.AcdAgentGroupName = pathCallQueuedOverflowedEvent.AcdAgentGroupDevice.Name;
                            outputEvent.DigitsDialed = pathCallQueuedOverflowedEvent.AcdAgentGroupDevice.DialedDigits;
                            outputEvent.Domain = pathCallQueuedOverflowedEvent.AcdAgentGroupDevice.DeviceDomain;
                        }

                        outputEvent.Cause = (EventCause)pathCallQueuedOverflowedEvent.Cause;

                        break;

                    case CC.EventType.PathCallQueuedFailed:

                        CC.PathCallQueuedFailed pathCallQueuedFailedEvent =
                          (CC.PathCallQueuedFailed)inputEvent;

                        if (pathCallQueuedFailedEvent.AcdAgentGroupDevice != null)
                        {
                            outputEvent.AcdAgentGroupNumber = pathCallQueuedFailedEvent.AcdAgentGroupDevice.Dn;
                            outputEvent.AcdAgentGroupName = pathCallQueuedFailedEvent.AcdAgentGroupDevice.Name;
                            outputEvent.DigitsDialed = pathCallQueuedFailedEvent.AcdAgentGroupDevice.DialedDigits;
                            outputEvent.Domain = pathCallQueuedFailedEvent.AcdAgentGroupDevice.DeviceDomain;
                        }

                        outputEvent.Cause = (EventCause)pathCallQueuedFailedEvent.Cause;
                        break;

                    case CC.EventType.PathCallDelivered:

                        CC.PathCallDelivered pathCallDeliveredEvent = (CC.PathCallDelivered)inputEvent;
                        // Delivered path events record the agent group and the agent, each only
                        // when present, and leave DigitsDialed and Domain untouched.
                        if (pathCallDeliveredEvent.AcdAgentGroupDevice != null)
                        {
                            outputEvent.AcdAgentGroupNumber = pathCallDeliveredEvent.AcdAgentGroupDevice.Dn;
                            outputEvent.AcdAgentGroupName = pathCallDeliveredEvent.AcdAgentGroupDevice.Name;
                        }

                        if (pathCallDeliveredEvent.AcdAgentDevice != null)
                        {
                            outputEvent.AgentDN = pathCallDeliveredEvent.AcdAgentDevice.Dn;
                            outputEvent.AgentName = pathCallDeliveredEvent.AcdAgentDevice.Name;
                        }

                        outputEvent.Cause = (EventCause)pathCallDeliveredEvent.Cause;
                        break;

                    case CC.EventType.PathCallAbandoned:

                        CC.PathCallAbandoned pathCallAbandonedEvent =
                          (CC.PathCallAbandoned)inputEvent;

                        outputEvent.Cause = (EventCause)pathCallAbandonedEvent.Cause;
                        break;


                    case CC.EventType.PathRADStarted:

                        CC.PathRADStarted pathRadStartedEvent = (CC.PathRADStarted)inputEvent;

                        // Only the RAD device's Dn, dialed digits and domain are kept; no name is
                        // recorded.
                        if (pathRadStartedEvent.Acd2RadDevice != null)
                        {
                            outputEvent.RadDevice = pathRadStartedEvent.Acd2RadDevice.Dn;
                            outputEvent.DigitsDialed = pathRadStartedEvent.Acd2RadDevice.DialedDigits;
                            outputEvent.Domain = pathRadStartedEvent.Acd2RadDevice.DeviceDomain;

                        }

                        // The queue position is stored as text via ToString.
                        outputEvent.PositionInQueue = pathRadStartedEvent.Acd2QueuePosition.ToString();

                        outputEvent.Cause = (EventCause)pathRadStartedEvent.Cause;

                        break;

                    // The braces scope the local to this case; only the cause is mapped.
                    case CC.EventType.PathCallBackRequested:
                        {
                            var pathCallbackRequestEvent = (CC.PathCallBackRequested)inputEvent;
                            outputEvent.Cause = (EventCause)pathCallbackRequestEvent.Cause;
                            break;
                        }

                    default:
                        // Caught below, leaving the state and call ids already set.
                        throw new ApplicationException("Unknown Path Event !");

                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

        }

        /// <summary>
        /// Runs after the filler and works on eight name/number pairs of the output. Types in the
        /// list below return at once, with no changes and no log line, as does an originated call
        /// whose cause is NewCallInvoked. All other types go through every pair, including ones
        /// with no case here such as CallDeliveredEvent or PathRequestEvent. Each pair is copied
        /// into locals, passed to SetPrivateDetails and written back. The results are OR'ed into a
        /// running flag that decides which of two log buffers is written.
        /// </summary>
        private static void ProcessPrivateDetails(ref IDralelioRawReportingEvent outputEvent)
        {
            var callerName = "";
            var callerNumber = "";
            StringBuilder privateLogSB = new StringBuilder();
            StringBuilder emptyLogSB = new StringBuilder();

            switch (outputEvent.Type)
            {
                case CC.EventType.AccountCodeSetEvent:
                case CC.EventType.CallClearedEvent:
                case CC.EventType.CallDivertedEvent:
                case CC.EventType.CallQueuedEvent:
                case CC.EventType.CallTransferredEvent:
                case CC.EventType.ConferenceHeldEvent:
                case CC.EventType.DeviceDroppedEvent:
                case CC.EventType.InServiceEvent:
                case CC.EventType.OutOfServiceEvent:
                case CC.EventType.WorkTimerExpiredEvent:
                case CC.EventType.MonitorSetEvent:
                case CC.EventType.ACDAgentFeatureEvent:
                case CC.EventType.ActivateFeatureEvent:
                case CC.EventType.UserIDFeatureEvent:
                case CC.EventType.GroupPresenceFeatureEvent:
                case CC.EventType.PathInterflowDisconnected:
                case CC.EventType.PathInterflowRerouted:
                case CC.EventType.PathCallRedirected:
                case CC.EventType.PathCallQueued:
                case CC.EventType.PathCallQueuedOverflowed:
                case CC.EventType.PathCallQueuedFailed:
                case CC.EventType.PathCallDelivered:
                case CC.EventType.PathCallAbandoned:
                case CC.EventType.PathRADStarted:
                case CC.EventType.ResilientDeviceEvent:
                case CC.EventType.BridgeFeatureEvent:
                    return;
                case CC.EventType.CallOriginatedEvent:
                    // Only originated calls with this cause are skipped; an originated call with
                    // any other cause falls through to the pair checks.
                    if (outputEvent.Cause == EventCause.NewCallInvoked)
                    {
                        return;
                    }
                    break;
            }

            #region CheckPrivateCallFlagStatus
            // Properties cannot be passed by ref, so each pair goes through these two locals and
            // is copied back afterwards; skipping the copy-back would drop the placeholder.
            callerName = outputEvent.CallerName;
            callerNumber = outputEvent.CallerNumber;
            // The label strings appear only in log text; they do not select which properties are
            // handled.
            bool namePrivatecall = SetPrivateDetails("CallerName", "CallerNumber", outputEvent.Type.ToString(), outputEvent.GlobalCallID, ref callerName, ref callerNumber, ref privateLogSB, ref emptyLogSB);
            outputEvent.CallerName = callerName;
            outputEvent.CallerNumber = callerNumber;

            callerName = outputEvent.CalledName;
            callerNumber = outputEvent.CalledNumber;
            // The call sits on the left of ||, so it always runs. With the flag on the left, a
            // true flag would short-circuit and skip both the placeholder and the log line for
            // this pair. The same order holds for every pair below.
            bool callPrivatecall = SetPrivateDetails("CalledName", "CalledNumber", outputEvent.Type.ToString(), outputEvent.GlobalCallID, ref callerName, ref callerNumber, ref privateLogSB, ref emptyLogSB) || namePrivatecall;
            outputEvent.CalledName = callerName;
            outputEvent.CalledNumber = callerNumber;

            callerName = outputEvent.ConnectedName;
            callerNumber = outputEvent.ConnectedNumber;
            bool connectedPrivatecall = SetPrivateDetails("ConnectedName", "ConnectedNumber", outputEvent.Type.ToString(), outputEvent.GlobalCallID, ref callerName, ref callerNumber, ref privateLogSB, ref emptyLogSB) || callPrivatecall;
            outputEvent.ConnectedName = callerName;
            outputEvent.ConnectedNumber = callerNumber;

            callerName = outputEvent.ControllerName;
            callerNumber = outputEvent.ControllerNumber;
            bool controllerPrivatecall = SetPrivateDetails("ControllerName", "ControllerNumber", outputEvent.Type.ToString(), outputEvent.GlobalCallID, ref callerName, ref callerNumber, ref privateLogSB, ref emptyLogSB) || connectedPrivatecall;
            outputEvent.ControllerName = callerName;
            outputEvent.ControllerNumber = callerNumber;

            callerName = outputEvent.DestinationDeviceName;
            callerNumber = outputEvent.DestinationDeviceNumber;
            // No filler here sets DestinationDeviceName. Whenever a destination number exists and
            // that name is still null or empty, this pair gets the Private Name placeholder.
            bool destinationPrivatecall = SetPrivateDetails("DestinationDeviceName", "DestinationDeviceNumber", outputEvent.Type.ToString(), outputEvent.GlobalCallID, ref callerName, ref callerNumber, ref privateLogSB, ref emptyLogSB) || controllerPrivatecall;
            outputEvent.DestinationDeviceName = callerName;
            outputEvent.DestinationDeviceNumber = callerNumber;

            callerName = outputEvent.OtherPartyName;
            callerNumber = outputEvent.OtherPartyDN;
            bool otherPartyPrivatecall = SetPrivateDetails("OtherPartyName", "OtherPartyDN", outputEvent.Type.ToString(), outputEvent.GlobalCallID, ref callerName, ref callerNumber, ref privateLogSB, ref emptyLogSB) || destinationPrivatecall;
            outputEvent.OtherPartyName = callerName;
            outputEvent.OtherPartyDN = callerNumber;

            callerName = outputEvent.ConferencingName;
            callerNumber = outputEvent.ConferencingNumber;
            bool conferencePrivatecall = SetPrivateDetails("ConferencingName", "ConferencingNumber", outputEvent.Type.ToString(), outputEvent.GlobalCallID, ref callerName, ref callerNumber, ref privateLogSB, ref emptyLogSB) || otherPartyPrivatecall;
            outputEvent.ConferencingName = callerName;
            outputEvent.ConferencingNumber = callerNumber;

            callerName = outputEvent.ForwardingName;
            callerNumber = outputEvent.ForwardingNumber;
            bool forwardPrivatecall = SetPrivateDetails("ForwardingName", "ForwardingNumber", outputEvent.Type.ToString(), outputEvent.GlobalCallID, ref callerName, ref callerNumber, ref privateLogSB, ref emptyLogSB) || conferencePrivatecall;
            outputEvent.ForwardingName = callerName;
            outputEvent.ForwardingNumber = callerNumber;

            // forwardPrivatecall is true when any pair returned true, and then only the private
            // buffer is logged; the blank-pair notes are dropped. Example: caller name and number
            // both present and the other seven pairs blank gives true with an empty private
            // buffer, so an empty line is logged. A false flag means all eight pairs were blank,
            // so the other buffer holds eight lines.
            if (forwardPrivatecall)
            {
                Logger.Log(Level.Info, loggingToken, privateLogSB.ToString());
            }
            else
            {
                Logger.Log(Level.Info, loggingToken, emptyLogSB.ToString());
            }

            #endregion
        }

        /// <summary>
        /// Examines one name/number pair and returns true when at least one half is non-empty. A
        /// blank name with a number set becomes "Private Name", with a line appended to
        /// privateLogSB. A name set with a blank number gets "Private Number", logged the same way.
        /// Both set returns true and logs nothing. Both null or empty appends a line to emptyLogSB
        /// and returns false. The builders are only appended to, never replaced.
        /// </summary>
        private static Boolean SetPrivateDetails(string nameString, string numberString, string eventType, string GlobalCallID, ref string name, ref string number, ref StringBuilder privateLogSB, ref StringBuilder emptyLogSB)
        {
            // Example: name null and number "2001" takes this branch; the name becomes the
            // placeholder and the number is kept.
            if (string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(number))
            {
                name = "Private Name";
                privateLogSB.AppendLine("Setting " + nameString + " to [Private Name] for Event: [" + eventType + "] with GlobalCallID: [" + GlobalCallID + "]");
                return true;
            }
            else if (!string.IsNullOrEmpty(name) && string.IsNullOrEmpty(number))
            {
                number = "Private Number";
                privateLogSB.AppendLine("Setting " + numberString + " to [Private Number] for Event: [" + eventType + "] with GlobalCallID: [" + GlobalCallID + "]");
                return true;
            }
            else if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(number))
            {
                // Both halves present counts as known details without changing anything or adding
                // a log line.
                return true;
            }
            else if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(number))
            {
                emptyLogSB.AppendLine("Both " + nameString + " and " + numberString + " are blank, unable to determine if this is an Private call for Event: [" + eventType + "] with GlobalCallID: [" + GlobalCallID + "]");
            }

            // The four branches cover every combination, so only the both-blank branch reaches
            // this line.
            return false;
        }

        /// <summary>
        /// Rebuilds the time from date, hour and minute, then adds the seconds and milliseconds
        /// rounded to a whole second. Ticks below a millisecond are dropped before rounding. The
        /// date constructor sets no kind, so the result's Kind is Unspecified whatever the input's
        /// was.
        /// </summary>
        private static DateTime EventTimeRounding(DateTime originalTime)
        {
            var result = new DateTime(
                originalTime.Year,
                originalTime.Month,
                originalTime.Day)
                .AddHours(originalTime.Hour)
                .AddMinutes(originalTime.Minute);

            // Example: 30 s and 500 ms give 30.5; 59 s and 700 ms give 59.7.
            double seconds = originalTime.Second + (originalTime.Millisecond / 1000d);
            // Half-way values go to the even second: 30.5 becomes 30, 31.5 becomes 32. Others
            // round normally, so 59.7 becomes 60.
            seconds = System.Math.Round(seconds, 0, MidpointRounding.ToEven);

            // AddSeconds carries over, so 10:15:59.700 becomes 10:16:00, and 23:59:59.600 rolls
            // into the next day. A result past DateTime.MaxValue throws, and the caller's catch
            // logs it.
            return result.AddSeconds(seconds);
        }
        #endregion
    }

}
