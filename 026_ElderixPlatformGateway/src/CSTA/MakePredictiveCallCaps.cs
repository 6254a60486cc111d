using System;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
        [Serializable]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
        [System.Xml.Serialization.XmlRootAttribute("MakePredictiveCallCaps")]
        public class MakePredictiveCallCaps : EntityBase<MakePredictiveCallCaps>
        {
            [System.Xml.Serialization.XmlElementAttribute("signallingDetection")]
            public bool SignallingDetection { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("signallingDetectionSpecified")]
            public bool SignallingDetectionSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("signallingConditionCallDelivered")]
            public bool SignallingConditionCallDelivered { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("signallingConditionCallDeliveredSpecified")]
            public bool SignallingConditionCallDeliveredSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("signallingConditionCallEstablished")]
            public bool SignallingConditionCallEstablished { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("signallingConditionCallEstablishedSpecified")]
            public bool SignallingConditionCallEstablishedSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("signallingConditionActionDestinationDetection")]
            public bool SignallingConditionActionDestinationDetection { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("signallingConditionActionDestinationDetectionSpecified")]
            public bool SignallingConditionActionDestinationDetectionSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("signallingConditionActionRemainConnected")]
            public bool SignallingConditionActionRemainConnected { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("signallingConditionActionRemainConnectedSpecified")]
            public bool SignallingConditionActionRemainConnectedSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("destinationDetection")]
            public bool DestinationDetection { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("destinationDetectionSpecified")]
            public bool DestinationDetectionSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("destinationConditionHumanVoice")]
            public bool DestinationConditionHumanVoice { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("destinationConditionHumanVoiceSpecified")]
            public bool DestinationConditionHumanVoiceSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("destinationConditionAnsweringMachine")]
            public bool DestinationConditionAnsweringMachine { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("destinationConditionAnsweringMachineSpecified")]
            public bool DestinationConditionAnsweringMachineSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("destinationConditionOpenMedia")]
            public bool DestinationConditionOpenMedia { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("destinationConditionOpenMediaSpecified")]
            public bool DestinationConditionOpenMediaSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("destinationActionClearConnection")]
            public bool DestinationActionClearConnection { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("destinationActionClearConnectionSpecified")]
            public bool DestinationActionClearConnectionSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("destinationActionRemainConnected")]
            public bool DestinationActionRemainConnected { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("destinationActionRemainConnectedSpecified")]
            public bool DestinationActionRemainConnectedSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("defaultActionClearConnection")]
            public bool DefaultActionClearConnection { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("defaultActionClearConnectionSpecified")]
            public bool DefaultActionClearConnectionSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("defaultActionRemainConnected")]
            public bool DefaultActionRemainConnected { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("defaultActionRemainConnectedSpecified")]
            public bool DefaultActionRemainConnectedSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("accountCode")]
            public bool AccountCode { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("accountCodeSpecified")]
            public bool AccountCodeSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("authCode")]
            public bool AuthCode { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("authCodeSpecified")]
            public bool AuthCodeSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("autoOriginatePrompt")]
            public bool AutoOriginatePrompt { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("autoOriginatePromptSpecified")]
            public bool AutoOriginatePromptSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("autoOriginateDoNotPrompt")]
            public bool AutoOriginateDoNotPrompt { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("autoOriginateDoNotPromptSpecified")]
            public bool AutoOriginateDoNotPromptSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("alertTime")]
            public bool AlertTime { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("alertTimeSpecified")]
            public bool AlertTimeSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
            public bool CorrelatorData { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("correlatorDataSpecified")]
            public bool CorrelatorDataSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
            public bool CallCharacteristics { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSpecified")]
            public bool CallCharacteristicsSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsACDCall")]
            public bool CallCharacteristicsACDCall { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsACDCallSpecified")]
            public bool CallCharacteristicsACDCallSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsLowPriorityCall")]
            public bool CallCharacteristicsLowPriorityCall { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsLowPriorityCallSpecified")]
            public bool CallCharacteristicsLowPriorityCallSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPriorityCall")]
            public bool CallCharacteristicsPriorityCall { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPriorityCallSpecified")]
            public bool CallCharacteristicsPriorityCallSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsHighPriorityCall")]
            public bool CallCharacteristicsHighPriorityCall { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsHighPriorityCallSpecified")]
            public bool CallCharacteristicsHighPriorityCallSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsMaintenanceCall")]
            public bool CallCharacteristicsMaintenanceCall { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsMaintenanceCallSpecified")]
            public bool CallCharacteristicsMaintenanceCallSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsDirectAgent")]
            public bool CallCharacteristicsDirectAgent { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsDirectAgentSpecified")]
            public bool CallCharacteristicsDirectAgentSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsAssistCall")]
            public bool CallCharacteristicsAssistCall { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsAssistCallSpecified")]
            public bool CallCharacteristicsAssistCallSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsVoiceUnitCall")]
            public bool CallCharacteristicsVoiceUnitCall { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsVoiceUnitCallSpecified")]
            public bool CallCharacteristicsVoiceUnitCallSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPrivateCall")]
            public bool CallCharacteristicsPrivateCall { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPrivateCallSpecified")]
            public bool CallCharacteristicsPrivateCallSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPersonalCall")]
            public bool CallCharacteristicsPersonalCall { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsPersonalCallSpecified")]
            public bool CallCharacteristicsPersonalCallSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSensitiveCall")]
            public bool CallCharacteristicsSensitiveCall { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSensitiveCallSpecified")]
            public bool CallCharacteristicsSensitiveCallSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsConfidentialCall")]
            public bool CallCharacteristicsConfidentialCall { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsConfidentialCallSpecified")]
            public bool CallCharacteristicsConfidentialCallSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsEncryptedCall")]
            public bool CallCharacteristicsEncryptedCall { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsEncryptedCallSpecified")]
            public bool CallCharacteristicsEncryptedCallSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
            public bool SubjectOfCall { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("subjectOfCallSpecified")]
            public bool SubjectOfCallSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
            public bool LanguagePreferences { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("languagePreferencesSpecified")]
            public bool LanguagePreferencesSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("userData")]
            public bool UserData { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("userDataSpecified")]
            public bool UserDataSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("privateData")]
            public bool PrivateData { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
            public bool PrivateDataSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("initiatedCallInfoInAck")]
            public bool InitiatedCallInfoInAck { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("initiatedCallInfoInAckSpecified")]
            public bool InitiatedCallInfoInAckSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
            public bool PrivateDataInAck { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
            public bool PrivateDataInAckSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
            public bool DeviceIDOnly { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
            public bool DeviceIDOnlySpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("supportsPrompting")]
            public bool SupportsPrompting { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("supportsPromptingSpecified")]
            public bool SupportsPromptingSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("promptingMode")]
            public bool PromptingMode { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("promptingModeSpecified")]
            public bool PromptingModeSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("reservesCallingDevice")]
            public bool ReservesCallingDevice { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("reservesCallingDeviceSpecified")]
            public bool ReservesCallingDeviceSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
            public bool AckModelMultiStep { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
            public bool AckModelMultiStepSpecified { get; set; }
        }
}
