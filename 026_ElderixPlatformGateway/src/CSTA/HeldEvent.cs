using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
namespace Elderix.PlatformGateway.CSTA {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class HeldEvent : EntityBase<HeldEvent> {
        
        private System.Nullable<LocalConnectionState> _localConnectionInfo;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
        public string MonitorCrossRefID { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("heldConnection")]
        public ConnectionID HeldConnection { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("holdingDevice")]
        public SubjectDeviceID HoldingDevice { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }
        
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
        [System.Xml.Serialization.XmlElementAttribute("heldConnectionInfo")]
        public ConnectionInformation HeldConnectionInfo { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("locationInfoEntry", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute("locationInfoList")]
        public System.Collections.Generic.List<LocationInfo> LocationInfoList { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public HeldEvent() {
            this.Extensions = new CSTACommonArguments();
            this.LocationInfoList = new System.Collections.Generic.List<LocationInfo>();
            this.CallLinkageData = new CallLinkageData();
            this.HeldConnectionInfo = new ConnectionInformation();
            this.CallCharacteristics = new CallCharacteristics();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.ServicesPermitted = new ServicesPermitted();
            this.CorrelatorData = new CorrelatorData();
            this.HoldingDevice = new SubjectDeviceID();
            this.HeldConnection = new ConnectionID();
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
