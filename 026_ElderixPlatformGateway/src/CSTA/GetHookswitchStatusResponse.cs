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
    public class GetHookswitchStatusResponse : EntityBase<GetHookswitchStatusResponse>
    {

        /// <remarks/>
        [XmlArrayItem("hookswitchStatusItem", IsNullable = false)]
        [XmlArray("hookswitchStatusList")]
        public List<HookswitchStatusItem> HookswitchStatusList { get; set; }

        /// <remarks/>
        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public GetHookswitchStatusResponse()
        {
            Extensions = new CSTACommonArguments();
            HookswitchStatusList = new List<HookswitchStatusItem>();
        }
    }

    /// <remarks/>
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("HookswitchStatusItem")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HookswitchStatusItem : EntityBase<HookswitchStatusItem>
    {

        /// <remarks/>
        [XmlElement("hookswitch")]
        public string Hookswitch { get; set; }

        /// <remarks/>
        [XmlElement("hookswitchOnHook")]
        public bool HookswitchOnHook { get; set; }
    }
}
