namespace Elderix.PlatformGateway.CSTA
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DisplayUpdatedCaps")]
    public class DisplayUpdatedCaps : EntityBase<DisplayUpdatedCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("characterSetASCII")]
        public bool CharacterSetASCII { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("characterSetASCIISpecified")]
        public bool CharacterSetASCIISpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("characterSetUnicode")]
        public bool CharacterSetUnicode { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("characterSetUnicodeSpecified")]
        public bool CharacterSetUnicodeSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("characterSetProprietary")]
        public bool CharacterSetProprietary { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("characterSetProprietarySpecified")]
        public bool CharacterSetProprietarySpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
    }
}
