namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("callCharacteristics", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class CallCharacteristics : EntityBase<CallCharacteristics>
    {
        [System.Xml.Serialization.XmlElementAttribute("acdCall")]
        public bool AcdCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("acdCallSpecified")]
        [XmlIgnore]
        public bool AcdCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("lowPriorityCall")]
        public bool LowPriorityCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("lowPriorityCallSpecified")]
        [XmlIgnore]
        public bool LowPriorityCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("priorityCall")]
        public bool PriorityCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("priorityCallSpecified")]
        [XmlIgnore]
        public bool PriorityCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("highPriorityCall")]
        public bool HighPriorityCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("highPriorityCallSpecified")]
        [XmlIgnore]
        public bool HighPriorityCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("maintainanceCall")]
        public bool MaintainanceCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("maintainanceCallSpecified")]
        [XmlIgnore]
        public bool MaintainanceCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("directAgent")]
        public bool DirectAgent { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("directAgentSpecified")]
        [XmlIgnore]
        public bool DirectAgentSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("assistCall")]
        public bool AssistCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("assistCallSpecified")]
        [XmlIgnore]
        public bool AssistCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("voiceUnitCall")]
        public bool VoiceUnitCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("voiceUnitCallSpecified")]
        [XmlIgnore]
        public bool VoiceUnitCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateCall")]
        public bool PrivateCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateCallSpecified")]
        [XmlIgnore]
        public bool PrivateCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("personalCall")]
        public bool PersonalCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("personalCallSpecified")]
        [XmlIgnore]
        public bool PersonalCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("sensitiveCall")]
        public bool SensitiveCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("sensitiveCallSpecified")]
        [XmlIgnore]
        public bool SensitiveCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("confidentialCall")]
        public bool ConfidentialCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("confidentialCallSpecified")]
        [XmlIgnore]
        public bool ConfidentialCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("encryptedCall")]
        public bool EncryptedCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("encryptedCallSpecified")]
        [XmlIgnore]
        public bool EncryptedCallSpecified { get; set; }
    }
}
