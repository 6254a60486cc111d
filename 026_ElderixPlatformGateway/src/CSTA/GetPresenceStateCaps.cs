namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("GetPresenceStateCaps")]
    public class GetPresenceStateCaps : EntityBase<GetPresenceStateCaps>
    {
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlIgnore()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("fromTimeInAck")]
        public bool FromTimeInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("fromTimeInAckSpecified")]
        public bool FromTimeInAckSpecified { get; set; }

        [XmlElement("untilTimeInAck")]
        public bool UntilTimeInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("untilTimeInAckSpecified")]
        public bool UntilTimeInAckSpecified { get; set; }

        [XmlElement("placeInAck")]
        public bool PlaceInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("placeInAckSpecified")]
        public bool PlaceInAckSpecified { get; set; }

        [XmlElement("moodInAck")]
        public bool MoodInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("moodInAckSpecified")]
        public bool MoodInAckSpecified { get; set; }

        [XmlElement("namedPresenceStateInAck")]
        public bool NamedPresenceStateInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("namedPresenceStateInAckSpecified")]
        public bool NamedPresenceStateInAckSpecified { get; set; }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }
}
