namespace Elderix.PlatformGateway.CSTA
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetCSTAFeaturesResponseSupportedEvents")]
    public class GetCSTAFeaturesResponseSupportedEvents :EntityBase<GetCSTAFeaturesResponseSupportedEvents> {
        
        public GetCSTAFeaturesResponseSupportedEvents() {
            CallControlEvtsList = new CallControlEvtsList();
            CallAssociatedEvtsList = new CallAssociatedEvtsList();
            MediaEvtsList = new MediaEvtsList();
            PhysDevEvtsList = new PhysDevEvtsList();
            LogicalEvtsList = new LogicalEvtsList();
            DeviceMaintEvtsList = new DeviceMaintEvtsList();
            VoiceEvtsList = new VoiceEvtsList();
            VendorSpecificEvtsList = new VendorSpecificEvtsList();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callControlEvtsList")]
        public CallControlEvtsList CallControlEvtsList { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callAssociatedEvtsList")]
        public CallAssociatedEvtsList CallAssociatedEvtsList { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("mediaEvtsList")]
        public MediaEvtsList MediaEvtsList { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("physDevEvtsList")]
        public PhysDevEvtsList PhysDevEvtsList { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("logicalEvtsList")]
        public LogicalEvtsList LogicalEvtsList { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("deviceMaintEvtsList")]
        public DeviceMaintEvtsList DeviceMaintEvtsList { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("voiceEvtsList")]
        public VoiceEvtsList VoiceEvtsList { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vendorSpecificEvtsList")]
        public VendorSpecificEvtsList VendorSpecificEvtsList { get; set; }
    }
} // namespace (root)
