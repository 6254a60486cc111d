namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SendMessageCaps")]
    public class SendMessageCaps : EntityBase<SendMessageCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("accountCode")]
        public bool AccountCode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("accountCodeSpecified")]
        public bool AccountCodeSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("authCode")]
        public bool AuthCode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("authCodeSpecified")]
        public bool AuthCodeSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public bool CorrelatorData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("correlatorDataSpecified")]
        public bool CorrelatorDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public bool UserData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("userDataSpecified")]
        public bool UserDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public bool CallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSpecified")]
        public bool CallCharacteristicsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsACDCall")]
        public bool CallCharacteristicsACDCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsACDCallSpecified")]
        public bool CallCharacteristicsACDCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsLowPriorityCall")]
        public bool CallCharacteristicsLowPriorityCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsLowPriorityCallSpecified")]
        public bool CallCharacteristicsLowPriorityCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPriorityCall")]
        public bool CallCharacteristicsPriorityCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPriorityCallSpecified")]
        public bool CallCharacteristicsPriorityCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsHighPriorityCall")]
        public bool CallCharacteristicsHighPriorityCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsHighPriorityCallSpecified")]
        public bool CallCharacteristicsHighPriorityCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsMaintenanceCall")]
        public bool CallCharacteristicsMaintenanceCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsMaintenanceCallSpecified")]
        public bool CallCharacteristicsMaintenanceCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsDirectAgent")]
        public bool CallCharacteristicsDirectAgent { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsDirectAgentSpecified")]
        public bool CallCharacteristicsDirectAgentSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsAssistCall")]
        public bool CallCharacteristicsAssistCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsAssistCallSpecified")]
        public bool CallCharacteristicsAssistCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsVoiceUnitCall")]
        public bool CallCharacteristicsVoiceUnitCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsVoiceUnitCallSpecified")]
        public bool CallCharacteristicsVoiceUnitCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPrivateCall")]
        public bool CallCharacteristicsPrivateCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPrivateCallSpecified")]
        public bool CallCharacteristicsPrivateCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPersonalCall")]
        public bool CallCharacteristicsPersonalCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPersonalCallSpecified")]
        public bool CallCharacteristicsPersonalCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSensitiveCall")]
        public bool CallCharacteristicsSensitiveCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSensitiveCallSpecified")]
        public bool CallCharacteristicsSensitiveCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsConfidentialCall")]
        public bool CallCharacteristicsConfidentialCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsConfidentialCallSpecified")]
        public bool CallCharacteristicsConfidentialCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsEncryptedCall")]
        public bool CallCharacteristicsEncryptedCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsEncryptedCallSpecified")]
        public bool CallCharacteristicsEncryptedCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristicsSpecified")]
        public bool MediaCallCharacteristicsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public bool SubjectOfCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCallSpecified")]
        public bool SubjectOfCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public bool LanguagePreferences { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("languagePreferencesSpecified")]
        public bool LanguagePreferencesSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }
}
