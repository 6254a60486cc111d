namespace Elderix.PlatformGateway.CSTA {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("NetworkCapability")]
    public class NetworkCapability : EntityBase<NetworkCapability> {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("networkType")]
        public NetworkCapabilityNetworkType NetworkType { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("eventsProvided")]
        public NetworkCapabilityEventsProvided EventsProvided { get; set; }

        public NetworkCapability() {
            this.EventsProvided = new NetworkCapabilityEventsProvided();
        }
    }
}
