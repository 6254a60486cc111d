using System.ComponentModel;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA {
  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
  [System.Xml.Serialization.XmlRootAttribute("GetLogicalDeviceInformationCaps")]
  public class GetLogicalDeviceInformationCaps : EntityBase<GetLogicalDeviceInformationCaps> {
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateDataInReq")]
    public bool PrivateDataInReq { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateDataInReqSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool PrivateDataInReqSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("namedDeviceTypeInAck")]
    public bool NamedDeviceTypeInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("namedDeviceTypeInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool NamedDeviceTypeInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("shortFormDeviceIDInAck")]
    public bool ShortFormDeviceIDInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("shortFormDeviceIDInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool ShortFormDeviceIDInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("miscMonitorCapsInAck")]
    public bool MiscMonitorCapsInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("miscMonitorCapsInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MiscMonitorCapsInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxCallBacksInAck")]
    public bool MaxCallBacksInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxCallBacksInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MaxCallBacksInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxAutoAnswerRingsInAck")]
    public bool MaxAutoAnswerRingsInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxAutoAnswerRingsInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MaxAutoAnswerRingsInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxActiveCallsInAck")]
    public bool MaxActiveCallsInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxActiveCallsInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MaxActiveCallsInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxHeldCallsInAck")]
    public bool MaxHeldCallsInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxHeldCallsInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MaxHeldCallsInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxFwdSettingsInAck")]
    public bool MaxFwdSettingsInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxFwdSettingsInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MaxFwdSettingsInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxDevicesInConfInAck")]
    public bool MaxDevicesInConfInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxDevicesInConfInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MaxDevicesInConfInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupParameter")]
    public bool TransAndConfSetupParameter { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupParameterSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool TransAndConfSetupParameterSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupConsultationInAck")]
    public bool TransAndConfSetupConsultationInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupConsultationInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool TransAndConfSetupConsultationInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupHoldMakeInAck")]
    public bool TransAndConfSetupHoldMakeInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupHoldMakeInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool TransAndConfSetupHoldMakeInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupAlternateInAck")]
    public bool TransAndConfSetupAlternateInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupAlternateInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool TransAndConfSetupAlternateInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupTwoCallsHoldInAck")]
    public bool TransAndConfSetupTwoCallsHoldInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupTwoCallsHoldInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool TransAndConfSetupTwoCallsHoldInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupTwoCallsConnectedInAck")]
    public bool TransAndConfSetupTwoCallsConnectedInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupTwoCallsConnectedInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool TransAndConfSetupTwoCallsConnectedInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("mediaClassSupportInAck")]
    public bool MediaClassSupportInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("mediaClassSupportInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MediaClassSupportInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("connectionRateListInAck")]
    public bool ConnectionRateListInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("connectionRateListInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool ConnectionRateListInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("delayToleranceListInAck")]
    public bool DelayToleranceListInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("delayToleranceListInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool DelayToleranceListInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("numberOfChannelsInAck")]
    public bool NumberOfChannelsInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("numberOfChannelsInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool NumberOfChannelsInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxChannelBindInAck")]
    public bool MaxChannelBindInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxChannelBindInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MaxChannelBindInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
    public bool PrivateDataInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool PrivateDataInAckSpecified { get; set; }
  }
  
  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
  [System.Xml.Serialization.XmlRootAttribute("GetPhysicalDeviceInformationCaps")]
  public class GetPhysicalDeviceInformationCaps : EntityBase<GetPhysicalDeviceInformationCaps> {
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateDataInReq")]
    public bool PrivateDataInReq { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateDataInReqSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool PrivateDataInReqSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("namedDeviceTypesInAck")]
    public bool NamedDeviceTypesInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("namedDeviceTypesInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool NamedDeviceTypesInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("otherLogicalDeviceListInAck")]
    public bool OtherLogicalDeviceListInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("otherLogicalDeviceListInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool OtherLogicalDeviceListInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("deviceModelNameInAck")]
    public bool DeviceModelNameInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("deviceModelNameInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool DeviceModelNameInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxDisplaysInAck")]
    public bool MaxDisplaysInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxDisplaysInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MaxDisplaysInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxButtonsInAck")]
    public bool MaxButtonsInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxButtonsInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MaxButtonsInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxLampsInAck")]
    public bool MaxLampsInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxLampsInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MaxLampsInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxRingPatternsInAck")]
    public bool MaxRingPatternsInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxRingPatternsInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MaxRingPatternsInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
    public bool PrivateDataInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool PrivateDataInAckSpecified { get; set; }
  }
  
  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
  [System.Xml.Serialization.XmlRootAttribute("GetSwitchingFunctionCapabilitiesCaps")]
  public class GetSwitchingFunctionCapabilitiesCaps : EntityBase<GetSwitchingFunctionCapabilitiesCaps> {
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateDataInReq")]
    public bool PrivateDataInReq { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateDataInReqSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool PrivateDataInReqSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("mediaClassSupportInAck")]
    public bool MediaClassSupportInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("mediaClassSupportInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MediaClassSupportInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("numberOfChannelsInAck")]
    public bool NumberOfChannelsInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("numberOfChannelsInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool NumberOfChannelsInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxChannelBindInAck")]
    public bool MaxChannelBindInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxChannelBindInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MaxChannelBindInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("miscMediaCallCharacteristicsInAck")]
    public bool MiscMediaCallCharacteristicsInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("miscMediaCallCharacteristicsInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MiscMediaCallCharacteristicsInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("connectionRateListInAck")]
    public bool ConnectionRateListInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("connectionRateListInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool ConnectionRateListInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("delayToleranceRateListInAck")]
    public bool DelayToleranceRateListInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("delayToleranceRateListInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool DelayToleranceRateListInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("pauseTimeInAck")]
    public bool PauseTimeInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("pauseTimeInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool PauseTimeInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("currentTimeInAck")]
    public bool CurrentTimeInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("currentTimeInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool CurrentTimeInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupParameterInAck")]
    public bool TransAndConfSetupParameterInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupParameterInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool TransAndConfSetupParameterInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupConsultationInAck")]
    public bool TransAndConfSetupConsultationInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupConsultationInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool TransAndConfSetupConsultationInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupHoldMakeInAck")]
    public bool TransAndConfSetupHoldMakeInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupHoldMakeInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool TransAndConfSetupHoldMakeInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupAlternateInAck")]
    public bool TransAndConfSetupAlternateInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupAlternateInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool TransAndConfSetupAlternateInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupTwoCallsHoldInAck")]
    public bool TransAndConfSetupTwoCallsHoldInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupTwoCallsHoldInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool TransAndConfSetupTwoCallsHoldInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupTwoCallsConnectedInAck")]
    public bool TransAndConfSetupTwoCallsConnectedInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("transAndConfSetupTwoCallsConnectedInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool TransAndConfSetupTwoCallsConnectedInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("miscMonitorCapsInAck")]
    public bool MiscMonitorCapsInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("miscMonitorCapsInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MiscMonitorCapsInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("correlatorDataSupportedInAck")]
    public bool CorrelatorDataSupportedInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("correlatorDataSupportedInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool CorrelatorDataSupportedInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("dynamicFeatureSupportedInAck")]
    public bool DynamicFeatureSupportedInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("dynamicFeatureSupportedInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool DynamicFeatureSupportedInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("callLinkageOptionsInAck")]
    public bool CallLinkageOptionsInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("callLinkageOptionsInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool CallLinkageOptionsInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("acdModelsInAck")]
    public bool AcdModelsInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("acdModelsInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool AcdModelsInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("agentLogOnModelsInAck")]
    public bool AgentLogOnModelsInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("agentLogOnModelsInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool AgentLogOnModelsInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("agentStateModelsInAck")]
    public bool AgentStateModelsInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("agentStateModelsInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool AgentStateModelsInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateDataVersionListInAck")]
    public bool PrivateDataVersionListInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateDataVersionListInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool PrivateDataVersionListInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("simpleThresholdInAck")]
    public bool SimpleThresholdInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("simpleThresholdInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool SimpleThresholdInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("filterThresholdInAck")]
    public bool FilterThresholdInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("filterThresholdInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool FilterThresholdInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxDeviceHistoryEntriesInAck")]
    public bool MaxDeviceHistoryEntriesInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("maxDeviceHistoryEntriesInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool MaxDeviceHistoryEntriesInAckSpecified { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
    public bool PrivateDataInAck { get; set; }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
    [System.Xml.Serialization.XmlIgnore]
    public bool PrivateDataInAckSpecified { get; set; }
  }
}
