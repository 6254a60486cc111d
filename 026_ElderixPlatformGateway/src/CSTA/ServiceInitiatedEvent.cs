using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class ServiceInitiatedEvent : EntityBase<ServiceInitiatedEvent> {
        private System.Nullable<LocalConnectionState> _localConnectionInfo;
        [System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
        public string MonitorCrossRefID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("initiatedConnection")]
        public ConnectionID InitiatedConnection { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("initiatingDevice")]
        public SubjectDeviceID InitiatingDevice { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("calledDevice")]
        public CalledDeviceID CalledDevice { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public EventCause Cause { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public ServicesPermitted ServicesPermitted { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public CallCharacteristics CallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("initiatedConnectionInfo")]
        public ConnectionInformation InitiatedConnectionInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("networkCallingDevice")]
        public NetworkCallingDeviceID NetworkCallingDevice { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("networkCalledDevice")]
        public NetworkCalledDeviceID NetworkCalledDevice { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("associatedCallingDevice")]
        public AssociatedCallingDeviceID AssociatedCallingDevice { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public string SubjectOfCall { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("messageInfoItem", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute("messageInfo")]
        public System.Collections.Generic.List<MessageInfoItem> MessageInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("locationInfoEntry", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute("locationInfoList")]
        public System.Collections.Generic.List<LocationInfo> LocationInfoList { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public ServiceInitiatedEvent () {
            this.Extensions = new CSTACommonArguments();
            this.LocationInfoList = new System.Collections.Generic.List<LocationInfo>();
            this.MessageInfo = new System.Collections.Generic.List<MessageInfoItem>();
            this.CallLinkageData = new CallLinkageData();
            this.AssociatedCallingDevice = new AssociatedCallingDeviceID();
            this.NetworkCalledDevice = new NetworkCalledDeviceID();
            this.NetworkCallingDevice = new NetworkCallingDeviceID();
            this.InitiatedConnectionInfo = new ConnectionInformation();
            this.CallCharacteristics = new CallCharacteristics();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.ServicesPermitted = new ServicesPermitted();
            this.CorrelatorData = new CorrelatorData();
            this.CalledDevice = new CalledDeviceID();
            this.InitiatingDevice = new SubjectDeviceID();
            this.InitiatedConnection = new ConnectionID();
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
