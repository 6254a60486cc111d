using System;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SendStoredCDRsCaps")]
	[Serializable()]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public class SendStoredCDRsCaps : EntityBase<SendStoredCDRsCaps>
    {
        [XmlElement("timePeriod")]
        public System.Boolean TimePeriod { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("timePeriodSpecified")]
        public System.Boolean TimePeriodSpecified { get; set; }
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
