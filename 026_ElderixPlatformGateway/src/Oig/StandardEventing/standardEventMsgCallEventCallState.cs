namespace Elderix.PlatformGateway.Oig.StandardEventing {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elderix.com/oig/cc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    public enum standardEventMsgCallEventCallState {
        
        /// <remarks/>
        NIL,
        
        /// <remarks/>
        DELIVERED,
        
        /// <remarks/>
        ESTABLISHED,
        
        /// <remarks/>
        EXTENSION_IN_USE,
        
        /// <remarks/>
        FAILED,
        
        /// <remarks/>
        FEATURE_DISABLED,
        
        /// <remarks/>
        FEATURE_ENABLED,
        
        /// <remarks/>
        HELD,
        
        /// <remarks/>
        IDLE,
        
        /// <remarks/>
        ORIGINATED,
        
        /// <remarks/>
        OUT_OF_SERVICE,
        
        /// <remarks/>
        QUEUED,
        
        /// <remarks/>
        RECEIVED,
        
        /// <remarks/>
        UNAVAILABLE,
    }
}
