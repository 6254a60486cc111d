using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
namespace Elderix.PlatformGateway.CSTA {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class OfferedEvent : EntityBase<OfferedEvent> {
        
        private System.Nullable<LocalConnectionState> _localConnectionInfo;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
        public string MonitorCrossRefID { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("offeredConnection")]
        public ConnectionID OfferedConnection { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("offeredDevice")]
        public SubjectDeviceID OfferedDevice { get; set; }
        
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
        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public EventCause Cause { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public ServicesPermitted ServicesPermitted { get; set; }
        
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
        [System.Xml.Serialization.XmlElementAttribute("associatedCalledDevice")]
        public AssociatedCalledDeviceID AssociatedCalledDevice { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public CallCharacteristics CallCharacteristics { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("offeredConnectionInfo")]
        public ConnectionInformation OfferedConnectionInfo { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public string SubjectOfCall { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("messageInfoItem", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute("messageInfo")]
        public System.Collections.Generic.List<MessageInfoItem> MessageInfo { get; set; }
        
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

        public OfferedEvent() {
            this.Extensions = new CSTACommonArguments();
            this.LocationInfoList = new System.Collections.Generic.List<LocationInfo>();
            this.DeviceHistory = new System.Collections.Generic.List<DeviceHistoryListItem>();
            this.MessageInfo = new System.Collections.Generic.List<MessageInfoItem>();
            this.CallLinkageData = new CallLinkageData();
            this.OfferedConnectionInfo = new ConnectionInformation();
            this.CallCharacteristics = new CallCharacteristics();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.AssociatedCalledDevice = new AssociatedCalledDeviceID();
            this.AssociatedCallingDevice = new AssociatedCallingDeviceID();
            this.NetworkCalledDevice = new NetworkCalledDeviceID();
            this.NetworkCallingDevice = new NetworkCallingDeviceID();
            this.ServicesPermitted = new ServicesPermitted();
            this.UserData = new UserData();
            this.CorrelatorData = new CorrelatorData();
            this.OriginatingNIDConnection = new ConnectionID();
            this.LastRedirectionDevice = new RedirectionDeviceID();
            this.CalledDevice = new CalledDeviceID();
            this.CallingDevice = new CallingDeviceID();
            this.OfferedDevice = new SubjectDeviceID();
            this.OfferedConnection = new ConnectionID();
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
