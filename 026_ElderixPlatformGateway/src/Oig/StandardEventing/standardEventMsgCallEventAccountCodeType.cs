namespace Elderix.PlatformGateway.Oig.StandardEventing {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elderix.com/oig/cc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    public enum standardEventMsgCallEventAccountCodeType {
        
        /// <remarks/>
        VERIFIED_ACCOUNT_CODE,
        
        /// <remarks/>
        UNVERIFIED_ACCOUNT_CODE,
    }
}
