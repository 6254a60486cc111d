namespace Elderix.PlatformGateway.Oig.StandardEventing {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elderix.com/oig/cc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    public enum standardEventMsgFeatureEventEventType {
        
        /// <remarks/>
        UNKNOWN,
        
        /// <remarks/>
        AUTO_ANSWER_FEATURE,
        
        /// <remarks/>
        DO_NOT_DISTURB,
        
        /// <remarks/>
        MSG_WAITING_INDICATOR,
        
        /// <remarks/>
        INSERVICE,
        
        /// <remarks/>
        DO_NOT_DISTURB_ALL,
        
        /// <remarks/>
        MSG_WAITING_IND_ALL,
        
        /// <remarks/>
        MAKE_BUSY,
        
        /// <remarks/>
        JOIN_GROUP,
        
        /// <remarks/>
        LEAVE_GROUP,
        
        /// <remarks/>
        JOIN_ALL_ACD_GROUPS,
        
        /// <remarks/>
        MAKE_BUSY_STATE,
        
        /// <remarks/>
        LEAVE_All_ACD_GROUPS,
        
        /// <remarks/>
        ACD_AGENT,
        
        /// <remarks/>
        ACD_AGENT_BLOCKED,
        
        /// <remarks/>
        ACD2_LOGIN_NO_LICENSE,
        
        /// <remarks/>
        HOT_DESK_USER,
        
        /// <remarks/>
        CF_ALWAYS,
        
        /// <remarks/>
        CF_BUSY_EXTERNAL,
        
        /// <remarks/>
        CF_BUSY_INTERNAL,
        
        /// <remarks/>
        CF_NO_ANSWER_INTERNAL,
        
        /// <remarks/>
        CF_NO_ANSWER_EXTERNAL,
        
        /// <remarks/>
        CF_NO_ANSWER_BUSY,
        
        /// <remarks/>
        CF_ALL_MODES,
        
        /// <remarks/>
        ACD_AGENT_FEATURE,
        
        /// <remarks/>
        ACTIVATE_FEATURE,
        
        /// <remarks/>
        CONFERENCE_FEATURE,
        
        /// <remarks/>
        FORWARD_FEATURE,
        
        /// <remarks/>
        USER_ID_FEATURE_EVENT,
    }
}
