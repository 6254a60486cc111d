// The members of YourSiteExplorer.Properties.Resources from "DuplicationDigitPatternTitle" to "ErrorMediaServerEndpointInUse"
// that the code reads and whose designer piece is missing: strings from Resources.resx, images (none embedded) give null; and the strings and images below, from EditCategories to elements_selection, that the pages and MainForm read.
namespace YourSiteExplorer.Properties {
    
    
    public partial class Resources {
        
        public static string DuplicationDigitPatternTitle {
            get {
                return ResourceManager.GetString("DuplicationDigitPatternTitle", resourceCulture);
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        public static string EmailTemplateAttachmentDescription {
            get {
                return ResourceManager.GetString("EmailTemplateAttachmentDescription", resourceCulture);
            }
        }
        
        public static string EmailTemplateBccFieldDescription {
            get {
                return ResourceManager.GetString("EmailTemplateBccFieldDescription", resourceCulture);
            }
        }
        
        public static string EmailTemplateBodyDescription {
            get {
                return ResourceManager.GetString("EmailTemplateBodyDescription", resourceCulture);
            }
        }
        
        public static string EmailTemplateCcFieldDescription {
            get {
                return ResourceManager.GetString("EmailTemplateCcFieldDescription", resourceCulture);
            }
        }
        
        public static string EmailTemplateFromFieldDescription {
            get {
                return ResourceManager.GetString("EmailTemplateFromFieldDescription", resourceCulture);
            }
        }
        
        public static string EmailTemplateGeneralDescription {
            get {
                return ResourceManager.GetString("EmailTemplateGeneralDescription", resourceCulture);
            }
        }
        
        public static string EmailTemplatePriorityDescription {
            get {
                return ResourceManager.GetString("EmailTemplatePriorityDescription", resourceCulture);
            }
        }
        
        public static string EmailTemplateSubjectDescription {
            get {
                return ResourceManager.GetString("EmailTemplateSubjectDescription", resourceCulture);
            }
        }
        
        public static string EmailTemplateToFieldDescription {
            get {
                return ResourceManager.GetString("EmailTemplateToFieldDescription", resourceCulture);
            }
        }
        
        public static string Employee {
            get {
                return ResourceManager.GetString("Employee", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Employee24x24 {
            get {
                object obj = ResourceManager.GetObject("Employee24x24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string EmployeeDivisions {
            get {
                return ResourceManager.GetString("EmployeeDivisions", resourceCulture);
            }
        }
        
        public static string EmployeeGroups {
            get {
                return ResourceManager.GetString("EmployeeGroups", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap EmployeeGroups16x16 {
            get {
                object obj = ResourceManager.GetObject("EmployeeGroups16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap EmployeeGroups24x24 {
            get {
                object obj = ResourceManager.GetObject("EmployeeGroups24x24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Employees {
            get {
                return ResourceManager.GetString("Employees", resourceCulture);
            }
        }
        
        public static string EmptyAccountCodeCategory {
            get {
                return ResourceManager.GetString("EmptyAccountCodeCategory", resourceCulture);
            }
        }
        
        public static string Enterprise {
            get {
                return ResourceManager.GetString("Enterprise", resourceCulture);
            }
        }
        
        public static string EnterpriseAdminRequired {
            get {
                return ResourceManager.GetString("EnterpriseAdminRequired", resourceCulture);
            }
        }
        
        public static string Entry {
            get {
                return ResourceManager.GetString("Entry", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Eraser16x16 {
            get {
                object obj = ResourceManager.GetObject("Eraser16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap EraserDisabled {
            get {
                object obj = ResourceManager.GetObject("EraserDisabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ErrorAgentGroupUsedByQueue {
            get {
                return ResourceManager.GetString("ErrorAgentGroupUsedByQueue", resourceCulture);
            }
        }
        
        public static string ErrorAgentLoggedIn {
            get {
                return ResourceManager.GetString("ErrorAgentLoggedIn", resourceCulture);
            }
        }
        
        public static string ErrorBadFailOver {
            get {
                return ResourceManager.GetString("ErrorBadFailOver", resourceCulture);
            }
        }
        
        public static string ErrorBadPrimaryAgentGroup {
            get {
                return ResourceManager.GetString("ErrorBadPrimaryAgentGroup", resourceCulture);
            }
        }
        
        public static string ErrorBlankMediaServerPassword {
            get {
                return ResourceManager.GetString("ErrorBlankMediaServerPassword", resourceCulture);
            }
        }
        
        public static string ErrorBlankMediaServerUsername {
            get {
                return ResourceManager.GetString("ErrorBlankMediaServerUsername", resourceCulture);
            }
        }
        
        public static string ErrorCAImportCallTypeName {
            get {
                return ResourceManager.GetString("ErrorCAImportCallTypeName", resourceCulture);
            }
        }
        
        public static string ErrorCAImportFailed {
            get {
                return ResourceManager.GetString("ErrorCAImportFailed", resourceCulture);
            }
        }
        
        public static string ErrorChangingExtensionType {
            get {
                return ResourceManager.GetString("ErrorChangingExtensionType", resourceCulture);
            }
        }
        
        public static string ErrorConvertingWavFileCaption {
            get {
                return ResourceManager.GetString("ErrorConvertingWavFileCaption", resourceCulture);
            }
        }
        
        public static string ErrorConvertingWavFileTitle {
            get {
                return ResourceManager.GetString("ErrorConvertingWavFileTitle", resourceCulture);
            }
        }
        
        public static string ErrorDialableInUse {
            get {
                return ResourceManager.GetString("ErrorDialableInUse", resourceCulture);
            }
        }
        
        public static string ErrorDigitPatternValidationRule {
            get {
                return ResourceManager.GetString("ErrorDigitPatternValidationRule", resourceCulture);
            }
        }
        
        public static string ErrorDuplicateEmail {
            get {
                return ResourceManager.GetString("ErrorDuplicateEmail", resourceCulture);
            }
        }
        
        public static string ErrorDuplicateEntry {
            get {
                return ResourceManager.GetString("ErrorDuplicateEntry", resourceCulture);
            }
        }
        
        public static string ErrorDuplicateIPAddress {
            get {
                return ResourceManager.GetString("ErrorDuplicateIPAddress", resourceCulture);
            }
        }
        
        public static string ErrorDuplicateURI {
            get {
                return ResourceManager.GetString("ErrorDuplicateURI", resourceCulture);
            }
        }
        
        public static string ErrorEmailBccRecipientsAreInvalid {
            get {
                return ResourceManager.GetString("ErrorEmailBccRecipientsAreInvalid", resourceCulture);
            }
        }
        
        public static string ErrorEmailCcRecipientsAreInvalid {
            get {
                return ResourceManager.GetString("ErrorEmailCcRecipientsAreInvalid", resourceCulture);
            }
        }
        
        public static string ErrorEmailFromRecipientsAreInvalid {
            get {
                return ResourceManager.GetString("ErrorEmailFromRecipientsAreInvalid", resourceCulture);
            }
        }
        
        public static string ErrorEmailToRecipientsAreInvalid {
            get {
                return ResourceManager.GetString("ErrorEmailToRecipientsAreInvalid", resourceCulture);
            }
        }
        
        public static string ErrorEmptyAgentGroup {
            get {
                return ResourceManager.GetString("ErrorEmptyAgentGroup", resourceCulture);
            }
        }
        
        public static string ErrorExceedPortVirtualIdentifier {
            get {
                return ResourceManager.GetString("ErrorExceedPortVirtualIdentifier", resourceCulture);
            }
        }
        
        public static string ErrorExceedRemoteServerLicenses {
            get {
                return ResourceManager.GetString("ErrorExceedRemoteServerLicenses", resourceCulture);
            }
        }
        
        public static string ErrorExportCAFailed {
            get {
                return ResourceManager.GetString("ErrorExportCAFailed", resourceCulture);
            }
        }
        
        public static string ErrorGatewayUniqueness {
            get {
                return ResourceManager.GetString("ErrorGatewayUniqueness", resourceCulture);
            }
        }
        
        public static string ErrorGroupParticipationOverflowFormat {
            get {
                return ResourceManager.GetString("ErrorGroupParticipationOverflowFormat", resourceCulture);
            }
        }
        
        public static string ErrorHuntGroupTypeChange {
            get {
                return ResourceManager.GetString("ErrorHuntGroupTypeChange", resourceCulture);
            }
        }
        
        public static string ErrorImportCSV {
            get {
                return ResourceManager.GetString("ErrorImportCSV", resourceCulture);
            }
        }
        
        public static string ErrorImportCSVEmpty {
            get {
                return ResourceManager.GetString("ErrorImportCSVEmpty", resourceCulture);
            }
        }
        
        public static string ErrorImportCSVEmptyTitle {
            get {
                return ResourceManager.GetString("ErrorImportCSVEmptyTitle", resourceCulture);
            }
        }
        
        public static string ErrorImportCSVLine {
            get {
                return ResourceManager.GetString("ErrorImportCSVLine", resourceCulture);
            }
        }
        
        public static string ErrorImportCSVValidationHeader {
            get {
                return ResourceManager.GetString("ErrorImportCSVValidationHeader", resourceCulture);
            }
        }
        
        public static string ErrorImportingMultitenant {
            get {
                return ResourceManager.GetString("ErrorImportingMultitenant", resourceCulture);
            }
        }
        
        public static string ErrorInvalidEmail {
            get {
                return ResourceManager.GetString("ErrorInvalidEmail", resourceCulture);
            }
        }
        
        public static string ErrorInvalidIPAddressOrDNS {
            get {
                return ResourceManager.GetString("ErrorInvalidIPAddressOrDNS", resourceCulture);
            }
        }
        
        public static string ErrorInvalidURI {
            get {
                return ResourceManager.GetString("ErrorInvalidURI", resourceCulture);
            }
        }
        
        public static string ErrorMediaInUseException {
            get {
                return ResourceManager.GetString("ErrorMediaInUseException", resourceCulture);
            }
        }
        
        public static string ErrorMediaServerCommuncationProblemCheckIpAddress {
            get {
                return ResourceManager.GetString("ErrorMediaServerCommuncationProblemCheckIpAddress", resourceCulture);
            }
        }
        
        public static string ErrorMediaServerConfiguration {
            get {
                return ResourceManager.GetString("ErrorMediaServerConfiguration", resourceCulture);
            }
        }
        
        public static string ErrorMediaServerCredentialsProblemVerifyConnection {
            get {
                return ResourceManager.GetString("ErrorMediaServerCredentialsProblemVerifyConnection", resourceCulture);
            }
        }
        
        public static string ErrorMediaServerEndpointInUse {
            get {
                return ResourceManager.GetString("ErrorMediaServerEndpointInUse", resourceCulture);
            }
        }
        
        public static string Error_Title {
            get {
                return ResourceManager.GetString("Error_Title", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap edit16x16 {
            get {
                object obj = ResourceManager.GetObject("edit16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap employeeIcon16x16 {
            get {
                object obj = ResourceManager.GetObject("employeeIcon16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap enterpriseIcon16x16 {
            get {
                object obj = ResourceManager.GetObject("enterpriseIcon16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string EditCategories {
            get {
                return ResourceManager.GetString("EditCategories", resourceCulture);
            }
        }
        
        public static string EmailAddress {
            get {
                return ResourceManager.GetString("EmailAddress", resourceCulture);
            }
        }
        
        public static string EmailPresence {
            get {
                return ResourceManager.GetString("EmailPresence", resourceCulture);
            }
        }
        
        public static string EmployeeGroup {
            get {
                return ResourceManager.GetString("EmployeeGroup", resourceCulture);
            }
        }
        
        public static string EmployeeLicensingError {
            get {
                return ResourceManager.GetString("EmployeeLicensingError", resourceCulture);
            }
        }
        
        public static string EnterAMessage {
            get {
                return ResourceManager.GetString("EnterAMessage", resourceCulture);
            }
        }
        
        public static string EnterAQuestion {
            get {
                return ResourceManager.GetString("EnterAQuestion", resourceCulture);
            }
        }
        
        public static string EnterpriseStatus {
            get {
                return ResourceManager.GetString("EnterpriseStatus", resourceCulture);
            }
        }
        
        public static string Error_DBCredentialsText {
            get {
                return ResourceManager.GetString("Error_DBCredentialsText", resourceCulture);
            }
        }
        
        public static string Error_DBExecuteParameter {
            get {
                return ResourceManager.GetString("Error_DBExecuteParameter", resourceCulture);
            }
        }
        
        public static string Error_NotFoundSubroutine {
            get {
                return ResourceManager.GetString("Error_NotFoundSubroutine", resourceCulture);
            }
        }
        
        public static string Error_SelectDataProviderNoWriteSupport {
            get {
                return ResourceManager.GetString("Error_SelectDataProviderNoWriteSupport", resourceCulture);
            }
        }
        
        public static string Error_SelectDataProviderText {
            get {
                return ResourceManager.GetString("Error_SelectDataProviderText", resourceCulture);
            }
        }
        
        public static string Error_SelectExecutionProcess {
            get {
                return ResourceManager.GetString("Error_SelectExecutionProcess", resourceCulture);
            }
        }
        
        public static string Error_SelectManagementSubroutine {
            get {
                return ResourceManager.GetString("Error_SelectManagementSubroutine", resourceCulture);
            }
        }
        
        public static string Error_SelectSubroutine {
            get {
                return ResourceManager.GetString("Error_SelectSubroutine", resourceCulture);
            }
        }
        
        public static string ErrorAgentGroupQuickSetupMediaServerEmpty {
            get {
                return ResourceManager.GetString("ErrorAgentGroupQuickSetupMediaServerEmpty", resourceCulture);
            }
        }
        
        public static string ErrorAgentGroupQuickSetupReportingIdNotUnique {
            get {
                return ResourceManager.GetString("ErrorAgentGroupQuickSetupReportingIdNotUnique", resourceCulture);
            }
        }
        
        public static string ErrorCannotDeleteDefaultWorkload {
            get {
                return ResourceManager.GetString("ErrorCannotDeleteDefaultWorkload", resourceCulture);
            }
        }
        
        public static string ErrorCannotDeleteEmployeeWithSupervisorEqualToItself {
            get {
                return ResourceManager.GetString("ErrorCannotDeleteEmployeeWithSupervisorEqualToItself", resourceCulture);
            }
        }
        
        public static string ErrorCannotDeleteLoggedInUser {
            get {
                return ResourceManager.GetString("ErrorCannotDeleteLoggedInUser", resourceCulture);
            }
        }
        
        public static string ErrorCannotDeleteSystemAccountCodes {
            get {
                return ResourceManager.GetString("ErrorCannotDeleteSystemAccountCodes", resourceCulture);
            }
        }
        
        public static string ErrorCannotDeleteSystemDndReasonCodes {
            get {
                return ResourceManager.GetString("ErrorCannotDeleteSystemDndReasonCodes", resourceCulture);
            }
        }
        
        public static string ErrorCannotDeleteSystemMakeBusyCode {
            get {
                return ResourceManager.GetString("ErrorCannotDeleteSystemMakeBusyCode", resourceCulture);
            }
        }
        
        public static string ErrorCantWriteToMediaDirectory {
            get {
                return ResourceManager.GetString("ErrorCantWriteToMediaDirectory", resourceCulture);
            }
        }
        
        public static string ErrorClusteredHotdeskAgentDelete {
            get {
                return ResourceManager.GetString("ErrorClusteredHotdeskAgentDelete", resourceCulture);
            }
        }
        
        public static string ErrorCommunication {
            get {
                return ResourceManager.GetString("ErrorCommunication", resourceCulture);
            }
        }
        
        public static string ErrorDeleteForeignKey {
            get {
                return ResourceManager.GetString("ErrorDeleteForeignKey", resourceCulture);
            }
        }
        
        public static string ErrorDeletingCurrentLoggedInEmployee {
            get {
                return ResourceManager.GetString("ErrorDeletingCurrentLoggedInEmployee", resourceCulture);
            }
        }
        
        public static string ErrorDeletingSong_Text {
            get {
                return ResourceManager.GetString("ErrorDeletingSong_Text", resourceCulture);
            }
        }
        
        public static string ErrorDialablePrePostFix {
            get {
                return ResourceManager.GetString("ErrorDialablePrePostFix", resourceCulture);
            }
        }
        
        public static string ErrorFriendlyMediaServerLicenseViolation {
            get {
                return ResourceManager.GetString("ErrorFriendlyMediaServerLicenseViolation", resourceCulture);
            }
        }
        
        public static string ErrorImportFailedCaption {
            get {
                return ResourceManager.GetString("ErrorImportFailedCaption", resourceCulture);
            }
        }
        
        public static string ErrorInvalidMultiSelectOperation {
            get {
                return ResourceManager.GetString("ErrorInvalidMultiSelectOperation", resourceCulture);
            }
        }
        
        public static string ErrorLoadingProviderInfo {
            get {
                return ResourceManager.GetString("ErrorLoadingProviderInfo", resourceCulture);
            }
        }
        
        public static string ErrorLoadingREST_Description {
            get {
                return ResourceManager.GetString("ErrorLoadingREST_Description", resourceCulture);
            }
        }
        
        public static string ErrorLoadingREST_Title {
            get {
                return ResourceManager.GetString("ErrorLoadingREST_Title", resourceCulture);
            }
        }
        
        public static string ErrorMediaServerCommuncationProblemVerifyConnection {
            get {
                return ResourceManager.GetString("ErrorMediaServerCommuncationProblemVerifyConnection", resourceCulture);
            }
        }
        
        public static string MessageCannotCloseTab {
            get {
                return ResourceManager.GetString("MessageCannotCloseTab", resourceCulture);
            }
        }
        
        public static string MessageDeletingItem {
            get {
                return ResourceManager.GetString("MessageDeletingItem", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Enterprise32x32 {
            get {
                object obj = ResourceManager.GetObject("Enterprise32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap element_new {
            get {
                object obj = ResourceManager.GetObject("element_new", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap element_previous {
            get {
                object obj = ResourceManager.GetObject("element_previous", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap element_selection {
            get {
                object obj = ResourceManager.GetObject("element_selection", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap elements_selection {
            get {
                object obj = ResourceManager.GetObject("elements_selection", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string EmployeeAccountCodeButtonToolTip {
            get {
                return ResourceManager.GetString("EmployeeAccountCodeButtonToolTip", resourceCulture);
            }
        }
        
        public static string EmployeeAssosiateAgent {
            get {
                return ResourceManager.GetString("EmployeeAssosiateAgent", resourceCulture);
            }
        }
        
        public static string EmployeeChatAgentButtonToolTip {
            get {
                return ResourceManager.GetString("EmployeeChatAgentButtonToolTip", resourceCulture);
            }
        }
        
        public static string EmployeeEmailAgentButtonToolTip {
            get {
                return ResourceManager.GetString("EmployeeEmailAgentButtonToolTip", resourceCulture);
            }
        }
        
        public static string EmployeeExtensionButtonToolTip {
            get {
                return ResourceManager.GetString("EmployeeExtensionButtonToolTip", resourceCulture);
            }
        }
        
        public static string EmployeeFaxAgentButtonToolTip {
            get {
                return ResourceManager.GetString("EmployeeFaxAgentButtonToolTip", resourceCulture);
            }
        }
        
        public static string EmployeeSmsAgentButtonToolTip {
            get {
                return ResourceManager.GetString("EmployeeSmsAgentButtonToolTip", resourceCulture);
            }
        }
        
        public static string EmployeeVoiceAgentButtonToolTip {
            get {
                return ResourceManager.GetString("EmployeeVoiceAgentButtonToolTip", resourceCulture);
            }
        }
        
        public static string ErrorDeletingDeviceCaption {
            get {
                return ResourceManager.GetString("ErrorDeletingDeviceCaption", resourceCulture);
            }
        }
        
        public static string ErrorDeletingDeviceMessage {
            get {
                return ResourceManager.GetString("ErrorDeletingDeviceMessage", resourceCulture);
            }
        }
        
        public static string Enable {
            get {
                return ResourceManager.GetString("Enable", resourceCulture);
            }
        }
        
        public static string EmployeeConfigurationError {
            get {
                return ResourceManager.GetString("EmployeeConfigurationError", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Error16x16 {
            get {
                object obj = ResourceManager.GetObject("Error16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap error {
            get {
                object obj = ResourceManager.GetObject("error", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
    }
}
