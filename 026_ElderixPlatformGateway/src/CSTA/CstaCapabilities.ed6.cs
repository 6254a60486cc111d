namespace Elderix.PlatformGateway.CSTA
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("EscapeRegisterCancelCaps")]
    public class EscapeRegisterCancelCaps :EntityBase<EscapeRegisterCancelCaps> {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
		[XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("EscapeRegisterAbortCaps")]
    public class EscapeRegisterAbortCaps : EntityBase<EscapeRegisterAbortCaps> {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("EscapeCaps")]
    public class EscapeCaps :EntityBase<EscapeCaps> {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("swFunctionSupportsSending")]
        public bool SwFunctionSupportsSending { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("swFunctionSupportsSendingSpecified")]
        [XmlIgnore]
        public bool SwFunctionSupportsSendingSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("swFunctionSupportsReceiving")]
        public bool SwFunctionSupportsReceiving { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("swFunctionSupportsReceivingSpecified")]
        [XmlIgnore]
        public bool SwFunctionSupportsReceivingSpecified { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("PrivateDataVersionSelectionCaps")]
    public class PrivateDataVersionSelectionCaps : EntityBase<PrivateDataVersionSelectionCaps> {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
		[XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }
    }
} // namespace (root)
