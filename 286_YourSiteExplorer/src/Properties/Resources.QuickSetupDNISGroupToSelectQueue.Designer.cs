namespace YourSiteExplorer.Properties {
    public partial class Resources {
        
        public static string QuickSetupDNISGroupProcessing {
            get {
                return ResourceManager.GetString("QuickSetupDNISGroupProcessing", resourceCulture);
            }
        }
        
        public static string QuickSetupDNISProcessing {
            get {
                return ResourceManager.GetString("QuickSetupDNISProcessing", resourceCulture);
            }
        }
        
        public static string QuickSetupEmployeeGroupsProcessing {
            get {
                return ResourceManager.GetString("QuickSetupEmployeeGroupsProcessing", resourceCulture);
            }
        }
        
        public static string QuickSetupEmployeeProcessing {
            get {
                return ResourceManager.GetString("QuickSetupEmployeeProcessing", resourceCulture);
            }
        }
        
        public static string QuickSetupExtensionGroupsProcessing {
            get {
                return ResourceManager.GetString("QuickSetupExtensionGroupsProcessing", resourceCulture);
            }
        }
        
        public static string QuickSetupExtensionProcessing {
            get {
                return ResourceManager.GetString("QuickSetupExtensionProcessing", resourceCulture);
            }
        }
        
        public static string QuickSetupHuntGroupsProcessing {
            get {
                return ResourceManager.GetString("QuickSetupHuntGroupsProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap QuickSetupImg32x32 {
            get {
                object obj = ResourceManager.GetObject("QuickSetupImg32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string QuickSetupMakeBusyReasonsProcessing {
            get {
                return ResourceManager.GetString("QuickSetupMakeBusyReasonsProcessing", resourceCulture);
            }
        }
        
        public static string QuickSetupNotEnoughCCSLicenses {
            get {
                return ResourceManager.GetString("QuickSetupNotEnoughCCSLicenses", resourceCulture);
            }
        }
        
        public static string QuickSetupNotEnoughIntegratedClientLicenses {
            get {
                return ResourceManager.GetString("QuickSetupNotEnoughIntegratedClientLicenses", resourceCulture);
            }
        }
        
        public static string QuickSetupNotEnoughLicenses {
            get {
                return ResourceManager.GetString("QuickSetupNotEnoughLicenses", resourceCulture);
            }
        }
        
        public static string QuickSetupNotEnoughLicensesHeader {
            get {
                return ResourceManager.GetString("QuickSetupNotEnoughLicensesHeader", resourceCulture);
            }
        }
        
        public static string QuickSetupNotEnoughMccLicenses {
            get {
                return ResourceManager.GetString("QuickSetupNotEnoughMccLicenses", resourceCulture);
            }
        }
        
        public static string QuickSetupNotEnoughResilientLicenses {
            get {
                return ResourceManager.GetString("QuickSetupNotEnoughResilientLicenses", resourceCulture);
            }
        }
        
        public static string QuickSetupNotEnoughScreenPopLicenses {
            get {
                return ResourceManager.GetString("QuickSetupNotEnoughScreenPopLicenses", resourceCulture);
            }
        }
        
        public static string QuickSetupNotEnoughSoftPhoneLicenses {
            get {
                return ResourceManager.GetString("QuickSetupNotEnoughSoftPhoneLicenses", resourceCulture);
            }
        }
        
        public static string QuickSetupPortExceedsLicense {
            get {
                return ResourceManager.GetString("QuickSetupPortExceedsLicense", resourceCulture);
            }
        }
        
        public static string QuickSetupPortProcessing {
            get {
                return ResourceManager.GetString("QuickSetupPortProcessing", resourceCulture);
            }
        }
        
        public static string QuickSetupPromptProcessing {
            get {
                return ResourceManager.GetString("QuickSetupPromptProcessing", resourceCulture);
            }
        }
        
        public static string QuickSetupQueueGroupsProcessing {
            get {
                return ResourceManager.GetString("QuickSetupQueueGroupsProcessing", resourceCulture);
            }
        }
        
        public static string QuickSetupSubscriberGroupsProcessing {
            get {
                return ResourceManager.GetString("QuickSetupSubscriberGroupsProcessing", resourceCulture);
            }
        }
        
        public static string QuickSetupSubscriberProcessing {
            get {
                return ResourceManager.GetString("QuickSetupSubscriberProcessing", resourceCulture);
            }
        }
        
        public static string QuickSetupTeamsProcessing {
            get {
                return ResourceManager.GetString("QuickSetupTeamsProcessing", resourceCulture);
            }
        }
        
        public static string QuickSetupTrunkGroupProcessing {
            get {
                return ResourceManager.GetString("QuickSetupTrunkGroupProcessing", resourceCulture);
            }
        }
        
        public static string QuickSetupTrunkProcessing {
            get {
                return ResourceManager.GetString("QuickSetupTrunkProcessing", resourceCulture);
            }
        }
        
        public static string RangeIntValdiationQueueInterflowTimeSeconds {
            get {
                return ResourceManager.GetString("RangeIntValdiationQueueInterflowTimeSeconds", resourceCulture);
            }
        }
        
        public static string RangeIntValidationQueueServiceLevel {
            get {
                return ResourceManager.GetString("RangeIntValidationQueueServiceLevel", resourceCulture);
            }
        }
        
        public static string RangeIntValidationQueueServiceLevelGoalPercentage {
            get {
                return ResourceManager.GetString("RangeIntValidationQueueServiceLevelGoalPercentage", resourceCulture);
            }
        }
        
        public static string RangeIntValidationQueueShortAbandon {
            get {
                return ResourceManager.GetString("RangeIntValidationQueueShortAbandon", resourceCulture);
            }
        }
        
        public static string RangeIntValidationQueueShortTalk {
            get {
                return ResourceManager.GetString("RangeIntValidationQueueShortTalk", resourceCulture);
            }
        }
        
        public static string RangeIntValidationRealTimePort {
            get {
                return ResourceManager.GetString("RangeIntValidationRealTimePort", resourceCulture);
            }
        }
        
        public static string RangeProgramming {
            get {
                return ResourceManager.GetString("RangeProgramming", resourceCulture);
            }
        }
        
        public static string RangeValidationRuleInterpretation {
            get {
                return ResourceManager.GetString("RangeValidationRuleInterpretation", resourceCulture);
            }
        }
        
        public static string RangeValidatorDefaultErrorMessage {
            get {
                return ResourceManager.GetString("RangeValidatorDefaultErrorMessage", resourceCulture);
            }
        }
        
        public static string Rate {
            get {
                return ResourceManager.GetString("Rate", resourceCulture);
            }
        }
        
        public static string RateDescription {
            get {
                return ResourceManager.GetString("RateDescription", resourceCulture);
            }
        }
        
        public static string RateMultiplier {
            get {
                return ResourceManager.GetString("RateMultiplier", resourceCulture);
            }
        }
        
        public static string RateName {
            get {
                return ResourceManager.GetString("RateName", resourceCulture);
            }
        }
        
        public static string RateNameFriendlyName {
            get {
                return ResourceManager.GetString("RateNameFriendlyName", resourceCulture);
            }
        }
        
        public static string RateRefId {
            get {
                return ResourceManager.GetString("RateRefId", resourceCulture);
            }
        }
        
        public static string Rates {
            get {
                return ResourceManager.GetString("Rates", resourceCulture);
            }
        }
        
        public static string Ready {
            get {
                return ResourceManager.GetString("Ready", resourceCulture);
            }
        }
        
        public static string Realtime {
            get {
                return ResourceManager.GetString("Realtime", resourceCulture);
            }
        }
        
        public static string RealtimeReporting {
            get {
                return ResourceManager.GetString("RealtimeReporting", resourceCulture);
            }
        }
        
        public static string RealtimeReportingEmployeeBody {
            get {
                return ResourceManager.GetString("RealtimeReportingEmployeeBody", resourceCulture);
            }
        }
        
        public static string RealtimeReportingEmployeeFooter {
            get {
                return ResourceManager.GetString("RealtimeReportingEmployeeFooter", resourceCulture);
            }
        }
        
        public static string RealtimeReportingEmployeeHeader {
            get {
                return ResourceManager.GetString("RealtimeReportingEmployeeHeader", resourceCulture);
            }
        }
        
        public static string RealtimeReportingQuickText {
            get {
                return ResourceManager.GetString("RealtimeReportingQuickText", resourceCulture);
            }
        }
        
        public static string RealtimeSiteRefId {
            get {
                return ResourceManager.GetString("RealtimeSiteRefId", resourceCulture);
            }
        }
        
        public static string Reason {
            get {
                return ResourceManager.GetString("Reason", resourceCulture);
            }
        }
        
        public static string RecognitionEnabled_Text {
            get {
                return ResourceManager.GetString("RecognitionEnabled_Text", resourceCulture);
            }
        }
        
        public static string Record {
            get {
                return ResourceManager.GetString("Record", resourceCulture);
            }
        }
        
        public static string RecordingCompleted {
            get {
                return ResourceManager.GetString("RecordingCompleted", resourceCulture);
            }
        }
        
        public static string RecordingReferenced_Text {
            get {
                return ResourceManager.GetString("RecordingReferenced_Text", resourceCulture);
            }
        }
        
        public static string RecordingTitleCompleted {
            get {
                return ResourceManager.GetString("RecordingTitleCompleted", resourceCulture);
            }
        }
        
        public static string Records {
            get {
                return ResourceManager.GetString("Records", resourceCulture);
            }
        }
        
        public static string Redirect {
            get {
                return ResourceManager.GetString("Redirect", resourceCulture);
            }
        }
        
        public static string RedirectingToCloudlinkProxy {
            get {
                return ResourceManager.GetString("RedirectingToCloudlinkProxy", resourceCulture);
            }
        }
        
        public static string RedundantPortsLicensed {
            get {
                return ResourceManager.GetString("RedundantPortsLicensed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap refresh {
            get {
                object obj = ResourceManager.GetObject("refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap refresh_16x16 {
            get {
                object obj = ResourceManager.GetObject("refresh_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string RefreshAll {
            get {
                return ResourceManager.GetString("RefreshAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap refreshAll_16x16 {
            get {
                object obj = ResourceManager.GetObject("refreshAll_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string RefreshCancelledStatusMessage {
            get {
                return ResourceManager.GetString("RefreshCancelledStatusMessage", resourceCulture);
            }
        }
        
        public static string RefreshCompleteStatusMessage {
            get {
                return ResourceManager.GetString("RefreshCompleteStatusMessage", resourceCulture);
            }
        }
        
        public static string RefreshErrorStatusMessage {
            get {
                return ResourceManager.GetString("RefreshErrorStatusMessage", resourceCulture);
            }
        }
        
        public static string RefreshingLookupManagerStatusMessage {
            get {
                return ResourceManager.GetString("RefreshingLookupManagerStatusMessage", resourceCulture);
            }
        }
        
        public static string RefreshingStatusMessage {
            get {
                return ResourceManager.GetString("RefreshingStatusMessage", resourceCulture);
            }
        }
        
        public static string RefreshLookupMangerCompleteStatusMessage {
            get {
                return ResourceManager.GetString("RefreshLookupMangerCompleteStatusMessage", resourceCulture);
            }
        }
        
        public static string RefreshText {
            get {
                return ResourceManager.GetString("RefreshText", resourceCulture);
            }
        }
        
        public static string RegexValidationRealTimePort {
            get {
                return ResourceManager.GetString("RegexValidationRealTimePort", resourceCulture);
            }
        }
        
        public static string Relationship {
            get {
                return ResourceManager.GetString("Relationship", resourceCulture);
            }
        }
        
        public static string RemainingCAExtensionLicenses {
            get {
                return ResourceManager.GetString("RemainingCAExtensionLicenses", resourceCulture);
            }
        }
        
        public static string RemoteServerExceedVWMText {
            get {
                return ResourceManager.GetString("RemoteServerExceedVWMText", resourceCulture);
            }
        }
        
        public static string RemoteServerExceedVWMTitle {
            get {
                return ResourceManager.GetString("RemoteServerExceedVWMTitle", resourceCulture);
            }
        }
        
        public static string Rename {
            get {
                return ResourceManager.GetString("Rename", resourceCulture);
            }
        }
        
        public static string ReOccurrance {
            get {
                return ResourceManager.GetString("ReOccurrance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap replace2 {
            get {
                object obj = ResourceManager.GetObject("replace2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ReplaceWithExisting {
            get {
                return ResourceManager.GetString("ReplaceWithExisting", resourceCulture);
            }
        }
        
        public static string ReplaceWithNew {
            get {
                return ResourceManager.GetString("ReplaceWithNew", resourceCulture);
            }
        }
        
        public static string ReportDistributionGroup {
            get {
                return ResourceManager.GetString("ReportDistributionGroup", resourceCulture);
            }
        }
        
        public static string Reporting {
            get {
                return ResourceManager.GetString("Reporting", resourceCulture);
            }
        }
        
        public static string ReportingEmployeeBody {
            get {
                return ResourceManager.GetString("ReportingEmployeeBody", resourceCulture);
            }
        }
        
        public static string ReportingEmployeeFooter {
            get {
                return ResourceManager.GetString("ReportingEmployeeFooter", resourceCulture);
            }
        }
        
        public static string ReportingEmployeeHeader {
            get {
                return ResourceManager.GetString("ReportingEmployeeHeader", resourceCulture);
            }
        }
        
        public static string ReportingGroupBox {
            get {
                return ResourceManager.GetString("ReportingGroupBox", resourceCulture);
            }
        }
        
        public static string ReportingNumber {
            get {
                return ResourceManager.GetString("ReportingNumber", resourceCulture);
            }
        }
        
        public static string ReportingQueueGroup {
            get {
                return ResourceManager.GetString("ReportingQueueGroup", resourceCulture);
            }
        }
        
        public static string ReportingQuickText {
            get {
                return ResourceManager.GetString("ReportingQuickText", resourceCulture);
            }
        }
        
        public static string ReportingRealtimeGroupTitle {
            get {
                return ResourceManager.GetString("ReportingRealtimeGroupTitle", resourceCulture);
            }
        }
        
        public static string ReportThisErrorCommand {
            get {
                return ResourceManager.GetString("ReportThisErrorCommand", resourceCulture);
            }
        }
        
        public static string ReportType {
            get {
                return ResourceManager.GetString("ReportType", resourceCulture);
            }
        }
        
        public static string RequeueTimerUncheckedWarning {
            get {
                return ResourceManager.GetString("RequeueTimerUncheckedWarning", resourceCulture);
            }
        }
        
        public static string RequiredBoolValidationDefaultErrorMessage {
            get {
                return ResourceManager.GetString("RequiredBoolValidationDefaultErrorMessage", resourceCulture);
            }
        }
        
        public static string RequiredBoolValidationRuleInterpretation {
            get {
                return ResourceManager.GetString("RequiredBoolValidationRuleInterpretation", resourceCulture);
            }
        }
        
        public static string RequiredField {
            get {
                return ResourceManager.GetString("RequiredField", resourceCulture);
            }
        }
        
        public static string RequiredFieldAgentLoginID {
            get {
                return ResourceManager.GetString("RequiredFieldAgentLoginID", resourceCulture);
            }
        }
        
        public static string RequiredFieldDialable {
            get {
                return ResourceManager.GetString("RequiredFieldDialable", resourceCulture);
            }
        }
        
        public static string RequiredFieldExtensionName {
            get {
                return ResourceManager.GetString("RequiredFieldExtensionName", resourceCulture);
            }
        }
        
        public static string RequiredFieldFirstName {
            get {
                return ResourceManager.GetString("RequiredFieldFirstName", resourceCulture);
            }
        }
        
        public static string RequiredFieldIPAddress {
            get {
                return ResourceManager.GetString("RequiredFieldIPAddress", resourceCulture);
            }
        }
        
        public static string RequiredFieldMediaServer {
            get {
                return ResourceManager.GetString("RequiredFieldMediaServer", resourceCulture);
            }
        }
        
        public static string RequiredFieldRealTimePort {
            get {
                return ResourceManager.GetString("RequiredFieldRealTimePort", resourceCulture);
            }
        }
        
        public static string RequiredFieldReportingNumber {
            get {
                return ResourceManager.GetString("RequiredFieldReportingNumber", resourceCulture);
            }
        }
        
        public static string RequiredFieldSiteName {
            get {
                return ResourceManager.GetString("RequiredFieldSiteName", resourceCulture);
            }
        }
        
        public static string ResetOutputMappings_Description {
            get {
                return ResourceManager.GetString("ResetOutputMappings_Description", resourceCulture);
            }
        }
        
        public static string ResetOutputMappings_Title {
            get {
                return ResourceManager.GetString("ResetOutputMappings_Title", resourceCulture);
            }
        }
        
        public static string ResiliencyGroupName {
            get {
                return ResourceManager.GetString("ResiliencyGroupName", resourceCulture);
            }
        }
        
        public static string RestartApplication {
            get {
                return ResourceManager.GetString("RestartApplication", resourceCulture);
            }
        }
        
        public static string ResultFound {
            get {
                return ResourceManager.GetString("ResultFound", resourceCulture);
            }
        }
        
        public static string ResultNotFound {
            get {
                return ResourceManager.GetString("ResultNotFound", resourceCulture);
            }
        }
        
        public static string RetreivingData {
            get {
                return ResourceManager.GetString("RetreivingData", resourceCulture);
            }
        }
        
        public static string Return_ParameterValueText {
            get {
                return ResourceManager.GetString("Return_ParameterValueText", resourceCulture);
            }
        }
        
        public static string Return_ValueText {
            get {
                return ResourceManager.GetString("Return_ValueText", resourceCulture);
            }
        }
        
        public static string ribbonControlAdvMaximizeToolTip {
            get {
                return ResourceManager.GetString("ribbonControlAdvMaximizeToolTip", resourceCulture);
            }
        }
        
        public static string ribbonControlAdvMinimizeToolTip {
            get {
                return ResourceManager.GetString("ribbonControlAdvMinimizeToolTip", resourceCulture);
            }
        }
        
        public static string RingGroups {
            get {
                return ResourceManager.GetString("RingGroups", resourceCulture);
            }
        }
        
        public static string RoundToCostInterval {
            get {
                return ResourceManager.GetString("RoundToCostInterval", resourceCulture);
            }
        }
        
        public static string RoutingRules {
            get {
                return ResourceManager.GetString("RoutingRules", resourceCulture);
            }
        }
        
        public static string Rules {
            get {
                return ResourceManager.GetString("Rules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap rules16x16 {
            get {
                object obj = ResourceManager.GetObject("rules16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Run {
            get {
                return ResourceManager.GetString("Run", resourceCulture);
            }
        }
        
        public static string SatEndTime {
            get {
                return ResourceManager.GetString("SatEndTime", resourceCulture);
            }
        }
        
        public static string SatStartTime {
            get {
                return ResourceManager.GetString("SatStartTime", resourceCulture);
            }
        }
        
        public static string Saturday {
            get {
                return ResourceManager.GetString("Saturday", resourceCulture);
            }
        }
        
        public static string save {
            get {
                return ResourceManager.GetString("save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap save_icon {
            get {
                object obj = ResourceManager.GetObject("save_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap save_icon16x16 {
            get {
                object obj = ResourceManager.GetObject("save_icon16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap save_single {
            get {
                object obj = ResourceManager.GetObject("save_single", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap saveall {
            get {
                object obj = ResourceManager.GetObject("saveall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap saveAll_icon {
            get {
                object obj = ResourceManager.GetObject("saveAll_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap saveAll_icon16x16 {
            get {
                object obj = ResourceManager.GetObject("saveAll_icon16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string saveAs {
            get {
                return ResourceManager.GetString("saveAs", resourceCulture);
            }
        }
        
        public static string SaveBeforeChangingSettingMessage {
            get {
                return ResourceManager.GetString("SaveBeforeChangingSettingMessage", resourceCulture);
            }
        }
        
        public static string SaveBeforeChangingSettingsTitle {
            get {
                return ResourceManager.GetString("SaveBeforeChangingSettingsTitle", resourceCulture);
            }
        }
        
        public static string SaveCallflowFileName {
            get {
                return ResourceManager.GetString("SaveCallflowFileName", resourceCulture);
            }
        }
        
        public static string Saving {
            get {
                return ResourceManager.GetString("Saving", resourceCulture);
            }
        }
        
        public static string SayMessage {
            get {
                return ResourceManager.GetString("SayMessage", resourceCulture);
            }
        }
        
        public static string Scan {
            get {
                return ResourceManager.GetString("Scan", resourceCulture);
            }
        }
        
        public static string Schedule {
            get {
                return ResourceManager.GetString("Schedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap schedule16x16 {
            get {
                object obj = ResourceManager.GetObject("schedule16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap schedule24x24 {
            get {
                object obj = ResourceManager.GetObject("schedule24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap schedule32x32 {
            get {
                object obj = ResourceManager.GetObject("schedule32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap schedule48x48 {
            get {
                object obj = ResourceManager.GetObject("schedule48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ScheduleExclusionDays {
            get {
                return ResourceManager.GetString("ScheduleExclusionDays", resourceCulture);
            }
        }
        
        public static string ScheduleExclusionDaysListRefId {
            get {
                return ResourceManager.GetString("ScheduleExclusionDaysListRefId", resourceCulture);
            }
        }
        
        public static string ScheduleRefId {
            get {
                return ResourceManager.GetString("ScheduleRefId", resourceCulture);
            }
        }
        
        public static string Schedules {
            get {
                return ResourceManager.GetString("Schedules", resourceCulture);
            }
        }
        
        public static string ScreenPop {
            get {
                return ResourceManager.GetString("ScreenPop", resourceCulture);
            }
        }
        
        public static string ScreenPopLaunchApp {
            get {
                return ResourceManager.GetString("ScreenPopLaunchApp", resourceCulture);
            }
        }
        
        public static string ScreenPopLicensingError {
            get {
                return ResourceManager.GetString("ScreenPopLicensingError", resourceCulture);
            }
        }
        
        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        public static string SearchDigitPatternToolTip {
            get {
                return ResourceManager.GetString("SearchDigitPatternToolTip", resourceCulture);
            }
        }
        
        public static string SearchResultsFor {
            get {
                return ResourceManager.GetString("SearchResultsFor", resourceCulture);
            }
        }
        
        public static string SecurityGroup {
            get {
                return ResourceManager.GetString("SecurityGroup", resourceCulture);
            }
        }
        
        public static string SecurityList {
            get {
                return ResourceManager.GetString("SecurityList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap securitylist16x16 {
            get {
                object obj = ResourceManager.GetObject("securitylist16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string SecurityNote {
            get {
                return ResourceManager.GetString("SecurityNote", resourceCulture);
            }
        }
        
        public static string SecurityRole {
            get {
                return ResourceManager.GetString("SecurityRole", resourceCulture);
            }
        }
        
        public static string SecurityRoleRefId {
            get {
                return ResourceManager.GetString("SecurityRoleRefId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap securityroles16x16 {
            get {
                object obj = ResourceManager.GetObject("securityroles16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        public static string SelectACDFileName {
            get {
                return ResourceManager.GetString("SelectACDFileName", resourceCulture);
            }
        }
        
        public static string SelectAColumn_Text {
            get {
                return ResourceManager.GetString("SelectAColumn_Text", resourceCulture);
            }
        }
        
        public static string SelectAGateway {
            get {
                return ResourceManager.GetString("SelectAGateway", resourceCulture);
            }
        }
        
        public static string SelectAgentGroupTitle {
            get {
                return ResourceManager.GetString("SelectAgentGroupTitle", resourceCulture);
            }
        }
        
        public static string SelectAInboundCallbackWorkflow {
            get {
                return ResourceManager.GetString("SelectAInboundCallbackWorkflow", resourceCulture);
            }
        }
        
        public static string SelectAnExclusionList {
            get {
                return ResourceManager.GetString("SelectAnExclusionList", resourceCulture);
            }
        }
        
        public static string SelectAOutboundCallbackWorkflow {
            get {
                return ResourceManager.GetString("SelectAOutboundCallbackWorkflow", resourceCulture);
            }
        }
        
        public static string SelectAQueue {
            get {
                return ResourceManager.GetString("SelectAQueue", resourceCulture);
            }
        }
        
        public static string SelectAreaTitle {
            get {
                return ResourceManager.GetString("SelectAreaTitle", resourceCulture);
            }
        }
        
        public static string selectAShapeMessage {
            get {
                return ResourceManager.GetString("selectAShapeMessage", resourceCulture);
            }
        }
        
        public static string SelectAVoiceQueue {
            get {
                return ResourceManager.GetString("SelectAVoiceQueue", resourceCulture);
            }
        }
        
        public static string SelectCallflowFileName {
            get {
                return ResourceManager.GetString("SelectCallflowFileName", resourceCulture);
            }
        }
        
        public static string SelectCallflowTitle {
            get {
                return ResourceManager.GetString("SelectCallflowTitle", resourceCulture);
            }
        }
        
        public static string SelectCallTypeTitle {
            get {
                return ResourceManager.GetString("SelectCallTypeTitle", resourceCulture);
            }
        }
        
        public static string SelectCallVariableTitle {
            get {
                return ResourceManager.GetString("SelectCallVariableTitle", resourceCulture);
            }
        }
        
        public static string SelectCarrierPlanTitle {
            get {
                return ResourceManager.GetString("SelectCarrierPlanTitle", resourceCulture);
            }
        }
        
        public static string SelectCityTitle {
            get {
                return ResourceManager.GetString("SelectCityTitle", resourceCulture);
            }
        }
        
        public static string SelectComputer {
            get {
                return ResourceManager.GetString("SelectComputer", resourceCulture);
            }
        }
        
        public static string SelectComputerTitle {
            get {
                return ResourceManager.GetString("SelectComputerTitle", resourceCulture);
            }
        }
        
        public static string SelectConnectionTitle {
            get {
                return ResourceManager.GetString("SelectConnectionTitle", resourceCulture);
            }
        }
        
        public static string SelectCORTitle {
            get {
                return ResourceManager.GetString("SelectCORTitle", resourceCulture);
            }
        }
        
        public static string SelectCOSTitle {
            get {
                return ResourceManager.GetString("SelectCOSTitle", resourceCulture);
            }
        }
        
        public static string SelectCountryTitle {
            get {
                return ResourceManager.GetString("SelectCountryTitle", resourceCulture);
            }
        }
        
        public static string SelectDeviceTitle {
            get {
                return ResourceManager.GetString("SelectDeviceTitle", resourceCulture);
            }
        }
        
        public static string SelectDisabledMediaServers {
            get {
                return ResourceManager.GetString("SelectDisabledMediaServers", resourceCulture);
            }
        }
        
        public static string SelectDNDCode {
            get {
                return ResourceManager.GetString("SelectDNDCode", resourceCulture);
            }
        }
        
        public static string Selected {
            get {
                return ResourceManager.GetString("Selected", resourceCulture);
            }
        }
        
        public static string SelectedDevicesCount {
            get {
                return ResourceManager.GetString("SelectedDevicesCount", resourceCulture);
            }
        }
        
        public static string SelectedMembers {
            get {
                return ResourceManager.GetString("SelectedMembers", resourceCulture);
            }
        }
        
        public static string SelectEmployeeTitle {
            get {
                return ResourceManager.GetString("SelectEmployeeTitle", resourceCulture);
            }
        }
        
        public static string SelectExtensionTitle {
            get {
                return ResourceManager.GetString("SelectExtensionTitle", resourceCulture);
            }
        }
        
        public static string SelectFailOverMediaServerTitle {
            get {
                return ResourceManager.GetString("SelectFailOverMediaServerTitle", resourceCulture);
            }
        }
        
        public static string SelectFromADeviceTitle {
            get {
                return ResourceManager.GetString("SelectFromADeviceTitle", resourceCulture);
            }
        }
        
        public static string SelectFromCalendar {
            get {
                return ResourceManager.GetString("SelectFromCalendar", resourceCulture);
            }
        }
        
        public static string SelectHolidayTitle {
            get {
                return ResourceManager.GetString("SelectHolidayTitle", resourceCulture);
            }
        }
        
        public static string SelectMediaServerTitle {
            get {
                return ResourceManager.GetString("SelectMediaServerTitle", resourceCulture);
            }
        }
        
        public static string SelectMediaServiceTitle {
            get {
                return ResourceManager.GetString("SelectMediaServiceTitle", resourceCulture);
            }
        }
        
        public static string SelectMKBCode {
            get {
                return ResourceManager.GetString("SelectMKBCode", resourceCulture);
            }
        }
        
        public static string SelectMOHTitle {
            get {
                return ResourceManager.GetString("SelectMOHTitle", resourceCulture);
            }
        }
        
        public static string SelectMusicOnHoldPlaylistTitle {
            get {
                return ResourceManager.GetString("SelectMusicOnHoldPlaylistTitle", resourceCulture);
            }
        }
        
        public static string SelectNodeAlarmTitle {
            get {
                return ResourceManager.GetString("SelectNodeAlarmTitle", resourceCulture);
            }
        }
        
        public static string SelectPathsToSync {
            get {
                return ResourceManager.GetString("SelectPathsToSync", resourceCulture);
            }
        }
        
        public static string SelectPortGroupTitle {
            get {
                return ResourceManager.GetString("SelectPortGroupTitle", resourceCulture);
            }
        }
        
        public static string SelectPromptTitle {
            get {
                return ResourceManager.GetString("SelectPromptTitle", resourceCulture);
            }
        }
        
        public static string SelectQueueAnnouncementTitle {
            get {
                return ResourceManager.GetString("SelectQueueAnnouncementTitle", resourceCulture);
            }
        }
        
        public static string SelectQueueControlPlanTitle {
            get {
                return ResourceManager.GetString("SelectQueueControlPlanTitle", resourceCulture);
            }
        }
        
        public static string SelectQueueOrAgentTitle {
            get {
                return ResourceManager.GetString("SelectQueueOrAgentTitle", resourceCulture);
            }
        }
        
        public static string SelectQueueOrQueueGroup {
            get {
                return ResourceManager.GetString("SelectQueueOrQueueGroup", resourceCulture);
            }
        }
        
        public static string SelectQueueOrQueueGroupText {
            get {
                return ResourceManager.GetString("SelectQueueOrQueueGroupText", resourceCulture);
            }
        }
    }
}
