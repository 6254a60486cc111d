namespace Elderix.PlatformGateway.Oig.StandardEventing {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elderix.com/oig/cc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    public enum standardEventMsgCallEventPartyDeviceType {
        
        /// <remarks/>
        UNKNOWN,
        
        /// <remarks/>
        SIP_PRIVATE_TRUNK,
        
        /// <remarks/>
        SIP_PUBLIC_TRUNK,
        
        /// <remarks/>
        MULTICALL_GROUP,
        
        /// <remarks/>
        HUNT_GROUP,
        
        /// <remarks/>
        KEYLINE,
        
        /// <remarks/>
        VOICE_SET_PRIME,
        
        /// <remarks/>
        ACD_STRUCTURE,
        
        /// <remarks/>
        LINE_APPEARANCE,
        
        /// <remarks/>
        DATA_EXTENSION,
        
        /// <remarks/>
        ACD2_PATH,
        
        /// <remarks/>
        ACD2_AGENT,
        
        /// <remarks/>
        ACD2_GROUP,
        
        /// <remarks/>
        ROUTING_DEVICE,
        
        /// <remarks/>
        ACD2_REMOTE_SUBGROUP,
        
        /// <remarks/>
        RING_ALL_GROUP,
        
        /// <remarks/>
        RING_CASCADE_GROUP,
        
        /// <remarks/>
        ACDX_AGENT,
        
        /// <remarks/>
        ACDX_GROUP,
        
        /// <remarks/>
        ACDX_PATH,
        
        /// <remarks/>
        PERSONAL_RING_GROUP,
        
        /// <remarks/>
        PEER,
        
        /// <remarks/>
        EXTERNAL_DEVICE_TYPE,
        
        /// <remarks/>
        INTERNAL_DEVICE_TYPE,
    }
}
