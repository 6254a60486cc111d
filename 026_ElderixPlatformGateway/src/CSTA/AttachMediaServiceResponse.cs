namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class AttachMediaServiceResponse : global::Elderix.PlatformGateway.CSTA.EntityBase<AttachMediaServiceResponse> {
        
        [System.Xml.Serialization.XmlElement("mediaConnection")]
        public ConnectionID MediaConnection { get; set; }
        
        [System.Xml.Serialization.XmlElement("mediaDevice")]
        public DeviceID MediaDevice { get; set; }
        
        [System.Xml.Serialization.XmlElement("mediaServiceInstanceID")]
        public string MediaServiceInstanceID { get; set; }
        
        [System.Xml.Serialization.XmlElement("mediaConnectionInfo")]
        public ConnectionInformation MediaConnectionInfo { get; set; }
        
        [System.Xml.Serialization.XmlElement("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }
        
        [System.Xml.Serialization.XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }
        
        public AttachMediaServiceResponse() {
            this.Extensions = new CSTACommonArguments();
            this.CallLinkageData = new CallLinkageData();
            this.MediaConnectionInfo = new ConnectionInformation();
            this.MediaDevice = new DeviceID();
            this.MediaConnection = new ConnectionID();
        }
    }
}
