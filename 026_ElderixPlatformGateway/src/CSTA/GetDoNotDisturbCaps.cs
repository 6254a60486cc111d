namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("GetDoNotDisturbCaps")]
    public class GetDoNotDisturbCaps : EntityBase<GetDoNotDisturbCaps>
    {
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlIgnore()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("callOriginParameterInAck")]
        public bool CallOriginParameterInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("callOriginParameterInAckSpecified")]
        public bool CallOriginParameterInAckSpecified { get; set; }

        [XmlElement("callOriginInternInAck")]
        public bool CallOriginInternInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("callOriginInternInAckSpecified")]
        public bool CallOriginInternInAckSpecified { get; set; }

        [XmlElement("callOriginExternInAck")]
        public bool CallOriginExternInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("callOriginExternInAckSpecified")]
        public bool CallOriginExternInAckSpecified { get; set; }

        [XmlElement("callingDeviceListInAck")]
        public bool CallingDeviceListInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("callingDeviceListInAckSpecified")]
        public bool CallingDeviceListInAckSpecified { get; set; }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }
}
