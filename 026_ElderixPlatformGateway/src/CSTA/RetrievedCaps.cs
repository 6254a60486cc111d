namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("RetrievedCaps")]
    public class RetrievedCaps : EntityBase<RetrievedCaps>
    {
        [XmlElement("correlatorData")]
        public bool CorrelatorData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("correlatorDataSpecified")]
        public bool CorrelatorDataSpecified { get; set; }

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

        [XmlElement("retrievedConnectionInfo")]
        public bool RetrievedConnectionInfo { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("retrievedConnectionInfoSpecified")]
        public bool RetrievedConnectionInfoSpecified { get; set; }

        [XmlElement("callLinkageData")]
        public bool CallLinkageData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callLinkageDataSpecified")]
        public bool CallLinkageDataSpecified { get; set; }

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

        [XmlElement("locationInfoList")]
        public bool LocationInfoList { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("locationInfoListSpecified")]
        public bool LocationInfoListSpecified { get; set; }
    }
}
