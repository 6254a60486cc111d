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
    public class GetLampInformationResponse : EntityBase<GetLampInformationResponse>
    {

        /// <remarks/>
        [XmlArrayItem("lampItem", IsNullable = false)]
        [XmlArray("lampList")]
        public List<LampItem> LampList { get; set; }

        /// <remarks/>
        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }


        public GetLampInformationResponse()
        {
            Extensions = new CSTACommonArguments();
            LampList = new List<LampItem>();
        }
    }

    /// <remarks/>
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("LampItem")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LampItem : EntityBase<LampItem>
    {

        /// <remarks/>
        [XmlElement("lamp")]
        public string Lamp { get; set; }

        /// <remarks/>
        [XmlElement("lampLabel")]
        public string LampLabel { get; set; }

        /// <remarks/>
        [XmlElement("button")]
        public string Button { get; set; }

        private short? _lampColor;
        /// <remarks/>
        [XmlElement("lampColor")]
        public short LampColor
        {
            get => _lampColor ?? 0;
            set => _lampColor = value;
        }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("lampColorSpecified")]
        public bool LampColorSpecified
        {
            get
            {
                return _lampColor.HasValue;
            }
            set
            {
                if (!value)
                {
                    _lampColor = null;
                }

            }
        }
    }
}
