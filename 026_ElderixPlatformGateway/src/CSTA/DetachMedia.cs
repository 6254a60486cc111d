namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class DetachMediaService : global::Elderix.PlatformGateway.CSTA.EntityBase<DetachMediaService> {
        
        [System.Xml.Serialization.XmlElement("connection")]
        public ConnectionID Connection { get; set; }
        
        [System.Xml.Serialization.XmlElement("mediaServiceType")]
        public MediaServiceType MediaServiceType { get; set; }
        
        [System.Xml.Serialization.XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }
        
        public DetachMediaService() {
            this.Extensions = new CSTACommonArguments();
            this.Connection = new ConnectionID();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class DetachMediaServiceResponse : global::Elderix.PlatformGateway.CSTA.EntityBase<DetachMediaServiceResponse> {
        
        [System.Xml.Serialization.XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }
        
        public DetachMediaServiceResponse() {
            this.Extensions = new CSTACommonArguments();
        }
    }
}
