namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ServiceInitiatedCaps")]
    public class ServiceInitiatedCaps : EntityBase<ServiceInitiatedCaps>
    {
        [XmlElement("servicesPermitted")]
        public bool ServicesPermitted { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("servicesPermittedSpecified")]
        public bool ServicesPermittedSpecified { get; set; }

        [XmlElement("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristicsSpecified")]
        public bool MediaCallCharacteristicsSpecified { get; set; }

        [XmlElement("callCharacteristics")]
        public bool CallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSpecified")]
        public bool CallCharacteristicsSpecified { get; set; }

        [XmlElement("initiatedConnectionInfo")]
        public bool InitiatedConnectionInfo { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("initiatedConnectionInfoSpecified")]
        public bool InitiatedConnectionInfoSpecified { get; set; }

        [XmlElement("netwCallingDevice")]
        public bool NetwCallingDevice { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("netwCallingDeviceSpecified")]
        public bool NetwCallingDeviceSpecified { get; set; }

        [XmlElement("netwCalledDevice")]
        public bool NetwCalledDevice { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("netwCalledDeviceSpecified")]
        public bool NetwCalledDeviceSpecified { get; set; }

        [XmlElement("subjectOfCall")]
        public bool SubjectOfCall { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCallSpecified")]
        public bool SubjectOfCallSpecified { get; set; }

        [XmlElement("messageInfo")]
        public bool MessageInfo { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("messageInfoSpecified")]
        public bool MessageInfoSpecified { get; set; }

        [XmlElement("languagePreferences")]
        public bool LanguagePreferences { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("languagePreferencesSpecified")]
        public bool LanguagePreferencesSpecified { get; set; }

        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("calledDevice")]
        public bool CalledDevice { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("calledDeviceSpecified")]
        public bool CalledDeviceSpecified { get; set; }

        [XmlElement("locationInfoList")]
        public bool LocationInfoList { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("locationInfoListSpecified")]
        public bool LocationInfoListSpecified { get; set; }
    }
}
