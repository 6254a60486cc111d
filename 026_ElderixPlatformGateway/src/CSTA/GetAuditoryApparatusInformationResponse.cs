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
    public class GetAuditoryApparatusInformationResponse : EntityBase<GetAuditoryApparatusInformationResponse>
    {

        /// <remarks/>
        [XmlArrayItem("auditoryApparatusItem", IsNullable = false)]
        [XmlArray("auditoryApparatusList")]
        public List<AuditoryApparatusItem> AuditoryApparatusList { get; set; }

        /// <remarks/>
        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public GetAuditoryApparatusInformationResponse()
        {
            Extensions = new CSTACommonArguments();
            AuditoryApparatusList = new List<AuditoryApparatusItem>();
        }
    }

    /// <remarks/>
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("AuditoryApparatusItem")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AuditoryApparatusItem : EntityBase<AuditoryApparatusItem>
    {

        /// <remarks/>
        [XmlElement("auditoryApparatus")]
        public string AuditoryApparatus { get; set; }

        /// <remarks/>
        [XmlElement("auditoryApparatusType")]
        public AuditoryApparatusItemAuditoryApparatusType AuditoryApparatusType { get; set; }

        /// <remarks/>
        [XmlElement("speaker")]
        public AuditoryApparatusItemSpeaker Speaker { get; set; }

        /// <remarks/>
        [XmlElement("microphone")]
        public AuditoryApparatusItemMicrophone Microphone { get; set; }

        /// <remarks/>
        [XmlElement("hookswitch")]
        public AuditoryApparatusItemHookswitch Hookswitch { get; set; }

        /// <remarks/>
        [XmlElement("hookswitchID")]
        public string HookswitchID { get; set; }
        public AuditoryApparatusItem()
        {
            Hookswitch = new AuditoryApparatusItemHookswitch();
            Microphone = new AuditoryApparatusItemMicrophone();
            Speaker = new AuditoryApparatusItemSpeaker();
        }
    }

    /// <remarks/>
    [XmlType(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("AuditoryApparatusItemSpeaker")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AuditoryApparatusItemSpeaker : EntityBase<AuditoryApparatusItemSpeaker>
    {

        /// <remarks/>
        [XmlElement("present")]
        public bool Present { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("presentSpecified")]
        public bool PresentSpecified { get; set; }

        /// <remarks/>
        [XmlElement("volumeSettable")]
        public bool VolumeSettable { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("volumeSettableSpecified")]
        public bool VolumeSettableSpecified { get; set; }

        /// <remarks/>
        [XmlElement("volumeReadable")]
        public bool VolumeReadable { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("volumeReadableSpecified")]
        public bool VolumeReadableSpecified { get; set; }

        /// <remarks/>
        [XmlElement("muteSettable")]
        public bool MuteSettable { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("muteSettableSpecified")]
        public bool MuteSettableSpecified { get; set; }

        /// <remarks/>
        [XmlElement("muteReadable")]
        public bool MuteReadable { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("muteReadableSpecified")]
        public bool MuteReadableSpecified { get; set; }
    }

    /// <remarks/>
    [XmlType(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("AuditoryApparatusItemMicrophone")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AuditoryApparatusItemMicrophone : EntityBase<AuditoryApparatusItemMicrophone>
    {

        /// <remarks/>
        [XmlElement("present")]
        public bool Present { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("presentSpecified")]
        public bool PresentSpecified { get; set; }

        /// <remarks/>
        [XmlElement("gainSettable")]
        public bool GainSettable { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("gainSettableSpecified")]
        public bool GainSettableSpecified { get; set; }

        /// <remarks/>
        [XmlElement("gainReadable")]
        public bool GainReadable { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("gainReadableSpecified")]
        public bool GainReadableSpecified { get; set; }

        /// <remarks/>
        [XmlElement("muteSettable")]
        public bool MuteSettable { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("muteSettableSpecified")]
        public bool MuteSettableSpecified { get; set; }

        /// <remarks/>
        [XmlElement("muteReadable")]
        public bool MuteReadable { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("muteReadableSpecified")]
        public bool MuteReadableSpecified { get; set; }
    }

    /// <remarks/>
    [XmlType(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("AuditoryApparatusItemHookswitch")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AuditoryApparatusItemHookswitch : EntityBase<AuditoryApparatusItemHookswitch>
    {

        /// <remarks/>
        [XmlElement("hookswitchSettable")]
        public bool HookswitchSettable { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("hookswitchSettableSpecified")]
        public bool HookswitchSettableSpecified { get; set; }

        /// <remarks/>
        [XmlElement("hookswitchOnHook")]
        public bool HookswitchOnHook { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("hookswitchOnHookSpecified")]
        public bool HookswitchOnHookSpecified { get; set; }
    }
}
