namespace Elderix.PlatformGateway.CSTA
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ChangeSystemStatusFilterCaps")]
    public class ChangeSystemStatusFilterCaps : EntityBase<ChangeSystemStatusFilterCaps>
    {
        
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterInitializing")]
        public bool RequestedStatusFilterInitializing { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterInitializingSpecified")]
        public bool RequestedStatusFilterInitializingSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterEnabled")]
        public bool RequestedStatusFilterEnabled { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterEnabledSpecified")]
        public bool RequestedStatusFilterEnabledSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterNormal")]
        public bool RequestedStatusFilterNormal { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterNormalSpecified")]
        public bool RequestedStatusFilterNormalSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterMessageLost")]
        public bool RequestedStatusFilterMessageLost { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterMessageLostSpecified")]
        public bool RequestedStatusFilterMessageLostSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterDisabled")]
        public bool RequestedStatusFilterDisabled { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterDisabledSpecified")]
        public bool RequestedStatusFilterDisabledSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterPartiallyDisabled")]
        public bool RequestedStatusFilterPartiallyDisabled { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterPartiallyDisabledSpecified")]
        public bool RequestedStatusFilterPartiallyDisabledSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterOverloadImminent")]
        public bool RequestedStatusFilterOverloadImminent { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterOverloadImminentSpecified")]
        public bool RequestedStatusFilterOverloadImminentSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterOverloadReached")]
        public bool RequestedStatusFilterOverloadReached { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterOverloadReachedSpecified")]
        public bool RequestedStatusFilterOverloadReachedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterOverloadRelieved")]
        public bool RequestedStatusFilterOverloadRelieved { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedStatusFilterOverloadRelievedSpecified")]
        public bool RequestedStatusFilterOverloadRelievedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }
}
