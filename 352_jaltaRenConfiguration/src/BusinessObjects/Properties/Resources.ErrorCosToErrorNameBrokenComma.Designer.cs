namespace jaltaRen.Configuration.BusinessObjects.Properties {
    public partial class Resources {
        
        public static string ErrorCosDoNotDisturbPermanent {
            get {
                return ResourceManager.GetString("ErrorCosDoNotDisturbPermanent", resourceCulture);
            }
        }
        
        public static string ErrorCosHotDeskAndRad {
            get {
                return ResourceManager.GetString("ErrorCosHotDeskAndRad", resourceCulture);
            }
        }
        
        public static string ErrorCosMessageRecordedAnnouncementDevice {
            get {
                return ResourceManager.GetString("ErrorCosMessageRecordedAnnouncementDevice", resourceCulture);
            }
        }
        
        public static string ErrorCosMessageWaiting {
            get {
                return ResourceManager.GetString("ErrorCosMessageWaiting", resourceCulture);
            }
        }
        
        public static string ErrorCosMessageWaitingAudibleToneNotification {
            get {
                return ResourceManager.GetString("ErrorCosMessageWaitingAudibleToneNotification", resourceCulture);
            }
        }
        
        public static string ErrorCosMonitorAllowed {
            get {
                return ResourceManager.GetString("ErrorCosMonitorAllowed", resourceCulture);
            }
        }
        
        public static string ErrorCosPublicNetworkAccess {
            get {
                return ResourceManager.GetString("ErrorCosPublicNetworkAccess", resourceCulture);
            }
        }
        
        public static string ErrorCosRadDoNotDisturb {
            get {
                return ResourceManager.GetString("ErrorCosRadDoNotDisturb", resourceCulture);
            }
        }
        
        public static string ErrorCosRadRecordedAnnouncementDevice {
            get {
                return ResourceManager.GetString("ErrorCosRadRecordedAnnouncementDevice", resourceCulture);
            }
        }
        
        public static string ErrorCosSmdrExternal {
            get {
                return ResourceManager.GetString("ErrorCosSmdrExternal", resourceCulture);
            }
        }
        
        public static string ErrorCosSmdrInternal {
            get {
                return ResourceManager.GetString("ErrorCosSmdrInternal", resourceCulture);
            }
        }
        
        public static string ErrorCosSupressSimulated {
            get {
                return ResourceManager.GetString("ErrorCosSupressSimulated", resourceCulture);
            }
        }
        
        public static string ErrorCountryCodeRefId {
            get {
                return ResourceManager.GetString("ErrorCountryCodeRefId", resourceCulture);
            }
        }
        
        public static string ErrorCreatingServerApplication {
            get {
                return ResourceManager.GetString("ErrorCreatingServerApplication", resourceCulture);
            }
        }
        
        public static string ErrorCreatingTrustedApplication {
            get {
                return ResourceManager.GetString("ErrorCreatingTrustedApplication", resourceCulture);
            }
        }
        
        public static string ErrorCreatingTrustedApplicationEndpoint {
            get {
                return ResourceManager.GetString("ErrorCreatingTrustedApplicationEndpoint", resourceCulture);
            }
        }
        
        public static string ErrorCreatingTrustedApplicationEndpointLineUriAlreadyInUse {
            get {
                return ResourceManager.GetString("ErrorCreatingTrustedApplicationEndpointLineUriAlreadyInUse", resourceCulture);
            }
        }
        
        public static string ErrorCreatingTrustedApplicationEndpointSipDomainError {
            get {
                return ResourceManager.GetString("ErrorCreatingTrustedApplicationEndpointSipDomainError", resourceCulture);
            }
        }
        
        public static string ErrorCreatingTrustedApplicationPool {
            get {
                return ResourceManager.GetString("ErrorCreatingTrustedApplicationPool", resourceCulture);
            }
        }
        
        public static string ErrorCRMSettingsRequired {
            get {
                return ResourceManager.GetString("ErrorCRMSettingsRequired", resourceCulture);
            }
        }
        
        public static string ErrorCSVImportEmployeeInegratedClientSRequirement {
            get {
                return ResourceManager.GetString("ErrorCSVImportEmployeeInegratedClientSRequirement", resourceCulture);
            }
        }
        
        public static string ErrorCSVImportEmployeeLicenseExceed {
            get {
                return ResourceManager.GetString("ErrorCSVImportEmployeeLicenseExceed", resourceCulture);
            }
        }
        
        public static string ErrorCSVImportEmployeeMCCRequirement {
            get {
                return ResourceManager.GetString("ErrorCSVImportEmployeeMCCRequirement", resourceCulture);
            }
        }
        
        public static string ErrorCSVImportEmployeePopupRequirement {
            get {
                return ResourceManager.GetString("ErrorCSVImportEmployeePopupRequirement", resourceCulture);
            }
        }
        
        public static string ErrorCSVImportEmployeeRealtimeLicenseViolation {
            get {
                return ResourceManager.GetString("ErrorCSVImportEmployeeRealtimeLicenseViolation", resourceCulture);
            }
        }
        
        public static string ErrorCSVImportEmployeeSoftphoneRequirement {
            get {
                return ResourceManager.GetString("ErrorCSVImportEmployeeSoftphoneRequirement", resourceCulture);
            }
        }
        
        public static string ErrorCSVImportEmployeeSoftphoneRequirementBE {
            get {
                return ResourceManager.GetString("ErrorCSVImportEmployeeSoftphoneRequirementBE", resourceCulture);
            }
        }
        
        public static string ErrorCSVImportEmployeeWFSRequirement {
            get {
                return ResourceManager.GetString("ErrorCSVImportEmployeeWFSRequirement", resourceCulture);
            }
        }
        
        public static string ErrorCSVImportExtensionRealtimeLicenseViolation {
            get {
                return ResourceManager.GetString("ErrorCSVImportExtensionRealtimeLicenseViolation", resourceCulture);
            }
        }
        
        public static string ErrorCSVImportRead {
            get {
                return ResourceManager.GetString("ErrorCSVImportRead", resourceCulture);
            }
        }
        
        public static string ErrorDatabaseNameRequired {
            get {
                return ResourceManager.GetString("ErrorDatabaseNameRequired", resourceCulture);
            }
        }
        
        public static string ErrorDataCollectionSettings {
            get {
                return ResourceManager.GetString("ErrorDataCollectionSettings", resourceCulture);
            }
        }
        
        public static string ErrorDefaultTimeSlotOverlap {
            get {
                return ResourceManager.GetString("ErrorDefaultTimeSlotOverlap", resourceCulture);
            }
        }
        
        public static string ErrorDeletingFile_Text {
            get {
                return ResourceManager.GetString("ErrorDeletingFile_Text", resourceCulture);
            }
        }
        
        public static string ErrorDemoExpires {
            get {
                return ResourceManager.GetString("ErrorDemoExpires", resourceCulture);
            }
        }
        
        public static string ErrorDescriptionRequired {
            get {
                return ResourceManager.GetString("ErrorDescriptionRequired", resourceCulture);
            }
        }
        
        public static string ErrorDialable7Digits {
            get {
                return ResourceManager.GetString("ErrorDialable7Digits", resourceCulture);
            }
        }
        
        public static string ErrorDialableDigits {
            get {
                return ResourceManager.GetString("ErrorDialableDigits", resourceCulture);
            }
        }
        
        public static string ErrorDialingNumberPrefixCombinedLength {
            get {
                return ResourceManager.GetString("ErrorDialingNumberPrefixCombinedLength", resourceCulture);
            }
        }
        
        public static string ErrorDialingNumberRequirement {
            get {
                return ResourceManager.GetString("ErrorDialingNumberRequirement", resourceCulture);
            }
        }
        
        public static string ErrorDialingPrefixRequirement {
            get {
                return ResourceManager.GetString("ErrorDialingPrefixRequirement", resourceCulture);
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
        
        public static string ErrorDNDCodeNotUnique {
            get {
                return ResourceManager.GetString("ErrorDNDCodeNotUnique", resourceCulture);
            }
        }
        
        public static string ErrorDomainRequired {
            get {
                return ResourceManager.GetString("ErrorDomainRequired", resourceCulture);
            }
        }
        
        public static string ErrorDtmfActionDialable {
            get {
                return ResourceManager.GetString("ErrorDtmfActionDialable", resourceCulture);
            }
        }
        
        public static string ErrorDualAudioSource {
            get {
                return ResourceManager.GetString("ErrorDualAudioSource", resourceCulture);
            }
        }
        
        public static string ErrorDuplicateIdentity {
            get {
                return ResourceManager.GetString("ErrorDuplicateIdentity", resourceCulture);
            }
        }
        
        public static string ErrorDuplicateThresholdForLyncPoolComputers {
            get {
                return ResourceManager.GetString("ErrorDuplicateThresholdForLyncPoolComputers", resourceCulture);
            }
        }
        
        public static string ErrorEmailRequired {
            get {
                return ResourceManager.GetString("ErrorEmailRequired", resourceCulture);
            }
        }
        
        public static string ErrorEmailSignFileExtensionInvalid {
            get {
                return ResourceManager.GetString("ErrorEmailSignFileExtensionInvalid", resourceCulture);
            }
        }
        
        public static string ErrorEmailSignFileExtensionMissing {
            get {
                return ResourceManager.GetString("ErrorEmailSignFileExtensionMissing", resourceCulture);
            }
        }
        
        public static string ErrorEmailSignFilePathDoesNotExist {
            get {
                return ResourceManager.GetString("ErrorEmailSignFilePathDoesNotExist", resourceCulture);
            }
        }
        
        public static string ErrorEmailSignFilePathEmpty {
            get {
                return ResourceManager.GetString("ErrorEmailSignFilePathEmpty", resourceCulture);
            }
        }
        
        public static string ErrorEmailSignFilePathNotSetToDefaultPath {
            get {
                return ResourceManager.GetString("ErrorEmailSignFilePathNotSetToDefaultPath", resourceCulture);
            }
        }
        
        public static string ErrorEmployeeAssociatedAgentsRealWithoutCOSValue {
            get {
                return ResourceManager.GetString("ErrorEmployeeAssociatedAgentsRealWithoutCOSValue", resourceCulture);
            }
        }
        
        public static string ErrorEmployeeAssociatedExtension {
            get {
                return ResourceManager.GetString("ErrorEmployeeAssociatedExtension", resourceCulture);
            }
        }
        
        public static string ErrorEmployeeBusinessEditionMCCLicenseRequirement {
            get {
                return ResourceManager.GetString("ErrorEmployeeBusinessEditionMCCLicenseRequirement", resourceCulture);
            }
        }
        
        public static string ErrorEmployeeGroupIDInvalid {
            get {
                return ResourceManager.GetString("ErrorEmployeeGroupIDInvalid", resourceCulture);
            }
        }
        
        public static string ErrorEmployeeLicensedWithoutMccAgent {
            get {
                return ResourceManager.GetString("ErrorEmployeeLicensedWithoutMccAgent", resourceCulture);
            }
        }
        
        public static string ErrorEmployeeLicensedWithoutVoiceAgent {
            get {
                return ResourceManager.GetString("ErrorEmployeeLicensedWithoutVoiceAgent", resourceCulture);
            }
        }
        
        public static string ErrorEmployeeMccAgentLicense {
            get {
                return ResourceManager.GetString("ErrorEmployeeMccAgentLicense", resourceCulture);
            }
        }
        
        public static string ErrorEmployeeMccPublicFolderLicense {
            get {
                return ResourceManager.GetString("ErrorEmployeeMccPublicFolderLicense", resourceCulture);
            }
        }
        
        public static string ErrorEmployeePasswordStrengthInvalid {
            get {
                return ResourceManager.GetString("ErrorEmployeePasswordStrengthInvalid", resourceCulture);
            }
        }
        
        public static string ErrorEmployeePublicFolderName {
            get {
                return ResourceManager.GetString("ErrorEmployeePublicFolderName", resourceCulture);
            }
        }
        
        public static string ErrorEmployeeRefId {
            get {
                return ResourceManager.GetString("ErrorEmployeeRefId", resourceCulture);
            }
        }
        
        public static string ErrorEmployeeVoiceAgentLicense {
            get {
                return ResourceManager.GetString("ErrorEmployeeVoiceAgentLicense", resourceCulture);
            }
        }
        
        public static string ErrorEmptyAgentGroup {
            get {
                return ResourceManager.GetString("ErrorEmptyAgentGroup", resourceCulture);
            }
        }
        
        public static string ErrorEmptyName {
            get {
                return ResourceManager.GetString("ErrorEmptyName", resourceCulture);
            }
        }
        
        public static string ErrorEmptyPoolDomain {
            get {
                return ResourceManager.GetString("ErrorEmptyPoolDomain", resourceCulture);
            }
        }
        
        public static string ErrorEmptyProxy {
            get {
                return ResourceManager.GetString("ErrorEmptyProxy", resourceCulture);
            }
        }
        
        public static string ErrorEmptyReportingNumber {
            get {
                return ResourceManager.GetString("ErrorEmptyReportingNumber", resourceCulture);
            }
        }
        
        public static string ErrorEmptyServer {
            get {
                return ResourceManager.GetString("ErrorEmptyServer", resourceCulture);
            }
        }
        
        public static string ErrorEnablingLyncTopology {
            get {
                return ResourceManager.GetString("ErrorEnablingLyncTopology", resourceCulture);
            }
        }
        
        public static string ErrorEnterpriseRefId {
            get {
                return ResourceManager.GetString("ErrorEnterpriseRefId", resourceCulture);
            }
        }
        
        public static string ErrorExcludeDay {
            get {
                return ResourceManager.GetString("ErrorExcludeDay", resourceCulture);
            }
        }
        
        public static string ErrorExpressionInvalid {
            get {
                return ResourceManager.GetString("ErrorExpressionInvalid", resourceCulture);
            }
        }
        
        public static string ErrorExpressionRequired {
            get {
                return ResourceManager.GetString("ErrorExpressionRequired", resourceCulture);
            }
        }
        
        public static string ErrorExtensionRefId {
            get {
                return ResourceManager.GetString("ErrorExtensionRefId", resourceCulture);
            }
        }
        
        public static string ErrorExternalHotDeskUserReportingRequirements {
            get {
                return ResourceManager.GetString("ErrorExternalHotDeskUserReportingRequirements", resourceCulture);
            }
        }
        
        public static string ErrorFailoverMatchingPrimary {
            get {
                return ResourceManager.GetString("ErrorFailoverMatchingPrimary", resourceCulture);
            }
        }
        
        public static string ErrorFileName {
            get {
                return ResourceManager.GetString("ErrorFileName", resourceCulture);
            }
        }
        
        public static string ErrorFirstLastNameBrokenCommaRule {
            get {
                return ResourceManager.GetString("ErrorFirstLastNameBrokenCommaRule", resourceCulture);
            }
        }
        
        public static string ErrorFQDNIsRequired {
            get {
                return ResourceManager.GetString("ErrorFQDNIsRequired", resourceCulture);
            }
        }
        
        public static string ErrorFrontEndMediaServerEndpointsNotUnique {
            get {
                return ResourceManager.GetString("ErrorFrontEndMediaServerEndpointsNotUnique", resourceCulture);
            }
        }
        
        public static string ErrorFrontEndMediaServerInvalidEndpoints {
            get {
                return ResourceManager.GetString("ErrorFrontEndMediaServerInvalidEndpoints", resourceCulture);
            }
        }
        
        public static string ErrorFrontEndMediaServerInvalidMembers {
            get {
                return ResourceManager.GetString("ErrorFrontEndMediaServerInvalidMembers", resourceCulture);
            }
        }
        
        public static string ErrorFrontEndMediaServerLineUrisNotUnique {
            get {
                return ResourceManager.GetString("ErrorFrontEndMediaServerLineUrisNotUnique", resourceCulture);
            }
        }
        
        public static string ErrorFrontEndRefId {
            get {
                return ResourceManager.GetString("ErrorFrontEndRefId", resourceCulture);
            }
        }
        
        public static string ErrorFTPPortNumberRequired {
            get {
                return ResourceManager.GetString("ErrorFTPPortNumberRequired", resourceCulture);
            }
        }
        
        public static string ErrorHireDateCannotBeInFuture {
            get {
                return ResourceManager.GetString("ErrorHireDateCannotBeInFuture", resourceCulture);
            }
        }
        
        public static string ErrorHolidayType {
            get {
                return ResourceManager.GetString("ErrorHolidayType", resourceCulture);
            }
        }
        
        public static string ErrorHuntGroupRefId {
            get {
                return ResourceManager.GetString("ErrorHuntGroupRefId", resourceCulture);
            }
        }
        
        public static string ErrorHuntGroupTypeFailoverMismatch {
            get {
                return ResourceManager.GetString("ErrorHuntGroupTypeFailoverMismatch", resourceCulture);
            }
        }
        
        public static string ErrorHuntGroupTypeMismatchExtensionType {
            get {
                return ResourceManager.GetString("ErrorHuntGroupTypeMismatchExtensionType", resourceCulture);
            }
        }
        
        public static string ErrorHuntGroupVoiceMailCos {
            get {
                return ResourceManager.GetString("ErrorHuntGroupVoiceMailCos", resourceCulture);
            }
        }
        
        public static string ErrorImportCSVChargeBandInvalidCostPerMinute {
            get {
                return ResourceManager.GetString("ErrorImportCSVChargeBandInvalidCostPerMinute", resourceCulture);
            }
        }
        
        public static string ErrorImportCSVChargeBandInvalidFirstCost {
            get {
                return ResourceManager.GetString("ErrorImportCSVChargeBandInvalidFirstCost", resourceCulture);
            }
        }
        
        public static string ErrorImportCSVChargeBandInvalidInterval {
            get {
                return ResourceManager.GetString("ErrorImportCSVChargeBandInvalidInterval", resourceCulture);
            }
        }
        
        public static string ErrorImportCSVChargeBandInvalidSubsequentCostIncrement {
            get {
                return ResourceManager.GetString("ErrorImportCSVChargeBandInvalidSubsequentCostIncrement", resourceCulture);
            }
        }
        
        public static string ErrorImportCSVInvalidCharecterForDigitPattern {
            get {
                return ResourceManager.GetString("ErrorImportCSVInvalidCharecterForDigitPattern", resourceCulture);
            }
        }
        
        public static string ErrorImportCSVInvalidCharecterInSource {
            get {
                return ResourceManager.GetString("ErrorImportCSVInvalidCharecterInSource", resourceCulture);
            }
        }
        
        public static string ErrorImportCSVInvalidDeviceName {
            get {
                return ResourceManager.GetString("ErrorImportCSVInvalidDeviceName", resourceCulture);
            }
        }
        
        public static string ErrorImportCSVUnequalColumnNumbers {
            get {
                return ResourceManager.GetString("ErrorImportCSVUnequalColumnNumbers", resourceCulture);
            }
        }
        
        public static string ErrorImportCSVValidationBody {
            get {
                return ResourceManager.GetString("ErrorImportCSVValidationBody", resourceCulture);
            }
        }
        
        public static string ErrorInboundCallbackWorkflowId {
            get {
                return ResourceManager.GetString("ErrorInboundCallbackWorkflowId", resourceCulture);
            }
        }
        
        public static string ErrorInboundRoutingWorkflowHasValidationErrors {
            get {
                return ResourceManager.GetString("ErrorInboundRoutingWorkflowHasValidationErrors", resourceCulture);
            }
        }
        
        public static string ErrorInboundRoutingWorkflowHasValidationWarnings {
            get {
                return ResourceManager.GetString("ErrorInboundRoutingWorkflowHasValidationWarnings", resourceCulture);
            }
        }
        
        public static string ErrorIncommingMailServerLogonInformation {
            get {
                return ResourceManager.GetString("ErrorIncommingMailServerLogonInformation", resourceCulture);
            }
        }
        
        public static string ErrorIncommingMailServerProtocol {
            get {
                return ResourceManager.GetString("ErrorIncommingMailServerProtocol", resourceCulture);
            }
        }
        
        public static string ErrorIncommingMandatoryFolder {
            get {
                return ResourceManager.GetString("ErrorIncommingMandatoryFolder", resourceCulture);
            }
        }
        
        public static string ErrorIncommingMandatoryName {
            get {
                return ResourceManager.GetString("ErrorIncommingMandatoryName", resourceCulture);
            }
        }
        
        public static string ErrorInqueueRoutingWorkflowHasValidationErrors {
            get {
                return ResourceManager.GetString("ErrorInqueueRoutingWorkflowHasValidationErrors", resourceCulture);
            }
        }
        
        public static string ErrorInqueueRoutingWorkflowHasValidationWarnings {
            get {
                return ResourceManager.GetString("ErrorInqueueRoutingWorkflowHasValidationWarnings", resourceCulture);
            }
        }
        
        public static string ErrorIntegratedLicenseTypeForScreenPop {
            get {
                return ResourceManager.GetString("ErrorIntegratedLicenseTypeForScreenPop", resourceCulture);
            }
        }
        
        public static string ErrorInterflowEnabledWithNoTime {
            get {
                return ResourceManager.GetString("ErrorInterflowEnabledWithNoTime", resourceCulture);
            }
        }
        
        public static string ErrorInterflowTimerOverflow {
            get {
                return ResourceManager.GetString("ErrorInterflowTimerOverflow", resourceCulture);
            }
        }
        
        public static string ErrorInvalidArsDigit {
            get {
                return ResourceManager.GetString("ErrorInvalidArsDigit", resourceCulture);
            }
        }
        
        public static string ErrorInvalidBindingIPAddress {
            get {
                return ResourceManager.GetString("ErrorInvalidBindingIPAddress", resourceCulture);
            }
        }
        
        public static string ErrorInvalidClusterId {
            get {
                return ResourceManager.GetString("ErrorInvalidClusterId", resourceCulture);
            }
        }
        
        public static string ErrorInvalidClusterSetting {
            get {
                return ResourceManager.GetString("ErrorInvalidClusterSetting", resourceCulture);
            }
        }
        
        public static string ErrorInvalidCorGroup {
            get {
                return ResourceManager.GetString("ErrorInvalidCorGroup", resourceCulture);
            }
        }
        
        public static string ErrorInvalidDNDReportingId {
            get {
                return ResourceManager.GetString("ErrorInvalidDNDReportingId", resourceCulture);
            }
        }
        
        public static string ErrorInvalidEmailAddress {
            get {
                return ResourceManager.GetString("ErrorInvalidEmailAddress", resourceCulture);
            }
        }
        
        public static string ErrorInvalidGatewayID {
            get {
                return ResourceManager.GetString("ErrorInvalidGatewayID", resourceCulture);
            }
        }
        
        public static string ErrorInvalidInbound {
            get {
                return ResourceManager.GetString("ErrorInvalidInbound", resourceCulture);
            }
        }
        
        public static string ErrorInvalidInternal {
            get {
                return ResourceManager.GetString("ErrorInvalidInternal", resourceCulture);
            }
        }
        
        public static string ErrorInvalidIPAddress {
            get {
                return ResourceManager.GetString("ErrorInvalidIPAddress", resourceCulture);
            }
        }
        
        public static string ErrorInvalidIPAddress2 {
            get {
                return ResourceManager.GetString("ErrorInvalidIPAddress2", resourceCulture);
            }
        }
        
        public static string ErrorInvalidIPAddressOrDNS {
            get {
                return ResourceManager.GetString("ErrorInvalidIPAddressOrDNS", resourceCulture);
            }
        }
        
        public static string ErrorInvalidIPAddressServer {
            get {
                return ResourceManager.GetString("ErrorInvalidIPAddressServer", resourceCulture);
            }
        }
        
        public static string ErrorInvalidLineUriAddress {
            get {
                return ResourceManager.GetString("ErrorInvalidLineUriAddress", resourceCulture);
            }
        }
        
        public static string ErrorInvalidNameCharacters {
            get {
                return ResourceManager.GetString("ErrorInvalidNameCharacters", resourceCulture);
            }
        }
        
        public static string ErrorInvalidNameCharactersCallVariableName {
            get {
                return ResourceManager.GetString("ErrorInvalidNameCharactersCallVariableName", resourceCulture);
            }
        }
        
        public static string ErrorInvalidNameSpecialCharacters {
            get {
                return ResourceManager.GetString("ErrorInvalidNameSpecialCharacters", resourceCulture);
            }
        }
        
        public static string ErrorInvalidNumberPromptId {
            get {
                return ResourceManager.GetString("ErrorInvalidNumberPromptId", resourceCulture);
            }
        }
        
        public static string ErrorInvalidOutbound {
            get {
                return ResourceManager.GetString("ErrorInvalidOutbound", resourceCulture);
            }
        }
        
        public static string ErrorInvalidPhoneNumber {
            get {
                return ResourceManager.GetString("ErrorInvalidPhoneNumber", resourceCulture);
            }
        }
        
        public static string ErrorInvalidSipAddress {
            get {
                return ResourceManager.GetString("ErrorInvalidSipAddress", resourceCulture);
            }
        }
        
        public static string ErrorInvalidSipAddressOrDialableNumber {
            get {
                return ResourceManager.GetString("ErrorInvalidSipAddressOrDialableNumber", resourceCulture);
            }
        }
        
        public static string ErrorInvalidSubnetMask {
            get {
                return ResourceManager.GetString("ErrorInvalidSubnetMask", resourceCulture);
            }
        }
        
        public static string ErrorInvalidSupervisor {
            get {
                return ResourceManager.GetString("ErrorInvalidSupervisor", resourceCulture);
            }
        }
        
        public static string ErrorInvalidSwitchNameCharacters {
            get {
                return ResourceManager.GetString("ErrorInvalidSwitchNameCharacters", resourceCulture);
            }
        }
        
        public static string ErrorInvalidUnavailableAnswerPointDN {
            get {
                return ResourceManager.GetString("ErrorInvalidUnavailableAnswerPointDN", resourceCulture);
            }
        }
        
        public static string ErrorInvalidURL {
            get {
                return ResourceManager.GetString("ErrorInvalidURL", resourceCulture);
            }
        }
        
        public static string ErrorIPAddressNotUnique {
            get {
                return ResourceManager.GetString("ErrorIPAddressNotUnique", resourceCulture);
            }
        }
        
        public static string ErrorLanguage {
            get {
                return ResourceManager.GetString("ErrorLanguage", resourceCulture);
            }
        }
        
        public static string ErrorLicenseMaintenanceExpires {
            get {
                return ResourceManager.GetString("ErrorLicenseMaintenanceExpires", resourceCulture);
            }
        }
        
        public static string ErrorLineUriNotUnique {
            get {
                return ResourceManager.GetString("ErrorLineUriNotUnique", resourceCulture);
            }
        }
        
        public static string ErrorLocationInformationReportingRequirements {
            get {
                return ResourceManager.GetString("ErrorLocationInformationReportingRequirements", resourceCulture);
            }
        }
        
        public static string ErrorLyncApplicationDuplicationPort {
            get {
                return ResourceManager.GetString("ErrorLyncApplicationDuplicationPort", resourceCulture);
            }
        }
        
        public static string ErrorLyncApplicationNameNotUniqueu {
            get {
                return ResourceManager.GetString("ErrorLyncApplicationNameNotUniqueu", resourceCulture);
            }
        }
        
        public static string ErrorMailServer {
            get {
                return ResourceManager.GetString("ErrorMailServer", resourceCulture);
            }
        }
        
        public static string ErrorMakeBusyCodeNotUnique {
            get {
                return ResourceManager.GetString("ErrorMakeBusyCodeNotUnique", resourceCulture);
            }
        }
        
        public static string ErrorMandatoryCOR {
            get {
                return ResourceManager.GetString("ErrorMandatoryCOR", resourceCulture);
            }
        }
        
        public static string ErrorMandatoryCOS {
            get {
                return ResourceManager.GetString("ErrorMandatoryCOS", resourceCulture);
            }
        }
        
        public static string ErrorMandatoryMediaTypeSelection {
            get {
                return ResourceManager.GetString("ErrorMandatoryMediaTypeSelection", resourceCulture);
            }
        }
        
        public static string ErrorMandatoryVoiceMediaServerForVoiceAgents {
            get {
                return ResourceManager.GetString("ErrorMandatoryVoiceMediaServerForVoiceAgents", resourceCulture);
            }
        }
        
        public static string ErrorMayAccessYseEnterpriseConfigNone {
            get {
                return ResourceManager.GetString("ErrorMayAccessYseEnterpriseConfigNone", resourceCulture);
            }
        }
        
        public static string ErrorMayManageContactConfigurationDisabled {
            get {
                return ResourceManager.GetString("ErrorMayManageContactConfigurationDisabled", resourceCulture);
            }
        }
        
        public static string ErrorMCCEmployeeMustHaveWorkLoad {
            get {
                return ResourceManager.GetString("ErrorMCCEmployeeMustHaveWorkLoad", resourceCulture);
            }
        }
        
        public static string ErrorMccLicenseRequiresEmployeeLicense {
            get {
                return ResourceManager.GetString("ErrorMccLicenseRequiresEmployeeLicense", resourceCulture);
            }
        }
        
        public static string ErrorMediaServerMustBeLicensedOrHistorical {
            get {
                return ResourceManager.GetString("ErrorMediaServerMustBeLicensedOrHistorical", resourceCulture);
            }
        }
        
        public static string ErrorMediaServerRefId {
            get {
                return ResourceManager.GetString("ErrorMediaServerRefId", resourceCulture);
            }
        }
        
        public static string ErrorMediaServerType {
            get {
                return ResourceManager.GetString("ErrorMediaServerType", resourceCulture);
            }
        }
        
        public static string ErrorMediaServerTypesAgentGroup {
            get {
                return ResourceManager.GetString("ErrorMediaServerTypesAgentGroup", resourceCulture);
            }
        }
        
        public static string ErrorMediaServerUniqueUsername {
            get {
                return ResourceManager.GetString("ErrorMediaServerUniqueUsername", resourceCulture);
            }
        }
        
        public static string ErrorMediaServerUnknownError {
            get {
                return ResourceManager.GetString("ErrorMediaServerUnknownError", resourceCulture);
            }
        }
        
        public static string ErrorMediaWorkflowHasValidationErrors {
            get {
                return ResourceManager.GetString("ErrorMediaWorkflowHasValidationErrors", resourceCulture);
            }
        }
        
        public static string ErrorMediaWorkflowHasValidationWarnings {
            get {
                return ResourceManager.GetString("ErrorMediaWorkflowHasValidationWarnings", resourceCulture);
            }
        }
        
        public static string ErrorMemberHasBadBusinessRules {
            get {
                return ResourceManager.GetString("ErrorMemberHasBadBusinessRules", resourceCulture);
            }
        }
        
        public static string ErrorMembers {
            get {
                return ResourceManager.GetString("ErrorMembers", resourceCulture);
            }
        }
        
        public static string ErrorMessageLengthGreaterThanOffHookTimers {
            get {
                return ResourceManager.GetString("ErrorMessageLengthGreaterThanOffHookTimers", resourceCulture);
            }
        }
        
        public static string ErrorMinDailyExceedsMaxDaily {
            get {
                return ResourceManager.GetString("ErrorMinDailyExceedsMaxDaily", resourceCulture);
            }
        }
        
        public static string ErrorMinDailyExceedsMinWeekly {
            get {
                return ResourceManager.GetString("ErrorMinDailyExceedsMinWeekly", resourceCulture);
            }
        }
        
        public static string ErrorMinimumCodecs {
            get {
                return ResourceManager.GetString("ErrorMinimumCodecs", resourceCulture);
            }
        }
        
        public static string ErrorMinWeeklyExceedsMaxWeekly {
            get {
                return ResourceManager.GetString("ErrorMinWeeklyExceedsMaxWeekly", resourceCulture);
            }
        }
        
        public static string ErrorMultimediaStorageDirectoryDoesNotExists {
            get {
                return ResourceManager.GetString("ErrorMultimediaStorageDirectoryDoesNotExists", resourceCulture);
            }
        }
        
        public static string ErrorMultimediaStoragePath {
            get {
                return ResourceManager.GetString("ErrorMultimediaStoragePath", resourceCulture);
            }
        }
        
        public static string ErrorMustSelectDays {
            get {
                return ResourceManager.GetString("ErrorMustSelectDays", resourceCulture);
            }
        }
        
        public static string ErrorMustSpecifyAtLeastOneDayForExclusionList {
            get {
                return ResourceManager.GetString("ErrorMustSpecifyAtLeastOneDayForExclusionList", resourceCulture);
            }
        }
        
        public static string ErrorNameBrokenCommaRule {
            get {
                return ResourceManager.GetString("ErrorNameBrokenCommaRule", resourceCulture);
            }
        }
    }
}
