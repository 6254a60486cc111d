// Written for this build: more of the CSTA (ECMA-323 ed6) enumerations, classes and choice identifiers
// that the generated schema classes name and the tree does not hold. Enum members are the schema's
// values (XmlSerializer writes and reads them by name); the classes hold the elements their callers set
// (none, where no caller reads or sets one).
namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum PendingAgentState { agentNotReady, agentNull, agentReady, agentWorkingAfterCall }

    [XmlType(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum AgentWorkingAfterCallEventPendingAgentState { notReady, @null, ready }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum ConnectionMode { consultationConference, consultationConferenceHold, deflect, directConnect, none }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum DataCollType { digits, telTones }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum DataPathDirection { computeFunctionToObject, objectToComputeFunction }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum DataPathType { text, voice }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum DcollCause { flushCharReceived, charCountReached, timeout, sfTerminated }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum AutoOriginate { prompt, doNotPrompt }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum DetectionAction { clearCalledConnection, connectCallingToCalled }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum DestinationCondition { answeringMachine, busy, callDelivered, callEstablished, fax, modem, noAnswer, networkReached, reorder, sitTone, voice }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum SignallingCondition { answeringMachine, busy, fax, modem, sitTone, voice }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum SignallingConditionsAction { clearCalledConnection, connectCallingToCalled }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum ParticipationType { active, silent }

    [XmlType(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum ChargingInfoTypeOfChargingInfo { subTotal, total }

    [XmlType(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum NumberOfCurrencyUnitsCurrencyMultiplier { oneThousandth, oneHundredth, oneTenth, one, ten, hundred, thousand }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum ConsultOptions { unrestricted, consultOnly, transferOnly, conferenceOnly }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum CDRTermReason { endOfDataDetected, timeout, slowDown, sfTerminated }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum CDRTransferMode { transferOnRequest, transferAtEndOfCall, transferPeriodically }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum CollectionType { periodic, onRequest }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum LocReason { connectionToDeviceOrNetworkRestored, connectionToDeviceOrNetworkLost, other }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum PidfProfile { basic, full }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum ReplaceMode { replaceAll, replaceUnsent }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum ReportingType { immediate, periodic }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum DigitMode { rotaryPulse, dtmf }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum TelephonyTone { beep, billing, busy, carrier, confirmation, dial, faxCNG, hold, howler, intrusion, modemCNG, park, recordWarning, reorder, ringback, silence, sitVC, sitIC, sitRO, sitNC }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum ToneDetected { beep, billing, busy, carrier, confirmation, dial, faxCNG, hold, howler, intrusion, modemCNG, park, recordWarning, reorder, ringback, silence, sitVC, sitIC, sitRO, sitNC }

    [XmlType(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum AuditoryApparatusItemAuditoryApparatusType { speakerphone, handset, headset, speakerOnlyPhone, other }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum CharacterSet { ascii, unicode, proprietary }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum AppearanceType { standard, bridgedExclusive, bridgedShared, silentMonitor, other }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum DynamicFeatureSupported { none, callDetection, mediaAttach }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum SecurityMode { allEvents, noEvents }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum MonitorType { call, device }

    [XmlType(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum NetworkCapabilityNetworkType { isdnPublic, nonIsdnPublic, isdnPrivate, nonIsdnPrivate, other }

    [XmlType(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum ProgressIndicatorProgressLocation { user, privateNetServingLocal, publicNetServingLocal, transitNetwork, publicNetServingRemote, privateNetServingRemote, localInterface, internationalNetwork, networkBeyondInterwkPoint, other }

    [XmlType(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum ProgressIndicatorProgressDescription { eEEMessage, notEndToEndISDN, destNotISDN, originNotISDN, callReturnedISDN, serviceChange, other }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum RejectCause { busyOverflow, queueTimeOverflow, capacityOverflow, calendarOverflow, unknownOverflow }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum SelectValue { normal, leastCost, emergency, acd, userDefined }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum ForwardingType { forwardImmediate, forwardBusy, forwardNoAns, forwardDND, forwardBusyInt, forwardBusyExt, forwardNoAnsInt, forwardNoAnsExt, forwardImmInt, forwardImmExt, forwardDNDInt, forwardDNDExt }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum BillingID { normalCharging, reverseCharging, creditCardCharging, callForwardingCharging, callDeflectionCharging, freeOfCharge }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum CDRReason { timeout, sfTerminated, other }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum ReasonForTerm { normalClearing, sfTerminated, other }

    [XmlType(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum VoiceAttributeChangedEventMode { speed, volume, gain }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum OperationErrors { generic, requestIncompatibleWithObject, valueOutOfRange, objectNotKnown, invalidCallingDevice, invalidCalledDevice, invalidForwardingDestination, privilegeViolationOnSpecifiedDevice, privilegeViolationOnCalledDevice, privilegeViolationOnCallingDevice, invalidCstaCallIdentifier, invalidCstaDeviceIdentifier, invalidCstaConnectionIdentifier, invalidDestination, invalidFeature, invalidAllocationState, invalidCrossRefId, invalidObjectType, securityViolation }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum StateIncompatibilityErrors { generic, invalidObjectState, invalidConnectionID, noActiveCall, noHeldCall, noCallToClear, noConnectionToClear, noCallToAnswer, noCallToComplete }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum SystemResourceAvailabilityErrors { generic, serviceBusy, resourceBusy, resourceOutOfService, networkBusy, networkOutOfService, overallMonitorLimitExceeded, conferenceMemberLimitExceeded }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum SubscribedResourceAvailabilityErrors { generic, objectMonitorLimitExceeded, trunkLimitExceeded, outstandingRequestLimitExceeded }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum PerformanceManagementErrors { generic, performanceLimitExceeded }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum SecurityErrors { generic, sequenceNumberViolated, timeStampViolated, pACViolated, sealViolated }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum PrivateDataInfoErrors { generic }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IncludeInSchema=false)]
    public enum ItemChoiceType5 { noCountAvailable, noListAvailable, retryCount }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IncludeInSchema=false)]
    public enum ItemChoiceType7 { nonOperator, @operator }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public class DigitsReportingCriteria : EntityBase<DigitsReportingCriteria> {
        [XmlElement("numChars")] public long NumChars { get; set; }
        [XmlIgnore] public bool NumCharsSpecified { get; set; }
        [XmlElement("flushCharacter")] public string FlushCharacter { get; set; }
        [XmlElement("timeout")] public long Timeout { get; set; }
        [XmlIgnore] public bool TimeoutSpecified { get; set; }
    }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public class StatusFilterList : EntityBase<StatusFilterList> {
        [XmlElement("initializing")] public bool Initializing { get; set; }
        [XmlElement("enabled")] public bool Enabled { get; set; }
        [XmlElement("normal")] public bool Normal { get; set; }
        [XmlElement("messageLost")] public bool MessageLost { get; set; }
        [XmlElement("disabled")] public bool Disabled { get; set; }
        [XmlElement("partiallyDisabled")] public bool PartiallyDisabled { get; set; }
        [XmlElement("overloadImminent")] public bool OverloadImminent { get; set; }
        [XmlElement("overloadReached")] public bool OverloadReached { get; set; }
        [XmlElement("overloadRelieved")] public bool OverloadRelieved { get; set; }
    }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public class ConnectionListItem : EntityBase<ConnectionListItem> {
        [XmlElement("newConnection")] public ConnectionID NewConnection { get; set; }
        [XmlElement("oldConnection")] public ConnectionID OldConnection { get; set; }
    }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public class CallOrigination : EntityBase<CallOrigination> {
        [XmlElement("internal")] public bool Internal { get; set; }
        [XmlElement("external")] public bool External { get; set; }
    }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public class Volume : EntityBase<Volume> { }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public class ConnectionView : EntityBase<ConnectionView> { }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public class IgnoreUnsupportedParameters : EntityBase<IgnoreUnsupportedParameters> { }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public class SnapshotDeviceResponseInfo : EntityBase<SnapshotDeviceResponseInfo> {
        [XmlElement("connectionIdentifier")] public ConnectionID ConnectionIdentifier { get; set; }
    }
}
