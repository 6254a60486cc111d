namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class RouteRegister : global::Elderix.PlatformGateway.CSTA.EntityBase<RouteRegister> {
        
        [System.Xml.Serialization.XmlElement("routeingDevice")]
        public DeviceID RouteingDevice { get; set; }
        
        [System.Xml.Serialization.XmlElement("requestedRouteingMediaClass")]
        public MediaClass RequestedRouteingMediaClass { get; set; }
        
        [System.Xml.Serialization.XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }
        
        public RouteRegister() {
            this.Extensions = new CSTACommonArguments();
            this.RequestedRouteingMediaClass = new MediaClass();
            this.RouteingDevice = new DeviceID();
        }
    }
}
