using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
namespace Elderix.PlatformGateway.CSTA {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class NetworkReachedEvent : EntityBase<NetworkReachedEvent> {
        
        private System.Nullable<LocalConnectionState> _localConnectionInfo;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
        public string MonitorCrossRefID { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("outboundConnection")]
        public ConnectionID OutboundConnection { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("networkInterfaceUsed")]
        public SubjectDeviceID NetworkInterfaceUsed { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callingDevice")]
        public CallingDeviceID CallingDevice { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("calledDevice")]
        public CalledDeviceID CalledDevice { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lastRedirectionDevice")]
        public RedirectionDeviceID LastRedirectionDevice { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("originatingNIDConnection")]
        public ConnectionID OriginatingNIDConnection { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public UserData UserData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("networkCapability")]
        public NetworkCapability NetworkCapability { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public EventCause Cause { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public ServicesPermitted ServicesPermitted { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public CallCharacteristics CallCharacteristics { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("outboundConnectionInfo")]
        public ConnectionInformation OutboundConnectionInfo { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("networkCallingDevice")]
        public NetworkCallingDeviceID NetworkCallingDevice { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("networkCalledDevice")]
        public NetworkCalledDeviceID NetworkCalledDevice { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("associatedCallingDevice")]
        public AssociatedCallingDeviceID AssociatedCallingDevice { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute("deviceHistory")]
        public System.Collections.Generic.List<DeviceHistoryListItem> DeviceHistory { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("locationInfoEntry", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute("locationInfoList")]
        public System.Collections.Generic.List<LocationInfo> LocationInfoList { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public NetworkReachedEvent() {
            this.Extensions = new CSTACommonArguments();
            this.LocationInfoList = new System.Collections.Generic.List<LocationInfo>();
            this.DeviceHistory = new System.Collections.Generic.List<DeviceHistoryListItem>();
            this.CallLinkageData = new CallLinkageData();
            this.AssociatedCallingDevice = new AssociatedCallingDeviceID();
            this.NetworkCalledDevice = new NetworkCalledDeviceID();
            this.NetworkCallingDevice = new NetworkCallingDeviceID();
            this.OutboundConnectionInfo = new ConnectionInformation();
            this.CallCharacteristics = new CallCharacteristics();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.ServicesPermitted = new ServicesPermitted();
            this.NetworkCapability = new NetworkCapability();
            this.UserData = new UserData();
            this.CorrelatorData = new CorrelatorData();
            this.OriginatingNIDConnection = new ConnectionID();
            this.LastRedirectionDevice = new RedirectionDeviceID();
            this.CalledDevice = new CalledDeviceID();
            this.CallingDevice = new CallingDeviceID();
            this.NetworkInterfaceUsed = new SubjectDeviceID();
            this.OutboundConnection = new ConnectionID();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("localConnectionInfo")]
        public LocalConnectionState LocalConnectionInfo {
            get {
                if (this._localConnectionInfo.HasValue) {
                    return this._localConnectionInfo.Value;
                }
                else {
                    return LocalConnectionState.@null;
                }
            }
            set {
                this._localConnectionInfo = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("localConnectionInfoSpecified")]
        public bool LocalConnectionInfoSpecified {
            get {
                return this._localConnectionInfo.HasValue;
            }
            set {
                if ((value == false)) {
                    this._localConnectionInfo = default(System.Nullable<LocalConnectionState>);
                }
            }
        }
    }
}
