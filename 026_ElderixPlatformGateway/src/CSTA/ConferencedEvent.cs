using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
namespace Elderix.PlatformGateway.CSTA {
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class ConferencedEvent : EntityBase<ConferencedEvent> {
        
        private System.Nullable<LocalConnectionState> _localConnectionInfo;
        
        [System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
        public string MonitorCrossRefID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("primaryOldCall")]
        public ConnectionID PrimaryOldCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("secondaryOldCall")]
        public ConnectionID SecondaryOldCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("conferencingDevice")]
        public SubjectDeviceID ConferencingDevice { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("addedParty")]
        public SubjectDeviceID AddedParty { get; set; }

        [System.Xml.Serialization.XmlArrayAttribute("conferenceConnections")]
        [System.Xml.Serialization.XmlArrayItemAttribute("connectionListItem", IsNullable=false)]
        public List<ConnectionListItem> ConferenceConnections { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public UserData UserData { get; set; }
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute("deviceHistory")]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public List<DeviceHistoryListItem> DeviceHistory { get; set; }
        
        [System.Xml.Serialization.XmlArrayAttribute("locationInfoList")]
        [System.Xml.Serialization.XmlArrayItemAttribute("locationInfoEntry", IsNullable=false)]
        public List<LocationInfo> LocationInfoList { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public ConferencedEvent() {
            Extensions = new CSTACommonArguments();
            LocationInfoList = new List<LocationInfo>();
            this.DeviceHistory = new List<DeviceHistoryListItem>();
            this.CallLinkageDataList = new CallLinkageDataList();
            this.CallCharacteristics = new CallCharacteristics();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.ServicesPermitted = new ServicesPermitted();
            this.UserData = new UserData();
            this.CorrelatorData = new CorrelatorData();
            ConferenceConnections = new List<ConnectionListItem>();
            AddedParty = new SubjectDeviceID();
            ConferencingDevice = new SubjectDeviceID();
            SecondaryOldCall = new ConnectionID();
            PrimaryOldCall = new ConnectionID();
        }

        [System.Xml.Serialization.XmlElementAttribute("localConnectionInfo")]
        public LocalConnectionState LocalConnectionInfo {
            get {
                if ((_localConnectionInfo.HasValue == true)) {
                    return _localConnectionInfo.Value;
                }
                else {
                    return LocalConnectionState.@null;
                }
            }
            set {
                _localConnectionInfo = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("localConnectionInfoSpecified")]
        public bool LocalConnectionInfoSpecified {
            get {
                return _localConnectionInfo.HasValue;
            }
            set {
                if ((value == false)) {
                    _localConnectionInfo = null;
                }
            }
        }
    }
}
