namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class RouteRegisterResponse : global::Elderix.PlatformGateway.CSTA.EntityBase<RouteRegisterResponse> {
        
        [System.Xml.Serialization.XmlElement("routeRegisterReqID")]
        public string RouteRegisterReqID { get; set; }
        
        [System.Xml.Serialization.XmlElement("actualRouteingMediaClass")]
        public MediaClass ActualRouteingMediaClass { get; set; }
        
        [System.Xml.Serialization.XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }
        
        public RouteRegisterResponse() {
            this.Extensions = new CSTACommonArguments();
            this.ActualRouteingMediaClass = new MediaClass();
        }
    }
}
