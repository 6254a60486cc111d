using System;
using System.Xml.Serialization;
using Elderix.PlatformGateway.CSTA;

namespace Elderix.PlatformGateway.CSTA
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("AlternateCallCaps")]
    public class AlternateCallCaps : EntityBase<AlternateCallCaps>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("alerting")]
        public bool Alerting { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("alertingSpecified")]
        public bool AlertingSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("hold")]
        public bool Hold { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("holdSpecified")]
        public bool HoldSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("queued")]
        public bool Queued { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("queuedSpecified")]
        public bool QueuedSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("connectionReservation")]
        public bool ConnectionReservation { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("connectionReservationSpecified")]
        public bool ConnectionReservationSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("consultOptionConsultOnly")]
        public bool ConsultOptionConsultOnly { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("consultOptionConsultOnlySpecified")]
        public bool ConsultOptionConsultOnlySpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("consultOptionTransferOnly")]
        public bool ConsultOptionTransferOnly { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("consultOptionTransferOnlySpecified")]
        public bool ConsultOptionTransferOnlySpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("consultOptionConferenceOnly")]
        public bool ConsultOptionConferenceOnly { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("consultOptionConferenceOnlySpecified")]
        public bool ConsultOptionConferenceOnlySpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("consultOptionUnrestricted")]
        public bool ConsultOptionUnrestricted { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("consultOptionUnrestrictedSpecified")]
        public bool ConsultOptionUnrestrictedSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
        public bool DeviceIDOnly { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
        public bool DeviceIDOnlySpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("supportsOfferedModeOfAlerting")]
        public bool SupportsOfferedModeOfAlerting { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("supportsOfferedModeOfAlertingSpecified")]
        public bool SupportsOfferedModeOfAlertingSpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("AnswerCallCaps")]
    public class AnswerCallCaps : EntityBase<AnswerCallCaps>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("alerting")]
        public bool Alerting { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("alertingSpecified")]
        public bool AlertingSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("initiated")]
        public bool Initiated { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("initiatedSpecified")]
        public bool InitiatedSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("queued")]
        public bool Queued { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("queuedSpecified")]
        public bool QueuedSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public bool CorrelatorData { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("correlatorDataSpecified")]
        public bool CorrelatorDataSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public bool UserData { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("userDataSpecified")]
        public bool UserDataSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
        public bool DeviceIDOnly { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
        public bool DeviceIDOnlySpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("supportsOfferedModeOfAlerting")]
        public bool SupportsOfferedModeOfAlerting { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("supportsOfferedModeOfAlertingSpecified")]
        public bool SupportsOfferedModeOfAlertingSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CallBackCaps")]
    public class CallBackCaps : EntityBase<CallBackCaps>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("alerting")]
        public bool Alerting { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("alertingSpecified")]
        public bool AlertingSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("null")]
        public bool Null { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("nullSpecified")]
        public bool NullSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("failed")]
        public bool Failed { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("failedSpecified")]
        public bool FailedSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("queued")]
        public bool Queued { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("queuedSpecified")]
        public bool QueuedSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public bool CallCharacteristics { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSpecified")]
        public bool CallCharacteristicsSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public bool SubjectOfCall { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCallSpecified")]
        public bool SubjectOfCallSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public bool LanguagePreferences { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("languagePreferencesSpecified")]
        public bool LanguagePreferencesSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("targetDeviceInAck")]
        public bool TargetDeviceInAck { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("targetDeviceInAckSpecified")]
        public bool TargetDeviceInAckSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
        public bool DeviceIDOnly { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
        public bool DeviceIDOnlySpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("moreCallBacksNegAck")]
        public bool MoreCallBacksNegAck { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("moreCallBacksNegAckSpecified")]
        public bool MoreCallBacksNegAckSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CallBackMessageCaps")]
    public class CallBackMessageCaps : EntityBase<CallBackMessageCaps>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("alerting")]
        public bool Alerting { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("alertingSpecified")]
        public bool AlertingSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("null")]
        public bool Null { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("nullSpecified")]
        public bool NullSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("failed")]
        public bool Failed { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("failedSpecified")]
        public bool FailedSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("queued")]
        public bool Queued { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("queuedSpecified")]
        public bool QueuedSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("targetDeviceInAck")]
        public bool TargetDeviceInAck { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("targetDeviceInAckSpecified")]
        public bool TargetDeviceInAckSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
        public bool DeviceIDOnly { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
        public bool DeviceIDOnlySpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("moreCallBacksNegAck")]
        public bool MoreCallBacksNegAck { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("moreCallBacksNegAckSpecified")]
        public bool MoreCallBacksNegAckSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CampOnCallCaps")]
    public class CampOnCallCaps : EntityBase<CampOnCallCaps>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
        public bool DeviceIDOnly { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
        public bool DeviceIDOnlySpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ClearCallCaps")]
    public class ClearCallCaps : EntityBase<ClearCallCaps>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("alerting")]
        public bool Alerting { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("alertingSpecified")]
        public bool AlertingSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("connected")]
        public bool Connected { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("connectedSpecified")]
        public bool ConnectedSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("failed")]
        public bool Failed { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("failedSpecified")]
        public bool FailedSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("queued")]
        public bool Queued { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("queuedSpecified")]
        public bool QueuedSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("initiated")]
        public bool Initiated { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("initiatedSpecified")]
        public bool InitiatedSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("hold")]
        public bool Hold { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("holdSpecified")]
        public bool HoldSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public bool UserData { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("userDataSpecified")]
        public bool UserDataSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
        public bool DeviceIDOnly { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
        public bool DeviceIDOnlySpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callIDOnly")]
        public bool CallIDOnly { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callIDOnlySpecified")]
        public bool CallIDOnlySpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("reason")]
        public bool Reason { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("reasonSpecified")]
        public bool ReasonSpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ClearConnectionCaps")]
    public class ClearConnectionCaps : EntityBase<ClearConnectionCaps>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("alerting")]
        public bool Alerting { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("alertingSpecified")]
        public bool AlertingSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("connected")]
        public bool Connected { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("connectedSpecified")]
        public bool ConnectedSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("fail")]
        public bool Fail { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("failSpecified")]
        public bool FailSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("queued")]
        public bool Queued { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("queuedSpecified")]
        public bool QueuedSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("initiated")]
        public bool Initiated { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("initiatedSpecified")]
        public bool InitiatedSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("hold")]
        public bool Hold { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("holdSpecified")]
        public bool HoldSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public bool CorrelatorData { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("correlatorDataSpecified")]
        public bool CorrelatorDataSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public bool UserData { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("userDataSpecified")]
        public bool UserDataSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("reason")]
        public bool Reason { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("reasonSpecified")]
        public bool ReasonSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
        public bool DeviceIDOnly { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
        public bool DeviceIDOnlySpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }
    }
}
