namespace Elderix.PlatformGateway.Oig.StandardEventing {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elderix.com/oig/cc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    public enum standardEventMsgCallEventDeviceDeviceAttributeAttributeName {
        
        /// <remarks/>
        NUMBER,
        
        /// <remarks/>
        NAME,
        
        /// <remarks/>
        DEVICE_TYPE,
        
        /// <remarks/>
        DIALED_DIGITS,
        
        /// <remarks/>
        ADV_MSG,
        
        /// <remarks/>
        CALL_ID,
        
        /// <remarks/>
        SUITE_PILOT_NUMBER,
        
        /// <remarks/>
        LINE_APPEARANCE,
        
        /// <remarks/>
        NUMBER_PRIVACY,
        
        /// <remarks/>
        NAME_PRIVACY,
        
        /// <remarks/>
        SUITE_PILOT_NAME,
        
        /// <remarks/>
        PRG_NUMBER,
        
        /// <remarks/>
        PRG_NAME,
        
        /// <remarks/>
        TRUNK_OUTPULSED_DIGITS,
        
        /// <remarks/>
        EHDU_NUMBER,
        
        /// <remarks/>
        TRUNK_NUMBER,
        
        /// <remarks/>
        TRUNK_NAME,
        
        /// <remarks/>
        MFANI_INFO_DIGIT,
        
        /// <remarks/>
        CALLING_LINE_CATEGORY,
        
        /// <remarks/>
        PEER_NAME,
        
        /// <remarks/>
        PEER_ID,
        
        /// <remarks/>
        AGENT_DN,
        
        /// <remarks/>
        AGENT_ID,
    }
}
