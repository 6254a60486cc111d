namespace YourSiteExplorer.Properties {
    
    
    public partial class Resources {
        
        public static string ErrorMediaServerSIPWriteBack {
            get {
                return ResourceManager.GetString("ErrorMediaServerSIPWriteBack", resourceCulture);
            }
        }
        
        public static string ErrorMediaServerUniqueness {
            get {
                return ResourceManager.GetString("ErrorMediaServerUniqueness", resourceCulture);
            }
        }
        
        public static string ErrorMessageInvalidIPAddress {
            get {
                return ResourceManager.GetString("ErrorMessageInvalidIPAddress", resourceCulture);
            }
        }
        
        public static string ErrorMessageInvalidName {
            get {
                return ResourceManager.GetString("ErrorMessageInvalidName", resourceCulture);
            }
        }
        
        public static string ErrorMessageMakeMediaServerHistorical {
            get {
                return ResourceManager.GetString("ErrorMessageMakeMediaServerHistorical", resourceCulture);
            }
        }
        
        public static string ErrorMessageStatement {
            get {
                return ResourceManager.GetString("ErrorMessageStatement", resourceCulture);
            }
        }
        
        public static string ErrorFatal {
            get {
                return ResourceManager.GetString("ErrorFatal", resourceCulture);
            }
        }
        
        public static string ErrorMessageTitle {
            get {
                return ResourceManager.GetString("ErrorMessageTitle", resourceCulture);
            }
        }
        
        public static string ErrorLoadingData_Caption {
            get {
                return ResourceManager.GetString("ErrorLoadingData_Caption", resourceCulture);
            }
        }
        
        public static string ErrorLoadingData_Text {
            get {
                return ResourceManager.GetString("ErrorLoadingData_Text", resourceCulture);
            }
        }
        
        public static string ErrorMissingAccessCertificate {
            get {
                return ResourceManager.GetString("ErrorMissingAccessCertificate", resourceCulture);
            }
        }
        
        public static string ErrorElderixBorderGatewayWriteBack {
            get {
                return ResourceManager.GetString("ErrorElderixBorderGatewayWriteBack", resourceCulture);
            }
        }
        
        public static string ErrorMSLicenseViolationMsg {
            get {
                return ResourceManager.GetString("ErrorMSLicenseViolationMsg", resourceCulture);
            }
        }
        
        public static string ErrorMSLicenseViolationTitle {
            get {
                return ResourceManager.GetString("ErrorMSLicenseViolationTitle", resourceCulture);
            }
        }
        
        public static string ErrorMustHaveAtLeastOneSchedule {
            get {
                return ResourceManager.GetString("ErrorMustHaveAtLeastOneSchedule", resourceCulture);
            }
        }
        
        public static string ErrorNonHotdeskExternalLicense {
            get {
                return ResourceManager.GetString("ErrorNonHotdeskExternalLicense", resourceCulture);
            }
        }
        
        public static string ErrorNULLRuleReferences {
            get {
                return ResourceManager.GetString("ErrorNULLRuleReferences", resourceCulture);
            }
        }
        
        public static string ErrorOnGridRecord {
            get {
                return ResourceManager.GetString("ErrorOnGridRecord", resourceCulture);
            }
        }
        
        public static string errorOpeningFileDoesNotExist {
            get {
                return ResourceManager.GetString("errorOpeningFileDoesNotExist", resourceCulture);
            }
        }
        
        public static string ErrorQueueMissingAgentGroup {
            get {
                return ResourceManager.GetString("ErrorQueueMissingAgentGroup", resourceCulture);
            }
        }
        
        public static string ErrorQueuePageMustConfigureMediaServerCaption {
            get {
                return ResourceManager.GetString("ErrorQueuePageMustConfigureMediaServerCaption", resourceCulture);
            }
        }
        
        public static string ErrorQueuePageMustConfigureMediaServerText {
            get {
                return ResourceManager.GetString("ErrorQueuePageMustConfigureMediaServerText", resourceCulture);
            }
        }
        
        public static string ErrorQuickSetup {
            get {
                return ResourceManager.GetString("ErrorQuickSetup", resourceCulture);
            }
        }
        
        public static string ErrorRecordingNoRecorder {
            get {
                return ResourceManager.GetString("ErrorRecordingNoRecorder", resourceCulture);
            }
        }
        
        public static string ErrorRecordingUnKnown {
            get {
                return ResourceManager.GetString("ErrorRecordingUnKnown", resourceCulture);
            }
        }
        
        public static string ErrorReferencedByQueues {
            get {
                return ResourceManager.GetString("ErrorReferencedByQueues", resourceCulture);
            }
        }
        
        public static string ErrorRenamingDigitPattern {
            get {
                return ResourceManager.GetString("ErrorRenamingDigitPattern", resourceCulture);
            }
        }
        
        public static string ErrorReportMessage {
            get {
                return ResourceManager.GetString("ErrorReportMessage", resourceCulture);
            }
        }
        
        public static string ErrorResiliantAgentDelete {
            get {
                return ResourceManager.GetString("ErrorResiliantAgentDelete", resourceCulture);
            }
        }
        
        public static string ErrorResilientDeviceDelete {
            get {
                return ResourceManager.GetString("ErrorResilientDeviceDelete", resourceCulture);
            }
        }
        
        public static string ErrorSaveFailed {
            get {
                return ResourceManager.GetString("ErrorSaveFailed", resourceCulture);
            }
        }
        
        public static string ErrorSavingSyncPreviewText {
            get {
                return ResourceManager.GetString("ErrorSavingSyncPreviewText", resourceCulture);
            }
        }
        
        public static string ErrorSavingSyncPreviewTitle {
            get {
                return ResourceManager.GetString("ErrorSavingSyncPreviewTitle", resourceCulture);
            }
        }
        
        public static string ErrorSelectingWavFileTitle {
            get {
                return ResourceManager.GetString("ErrorSelectingWavFileTitle", resourceCulture);
            }
        }
        
        public static string ErrorServer {
            get {
                return ResourceManager.GetString("ErrorServer", resourceCulture);
            }
        }
        
        public static string ErrorSMSToRecipientsAreInvalid {
            get {
                return ResourceManager.GetString("ErrorSMSToRecipientsAreInvalid", resourceCulture);
            }
        }
        
        public static string ErrorSqlConnection {
            get {
                return ResourceManager.GetString("ErrorSqlConnection", resourceCulture);
            }
        }
        
        public static string ErrorSqlException {
            get {
                return ResourceManager.GetString("ErrorSqlException", resourceCulture);
            }
        }
        
        public static string ErrorSqlTransactionDeadlock {
            get {
                return ResourceManager.GetString("ErrorSqlTransactionDeadlock", resourceCulture);
            }
        }
        
        public static string ErrorText {
            get {
                return ResourceManager.GetString("ErrorText", resourceCulture);
            }
        }
        
        public static string ErrorTimeSpanFormat {
            get {
                return ResourceManager.GetString("ErrorTimeSpanFormat", resourceCulture);
            }
        }
        
        public static string ErrorTransferDialable {
            get {
                return ResourceManager.GetString("ErrorTransferDialable", resourceCulture);
            }
        }
        
        public static string ErrorUnableToSaveAccountCodeCategories {
            get {
                return ResourceManager.GetString("ErrorUnableToSaveAccountCodeCategories", resourceCulture);
            }
        }
        
        public static string ErrorUniqueConstraint {
            get {
                return ResourceManager.GetString("ErrorUniqueConstraint", resourceCulture);
            }
        }
        
        public static string ErrorUnknown {
            get {
                return ResourceManager.GetString("ErrorUnknown", resourceCulture);
            }
        }
        
        public static string ErrorUnknownAgent {
            get {
                return ResourceManager.GetString("ErrorUnknownAgent", resourceCulture);
            }
        }
        
        public static string ErrorUpdateRawQuery_Caption {
            get {
                return ResourceManager.GetString("ErrorUpdateRawQuery_Caption", resourceCulture);
            }
        }
        
        public static string ErrorUpdateRawQuery_Text {
            get {
                return ResourceManager.GetString("ErrorUpdateRawQuery_Text", resourceCulture);
            }
        }
        
        public static string ErrorWrongSelection {
            get {
                return ResourceManager.GetString("ErrorWrongSelection", resourceCulture);
            }
        }
        
        public static string EstimatedWaitTimeMessageFile {
            get {
                return ResourceManager.GetString("EstimatedWaitTimeMessageFile", resourceCulture);
            }
        }
        
        public static string EvaluatedQueueConditionExpresssion {
            get {
                return ResourceManager.GetString("EvaluatedQueueConditionExpresssion", resourceCulture);
            }
        }
        
        public static string Example {
            get {
                return ResourceManager.GetString("Example", resourceCulture);
            }
        }
        
        public static string ExcelDatabase {
            get {
                return ResourceManager.GetString("ExcelDatabase", resourceCulture);
            }
        }
        
        public static string Executable {
            get {
                return ResourceManager.GetString("Executable", resourceCulture);
            }
        }
        
        public static string Execute {
            get {
                return ResourceManager.GetString("Execute", resourceCulture);
            }
        }
        
        public static string ExecuteActionsOnValueChange {
            get {
                return ResourceManager.GetString("ExecuteActionsOnValueChange", resourceCulture);
            }
        }
        
        public static string ExistingPrompt_Text {
            get {
                return ResourceManager.GetString("ExistingPrompt_Text", resourceCulture);
            }
        }
        
        public static string ExistingSubMenuText {
            get {
                return ResourceManager.GetString("ExistingSubMenuText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap exit {
            get {
                object obj = ResourceManager.GetObject("exit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap exitword_icon_16 {
            get {
                object obj = ResourceManager.GetObject("exitword_icon_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap exitword_icon_161 {
            get {
                object obj = ResourceManager.GetObject("exitword_icon_161", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ExpectedWaitTime {
            get {
                return ResourceManager.GetString("ExpectedWaitTime", resourceCulture);
            }
        }
        
        public static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap export1 {
            get {
                object obj = ResourceManager.GetObject("export1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Extension {
            get {
                return ResourceManager.GetString("Extension", resourceCulture);
            }
        }
        
        public static string ExtensionDivision {
            get {
                return ResourceManager.GetString("ExtensionDivision", resourceCulture);
            }
        }
        
        public static string ExtensionDivisions {
            get {
                return ResourceManager.GetString("ExtensionDivisions", resourceCulture);
            }
        }
        
        public static string ExtensionGroup {
            get {
                return ResourceManager.GetString("ExtensionGroup", resourceCulture);
            }
        }
        
        public static string ExtensionGroups {
            get {
                return ResourceManager.GetString("ExtensionGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap extensionIcon16x16 {
            get {
                object obj = ResourceManager.GetObject("extensionIcon16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap extensionIcon16x16_Historical {
            get {
                object obj = ResourceManager.GetObject("extensionIcon16x16_Historical", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap extensionIcon32x32 {
            get {
                object obj = ResourceManager.GetObject("extensionIcon32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ExtensionNumbersIncrement {
            get {
                return ResourceManager.GetString("ExtensionNumbersIncrement", resourceCulture);
            }
        }
        
        public static string ExtensionNumbersStart {
            get {
                return ResourceManager.GetString("ExtensionNumbersStart", resourceCulture);
            }
        }
        
        public static string Extensions {
            get {
                return ResourceManager.GetString("Extensions", resourceCulture);
            }
        }
        
        public static string ExtType {
            get {
                return ResourceManager.GetString("ExtType", resourceCulture);
            }
        }
        
        public static string Fail {
            get {
                return ResourceManager.GetString("Fail", resourceCulture);
            }
        }
        
        public static string Failed {
            get {
                return ResourceManager.GetString("Failed", resourceCulture);
            }
        }
        
        public static string FailOver {
            get {
                return ResourceManager.GetString("FailOver", resourceCulture);
            }
        }
        
        public static string FailoverMediaServer {
            get {
                return ResourceManager.GetString("FailoverMediaServer", resourceCulture);
            }
        }
        
        public static string FailOverName {
            get {
                return ResourceManager.GetString("FailOverName", resourceCulture);
            }
        }
        
        public static string Failure {
            get {
                return ResourceManager.GetString("Failure", resourceCulture);
            }
        }
        
        public static string False {
            get {
                return ResourceManager.GetString("False", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap fax {
            get {
                object obj = ResourceManager.GetObject("fax", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap fax16x16 {
            get {
                object obj = ResourceManager.GetObject("fax16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap fax24x24 {
            get {
                object obj = ResourceManager.GetObject("fax24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap fax32x32 {
            get {
                object obj = ResourceManager.GetObject("fax32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap fax32x32blackx {
            get {
                object obj = ResourceManager.GetObject("fax32x32blackx", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap fax32x32redx {
            get {
                object obj = ResourceManager.GetObject("fax32x32redx", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap fax48x48 {
            get {
                object obj = ResourceManager.GetObject("fax48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string FaxNumber {
            get {
                return ResourceManager.GetString("FaxNumber", resourceCulture);
            }
        }
        
        public static string FaxPresence {
            get {
                return ResourceManager.GetString("FaxPresence", resourceCulture);
            }
        }
        
        public static string FaxProvider {
            get {
                return ResourceManager.GetString("FaxProvider", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap feed_icon_28x28 {
            get {
                object obj = ResourceManager.GetObject("feed_icon_28x28", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Feedback {
            get {
                return ResourceManager.GetString("Feedback", resourceCulture);
            }
        }
        
        public static string FifteenAndThirty {
            get {
                return ResourceManager.GetString("FifteenAndThirty", resourceCulture);
            }
        }
        
        public static string File {
            get {
                return ResourceManager.GetString("File", resourceCulture);
            }
        }
        
        public static string FileExportedSuccessfully {
            get {
                return ResourceManager.GetString("FileExportedSuccessfully", resourceCulture);
            }
        }
        
        public static string FileExportedSuccessfullyCaption {
            get {
                return ResourceManager.GetString("FileExportedSuccessfullyCaption", resourceCulture);
            }
        }
        
        public static string FileExtension {
            get {
                return ResourceManager.GetString("FileExtension", resourceCulture);
            }
        }
        
        public static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }
        
        public static string FileNotSaved {
            get {
                return ResourceManager.GetString("FileNotSaved", resourceCulture);
            }
        }
        
        public static string FileNotSaved_Title {
            get {
                return ResourceManager.GetString("FileNotSaved_Title", resourceCulture);
            }
        }
        
        public static string FilterByAgent {
            get {
                return ResourceManager.GetString("FilterByAgent", resourceCulture);
            }
        }
        
        public static string FilterByCallbackInbound {
            get {
                return ResourceManager.GetString("FilterByCallbackInbound", resourceCulture);
            }
        }
        
        public static string FilterByCallbackOutbound {
            get {
                return ResourceManager.GetString("FilterByCallbackOutbound", resourceCulture);
            }
        }
        
        public static string FilterByChat {
            get {
                return ResourceManager.GetString("FilterByChat", resourceCulture);
            }
        }
        
        public static string FilterByChatAgent {
            get {
                return ResourceManager.GetString("FilterByChatAgent", resourceCulture);
            }
        }
        
        public static string FilterByChatInbound {
            get {
                return ResourceManager.GetString("FilterByChatInbound", resourceCulture);
            }
        }
        
        public static string FilterByChatInqueue {
            get {
                return ResourceManager.GetString("FilterByChatInqueue", resourceCulture);
            }
        }
        
        public static string FilterByChatOutbound {
            get {
                return ResourceManager.GetString("FilterByChatOutbound", resourceCulture);
            }
        }
        
        public static string FilterByChatResponse {
            get {
                return ResourceManager.GetString("FilterByChatResponse", resourceCulture);
            }
        }
        
        public static string FilterByCustom {
            get {
                return ResourceManager.GetString("FilterByCustom", resourceCulture);
            }
        }
        
        public static string FilterByEmail {
            get {
                return ResourceManager.GetString("FilterByEmail", resourceCulture);
            }
        }
        
        public static string FilterByEmailAgent {
            get {
                return ResourceManager.GetString("FilterByEmailAgent", resourceCulture);
            }
        }
        
        public static string FilterByEmailInbound {
            get {
                return ResourceManager.GetString("FilterByEmailInbound", resourceCulture);
            }
        }
        
        public static string FilterByEmailInqueue {
            get {
                return ResourceManager.GetString("FilterByEmailInqueue", resourceCulture);
            }
        }
        
        public static string FilterByEmailOutbound {
            get {
                return ResourceManager.GetString("FilterByEmailOutbound", resourceCulture);
            }
        }
        
        public static string FilterByEmailResponse {
            get {
                return ResourceManager.GetString("FilterByEmailResponse", resourceCulture);
            }
        }
        
        public static string FilterByFaxInbound {
            get {
                return ResourceManager.GetString("FilterByFaxInbound", resourceCulture);
            }
        }
        
        public static string FilterByFaxInqueue {
            get {
                return ResourceManager.GetString("FilterByFaxInqueue", resourceCulture);
            }
        }
        
        public static string FilterByFaxOutbound {
            get {
                return ResourceManager.GetString("FilterByFaxOutbound", resourceCulture);
            }
        }
        
        public static string FilterByFaxResponse {
            get {
                return ResourceManager.GetString("FilterByFaxResponse", resourceCulture);
            }
        }
        
        public static string FilterByHPiQ {
            get {
                return ResourceManager.GetString("FilterByHPiQ", resourceCulture);
            }
        }
        
        public static string FilterByInqeue {
            get {
                return ResourceManager.GetString("FilterByInqeue", resourceCulture);
            }
        }
        
        public static string FilterByInqueue {
            get {
                return ResourceManager.GetString("FilterByInqueue", resourceCulture);
            }
        }
        
        public static string FilterByLyncCallbackInbound {
            get {
                return ResourceManager.GetString("FilterByLyncCallbackInbound", resourceCulture);
            }
        }
        
        public static string FilterByLyncInbound {
            get {
                return ResourceManager.GetString("FilterByLyncInbound", resourceCulture);
            }
        }
        
        public static string FilterByLyncManagement {
            get {
                return ResourceManager.GetString("FilterByLyncManagement", resourceCulture);
            }
        }
        
        public static string FilterByLyncOutbound {
            get {
                return ResourceManager.GetString("FilterByLyncOutbound", resourceCulture);
            }
        }
        
        public static string FilterByLyncRad {
            get {
                return ResourceManager.GetString("FilterByLyncRad", resourceCulture);
            }
        }
        
        public static string FilterByManagement {
            get {
                return ResourceManager.GetString("FilterByManagement", resourceCulture);
            }
        }
        
        public static string FilterByMedia {
            get {
                return ResourceManager.GetString("FilterByMedia", resourceCulture);
            }
        }
        
        public static string FilterByOpenMedia {
            get {
                return ResourceManager.GetString("FilterByOpenMedia", resourceCulture);
            }
        }
        
        public static string FilterByOutbound {
            get {
                return ResourceManager.GetString("FilterByOutbound", resourceCulture);
            }
        }
        
        public static string FilterByPath {
            get {
                return ResourceManager.GetString("FilterByPath", resourceCulture);
            }
        }
        
        public static string FilterByPorts {
            get {
                return ResourceManager.GetString("FilterByPorts", resourceCulture);
            }
        }
        
        public static string FilterByRad {
            get {
                return ResourceManager.GetString("FilterByRad", resourceCulture);
            }
        }
        
        public static string FilterByRingGroup {
            get {
                return ResourceManager.GetString("FilterByRingGroup", resourceCulture);
            }
        }
        
        public static string FilterBySms {
            get {
                return ResourceManager.GetString("FilterBySms", resourceCulture);
            }
        }
        
        public static string FilterBySMSInbound {
            get {
                return ResourceManager.GetString("FilterBySMSInbound", resourceCulture);
            }
        }
        
        public static string FilterBySMSInqueue {
            get {
                return ResourceManager.GetString("FilterBySMSInqueue", resourceCulture);
            }
        }
        
        public static string FilterBySMSOutbound {
            get {
                return ResourceManager.GetString("FilterBySMSOutbound", resourceCulture);
            }
        }
        
        public static string FilterBySMSResponse {
            get {
                return ResourceManager.GetString("FilterBySMSResponse", resourceCulture);
            }
        }
        
        public static string FilterBySystem {
            get {
                return ResourceManager.GetString("FilterBySystem", resourceCulture);
            }
        }
        
        public static string FilterByUPiQ {
            get {
                return ResourceManager.GetString("FilterByUPiQ", resourceCulture);
            }
        }
        
        public static string FilterByVoice {
            get {
                return ResourceManager.GetString("FilterByVoice", resourceCulture);
            }
        }
        
        public static string FilterByVoiceExtensions {
            get {
                return ResourceManager.GetString("FilterByVoiceExtensions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap find {
            get {
                object obj = ResourceManager.GetObject("find", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap find_next {
            get {
                object obj = ResourceManager.GetObject("find_next", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap find_previous {
            get {
                object obj = ResourceManager.GetObject("find_previous", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Finish {
            get {
                return ResourceManager.GetString("Finish", resourceCulture);
            }
        }
        
        public static string FirstCost {
            get {
                return ResourceManager.GetString("FirstCost", resourceCulture);
            }
        }
        
        public static string FirstCostInterval {
            get {
                return ResourceManager.GetString("FirstCostInterval", resourceCulture);
            }
        }
        
        public static string FirstIncrementCost {
            get {
                return ResourceManager.GetString("FirstIncrementCost", resourceCulture);
            }
        }
        
        public static string FirstIncrementSeconds {
            get {
                return ResourceManager.GetString("FirstIncrementSeconds", resourceCulture);
            }
        }
        
        public static string FirstName {
            get {
                return ResourceManager.GetString("FirstName", resourceCulture);
            }
        }
        
        public static string FixedAnnualAmount {
            get {
                return ResourceManager.GetString("FixedAnnualAmount", resourceCulture);
            }
        }
        
        public static string FixedAnnualAmountAccrualMethod {
            get {
                return ResourceManager.GetString("FixedAnnualAmountAccrualMethod", resourceCulture);
            }
        }
        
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
        
        public static string FKCallVariable {
            get {
                return ResourceManager.GetString("FKCallVariable", resourceCulture);
            }
        }
        
        public static string FKExtensionType {
            get {
                return ResourceManager.GetString("FKExtensionType", resourceCulture);
            }
        }
        
        public static string FKNode {
            get {
                return ResourceManager.GetString("FKNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap folderIcon16x16 {
            get {
                object obj = ResourceManager.GetObject("folderIcon16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string FollowingQueuesUseThisAnnouncement {
            get {
                return ResourceManager.GetString("FollowingQueuesUseThisAnnouncement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap forbidden16x16 {
            get {
                object obj = ResourceManager.GetObject("forbidden16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap forbidden24x24 {
            get {
                object obj = ResourceManager.GetObject("forbidden24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ForceClassCodeEntry {
            get {
                return ResourceManager.GetString("ForceClassCodeEntry", resourceCulture);
            }
        }
        
        public static string FoundNumberActivities {
            get {
                return ResourceManager.GetString("FoundNumberActivities", resourceCulture);
            }
        }
        
        public static string FourHours {
            get {
                return ResourceManager.GetString("FourHours", resourceCulture);
            }
        }
        
        public static string FQDN {
            get {
                return ResourceManager.GetString("FQDN", resourceCulture);
            }
        }
        
        public static string FQDNFullyQualifiedDomainName {
            get {
                return ResourceManager.GetString("FQDNFullyQualifiedDomainName", resourceCulture);
            }
        }
        
        public static string FrenchCanada {
            get {
                return ResourceManager.GetString("FrenchCanada", resourceCulture);
            }
        }
        
        public static string FrenchEurope {
            get {
                return ResourceManager.GetString("FrenchEurope", resourceCulture);
            }
        }
        
        public static string Friday {
            get {
                return ResourceManager.GetString("Friday", resourceCulture);
            }
        }
        
        public static string FriEndTime {
            get {
                return ResourceManager.GetString("FriEndTime", resourceCulture);
            }
        }
        
        public static string FriStartTime {
            get {
                return ResourceManager.GetString("FriStartTime", resourceCulture);
            }
        }
        
        public static string FromAddress {
            get {
                return ResourceManager.GetString("FromAddress", resourceCulture);
            }
        }
        
        public static string FromEmailAddress {
            get {
                return ResourceManager.GetString("FromEmailAddress", resourceCulture);
            }
        }
        
        public static string FromName {
            get {
                return ResourceManager.GetString("FromName", resourceCulture);
            }
        }
        
        public static string Full {
            get {
                return ResourceManager.GetString("Full", resourceCulture);
            }
        }
        
        public static string FullTime {
            get {
                return ResourceManager.GetString("FullTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap funnel {
            get {
                object obj = ResourceManager.GetObject("funnel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Gateway {
            get {
                return ResourceManager.GetString("Gateway", resourceCulture);
            }
        }
        
        public static string GatewayID {
            get {
                return ResourceManager.GetString("GatewayID", resourceCulture);
            }
        }
        
        public static string GatewayMediaServer {
            get {
                return ResourceManager.GetString("GatewayMediaServer", resourceCulture);
            }
        }
        
        public static string GatewayMediaServerRefId {
            get {
                return ResourceManager.GetString("GatewayMediaServerRefId", resourceCulture);
            }
        }
        
        public static string Gateways {
            get {
                return ResourceManager.GetString("Gateways", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap gear_time {
            get {
                object obj = ResourceManager.GetObject("gear_time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string GeneratedAfterSave {
            get {
                return ResourceManager.GetString("GeneratedAfterSave", resourceCulture);
            }
        }
        
        public static string GenerateRandomPassword {
            get {
                return ResourceManager.GetString("GenerateRandomPassword", resourceCulture);
            }
        }
        
        public static string Generating {
            get {
                return ResourceManager.GetString("Generating", resourceCulture);
            }
        }
        
        public static string GeneratingReportMessage {
            get {
                return ResourceManager.GetString("GeneratingReportMessage", resourceCulture);
            }
        }
        
        public static string GenericError {
            get {
                return ResourceManager.GetString("GenericError", resourceCulture);
            }
        }
        
        public static string GettingStartedDescription {
            get {
                return ResourceManager.GetString("GettingStartedDescription", resourceCulture);
            }
        }
        
        public static string GettingStartedGuide {
            get {
                return ResourceManager.GetString("GettingStartedGuide", resourceCulture);
            }
        }
        
        public static string GettingStartedTitle {
            get {
                return ResourceManager.GetString("GettingStartedTitle", resourceCulture);
            }
        }
        
        public static string GmailOAuthMailServer {
            get {
                return ResourceManager.GetString("GmailOAuthMailServer", resourceCulture);
            }
        }
        
        public static string GoToDisplayName {
            get {
                return ResourceManager.GetString("GoToDisplayName", resourceCulture);
            }
        }
        
        public static string Gradient {
            get {
                return ResourceManager.GetString("Gradient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap gradientSymbolLargeIcon {
            get {
                object obj = ResourceManager.GetObject("gradientSymbolLargeIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap gradientSymbolSmallIcon {
            get {
                object obj = ResourceManager.GetObject("gradientSymbolSmallIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap greenarrow {
            get {
                object obj = ResourceManager.GetObject("greenarrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap greenarrowOverCallType {
            get {
                object obj = ResourceManager.GetObject("greenarrowOverCallType", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Greeting_Text {
            get {
                return ResourceManager.GetString("Greeting_Text", resourceCulture);
            }
        }
        
        public static string Group {
            get {
                return ResourceManager.GetString("Group", resourceCulture);
            }
        }
        
        public static string GroupedBy {
            get {
                return ResourceManager.GetString("GroupedBy", resourceCulture);
            }
        }
        
        public static string GroupQueueConditions {
            get {
                return ResourceManager.GetString("GroupQueueConditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap groupSymbolLargeIcon {
            get {
                object obj = ResourceManager.GetObject("groupSymbolLargeIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap groupSymbolSmallIcon {
            get {
                object obj = ResourceManager.GetObject("groupSymbolSmallIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Handle {
            get {
                return ResourceManager.GetString("Handle", resourceCulture);
            }
        }
        
        public static string HasBusinessEditionIntegratedClientLicense {
            get {
                return ResourceManager.GetString("HasBusinessEditionIntegratedClientLicense", resourceCulture);
            }
        }
        
        public static string HasBusinessEditionLicenseForScreenPop {
            get {
                return ResourceManager.GetString("HasBusinessEditionLicenseForScreenPop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap headset {
            get {
                object obj = ResourceManager.GetObject("headset", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap headset32x32 {
            get {
                object obj = ResourceManager.GetObject("headset32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap headset32x32blackx {
            get {
                object obj = ResourceManager.GetObject("headset32x32blackx", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
