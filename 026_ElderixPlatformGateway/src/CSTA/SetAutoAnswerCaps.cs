namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("SetAutoAnswerCaps")]
    public class SetAutoAnswerCaps : EntityBase<SetAutoAnswerCaps>
    {
        [XmlElement("numberOfRings")]
        public bool NumberOfRings { get; set; }

        [XmlIgnore()]
        [XmlElement("numberOfRingsSpecified")]
        public bool NumberOfRingsSpecified { get; set; }

        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlIgnore()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        [XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [XmlIgnore()]
        [XmlElement("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }
    }
}
