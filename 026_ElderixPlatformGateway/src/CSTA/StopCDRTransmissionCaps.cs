using System;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("StopCDRTransmissionCaps")]
	[Serializable()]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public class StopCDRTransmissionCaps : EntityBase<StopCDRTransmissionCaps>
    {
        [XmlElement("cdrTermReasonEndOfData")]
        public System.Boolean CdrTermReasonEndOfData { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("cdrTermReasonEndOfDataSpecified")]
        public System.Boolean CdrTermReasonEndOfDataSpecified { get; set; }
        [XmlElement("cdrTermReasonError")]
        public System.Boolean CdrTermReasonError { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("cdrTermReasonErrorSpecified")]
        public System.Boolean CdrTermReasonErrorSpecified { get; set; }
        [XmlElement("cdrTermReasonThresholdReached")]
        public System.Boolean CdrTermReasonThresholdReached { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("cdrTermReasonThresholdReachedSpecified")]
        public System.Boolean CdrTermReasonThresholdReachedSpecified { get; set; }
        [XmlElement("cdrTermReasonOther")]
        public System.Boolean CdrTermReasonOther { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("cdrTermReasonOtherSpecified")]
        public System.Boolean CdrTermReasonOtherSpecified { get; set; }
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
        [XmlElement("swFunctionSupportsSending")]
        public System.Boolean SwFunctionSupportsSending { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("swFunctionSupportsSendingSpecified")]
        public System.Boolean SwFunctionSupportsSendingSpecified { get; set; }
        [XmlElement("swFunctionSupportsReceiving")]
        public System.Boolean SwFunctionSupportsReceiving { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("swFunctionSupportsReceivingSpecified")]
        public System.Boolean SwFunctionSupportsReceivingSpecified { get; set; }
    }
}
