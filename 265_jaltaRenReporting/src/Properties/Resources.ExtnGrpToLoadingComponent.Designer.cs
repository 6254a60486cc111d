namespace jaltaRen.Reporting.Properties {
    internal partial class Resources {
        
        internal static string ExtnGrpByExtnShortNonACD_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpByExtnShortNonACD_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpByExtnShortOut {
            get {
                return ResourceManager.GetString("ExtnGrpByExtnShortOut", resourceCulture);
            }
        }
        
        internal static string ExtnGrpByExtnShortOut_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpByExtnShortOut_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpByExtnTimeToAbandon {
            get {
                return ResourceManager.GetString("ExtnGrpByExtnTimeToAbandon", resourceCulture);
            }
        }
        
        internal static string ExtnGrpByExtnTimeToAbandon_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpByExtnTimeToAbandon_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpByExtnTransferIn {
            get {
                return ResourceManager.GetString("ExtnGrpByExtnTransferIn", resourceCulture);
            }
        }
        
        internal static string ExtnGrpByExtnTransferIn_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpByExtnTransferIn_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpByExtnTransferOut {
            get {
                return ResourceManager.GetString("ExtnGrpByExtnTransferOut", resourceCulture);
            }
        }
        
        internal static string ExtnGrpByExtnTransferOut_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpByExtnTransferOut_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpConference {
            get {
                return ResourceManager.GetString("ExtnGrpConference", resourceCulture);
            }
        }
        
        internal static string ExtnGrpConference_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpConference_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpExternalACDCount {
            get {
                return ResourceManager.GetString("ExtnGrpExternalACDCount", resourceCulture);
            }
        }
        
        internal static string ExtnGrpExternalACDCount_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpExternalACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpExternalACDDuration {
            get {
                return ResourceManager.GetString("ExtnGrpExternalACDDuration", resourceCulture);
            }
        }
        
        internal static string ExtnGrpExternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpExternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpExternalNonACDCount {
            get {
                return ResourceManager.GetString("ExtnGrpExternalNonACDCount", resourceCulture);
            }
        }
        
        internal static string ExtnGrpExternalNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpExternalNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpExternalNonACDDuration {
            get {
                return ResourceManager.GetString("ExtnGrpExternalNonACDDuration", resourceCulture);
            }
        }
        
        internal static string ExtnGrpExternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpExternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpExternalOutCount {
            get {
                return ResourceManager.GetString("ExtnGrpExternalOutCount", resourceCulture);
            }
        }
        
        internal static string ExtnGrpExternalOutCount_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpExternalOutCount_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpExternalOutDuration {
            get {
                return ResourceManager.GetString("ExtnGrpExternalOutDuration", resourceCulture);
            }
        }
        
        internal static string ExtnGrpExternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpExternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpInternalACDCount {
            get {
                return ResourceManager.GetString("ExtnGrpInternalACDCount", resourceCulture);
            }
        }
        
        internal static string ExtnGrpInternalACDCount_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpInternalACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpInternalACDDuration {
            get {
                return ResourceManager.GetString("ExtnGrpInternalACDDuration", resourceCulture);
            }
        }
        
        internal static string ExtnGrpInternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpInternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpInternalNonACDCount {
            get {
                return ResourceManager.GetString("ExtnGrpInternalNonACDCount", resourceCulture);
            }
        }
        
        internal static string ExtnGrpInternalNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpInternalNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpInternalNonACDDuration {
            get {
                return ResourceManager.GetString("ExtnGrpInternalNonACDDuration", resourceCulture);
            }
        }
        
        internal static string ExtnGrpInternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpInternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpInternalOutCount {
            get {
                return ResourceManager.GetString("ExtnGrpInternalOutCount", resourceCulture);
            }
        }
        
        internal static string ExtnGrpInternalOutCount_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpInternalOutCount_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpInternalOutDuration {
            get {
                return ResourceManager.GetString("ExtnGrpInternalOutDuration", resourceCulture);
            }
        }
        
        internal static string ExtnGrpInternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpInternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpNonACDCount {
            get {
                return ResourceManager.GetString("ExtnGrpNonACDCount", resourceCulture);
            }
        }
        
        internal static string ExtnGrpNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpNonACDDuration {
            get {
                return ResourceManager.GetString("ExtnGrpNonACDDuration", resourceCulture);
            }
        }
        
        internal static string ExtnGrpNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpNonACDTimeToAnswer {
            get {
                return ResourceManager.GetString("ExtnGrpNonACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string ExtnGrpNonACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpOutAccountCodes {
            get {
                return ResourceManager.GetString("ExtnGrpOutAccountCodes", resourceCulture);
            }
        }
        
        internal static string ExtnGrpOutAccountCodes_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpOutAccountCodes_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpOutCount {
            get {
                return ResourceManager.GetString("ExtnGrpOutCount", resourceCulture);
            }
        }
        
        internal static string ExtnGrpOutCount_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpOutCount_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpOutDuration {
            get {
                return ResourceManager.GetString("ExtnGrpOutDuration", resourceCulture);
            }
        }
        
        internal static string ExtnGrpOutDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpRequeueCount {
            get {
                return ResourceManager.GetString("ExtnGrpRequeueCount", resourceCulture);
            }
        }
        
        internal static string ExtnGrpRequeueCount_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpRequeueCount_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpShortACD {
            get {
                return ResourceManager.GetString("ExtnGrpShortACD", resourceCulture);
            }
        }
        
        internal static string ExtnGrpShortACD_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpShortACD_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpShortNonACD {
            get {
                return ResourceManager.GetString("ExtnGrpShortNonACD", resourceCulture);
            }
        }
        
        internal static string ExtnGrpShortNonACD_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpShortNonACD_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpShortOut {
            get {
                return ResourceManager.GetString("ExtnGrpShortOut", resourceCulture);
            }
        }
        
        internal static string ExtnGrpShortOut_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpShortOut_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpTimeToAbandon {
            get {
                return ResourceManager.GetString("ExtnGrpTimeToAbandon", resourceCulture);
            }
        }
        
        internal static string ExtnGrpTimeToAbandon_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpTimeToAbandon_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpTransferIn {
            get {
                return ResourceManager.GetString("ExtnGrpTransferIn", resourceCulture);
            }
        }
        
        internal static string ExtnGrpTransferIn_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpTransferIn_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtnGrpTransferOut {
            get {
                return ResourceManager.GetString("ExtnGrpTransferOut", resourceCulture);
            }
        }
        
        internal static string ExtnGrpTransferOut_tooltip {
            get {
                return ResourceManager.GetString("ExtnGrpTransferOut_tooltip", resourceCulture);
            }
        }
        
        internal static string FatalErrorNonUI_Text {
            get {
                return ResourceManager.GetString("FatalErrorNonUI_Text", resourceCulture);
            }
        }
        
        internal static string FatalErrorNonUI_Title {
            get {
                return ResourceManager.GetString("FatalErrorNonUI_Title", resourceCulture);
            }
        }
        
        internal static string FatalErrorUI_Text {
            get {
                return ResourceManager.GetString("FatalErrorUI_Text", resourceCulture);
            }
        }
        
        internal static string FatalErrorUI_Title {
            get {
                return ResourceManager.GetString("FatalErrorUI_Title", resourceCulture);
            }
        }
        
        internal static string Feedback {
            get {
                return ResourceManager.GetString("Feedback", resourceCulture);
            }
        }
        
        internal static string FileDoesntExists_Text {
            get {
                return ResourceManager.GetString("FileDoesntExists_Text", resourceCulture);
            }
        }
        
        internal static string FileDoesntExists_Title {
            get {
                return ResourceManager.GetString("FileDoesntExists_Title", resourceCulture);
            }
        }
        
        internal static string FILEExpressionValues {
            get {
                return ResourceManager.GetString("FILEExpressionValues", resourceCulture);
            }
        }
        
        internal static string FileInUse_Text {
            get {
                return ResourceManager.GetString("FileInUse_Text", resourceCulture);
            }
        }
        
        internal static string FileInUse_Title {
            get {
                return ResourceManager.GetString("FileInUse_Title", resourceCulture);
            }
        }
        
        internal static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }
        
        internal static string FilteredBy {
            get {
                return ResourceManager.GetString("FilteredBy", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap fit_to_size {
            get {
                object obj = ResourceManager.GetObject("fit_to_size", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon fit_to_size1 {
            get {
                object obj = ResourceManager.GetObject("fit_to_size1", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static string FKDevice_AccountCode {
            get {
                return ResourceManager.GetString("FKDevice_AccountCode", resourceCulture);
            }
        }
        
        internal static string FKDevice_Agent {
            get {
                return ResourceManager.GetString("FKDevice_Agent", resourceCulture);
            }
        }
        
        internal static string FKDevice_AgentGroup {
            get {
                return ResourceManager.GetString("FKDevice_AgentGroup", resourceCulture);
            }
        }
        
        internal static string FKDevice_ANI {
            get {
                return ResourceManager.GetString("FKDevice_ANI", resourceCulture);
            }
        }
        
        internal static string FKDevice_DNIS {
            get {
                return ResourceManager.GetString("FKDevice_DNIS", resourceCulture);
            }
        }
        
        internal static string FKDevice_DNISGroup {
            get {
                return ResourceManager.GetString("FKDevice_DNISGroup", resourceCulture);
            }
        }
        
        internal static string FKDevice_Employee {
            get {
                return ResourceManager.GetString("FKDevice_Employee", resourceCulture);
            }
        }
        
        internal static string FKDevice_EmployeeGroup {
            get {
                return ResourceManager.GetString("FKDevice_EmployeeGroup", resourceCulture);
            }
        }
        
        internal static string FKDevice_MakeBusyRC {
            get {
                return ResourceManager.GetString("FKDevice_MakeBusyRC", resourceCulture);
            }
        }
        
        internal static string FKDevice_Queue {
            get {
                return ResourceManager.GetString("FKDevice_Queue", resourceCulture);
            }
        }
        
        internal static string FKDevice_QueueGroup {
            get {
                return ResourceManager.GetString("FKDevice_QueueGroup", resourceCulture);
            }
        }
        
        internal static string FKDevice_Team {
            get {
                return ResourceManager.GetString("FKDevice_Team", resourceCulture);
            }
        }
        
        internal static string FKDevice_Trunk {
            get {
                return ResourceManager.GetString("FKDevice_Trunk", resourceCulture);
            }
        }
        
        internal static string FKDevice_TrunkGroup {
            get {
                return ResourceManager.GetString("FKDevice_TrunkGroup", resourceCulture);
            }
        }
        
        internal static string FKDevice_VoiceExt {
            get {
                return ResourceManager.GetString("FKDevice_VoiceExt", resourceCulture);
            }
        }
        
        internal static string FKDevice_VoiceExtGroup {
            get {
                return ResourceManager.GetString("FKDevice_VoiceExtGroup", resourceCulture);
            }
        }
        
        internal static string FKDevice_VoiceMailExt {
            get {
                return ResourceManager.GetString("FKDevice_VoiceMailExt", resourceCulture);
            }
        }
        
        internal static string FKDevice_VoiceMailExtGroup {
            get {
                return ResourceManager.GetString("FKDevice_VoiceMailExtGroup", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap Flex {
            get {
                object obj = ResourceManager.GetObject("Flex", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string FlexibleReporting_Title {
            get {
                return ResourceManager.GetString("FlexibleReporting_Title", resourceCulture);
            }
        }
        
        internal static string FlexRequiresAccess {
            get {
                return ResourceManager.GetString("FlexRequiresAccess", resourceCulture);
            }
        }
        
        internal static string Floating {
            get {
                return ResourceManager.GetString("Floating", resourceCulture);
            }
        }
        
        internal static string FolderNotFound {
            get {
                return ResourceManager.GetString("FolderNotFound", resourceCulture);
            }
        }
        
        internal static string FolderReadOnly {
            get {
                return ResourceManager.GetString("FolderReadOnly", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap FreezeColumn {
            get {
                object obj = ResourceManager.GetObject("FreezeColumn", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string FreezeColumn_Text {
            get {
                return ResourceManager.GetString("FreezeColumn_Text", resourceCulture);
            }
        }
        
        internal static string FreezeColumn_ToolTip {
            get {
                return ResourceManager.GetString("FreezeColumn_ToolTip", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap FreezeColumn1 {
            get {
                object obj = ResourceManager.GetObject("FreezeColumn1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string FreezeColumnBody_ToolTip {
            get {
                return ResourceManager.GetString("FreezeColumnBody_ToolTip", resourceCulture);
            }
        }
        
        internal static string FreezeColumnHead_ToolTip {
            get {
                return ResourceManager.GetString("FreezeColumnHead_ToolTip", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap fx {
            get {
                object obj = ResourceManager.GetObject("fx", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string GroupedBy {
            get {
                return ResourceManager.GetString("GroupedBy", resourceCulture);
            }
        }
        
        internal static string HandleColumn10Count {
            get {
                return ResourceManager.GetString("HandleColumn10Count", resourceCulture);
            }
        }
        
        internal static string HandleColumn10Percent {
            get {
                return ResourceManager.GetString("HandleColumn10Percent", resourceCulture);
            }
        }
        
        internal static string HandleColumn1Count {
            get {
                return ResourceManager.GetString("HandleColumn1Count", resourceCulture);
            }
        }
        
        internal static string HandleColumn1Percent {
            get {
                return ResourceManager.GetString("HandleColumn1Percent", resourceCulture);
            }
        }
        
        internal static string HandleColumn2Count {
            get {
                return ResourceManager.GetString("HandleColumn2Count", resourceCulture);
            }
        }
        
        internal static string HandleColumn2Percent {
            get {
                return ResourceManager.GetString("HandleColumn2Percent", resourceCulture);
            }
        }
        
        internal static string HandleColumn3Count {
            get {
                return ResourceManager.GetString("HandleColumn3Count", resourceCulture);
            }
        }
        
        internal static string HandleColumn3Percent {
            get {
                return ResourceManager.GetString("HandleColumn3Percent", resourceCulture);
            }
        }
        
        internal static string HandleColumn4Count {
            get {
                return ResourceManager.GetString("HandleColumn4Count", resourceCulture);
            }
        }
        
        internal static string HandleColumn4Percent {
            get {
                return ResourceManager.GetString("HandleColumn4Percent", resourceCulture);
            }
        }
        
        internal static string HandleColumn5Count {
            get {
                return ResourceManager.GetString("HandleColumn5Count", resourceCulture);
            }
        }
        
        internal static string HandleColumn5Percent {
            get {
                return ResourceManager.GetString("HandleColumn5Percent", resourceCulture);
            }
        }
        
        internal static string HandleColumn6Count {
            get {
                return ResourceManager.GetString("HandleColumn6Count", resourceCulture);
            }
        }
        
        internal static string HandleColumn6Percent {
            get {
                return ResourceManager.GetString("HandleColumn6Percent", resourceCulture);
            }
        }
        
        internal static string HandleColumn7Count {
            get {
                return ResourceManager.GetString("HandleColumn7Count", resourceCulture);
            }
        }
        
        internal static string HandleColumn7Percent {
            get {
                return ResourceManager.GetString("HandleColumn7Percent", resourceCulture);
            }
        }
        
        internal static string HandleColumn8Count {
            get {
                return ResourceManager.GetString("HandleColumn8Count", resourceCulture);
            }
        }
        
        internal static string HandleColumn8Percent {
            get {
                return ResourceManager.GetString("HandleColumn8Percent", resourceCulture);
            }
        }
        
        internal static string HandleColumn9Count {
            get {
                return ResourceManager.GetString("HandleColumn9Count", resourceCulture);
            }
        }
        
        internal static string HandleColumn9Percent {
            get {
                return ResourceManager.GetString("HandleColumn9Percent", resourceCulture);
            }
        }
        
        internal static string HandleMaxTimeTo {
            get {
                return ResourceManager.GetString("HandleMaxTimeTo", resourceCulture);
            }
        }
        
        internal static string HandleTotalCalls {
            get {
                return ResourceManager.GetString("HandleTotalCalls", resourceCulture);
            }
        }
        
        internal static string HelpBody_ToolTip {
            get {
                return ResourceManager.GetString("HelpBody_ToolTip", resourceCulture);
            }
        }
        
        internal static string HelpHeader_ToolTip {
            get {
                return ResourceManager.GetString("HelpHeader_ToolTip", resourceCulture);
            }
        }
        
        internal static string Hide {
            get {
                return ResourceManager.GetString("Hide", resourceCulture);
            }
        }
        
        internal static string HoldACDByAgentCount {
            get {
                return ResourceManager.GetString("HoldACDByAgentCount", resourceCulture);
            }
        }
        
        internal static string HoldACDByAgentCount_tooltip {
            get {
                return ResourceManager.GetString("HoldACDByAgentCount_tooltip", resourceCulture);
            }
        }
        
        internal static string HoldACDByAgentDuration {
            get {
                return ResourceManager.GetString("HoldACDByAgentDuration", resourceCulture);
            }
        }
        
        internal static string HoldACDByAgentDuration_tooltip {
            get {
                return ResourceManager.GetString("HoldACDByAgentDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ImageNotDisplayed {
            get {
                return ResourceManager.GetString("ImageNotDisplayed", resourceCulture);
            }
        }
        
        internal static string IncludeDaysDesc_ToolTip {
            get {
                return ResourceManager.GetString("IncludeDaysDesc_ToolTip", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap information {
            get {
                object obj = ResourceManager.GetObject("information", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap InsertImage {
            get {
                object obj = ResourceManager.GetObject("InsertImage", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string InsertImageBody_ToolTip {
            get {
                return ResourceManager.GetString("InsertImageBody_ToolTip", resourceCulture);
            }
        }
        
        internal static string InsertImageHeader_ToolTip {
            get {
                return ResourceManager.GetString("InsertImageHeader_ToolTip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn10Count {
            get {
                return ResourceManager.GetString("InterflowColumn10Count", resourceCulture);
            }
        }
        
        internal static string InterflowColumn10Count_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn10Count_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn10Percent {
            get {
                return ResourceManager.GetString("InterflowColumn10Percent", resourceCulture);
            }
        }
        
        internal static string InterflowColumn10Percent_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn10Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn1Count {
            get {
                return ResourceManager.GetString("InterflowColumn1Count", resourceCulture);
            }
        }
        
        internal static string InterflowColumn1Count_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn1Count_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn1Percent {
            get {
                return ResourceManager.GetString("InterflowColumn1Percent", resourceCulture);
            }
        }
        
        internal static string InterflowColumn1Percent_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn1Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn2Count {
            get {
                return ResourceManager.GetString("InterflowColumn2Count", resourceCulture);
            }
        }
        
        internal static string InterflowColumn2Count_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn2Count_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn2Percent {
            get {
                return ResourceManager.GetString("InterflowColumn2Percent", resourceCulture);
            }
        }
        
        internal static string InterflowColumn2Percent_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn2Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn3Count {
            get {
                return ResourceManager.GetString("InterflowColumn3Count", resourceCulture);
            }
        }
        
        internal static string InterflowColumn3Count_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn3Count_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn3Percent {
            get {
                return ResourceManager.GetString("InterflowColumn3Percent", resourceCulture);
            }
        }
        
        internal static string InterflowColumn3Percent_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn3Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn4Count {
            get {
                return ResourceManager.GetString("InterflowColumn4Count", resourceCulture);
            }
        }
        
        internal static string InterflowColumn4Count_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn4Count_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn4Percent {
            get {
                return ResourceManager.GetString("InterflowColumn4Percent", resourceCulture);
            }
        }
        
        internal static string InterflowColumn4Percent_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn4Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn5Count {
            get {
                return ResourceManager.GetString("InterflowColumn5Count", resourceCulture);
            }
        }
        
        internal static string InterflowColumn5Count_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn5Count_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn5Percent {
            get {
                return ResourceManager.GetString("InterflowColumn5Percent", resourceCulture);
            }
        }
        
        internal static string InterflowColumn5Percent_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn5Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn6Count {
            get {
                return ResourceManager.GetString("InterflowColumn6Count", resourceCulture);
            }
        }
        
        internal static string InterflowColumn6Count_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn6Count_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn6Percent {
            get {
                return ResourceManager.GetString("InterflowColumn6Percent", resourceCulture);
            }
        }
        
        internal static string InterflowColumn6Percent_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn6Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn7Count {
            get {
                return ResourceManager.GetString("InterflowColumn7Count", resourceCulture);
            }
        }
        
        internal static string InterflowColumn7Count_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn7Count_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn7Percent {
            get {
                return ResourceManager.GetString("InterflowColumn7Percent", resourceCulture);
            }
        }
        
        internal static string InterflowColumn7Percent_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn7Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn8Count {
            get {
                return ResourceManager.GetString("InterflowColumn8Count", resourceCulture);
            }
        }
        
        internal static string InterflowColumn8Count_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn8Count_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn8Percent {
            get {
                return ResourceManager.GetString("InterflowColumn8Percent", resourceCulture);
            }
        }
        
        internal static string InterflowColumn8Percent_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn8Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn9Count {
            get {
                return ResourceManager.GetString("InterflowColumn9Count", resourceCulture);
            }
        }
        
        internal static string InterflowColumn9Count_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn9Count_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowColumn9Percent {
            get {
                return ResourceManager.GetString("InterflowColumn9Percent", resourceCulture);
            }
        }
        
        internal static string InterflowColumn9Percent_tooltip {
            get {
                return ResourceManager.GetString("InterflowColumn9Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string Interflowed {
            get {
                return ResourceManager.GetString("Interflowed", resourceCulture);
            }
        }
        
        internal static string Interflowed_tooltip {
            get {
                return ResourceManager.GetString("Interflowed_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowMaxTimeTo {
            get {
                return ResourceManager.GetString("InterflowMaxTimeTo", resourceCulture);
            }
        }
        
        internal static string InterflowMaxTimeTo_tooltip {
            get {
                return ResourceManager.GetString("InterflowMaxTimeTo_tooltip", resourceCulture);
            }
        }
        
        internal static string InterflowTotalCalls {
            get {
                return ResourceManager.GetString("InterflowTotalCalls", resourceCulture);
            }
        }
        
        internal static string InterflowTotalCalls_tooltip {
            get {
                return ResourceManager.GetString("InterflowTotalCalls_tooltip", resourceCulture);
            }
        }
        
        internal static string InternalACDCount {
            get {
                return ResourceManager.GetString("InternalACDCount", resourceCulture);
            }
        }
        
        internal static string InternalACDCount_tooltip {
            get {
                return ResourceManager.GetString("InternalACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string InternalACDDuration {
            get {
                return ResourceManager.GetString("InternalACDDuration", resourceCulture);
            }
        }
        
        internal static string InternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("InternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string IntervalDesc_ToolTip {
            get {
                return ResourceManager.GetString("IntervalDesc_ToolTip", resourceCulture);
            }
        }
        
        internal static string IntervalGroup {
            get {
                return ResourceManager.GetString("IntervalGroup", resourceCulture);
            }
        }
        
        internal static string IntervalGroup_tooltip {
            get {
                return ResourceManager.GetString("IntervalGroup_tooltip", resourceCulture);
            }
        }
        
        internal static string Italicbody_ToolTip {
            get {
                return ResourceManager.GetString("Italicbody_ToolTip", resourceCulture);
            }
        }
        
        internal static string ItalicHead_ToolTip {
            get {
                return ResourceManager.GetString("ItalicHead_ToolTip", resourceCulture);
            }
        }
        
        internal static string Items {
            get {
                return ResourceManager.GetString("Items", resourceCulture);
            }
        }
        
        internal static string Items_Text {
            get {
                return ResourceManager.GetString("Items_Text", resourceCulture);
            }
        }
        
        internal static string LaunchingGUI {
            get {
                return ResourceManager.GetString("LaunchingGUI", resourceCulture);
            }
        }
        
        internal static string Left {
            get {
                return ResourceManager.GetString("Left", resourceCulture);
            }
        }
        
        internal static string LoadingComponent {
            get {
                return ResourceManager.GetString("LoadingComponent", resourceCulture);
            }
        }
    }
}
