using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [System.Serializable]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlRoot("VoiceErrorOccurredCaps")]
    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class VoiceErrorOccurredCaps : EntityBase<VoiceErrorOccurredCaps>
    {
        [XmlElement("resource")]
        public bool Resource { get; set; }

        [XmlIgnore]
        [XmlElement("resourceSpecified")]
        public bool ResourceSpecified { get; set; }

        [XmlElement("cause")]
        public bool Cause { get; set; }

        [XmlIgnore]
        [XmlElement("causeSpecified")]
        public bool CauseSpecified { get; set; }

        [XmlElement("servicesPermitted")]
        public bool ServicesPermitted { get; set; }

        [XmlIgnore]
        [XmlElement("servicesPermittedSpecified")]
        public bool ServicesPermittedSpecified { get; set; }

        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlIgnore]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
    }
}
