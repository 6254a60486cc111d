namespace Elderix.PlatformGateway.CSTA
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ButtonPressEventCaps")]
    public class ButtonPressEventCaps : EntityBase<ButtonPressEventCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("buttonLabel")]
        public bool ButtonLabel { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("buttonLabelSpecified")]
        public bool ButtonLabelSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("buttonAssociatedNumber")]
        public bool ButtonAssociatedNumber { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("buttonAssociatedNumberSpecified")]
        public bool ButtonAssociatedNumberSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
    }
}
