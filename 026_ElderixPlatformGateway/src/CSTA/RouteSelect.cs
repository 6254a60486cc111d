namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class RouteSelect : global::Elderix.PlatformGateway.CSTA.EntityBase<RouteSelect> {

        [System.Xml.Serialization.XmlElement("crossRefIdentifier")]
        public string CrossRefIdentifier { get; set; }
        
        [System.Xml.Serialization.XmlElement("routeRegisterReqID")]
        public string RouteRegisterReqID { get; set; }
        
        [System.Xml.Serialization.XmlElement("routeSelected")]
        public DeviceID RouteSelected { get; set; }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("deviceID", IsNullable=false)]
        [System.Xml.Serialization.XmlArray("alternateRoutes")]
        public System.Collections.Generic.List<DeviceID> AlternateRoutes { get; set; }
        
        [System.Xml.Serialization.XmlElement("remainRetries")]
        public RetryValue RemainRetries { get; set; }
        
        [System.Xml.Serialization.XmlElement("routeUsedReq")]
        public bool RouteUsedReq { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("routeUsedReqSpecified")]
        public bool RouteUsedReqSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElement("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }
        
        [System.Xml.Serialization.XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }
        
        public RouteSelect() {
            this.Extensions = new CSTACommonArguments();
            this.CorrelatorData = new CorrelatorData();
            this.RemainRetries = new RetryValue();
            this.AlternateRoutes = new System.Collections.Generic.List<DeviceID>();
            this.RouteSelected = new DeviceID();
        }
    }
}
