namespace Elderix.PlatformGateway.Oig.StandardEventing {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elderix.com/oig/cc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    public enum standardEventMsgCallEventCause {
        
        /// <remarks/>
        UNKNOWN,
        
        /// <remarks/>
        ACCOUNT_CODE_SET,
        
        /// <remarks/>
        ACD_AGENT_TIMEOUT,
        
        /// <remarks/>
        ACD_CALL_QUEUED,
        
        /// <remarks/>
        ACD_CALL_DELIVERED,
        
        /// <remarks/>
        ACD_CALL_ANSWERED,
        
        /// <remarks/>
        ACD_CALL_CLEARED,
        
        /// <remarks/>
        ACD_CALL_OVERFLOWED,
        
        /// <remarks/>
        ACD_CALL_ABANDONED,
        
        /// <remarks/>
        ACD_CALL_CLEAR_INVOKED,
        
        /// <remarks/>
        ACD_CALL_QUEUED_FAILED,
        
        /// <remarks/>
        ACD_CALL_QUEUED_OVERFLOWED,
        
        /// <remarks/>
        ACD_CALL_REDIRECTED,
        
        /// <remarks/>
        ACD_CALL_RECEIVED,
        
        /// <remarks/>
        ACD_REMOTE_CALL_QUEUED,
        
        /// <remarks/>
        ACD_REMOTE_CALL_DEQUEUED,
        
        /// <remarks/>
        ACD_REMOTE_CALL_DISTRIBUTED,
        
        /// <remarks/>
        ACD_HELP_CALL,
        
        /// <remarks/>
        ACD_INTERFLOWED_DISCONNECTED,
        
        /// <remarks/>
        ACD_INTERFLOWED_REROUTED,
        
        /// <remarks/>
        ACD_RAD_STARTED,
        
        /// <remarks/>
        ACD_REQUEST,
        
        /// <remarks/>
        ACD_REQUEST_DISCONNECTED,
        
        /// <remarks/>
        ACD_REQUEST_REROUTED,
        
        /// <remarks/>
        ACD_REQUEUE_REQUEST,
        
        /// <remarks/>
        ACD_REQUEUE_REQUEST_DISCONNECTED,
        
        /// <remarks/>
        ACD_REQUEUE_REQUEST_REROUTED,
        
        /// <remarks/>
        ACD_SILENT_MONITOR_ESTABLISHED,
        
        /// <remarks/>
        ACD_SILENT_MONITOR_DROPPED,
        
        /// <remarks/>
        ACD_SILENT_MONITOR,
        
        /// <remarks/>
        ACD_SILENT_MONITOR_INVOKED,
        
        /// <remarks/>
        ALTERNATE_CALL_INVOKED,
        
        /// <remarks/>
        ANSWERED,
        
        /// <remarks/>
        ANSWERED_INVOKED,
        
        /// <remarks/>
        CALLBACK_INVOKED,
        
        /// <remarks/>
        CALLBACK_MATURED,
        
        /// <remarks/>
        CALL_QUEUED,
        
        /// <remarks/>
        CALL_IS_WAITING,
        
        /// <remarks/>
        CLEARED,
        
        /// <remarks/>
        CLEAR_INVOKED,
        
        /// <remarks/>
        CONFERENCE_CALL_HELD,
        
        /// <remarks/>
        CONFERENCE_CALL_RETRIEVED,
        
        /// <remarks/>
        CONFERENCE_CONS_HELD,
        
        /// <remarks/>
        CONFERENCE_CONS_RETRIEVED,
        
        /// <remarks/>
        CONFERENCED,
        
        /// <remarks/>
        CONFERENCE_ESTABLISHED,
        
        /// <remarks/>
        CONFERENCE_INVOKED,
        
        /// <remarks/>
        CONFERENCE_MEMBER_ADDED,
        
        /// <remarks/>
        CONFERENCE_MEMBER_DROPPED,
        
        /// <remarks/>
        CONFERENCE_MONITOR_SET,
        
