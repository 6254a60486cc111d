using System.Diagnostics;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetSwitchingFunctionDevices : EntityBase<GetSwitchingFunctionDevices> {
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceID")]
        public DeviceID RequestedDeviceID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        private System.Nullable<ReqDeviceCategory> _requestedDeviceCategory;

        public GetSwitchingFunctionDevices() {
            Extensions = new CSTACommonArguments();
            RequestedDeviceID = new DeviceID();
        }

        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategory")]
        public ReqDeviceCategory RequestedDeviceCategory {
            get {
                if ((this._requestedDeviceCategory.HasValue == true)) {
                    return this._requestedDeviceCategory.Value;
                }
                else {
                    return ReqDeviceCategory.acd;
                }
            }
            set {
                this._requestedDeviceCategory = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategorySpecified")]
        public bool RequestedDeviceCategorySpecified {
            get {
                return this._requestedDeviceCategory.HasValue;
            }
            set {
                if ((value == false)) {
                    this._requestedDeviceCategory = null;
                }
            }
        }
    }
}
