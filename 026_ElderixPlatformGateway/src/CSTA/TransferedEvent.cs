using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class TransferedEvent : EntityBase<TransferedEvent> {
        private System.Nullable<LocalConnectionState> _localConnectionInfo;
        [System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
        public string MonitorCrossRefID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("primaryOldCall")]
        public ConnectionID PrimaryOldCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("secondaryOldCall")]
        public ConnectionID SecondaryOldCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("transferringDevice")]
        public SubjectDeviceID TransferringDevice { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("transferredToDevice")]
        public SubjectDeviceID TransferredToDevice { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("connectionListItem", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute("transferredConnections")]
        public System.Collections.Generic.List<ConnectionListItem> TransferredConnections { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public UserData UserData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("chargingInfo")]
        public ChargingInfo ChargingInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public EventCause Cause { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public ServicesPermitted ServicesPermitted { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public CallCharacteristics CallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callLinkageDataList")]
        public CallLinkageDataList CallLinkageDataList { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute("deviceHistory")]
        public System.Collections.Generic.List<DeviceHistoryListItem> DeviceHistory { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("locationInfoEntry", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute("locationInfoList")]
        public System.Collections.Generic.List<LocationInfo> LocationInfoList { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public TransferedEvent () {
            this.Extensions = new CSTACommonArguments();
            this.LocationInfoList = new System.Collections.Generic.List<LocationInfo>();
            this.DeviceHistory = new System.Collections.Generic.List<DeviceHistoryListItem>();
            this.CallLinkageDataList = new CallLinkageDataList();
            this.CallCharacteristics = new CallCharacteristics();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.ServicesPermitted = new ServicesPermitted();
            this.ChargingInfo = new ChargingInfo();
            this.UserData = new UserData();
            this.CorrelatorData = new CorrelatorData();
            this.TransferredConnections = new System.Collections.Generic.List<ConnectionListItem>();
            this.TransferredToDevice = new SubjectDeviceID();
            this.TransferringDevice = new SubjectDeviceID();
            this.SecondaryOldCall = new ConnectionID();
            this.PrimaryOldCall = new ConnectionID();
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
