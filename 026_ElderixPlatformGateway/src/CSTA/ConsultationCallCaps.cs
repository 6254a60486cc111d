namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ConsultationCallCaps")]
    public class ConsultationCallCaps : EntityBase<ConsultationCallCaps>
    {

        [System.Xml.Serialization.XmlElementAttribute("connectionReservation")]
        public bool ConnectionReservation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("connectionReservationSpecified")]
        public bool ConnectionReservationSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("accountCode")]
        public bool AccountCode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("accountCodeSpecified")]
        public bool AccountCodeSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("authCode")]
        public bool AuthCode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("authCodeSpecified")]
        public bool AuthCodeSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public bool CorrelatorData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("correlatorDataSpecified")]
        public bool CorrelatorDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public bool UserData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("userDataSpecified")]
        public bool UserDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public bool CallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSpecified")]
        public bool CallCharacteristicsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsACDCall")]
        public bool CallCharacteristicsACDCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsACDCallSpecified")]
        public bool CallCharacteristicsACDCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsLowPriorityCall")]
        public bool CallCharacteristicsLowPriorityCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsLowPriorityCallSpecified")]
        public bool CallCharacteristicsLowPriorityCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPriorityCall")]
        public bool CallCharacteristicsPriorityCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPriorityCallSpecified")]
        public bool CallCharacteristicsPriorityCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsHighPriorityCall")]
        public bool CallCharacteristicsHighPriorityCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsHighPriorityCallSpecified")]
        public bool CallCharacteristicsHighPriorityCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsMaintenanceCall")]
        public bool CallCharacteristicsMaintenanceCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsMaintenanceCallSpecified")]
        public bool CallCharacteristicsMaintenanceCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsDirectAgent")]
        public bool CallCharacteristicsDirectAgent { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsDirectAgentSpecified")]
        public bool CallCharacteristicsDirectAgentSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsAssistCall")]
        public bool CallCharacteristicsAssistCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsAssistCallSpecified")]
        public bool CallCharacteristicsAssistCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsVoiceUnitCall")]
        public bool CallCharacteristicsVoiceUnitCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsVoiceUnitCallSpecified")]
        public bool CallCharacteristicsVoiceUnitCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPrivateCall")]
        public bool CallCharacteristicsPrivateCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPrivateCallSpecified")]
        public bool CallCharacteristicsPrivateCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPersonalCall")]
        public bool CallCharacteristicsPersonalCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPersonalCallSpecified")]
        public bool CallCharacteristicsPersonalCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSensitiveCall")]
        public bool CallCharacteristicsSensitiveCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSensitiveCallSpecified")]
        public bool CallCharacteristicsSensitiveCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsConfidentialCall")]
        public bool CallCharacteristicsConfidentialCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsConfidentialCallSpecified")]
        public bool CallCharacteristicsConfidentialCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsEncryptedCall")]
        public bool CallCharacteristicsEncryptedCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsEncryptedCallSpecified")]
        public bool CallCharacteristicsEncryptedCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristicsSpecified")]
        public bool MediaCallCharacteristicsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callingConnectionInfo")]
        public bool CallingConnectionInfo { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("callingConnectionInfoSpecified")]
        public bool CallingConnectionInfoSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("flowDirectionTransmit")]
        public bool FlowDirectionTransmit { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("flowDirectionTransmitSpecified")]
        public bool FlowDirectionTransmitSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("flowDirectionReceive")]
        public bool FlowDirectionReceive { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("flowDirectionReceiveSpecified")]
        public bool FlowDirectionReceiveSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("flowDirectionTransmitAndReceive")]
        public bool FlowDirectionTransmitAndReceive { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("flowDirectionTransmitAndReceiveSpecified")]
        public bool FlowDirectionTransmitAndReceiveSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("flowDirectionNone")]
        public bool FlowDirectionNone { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("flowDirectionNoneSpecified")]
        public bool FlowDirectionNoneSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("numberOfChannels")]
        public bool NumberOfChannels { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("numberOfChannelsSpecified")]
        public bool NumberOfChannelsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaSessionInfo")]
        public bool MediaSessionInfo { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("mediaSessionInfoSpecified")]
        public bool MediaSessionInfoSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("consultOptionConsultOnly")]
        public bool ConsultOptionConsultOnly { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("consultOptionConsultOnlySpecified")]
        public bool ConsultOptionConsultOnlySpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("consultOptionTransferOnly")]
        public bool ConsultOptionTransferOnly { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("consultOptionTransferOnlySpecified")]
        public bool ConsultOptionTransferOnlySpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("consultOptionConferenceOnly")]
        public bool ConsultOptionConferenceOnly { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("consultOptionConferenceOnlySpecified")]
        public bool ConsultOptionConferenceOnlySpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("consultOptionUnrestricted")]
        public bool ConsultOptionUnrestricted { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("consultOptionUnrestrictedSpecified")]
        public bool ConsultOptionUnrestrictedSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public bool SubjectOfCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCallSpecified")]
        public bool SubjectOfCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public bool LanguagePreferences { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("languagePreferencesSpecified")]
        public bool LanguagePreferencesSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("initiatedCallInfoInAck")]
        public bool InitiatedCallInfoInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("initiatedCallInfoInAckSpecified")]
        public bool InitiatedCallInfoInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
        public bool DeviceIDOnly { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
        public bool DeviceIDOnlySpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("multiStage")]
        public bool MultiStage { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("multiStageSpecified")]
        public bool MultiStageSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("supportsAdjustmentOfMediaCharacteristics")]
        public bool SupportsAdjustmentOfMediaCharacteristics { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("supportsAdjustmentOfMediaCharacteristicsSpecified")]
        public bool SupportsAdjustmentOfMediaCharacteristicsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }
    }
}