        /// <remarks/>
        CONFERENCE_REMOTE_UPDATE,
        
        /// <remarks/>
        CONFERENCE_SPLIT,
        
        /// <remarks/>
        CONFERENCE_SPLIT_INVOKED,
        
        /// <remarks/>
        CONFERENCE_TRANSFERRED,
        
        /// <remarks/>
        CONF_RETRIEVE_INVOKED,
        
        /// <remarks/>
        CONS_HOLD,
        
        /// <remarks/>
        CONS_HOLD_INVOKED,
        
        /// <remarks/>
        CONS_CALL_INVOKED,
        
        /// <remarks/>
        CONS_HELD_PARTY_DROPPED,
        
        /// <remarks/>
        CONTROLLER_COMMS_FAILED,
        
        /// <remarks/>
        CONTROLLER_COMMS_RESTORED,
        
        /// <remarks/>
        DELIVERED,
        
        /// <remarks/>
        DESTINATION_BUSY,
        
        /// <remarks/>
        DESTINATION_DO_NOT_DISTURB,
        
        /// <remarks/>
        DESTINATION_NOT_OBTAINABLE,
        
        /// <remarks/>
        DESTINATION_UNAVAILABLE,
        
        /// <remarks/>
        DEVICE_IN_SERVICE,
        
        /// <remarks/>
        DEVICE_OUT_OF_SERVICE,
        
        /// <remarks/>
        DIVERTED_ALWAYS_FROM,
        
        /// <remarks/>
        DIVERTED_ALWAYS_TO,
        
        /// <remarks/>
        DIVERTED_NO_ANSWER_FROM,
        
        /// <remarks/>
        DIVERTED_NO_ANSWER_TO,
        
        /// <remarks/>
        DIVERTED_NO_ANSWER_AWAY,
        
        /// <remarks/>
        DIVERTED_ON_BUSY_FROM,
        
        /// <remarks/>
        DIVERTED_ON_BUSY_TO,
        
        /// <remarks/>
        DIVERTED_PICKUP_AWAY,
        
        /// <remarks/>
        ERROR_DETECTED,
        
        /// <remarks/>
        EXTENSION_IN_USE,
        
        /// <remarks/>
        HARD_HELD_PARTY_DROPPED,
        
        /// <remarks/>
        HARD_HOLD,
        
        /// <remarks/>
        HARD_HOLD_INVOKED,
        
        /// <remarks/>
        HARD_HOLD_RETRIEVED,
        
        /// <remarks/>
        INTRUSION,
        
        /// <remarks/>
        INTRUSION_INVOKED,
        
        /// <remarks/>
        INVALID_ACCOUNT_CODE,
        
        /// <remarks/>
        MEMBER_ANSWERED,
        
        /// <remarks/>
        MONITOR_SET,
        
        /// <remarks/>
        NETWORK_BUSY,
        
        /// <remarks/>
        NETWORK_CONGESTION,
        
        /// <remarks/>
        NETWORK_NOT_OBTAINABLE,
        
        /// <remarks/>
        NEW_CALL_INVOKED,
        
        /// <remarks/>
        NEW_CALL,
        
        /// <remarks/>
        NO_ANSWER,
        
        /// <remarks/>
        NO_SUCH_NUMBER,
        
        /// <remarks/>
        ONS_CALL_ORIGINATED,
        
        /// <remarks/>
        OTHER_DEVICE_CLEARED,
        
        /// <remarks/>
        OTHER_DEVICE_DROPPED,
        
        /// <remarks/>
        PICKUP,
        
        /// <remarks/>
        PICKUP_INVOKED,
        
        /// <remarks/>
        PRIVILEGE_VIOLATION,
        
        /// <remarks/>
        QUEUED_PARTY_DROPPED,
        
        /// <remarks/>
        RAD_UNAVAILABLE,
        
        /// <remarks/>
        RECALL_HELD_PARTY,
        
        /// <remarks/>
        REDIRECTED_AWAY,
        
