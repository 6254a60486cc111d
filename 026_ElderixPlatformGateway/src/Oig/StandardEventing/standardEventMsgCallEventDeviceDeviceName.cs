namespace Elderix.PlatformGateway.Oig.StandardEventing {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elderix.com/oig/cc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    public enum standardEventMsgCallEventDeviceDeviceName {
        
        /// <remarks/>
        CALLING_DEVICE,
        
        /// <remarks/>
        CALLING_DEVICE_NETWORK_EXT,
        
        /// <remarks/>
        ORIGINAL_DESTINATION_DEVICE,
        
        /// <remarks/>
        GROUP_DEVICE,
        
        /// <remarks/>
        CALLED_DEVICE,
        
        /// <remarks/>
        CONTROLLER_DEVICE,
        
        /// <remarks/>
        CONNECTED_DEVICE,
        
        /// <remarks/>
        PICKUP_DEVICE,
        
        /// <remarks/>
        SPLITTING_DEVICE,
        
        /// <remarks/>
        TRANSFER_CONTROLLER_DEVICE,
        
        /// <remarks/>
        TRANSFERRED_DEVICE,
        
        /// <remarks/>
        NEW_DESTINATION_DEVICE,
        
        /// <remarks/>
        DROPPED_DEVICE,
        
        /// <remarks/>
        USING_DEVICE,
        
        /// <remarks/>
        HOLDING_DEVICE,
        
        /// <remarks/>
        WAITING_DEVICE,
        
        /// <remarks/>
        ACD_CALLER_DEVICE,
        
        /// <remarks/>
        ACD_AGENT_DEVICE,
        
        /// <remarks/>
        ACD_FORWARDING_DEVICE,
        
        /// <remarks/>
        ACD_UNAVAILABLE_ANSWER_POINT_DEVICE,
        
        /// <remarks/>
        ACD_PATH_EXIT_DEVICE,
        
        /// <remarks/>
        ACD_INTERFLOW_DEVICE,
        
        /// <remarks/>
        ACD_AGENT_GROUP_DEVICE,
        
        /// <remarks/>
        ACD_RAD_DEVICE,
        
        /// <remarks/>
        ACD_REMOTE_PATH_DEVICE,
        
        /// <remarks/>
        GROUP_MEMBER_DEVICE,
        
        /// <remarks/>
        GROUP_OVERFLOW_DEVICE,
        
        /// <remarks/>
        GROUP_WAITING_DEVICE,
        
        /// <remarks/>
        ROUTING_DEVICE,
        
        /// <remarks/>
        TRANSFERRER_DEVICE,
    }
}
