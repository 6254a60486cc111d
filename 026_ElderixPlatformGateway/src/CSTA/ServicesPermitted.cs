namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("servicesPermitted", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class ServicesPermitted : EntityBase<ServicesPermitted> {

        public ServicesPermitted()
        {
            VoiceServices = new VoiceServices();
            RouteingServices = new RouteingServices();
            MediaAttachementServices = new MediaAttachmentServices();
            CallAssociatedServices = new CallAssociatedServices();
            CallControlServices = new CallControlServices();
        }
    
        [System.Xml.Serialization.XmlElementAttribute("callControlServices")]
        public CallControlServices CallControlServices { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callAssociatedServices")]
        public CallAssociatedServices CallAssociatedServices { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaAttachementServices")]
        public MediaAttachmentServices MediaAttachementServices { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("routeingServices")]
        public RouteingServices RouteingServices { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("voiceServices")]
        public VoiceServices VoiceServices { get; set; }
    }
}
