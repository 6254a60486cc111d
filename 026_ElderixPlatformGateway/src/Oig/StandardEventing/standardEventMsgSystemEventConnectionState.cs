namespace Elderix.PlatformGateway.Oig.StandardEventing {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elderix.com/oig/cc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    public enum standardEventMsgSystemEventConnectionState {
        
        /// <remarks/>
        NOT_CONNECTED,
        
        /// <remarks/>
        CONNECTED,
        
        /// <remarks/>
        CONNECTION_FAILURE,
        
        /// <remarks/>
        CONNECTION_ATTEMPT,
        
        /// <remarks/>
        CONNECTION_INITIALIZING,
    }
}
