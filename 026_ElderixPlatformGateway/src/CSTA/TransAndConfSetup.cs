using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [System.Serializable]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlRoot("TransAndConfSetup")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class TransAndConfSetup : EntityBase<TransAndConfSetup>
    {
        [XmlElement("consultationCall")]
        public bool ConsultationCall { get; set; }

        [XmlIgnore]
        [XmlElement("consultationCallSpecified")]
        public bool ConsultationCallSpecified { get; set; }

        [XmlElement("holdCallMakeCall")]
        public bool HoldCallMakeCall { get; set; }

        [XmlIgnore]
        [XmlElement("holdCallMakeCallSpecified")]
        public bool HoldCallMakeCallSpecified { get; set; }

        [XmlElement("alternateCall")]
        public bool AlternateCall { get; set; }

        [XmlIgnore]
        [XmlElement("alternateCallSpecified")]
        public bool AlternateCallSpecified { get; set; }

        [XmlElement("twoCallsInHold")]
        public bool TwoCallsInHold { get; set; }

        [XmlIgnore]
        [XmlElement("twoCallsInHoldSpecified")]
        public bool TwoCallsInHoldSpecified { get; set; }

        [XmlElement("twoCallsInConnected")]
        public bool TwoCallsInConnected { get; set; }

        [XmlIgnore]
        [XmlElement("twoCallsInConnectedSpecified")]
        public bool TwoCallsInConnectedSpecified { get; set; }
    }
}
