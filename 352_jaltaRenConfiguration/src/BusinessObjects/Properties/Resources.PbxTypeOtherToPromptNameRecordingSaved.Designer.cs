namespace jaltaRen.Configuration.BusinessObjects.Properties {
    public partial class Resources {

        public static string PbxType_Other {
            get {
                return ResourceManager.GetString("PbxType_Other", resourceCulture);
            }
        }

        public static string PeakStartEndTimeError {
            get {
                return ResourceManager.GetString("PeakStartEndTimeError", resourceCulture);
            }
        }

        public static string PercentCarryOverAmount {
            get {
                return ResourceManager.GetString("PercentCarryOverAmount", resourceCulture);
            }
        }

        public static string PhoneNumber {
            get {
                return ResourceManager.GetString("PhoneNumber", resourceCulture);
            }
        }

        public static string PhoneNumberDescription {
            get {
                return ResourceManager.GetString("PhoneNumberDescription", resourceCulture);
            }
        }

        public static string PhoneNumberMissingCountryCodeWarning {
            get {
                return ResourceManager.GetString("PhoneNumberMissingCountryCodeWarning", resourceCulture);
            }
        }

        public static string PhoneNumberNotValidError {
            get {
                return ResourceManager.GetString("PhoneNumberNotValidError", resourceCulture);
            }
        }

        public static string PhoneNumberUsedError {
            get {
                return ResourceManager.GetString("PhoneNumberUsedError", resourceCulture);
            }
        }

        public static string PhoneSetManager {
            get {
                return ResourceManager.GetString("PhoneSetManager", resourceCulture);
            }
        }

        public static string PhoneTypeLicense {
            get {
                return ResourceManager.GetString("PhoneTypeLicense", resourceCulture);
            }
        }

        public static string PlaylistComputerNotAssigned {
            get {
                return ResourceManager.GetString("PlaylistComputerNotAssigned", resourceCulture);
            }
        }

        public static string PlaylistQueueNotAssigned {
            get {
                return ResourceManager.GetString("PlaylistQueueNotAssigned", resourceCulture);
            }
        }

        public static string PlaylistSongNotAssigned {
            get {
                return ResourceManager.GetString("PlaylistSongNotAssigned", resourceCulture);
            }
        }

        public static string PlaylistSongOrPromptNotAssigned {
            get {
                return ResourceManager.GetString("PlaylistSongOrPromptNotAssigned", resourceCulture);
            }
        }

        public static string PoolDN {
            get {
                return ResourceManager.GetString("PoolDN", resourceCulture);
            }
        }

        public static string PoolFQDN {
            get {
                return ResourceManager.GetString("PoolFQDN", resourceCulture);
            }
        }

        public static string PoolName {
            get {
                return ResourceManager.GetString("PoolName", resourceCulture);
            }
        }

        public static string PortDNDescription {
            get {
                return ResourceManager.GetString("PortDNDescription", resourceCulture);
            }
        }

        public static string PortGroupState_Emergency {
            get {
                return ResourceManager.GetString("PortGroupState_Emergency", resourceCulture);
            }
        }

        public static string PortGroupState_Normal {
            get {
                return ResourceManager.GetString("PortGroupState_Normal", resourceCulture);
            }
        }

        public static string Ports {
            get {
                return ResourceManager.GetString("Ports", resourceCulture);
            }
        }

        public static string PortsAssociated {
            get {
                return ResourceManager.GetString("PortsAssociated", resourceCulture);
            }
        }
        
        public static string POSITION {
            get {
                return ResourceManager.GetString("POSITION", resourceCulture);
            }
        }

        public static string PositionInQueueDescription {
            get {
                return ResourceManager.GetString("PositionInQueueDescription", resourceCulture);
            }
        }

        public static string PowerShellVersionRequired {
            get {
                return ResourceManager.GetString("PowerShellVersionRequired", resourceCulture);
            }
        }

        public static string PreferredAgentDescription {
            get {
                return ResourceManager.GetString("PreferredAgentDescription", resourceCulture);
            }
        }

        public static string PremiumEmployee {
            get {
                return ResourceManager.GetString("PremiumEmployee", resourceCulture);
            }
        }

        public static string PremiumSupervisor {
            get {
                return ResourceManager.GetString("PremiumSupervisor", resourceCulture);
            }
        }

        public static string PresenceReasonDescription {
            get {
                return ResourceManager.GetString("PresenceReasonDescription", resourceCulture);
            }
        }

        public static string PresenceServerMustBeValidString {
            get {
                return ResourceManager.GetString("PresenceServerMustBeValidString", resourceCulture);
            }
        }

        public static string PresenceStateDescription {
            get {
                return ResourceManager.GetString("PresenceStateDescription", resourceCulture);
            }
        }

        public static string PreviewUrlDescription {
            get {
                return ResourceManager.GetString("PreviewUrlDescription", resourceCulture);
            }
        }

        public static string PrimaryGlobalCallIdDescription {
            get {
                return ResourceManager.GetString("PrimaryGlobalCallIdDescription", resourceCulture);
            }
        }

        public static string PriorityDescription {
            get {
                return ResourceManager.GetString("PriorityDescription", resourceCulture);
            }
        }

        public static string PriorityRuleTypes_CallbackSubmittedTime {
            get {
                return ResourceManager.GetString("PriorityRuleTypes_CallbackSubmittedTime", resourceCulture);
            }
        }

        public static string PriorityRuleTypes_CallerPreferredDateTime {
            get {
                return ResourceManager.GetString("PriorityRuleTypes_CallerPreferredDateTime", resourceCulture);
            }
        }

        public static string PriorityRuleTypes_MaintainPositionInQueue {
            get {
                return ResourceManager.GetString("PriorityRuleTypes_MaintainPositionInQueue", resourceCulture);
            }
        }

        public static string PriorityRuleTypes_PriorityLevel {
            get {
                return ResourceManager.GetString("PriorityRuleTypes_PriorityLevel", resourceCulture);
            }
        }

        public static string PriorityRuleTypes_QueuePriority {
            get {
                return ResourceManager.GetString("PriorityRuleTypes_QueuePriority", resourceCulture);
            }
        }

        public static string PriorityRuleTypes_TimeInSystem {
            get {
                return ResourceManager.GetString("PriorityRuleTypes_TimeInSystem", resourceCulture);
            }
        }

        public static string Prompt {
            get {
                return ResourceManager.GetString("Prompt", resourceCulture);
            }
        }

        public static string PromptDescription_AgentGreeting {
            get {
                return ResourceManager.GetString("PromptDescription_AgentGreeting", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackAgentAbandonInstruction {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackAgentAbandonInstruction", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackAgentCallersMessage {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackAgentCallersMessage", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackAgentConnecting {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackAgentConnecting", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackAgentInstruction {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackAgentInstruction", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackAgentPreConnect {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackAgentPreConnect", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackAgentRejected {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackAgentRejected", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackAgentRequeue {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackAgentRequeue", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackAgentWebInstruction {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackAgentWebInstruction", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackCancelConfirmation {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackCancelConfirmation", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackClientFailure {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackClientFailure", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackClientGreeting {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackClientGreeting", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackClientInvalidPhoneNumber {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackClientInvalidPhoneNumber", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackInvalidPhoneNumber {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackInvalidPhoneNumber", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackInvalidPreferredTime {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackInvalidPreferredTime", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackPreferredTime {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackPreferredTime", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackRecordingConfirmation {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackRecordingConfirmation", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackRecordingMessage {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackRecordingMessage", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackRequestPhoneNumber {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackRequestPhoneNumber", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackSubmissionMenu {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackSubmissionMenu", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackSubmitConfirmation {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackSubmitConfirmation", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackSubmitHPiQConfirmation {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackSubmitHPiQConfirmation", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackSubmitPhoneNumber {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackSubmitPhoneNumber", resourceCulture);
            }
        }

        public static string PromptDescription_CallbackYouHaveEntered {
            get {
                return ResourceManager.GetString("PromptDescription_CallbackYouHaveEntered", resourceCulture);
            }
        }

        public static string PromptDescription_Changestateofdeviceinstructions {
            get {
                return ResourceManager.GetString("PromptDescription_Changestateofdeviceinstructions", resourceCulture);
            }
        }

        public static string PromptDescription_ChangeStateOfLyncPoolInstructions {
            get {
                return ResourceManager.GetString("PromptDescription_ChangeStateOfLyncPoolInstructions", resourceCulture);
            }
        }

        public static string PromptDescription_ChangeStateOfSIPDeviceInstructions {
            get {
                return ResourceManager.GetString("PromptDescription_ChangeStateOfSIPDeviceInstructions", resourceCulture);
            }
        }

        public static string PromptDescription_ConfirmDateTimePrompt {
            get {
                return ResourceManager.GetString("PromptDescription_ConfirmDateTimePrompt", resourceCulture);
            }
        }

        public static string PromptDescription_ConfirmInput {
            get {
                return ResourceManager.GetString("PromptDescription_ConfirmInput", resourceCulture);
            }
        }

        public static string PromptDescription_Deviceisnowinemergencymode {
            get {
                return ResourceManager.GetString("PromptDescription_Deviceisnowinemergencymode", resourceCulture);
            }
        }

        public static string PromptDescription_Deviceisnowinnormalmode {
            get {
                return ResourceManager.GetString("PromptDescription_Deviceisnowinnormalmode", resourceCulture);
            }
        }

        public static string PromptDescription_Devicewiththereportingnumber {
            get {
                return ResourceManager.GetString("PromptDescription_Devicewiththereportingnumber", resourceCulture);
            }
        }

        public static string PromptDescription_Emergencyinstructions {
            get {
                return ResourceManager.GetString("PromptDescription_Emergencyinstructions", resourceCulture);
            }
        }

        public static string PromptDescription_Emergencymode {
            get {
                return ResourceManager.GetString("PromptDescription_Emergencymode", resourceCulture);
            }
        }

        public static string PromptDescription_Exitingmanagementactivity {
            get {
                return ResourceManager.GetString("PromptDescription_Exitingmanagementactivity", resourceCulture);
            }
        }

        public static string PromptDescription_Expectedwaittime {
            get {
                return ResourceManager.GetString("PromptDescription_Expectedwaittime", resourceCulture);
            }
        }

        public static string PromptDescription_Goodbye {
            get {
                return ResourceManager.GetString("PromptDescription_Goodbye", resourceCulture);
            }
        }

        public static string PromptDescription_Instructions {
            get {
                return ResourceManager.GetString("PromptDescription_Instructions", resourceCulture);
            }
        }

        public static string PromptDescription_Invalidchoice {
            get {
                return ResourceManager.GetString("PromptDescription_Invalidchoice", resourceCulture);
            }
        }

        public static string PromptDescription_Invalidpassword {
            get {
                return ResourceManager.GetString("PromptDescription_Invalidpassword", resourceCulture);
            }
        }

        public static string PromptDescription_Isnowoperatinginemergencymode {
            get {
                return ResourceManager.GetString("PromptDescription_Isnowoperatinginemergencymode", resourceCulture);
            }
        }

        public static string PromptDescription_Isnowoperatinginnormalmode {
            get {
                return ResourceManager.GetString("PromptDescription_Isnowoperatinginnormalmode", resourceCulture);
            }
        }

        public static string PromptDescription_LyncPoolIsNowInEmergencyMode {
            get {
                return ResourceManager.GetString("PromptDescription_LyncPoolIsNowInEmergencyMode", resourceCulture);
            }
        }

        public static string PromptDescription_LyncPoolIsNowInNomalMode {
            get {
                return ResourceManager.GetString("PromptDescription_LyncPoolIsNowInNomalMode", resourceCulture);
            }
        }

        public static string PromptDescription_Mainmenu {
            get {
                return ResourceManager.GetString("PromptDescription_Mainmenu", resourceCulture);
            }
        }

        public static string PromptDescription_NoInput {
            get {
                return ResourceManager.GetString("PromptDescription_NoInput", resourceCulture);
            }
        }

        public static string PromptDescription_Normalmode {
            get {
                return ResourceManager.GetString("PromptDescription_Normalmode", resourceCulture);
            }
        }

        public static string PromptDescription_Recordanotherpromptinstructions {
            get {
                return ResourceManager.GetString("PromptDescription_Recordanotherpromptinstructions", resourceCulture);
            }
        }

        public static string PromptDescription_RecordingConfirmation {
            get {
                return ResourceManager.GetString("PromptDescription_RecordingConfirmation", resourceCulture);
            }
        }

        public static string PromptDescription_Recordingdeleted {
            get {
                return ResourceManager.GetString("PromptDescription_Recordingdeleted", resourceCulture);
            }
        }

        public static string PromptDescription_Recordinginstructions {
            get {
                return ResourceManager.GetString("PromptDescription_Recordinginstructions", resourceCulture);
            }
        }

        public static string PromptDescription_Recordingplayback {
            get {
                return ResourceManager.GetString("PromptDescription_Recordingplayback", resourceCulture);
            }
        }

        public static string PromptDescription_Recordingplaybackinstructions {
            get {
                return ResourceManager.GetString("PromptDescription_Recordingplaybackinstructions", resourceCulture);
            }
        }

        public static string PromptDescription_Recordingsaved {
            get {
                return ResourceManager.GetString("PromptDescription_Recordingsaved", resourceCulture);
            }
        }

        public static string PromptDescription_Recordnewgreetingorswapinstructions {
            get {
                return ResourceManager.GetString("PromptDescription_Recordnewgreetingorswapinstructions", resourceCulture);
            }
        }

        public static string PromptDescription_Recordpromptsorrecordnewgreetinginstructions {
            get {
                return ResourceManager.GetString("PromptDescription_Recordpromptsorrecordnewgreetinginstructions", resourceCulture);
            }
        }

        public static string PromptDescription_SampleClosed {
            get {
                return ResourceManager.GetString("PromptDescription_SampleClosed", resourceCulture);
            }
        }

        public static string PromptDescription_SampleClosedHoliday {
            get {
                return ResourceManager.GetString("PromptDescription_SampleClosedHoliday", resourceCulture);
            }
        }

        public static string PromptDescription_SampleEmergencyMode {
            get {
                return ResourceManager.GetString("PromptDescription_SampleEmergencyMode", resourceCulture);
            }
        }

        public static string PromptDescription_SampleEnterpriseLevelBusiness {
            get {
                return ResourceManager.GetString("PromptDescription_SampleEnterpriseLevelBusiness", resourceCulture);
            }
        }

        public static string PromptDescription_SampleEntryLevelBusiness {
            get {
                return ResourceManager.GetString("PromptDescription_SampleEntryLevelBusiness", resourceCulture);
            }
        }

        public static string PromptDescription_SampleGreeting {
            get {
                return ResourceManager.GetString("PromptDescription_SampleGreeting", resourceCulture);
            }
        }

        public static string PromptDescription_SampleHolidayClosed {
            get {
                return ResourceManager.GetString("PromptDescription_SampleHolidayClosed", resourceCulture);
            }
        }

        public static string PromptDescription_SampleHoursOfOperation {
            get {
                return ResourceManager.GetString("PromptDescription_SampleHoursOfOperation", resourceCulture);
            }
        }

        public static string PromptDescription_SampleLanguageMenu {
            get {
                return ResourceManager.GetString("PromptDescription_SampleLanguageMenu", resourceCulture);
            }
        }

        public static string PromptDescription_SampleMenuMessage {
            get {
                return ResourceManager.GetString("PromptDescription_SampleMenuMessage", resourceCulture);
            }
        }

        public static string PromptDescription_SampleMenuOutbound {
            get {
                return ResourceManager.GetString("PromptDescription_SampleMenuOutbound", resourceCulture);
            }
        }

        public static string PromptDescription_SampleMgmtRecordedGreeting {
            get {
                return ResourceManager.GetString("PromptDescription_SampleMgmtRecordedGreeting", resourceCulture);
            }
        }

        public static string PromptDescription_SampleOfferCallback {
            get {
                return ResourceManager.GetString("PromptDescription_SampleOfferCallback", resourceCulture);
            }
        }

        public static string PromptDescription_SampleOfferOutbound {
            get {
                return ResourceManager.GetString("PromptDescription_SampleOfferOutbound", resourceCulture);
            }
        }

        public static string PromptDescription_SampleShippingInstructions {
            get {
                return ResourceManager.GetString("PromptDescription_SampleShippingInstructions", resourceCulture);
            }
        }

        public static string PromptDescription_Selectrecordpromptsorsetmodeofoperation {
            get {
                return ResourceManager.GetString("PromptDescription_Selectrecordpromptsorsetmodeofoperation", resourceCulture);
            }
        }

        public static string PromptDescription_Setdevicemodeinstructions {
            get {
                return ResourceManager.GetString("PromptDescription_Setdevicemodeinstructions", resourceCulture);
            }
        }

        public static string PromptDescription_Setdevicemodeofoperationinstructions {
            get {
                return ResourceManager.GetString("PromptDescription_Setdevicemodeofoperationinstructions", resourceCulture);
            }
        }

        public static string PromptDescription_Setdevicewithreportingnumber {
            get {
                return ResourceManager.GetString("PromptDescription_Setdevicewithreportingnumber", resourceCulture);
            }
        }

        public static string PromptDescription_SetLyncModeOfOperationInstructions {
            get {
                return ResourceManager.GetString("PromptDescription_SetLyncModeOfOperationInstructions", resourceCulture);
            }
        }

        public static string PromptDescription_SetLyncPoolModeInstructions {
            get {
                return ResourceManager.GetString("PromptDescription_SetLyncPoolModeInstructions", resourceCulture);
            }
        }

        public static string PromptDescription_SetLyncPoolModeOfOperationInstructions {
            get {
                return ResourceManager.GetString("PromptDescription_SetLyncPoolModeOfOperationInstructions", resourceCulture);
            }
        }

        public static string PromptDescription_Setmodeofoperationinstructions {
            get {
                return ResourceManager.GetString("PromptDescription_Setmodeofoperationinstructions", resourceCulture);
            }
        }

        public static string PromptDescription_SetSIPDeviceModeInstructions {
            get {
                return ResourceManager.GetString("PromptDescription_SetSIPDeviceModeInstructions", resourceCulture);
            }
        }

        public static string PromptDescription_SetSIPDeviceModeOfOperationInstructions_Part1 {
            get {
                return ResourceManager.GetString("PromptDescription_SetSIPDeviceModeOfOperationInstructions_Part1", resourceCulture);
            }
        }

        public static string PromptDescription_SetSIPDeviceModeOfOperationInstructions_Part2 {
            get {
                return ResourceManager.GetString("PromptDescription_SetSIPDeviceModeOfOperationInstructions_Part2", resourceCulture);
            }
        }

        public static string PromptDescription_SetSIPModeOfOperationInstructions {
            get {
                return ResourceManager.GetString("PromptDescription_SetSIPModeOfOperationInstructions", resourceCulture);
            }
        }

        public static string PromptDescription_Setsystememergencyinstructions {
            get {
                return ResourceManager.GetString("PromptDescription_Setsystememergencyinstructions", resourceCulture);
            }
        }

        public static string PromptDescription_SIPDeviceIsNowInEmergencyMode {
            get {
                return ResourceManager.GetString("PromptDescription_SIPDeviceIsNowInEmergencyMode", resourceCulture);
            }
        }

        public static string PromptDescription_SIPDeviceIsNowInNomalMode {
            get {
                return ResourceManager.GetString("PromptDescription_SIPDeviceIsNowInNomalMode", resourceCulture);
            }
        }

        public static string PromptDescription_Systememergencymodeset {
            get {
                return ResourceManager.GetString("PromptDescription_Systememergencymodeset", resourceCulture);
            }
        }

        public static string PromptDescription_Systemnormalmodeset {
            get {
                return ResourceManager.GetString("PromptDescription_Systemnormalmodeset", resourceCulture);
            }
        }

        public static string PromptDescription_UpiqPosition {
            get {
                return ResourceManager.GetString("PromptDescription_UpiqPosition", resourceCulture);
            }
        }

        public static string PromptDescription_YouHaveEntered {
            get {
                return ResourceManager.GetString("PromptDescription_YouHaveEntered", resourceCulture);
            }
        }

        public static string PromptName_AgentGreeting {
            get {
                return ResourceManager.GetString("PromptName_AgentGreeting", resourceCulture);
            }
        }

        public static string PromptName_CallbackAgentAbandonInstruction {
            get {
                return ResourceManager.GetString("PromptName_CallbackAgentAbandonInstruction", resourceCulture);
            }
        }

        public static string PromptName_CallbackAgentCallersMessage {
            get {
                return ResourceManager.GetString("PromptName_CallbackAgentCallersMessage", resourceCulture);
            }
        }

        public static string PromptName_CallbackAgentConnecting {
            get {
                return ResourceManager.GetString("PromptName_CallbackAgentConnecting", resourceCulture);
            }
        }

        public static string PromptName_CallbackAgentInstruction {
            get {
                return ResourceManager.GetString("PromptName_CallbackAgentInstruction", resourceCulture);
            }
        }

        public static string PromptName_CallbackAgentPreConnect {
            get {
                return ResourceManager.GetString("PromptName_CallbackAgentPreConnect", resourceCulture);
            }
        }

        public static string PromptName_CallbackAgentRejected {
            get {
                return ResourceManager.GetString("PromptName_CallbackAgentRejected", resourceCulture);
            }
        }

        public static string PromptName_CallbackAgentRequeue {
            get {
                return ResourceManager.GetString("PromptName_CallbackAgentRequeue", resourceCulture);
            }
        }

        public static string PromptName_CallbackAgentWebInstruction {
            get {
                return ResourceManager.GetString("PromptName_CallbackAgentWebInstruction", resourceCulture);
            }
        }

        public static string PromptName_CallbackCancelConfirmation {
            get {
                return ResourceManager.GetString("PromptName_CallbackCancelConfirmation", resourceCulture);
            }
        }

        public static string PromptName_CallbackClientFailure {
            get {
                return ResourceManager.GetString("PromptName_CallbackClientFailure", resourceCulture);
            }
        }

        public static string PromptName_CallbackClientGreeting {
            get {
                return ResourceManager.GetString("PromptName_CallbackClientGreeting", resourceCulture);
            }
        }

        public static string PromptName_CallbackClientInvalidPhoneNumber {
            get {
                return ResourceManager.GetString("PromptName_CallbackClientInvalidPhoneNumber", resourceCulture);
            }
        }

        public static string PromptName_CallbackInvalidPhoneNumber {
            get {
                return ResourceManager.GetString("PromptName_CallbackInvalidPhoneNumber", resourceCulture);
            }
        }

        public static string PromptName_CallbackInvalidPreferredTime {
            get {
                return ResourceManager.GetString("PromptName_CallbackInvalidPreferredTime", resourceCulture);
            }
        }

        public static string PromptName_CallbackPreferredTime {
            get {
                return ResourceManager.GetString("PromptName_CallbackPreferredTime", resourceCulture);
            }
        }

        public static string PromptName_CallbackRecordingConfirmation {
            get {
                return ResourceManager.GetString("PromptName_CallbackRecordingConfirmation", resourceCulture);
            }
        }

        public static string PromptName_CallbackRecordingMessage {
            get {
                return ResourceManager.GetString("PromptName_CallbackRecordingMessage", resourceCulture);
            }
        }

        public static string PromptName_CallbackRequestPhoneNumber {
            get {
                return ResourceManager.GetString("PromptName_CallbackRequestPhoneNumber", resourceCulture);
            }
        }

        public static string PromptName_CallbackSubmissionMenu {
            get {
                return ResourceManager.GetString("PromptName_CallbackSubmissionMenu", resourceCulture);
            }
        }

        public static string PromptName_CallbackSubmitConfirmation {
            get {
                return ResourceManager.GetString("PromptName_CallbackSubmitConfirmation", resourceCulture);
            }
        }

        public static string PromptName_CallbackSubmitHPiQConfirmation {
            get {
                return ResourceManager.GetString("PromptName_CallbackSubmitHPiQConfirmation", resourceCulture);
            }
        }

        public static string PromptName_CallbackSubmitPhoneNumber {
            get {
                return ResourceManager.GetString("PromptName_CallbackSubmitPhoneNumber", resourceCulture);
            }
        }

        public static string PromptName_CallbackYouHaveEntered {
            get {
                return ResourceManager.GetString("PromptName_CallbackYouHaveEntered", resourceCulture);
            }
        }

        public static string PromptName_Changestateofdeviceinstructions {
            get {
                return ResourceManager.GetString("PromptName_Changestateofdeviceinstructions", resourceCulture);
            }
        }

        public static string PromptName_ChangeStateOfLyncPoolInstructions {
            get {
                return ResourceManager.GetString("PromptName_ChangeStateOfLyncPoolInstructions", resourceCulture);
            }
        }

        public static string PromptName_ChangeStateOfSIPDeviceInstructions {
            get {
                return ResourceManager.GetString("PromptName_ChangeStateOfSIPDeviceInstructions", resourceCulture);
            }
        }

        public static string PromptName_ConfirmDateTimePrompt {
            get {
                return ResourceManager.GetString("PromptName_ConfirmDateTimePrompt", resourceCulture);
            }
        }

        public static string PromptName_ConfirmInput {
            get {
                return ResourceManager.GetString("PromptName_ConfirmInput", resourceCulture);
            }
        }

        public static string PromptName_Deviceisnowinemergencymode {
            get {
                return ResourceManager.GetString("PromptName_Deviceisnowinemergencymode", resourceCulture);
            }
        }

        public static string PromptName_Deviceisnowinnormalmode {
            get {
                return ResourceManager.GetString("PromptName_Deviceisnowinnormalmode", resourceCulture);
            }
        }

        public static string PromptName_Devicewiththereportingnumber {
            get {
                return ResourceManager.GetString("PromptName_Devicewiththereportingnumber", resourceCulture);
            }
        }

        public static string PromptName_Emergencyinstructions {
            get {
                return ResourceManager.GetString("PromptName_Emergencyinstructions", resourceCulture);
            }
        }

        public static string PromptName_Emergencymode {
            get {
                return ResourceManager.GetString("PromptName_Emergencymode", resourceCulture);
            }
        }

        public static string PromptName_Exitingmanagementactivity {
            get {
                return ResourceManager.GetString("PromptName_Exitingmanagementactivity", resourceCulture);
            }
        }

        public static string PromptName_Expectedwaittime {
            get {
                return ResourceManager.GetString("PromptName_Expectedwaittime", resourceCulture);
            }
        }

        public static string PromptName_Goodbye {
            get {
                return ResourceManager.GetString("PromptName_Goodbye", resourceCulture);
            }
        }

        public static string PromptName_Instructions {
            get {
                return ResourceManager.GetString("PromptName_Instructions", resourceCulture);
            }
        }

        public static string PromptName_Invalidchoice {
            get {
                return ResourceManager.GetString("PromptName_Invalidchoice", resourceCulture);
            }
        }

        public static string PromptName_Invalidpassword {
            get {
                return ResourceManager.GetString("PromptName_Invalidpassword", resourceCulture);
            }
        }

        public static string PromptName_Isnowoperatinginemergencymode {
            get {
                return ResourceManager.GetString("PromptName_Isnowoperatinginemergencymode", resourceCulture);
            }
        }

        public static string PromptName_Isnowoperatinginnormalmode {
            get {
                return ResourceManager.GetString("PromptName_Isnowoperatinginnormalmode", resourceCulture);
            }
        }

        public static string PromptName_LyncPoolIsNowInEmergencyMode {
            get {
                return ResourceManager.GetString("PromptName_LyncPoolIsNowInEmergencyMode", resourceCulture);
            }
        }

        public static string PromptName_LyncPoolIsNowInNormalMode {
            get {
                return ResourceManager.GetString("PromptName_LyncPoolIsNowInNormalMode", resourceCulture);
            }
        }

        public static string PromptName_Mainmenu {
            get {
                return ResourceManager.GetString("PromptName_Mainmenu", resourceCulture);
            }
        }

        public static string PromptName_NoInput {
            get {
                return ResourceManager.GetString("PromptName_NoInput", resourceCulture);
            }
        }

        public static string PromptName_Normalmode {
            get {
                return ResourceManager.GetString("PromptName_Normalmode", resourceCulture);
            }
        }

        public static string PromptName_Recordanotherpromptinstructions {
            get {
                return ResourceManager.GetString("PromptName_Recordanotherpromptinstructions", resourceCulture);
            }
        }

        public static string PromptName_RecordingConfirmation {
            get {
                return ResourceManager.GetString("PromptName_RecordingConfirmation", resourceCulture);
            }
        }

        public static string PromptName_Recordingdeleted {
            get {
                return ResourceManager.GetString("PromptName_Recordingdeleted", resourceCulture);
            }
        }

        public static string PromptName_Recordinginstructions {
            get {
                return ResourceManager.GetString("PromptName_Recordinginstructions", resourceCulture);
            }
        }

        public static string PromptName_Recordingplayback {
            get {
                return ResourceManager.GetString("PromptName_Recordingplayback", resourceCulture);
            }
        }

        public static string PromptName_Recordingplaybackinstructions {
            get {
                return ResourceManager.GetString("PromptName_Recordingplaybackinstructions", resourceCulture);
            }
        }

        public static string PromptName_Recordingsaved {
            get {
                return ResourceManager.GetString("PromptName_Recordingsaved", resourceCulture);
            }
        }
    }
}
