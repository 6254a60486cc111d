using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [System.Serializable]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlRoot("MiscMonitorCaps")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class MiscMonitorCaps : EntityBase<MiscMonitorCaps>
    {
        [XmlElement("groupInclusivModel")]
        public bool GroupInclusivModel { get; set; }

        [XmlIgnore]
        [XmlElement("groupInclusivModelSpecified")]
        public bool GroupInclusivModelSpecified { get; set; }

        [XmlElement("groupExclusiveModel")]
        public bool GroupExclusiveModel { get; set; }

        [XmlIgnore]
        [XmlElement("groupExclusiveModelSpecified")]
        public bool GroupExclusiveModelSpecified { get; set; }

        [XmlElement("monitorPhysicalElement")]
        public bool MonitorPhysicalElement { get; set; }

        [XmlIgnore]
        [XmlElement("monitorPhysicalElementSpecified")]
        public bool MonitorPhysicalElementSpecified { get; set; }

        [XmlElement("acdDeviceInclusiv")]
        public bool AcdDeviceInclusiv { get; set; }

        [XmlIgnore]
        [XmlElement("acdDeviceInclusivSpecified")]
        public bool AcdDeviceInclusivSpecified { get; set; }

        [XmlElement("acdDeviceExclusiv")]
        public bool AcdDeviceExclusiv { get; set; }

        [XmlIgnore]
        [XmlElement("acdDeviceExclusivSpecified")]
        public bool AcdDeviceExclusivSpecified { get; set; }
    }
}
