using System.Diagnostics;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetSwitchingFunctionDevicesResponse : EntityBase<GetSwitchingFunctionDevicesResponse> {
        [System.Xml.Serialization.XmlElementAttribute("serviceCrossRefID")]
        public string ServiceCrossRefID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public GetSwitchingFunctionDevicesResponse() {
            Extensions = new CSTACommonArguments();
        }
    }
}
