namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("GetForwardingCaps")]
    public class GetForwardingCaps : EntityBase<GetForwardingCaps>
    {
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlIgnore()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("forwardListInAck")]
        public bool ForwardListInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardListInAckSpecified")]
        public bool ForwardListInAckSpecified { get; set; }

        [XmlElement("forwardListImmediateInAck")]
        public bool ForwardListImmediateInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardListImmediateInAckSpecified")]
        public bool ForwardListImmediateInAckSpecified { get; set; }

        [XmlElement("forwardListBusyInAck")]
        public bool ForwardListBusyInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardListBusyInAckSpecified")]
        public bool ForwardListBusyInAckSpecified { get; set; }

        [XmlElement("forwardListDNDInAck")]
        public bool ForwardListDNDInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardListDNDInAckSpecified")]
        public bool ForwardListDNDInAckSpecified { get; set; }

        [XmlElement("forwardListNoAnsInAck")]
        public bool ForwardListNoAnsInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardListNoAnsInAckSpecified")]
        public bool ForwardListNoAnsInAckSpecified { get; set; }

        [XmlElement("forwardListBusyIntInAck")]
        public bool ForwardListBusyIntInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardListBusyIntInAckSpecified")]
        public bool ForwardListBusyIntInAckSpecified { get; set; }

        [XmlElement("forwardListBusyExtInAck")]
        public bool ForwardListBusyExtInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardListBusyExtInAckSpecified")]
        public bool ForwardListBusyExtInAckSpecified { get; set; }

        [XmlElement("forwardListDNDIntInAck")]
        public bool ForwardListDNDIntInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardListDNDIntInAckSpecified")]
        public bool ForwardListDNDIntInAckSpecified { get; set; }

        [XmlElement("forwardListDNDExtInAck")]
        public bool ForwardListDNDExtInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardListDNDExtInAckSpecified")]
        public bool ForwardListDNDExtInAckSpecified { get; set; }

        [XmlElement("forwardListNoAnsIntInAck")]
        public bool ForwardListNoAnsIntInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardListNoAnsIntInAckSpecified")]
        public bool ForwardListNoAnsIntInAckSpecified { get; set; }

        [XmlElement("forwardListNoAnsExtInAck")]
        public bool ForwardListNoAnsExtInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardListNoAnsExtInAckSpecified")]
        public bool ForwardListNoAnsExtInAckSpecified { get; set; }

        [XmlElement("forwardListImmIntInAck")]
        public bool ForwardListImmIntInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardListImmIntInAckSpecified")]
        public bool ForwardListImmIntInAckSpecified { get; set; }

        [XmlElement("forwardListImmExtInAck")]
        public bool ForwardListImmExtInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardListImmExtInAckSpecified")]
        public bool ForwardListImmExtInAckSpecified { get; set; }

        [XmlElement("forwardDNInAck")]
        public bool ForwardDNInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardDNInAckSpecified")]
        public bool ForwardDNInAckSpecified { get; set; }

        [XmlElement("forwardDefaultInAck")]
        public bool ForwardDefaultInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardDefaultInAckSpecified")]
        public bool ForwardDefaultInAckSpecified { get; set; }

        [XmlElement("forwardDefaultTypeAndDNInAck")]
        public bool ForwardDefaultTypeAndDNInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardDefaultTypeAndDNInAckSpecified")]
        public bool ForwardDefaultTypeAndDNInAckSpecified { get; set; }

        [XmlElement("forwardDefaultTypeInAck")]
        public bool ForwardDefaultTypeInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardDefaultTypeInAckSpecified")]
        public bool ForwardDefaultTypeInAckSpecified { get; set; }

        [XmlElement("forwardDefaultDNInAck")]
        public bool ForwardDefaultDNInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("forwardDefaultDNInAckSpecified")]
        public bool ForwardDefaultDNInAckSpecified { get; set; }

        [XmlElement("ringCountInAck")]
        public bool RingCountInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("ringCountInAckSpecified")]
        public bool RingCountInAckSpecified { get; set; }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }
}
