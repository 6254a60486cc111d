namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SingleStepConferenceCaps")]
    public class SingleStepConferenceCaps : EntityBase<SingleStepConferenceCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("participationTypeActive")]
        public bool ParticipationTypeActive { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("participationTypeActiveSpecified")]
        public bool ParticipationTypeActiveSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("participationTypeSilent")]
        public bool ParticipationTypeSilent { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("participationTypeSilentSpecified")]
        public bool ParticipationTypeSilentSpecified { get; set; }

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

        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public bool UserData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("userDataSpecified")]
        public bool UserDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("conferencedCallInfoInAck")]
        public bool ConferencedCallInfoInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("conferencedCallInfoInAckSpecified")]
        public bool ConferencedCallInfoInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
        public bool DeviceIDOnly { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
        public bool DeviceIDOnlySpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }
    }
}
