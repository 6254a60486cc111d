using System.Diagnostics;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ChangeSysStatFilter : EntityBase<ChangeSysStatFilter> {
        [System.Xml.Serialization.XmlElementAttribute("sysStatRegisterID")]
        public string SysStatRegisterID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilter")]
        public StatusFilterList RequestedStatusFilter { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public ChangeSysStatFilter() {
            Extensions = new CSTACommonArguments();
            RequestedStatusFilter = new StatusFilterList();
        }
    }
}
