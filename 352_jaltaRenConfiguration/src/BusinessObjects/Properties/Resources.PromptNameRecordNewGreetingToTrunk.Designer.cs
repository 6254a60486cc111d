namespace jaltaRen.Configuration.BusinessObjects.Properties {
    public partial class Resources {
        
        public static string PromptName_Recordnewgreetingorswapinstructions {
            get {
                return ResourceManager.GetString("PromptName_Recordnewgreetingorswapinstructions", resourceCulture);
            }
        }
        
        public static string PromptName_Recordpromptsorrecordnewgreetinginstructions {
            get {
                return ResourceManager.GetString("PromptName_Recordpromptsorrecordnewgreetinginstructions", resourceCulture);
            }
        }
        
        public static string PromptName_SampleClosed {
            get {
                return ResourceManager.GetString("PromptName_SampleClosed", resourceCulture);
            }
        }
        
        public static string PromptName_SampleClosedHoliday {
            get {
                return ResourceManager.GetString("PromptName_SampleClosedHoliday", resourceCulture);
            }
        }
        
        public static string PromptName_SampleEmergencyMode {
            get {
                return ResourceManager.GetString("PromptName_SampleEmergencyMode", resourceCulture);
            }
        }
        
        public static string PromptName_SampleEnterpriseLevelBusiness {
            get {
                return ResourceManager.GetString("PromptName_SampleEnterpriseLevelBusiness", resourceCulture);
            }
        }
        
        public static string PromptName_SampleEntryLevelBusiness {
            get {
                return ResourceManager.GetString("PromptName_SampleEntryLevelBusiness", resourceCulture);
            }
        }
        
        public static string PromptName_SampleGreeting {
            get {
                return ResourceManager.GetString("PromptName_SampleGreeting", resourceCulture);
            }
        }
        
        public static string PromptName_SampleHoursOfOperation {
            get {
                return ResourceManager.GetString("PromptName_SampleHoursOfOperation", resourceCulture);
            }
        }
        
        public static string PromptName_SampleLanguageMenu {
            get {
                return ResourceManager.GetString("PromptName_SampleLanguageMenu", resourceCulture);
            }
        }
        
        public static string PromptName_SampleMenuMessage {
            get {
                return ResourceManager.GetString("PromptName_SampleMenuMessage", resourceCulture);
            }
        }
        
        public static string PromptName_SampleMenuOutbound {
            get {
                return ResourceManager.GetString("PromptName_SampleMenuOutbound", resourceCulture);
            }
        }
        
        public static string PromptName_SampleMgmtRecordedGreeting {
            get {
                return ResourceManager.GetString("PromptName_SampleMgmtRecordedGreeting", resourceCulture);
            }
        }
        
        public static string PromptName_SampleOfferCallback {
            get {
                return ResourceManager.GetString("PromptName_SampleOfferCallback", resourceCulture);
            }
        }
        
        public static string PromptName_SampleOfferOutbound {
            get {
                return ResourceManager.GetString("PromptName_SampleOfferOutbound", resourceCulture);
            }
        }
        
        public static string PromptName_SampleShippingInstructions {
            get {
                return ResourceManager.GetString("PromptName_SampleShippingInstructions", resourceCulture);
            }
        }
        
        public static string PromptName_Selectrecordpromptsorsetmodeofoperation {
            get {
                return ResourceManager.GetString("PromptName_Selectrecordpromptsorsetmodeofoperation", resourceCulture);
            }
        }
        
        public static string PromptName_Setdevicemodeinstructions {
            get {
                return ResourceManager.GetString("PromptName_Setdevicemodeinstructions", resourceCulture);
            }
        }
        
        public static string PromptName_Setdevicemodeofoperationinstructions {
            get {
                return ResourceManager.GetString("PromptName_Setdevicemodeofoperationinstructions", resourceCulture);
            }
        }
        
        public static string PromptName_Setdevicewithreportingnumber {
            get {
                return ResourceManager.GetString("PromptName_Setdevicewithreportingnumber", resourceCulture);
            }
        }
        
        public static string PromptName_SetLyncModeOfOperationInstructions {
            get {
                return ResourceManager.GetString("PromptName_SetLyncModeOfOperationInstructions", resourceCulture);
            }
        }
        
        public static string PromptName_SetLyncPoolModeInstructions {
            get {
                return ResourceManager.GetString("PromptName_SetLyncPoolModeInstructions", resourceCulture);
            }
        }
        
        public static string PromptName_SetLyncPoolModeOfOperationInstructions {
            get {
                return ResourceManager.GetString("PromptName_SetLyncPoolModeOfOperationInstructions", resourceCulture);
            }
        }
        
        public static string PromptName_Setmodeofoperationinstructions {
            get {
                return ResourceManager.GetString("PromptName_Setmodeofoperationinstructions", resourceCulture);
            }
        }
        
        public static string PromptName_SetSIPDeviceModeInstructions {
            get {
                return ResourceManager.GetString("PromptName_SetSIPDeviceModeInstructions", resourceCulture);
            }
        }
        
        public static string PromptName_SetSIPDeviceModeOfOperationInstructions_Part1 {
            get {
                return ResourceManager.GetString("PromptName_SetSIPDeviceModeOfOperationInstructions_Part1", resourceCulture);
            }
        }
        
        public static string PromptName_SetSIPDeviceModeOfOperationInstructions_Part2 {
            get {
                return ResourceManager.GetString("PromptName_SetSIPDeviceModeOfOperationInstructions_Part2", resourceCulture);
            }
        }
        
        public static string PromptName_SetSIPModeOfOperationInstructions {
            get {
                return ResourceManager.GetString("PromptName_SetSIPModeOfOperationInstructions", resourceCulture);
            }
        }
        
        public static string PromptName_Setsystememergencyinstructions {
            get {
                return ResourceManager.GetString("PromptName_Setsystememergencyinstructions", resourceCulture);
            }
        }
        
        public static string PromptName_SIPDeviceIsNowInEmergencyMode {
            get {
                return ResourceManager.GetString("PromptName_SIPDeviceIsNowInEmergencyMode", resourceCulture);
            }
        }
        
        public static string PromptName_SIPDeviceIsNowInNormalMode {
            get {
                return ResourceManager.GetString("PromptName_SIPDeviceIsNowInNormalMode", resourceCulture);
            }
        }
        
        public static string PromptName_Systememergencymodeset {
            get {
                return ResourceManager.GetString("PromptName_Systememergencymodeset", resourceCulture);
            }
        }
        
        public static string PromptName_Systemnormalmodeset {
            get {
                return ResourceManager.GetString("PromptName_Systemnormalmodeset", resourceCulture);
            }
        }
        
        public static string PromptName_UpiqPosition {
            get {
                return ResourceManager.GetString("PromptName_UpiqPosition", resourceCulture);
            }
        }
        
        public static string PromptName_YouHaveEntered {
            get {
                return ResourceManager.GetString("PromptName_YouHaveEntered", resourceCulture);
            }
        }
        
        public static string PromptValidCategory {
            get {
                return ResourceManager.GetString("PromptValidCategory", resourceCulture);
            }
        }
        
        public static string ProviderCouldntInstantiate {
            get {
                return ResourceManager.GetString("ProviderCouldntInstantiate", resourceCulture);
            }
        }
        
        public static string ProviderHasInvalidFields {
            get {
                return ResourceManager.GetString("ProviderHasInvalidFields", resourceCulture);
            }
        }
        
        public static string Queue {
            get {
                return ResourceManager.GetString("Queue", resourceCulture);
            }
        }
        
        public static string QueueClosedAnnouncement {
            get {
                return ResourceManager.GetString("QueueClosedAnnouncement", resourceCulture);
            }
        }
        
        public static string QueueEmpty {
            get {
                return ResourceManager.GetString("QueueEmpty", resourceCulture);
            }
        }
        
        public static string QueueGroup_Text {
            get {
                return ResourceManager.GetString("QueueGroup_Text", resourceCulture);
            }
        }
        
        public static string QueueIdDescription {
            get {
                return ResourceManager.GetString("QueueIdDescription", resourceCulture);
            }
        }
        
        public static string QueueMonitorNotSelected {
            get {
                return ResourceManager.GetString("QueueMonitorNotSelected", resourceCulture);
            }
        }
        
        public static string QueueNameGreater20LettersWillBeCutOffOnMCD {
            get {
                return ResourceManager.GetString("QueueNameGreater20LettersWillBeCutOffOnMCD", resourceCulture);
            }
        }
        
        public static string QueuePrimaryEmailAddressDescription {
            get {
                return ResourceManager.GetString("QueuePrimaryEmailAddressDescription", resourceCulture);
            }
        }
        
        public static string QueueReportingRegex {
            get {
                return ResourceManager.GetString("QueueReportingRegex", resourceCulture);
            }
        }
        
        public static string QueueRoutingInterflowError {
            get {
                return ResourceManager.GetString("QueueRoutingInterflowError", resourceCulture);
            }
        }
        
        public static string RADIsNotOnSamePBXDescription {
            get {
                return ResourceManager.GetString("RADIsNotOnSamePBXDescription", resourceCulture);
            }
        }
        
        public static string Rate_Text {
            get {
                return ResourceManager.GetString("Rate_Text", resourceCulture);
            }
        }
        
        public static string ReadWriteAndFullNotEnabled {
            get {
                return ResourceManager.GetString("ReadWriteAndFullNotEnabled", resourceCulture);
            }
        }
        
        public static string ReadWriteNotEnabled {
            get {
                return ResourceManager.GetString("ReadWriteNotEnabled", resourceCulture);
            }
        }
        
        public static string ReadWriteNotEnabledLync {
            get {
                return ResourceManager.GetString("ReadWriteNotEnabledLync", resourceCulture);
            }
        }
        
        public static string RecordingCallback {
            get {
                return ResourceManager.GetString("RecordingCallback", resourceCulture);
            }
        }
        
        public static string RecordingDelayForRepeatingMustBeSet {
            get {
                return ResourceManager.GetString("RecordingDelayForRepeatingMustBeSet", resourceCulture);
            }
        }
        
        public static string RecordingDelayGreater54Minutes {
            get {
                return ResourceManager.GetString("RecordingDelayGreater54Minutes", resourceCulture);
            }
        }
        
        public static string RedirectDescription {
            get {
                return ResourceManager.GetString("RedirectDescription", resourceCulture);
            }
        }
        
        public static string RedirectVariable {
            get {
                return ResourceManager.GetString("RedirectVariable", resourceCulture);
            }
        }
        
        public static string ReOccuranceType_Day {
            get {
                return ResourceManager.GetString("ReOccuranceType_Day", resourceCulture);
            }
        }
        
        public static string ReOccuranceType_Flat {
            get {
                return ResourceManager.GetString("ReOccuranceType_Flat", resourceCulture);
            }
        }
        
        public static string ReOccuranceType_Month {
            get {
                return ResourceManager.GetString("ReOccuranceType_Month", resourceCulture);
            }
        }
        
        public static string ReOccuranceType_Week {
            get {
                return ResourceManager.GetString("ReOccuranceType_Week", resourceCulture);
            }
        }
        
        public static string ReOccuranceType_Year {
            get {
                return ResourceManager.GetString("ReOccuranceType_Year", resourceCulture);
            }
        }
        
        public static string ReOccurrance {
            get {
                return ResourceManager.GetString("ReOccurrance", resourceCulture);
            }
        }
        
        public static string ReplyTemplateDirectoryDoesNotExistsException {
            get {
                return ResourceManager.GetString("ReplyTemplateDirectoryDoesNotExistsException", resourceCulture);
            }
        }
        
        public static string Reporting {
            get {
                return ResourceManager.GetString("Reporting", resourceCulture);
            }
        }
        
        public static string RequestChatTranscriptDescription {
            get {
                return ResourceManager.GetString("RequestChatTranscriptDescription", resourceCulture);
            }
        }
        
        public static string RequiredForProperZENVAFEN_IQ {
            get {
                return ResourceManager.GetString("RequiredForProperZENVAFEN_IQ", resourceCulture);
            }
        }
        
        public static string RoomDescription {
            get {
                return ResourceManager.GetString("RoomDescription", resourceCulture);
            }
        }
        
        public static string RoundToCostInterval {
            get {
                return ResourceManager.GetString("RoundToCostInterval", resourceCulture);
            }
        }
        
        public static string RoutingRule {
            get {
                return ResourceManager.GetString("RoutingRule", resourceCulture);
            }
        }
        
        public static string Rule {
            get {
                return ResourceManager.GetString("Rule", resourceCulture);
            }
        }
        
        public static string Salesforce {
            get {
                return ResourceManager.GetString("Salesforce", resourceCulture);
            }
        }
        
        public static string Samples {
            get {
                return ResourceManager.GetString("Samples", resourceCulture);
            }
        }
        
        public static string Saturday {
            get {
                return ResourceManager.GetString("Saturday", resourceCulture);
            }
        }
        
        public static string ScreenPop {
            get {
                return ResourceManager.GetString("ScreenPop", resourceCulture);
            }
        }
        
        public static string ScreenPopLicense {
            get {
                return ResourceManager.GetString("ScreenPopLicense", resourceCulture);
            }
        }
        
        public static string ScreenPopOnRingingDescription {
            get {
                return ResourceManager.GetString("ScreenPopOnRingingDescription", resourceCulture);
            }
        }
        
        public static string second {
            get {
                return ResourceManager.GetString("second", resourceCulture);
            }
        }
        
        public static string SecondaryGlobalCallIdDescription {
            get {
                return ResourceManager.GetString("SecondaryGlobalCallIdDescription", resourceCulture);
            }
        }
        
        public static string SecurityListType_CardDesign {
            get {
                return ResourceManager.GetString("SecurityListType_CardDesign", resourceCulture);
            }
        }
        
        public static string SecurityListType_DeviceList {
            get {
                return ResourceManager.GetString("SecurityListType_DeviceList", resourceCulture);
            }
        }
        
        public static string SecurityListType_MonitorList {
            get {
                return ResourceManager.GetString("SecurityListType_MonitorList", resourceCulture);
            }
        }
        
        public static string SecurityListType_ProfileList {
            get {
                return ResourceManager.GetString("SecurityListType_ProfileList", resourceCulture);
            }
        }
        
        public static string SecurityListType_ReportList {
            get {
                return ResourceManager.GetString("SecurityListType_ReportList", resourceCulture);
            }
        }
        
        public static string SecurityListType_SiteList {
            get {
                return ResourceManager.GetString("SecurityListType_SiteList", resourceCulture);
            }
        }
        
        public static string SecurityListType_UserList {
            get {
                return ResourceManager.GetString("SecurityListType_UserList", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_AdherenceDetails {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_AdherenceDetails", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_AdherenceTimebar {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_AdherenceTimebar", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_AgentByPosition {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_AgentByPosition", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_AgentByState {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_AgentByState", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_AgentShift {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_AgentShift", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_AgentStateByQueueByTime {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_AgentStateByQueueByTime", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_CallbackMonitor {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_CallbackMonitor", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_CallCountGraph {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_CallCountGraph", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_EmployeeByPosition {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_EmployeeByPosition", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_EmployeeByState {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_EmployeeByState", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_ExtensionbyPosition {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_ExtensionbyPosition", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_ExtensionNow {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_ExtensionNow", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_InteractiveVisualQueue {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_InteractiveVisualQueue", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_Marquee {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_Marquee", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_Multimedia {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_Multimedia", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_MyShift {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_MyShift", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_PortMonitor {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_PortMonitor", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_QueueByPeriod {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_QueueByPeriod", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_QueuebyPeriodChart {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_QueuebyPeriodChart", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_QueueGroupNow {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_QueueGroupNow", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_QueueGroupNowChart {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_QueueGroupNowChart", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_QueueGroupPerformanceByPeriodChart {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_QueueGroupPerformanceByPeriodChart", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_QueueNowChart {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_QueueNowChart", resourceCulture);
            }
        }
        
        public static string SecurityRealTimeMonitorType_ServicePercentageGraph {
            get {
                return ResourceManager.GetString("SecurityRealTimeMonitorType_ServicePercentageGraph", resourceCulture);
            }
        }
        
        public static string SecurityRole {
            get {
                return ResourceManager.GetString("SecurityRole", resourceCulture);
            }
        }
        
        public static string SelectedMember {
            get {
                return ResourceManager.GetString("SelectedMember", resourceCulture);
            }
        }
        
        public static string SelectODBCTitle {
            get {
                return ResourceManager.GetString("SelectODBCTitle", resourceCulture);
            }
        }
        
        public static string SendToScreenPop {
            get {
                return ResourceManager.GetString("SendToScreenPop", resourceCulture);
            }
        }
        
        public static string September {
            get {
                return ResourceManager.GetString("September", resourceCulture);
            }
        }
        
        public static string Servers {
            get {
                return ResourceManager.GetString("Servers", resourceCulture);
            }
        }
        
        public static string ServerTypeMustBeSelected {
            get {
                return ResourceManager.GetString("ServerTypeMustBeSelected", resourceCulture);
            }
        }
        
        public static string ServerTypeMustBeTheSame {
            get {
                return ResourceManager.GetString("ServerTypeMustBeTheSame", resourceCulture);
            }
        }
        
        public static string ServerUnavailable {
            get {
                return ResourceManager.GetString("ServerUnavailable", resourceCulture);
            }
        }
        
        public static string ServiceAccountKey {
            get {
                return ResourceManager.GetString("ServiceAccountKey", resourceCulture);
            }
        }
        
        public static string ServiceLevel {
            get {
                return ResourceManager.GetString("ServiceLevel", resourceCulture);
            }
        }
        
        public static string ServiceLevelCountDownDescription {
            get {
                return ResourceManager.GetString("ServiceLevelCountDownDescription", resourceCulture);
            }
        }
        
        public static string ServiceLevelGoalPercentage {
            get {
                return ResourceManager.GetString("ServiceLevelGoalPercentage", resourceCulture);
            }
        }
        
        public static string SharedSecret {
            get {
                return ResourceManager.GetString("SharedSecret", resourceCulture);
            }
        }
        
        public static string ShortAbandon {
            get {
                return ResourceManager.GetString("ShortAbandon", resourceCulture);
            }
        }
        
        public static string ShortTalk {
            get {
                return ResourceManager.GetString("ShortTalk", resourceCulture);
            }
        }
        
        public static string ShowDayOfWeekDescription {
            get {
                return ResourceManager.GetString("ShowDayOfWeekDescription", resourceCulture);
            }
        }
        
        public static string SimplePercentMarkup {
            get {
                return ResourceManager.GetString("SimplePercentMarkup", resourceCulture);
            }
        }
        
        public static string SIPEndpointsExpressionNotUnique {
            get {
                return ResourceManager.GetString("SIPEndpointsExpressionNotUnique", resourceCulture);
            }
        }
        
        public static string SIPEndpointsInvalid {
            get {
                return ResourceManager.GetString("SIPEndpointsInvalid", resourceCulture);
            }
        }
        
        public static string SIPNATsExternalIPInvalid {
            get {
                return ResourceManager.GetString("SIPNATsExternalIPInvalid", resourceCulture);
            }
        }
        
        public static string SIPNATsInternalIPInvalid {
            get {
                return ResourceManager.GetString("SIPNATsInternalIPInvalid", resourceCulture);
            }
        }
        
        public static string SIPPortRangeInvalid {
            get {
                return ResourceManager.GetString("SIPPortRangeInvalid", resourceCulture);
            }
        }
        
        public static string SIPRtpAudioPortRangeInvalid {
            get {
                return ResourceManager.GetString("SIPRtpAudioPortRangeInvalid", resourceCulture);
            }
        }
        
        public static string SIPRtpVideoPortRangeInvalid {
            get {
                return ResourceManager.GetString("SIPRtpVideoPortRangeInvalid", resourceCulture);
            }
        }
        
        public static string SIPSRTPDirectoryInvalid {
            get {
                return ResourceManager.GetString("SIPSRTPDirectoryInvalid", resourceCulture);
            }
        }
        
        public static string SIPSRTPPassphraseInvalid {
            get {
                return ResourceManager.GetString("SIPSRTPPassphraseInvalid", resourceCulture);
            }
        }
        
        public static string Site {
            get {
                return ResourceManager.GetString("Site", resourceCulture);
            }
        }
        
        public static string SiteRefId {
            get {
                return ResourceManager.GetString("SiteRefId", resourceCulture);
            }
        }
        
        public static string Skill {
            get {
                return ResourceManager.GetString("Skill", resourceCulture);
            }
        }
        
        public static string SMSDialableUniqueWarning {
            get {
                return ResourceManager.GetString("SMSDialableUniqueWarning", resourceCulture);
            }
        }
        
        public static string SMSModem {
            get {
                return ResourceManager.GetString("SMSModem", resourceCulture);
            }
        }
        
        public static string SmsModemType_MultitechiSMSSF100G {
            get {
                return ResourceManager.GetString("SmsModemType_MultitechiSMSSF100G", resourceCulture);
            }
        }
        
        public static string SmsModemType_MultitechiSMSSF400G {
            get {
                return ResourceManager.GetString("SmsModemType_MultitechiSMSSF400G", resourceCulture);
            }
        }
        
        public static string SmsModemType_MultitechiSMSSF800G {
            get {
                return ResourceManager.GetString("SmsModemType_MultitechiSMSSF800G", resourceCulture);
            }
        }
        
        public static string SmsModemType_SelectSMSModem {
            get {
                return ResourceManager.GetString("SmsModemType_SelectSMSModem", resourceCulture);
            }
        }
        
        public static string SMSPhoneNumber {
            get {
                return ResourceManager.GetString("SMSPhoneNumber", resourceCulture);
            }
        }
        
        public static string SmsProviderTypeSelectionRequired {
            get {
                return ResourceManager.GetString("SmsProviderTypeSelectionRequired", resourceCulture);
            }
        }
        
        public static string SMTPTestEmailBody {
            get {
                return ResourceManager.GetString("SMTPTestEmailBody", resourceCulture);
            }
        }
        
        public static string SMTPTestEmailSubject {
            get {
                return ResourceManager.GetString("SMTPTestEmailSubject", resourceCulture);
            }
        }
        
        public static string Softphone {
            get {
                return ResourceManager.GetString("Softphone", resourceCulture);
            }
        }
        
        public static string Song {
            get {
                return ResourceManager.GetString("Song", resourceCulture);
            }
        }
        
        public static string StandardEmployee {
            get {
                return ResourceManager.GetString("StandardEmployee", resourceCulture);
            }
        }
        
        public static string SubjectDescription {
            get {
                return ResourceManager.GetString("SubjectDescription", resourceCulture);
            }
        }
        
        public static string Subroutine {
            get {
                return ResourceManager.GetString("Subroutine", resourceCulture);
            }
        }
        
        public static string SubroutineNameDescription {
            get {
                return ResourceManager.GetString("SubroutineNameDescription", resourceCulture);
            }
        }
        
        public static string SubroutineValidationNotEnabled {
            get {
                return ResourceManager.GetString("SubroutineValidationNotEnabled", resourceCulture);
            }
        }
        
        public static string Subscriber_Text {
            get {
                return ResourceManager.GetString("Subscriber_Text", resourceCulture);
            }
        }
        
        public static string SubscriberGroup_Text {
            get {
                return ResourceManager.GetString("SubscriberGroup_Text", resourceCulture);
            }
        }
        
        public static string SubsequentCostIncrement {
            get {
                return ResourceManager.GetString("SubsequentCostIncrement", resourceCulture);
            }
        }
        
        public static string SubsequentCostInterval {
            get {
                return ResourceManager.GetString("SubsequentCostInterval", resourceCulture);
            }
        }
        
        public static string Sunday {
            get {
                return ResourceManager.GetString("Sunday", resourceCulture);
            }
        }
        
        public static string SupervisorLicense {
            get {
                return ResourceManager.GetString("SupervisorLicense", resourceCulture);
            }
        }
        
        public static string SupervisorPresenceComment {
            get {
                return ResourceManager.GetString("SupervisorPresenceComment", resourceCulture);
            }
        }
        
        public static string SupervisorPresenceName {
            get {
                return ResourceManager.GetString("SupervisorPresenceName", resourceCulture);
            }
        }
        
        public static string SurchargeAmount {
            get {
                return ResourceManager.GetString("SurchargeAmount", resourceCulture);
            }
        }
        
        public static string SurchargePerCall {
            get {
                return ResourceManager.GetString("SurchargePerCall", resourceCulture);
            }
        }
        
        public static string SyncingWithName {
            get {
                return ResourceManager.GetString("SyncingWithName", resourceCulture);
            }
        }
        
        public static string System {
            get {
                return ResourceManager.GetString("System", resourceCulture);
            }
        }
        
        public static string System_Text {
            get {
                return ResourceManager.GetString("System_Text", resourceCulture);
            }
        }
        
        public static string TargetUriDescription {
            get {
                return ResourceManager.GetString("TargetUriDescription", resourceCulture);
            }
        }
        
        public static string TargetUriEmbeddedDescription {
            get {
                return ResourceManager.GetString("TargetUriEmbeddedDescription", resourceCulture);
            }
        }
        
        public static string Team_Text {
            get {
                return ResourceManager.GetString("Team_Text", resourceCulture);
            }
        }
        
        public static string TelephonyEndPointLicense {
            get {
                return ResourceManager.GetString("TelephonyEndPointLicense", resourceCulture);
            }
        }
        
        public static string TelephonyEndPointType_DeskPhone {
            get {
                return ResourceManager.GetString("TelephonyEndPointType_DeskPhone", resourceCulture);
            }
        }
        
        public static string TelephonyEndPointType_Softphone {
            get {
                return ResourceManager.GetString("TelephonyEndPointType_Softphone", resourceCulture);
            }
        }
        
        public static string Term {
            get {
                return ResourceManager.GetString("Term", resourceCulture);
            }
        }
        
        public static string TerminatingDigit {
            get {
                return ResourceManager.GetString("TerminatingDigit", resourceCulture);
            }
        }
        
        public static string TextFromDescription {
            get {
                return ResourceManager.GetString("TextFromDescription", resourceCulture);
            }
        }
        
        public static string TextToDescription {
            get {
                return ResourceManager.GetString("TextToDescription", resourceCulture);
            }
        }
        
        public static string third {
            get {
                return ResourceManager.GetString("third", resourceCulture);
            }
        }
        
        public static string ThresholdType_Disabled {
            get {
                return ResourceManager.GetString("ThresholdType_Disabled", resourceCulture);
            }
        }
        
        public static string ThresholdType_LowerBound {
            get {
                return ResourceManager.GetString("ThresholdType_LowerBound", resourceCulture);
            }
        }
        
        public static string ThresholdType_LowerBoundIncludeBoundary {
            get {
                return ResourceManager.GetString("ThresholdType_LowerBoundIncludeBoundary", resourceCulture);
            }
        }
        
        public static string ThresholdType_UpperBound {
            get {
                return ResourceManager.GetString("ThresholdType_UpperBound", resourceCulture);
            }
        }
        
        public static string ThresholdType_UpperBoundIncludeBoundary {
            get {
                return ResourceManager.GetString("ThresholdType_UpperBoundIncludeBoundary", resourceCulture);
            }
        }
        
        public static string Thursday {
            get {
                return ResourceManager.GetString("Thursday", resourceCulture);
            }
        }
        
        public static string TicketIdDescription {
            get {
                return ResourceManager.GetString("TicketIdDescription", resourceCulture);
            }
        }
        
        public static string TicketIdPrefixDescription {
            get {
                return ResourceManager.GetString("TicketIdPrefixDescription", resourceCulture);
            }
        }
        
        public static string TimeOff {
            get {
                return ResourceManager.GetString("TimeOff", resourceCulture);
            }
        }
        
        public static string TimeOfferedToQueueDescription {
            get {
                return ResourceManager.GetString("TimeOfferedToQueueDescription", resourceCulture);
            }
        }
        
        public static string TimeOfferedToSystemDescription {
            get {
                return ResourceManager.GetString("TimeOfferedToSystemDescription", resourceCulture);
            }
        }
        
        public static string TimeSlot {
            get {
                return ResourceManager.GetString("TimeSlot", resourceCulture);
            }
        }
        
        public static string TodayDescription {
            get {
                return ResourceManager.GetString("TodayDescription", resourceCulture);
            }
        }
        
        public static string ToDescription {
            get {
                return ResourceManager.GetString("ToDescription", resourceCulture);
            }
        }
        
        public static string TokenIdDescription {
            get {
                return ResourceManager.GetString("TokenIdDescription", resourceCulture);
            }
        }
        
        public static string TollFraud {
            get {
                return ResourceManager.GetString("TollFraud", resourceCulture);
            }
        }
        
        public static string TopicDescription {
            get {
                return ResourceManager.GetString("TopicDescription", resourceCulture);
            }
        }
        
        public static string TrafficType {
            get {
                return ResourceManager.GetString("TrafficType", resourceCulture);
            }
        }
        
        public static string TranscriptDescription {
            get {
                return ResourceManager.GetString("TranscriptDescription", resourceCulture);
            }
        }
        
        public static string TranscriptFromEmailAddressDescription {
            get {
                return ResourceManager.GetString("TranscriptFromEmailAddressDescription", resourceCulture);
            }
        }
        
        public static string TransferCountDescription {
            get {
                return ResourceManager.GetString("TransferCountDescription", resourceCulture);
            }
        }
        
        public static string TransferQueueAddressesDescription {
            get {
                return ResourceManager.GetString("TransferQueueAddressesDescription", resourceCulture);
            }
        }
        
        public static string Trunk_Text {
            get {
                return ResourceManager.GetString("Trunk_Text", resourceCulture);
            }
        }
    }
}
