namespace Elderix.PlatformGateway.Oig.StandardEventing {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elderix.com/oig/cc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    public enum standardEventMsgCallEventType {
        
        /// <remarks/>
        UNKNOWN,
        
        /// <remarks/>
        ACCOUNT_CODE_SET,
        
        /// <remarks/>
        ACD2_PATH,
        
        /// <remarks/>
        ACD2_GROUP,
        
        /// <remarks/>
        GROUP,
        
        /// <remarks/>
        ACD_AGENT_FEATURE,
        
        /// <remarks/>
        ACTIVATE_FEATURE,
        
        /// <remarks/>
        CALL_CLEAR,
        
        /// <remarks/>
        CALL_CONFERENCED,
        
        /// <remarks/>
        CALL_DELIVERED,
        
        /// <remarks/>
        CALL_DIVERTED,
        
        /// <remarks/>
        CALL_ESTABLISHED,
        
        /// <remarks/>
        CALL_FAILED,
        
        /// <remarks/>
        CALL_HELD,
        
        /// <remarks/>
        CALL_ORIGINATED,
        
        /// <remarks/>
        CALL_QUEUED,
        
        /// <remarks/>
        CALL_RECEIVED,
        
        /// <remarks/>
        CALL_RETRIEVED,
        
        /// <remarks/>
        CALL_TRANSFERRED,
        
        /// <remarks/>
        CMD_RESPONSE,
        
        /// <remarks/>
        CONFERENCE_HELD,
        
        /// <remarks/>
        CONFERENCE_FEATURE,
        
        /// <remarks/>
        DEVICE_DROPPED,
        
        /// <remarks/>
        EXTENSION_IN_USE,
        
        /// <remarks/>
        FORWARD_FEATURE,
        
        /// <remarks/>
        IN_SERVICE,
        
        /// <remarks/>
        MONITOR_SET,
        
        /// <remarks/>
        OUT_OF_SERVICE,
        
        /// <remarks/>
        REMOTE_PARTY_UPDATE,
        
        /// <remarks/>
        RESILIENT_DEVICE,
        
        /// <remarks/>
        ROUTING_DEVICE,
        
        /// <remarks/>
        TRUNK_DIGITS_OUTPULSED,
        
        /// <remarks/>
        WORK_TIMER_EXPIRED,
        
        /// <remarks/>
        USERID_FEATURE,
        
        /// <remarks/>
        GROUP_PRESENCE_FEATURE,
        
        /// <remarks/>
        ACD_EXPRESS_GROUP_EVENT,
        
        /// <remarks/>
        MONITOR_FAILED_EVENT,
        
        /// <remarks/>
        PRG_MONITOR_SET_EVENT,
        
        /// <remarks/>
        PRG_MONITOR_FAILED_EVENT,
    }
}
