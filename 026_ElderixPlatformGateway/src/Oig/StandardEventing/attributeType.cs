namespace Elderix.PlatformGateway.Oig.StandardEventing {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elderix.com/oig/cc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    public enum attributeType {
        
        /// <remarks/>
        STRING,
        
        /// <remarks/>
        INTEGER,
        
        /// <remarks/>
        LONG_INTEGER,
        
        /// <remarks/>
        BOOLEAN,
    }
}
