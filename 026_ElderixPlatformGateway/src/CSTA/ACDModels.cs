using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [System.Serializable]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlRoot("ACDModels")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class ACDModels : EntityBase<ACDModels>
    {
        [XmlElement("visibleACDRelatedDevices")]
        public bool VisibleACDRelatedDevices { get; set; }

        [XmlIgnore]
        [XmlElement("visibleACDRelatedDevicesSpecified")]
        public bool VisibleACDRelatedDevicesSpecified { get; set; }

        [XmlElement("nonVisibleACDRelatedDevices")]
        public bool NonVisibleACDRelatedDevices { get; set; }

        [XmlIgnore]
        [XmlElement("nonVisibleACDRelatedDevicesSpecified")]
        public bool NonVisibleACDRelatedDevicesSpecified { get; set; }
    }
}
