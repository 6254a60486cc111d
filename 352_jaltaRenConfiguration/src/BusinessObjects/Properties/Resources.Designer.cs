namespace jaltaRen.Configuration.BusinessObjects.Properties {
    public partial class Resources {

        public static string ContactName {
            get {
                return ResourceManager.GetString("ContactName", resourceCulture);
            }
        }
        
        public static string ContactReceivedTimeDescription {
            get {
                return ResourceManager.GetString("ContactReceivedTimeDescription", resourceCulture);
            }
        }
        
        public static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        public static string COR {
            get {
                return ResourceManager.GetString("COR", resourceCulture);
            }
        }
        
        public static string CORGroupInvalidRange {
            get {
                return ResourceManager.GetString("CORGroupInvalidRange", resourceCulture);
            }
        }
        
        public static string COS {
            get {
                return ResourceManager.GetString("COS", resourceCulture);
            }
        }
        
        public static string CosDefaultType_Agent {
            get {
                return ResourceManager.GetString("CosDefaultType_Agent", resourceCulture);
            }
        }
        
        public static string CosDefaultType_Extension {
            get {
                return ResourceManager.GetString("CosDefaultType_Extension", resourceCulture);
            }
        }
        
        public static string CosDefaultType_ExternalHotDeskUser {
            get {
                return ResourceManager.GetString("CosDefaultType_ExternalHotDeskUser", resourceCulture);
            }
        }

        public static string CosDefaultType_HuntGroup {
            get {
                return ResourceManager.GetString("CosDefaultType_HuntGroup", resourceCulture);
            }
        }
        
        public static string CosDefaultType_MessagingPort {
            get {
                return ResourceManager.GetString("CosDefaultType_MessagingPort", resourceCulture);
            }
        }
        
        public static string CosDefaultType_None {
            get {
                return ResourceManager.GetString("CosDefaultType_None", resourceCulture);
            }
        }
        
        public static string CosDefaultType_RadPort {
            get {
                return ResourceManager.GetString("CosDefaultType_RadPort", resourceCulture);
            }
        }
        
        public static string CosDefaultType_RingGroup {
            get {
                return ResourceManager.GetString("CosDefaultType_RingGroup", resourceCulture);
            }
        }
        
        public static string CostBoundaryCostSurcharge {
            get {
                return ResourceManager.GetString("CostBoundaryCostSurcharge", resourceCulture);
            }
        }
        
        public static string CostBoundaryDuration {
            get {
                return ResourceManager.GetString("CostBoundaryDuration", resourceCulture);
            }
        }
        
        public static string CostBoundaryPercentSurcharge {
            get {
                return ResourceManager.GetString("CostBoundaryPercentSurcharge", resourceCulture);
            }
        }
        
        public static string CostBoundarySeconds {
            get {
                return ResourceManager.GetString("CostBoundarySeconds", resourceCulture);
            }
        }
        
        public static string CostCeiling {
            get {
                return ResourceManager.GetString("CostCeiling", resourceCulture);
            }
        }
        
        public static string CostInterval {
            get {
                return ResourceManager.GetString("CostInterval", resourceCulture);
            }
        }
        
        public static string CouldNotDetectTrustedApplication {
            get {
                return ResourceManager.GetString("CouldNotDetectTrustedApplication", resourceCulture);
            }
        }
        
        public static string CouldNotRetrieveComputers {
            get {
                return ResourceManager.GetString("CouldNotRetrieveComputers", resourceCulture);
            }
        }
        
        public static string CouldNotRetrievePool {
            get {
                return ResourceManager.GetString("CouldNotRetrievePool", resourceCulture);
            }
        }
        
        public static string CouldNotRetrieveRBACUser {
            get {
                return ResourceManager.GetString("CouldNotRetrieveRBACUser", resourceCulture);
            }
        }
        
        public static string CouldNotRetrieveRegistrarPools {
            get {
                return ResourceManager.GetString("CouldNotRetrieveRegistrarPools", resourceCulture);
            }
        }
        
        public static string CouldNotRetrieveSite {
            get {
                return ResourceManager.GetString("CouldNotRetrieveSite", resourceCulture);
            }
        }
        
        public static string Country {
            get {
                return ResourceManager.GetString("Country", resourceCulture);
            }
        }
        
        public static string CountryCode {
            get {
                return ResourceManager.GetString("CountryCode", resourceCulture);
            }
        }
        
        public static string CreateCOSError {
            get {
                return ResourceManager.GetString("CreateCOSError", resourceCulture);
            }
        }
        
        public static string Created {
            get {
                return ResourceManager.GetString("Created", resourceCulture);
            }
        }
        
        public static string CreatedBy {
            get {
                return ResourceManager.GetString("CreatedBy", resourceCulture);
            }
        }
        
        public static string CreateNewCaseDescription {
            get {
                return ResourceManager.GetString("CreateNewCaseDescription", resourceCulture);
            }
        }
        
        public static string CSVImportExistingItemRules {
            get {
                return ResourceManager.GetString("CSVImportExistingItemRules", resourceCulture);
            }
        }
        
        public static string CSVImportNowhereToPutAgentGroups {
            get {
                return ResourceManager.GetString("CSVImportNowhereToPutAgentGroups", resourceCulture);
            }
        }
        
        public static string CTIMustBeValidString {
            get {
                return ResourceManager.GetString("CTIMustBeValidString", resourceCulture);
            }
        }
        
        public static string CTIToolkit {
            get {
                return ResourceManager.GetString("CTIToolkit", resourceCulture);
            }
        }
        
        public static string Custom_Text {
            get {
                return ResourceManager.GetString("Custom_Text", resourceCulture);
            }
        }

        public static string DatabaseType_AmazonSimpleDb {
            get {
                return ResourceManager.GetString("DatabaseType_AmazonSimpleDb", resourceCulture);
            }
        }
        
        public static string DatabaseType_Apis {
            get {
                return ResourceManager.GetString("DatabaseType_Apis", resourceCulture);
            }
        }

        public static string DatabaseType_AzureTableStorage {
            get {
                return ResourceManager.GetString("DatabaseType_AzureTableStorage", resourceCulture);
            }
        }

        public static string DatabaseType_CDataExcel {
            get {
                return ResourceManager.GetString("DatabaseType_CDataExcel", resourceCulture);
            }
        }

        public static string DatabaseType_DynamicsCRM {
            get {
                return ResourceManager.GetString("DatabaseType_DynamicsCRM", resourceCulture);
            }
        }

        public static string DatabaseType_DynamicsGp {
            get {
                return ResourceManager.GetString("DatabaseType_DynamicsGp", resourceCulture);
            }
        }

        public static string DatabaseType_DynamoDb {
            get {
                return ResourceManager.GetString("DatabaseType_DynamoDb", resourceCulture);
            }
        }

        public static string DatabaseType_Eloqua {
            get {
                return ResourceManager.GetString("DatabaseType_Eloqua", resourceCulture);
            }
        }
        
        public static string DatabaseType_Email {
            get {
                return ResourceManager.GetString("DatabaseType_Email", resourceCulture);
            }
        }
        
        public static string DatabaseType_ExactOnline {
            get {
                return ResourceManager.GetString("DatabaseType_ExactOnline", resourceCulture);
            }
        }
        
        public static string DatabaseType_ExcelServices {
            get {
                return ResourceManager.GetString("DatabaseType_ExcelServices", resourceCulture);
            }
        }

        public static string DatabaseType_Facebook {
            get {
                return ResourceManager.GetString("DatabaseType_Facebook", resourceCulture);
            }
        }
        
        public static string DatabaseType_Freshbooks {
            get {
                return ResourceManager.GetString("DatabaseType_Freshbooks", resourceCulture);
            }
        }

        public static string DatabaseType_Gmail {
            get {
                return ResourceManager.GetString("DatabaseType_Gmail", resourceCulture);
            }
        }
        
        public static string DatabaseType_GoogleAnalytics {
            get {
                return ResourceManager.GetString("DatabaseType_GoogleAnalytics", resourceCulture);
            }
        }
        
        public static string DatabaseType_GoogleApps {
            get {
                return ResourceManager.GetString("DatabaseType_GoogleApps", resourceCulture);
            }
        }

        public static string DatabaseType_GoogleSpreadsheets {
            get {
                return ResourceManager.GetString("DatabaseType_GoogleSpreadsheets", resourceCulture);
            }
        }

        public static string DatabaseType_Hpcc {
            get {
                return ResourceManager.GetString("DatabaseType_Hpcc", resourceCulture);
            }
        }

        public static string DatabaseType_HubSpot {
            get {
                return ResourceManager.GetString("DatabaseType_HubSpot", resourceCulture);
            }
        }

        public static string DatabaseType_Ldap {
            get {
                return ResourceManager.GetString("DatabaseType_Ldap", resourceCulture);
            }
        }
        
        public static string DatabaseType_Marketo {
            get {
                return ResourceManager.GetString("DatabaseType_Marketo", resourceCulture);
            }
        }

        public static string DatabaseType_MSSQL {
            get {
                return ResourceManager.GetString("DatabaseType_MSSQL", resourceCulture);
            }
        }

        public static string DatabaseType_NetSuite {
            get {
                return ResourceManager.GetString("DatabaseType_NetSuite", resourceCulture);
            }
        }

        public static string DatabaseType_OData {
            get {
                return ResourceManager.GetString("DatabaseType_OData", resourceCulture);
            }
        }

        public static string DatabaseType_ODBC {
            get {
                return ResourceManager.GetString("DatabaseType_ODBC", resourceCulture);
            }
        }

        public static string DatabaseType_Ofx {
            get {
                return ResourceManager.GetString("DatabaseType_Ofx", resourceCulture);
            }
        }
        
        public static string DatabaseType_Oracle {
            get {
                return ResourceManager.GetString("DatabaseType_Oracle", resourceCulture);
            }
        }
        
        public static string DatabaseType_PowerShell {
            get {
                return ResourceManager.GetString("DatabaseType_PowerShell", resourceCulture);
            }
        }
        
        public static string DatabaseType_QuickBooks {
            get {
                return ResourceManager.GetString("DatabaseType_QuickBooks", resourceCulture);
            }
        }
        
        public static string DatabaseType_QuickBooksOnline {
            get {
                return ResourceManager.GetString("DatabaseType_QuickBooksOnline", resourceCulture);
            }
        }
        
        public static string DatabaseType_QuickBooksPos {
            get {
                return ResourceManager.GetString("DatabaseType_QuickBooksPos", resourceCulture);
            }
        }

        public static string DatabaseType_Rss {
            get {
                return ResourceManager.GetString("DatabaseType_Rss", resourceCulture);
            }
        }

        public static string DatabaseType_Sage {
            get {
                return ResourceManager.GetString("DatabaseType_Sage", resourceCulture);
            }
        }

        public static string DatabaseType_Salesforce {
            get {
                return ResourceManager.GetString("DatabaseType_Salesforce", resourceCulture);
            }
        }

        public static string DatabaseType_SAP {
            get {
                return ResourceManager.GetString("DatabaseType_SAP", resourceCulture);
            }
        }

        public static string DatabaseType_SharePoint {
            get {
                return ResourceManager.GetString("DatabaseType_SharePoint", resourceCulture);
            }
        }

        public static string DatabaseType_SugarCrm {
            get {
                return ResourceManager.GetString("DatabaseType_SugarCrm", resourceCulture);
            }
        }

        public static string DatabaseType_Twitter {
            get {
                return ResourceManager.GetString("DatabaseType_Twitter", resourceCulture);
            }
        }

        public static string DatabaseType_Xero {
            get {
                return ResourceManager.GetString("DatabaseType_Xero", resourceCulture);
            }
        }
        
        public static string DateOrTimeRequired {
            get {
                return ResourceManager.GetString("DateOrTimeRequired", resourceCulture);
            }
        }
        
        public static string DateTimeCallbackPreferredDescription {
            get {
                return ResourceManager.GetString("DateTimeCallbackPreferredDescription", resourceCulture);
            }
        }
        
        public static string December {
            get {
                return ResourceManager.GetString("December", resourceCulture);
            }
        }
        
        public static string DefaultServerRequired {
            get {
                return ResourceManager.GetString("DefaultServerRequired", resourceCulture);
            }
        }
        
        public static string DemoExpired {
            get {
                return ResourceManager.GetString("DemoExpired", resourceCulture);
            }
        }

        public static string DependentFieldText {
            get {
                return ResourceManager.GetString("DependentFieldText", resourceCulture);
            }
        }
        
        public static string DeprecatedMediaServer {
            get {
                return ResourceManager.GetString("DeprecatedMediaServer", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string Description1 {
            get {
                return ResourceManager.GetString("Description1", resourceCulture);
            }
        }
        
        public static string DesktopIgniteDenied {
            get {
                return ResourceManager.GetString("DesktopIgniteDenied", resourceCulture);
            }
        }
        
        public static string DestinationQueueDescription {
            get {
                return ResourceManager.GetString("DestinationQueueDescription", resourceCulture);
            }
        }
        
        public static string Dialable {
            get {
                return ResourceManager.GetString("Dialable", resourceCulture);
            }
        }
        
        public static string DialableAndInterflowDnMustBeDifferent {
            get {
                return ResourceManager.GetString("DialableAndInterflowDnMustBeDifferent", resourceCulture);
            }
        }
        
        public static string DialableAndUnavailabeDnMustBeDifferent {
            get {
                return ResourceManager.GetString("DialableAndUnavailabeDnMustBeDifferent", resourceCulture);
            }
        }
        
        public static string DialingNumber {
            get {
                return ResourceManager.GetString("DialingNumber", resourceCulture);
            }
        }
        
        public static string DisableAppServerPort {
            get {
                return ResourceManager.GetString("DisableAppServerPort", resourceCulture);
            }
        }
        
        public static string DisablePort {
            get {
                return ResourceManager.GetString("DisablePort", resourceCulture);
            }
        }
        
        public static string DisplayName {
            get {
                return ResourceManager.GetString("DisplayName", resourceCulture);
            }
        }

        public static string Division_Text {
            get {
                return ResourceManager.GetString("Division_Text", resourceCulture);
            }
        }
        
        public static string DNIS_Text {
            get {
                return ResourceManager.GetString("DNIS_Text", resourceCulture);
            }
        }
        
        public static string DnisDescription {
            get {
                return ResourceManager.GetString("DnisDescription", resourceCulture);
            }
        }
        
        public static string DNISGroup_Text {
            get {
                return ResourceManager.GetString("DNISGroup_Text", resourceCulture);
            }
        }
        
        public static string Domain {
            get {
                return ResourceManager.GetString("Domain", resourceCulture);
            }
        }
        
        public static string DtmfReceiverUnavailableAction_Divert {
            get {
                return ResourceManager.GetString("DtmfReceiverUnavailableAction_Divert", resourceCulture);
            }
        }
        
        public static string DtmfReceiverUnavailableAction_PlayRecording {
            get {
                return ResourceManager.GetString("DtmfReceiverUnavailableAction_PlayRecording", resourceCulture);
            }
        }
        
        public static string DtmfReceiverUnavailableAction_Skip {
            get {
                return ResourceManager.GetString("DtmfReceiverUnavailableAction_Skip", resourceCulture);
            }
        }
        
        public static string AccountCode_Text {
            get {
                return ResourceManager.GetString("AccountCode_Text", resourceCulture);
            }
        }
        
        public static string AccountCodeGroup_Text {
            get {
                return ResourceManager.GetString("AccountCodeGroup_Text", resourceCulture);
            }
        }
        
        public static string Agent {
            get {
                return ResourceManager.GetString("Agent", resourceCulture);
            }
        }
        
        public static string AgentGroup {
            get {
                return ResourceManager.GetString("AgentGroup", resourceCulture);
            }
        }
        
        public static string AlarmDisabled {
            get {
                return ResourceManager.GetString("AlarmDisabled", resourceCulture);
            }
        }
        
        public static string AlarmSnoozing {
            get {
                return ResourceManager.GetString("AlarmSnoozing", resourceCulture);
            }
        }
        
        public static string ApplyToSubtotal {
            get {
                return ResourceManager.GetString("ApplyToSubtotal", resourceCulture);
            }
        }
        
        public static string AreaName {
            get {
                return ResourceManager.GetString("AreaName", resourceCulture);
            }
        }
        
        public static string CityName {
            get {
                return ResourceManager.GetString("CityName", resourceCulture);
            }
        }
        
        public static string WorkforceScheduling {
            get {
                return ResourceManager.GetString("WorkforceScheduling", resourceCulture);
            }
        }
        
        public static string DuplicateNameExceptionMessage {
            get {
                return ResourceManager.GetString("DuplicateNameExceptionMessage", resourceCulture);
            }
        }
        
        public static string DurationInQueueDescription {
            get {
                return ResourceManager.GetString("DurationInQueueDescription", resourceCulture);
            }
        }
        
        public static string DurationInSystemDescription {
            get {
                return ResourceManager.GetString("DurationInSystemDescription", resourceCulture);
            }
        }

        public static string DynamicAuthenticationType_Basic {
            get {
                return ResourceManager.GetString("DynamicAuthenticationType_Basic", resourceCulture);
            }
        }
        
        public static string DynamicAuthenticationType_TBA {
            get {
                return ResourceManager.GetString("DynamicAuthenticationType_TBA", resourceCulture);
            }
        }

        public static string DynamicCrmVersion_Crm2013 {
            get {
                return ResourceManager.GetString("DynamicCrmVersion_Crm2013", resourceCulture);
            }
        }
        
        public static string DynamicCrmVersion_CrmOnline {
            get {
                return ResourceManager.GetString("DynamicCrmVersion_CrmOnline", resourceCulture);
            }
        }

        public static string EasterMonday {
            get {
                return ResourceManager.GetString("EasterMonday", resourceCulture);
            }
        }
        
        public static string EasterSunday {
            get {
                return ResourceManager.GetString("EasterSunday", resourceCulture);
            }
        }
        
        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        public static string EmailAddressInUseExceptionMessage {
            get {
                return ResourceManager.GetString("EmailAddressInUseExceptionMessage", resourceCulture);
            }
        }
        
        public static string EmailAddressUniqueWarning {
            get {
                return ResourceManager.GetString("EmailAddressUniqueWarning", resourceCulture);
            }
        }
        
        public static string EmailDescription {
            get {
                return ResourceManager.GetString("EmailDescription", resourceCulture);
            }
        }
        
        public static string EmailFromAddressWarning {
            get {
                return ResourceManager.GetString("EmailFromAddressWarning", resourceCulture);
            }
        }
        
        public static string EmailSignatureFileNotAccessibleByMCCWa {
            get {
                return ResourceManager.GetString("EmailSignatureFileNotAccessibleByMCCWa", resourceCulture);
            }
        }
        
        public static string EmailSignatureFileNotAccessibleByRenvoVik {
            get {
                return ResourceManager.GetString("EmailSignatureFileNotAccessibleByRenvoVik", resourceCulture);
            }
        }
        
        public static string EmailSignFileDoesNotExistsException {
            get {
                return ResourceManager.GetString("EmailSignFileDoesNotExistsException", resourceCulture);
            }
        }
        
        public static string Employee {
            get {
                return ResourceManager.GetString("Employee", resourceCulture);
            }
        }
        
        public static string Employee_Text {
            get {
                return ResourceManager.GetString("Employee_Text", resourceCulture);
            }
        }
        
        public static string EmployeeGroup_Text {
            get {
                return ResourceManager.GetString("EmployeeGroup_Text", resourceCulture);
            }
        }
        
        public static string EmployeeGroupID {
            get {
                return ResourceManager.GetString("EmployeeGroupID", resourceCulture);
            }
        }
        
        public static string EmployeeHasNoIdentity {
            get {
                return ResourceManager.GetString("EmployeeHasNoIdentity", resourceCulture);
            }
        }
        
        public static string EmployeeID {
            get {
                return ResourceManager.GetString("EmployeeID", resourceCulture);
            }
        }
        
        public static string EmployeeLicense {
            get {
                return ResourceManager.GetString("EmployeeLicense", resourceCulture);
            }
        }
        
        public static string EmployeeLicenseType_Advanced {
            get {
                return ResourceManager.GetString("EmployeeLicenseType_Advanced", resourceCulture);
            }
        }
        
        public static string EmployeeLicenseType_Basic {
            get {
                return ResourceManager.GetString("EmployeeLicenseType_Basic", resourceCulture);
            }
        }
        
        public static string EmployeeLicenseType_None {
            get {
                return ResourceManager.GetString("EmployeeLicenseType_None", resourceCulture);
            }
        }
        
        public static string EmployeeLicenseType_Premium {
            get {
                return ResourceManager.GetString("EmployeeLicenseType_Premium", resourceCulture);
            }
        }
        
        public static string EmployeeLicenseType_Standard {
            get {
                return ResourceManager.GetString("EmployeeLicenseType_Standard", resourceCulture);
            }
        }
        
        public static string EmployeeLicenseTypeForIntegratedClientBE {
            get {
                return ResourceManager.GetString("EmployeeLicenseTypeForIntegratedClientBE", resourceCulture);
            }
        }
        
        public static string EmployeeLicenseTypeForSoftphoneAgentClient {
            get {
                return ResourceManager.GetString("EmployeeLicenseTypeForSoftphoneAgentClient", resourceCulture);
            }
        }
        
        public static string EmployeeLicenseTypeForSoftphoneAgents {
            get {
                return ResourceManager.GetString("EmployeeLicenseTypeForSoftphoneAgents", resourceCulture);
            }
        }
        
        public static string EmployeeLicenseTypeForSoftphoneBE {
            get {
                return ResourceManager.GetString("EmployeeLicenseTypeForSoftphoneBE", resourceCulture);
            }
        }
        
        public static string EmployeeLicenseTypeForSoftphoneClient {
            get {
                return ResourceManager.GetString("EmployeeLicenseTypeForSoftphoneClient", resourceCulture);
            }
        }
        
        public static string EmployeeLicenseTypeForWFS {
            get {
                return ResourceManager.GetString("EmployeeLicenseTypeForWFS", resourceCulture);
            }
        }
        
        public static string EmployeeOrQueueDevice {
            get {
                return ResourceManager.GetString("EmployeeOrQueueDevice", resourceCulture);
            }
        }
        
        public static string EmployeeSupervisorLicenseType_Advanced {
            get {
                return ResourceManager.GetString("EmployeeSupervisorLicenseType_Advanced", resourceCulture);
            }
        }
        
        public static string EmployeeSupervisorLicenseType_None {
            get {
                return ResourceManager.GetString("EmployeeSupervisorLicenseType_None", resourceCulture);
            }
        }
        
        public static string EmployeeSupervisorLicenseType_Premium {
            get {
                return ResourceManager.GetString("EmployeeSupervisorLicenseType_Premium", resourceCulture);
            }
        }
        
        public static string EnterpriseAdminElevationNotAllowed {
            get {
                return ResourceManager.GetString("EnterpriseAdminElevationNotAllowed", resourceCulture);
            }
        }
        
        public static string Error7Digits {
            get {
                return ResourceManager.GetString("Error7Digits", resourceCulture);
            }
        }
        
        public static string ErrorAccessTokenIdRequired {
            get {
                return ResourceManager.GetString("ErrorAccessTokenIdRequired", resourceCulture);
            }
        }
        
        public static string ErrorAccessTokenSecretRequired {
            get {
                return ResourceManager.GetString("ErrorAccessTokenSecretRequired", resourceCulture);
            }
        }
        
        public static string ErrorAccountCodeNameContainsCategoryPathSeparator {
            get {
                return ResourceManager.GetString("ErrorAccountCodeNameContainsCategoryPathSeparator", resourceCulture);
            }
        }
        
        public static string ErrorAcdEnabledHotdeskExtension {
            get {
                return ResourceManager.GetString("ErrorAcdEnabledHotdeskExtension", resourceCulture);
            }
        }
        
        public static string ErrorAcdEnabledPort {
            get {
                return ResourceManager.GetString("ErrorAcdEnabledPort", resourceCulture);
            }
        }
        
        public static string ErrorAcdEnabledUnsupportedExtensionType {
            get {
                return ResourceManager.GetString("ErrorAcdEnabledUnsupportedExtensionType", resourceCulture);
            }
        }
        
        public static string ErrorACDPortNumberRequired {
            get {
                return ResourceManager.GetString("ErrorACDPortNumberRequired", resourceCulture);
            }
        }
        
        public static string ErrorAgentConnectionPromptId {
            get {
                return ResourceManager.GetString("ErrorAgentConnectionPromptId", resourceCulture);
            }
        }
        
        public static string ErrorAgentGreetingPromptId {
            get {
                return ResourceManager.GetString("ErrorAgentGreetingPromptId", resourceCulture);
            }
        }
        
        public static string ErrorAgentGroupID {
            get {
                return ResourceManager.GetString("ErrorAgentGroupID", resourceCulture);
            }
        }
        
        public static string ErrorAgentGroupIdNoUnique {
            get {
                return ResourceManager.GetString("ErrorAgentGroupIdNoUnique", resourceCulture);
            }
        }
        
        public static string ErrorAgentGroupNotLicensedForSkills {
            get {
                return ResourceManager.GetString("ErrorAgentGroupNotLicensedForSkills", resourceCulture);
            }
        }
        
        public static string ErrorAgentGroupRefId {
            get {
                return ResourceManager.GetString("ErrorAgentGroupRefId", resourceCulture);
            }
        }
        
        public static string ErrorAgentGroupReporting {
            get {
                return ResourceManager.GetString("ErrorAgentGroupReporting", resourceCulture);
            }
        }
        
        public static string ErrorAgentInGroupOnOtherServer {
            get {
                return ResourceManager.GetString("ErrorAgentInGroupOnOtherServer", resourceCulture);
            }
        }
        
        public static string ErrorAgentPreConnectPromptId {
            get {
                return ResourceManager.GetString("ErrorAgentPreConnectPromptId", resourceCulture);
            }
        }
        
        public static string ErrorAgentRefId {
            get {
                return ResourceManager.GetString("ErrorAgentRefId", resourceCulture);
            }
        }
        
        public static string ErrorAgentRejectedPromptId {
            get {
                return ResourceManager.GetString("ErrorAgentRejectedPromptId", resourceCulture);
            }
        }
        
        public static string ErrorAgentRequeuePromptId {
            get {
                return ResourceManager.GetString("ErrorAgentRequeuePromptId", resourceCulture);
            }
        }
        
        public static string ErrorAgentWorkflowHasValidationErrors {
            get {
                return ResourceManager.GetString("ErrorAgentWorkflowHasValidationErrors", resourceCulture);
            }
        }
        
        public static string ErrorAgentWorkflowHasValidationWarnings {
            get {
                return ResourceManager.GetString("ErrorAgentWorkflowHasValidationWarnings", resourceCulture);
            }
        }
        
        public static string ErrorAreaCodeRefId {
            get {
                return ResourceManager.GetString("ErrorAreaCodeRefId", resourceCulture);
            }
        }
        
        public static string ErrorAssosiateComputerWithAllowRemote {
            get {
                return ResourceManager.GetString("ErrorAssosiateComputerWithAllowRemote", resourceCulture);
            }
        }
        
        public static string ErrorAtLeastOneMediaFileIsRequired {
            get {
                return ResourceManager.GetString("ErrorAtLeastOneMediaFileIsRequired", resourceCulture);
            }
        }
        
        public static string ErrorAuthTypeRequired {
            get {
                return ResourceManager.GetString("ErrorAuthTypeRequired", resourceCulture);
            }
        }
        
        public static string ErrorBlankPointDirectoryNumber {
            get {
                return ResourceManager.GetString("ErrorBlankPointDirectoryNumber", resourceCulture);
            }
        }
        
        public static string ErrorBusinessHourSchedule {
            get {
                return ResourceManager.GetString("ErrorBusinessHourSchedule", resourceCulture);
            }
        }
        
        public static string ErrorCallbackTimePromptId {
            get {
                return ResourceManager.GetString("ErrorCallbackTimePromptId", resourceCulture);
            }
        }
        
        public static string ErrorCallbackUrlRequired {
            get {
                return ResourceManager.GetString("ErrorCallbackUrlRequired", resourceCulture);
            }
        }
        
        public static string ErrorCallFlowHuntGroupSelection {
            get {
                return ResourceManager.GetString("ErrorCallFlowHuntGroupSelection", resourceCulture);
            }
        }
        
        public static string ErrorCallFlowMediaServerSelection {
            get {
                return ResourceManager.GetString("ErrorCallFlowMediaServerSelection", resourceCulture);
            }
        }
        
        public static string ErrorCallFlowPortSelection {
            get {
                return ResourceManager.GetString("ErrorCallFlowPortSelection", resourceCulture);
            }
        }
        
        public static string ErrorCallFlowQueueSelection {
            get {
                return ResourceManager.GetString("ErrorCallFlowQueueSelection", resourceCulture);
            }
        }
        
        public static string ErrorCaMediaServerWithoutLicense {
            get {
                return ResourceManager.GetString("ErrorCaMediaServerWithoutLicense", resourceCulture);
            }
        }
        
        public static string ErrorCancelConfirmationPromptId {
            get {
                return ResourceManager.GetString("ErrorCancelConfirmationPromptId", resourceCulture);
            }
        }
        
        public static string ErrorCarrierPlanUnableToSave {
            get {
                return ResourceManager.GetString("ErrorCarrierPlanUnableToSave", resourceCulture);
            }
        }
        
        public static string ErrorCarrierPlanUniqueMediaServerAssignmentException {
            get {
                return ResourceManager.GetString("ErrorCarrierPlanUniqueMediaServerAssignmentException", resourceCulture);
            }
        }
        
        public static string ErrorCarrierPlanUniqueMediaServerAssignmentExceptionFriendlyMessage {
            get {
                return ResourceManager.GetString("ErrorCarrierPlanUniqueMediaServerAssignmentExceptionFriendlyMessage", resourceCulture);
            }
        }
        
        public static string ErrorCarrierPlanUniqueTrunkGroupAssignmentException {
            get {
                return ResourceManager.GetString("ErrorCarrierPlanUniqueTrunkGroupAssignmentException", resourceCulture);
            }
        }
        
        public static string ErrorCarrierPlanUniqueTrunkGroupAssignmentExceptionFriendlyMessage {
            get {
                return ResourceManager.GetString("ErrorCarrierPlanUniqueTrunkGroupAssignmentExceptionFriendlyMessage", resourceCulture);
            }
        }
        
        public static string ErrorChargeBandGaps {
            get {
                return ResourceManager.GetString("ErrorChargeBandGaps", resourceCulture);
            }
        }
        
        public static string ErrorChargeBandOverlap {
            get {
                return ResourceManager.GetString("ErrorChargeBandOverlap", resourceCulture);
            }
        }
        
        public static string ErrorChargeBands {
            get {
                return ResourceManager.GetString("ErrorChargeBands", resourceCulture);
            }
        }
        
        public static string ErrorCheckCarrierPlan_CallType_Rate_selctiontogether {
            get {
                return ResourceManager.GetString("ErrorCheckCarrierPlan_CallType_Rate_selctiontogether", resourceCulture);
            }
        }
        
        public static string ErrorCircularRadHuntGroup {
            get {
                return ResourceManager.GetString("ErrorCircularRadHuntGroup", resourceCulture);
            }
        }
        
        public static string ErrorClientFailurePromptId {
            get {
                return ResourceManager.GetString("ErrorClientFailurePromptId", resourceCulture);
            }
        }
        
        public static string ErrorClientGreetingPromptId {
            get {
                return ResourceManager.GetString("ErrorClientGreetingPromptId", resourceCulture);
            }
        }
        
        public static string ErrorClientIdRequired {
            get {
                return ResourceManager.GetString("ErrorClientIdRequired", resourceCulture);
            }
        }
        
        public static string ErrorClientSecretRequired {
            get {
                return ResourceManager.GetString("ErrorClientSecretRequired", resourceCulture);
            }
        }
        
        public static string ErrorCloudlinkUsernameNotValid {
            get {
                return ResourceManager.GetString("ErrorCloudlinkUsernameNotValid", resourceCulture);
            }
        }
        
        public static string ErrorClusteredHotDeskCreate {
            get {
                return ResourceManager.GetString("ErrorClusteredHotDeskCreate", resourceCulture);
            }
        }
        
        public static string ErrorComputerAssignmentIsOverLicensed {
            get {
                return ResourceManager.GetString("ErrorComputerAssignmentIsOverLicensed", resourceCulture);
            }
        }
        
        public static string ErrorComputerNameRequired {
            get {
                return ResourceManager.GetString("ErrorComputerNameRequired", resourceCulture);
            }
        }
        
        public static string ErrorConfirmRecordPromptId {
            get {
                return ResourceManager.GetString("ErrorConfirmRecordPromptId", resourceCulture);
            }
        }
        
        public static string ErrorCOR {
            get {
                return ResourceManager.GetString("ErrorCOR", resourceCulture);
            }
        }
        
        public static string ErrorCOS {
            get {
                return ResourceManager.GetString("ErrorCOS", resourceCulture);
            }
        }
        
        public static string ErrorCosCallControlAllowed {
            get {
                return ResourceManager.GetString("ErrorCosCallControlAllowed", resourceCulture);
            }
        }
        
        public static string ErrorCosCallForwardDelay {
            get {
                return ResourceManager.GetString("ErrorCosCallForwardDelay", resourceCulture);
            }
        }
        
        public static string ErrorCosCallForwardNoAnswerTimer {
            get {
                return ResourceManager.GetString("ErrorCosCallForwardNoAnswerTimer", resourceCulture);
            }
        }
        
        public static string ErrorCosDay {
            get {
                return ResourceManager.GetString("ErrorCosDay", resourceCulture);
            }
        }
        
        public static string ErrorCosDoNotDisturb {
            get {
                return ResourceManager.GetString("ErrorCosDoNotDisturb", resourceCulture);
            }
        }
    }
}