        /// <remarks/>
        REDIRECTED_FROM,
        
        /// <remarks/>
        REDIRECTED_HANDOFF,
        
        /// <remarks/>
        REDIRECTED_ON_ERROR,
        
        /// <remarks/>
        REDIRECTED_TO,
        
        /// <remarks/>
        REMOTE_PARTY_UPDATED,
        
        /// <remarks/>
        GLOBAL_CALLID_UPDATED,
        
        /// <remarks/>
        CALL_DISTRIBUTED,
        
        /// <remarks/>
        CALL_ANSWERED,
        
        /// <remarks/>
        CALL_DISCONNECTED,
        
        /// <remarks/>
        CALL_OVERFLOWED,
        
        /// <remarks/>
        CALL_WAITING_PARTY_DISCONNECTED,
        
        /// <remarks/>
        CFNA_CALL_QUEUED,
        
        /// <remarks/>
        CFA_CALL_QUEUED,
        
        /// <remarks/>
        CFB_CALL_QUEUED,
        
        /// <remarks/>
        CFA_DESTINATION_BUSY,
        
        /// <remarks/>
        CFB_DESTINATION_BUSY,
        
        /// <remarks/>
        RETRIEVE,
        
        /// <remarks/>
        RETRIEVE_INVOKED,
        
        /// <remarks/>
        ROUTING_DEVICE_CALL_QUEUED,
        
        /// <remarks/>
        ROUTING_DEVICE_CALL_OVERFLOW,
        
        /// <remarks/>
        ROUTING_DEVICE_CALL_REROUTED,
        
        /// <remarks/>
        ROUTING_DEVICE_CALL_ABONDONED,
        
        /// <remarks/>
        ROUTING_DEVICE_CFALWAYS_CALL_QUEUED,
        
        /// <remarks/>
        ROUTING_DEVICE_CFBUSY_CALL_QUEUED,
        
        /// <remarks/>
        ROUTING_DEVICE_CFNOANS_CALL_QUEUED,
        
        /// <remarks/>
        ROUTING_DEVICE_RAD_STARTED,
        
        /// <remarks/>
        ROUTING_DEVICE_REROUTED_CALL_QUEUED,
        
        /// <remarks/>
        ROUTING_DEVICE_TRANS_CALL_QUEUED,
        
        /// <remarks/>
        SECONDARY_CONTROLLER_COMMS_FAILED,
        
        /// <remarks/>
        SECONDARY_MONITOR_SET,
        
        /// <remarks/>
        SUPERVISED_TRANSFER,
        
        /// <remarks/>
        TAP_CALL,
        
        /// <remarks/>
        THIS_DEVICE_DROPPED,
        
        /// <remarks/>
        TRANSFER_INVOKED,
        
        /// <remarks/>
        TRANSFER_RECALL_NO_ANSWER,
        
        /// <remarks/>
        TRANSFER_RECALL_ON_BUSY,
        
        /// <remarks/>
        TRANSFER_TO_BUSY,
        
        /// <remarks/>
        TRANSFERRED_CALL,
        
        /// <remarks/>
        TRUNKS_BUSY,
        
        /// <remarks/>
        TRUNK_DIGITS_OUTPULSED,
        
        /// <remarks/>
        UNSUPERVISED_TRANSFER,
        
        /// <remarks/>
        WAITING_CALL_RINGING,
        
        /// <remarks/>
        WORK_TIMER_EXPIRED,
        
        /// <remarks/>
        HANDOFF_PUSH,
        
        /// <remarks/>
        PEER_OUT_OF_SERVICE,
        
        /// <remarks/>
        PEER_INSERVICE,
        
        /// <remarks/>
        EHDU_ACCESS,
        
        /// <remarks/>
        EHDU_CALL_BACK,
        
        /// <remarks/>
        CLOSING_CALL_SERVER,
        
        /// <remarks/>
        RESILIENT_INFO_UPDATE,
    }
}
