using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [System.Serializable]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlRoot("VendorSpecificEvtsList")]
    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class VendorSpecificEvtsList : EntityBase<VendorSpecificEvtsList>
    {
        [XmlElement("privateEvent")]
        public PrivateEventCaps PrivateEvent { get; set; }

        public VendorSpecificEvtsList ()
        {
			PrivateEvent = new PrivateEventCaps();
        }
    }
}
