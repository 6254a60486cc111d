using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Elderix.PlatformGateway.CSTA {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SwitchingFunctionDevices : EntityBase<SwitchingFunctionDevices> {
        [System.Xml.Serialization.XmlElementAttribute("serviceCrossRefID")]
        public string ServiceCrossRefID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("segmentID")]
        public long SegmentID { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("segmentIDSpecified")]
        public bool SegmentIDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("lastSegment")]
        public bool LastSegment { get; set; }

        [System.Xml.Serialization.XmlArrayAttribute("deviceList")]
        [System.Xml.Serialization.XmlArrayItemAttribute("device", IsNullable=false)]
        public System.Collections.Generic.List<DeviceListDevice> DeviceList { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public SwitchingFunctionDevices() {
            Extensions = new CSTACommonArguments();
            DeviceList = new System.Collections.Generic.List<DeviceListDevice>();
        }
    }
}
