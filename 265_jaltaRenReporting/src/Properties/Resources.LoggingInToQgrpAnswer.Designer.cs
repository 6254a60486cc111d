namespace jaltaRen.Reporting.Properties {
    internal partial class Resources {
        
        internal static string LoggingIn {
            get {
                return ResourceManager.GetString("LoggingIn", resourceCulture);
            }
        }
        
        internal static string LoginFailed {
            get {
                return ResourceManager.GetString("LoginFailed", resourceCulture);
            }
        }
        
        internal static string logout_toolstripText {
            get {
                return ResourceManager.GetString("logout_toolstripText", resourceCulture);
            }
        }
        
        internal static string MainFormQuickAccessMenuCaption {
            get {
                return ResourceManager.GetString("MainFormQuickAccessMenuCaption", resourceCulture);
            }
        }
        
        internal static string MainFormQuickAccessMenuText {
            get {
                return ResourceManager.GetString("MainFormQuickAccessMenuText", resourceCulture);
            }
        }
        
        internal static string MainFormQuickAccessMinimizeRibbon {
            get {
                return ResourceManager.GetString("MainFormQuickAccessMinimizeRibbon", resourceCulture);
            }
        }
        
        internal static string MainFormQuickAccessPlaceBelowText {
            get {
                return ResourceManager.GetString("MainFormQuickAccessPlaceBelowText", resourceCulture);
            }
        }
        
        internal static string MakeBusyByAgentAvgDuration {
            get {
                return ResourceManager.GetString("MakeBusyByAgentAvgDuration", resourceCulture);
            }
        }
        
        internal static string MakeBusyByAgentAvgDuration_tooltip {
            get {
                return ResourceManager.GetString("MakeBusyByAgentAvgDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string MakeBusyByAgentCount {
            get {
                return ResourceManager.GetString("MakeBusyByAgentCount", resourceCulture);
            }
        }
        
        internal static string MakeBusyByAgentCount_tooltip {
            get {
                return ResourceManager.GetString("MakeBusyByAgentCount_tooltip", resourceCulture);
            }
        }
        
        internal static string MakeBusyByAgentDuration {
            get {
                return ResourceManager.GetString("MakeBusyByAgentDuration", resourceCulture);
            }
        }
        
        internal static string MakeBusyByAgentDuration_tooltip {
            get {
                return ResourceManager.GetString("MakeBusyByAgentDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string MakeBusyByAgentFullName {
            get {
                return ResourceManager.GetString("MakeBusyByAgentFullName", resourceCulture);
            }
        }
        
        internal static string MakeBusyByAgentFullName_tooltip {
            get {
                return ResourceManager.GetString("MakeBusyByAgentFullName_tooltip", resourceCulture);
            }
        }
        
        internal static string MakeBusyByAgentReporting {
            get {
                return ResourceManager.GetString("MakeBusyByAgentReporting", resourceCulture);
            }
        }
        
        internal static string MakeBusyByAgentReporting_tooltip {
            get {
                return ResourceManager.GetString("MakeBusyByAgentReporting_tooltip", resourceCulture);
            }
        }
        
        internal static string MakeBusyCount {
            get {
                return ResourceManager.GetString("MakeBusyCount", resourceCulture);
            }
        }
        
        internal static string MakeBusyCount_tooltip {
            get {
                return ResourceManager.GetString("MakeBusyCount_tooltip", resourceCulture);
            }
        }
        
        internal static string MakeBusyDuration {
            get {
                return ResourceManager.GetString("MakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string MakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("MakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ManageMyReportsBody_ToolTip {
            get {
                return ResourceManager.GetString("ManageMyReportsBody_ToolTip", resourceCulture);
            }
        }
        
        internal static string ManageMyReportsHead_ToolTip {
            get {
                return ResourceManager.GetString("ManageMyReportsHead_ToolTip", resourceCulture);
            }
        }
        
        internal static string ManageReportSaved {
            get {
                return ResourceManager.GetString("ManageReportSaved", resourceCulture);
            }
        }
        
        internal static string MaxAgentsAvail {
            get {
                return ResourceManager.GetString("MaxAgentsAvail", resourceCulture);
            }
        }
        
        internal static string MaxAgentsAvail_tooltip {
            get {
                return ResourceManager.GetString("MaxAgentsAvail_tooltip", resourceCulture);
            }
        }
        
        internal static string MaxCallWtg {
            get {
                return ResourceManager.GetString("MaxCallWtg", resourceCulture);
            }
        }
        
        internal static string MaxCallWtg_tooltip {
            get {
                return ResourceManager.GetString("MaxCallWtg_tooltip", resourceCulture);
            }
        }
        
        internal static string MaxLongestWtg {
            get {
                return ResourceManager.GetString("MaxLongestWtg", resourceCulture);
            }
        }
        
        internal static string MaxLongestWtg_tooltip {
            get {
                return ResourceManager.GetString("MaxLongestWtg_tooltip", resourceCulture);
            }
        }
        
        internal static string menuButtonToolTip {
            get {
                return ResourceManager.GetString("menuButtonToolTip", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap message16x16 {
            get {
                object obj = ResourceManager.GetObject("message16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MinAgentsAvail {
            get {
                return ResourceManager.GetString("MinAgentsAvail", resourceCulture);
            }
        }
        
        internal static string MinAgentsAvail_tooltip {
            get {
                return ResourceManager.GetString("MinAgentsAvail_tooltip", resourceCulture);
            }
        }
        
        internal static string MissingPrecannedFile {
            get {
                return ResourceManager.GetString("MissingPrecannedFile", resourceCulture);
            }
        }
        
        internal static string MissingTemplateFile {
            get {
                return ResourceManager.GetString("MissingTemplateFile", resourceCulture);
            }
        }
        
        internal static string Msg_SelectReport {
            get {
                return ResourceManager.GetString("Msg_SelectReport", resourceCulture);
            }
        }
        
        internal static string MsgBox_NoMngReports {
            get {
                return ResourceManager.GetString("MsgBox_NoMngReports", resourceCulture);
            }
        }
        
        internal static string MsgBox_NoMngReportsTitle {
            get {
                return ResourceManager.GetString("MsgBox_NoMngReportsTitle", resourceCulture);
            }
        }
        
        internal static string MsgBox_NoTransColor {
            get {
                return ResourceManager.GetString("MsgBox_NoTransColor", resourceCulture);
            }
        }
        
        internal static string MsgBox_NoTransColorTitle {
            get {
                return ResourceManager.GetString("MsgBox_NoTransColorTitle", resourceCulture);
            }
        }
        
        internal static string Multidevice {
            get {
                return ResourceManager.GetString("Multidevice", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap navigate_down16x16 {
            get {
                object obj = ResourceManager.GetObject("navigate_down16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap navigate_up16x16 {
            get {
                object obj = ResourceManager.GetObject("navigate_up16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap new_icon {
            get {
                object obj = ResourceManager.GetObject("new_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap new_icon16x16 {
            get {
                object obj = ResourceManager.GetObject("new_icon16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string new_toolstripText {
            get {
                return ResourceManager.GetString("new_toolstripText", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap NewDocumentHS {
            get {
                object obj = ResourceManager.GetObject("NewDocumentHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string NoAccessLogin {
            get {
                return ResourceManager.GetString("NoAccessLogin", resourceCulture);
            }
        }
        
        internal static string NoDataForReport {
            get {
                return ResourceManager.GetString("NoDataForReport", resourceCulture);
            }
        }
        
        internal static string NoDataForReportDateLabel {
            get {
                return ResourceManager.GetString("NoDataForReportDateLabel", resourceCulture);
            }
        }
        
        internal static string NoDataForReportDeviceLabel {
            get {
                return ResourceManager.GetString("NoDataForReportDeviceLabel", resourceCulture);
            }
        }
        
        internal static string NoDataForReportDialogTitle {
            get {
                return ResourceManager.GetString("NoDataForReportDialogTitle", resourceCulture);
            }
        }
        
        internal static string NoDevicesSelected {
            get {
                return ResourceManager.GetString("NoDevicesSelected", resourceCulture);
            }
        }
        
        internal static string NoFlexLicense_Text {
            get {
                return ResourceManager.GetString("NoFlexLicense_Text", resourceCulture);
            }
        }
        
        internal static string NoFlexLicense_Title {
            get {
                return ResourceManager.GetString("NoFlexLicense_Title", resourceCulture);
            }
        }
        
        internal static string NoFlexSecurity_Text {
            get {
                return ResourceManager.GetString("NoFlexSecurity_Text", resourceCulture);
            }
        }
        
        internal static string NoFlexSecurity_Title {
            get {
                return ResourceManager.GetString("NoFlexSecurity_Title", resourceCulture);
            }
        }
        
        internal static string Nothing {
            get {
                return ResourceManager.GetString("Nothing", resourceCulture);
            }
        }
        
        internal static string NumberOfExtensionAnsweredDIDCalls {
            get {
                return ResourceManager.GetString("NumberOfExtensionAnsweredDIDCalls", resourceCulture);
            }
        }
        
        internal static string NumberOfExtensionAnsweredDIDCalls_tooltip {
            get {
                return ResourceManager.GetString("NumberOfExtensionAnsweredDIDCalls_tooltip", resourceCulture);
            }
        }
        
        internal static string NumberOfExtensionExternalOutboundCalls {
            get {
                return ResourceManager.GetString("NumberOfExtensionExternalOutboundCalls", resourceCulture);
            }
        }
        
        internal static string NumberOfExtensionExternalOutboundCalls_tooltip {
            get {
                return ResourceManager.GetString("NumberOfExtensionExternalOutboundCalls_tooltip", resourceCulture);
            }
        }
        
        internal static string Occupancy {
            get {
                return ResourceManager.GetString("Occupancy", resourceCulture);
            }
        }
        
        internal static string Occupancy_tooltip {
            get {
                return ResourceManager.GetString("Occupancy_tooltip", resourceCulture);
            }
        }
        
        internal static string OccupancyAvg {
            get {
                return ResourceManager.GetString("OccupancyAvg", resourceCulture);
            }
        }
        
        internal static string Offered {
            get {
                return ResourceManager.GetString("Offered", resourceCulture);
            }
        }
        
        internal static string Offered_tooltip {
            get {
                return ResourceManager.GetString("Offered_tooltip", resourceCulture);
            }
        }
        
        internal static string OK_Text {
            get {
                return ResourceManager.GetString("OK_Text", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap open_icon {
            get {
                object obj = ResourceManager.GetObject("open_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Open_Text {
            get {
                return ResourceManager.GetString("Open_Text", resourceCulture);
            }
        }
        
        internal static string open_toolstripText {
            get {
                return ResourceManager.GetString("open_toolstripText", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap pageHeaderBackground {
            get {
                object obj = ResourceManager.GetObject("pageHeaderBackground", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string PasswordBlankMessage {
            get {
                return ResourceManager.GetString("PasswordBlankMessage", resourceCulture);
            }
        }
        
        internal static string PathTooLong {
            get {
                return ResourceManager.GetString("PathTooLong", resourceCulture);
            }
        }
        
        internal static string Personal_Text {
            get {
                return ResourceManager.GetString("Personal_Text", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap pf_logo {
            get {
                object obj = ResourceManager.GetObject("pf_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap preferences {
            get {
                object obj = ResourceManager.GetObject("preferences", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string PrimaryColor_ToolTipBody {
            get {
                return ResourceManager.GetString("PrimaryColor_ToolTipBody", resourceCulture);
            }
        }
        
        internal static string PrimaryColor_ToolTipHeader {
            get {
                return ResourceManager.GetString("PrimaryColor_ToolTipHeader", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn10Count {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn10Count", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn10Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn10Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn10Percent {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn10Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn10Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn10Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn1Count {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn1Count", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn1Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn1Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn1Percent {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn1Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn1Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn1Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn2Count {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn2Count", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn2Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn2Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn2Percent {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn2Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn2Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn2Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn3Count {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn3Count", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn3Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn3Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn3Percent {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn3Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn3Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn3Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn4Count {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn4Count", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn4Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn4Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn4Percent {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn4Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn4Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn4Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn5Count {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn5Count", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn5Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn5Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn5Percent {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn5Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn5Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn5Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn6Count {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn6Count", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn6Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn6Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn6Percent {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn6Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn6Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn6Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn7Count {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn7Count", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn7Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn7Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn7Percent {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn7Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn7Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn7Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn8Count {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn8Count", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn8Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn8Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn8Percent {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn8Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn8Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn8Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn9Count {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn9Count", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn9Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn9Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn9Percent {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn9Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonColumn9Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonColumn9Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandoned {
            get {
                return ResourceManager.GetString("qgrpAbandoned", resourceCulture);
            }
        }
        
        internal static string qgrpAbandoned_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandoned_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonMaxTimeTo {
            get {
                return ResourceManager.GetString("qgrpAbandonMaxTimeTo", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonMaxTimeTo_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonMaxTimeTo_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonPercent {
            get {
                return ResourceManager.GetString("qgrpAbandonPercent", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonPercent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonPercent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonTotalCalls {
            get {
                return ResourceManager.GetString("qgrpAbandonTotalCalls", resourceCulture);
            }
        }
        
        internal static string qgrpAbandonTotalCalls_tooltip {
            get {
                return ResourceManager.GetString("qgrpAbandonTotalCalls_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnsACDByAgentCount {
            get {
                return ResourceManager.GetString("qgrpAnsACDByAgentCount", resourceCulture);
            }
        }
        
        internal static string qgrpAnsACDByAgentCount_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnsACDByAgentCount_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnsACDByAgentDuration {
            get {
                return ResourceManager.GetString("qgrpAnsACDByAgentDuration", resourceCulture);
            }
        }
        
        internal static string qgrpAnsACDByAgentDuration_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnsACDByAgentDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnsACDNotAnAgent {
            get {
                return ResourceManager.GetString("qgrpAnsACDNotAnAgent", resourceCulture);
            }
        }
        
        internal static string qgrpAnsACDNotAnAgent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnsACDNotAnAgent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerBy1 {
            get {
                return ResourceManager.GetString("qgrpAnswerBy1", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerBy1_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerBy1_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerBy2 {
            get {
                return ResourceManager.GetString("qgrpAnswerBy2", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerBy2_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerBy2_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerBy3 {
            get {
                return ResourceManager.GetString("qgrpAnswerBy3", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerBy3_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerBy3_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerBy4 {
            get {
                return ResourceManager.GetString("qgrpAnswerBy4", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerBy4_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerBy4_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn10Count {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn10Count", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn10Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn10Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn10Percent {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn10Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn10Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn10Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn1Count {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn1Count", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn1Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn1Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn1Percent {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn1Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn1Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn1Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn2Count {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn2Count", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn2Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn2Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn2Percent {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn2Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn2Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn2Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn3Count {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn3Count", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn3Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn3Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn3Percent {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn3Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn3Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn3Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn4Count {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn4Count", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn4Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn4Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn4Percent {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn4Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn4Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn4Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn5Count {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn5Count", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn5Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn5Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn5Percent {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn5Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn5Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn5Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn6Count {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn6Count", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn6Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn6Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn6Percent {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn6Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn6Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn6Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn7Count {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn7Count", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn7Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn7Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn7Percent {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn7Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn7Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn7Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn8Count {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn8Count", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn8Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn8Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn8Percent {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn8Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn8Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn8Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn9Count {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn9Count", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn9Count_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn9Count_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn9Percent {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn9Percent", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerColumn9Percent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerColumn9Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswered {
            get {
                return ResourceManager.GetString("qgrpAnswered", resourceCulture);
            }
        }
        
        internal static string qgrpAnswered_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswered_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerMaxTimeTo {
            get {
                return ResourceManager.GetString("qgrpAnswerMaxTimeTo", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerMaxTimeTo_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerMaxTimeTo_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerPercent {
            get {
                return ResourceManager.GetString("qgrpAnswerPercent", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerPercent_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerPercent_tooltip", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerTotalCalls {
            get {
                return ResourceManager.GetString("qgrpAnswerTotalCalls", resourceCulture);
            }
        }
        
        internal static string qgrpAnswerTotalCalls_tooltip {
            get {
                return ResourceManager.GetString("qgrpAnswerTotalCalls_tooltip", resourceCulture);
            }
        }
    }
}
