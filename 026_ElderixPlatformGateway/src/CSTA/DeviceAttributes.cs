using System.Diagnostics;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DeviceAttributes")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DeviceAttributes : EntityBase<DeviceAttributes> {
        [System.Xml.Serialization.XmlElementAttribute("mediaAccessDevice")]
        public bool MediaAccessDevice { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaAccessDeviceSpecified")]
        public bool MediaAccessDeviceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("routeingDevice")]
        public bool RouteingDevice { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("routeingDeviceSpecified")]
        public bool RouteingDeviceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("groupACD")]
        public bool GroupACD { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("groupACDSpecified")]
        public bool GroupACDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("groupHunt")]
        public bool GroupHunt { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("groupHuntSpecified")]
        public bool GroupHuntSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("groupPick")]
        public bool GroupPick { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("groupPickSpecified")]
        public bool GroupPickSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("groupUser")]
        public bool GroupUser { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("groupUserSpecified")]
        public bool GroupUserSpecified { get; set; }
    }
}
