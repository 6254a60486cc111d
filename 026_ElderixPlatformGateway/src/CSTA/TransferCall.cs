namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class TransferCall : EntityBase<TransferCall> {
        
        [System.Xml.Serialization.XmlElementAttribute("heldCall")]
        public ConnectionID HeldCall { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("activeCall")]
        public ConnectionID ActiveCall { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public TransferCall() {
            Extensions = new CSTACommonArguments();
            ActiveCall = new ConnectionID();
            HeldCall = new ConnectionID();
        }
    }
}
