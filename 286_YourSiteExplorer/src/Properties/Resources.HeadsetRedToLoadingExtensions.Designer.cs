namespace YourSiteExplorer.Properties {
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap headset32x32redx {
            get {
                object obj = ResourceManager.GetObject("headset32x32redx", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap help2 {
            get {
                object obj = ResourceManager.GetObject("help2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string HelpButtonToolTip {
            get {
                return ResourceManager.GetString("HelpButtonToolTip", resourceCulture);
            }
        }
        
        public static string HighMemoryWarning {
            get {
                return ResourceManager.GetString("HighMemoryWarning", resourceCulture);
            }
        }
        
        public static string HiredDate {
            get {
                return ResourceManager.GetString("HiredDate", resourceCulture);
            }
        }
        
        public static string Historical {
            get {
                return ResourceManager.GetString("Historical", resourceCulture);
            }
        }
        
        public static string HistoricalReportingOnly {
            get {
                return ResourceManager.GetString("HistoricalReportingOnly", resourceCulture);
            }
        }
        
        public static string Holiday {
            get {
                return ResourceManager.GetString("Holiday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap holidayIcon16x16 {
            get {
                object obj = ResourceManager.GetObject("holidayIcon16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string HolidayID {
            get {
                return ResourceManager.GetString("HolidayID", resourceCulture);
            }
        }
        
        public static string Holidays {
            get {
                return ResourceManager.GetString("Holidays", resourceCulture);
            }
        }
        
        public static string HotDeskAgent {
            get {
                return ResourceManager.GetString("HotDeskAgent", resourceCulture);
            }
        }
        
        public static string HoursWorked {
            get {
                return ResourceManager.GetString("HoursWorked", resourceCulture);
            }
        }
        
        public static string HuntGroup {
            get {
                return ResourceManager.GetString("HuntGroup", resourceCulture);
            }
        }
        
        public static string HuntGroupMode {
            get {
                return ResourceManager.GetString("HuntGroupMode", resourceCulture);
            }
        }
        
        public static string HuntGroups {
            get {
                return ResourceManager.GetString("HuntGroups", resourceCulture);
            }
        }
        
        public static string HuntGroupType {
            get {
                return ResourceManager.GetString("HuntGroupType", resourceCulture);
            }
        }
        
        public static string ID {
            get {
                return ResourceManager.GetString("ID", resourceCulture);
            }
        }
        
        public static string IgnoreAgentSecondaryLineActivityHeader {
            get {
                return ResourceManager.GetString("IgnoreAgentSecondaryLineActivityHeader", resourceCulture);
            }
        }
        
        public static string IgnoreAgentSecondaryLineActivityWarningMesage {
            get {
                return ResourceManager.GetString("IgnoreAgentSecondaryLineActivityWarningMesage", resourceCulture);
            }
        }
        
        public static string IisAlarmHigh {
            get {
                return ResourceManager.GetString("IisAlarmHigh", resourceCulture);
            }
        }
        
        public static string IisAlarmLow {
            get {
                return ResourceManager.GetString("IisAlarmLow", resourceCulture);
            }
        }
        
        public static string IMAPConnectionTest {
            get {
                return ResourceManager.GetString("IMAPConnectionTest", resourceCulture);
            }
        }
        
        public static string IMAPConnectionTestSuccess {
            get {
                return ResourceManager.GetString("IMAPConnectionTestSuccess", resourceCulture);
            }
        }
        
        public static string IMAPErrorMessageBeginPart {
            get {
                return ResourceManager.GetString("IMAPErrorMessageBeginPart", resourceCulture);
            }
        }
        
        public static string IMAPTestConnectionErrorHeader {
            get {
                return ResourceManager.GetString("IMAPTestConnectionErrorHeader", resourceCulture);
            }
        }
        
        public static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap import1 {
            get {
                object obj = ResourceManager.GetObject("import1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ImportAgentGroupMediaServerCancelledLogMsg {
            get {
                return ResourceManager.GetString("ImportAgentGroupMediaServerCancelledLogMsg", resourceCulture);
            }
        }
        
        public static string ImportAgentGroupMediaServerCaption {
            get {
                return ResourceManager.GetString("ImportAgentGroupMediaServerCaption", resourceCulture);
            }
        }
        
        public static string ImportAgentGroupMediaServerLogMsg {
            get {
                return ResourceManager.GetString("ImportAgentGroupMediaServerLogMsg", resourceCulture);
            }
        }
        
        public static string ImportAgentGroupMediaServerMsg {
            get {
                return ResourceManager.GetString("ImportAgentGroupMediaServerMsg", resourceCulture);
            }
        }
        
        public static string ImportCSVErrorDefaultChargeBand {
            get {
                return ResourceManager.GetString("ImportCSVErrorDefaultChargeBand", resourceCulture);
            }
        }
        
        public static string ImportCSVPatternsEmpty {
            get {
                return ResourceManager.GetString("ImportCSVPatternsEmpty", resourceCulture);
            }
        }
        
        public static string ImportCSVPatternsEmptyTitle {
            get {
                return ResourceManager.GetString("ImportCSVPatternsEmptyTitle", resourceCulture);
            }
        }
        
        public static string ImportCSVPatternsSuccess {
            get {
                return ResourceManager.GetString("ImportCSVPatternsSuccess", resourceCulture);
            }
        }
        
        public static string ImportCSVPatternsTitle {
            get {
                return ResourceManager.GetString("ImportCSVPatternsTitle", resourceCulture);
            }
        }
        
        public static string ImportCSVSuccess {
            get {
                return ResourceManager.GetString("ImportCSVSuccess", resourceCulture);
            }
        }
        
        public static string ImportCSVSuccessTitle {
            get {
                return ResourceManager.GetString("ImportCSVSuccessTitle", resourceCulture);
            }
        }
        
        public static string ImportDuplicateEntryInFile {
            get {
                return ResourceManager.GetString("ImportDuplicateEntryInFile", resourceCulture);
            }
        }
        
        public static string ImportDuplicateEntryInServer {
            get {
                return ResourceManager.GetString("ImportDuplicateEntryInServer", resourceCulture);
            }
        }
        
        public static string ImportedRecords {
            get {
                return ResourceManager.GetString("ImportedRecords", resourceCulture);
            }
        }
        
        public static string ImportFileNameInvalidMsg {
            get {
                return ResourceManager.GetString("ImportFileNameInvalidMsg", resourceCulture);
            }
        }
        
        public static string ImportFileNameInvalidTitle {
            get {
                return ResourceManager.GetString("ImportFileNameInvalidTitle", resourceCulture);
            }
        }
        
        public static string ImportFrom {
            get {
                return ResourceManager.GetString("ImportFrom", resourceCulture);
            }
        }
        
        public static string ImportWorkflowIVRLicenseRestriction_Text {
            get {
                return ResourceManager.GetString("ImportWorkflowIVRLicenseRestriction_Text", resourceCulture);
            }
        }
        
        public static string ImportWorkflowLicenseRestriction_Caption {
            get {
                return ResourceManager.GetString("ImportWorkflowLicenseRestriction_Caption", resourceCulture);
            }
        }
        
        public static string ImportWorkflowMCCRestriction_Caption {
            get {
                return ResourceManager.GetString("ImportWorkflowMCCRestriction_Caption", resourceCulture);
            }
        }
        
        public static string ImportWorkflowMCCRestriction_Text {
            get {
                return ResourceManager.GetString("ImportWorkflowMCCRestriction_Text", resourceCulture);
            }
        }
        
        public static string Inactive {
            get {
                return ResourceManager.GetString("Inactive", resourceCulture);
            }
        }
        
        public static string InactiveEmployeeBody {
            get {
                return ResourceManager.GetString("InactiveEmployeeBody", resourceCulture);
            }
        }
        
        public static string InactiveEmployeeHeader {
            get {
                return ResourceManager.GetString("InactiveEmployeeHeader", resourceCulture);
            }
        }
        
        public static string InactiveQuickText {
            get {
                return ResourceManager.GetString("InactiveQuickText", resourceCulture);
            }
        }
        
        public static string Inbound {
            get {
                return ResourceManager.GetString("Inbound", resourceCulture);
            }
        }
        
        public static string Inbound1 {
            get {
                return ResourceManager.GetString("Inbound1", resourceCulture);
            }
        }
        
        public static string InboundCallbackWorkflow {
            get {
                return ResourceManager.GetString("InboundCallbackWorkflow", resourceCulture);
            }
        }
        
        public static string InboundPort {
            get {
                return ResourceManager.GetString("InboundPort", resourceCulture);
            }
        }
        
        public static string IncludeQWTInHandle {
            get {
                return ResourceManager.GetString("IncludeQWTInHandle", resourceCulture);
            }
        }
        
        public static string IncommingServerName {
            get {
                return ResourceManager.GetString("IncommingServerName", resourceCulture);
            }
        }
        
        public static string InfoACDSyncCommand {
            get {
                return ResourceManager.GetString("InfoACDSyncCommand", resourceCulture);
            }
        }
        
        public static string InfoACDSyncHeader {
            get {
                return ResourceManager.GetString("InfoACDSyncHeader", resourceCulture);
            }
        }
        
        public static string InfoAssociatedEndpoints {
            get {
                return ResourceManager.GetString("InfoAssociatedEndpoints", resourceCulture);
            }
        }
        
        public static string InfoExportCAComplete {
            get {
                return ResourceManager.GetString("InfoExportCAComplete", resourceCulture);
            }
        }
        
        public static string InfoImportCAComplete {
            get {
                return ResourceManager.GetString("InfoImportCAComplete", resourceCulture);
            }
        }
        
        public static string InfoLoadingMembershipData {
            get {
                return ResourceManager.GetString("InfoLoadingMembershipData", resourceCulture);
            }
        }
        
        public static string InfoNetworkACDSyncCommand {
            get {
                return ResourceManager.GetString("InfoNetworkACDSyncCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap information {
            get {
                object obj = ResourceManager.GetObject("information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string InfoSaveComplete {
            get {
                return ResourceManager.GetString("InfoSaveComplete", resourceCulture);
            }
        }
        
        public static string InfoSubscriberPlanBasicToAdvanced {
            get {
                return ResourceManager.GetString("InfoSubscriberPlanBasicToAdvanced", resourceCulture);
            }
        }
        
        public static string InfoSyncCommand {
            get {
                return ResourceManager.GetString("InfoSyncCommand", resourceCulture);
            }
        }
        
        public static string InfoSyncCommandHeader {
            get {
                return ResourceManager.GetString("InfoSyncCommandHeader", resourceCulture);
            }
        }
        
        public static string InfoText {
            get {
                return ResourceManager.GetString("InfoText", resourceCulture);
            }
        }
        
        public static string Initialize {
            get {
                return ResourceManager.GetString("Initialize", resourceCulture);
            }
        }
        
        public static string Insert {
            get {
                return ResourceManager.GetString("Insert", resourceCulture);
            }
        }
        
        public static string IntegerValidCharactersMessage {
            get {
                return ResourceManager.GetString("IntegerValidCharactersMessage", resourceCulture);
            }
        }
        
        public static string IntegratedClientLicensingError {
            get {
                return ResourceManager.GetString("IntegratedClientLicensingError", resourceCulture);
            }
        }
        
        public static string IntegratedSoftphonePassword {
            get {
                return ResourceManager.GetString("IntegratedSoftphonePassword", resourceCulture);
            }
        }
        
        public static string IntelligentQueue {
            get {
                return ResourceManager.GetString("IntelligentQueue", resourceCulture);
            }
        }
        
        public static string InterflowTimer {
            get {
                return ResourceManager.GetString("InterflowTimer", resourceCulture);
            }
        }
        
        public static string Interleave {
            get {
                return ResourceManager.GetString("Interleave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Interleave16x16 {
            get {
                object obj = ResourceManager.GetObject("Interleave16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Internal {
            get {
                return ResourceManager.GetString("Internal", resourceCulture);
            }
        }
        
        public static string Invalid_EmptyField {
            get {
                return ResourceManager.GetString("Invalid_EmptyField", resourceCulture);
            }
        }
        
        public static string Invalid_IPAddress {
            get {
                return ResourceManager.GetString("Invalid_IPAddress", resourceCulture);
            }
        }
        
        public static string Invalid_Path {
            get {
                return ResourceManager.GetString("Invalid_Path", resourceCulture);
            }
        }
        
        public static string Invalid_StartEnd {
            get {
                return ResourceManager.GetString("Invalid_StartEnd", resourceCulture);
            }
        }
        
        public static string InvalidAgentGroupID {
            get {
                return ResourceManager.GetString("InvalidAgentGroupID", resourceCulture);
            }
        }
        
        public static string InvalidAgentGroupName {
            get {
                return ResourceManager.GetString("InvalidAgentGroupName", resourceCulture);
            }
        }
        
        public static string InvalidAgentID {
            get {
                return ResourceManager.GetString("InvalidAgentID", resourceCulture);
            }
        }
        
        public static string InvalidCallflowFormat {
            get {
                return ResourceManager.GetString("InvalidCallflowFormat", resourceCulture);
            }
        }
        
        public static string InvalidCallflowFormatCaption {
            get {
                return ResourceManager.GetString("InvalidCallflowFormatCaption", resourceCulture);
            }
        }
        
        public static string InvalidDialableNumber {
            get {
                return ResourceManager.GetString("InvalidDialableNumber", resourceCulture);
            }
        }
        
        public static string InvalidDigitPattern {
            get {
                return ResourceManager.GetString("InvalidDigitPattern", resourceCulture);
            }
        }
        
        public static string InvalidEntryDescription {
            get {
                return ResourceManager.GetString("InvalidEntryDescription", resourceCulture);
            }
        }
        
        public static string InvalidEntryTitle {
            get {
                return ResourceManager.GetString("InvalidEntryTitle", resourceCulture);
            }
        }
        
        public static string InvalidExtensionName {
            get {
                return ResourceManager.GetString("InvalidExtensionName", resourceCulture);
            }
        }
        
        public static string InvalidFirstName {
            get {
                return ResourceManager.GetString("InvalidFirstName", resourceCulture);
            }
        }
        
        public static string InvalidIPAddress {
            get {
                return ResourceManager.GetString("InvalidIPAddress", resourceCulture);
            }
        }
        
        public static string InvalidLastName {
            get {
                return ResourceManager.GetString("InvalidLastName", resourceCulture);
            }
        }
        
        public static string InvalidName {
            get {
                return ResourceManager.GetString("InvalidName", resourceCulture);
            }
        }
        
        public static string InvalidOverFlowTimer {
            get {
                return ResourceManager.GetString("InvalidOverFlowTimer", resourceCulture);
            }
        }
        
        public static string InvalidPattern {
            get {
                return ResourceManager.GetString("InvalidPattern", resourceCulture);
            }
        }
        
        public static string InvalidQueueCondition {
            get {
                return ResourceManager.GetString("InvalidQueueCondition", resourceCulture);
            }
        }
        
        public static string InvalidQueueConditionText {
            get {
                return ResourceManager.GetString("InvalidQueueConditionText", resourceCulture);
            }
        }
        
        public static string InvalidQueueName {
            get {
                return ResourceManager.GetString("InvalidQueueName", resourceCulture);
            }
        }
        
        public static string InvalidRange {
            get {
                return ResourceManager.GetString("InvalidRange", resourceCulture);
            }
        }
        
        public static string InvalidReportingNumber {
            get {
                return ResourceManager.GetString("InvalidReportingNumber", resourceCulture);
            }
        }
        
        public static string InvalidSelection {
            get {
                return ResourceManager.GetString("InvalidSelection", resourceCulture);
            }
        }
        
        public static string InvalidSubroutineFormat {
            get {
                return ResourceManager.GetString("InvalidSubroutineFormat", resourceCulture);
            }
        }
        
        public static string InvalidSubroutineFormatCaption {
            get {
                return ResourceManager.GetString("InvalidSubroutineFormatCaption", resourceCulture);
            }
        }
        
        public static string InvalidTrunkID {
            get {
                return ResourceManager.GetString("InvalidTrunkID", resourceCulture);
            }
        }
        
        public static string InvalidUnavailableAnswerPointDirectoryNumber {
            get {
                return ResourceManager.GetString("InvalidUnavailableAnswerPointDirectoryNumber", resourceCulture);
            }
        }
        
        public static string InvalidURIFormat_Caption {
            get {
                return ResourceManager.GetString("InvalidURIFormat_Caption", resourceCulture);
            }
        }
        
        public static string InvalidURIFormat_Text {
            get {
                return ResourceManager.GetString("InvalidURIFormat_Text", resourceCulture);
            }
        }
        
        public static string InvalidValue {
            get {
                return ResourceManager.GetString("InvalidValue", resourceCulture);
            }
        }
        
        public static string InvalidVariableCompareCondition {
            get {
                return ResourceManager.GetString("InvalidVariableCompareCondition", resourceCulture);
            }
        }
        
        public static string InvalidVariableCompareConditionText {
            get {
                return ResourceManager.GetString("InvalidVariableCompareConditionText", resourceCulture);
            }
        }
        
        public static string IPAddress {
            get {
                return ResourceManager.GetString("IPAddress", resourceCulture);
            }
        }
        
        public static string IPAddressesEditorTitle {
            get {
                return ResourceManager.GetString("IPAddressesEditorTitle", resourceCulture);
            }
        }
        
        public static string IsActive {
            get {
                return ResourceManager.GetString("IsActive", resourceCulture);
            }
        }
        
        public static string IsCalculated {
            get {
                return ResourceManager.GetString("IsCalculated", resourceCulture);
            }
        }
        
        public static string IsClassificationCodeEnabled {
            get {
                return ResourceManager.GetString("IsClassificationCodeEnabled", resourceCulture);
            }
        }
        
        public static string IsCosted {
            get {
                return ResourceManager.GetString("IsCosted", resourceCulture);
            }
        }
        
        public static string IsDayOfWeekTriggered {
            get {
                return ResourceManager.GetString("IsDayOfWeekTriggered", resourceCulture);
            }
        }
        
        public static string IsDayOfYearTriggered {
            get {
                return ResourceManager.GetString("IsDayOfYearTriggered", resourceCulture);
            }
        }
        
        public static string IsDefault {
            get {
                return ResourceManager.GetString("IsDefault", resourceCulture);
            }
        }
        
        public static string IsDefaultPolicy {
            get {
                return ResourceManager.GetString("IsDefaultPolicy", resourceCulture);
            }
        }
        
        public static string IsEnabledForChat {
            get {
                return ResourceManager.GetString("IsEnabledForChat", resourceCulture);
            }
        }
        
        public static string IsEnabledForEmail {
            get {
                return ResourceManager.GetString("IsEnabledForEmail", resourceCulture);
            }
        }
        
        public static string IsEnabledForOpenMedia {
            get {
                return ResourceManager.GetString("IsEnabledForOpenMedia", resourceCulture);
            }
        }
        
        public static string IsEnabledForSMS {
            get {
                return ResourceManager.GetString("IsEnabledForSMS", resourceCulture);
            }
        }
        
        public static string IsEnabledForVoice {
            get {
                return ResourceManager.GetString("IsEnabledForVoice", resourceCulture);
            }
        }
        
        public static string IsEveryDate {
            get {
                return ResourceManager.GetString("IsEveryDate", resourceCulture);
            }
        }
        
        public static string IsEveryPattern {
            get {
                return ResourceManager.GetString("IsEveryPattern", resourceCulture);
            }
        }
        
        public static string IsFixedAnnualAmount {
            get {
                return ResourceManager.GetString("IsFixedAnnualAmount", resourceCulture);
            }
        }
        
        public static string IsFixedAnnualAmountAccrued {
            get {
                return ResourceManager.GetString("IsFixedAnnualAmountAccrued", resourceCulture);
            }
        }
        
        public static string IsFixedCarryOver {
            get {
                return ResourceManager.GetString("IsFixedCarryOver", resourceCulture);
            }
        }
        
        public static string IsFriDisabled {
            get {
                return ResourceManager.GetString("IsFriDisabled", resourceCulture);
            }
        }
        
        public static string IsFullTime {
            get {
                return ResourceManager.GetString("IsFullTime", resourceCulture);
            }
        }
        
        public static string IsGeneralBusinessHotdesking {
            get {
                return ResourceManager.GetString("IsGeneralBusinessHotdesking", resourceCulture);
            }
        }
        
        public static string IsHolidayTriggered {
            get {
                return ResourceManager.GetString("IsHolidayTriggered", resourceCulture);
            }
        }
        
        public static string IsIntraSwitch {
            get {
                return ResourceManager.GetString("IsIntraSwitch", resourceCulture);
            }
        }
        
        public static string IsMaximumSchedulingLimitLimited {
            get {
                return ResourceManager.GetString("IsMaximumSchedulingLimitLimited", resourceCulture);
            }
        }
        
        public static string IsMaximumSeniorityToQualifyLimited {
            get {
                return ResourceManager.GetString("IsMaximumSeniorityToQualifyLimited", resourceCulture);
            }
        }
        
        public static string IsMinimumSchedulingLimitLimited {
            get {
                return ResourceManager.GetString("IsMinimumSchedulingLimitLimited", resourceCulture);
            }
        }
        
        public static string IsMinimumSeniorityToQualifyLimited {
            get {
                return ResourceManager.GetString("IsMinimumSeniorityToQualifyLimited", resourceCulture);
            }
        }
        
        public static string IsMonDisabled {
            get {
                return ResourceManager.GetString("IsMonDisabled", resourceCulture);
            }
        }
        
        public static string IsPaid {
            get {
                return ResourceManager.GetString("IsPaid", resourceCulture);
            }
        }
        
        public static string IsPercentage {
            get {
                return ResourceManager.GetString("IsPercentage", resourceCulture);
            }
        }
        
        public static string IsRad {
            get {
                return ResourceManager.GetString("IsRad", resourceCulture);
            }
        }
        
        public static string IsRealtime {
            get {
                return ResourceManager.GetString("IsRealtime", resourceCulture);
            }
        }
        
        public static string IsResiliant {
            get {
                return ResourceManager.GetString("IsResiliant", resourceCulture);
            }
        }
        
        public static string IsSatDisabled {
            get {
                return ResourceManager.GetString("IsSatDisabled", resourceCulture);
            }
        }
        
        public static string IsSchedulable {
            get {
                return ResourceManager.GetString("IsSchedulable", resourceCulture);
            }
        }
        
        public static string IsScheduleableAmountLimited {
            get {
                return ResourceManager.GetString("IsScheduleableAmountLimited", resourceCulture);
            }
        }
        
        public static string IsScheduled {
            get {
                return ResourceManager.GetString("IsScheduled", resourceCulture);
            }
        }
        
        public static string IsSunDisabled {
            get {
                return ResourceManager.GetString("IsSunDisabled", resourceCulture);
            }
        }
        
        public static string IsSupervisor {
            get {
                return ResourceManager.GetString("IsSupervisor", resourceCulture);
            }
        }
        
        public static string IsThursDisabled {
            get {
                return ResourceManager.GetString("IsThursDisabled", resourceCulture);
            }
        }
        
        public static string IsTimeWorkedTriggered {
            get {
                return ResourceManager.GetString("IsTimeWorkedTriggered", resourceCulture);
            }
        }
        
        public static string IsTuesDisabled {
            get {
                return ResourceManager.GetString("IsTuesDisabled", resourceCulture);
            }
        }
        
        public static string IsUnified {
            get {
                return ResourceManager.GetString("IsUnified", resourceCulture);
            }
        }
        
        public static string IsVirtual {
            get {
                return ResourceManager.GetString("IsVirtual", resourceCulture);
            }
        }
        
        public static string IsWedDisabled {
            get {
                return ResourceManager.GetString("IsWedDisabled", resourceCulture);
            }
        }
        
        public static string IsWorkTimerIncluded {
            get {
                return ResourceManager.GetString("IsWorkTimerIncluded", resourceCulture);
            }
        }
        
        public static string IsWrapUpTimeEnabled {
            get {
                return ResourceManager.GetString("IsWrapUpTimeEnabled", resourceCulture);
            }
        }
        
        public static string Item {
            get {
                return ResourceManager.GetString("Item", resourceCulture);
            }
        }
        
        public static string Items {
            get {
                return ResourceManager.GetString("Items", resourceCulture);
            }
        }
        
        public static string IvrSyncStatusColumnName {
            get {
                return ResourceManager.GetString("IvrSyncStatusColumnName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap jobManager {
            get {
                object obj = ResourceManager.GetObject("jobManager", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string JoinType {
            get {
                return ResourceManager.GetString("JoinType", resourceCulture);
            }
        }
        
        public static string JwtIssuer {
            get {
                return ResourceManager.GetString("JwtIssuer", resourceCulture);
            }
        }
        
        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        public static string LanguageNotSupportedBody {
            get {
                return ResourceManager.GetString("LanguageNotSupportedBody", resourceCulture);
            }
        }
        
        public static string LanguageNotSupportedTitle {
            get {
                return ResourceManager.GetString("LanguageNotSupportedTitle", resourceCulture);
            }
        }

        public static string Languages_Chinese_Simplified {
            get {
                return ResourceManager.GetString("Languages_Chinese_Simplified", resourceCulture);
            }
        }
        
        public static string Languages_Dutch_TheNetherlands {
            get {
                return ResourceManager.GetString("Languages_Dutch_TheNetherlands", resourceCulture);
            }
        }
        
        public static string Languages_English_UnitedKingdom {
            get {
                return ResourceManager.GetString("Languages_English_UnitedKingdom", resourceCulture);
            }
        }
        
        public static string Languages_English_UnitedStates {
            get {
                return ResourceManager.GetString("Languages_English_UnitedStates", resourceCulture);
            }
        }
        
        public static string Languages_French_Canada {
            get {
                return ResourceManager.GetString("Languages_French_Canada", resourceCulture);
            }
        }
        
        public static string Languages_French_France {
            get {
                return ResourceManager.GetString("Languages_French_France", resourceCulture);
            }
        }
        
        public static string Languages_German_Germany {
            get {
                return ResourceManager.GetString("Languages_German_Germany", resourceCulture);
            }
        }
        
        public static string Languages_Italian_Italy {
            get {
                return ResourceManager.GetString("Languages_Italian_Italy", resourceCulture);
            }
        }
        
        public static string Languages_Norwegian_Norway {
            get {
                return ResourceManager.GetString("Languages_Norwegian_Norway", resourceCulture);
            }
        }
        
        public static string Languages_Portuguese_Brazil {
            get {
                return ResourceManager.GetString("Languages_Portuguese_Brazil", resourceCulture);
            }
        }
        
        public static string Languages_Portuguese_Portugal {
            get {
                return ResourceManager.GetString("Languages_Portuguese_Portugal", resourceCulture);
            }
        }
        
        public static string Languages_Spanish_Chile {
            get {
                return ResourceManager.GetString("Languages_Spanish_Chile", resourceCulture);
            }
        }
        
        public static string Languages_Spanish_Spain {
            get {
                return ResourceManager.GetString("Languages_Spanish_Spain", resourceCulture);
            }
        }
        
        public static string Languages_Swedish_Sweden {
            get {
                return ResourceManager.GetString("Languages_Swedish_Sweden", resourceCulture);
            }
        }
        
        public static string Languages_Welsh_UnitedKingdom {
            get {
                return ResourceManager.GetString("Languages_Welsh_UnitedKingdom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap largeicons {
            get {
                object obj = ResourceManager.GetObject("largeicons", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string LastModified {
            get {
                return ResourceManager.GetString("LastModified", resourceCulture);
            }
        }
        
        public static string LastModifiedBy {
            get {
                return ResourceManager.GetString("LastModifiedBy", resourceCulture);
            }
        }
        
        public static string LastModifiedColumn {
            get {
                return ResourceManager.GetString("LastModifiedColumn", resourceCulture);
            }
        }
        
        public static string LastName {
            get {
                return ResourceManager.GetString("LastName", resourceCulture);
            }
        }
        
        public static string LastQueueUpdateReceived {
            get {
                return ResourceManager.GetString("LastQueueUpdateReceived", resourceCulture);
            }
        }
        
        public static string LaunchingGUI {
            get {
                return ResourceManager.GetString("LaunchingGUI", resourceCulture);
            }
        }
        
        public static string LaunchQueuePage {
            get {
                return ResourceManager.GetString("LaunchQueuePage", resourceCulture);
            }
        }
        
        public static string LaunchYSEnterprise {
            get {
                return ResourceManager.GetString("LaunchYSEnterprise", resourceCulture);
            }
        }
        
        public static string Layout {
            get {
                return ResourceManager.GetString("Layout", resourceCulture);
            }
        }
        
        public static string LDAPDatabase {
            get {
                return ResourceManager.GetString("LDAPDatabase", resourceCulture);
            }
        }
        
        public static string Length {
            get {
                return ResourceManager.GetString("Length", resourceCulture);
            }
        }
        
        public static string LengthStringValidationDefaultErrorMessage {
            get {
                return ResourceManager.GetString("LengthStringValidationDefaultErrorMessage", resourceCulture);
            }
        }
        
        public static string LengthStringValidationQueueDialable {
            get {
                return ResourceManager.GetString("LengthStringValidationQueueDialable", resourceCulture);
            }
        }
        
        public static string LengthStringValidationQueueName {
            get {
                return ResourceManager.GetString("LengthStringValidationQueueName", resourceCulture);
            }
        }
        
        public static string LengthStringValidationRuleIntepretation {
            get {
                return ResourceManager.GetString("LengthStringValidationRuleIntepretation", resourceCulture);
            }
        }
        
        public static string LengthStringValidationSiteName {
            get {
                return ResourceManager.GetString("LengthStringValidationSiteName", resourceCulture);
            }
        }
        
        public static string LengthValidationMinumumTooLowError {
            get {
                return ResourceManager.GetString("LengthValidationMinumumTooLowError", resourceCulture);
            }
        }
        
        public static string LicencesRemaining {
            get {
                return ResourceManager.GetString("LicencesRemaining", resourceCulture);
            }
        }
        
        public static string LicensesRemainCA {
            get {
                return ResourceManager.GetString("LicensesRemainCA", resourceCulture);
            }
        }
        
        public static string LicensesRemainZENVAFEN {
            get {
                return ResourceManager.GetString("LicensesRemainZENVAFEN", resourceCulture);
            }
        }
        
        public static string LicensesRemainCCS {
            get {
                return ResourceManager.GetString("LicensesRemainCCS", resourceCulture);
            }
        }
        
        public static string LicensesRemainResilent {
            get {
                return ResourceManager.GetString("LicensesRemainResilent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap lightGreyPattern {
            get {
                object obj = ResourceManager.GetObject("lightGreyPattern", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string LineUri {
            get {
                return ResourceManager.GetString("LineUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Link {
            get {
                object obj = ResourceManager.GetObject("Link", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        public static string LoadingComponents {
            get {
                return ResourceManager.GetString("LoadingComponents", resourceCulture);
            }
        }
        
        public static string LoadingEmployeeGroups {
            get {
                return ResourceManager.GetString("LoadingEmployeeGroups", resourceCulture);
            }
        }
        
        public static string LoadingEmployees {
            get {
                return ResourceManager.GetString("LoadingEmployees", resourceCulture);
            }
        }
        
        public static string LoadingExtensions {
            get {
                return ResourceManager.GetString("LoadingExtensions", resourceCulture);
            }
        }
    }
}
