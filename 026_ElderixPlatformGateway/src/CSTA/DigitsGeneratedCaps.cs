namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    using System;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DigitsGeneratedCaps")]
    public class DigitsGeneratedCaps : EntityBase<DigitsGeneratedCaps> {
        [System.Xml.Serialization.XmlElementAttribute("digitsDurationList")]
        public bool DigitsDurationList {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("digitsDurationListSpecified")]
        public bool DigitsDurationListSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pauseDurationList")]
        public bool PauseDurationList {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("pauseDurationListSpecified")]
        public bool PauseDurationListSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("connectionInfo")]
        public bool ConnectionInfo {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("connectionInfoSpecified")]
        public bool ConnectionInfoSpecified {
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
