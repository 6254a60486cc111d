namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SpeakerVolumeCaps")]
    public class SpeakerVolumeCaps : EntityBase<SpeakerVolumeCaps> {
        
        [System.Xml.Serialization.XmlElementAttribute("speakerVolumeAbs")]
        public bool SpeakerVolumeAbs {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("speakerVolumeAbsSpecified")]
        public bool SpeakerVolumeAbsSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("speakerVolumeInc")]
        public bool SpeakerVolumeInc {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("speakerVolumeIncSpecified")]
        public bool SpeakerVolumeIncSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified {
            get;
            set;
        }
    }
}
