using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CorrelatorDataPrivate")]
    public class CorrelatorDataPrivate : EntityBase<CorrelatorDataPrivate> {
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlElement> Any { get; set; } = new System.Collections.Generic.List<System.Xml.XmlElement>();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("userData", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class UserData : EntityBase<UserData> {
        
        [System.Xml.Serialization.XmlElementAttribute("private", typeof(UserDataPrivate))]
        [System.Xml.Serialization.XmlElementAttribute("string", typeof(byte[]), DataType = "hexBinary")]
        public object Item { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("UserDataPrivate")]
    public class UserDataPrivate : EntityBase<UserDataPrivate> {
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlElement> Any { get; set; } = new System.Collections.Generic.List<System.Xml.XmlElement>();
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("messageInfo", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class MessageInfo : EntityBase<MessageInfo> {
        
        [System.Xml.Serialization.XmlElementAttribute("messageInfoItem", ElementName="messageInfoItem")]
        public System.Collections.Generic.List<MessageInfoItem> MessageInfoItem{ get; set; } = new System.Collections.Generic.List<MessageInfoItem>();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("MessageInfoItem")]
    public class MessageInfoItem : EntityBase<MessageInfoItem> {
        
        [System.Xml.Serialization.XmlElementAttribute("contentTypeAndSubtype")]
        public string ContentTypeAndSubtype { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("contents")]
        public string Contents { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("contentsLength", DataType="nonNegativeInteger")]
        public string ContentsLength { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("deviceHistory", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class DeviceHistory : EntityBase<DeviceHistory> {
        
        [System.Xml.Serialization.XmlElementAttribute("DeviceHistoryListItem", ElementName="DeviceHistoryListItem")]
        public System.Collections.Generic.List<DeviceHistoryListItem> DeviceHistoryListItem{ get; set; } = new System.Collections.Generic.List<DeviceHistoryListItem>();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DeviceHistoryListItem")]
    public class DeviceHistoryListItem : EntityBase<DeviceHistoryListItem> {
        
        [System.Xml.Serialization.XmlElementAttribute("oldDeviceID")]
        public RedirectionDeviceID OldDeviceID { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("oldConnectionID")]
        public ConnectionID OldConnectionID { get; set; }
        
        System.Nullable<EventCause> _eventCause;
        public DeviceHistoryListItem() {
            OldConnectionID = new ConnectionID();
            OldDeviceID = new RedirectionDeviceID();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("eventCause")]
        public EventCause EventCause {
            get {
                if ((this._eventCause.HasValue == true)) {
                    return this._eventCause.Value;
                }
                else {
                    return EventCause.aCDBusy;
                }
            }
            set {
                this._eventCause = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElementAttribute("eventCauseSpecified")]
        public bool EventCauseSpecified {
            get {
                return this._eventCause.HasValue;
            }
            set {
                if ((value == false)) {
                    this._eventCause = new System.Nullable<EventCause>();
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ConnectionID")]
    public class ConnectionID : EntityBase<ConnectionID> {
        
        [System.Xml.Serialization.XmlElementAttribute("callID", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("deviceID", typeof(LocalDeviceID))]
        public System.Collections.Generic.List<object> Items { get; set; } = new System.Collections.Generic.List<object>();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("LocalDeviceID")]
    public class LocalDeviceID : EntityBase<LocalDeviceID> {
        
        [System.Xml.Serialization.XmlAttributeAttribute("typeOfNumber")]
        [System.ComponentModel.DefaultValueAttribute(LocalDeviceIDTypeOfNumber.dialingNumber)]
        public LocalDeviceIDTypeOfNumber TypeOfNumber { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("mediaClass")]
        public MediaClassComponents[] MediaClass { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("connectionRate")]
        public long ConnectionRate { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("connectionRateSpecified")]
        public bool ConnectionRateSpecified { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("bitRate")]
        [System.ComponentModel.DefaultValueAttribute(LocalDeviceIDBitRate.constant)]
        public LocalDeviceIDBitRate BitRate { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("delayTolerance")]
        public long DelayTolerance { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("delayToleranceSpecified")]
        public bool DelayToleranceSpecified { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("switchingSubDomainInformationElements", DataType="hexBinary")]
        public byte[] SwitchingSubDomainInformationElements { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("privateNumber")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool PrivateNumber { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("privateName")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool PrivateName { get; set; }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value { get; set; }
        
        System.Nullable<LocalDeviceIDSwitchingSubDomainCCIEType> _switchingSubDomainCCIEType;
        public LocalDeviceID() {
            this.MediaClass = new MediaClassComponents[0];
            TypeOfNumber = LocalDeviceIDTypeOfNumber.dialingNumber;
            this.MediaClass = new MediaClassComponents[] {
                    MediaClassComponents.notKnown};
            BitRate = LocalDeviceIDBitRate.constant;
            PrivateNumber = false;
            PrivateName = false;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("switchingSubDomainCCIEType")]
        public LocalDeviceIDSwitchingSubDomainCCIEType SwitchingSubDomainCCIEType {
            get {
                if ((this._switchingSubDomainCCIEType.HasValue == true)) {
                    return this._switchingSubDomainCCIEType.Value;
                }
                else {
                    return LocalDeviceIDSwitchingSubDomainCCIEType.isdn;
                }
            }
            set {
                this._switchingSubDomainCCIEType = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("switchingSubDomainCCIETypeSpecified")]
        public bool SwitchingSubDomainCCIETypeSpecified {
            get {
                return this._switchingSubDomainCCIEType.HasValue;
            }
            set {
                if ((value == false)) {
                    this._switchingSubDomainCCIEType = new System.Nullable<LocalDeviceIDSwitchingSubDomainCCIEType>();
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("extensions", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class CSTACommonArguments : EntityBase<CSTACommonArguments> {
        
        [System.Xml.Serialization.XmlElementAttribute("security")]
        public CSTASecurityData Security { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public CSTAPrivateData PrivateData { get; set; }
        public CSTACommonArguments() {
            this.PrivateData = new CSTAPrivateData();
            this.Security = new CSTASecurityData();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CSTASecurityData")]
    public class CSTASecurityData : EntityBase<CSTASecurityData> {
        
        [System.Xml.Serialization.XmlElementAttribute("messageSequenceNumber")]
        public long MessageSequenceNumber { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("messageSequenceNumberSpecified")]
        public bool MessageSequenceNumberSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("timeStamp")]
        public string TimeStamp { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("securityInfo")]
        public SecurityInfo SecurityInfo { get; set; }
        public CSTASecurityData() {
            this.SecurityInfo = new SecurityInfo();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SecurityInfo")]
    public class SecurityInfo : EntityBase<SecurityInfo> {
        
        [System.Xml.Serialization.XmlElementAttribute("private", typeof(SecurityInfoPrivate))]
        [System.Xml.Serialization.XmlElementAttribute("string", typeof(byte[]), DataType = "hexBinary")]
        public object Item { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SecurityInfoPrivate")]
    public class SecurityInfoPrivate : EntityBase<SecurityInfoPrivate> {
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlElement> Any { get; set; } = new System.Collections.Generic.List<System.Xml.XmlElement>();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CSTAPrivateData")]
    public class CSTAPrivateData : EntityBase<CSTAPrivateData> {
        
        [System.Xml.Serialization.XmlElementAttribute("private", typeof(CSTAPrivateDataPrivate))]
        [System.Xml.Serialization.XmlElementAttribute("string", typeof(byte[]), DataType = "hexBinary")]
        public object Item { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CSTAPrivateDataPrivate")]
    public class CSTAPrivateDataPrivate : EntityBase<CSTAPrivateDataPrivate> {
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlElement> Any { get; set; } = new System.Collections.Generic.List<System.Xml.XmlElement>();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class GetCSTAFeatures : EntityBase<GetCSTAFeatures> {
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }
        public GetCSTAFeatures() {
            this.Extensions = new CSTACommonArguments();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class GetCSTAFeaturesResponse : EntityBase<GetCSTAFeaturesResponse> {
        
        [System.Xml.Serialization.XmlElementAttribute("supportedServices")]
        public GetCSTAFeaturesResponseSupportedServices SupportedServices { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("supportedEvents")]
        public GetCSTAFeaturesResponseSupportedEvents SupportedEvents { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }
        public GetCSTAFeaturesResponse() {
            this.Extensions = new CSTACommonArguments();
            this.SupportedEvents = new GetCSTAFeaturesResponseSupportedEvents();
            this.SupportedServices = new GetCSTAFeaturesResponseSupportedServices();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetCSTAFeaturesResponseSupportedServices")]
    public class GetCSTAFeaturesResponseSupportedServices : EntityBase<GetCSTAFeaturesResponseSupportedServices> {
        
        [System.Xml.Serialization.XmlElementAttribute("capExchangeServList")]
        public CapExchangeServList CapExchangeServList { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("systemStatServList")]
        public SystemStatusServList SystemStatServList { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("monitoringServList")]
        public MonitoringServList MonitoringServList { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("snapshotServList")]
        public SnapshotServList SnapshotServList { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("callControlServList")]
        public CallControlServList CallControlServList { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("callAssociatedServList")]
        public CallAssociatedServList CallAssociatedServList { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("mediaServList")]
        public MediaServList MediaServList { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("routeingServList")]
        public RouteingServList RouteingServList { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("physDevServList")]
        public PhysDevServList PhysDevServList { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("logicalServList")]
        public LogicalServList LogicalServList { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("iOServicesServList")]
        public IOServicesServList IOServicesServList { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("dataCollectionServList")]
        public DataCollectionServList DataCollectionServList { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("voiceServList")]
        public VoiceServList VoiceServList { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("cDRServList")]
        public CDRServList CDRServList { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("vendorSpecificServList")]
        public VendorSpecificServList VendorSpecificServList { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("locationServicesServList")]
        public LocationServicesServList LocationServicesServList { get; set; }
        public GetCSTAFeaturesResponseSupportedServices() {
            this.LocationServicesServList = new LocationServicesServList();
            this.VendorSpecificServList = new VendorSpecificServList();
            this.CDRServList = new CDRServList();
            this.VoiceServList = new VoiceServList();
            this.DataCollectionServList = new DataCollectionServList();
            this.IOServicesServList = new IOServicesServList();
            this.LogicalServList = new LogicalServList();
            this.PhysDevServList = new PhysDevServList();
            this.RouteingServList = new RouteingServList();
            this.MediaServList = new MediaServList();
            this.CallAssociatedServList = new CallAssociatedServList();
            this.CallControlServList = new CallControlServList();
            this.SnapshotServList = new SnapshotServList();
            this.MonitoringServList = new MonitoringServList();
            this.SystemStatServList = new SystemStatusServList();
            this.CapExchangeServList = new CapExchangeServList();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CapExchangeServList")]
    public class CapExchangeServList : EntityBase<CapExchangeServList> {
        
        [System.Xml.Serialization.XmlElementAttribute("getCSTAFeatures")]
        public GetCSTAFeaturesCaps GetCSTAFeatures { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("getLogicalDeviceInformation")]
        public GetLogicalDeviceInformationCaps GetLogicalDeviceInformation { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("getPhysicalDeviceInformation")]
        public GetPhysicalDeviceInformationCaps GetPhysicalDeviceInformation { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("getSwitchingFunctionCaps")]
        public GetSwitchingFunctionCapabilitiesCaps GetSwitchingFunctionCaps { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("getSwitchingFunctionDevices")]
        public GetSwitchingFunctionDevicesCaps GetSwitchingFunctionDevices { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("switchingFunctionDevices")]
        public SwitchingFunctionDevicesCaps SwitchingFunctionDevices { get; set; }
        public CapExchangeServList() {
            this.SwitchingFunctionDevices = new SwitchingFunctionDevicesCaps();
            this.GetSwitchingFunctionDevices = new GetSwitchingFunctionDevicesCaps();
            this.GetSwitchingFunctionCaps = new GetSwitchingFunctionCapabilitiesCaps();
            this.GetPhysicalDeviceInformation = new GetPhysicalDeviceInformationCaps();
            this.GetLogicalDeviceInformation = new GetLogicalDeviceInformationCaps();
            this.GetCSTAFeatures = new GetCSTAFeaturesCaps();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetCSTAFeaturesCaps")]
    public class GetCSTAFeaturesCaps : EntityBase<GetCSTAFeaturesCaps> {
        
        [System.Xml.Serialization.XmlElementAttribute("privateDataInReq")]
        public bool PrivateDataInReq { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInReqSpecified")]
        public bool PrivateDataInReqSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }
}
