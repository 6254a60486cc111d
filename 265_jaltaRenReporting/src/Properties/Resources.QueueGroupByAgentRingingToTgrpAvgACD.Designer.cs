namespace jaltaRen.Reporting.Properties {
    internal partial class Resources {

        internal static string QueueGroupByAgentRingingAvgDuration {
            get {
                return ResourceManager.GetString("QueueGroupByAgentRingingAvgDuration", resourceCulture);
            }
        }
        
        internal static string QueueGroupByAgentRingingCount {
            get {
                return ResourceManager.GetString("QueueGroupByAgentRingingCount", resourceCulture);
            }
        }
        
        internal static string QueueGroupByAgentRingingDuration {
            get {
                return ResourceManager.GetString("QueueGroupByAgentRingingDuration", resourceCulture);
            }
        }
        
        internal static string QueueGroupByAgentShiftDuration {
            get {
                return ResourceManager.GetString("QueueGroupByAgentShiftDuration", resourceCulture);
            }
        }
        
        internal static string QueueGroupByAgentWorkTimerDuration {
            get {
                return ResourceManager.GetString("QueueGroupByAgentWorkTimerDuration", resourceCulture);
            }
        }
        
        internal static string QueueGroupByAgentWrapUpAvgDuration {
            get {
                return ResourceManager.GetString("QueueGroupByAgentWrapUpAvgDuration", resourceCulture);
            }
        }
        
        internal static string QueueName {
            get {
                return ResourceManager.GetString("QueueName", resourceCulture);
            }
        }
        
        internal static string QueueReporting {
            get {
                return ResourceManager.GetString("QueueReporting", resourceCulture);
            }
        }
        
        internal static string QueueReporting_tooltip {
            get {
                return ResourceManager.GetString("QueueReporting_tooltip", resourceCulture);
            }
        }
        
        internal static string QuickMenuNewTooltip {
            get {
                return ResourceManager.GetString("QuickMenuNewTooltip", resourceCulture);
            }
        }
        
        internal static string QuickMenuSaveAsTooltip {
            get {
                return ResourceManager.GetString("QuickMenuSaveAsTooltip", resourceCulture);
            }
        }
        
        internal static string QuickMenuSaveTooltip {
            get {
                return ResourceManager.GetString("QuickMenuSaveTooltip", resourceCulture);
            }
        }
        
        internal static string RDLFileMissing {
            get {
                return ResourceManager.GetString("RDLFileMissing", resourceCulture);
            }
        }
        
        internal static string RDLFileMissing_Caption {
            get {
                return ResourceManager.GetString("RDLFileMissing_Caption", resourceCulture);
            }
        }
        
        internal static string recentdocument_text {
            get {
                return ResourceManager.GetString("recentdocument_text", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap removeColumn {
            get {
                object obj = ResourceManager.GetObject("removeColumn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string RemoveColumnBody_ToolTip {
            get {
                return ResourceManager.GetString("RemoveColumnBody_ToolTip", resourceCulture);
            }
        }
        
        internal static string RemoveColumnHead_ToolTip {
            get {
                return ResourceManager.GetString("RemoveColumnHead_ToolTip", resourceCulture);
            }
        }
        
        internal static string RemoveHeaderBody_ToolTip {
            get {
                return ResourceManager.GetString("RemoveHeaderBody_ToolTip", resourceCulture);
            }
        }
        
        internal static string RemoveHeaderHead_ToolTip {
            get {
                return ResourceManager.GetString("RemoveHeaderHead_ToolTip", resourceCulture);
            }
        }
        
        internal static string RemoveImageBody_ToolTip {
            get {
                return ResourceManager.GetString("RemoveImageBody_ToolTip", resourceCulture);
            }
        }
        
        internal static string RemoveImageHead_ToolTip {
            get {
                return ResourceManager.GetString("RemoveImageHead_ToolTip", resourceCulture);
            }
        }
        
        internal static string RenameError_Text {
            get {
                return ResourceManager.GetString("RenameError_Text", resourceCulture);
            }
        }
        
        internal static string RenameError_Title {
            get {
                return ResourceManager.GetString("RenameError_Title", resourceCulture);
            }
        }
        
        internal static string RenderingLocalProcessingError_Text {
            get {
                return ResourceManager.GetString("RenderingLocalProcessingError_Text", resourceCulture);
            }
        }
        
        internal static string RenderingReportError_Text {
            get {
                return ResourceManager.GetString("RenderingReportError_Text", resourceCulture);
            }
        }
        
        internal static string RenderingReportError_Title {
            get {
                return ResourceManager.GetString("RenderingReportError_Title", resourceCulture);
            }
        }
        
        internal static string ReportChanges_Text {
            get {
                return ResourceManager.GetString("ReportChanges_Text", resourceCulture);
            }
        }
        
        internal static string ReportError_Text {
            get {
                return ResourceManager.GetString("ReportError_Text", resourceCulture);
            }
        }
        
        internal static string ReportError_Title {
            get {
                return ResourceManager.GetString("ReportError_Title", resourceCulture);
            }
        }
        
        internal static string ReportNameDup_Text {
            get {
                return ResourceManager.GetString("ReportNameDup_Text", resourceCulture);
            }
        }
        
        internal static string ReportNameDup_Title {
            get {
                return ResourceManager.GetString("ReportNameDup_Title", resourceCulture);
            }
        }
        
        internal static string ReportNeedsNewOwner {
            get {
                return ResourceManager.GetString("ReportNeedsNewOwner", resourceCulture);
            }
        }
        
        internal static string ReportNeedsNewOwnerTitle {
            get {
                return ResourceManager.GetString("ReportNeedsNewOwnerTitle", resourceCulture);
            }
        }
        
        internal static string ReportTitle_Text {
            get {
                return ResourceManager.GetString("ReportTitle_Text", resourceCulture);
            }
        }
        
        internal static string ReportTitle_ToolTip {
            get {
                return ResourceManager.GetString("ReportTitle_ToolTip", resourceCulture);
            }
        }
        
        internal static string ReportTitle_value_ToolTip {
            get {
                return ResourceManager.GetString("ReportTitle_value_ToolTip", resourceCulture);
            }
        }
        
        internal static string ReportTitleSharedUI {
            get {
                return ResourceManager.GetString("ReportTitleSharedUI", resourceCulture);
            }
        }
        
        internal static string ReportViewer_BackButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewer_BackButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewer_CurrentButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewer_CurrentButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewer_ExportButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewer_ExportButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewer_FindButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewer_FindButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewer_FindNextButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewer_FindNextButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewer_FirstButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewer_FirstButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewer_LastButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewer_LastButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewer_NextButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewer_NextButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewer_PageOfToolTip {
            get {
                return ResourceManager.GetString("ReportViewer_PageOfToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewer_PageSetupToolTip {
            get {
                return ResourceManager.GetString("ReportViewer_PageSetupToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewer_PreviousPageToolTip {
            get {
                return ResourceManager.GetString("ReportViewer_PreviousPageToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewer_PrintLayoutToolTip {
            get {
                return ResourceManager.GetString("ReportViewer_PrintLayoutToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewer_PrintPageToolTip {
            get {
                return ResourceManager.GetString("ReportViewer_PrintPageToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerRefreshToolTip {
            get {
                return ResourceManager.GetString("ReportViewerRefreshToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerSearchTextToolTip {
            get {
                return ResourceManager.GetString("ReportViewerSearchTextToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerStopButtontToolTip {
            get {
                return ResourceManager.GetString("ReportViewerStopButtontToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerTextNotFound {
            get {
                return ResourceManager.GetString("ReportViewerTextNotFound", resourceCulture);
            }
        }
        
        internal static string ReportViewerTotalPagesToolTip {
            get {
                return ResourceManager.GetString("ReportViewerTotalPagesToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerZoomButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewerZoomButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerZoomToPageToolTip {
            get {
                return ResourceManager.GetString("ReportViewerZoomToPageToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerZoomToWholePageButtontToolTip {
            get {
                return ResourceManager.GetString("ReportViewerZoomToWholePageButtontToolTip", resourceCulture);
            }
        }
        
        internal static string Requeued {
            get {
                return ResourceManager.GetString("Requeued", resourceCulture);
            }
        }
        
        internal static string Requeued_tooltip {
            get {
                return ResourceManager.GetString("Requeued_tooltip", resourceCulture);
            }
        }
        
        internal static string ribbonControlAdv1MenuButtonText {
            get {
                return ResourceManager.GetString("ribbonControlAdv1MenuButtonText", resourceCulture);
            }
        }
        
        internal static string ribbonControlAdv1MinimizeButtonTooltip {
            get {
                return ResourceManager.GetString("ribbonControlAdv1MinimizeButtonTooltip", resourceCulture);
            }
        }
        
        internal static string Right {
            get {
                return ResourceManager.GetString("Right", resourceCulture);
            }
        }
        
        internal static string RingingColumn10Count {
            get {
                return ResourceManager.GetString("RingingColumn10Count", resourceCulture);
            }
        }
        
        internal static string RingingColumn10Count_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn10Count_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn10Percent {
            get {
                return ResourceManager.GetString("RingingColumn10Percent", resourceCulture);
            }
        }
        
        internal static string RingingColumn10Percent_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn10Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn1Count {
            get {
                return ResourceManager.GetString("RingingColumn1Count", resourceCulture);
            }
        }
        
        internal static string RingingColumn1Count_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn1Count_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn1Percent {
            get {
                return ResourceManager.GetString("RingingColumn1Percent", resourceCulture);
            }
        }
        
        internal static string RingingColumn1Percent_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn1Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn2Count {
            get {
                return ResourceManager.GetString("RingingColumn2Count", resourceCulture);
            }
        }
        
        internal static string RingingColumn2Count_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn2Count_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn2Percent {
            get {
                return ResourceManager.GetString("RingingColumn2Percent", resourceCulture);
            }
        }
        
        internal static string RingingColumn2Percent_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn2Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn3Count {
            get {
                return ResourceManager.GetString("RingingColumn3Count", resourceCulture);
            }
        }
        
        internal static string RingingColumn3Count_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn3Count_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn3Percent {
            get {
                return ResourceManager.GetString("RingingColumn3Percent", resourceCulture);
            }
        }
        
        internal static string RingingColumn3Percent_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn3Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn4Count {
            get {
                return ResourceManager.GetString("RingingColumn4Count", resourceCulture);
            }
        }
        
        internal static string RingingColumn4Count_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn4Count_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn4Percent {
            get {
                return ResourceManager.GetString("RingingColumn4Percent", resourceCulture);
            }
        }
        
        internal static string RingingColumn4Percent_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn4Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn5Count {
            get {
                return ResourceManager.GetString("RingingColumn5Count", resourceCulture);
            }
        }
        
        internal static string RingingColumn5Count_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn5Count_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn5Percent {
            get {
                return ResourceManager.GetString("RingingColumn5Percent", resourceCulture);
            }
        }
        
        internal static string RingingColumn5Percent_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn5Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn6Count {
            get {
                return ResourceManager.GetString("RingingColumn6Count", resourceCulture);
            }
        }
        
        internal static string RingingColumn6Count_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn6Count_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn6Percent {
            get {
                return ResourceManager.GetString("RingingColumn6Percent", resourceCulture);
            }
        }
        
        internal static string RingingColumn6Percent_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn6Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn7Count {
            get {
                return ResourceManager.GetString("RingingColumn7Count", resourceCulture);
            }
        }
        
        internal static string RingingColumn7Count_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn7Count_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn7Percent {
            get {
                return ResourceManager.GetString("RingingColumn7Percent", resourceCulture);
            }
        }
        
        internal static string RingingColumn7Percent_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn7Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn8Count {
            get {
                return ResourceManager.GetString("RingingColumn8Count", resourceCulture);
            }
        }
        
        internal static string RingingColumn8Count_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn8Count_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn8Percent {
            get {
                return ResourceManager.GetString("RingingColumn8Percent", resourceCulture);
            }
        }
        
        internal static string RingingColumn8Percent_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn8Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn9Count {
            get {
                return ResourceManager.GetString("RingingColumn9Count", resourceCulture);
            }
        }
        
        internal static string RingingColumn9Count_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn9Count_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingColumn9Percent {
            get {
                return ResourceManager.GetString("RingingColumn9Percent", resourceCulture);
            }
        }
        
        internal static string RingingColumn9Percent_tooltip {
            get {
                return ResourceManager.GetString("RingingColumn9Percent_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingMaxTimeTo {
            get {
                return ResourceManager.GetString("RingingMaxTimeTo", resourceCulture);
            }
        }
        
        internal static string RingingMaxTimeTo_tooltip {
            get {
                return ResourceManager.GetString("RingingMaxTimeTo_tooltip", resourceCulture);
            }
        }
        
        internal static string RingingTotalCalls {
            get {
                return ResourceManager.GetString("RingingTotalCalls", resourceCulture);
            }
        }
        
        internal static string RingingTotalCalls_tooltip {
            get {
                return ResourceManager.GetString("RingingTotalCalls_tooltip", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap row_delete {
            get {
                object obj = ResourceManager.GetObject("row_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string RowHeight_ToolTipBody {
            get {
                return ResourceManager.GetString("RowHeight_ToolTipBody", resourceCulture);
            }
        }
        
        internal static string RowHeight_ToolTipHeader {
            get {
                return ResourceManager.GetString("RowHeight_ToolTipHeader", resourceCulture);
            }
        }
        
        internal static string RunReport_Text {
            get {
                return ResourceManager.GetString("RunReport_Text", resourceCulture);
            }
        }
        
        internal static string RV2008_Exiting {
            get {
                return ResourceManager.GetString("RV2008_Exiting", resourceCulture);
            }
        }
        
        internal static string RV2008IsHere {
            get {
                return ResourceManager.GetString("RV2008IsHere", resourceCulture);
            }
        }
        
        internal static string RV2008Missing {
            get {
                return ResourceManager.GetString("RV2008Missing", resourceCulture);
            }
        }
        
        internal static string RV2008NotInstalled {
            get {
                return ResourceManager.GetString("RV2008NotInstalled", resourceCulture);
            }
        }
        
        internal static string RV2008NotInstalledTitle {
            get {
                return ResourceManager.GetString("RV2008NotInstalledTitle", resourceCulture);
            }
        }
        
        internal static string RV2008Required {
            get {
                return ResourceManager.GetString("RV2008Required", resourceCulture);
            }
        }
        
        internal static string RV2008WrongVersion {
            get {
                return ResourceManager.GetString("RV2008WrongVersion", resourceCulture);
            }
        }
        
        internal static string RV2008WrongVersionTitle {
            get {
                return ResourceManager.GetString("RV2008WrongVersionTitle", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap save_icon {
            get {
                object obj = ResourceManager.GetObject("save_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap save_icon16x16 {
            get {
                object obj = ResourceManager.GetObject("save_icon16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string save_toolstripText {
            get {
                return ResourceManager.GetString("save_toolstripText", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap SaveAllHS {
            get {
                object obj = ResourceManager.GetObject("SaveAllHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap saveas_icon {
            get {
                object obj = ResourceManager.GetObject("saveas_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap saveas_icon16x16 {
            get {
                object obj = ResourceManager.GetObject("saveas_icon16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string SaveAs_Title {
            get {
                return ResourceManager.GetString("SaveAs_Title", resourceCulture);
            }
        }
        
        internal static string saveas_toolstripText {
            get {
                return ResourceManager.GetString("saveas_toolstripText", resourceCulture);
            }
        }
        
        internal static string SaveAs_ToolTipBody {
            get {
                return ResourceManager.GetString("SaveAs_ToolTipBody", resourceCulture);
            }
        }
        
        internal static string SaveExportReport {
            get {
                return ResourceManager.GetString("SaveExportReport", resourceCulture);
            }
        }
        
        internal static string SaveFileExists_Text {
            get {
                return ResourceManager.GetString("SaveFileExists_Text", resourceCulture);
            }
        }
        
        internal static string SaveFileExists_Title {
            get {
                return ResourceManager.GetString("SaveFileExists_Title", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap saveHS {
            get {
                object obj = ResourceManager.GetObject("saveHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string SaveReportandClose {
            get {
                return ResourceManager.GetString("SaveReportandClose", resourceCulture);
            }
        }
        
        internal static string SaveReportBody_ToolTip {
            get {
                return ResourceManager.GetString("SaveReportBody_ToolTip", resourceCulture);
            }
        }
        
        internal static string SaveReportHeader_ToolTip {
            get {
                return ResourceManager.GetString("SaveReportHeader_ToolTip", resourceCulture);
            }
        }
        
        internal static string ScaleToFit_ToolTipBody {
            get {
                return ResourceManager.GetString("ScaleToFit_ToolTipBody", resourceCulture);
            }
        }
        
        internal static string ScaleToFit_ToolTipHeader {
            get {
                return ResourceManager.GetString("ScaleToFit_ToolTipHeader", resourceCulture);
            }
        }
        
        internal static string SecondaryColor_ToolTipBody {
            get {
                return ResourceManager.GetString("SecondaryColor_ToolTipBody", resourceCulture);
            }
        }
        
        internal static string SecondaryColor_ToolTipHeader {
            get {
                return ResourceManager.GetString("SecondaryColor_ToolTipHeader", resourceCulture);
            }
        }
        
        internal static string SeeLogFileForDetails {
            get {
                return ResourceManager.GetString("SeeLogFileForDetails", resourceCulture);
            }
        }
        
        internal static string Selected_Text {
            get {
                return ResourceManager.GetString("Selected_Text", resourceCulture);
            }
        }
        
        internal static string SelectedDataColumns_Text {
            get {
                return ResourceManager.GetString("SelectedDataColumns_Text", resourceCulture);
            }
        }
        
        internal static string ServerIPBlankMessage {
            get {
                return ResourceManager.GetString("ServerIPBlankMessage", resourceCulture);
            }
        }
        
        internal static string ServiceCount {
            get {
                return ResourceManager.GetString("ServiceCount", resourceCulture);
            }
        }
        
        internal static string ServiceCount_tooltip {
            get {
                return ResourceManager.GetString("ServiceCount_tooltip", resourceCulture);
            }
        }
        
        internal static string ServicePercentage {
            get {
                return ResourceManager.GetString("ServicePercentage", resourceCulture);
            }
        }
        
        internal static string ServicePercentage_tooltip {
            get {
                return ResourceManager.GetString("ServicePercentage_tooltip", resourceCulture);
            }
        }
        
        internal static string Shared_Text {
            get {
                return ResourceManager.GetString("Shared_Text", resourceCulture);
            }
        }
        
        internal static string ShortAbandoned {
            get {
                return ResourceManager.GetString("ShortAbandoned", resourceCulture);
            }
        }
        
        internal static string ShortAbandoned_tooltip {
            get {
                return ResourceManager.GetString("ShortAbandoned_tooltip", resourceCulture);
            }
        }
        
        internal static string ShortTalk {
            get {
                return ResourceManager.GetString("ShortTalk", resourceCulture);
            }
        }
        
        internal static string ShortTalk_tooltip {
            get {
                return ResourceManager.GetString("ShortTalk_tooltip", resourceCulture);
            }
        }
        
        internal static string SiteTitle_Text {
            get {
                return ResourceManager.GetString("SiteTitle_Text", resourceCulture);
            }
        }
        
        internal static string SiteTitle_ToolTip {
            get {
                return ResourceManager.GetString("SiteTitle_ToolTip", resourceCulture);
            }
        }
        
        internal static string SiteTitle_value_ToolTip {
            get {
                return ResourceManager.GetString("SiteTitle_value_ToolTip", resourceCulture);
            }
        }
        
        internal static string SiteTitleSharedUI {
            get {
                return ResourceManager.GetString("SiteTitleSharedUI", resourceCulture);
            }
        }
        
        internal static string StartDate {
            get {
                return ResourceManager.GetString("StartDate", resourceCulture);
            }
        }
        
        internal static string StartDateDesc_ToolTip {
            get {
                return ResourceManager.GetString("StartDateDesc_ToolTip", resourceCulture);
            }
        }
        
        internal static string StartTimeDesc_ToolTip {
            get {
                return ResourceManager.GetString("StartTimeDesc_ToolTip", resourceCulture);
            }
        }
        
        internal static string StatTypeIsACD {
            get {
                return ResourceManager.GetString("StatTypeIsACD", resourceCulture);
            }
        }
        
        internal static string StatTypeIsAgentEvent {
            get {
                return ResourceManager.GetString("StatTypeIsAgentEvent", resourceCulture);
            }
        }
        
        internal static string StatTypeIsMisc {
            get {
                return ResourceManager.GetString("StatTypeIsMisc", resourceCulture);
            }
        }
        
        internal static string StatTypeIsNonACD {
            get {
                return ResourceManager.GetString("StatTypeIsNonACD", resourceCulture);
            }
        }
        
        internal static string StatTypeIsOut {
            get {
                return ResourceManager.GetString("StatTypeIsOut", resourceCulture);
            }
        }
        
        internal static string StatTypeIsQueueEvent {
            get {
                return ResourceManager.GetString("StatTypeIsQueueEvent", resourceCulture);
            }
        }
        
        internal static string StatTypeIsSpectrum {
            get {
                return ResourceManager.GetString("StatTypeIsSpectrum", resourceCulture);
            }
        }
        
        internal static string Status_ChangesSavedSuccessfully {
            get {
                return ResourceManager.GetString("Status_ChangesSavedSuccessfully", resourceCulture);
            }
        }
        
        internal static string Status_ClosingFlex {
            get {
                return ResourceManager.GetString("Status_ClosingFlex", resourceCulture);
            }
        }
        
        internal static string Status_LoadedFileFailed {
            get {
                return ResourceManager.GetString("Status_LoadedFileFailed", resourceCulture);
            }
        }
        
        internal static string Status_LoadedSuccessfully {
            get {
                return ResourceManager.GetString("Status_LoadedSuccessfully", resourceCulture);
            }
        }
        
        internal static string Status_LoadingFile {
            get {
                return ResourceManager.GetString("Status_LoadingFile", resourceCulture);
            }
        }
        
        internal static string Status_Opening {
            get {
                return ResourceManager.GetString("Status_Opening", resourceCulture);
            }
        }
        
        internal static string Status_OpeningFile {
            get {
                return ResourceManager.GetString("Status_OpeningFile", resourceCulture);
            }
        }
        
        internal static string Status_Ready {
            get {
                return ResourceManager.GetString("Status_Ready", resourceCulture);
            }
        }
        
        internal static string Status_SaveAs {
            get {
                return ResourceManager.GetString("Status_SaveAs", resourceCulture);
            }
        }
        
        internal static string Status_SaveLocal {
            get {
                return ResourceManager.GetString("Status_SaveLocal", resourceCulture);
            }
        }
        
        internal static string Status_SaveServer {
            get {
                return ResourceManager.GetString("Status_SaveServer", resourceCulture);
            }
        }
        
        internal static string Status_StartingWizard {
            get {
                return ResourceManager.GetString("Status_StartingWizard", resourceCulture);
            }
        }
        
        internal static string StreamTypeIsACD {
            get {
                return ResourceManager.GetString("StreamTypeIsACD", resourceCulture);
            }
        }
        
        internal static string StreamTypeIsSMDR {
            get {
                return ResourceManager.GetString("StreamTypeIsSMDR", resourceCulture);
            }
        }
        
        internal static string SupportsDaysOfWeek {
            get {
                return ResourceManager.GetString("SupportsDaysOfWeek", resourceCulture);
            }
        }
        
        internal static string SupportsOvermidnight {
            get {
                return ResourceManager.GetString("SupportsOvermidnight", resourceCulture);
            }
        }
        
        internal static string SupportsTimeIntervals {
            get {
                return ResourceManager.GetString("SupportsTimeIntervals", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap SwishBottomRight {
            get {
                object obj = ResourceManager.GetObject("SwishBottomRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TabbedDocument {
            get {
                return ResourceManager.GetString("TabbedDocument", resourceCulture);
            }
        }
        
        internal static string TablePropBody_ToolTip {
            get {
                return ResourceManager.GetString("TablePropBody_ToolTip", resourceCulture);
            }
        }
        
        internal static string TablePropHead_ToolTip {
            get {
                return ResourceManager.GetString("TablePropHead_ToolTip", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap text {
            get {
                object obj = ResourceManager.GetObject("text", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string text_EndDate {
            get {
                return ResourceManager.GetString("text_EndDate", resourceCulture);
            }
        }
        
        internal static string text_EndTime {
            get {
                return ResourceManager.GetString("text_EndTime", resourceCulture);
            }
        }
        
        internal static string text_IncludeDays {
            get {
                return ResourceManager.GetString("text_IncludeDays", resourceCulture);
            }
        }
        
        internal static string text_Interval {
            get {
                return ResourceManager.GetString("text_Interval", resourceCulture);
            }
        }
        
        internal static string text_StartDate {
            get {
                return ResourceManager.GetString("text_StartDate", resourceCulture);
            }
        }
        
        internal static string text_StartTime {
            get {
                return ResourceManager.GetString("text_StartTime", resourceCulture);
            }
        }
        
        internal static string text_ToolBox {
            get {
                return ResourceManager.GetString("text_ToolBox", resourceCulture);
            }
        }
        
        internal static string text_Warning {
            get {
                return ResourceManager.GetString("text_Warning", resourceCulture);
            }
        }
        
        internal static string TgrpAbandonCount {
            get {
                return ResourceManager.GetString("TgrpAbandonCount", resourceCulture);
            }
        }
        
        internal static string TgrpAbandonCount_tooltip {
            get {
                return ResourceManager.GetString("TgrpAbandonCount_tooltip", resourceCulture);
            }
        }
        
        internal static string TgrpAccountCodes {
            get {
                return ResourceManager.GetString("TgrpAccountCodes", resourceCulture);
            }
        }
        
        internal static string TgrpAccountCodes_tooltip {
            get {
                return ResourceManager.GetString("TgrpAccountCodes_tooltip", resourceCulture);
            }
        }
        
        internal static string TgrpACDCount {
            get {
                return ResourceManager.GetString("TgrpACDCount", resourceCulture);
            }
        }
        
        internal static string TgrpACDCount_tooltip {
            get {
                return ResourceManager.GetString("TgrpACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string TgrpACDDuration {
            get {
                return ResourceManager.GetString("TgrpACDDuration", resourceCulture);
            }
        }
        
        internal static string TgrpACDDuration_tooltip {
            get {
                return ResourceManager.GetString("TgrpACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string TgrpACDTimeToAnswer {
            get {
                return ResourceManager.GetString("TgrpACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string TgrpACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("TgrpACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string TgrpAvgACDDuration {
            get {
                return ResourceManager.GetString("TgrpAvgACDDuration", resourceCulture);
            }
        }
    }
}
