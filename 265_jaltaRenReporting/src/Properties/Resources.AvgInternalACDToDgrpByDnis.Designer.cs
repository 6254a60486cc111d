namespace jaltaRen.Reporting.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources {
        
        internal static string AvgInternalACDDuration {
            get {
                return ResourceManager.GetString("AvgInternalACDDuration", resourceCulture);
            }
        }
        
        internal static string AvgInternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("AvgInternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AvgMakeBusyDuration {
            get {
                return ResourceManager.GetString("AvgMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string AvgMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("AvgMakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AvgTalkTime {
            get {
                return ResourceManager.GetString("AvgTalkTime", resourceCulture);
            }
        }
        
        internal static string AvgTalkTime_tooltip {
            get {
                return ResourceManager.GetString("AvgTalkTime_tooltip", resourceCulture);
            }
        }
        
        internal static string AvgTimeToAbandon {
            get {
                return ResourceManager.GetString("AvgTimeToAbandon", resourceCulture);
            }
        }
        
        internal static string AvgTimeToAbandon_tooltip {
            get {
                return ResourceManager.GetString("AvgTimeToAbandon_tooltip", resourceCulture);
            }
        }
        
        internal static string AvgTimeToAnswer {
            get {
                return ResourceManager.GetString("AvgTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string AvgTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("AvgTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string AvgTimeToInterflow {
            get {
                return ResourceManager.GetString("AvgTimeToInterflow", resourceCulture);
            }
        }
        
        internal static string AvgTimeToInterflow_tooltip {
            get {
                return ResourceManager.GetString("AvgTimeToInterflow_tooltip", resourceCulture);
            }
        }
        
        internal static string AvgWTBDuration {
            get {
                return ResourceManager.GetString("AvgWTBDuration", resourceCulture);
            }
        }
        
        internal static string AvgWTBDuration_tooltip {
            get {
                return ResourceManager.GetString("AvgWTBDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string BoldBody_ToolTip {
            get {
                return ResourceManager.GetString("BoldBody_ToolTip", resourceCulture);
            }
        }
        
        internal static string BoldHead_ToolTip {
            get {
                return ResourceManager.GetString("BoldHead_ToolTip", resourceCulture);
            }
        }
        
        internal static string Bottom {
            get {
                return ResourceManager.GetString("Bottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap byDevice2 {
            get {
                object obj = ResourceManager.GetObject("byDevice2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap byPeriod5 {
            get {
                object obj = ResourceManager.GetObject("byPeriod5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap checkboxChecked {
            get {
                object obj = ResourceManager.GetObject("checkboxChecked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap checkboxUnChecked {
            get {
                object obj = ResourceManager.GetObject("checkboxUnChecked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string chkOvermidnight {
            get {
                return ResourceManager.GetString("chkOvermidnight", resourceCulture);
            }
        }
        
        internal static string chkSupportIntervals {
            get {
                return ResourceManager.GetString("chkSupportIntervals", resourceCulture);
            }
        }
        
        internal static string chkSupportsDoW {
            get {
                return ResourceManager.GetString("chkSupportsDoW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap close_icon {
            get {
                object obj = ResourceManager.GetObject("close_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap close_icon16x16 {
            get {
                object obj = ResourceManager.GetObject("close_icon16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string close_toolstripText {
            get {
                return ResourceManager.GetString("close_toolstripText", resourceCulture);
            }
        }
        
        internal static string closeButtonToolTip {
            get {
                return ResourceManager.GetString("closeButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ClosedFile {
            get {
                return ResourceManager.GetString("ClosedFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap column_add {
            get {
                object obj = ResourceManager.GetObject("column_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap column_add1 {
            get {
                object obj = ResourceManager.GetObject("column_add1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap column_delete {
            get {
                object obj = ResourceManager.GetObject("column_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap column_preferences {
            get {
                object obj = ResourceManager.GetObject("column_preferences", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ColumnWidth_ToolTipBody {
            get {
                return ResourceManager.GetString("ColumnWidth_ToolTipBody", resourceCulture);
            }
        }
        
        internal static string ColumnWidth_ToolTipHeader {
            get {
                return ResourceManager.GetString("ColumnWidth_ToolTipHeader", resourceCulture);
            }
        }
        
        internal static string CommitChanges_Text {
            get {
                return ResourceManager.GetString("CommitChanges_Text", resourceCulture);
            }
        }
        
        internal static string CreateDateTitle_Text {
            get {
                return ResourceManager.GetString("CreateDateTitle_Text", resourceCulture);
            }
        }
        
        internal static string CreateDateTitle_ToolTip {
            get {
                return ResourceManager.GetString("CreateDateTitle_ToolTip", resourceCulture);
            }
        }
        
        internal static string CreateDateTitle_value_ToolTip {
            get {
                return ResourceManager.GetString("CreateDateTitle_value_ToolTip", resourceCulture);
            }
        }
        
        internal static string CreateDateTitleSharedUI {
            get {
                return ResourceManager.GetString("CreateDateTitleSharedUI", resourceCulture);
            }
        }
        
        internal static string CreatedBy_Text {
            get {
                return ResourceManager.GetString("CreatedBy_Text", resourceCulture);
            }
        }
        
        internal static string CreatedByTitle_Text {
            get {
                return ResourceManager.GetString("CreatedByTitle_Text", resourceCulture);
            }
        }
        
        internal static string CreatedByTitle_ToolTip {
            get {
                return ResourceManager.GetString("CreatedByTitle_ToolTip", resourceCulture);
            }
        }
        
        internal static string CreatedByTitle_value_ToolTip {
            get {
                return ResourceManager.GetString("CreatedByTitle_value_ToolTip", resourceCulture);
            }
        }
        
        internal static string CreatedByTitleSharedUI {
            get {
                return ResourceManager.GetString("CreatedByTitleSharedUI", resourceCulture);
            }
        }
        
        internal static string CreatedDate_Text {
            get {
                return ResourceManager.GetString("CreatedDate_Text", resourceCulture);
            }
        }
        
        internal static string CreateNewReportBody_ToolTip {
            get {
                return ResourceManager.GetString("CreateNewReportBody_ToolTip", resourceCulture);
            }
        }
        
        internal static string CreateNewReportHeader_ToolTip {
            get {
                return ResourceManager.GetString("CreateNewReportHeader_ToolTip", resourceCulture);
            }
        }
        
        internal static string CreatingGUI {
            get {
                return ResourceManager.GetString("CreatingGUI", resourceCulture);
            }
        }
        
        internal static string CreatingReport_Text {
            get {
                return ResourceManager.GetString("CreatingReport_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap data_table {
            get {
                object obj = ResourceManager.GetObject("data_table", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DateRange_Text {
            get {
                return ResourceManager.GetString("DateRange_Text", resourceCulture);
            }
        }
        
        internal static string DateRangeTitle_Text {
            get {
                return ResourceManager.GetString("DateRangeTitle_Text", resourceCulture);
            }
        }
        
        internal static string DateRangeTitle_ToolTip {
            get {
                return ResourceManager.GetString("DateRangeTitle_ToolTip", resourceCulture);
            }
        }
        
        internal static string DateRangeTitle_value_ToolTip {
            get {
                return ResourceManager.GetString("DateRangeTitle_value_ToolTip", resourceCulture);
            }
        }
        
        internal static string DateRangeTitleSharedUI {
            get {
                return ResourceManager.GetString("DateRangeTitleSharedUI", resourceCulture);
            }
        }
        
        internal static string DefaultreportName {
            get {
                return ResourceManager.GetString("DefaultreportName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap delete2 {
            get {
                object obj = ResourceManager.GetObject("delete2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DeleteHeader {
            get {
                object obj = ResourceManager.GetObject("DeleteHeader", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DeleteImage {
            get {
                object obj = ResourceManager.GetObject("DeleteImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DeleteReportError_Text {
            get {
                return ResourceManager.GetString("DeleteReportError_Text", resourceCulture);
            }
        }
        
        internal static string DeleteReportError_Title {
            get {
                return ResourceManager.GetString("DeleteReportError_Title", resourceCulture);
            }
        }
        
        internal static string DeleteReports_Text {
            get {
                return ResourceManager.GetString("DeleteReports_Text", resourceCulture);
            }
        }
        
        internal static string DeleteReportsTitle_Text {
            get {
                return ResourceManager.GetString("DeleteReportsTitle_Text", resourceCulture);
            }
        }
        
        internal static string DevicesTitle {
            get {
                return ResourceManager.GetString("DevicesTitle", resourceCulture);
            }
        }
        
        internal static string DeviceTitle_Text {
            get {
                return ResourceManager.GetString("DeviceTitle_Text", resourceCulture);
            }
        }
        
        internal static string DeviceTitle_ToolTip {
            get {
                return ResourceManager.GetString("DeviceTitle_ToolTip", resourceCulture);
            }
        }
        
        internal static string DeviceTitle_value_ToolTip {
            get {
                return ResourceManager.GetString("DeviceTitle_value_ToolTip", resourceCulture);
            }
        }
        
        internal static string DeviceTitleSharedUI {
            get {
                return ResourceManager.GetString("DeviceTitleSharedUI", resourceCulture);
            }
        }
        
        internal static string DgrpAbandoned {
            get {
                return ResourceManager.GetString("DgrpAbandoned", resourceCulture);
            }
        }
        
        internal static string DgrpAbandoned_tooltip {
            get {
                return ResourceManager.GetString("DgrpAbandoned_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpAbandonPercent {
            get {
                return ResourceManager.GetString("DgrpAbandonPercent", resourceCulture);
            }
        }
        
        internal static string DgrpAbandonPercent_tooltip {
            get {
                return ResourceManager.GetString("DgrpAbandonPercent_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpAnswerBy1 {
            get {
                return ResourceManager.GetString("DgrpAnswerBy1", resourceCulture);
            }
        }
        
        internal static string DgrpAnswerBy1_tooltip {
            get {
                return ResourceManager.GetString("DgrpAnswerBy1_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpAnswerBy2 {
            get {
                return ResourceManager.GetString("DgrpAnswerBy2", resourceCulture);
            }
        }
        
        internal static string DgrpAnswerBy2_tooltip {
            get {
                return ResourceManager.GetString("DgrpAnswerBy2_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpAnswerBy3 {
            get {
                return ResourceManager.GetString("DgrpAnswerBy3", resourceCulture);
            }
        }
        
        internal static string DgrpAnswerBy3_tooltip {
            get {
                return ResourceManager.GetString("DgrpAnswerBy3_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpAnswerBy4 {
            get {
                return ResourceManager.GetString("DgrpAnswerBy4", resourceCulture);
            }
        }
        
        internal static string DgrpAnswerBy4_tooltip {
            get {
                return ResourceManager.GetString("DgrpAnswerBy4_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpAnswered {
            get {
                return ResourceManager.GetString("DgrpAnswered", resourceCulture);
            }
        }
        
        internal static string DgrpAnswered_tooltip {
            get {
                return ResourceManager.GetString("DgrpAnswered_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpAnswerPercent {
            get {
                return ResourceManager.GetString("DgrpAnswerPercent", resourceCulture);
            }
        }
        
        internal static string DgrpAnswerPercent_tooltip {
            get {
                return ResourceManager.GetString("DgrpAnswerPercent_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpAvgMakeBusyDuration {
            get {
                return ResourceManager.GetString("DgrpAvgMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string DgrpAvgMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("DgrpAvgMakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpAvgNonACDDuration {
            get {
                return ResourceManager.GetString("DgrpAvgNonACDDuration", resourceCulture);
            }
        }
        
        internal static string DgrpAvgNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("DgrpAvgNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpAvgNonACDTimeToAnswer {
            get {
                return ResourceManager.GetString("DgrpAvgNonACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string DgrpAvgNonACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("DgrpAvgNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpAvgTalkTime {
            get {
                return ResourceManager.GetString("DgrpAvgTalkTime", resourceCulture);
            }
        }
        
        internal static string DgrpAvgTalkTime_tooltip {
            get {
                return ResourceManager.GetString("DgrpAvgTalkTime_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpAvgTimeToAbandon {
            get {
                return ResourceManager.GetString("DgrpAvgTimeToAbandon", resourceCulture);
            }
        }
        
        internal static string DgrpAvgTimeToAbandon_tooltip {
            get {
                return ResourceManager.GetString("DgrpAvgTimeToAbandon_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpAvgTimeToAnswer {
            get {
                return ResourceManager.GetString("DgrpAvgTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string DgrpAvgTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("DgrpAvgTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpAvgTimeToInterflow {
            get {
                return ResourceManager.GetString("DgrpAvgTimeToInterflow", resourceCulture);
            }
        }
        
        internal static string DgrpAvgTimeToInterflow_tooltip {
            get {
                return ResourceManager.GetString("DgrpAvgTimeToInterflow_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAbandoned {
            get {
                return ResourceManager.GetString("DgrpByDnisAbandoned", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAbandoned_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisAbandoned_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAbandonPercent {
            get {
                return ResourceManager.GetString("DgrpByDnisAbandonPercent", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAbandonPercent_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisAbandonPercent_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisACDCount {
            get {
                return ResourceManager.GetString("DgrpByDnisACDCount", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisACDTalkTime {
            get {
                return ResourceManager.GetString("DgrpByDnisACDTalkTime", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAnswerBy1 {
            get {
                return ResourceManager.GetString("DgrpByDnisAnswerBy1", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAnswerBy1_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisAnswerBy1_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAnswerBy2 {
            get {
                return ResourceManager.GetString("DgrpByDnisAnswerBy2", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAnswerBy2_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisAnswerBy2_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAnswerBy3 {
            get {
                return ResourceManager.GetString("DgrpByDnisAnswerBy3", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAnswerBy3_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisAnswerBy3_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAnswerBy4 {
            get {
                return ResourceManager.GetString("DgrpByDnisAnswerBy4", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAnswerBy4_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisAnswerBy4_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAnswered {
            get {
                return ResourceManager.GetString("DgrpByDnisAnswered", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAnswered_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisAnswered_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAnswerPercent {
            get {
                return ResourceManager.GetString("DgrpByDnisAnswerPercent", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAnswerPercent_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisAnswerPercent_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAvgMakeBusyDuration {
            get {
                return ResourceManager.GetString("DgrpByDnisAvgMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAvgMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisAvgMakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAvgNonACDDuration {
            get {
                return ResourceManager.GetString("DgrpByDnisAvgNonACDDuration", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAvgNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisAvgNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAvgNonACDTimeToAnswer {
            get {
                return ResourceManager.GetString("DgrpByDnisAvgNonACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAvgNonACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisAvgNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAvgTalkTime {
            get {
                return ResourceManager.GetString("DgrpByDnisAvgTalkTime", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAvgTalkTime_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisAvgTalkTime_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAvgTimeToAbandon {
            get {
                return ResourceManager.GetString("DgrpByDnisAvgTimeToAbandon", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAvgTimeToAbandon_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisAvgTimeToAbandon_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAvgtimeToInterflow {
            get {
                return ResourceManager.GetString("DgrpByDnisAvgtimeToInterflow", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAvgtimeToInterflow_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisAvgtimeToInterflow_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAvgTimetToAnswer {
            get {
                return ResourceManager.GetString("DgrpByDnisAvgTimetToAnswer", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisAvgTimetToAnswer_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisAvgTimetToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisInterflowed {
            get {
                return ResourceManager.GetString("DgrpByDnisInterflowed", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisInterflowed_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisInterflowed_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisMakeBusyCount {
            get {
                return ResourceManager.GetString("DgrpByDnisMakeBusyCount", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisMakeBusyCount_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisMakeBusyCount_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisMakeBusyDuration {
            get {
                return ResourceManager.GetString("DgrpByDnisMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisMakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisMaxAgentsAvail {
            get {
                return ResourceManager.GetString("DgrpByDnisMaxAgentsAvail", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisMaxAgentsAvail_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisMaxAgentsAvail_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisMaxCallsWtg {
            get {
                return ResourceManager.GetString("DgrpByDnisMaxCallsWtg", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisMaxCallsWtg_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisMaxCallsWtg_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisMaxLongestWtg {
            get {
                return ResourceManager.GetString("DgrpByDnisMaxLongestWtg", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisMaxLongestWtg_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisMaxLongestWtg_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisMinAgentsAvail {
            get {
                return ResourceManager.GetString("DgrpByDnisMinAgentsAvail", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisMinAgentsAvail_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisMinAgentsAvail_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisName {
            get {
                return ResourceManager.GetString("DgrpByDnisName", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisName_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisName_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisNonACDCount {
            get {
                return ResourceManager.GetString("DgrpByDnisNonACDCount", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisNonACDDuration {
            get {
                return ResourceManager.GetString("DgrpByDnisNonACDDuration", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisNonACDTimeToAnswer {
            get {
                return ResourceManager.GetString("DgrpByDnisNonACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisNonACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisOccupancy {
            get {
                return ResourceManager.GetString("DgrpByDnisOccupancy", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisOccupancy_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisOccupancy_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisOffered {
            get {
                return ResourceManager.GetString("DgrpByDnisOffered", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisOffered_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisOffered_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisReporting {
            get {
                return ResourceManager.GetString("DgrpByDnisReporting", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisReporting_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisReporting_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisRequeue {
            get {
                return ResourceManager.GetString("DgrpByDnisRequeue", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisRequeue_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisRequeue_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisRequeued {
            get {
                return ResourceManager.GetString("DgrpByDnisRequeued", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisServiceCount {
            get {
                return ResourceManager.GetString("DgrpByDnisServiceCount", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisServiceCount_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisServiceCount_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisServicePercent {
            get {
                return ResourceManager.GetString("DgrpByDnisServicePercent", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisServicePercent_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisServicePercent_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisShortAbandon {
            get {
                return ResourceManager.GetString("DgrpByDnisShortAbandon", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisShortAbandon_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisShortAbandon_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisShortTalk {
            get {
                return ResourceManager.GetString("DgrpByDnisShortTalk", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisShortTalk_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisShortTalk_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisTerminatingInAA {
            get {
                return ResourceManager.GetString("DgrpByDnisTerminatingInAA", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisTerminatingInAA_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisTerminatingInAA_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisTerminatingInAgent {
            get {
                return ResourceManager.GetString("DgrpByDnisTerminatingInAgent", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisTerminatingInAgent_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisTerminatingInAgent_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisTerminatingInQueue {
            get {
                return ResourceManager.GetString("DgrpByDnisTerminatingInQueue", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisTerminatingInQueue_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisTerminatingInQueue_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisTerminatingInVM {
            get {
                return ResourceManager.GetString("DgrpByDnisTerminatingInVM", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisTerminatingInVM_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisTerminatingInVM_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisTimeToAbandon {
            get {
                return ResourceManager.GetString("DgrpByDnisTimeToAbandon", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisTimeToAbandon_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisTimeToAbandon_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisTimeToAnswer {
            get {
                return ResourceManager.GetString("DgrpByDnisTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisTimeToInterflow {
            get {
                return ResourceManager.GetString("DgrpByDnisTimeToInterflow", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisTimeToInterflow_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisTimeToInterflow_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisTotalTalkTime {
            get {
                return ResourceManager.GetString("DgrpByDnisTotalTalkTime", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisTotalTalkTime_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisTotalTalkTime_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisTotalTimeToAnswer {
            get {
                return ResourceManager.GetString("DgrpByDnisTotalTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisTotalTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisTotalTimeToAnswer_tooltip", resourceCulture);
            }
        }
    }
}
