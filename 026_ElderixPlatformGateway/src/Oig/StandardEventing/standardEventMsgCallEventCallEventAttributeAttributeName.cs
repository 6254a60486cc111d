namespace Elderix.PlatformGateway.Oig.StandardEventing {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elderix.com/oig/cc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    public enum standardEventMsgCallEventCallEventAttributeAttributeName {
        
        /// <remarks/>
        DIALED_DIGITS,
        
        /// <remarks/>
        CURRENT_GLOBAL_CALL_ID,
        
        /// <remarks/>
        PRIMARY_GLOBAL_CALLID,
        
        /// <remarks/>
        SECONDARY_GLOBAL_CALLID,
        
        /// <remarks/>
        WORK_TIMER_ACTIVE,
        
        /// <remarks/>
        DISTRIBUTION_RING_GRP_RINGALL,
        
        /// <remarks/>
        DISTRIBUTION_RING_GRP_CASCADE,
        
        /// <remarks/>
        DISTRIBUTION_HUNT_GRP_CIRCULAR,
        
        /// <remarks/>
        DISTRIBUTION_HUNT_GRP_LINEAR,
        
        /// <remarks/>
        DISTRIBUTION_PERSONAL_RING_GRP,
        
        /// <remarks/>
        QUEUE_POSITION,
        
        /// <remarks/>
        ICP_ID,
        
        /// <remarks/>
        GROUP_MEMBER_ANSWERED,
    }
}
