namespace jaltaRen.Reporting.Properties {
    internal partial class Resources {
        
        internal static string EmpGrpByEmpOutDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpOutDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpOutDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpPercentShiftACD {
            get {
                return ResourceManager.GetString("EmpGrpByEmpPercentShiftACD", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpPercentShiftMakeBusy {
            get {
                return ResourceManager.GetString("EmpGrpByEmpPercentShiftMakeBusy", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpPercentShiftNonACD {
            get {
                return ResourceManager.GetString("EmpGrpByEmpPercentShiftNonACD", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpPercentShiftOut {
            get {
                return ResourceManager.GetString("EmpGrpByEmpPercentShiftOut", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpReporting {
            get {
                return ResourceManager.GetString("EmpGrpByEmpReporting", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpReporting_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpReporting_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpRequeue {
            get {
                return ResourceManager.GetString("EmpGrpByEmpRequeue", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpRequeue_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpRequeue_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpShiftDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpShiftDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpShiftDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpShiftDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpShortACD {
            get {
                return ResourceManager.GetString("EmpGrpByEmpShortACD", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpShortACD_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpShortACD_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpShortNonACD {
            get {
                return ResourceManager.GetString("EmpGrpByEmpShortNonACD", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpShortNonACD_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpShortNonACD_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpShortOut {
            get {
                return ResourceManager.GetString("EmpGrpByEmpShortOut", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpShortOut_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpShortOut_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpTimeToAbandon {
            get {
                return ResourceManager.GetString("EmpGrpByEmpTimeToAbandon", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpTimeToAbandon_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpTimeToAbandon_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpTransferIn {
            get {
                return ResourceManager.GetString("EmpGrpByEmpTransferIn", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpTransferIn_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpTransferIn_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpTransferOut {
            get {
                return ResourceManager.GetString("EmpGrpByEmpTransferOut", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpTransferOut_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpTransferOut_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpWrapUpDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpWrapUpDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpWrapUpDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpWrapUpDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpWrapUpDurationAvg {
            get {
                return ResourceManager.GetString("EmpGrpByEmpWrapUpDurationAvg", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpWrapUpDurationAvg_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpWrapUpDurationAvg_tooltip", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentACDAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentACDAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentACDCount {
            get {
                return ResourceManager.GetString("EmployeeByAgentACDCount", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentACDDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentACDDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentACDHoldAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentACDHoldAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentACDHoldCount {
            get {
                return ResourceManager.GetString("EmployeeByAgentACDHoldCount", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentACDHoldDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentACDShort {
            get {
                return ResourceManager.GetString("EmployeeByAgentACDShort", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentDNDAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentDNDAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentDNDCount {
            get {
                return ResourceManager.GetString("EmployeeByAgentDNDCount", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentDNDDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentDNDDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentFullName {
            get {
                return ResourceManager.GetString("EmployeeByAgentFullName", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentLoginTime {
            get {
                return ResourceManager.GetString("EmployeeByAgentLoginTime", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentLogoutTime {
            get {
                return ResourceManager.GetString("EmployeeByAgentLogoutTime", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentMakeBusyAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentMakeBusyAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentMakeBusyCount {
            get {
                return ResourceManager.GetString("EmployeeByAgentMakeBusyCount", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentMakeBusyDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentNonACDAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentNonACDAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentNonACDCount {
            get {
                return ResourceManager.GetString("EmployeeByAgentNonACDCount", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentNonACDDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentNonACDDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentNonACDHoldAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentNonACDHoldAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentNonACDHoldCount {
            get {
                return ResourceManager.GetString("EmployeeByAgentNonACDHoldCount", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentNonACDHoldDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentNonACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentOutAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentOutAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentOutCount {
            get {
                return ResourceManager.GetString("EmployeeByAgentOutCount", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentOutDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentOutDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentOutHoldAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentOutHoldAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentOutHoldCount {
            get {
                return ResourceManager.GetString("EmployeeByAgentOutHoldCount", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentOutHoldDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentOutHoldDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentReporting {
            get {
                return ResourceManager.GetString("EmployeeByAgentReporting", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentRingingAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentRingingAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentRingingCount {
            get {
                return ResourceManager.GetString("EmployeeByAgentRingingCount", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentRingingDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentRingingDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentShiftDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentShiftDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentWorkTimerDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentWorkTimerDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeByAgentWrapUpAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeByAgentWrapUpAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentACDAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentACDAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentACDCount {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentACDCount", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentACDDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentACDDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentACDHoldAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentACDHoldAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentACDHoldCount {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentACDHoldCount", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentACDHoldDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentACDShort {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentACDShort", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentDNDAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentDNDAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentDNDCount {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentDNDCount", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentDNDDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentDNDDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentFullName {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentFullName", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentLoginTime {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentLoginTime", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentLogoutTime {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentLogoutTime", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentMakeBusyAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentMakeBusyAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentMakeBusyCount {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentMakeBusyCount", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentMakeBusyDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentNonACDAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentNonACDAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentNonACDCount {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentNonACDCount", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentNonACDDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentNonACDDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentNonACDHoldAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentNonACDHoldAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentNonACDHoldCount {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentNonACDHoldCount", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentNonACDHoldDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentNonACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentOutAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentOutAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentOutCount {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentOutCount", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentOutDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentOutDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentOutHoldAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentOutHoldAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentOutHoldCount {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentOutHoldCount", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentOutHoldDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentOutHoldDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentReporting {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentReporting", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentRingingAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentRingingAvgDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentRingingCount {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentRingingCount", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentRingingDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentRingingDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentShiftDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentShiftDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentWorkTimerDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentWorkTimerDuration", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAgentWrapUpAvgDuration {
            get {
                return ResourceManager.GetString("EmployeeGroupByAgentWrapUpAvgDuration", resourceCulture);
            }
        }
        
        internal static string EndDateDesc_ToolTip {
            get {
                return ResourceManager.GetString("EndDateDesc_ToolTip", resourceCulture);
            }
        }
        
        internal static string EndTimeDesc_ToolTip {
            get {
                return ResourceManager.GetString("EndTimeDesc_ToolTip", resourceCulture);
            }
        }
        
        internal static string eNonACDCount {
            get {
                return ResourceManager.GetString("eNonACDCount", resourceCulture);
            }
        }
        
        internal static string eNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("eNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string eNonACDDuration {
            get {
                return ResourceManager.GetString("eNonACDDuration", resourceCulture);
            }
        }
        
        internal static string eNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("eNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string eNonACDHoldDuration {
            get {
                return ResourceManager.GetString("eNonACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string eNonACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("eNonACDHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string eOutCount {
            get {
                return ResourceManager.GetString("eOutCount", resourceCulture);
            }
        }
        
        internal static string eOutCount_tooltip {
            get {
                return ResourceManager.GetString("eOutCount_tooltip", resourceCulture);
            }
        }
        
        internal static string eOutDuration {
            get {
                return ResourceManager.GetString("eOutDuration", resourceCulture);
            }
        }
        
        internal static string eOutDuration_tooltip {
            get {
                return ResourceManager.GetString("eOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string eOutHoldDuration {
            get {
                return ResourceManager.GetString("eOutHoldDuration", resourceCulture);
            }
        }
        
        internal static string eOutHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("eOutHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string eRingingCount {
            get {
                return ResourceManager.GetString("eRingingCount", resourceCulture);
            }
        }
        
        internal static string eRingingCount_tooltip {
            get {
                return ResourceManager.GetString("eRingingCount_tooltip", resourceCulture);
            }
        }
        
        internal static string eRingingDuration {
            get {
                return ResourceManager.GetString("eRingingDuration", resourceCulture);
            }
        }
        
        internal static string eRingingDuration_tooltip {
            get {
                return ResourceManager.GetString("eRingingDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string Error_AddEntity {
            get {
                return ResourceManager.GetString("Error_AddEntity", resourceCulture);
            }
        }
        
        internal static string Error_AddEntityText {
            get {
                return ResourceManager.GetString("Error_AddEntityText", resourceCulture);
            }
        }
        
        internal static string Error_BlankExpression {
            get {
                return ResourceManager.GetString("Error_BlankExpression", resourceCulture);
            }
        }
        
        internal static string Error_EntityInvalid {
            get {
                return ResourceManager.GetString("Error_EntityInvalid", resourceCulture);
            }
        }
        
        internal static string Error_FileNameNull {
            get {
                return ResourceManager.GetString("Error_FileNameNull", resourceCulture);
            }
        }
        
        internal static string Error_GridAlreadyWired {
            get {
                return ResourceManager.GetString("Error_GridAlreadyWired", resourceCulture);
            }
        }
        
        internal static string ErrorCommunication {
            get {
                return ResourceManager.GetString("ErrorCommunication", resourceCulture);
            }
        }
        
        internal static string ErrorFatal {
            get {
                return ResourceManager.GetString("ErrorFatal", resourceCulture);
            }
        }
        
        internal static string ErrorHitMaxCols {
            get {
                return ResourceManager.GetString("ErrorHitMaxCols", resourceCulture);
            }
        }
        
        internal static string ErrorHitMaxCols_Title {
            get {
                return ResourceManager.GetString("ErrorHitMaxCols_Title", resourceCulture);
            }
        }
        
        internal static string ErrorMsg_DeviceNotSelect {
            get {
                return ResourceManager.GetString("ErrorMsg_DeviceNotSelect", resourceCulture);
            }
        }
        
        internal static string ErrorMsg_EndTime {
            get {
                return ResourceManager.GetString("ErrorMsg_EndTime", resourceCulture);
            }
        }
        
        internal static string ErrorMsg_Start {
            get {
                return ResourceManager.GetString("ErrorMsg_Start", resourceCulture);
            }
        }
        
        internal static string ErrorMsg_StartTime {
            get {
                return ResourceManager.GetString("ErrorMsg_StartTime", resourceCulture);
            }
        }
        
        internal static string ErrorSaving_Caption {
            get {
                return ResourceManager.GetString("ErrorSaving_Caption", resourceCulture);
            }
        }
        
        internal static string ErrorSaving_Text {
            get {
                return ResourceManager.GetString("ErrorSaving_Text", resourceCulture);
            }
        }
        
        internal static string ErrorTitle {
            get {
                return ResourceManager.GetString("ErrorTitle", resourceCulture);
            }
        }
        
        internal static string ErrorUnknown {
            get {
                return ResourceManager.GetString("ErrorUnknown", resourceCulture);
            }
        }
        
        internal static string ErrorValidation_Caption {
            get {
                return ResourceManager.GetString("ErrorValidation_Caption", resourceCulture);
            }
        }
        
        internal static string eShiftDuration {
            get {
                return ResourceManager.GetString("eShiftDuration", resourceCulture);
            }
        }
        
        internal static string eShiftDuration_tooltip {
            get {
                return ResourceManager.GetString("eShiftDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string eShortACD {
            get {
                return ResourceManager.GetString("eShortACD", resourceCulture);
            }
        }
        
        internal static string eShortACD_tooltip {
            get {
                return ResourceManager.GetString("eShortACD_tooltip", resourceCulture);
            }
        }
        
        internal static string eTotalHoldAverage {
            get {
                return ResourceManager.GetString("eTotalHoldAverage", resourceCulture);
            }
        }
        
        internal static string eTotalHoldCount {
            get {
                return ResourceManager.GetString("eTotalHoldCount", resourceCulture);
            }
        }
        
        internal static string eTotalHoldDuration {
            get {
                return ResourceManager.GetString("eTotalHoldDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EventData {
            get {
                object obj = ResourceManager.GetObject("EventData", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string eWrapUpDuration {
            get {
                return ResourceManager.GetString("eWrapUpDuration", resourceCulture);
            }
        }
        
        internal static string eWrapUpDuration_tooltip {
            get {
                return ResourceManager.GetString("eWrapUpDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string exit_toolstripText {
            get {
                return ResourceManager.GetString("exit_toolstripText", resourceCulture);
            }
        }
        
        internal static string exitlogout_toolstripText {
            get {
                return ResourceManager.GetString("exitlogout_toolstripText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap exitword_icon_16 {
            get {
                object obj = ResourceManager.GetObject("exitword_icon_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap export {
            get {
                object obj = ResourceManager.GetObject("export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ExportReportFailed {
            get {
                return ResourceManager.GetString("ExportReportFailed", resourceCulture);
            }
        }
        
        internal static string ExportReportSaved {
            get {
                return ResourceManager.GetString("ExportReportSaved", resourceCulture);
            }
        }
        
        internal static string ExportReportsBody_ToolTip {
            get {
                return ResourceManager.GetString("ExportReportsBody_ToolTip", resourceCulture);
            }
        }
        
        internal static string ExportReportsHeader_ToolTip {
            get {
                return ResourceManager.GetString("ExportReportsHeader_ToolTip", resourceCulture);
            }
        }
        
        internal static string ExtensionAbandonCount {
            get {
                return ResourceManager.GetString("ExtensionAbandonCount", resourceCulture);
            }
        }
        
        internal static string ExtensionAbandonCount_tooltip {
            get {
                return ResourceManager.GetString("ExtensionAbandonCount_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtensionAccountCodes {
            get {
                return ResourceManager.GetString("ExtensionAccountCodes", resourceCulture);
            }
        }
        
        internal static string ExtensionAccountCodes_tooltip {
            get {
                return ResourceManager.GetString("ExtensionAccountCodes_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtensionACDCount {
            get {
                return ResourceManager.GetString("ExtensionACDCount", resourceCulture);
            }
        }
        
        internal static string ExtensionACDCount_tooltip {
            get {
                return ResourceManager.GetString("ExtensionACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtensionACDDuration {
            get {
                return ResourceManager.GetString("ExtensionACDDuration", resourceCulture);
            }
        }
        
        internal static string ExtensionACDDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtensionACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtensionACDTimeToAnswer {
            get {
                return ResourceManager.GetString("ExtensionACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string ExtensionACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("ExtensionACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgACDDuration {
            get {
                return ResourceManager.GetString("ExtensionAvgACDDuration", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgACDDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtensionAvgACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgACDTimeToAnswer {
            get {
                return ResourceManager.GetString("ExtensionAvgACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("ExtensionAvgACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgExternalACDDuration {
            get {
                return ResourceManager.GetString("ExtensionAvgExternalACDDuration", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgExternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtensionAvgExternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgExternalNonACDDuration {
            get {
                return ResourceManager.GetString("ExtensionAvgExternalNonACDDuration", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgExternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtensionAvgExternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgExternalOutDuration {
            get {
                return ResourceManager.GetString("ExtensionAvgExternalOutDuration", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgExternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtensionAvgExternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgInternalACDDuration {
            get {
                return ResourceManager.GetString("ExtensionAvgInternalACDDuration", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgInternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtensionAvgInternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgInternalNonACDDuration {
            get {
                return ResourceManager.GetString("ExtensionAvgInternalNonACDDuration", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgInternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtensionAvgInternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgInternalOutDuration {
            get {
                return ResourceManager.GetString("ExtensionAvgInternalOutDuration", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgInternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtensionAvgInternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgNonACDDuration {
            get {
                return ResourceManager.GetString("ExtensionAvgNonACDDuration", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtensionAvgNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgNonACDTimeToAnswer {
            get {
                return ResourceManager.GetString("ExtensionAvgNonACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgNonACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("ExtensionAvgNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgOutDuration {
            get {
                return ResourceManager.GetString("ExtensionAvgOutDuration", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgOutDuration_tooltip {
            get {
                return ResourceManager.GetString("ExtensionAvgOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string ExtensionAvgTimeToAbandon {
            get {
                return ResourceManager.GetString("ExtensionAvgTimeToAbandon", resourceCulture);
            }
        }
    }
}
