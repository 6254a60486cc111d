namespace jaltaRen.Configuration.BusinessObjects.Properties {
    public partial class Resources {

        public static string TrunkGroup_Text {
            get {
                return ResourceManager.GetString("TrunkGroup_Text", resourceCulture);
            }
        }

        public static string Tuesday {
            get {
                return ResourceManager.GetString("Tuesday", resourceCulture);
            }
        }

        public static string UnableToCreateSipDeviceBecauseACorrespondingIcpOnElderixBorderGatewayThatMatchTheAgentPbxCanNotBeFound {
            get {
                return ResourceManager.GetString("UnableToCreateSipDeviceBecauseACorrespondingIcpOnElderixBorderGatewayThatMatchTheAgentPbx" +
                        "CanNotBeFound", resourceCulture);
            }
        }

        public static string UnableToCreateSipDeviceBecauseElderixBorderGatewayDoesNotExist {
            get {
                return ResourceManager.GetString("UnableToCreateSipDeviceBecauseElderixBorderGatewayDoesNotExist", resourceCulture);
            }
        }

        public static string UnableToCreateSipDeviceBecauseElderixBorderGatewayDoesNotHaveAnyIcpsProgrammed {
            get {
                return ResourceManager.GetString("UnableToCreateSipDeviceBecauseElderixBorderGatewayDoesNotHaveAnyIcpsProgrammed", resourceCulture);
            }
        }

        public static string UnableToCreateSipDeviceBecauseTheAgentPbxCanNotBeFound {
            get {
                return ResourceManager.GetString("UnableToCreateSipDeviceBecauseTheAgentPbxCanNotBeFound", resourceCulture);
            }
        }

        public static string UnableToCreateSipDeviceDueTo {
            get {
                return ResourceManager.GetString("UnableToCreateSipDeviceDueTo", resourceCulture);
            }
        }

        public static string UnableToDeleteSipDeviceBecauseItCanNotBeFoundOnElderixBorderGateway {
            get {
                return ResourceManager.GetString("UnableToDeleteSipDeviceBecauseItCanNotBeFoundOnElderixBorderGateway", resourceCulture);
            }
        }

        public static string UnableToDeleteSipDeviceBecauseElderixBorderGatewayDoesNotExist {
            get {
                return ResourceManager.GetString("UnableToDeleteSipDeviceBecauseElderixBorderGatewayDoesNotExist", resourceCulture);
            }
        }

        public static string UnableToDeleteSipDeviceDueTo {
            get {
                return ResourceManager.GetString("UnableToDeleteSipDeviceDueTo", resourceCulture);
            }
        }

        public static string UnableToUpdateSipDeviceBecauseItCanNotBeFoundOnElderixBorderGateway {
            get {
                return ResourceManager.GetString("UnableToUpdateSipDeviceBecauseItCanNotBeFoundOnElderixBorderGateway", resourceCulture);
            }
        }

        public static string UnableToUpdateSipDeviceBecauseElderixBorderGatewayDoesNotExist {
            get {
                return ResourceManager.GetString("UnableToUpdateSipDeviceBecauseElderixBorderGatewayDoesNotExist", resourceCulture);
            }
        }

        public static string UnableToUpdateSipDeviceDueTo {
            get {
                return ResourceManager.GetString("UnableToUpdateSipDeviceDueTo", resourceCulture);
            }
        }

        public static string UnauthorizedAccessToHigherUser {
            get {
                return ResourceManager.GetString("UnauthorizedAccessToHigherUser", resourceCulture);
            }
        }

        public static string UniqueNameRequired {
            get {
                return ResourceManager.GetString("UniqueNameRequired", resourceCulture);
            }
        }

        public static string UniqueSystemIDInSameCluster {
            get {
                return ResourceManager.GetString("UniqueSystemIDInSameCluster", resourceCulture);
            }
        }

        public static string UnsupportedFileType {
            get {
                return ResourceManager.GetString("UnsupportedFileType", resourceCulture);
            }
        }

        public static string UPiQ {
            get {
                return ResourceManager.GetString("UPiQ", resourceCulture);
            }
        }

        public static string UPIQDefaultPrompt {
            get {
                return ResourceManager.GetString("UPIQDefaultPrompt", resourceCulture);
            }
        }

        public static string UpiqExpectedWaitTimeDescription {
            get {
                return ResourceManager.GetString("UpiqExpectedWaitTimeDescription", resourceCulture);
            }
        }

        public static string UPIQMinPositionInvalid {
            get {
                return ResourceManager.GetString("UPIQMinPositionInvalid", resourceCulture);
            }
        }

        public static string UpiqPositionDescription {
            get {
                return ResourceManager.GetString("UpiqPositionDescription", resourceCulture);
            }
        }

        public static string UpiqPromptDescription {
            get {
                return ResourceManager.GetString("UpiqPromptDescription", resourceCulture);
            }
        }

        public static string UPiQPromptPositionInvalid {
            get {
                return ResourceManager.GetString("UPiQPromptPositionInvalid", resourceCulture);
            }
        }

        public static string UPiQPromptPositionOverlap {
            get {
                return ResourceManager.GetString("UPiQPromptPositionOverlap", resourceCulture);
            }
        }

        public static string UPiQPromptsInvalid {
            get {
                return ResourceManager.GetString("UPiQPromptsInvalid", resourceCulture);
            }
        }

        public static string UpiqRoundToNearestMinuteDescription {
            get {
                return ResourceManager.GetString("UpiqRoundToNearestMinuteDescription", resourceCulture);
            }
        }

        public static string UPiQSettings {
            get {
                return ResourceManager.GetString("UPiQSettings", resourceCulture);
            }
        }

        public static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }

        public static string Username {
            get {
                return ResourceManager.GetString("Username", resourceCulture);
            }
        }

        public static string UsernameDescription {
            get {
                return ResourceManager.GetString("UsernameDescription", resourceCulture);
            }
        }

        public static string UsernameInUseByAnotherSite {
            get {
                return ResourceManager.GetString("UsernameInUseByAnotherSite", resourceCulture);
            }
        }

        public static string ValidationMsgMultipleTTSVoice {
            get {
                return ResourceManager.GetString("ValidationMsgMultipleTTSVoice", resourceCulture);
            }
        }

        public static string ValidationMsgTTSVoiceNotConfigured {
            get {
                return ResourceManager.GetString("ValidationMsgTTSVoiceNotConfigured", resourceCulture);
            }
        }

        public static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }

        public static string Variable {
            get {
                return ResourceManager.GetString("Variable", resourceCulture);
            }
        }

        public static string VictoriaDay {
            get {
                return ResourceManager.GetString("VictoriaDay", resourceCulture);
            }
        }

        public static string Voice {
            get {
                return ResourceManager.GetString("Voice", resourceCulture);
            }
        }

        public static string VoiceContactCenterLicense {
            get {
                return ResourceManager.GetString("VoiceContactCenterLicense", resourceCulture);
            }
        }

        public static string VoiceMediaRequiresExtensionCOS {
            get {
                return ResourceManager.GetString("VoiceMediaRequiresExtensionCOS", resourceCulture);
            }
        }

        public static string VoiceMediaServerInsufficentVersionforHPiQ {
            get {
                return ResourceManager.GetString("VoiceMediaServerInsufficentVersionforHPiQ", resourceCulture);
            }
        }

        public static string VoiceWithCallAccountingOnlyLicense {
            get {
                return ResourceManager.GetString("VoiceWithCallAccountingOnlyLicense", resourceCulture);
            }
        }

        public static string Warning_FactRetensionNotSet {
            get {
                return ResourceManager.GetString("Warning_FactRetensionNotSet", resourceCulture);
            }
        }

        public static string Warning_TraceRetensionNotSet {
            get {
                return ResourceManager.GetString("Warning_TraceRetensionNotSet", resourceCulture);
            }
        }

        public static string WarningAccountCodeReportingForInternalCalls {
            get {
                return ResourceManager.GetString("WarningAccountCodeReportingForInternalCalls", resourceCulture);
            }
        }

        public static string WarningAccountCodeReportingForInternalCallsNo {
            get {
                return ResourceManager.GetString("WarningAccountCodeReportingForInternalCallsNo", resourceCulture);
            }
        }

        public static string WarningACD2000LastLogOn {
            get {
                return ResourceManager.GetString("WarningACD2000LastLogOn", resourceCulture);
            }
        }

        public static string WarningAcdLastLogOnNo {
            get {
                return ResourceManager.GetString("WarningAcdLastLogOnNo", resourceCulture);
            }
        }

        public static string WarningACDLoginReasonCode {
            get {
                return ResourceManager.GetString("WarningACDLoginReasonCode", resourceCulture);
            }
        }

        public static string WarningACDMakeBusyWalkAway {
            get {
                return ResourceManager.GetString("WarningACDMakeBusyWalkAway", resourceCulture);
            }
        }

        public static string WarningACDMakeBusyWalkAwayNo {
            get {
                return ResourceManager.GetString("WarningACDMakeBusyWalkAwayNo", resourceCulture);
            }
        }

        public static string WarningACDRealTimeEvents {
            get {
                return ResourceManager.GetString("WarningACDRealTimeEvents", resourceCulture);
            }
        }

        public static string WarningAcdRealTimeEventsFeatureLevel0 {
            get {
                return ResourceManager.GetString("WarningAcdRealTimeEventsFeatureLevel0", resourceCulture);
            }
        }

        public static string WarningAgentsWithoutAssociatedEmployee {
            get {
                return ResourceManager.GetString("WarningAgentsWithoutAssociatedEmployee", resourceCulture);
            }
        }

        public static string WarningCallFlowActivities {
            get {
                return ResourceManager.GetString("WarningCallFlowActivities", resourceCulture);
            }
        }

        public static string WarningCOS {
            get {
                return ResourceManager.GetString("WarningCOS", resourceCulture);
            }
        }

        public static string WarningDifferentServerAddressMessage {
            get {
                return ResourceManager.GetString("WarningDifferentServerAddressMessage", resourceCulture);
            }
        }

        public static string WarningEmailServerRequired {
            get {
                return ResourceManager.GetString("WarningEmailServerRequired", resourceCulture);
            }
        }

        public static string WarningExtendedDigitLength {
            get {
                return ResourceManager.GetString("WarningExtendedDigitLength", resourceCulture);
            }
        }

        public static string WarningExtendedDigitLengthNo {
            get {
                return ResourceManager.GetString("WarningExtendedDigitLengthNo", resourceCulture);
            }
        }

        public static string WarningExtendedTimeToAnswer {
            get {
                return ResourceManager.GetString("WarningExtendedTimeToAnswer", resourceCulture);
            }
        }

        public static string WarningExtendedTimeToAnswerNo {
            get {
                return ResourceManager.GetString("WarningExtendedTimeToAnswerNo", resourceCulture);
            }
        }

        public static string WarningExternalHotDeskUserReportingNo {
            get {
                return ResourceManager.GetString("WarningExternalHotDeskUserReportingNo", resourceCulture);
            }
        }

        public static string WarningGroupNoMembers {
            get {
                return ResourceManager.GetString("WarningGroupNoMembers", resourceCulture);
            }
        }

        public static string WarningGroupNoMembersNew {
            get {
                return ResourceManager.GetString("WarningGroupNoMembersNew", resourceCulture);
            }
        }

        public static string WarningGroupRealTimeEventsNo {
            get {
                return ResourceManager.GetString("WarningGroupRealTimeEventsNo", resourceCulture);
            }
        }

        public static string WarningInactiveDevice {
            get {
                return ResourceManager.GetString("WarningInactiveDevice", resourceCulture);
            }
        }

        public static string WarningInactiveEmployee {
            get {
                return ResourceManager.GetString("WarningInactiveEmployee", resourceCulture);
            }
        }

        public static string WarningIncommingMailServerLogonInformation {
            get {
                return ResourceManager.GetString("WarningIncommingMailServerLogonInformation", resourceCulture);
            }
        }

        public static string WarningInvalidComputer {
            get {
                return ResourceManager.GetString("WarningInvalidComputer", resourceCulture);
            }
        }

        public static string WarningIpChange {
            get {
                return ResourceManager.GetString("WarningIpChange", resourceCulture);
            }
        }

        public static string WarningLineURINotE164Compliant {
            get {
                return ResourceManager.GetString("WarningLineURINotE164Compliant", resourceCulture);
            }
        }

        public static string WarningLyncApplicationNameCannotContainSpaces {
            get {
                return ResourceManager.GetString("WarningLyncApplicationNameCannotContainSpaces", resourceCulture);
            }
        }

        public static string WarningMcdReportTransfers {
            get {
                return ResourceManager.GetString("WarningMcdReportTransfers", resourceCulture);
            }
        }

        public static string WarningMcdReportTransfersNotAll {
            get {
                return ResourceManager.GetString("WarningMcdReportTransfersNotAll", resourceCulture);
            }
        }

        public static string WarningMessageLengthTimerDuration {
            get {
                return ResourceManager.GetString("WarningMessageLengthTimerDuration", resourceCulture);
            }
        }

        public static string WarningMessageLengthTimerDuration2min {
            get {
                return ResourceManager.GetString("WarningMessageLengthTimerDuration2min", resourceCulture);
            }
        }

        public static string WarningMinimumGdmPbxVersion {
            get {
                return ResourceManager.GetString("WarningMinimumGdmPbxVersion", resourceCulture);
            }
        }

        public static string WarningNetworkFormat {
            get {
                return ResourceManager.GetString("WarningNetworkFormat", resourceCulture);
            }
        }

        public static string WarningNetworkFormatNo {
            get {
                return ResourceManager.GetString("WarningNetworkFormatNo", resourceCulture);
            }
        }

        public static string WarningNetworkFormatYes {
            get {
                return ResourceManager.GetString("WarningNetworkFormatYes", resourceCulture);
            }
        }

        public static string WarningNoAssociatedAreaCode {
            get {
                return ResourceManager.GetString("WarningNoAssociatedAreaCode", resourceCulture);
            }
        }

        public static string WarningNoAssociatedSchedule {
            get {
                return ResourceManager.GetString("WarningNoAssociatedSchedule", resourceCulture);
            }
        }

        public static string WarningNoCarrierPlanAssociation {
            get {
                return ResourceManager.GetString("WarningNoCarrierPlanAssociation", resourceCulture);
            }
        }

        public static string WarningNoSubscriberAssignments {
            get {
                return ResourceManager.GetString("WarningNoSubscriberAssignments", resourceCulture);
            }
        }

        public static string WarningNoSubscriberPlanAssigned {
            get {
                return ResourceManager.GetString("WarningNoSubscriberPlanAssigned", resourceCulture);
            }
        }

        public static string WarningNumberDeliveryReporting {
            get {
                return ResourceManager.GetString("WarningNumberDeliveryReporting", resourceCulture);
            }
        }

        public static string WarningNumberDeliveryReportingNo {
            get {
                return ResourceManager.GetString("WarningNumberDeliveryReportingNo", resourceCulture);
            }
        }

        public static string WarningOliNodeIdFormatForIncomingTrunkCalls {
            get {
                return ResourceManager.GetString("WarningOliNodeIdFormatForIncomingTrunkCalls", resourceCulture);
            }
        }

        public static string WarningPathReportingForInternalAcd2Calls {
            get {
                return ResourceManager.GetString("WarningPathReportingForInternalAcd2Calls", resourceCulture);
            }
        }

        public static string WarningPathReportingForInternalAcd2CallsNo {
            get {
                return ResourceManager.GetString("WarningPathReportingForInternalAcd2CallsNo", resourceCulture);
            }
        }

        public static string WarningPortGroupHasPortsWithNoComputer {
            get {
                return ResourceManager.GetString("WarningPortGroupHasPortsWithNoComputer", resourceCulture);
            }
        }

        public static string WarningQueueMembersNotSynced {
            get {
                return ResourceManager.GetString("WarningQueueMembersNotSynced", resourceCulture);
            }
        }

        public static string WarningQueueNoMembers {
            get {
                return ResourceManager.GetString("WarningQueueNoMembers", resourceCulture);
            }
        }

        public static string WarningQueueRealTimeEventsNo {
            get {
                return ResourceManager.GetString("WarningQueueRealTimeEventsNo", resourceCulture);
            }
        }

        public static string WarningRealTimeDevice {
            get {
                return ResourceManager.GetString("WarningRealTimeDevice", resourceCulture);
            }
        }

        public static string WarningRealTimeEventsDisabled {
            get {
                return ResourceManager.GetString("WarningRealTimeEventsDisabled", resourceCulture);
            }
        }

        public static string WarningRealTimeNewDevice {
            get {
                return ResourceManager.GetString("WarningRealTimeNewDevice", resourceCulture);
            }
        }

        public static string WarningReportAccountCodes {
            get {
                return ResourceManager.GetString("WarningReportAccountCodes", resourceCulture);
            }
        }

        public static string WarningReportAccountCodesNo {
            get {
                return ResourceManager.GetString("WarningReportAccountCodesNo", resourceCulture);
            }
        }

        public static string WarningReportAttendantName {
            get {
                return ResourceManager.GetString("WarningReportAttendantName", resourceCulture);
            }
        }

        public static string WarningReportAttendantNameNo {
            get {
                return ResourceManager.GetString("WarningReportAttendantNameNo", resourceCulture);
            }
        }

        public static string WarningReportIncomingCalls {
            get {
                return ResourceManager.GetString("WarningReportIncomingCalls", resourceCulture);
            }
        }

        public static string WarningReportIncomingCallsNo {
            get {
                return ResourceManager.GetString("WarningReportIncomingCallsNo", resourceCulture);
            }
        }

        public static string WarningReportingOnlyEmployee {
            get {
                return ResourceManager.GetString("WarningReportingOnlyEmployee", resourceCulture);
            }
        }

        public static string WarningReportInternalCalls {
            get {
                return ResourceManager.GetString("WarningReportInternalCalls", resourceCulture);
            }
        }

        public static string WarningReportInternalCallsNo {
            get {
                return ResourceManager.GetString("WarningReportInternalCallsNo", resourceCulture);
            }
        }

        public static string WarningReportInternalUnansweredCalls {
            get {
                return ResourceManager.GetString("WarningReportInternalUnansweredCalls", resourceCulture);
            }
        }

        public static string WarningReportInternalUnansweredCallsNo {
            get {
                return ResourceManager.GetString("WarningReportInternalUnansweredCallsNo", resourceCulture);
            }
        }

        public static string WarningReportMeterPulses {
            get {
                return ResourceManager.GetString("WarningReportMeterPulses", resourceCulture);
            }
        }

        public static string WarningReportMeterPulsesYes {
            get {
                return ResourceManager.GetString("WarningReportMeterPulsesYes", resourceCulture);
            }
        }

        public static string WarningReportOutgoingCalls {
            get {
                return ResourceManager.GetString("WarningReportOutgoingCalls", resourceCulture);
            }
        }

        public static string WarningReportOutgoingCallsNo {
            get {
                return ResourceManager.GetString("WarningReportOutgoingCallsNo", resourceCulture);
            }
        }

        public static string WarningRequiredCharectersForCallVariableName {
            get {
                return ResourceManager.GetString("WarningRequiredCharectersForCallVariableName", resourceCulture);
            }
        }

        public static string WarningResilencyNotConfigured {
            get {
                return ResourceManager.GetString("WarningResilencyNotConfigured", resourceCulture);
            }
        }

        public static string WarningResilientReporting {
            get {
                return ResourceManager.GetString("WarningResilientReporting", resourceCulture);
            }
        }

        public static string WarningSmdrExtendedReportingLevel1 {
            get {
                return ResourceManager.GetString("WarningSmdrExtendedReportingLevel1", resourceCulture);
            }
        }

        public static string WarningSmdrExtendedReportingLevel1No {
            get {
                return ResourceManager.GetString("WarningSmdrExtendedReportingLevel1No", resourceCulture);
            }
        }

        public static string WarningSmdrExtendedReportingLevel2 {
            get {
                return ResourceManager.GetString("WarningSmdrExtendedReportingLevel2", resourceCulture);
            }
        }

        public static string WarningSmdrExtendedReportingLevel2No {
            get {
                return ResourceManager.GetString("WarningSmdrExtendedReportingLevel2No", resourceCulture);
            }
        }

        public static string WarningSmdrMeterUnitPerStationNo {
            get {
                return ResourceManager.GetString("WarningSmdrMeterUnitPerStationNo", resourceCulture);
            }
        }

        public static string WarningSmdrMeterUnitPerStationYes {
            get {
                return ResourceManager.GetString("WarningSmdrMeterUnitPerStationYes", resourceCulture);
            }
        }

        public static string WarningSmdrOptions {
            get {
                return ResourceManager.GetString("WarningSmdrOptions", resourceCulture);
            }
        }

        public static string WarningSmdrRecordTransfer {
            get {
                return ResourceManager.GetString("WarningSmdrRecordTransfer", resourceCulture);
            }
        }

        public static string WarningSmdrRecordTransferNo {
            get {
                return ResourceManager.GetString("WarningSmdrRecordTransferNo", resourceCulture);
            }
        }

        public static string WarningStandardizedCallIdFormat {
            get {
                return ResourceManager.GetString("WarningStandardizedCallIdFormat", resourceCulture);
            }
        }

        public static string WarningStandardizedCallIdFormatNo {
            get {
                return ResourceManager.GetString("WarningStandardizedCallIdFormatNo", resourceCulture);
            }
        }

        public static string WarningStandardizedNetworkOli {
            get {
                return ResourceManager.GetString("WarningStandardizedNetworkOli", resourceCulture);
            }
        }

        public static string WarningStandardizedNetworkOliNo {
            get {
                return ResourceManager.GetString("WarningStandardizedNetworkOliNo", resourceCulture);
            }
        }

        public static string WarningSuiteServicesReporting {
            get {
                return ResourceManager.GetString("WarningSuiteServicesReporting", resourceCulture);
            }
        }

        public static string WarningSyncHasNeverBeenRun {
            get {
                return ResourceManager.GetString("WarningSyncHasNeverBeenRun", resourceCulture);
            }
        }

        public static string WarningSystemIdentificationBlank {
            get {
                return ResourceManager.GetString("WarningSystemIdentificationBlank", resourceCulture);
            }
        }

        public static string WarningSystemIdentificationRange {
            get {
                return ResourceManager.GetString("WarningSystemIdentificationRange", resourceCulture);
            }
        }

        public static string WarningSystemOption {
            get {
                return ResourceManager.GetString("WarningSystemOption", resourceCulture);
            }
        }

        public static string WarningTemplatedData {
            get {
                return ResourceManager.GetString("WarningTemplatedData", resourceCulture);
            }
        }

        public static string WarningTimeChangeReporting {
            get {
                return ResourceManager.GetString("WarningTimeChangeReporting", resourceCulture);
            }
        }

        public static string WarningTimeChangeReportingNo {
            get {
                return ResourceManager.GetString("WarningTimeChangeReportingNo", resourceCulture);
            }
        }

        public static string WarningTwentyFourHourTimeReporting {
            get {
                return ResourceManager.GetString("WarningTwentyFourHourTimeReporting", resourceCulture);
            }
        }

        public static string WarningTwentyFourHourTimeReportingNo {
            get {
                return ResourceManager.GetString("WarningTwentyFourHourTimeReportingNo", resourceCulture);
            }
        }

        public static string WarningUnlicensedExtension {
            get {
                return ResourceManager.GetString("WarningUnlicensedExtension", resourceCulture);
            }
        }

        public static string WarningUnlicensedExtensionNewCallsWillNotAppearInRealTimeOrReports {
            get {
                return ResourceManager.GetString("WarningUnlicensedExtensionNewCallsWillNotAppearInRealTimeOrReports", resourceCulture);
            }
        }

        public static string WarningVirtualQueueGroupAtleastTwoMembers {
            get {
                return ResourceManager.GetString("WarningVirtualQueueGroupAtleastTwoMembers", resourceCulture);
            }
        }

        public static string WarningVirtualQueueGroupMemberDifferentReportingNumber {
            get {
                return ResourceManager.GetString("WarningVirtualQueueGroupMemberDifferentReportingNumber", resourceCulture);
            }
        }

        public static string WarningVirtualQueueGroupMemberSameDialable {
            get {
                return ResourceManager.GetString("WarningVirtualQueueGroupMemberSameDialable", resourceCulture);
            }
        }

        public static string Wednesday {
            get {
                return ResourceManager.GetString("Wednesday", resourceCulture);
            }
        }

        public static string WelcomeGreeting {
            get {
                return ResourceManager.GetString("WelcomeGreeting", resourceCulture);
            }
        }

        public static string WorkedHoursPercentAmount {
            get {
                return ResourceManager.GetString("WorkedHoursPercentAmount", resourceCulture);
            }
        }

        public static string WorkflowAgentValidationEnabled {
            get {
                return ResourceManager.GetString("WorkflowAgentValidationEnabled", resourceCulture);
            }
        }

        public static string WorkflowInboundValidationEnabled {
            get {
                return ResourceManager.GetString("WorkflowInboundValidationEnabled", resourceCulture);
            }
        }

        public static string WorkflowIsNotSetToRun {
            get {
                return ResourceManager.GetString("WorkflowIsNotSetToRun", resourceCulture);
            }
        }

        public static string WorkflowMediaValidationEnabled {
            get {
                return ResourceManager.GetString("WorkflowMediaValidationEnabled", resourceCulture);
            }
        }

        public static string WorkflowNameDescription {
            get {
                return ResourceManager.GetString("WorkflowNameDescription", resourceCulture);
            }
        }

        public static string WorkflowNameInvalid {
            get {
                return ResourceManager.GetString("WorkflowNameInvalid", resourceCulture);
            }
        }

        public static string WorkflowOutboundValidationEnabled {
            get {
                return ResourceManager.GetString("WorkflowOutboundValidationEnabled", resourceCulture);
            }
        }

        public static string WorkflowRepsonseValidationEnabled {
            get {
                return ResourceManager.GetString("WorkflowRepsonseValidationEnabled", resourceCulture);
            }
        }

        public static string WorkflowResponseAndInboundValidationNotEnabled {
            get {
                return ResourceManager.GetString("WorkflowResponseAndInboundValidationNotEnabled", resourceCulture);
            }
        }

        public static string WorkflowType_Agent {
            get {
                return ResourceManager.GetString("WorkflowType_Agent", resourceCulture);
            }
        }

        public static string WorkflowType_AgentConfiguration {
            get {
                return ResourceManager.GetString("WorkflowType_AgentConfiguration", resourceCulture);
            }
        }

        public static string WorkflowType_CallbackInbound {
            get {
                return ResourceManager.GetString("WorkflowType_CallbackInbound", resourceCulture);
            }
        }

        public static string WorkflowType_CallbackOutbound {
            get {
                return ResourceManager.GetString("WorkflowType_CallbackOutbound", resourceCulture);
            }
        }

        public static string WorkflowType_ChatAgent {
            get {
                return ResourceManager.GetString("WorkflowType_ChatAgent", resourceCulture);
            }
        }

        public static string WorkflowType_ChatInbound {
            get {
                return ResourceManager.GetString("WorkflowType_ChatInbound", resourceCulture);
            }
        }

        public static string WorkflowType_ChatInqueue {
            get {
                return ResourceManager.GetString("WorkflowType_ChatInqueue", resourceCulture);
            }
        }

        public static string WorkflowType_ChatOutbound {
            get {
                return ResourceManager.GetString("WorkflowType_ChatOutbound", resourceCulture);
            }
        }

        public static string WorkflowType_ChatResponse {
            get {
                return ResourceManager.GetString("WorkflowType_ChatResponse", resourceCulture);
            }
        }

        public static string WorkflowType_EmailAgent {
            get {
                return ResourceManager.GetString("WorkflowType_EmailAgent", resourceCulture);
            }
        }

        public static string WorkflowType_EmailInbound {
            get {
                return ResourceManager.GetString("WorkflowType_EmailInbound", resourceCulture);
            }
        }

        public static string WorkflowType_EmailInqueue {
            get {
                return ResourceManager.GetString("WorkflowType_EmailInqueue", resourceCulture);
            }
        }

        public static string WorkflowType_EmailOutbound {
            get {
                return ResourceManager.GetString("WorkflowType_EmailOutbound", resourceCulture);
            }
        }

        public static string WorkflowType_EmailResponse {
            get {
                return ResourceManager.GetString("WorkflowType_EmailResponse", resourceCulture);
            }
        }

        public static string WorkflowType_HPiQ {
            get {
                return ResourceManager.GetString("WorkflowType_HPiQ", resourceCulture);
            }
        }

        public static string WorkflowType_Inqueue {
            get {
                return ResourceManager.GetString("WorkflowType_Inqueue", resourceCulture);
            }
        }

        public static string WorkflowType_Management {
            get {
                return ResourceManager.GetString("WorkflowType_Management", resourceCulture);
            }
        }

        public static string WorkflowType_Media {
            get {
                return ResourceManager.GetString("WorkflowType_Media", resourceCulture);
            }
        }

        public static string WorkflowType_OpenMediaAgent {
            get {
                return ResourceManager.GetString("WorkflowType_OpenMediaAgent", resourceCulture);
            }
        }

        public static string WorkflowType_OpenMediaInbound {
            get {
                return ResourceManager.GetString("WorkflowType_OpenMediaInbound", resourceCulture);
            }
        }

        public static string WorkflowType_OpenMediaInqueue {
            get {
                return ResourceManager.GetString("WorkflowType_OpenMediaInqueue", resourceCulture);
            }
        }

        public static string WorkflowType_OpenMediaOutbound {
            get {
                return ResourceManager.GetString("WorkflowType_OpenMediaOutbound", resourceCulture);
            }
        }

        public static string WorkflowType_OpenMediaResponse {
            get {
                return ResourceManager.GetString("WorkflowType_OpenMediaResponse", resourceCulture);
            }
        }

        public static string WorkflowType_Outbound {
            get {
                return ResourceManager.GetString("WorkflowType_Outbound", resourceCulture);
            }
        }

        public static string WorkflowType_Rad {
            get {
                return ResourceManager.GetString("WorkflowType_Rad", resourceCulture);
            }
        }

        public static string WorkflowType_Response {
            get {
                return ResourceManager.GetString("WorkflowType_Response", resourceCulture);
            }
        }

        public static string WorkflowType_SmsAgent {
            get {
                return ResourceManager.GetString("WorkflowType_SmsAgent", resourceCulture);
            }
        }

        public static string WorkflowType_SMSInbound {
            get {
                return ResourceManager.GetString("WorkflowType_SMSInbound", resourceCulture);
            }
        }

        public static string WorkflowType_SMSInqueue {
            get {
                return ResourceManager.GetString("WorkflowType_SMSInqueue", resourceCulture);
            }
        }

        public static string WorkflowType_SMSOutbound {
            get {
                return ResourceManager.GetString("WorkflowType_SMSOutbound", resourceCulture);
            }
        }

        public static string WorkflowType_SMSResponse {
            get {
                return ResourceManager.GetString("WorkflowType_SMSResponse", resourceCulture);
            }
        }

        public static string WorkflowType_Upiq {
            get {
                return ResourceManager.GetString("WorkflowType_Upiq", resourceCulture);
            }
        }

        public static string WorkflowType_Voice {
            get {
                return ResourceManager.GetString("WorkflowType_Voice", resourceCulture);
            }
        }

        public static string WorkflowType_VoiceLyncCallbackInbound {
            get {
                return ResourceManager.GetString("WorkflowType_VoiceLyncCallbackInbound", resourceCulture);
            }
        }

        public static string WorkflowType_VoiceLyncInbound {
            get {
                return ResourceManager.GetString("WorkflowType_VoiceLyncInbound", resourceCulture);
            }
        }

        public static string WorkflowType_VoiceLyncManagement {
            get {
                return ResourceManager.GetString("WorkflowType_VoiceLyncManagement", resourceCulture);
            }
        }
        public static string WorkforceSchedulingLicense {
            get {
                return ResourceManager.GetString("WorkforceSchedulingLicense", resourceCulture);
            }
        }
        
        public static string WorkLoadChatMaxConnectionGreaterThanZero {
            get {
                return ResourceManager.GetString("WorkLoadChatMaxConnectionGreaterThanZero", resourceCulture);
            }
        }
        
        public static string WorkloadDeleteError {
            get {
                return ResourceManager.GetString("WorkloadDeleteError", resourceCulture);
            }
        }
        
        public static string WorkLoadEmailMaxConnectionGreaterThanZero {
            get {
                return ResourceManager.GetString("WorkLoadEmailMaxConnectionGreaterThanZero", resourceCulture);
            }
        }
        
        public static string WorkLoadMediaCanNotExcludeItsSelf {
            get {
                return ResourceManager.GetString("WorkLoadMediaCanNotExcludeItsSelf", resourceCulture);
            }
        }
        
        public static string WorkLoadOpenMediaMaxConnectionGreaterThanZero {
            get {
                return ResourceManager.GetString("WorkLoadOpenMediaMaxConnectionGreaterThanZero", resourceCulture);
            }
        }
        
        public static string WorkLoadPairNotMirrored {
            get {
                return ResourceManager.GetString("WorkLoadPairNotMirrored", resourceCulture);
            }
        }
        
        public static string WorkLoadSMSMaxConnectionGreaterThanZero {
            get {
                return ResourceManager.GetString("WorkLoadSMSMaxConnectionGreaterThanZero", resourceCulture);
            }
        }
        
        public static string WorkLoadVoiceMaxConnectionGreaterThanOne {
            get {
                return ResourceManager.GetString("WorkLoadVoiceMaxConnectionGreaterThanOne", resourceCulture);
            }
        }
        
        public static string WorkLoadVoiceMaxConnectionGreaterThanZero {
            get {
                return ResourceManager.GetString("WorkLoadVoiceMaxConnectionGreaterThanZero", resourceCulture);
            }
        }
        
    }
}
