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
    public class GetDisplayResponse : EntityBase<GetDisplayResponse>
    {

        /// <remarks/>
        [XmlArrayItem("displayListItem", IsNullable = false)]
        [XmlArray("displayList")]
        public List<DisplayListItem> DisplayList { get; set; }

        /// <remarks/>
        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public GetDisplayResponse()
        {
            Extensions = new CSTACommonArguments();
            DisplayList = new List<DisplayListItem>();
        }
    }

    /// <remarks/>
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("DisplayListItem")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DisplayListItem : EntityBase<DisplayListItem>
    {

        /// <remarks/>
        [XmlElement("displayID")]
        public string DisplayID { get; set; }

        /// <remarks/>
        [XmlElement("logicalRows")]
        public long LogicalRows { get; set; }

        /// <remarks/>
        [XmlElement("logicalColumns")]
        public long LogicalColumns { get; set; }

        /// <remarks/>
        [XmlElement("physicalRows")]
        public long PhysicalRows { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("physicalRowsSpecified")]
        public bool PhysicalRowsSpecified { get; set; }

        /// <remarks/>
        [XmlElement("physicalColumns")]
        public long PhysicalColumns { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("physicalColumnsSpecified")]
        public bool PhysicalColumnsSpecified { get; set; }

        /// <remarks/>
        [XmlElement("physicalBaseRowNumber")]
        public long PhysicalBaseRowNumber { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("physicalBaseRowNumberSpecified")]
        public bool PhysicalBaseRowNumberSpecified { get; set; }

        /// <remarks/>
        [XmlElement("physicalBaseColumnNumber")]
        public long PhysicalBaseColumnNumber { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("physicalBaseColumnNumberSpecified")]
        public bool PhysicalBaseColumnNumberSpecified { get; set; }

        /// <remarks/>
        [XmlElement("contentsOfDisplay")]
        public string ContentsOfDisplay { get; set; }

        private CharacterSet? _characterSet;
        /// <remarks/>
        [XmlElement("characterSet")]
        public CharacterSet CharacterSet
        {
            get => _characterSet ?? CharacterSet.ascii;
            set => _characterSet = value;
        }

        /// <remarks/>
        [XmlIgnore]

        [XmlElement("characterSetSpecified")]
        public bool CharacterSetSpecified
        {
            get
            {
                return _characterSet.HasValue;
            }
            set
            {
                if (!value)
                {
                    _characterSet = null;
                }

            }
        }
    }
}
