namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GenerateDigitsCaps")]
    public partial class GenerateDigitsCaps : EntityBase<GenerateDigitsCaps>
    {

        /// <remarks/>
        [XmlElement("digitModeDTMF")]
        public bool DigitModeDTMF {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool DigitModeDTMFSpecified {get;set;}

        /// <remarks/>
        [XmlElement("digitModePulse")]
        public bool DigitModePulse {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool DigitModePulseSpecified {get;set;}

        /// <remarks/>
        [XmlElement("toneDuration")]
        public bool ToneDuration {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool ToneDurationSpecified {get;set;}

        /// <remarks/>
        [XmlElement("pulseRate")]
        public bool PulseRate {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool PulseRateSpecified {get;set;}

        /// <remarks/>
        [XmlElement("pauseDuration")]
        public bool PauseDuration {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool PauseDurationSpecified {get;set;}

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
        [XmlElement("deviceIDOnly")]
        public bool DeviceIDOnly {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool DeviceIDOnlySpecified {get;set;}

        /// <remarks/>
        [XmlElement("supportsDTMFTonesABCD")]
        public bool SupportsDTMFTonesABCD {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool SupportsDTMFTonesABCDSpecified {get;set;}

        /// <remarks/>
        [XmlElement("supportsPauseToneChar")]
        public bool SupportsPauseToneChar {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool SupportsPauseToneCharSpecified {get;set;}

        /// <remarks/>
        [XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep {get;set;}

        /// <remarks/>
        [XmlIgnore()]
        public bool AckModelMultiStepSpecified {get;set;}
    }
}
