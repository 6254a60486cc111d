namespace Elderix.PlatformGateway.CSTA
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SystemRegisterCaps")]
    public class SystemRegisterCaps : EntityBase<SystemRegisterCaps>
    {
        
        [System.Xml.Serialization.XmlElementAttribute("requestTypesSystemStatus")]
        public bool RequestTypesSystemStatus { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestTypesSystemStatusSpecified")]
        public bool RequestTypesSystemStatusSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestTypesRequestSystemStatus")]
        public bool RequestTypesRequestSystemStatus { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestTypesRequestSystemStatusSpecified")]
        public bool RequestTypesRequestSystemStatusSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestTypesSwitchingFunctionCapsChanged")]
        public bool RequestTypesSwitchingFunctionCapsChanged { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestTypesSwitchingFunctionCapsChangedSpecified")]
        public bool RequestTypesSwitchingFunctionCapsChangedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestTypesSwitchingFuncionDevicesChanged")]
        public bool RequestTypesSwitchingFuncionDevicesChanged { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestTypesSwitchingFuncionDevicesChangedSpecified")]
        public bool RequestTypesSwitchingFuncionDevicesChangedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("statusFilterInitializing")]
        public bool StatusFilterInitializing { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("statusFilterInitializingSpecified")]
        public bool StatusFilterInitializingSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("statusFilterEnabled")]
        public bool StatusFilterEnabled { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("statusFilterEnabledSpecified")]
        public bool StatusFilterEnabledSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("statusFilterNormal")]
        public bool StatusFilterNormal { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("statusFilterNormalSpecified")]
        public bool StatusFilterNormalSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("statusFilterMessageLost")]
        public bool StatusFilterMessageLost { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("statusFilterMessageLostSpecified")]
        public bool StatusFilterMessageLostSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("statusFilterDisabled")]
        public bool StatusFilterDisabled { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("statusFilterDisabledSpecified")]
        public bool StatusFilterDisabledSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("statusFilterPartiallyDisabled")]
        public bool StatusFilterPartiallyDisabled { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("statusFilterPartiallyDisabledSpecified")]
        public bool StatusFilterPartiallyDisabledSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("statusFilterOverloadImminent")]
        public bool StatusFilterOverloadImminent { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("statusFilterOverloadImminentSpecified")]
        public bool StatusFilterOverloadImminentSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("statusFilterOverloadReached")]
        public bool StatusFilterOverloadReached { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("statusFilterOverloadReachedSpecified")]
        public bool StatusFilterOverloadReachedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("statusFilterOverloadRelieved")]
        public bool StatusFilterOverloadRelieved { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("statusFilterOverloadRelievedSpecified")]
        public bool StatusFilterOverloadRelievedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("privateDataOctetString")]
        public bool PrivateDataOctetString { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataOctetStringSpecified")]
        public bool PrivateDataOctetStringSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("privateDataOctetStringInAck")]
        public bool PrivateDataOctetStringInAck { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataOctetStringInAckSpecified")]
        public bool PrivateDataOctetStringInAckSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }
}
