namespace Elderix.PlatformGateway.CSTA
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    public class GetSwitchingFunctionCapsResponse : EntityBase<GetSwitchingFunctionCapsResponse>
    {
        private System.Nullable<SecurityMode> _securityMode;

        private System.Nullable<DynamicFeatureSupported> _dynamicFeatureSupported;

        private System.Nullable<short> _maxDeviceHistoryEntries;

        private System.Nullable<short> _maxDestinationDevicesForDeflect;

        [System.Xml.Serialization.XmlElement("switchingSubDomainName")]
        public string SwitchingSubDomainName { get; set; }

        [System.Xml.Serialization.XmlElement("manufacturerName")]
        public string ManufacturerName { get; set; }
        
        [System.Xml.Serialization.XmlElement("profiles")]
        public Profiles Profiles { get; set; }

        [System.Xml.Serialization.XmlElement("deviceIDFormat")]
        public DeviceIDFormat DeviceIDFormat { get; set; }

        [System.Xml.Serialization.XmlElement("swDomainFeatures")]
        public SwDomainFeatures SwDomainFeatures { get; set; }

        [System.Xml.Serialization.XmlElement("swAppearanceAddressability")]
        public SwAppearanceAddressability SwAppearanceAddressability { get; set; }

        [System.Xml.Serialization.XmlElement("swAppearanceTypes")]
        public SwAppearanceTypes SwAppearanceTypes { get; set; }

        [System.Xml.Serialization.XmlElement("ignoreUnsupportedParameters")]
        public IgnoreUnsupportedParameters IgnoreUnsupportedParameters { get; set; }

        [System.Xml.Serialization.XmlElement("callCharacteristicsSupported")]
        public CallCharacteristics CallCharacteristicsSupported { get; set; }

        [System.Xml.Serialization.XmlElement("mediaClassSupport")]
        public MonitorMediaClass MediaClassSupport { get; set; }

        [System.Xml.Serialization.XmlElement("numberOfChannels")]
        public long NumberOfChannels { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("numberOfChannelsSpecified")]
        public bool NumberOfChannelsSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("maxChannelBind")]
        public long MaxChannelBind { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("maxChannelBindSpecified")]
        public bool MaxChannelBindSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("miscMediaCallCharacteristics")]
        public MiscMediaCallCharacteristics MiscMediaCallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlArray("connectionRateList")]
        [System.Xml.Serialization.XmlArrayItem("connectionRate", IsNullable = false)]
        public System.Collections.Generic.List<long> ConnectionRateList { get; set; }

        [System.Xml.Serialization.XmlArray("delayToleranceList")]
        [System.Xml.Serialization.XmlArrayItem("delayTolerance", IsNullable = false)]
        public System.Collections.Generic.List<long> DelayToleranceList { get; set; }

        [System.Xml.Serialization.XmlElement("pauseTime")]
        public long PauseTime { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("pauseTimeSpecified")]
        public bool PauseTimeSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("currentTime")]
        public string CurrentTime { get; set; }

        [System.Xml.Serialization.XmlElement("messageSeqNumbers")]
        public MessageSeqNumbers MessageSeqNumbers { get; set; }

        [System.Xml.Serialization.XmlElement("timeStampMode")]
        public TimeStampMode TimeStampMode { get; set; }

        [System.Xml.Serialization.XmlElement("securityFormat")]
        public SecurityFormat SecurityFormat { get; set; }

        [System.Xml.Serialization.XmlElement("privateDataFormat")]
        public SecurityFormat PrivateDataFormat { get; set; }

        [System.Xml.Serialization.XmlElement("transAndConfSetup")]
        public TransAndConfSetup TransAndConfSetup { get; set; }

        [System.Xml.Serialization.XmlElement("monitorFilterItems")]
        public MonitorFilterItems MonitorFilterItems { get; set; }

        [System.Xml.Serialization.XmlElement("miscMonitorCaps")]
        public MiscMonitorCaps MiscMonitorCaps { get; set; }

        [System.Xml.Serialization.XmlElement("correlatorDataSupported")]
        public bool CorrelatorDataSupported { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("correlatorDataSupportedSpecified")]
        public bool CorrelatorDataSupportedSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("callLinkageOptions")]
        public CallLinkageOptions CallLinkageOptions { get; set; }

        [System.Xml.Serialization.XmlElement("aCDModels")]
        public ACDModels ACDModels { get; set; }

        [System.Xml.Serialization.XmlElement("agentLogOnModels")]
        public AgentLogOnModels AgentLogOnModels { get; set; }

        [System.Xml.Serialization.XmlElement("agentStateModels")]
        public AgentStateModels AgentStateModels { get; set; }

        [System.Xml.Serialization.XmlElement("connectionView")]
        public ConnectionView ConnectionView { get; set; }

        [System.Xml.Serialization.XmlElement("maxLengthParameters")]
        public MaxLengthParameters MaxLengthParameters { get; set; }

        [System.Xml.Serialization.XmlElement("maxLengthParametersCont")]
        public MaxLengthParametersContinued MaxLengthParametersCont { get; set; }

        [System.Xml.Serialization.XmlElement("servEvtsList")]
        public ServEvtsList ServEvtsList { get; set; }

        [System.Xml.Serialization.XmlArray("privateDataVersionList")]
        [System.Xml.Serialization.XmlArrayItem("privateDataVersion", IsNullable = false)]
        public System.Collections.Generic.List<long> PrivateDataVersionList { get; set; }

        [System.Xml.Serialization.XmlElement("systemStatusTimer")]
        public long SystemStatusTimer { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("systemStatusTimerSpecified")]
        public bool SystemStatusTimerSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("simpleThreshold")]
        public long SimpleThreshold { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("simpleThresholdSpecified")]
        public bool SimpleThresholdSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("filterThreshold")]
        public FilterThreshold FilterThreshold { get; set; }

        [System.Xml.Serialization.XmlArray("mediaServiceCapsList")]
        [System.Xml.Serialization.XmlArrayItemAttribute("mediaServiceCapsItem", IsNullable = false)]
        public System.Collections.Generic.List<MediaServiceCapsListMediaServiceCapsItem> MediaServiceCapsList { get; set; }

        [System.Xml.Serialization.XmlElement("securityMode")]
        public SecurityMode SecurityMode
        {
            get
            {
                if ((this._securityMode.HasValue == true))
                {
                    return this._securityMode.Value;
                }
                else
                {
                    return SecurityMode.allEvents;
                }
            }
            set
            {
                this._securityMode = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("securityModeSpecified")]
        public bool SecurityModeSpecified
        {
            get
            {
                return this._securityMode.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._securityMode = new System.Nullable<SecurityMode>();
                }
            }
        }

        [System.Xml.Serialization.XmlElement("dynamicFeatureSupported")]
        public DynamicFeatureSupported DynamicFeatureSupported
        {
            get
            {
                if ((this._dynamicFeatureSupported.HasValue == true))
                {
                    return this._dynamicFeatureSupported.Value;
                }
                else
                {
                    return DynamicFeatureSupported.none;
                }
            }
            set
            {
                this._dynamicFeatureSupported = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("dynamicFeatureSupportedSpecified")]
        public bool DynamicFeatureSupportedSpecified
        {
            get
            {
                return this._dynamicFeatureSupported.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._dynamicFeatureSupported = new System.Nullable<DynamicFeatureSupported>();
                }
            }
        }

        [System.Xml.Serialization.XmlElement("maxDeviceHistoryEntries")]
        public short MaxDeviceHistoryEntries
        {
            get
            {
                if ((this._maxDeviceHistoryEntries.HasValue == true))
                {
                    return this._maxDeviceHistoryEntries.Value;
                }
                else
                {
                    return ((short)(0));
                }
            }
            set
            {
                this._maxDeviceHistoryEntries = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("maxDeviceHistoryEntriesSpecified")]
        public bool MaxDeviceHistoryEntriesSpecified
        {
            get
            {
                return this._maxDeviceHistoryEntries.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._maxDeviceHistoryEntries = new System.Nullable<short>();
                }
            }
        }

        [System.Xml.Serialization.XmlElement("maxDestinationDevicesForDeflect")]
        public short MaxDestinationDevicesForDeflect
        {
            get
            {
                if ((this._maxDestinationDevicesForDeflect.HasValue == true))
                {
                    return this._maxDestinationDevicesForDeflect.Value;
                }
                else
                {
                    return ((short)(0));
                }
            }
            set
            {
                this._maxDestinationDevicesForDeflect = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("maxDestinationDevicesForDeflectSpecified")]
        public bool MaxDestinationDevicesForDeflectSpecified
        {
            get
            {
                return this._maxDestinationDevicesForDeflect.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._maxDestinationDevicesForDeflect = new System.Nullable<short>();
                }
            }
        }

        [System.Xml.Serialization.XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public GetSwitchingFunctionCapsResponse()
        {
            Extensions = new CSTACommonArguments();
            MediaServiceCapsList = new System.Collections.Generic.List<MediaServiceCapsListMediaServiceCapsItem>();
            FilterThreshold = new FilterThreshold();
            ServEvtsList = new ServEvtsList();
            MaxLengthParametersCont = new MaxLengthParametersContinued();
            MaxLengthParameters = new MaxLengthParameters();
            AgentStateModels = new AgentStateModels();
            AgentLogOnModels = new AgentLogOnModels();
            ACDModels = new ACDModels();
            CallLinkageOptions = new CallLinkageOptions();
            MiscMonitorCaps = new MiscMonitorCaps();
            MonitorFilterItems = new MonitorFilterItems();
            TransAndConfSetup = new TransAndConfSetup();
            PrivateDataFormat = new SecurityFormat();
            SecurityFormat = new SecurityFormat();
            TimeStampMode = new TimeStampMode();
            MessageSeqNumbers = new MessageSeqNumbers();
            MiscMediaCallCharacteristics = new MiscMediaCallCharacteristics();
            MediaClassSupport = new MonitorMediaClass();
            CallCharacteristicsSupported = new CallCharacteristics();
            SwAppearanceTypes = new SwAppearanceTypes();
            SwAppearanceAddressability = new SwAppearanceAddressability();
            SwDomainFeatures = new SwDomainFeatures();
            DeviceIDFormat = new DeviceIDFormat();
            Profiles = new Profiles();
        }
    }
}
