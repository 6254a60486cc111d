namespace YourSiteExplorer.Properties {
    
    
    public partial class Resources {

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectQueueOrQueueGroupTitle {
            get {
                return ResourceManager.GetString("SelectQueueOrQueueGroupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectQueueOrVariableTitle {
            get {
                return ResourceManager.GetString("SelectQueueOrVariableTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectQueuesWithSameMediaServer {
            get {
                return ResourceManager.GetString("SelectQueuesWithSameMediaServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectQueueTitle {
            get {
                return ResourceManager.GetString("SelectQueueTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectRateTitle {
            get {
                return ResourceManager.GetString("SelectRateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectRecordedAnnouncementTitle {
            get {
                return ResourceManager.GetString("SelectRecordedAnnouncementTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectRouterTitle {
            get {
                return ResourceManager.GetString("SelectRouterTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectRoutingWorkflow {
            get {
                return ResourceManager.GetString("SelectRoutingWorkflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectRulesTitle {
            get {
                return ResourceManager.GetString("SelectRulesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectScheduleExclutionDaysTitle {
            get {
                return ResourceManager.GetString("SelectScheduleExclutionDaysTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectScheduleTitle {
            get {
                return ResourceManager.GetString("SelectScheduleTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectSecurityRoleTitle {
            get {
                return ResourceManager.GetString("SelectSecurityRoleTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectSiteTitle {
            get {
                return ResourceManager.GetString("SelectSiteTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectSMDRFileName {
            get {
                return ResourceManager.GetString("SelectSMDRFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectSmsProviderTitle {
            get {
                return ResourceManager.GetString("SelectSmsProviderTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectSmtpServerDialogTitle {
            get {
                return ResourceManager.GetString("SelectSmtpServerDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectSongFileName {
            get {
                return ResourceManager.GetString("SelectSongFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectSubrotineTitle {
            get {
                return ResourceManager.GetString("SelectSubrotineTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectSubroutineOrVariable {
            get {
                return ResourceManager.GetString("SelectSubroutineOrVariable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectSubscriberPlanTitle {
            get {
                return ResourceManager.GetString("SelectSubscriberPlanTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectSubscriberTitle {
            get {
                return ResourceManager.GetString("SelectSubscriberTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectSupervisorTitle {
            get {
                return ResourceManager.GetString("SelectSupervisorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectSyncPath {
            get {
                return ResourceManager.GetString("SelectSyncPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectTimeSlotTitle {
            get {
                return ResourceManager.GetString("SelectTimeSlotTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectUnassignedAccountCode {
            get {
                return ResourceManager.GetString("SelectUnassignedAccountCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectUnassignedAgents {
            get {
                return ResourceManager.GetString("SelectUnassignedAgents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectUnassignedExtension {
            get {
                return ResourceManager.GetString("SelectUnassignedExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectVariable {
            get {
                return ResourceManager.GetString("SelectVariable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectVirtualQueueGroup {
            get {
                return ResourceManager.GetString("SelectVirtualQueueGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectVoiceAgentDialogTitle {
            get {
                return ResourceManager.GetString("SelectVoiceAgentDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectVoiceQueueTitle {
            get {
                return ResourceManager.GetString("SelectVoiceQueueTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectWakeTime {
            get {
                return ResourceManager.GetString("SelectWakeTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SelectWorkLoadTitle {
            get {
                return ResourceManager.GetString("SelectWorkLoadTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SendToPrivatePrinter {
            get {
                return ResourceManager.GetString("SendToPrivatePrinter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SendToScreenPop {
            get {
                return ResourceManager.GetString("SendToScreenPop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Server {
            get {
                return ResourceManager.GetString("Server", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_view {
            get {
                object obj = ResourceManager.GetObject("server_view", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server16x16 {
            get {
                object obj = ResourceManager.GetObject("server16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server24x24 {
            get {
                object obj = ResourceManager.GetObject("server24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ServerDomain {
            get {
                return ResourceManager.GetString("ServerDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ServerIPBlankMessage {
            get {
                return ResourceManager.GetString("ServerIPBlankMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ServerLicensePurchased {
            get {
                return ResourceManager.GetString("ServerLicensePurchased", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ServerPort {
            get {
                return ResourceManager.GetString("ServerPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Servers {
            get {
                return ResourceManager.GetString("Servers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ServerType {
            get {
                return ResourceManager.GetString("ServerType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ServiceLevel {
            get {
                return ResourceManager.GetString("ServiceLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ServiceLevelGoalPercentage {
            get {
                return ResourceManager.GetString("ServiceLevelGoalPercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ServiceRestartActionEnabled {
            get {
                return ResourceManager.GetString("ServiceRestartActionEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SetCallTypeTo {
            get {
                return ResourceManager.GetString("SetCallTypeTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SetHideInReports {
            get {
                return ResourceManager.GetString("SetHideInReports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SetRateTo {
            get {
                return ResourceManager.GetString("SetRateTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SetTollFraud {
            get {
                return ResourceManager.GetString("SetTollFraud", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Severity {
            get {
                return ResourceManager.GetString("Severity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SFERROR {
            get {
                object obj = ResourceManager.GetObject("SFERROR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SharedSecret {
            get {
                return ResourceManager.GetString("SharedSecret", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ShortAbandon {
            get {
                return ResourceManager.GetString("ShortAbandon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ShortTalk {
            get {
                return ResourceManager.GetString("ShortTalk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ShowAll {
            get {
                return ResourceManager.GetString("ShowAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ShowConfiguredRedirectUris {
            get {
                return ResourceManager.GetString("ShowConfiguredRedirectUris", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ShowOnAgentToaster {
            get {
                return ResourceManager.GetString("ShowOnAgentToaster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ShowPageOnStartup {
            get {
                return ResourceManager.GetString("ShowPageOnStartup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ShowValidationRules {
            get {
                return ResourceManager.GetString("ShowValidationRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SimplePercentMarkup {
            get {
                return ResourceManager.GetString("SimplePercentMarkup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SimulationWarningHeader {
            get {
                return ResourceManager.GetString("SimulationWarningHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SimulationWarningMessage {
            get {
                return ResourceManager.GetString("SimulationWarningMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SimulationWarningNote {
            get {
                return ResourceManager.GetString("SimulationWarningNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SingleWildcard {
            get {
                return ResourceManager.GetString("SingleWildcard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SipAddress {
            get {
                return ResourceManager.GetString("SipAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SipAddressAlreadyInUseException {
            get {
                return ResourceManager.GetString("SipAddressAlreadyInUseException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Site {
            get {
                return ResourceManager.GetString("Site", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SiteChatCautionText {
            get {
                return ResourceManager.GetString("SiteChatCautionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SiteCoppiedToClipboard {
            get {
                return ResourceManager.GetString("SiteCoppiedToClipboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SiteLCSText {
            get {
                return ResourceManager.GetString("SiteLCSText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SiteNotAssociated {
            get {
                return ResourceManager.GetString("SiteNotAssociated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Sites {
            get {
                return ResourceManager.GetString("Sites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap siteSmallIcon {
            get {
                object obj = ResourceManager.GetObject("siteSmallIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Skill {
            get {
                return ResourceManager.GetString("Skill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SkillGroupID {
            get {
                return ResourceManager.GetString("SkillGroupID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap skillIcon16x16 {
            get {
                object obj = ResourceManager.GetObject("skillIcon16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SkillLevel {
            get {
                return ResourceManager.GetString("SkillLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Skills {
            get {
                return ResourceManager.GetString("Skills", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap smallicons {
            get {
                object obj = ResourceManager.GetObject("smallicons", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SmartSuggestionsScoringStopTermDeletionCaption {
            get {
                return ResourceManager.GetString("SmartSuggestionsScoringStopTermDeletionCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SmartSuggestionsScoringStopTermDeletionMessage {
            get {
                return ResourceManager.GetString("SmartSuggestionsScoringStopTermDeletionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SmartSuggestionsScoringStopTerms {
            get {
                return ResourceManager.GetString("SmartSuggestionsScoringStopTerms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SmartSuggestionsWarningReasonDeletionCaption {
            get {
                return ResourceManager.GetString("SmartSuggestionsWarningReasonDeletionCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SmartSuggestionsWarningReasonDeletionMessage {
            get {
                return ResourceManager.GetString("SmartSuggestionsWarningReasonDeletionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SmartSuggestionsWarningReasons {
            get {
                return ResourceManager.GetString("SmartSuggestionsWarningReasons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SMDROptions {
            get {
                return ResourceManager.GetString("SMDROptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        public static System.Drawing.Icon SMS {
            get {
                object obj = ResourceManager.GetObject("SMS", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sms_icon {
            get {
                object obj = ResourceManager.GetObject("sms_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SMSModem {
            get {
                return ResourceManager.GetString("SMSModem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SMSPresence {
            get {
                return ResourceManager.GetString("SMSPresence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SmsProvider {
            get {
                return ResourceManager.GetString("SmsProvider", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SmsServiceCommunicationFailure {
            get {
                return ResourceManager.GetString("SmsServiceCommunicationFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SmsServiceConfigUpdateFail {
            get {
                return ResourceManager.GetString("SmsServiceConfigUpdateFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SmsServiceConfigValidationFail {
            get {
                return ResourceManager.GetString("SmsServiceConfigValidationFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SmsServiceInaccessibleException {
            get {
                return ResourceManager.GetString("SmsServiceInaccessibleException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SMSTemplateBodyDescription {
            get {
                return ResourceManager.GetString("SMSTemplateBodyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SMSTemplateGeneralDescription {
            get {
                return ResourceManager.GetString("SMSTemplateGeneralDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SMSTemplateToFieldDescription {
            get {
                return ResourceManager.GetString("SMSTemplateToFieldDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SmsTitle {
            get {
                return ResourceManager.GetString("SmsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SMTPEMailTest {
            get {
                return ResourceManager.GetString("SMTPEMailTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SMTPEmalTestSuccess {
            get {
                return ResourceManager.GetString("SMTPEmalTestSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SMTPErrorMessageBeginPart {
            get {
                return ResourceManager.GetString("SMTPErrorMessageBeginPart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SMTPServer {
            get {
                return ResourceManager.GetString("SMTPServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SmtpServerAddNewDialogTitle {
            get {
                return ResourceManager.GetString("SmtpServerAddNewDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SMTPServerAliasEditorTitle {
            get {
                return ResourceManager.GetString("SMTPServerAliasEditorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SmtpServerName {
            get {
                return ResourceManager.GetString("SmtpServerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap smtpServerSmallIcon {
            get {
                object obj = ResourceManager.GetObject("smtpServerSmallIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SMTPTestEmailErrorHeader {
            get {
                return ResourceManager.GetString("SMTPTestEmailErrorHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SMTPTestEmailErrorMessageNoEmailAddress {
            get {
                return ResourceManager.GetString("SMTPTestEmailErrorMessageNoEmailAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SMTPTestEmailErrorMessageNoEmailAddressNew {
            get {
                return ResourceManager.GetString("SMTPTestEmailErrorMessageNoEmailAddressNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SMTPTestOutgoingEmailError {
            get {
                return ResourceManager.GetString("SMTPTestOutgoingEmailError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SMTPTestOutgoingEmailErrorHeader {
            get {
                return ResourceManager.GetString("SMTPTestOutgoingEmailErrorHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SnmpActionEnabled {
            get {
                return ResourceManager.GetString("SnmpActionEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SoftPhoneLicensingError {
            get {
                return ResourceManager.GetString("SoftPhoneLicensingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SongReferenced_Text {
            get {
                return ResourceManager.GetString("SongReferenced_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Source {
            get {
                return ResourceManager.GetString("Source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SpanishEurope {
            get {
                return ResourceManager.GetString("SpanishEurope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SpanishLatinAmerica {
            get {
                return ResourceManager.GetString("SpanishLatinAmerica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Spectrum {
            get {
                return ResourceManager.GetString("Spectrum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SpeechGrammar_Text {
            get {
                return ResourceManager.GetString("SpeechGrammar_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SpeechGrammarType_Text {
            get {
                return ResourceManager.GetString("SpeechGrammarType_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SplitButtonChatQueue {
            get {
                return ResourceManager.GetString("SplitButtonChatQueue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SplitButtonEmailQueue {
            get {
                return ResourceManager.GetString("SplitButtonEmailQueue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SplitButtonOpenMediaQueue {
            get {
                return ResourceManager.GetString("SplitButtonOpenMediaQueue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SplitButtonSMSQueue {
            get {
                return ResourceManager.GetString("SplitButtonSMSQueue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SplitButtonVoiceQueue {
            get {
                return ResourceManager.GetString("SplitButtonVoiceQueue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SQLQueryInstruction {
            get {
                return ResourceManager.GetString("SQLQueryInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SQLWriteInstruction {
            get {
                return ResourceManager.GetString("SQLWriteInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string StandardAgent {
            get {
                return ResourceManager.GetString("StandardAgent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string StartPage {
            get {
                return ResourceManager.GetString("StartPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string StartTime {
            get {
                return ResourceManager.GetString("StartTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string State {
            get {
                return ResourceManager.GetString("State", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string StateProvince {
            get {
                return ResourceManager.GetString("StateProvince", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string StatType {
            get {
                return ResourceManager.GetString("StatType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string StreetAddress {
            get {
                return ResourceManager.GetString("StreetAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string StringCannotBeEmpty {
            get {
                return ResourceManager.GetString("StringCannotBeEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Subroutines {
            get {
                return ResourceManager.GetString("Subroutines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap subroutines16x16 {
            get {
                object obj = ResourceManager.GetObject("subroutines16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Subscriber {
            get {
                return ResourceManager.GetString("Subscriber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Subscriber16x16 {
            get {
                object obj = ResourceManager.GetObject("Subscriber16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Subscriber24x24 {
            get {
                object obj = ResourceManager.GetObject("Subscriber24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SubscriberGroup {
            get {
                return ResourceManager.GetString("SubscriberGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SubscriberGroup16x16 {
            get {
                object obj = ResourceManager.GetObject("SubscriberGroup16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SubscriberGroup24x24 {
            get {
                object obj = ResourceManager.GetObject("SubscriberGroup24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SubscriberGroups {
            get {
                return ResourceManager.GetString("SubscriberGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SubscriberPlan {
            get {
                return ResourceManager.GetString("SubscriberPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SubscriberPlanCallTypeRefId {
            get {
                return ResourceManager.GetString("SubscriberPlanCallTypeRefId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap subscriberPlanIcon16x16 {
            get {
                object obj = ResourceManager.GetObject("subscriberPlanIcon16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap subscriberPlanIcon24x24 {
            get {
                object obj = ResourceManager.GetObject("subscriberPlanIcon24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap subscriberPlanIcon32x32 {
            get {
                object obj = ResourceManager.GetObject("subscriberPlanIcon32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SubscriberPlanName {
            get {
                return ResourceManager.GetString("SubscriberPlanName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SubscriberPlanRateRefId {
            get {
                return ResourceManager.GetString("SubscriberPlanRateRefId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SubscriberPlanRefId {
            get {
                return ResourceManager.GetString("SubscriberPlanRefId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SubscriberPlans {
            get {
                return ResourceManager.GetString("SubscriberPlans", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SubscriberRate {
            get {
                return ResourceManager.GetString("SubscriberRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SubscriberRates {
            get {
                return ResourceManager.GetString("SubscriberRates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Subscribers {
            get {
                return ResourceManager.GetString("Subscribers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SubsequentCostIncrement {
            get {
                return ResourceManager.GetString("SubsequentCostIncrement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SubsequentCostInterval {
            get {
                return ResourceManager.GetString("SubsequentCostInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SubsequentIncrementCost {
            get {
                return ResourceManager.GetString("SubsequentIncrementCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SubsequentIncrementSeconds {
            get {
                return ResourceManager.GetString("SubsequentIncrementSeconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Suffix {
            get {
                return ResourceManager.GetString("Suffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SuggestedNameInfo {
            get {
                return ResourceManager.GetString("SuggestedNameInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Sunday {
            get {
                return ResourceManager.GetString("Sunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SunEndTime {
            get {
                return ResourceManager.GetString("SunEndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SunStartTime {
            get {
                return ResourceManager.GetString("SunStartTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Supervisor {
            get {
                return ResourceManager.GetString("Supervisor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SupervisorID {
            get {
                return ResourceManager.GetString("SupervisorID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SupervisorLicense {
            get {
                return ResourceManager.GetString("SupervisorLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SupervisorLicensingError {
            get {
                return ResourceManager.GetString("SupervisorLicensingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SurchargeAmount {
            get {
                return ResourceManager.GetString("SurchargeAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SurchargePerCall {
            get {
                return ResourceManager.GetString("SurchargePerCall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SwishBottomRight {
            get {
                object obj = ResourceManager.GetObject("SwishBottomRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SwitchToWinAuthCaption {
            get {
                return ResourceManager.GetString("SwitchToWinAuthCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SwitchToWinAuthText {
            get {
                return ResourceManager.GetString("SwitchToWinAuthText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncClusterQuestion {
            get {
                return ResourceManager.GetString("SyncClusterQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncCommandHeader {
            get {
                return ResourceManager.GetString("SyncCommandHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncCommandMessage {
            get {
                return ResourceManager.GetString("SyncCommandMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncCompleted {
            get {
                return ResourceManager.GetString("SyncCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncCompletedMessage {
            get {
                return ResourceManager.GetString("SyncCompletedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncCurrentlyInProgressMessage {
            get {
                return ResourceManager.GetString("SyncCurrentlyInProgressMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncDisabledOption {
            get {
                return ResourceManager.GetString("SyncDisabledOption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncDisabledTooltip {
            get {
                return ResourceManager.GetString("SyncDisabledTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncDuration {
            get {
                return ResourceManager.GetString("SyncDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncErrorRecordedAnnouncements {
            get {
                return ResourceManager.GetString("SyncErrorRecordedAnnouncements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncErrorSavingPbxConfig {
            get {
                return ResourceManager.GetString("SyncErrorSavingPbxConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncFailed {
            get {
                return ResourceManager.GetString("SyncFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncFrequency {
            get {
                return ResourceManager.GetString("SyncFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncFrequencyLabel {
            get {
                return ResourceManager.GetString("SyncFrequencyLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncGenericErrorMessage {
            get {
                return ResourceManager.GetString("SyncGenericErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SynchAlreadyInProgress {
            get {
                return ResourceManager.GetString("SynchAlreadyInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SynchAlreadyInProgressHeader {
            get {
                return ResourceManager.GetString("SynchAlreadyInProgressHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Synchronization {
            get {
                return ResourceManager.GetString("Synchronization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SynchronizationReport {
            get {
                return ResourceManager.GetString("SynchronizationReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Synchronize {
            get {
                return ResourceManager.GetString("Synchronize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap synchronize32x32 {
            get {
                object obj = ResourceManager.GetObject("synchronize32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncIncomplete {
            get {
                return ResourceManager.GetString("SyncIncomplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncInProgressHeader {
            get {
                return ResourceManager.GetString("SyncInProgressHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncInProgressText {
            get {
                return ResourceManager.GetString("SyncInProgressText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncIvrProgress {
            get {
                return ResourceManager.GetString("SyncIvrProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncLastSyncOccurred {
            get {
                return ResourceManager.GetString("SyncLastSyncOccurred", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncMediaServerCurrentlySynchronizingWarning {
            get {
                return ResourceManager.GetString("SyncMediaServerCurrentlySynchronizingWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncMediaServerDescription {
            get {
                return ResourceManager.GetString("SyncMediaServerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncMediaServerHasNeverBeenSynchronized {
            get {
                return ResourceManager.GetString("SyncMediaServerHasNeverBeenSynchronized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncMediaServerProgressText {
            get {
                return ResourceManager.GetString("SyncMediaServerProgressText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncOverallPhaseText {
            get {
                return ResourceManager.GetString("SyncOverallPhaseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncPaths {
            get {
                return ResourceManager.GetString("SyncPaths", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap syncRead {
            get {
                object obj = ResourceManager.GetObject("syncRead", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncReadOption {
            get {
                return ResourceManager.GetString("SyncReadOption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string SyncReadTooltip {
            get {
                return ResourceManager.GetString("SyncReadTooltip", resourceCulture);
            }
        }
    }
}
