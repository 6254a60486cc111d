using System;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("SwDomainFeatures")]
    public class SwDomainFeatures : EntityBase<SwDomainFeatures>
    {

        [XmlElement("isForwardingBefore")]
        public bool IsForwardingBefore
        {
            get;
            set;
        }

        [XmlIgnore]
        [XmlElement("isForwardingBeforeSpecified")]
        public bool IsForwardingBeforeSpecified
        {
            get;
            set;
        }

        [XmlElement("isForwardingAfter")]
        public bool IsForwardingAfter
        {
            get;
            set;
        }

        [XmlIgnore]
        [XmlElement("isForwardingAfterSpecified")]
        public bool IsForwardingAfterSpecified
        {
            get;
            set;
        }

        [XmlElement("swFunctionDefaultSettings")]
        public bool SwFunctionDefaultSettings
        {
            get;
            set;
        }

        [XmlIgnore]
        [XmlElement("swFunctionDefaultSettingsSpecified")]
        public bool SwFunctionDefaultSettingsSpecified
        {
            get;
            set;
        }

        [XmlElement("userSpecific")]
        public bool UserSpecific
        {
            get;
            set;
        }

        [XmlIgnore]
        [XmlElement("userSpecificSpecified")]
        public bool UserSpecificSpecified
        {
            get;
            set;
        }

        [XmlElement("userSpecificDefaultFowardingType")]
        public bool UserSpecificDefaultFowardingType
        {
            get;
            set;
        }

        [XmlIgnore]
        [XmlElement("userSpecificDefaultFowardingTypeSpecified")]
        public bool UserSpecificDefaultFowardingTypeSpecified
        {
            get;
            set;
        }

        [XmlElement("userSpecificDefaultForwardDestination")]
        public bool UserSpecificDefaultForwardDestination
        {
            get;
            set;
        }

        [XmlIgnore]
        [XmlElement("userSpecificDefaultForwardDestinationSpecified")]
        public bool UserSpecificDefaultForwardDestinationSpecified
        {
            get;
            set;
        }

        [XmlElement("negativeAcknowledgment")]
        public bool NegativeAcknowledgment
        {
            get;
            set;
        }

        [XmlIgnore]
        [XmlElement("negativeAcknowledgmentSpecified")]
        public bool NegativeAcknowledgmentSpecified
        {
            get;
            set;
        }

        [XmlElement("supportFailedWithAssConn")]
        public bool SupportFailedWithAssConn
        {
            get;
            set;
        }

        [XmlIgnore]
        [XmlElement("supportFailedWithAssConnSpecified")]
        public bool SupportFailedWithAssConnSpecified
        {
            get;
            set;
        }

        [XmlElement("supportFailedWithoutAssConn")]
        public bool SupportFailedWithoutAssConn
        {
            get;
            set;
        }

        [XmlIgnore]
        [XmlElement("supportFailedWithoutAssConnSpecified")]
        public bool SupportFailedWithoutAssConnSpecified
        {
            get;
            set;
        }

        [XmlElement("supportFailedWithAssConnNotReportet")]
        public bool SupportFailedWithAssConnNotReportet
        {
            get;
            set;
        }

        [XmlIgnore]
        [XmlElement("supportFailedWithAssConnNotReportetSpecified")]
        public bool SupportFailedWithAssConnNotReportetSpecified
        {
            get;
            set;
        }

        [XmlElement("recall")]
        public bool Recall
        {
            get;
            set;
        }

        [XmlIgnore]
        [XmlElement("recallSpecified")]
        public bool RecallSpecified
        {
            get;
            set;
        }

        [XmlElement("callBack")]
        public bool CallBack
        {
            get;
            set;
        }

        [XmlIgnore]
        [XmlElement("callBackSpecified")]
        public bool CallBackSpecified
        {
            get;
            set;
        }

        [XmlElement("extCallsIncoming")]
        public bool ExtCallsIncoming
        {
            get;
            set;
        }

        [XmlIgnore]
        [XmlElement("extCallsIncomingSpecified")]
        public bool ExtCallsIncomingSpecified
        {
            get;
            set;
        }

        [XmlElement("extCallsOutgoing")]
        public bool ExtCallsOutgoing
        {
            get;
            set;
        }

        [XmlIgnore]
        [XmlElement("extCallsOutgoingSpecified")]
        public bool ExtCallsOutgoingSpecified
        {
            get;
            set;
        }

        [XmlElement("prompting")]
        public bool Prompting
        {
            get;
            set;
        }

        [XmlIgnore]
        [XmlElement("promptingSpecified")]
        public bool PromptingSpecified
        {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SwAppearanceAddressability")]
    public class SwAppearanceAddressability : EntityBase<SwAppearanceAddressability>
    {
        [System.Xml.Serialization.XmlElementAttribute("nonAddressable")]
        public bool NonAddressable
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("nonAddressableSpecified")]
        public bool NonAddressableSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("addressable")]
        public bool Addressable
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("addressableSpecified")]
        public bool AddressableSpecified
        {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SwAppearanceTypes")]
    public class SwAppearanceTypes : EntityBase<SwAppearanceTypes>
    {

        [System.Xml.Serialization.XmlElementAttribute("selectedStandard")]
        public bool SelectedStandard
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("selectedStandardSpecified")]
        public bool SelectedStandardSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("basicStandard")]
        public bool BasicStandard
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("basicStandardSpecified")]
        public bool BasicStandardSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("basicBridged")]
        public bool BasicBridged
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("basicBridgedSpecified")]
        public bool BasicBridgedSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("exclusiveBridged")]
        public bool ExclusiveBridged
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("exclusiveBridgedSpecified")]
        public bool ExclusiveBridgedSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("independentSharedBridged")]
        public bool IndependentSharedBridged
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("independentSharedBridgedSpecified")]
        public bool IndependentSharedBridgedSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("interDependentSharedBridged")]
        public bool InterDependentSharedBridged
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("interDependentSharedBridgedSpecified")]
        public bool InterDependentSharedBridgedSpecified
        {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("MiscMediaCallCharacteristics")]
    public class MiscMediaCallCharacteristics : EntityBase<MiscMediaCallCharacteristics>
    {

        [System.Xml.Serialization.XmlElementAttribute("supportAdjustment")]
        public bool SupportAdjustment
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("supportAdjustmentSpecified")]
        public bool SupportAdjustmentSpecified
        {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("MessageSeqNumbers")]
    public class MessageSeqNumbers : EntityBase<MessageSeqNumbers>
    {
        [System.Xml.Serialization.XmlElementAttribute("allEvents")]
        public bool AllEvents
        {
            get;
            set;
        }
        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("allEventsSpecified")]
        public bool AllEventsSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("allAcks")]
        public bool AllAcks
        {
            get;
            set;
        }
        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("allAcksSpecified")]
        public bool AllAcksSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("allServReqs")]
        public bool AllServReqs
        {
            get;
            set;
        }
        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("allServReqsSpecified")]
        public bool AllServReqsSpecified
        {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("TimeStampMode")]
    public class TimeStampMode : EntityBase<TimeStampMode>
    {
        [System.Xml.Serialization.XmlElementAttribute("allEvents")]
        public bool AllEvents
        {
            get;
            set;
        }
        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("allEventsSpecified")]
        public bool AllEventsSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("allAcks")]
        public bool AllAcks
        {
            get;
            set;
        }
        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("allAcksSpecified")]
        public bool AllAcksSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("allServReqs")]
        public bool AllServReqs
        {
            get;
            set;
        }
        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("allServReqsSpecified")]
        public bool AllServReqsSpecified
        {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SecurityFormat")]
    public class SecurityFormat : EntityBase<SecurityFormat>
    {
        [System.Xml.Serialization.XmlElementAttribute("octetStringFromSF")]
        public bool OctetStringFromSF
        {
            get;
            set;
        }
        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("octetStringFromSFSpecified")]
        public bool OctetStringFromSFSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("otherTypeFromSF")]
        public bool OtherTypeFromSF
        {
            get;
            set;
        }
        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("otherTypeFromSFSpecified")]
        public bool OtherTypeFromSFSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("octetStringToSF")]
        public bool OctetStringToSF
        {
            get;
            set;
        }
        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("octetStringToSFSpecified")]
        public bool OctetStringToSFSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("otherTypeToSF")]
        public bool OtherTypeToSF
        {
            get;
            set;
        }
        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("otherTypeToSFSpecified")]
        public bool OtherTypeToSFSpecified
        {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("MonitorFilterItems")]
    public class MonitorFilterItems : EntityBase<MonitorFilterItems>
    {
        [System.Xml.Serialization.XmlElementAttribute("deviceOnDeviceMonitorFilter")]
        public MonitorFilter DeviceOnDeviceMonitorFilter
        {
            get;set;
        }

        [System.Xml.Serialization.XmlElementAttribute("deviceOnConnectionMonitorFilter")]
        public MonitorFilter DeviceOnConnectionMonitorFilter
        {
            get;set;
        }

        [System.Xml.Serialization.XmlElementAttribute("callOnDeviceMonitorFilter")]
        public MonitorFilter CallOnDeviceMonitorFilter
        {
            get;set;
        }

        [System.Xml.Serialization.XmlElementAttribute("callOnConnectionMonitorFilter")]
        public MonitorFilter CallOnConnectionMonitorFilter
        {
            get;set;
        }
        public MonitorFilterItems()
        {
            CallOnConnectionMonitorFilter = new MonitorFilter();
            CallOnDeviceMonitorFilter = new MonitorFilter();
            DeviceOnConnectionMonitorFilter = new MonitorFilter();
            DeviceOnDeviceMonitorFilter = new MonitorFilter();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CallLinkageOptions")]
    public class CallLinkageOptions : EntityBase<CallLinkageOptions>
    {
        [System.Xml.Serialization.XmlElementAttribute("callLinkageFeatureSupported")]
        public bool CallLinkageFeatureSupported
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("callLinkageFeatureSupportedSpecified")]
        public bool CallLinkageFeatureSupportedSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("threadLinkageFeatureSupported")]
        public bool ThreadLinkageFeatureSupported
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("threadLinkageFeatureSupportedSpecified")]
        public bool ThreadLinkageFeatureSupportedSpecified
        {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("AgentStateModels")]
    public class AgentStateModels : EntityBase<AgentStateModels>
    {
        [System.Xml.Serialization.XmlElementAttribute("multiState")]
        public bool MultiState
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("multiStateSpecified")]
        public bool MultiStateSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("multiStateSemiIndependentLinked")]
        public bool MultiStateSemiIndependentLinked
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("multiStateSemiIndependentLinkedSpecified")]
        public bool MultiStateSemiIndependentLinkedSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("agentOriented")]
        public bool AgentOriented
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("agentOrientedSpecified")]
        public bool AgentOrientedSpecified
        {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("MaxLengthParameters")]
    public class MaxLengthParameters : EntityBase<MaxLengthParameters>
    {
        [System.Xml.Serialization.XmlElementAttribute("accountInfo")]
        public long AccountInfo
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("authCode")]
        public long AuthCode
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("agentID")]
        public long AgentID
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("agentPassword")]
        public long AgentPassword
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("callIDInConnectionID")]
        public long CallIDInConnectionID
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public long CorrelatorData
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public long PrivateData
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("deviceIdentifiers")]
        public long DeviceIdentifiers
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public long UserData
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("buttonLabel")]
        public long ButtonLabel
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("lampLabel")]
        public long LampLabel
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("charactersToSend")]
        public System.Int16 CharactersToSend
        {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("MaxLengthParametersContinued")]
    public class MaxLengthParametersContinued : EntityBase<MaxLengthParametersContinued>
    {
        [System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
        public long MonitorCrossRefID
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("callQualifyingData")]
        public long CallQualifyingData
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("subDomainCallLinkageData")]
        public long SubDomainCallLinkageData
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("subDomainThreadID")]
        public long SubDomainThreadID
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("ioData")]
        public long IoData
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("messageInfo")]
        public long MessageInfo
        {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ServEvtsList")]
    public class ServEvtsList : EntityBase<ServEvtsList>
    {
        [System.Xml.Serialization.XmlElementAttribute("capExchangeServList")]
        public CapExchangeServList CapExchangeServList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("systemServList")]
        public SystemStatusServList SystemServList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("monitoringServList")]
        public MonitoringServList MonitoringServList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("snapshotServList")]
        public SnapshotServList SnapshotServList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("callControlServList")]
        public CallControlServList CallControlServList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("callControlEvtsList")]
        public CallControlEvtsList CallControlEvtsList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("callAssociatedServList")]
        public CallAssociatedServList CallAssociatedServList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("callAssociatedEvtsList")]
        public CallAssociatedEvtsList CallAssociatedEvtsList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("mediaServList")]
        public MediaServList MediaServList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("mediaEvtsList")]
        public MediaEvtsList MediaEvtsList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("routeingServList")]
        public RouteingServList RouteingServList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("physDevServList")]
        public PhysDevServList PhysDevServList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("physDevEvtsList")]
        public PhysDevEvtsList PhysDevEvtsList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("logicalServList")]
        public LogicalServList LogicalServList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("logicalEvtsList")]
        public LogicalEvtsList LogicalEvtsList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("deviceMaintEvtsList")]
        public DeviceMaintEvtsList DeviceMaintEvtsList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("iOServicesServList")]
        public IOServicesServList IOServicesServList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("dataCollectionServList")]
        public DataCollectionServList DataCollectionServList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("voiceServList")]
        public VoiceServList VoiceServList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("voiceEvtsList")]
        public VoiceEvtsList VoiceEvtsList
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("cdrServList")]
        public CDRServList CdrServList
        {
            get;set;
        }

        [System.Xml.Serialization.XmlElementAttribute("vendorSpecificServList")]
        public VendorSpecificServList VendorSpecificServList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("vendorSpecificEvtsList")]
        public VendorSpecificEvtsList VendorSpecificEvtsList
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("statusReportingServList")]
        public StatusReportingServList StatusReportingServList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("locationServicesServList")]
        public LocationServicesServList LocationServicesServList
        {
            get;
            set;
        }

        public ServEvtsList()
        {
            LocationServicesServList = new LocationServicesServList();
            StatusReportingServList = new StatusReportingServList();
            VendorSpecificEvtsList = new VendorSpecificEvtsList();
            VendorSpecificServList = new VendorSpecificServList();
            CdrServList = new CDRServList();
            VoiceEvtsList = new VoiceEvtsList();
            VoiceServList = new VoiceServList();
            DataCollectionServList = new DataCollectionServList();
            IOServicesServList = new IOServicesServList();
            DeviceMaintEvtsList = new DeviceMaintEvtsList();
            LogicalEvtsList = new LogicalEvtsList();
            LogicalServList = new LogicalServList();
            PhysDevEvtsList = new PhysDevEvtsList();
            PhysDevServList = new PhysDevServList();
            RouteingServList = new RouteingServList();
            MediaEvtsList = new MediaEvtsList();
            MediaServList = new MediaServList();
            CallAssociatedEvtsList = new CallAssociatedEvtsList();
            CallAssociatedServList = new CallAssociatedServList();
            CallControlEvtsList = new CallControlEvtsList();
            CallControlServList = new CallControlServList();
            SnapshotServList = new SnapshotServList();
            MonitoringServList = new MonitoringServList();
            SystemServList = new SystemStatusServList();
            CapExchangeServList = new CapExchangeServList();
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("StatusReportingServList")]
    public class StatusReportingServList : EntityBase<StatusReportingServList>
    {

        [System.Xml.Serialization.XmlElementAttribute("monitoringServices")]
        public MonitoringServList MonitoringServices
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("snapshotServices")]
        public SnapshotServList SnapshotServices
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("systemServices")]
        public SystemStatusServList SystemServices
        {
            get;
            set;
        }
        public StatusReportingServList()
        {
            SystemServices = new SystemStatusServList();
            SnapshotServices = new SnapshotServList();
            MonitoringServices = new MonitoringServList();
        }
    }
}
