namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("RingerStatusCaps")]
    public class RingerStatusCaps : EntityBase<RingerStatusCaps>  {
        
        [System.Xml.Serialization.XmlElementAttribute("ringerModeRinging")]
        public bool RingerModeRinging {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ringerModeRingingSpecified")]
        public bool RingerModeRingingSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ringerModeNotRinging")]
        public bool RingerModeNotRinging {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ringerModeNotRingingSpecified")]
        public bool RingerModeNotRingingSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ringCount")]
        public bool RingCount {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ringCountSpecified")]
        public bool RingCountSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ringPattern")]
        public bool RingPattern {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ringPatternSpecified")]
        public bool RingPatternSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ringVolumeAbs")]
        public bool RingVolumeAbs {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ringVolumeAbsSpecified")]
        public bool RingVolumeAbsSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ringVolumeInc")]
        public bool RingVolumeInc {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ringVolumeIncSpecified")]
        public bool RingVolumeIncSpecified {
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
        
        [System.Xml.Serialization.XmlElementAttribute("ringDuration")]
        public bool RingDuration {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ringDurationSpecified")]
        public bool RingDurationSpecified {
            get;
            set;
        }
    }
}
