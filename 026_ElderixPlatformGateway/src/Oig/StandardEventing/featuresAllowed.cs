namespace Elderix.PlatformGateway.Oig.StandardEventing {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elderix.com/oig/cc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    public enum featuresAllowed {
        
        /// <remarks/>
        NOT_SUPPORTED,
        
        /// <remarks/>
        ANSWER_CALL,
        
        /// <remarks/>
        REDIRECT_CALL,
        
        /// <remarks/>
        CAMPON_CALL,
        
        /// <remarks/>
        SET_CALL_ME_BACK,
        
        /// <remarks/>
        INTRUDE_CALL,
        
        /// <remarks/>
        ALTERNATE_CALL,
        
        /// <remarks/>
        TRADE_CALL,
        
        /// <remarks/>
        CONFERENCE_CALL,
        
        /// <remarks/>
        SPLIT_CONFERENCE_CALL,
        
        /// <remarks/>
        CONSULTATION_CALL,
        
        /// <remarks/>
        CANCEL_CONSULTATION_CALL,
        
        /// <remarks/>
        TRANSFER_CALL,
        
        /// <remarks/>
        SEND_CALLBACK_MESSAGE,
        
        /// <remarks/>
        SET_ACCOUNT_CODE,
        
        /// <remarks/>
        NEW_CALL,
        
        /// <remarks/>
        CLEAR_CALL,
        
        /// <remarks/>
        OUT_PULSE_DIGITS,
        
        /// <remarks/>
        HOLD_CALL,
        
        /// <remarks/>
        RETRIEVE_CALL,
        
        /// <remarks/>
        LISTEN_CALL,
        
        /// <remarks/>
        ASSIGN_CALLER_ID,
        
        /// <remarks/>
        ALTER_WORK_TIMER,
        
        /// <remarks/>
        TAP_CALL,
    }
}
