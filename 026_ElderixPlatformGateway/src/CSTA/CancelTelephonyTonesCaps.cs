namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CancelTelephonyTonesCaps")]
    public partial class CancelTelephonyTonesCaps : EntityBase<CancelTelephonyTonesCaps>
    {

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
        [XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool AckModelMultiStepSpecified {get;set;}
    }
}
