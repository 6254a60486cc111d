namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("RouteingServices")]
    public class RouteingServices : EntityBase<RouteingServices> {
        
        [System.Xml.Serialization.XmlElementAttribute("routeRegister")]
        public bool RouteRegister { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("routeRegisterSpecified")]
        [XmlIgnore()]
        public bool RouteRegisterSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("routeRegisterCancel")]
        public bool RouteRegisterCancel { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("routeRegisterCancelSpecified")]
        [XmlIgnore()]
        public bool RouteRegisterCancelSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("routeRegisterAbort")]
        public bool RouteRegisterAbort { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("routeRegisterAbortSpecified")]
        [XmlIgnore()]
        public bool RouteRegisterAbortSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("reRoute")]
        public bool ReRoute { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("reRouteSpecified")]
        [XmlIgnore()]
        public bool ReRouteSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("routeEnd")]
        public bool RouteEnd { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("routeEndSpecified")]
        [XmlIgnore()]
        public bool RouteEndSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("routeReject")]
        public bool RouteReject { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("routeRejectSpecified")]
        [XmlIgnore()]
        public bool RouteRejectSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("routeRequest")]
        public bool RouteRequest { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("routeRequestSpecified")]
        [XmlIgnore()]
        public bool RouteRequestSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("routeSelect")]
        public bool RouteSelect { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("routeSelectSpecified")]
        [XmlIgnore()]
        public bool RouteSelectSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("routeUsed")]
        public bool RouteUsed { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("routeUsedSpecified")]
        [XmlIgnore()]
        public bool RouteUsedSpecified { get; set; }
    }
}
