using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class VoiceAttributeChangedEvent : EntityBase<VoiceAttributeChangedEvent> {
        
        private System.Nullable<EventCause> _cause;
        
        [System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
        public string MonitorCrossRefID { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("connection")]
        public ConnectionID Connection { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("message")]
        public string Message { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("resource")]
        public string Resource { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("playVolume")]
        public Volume PlayVolume { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("recordingGain", DataType="integer")]
        public string RecordingGain { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("speed")]
        public long Speed { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("speedSpecified")]
        public bool SpeedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("currentPosition")]
        public long CurrentPosition { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("currentPositionSpecified")]
        public bool CurrentPositionSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("grammars", ElementName="grammars")]
        public List<VoiceAttributeChangedEventGrammars> Grammars { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("language", DataType="language", ElementName="language")]
        public string Language { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("mode")]
        public VoiceAttributeChangedEventMode Mode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("retainAudio")]
        public bool RetainAudio { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("retainAudioSpecified")]
        public bool RetainAudioSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("silenceTimeout")]
        public float SilenceTimeout { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("silenceTimeoutSpecified")]
        public bool SilenceTimeoutSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("maxTimeout")]
        public float MaxTimeout { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("maxTimeoutSpecified")]
        public bool MaxTimeoutSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("babbleTimeout")]
        public float BabbleTimeout { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("babbleTimeoutSpecified")]
        public bool BabbleTimeoutSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("endSilence")]
        public float EndSilence { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("endSilenceSpecified")]
        public bool EndSilenceSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("rejectionThreshold")]
        public float RejectionThreshold { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("rejectionThresholdSpecified")]
        public bool RejectionThresholdSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("autoInterruptible")]
        public bool AutoInterruptible { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("autoInterruptibleSpecified")]
        public bool AutoInterruptibleSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("innerXml")]
        public System.Xml.XmlElement InnerXml { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("interdigitTimeout")]
        public float InterdigitTimeout { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("interdigitTimeoutSpecified")]
        public bool InterdigitTimeoutSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("preflush")]
        public bool Preflush { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("preflushSpecified")]
        public bool PreflushSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public ServicesPermitted ServicesPermitted { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }
        
        public VoiceAttributeChangedEvent() {
            Extensions = new CSTACommonArguments();
            this.ServicesPermitted = new ServicesPermitted();
            Grammars = new List<VoiceAttributeChangedEventGrammars>();
            PlayVolume = new Volume();
            Connection = new ConnectionID();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public EventCause Cause {
            get {
                if ((this._cause.HasValue == true)) {
                    return this._cause.Value;
                }
                else {
                    return EventCause.aCDBusy;
                }
            }
            set {
                this._cause = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("causeSpecified")]
        public bool CauseSpecified {
            get {
                return this._cause.HasValue;
            }
            set {
                if ((value == false)) {
                    this._cause = new System.Nullable<EventCause>();
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("VoiceAttributeChangedEventGrammars")]
    public class VoiceAttributeChangedEventGrammars : EntityBase<VoiceAttributeChangedEventGrammars> {
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public List<System.Xml.XmlElement> Any { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="name")]
        public string Name { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI", AttributeName="src")]
        public string Src { get; set; }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public List<System.Xml.XmlAttribute> AnyAttr { get; set; }

        public VoiceAttributeChangedEventGrammars() {
            AnyAttr = new List<System.Xml.XmlAttribute>();
            Any = new List<System.Xml.XmlElement>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class VoiceErrorOccurredEvent : EntityBase<VoiceErrorOccurredEvent> {
        
        private System.Nullable<EventCause> _cause;
        
        [System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
        public string MonitorCrossRefID { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("overConnection")]
        public ConnectionID OverConnection { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("resource")]
        public string Resource { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public ServicesPermitted ServicesPermitted { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public VoiceErrorOccurredEvent() {
            Extensions = new CSTACommonArguments();
            this.ServicesPermitted = new ServicesPermitted();
            OverConnection = new ConnectionID();
        }

        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public EventCause Cause {
            get {
                if ((this._cause.HasValue == true)) {
                    return this._cause.Value;
                }
                else {
                    return EventCause.aCDBusy;
                }
            }
            set {
                this._cause = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("causeSpecified")]
        public bool CauseSpecified {
            get {
                return this._cause.HasValue;
            }
            set {
                if ((value == false)) {
                    this._cause = new System.Nullable<EventCause>();
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class CDRNotification : EntityBase<CDRNotification> {
        
        private System.Nullable<CDRReason> _cdrReason;
        
        [System.Xml.Serialization.XmlElementAttribute("cdrCrossRefID")]
        public string CdrCrossRefID { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public CDRNotification() {
            Extensions = new CSTACommonArguments();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cdrReason")]
        public CDRReason CdrReason {
            get {
                if ((this._cdrReason.HasValue == true)) {
                    return this._cdrReason.Value;
                }
                else {
                    return CDRReason.timeout;
                }
            }
            set {
                this._cdrReason = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("cdrReasonSpecified")]
        public bool CdrReasonSpecified {
            get {
                return this._cdrReason.HasValue;
            }
            set {
                if ((value == false)) {
                    this._cdrReason = new System.Nullable<CDRReason>();
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class CDRNotificationResponse : EntityBase<CDRNotificationResponse> {
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public CDRNotificationResponse() {
            Extensions = new CSTACommonArguments();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class CDRReport : EntityBase<CDRReport> {
        
        [System.Xml.Serialization.XmlElementAttribute("cdrCrossRefID")]
        public string CdrCrossRefID { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("numberOfRecordsSent", DataType="integer")]
        public string NumberOfRecordsSent { get; set; }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("cdrInformationItem", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute("cdrInfo")]
        public List<CDRInformationItem> CdrInfo { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("lastStoredCDRReportSent")]
        public bool LastStoredCDRReportSent { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lastStoredCDRReportSentSpecified")]
        public bool LastStoredCDRReportSentSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public CDRReport() {
            Extensions = new CSTACommonArguments();
            CdrInfo = new List<CDRInformationItem>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CDRInformationItem")]
    public class CDRInformationItem : EntityBase<CDRInformationItem> {
        
        private System.Nullable<BillingID> _billingID;
        
        private System.Nullable<ReasonForTerm> _reasonForTerm;
        
        private System.Nullable<DeviceCategory> _deviceCategory;
        
        private System.Nullable<NamedDeviceTypes> _namedDeviceTypes;
        
        [System.Xml.Serialization.XmlElementAttribute("recordNumber", DataType="integer")]
        public string RecordNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("recordCreationTime")]
        public string RecordCreationTime { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("callingDevice")]
        public CallingDeviceID CallingDevice { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("calledDevice")]
        public CalledDeviceID CalledDevice { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("associatedCallingDevice")]
        public AssociatedCallingDeviceID AssociatedCallingDevice { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("associatedCalledDevice")]
        public AssociatedCalledDeviceID AssociatedCalledDevice { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("networkCallingDevice")]
        public NetworkCallingDeviceID NetworkCallingDevice { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("networkCalledDevice")]
        public NetworkCalledDeviceID NetworkCalledDevice { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public CallCharacteristics CallCharacteristics { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("chargedDevice")]
        public ChargedDevice ChargedDevice { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("recordedCall")]
        public ConnectionID RecordedCall { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("nodeNumber")]
        public NodeNumber NodeNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("tariffTable")]
        public long TariffTable { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("tariffTableSpecified")]
        public bool TariffTableSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("connectionStart")]
        public string ConnectionStart { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("connectionEnd")]
        public string ConnectionEnd { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("connectionDuration")]
        public long ConnectionDuration { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("connectionDurationSpecified")]
        public bool ConnectionDurationSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("accessCode")]
        public string AccessCode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("carrier")]
        public long Carrier { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("carrierSpecified")]
        public bool CarrierSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("selectedRoute")]
        public long SelectedRoute { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("selectedRouteSpecified")]
        public bool SelectedRouteSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("chargingInfo")]
        public ChargingInfo ChargingInfo { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("supplServiceInfo")]
        public SupplServiceInfo SupplServiceInfo { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("authCode", DataType="hexBinary")]
        public byte[] AuthCode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("accountInfo", DataType="hexBinary")]
        public byte[] AccountInfo { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("operatorDevice")]
        public DeviceID OperatorDevice { get; set; }

        public CDRInformationItem() {
            OperatorDevice = new DeviceID();
            this.SupplServiceInfo = new SupplServiceInfo();
            this.ChargingInfo = new ChargingInfo();
            this.NodeNumber = new NodeNumber();
            RecordedCall = new ConnectionID();
            this.ChargedDevice = new ChargedDevice();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.CallCharacteristics = new CallCharacteristics();
            NetworkCalledDevice = new NetworkCalledDeviceID();
            NetworkCallingDevice = new NetworkCallingDeviceID();
            AssociatedCalledDevice = new AssociatedCalledDeviceID();
            AssociatedCallingDevice = new AssociatedCallingDeviceID();
            CalledDevice = new CalledDeviceID();
            CallingDevice = new CallingDeviceID();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("billingID")]
        public BillingID BillingID {
            get {
                if ((this._billingID.HasValue == true)) {
                    return this._billingID.Value;
                }
                else {
                    return BillingID.normalCharging;
                }
            }
            set {
                this._billingID = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("billingIDSpecified")]
        public bool BillingIDSpecified {
            get {
                return this._billingID.HasValue;
            }
            set {
                if ((value == false)) {
                    this._billingID = new System.Nullable<BillingID>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("reasonForTerm")]
        public ReasonForTerm ReasonForTerm {
            get {
                if ((this._reasonForTerm.HasValue == true)) {
                    return this._reasonForTerm.Value;
                }
                else {
                    return ReasonForTerm.normalClearing;
                }
            }
            set {
                this._reasonForTerm = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("reasonForTermSpecified")]
        public bool ReasonForTermSpecified {
            get {
                return this._reasonForTerm.HasValue;
            }
            set {
                if ((value == false)) {
                    this._reasonForTerm = new System.Nullable<ReasonForTerm>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("deviceCategory")]
        public DeviceCategory DeviceCategory {
            get {
                if ((this._deviceCategory.HasValue == true)) {
                    return this._deviceCategory.Value;
                }
                else {
                    return DeviceCategory.acd;
                }
            }
            set {
                this._deviceCategory = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceCategorySpecified")]
        public bool DeviceCategorySpecified {
            get {
                return this._deviceCategory.HasValue;
            }
            set {
                if ((value == false)) {
                    this._deviceCategory = new System.Nullable<DeviceCategory>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("namedDeviceTypes")]
        public NamedDeviceTypes NamedDeviceTypes {
            get {
                if ((this._namedDeviceTypes.HasValue == true)) {
                    return this._namedDeviceTypes.Value;
                }
                else {
                    return NamedDeviceTypes.acd;
                }
            }
            set {
                this._namedDeviceTypes = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("namedDeviceTypesSpecified")]
        public bool NamedDeviceTypesSpecified {
            get {
                return this._namedDeviceTypes.HasValue;
            }
            set {
                if ((value == false)) {
                    this._namedDeviceTypes = new System.Nullable<NamedDeviceTypes>();
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ChargedDevice")]
    public class ChargedDevice : EntityBase<ChargedDevice> {
        
        [System.Xml.Serialization.XmlElementAttribute("nonOperator", typeof(DeviceID))]
        [System.Xml.Serialization.XmlElementAttribute("operator", typeof(DeviceID))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public DeviceID Item { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ItemElementName")]
        public ItemChoiceType7 ItemElementName { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("NodeNumber")]
    public class NodeNumber : EntityBase<NodeNumber> {
        
        [System.Xml.Serialization.XmlElementAttribute("area0")]
        public long Area0 { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("area0Specified")]
        public bool Area0Specified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("area1")]
        public long Area1 { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("area1Specified")]
        public bool Area1Specified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("area2")]
        public long Area2 { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("area2Specified")]
        public bool Area2Specified { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SupplServiceInfo")]
    public class SupplServiceInfo : EntityBase<SupplServiceInfo> {
        
        [System.Xml.Serialization.XmlElementAttribute("normalCall")]
        public bool NormalCall { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("normalCallSpecified")]
        public bool NormalCallSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("consultationCall")]
        public bool ConsultationCall { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("consultationCallSpecified")]
        public bool ConsultationCallSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("transferCall")]
        public bool TransferCall { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("transferCallSpecified")]
        public bool TransferCallSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("callCompletion")]
        public bool CallCompletion { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCompletionSpecified")]
        public bool CallCompletionSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("callForwarding")]
        public bool CallForwarding { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callForwardingSpecified")]
        public bool CallForwardingSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("callDiversion")]
        public bool CallDiversion { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callDiversionSpecified")]
        public bool CallDiversionSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("conferencing")]
        public bool Conferencing { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("conferencingSpecified")]
        public bool ConferencingSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("intrusion")]
        public bool Intrusion { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("intrusionSpecified")]
        public bool IntrusionSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("userUserInfo")]
        public bool UserUserInfo { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("userUserInfoSpecified")]
        public bool UserUserInfoSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("other")]
        public bool Other { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("otherSpecified")]
        public bool OtherSpecified { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class CDRReportResponse : EntityBase<CDRReportResponse> {
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public CDRReportResponse() {
            Extensions = new CSTACommonArguments();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class SendStoredCDR : EntityBase<SendStoredCDR> {
        
        [System.Xml.Serialization.XmlElementAttribute("cdrCrossRefID")]
        public string CdrCrossRefID { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("timePeriod")]
        public CDRTimePeriod TimePeriod { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public SendStoredCDR() {
            Extensions = new CSTACommonArguments();
            TimePeriod = new CDRTimePeriod();
        }
    }
}
