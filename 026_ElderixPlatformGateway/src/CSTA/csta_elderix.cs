namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("MonitorMediaClass")]
    public class MonitorMediaClass : EntityBase<MonitorMediaClass> {
        [XmlElement("voice")]
        public bool Voice {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("voiceSpecified")]
        public bool VoiceSpecified {
            get;
            set;
        }

        [XmlElement("data")]
        public bool Data {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("dataSpecified")]
        public bool DataSpecified {
            get;
            set;
        }

        [XmlElement("image")]
        public bool Image {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("imageSpecified")]
        public bool ImageSpecified {
            get;
            set;
        }

        [XmlElement("audio")]
        public bool Audio {
            get;
            set;
        }

        [XmlIgnore, XmlElement("audioSpecified")]
        public bool AudioSpecified {
            get;
            set;
        }

        [XmlElement("other")]
        public bool Other {
            get;
            set;
        }

        [XmlIgnore, XmlElement("otherSpecified")]
        public bool OtherSpecified {
            get;
            set;
        }

        [XmlElement("chat")]
        public bool Chat {
            get;
            set;
        }

        [XmlIgnore, XmlElement("chatSpecified")]
        public bool ChatSpecified {
            get;
            set;
        }

        [XmlElement("email")]
        public bool Email {
            get;
            set;
        }

        [XmlIgnore, XmlElement("emailSpecified")]
        public bool EmailSpecified {
            get;
            set;
        }

        [XmlElement("message")]
        public bool Message {
            get;
            set;
        }

        [XmlIgnore, XmlElement("messageSpecified")]
        public bool MessageSpecified {
            get;
            set;
        }

        [XmlElement("im")]
        public bool Im {
            get;
            set;
        }

        [XmlIgnore, XmlElement("imSpecified")]
        public bool ImSpecified {
            get;
            set;
        }

        [XmlElement("sms")]
        public bool Sms {
            get;
            set;
        }

        [XmlIgnore, XmlElement("smsSpecified")]
        public bool SmsSpecified {
            get;
            set;
        }

        [XmlElement("mms")]
        public bool Mms {
            get;
            set;
        }

        [XmlIgnore, XmlElement("mmsSpecified")]
        public bool MmsSpecified {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("MediaServiceCapsListMediaServiceCapsItem")]
    public class MediaServiceCapsListMediaServiceCapsItem : EntityBase<MediaServiceCapsListMediaServiceCapsItem> {
        [XmlElement("mediaServiceType")]
        public MediaServiceType MediaServiceType {
            get;
            set;
        }

        [XmlElement("mediaServiceVersion")]
        public long MediaServiceVersion {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("mediaServiceVersionSpecified")]
        public bool MediaServiceVersionSpecified {
            get;
            set;
        }

        [XmlElement("mediaServiceInstance")]
        public string MediaServiceInstance {
            get;
            set;
        }

        [XmlElement("connectionMode")]
        public ConnectionModeBMap ConnectionMode {
            get;
            set;
        }

        [XmlElement("mediaStreamIDSupported")]
        public bool MediaStreamIDSupported {
            get;
            set;
        }
        public MediaServiceCapsListMediaServiceCapsItem() {
            ConnectionMode = new ConnectionModeBMap();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ConnectionModeBMap")]
    public class ConnectionModeBMap : EntityBase<ConnectionModeBMap> {
        [XmlElement("consultationConference")]
        public bool ConsultationConference {
            get;
            set;
        }

        [XmlIgnore, XmlElement("consultationConferenceSpecified")]
        public bool ConsultationConferenceSpecified {
            get;
            set;
        }

        [XmlElement("consultationConferenceHold")]
        public bool ConsultationConferenceHold {
            get;
            set;
        }

        [XmlIgnore, XmlElement("consultationConferenceHoldSpecified")]
        public bool ConsultationConferenceHoldSpecified {
            get;
            set;
        }

        [XmlElement("deflect")]
        public bool Deflect {
            get;
            set;
        }

        [XmlIgnore, XmlElement("deflectSpecified")]
        public bool DeflectSpecified {
            get;
            set;
        }

        [XmlElement("directedPickup")]
        public bool DirectedPickup {
            get;
            set;
        }

        [XmlIgnore(), XmlElement("directedPickupSpecified")]
        public bool DirectedPickupSpecified {
            get;
            set;
        }

        [XmlElement("join")]
        public bool Join {
            get;
            set;
        }

        [XmlIgnore, XmlElement("joinSpecified")]
        public bool JoinSpecified {
            get;
            set;
        }

        [XmlElement("singleStepConference")]
        public bool SingleStepConference {
            get;
            set;
        }

        [XmlIgnore, XmlElement("singleStepConferenceSpecified")]
        public bool SingleStepConferenceSpecified {
            get;
            set;
        }

        [XmlElement("singleStepConferenceHold")]
        public bool SingleStepConferenceHold {
            get;
            set;
        }

        [XmlIgnore(), XmlElement("singleStepConferenceHoldSpecified")]
        public bool SingleStepConferenceHoldSpecified {
            get;
            set;
        }

        [XmlElement("singleStepTransfer")]
        public bool SingleStepTransfer {
            get;
            set;
        }

        [XmlIgnore, XmlElement("singleStepTransferSpecified")]
        public bool SingleStepTransferSpecified {
            get;
            set;
        }

        [XmlElement("transfer")]
        public bool Transfer {
            get;
            set;
        }

        [XmlIgnore, XmlElement("transferSpecified")]
        public bool TransferSpecified {
            get;
            set;
        }

        [XmlElement("direct")]
        public bool Direct {
            get;
            set;
        }

        [XmlIgnore, XmlElement("directSpecified")]
        public bool DirectSpecified {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("LogDevServList")]
    public class LogDevServList : EntityBase<LogDevServList> {
        [XmlElement("callControlServList")]
        public CallControlServList CallControlServList {
            get;
            set;
        }

        [XmlElement("callAssociatedServList")]
        public CallAssociatedServList CallAssociatedServList {
            get;
            set;
        }

        [XmlElement("logicalServList")]
        public LogicalServList LogicalServList {
            get;
            set;
        }

        [XmlElement("mediaServList")]
        public MediaServList MediaServList {
            get;
            set;
        }

        [XmlElement("iOServicesServList")]
        public IOServicesServList IOServicesServList {
            get;
            set;
        }

        [XmlElement("dataCollectionServList")]
        public DataCollectionServList DataCollectionServList {
            get;
            set;
        }

        [XmlElement("voiceServList")]
        public VoiceServList VoiceServList {
            get;
            set;
        }

        [XmlElement("locationServicesServList")]
        public LocationServicesServList LocationServicesServList {
            get;
            set;
        }

        public LogDevServList()
        {
            LocationServicesServList = new LocationServicesServList();
            VoiceServList = new VoiceServList();
            DataCollectionServList = new DataCollectionServList();
            IOServicesServList = new IOServicesServList();
            MediaServList = new MediaServList();
            LogicalServList = new LogicalServList();
            CallAssociatedServList = new CallAssociatedServList();
            CallControlServList = new CallControlServList();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("LogDevEvtsList")]
    public class LogDevEvtsList : EntityBase<LogDevEvtsList> {
        [XmlElement("callControlEvtsList")]
        public CallControlEvtsList CallControlEvtsList {
            get;
            set;
        }

        [XmlElement("callAssociatedEvtsList")]
        public CallAssociatedEvtsList CallAssociatedEvtsList {
            get;
            set;
        }

        [XmlElement("logicalEvtsList")]
        public LogicalEvtsList LogicalEvtsList {
            get;
            set;
        }

        [XmlElement("mediaEvtsList")]
        public MediaEvtsList MediaEvtsList {
            get;
            set;
        }

        [XmlElement("voiceEvtsList")]
        public VoiceEvtsList VoiceEvtsList {
            get;
            set;
        }

        public LogDevEvtsList() {
            VoiceEvtsList = new VoiceEvtsList();
            MediaEvtsList = new MediaEvtsList();
            LogicalEvtsList = new LogicalEvtsList();
            CallAssociatedEvtsList = new CallAssociatedEvtsList();
            CallControlEvtsList = new CallControlEvtsList();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class GetPhysicalDeviceInformation : EntityBase<GetPhysicalDeviceInformation> {
        [System.Xml.Serialization.XmlElementAttribute("device")]
        public DeviceID Device {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions {
            get;
            set;
        }

        public GetPhysicalDeviceInformation() {
            Extensions = new CSTACommonArguments();
            Device = new DeviceID();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class GetPhysicalDeviceInformationResponse : EntityBase<GetPhysicalDeviceInformationResponse> {
        [System.Xml.Serialization.XmlElementAttribute("deviceCategory")]
        public DeviceCategory DeviceCategory {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("groupDeviceAttributes")]
        public GroupDeviceAttributes GroupDeviceAttributes {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hasLogicalElement")]
        public bool HasLogicalElement {
            get;
            set;
        }

        private NamedDeviceTypes? _namedDeviceTypes;

        [System.Xml.Serialization.XmlElementAttribute("namedDeviceTypes")]
        public NamedDeviceTypes NamedDeviceTypes {
            get {
                if (_namedDeviceTypes.HasValue) {
                    return _namedDeviceTypes.Value;
                }
                else {
                    return NamedDeviceTypes.acd;
                }
            }
            set {
                _namedDeviceTypes = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("namedDeviceTypesSpecified")]
        public bool NamedDeviceTypesSpecified {
            get {
                return _namedDeviceTypes.HasValue;
            }
            set {
                if ((value == false)) {
                    _namedDeviceTypes = default(NamedDeviceTypes?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("otherLogicalDeviceList")]
        [System.Xml.Serialization.XmlArrayItemAttribute("deviceID", IsNullable = false)]
        public System.Collections.Generic.List<DeviceID> OtherLogicalDeviceList {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("deviceModelName")]
        public string DeviceModelName {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("deviceOnDeviceMonitorFilter")]
        public MonitorFilter DeviceOnDeviceMonitorFilter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("deviceOnConnectionMonitorFilter")]
        public MonitorFilter DeviceOnConnectionMonitorFilter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callOnDeviceMonitorFilter")]
        public MonitorFilter CallOnDeviceMonitorFilter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callOnConnectionMonitorFilter")]
        public MonitorFilter CallOnConnectionMonitorFilter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("maxDisplays")]
        public long MaxDisplays {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("maxDisplaysSpecified")]
        public bool MaxDisplaysSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("maxButtons")]
        public long MaxButtons {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("maxButtonsSpecified")]
        public bool MaxButtonsSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("maxLamps")]
        public long MaxLamps {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("maxLampsSpecified")]
        public bool MaxLampsSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("maxRingPatterns")]
        public long MaxRingPatterns {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("maxRingPatternsSpecified")]
        public bool MaxRingPatternsSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("physDevServList")]
        public PhysDevServList PhysDevServList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("physDevEvtsList")]
        public PhysDevEvtsList PhysDevEvtsList
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions {
            get;
            set;
        }

        public GetPhysicalDeviceInformationResponse() {
            Extensions = new CSTACommonArguments();
            this.PhysDevEvtsList = new PhysDevEvtsList();
            this.PhysDevServList = new PhysDevServList();
            CallOnConnectionMonitorFilter = new MonitorFilter();
            CallOnDeviceMonitorFilter = new MonitorFilter();
            DeviceOnConnectionMonitorFilter = new MonitorFilter();
            DeviceOnDeviceMonitorFilter = new MonitorFilter();
            OtherLogicalDeviceList = new System.Collections.Generic.List<DeviceID>();
            GroupDeviceAttributes = new GroupDeviceAttributes();
            DeviceCategory = DeviceCategory.station;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class GetSwitchingFunctionCaps : EntityBase<GetSwitchingFunctionCaps> {
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions {
            get;
            set;
        }

        public GetSwitchingFunctionCaps() {
            Extensions = new CSTACommonArguments();
        }
    }
}
