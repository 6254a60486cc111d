using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Elderix.PlatformGateway.CSTA {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DeviceListDevice")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DeviceListDevice : EntityBase<DeviceListDevice> {
        [System.Xml.Serialization.XmlElementAttribute("deviceID")]
        public DeviceID DeviceID { get; set; }

        [DefaultValue(Elderix.PlatformGateway.CSTA.DeviceCategory.station)]
        [System.Xml.Serialization.XmlElementAttribute("deviceCategory")]
        public DeviceCategory DeviceCategory { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deviceAttributes")]
        public DeviceAttributes DeviceAttributes { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deviceModelName")]
        public string DeviceModelName { get; set; }

        private System.Nullable<NamedDeviceTypes> _namedDeviceTypes;

        [System.Xml.Serialization.XmlElementAttribute("nidGroup")]
        public DeviceID NidGroup { get; set; }

        public DeviceListDevice() {
            NidGroup = new DeviceID();
            this.DeviceAttributes = new Elderix.PlatformGateway.CSTA.DeviceAttributes();
            this.DeviceID = new Elderix.PlatformGateway.CSTA.DeviceID();
            this.DeviceCategory = Elderix.PlatformGateway.CSTA.DeviceCategory.station;
        }

        [System.Xml.Serialization.XmlElementAttribute("namedDeviceTypes")]
        public NamedDeviceTypes NamedDeviceTypes {
            get {
                if ((this._namedDeviceTypes.HasValue == true)) {
                    return this._namedDeviceTypes.Value;
                }
                else {
                    return NamedDeviceTypes.acd;
                }
            }
            set {
                this._namedDeviceTypes = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("namedDeviceTypesSpecified")]
        public bool NamedDeviceTypesSpecified {
            get {
                return this._namedDeviceTypes.HasValue;
            }
            set {
                if ((value == false)) {
                    this._namedDeviceTypes = null;
                }
            }
        }
    }
}
