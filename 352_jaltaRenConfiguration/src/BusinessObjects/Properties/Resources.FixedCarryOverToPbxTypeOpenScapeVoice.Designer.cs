namespace jaltaRen.Configuration.BusinessObjects.Properties {
    public partial class Resources {
        
        public static string FixedCarryOverAmount {
            get {
                return ResourceManager.GetString("FixedCarryOverAmount", resourceCulture);
            }
        }
        
        public static string FixedCost {
            get {
                return ResourceManager.GetString("FixedCost", resourceCulture);
            }
        }
        
        public static string FixedCostMarkup {
            get {
                return ResourceManager.GetString("FixedCostMarkup", resourceCulture);
            }
        }
        
        public static string fourth {
            get {
                return ResourceManager.GetString("fourth", resourceCulture);
            }
        }
        
        public static string Friday {
            get {
                return ResourceManager.GetString("Friday", resourceCulture);
            }
        }
        
        public static string FromDescription {
            get {
                return ResourceManager.GetString("FromDescription", resourceCulture);
            }
        }
        
        public static string GatewayNotEnabledError {
            get {
                return ResourceManager.GetString("GatewayNotEnabledError", resourceCulture);
            }
        }
        
        public static string GatewayNotUniqueError {
            get {
                return ResourceManager.GetString("GatewayNotUniqueError", resourceCulture);
            }
        }
        
        public static string GatewayPasswordRequired {
            get {
                return ResourceManager.GetString("GatewayPasswordRequired", resourceCulture);
            }
        }
        
        public static string GatewayUsernameRequired {
            get {
                return ResourceManager.GetString("GatewayUsernameRequired", resourceCulture);
            }
        }
        
        public static string GenericQueueReportingRegex {
            get {
                return ResourceManager.GetString("GenericQueueReportingRegex", resourceCulture);
            }
        }
        
        public static string GlobalCallIdDescription {
            get {
                return ResourceManager.GetString("GlobalCallIdDescription", resourceCulture);
            }
        }
        
        public static string GoodFriday {
            get {
                return ResourceManager.GetString("GoodFriday", resourceCulture);
            }
        }
        
        public static string Groupings {
            get {
                return ResourceManager.GetString("Groupings", resourceCulture);
            }
        }
        
        public static string HasNoDevicesButExistsInAd {
            get {
                return ResourceManager.GetString("HasNoDevicesButExistsInAd", resourceCulture);
            }
        }
        
        public static string HistoryUrlDescription {
            get {
                return ResourceManager.GetString("HistoryUrlDescription", resourceCulture);
            }
        }
        
        public static string HPiQWorkflowNoHPiQPortsWarning {
            get {
                return ResourceManager.GetString("HPiQWorkflowNoHPiQPortsWarning", resourceCulture);
            }
        }
        
        public static string HttpReferrerDescription {
            get {
                return ResourceManager.GetString("HttpReferrerDescription", resourceCulture);
            }
        }
        
        public static string HuntGroup {
            get {
                return ResourceManager.GetString("HuntGroup", resourceCulture);
            }
        }
        
        public static string HuntGroupDescription {
            get {
                return ResourceManager.GetString("HuntGroupDescription", resourceCulture);
            }
        }
        
        public static string HuntGroupMaxPortsAllowedExceeded {
            get {
                return ResourceManager.GetString("HuntGroupMaxPortsAllowedExceeded", resourceCulture);
            }
        }
        
        public static string HuntGroupMode_Circular {
            get {
                return ResourceManager.GetString("HuntGroupMode_Circular", resourceCulture);
            }
        }
        
        public static string HuntGroupMode_Terminal {
            get {
                return ResourceManager.GetString("HuntGroupMode_Terminal", resourceCulture);
            }
        }
        
        public static string HuntGroupType_Emergency {
            get {
                return ResourceManager.GetString("HuntGroupType_Emergency", resourceCulture);
            }
        }
        
        public static string HuntGroupType_HCIReroute {
            get {
                return ResourceManager.GetString("HuntGroupType_HCIReroute", resourceCulture);
            }
        }
        
        public static string HuntGroupType_NameTag {
            get {
                return ResourceManager.GetString("HuntGroupType_NameTag", resourceCulture);
            }
        }
        
        public static string HuntGroupType_Phantom {
            get {
                return ResourceManager.GetString("HuntGroupType_Phantom", resourceCulture);
            }
        }
        
        public static string HuntGroupType_PreAnnounce {
            get {
                return ResourceManager.GetString("HuntGroupType_PreAnnounce", resourceCulture);
            }
        }
        
        public static string HuntGroupType_Rad {
            get {
                return ResourceManager.GetString("HuntGroupType_Rad", resourceCulture);
            }
        }
        
        public static string HuntGroupType_Recorder {
            get {
                return ResourceManager.GetString("HuntGroupType_Recorder", resourceCulture);
            }
        }
        
        public static string HuntGroupType_Voice {
            get {
                return ResourceManager.GetString("HuntGroupType_Voice", resourceCulture);
            }
        }
        
        public static string HuntGroupType_VoiceMail {
            get {
                return ResourceManager.GetString("HuntGroupType_VoiceMail", resourceCulture);
            }
        }
        
        public static string ImportCSVErrorDefaultChargeBand {
            get {
                return ResourceManager.GetString("ImportCSVErrorDefaultChargeBand", resourceCulture);
            }
        }
        
        public static string ImportExtensionNoCoSAvailableError {
            get {
                return ResourceManager.GetString("ImportExtensionNoCoSAvailableError", resourceCulture);
            }
        }
        
        public static string ImportMediaServerExceptionMsg {
            get {
                return ResourceManager.GetString("ImportMediaServerExceptionMsg", resourceCulture);
            }
        }
        
        public static string InboundWorkflowNull {
            get {
                return ResourceManager.GetString("InboundWorkflowNull", resourceCulture);
            }
        }
        
        public static string IncommingMailServerProtocol_EWS {
            get {
                return ResourceManager.GetString("IncommingMailServerProtocol_EWS", resourceCulture);
            }
        }
        
        public static string IncommingMailServerProtocol_Gmail_OAuth {
            get {
                return ResourceManager.GetString("IncommingMailServerProtocol_Gmail_OAuth", resourceCulture);
            }
        }
        
        public static string IncommingMailServerProtocol_IMAP {
            get {
                return ResourceManager.GetString("IncommingMailServerProtocol_IMAP", resourceCulture);
            }
        }
        
        public static string IncommingMailServerProtocol_Microsoft_OAuth {
            get {
                return ResourceManager.GetString("IncommingMailServerProtocol_Microsoft_OAuth", resourceCulture);
            }
        }
        
        public static string IncommingMailServerProtocol_POP3 {
            get {
                return ResourceManager.GetString("IncommingMailServerProtocol_POP3", resourceCulture);
            }
        }
        
        public static string InfoDescriptionNotSet {
            get {
                return ResourceManager.GetString("InfoDescriptionNotSet", resourceCulture);
            }
        }
        
        public static string InfoDigitPatternImport {
            get {
                return ResourceManager.GetString("InfoDigitPatternImport", resourceCulture);
            }
        }
        
        public static string InfoDigitPatternImportBeforeSave {
            get {
                return ResourceManager.GetString("InfoDigitPatternImportBeforeSave", resourceCulture);
            }
        }
        
        public static string InfoLiveDevice {
            get {
                return ResourceManager.GetString("InfoLiveDevice", resourceCulture);
            }
        }
        
        public static string InfoLiveDeviceLync {
            get {
                return ResourceManager.GetString("InfoLiveDeviceLync", resourceCulture);
            }
        }
        
        public static string InfoMCCAgentModification {
            get {
                return ResourceManager.GetString("InfoMCCAgentModification", resourceCulture);
            }
        }
        
        public static string InfoReportingOnlyDevice {
            get {
                return ResourceManager.GetString("InfoReportingOnlyDevice", resourceCulture);
            }
        }
        
        public static string InfoReportingOnlyNewDevice {
            get {
                return ResourceManager.GetString("InfoReportingOnlyNewDevice", resourceCulture);
            }
        }
        
        public static string InqueuePriorityDescription {
            get {
                return ResourceManager.GetString("InqueuePriorityDescription", resourceCulture);
            }
        }
        
        public static string InqueueWorkflowNoUpiqPortsWarning {
            get {
                return ResourceManager.GetString("InqueueWorkflowNoUpiqPortsWarning", resourceCulture);
            }
        }
        
        public static string InqueueWorkflowValidationNotEnabled {
            get {
                return ResourceManager.GetString("InqueueWorkflowValidationNotEnabled", resourceCulture);
            }
        }
        
        public static string IntegratedClient {
            get {
                return ResourceManager.GetString("IntegratedClient", resourceCulture);
            }
        }
        
        public static string IntegratedClientLicense {
            get {
                return ResourceManager.GetString("IntegratedClientLicense", resourceCulture);
            }
        }
        
        public static string IntegratedSoftphonePassword {
            get {
                return ResourceManager.GetString("IntegratedSoftphonePassword", resourceCulture);
            }
        }
        
        public static string IntegratedSoftphonePasswordMustHaveAMaximumLimitOfTenNumericCharacters {
            get {
                return ResourceManager.GetString("IntegratedSoftphonePasswordMustHaveAMaximumLimitOfTenNumericCharacters", resourceCulture);
            }
        }
        
        public static string InterflowDestinationIsNumber {
            get {
                return ResourceManager.GetString("InterflowDestinationIsNumber", resourceCulture);
            }
        }
        
        public static string Invalid_DigitsDialed {
            get {
                return ResourceManager.GetString("Invalid_DigitsDialed", resourceCulture);
            }
        }
        
        public static string Invalid_EmptyField {
            get {
                return ResourceManager.GetString("Invalid_EmptyField", resourceCulture);
            }
        }
        
        public static string Invalid_EmptyFieldAn {
            get {
                return ResourceManager.GetString("Invalid_EmptyFieldAn", resourceCulture);
            }
        }
        
        public static string Invalid_EmptyPool {
            get {
                return ResourceManager.GetString("Invalid_EmptyPool", resourceCulture);
            }
        }
        
        public static string Invalid_InboundDNIS {
            get {
                return ResourceManager.GetString("Invalid_InboundDNIS", resourceCulture);
            }
        }
        
        public static string Invalid_MgmtPlanPasswordCharacters {
            get {
                return ResourceManager.GetString("Invalid_MgmtPlanPasswordCharacters", resourceCulture);
            }
        }
        
        public static string Invalid_NotSelected {
            get {
                return ResourceManager.GetString("Invalid_NotSelected", resourceCulture);
            }
        }
        
        public static string Invalid_ReportingNumberTooLow {
            get {
                return ResourceManager.GetString("Invalid_ReportingNumberTooLow", resourceCulture);
            }
        }
        
        public static string InvalidCredentials {
            get {
                return ResourceManager.GetString("InvalidCredentials", resourceCulture);
            }
        }
        
        public static string InvalidFileLength {
            get {
                return ResourceManager.GetString("InvalidFileLength", resourceCulture);
            }
        }
        
        public static string InvalidMakeBusyCodeNotUnique {
            get {
                return ResourceManager.GetString("InvalidMakeBusyCodeNotUnique", resourceCulture);
            }
        }
        
        public static string InvalidPhoneNumber {
            get {
                return ResourceManager.GetString("InvalidPhoneNumber", resourceCulture);
            }
        }
        
        public static string InviteCodeDescription {
            get {
                return ResourceManager.GetString("InviteCodeDescription", resourceCulture);
            }
        }
        
        public static string IQMediaServer {
            get {
                return ResourceManager.GetString("IQMediaServer", resourceCulture);
            }
        }
        
        public static string IsAbandonedDescription {
            get {
                return ResourceManager.GetString("IsAbandonedDescription", resourceCulture);
            }
        }
        
        public static string IsACD {
            get {
                return ResourceManager.GetString("IsACD", resourceCulture);
            }
        }
        
        public static string IsActive {
            get {
                return ResourceManager.GetString("IsActive", resourceCulture);
            }
        }
        
        public static string IsCosted {
            get {
                return ResourceManager.GetString("IsCosted", resourceCulture);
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
        
        public static string IsHistorical {
            get {
                return ResourceManager.GetString("IsHistorical", resourceCulture);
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
        
        public static string IsRealtime {
            get {
                return ResourceManager.GetString("IsRealtime", resourceCulture);
            }
        }
        
        public static string IsScheduleableAmountLimited {
            get {
                return ResourceManager.GetString("IsScheduleableAmountLimited", resourceCulture);
            }
        }
        
        public static string IsShared_Private {
            get {
                return ResourceManager.GetString("IsShared_Private", resourceCulture);
            }
        }
        
        public static string IsShared_Public {
            get {
                return ResourceManager.GetString("IsShared_Public", resourceCulture);
            }
        }
        
        public static string January {
            get {
                return ResourceManager.GetString("January", resourceCulture);
            }
        }
        
        public static string July {
            get {
                return ResourceManager.GetString("July", resourceCulture);
            }
        }
        
        public static string June {
            get {
                return ResourceManager.GetString("June", resourceCulture);
            }
        }
        
        public static string JwtIssuer {
            get {
                return ResourceManager.GetString("JwtIssuer", resourceCulture);
            }
        }
        
        public static string LanguageDescription {
            get {
                return ResourceManager.GetString("LanguageDescription", resourceCulture);
            }
        }
        
        public static string last {
            get {
                return ResourceManager.GetString("last", resourceCulture);
            }
        }
        
        public static string LastCollectedDateTimeDescription {
            get {
                return ResourceManager.GetString("LastCollectedDateTimeDescription", resourceCulture);
            }
        }
        
        public static string LastCollectedDigitsDescription {
            get {
                return ResourceManager.GetString("LastCollectedDigitsDescription", resourceCulture);
            }
        }
        
        public static string LastDataCollectedDescription {
            get {
                return ResourceManager.GetString("LastDataCollectedDescription", resourceCulture);
            }
        }
        
        public static string LastDeviceStateDescription {
            get {
                return ResourceManager.GetString("LastDeviceStateDescription", resourceCulture);
            }
        }
        
        public static string LastExceptionDescription {
            get {
                return ResourceManager.GetString("LastExceptionDescription", resourceCulture);
            }
        }
        
        public static string LastExpectedWaitTimeReportedDescription {
            get {
                return ResourceManager.GetString("LastExpectedWaitTimeReportedDescription", resourceCulture);
            }
        }
        
        public static string LastMenuCollectedDigitsDescription {
            get {
                return ResourceManager.GetString("LastMenuCollectedDigitsDescription", resourceCulture);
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
        
        public static string LastName {
            get {
                return ResourceManager.GetString("LastName", resourceCulture);
            }
        }
        
        public static string LastPositionReportedDescription {
            get {
                return ResourceManager.GetString("LastPositionReportedDescription", resourceCulture);
            }
        }
        
        public static string LastQueryResultDescription {
            get {
                return ResourceManager.GetString("LastQueryResultDescription", resourceCulture);
            }
        }
        
        public static string LastRecordedFilename {
            get {
                return ResourceManager.GetString("LastRecordedFilename", resourceCulture);
            }
        }
        
        public static string LastRecordedFilenameDescription {
            get {
                return ResourceManager.GetString("LastRecordedFilenameDescription", resourceCulture);
            }
        }
        
        public static string LastWaveFilePlayedDescription {
            get {
                return ResourceManager.GetString("LastWaveFilePlayedDescription", resourceCulture);
            }
        }
        
        public static string LastWavePlayedDurationDescription {
            get {
                return ResourceManager.GetString("LastWavePlayedDurationDescription", resourceCulture);
            }
        }
        
        public static string LicensedExtensions {
            get {
                return ResourceManager.GetString("LicensedExtensions", resourceCulture);
            }
        }
        
        public static string LocalOfficeNumberError {
            get {
                return ResourceManager.GetString("LocalOfficeNumberError", resourceCulture);
            }
        }
        
        public static string LoggedInUserNotAD {
            get {
                return ResourceManager.GetString("LoggedInUserNotAD", resourceCulture);
            }
        }
        
        public static string LoggedInUserRBACNoPermission {
            get {
                return ResourceManager.GetString("LoggedInUserRBACNoPermission", resourceCulture);
            }
        }
        
        public static string LoginDoesNotExistInAD {
            get {
                return ResourceManager.GetString("LoginDoesNotExistInAD", resourceCulture);
            }
        }
        
        public static string LoginFailed {
            get {
                return ResourceManager.GetString("LoginFailed", resourceCulture);
            }
        }
        
        public static string LoginStatus_AccessDenied {
            get {
                return ResourceManager.GetString("LoginStatus_AccessDenied", resourceCulture);
            }
        }
        
        public static string LoginStatus_DemoExpired {
            get {
                return ResourceManager.GetString("LoginStatus_DemoExpired", resourceCulture);
            }
        }
        
        public static string LoginStatus_FailedUnknown {
            get {
                return ResourceManager.GetString("LoginStatus_FailedUnknown", resourceCulture);
            }
        }
        
        public static string LoginStatus_InvalidCredentials {
            get {
                return ResourceManager.GetString("LoginStatus_InvalidCredentials", resourceCulture);
            }
        }
        
        public static string LoginStatus_ServerUnavailable {
            get {
                return ResourceManager.GetString("LoginStatus_ServerUnavailable", resourceCulture);
            }
        }
        
        public static string LoginStatus_Success {
            get {
                return ResourceManager.GetString("LoginStatus_Success", resourceCulture);
            }
        }
        
        public static string LONGEST_WAIT_TIME {
            get {
                return ResourceManager.GetString("LONGEST_WAIT_TIME", resourceCulture);
            }
        }
        
        public static string LyncIVRNotProvisioned {
            get {
                return ResourceManager.GetString("LyncIVRNotProvisioned", resourceCulture);
            }
        }
        
        public static string LyncResiliencyRestartMessage {
            get {
                return ResourceManager.GetString("LyncResiliencyRestartMessage", resourceCulture);
            }
        }
        
        public static string LyncResiliencyRestartReminder {
            get {
                return ResourceManager.GetString("LyncResiliencyRestartReminder", resourceCulture);
            }
        }
        
        public static string LyncResiliencyRestartRequired {
            get {
                return ResourceManager.GetString("LyncResiliencyRestartRequired", resourceCulture);
            }
        }
        
        public static string MailServerCanOnlyBeAssignedAfterFirstSave {
            get {
                return ResourceManager.GetString("MailServerCanOnlyBeAssignedAfterFirstSave", resourceCulture);
            }
        }
        
        public static string MailServerIdDescription {
            get {
                return ResourceManager.GetString("MailServerIdDescription", resourceCulture);
            }
        }
        
        public static string MakeBusyReason_Text {
            get {
                return ResourceManager.GetString("MakeBusyReason_Text", resourceCulture);
            }
        }
        
        public static string Management {
            get {
                return ResourceManager.GetString("Management", resourceCulture);
            }
        }
        
        public static string Management_Text {
            get {
                return ResourceManager.GetString("Management_Text", resourceCulture);
            }
        }
        
        public static string ManagementCollectedDigitsDescription {
            get {
                return ResourceManager.GetString("ManagementCollectedDigitsDescription", resourceCulture);
            }
        }
        
        public static string MandatoryCloseSyncReport {
            get {
                return ResourceManager.GetString("MandatoryCloseSyncReport", resourceCulture);
            }
        }
        
        public static string March {
            get {
                return ResourceManager.GetString("March", resourceCulture);
            }
        }
        
        public static string MaximumSchedulingLimit {
            get {
                return ResourceManager.GetString("MaximumSchedulingLimit", resourceCulture);
            }
        }
        
        public static string MaximumSchedulingLimitIntervalType {
            get {
                return ResourceManager.GetString("MaximumSchedulingLimitIntervalType", resourceCulture);
            }
        }
        
        public static string MaximumSeniorityToQualify {
            get {
                return ResourceManager.GetString("MaximumSeniorityToQualify", resourceCulture);
            }
        }
        
        public static string MaxMediaServerLimitReached {
            get {
                return ResourceManager.GetString("MaxMediaServerLimitReached", resourceCulture);
            }
        }
        
        public static string MaxMitaiMonitors {
            get {
                return ResourceManager.GetString("MaxMitaiMonitors", resourceCulture);
            }
        }
        
        public static string MaxNumberCurrentDownloadsMustBeGreaterThanZero {
            get {
                return ResourceManager.GetString("MaxNumberCurrentDownloadsMustBeGreaterThanZero", resourceCulture);
            }
        }
        
        public static string May {
            get {
                return ResourceManager.GetString("May", resourceCulture);
            }
        }
        
        public static string MCC {
            get {
                return ResourceManager.GetString("MCC", resourceCulture);
            }
        }
        
        public static string McdReportTransferOptions_All {
            get {
                return ResourceManager.GetString("McdReportTransferOptions_All", resourceCulture);
            }
        }
        
        public static string McdReportTransferOptions_MCD {
            get {
                return ResourceManager.GetString("McdReportTransferOptions_MCD", resourceCulture);
            }
        }
        
        public static string McdReportTransferOptions_No {
            get {
                return ResourceManager.GetString("McdReportTransferOptions_No", resourceCulture);
            }
        }
        
        public static string MediaIdDescription {
            get {
                return ResourceManager.GetString("MediaIdDescription", resourceCulture);
            }
        }
        
        public static string MediaServer {
            get {
                return ResourceManager.GetString("MediaServer", resourceCulture);
            }
        }
        
        public static string MediaServerDuplicateSystemIDsInSameCluster {
            get {
                return ResourceManager.GetString("MediaServerDuplicateSystemIDsInSameCluster", resourceCulture);
            }
        }
        
        public static string MediaServerID {
            get {
                return ResourceManager.GetString("MediaServerID", resourceCulture);
            }
        }
        
        public static string MediaServerMustBeHistoricalOrLicensed {
            get {
                return ResourceManager.GetString("MediaServerMustBeHistoricalOrLicensed", resourceCulture);
            }
        }
        
        public static string MediaServerNotNew {
            get {
                return ResourceManager.GetString("MediaServerNotNew", resourceCulture);
            }
        }
        
        public static string MediaServerType_Agents {
            get {
                return ResourceManager.GetString("MediaServerType_Agents", resourceCulture);
            }
        }
        
        public static string MediaServerType_Node {
            get {
                return ResourceManager.GetString("MediaServerType_Node", resourceCulture);
            }
        }
        
        public static string MediaServerType_QG {
            get {
                return ResourceManager.GetString("MediaServerType_QG", resourceCulture);
            }
        }
        
        public static string MediaWorkflowValidationNotEnabled {
            get {
                return ResourceManager.GetString("MediaWorkflowValidationNotEnabled", resourceCulture);
            }
        }
        
        public static string MessageDescription {
            get {
                return ResourceManager.GetString("MessageDescription", resourceCulture);
            }
        }
        
        public static string MicrosoftOAuthClientId {
            get {
                return ResourceManager.GetString("MicrosoftOAuthClientId", resourceCulture);
            }
        }
        
        public static string MicrosoftOAuthClientSecret {
            get {
                return ResourceManager.GetString("MicrosoftOAuthClientSecret", resourceCulture);
            }
        }
        
        public static string MicrosoftOAuthServer {
            get {
                return ResourceManager.GetString("MicrosoftOAuthServer", resourceCulture);
            }
        }
        
        public static string MicrosoftOAuthTenantId {
            get {
                return ResourceManager.GetString("MicrosoftOAuthTenantId", resourceCulture);
            }
        }
        
        public static string MinDialingDigitsNotValid {
            get {
                return ResourceManager.GetString("MinDialingDigitsNotValid", resourceCulture);
            }
        }
        
        public static string MinDurationToCost {
            get {
                return ResourceManager.GetString("MinDurationToCost", resourceCulture);
            }
        }
        
        public static string MinDurationToCostTime {
            get {
                return ResourceManager.GetString("MinDurationToCostTime", resourceCulture);
            }
        }
        
        public static string MinimumSchedulingLimit {
            get {
                return ResourceManager.GetString("MinimumSchedulingLimit", resourceCulture);
            }
        }
        
        public static string MinimumSchedulingLimitIntervalType {
            get {
                return ResourceManager.GetString("MinimumSchedulingLimitIntervalType", resourceCulture);
            }
        }
        
        public static string MinimumSeniorityToQualify {
            get {
                return ResourceManager.GetString("MinimumSeniorityToQualify", resourceCulture);
            }
        }
        
        public static string MobilePhoneNumberDescription {
            get {
                return ResourceManager.GetString("MobilePhoneNumberDescription", resourceCulture);
            }
        }
        
        public static string Monday {
            get {
                return ResourceManager.GetString("Monday", resourceCulture);
            }
        }
        
        public static string MonitorAgentRingingNotEnabled {
            get {
                return ResourceManager.GetString("MonitorAgentRingingNotEnabled", resourceCulture);
            }
        }
        
        public static string MonitorHotDeskingConfig {
            get {
                return ResourceManager.GetString("MonitorHotDeskingConfig", resourceCulture);
            }
        }
        
        public static string MsplCopyError {
            get {
                return ResourceManager.GetString("MsplCopyError", resourceCulture);
            }
        }
        
        public static string MultimediaContactCenterLicense {
            get {
                return ResourceManager.GetString("MultimediaContactCenterLicense", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string NameCanNotContainSpecialCharacters {
            get {
                return ResourceManager.GetString("NameCanNotContainSpecialCharacters", resourceCulture);
            }
        }
        
        public static string NameDescription {
            get {
                return ResourceManager.GetString("NameDescription", resourceCulture);
            }
        }
        
        public static string NoCorrespondingSipDeviceWillBeCreatedOnElderixBorderGatewayIfAnIntegratedSoftphonePasswordIsNotProvided {
            get {
                return ResourceManager.GetString("NoCorrespondingSipDeviceWillBeCreatedOnElderixBorderGatewayIfAnIntegratedSoftphonePasswordIsNotProvided", resourceCulture);
            }
        }
        
        public static string NodeIdDescription {
            get {
                return ResourceManager.GetString("NodeIdDescription", resourceCulture);
            }
        }
        
        public static string NoEditDuringWriteback {
            get {
                return ResourceManager.GetString("NoEditDuringWriteback", resourceCulture);
            }
        }
        
        public static string NoEmailMatchError {
            get {
                return ResourceManager.GetString("NoEmailMatchError", resourceCulture);
            }
        }
        
        public static string NoEmptyValuesAllowed {
            get {
                return ResourceManager.GetString("NoEmptyValuesAllowed", resourceCulture);
            }
        }
        
        public static string NoEnterpriseSelected {
            get {
                return ResourceManager.GetString("NoEnterpriseSelected", resourceCulture);
            }
        }
        
        public static string NoFileOnHardDrive {
            get {
                return ResourceManager.GetString("NoFileOnHardDrive", resourceCulture);
            }
        }
        
        public static string NoFilesOnHardDrive {
            get {
                return ResourceManager.GetString("NoFilesOnHardDrive", resourceCulture);
            }
        }
        
        public static string NoPresenceComment {
            get {
                return ResourceManager.GetString("NoPresenceComment", resourceCulture);
            }
        }
        
        public static string NoPresenceName {
            get {
                return ResourceManager.GetString("NoPresenceName", resourceCulture);
            }
        }
        
        public static string NotAllowNonDialableCharForRedirectDestination {
            get {
                return ResourceManager.GetString("NotAllowNonDialableCharForRedirectDestination", resourceCulture);
            }
        }
        
        public static string NotApplicable {
            get {
                return ResourceManager.GetString("NotApplicable", resourceCulture);
            }
        }
        
        public static string NotAssigned {
            get {
                return ResourceManager.GetString("NotAssigned", resourceCulture);
            }
        }
        
        public static string NoUpiqPortsAssigned {
            get {
                return ResourceManager.GetString("NoUpiqPortsAssigned", resourceCulture);
            }
        }
        
        public static string November {
            get {
                return ResourceManager.GetString("November", resourceCulture);
            }
        }
        
        public static string NowDescription {
            get {
                return ResourceManager.GetString("NowDescription", resourceCulture);
            }
        }
        
        public static string NUMBER_CALLS_WAITING {
            get {
                return ResourceManager.GetString("NUMBER_CALLS_WAITING", resourceCulture);
            }
        }
        
        public static string OCSQueueReportingRegex {
            get {
                return ResourceManager.GetString("OCSQueueReportingRegex", resourceCulture);
            }
        }
        
        public static string OCSState {
            get {
                return ResourceManager.GetString("OCSState", resourceCulture);
            }
        }
        
        public static string October {
            get {
                return ResourceManager.GetString("October", resourceCulture);
            }
        }
        
        public static string OpenMediaServerIsHistorical {
            get {
                return ResourceManager.GetString("OpenMediaServerIsHistorical", resourceCulture);
            }
        }
        
        public static string OutboundWorkflowNull {
            get {
                return ResourceManager.GetString("OutboundWorkflowNull", resourceCulture);
            }
        }
        
        public static string OutgoingMailServerProtocol_EWS {
            get {
                return ResourceManager.GetString("OutgoingMailServerProtocol_EWS", resourceCulture);
            }
        }
        
        public static string OutgoingMailServerProtocol_Gmail_OAuth {
            get {
                return ResourceManager.GetString("OutgoingMailServerProtocol_Gmail_OAuth", resourceCulture);
            }
        }
        
        public static string OutgoingMailServerProtocol_Microsoft_OAuth {
            get {
                return ResourceManager.GetString("OutgoingMailServerProtocol_Microsoft_OAuth", resourceCulture);
            }
        }
        
        public static string OutgoingMailServerProtocol_SMTP {
            get {
                return ResourceManager.GetString("OutgoingMailServerProtocol_SMTP", resourceCulture);
            }
        }
        
        public static string OWorkflowType_utbound {
            get {
                return ResourceManager.GetString("OWorkflowType_utbound", resourceCulture);
            }
        }
        
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        public static string PasswordAndConfirmMustMatch {
            get {
                return ResourceManager.GetString("PasswordAndConfirmMustMatch", resourceCulture);
            }
        }
        
        public static string PATH_DND {
            get {
                return ResourceManager.GetString("PATH_DND", resourceCulture);
            }
        }
        
        public static string Pattern {
            get {
                return ResourceManager.GetString("Pattern", resourceCulture);
            }
        }
        
        public static string PbxType_A400 {
            get {
                return ResourceManager.GetString("PbxType_A400", resourceCulture);
            }
        }
        
        public static string PbxType_A5000 {
            get {
                return ResourceManager.GetString("PbxType_A5000", resourceCulture);
            }
        }
        
        public static string PbxType_MiVoiceConnect {
            get {
                return ResourceManager.GetString("PbxType_MiVoiceConnect", resourceCulture);
            }
        }
        
        public static string PbxType_MXOne {
            get {
                return ResourceManager.GetString("PbxType_MXOne", resourceCulture);
            }
        }
        
        public static string PbxType_None {
            get {
                return ResourceManager.GetString("PbxType_None", resourceCulture);
            }
        }
        
        public static string PbxType_OpenScape4000 {
            get {
                return ResourceManager.GetString("PbxType_OpenScape4000", resourceCulture);
            }
        }
        
        public static string PbxType_OpenScapeVoice {
            get {
                return ResourceManager.GetString("PbxType_OpenScapeVoice", resourceCulture);
            }
        }
    }
}
