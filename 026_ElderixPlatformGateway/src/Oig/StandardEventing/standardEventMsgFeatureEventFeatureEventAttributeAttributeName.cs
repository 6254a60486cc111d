namespace Elderix.PlatformGateway.Oig.StandardEventing {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elderix.com/oig/cc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    public enum standardEventMsgFeatureEventFeatureEventAttributeAttributeName {
        
        /// <remarks/>
        CALL_STATE,
        
        /// <remarks/>
        DEVICE_NUMBER,
        
        /// <remarks/>
        USER_DN,
        
        /// <remarks/>
        GROUP_DN,
        
        /// <remarks/>
        FORWARD_DN,
        
        /// <remarks/>
        AGENT_DN,
        
        /// <remarks/>
        AGENT_ID,
        
        /// <remarks/>
        REGISTRATION_DN,
        
        /// <remarks/>
        USER_TYPE,
        
        /// <remarks/>
        FEATURE_EVENT_STATE,
        
        /// <remarks/>
        ICP_ID,
    }
}
