namespace YourSiteExplorer.Properties {
    public partial class Resources {
        public static string SyncReadWriteOption {
            get {
                return ResourceManager.GetString("SyncReadWriteOption", resourceCulture);
            }
        }
        public static string SyncReadWriteTooltip {
            get {
                return ResourceManager.GetString("SyncReadWriteTooltip", resourceCulture);
            }
        }
        public static string SyncStatusIvrOffline {
            get {
                return ResourceManager.GetString("SyncStatusIvrOffline", resourceCulture);
            }
        }
        public static string SyncTreeNodeNameAgentLoginIDDescription {
            get {
                return ResourceManager.GetString("SyncTreeNodeNameAgentLoginIDDescription", resourceCulture);
            }
        }
        public static string SyncTreeNodeNameDialableDescription {
            get {
                return ResourceManager.GetString("SyncTreeNodeNameDialableDescription", resourceCulture);
            }
        }
        public static string SyncTreeNodeNameDialableReportingDescription {
            get {
                return ResourceManager.GetString("SyncTreeNodeNameDialableReportingDescription", resourceCulture);
            }
        }
        public static string SyncTreeNodeNameEmployeeIDDescription {
            get {
                return ResourceManager.GetString("SyncTreeNodeNameEmployeeIDDescription", resourceCulture);
            }
        }
        public static string SyncTreeNodeNameReportingDescription {
            get {
                return ResourceManager.GetString("SyncTreeNodeNameReportingDescription", resourceCulture);
            }
        }
        public static string SyncTreeNodeSummaryDescription {
            get {
                return ResourceManager.GetString("SyncTreeNodeSummaryDescription", resourceCulture);
            }
        }
        public static string SyncWizardCancelMessage {
            get {
                return ResourceManager.GetString("SyncWizardCancelMessage", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap syncWrite {
            get {
                object obj = ResourceManager.GetObject("syncWrite", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static string SyntaxInValid {
            get {
                return ResourceManager.GetString("SyntaxInValid", resourceCulture);
            }
        }
        public static string SyntaxValid {
            get {
                return ResourceManager.GetString("SyntaxValid", resourceCulture);
            }
        }
        public static string SystemInformation {
            get {
                return ResourceManager.GetString("SystemInformation", resourceCulture);
            }
        }
        public static string SystemOption {
            get {
                return ResourceManager.GetString("SystemOption", resourceCulture);
            }
        }
        public static string SystemText {
            get {
                return ResourceManager.GetString("SystemText", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap target16x16 {
            get {
                object obj = ResourceManager.GetObject("target16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static global::System.Drawing.Bitmap target32x32 {
            get {
                object obj = ResourceManager.GetObject("target32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static string TaskList {
            get {
                return ResourceManager.GetString("TaskList", resourceCulture);
            }
        }
        public static string Team {
            get {
                return ResourceManager.GetString("Team", resourceCulture);
            }
        }
        public static string Teams {
            get {
                return ResourceManager.GetString("Teams", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Teams24x24 {
            get {
                object obj = ResourceManager.GetObject("Teams24x24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static string TechPreview {
            get {
                return ResourceManager.GetString("TechPreview", resourceCulture);
            }
        }
        public static string TelephoneNumber {
            get {
                return ResourceManager.GetString("TelephoneNumber", resourceCulture);
            }
        }
        public static string TelephonyEndPointLicense {
            get {
                return ResourceManager.GetString("TelephonyEndPointLicense", resourceCulture);
            }
        }
        public static string TelephonyServiceDownHigh {
            get {
                return ResourceManager.GetString("TelephonyServiceDownHigh", resourceCulture);
            }
        }
        public static string TelephonyServiceDownLow {
            get {
                return ResourceManager.GetString("TelephonyServiceDownLow", resourceCulture);
            }
        }
        public static string TelephonyStringValidCharactersMessage {
            get {
                return ResourceManager.GetString("TelephonyStringValidCharactersMessage", resourceCulture);
            }
        }
        public static string TerminateChatSessionLabel {
            get {
                return ResourceManager.GetString("TerminateChatSessionLabel", resourceCulture);
            }
        }
        public static string TerminateSmsSessionLabel {
            get {
                return ResourceManager.GetString("TerminateSmsSessionLabel", resourceCulture);
            }
        }
        public static string TerminatingDigit_Text {
            get {
                return ResourceManager.GetString("TerminatingDigit_Text", resourceCulture);
            }
        }
        public static string TestFail {
            get {
                return ResourceManager.GetString("TestFail", resourceCulture);
            }
        }
        public static string TestFailed {
            get {
                return ResourceManager.GetString("TestFailed", resourceCulture);
            }
        }
        public static string Testing1 {
            get {
                return ResourceManager.GetString("Testing1", resourceCulture);
            }
        }
        public static string TestParametersTitle {
            get {
                return ResourceManager.GetString("TestParametersTitle", resourceCulture);
            }
        }
        public static string TestPass {
            get {
                return ResourceManager.GetString("TestPass", resourceCulture);
            }
        }
        public static string TestQuery_Text {
            get {
                return ResourceManager.GetString("TestQuery_Text", resourceCulture);
            }
        }
        public static string TestString {
            get {
                return ResourceManager.GetString("TestString", resourceCulture);
            }
        }
        public static string TestSyntax_Text {
            get {
                return ResourceManager.GetString("TestSyntax_Text", resourceCulture);
            }
        }
        public static string Text_ExportAniConditions {
            get {
                return ResourceManager.GetString("Text_ExportAniConditions", resourceCulture);
            }
        }
        public static string Text_ExportDnisConditions {
            get {
                return ResourceManager.GetString("Text_ExportDnisConditions", resourceCulture);
            }
        }
        public static string Text_ExportHuntGroupConditions {
            get {
                return ResourceManager.GetString("Text_ExportHuntGroupConditions", resourceCulture);
            }
        }
        public static string Text_ExportRedirectConditions {
            get {
                return ResourceManager.GetString("Text_ExportRedirectConditions", resourceCulture);
            }
        }
        public static string Text_FormPromptlistEditor {
            get {
                return ResourceManager.GetString("Text_FormPromptlistEditor", resourceCulture);
            }
        }
        public static string Text_FormPromptlistEditor1 {
            get {
                return ResourceManager.GetString("Text_FormPromptlistEditor1", resourceCulture);
            }
        }
        public static string TheFollowingRedirectUrisAreConfigured {
            get {
                return ResourceManager.GetString("TheFollowingRedirectUrisAreConfigured", resourceCulture);
            }
        }
        public static string then {
            get {
                return ResourceManager.GetString("then", resourceCulture);
            }
        }
        public static string ThreshHold1 {
            get {
                return ResourceManager.GetString("ThreshHold1", resourceCulture);
            }
        }
        public static string ThreshHold2 {
            get {
                return ResourceManager.GetString("ThreshHold2", resourceCulture);
            }
        }
        public static string ThreshHold3 {
            get {
                return ResourceManager.GetString("ThreshHold3", resourceCulture);
            }
        }
        public static string ThreshHold4 {
            get {
                return ResourceManager.GetString("ThreshHold4", resourceCulture);
            }
        }
        public static string ThreshHold5 {
            get {
                return ResourceManager.GetString("ThreshHold5", resourceCulture);
            }
        }
        public static string ThreshHold6 {
            get {
                return ResourceManager.GetString("ThreshHold6", resourceCulture);
            }
        }
        public static string ThreshHold7 {
            get {
                return ResourceManager.GetString("ThreshHold7", resourceCulture);
            }
        }
        public static string ThreshHold8 {
            get {
                return ResourceManager.GetString("ThreshHold8", resourceCulture);
            }
        }
        public static string ThreshHold9 {
            get {
                return ResourceManager.GetString("ThreshHold9", resourceCulture);
            }
        }
        public static string Threshold {
            get {
                return ResourceManager.GetString("Threshold", resourceCulture);
            }
        }
        public static string ThrottleOutBoundPortDelay {
            get {
                return ResourceManager.GetString("ThrottleOutBoundPortDelay", resourceCulture);
            }
        }
        public static string Thursday {
            get {
                return ResourceManager.GetString("Thursday", resourceCulture);
            }
        }
        public static string ThursEndTime {
            get {
                return ResourceManager.GetString("ThursEndTime", resourceCulture);
            }
        }
        public static string ThursStartTime {
            get {
                return ResourceManager.GetString("ThursStartTime", resourceCulture);
            }
        }
        public static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        public static string TimeBeforeNextAnnouncement {
            get {
                return ResourceManager.GetString("TimeBeforeNextAnnouncement", resourceCulture);
            }
        }
        public static string TimeInSystem {
            get {
                return ResourceManager.GetString("TimeInSystem", resourceCulture);
            }
        }
        public static string TimeOff {
            get {
                return ResourceManager.GetString("TimeOff", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap timeOffIcon16x16 {
            get {
                object obj = ResourceManager.GetObject("timeOffIcon16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static string TimeOffs {
            get {
                return ResourceManager.GetString("TimeOffs", resourceCulture);
            }
        }
        public static string TimeOffTypeID {
            get {
                return ResourceManager.GetString("TimeOffTypeID", resourceCulture);
            }
        }
        public static string TimeOffTypes {
            get {
                return ResourceManager.GetString("TimeOffTypes", resourceCulture);
            }
        }
        public static string Timer {
            get {
                return ResourceManager.GetString("Timer", resourceCulture);
            }
        }
        public static string TimeSlot {
            get {
                return ResourceManager.GetString("TimeSlot", resourceCulture);
            }
        }
        public static string TimeSlotRefId {
            get {
                return ResourceManager.GetString("TimeSlotRefId", resourceCulture);
            }
        }
        public static string TimeSlots {
            get {
                return ResourceManager.GetString("TimeSlots", resourceCulture);
            }
        }
        public static string TimeToGroup {
            get {
                return ResourceManager.GetString("TimeToGroup", resourceCulture);
            }
        }
        public static string Today {
            get {
                return ResourceManager.GetString("Today", resourceCulture);
            }
        }
        public static string TollFraud {
            get {
                return ResourceManager.GetString("TollFraud", resourceCulture);
            }
        }
        public static string TollFrauds {
            get {
                return ResourceManager.GetString("TollFrauds", resourceCulture);
            }
        }
        public static string ToolBarTabGeneral {
            get {
                return ResourceManager.GetString("ToolBarTabGeneral", resourceCulture);
            }
        }
        public static string ToolBarTabInbound {
            get {
                return ResourceManager.GetString("ToolBarTabInbound", resourceCulture);
            }
        }
        public static string ToolBarTabOutbound {
            get {
                return ResourceManager.GetString("ToolBarTabOutbound", resourceCulture);
            }
        }
        public static string ToolBarTabResponse {
            get {
                return ResourceManager.GetString("ToolBarTabResponse", resourceCulture);
            }
        }
        public static string Toolbox {
            get {
                return ResourceManager.GetString("Toolbox", resourceCulture);
            }
        }
        public static string ToolboxNameNotFoundCaption {
            get {
                return ResourceManager.GetString("ToolboxNameNotFoundCaption", resourceCulture);
            }
        }
        public static string ToolboxNameNotFoundText {
            get {
                return ResourceManager.GetString("ToolboxNameNotFoundText", resourceCulture);
            }
        }
        public static string toolboxTabExistingAgentGroups {
            get {
                return ResourceManager.GetString("toolboxTabExistingAgentGroups", resourceCulture);
            }
        }
        public static string toolboxTabExistingAgents {
            get {
                return ResourceManager.GetString("toolboxTabExistingAgents", resourceCulture);
            }
        }
        public static string toolboxTabExistingMediaServers {
            get {
                return ResourceManager.GetString("toolboxTabExistingMediaServers", resourceCulture);
            }
        }
        public static string toolboxTabExistingQueues {
            get {
                return ResourceManager.GetString("toolboxTabExistingQueues", resourceCulture);
            }
        }
        public static string ToolTipAddCallRate {
            get {
                return ResourceManager.GetString("ToolTipAddCallRate", resourceCulture);
            }
        }
        public static string ToolTipAddCallType {
            get {
                return ResourceManager.GetString("ToolTipAddCallType", resourceCulture);
            }
        }
        public static string ToolTipAddCarierPlan {
            get {
                return ResourceManager.GetString("ToolTipAddCarierPlan", resourceCulture);
            }
        }
        public static string ToolTipAddDigitPattern {
            get {
                return ResourceManager.GetString("ToolTipAddDigitPattern", resourceCulture);
            }
        }
        public static string ToolTipChatURLInvalid {
            get {
                return ResourceManager.GetString("ToolTipChatURLInvalid", resourceCulture);
            }
        }
        public static string ToolTipChatURLValid {
            get {
                return ResourceManager.GetString("ToolTipChatURLValid", resourceCulture);
            }
        }
        public static string ToolTipCopyLong {
            get {
                return ResourceManager.GetString("ToolTipCopyLong", resourceCulture);
            }
        }
        public static string ToolTipCopyShort {
            get {
                return ResourceManager.GetString("ToolTipCopyShort", resourceCulture);
            }
        }
        public static string ToolTipCutLong {
            get {
                return ResourceManager.GetString("ToolTipCutLong", resourceCulture);
            }
        }
        public static string ToolTipCutShort {
            get {
                return ResourceManager.GetString("ToolTipCutShort", resourceCulture);
            }
        }
        public static string ToolTipDataGrid {
            get {
                return ResourceManager.GetString("ToolTipDataGrid", resourceCulture);
            }
        }
        public static string ToolTipDisplayHorizontallyLong {
            get {
                return ResourceManager.GetString("ToolTipDisplayHorizontallyLong", resourceCulture);
            }
        }
        public static string ToolTipDisplayHorizontallyShort {
            get {
                return ResourceManager.GetString("ToolTipDisplayHorizontallyShort", resourceCulture);
            }
        }
        public static string ToolTipDisplayPropertyGrid {
            get {
                return ResourceManager.GetString("ToolTipDisplayPropertyGrid", resourceCulture);
            }
        }
        public static string ToolTipDisplayVerticallyLong {
            get {
                return ResourceManager.GetString("ToolTipDisplayVerticallyLong", resourceCulture);
            }
        }
        public static string ToolTipDisplayVerticallyShort {
            get {
                return ResourceManager.GetString("ToolTipDisplayVerticallyShort", resourceCulture);
            }
        }
        public static string ToolTipFailureDestinationLong {
            get {
                return ResourceManager.GetString("ToolTipFailureDestinationLong", resourceCulture);
            }
        }
        public static string ToolTipFailureDestinationShort {
            get {
                return ResourceManager.GetString("ToolTipFailureDestinationShort", resourceCulture);
            }
        }
        public static string ToolTipFindLong {
            get {
                return ResourceManager.GetString("ToolTipFindLong", resourceCulture);
            }
        }
        public static string ToolTipFindShort {
            get {
                return ResourceManager.GetString("ToolTipFindShort", resourceCulture);
            }
        }
        public static string ToolTipImportExportAccountingSettingLong {
            get {
                return ResourceManager.GetString("ToolTipImportExportAccountingSettingLong", resourceCulture);
            }
        }
        public static string ToolTipImportExportShort {
            get {
                return ResourceManager.GetString("ToolTipImportExportShort", resourceCulture);
            }
        }
        public static string ToolTipMaxPerHourPerIPAdressLong {
            get {
                return ResourceManager.GetString("ToolTipMaxPerHourPerIPAdressLong", resourceCulture);
            }
        }
        public static string ToolTipMaxPerHourPerIPAdressShort {
            get {
                return ResourceManager.GetString("ToolTipMaxPerHourPerIPAdressShort", resourceCulture);
            }
        }
        public static string ToolTipPasteLong {
            get {
                return ResourceManager.GetString("ToolTipPasteLong", resourceCulture);
            }
        }
        public static string ToolTipPasteShort {
            get {
                return ResourceManager.GetString("ToolTipPasteShort", resourceCulture);
            }
        }
        public static string ToolTipTerminateSmsSessionLabel {
            get {
                return ResourceManager.GetString("ToolTipTerminateSmsSessionLabel", resourceCulture);
            }
        }
        public static string TrafficTitle {
            get {
                return ResourceManager.GetString("TrafficTitle", resourceCulture);
            }
        }
        public static string TrafficType {
            get {
                return ResourceManager.GetString("TrafficType", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Transparent16x16 {
            get {
                object obj = ResourceManager.GetObject("Transparent16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static string True {
            get {
                return ResourceManager.GetString("True", resourceCulture);
            }
        }
        public static string Trunk {
            get {
                return ResourceManager.GetString("Trunk", resourceCulture);
            }
        }
        public static string TrunkGroup {
            get {
                return ResourceManager.GetString("TrunkGroup", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap trunkGroupIcon24x24 {
            get {
                object obj = ResourceManager.GetObject("trunkGroupIcon24x24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static string TrunkGroups {
            get {
                return ResourceManager.GetString("TrunkGroups", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap trunkIcon16x16 {
            get {
                object obj = ResourceManager.GetObject("trunkIcon16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static string Trunks {
            get {
                return ResourceManager.GetString("Trunks", resourceCulture);
            }
        }
        public static string TryingToConnect {
            get {
                return ResourceManager.GetString("TryingToConnect", resourceCulture);
            }
        }
        public static string Tuesday {
            get {
                return ResourceManager.GetString("Tuesday", resourceCulture);
            }
        }
        public static string TuesEndTime {
            get {
                return ResourceManager.GetString("TuesEndTime", resourceCulture);
            }
        }
        public static string TuesStartTime {
            get {
                return ResourceManager.GetString("TuesStartTime", resourceCulture);
            }
        }
        public static string TwoDays {
            get {
                return ResourceManager.GetString("TwoDays", resourceCulture);
            }
        }
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        public static string UnableToConnectToDataLink {
            get {
                return ResourceManager.GetString("UnableToConnectToDataLink", resourceCulture);
            }
        }
        public static string UnableToPasteErrorMessageCaption {
            get {
                return ResourceManager.GetString("UnableToPasteErrorMessageCaption", resourceCulture);
            }
        }
        public static string UnableToPasteErrorMessageContent {
            get {
                return ResourceManager.GetString("UnableToPasteErrorMessageContent", resourceCulture);
            }
        }
        public static string UnableToPasteErrorMessageTitle {
            get {
                return ResourceManager.GetString("UnableToPasteErrorMessageTitle", resourceCulture);
            }
        }
        public static string UnassignedAgentGroups {
            get {
                return ResourceManager.GetString("UnassignedAgentGroups", resourceCulture);
            }
        }
        public static string UnassignedAgents {
            get {
                return ResourceManager.GetString("UnassignedAgents", resourceCulture);
            }
        }
        public static string UnavailableAnswerPointDirectoryNumber {
            get {
                return ResourceManager.GetString("UnavailableAnswerPointDirectoryNumber", resourceCulture);
            }
        }
        public static string UngroupQueueConditions {
            get {
                return ResourceManager.GetString("UngroupQueueConditions", resourceCulture);
            }
        }
        public static string UnifiedQueueGroup {
            get {
                return ResourceManager.GetString("UnifiedQueueGroup", resourceCulture);
            }
        }
        public static string UniqueConstaintValuesMsg {
            get {
                return ResourceManager.GetString("UniqueConstaintValuesMsg", resourceCulture);
            }
        }
        public static string UniqueConstraint_Caption {
            get {
                return ResourceManager.GetString("UniqueConstraint_Caption", resourceCulture);
            }
        }
        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Unknown16x16 {
            get {
                object obj = ResourceManager.GetObject("Unknown16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static string UnsetHideInReports {
            get {
                return ResourceManager.GetString("UnsetHideInReports", resourceCulture);
            }
        }
        public static string UnsetTollFraud {
            get {
                return ResourceManager.GetString("UnsetTollFraud", resourceCulture);
            }
        }
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        public static string UpdateCloudLinkRedirectURIsWasSuccessful {
            get {
                return ResourceManager.GetString("UpdateCloudLinkRedirectURIsWasSuccessful", resourceCulture);
            }
        }
        public static string UpdateCloudLinkRedirectURIsWasUnsuccessful {
            get {
                return ResourceManager.GetString("UpdateCloudLinkRedirectURIsWasUnsuccessful", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap UpdateEmployee32x32 {
            get {
                object obj = ResourceManager.GetObject("UpdateEmployee32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static string UpdateFailed {
            get {
                return ResourceManager.GetString("UpdateFailed", resourceCulture);
            }
        }
        public static string UpdateTelephoneDirectoryNames {
            get {
                return ResourceManager.GetString("UpdateTelephoneDirectoryNames", resourceCulture);
            }
        }
        public static string UpdateTelephoneDirectoryNamesTooltip {
            get {
                return ResourceManager.GetString("UpdateTelephoneDirectoryNamesTooltip", resourceCulture);
            }
        }
        public static string UPIQ {
            get {
                return ResourceManager.GetString("UPIQ", resourceCulture);
            }
        }
        public static string UPiQ_Disabled {
            get {
                return ResourceManager.GetString("UPiQ_Disabled", resourceCulture);
            }
        }
        public static string UPiQ_Enabled {
            get {
                return ResourceManager.GetString("UPiQ_Enabled", resourceCulture);
            }
        }
        public static string UPiQPriority {
            get {
                return ResourceManager.GetString("UPiQPriority", resourceCulture);
            }
        }
        public static string UQGStopQHasInvalidWF {
            get {
                return ResourceManager.GetString("UQGStopQHasInvalidWF", resourceCulture);
            }
        }
        public static string UseAsDefault {
            get {
                return ResourceManager.GetString("UseAsDefault", resourceCulture);
            }
        }
        public static string UseClassificationCode {
            get {
                return ResourceManager.GetString("UseClassificationCode", resourceCulture);
            }
        }
        public static string UseDialpad {
            get {
                return ResourceManager.GetString("UseDialpad", resourceCulture);
            }
        }
        public static string UseEmployeeCredentials {
            get {
                return ResourceManager.GetString("UseEmployeeCredentials", resourceCulture);
            }
        }
        public static string UseEmployeeEmailForReportDistribution {
            get {
                return ResourceManager.GetString("UseEmployeeEmailForReportDistribution", resourceCulture);
            }
        }
        public static string UseQueueWorkTimer {
            get {
                return ResourceManager.GetString("UseQueueWorkTimer", resourceCulture);
            }
        }
        public static string UserAccountGroupName {
            get {
                return ResourceManager.GetString("UserAccountGroupName", resourceCulture);
            }
        }
        public static string UserAccountTab {
            get {
                return ResourceManager.GetString("UserAccountTab", resourceCulture);
            }
        }
        public static string Username {
            get {
                return ResourceManager.GetString("Username", resourceCulture);
            }
        }
        public static string UsernameBlankMessage {
            get {
                return ResourceManager.GetString("UsernameBlankMessage", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap users_family {
            get {
                object obj = ResourceManager.GetObject("users_family", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static global::System.Drawing.Bitmap users_family32x32 {
            get {
                object obj = ResourceManager.GetObject("users_family32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static string UseTelephoneSystemDeviceNames {
            get {
                return ResourceManager.GetString("UseTelephoneSystemDeviceNames", resourceCulture);
            }
        }
        public static string UseTelephoneSystemDeviceNamesTooltip {
            get {
                return ResourceManager.GetString("UseTelephoneSystemDeviceNamesTooltip", resourceCulture);
            }
        }
        public static string ValidateMessageBoxText {
            get {
                return ResourceManager.GetString("ValidateMessageBoxText", resourceCulture);
            }
        }
        public static string Validating {
            get {
                return ResourceManager.GetString("Validating", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap validationCheck {
            get {
                object obj = ResourceManager.GetObject("validationCheck", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static string ValidEntry {
            get {
                return ResourceManager.GetString("ValidEntry", resourceCulture);
            }
        }
        public static string ValidQueueCondition {
            get {
                return ResourceManager.GetString("ValidQueueCondition", resourceCulture);
            }
        }
        public static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
        public static string Value_Text {
            get {
                return ResourceManager.GetString("Value_Text", resourceCulture);
            }
        }
        public static string ValueToEvaluate {
            get {
                return ResourceManager.GetString("ValueToEvaluate", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap variable_condition16x16 {
            get {
                object obj = ResourceManager.GetObject("variable_condition16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static global::System.Drawing.Bitmap variable_condition32x32 {
            get {
                object obj = ResourceManager.GetObject("variable_condition32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static string Variable_Text {
            get {
                return ResourceManager.GetString("Variable_Text", resourceCulture);
            }
        }
        public static string VariableBranchDefaultName {
            get {
                return ResourceManager.GetString("VariableBranchDefaultName", resourceCulture);
            }
        }
        public static string VariableName {
            get {
                return ResourceManager.GetString("VariableName", resourceCulture);
            }
        }
        public static string Variables {
            get {
                return ResourceManager.GetString("Variables", resourceCulture);
            }
        }
        public static string VariableType {
            get {
                return ResourceManager.GetString("VariableType", resourceCulture);
            }
        }
        public static string VerifyConvertingToCloudlink {
            get {
                return ResourceManager.GetString("VerifyConvertingToCloudlink", resourceCulture);
            }
        }
        public static string VersionInformation {
            get {
                return ResourceManager.GetString("VersionInformation", resourceCulture);
            }
        }
        public static string Views {
            get {
                return ResourceManager.GetString("Views", resourceCulture);
            }
        }
        public static string VirtualElderixQueueGroup {
            get {
                return ResourceManager.GetString("VirtualElderixQueueGroup", resourceCulture);
            }
        }
        public static string VirtualQueueGroup {
            get {
                return ResourceManager.GetString("VirtualQueueGroup", resourceCulture);
            }
        }
        public static string VisualWorkflowManager {
            get {
                return ResourceManager.GetString("VisualWorkflowManager", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap voice {
            get {
                object obj = ResourceManager.GetObject("voice", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static string VoiceAgent {
            get {
                return ResourceManager.GetString("VoiceAgent", resourceCulture);
            }
        }
        public static string VoiceLicense {
            get {
                return ResourceManager.GetString("VoiceLicense", resourceCulture);
            }
        }
        public static string VoicePresence {
            get {
                return ResourceManager.GetString("VoicePresence", resourceCulture);
            }
        }
        public static string Waiting {
            get {
                return ResourceManager.GetString("Waiting", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Wallboard24x24 {
            get {
                object obj = ResourceManager.GetObject("Wallboard24x24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static string Wallboarder {
            get {
                return ResourceManager.GetString("Wallboarder", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap warning {
            get {
                object obj = ResourceManager.GetObject("warning", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        public static string Warning_OldCallvariableAssignment {
            get {
                return ResourceManager.GetString("Warning_OldCallvariableAssignment", resourceCulture);
            }
        }
        public static string Warning_OldCallvariableAssignment_Caption {
            get {
                return ResourceManager.GetString("Warning_OldCallvariableAssignment_Caption", resourceCulture);
            }
        }
        public static string WarningAccessDenied {
            get {
                return ResourceManager.GetString("WarningAccessDenied", resourceCulture);
            }
        }
        public static string WarningAccessDeniedTitle {
            get {
                return ResourceManager.GetString("WarningAccessDeniedTitle", resourceCulture);
            }
        }
        public static string WarningCAImport {
            get {
                return ResourceManager.GetString("WarningCAImport", resourceCulture);
            }
        }
        public static string WarningCloudlinkConvertCaption {
            get {
                return ResourceManager.GetString("WarningCloudlinkConvertCaption", resourceCulture);
            }
        }
        public static string WarningCloudlinkConvertMessage {
            get {
                return ResourceManager.GetString("WarningCloudlinkConvertMessage", resourceCulture);
            }
        }
        public static string WarningCloudlinkDaemonDeletionCaption {
            get {
                return ResourceManager.GetString("WarningCloudlinkDaemonDeletionCaption", resourceCulture);
            }
        }
        public static string WarningCloudlinkDaemonDeletionMessage {
            get {
                return ResourceManager.GetString("WarningCloudlinkDaemonDeletionMessage", resourceCulture);
            }
        }
        public static string WarningCloudlinkDeletionCaption {
            get {
                return ResourceManager.GetString("WarningCloudlinkDeletionCaption", resourceCulture);
            }
        }
        public static string WarningCloudlinkDeletionMessage {
            get {
                return ResourceManager.GetString("WarningCloudlinkDeletionMessage", resourceCulture);
            }
        }
        public static string WarningClusteredEntityDelete {
            get {
                return ResourceManager.GetString("WarningClusteredEntityDelete", resourceCulture);
            }
        }
        public static string WarningDefaultTimer {
            get {
                return ResourceManager.GetString("WarningDefaultTimer", resourceCulture);
            }
        }
        public static string WarningDeletedMismatchExtentionHuntGroupType {
            get {
                return ResourceManager.GetString("WarningDeletedMismatchExtentionHuntGroupType", resourceCulture);
            }
        }
        public static string WarningDeletedTypeMismatchTitle {
            get {
                return ResourceManager.GetString("WarningDeletedTypeMismatchTitle", resourceCulture);
            }
        }
        public static string WarningDeleteMediaServer {
            get {
                return ResourceManager.GetString("WarningDeleteMediaServer", resourceCulture);
            }
        }
    }
}
