using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Elderix.PlatformGateway.CSTA
{
    [System.Serializable]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlRoot(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class GetLogicalDeviceInformationResponse : EntityBase<GetLogicalDeviceInformationResponse>
    {
        private NamedDeviceTypes? _namedDeviceTypes;

        [DefaultValue(DeviceCategory.station)]
        [XmlElement("deviceCategory")]
        public DeviceCategory DeviceCategory { get; set; }

        [XmlElement("groupDeviceAttributes")]
        public GroupDeviceAttributes GroupDeviceAttributes { get; set; }

        [XmlElement("shortFormDeviceID")]
        public DeviceID ShortFormDeviceID { get; set; }

        [XmlElement("hasPhysicalElement")]
        public bool HasPhysicalElement { get; set; }

        [XmlElement("acdModels")]
        public ACDModels AcdModels { get; set; }

        [XmlElement("agentLogOnModels")]
        public AgentLogOnModels AgentLogOnModels { get; set; }

        [XmlElement("appearanceAddressable")]
        public bool AppearanceAddressable { get; set; }

        [XmlElement("appearanceType")]
        public AppearanceType AppearanceType { get; set; }

        [XmlArrayItemAttribute("appearance", IsNullable=false)]
        [XmlArray("appearanceList")]
        public List<string> AppearanceList { get; set; }

        [XmlArrayItemAttribute("deviceID", IsNullable=false)]
        [XmlArray("otherPhysicalDeviceList")]
        public List<DeviceID> OtherPhysicalDeviceList { get; set; }

        [XmlElement("miscMonitorCaps")]
        public MiscMonitorCaps MiscMonitorCaps { get; set; }

        [XmlArrayItemAttribute("deviceID", IsNullable=false)]
        [XmlArray("associatedGroupList")]
        public List<DeviceID> AssociatedGroupList { get; set; }

        [XmlElement("maxCallbacks")]
        public long MaxCallbacks { get; set; }

        [XmlIgnore]
        [XmlElement("maxCallbacksSpecified")]
        public bool MaxCallbacksSpecified { get; set; }

        [XmlElement("maxAutoAnswerRings")]
        public long MaxAutoAnswerRings { get; set; }

        [XmlIgnore]
        [XmlElement("maxAutoAnswerRingsSpecified")]
        public bool MaxAutoAnswerRingsSpecified { get; set; }

        [XmlElement("maxActiveCalls")]
        public long MaxActiveCalls { get; set; }

        [XmlIgnore]
        [XmlElement("maxActiveCallsSpecified")]
        public bool MaxActiveCallsSpecified { get; set; }

        [XmlElement("maxHeldCalls")]
        public long MaxHeldCalls { get; set; }

        [XmlIgnore]
        [XmlElement("maxHeldCallsSpecified")]
        public bool MaxHeldCallsSpecified { get; set; }

        [XmlElement("maxFwdSettings")]
        public long MaxFwdSettings { get; set; }

        [XmlIgnore]
        [XmlElement("maxFwdSettingsSpecified")]
        public bool MaxFwdSettingsSpecified { get; set; }

        [XmlElement("maxDevicesInConf")]
        public long MaxDevicesInConf { get; set; }

        [XmlIgnore]
        [XmlElement("maxDevicesInConfSpecified")]
        public bool MaxDevicesInConfSpecified { get; set; }

        [XmlElement("transAndConfSetup")]
        public TransAndConfSetup TransAndConfSetup { get; set; }

        [XmlElement("deviceOnDeviceMonitorFilter")]
        public MonitorFilter DeviceOnDeviceMonitorFilter { get; set; }

        [XmlElement("deviceOnConnectionMonitorFilter")]
        public MonitorFilter DeviceOnConnectionMonitorFilter { get; set; }

        [XmlElement("callOnDeviceMonitorFilter")]
        public MonitorFilter CallOnDeviceMonitorFilter { get; set; }

        [XmlElement("callOnConnectionMonitorFilter")]
        public MonitorFilter CallOnConnectionMonitorFilter { get; set; }

        [XmlElement("mediaClassSupport")]
        public MonitorMediaClass MediaClassSupport { get; set; }

        [XmlArrayItem("mediaServiceCapsItem", IsNullable=false)]
        [XmlArray("mediaServiceCapsList")]
        public List<MediaServiceCapsListMediaServiceCapsItem> MediaServiceCapsList { get; set; }

        [XmlArrayItem("connectionRate", IsNullable=false)]
        [XmlArray("connectionRateList")]
        public List<long> ConnectionRateList { get; set; }

        [XmlArrayItem("delayTolerance", IsNullable=false)]
        [XmlArray("delayToleranceList")]
        public List<long> DelayToleranceList { get; set; }

        [XmlElement("numberOfChannels")]
        public long NumberOfChannels { get; set; }

        [XmlIgnore]
        [XmlElement("numberOfChannelsSpecified")]
        public bool NumberOfChannelsSpecified { get; set; }

        [XmlElement("maxChannelBind")]
        public long MaxChannelBind { get; set; }

        [XmlIgnore]
        [XmlElement("maxChannelBindSpecified")]
        public bool MaxChannelBindSpecified { get; set; }

        [XmlElement("routeingServList")]
        public RouteingServList RouteingServList { get; set; }

        [XmlElement("logDevServList")]
        public LogDevServList LogDevServList { get; set; }

        [XmlElement("logDevEvtsList")]
        public LogDevEvtsList LogDevEvtsList { get; set; }

        [XmlElement("deviceMaintEvtsList")]
        public DeviceMaintEvtsList DeviceMaintEvtsList { get; set; }

        [XmlElement("namedDeviceTypes")]
        public NamedDeviceTypes NamedDeviceTypes
        {
            get
            {
                if (_namedDeviceTypes.HasValue)
                {
                    return _namedDeviceTypes.Value;
                }
                return NamedDeviceTypes.acd;
            }
            set
            {
                _namedDeviceTypes = value;
            }
        }

        [XmlIgnore]
        [XmlElement("namedDeviceTypesSpecified")]
        public bool NamedDeviceTypesSpecified
        {
            get
            {
                return _namedDeviceTypes.HasValue;
            }
            set
            {
                if (!value)
                {
                    _namedDeviceTypes = null;
                }
            }
        }

        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public GetLogicalDeviceInformationResponse ()
        {
			Extensions = new CSTACommonArguments();
			DeviceMaintEvtsList = new DeviceMaintEvtsList();
			LogDevEvtsList = new LogDevEvtsList();
			LogDevServList = new LogDevServList();
			RouteingServList = new RouteingServList();
			MediaServiceCapsList = new List<MediaServiceCapsListMediaServiceCapsItem>();
			MediaClassSupport = new MonitorMediaClass();
			CallOnConnectionMonitorFilter = new MonitorFilter();
			CallOnDeviceMonitorFilter = new MonitorFilter();
			DeviceOnConnectionMonitorFilter = new MonitorFilter();
			DeviceOnDeviceMonitorFilter = new MonitorFilter();
			TransAndConfSetup = new TransAndConfSetup();
			AssociatedGroupList = new List<DeviceID>();
			MiscMonitorCaps = new MiscMonitorCaps();
			OtherPhysicalDeviceList = new List<DeviceID>();
			AgentLogOnModels = new AgentLogOnModels();
			AcdModels = new ACDModels();
			ShortFormDeviceID = new DeviceID();
			GroupDeviceAttributes = new GroupDeviceAttributes();
			DeviceCategory = DeviceCategory.station;
        }
    }
}
