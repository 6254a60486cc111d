namespace Elderix.PlatformGateway.CSTA
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <remarks/>
    [XmlType(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetButtonInformationResponse : EntityBase<GetButtonInformationResponse>
    {

        /// <remarks/>
        [XmlArrayItem("buttonItem", IsNullable = false)]
        [XmlArray("buttonList")]
        public List<ButtonItem> ButtonList { get; set; }

        /// <remarks/>
        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public GetButtonInformationResponse()
        {
            Extensions = new CSTACommonArguments();
            ButtonList = new List<ButtonItem>();
        }
    }

    /// <remarks/>
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("ButtonItem")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ButtonItem : EntityBase<ButtonItem>
    {

        /// <remarks/>
        [XmlElement("button")]
        public string Button { get; set; }

        /// <remarks/>
        [XmlElement("buttonLabel")]
        public string ButtonLabel { get; set; }

        /// <remarks/>
        [XmlElement("buttonLabelSettable")]
        public bool ButtonLabelSettable { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("buttonLabelSettableSpecified")]
        public bool ButtonLabelSettableSpecified { get; set; }

        /// <remarks/>
        [XmlElement("buttonFunction")]
        public string ButtonFunction { get; set; }

        /// <remarks/>
        [XmlElement("buttonAssociatedNumber")]
        public DeviceID ButtonAssociatedNumber { get; set; }

        /// <remarks/>
        [XmlElement("buttonAssociatedNumberSettable")]
        public bool ButtonAssociatedNumberSettable { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("buttonAssociatedNumberSettableSpecified")]
        public bool ButtonAssociatedNumberSettableSpecified { get; set; }

        /// <remarks/>
        [XmlElement("buttonPressIndicator")]
        public bool ButtonPressIndicator { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("buttonPressIndicatorSpecified")]
        public bool ButtonPressIndicatorSpecified { get; set; }

        /// <remarks/>
        [XmlArrayItem("lampID", IsNullable = false)]
        [XmlArray("lampList")]
        public List<string> LampList { get; set; }
        public ButtonItem()
        {
            ButtonAssociatedNumber = new DeviceID();
        }
    }
}
