namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DeflectCallCaps")]
    public class DeflectCallCaps : EntityBase<DeflectCallCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("alerting")]
        public bool Alerting { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("alertingSpecified")]
        public bool AlertingSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("connected")]
        public bool Connected { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("connectedSpecified")]
        public bool ConnectedSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("failed")]
        public bool Failed { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("failedSpecified")]
        public bool FailedSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("hold")]
        public bool Hold { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("holdSpecified")]
        public bool HoldSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("queued")]
        public bool Queued { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("queuedSpecified")]
        public bool QueuedSpecified { get; set; }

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

        [System.Xml.Serialization.XmlElementAttribute("reason")]
        public bool Reason { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("reasonSpecified")]
        public bool ReasonSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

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

        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsinRequest")]
        public bool CallCharacteristicsinRequest { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsinRequestSpecified")]
        public bool CallCharacteristicsinRequestSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("multipleDeviceIDsInNewDestination")]
        public bool MultipleDeviceIDsInNewDestination { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [System.Xml.Serialization.XmlElementAttribute("multipleDeviceIDsInNewDestinationSpecified")]
        public bool MultipleDeviceIDsInNewDestinationSpecified { get; set; }
    }
}
