namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;


    /// <remarks/>
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("RetryValue")]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RetryValue : EntityBase<RetryValue>
    {

        /// <remarks/>

        [System.Xml.Serialization.XmlElementAttribute("noCountAvailable", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("noListAvailable", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("retryCount", typeof(long))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item
        {
            get;
            set;
        }

        /// <remarks/>

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ItemElementName")]
        public ItemChoiceType5 ItemElementName
        {
            get;
            set;
        }
    }
}
