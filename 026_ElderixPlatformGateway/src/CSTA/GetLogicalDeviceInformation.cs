using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [System.Serializable]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlRoot(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class GetLogicalDeviceInformation : EntityBase<GetLogicalDeviceInformation>
    {
        [XmlElement("device")]
        public DeviceID Device { get; set; }

        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public GetLogicalDeviceInformation ()
        {
			Extensions = new CSTACommonArguments();
			Device = new DeviceID();
        }
    }
}
