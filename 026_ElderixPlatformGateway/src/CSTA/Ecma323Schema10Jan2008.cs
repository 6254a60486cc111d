namespace Elderix.PlatformGateway.CSTA {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("MakeCallCaps")]
    public class MakeCallCaps : EntityBase<MakeCallCaps> {
        [System.Xml.Serialization.XmlElement("initiated")]
        public bool Initiated {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("initiatedSpecified")]
        public bool InitiatedSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("null")]
        public bool Null {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("nullSpecified")]
        public bool NullSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("accountCode")]
        public bool AccountCode {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("accountCodeSpecified")]
        public bool AccountCodeSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("authCode")]
        public bool AuthCode {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("authCodeSpecified")]
        public bool AuthCodeSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("autoOriginatePrompt")]
        public bool AutoOriginatePrompt {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("autoOriginatePromptSpecified")]
        public bool AutoOriginatePromptSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("autoOriginateDoNotPrompt")]
        public bool AutoOriginateDoNotPrompt {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("autoOriginateDoNotPromptSpecified")]
        public bool AutoOriginateDoNotPromptSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("correlatorData")]
        public bool CorrelatorData {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("correlatorDataSpecified")]
        public bool CorrelatorDataSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("userData")]
        public bool UserData {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("userDataSpecified")]
        public bool UserDataSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristics")]
        public bool CallCharacteristics {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsSpecified")]
        public bool CallCharacteristicsSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsACDCall")]
        public bool CallCharacteristicsACDCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsACDCallSpecified")]
        public bool CallCharacteristicsACDCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsLowPriorityCall")]
        public bool CallCharacteristicsLowPriorityCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsLowPriorityCallSpecified")]
        public bool CallCharacteristicsLowPriorityCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsPriorityCall")]
        public bool CallCharacteristicsPriorityCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsPriorityCallSpecified")]
        public bool CallCharacteristicsPriorityCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsHighPriorityCall")]
        public bool CallCharacteristicsHighPriorityCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsHighPriorityCallSpecified")]
        public bool CallCharacteristicsHighPriorityCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsMaintenanceCall")]
        public bool CallCharacteristicsMaintenanceCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsMaintenanceCallSpecified")]
        public bool CallCharacteristicsMaintenanceCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsDirectAgent")]
        public bool CallCharacteristicsDirectAgent {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsDirectAgentSpecified")]
        public bool CallCharacteristicsDirectAgentSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsAssistCall")]
        public bool CallCharacteristicsAssistCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsAssistCallSpecified")]
        public bool CallCharacteristicsAssistCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsVoiceUnitCall")]
        public bool CallCharacteristicsVoiceUnitCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsVoiceUnitCallSpecified")]
        public bool CallCharacteristicsVoiceUnitCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsPrivateCall")]
        public bool CallCharacteristicsPrivateCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsPrivateCallSpecified")]
        public bool CallCharacteristicsPrivateCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsPersonalCall")]
        public bool CallCharacteristicsPersonalCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsPersonalCallSpecified")]
        public bool CallCharacteristicsPersonalCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsSensitiveCall")]
        public bool CallCharacteristicsSensitiveCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsSensitiveCallSpecified")]
        public bool CallCharacteristicsSensitiveCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsConfidentialCall")]
        public bool CallCharacteristicsConfidentialCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsConfidentialCallSpecified")]
        public bool CallCharacteristicsConfidentialCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsEncryptedCall")]
        public bool CallCharacteristicsEncryptedCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsEncryptedCallSpecified")]
        public bool CallCharacteristicsEncryptedCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("mediaCallCharacteristicsSpecified")]
        public bool MediaCallCharacteristicsSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callingConnectionInfo")]
        public bool CallingConnectionInfo {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callingConnectionInfoSpecified")]
        public bool CallingConnectionInfoSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("subjectOfCall")]
        public bool SubjectOfCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("subjectOfCallSpecified")]
        public bool SubjectOfCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("languagePreferences")]
        public bool LanguagePreferences {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("languagePreferencesSpecified")]
        public bool LanguagePreferencesSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("privateData")]
        public bool PrivateData {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("initiatedCallInfoInAck")]
        public bool InitiatedCallInfoInAck {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("initiatedCallInfoInAckSpecified")]
        public bool InitiatedCallInfoInAckSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("privateDataInAck")]
        public bool PrivateDataInAck {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("multiStage")]
        public bool MultiStage {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("multiStageSpecified")]
        public bool MultiStageSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("supportsPrompting")]
        public bool SupportsPrompting {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("supportsPromptingSpecified")]
        public bool SupportsPromptingSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("promptingMode")]
        public bool PromptingMode {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("promptingModeSpecified")]
        public bool PromptingModeSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("offHook")]
        public bool OffHook {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("offHookSpecified")]
        public bool OffHookSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("mediaCharacteristicsAdjustable")]
        public bool MediaCharacteristicsAdjustable {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("mediaCharacteristicsAdjustableSpecified")]
        public bool MediaCharacteristicsAdjustableSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("reason")]
        public bool Reason {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("reasonSpecified")]
        public bool ReasonSpecified {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("MakeConnectionCaps")]
    public class MakeConnectionCaps : EntityBase<MakeConnectionCaps> {
        [System.Xml.Serialization.XmlElement("null")]
        public bool Null {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("nullSpecified")]
        public bool NullSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("accountCode")]
        public bool AccountCode {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("accountCodeSpecified")]
        public bool AccountCodeSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("authCode")]
        public bool AuthCode {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("authCodeSpecified")]
        public bool AuthCodeSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("autoOriginatePrompt")]
        public bool AutoOriginatePrompt {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("autoOriginatePromptSpecified")]
        public bool AutoOriginatePromptSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("autoOriginateDoNotPrompt")]
        public bool AutoOriginateDoNotPrompt {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("autoOriginateDoNotPromptSpecified")]
        public bool AutoOriginateDoNotPromptSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("correlatorData")]
        public bool CorrelatorData {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("correlatorDataSpecified")]
        public bool CorrelatorDataSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristics")]
        public bool CallCharacteristics {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsSpecified")]
        public bool CallCharacteristicsSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsACDCall")]
        public bool CallCharacteristicsACDCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsACDCallSpecified")]
        public bool CallCharacteristicsACDCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsLowPriorityCall")]
        public bool CallCharacteristicsLowPriorityCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsLowPriorityCallSpecified")]
        public bool CallCharacteristicsLowPriorityCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsPriorityCall")]
        public bool CallCharacteristicsPriorityCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsPriorityCallSpecified")]
        public bool CallCharacteristicsPriorityCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsHighPriorityCall")]
        public bool CallCharacteristicsHighPriorityCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsHighPriorityCallSpecified")]
        public bool CallCharacteristicsHighPriorityCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsMaintenanceCall")]
        public bool CallCharacteristicsMaintenanceCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsMaintenanceCallSpecified")]
        public bool CallCharacteristicsMaintenanceCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsDirectAgent")]
        public bool CallCharacteristicsDirectAgent {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsDirectAgentSpecified")]
        public bool CallCharacteristicsDirectAgentSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsAssistCall")]
        public bool CallCharacteristicsAssistCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsAssistCallSpecified")]
        public bool CallCharacteristicsAssistCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsVoiceUnitCall")]
        public bool CallCharacteristicsVoiceUnitCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsVoiceUnitCallSpecified")]
        public bool CallCharacteristicsVoiceUnitCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsPrivateCall")]
        public bool CallCharacteristicsPrivateCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsPrivateCallSpecified")]
        public bool CallCharacteristicsPrivateCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsPersonalCall")]
        public bool CallCharacteristicsPersonalCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsPersonalCallSpecified")]
        public bool CallCharacteristicsPersonalCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsSensitiveCall")]
        public bool CallCharacteristicsSensitiveCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsSensitiveCallSpecified")]
        public bool CallCharacteristicsSensitiveCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsConfidentialCall")]
        public bool CallCharacteristicsConfidentialCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsConfidentialCallSpecified")]
        public bool CallCharacteristicsConfidentialCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("callCharacteristicsEncryptedCall")]
        public bool CallCharacteristicsEncryptedCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("callCharacteristicsEncryptedCallSpecified")]
        public bool CallCharacteristicsEncryptedCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("mediaCallCharacteristicsSpecified")]
        public bool MediaCallCharacteristicsSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("connectionInfo")]
        public bool ConnectionInfo {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("connectionInfoSpecified")]
        public bool ConnectionInfoSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("subjectOfCall")]
        public bool SubjectOfCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("subjectOfCallSpecified")]
        public bool SubjectOfCallSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("languagePreferences")]
        public bool LanguagePreferences {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("languagePreferencesSpecified")]
        public bool LanguagePreferencesSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("reason")]
        public bool Reason {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("reasonSpecified")]
        public bool ReasonSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("maxDevices")]
        public bool MaxDevices {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("maxDevicesSpecified")]
        public bool MaxDevicesSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("startTime")]
        public bool StartTime {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("startTimeSpecified")]
        public bool StartTimeSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("duration")]
        public bool Duration {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("durationSpecified")]
        public bool DurationSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("privateData")]
        public bool PrivateData {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("mediaCharacteristicsinAck")]
        public bool MediaCharacteristicsinAck {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("mediaCharacteristicsinAckSpecified")]
        public bool MediaCharacteristicsinAckSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("initiatedCallInfoInAck")]
        public bool InitiatedCallInfoInAck {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("initiatedCallInfoInAckSpecified")]
        public bool InitiatedCallInfoInAckSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("privateDataInAck")]
        public bool PrivateDataInAck {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("supportsPrompting")]
        public bool SupportsPrompting {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("supportsPromptingSpecified")]
        public bool SupportsPromptingSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("promptingMode")]
        public bool PromptingMode {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("promptingModeSpecified")]
        public bool PromptingModeSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("mediaCharacteristicsAdjusted")]
        public bool MediaCharacteristicsAdjusted {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("mediaCharacteristicsAdjustedSpecified")]
        public bool MediaCharacteristicsAdjustedSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElement("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified {
            get;
            set;
        }
    }
}
