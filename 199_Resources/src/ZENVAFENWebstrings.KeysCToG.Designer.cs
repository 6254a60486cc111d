namespace Resources {
    public partial class ZENVAFENWebstrings {
        
        public static string CallDirection {
            get {
                return ResourceManager.GetString("CallDirection", resourceCulture);
            }
        }
        
        public static string CallerGroupTab {
            get {
                return ResourceManager.GetString("CallerGroupTab", resourceCulture);
            }
        }
        
        public static string CallerTab {
            get {
                return ResourceManager.GetString("CallerTab", resourceCulture);
            }
        }
        
        public static string CallflowFilter {
            get {
                return ResourceManager.GetString("CallflowFilter", resourceCulture);
            }
        }
        
        public static string CallflowName {
            get {
                return ResourceManager.GetString("CallflowName", resourceCulture);
            }
        }
        
        public static string CallParties {
            get {
                return ResourceManager.GetString("CallParties", resourceCulture);
            }
        }
        
        public static string CallPartyTip {
            get {
                return ResourceManager.GetString("CallPartyTip", resourceCulture);
            }
        }
        
        public static string CallRecordingConnectors {
            get {
                return ResourceManager.GetString("CallRecordingConnectors", resourceCulture);
            }
        }
        
        public static string CallRequeued {
            get {
                return ResourceManager.GetString("CallRequeued", resourceCulture);
            }
        }
        
        public static string CallType {
            get {
                return ResourceManager.GetString("CallType", resourceCulture);
            }
        }
        
        public static string CallUnits {
            get {
                return ResourceManager.GetString("CallUnits", resourceCulture);
            }
        }
        
        public static string CAMaxLicensingAvailable {
            get {
                return ResourceManager.GetString("CAMaxLicensingAvailable", resourceCulture);
            }
        }
        
        public static string Canada {
            get {
                return ResourceManager.GetString("Canada", resourceCulture);
            }
        }
        
        public static string CauseFilter {
            get {
                return ResourceManager.GetString("CauseFilter", resourceCulture);
            }
        }
        
        public static string CCCAddPage_2 {
            get {
                return ResourceManager.GetString("CCCAddPage_2", resourceCulture);
            }
        }
        
        public static string CCCAddPage_3 {
            get {
                return ResourceManager.GetString("CCCAddPage_3", resourceCulture);
            }
        }
        
        public static string CCCAddPage_4 {
            get {
                return ResourceManager.GetString("CCCAddPage_4", resourceCulture);
            }
        }
        
        public static string CCCAddPage_5 {
            get {
                return ResourceManager.GetString("CCCAddPage_5", resourceCulture);
            }
        }
        
        public static string CCCAddPage_6 {
            get {
                return ResourceManager.GetString("CCCAddPage_6", resourceCulture);
            }
        }
        
        public static string CCCAddPage_7 {
            get {
                return ResourceManager.GetString("CCCAddPage_7", resourceCulture);
            }
        }
        
        public static string CCCAddPage_8 {
            get {
                return ResourceManager.GetString("CCCAddPage_8", resourceCulture);
            }
        }
        
        public static string CCCAddPage_9 {
            get {
                return ResourceManager.GetString("CCCAddPage_9", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ol1 {
            get {
                return ResourceManager.GetString("CCCAddPage_ol1", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ol2 {
            get {
                return ResourceManager.GetString("CCCAddPage_ol2", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ol3 {
            get {
                return ResourceManager.GetString("CCCAddPage_ol3", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ol4 {
            get {
                return ResourceManager.GetString("CCCAddPage_ol4", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ol5 {
            get {
                return ResourceManager.GetString("CCCAddPage_ol5", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ol6 {
            get {
                return ResourceManager.GetString("CCCAddPage_ol6", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ol7 {
            get {
                return ResourceManager.GetString("CCCAddPage_ol7", resourceCulture);
            }
        }
        
        public static string CCCAddPage_Title {
            get {
                return ResourceManager.GetString("CCCAddPage_Title", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ul1 {
            get {
                return ResourceManager.GetString("CCCAddPage_ul1", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ul10 {
            get {
                return ResourceManager.GetString("CCCAddPage_ul10", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ul11 {
            get {
                return ResourceManager.GetString("CCCAddPage_ul11", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ul12 {
            get {
                return ResourceManager.GetString("CCCAddPage_ul12", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ul13 {
            get {
                return ResourceManager.GetString("CCCAddPage_ul13", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ul14 {
            get {
                return ResourceManager.GetString("CCCAddPage_ul14", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ul2 {
            get {
                return ResourceManager.GetString("CCCAddPage_ul2", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ul3 {
            get {
                return ResourceManager.GetString("CCCAddPage_ul3", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ul4 {
            get {
                return ResourceManager.GetString("CCCAddPage_ul4", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ul5 {
            get {
                return ResourceManager.GetString("CCCAddPage_ul5", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ul6 {
            get {
                return ResourceManager.GetString("CCCAddPage_ul6", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ul7 {
            get {
                return ResourceManager.GetString("CCCAddPage_ul7", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ul8 {
            get {
                return ResourceManager.GetString("CCCAddPage_ul8", resourceCulture);
            }
        }
        
        public static string CCCAddPage_ul9 {
            get {
                return ResourceManager.GetString("CCCAddPage_ul9", resourceCulture);
            }
        }
        
        public static string CCPInstallMessage_Text {
            get {
                return ResourceManager.GetString("CCPInstallMessage_Text", resourceCulture);
            }
        }
        
        public static string CCScreenPop {
            get {
                return ResourceManager.GetString("CCScreenPop", resourceCulture);
            }
        }
        
        public static string CCSEmployeePortalReports {
            get {
                return ResourceManager.GetString("CCSEmployeePortalReports", resourceCulture);
            }
        }
        
        public static string CDRCollectionSettings {
            get {
                return ResourceManager.GetString("CDRCollectionSettings", resourceCulture);
            }
        }
        
        public static string CDRReports {
            get {
                return ResourceManager.GetString("CDRReports", resourceCulture);
            }
        }
        
        public static string ChangeAuthentcationModelComplete {
            get {
                return ResourceManager.GetString("ChangeAuthentcationModelComplete", resourceCulture);
            }
        }
        
        public static string ChangeAuthentcationModelRequired {
            get {
                return ResourceManager.GetString("ChangeAuthentcationModelRequired", resourceCulture);
            }
        }
        
        public static string ChangeAvgTalk {
            get {
                return ResourceManager.GetString("ChangeAvgTalk", resourceCulture);
            }
        }
        
        public static string ChangeCallsOffered {
            get {
                return ResourceManager.GetString("ChangeCallsOffered", resourceCulture);
            }
        }
        
        public static string ChangeDefaultPassword {
            get {
                return ResourceManager.GetString("ChangeDefaultPassword", resourceCulture);
            }
        }
        
        public static string ChangeMediaServerToNonResiliant {
            get {
                return ResourceManager.GetString("ChangeMediaServerToNonResiliant", resourceCulture);
            }
        }
        
        public static string ChangePassword {
            get {
                return ResourceManager.GetString("ChangePassword", resourceCulture);
            }
        }
        
        public static string ChangePasswordStrengthRequirements {
            get {
                return ResourceManager.GetString("ChangePasswordStrengthRequirements", resourceCulture);
            }
        }
        
        public static string ChangeToAgentGateway {
            get {
                return ResourceManager.GetString("ChangeToAgentGateway", resourceCulture);
            }
        }
        
        public static string ChangeToQueueGateway {
            get {
                return ResourceManager.GetString("ChangeToQueueGateway", resourceCulture);
            }
        }
        
        public static string ChatLabel {
            get {
                return ResourceManager.GetString("ChatLabel", resourceCulture);
            }
        }
        
        public static string ChatSettingsDescription {
            get {
                return ResourceManager.GetString("ChatSettingsDescription", resourceCulture);
            }
        }
        
        public static string ClassCodes {
            get {
                return ResourceManager.GetString("ClassCodes", resourceCulture);
            }
        }
        
        public static string ClassFilter {
            get {
                return ResourceManager.GetString("ClassFilter", resourceCulture);
            }
        }
        
        public static string ClassificationFilter {
            get {
                return ResourceManager.GetString("ClassificationFilter", resourceCulture);
            }
        }
        
        public static string ClickForMiXMLPassword {
            get {
                return ResourceManager.GetString("ClickForMiXMLPassword", resourceCulture);
            }
        }
        
        public static string ClientTestTitle {
            get {
                return ResourceManager.GetString("ClientTestTitle", resourceCulture);
            }
        }
        
        public static string cluster_Title {
            get {
                return ResourceManager.GetString("cluster_Title", resourceCulture);
            }
        }
        
        public static string ClusterIDMandWithResiliancy {
            get {
                return ResourceManager.GetString("ClusterIDMandWithResiliancy", resourceCulture);
            }
        }
        
        public static string ClusterName_Header {
            get {
                return ResourceManager.GetString("ClusterName_Header", resourceCulture);
            }
        }
        
        public static string clusterSetting_Name {
            get {
                return ResourceManager.GetString("clusterSetting_Name", resourceCulture);
            }
        }
        
        public static string clusterSetting_Title {
            get {
                return ResourceManager.GetString("clusterSetting_Title", resourceCulture);
            }
        }
        
        public static string CodecG729License {
            get {
                return ResourceManager.GetString("CodecG729License", resourceCulture);
            }
        }
        
        public static string ComparedStartDateAndTimeToEndDateTime {
            get {
                return ResourceManager.GetString("ComparedStartDateAndTimeToEndDateTime", resourceCulture);
            }
        }
        
        public static string ConditionLabel {
            get {
                return ResourceManager.GetString("ConditionLabel", resourceCulture);
            }
        }
        
        public static string ConditionName {
            get {
                return ResourceManager.GetString("ConditionName", resourceCulture);
            }
        }
        
        public static string ConditionType {
            get {
                return ResourceManager.GetString("ConditionType", resourceCulture);
            }
        }
        
        public static string ConfigureHere {
            get {
                return ResourceManager.GetString("ConfigureHere", resourceCulture);
            }
        }
        
        public static string Confirm {
            get {
                return ResourceManager.GetString("Confirm", resourceCulture);
            }
        }
        
        public static string Confirm_DuplicateDigitsDialed {
            get {
                return ResourceManager.GetString("Confirm_DuplicateDigitsDialed", resourceCulture);
            }
        }
        
        public static string Confirm_DuplicateReportingNumber {
            get {
                return ResourceManager.GetString("Confirm_DuplicateReportingNumber", resourceCulture);
            }
        }
        
        public static string Confirm_OverwriteFailovers {
            get {
                return ResourceManager.GetString("Confirm_OverwriteFailovers", resourceCulture);
            }
        }
        
        public static string ConfirmPassword {
            get {
                return ResourceManager.GetString("ConfirmPassword", resourceCulture);
            }
        }
        
        public static string ContactCenter {
            get {
                return ResourceManager.GetString("ContactCenter", resourceCulture);
            }
        }
        
        public static string ContactCenterIVR {
            get {
                return ResourceManager.GetString("ContactCenterIVR", resourceCulture);
            }
        }
        
        public static string ContactCenterManagement {
            get {
                return ResourceManager.GetString("ContactCenterManagement", resourceCulture);
            }
        }
        
        public static string ContactCenterMCC {
            get {
                return ResourceManager.GetString("ContactCenterMCC", resourceCulture);
            }
        }
        
        public static string ContactCenterSchedulingReports {
            get {
                return ResourceManager.GetString("ContactCenterSchedulingReports", resourceCulture);
            }
        }
        
        public static string ContactCenterScreenpopAPIClient {
            get {
                return ResourceManager.GetString("ContactCenterScreenpopAPIClient", resourceCulture);
            }
        }
        
        public static string ContactCenterScreenpopAPIServer {
            get {
                return ResourceManager.GetString("ContactCenterScreenpopAPIServer", resourceCulture);
            }
        }
        
        public static string ContactGroupAvailableEmployees {
            get {
                return ResourceManager.GetString("ContactGroupAvailableEmployees", resourceCulture);
            }
        }
        
        public static string ContactGroupSelectedEmployees {
            get {
                return ResourceManager.GetString("ContactGroupSelectedEmployees", resourceCulture);
            }
        }
        
        public static string ContactGroupTabHeaderEmployees {
            get {
                return ResourceManager.GetString("ContactGroupTabHeaderEmployees", resourceCulture);
            }
        }
        
        public static string ContactHeader {
            get {
                return ResourceManager.GetString("ContactHeader", resourceCulture);
            }
        }
        
        public static string Contacts_Shared {
            get {
                return ResourceManager.GetString("Contacts_Shared", resourceCulture);
            }
        }
        
        public static string Contacts_SharedContactGroup {
            get {
                return ResourceManager.GetString("Contacts_SharedContactGroup", resourceCulture);
            }
        }
        
        public static string ContactUs {
            get {
                return ResourceManager.GetString("ContactUs", resourceCulture);
            }
        }
        
        public static string ConversationId {
            get {
                return ResourceManager.GetString("ConversationId", resourceCulture);
            }
        }
        
        public static string Cost {
            get {
                return ResourceManager.GetString("Cost", resourceCulture);
            }
        }
        
        public static string CountPercentUnits {
            get {
                return ResourceManager.GetString("CountPercentUnits", resourceCulture);
            }
        }
        
        public static string Country {
            get {
                return ResourceManager.GetString("Country", resourceCulture);
            }
        }
        
        public static string CountUnits {
            get {
                return ResourceManager.GetString("CountUnits", resourceCulture);
            }
        }
        
        public static string CSupportLnkTxt {
            get {
                return ResourceManager.GetString("CSupportLnkTxt", resourceCulture);
            }
        }
        
        public static string CSupportSpan {
            get {
                return ResourceManager.GetString("CSupportSpan", resourceCulture);
            }
        }
        
        public static string Default247 {
            get {
                return ResourceManager.GetString("Default247", resourceCulture);
            }
        }
        
        public static string Default95 {
            get {
                return ResourceManager.GetString("Default95", resourceCulture);
            }
        }
        
        public static string DefaultAlarm {
            get {
                return ResourceManager.GetString("DefaultAlarm", resourceCulture);
            }
        }
        
        public static string defaultFailOver_Title {
            get {
                return ResourceManager.GetString("defaultFailOver_Title", resourceCulture);
            }
        }
        
        public static string DeleteSMTPServer {
            get {
                return ResourceManager.GetString("DeleteSMTPServer", resourceCulture);
            }
        }
        
        public static string Denied {
            get {
                return ResourceManager.GetString("Denied", resourceCulture);
            }
        }
        
        public static string DescribeYourIdea {
            get {
                return ResourceManager.GetString("DescribeYourIdea", resourceCulture);
            }
        }
        
        public static string DeviceTypeLabel {
            get {
                return ResourceManager.GetString("DeviceTypeLabel", resourceCulture);
            }
        }
        
        public static string DistributionSelectEmployee {
            get {
                return ResourceManager.GetString("DistributionSelectEmployee", resourceCulture);
            }
        }
        
        public static string DNDReasonCodes {
            get {
                return ResourceManager.GetString("DNDReasonCodes", resourceCulture);
            }
        }
        
        public static string Dnis {
            get {
                return ResourceManager.GetString("Dnis", resourceCulture);
            }
        }
        
        public static string DocsLangPackDownloadInstructions1 {
            get {
                return ResourceManager.GetString("DocsLangPackDownloadInstructions1", resourceCulture);
            }
        }
        
        public static string DocsLangPackDownloadInstructions10 {
            get {
                return ResourceManager.GetString("DocsLangPackDownloadInstructions10", resourceCulture);
            }
        }
        
        public static string DocsLangPackDownloadInstructions2 {
            get {
                return ResourceManager.GetString("DocsLangPackDownloadInstructions2", resourceCulture);
            }
        }
        
        public static string DocsLangPackDownloadInstructions3 {
            get {
                return ResourceManager.GetString("DocsLangPackDownloadInstructions3", resourceCulture);
            }
        }
        
        public static string DocsLangPackDownloadInstructions4 {
            get {
                return ResourceManager.GetString("DocsLangPackDownloadInstructions4", resourceCulture);
            }
        }
        
        public static string DocsLangPackDownloadInstructions5 {
            get {
                return ResourceManager.GetString("DocsLangPackDownloadInstructions5", resourceCulture);
            }
        }
        
        public static string DocsLangPackDownloadInstructions6 {
            get {
                return ResourceManager.GetString("DocsLangPackDownloadInstructions6", resourceCulture);
            }
        }
        
        public static string DocsLangPackDownloadInstructions7 {
            get {
                return ResourceManager.GetString("DocsLangPackDownloadInstructions7", resourceCulture);
            }
        }
        
        public static string DocsLangPackDownloadInstructions8 {
            get {
                return ResourceManager.GetString("DocsLangPackDownloadInstructions8", resourceCulture);
            }
        }
        
        public static string DocsLangPackDownloadInstructions9 {
            get {
                return ResourceManager.GetString("DocsLangPackDownloadInstructions9", resourceCulture);
            }
        }
        
        public static string DocsLangPackDownloadTitle {
            get {
                return ResourceManager.GetString("DocsLangPackDownloadTitle", resourceCulture);
            }
        }
        
        public static string DocumentationForeignSectionTitle {
            get {
                return ResourceManager.GetString("DocumentationForeignSectionTitle", resourceCulture);
            }
        }
        
        public static string DocumentationLanguagePackWarningDetails {
            get {
                return ResourceManager.GetString("DocumentationLanguagePackWarningDetails", resourceCulture);
            }
        }
        
        public static string DocumentationLanguagePackWarningTitle {
            get {
                return ResourceManager.GetString("DocumentationLanguagePackWarningTitle", resourceCulture);
            }
        }
        
        public static string DotNet35SP1 {
            get {
                return ResourceManager.GetString("DotNet35SP1", resourceCulture);
            }
        }
        
        public static string DotNet45 {
            get {
                return ResourceManager.GetString("DotNet45", resourceCulture);
            }
        }
        
        public static string DownloadLinkWarningMessage {
            get {
                return ResourceManager.GetString("DownloadLinkWarningMessage", resourceCulture);
            }
        }
        
        public static string Duration {
            get {
                return ResourceManager.GetString("Duration", resourceCulture);
            }
        }
        
        public static string DurationInQueue {
            get {
                return ResourceManager.GetString("DurationInQueue", resourceCulture);
            }
        }
        
        public static string DurationValueIncorrect {
            get {
                return ResourceManager.GetString("DurationValueIncorrect", resourceCulture);
            }
        }
        
        public static string DurationValueIncorrect2 {
            get {
                return ResourceManager.GetString("DurationValueIncorrect2", resourceCulture);
            }
        }
        
        public static string EditEmployeeDivision {
            get {
                return ResourceManager.GetString("EditEmployeeDivision", resourceCulture);
            }
        }
        
        public static string EditEmployeeDivisionMembers {
            get {
                return ResourceManager.GetString("EditEmployeeDivisionMembers", resourceCulture);
            }
        }
        
        public static string EditPhoneGroup {
            get {
                return ResourceManager.GetString("EditPhoneGroup", resourceCulture);
            }
        }
        
        public static string EditPhoneGroupMembers {
            get {
                return ResourceManager.GetString("EditPhoneGroupMembers", resourceCulture);
            }
        }
        
        public static string EditPhoneNumber {
            get {
                return ResourceManager.GetString("EditPhoneNumber", resourceCulture);
            }
        }
        
        public static string EditSmtpSettings {
            get {
                return ResourceManager.GetString("EditSmtpSettings", resourceCulture);
            }
        }
        
        public static string EmaiAlarming {
            get {
                return ResourceManager.GetString("EmaiAlarming", resourceCulture);
            }
        }
        
        public static string EmailAddress {
            get {
                return ResourceManager.GetString("EmailAddress", resourceCulture);
            }
        }
        
        public static string EmailAlarmingNote {
            get {
                return ResourceManager.GetString("EmailAlarmingNote", resourceCulture);
            }
        }
        
        public static string EmailComplete {
            get {
                return ResourceManager.GetString("EmailComplete", resourceCulture);
            }
        }
        
        public static string EmailFailed {
            get {
                return ResourceManager.GetString("EmailFailed", resourceCulture);
            }
        }
        
        public static string EmailLabel {
            get {
                return ResourceManager.GetString("EmailLabel", resourceCulture);
            }
        }
        
        public static string EmailNotificationInterval {
            get {
                return ResourceManager.GetString("EmailNotificationInterval", resourceCulture);
            }
        }
        
        public static string EmailPending {
            get {
                return ResourceManager.GetString("EmailPending", resourceCulture);
            }
        }
        
        public static string Employee_YSELicensingReminder {
            get {
                return ResourceManager.GetString("Employee_YSELicensingReminder", resourceCulture);
            }
        }
        
        public static string EmployeeDeviceType {
            get {
                return ResourceManager.GetString("EmployeeDeviceType", resourceCulture);
            }
        }
        
        public static string EmployeeDivision {
            get {
                return ResourceManager.GetString("EmployeeDivision", resourceCulture);
            }
        }
        
        public static string EmployeeDivisionReports {
            get {
                return ResourceManager.GetString("EmployeeDivisionReports", resourceCulture);
            }
        }
        
        public static string EmployeeEmailNote {
            get {
                return ResourceManager.GetString("EmployeeEmailNote", resourceCulture);
            }
        }
        
        public static string EmployeeGroupDeviceType {
            get {
                return ResourceManager.GetString("EmployeeGroupDeviceType", resourceCulture);
            }
        }
        
        public static string EmployeePortal {
            get {
                return ResourceManager.GetString("EmployeePortal", resourceCulture);
            }
        }
        
        public static string EmployeeResiliant {
            get {
                return ResourceManager.GetString("EmployeeResiliant", resourceCulture);
            }
        }
        
        public static string EmployeeResiliantLicensesRemaining {
            get {
                return ResourceManager.GetString("EmployeeResiliantLicensesRemaining", resourceCulture);
            }
        }
        
        public static string EmployeeScheduleMailer {
            get {
                return ResourceManager.GetString("EmployeeScheduleMailer", resourceCulture);
            }
        }
        
        public static string EmptyBid {
            get {
                return ResourceManager.GetString("EmptyBid", resourceCulture);
            }
        }
        
        public static string EmptyMaxDigits {
            get {
                return ResourceManager.GetString("EmptyMaxDigits", resourceCulture);
            }
        }
        
        public static string EmptyMinDigits {
            get {
                return ResourceManager.GetString("EmptyMinDigits", resourceCulture);
            }
        }
        
        public static string EnableCCSAgentGroupPresence {
            get {
                return ResourceManager.GetString("EnableCCSAgentGroupPresence", resourceCulture);
            }
        }
        
        public static string EnableCCSAgentGroupPresenceChangedWarning {
            get {
                return ResourceManager.GetString("EnableCCSAgentGroupPresenceChangedWarning", resourceCulture);
            }
        }
        
        public static string EnableChatDescription {
            get {
                return ResourceManager.GetString("EnableChatDescription", resourceCulture);
            }
        }
        
        public static string EnableCollectedDigit {
            get {
                return ResourceManager.GetString("EnableCollectedDigit", resourceCulture);
            }
        }
        
        public static string EnableEnterpriseCrticalAlarm {
            get {
                return ResourceManager.GetString("EnableEnterpriseCrticalAlarm", resourceCulture);
            }
        }
        
        public static string EnableLifeCycleReports {
            get {
                return ResourceManager.GetString("EnableLifeCycleReports", resourceCulture);
            }
        }
        
        public static string EnableScreenPop {
            get {
                return ResourceManager.GetString("EnableScreenPop", resourceCulture);
            }
        }
        
        public static string EnableSSL {
            get {
                return ResourceManager.GetString("EnableSSL", resourceCulture);
            }
        }
        
        public static string EndpointMonitorName {
            get {
                return ResourceManager.GetString("EndpointMonitorName", resourceCulture);
            }
        }
        
        public static string EnterDurationValue {
            get {
                return ResourceManager.GetString("EnterDurationValue", resourceCulture);
            }
        }
        
        public static string EnterpriseAlarmStatus {
            get {
                return ResourceManager.GetString("EnterpriseAlarmStatus", resourceCulture);
            }
        }
        
        public static string EnterpriseAlarmStatusDescription {
            get {
                return ResourceManager.GetString("EnterpriseAlarmStatusDescription", resourceCulture);
            }
        }
        
        public static string EnterpriseAlarmStatusHeader {
            get {
                return ResourceManager.GetString("EnterpriseAlarmStatusHeader", resourceCulture);
            }
        }
        
        public static string EnterpriseGridView_Text {
            get {
                return ResourceManager.GetString("EnterpriseGridView_Text", resourceCulture);
            }
        }
        
        public static string Error_DupAgentsMediaServer {
            get {
                return ResourceManager.GetString("Error_DupAgentsMediaServer", resourceCulture);
            }
        }
        
        public static string Error_DupClusterId {
            get {
                return ResourceManager.GetString("Error_DupClusterId", resourceCulture);
            }
        }
        
        public static string Error_EmailAddress {
            get {
                return ResourceManager.GetString("Error_EmailAddress", resourceCulture);
            }
        }
        
        public static string Error_FailOverNotPartOfCluster {
            get {
                return ResourceManager.GetString("Error_FailOverNotPartOfCluster", resourceCulture);
            }
        }
        
        public static string Error_InvalidIPAddress {
            get {
                return ResourceManager.GetString("Error_InvalidIPAddress", resourceCulture);
            }
        }
        
        public static string Error_SameMsgVariableTime {
            get {
                return ResourceManager.GetString("Error_SameMsgVariableTime", resourceCulture);
            }
        }
        
        public static string ErrorDigitsDialedPostfix {
            get {
                return ResourceManager.GetString("ErrorDigitsDialedPostfix", resourceCulture);
            }
        }
        
        public static string ErrorDigitsDialedPrefix {
            get {
                return ResourceManager.GetString("ErrorDigitsDialedPrefix", resourceCulture);
            }
        }
        
        public static string ErrorPasswordSameAsUserName {
            get {
                return ResourceManager.GetString("ErrorPasswordSameAsUserName", resourceCulture);
            }
        }
        
        public static string ErrorStringDeviceValidation {
            get {
                return ResourceManager.GetString("ErrorStringDeviceValidation", resourceCulture);
            }
        }
        
        public static string ESEventMsgFailed {
            get {
                return ResourceManager.GetString("ESEventMsgFailed", resourceCulture);
            }
        }
        
        public static string ESEventMsgOK {
            get {
                return ResourceManager.GetString("ESEventMsgOK", resourceCulture);
            }
        }
        
        public static string EventType {
            get {
                return ResourceManager.GetString("EventType", resourceCulture);
            }
        }
        
        public static string Examples {
            get {
                return ResourceManager.GetString("Examples", resourceCulture);
            }
        }
        
        public static string Excel_Text {
            get {
                return ResourceManager.GetString("Excel_Text", resourceCulture);
            }
        }
        
        public static string Excel2007AndForeSight {
            get {
                return ResourceManager.GetString("Excel2007AndForeSight", resourceCulture);
            }
        }
        
        public static string ExcelComplete {
            get {
                return ResourceManager.GetString("ExcelComplete", resourceCulture);
            }
        }
        
        public static string ExcelDataLimitExceeded {
            get {
                return ResourceManager.GetString("ExcelDataLimitExceeded", resourceCulture);
            }
        }
        
        public static string ExcelFailed {
            get {
                return ResourceManager.GetString("ExcelFailed", resourceCulture);
            }
        }
        
        public static string ExcelNoData {
            get {
                return ResourceManager.GetString("ExcelNoData", resourceCulture);
            }
        }
        
        public static string ExcelPending {
            get {
                return ResourceManager.GetString("ExcelPending", resourceCulture);
            }
        }
        
        public static string ExcelWarning {
            get {
                return ResourceManager.GetString("ExcelWarning", resourceCulture);
            }
        }
        
        public static string ExchangeErrorMessage {
            get {
                return ResourceManager.GetString("ExchangeErrorMessage", resourceCulture);
            }
        }
        
        public static string ExchangeExplainMessage1 {
            get {
                return ResourceManager.GetString("ExchangeExplainMessage1", resourceCulture);
            }
        }
        
        public static string ExchangeExplainMessage2 {
            get {
                return ResourceManager.GetString("ExchangeExplainMessage2", resourceCulture);
            }
        }
        
        public static string Extension {
            get {
                return ResourceManager.GetString("Extension", resourceCulture);
            }
        }
        
        public static string ExtensionCostedResiliancy_Option {
            get {
                return ResourceManager.GetString("ExtensionCostedResiliancy_Option", resourceCulture);
            }
        }
        
        public static string ExtensionDivision {
            get {
                return ResourceManager.GetString("ExtensionDivision", resourceCulture);
            }
        }
        
        public static string ExtensionName {
            get {
                return ResourceManager.GetString("ExtensionName", resourceCulture);
            }
        }
        
        public static string ExtensionResiliant_Option {
            get {
                return ResourceManager.GetString("ExtensionResiliant_Option", resourceCulture);
            }
        }
        
        public static string ExtensionType {
            get {
                return ResourceManager.GetString("ExtensionType", resourceCulture);
            }
        }
        
        public static string ExtnDivisionReports {
            get {
                return ResourceManager.GetString("ExtnDivisionReports", resourceCulture);
            }
        }
        
        public static string ExtResiliant {
            get {
                return ResourceManager.GetString("ExtResiliant", resourceCulture);
            }
        }
        
        public static string ExtResiliantLicRemaining {
            get {
                return ResourceManager.GetString("ExtResiliantLicRemaining", resourceCulture);
            }
        }
        
        public static string FailOver {
            get {
                return ResourceManager.GetString("FailOver", resourceCulture);
            }
        }
        
        public static string FailoverAssoc_Title {
            get {
                return ResourceManager.GetString("FailoverAssoc_Title", resourceCulture);
            }
        }
        
        public static string False {
            get {
                return ResourceManager.GetString("False", resourceCulture);
            }
        }
        
        public static string FaxNumber {
            get {
                return ResourceManager.GetString("FaxNumber", resourceCulture);
            }
        }
        
        public static string FEPInstallMessage {
            get {
                return ResourceManager.GetString("FEPInstallMessage", resourceCulture);
            }
        }
        
        public static string file_not_found {
            get {
                return ResourceManager.GetString("file_not_found", resourceCulture);
            }
        }
        
        public static string FileCommandWebPage {
            get {
                return ResourceManager.GetString("FileCommandWebPage", resourceCulture);
            }
        }
        
        public static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        public static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }
        
        public static string FilterCallFlowLabel {
            get {
                return ResourceManager.GetString("FilterCallFlowLabel", resourceCulture);
            }
        }
        
        public static string FilterDescription {
            get {
                return ResourceManager.GetString("FilterDescription", resourceCulture);
            }
        }
        
        public static string FlexDeviceSelectionIncomplete {
            get {
                return ResourceManager.GetString("FlexDeviceSelectionIncomplete", resourceCulture);
            }
        }
        
        public static string FlexibleReporting {
            get {
                return ResourceManager.GetString("FlexibleReporting", resourceCulture);
            }
        }
        
        public static string Forecasted {
            get {
                return ResourceManager.GetString("Forecasted", resourceCulture);
            }
        }
        
        public static string FRFileSave {
            get {
                return ResourceManager.GetString("FRFileSave", resourceCulture);
            }
        }
        
        public static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        public static string GiveFeedback {
            get {
                return ResourceManager.GetString("GiveFeedback", resourceCulture);
            }
        }
        
        public static string GotAnIdea {
            get {
                return ResourceManager.GetString("GotAnIdea", resourceCulture);
            }
        }
    }
}
