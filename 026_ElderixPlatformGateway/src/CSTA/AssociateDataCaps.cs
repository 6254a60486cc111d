namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("AssociateDataCaps")]
    public partial class AssociateDataCaps : EntityBase<AssociateDataCaps>
    {

        /// <remarks/>
        [XmlElement("accountCode")]
        public bool AccountCode {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool AccountCodeSpecified {get;set;}

        /// <remarks/>
        [XmlElement("authCode")]
        public bool AuthCode {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool AuthCodeSpecified {get;set;}

        /// <remarks/>
        [XmlElement("correlatorData")]
        public bool CorrelatorData {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool CorrelatorDataSpecified {get;set;}

        /// <remarks/>
        [XmlElement("callQualifyingData")]
        public bool CallQualifyingData {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool CallQualifyingDataSpecified {get;set;}

        /// <remarks/>
        [XmlElement("callCharacteristics")]
        public bool CallCharacteristics {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool CallCharacteristicsSpecified {get;set;}

        /// <remarks/>
        [XmlElement("subjectOfCall")]
        public bool SubjectOfCall {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool SubjectOfCallSpecified {get;set;}

        /// <remarks/>
        [XmlElement("languagePreferences")]
        public bool LanguagePreferences {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool LanguagePreferencesSpecified {get;set;}

        /// <remarks/>
        [XmlElement("privateData")]
        public bool PrivateData {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool PrivateDataSpecified {get;set;}

        /// <remarks/>
        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool PrivateDataInAckSpecified {get;set;}

        /// <remarks/>
        [XmlElement("deviceIDOnly")]
        public bool DeviceIDOnly {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool DeviceIDOnlySpecified {get;set;}

        /// <remarks/>
        [XmlElement("rejectsRequestsWithOldConnectionID")]
        public bool RejectsRequestsWithOldConnectionID {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool RejectsRequestsWithOldConnectionIDSpecified {get;set;}

        /// <remarks/>
        [XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool AckModelMultiStepSpecified {get;set;}

        /// <remarks/>
        [XmlElement("deviceInfo")]
        public bool DeviceInfo {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool DeviceInfoSpecified {get;set;}
    }
}
