using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [System.Serializable]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlRoot("GroupDeviceAttributes")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class GroupDeviceAttributes : EntityBase<GroupDeviceAttributes>
    {
        [XmlElement("acd")]
        public bool Acd { get; set; }

        [XmlIgnore]
        [XmlElement("acdSpecified")]
        public bool AcdSpecified { get; set; }

        [XmlElement("hunt")]
        public bool Hunt { get; set; }

        [XmlIgnore]
        [XmlElement("huntSpecified")]
        public bool HuntSpecified { get; set; }

        [XmlElement("pick")]
        public bool Pick { get; set; }

        [XmlIgnore]
        [XmlElement("pickSpecified")]
        public bool PickSpecified { get; set; }

        [XmlElement("user")]
        public bool User { get; set; }

        [XmlIgnore]
        [XmlElement("userSpecified")]
        public bool UserSpecified { get; set; }

        [XmlElement("agent")]
        public bool Agent { get; set; }

        [XmlIgnore]
        [XmlElement("agentSpecified")]
        public bool AgentSpecified { get; set; }

        [XmlElement("other")]
        public bool Other { get; set; }

        [XmlIgnore]
        [XmlElement("otherSpecified")]
        public bool OtherSpecified { get; set; }
    }
}
