using System;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("StartCDRTransmissionCaps")]
	[Serializable()]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public class StartCDRTransmissionCaps : EntityBase<StartCDRTransmissionCaps>
    {
        [XmlElement("transferModeTransferAtEndOfCall")]
        public System.Boolean TransferModeTransferAtEndOfCall { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("transferModeTransferAtEndOfCallSpecified")]
        public System.Boolean TransferModeTransferAtEndOfCallSpecified { get; set; }
        [XmlElement("transferModeTransferOnRequest")]
        public System.Boolean TransferModeTransferOnRequest { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("transferModeTransferOnRequestSpecified")]
        public System.Boolean TransferModeTransferOnRequestSpecified { get; set; }
        [XmlElement("transferModeTransferOnThresholdReached")]
        public System.Boolean TransferModeTransferOnThresholdReached { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("transferModeTransferOnThresholdReachedSpecified")]
        public System.Boolean TransferModeTransferOnThresholdReachedSpecified { get; set; }
        [XmlElement("privateData")]
        public System.Boolean PrivateData { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("privateDataSpecified")]
        public System.Boolean PrivateDataSpecified { get; set; }
        [XmlElement("privateDataInAck")]
        public System.Boolean PrivateDataInAck { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("privateDataInAckSpecified")]
        public System.Boolean PrivateDataInAckSpecified { get; set; }
    }
}
