using System;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("VendorSpecificServList")]
	[Serializable()]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public class VendorSpecificServList : EntityBase<VendorSpecificServList>
    {

        public VendorSpecificServList()
        {
            this.PrivateDataVersionSelection =
                new PrivateDataVersionSelectionCaps();
            this.Escape =
                new EscapeCaps();
            this.EscapeRegisterAbort =
                new EscapeRegisterAbortCaps();
            this.EscapeRegisterCancel =
                new EscapeRegisterCancelCaps();
            this.EscapeRegister =
                new EscapeRegisterCaps();
        }
        [XmlElement("escapeRegister")]
        public EscapeRegisterCaps EscapeRegister { get; set; }

        [XmlElement("escapeRegisterCancel")]
        public EscapeRegisterCancelCaps EscapeRegisterCancel { get; set; }

        [XmlElement("escapeRegisterAbort")]
        public EscapeRegisterAbortCaps EscapeRegisterAbort { get; set; }

        [XmlElement("escape")]
        public EscapeCaps Escape { get; set; }

        [XmlElement("privateDataVersionSelection")]
        public PrivateDataVersionSelectionCaps PrivateDataVersionSelection { get; set; }
    }
}
