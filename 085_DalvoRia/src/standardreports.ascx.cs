/*
 * Web Forms user control where a user picks a report type, the devices it covers, and the date,
 * interval, day and filter settings, and then saves one or more Report records, either to run on
 * demand or under the session's active schedule. Query-string values read on every load set the
 * report group, the two node families and the on-demand flag. The first load binds the lookup
 * lists, the report list and the device list for the first report. The selected ReportType and its
 * parsed RDL definition decide which inputs are shown. Those fields are not kept across postbacks,
 * so each handler reloads them from the report dropdown before using them. On submit,
 * GetReportParameters turns the form into ReportParameter entries, PrepareReportForSubmission
 * wraps them in a Report, and the collection is saved before a redirect.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.ZenvafenWebControllers;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using jaltaRen.Reporting.Rendering;
using jaltaRen.Reporting.Translation;
using Enumerable = System.Linq.Enumerable;

#endregion

namespace DalvoRia
{
   public class StandardReports : UserControl
   {
      protected PFServerSideValidator MyServerValidator = new PFServerSideValidator();

      #region Private Members
      /// <summary>
      /// Device type of the selected report, taken from ReportType.ReportDeviceType. NotApplicable
      /// means the report takes no device, so the device lists are cleared and the report is
      /// submitted with an empty device.
      /// </summary>
      private DeviceTypes mDeviceType;
      /// <summary>
      /// Parsed RDL definition of the selected report. Its Supports* flags decide which inputs are
      /// enabled and which parameters GetReportParameters emits. It is null until BindReports or
      /// SetSelectedReportAndDeviceType runs in the current request.
      /// </summary>
      private RDLReport mSelectedRdlDoc;

      /// <summary>
      /// Report group chosen by the host through ReportGroupType or the groupType query value. Both
      /// device lookups and the report list switch on it.
      /// </summary>
      private ReportGroupClassifier mReportGroupClassifier;

      /// <summary>
      /// Node family passed to the report list lookup and to the MediaServer report parameter. For
      /// agent groups it is also the family used to filter the group list.
      /// </summary>
      private NodeFamilies mMediaServerFamilyForReports;
      /// <summary>
      /// Node family passed to every role-secured device lookup.
      /// </summary>
      private NodeFamilies mMediaServerFamilyForDevices;

      /// <summary>
      /// Report type matching the dropdown selection. It is rebuilt per request by BindReports or
      /// SetSelectedReportAndDeviceType, because plain fields do not survive a postback.
      /// </summary>
      private ReportType mSelectedReportType;
      /// <summary>
      /// ViewState key under which RDLPkey keeps the selected report id between postbacks.
      /// </summary>
      private const String VIEWSTATE_ID = "RDLPkey";
      private const String VIEWSTATE_REPORTSTYLE = "ReportStyle";
      /// <summary>
      /// When set by the host, the single-device list is narrowed to rows whose IsCosted column is
      /// 1.
      /// </summary>
      private bool mIsExtensionCostAllocReport = false;
      /// <summary>
      /// Comma-joined device values of the selected multi-select items, built by
      /// ProcessMultiSelectDevices and sent as the FKDevices parameter value.
      /// </summary>
      private string mMultiSelectDeviceIds = string.Empty;
      /// <summary>
      /// Semicolon-joined text before " - " of each selected multi-select item. It forms the first
      /// half of the FKDevices display text.
      /// </summary>
      private string mMultiSelectReportingNumbers = string.Empty;
      /// <summary>
      /// Semicolon-joined text after " - " of each selected multi-select item. It forms the second
      /// half of the FKDevices display text.
      /// </summary>
      private string mMultiSelectDisplayNames = string.Empty;
      /// <summary>
      /// Report id copied from the selected report type in SetupDeviceGridsForSelectedReport. The
      /// queue device lookup and the per-node checkbox read it afterwards, so it has to be set
      /// before either runs.
      /// </summary>
      private ReportIndentifiers mSelectedReportId;

      private DropDownList _cboReportType;
      private CheckBox _chkSelectAll;
      private RadioButton _rdoDefault;
      private RadioButton _rdoOverMidnight;
      private HtmlInputSubmit _btnSubmit;
      private CustomValidator _customValidateAllServer;
      #endregion

      #region Protected controls

      protected virtual HtmlAnchor aParameters { get; set; }

      protected virtual HtmlGenericControl tabParameters { get; set; }

      protected virtual HtmlAnchor aFilters { get; set; }

      protected virtual HtmlGenericControl tabFilters { get; set; }

      protected virtual HtmlAnchor aDistribution { get; set; }

      protected virtual HtmlGenericControl tabDistribution { get; set; }

      protected virtual HtmlGenericControl spnReportType { get; set; }

      /// <summary>
      /// The setter moves the SelectedIndexChanged handler from the old dropdown to the new one, so
      /// the handler follows whichever instance is assigned and is never attached twice.
      /// Synchronized makes the detach, swap and attach run under a lock on this instance.
      /// </summary>
      protected virtual DropDownList cboReportType
      {
         get { return _cboReportType; }
         [MethodImpl(MethodImplOptions.Synchronized)]
         set
         {
            EventHandler handler = cboReportType_SelectedIndexChanged;
            if (_cboReportType != null)
            {
               _cboReportType.SelectedIndexChanged -= handler;
            }
            _cboReportType = value;
            if (_cboReportType != null)
            {
               _cboReportType.SelectedIndexChanged += handler;
            }
         }
      }

      protected virtual HtmlGenericControl spnDeviceTypeName { get; set; }

      /// <summary>
      /// Same rewiring as cboReportType, applied to CheckedChanged and routed to
      /// chkSelectAll_CheckedChanged.
      /// </summary>
      protected virtual CheckBox chkSelectAll
      {
         get { return _chkSelectAll; }
         [MethodImpl(MethodImplOptions.Synchronized)]
         set
         {
            EventHandler handler = chkSelectAll_CheckedChanged;
            if (_chkSelectAll != null)
            {
               _chkSelectAll.CheckedChanged -= handler;
            }
            _chkSelectAll = value;
            if (_chkSelectAll != null)
            {
               _chkSelectAll.CheckedChanged += handler;
            }
         }
      }

      protected virtual HtmlGenericControl lblAutoDistributionLabel { get; set; }

      protected virtual ListBox cboSingleDevice { get; set; }

      protected virtual ListBox cboGroupDevice { get; set; }

      protected virtual HtmlGenericControl spnStartDate { get; set; }

      protected virtual DualModeDateSelector DualModeDateSelectorStart { get; set; }

      protected virtual HtmlGenericControl spnEndDate { get; set; }

      protected virtual DualModeDateSelector DualModeDateSelectorEnd { get; set; }

      protected virtual HtmlGenericControl calendar { get; set; }

      protected virtual CheckBox chkPerDay { get; set; }

      protected virtual HtmlGenericControl rowPerDay { get; set; }

      protected virtual CheckBox chkRunForEachNode { get; set; }

      protected virtual HtmlGenericControl spnStartHour { get; set; }

      protected virtual DropDownList cboStartInterval { get; set; }

      protected virtual HtmlGenericControl spnEndHour { get; set; }

      protected virtual DropDownList cboEndInterval { get; set; }

      protected virtual HtmlGenericControl spnPeriodInterval { get; set; }

      protected virtual RadioButtonList rdoReportPeriodInteval { get; set; }

      protected virtual HtmlGenericControl spnDaysToInclude { get; set; }

      protected virtual CheckBoxList listChkDays { get; set; }

      protected virtual HyperLink lnkReportMode { get; set; }

      /// <summary>
      /// Same rewiring pattern. Checking the default radio routes to ChangeIntervalValidator
      /// through rdoDefault_CheckedChanged.
      /// </summary>
      protected virtual RadioButton rdoDefault
      {
         get { return _rdoDefault; }
         [MethodImpl(MethodImplOptions.Synchronized)]
         set
         {
            EventHandler handler = rdoDefault_CheckedChanged;
            if (_rdoDefault != null)
            {
               _rdoDefault.CheckedChanged -= handler;
            }
            _rdoDefault = value;
            if (_rdoDefault != null)
            {
               _rdoDefault.CheckedChanged += handler;
            }
         }
      }

      /// <summary>
      /// Same rewiring pattern. The over-midnight radio also ends in ChangeIntervalValidator.
      /// </summary>
      protected virtual RadioButton rdoOverMidnight
      {
         get { return _rdoOverMidnight; }
         [MethodImpl(MethodImplOptions.Synchronized)]
         set
         {
            EventHandler handler = rdoOverMidnight_CheckedChanged;
            if (_rdoOverMidnight != null)
            {
               _rdoOverMidnight.CheckedChanged -= handler;
            }
            _rdoOverMidnight = value;
            if (_rdoOverMidnight != null)
            {
               _rdoOverMidnight.CheckedChanged += handler;
            }
         }
      }

      protected virtual Label lblShiftMode { get; set; }

      protected virtual HtmlGenericControl lblShiftMode_hidden { get; set; }

      protected virtual RadioButton defaultShift { get; set; }

      protected virtual RadioButton agpShift { get; set; }

      protected virtual HtmlGenericControl rowShiftMode { get; set; }

      protected virtual HtmlGenericControl spnOutputLanguage { get; set; }

      protected virtual DropDownList cboOutputLanguage { get; set; }

      protected virtual HtmlGenericControl spnRenderType { get; set; }

      protected virtual RadioButtonList rdoRenderTypes { get; set; }

      protected virtual usercontrols_VoiceReportFilter filter { get; set; }

      protected virtual ReportDistributionSettings ucMailDistribution { get; set; }

      protected virtual usercontrols_ScheduledFooterUC schedreportsfooter { get; set; }

      /// <summary>
      /// Same rewiring pattern, routing ServerClick to btnSubmit_ServerClick, which builds and
      /// saves the reports.
      /// </summary>
      protected virtual HtmlInputSubmit btnSubmit
      {
         get { return _btnSubmit; }
         [MethodImpl(MethodImplOptions.Synchronized)]
         set
         {
            EventHandler handler = btnSubmit_ServerClick;
            if (_btnSubmit != null)
            {
               _btnSubmit.ServerClick -= handler;
            }
            _btnSubmit = value;
            if (_btnSubmit != null)
            {
               _btnSubmit.ServerClick += handler;
            }
         }
      }

      protected virtual HtmlInputReset btnReset { get; set; }

      protected virtual UpdatePanel updatePanel { get; set; }

      protected virtual ValidationSummary ValidationSummary1 { get; set; }

      /// <summary>
      /// Same rewiring pattern, routing ServerValidate to customValidateDates_ServerValidate. That
      /// handler gathers every validator message into this validator's ErrorMessage.
      /// </summary>
      protected virtual CustomValidator customValidateAllServer
      {
         get { return _customValidateAllServer; }
         [MethodImpl(MethodImplOptions.Synchronized)]
         set
         {
            ServerValidateEventHandler handler = customValidateDates_ServerValidate;
            if (_customValidateAllServer != null)
            {
               _customValidateAllServer.ServerValidate -= handler;
            }
            _customValidateAllServer = value;
            if (_customValidateAllServer != null)
            {
               _customValidateAllServer.ServerValidate += handler;
            }
         }
      }

      protected virtual CustomValidator valRequiredFieldSingleDevice { get; set; }

      protected virtual CustomValidator valRequiredFieldGroupDevice { get; set; }

      protected virtual PFCheckBoxListValidator ucValWeekdays { get; set; }

      protected virtual CompareValidator compareValidateIntervals { get; set; }

      protected virtual UpdatePanelAnimationExtender upae { get; set; }

      /// <summary>
      /// Hides the base Profile with a typed view by casting the request profile to DefaultProfile.
      /// </summary>
      protected new DefaultProfile Profile
      {
         get { return (DefaultProfile) Context.Profile; }
      }

      /// <summary>
      /// Typed view of the application instance, cast to the global.asax class.
      /// </summary>
      protected new ASP.global_asax ApplicationInstance
      {
         get { return (ASP.global_asax) Context.ApplicationInstance; }
      }

      #endregion

      #region Private Methods

      #region Web Form Designer generated code

      [DebuggerStepThrough]
      private void InitializeComponent()
      {
      }

      /// <summary>
      /// Runs on Init through the subscription made in the constructor. InitializeComponent is
      /// empty, so all real setup happens in Page_Load.
      /// </summary>
      private void Page_Init(object sender, EventArgs e)
      {
         InitializeComponent();
      }

      #endregion

      public StandardReports()
      {
         //You must subscribe to the event to get it invoked, overrides just didn't cut it.
         Init += Page_Init;
         Load += Page_Load;
      }

      /// <summary>
      /// Defines which reports will be available to the user. The Parent window user control has to set this before the page loads.
      /// </summary>
      public ReportGroupClassifier ReportGroupType
      {
         get { return mReportGroupClassifier; }
         set
         {
            // Custom is rejected here, so the device lookup switches never receive it.
            if (value == ReportGroupClassifier.Custom) throw new Exception("Custom not allowed by this user control.");
            mReportGroupClassifier = value;
         }
      }

      public NodeFamilies MediaServerFamilyForReports
      {
         get { return mMediaServerFamilyForReports; }
         set { mMediaServerFamilyForReports = value; }
      }

      public ReportIndentifiers RDLPkey
      {
         // The enum is kept in ViewState and read back through its string form and an int
         // conversion. SetupDeviceGridsForSelectedReport writes the entry, and a read needs that
         // write to have happened first.
         get { return (ReportIndentifiers) Convert.ToInt32(ViewState[VIEWSTATE_ID].ToString()); }
         set { ViewState[VIEWSTATE_ID] = value; }
      }

      public bool IsExtensionCostAllocReport
      {
         get { return mIsExtensionCostAllocReport; }
         set { mIsExtensionCostAllocReport = value; }
      }

      public NodeFamilies MediaServerFamilyForDevices
      {
         get { return mMediaServerFamilyForDevices; }
         set { mMediaServerFamilyForDevices = value; }
      }

      public bool OnDemand
      {
         // Defaults to true when nothing was stored. The default is written back so later reads in
         // the same page life see the same value.
         get
         {
            if (ViewState["ReportsOnDemand"] == null)
            {
               ViewState["ReportsOnDemand"] = true;
            }
            return Convert.ToBoolean(ViewState["ReportsOnDemand"]);
         }
         set { ViewState["ReportsOnDemand"] = value; }
      }

      #endregion

      /// <summary>
      /// Runs on every request. Query values are reapplied each time because the fields they set
      /// are not persisted. Binding happens only on the first load, and ViewState restores the
      /// lists on postbacks.
      /// </summary>
      private void Page_Load(object sender, EventArgs e)
      {
         Utility.SetNoCacheForPage();
         SetProperties();

         // The validator is pointed at the days list on every request, postbacks included, so it
         // has its target before validation runs on submit.
         ucValWeekdays.CheckBoxList = listChkDays;

         if (!IsPostBack)
         {
            SetUpFormLanguage();
            // Start and end intervals are bound before the cookie helper runs, because that helper
            // can only select items that already exist.
            BindStartAndEndIntervals();
            ReportHelper.SetCookieValuesForStartAndEndIntervals(cboStartInterval, cboEndInterval);
            BindOutputLanguages();
            // The first call happens before BindReportsAndDevices loads the RDL document, so it
            // gets no interval restriction. SetupFilterOptionsForSelectedReport rebinds with the
            // report's intervals when the report supports a period.
            BindReportPeriodInterval();
            BindWeekDays();
            // BindReportsAndDevices sets mSelectedReportType, mDeviceType and mSelectedRdlDoc.
            // SetupFilterOptionsForSelectedReport reads all three, so the two calls must stay in
            // this order.
            BindReportsAndDevices();
            SetupFilterOptionsForSelectedReport();
            ShowHideScheduledReportOptions();

            Utility.SetSelectedOutputLanguage(cboOutputLanguage);
            // The weekday list is checked in full by BindWeekDays and then overridden by the days
            // saved in the reporting cookie.
            Utility.SetValuesFromDayOfWeekStringToCheckBoxList(Cookies.GetCookieReportingDayString(), listChkDays);
         }

         // Runs on postbacks too. For the queue historical report, selecting a single device calls
         // a client function that reads the queueArray script emitted by BindSingleDevices.
         if ((ReportIndentifiers) Enum.Parse(typeof(ReportIndentifiers), cboReportType.SelectedItem.Value) == ReportIndentifiers.Business_Queue_Daily_Historical)
         {
            cboSingleDevice.Attributes.Add("onchange", "LoadQueueServiceObjective(this.value)");
         }
      }

      private void SetProperties()
      {
         if (Request.QueryString["groupType"] != null)
         {
            // Enum.Parse throws on a name that is not part of ReportGroupClassifier, and the
            // ReportGroupType setter throws for Custom.
            ReportGroupType = (ReportGroupClassifier) Enum.Parse(typeof(ReportGroupClassifier), Request.QueryString["groupType"]);
         }

         if (Request.QueryString["reportNodeFamily"] != null)
         {
            // Like groupType, an unknown family name makes Enum.Parse throw.
            MediaServerFamilyForReports = (NodeFamilies) Enum.Parse(typeof(NodeFamilies), Request.QueryString["reportNodeFamily"]);
         }

         if (Request.QueryString["deviceNodeFamily"] != null)
         {
            MediaServerFamilyForDevices = (NodeFamilies) Enum.Parse(typeof(NodeFamilies), Request.QueryString["deviceNodeFamily"]);
         }

         if (Request.QueryString["onDemand"] != null)
         {
            var sOnDemand = Request.QueryString["onDemand"];
            bool onDemand;
            // TryParse leaves onDemand false on failure. The next step turns an unparsable value
            // into true, so only a valid "false" switches the control to scheduled mode.
            var parsed = bool.TryParse(sOnDemand, out onDemand);
            OnDemand = onDemand;
            if (!parsed)
            {
               OnDemand = true;
            }
         }
      }

      /// <summary>
      /// True only for the agent shift daily historical report. DetermineShiftTypeID uses it to
      /// choose base shift type 1.
      /// </summary>
      private bool IsAgentShiftEventReport(ReportIndentifiers eSelectedReportID)
      {
         if (eSelectedReportID == ReportIndentifiers.Voice_Agent_Shift_Daily_Historical)
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// True for the agent event summary and detail reports. DetermineShiftTypeID uses it to
      /// choose base shift type 0.
      /// </summary>
      private bool IsAgentEventReports(ReportIndentifiers eSelectedReportID)
      {
         if (
            eSelectedReportID == ReportIndentifiers.Voice_Agent_Event_Summary_Daily_Historical ||
            eSelectedReportID == ReportIndentifiers.Voice_Agent_Event_Detail_Daily_Historical)
         {
            return true;
         }
         return false;
      }

      private void BindReportsAndDevices()
      {
         // BindReports picks the first report and its device type, and
         // SetupDeviceGridsForSelectedReport needs both to choose and fill a device list.
         BindReports();
         SetupDeviceGridsForSelectedReport();
      }

      /// <summary>
      /// Rebuilds the selection state from the dropdown value, which survives postbacks in
      /// ViewState. Event handlers call this first because the fields are empty on a new request.
      /// </summary>
      private void SetSelectedReportAndDeviceType()
      {
         mSelectedReportType = ReportType.GetByReportId((ReportIndentifiers) Convert.ToInt32(Enum.Parse(typeof(ReportIndentifiers), cboReportType.SelectedValue)));
         mDeviceType = mSelectedReportType.ReportDeviceType;

         SetSelectedRdlDocument();
      }

      /// <summary>
      /// The filter tab is worth showing when the report supports at least one of sorting,
      /// forecasting, formatting suppression or reach dates.
      /// </summary>
      private bool SupportsFiltering()
      {
         var supportsFiltering = false;
         if (mSelectedRdlDoc.SupportsSorting ||
             mSelectedRdlDoc.SupportsForecasting ||
             mSelectedRdlDoc.SupportsSupressFormatting ||
             mSelectedRdlDoc.SupportsReachDates)
         {
            supportsFiltering = true;
         }

         return supportsFiltering;
      }

      private void SetupFilterOptionsForSelectedReport()
      {
         tabFilters.Visible = SupportsFiltering();

         // Rebinds the period choices to the intervals this report allows, replacing the
         // unrestricted list bound on the first load.
         if (mSelectedRdlDoc.SupportsReportPeriod)
         {
            BindReportPeriodInterval();
         }

         // The check box is shown only for the call recording report, and is cleared when hidden.
         chkRunForEachNode.Visible = mSelectedReportId == ReportIndentifiers.Call_Recording_to_send;
         if (!chkRunForEachNode.Visible) chkRunForEachNode.Checked = false;

         DualModeDateSelectorStart.Visible = mSelectedRdlDoc.SupportsStartDate;
         DualModeDateSelectorEnd.Visible = mSelectedRdlDoc.SupportsEndDate;
         chkPerDay.Enabled = mSelectedRdlDoc.SupportsStartDate;
         spnStartDate.Visible = mSelectedRdlDoc.SupportsStartDate;
         spnEndDate.Visible = mSelectedRdlDoc.SupportsEndDate;
         rdoReportPeriodInteval.Enabled = mSelectedRdlDoc.SupportsReportPeriod;
         cboStartInterval.Enabled = mSelectedRdlDoc.SupportsStartEndTimes;
         cboEndInterval.Enabled = mSelectedRdlDoc.SupportsStartEndTimes;
         rdoDefault.Enabled = mSelectedRdlDoc.SupportsReportMode;
         rdoOverMidnight.Enabled = mSelectedRdlDoc.SupportsReportMode;

         // A list that is disabled before this change has its checks reloaded from the cookie when
         // it comes back, so the user's saved days return instead of whatever the list held while
         // disabled.
         var needToResetCookie = !listChkDays.Enabled;
         // Either day flag enables the list. GetReportParameters then emits IncludeDays, WeekDays,
         // or both, according to which flags the report sets.
         listChkDays.Enabled = mSelectedRdlDoc.SupportsDaysOfWeek || mSelectedRdlDoc.SupportsWeekDays;
         if (needToResetCookie)
         {
            Utility.SetValuesFromDayOfWeekStringToCheckBoxList(Cookies.GetCookieReportingDayString(), listChkDays);
         }

         ucValWeekdays.Enabled = listChkDays.Enabled;

         rowShiftMode.Visible = mSelectedRdlDoc.SupportsAgentEventShiftType;

         //validation stuff
         if (cboEndInterval.Enabled)
         {
            // For reports with a report mode the start-before-end comparison is turned off here,
            // and ChangeIntervalValidator turns it back on when the default mode is checked. When
            // the end interval is disabled, the validator keeps its previous state.
            compareValidateIntervals.Enabled = !mSelectedRdlDoc.SupportsReportMode;
         }
      }

      /// <summary>
      /// Writes the selected report id to ViewState and to mSelectedReportId, then fills either the
      /// group list or the single-device list, depending on whether the device type is a group
      /// type. It also sets the device caption and clears Select All.
      /// </summary>
      private void SetupDeviceGridsForSelectedReport()
      {
         var submitReportController = new SubmitReportControllerVB();
         var isGroupReport = submitReportController.IsGroupReport(mDeviceType);

         RDLPkey = mSelectedReportType.ReportId;
         mSelectedReportId = mSelectedReportType.ReportId;
         if (mDeviceType != DeviceTypes.NotApplicable)
         {
            if (isGroupReport)
            {
               BindGroupDevices();
            }
            else
            {
               BindSingleDevices();
            }

            cboSingleDevice.Visible = !isGroupReport;
            cboGroupDevice.Visible = isGroupReport;
         }
         else
         {
            // A report without devices gets both lists emptied. Their Visible state is left as it
            // was, and only the display style below changes.
            cboSingleDevice.Items.Clear();
            cboGroupDevice.Items.Clear();
         }


         // The style is set whatever the device type, so exactly one list is displayed on the
         // client even when Visible is unchanged.
         if (isGroupReport)
         {
            cboSingleDevice.Style["display".ToUpper()] = "none";
            cboGroupDevice.Style["display".ToUpper()] = "inline";
         }
         else
         {
            cboSingleDevice.Style["display".ToUpper()] = "inline";
            cboGroupDevice.Style["display".ToUpper()] = "none";
         }

         // An unmapped device type gives key 0 from GetDeviceTypeResxKey.
         spnDeviceTypeName.InnerHtml = ResourceHelper.getResString(GetDeviceTypeResxKey(mDeviceType));
         chkSelectAll.Checked = false;
      }

      public void HideFilterTab()
      {
         tabFilters.Visible = false;
      }

      private void BindStartAndEndIntervals()
      {
         // One table feeds both dropdowns, so the start and end interval lists always hold the
         // same items in the same order.
         var table = jaltaRen.Lookup.Utility.getAllTimeIntervals(SiteConfig.getConnectionString());
         cboStartInterval.DataSource = table;
         cboEndInterval.DataSource = table;
         cboStartInterval.DataBind();
         cboEndInterval.DataBind();
      }

      private void BindOutputLanguages()
      {
         cboOutputLanguage.DataSource = LookupHelper.getAllLanguages();
         cboOutputLanguage.DataBind();
      }

      /// <summary>
      /// Loads the role-secured devices for the group, applies row filters, sorts by FullDeviceName
      /// and binds. For the queue historical report it also emits a client-side array of service
      /// level data.
      /// </summary>
      private void BindSingleDevices()
      {
         var devices = GetSingleDevicesForReportType();
         if ((mSelectedReportType.ReportId == ReportIndentifiers.Business_Queue_Daily_Historical || mSelectedReportType.ReportId == ReportIndentifiers.Business_Queue_Daily_Summary)
            && LicenseHelperCS.IsLicensedForElderix())
         {
            // The queue reports narrow the rows to Reporting values starting with P when the
            // IsLicensedForElderix check passes.
            devices.DefaultView.RowFilter = "Reporting like 'P*'";
         }

         if (devices != null)
         {
            devices.DefaultView.Sort = "FullDeviceName";
            if (mIsExtensionCostAllocReport)
            {
               // Assigning RowFilter replaces any filter set earlier on the same view.
               devices.DefaultView.RowFilter = "IsCosted = 1";
            }
            cboSingleDevice.DataSource = devices.DefaultView;
            cboSingleDevice.DataBind();

            if (mSelectedReportType.ReportId == ReportIndentifiers.Business_Queue_Daily_Historical)
            {
               //generate javascript array here with pkey and service level.
               var sb = new StringBuilder();
               var i = 0;
               sb.AppendLine("<script>");

               sb.AppendLine("function QueueObject(pkey,serviceLevel,ServiceLevelPercentage)");
               sb.AppendLine("{");
               sb.AppendLine("this.pkey = pkey;");
               sb.AppendLine("this.serviceLevel = serviceLevel;");
               sb.AppendLine("this.ServiceLevelPercentage = ServiceLevelPercentage;");
               sb.AppendLine("}");
               sb.AppendLine("var queueArray  = new Array(5);");
               // The loop walks the table's Rows, not the filtered and sorted view, so the array
               // indexes every row from 0 in table order. Each value is written inside single
               // quotes in the script text.
               foreach (DataRow dr in devices.Rows)
               {
                  sb.AppendLine("queueArray[" + i + "] = new QueueObject('" + dr["Pkey"] + "','" + dr["Service_Level"] + "','" + dr["ServiceLevelGoalPercentage"] + "');");
                  i++;
               }
               sb.Append("</script>");

               // Registered under the key QueueArray for the Page type, so registering again in
               // the same response adds no second copy.
               Page.ClientScript.RegisterClientScriptBlock(typeof(Page), "QueueArray", sb.ToString());
            }
         }
      }

      /// <summary>
      /// Picks the role-secured lookup for the report group, using the session role key and the
      /// device node family. A group with no case, or a device type with no case inside the
      /// MediaServer, OtotoAdmin or Cisco branches, returns null, and the caller then binds
      /// nothing.
      /// </summary>
      private DataTable GetSingleDevicesForReportType()
      {
         string connectionString;
         DataTable secureDevices = null;
         var submitReportController = new SubmitReportControllerVB();

         connectionString = SiteConfig.getConnectionString();

         // The role key limits every lookup below to devices the signed-in role may report on. The
         // site and media server lookups take only the connection string.
         var roleKey = LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key;

         switch (mReportGroupClassifier)
         {
            case ReportGroupClassifier.AccountCode:
               secureDevices = jaltaRen.Security.Utility.GetAccountCodesForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.ANI:
               secureDevices = jaltaRen.Security.Utility.GetANIForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.AgentRelated:
               secureDevices = submitReportController.GetSecuredLicensedAgentDevicesForReporting(connectionString, roleKey, mMediaServerFamilyForDevices, false);
               break;

            case ReportGroupClassifier.DNIS:
               secureDevices = jaltaRen.Security.Utility.GetDNISForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.Employee:
               secureDevices = jaltaRen.Security.Utility.GetEmployeesForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.VoiceExtension:
               secureDevices = jaltaRen.Security.Utility.GetVoiceExtensionsForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.Queue:
               secureDevices = jaltaRen.Security.Utility.GetQueuesForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.QueueListSQ:
               // The queue list lookup also receives mSelectedReportId, which
               // SetupDeviceGridsForSelectedReport sets just before this runs.
               secureDevices = submitReportController.GetSecuredLicensedQueueDevicesForReporting(connectionString, roleKey, mMediaServerFamilyForDevices, mSelectedReportId);
               break;

            case ReportGroupClassifier.Team:
               secureDevices = jaltaRen.Security.Utility.GetTeamsForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.Trunk:
               secureDevices = jaltaRen.Security.Utility.GetTrunksForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.SmartChoiceExitCode:
               secureDevices = jaltaRen.Security.Utility.GetSmartChoiceLayerExitCodesForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.SmartChoiceLayer:
               secureDevices = jaltaRen.Security.Utility.GetSmartChoiceLayersForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.SmartChoicePort:
               secureDevices = jaltaRen.Security.Utility.GetSmartChoicePortsForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.Division:
               secureDevices = jaltaRen.Security.Utility.GetDivisionForReportingRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.MediaServer:
               switch (mDeviceType)
               {
                  case DeviceTypes.Site:
                     secureDevices = Reporting.Business.Utility.GetAllSites(connectionString);
                     break;

                  case DeviceTypes.MediaServer:
                     secureDevices = Reporting.Business.Utility.GetAllMediaServers(connectionString);
                     break;
               }

               break;

            // The UAE and Screener groups use the employee lookup, the same as Employee.
            case ReportGroupClassifier.UAE:
               secureDevices = jaltaRen.Security.Utility.GetEmployeesForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.OtotoAdmin:
               switch (mDeviceType)
               {
                  case DeviceTypes.AttendantExtension:
                     secureDevices = jaltaRen.Security.Utility.GetAttendantsForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
                     break;

                  case DeviceTypes.TrafficAttendantGroup:
                     secureDevices = jaltaRen.Security.Utility.GetAttendantGroupsForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
                     break;

                  case DeviceTypes.TrafficAttendantConsole:
                     secureDevices = jaltaRen.Security.Utility.GetAttendantConsolesForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
                     break;
               }

               break;

            case ReportGroupClassifier.DisaAdmin:
               secureDevices = jaltaRen.Security.Utility.GetDTMFGroupsForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.Cisco:
               switch (mDeviceType)
               {
                  case DeviceTypes.CiscoRoute:
                     secureDevices = jaltaRen.Security.Utility.GetRoutesForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
                     break;

                  case DeviceTypes.CiscoRouteList:
                     secureDevices = jaltaRen.Security.Utility.GetRouteListsForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
                     break;

                  case DeviceTypes.CiscoRoutePattern:
                     secureDevices = jaltaRen.Security.Utility.GetRoutePlansForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
                     break;
               }

               break;

            case ReportGroupClassifier.Screener:
               secureDevices = jaltaRen.Security.Utility.GetEmployeesForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;
         }

         return secureDevices;
      }

      /// <summary>
      /// Removes from the secured group table every row whose Pkey is not the ID of an agent group
      /// enabled for the given family. For voice-server-only historical licensing, non-real-time
      /// groups are used instead of voice-enabled groups. Voicemail groups are all kept.
      /// </summary>
      private DataTable FilterAgentGroupsByMediaServer(DataTable secureGroups, NodeFamilies nodeType)
      {
         var agentGroups = new AgentGroupCollection();
         if (nodeType == NodeFamilies.Chat)
         {
            agentGroups = new AgentGroupCollection().Where(AgentGroup.Properties.IsEnabledForChat, true).Load();
         }
         else if (nodeType == NodeFamilies.eMail)
         {
            agentGroups = new AgentGroupCollection().Where(AgentGroup.Properties.IsEnabledForEmail, true).Load();
         }
         else if (nodeType == NodeFamilies.OpenMedia)
         {
            agentGroups = new AgentGroupCollection().Where(AgentGroup.Properties.IsEnabledForOpenMedia, true).Load();
         }
         else if (nodeType == NodeFamilies.SMS)
         {
            agentGroups = new AgentGroupCollection().Where(AgentGroup.Properties.IsEnabledForSMS, true).Load();
         }
         else if (nodeType == NodeFamilies.VoiceServer)
         {
            if (LicenseHelper.IsBusinessReporterOnlyAndHistoricalMediaServer())
            {
               agentGroups = new AgentGroupCollection().Where(AgentGroup.Properties.IsRealTime, false).Load();
            }
            else
            {
               agentGroups = new AgentGroupCollection().Where(AgentGroup.Properties.IsEnabledForVoice, true).Load();
            }
         }
         else if (nodeType == NodeFamilies.VoicemailServer)
         {
            agentGroups = new AgentGroupCollection().Load();
         }

         var agIds = agentGroups.Cast<AgentGroup>().Select(group => group.ID).ToList();

         // The row list is materialized first because deleting rows while enumerating the table
         // would change the sequence being read.
         var rowsToDelete = secureGroups.AsEnumerable().Where(dr => !agIds.Contains(dr.Field<Guid>("Pkey"))).ToList();
         foreach (var dr in rowsToDelete)
         {
            dr.Delete();
            // AcceptChanges right after Delete drops the row from the table at once, so it is gone
            // from Rows and from any view bound later.
            dr.AcceptChanges();
         }

         if (nodeType == NodeFamilies.VoicemailServer)
         {
            foreach (DataRow dr in secureGroups.Rows)
            {
               // Voicemail display names in column 1 lose their first bracketed part. For example
               // "[VM1] Sales" has '[' at 0 and ']' at 4, so five characters are removed and "
               // Sales" remains.
               if (dr[1].ToString().Contains("["))
               {
                  var openBracket = dr[1].ToString().IndexOf("[");
                  var closeBracket = dr[1].ToString().IndexOf("]");
                  dr[1] = dr[1].ToString().Remove(openBracket, closeBracket + 1 - openBracket);
               }
            }
         }

         return secureGroups;
      }

      /// <summary>
      /// Group counterpart of GetSingleDevicesForReportType. Groups with no case here return null,
      /// and BindGroupDevices then leaves the list unbound.
      /// </summary>
      private DataTable GetGroupDevicesForReportType()
      {
         DataTable secureDevices = default;
         var roleKey = LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key;
         var connectionString = SiteConfig.getConnectionString();
         var submitReportController = new SubmitReportControllerVB();

         switch (mReportGroupClassifier)
         {
            case ReportGroupClassifier.AccountCode:
               secureDevices = jaltaRen.Security.Utility.GetAccountCodeGroupsForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.ANI:
               secureDevices = jaltaRen.Security.Utility.GetANIForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.AgentRelated:
               var tableWithSecureAgents = submitReportController.GetSecuredLicensedAgentDevicesForReporting(connectionString, roleKey, mMediaServerFamilyForDevices, true);
               // The agent rows are fetched by the device family but filtered by the report
               // family, so only groups enabled for the report's medium stay.
               var agentGroups = FilterAgentGroupsByMediaServer(tableWithSecureAgents, mMediaServerFamilyForReports);
               secureDevices = agentGroups;
               break;

            case ReportGroupClassifier.DNIS:
               secureDevices = jaltaRen.Security.Utility.GetDNISGroupsForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.Employee:
               secureDevices = jaltaRen.Security.Utility.GetEmployeeGroupsForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.VoiceExtension:
               secureDevices = jaltaRen.Security.Utility.GetVoiceExtensionGroupsForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.Queue:
            // Both queue group classes share the queue group lookup.
            case ReportGroupClassifier.QueueListSQ:
               secureDevices = jaltaRen.Security.Utility.GetQueueGroupsForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.Trunk:
               secureDevices = jaltaRen.Security.Utility.GetTrunkGroupsForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;


            case ReportGroupClassifier.SmartChoiceLayer:
               secureDevices = jaltaRen.Security.Utility.GetSmartChoiceLayerGroupsForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.SmartChoicePort:
               secureDevices = jaltaRen.Security.Utility.GetSmartChoicePortGroupsForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.Division:
               secureDevices = jaltaRen.Security.Utility.GetDivisionForReportingRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;

            case ReportGroupClassifier.UAE:
               secureDevices = jaltaRen.Security.Utility.GetEmployeeGroupsForReportingForRole(connectionString, roleKey, mMediaServerFamilyForDevices);
               break;
         }

         return secureDevices;
      }

      private void BindGroupDevices()
      {
         var devices = GetGroupDevicesForReportType();

         if (devices != null)
         {
            devices.DefaultView.Sort = "FullDeviceName";
            cboGroupDevice.DataSource = devices.DefaultView;
            cboGroupDevice.DataBind();
         }
      }

      /// <summary>
      /// Chooses the report list from the mode. On demand, or with scheduling off, every report for
      /// the group and report family is listed. Under an aggregate schedule only the fixed ids are
      /// listed: the agent set for AgentRelated, the alarm summary for Employee, and an empty id
      /// list for any other group.
      /// </summary>
      private void BindReports()
      {
         var submitReportController = new SubmitReportControllerVB();
         IEnumerable<ReportType> aggregateGroupReportRows = null;
         var reportGroupClassifier = mReportGroupClassifier;
         if (OnDemand || ScheduledReportsHelper.getSessionActiveScheduleType() == ReportScheduleTypes.Off)
         {
            aggregateGroupReportRows = submitReportController.GetReportsForDisplayByGroupClassifier(reportGroupClassifier, mMediaServerFamilyForReports);
         }
         else if (ScheduledReportsHelper.getSessionActiveScheduleType() == ReportScheduleTypes.Aggregate)
         {
            var reportIDs = new List<ReportIndentifiers>();
            if (mReportGroupClassifier == ReportGroupClassifier.AgentRelated)
            {
               reportIDs.Add(ReportIndentifiers.Call_by_Call);
               reportIDs.Add(ReportIndentifiers.Voice_Agent_Event_Summary_Daily_Historical);
               reportIDs.Add(ReportIndentifiers.Voice_Agent_Shift_Daily_Historical);
               reportIDs.Add(ReportIndentifiers.Email_Returns_by_Agent_Daily_Historical);
               reportIDs.Add(ReportIndentifiers.Email_Returns_by_Agent_Summary_Daily_Historical);
               reportIDs.Add(ReportIndentifiers.Voice_Agent_Event_by_Position_Daily_Historical);
               reportIDs.Add(ReportIndentifiers.Voice_Agent_Performance_by_Queue_Daily_Historical);
               aggregateGroupReportRows = submitReportController.GetReportsForDisplayByGroupClassifier(reportGroupClassifier, mMediaServerFamilyForReports, reportIDs);
            }
            else if (mReportGroupClassifier == ReportGroupClassifier.Employee)
            {
               reportIDs.Add(ReportIndentifiers.Employee_Alarm_Summary);
            }
            // This call runs for every aggregate case, including AgentRelated, and its result is
            // the one used.
            aggregateGroupReportRows = submitReportController.GetReportsForDisplayByGroupClassifier(reportGroupClassifier, mMediaServerFamilyForReports, reportIDs);
            btnSubmit.Attributes.Remove("disabled");
         }

         // An empty report list sends the user to the access-denied page, and the redirect ends
         // the request.
         if (aggregateGroupReportRows.Count() > 0)
         {
            cboReportType.DataSource = aggregateGroupReportRows;
            cboReportType.DataBind();
         }
         else
         {
            Response.Redirect("/ZENVAFENWeb/webforms/AccessDenied.aspx?sectionPageHeadingDisabled=True");
         }


         // The first report is selected both in the dropdown and in the fields, so the device list
         // and filters match what the user sees on the first render.
         cboReportType.Items[0].Selected = true;
         mSelectedReportType = aggregateGroupReportRows.ElementAtOrDefault(0);
         mDeviceType = mSelectedReportType.ReportDeviceType;

         SetSelectedRdlDocument();
         // Stored in the application-wide Cache under tableReports, which is shared across users,
         // not in session state.
         Cache["tableReports"] = aggregateGroupReportRows;
      }

      private void SetSelectedRdlDocument()
      {
         // The RDL file name from the report type is resolved under ~/Reporting/rdlLocation/ on
         // the server's disk.
         var rdlPath = Server.MapPath(Path.Combine("~/Reporting/rdlLocation/", mSelectedReportType.RdlDocument));
         mSelectedRdlDoc = new RDLReport(rdlPath, false);
         mSelectedRdlDoc.ReportId = (int) mSelectedReportType.ReportId;

         // The filter control receives the same definition so its options match the selected
         // report.
         filter.ReportDefinition = mSelectedRdlDoc;
      }

      /// <summary>
      /// Binds the period radio list through the controller, limited to the RDL's supported
      /// intervals once a document is loaded, shown in three columns with the first item
      /// preselected. The list needs at least one row for that selection to work.
      /// </summary>
      private void BindReportPeriodInterval()
      {
         DataTable reportIntevals = null;
         var valueField = "ShortDescription";
         var dataField = "Pkey";
         StringCollection enabledIntervals = null;

         if (mSelectedRdlDoc != null)
         {
            enabledIntervals = mSelectedRdlDoc.SupportedReportIntervals();
         }
         reportIntevals = new SubmitReportControllerVB().GetReportIntervals(enabledIntervals, valueField, dataField, false);

         rdoReportPeriodInteval.DataSource = reportIntevals;
         rdoReportPeriodInteval.DataTextField = valueField;
         rdoReportPeriodInteval.DataValueField = dataField;
         rdoReportPeriodInteval.RepeatColumns = 3;
         rdoReportPeriodInteval.DataBind();
         rdoReportPeriodInteval.Items[0].Selected = true;
      }

      private void BindWeekDays()
      {
         listChkDays.DataSource = LookupHelper.getAllWeekDaysAbrvName();
         listChkDays.DataTextField = "WeekDayName";
         listChkDays.TextAlign = TextAlign.Right;
         listChkDays.RepeatDirection = RepeatDirection.Horizontal;
         listChkDays.DataBind();

         // Every day starts checked. Page_Load then applies the cookie's saved days on top.
         Utility.CheckAllCheckBoxesForList(listChkDays);
      }

      /// <summary>
      /// Maps a device type to the resource key of its caption. Types without a case keep key 0.
      /// </summary>
      private int GetDeviceTypeResxKey(DeviceTypes eDeviceType)
      {
         var nResxKey = default(int);
         switch (eDeviceType)
         {
            case DeviceTypes.CostCenter:
               nResxKey = 92;
               break;

            case DeviceTypes.SiteGroup:
               nResxKey = 105;
               break;

            case DeviceTypes.Site:
               nResxKey = 298;
               break;

            case DeviceTypes.NotApplicable:
               nResxKey = 1121;
               break;

            case DeviceTypes.MediaServer:
               nResxKey = 93;
               break;

            case DeviceTypes.MediaServerGroup:
               nResxKey = 94;
               break;

            case DeviceTypes.DevicePairGroup:
               nResxKey = 106;
               break;

            case DeviceTypes.DevicePair:
               nResxKey = 107;
               break;

            case DeviceTypes.DID_Voice:
               nResxKey = 101;
               break;

            case DeviceTypes.DID_Voicemail:
               nResxKey = 102;
               break;

            case DeviceTypes.VoiceExtension:
               nResxKey = 95;
               break;

            case DeviceTypes.VoiceGroup:
               nResxKey = 96;
               break;

            case DeviceTypes.VoicemailExtension:
               nResxKey = 98;
               break;

            case DeviceTypes.VoicemailGroup:
               nResxKey = 97;
               break;

            case DeviceTypes.AgentGroup:
               nResxKey = 104;
               break;

            case DeviceTypes.User:
               nResxKey = 99;
               break;

            case DeviceTypes.UserGroup:
               nResxKey = 100;
               break;

            case DeviceTypes.Employee:
               nResxKey = 126;
               break;

            case DeviceTypes.RNgenpart:
               nResxKey = 2123;
               break;

            case DeviceTypes.Screener:
               nResxKey = 1515;
               break;

            case DeviceTypes.UAE:
               nResxKey = 2320;
               break;

            case DeviceTypes.AttendantExtension:
               nResxKey = 2197;
               break;

            case DeviceTypes.TrafficAttendantConsole:
               nResxKey = 2199;
               break;

            case DeviceTypes.TrafficAttendantGroup:
               nResxKey = 2201;
               break;

            case DeviceTypes.DtmfGroupGroup:
               nResxKey = 2220;
               break;

            case DeviceTypes.CiscoRoute:
               nResxKey = 2195;
               break;

            case DeviceTypes.CiscoRouteList:
               nResxKey = 2193;
               break;

            case DeviceTypes.CiscoRoutePattern:
               nResxKey = 2191;
               break;
         }

         return nResxKey;
      }

      /// <summary>
      /// Public so a host can reapply the captions. It fills labels, buttons, validator messages
      /// and tab titles from the resource strings and hides the filter tab until a report needs it.
      /// </summary>
      public void SetUpFormLanguage()
      {
         lblAutoDistributionLabel.InnerHtml = Resources.ZENVAFENWebstrings._2062;

         chkPerDay.Text = Resources.ZENVAFENWebstrings._1691;
         btnSubmit.Value = Resources.ZENVAFENWebstrings._80;
         btnReset.Value = Resources.ZENVAFENWebstrings._81;
         spnStartDate.InnerHtml = Resources.ZENVAFENWebstrings._280;
         spnEndDate.InnerHtml = Resources.ZENVAFENWebstrings._281;
         spnStartHour.InnerHtml = Resources.ZENVAFENWebstrings._284;
         spnEndHour.InnerHtml = Resources.ZENVAFENWebstrings._285;
         spnPeriodInterval.InnerHtml = Resources.ZENVAFENWebstrings._286;
         spnOutputLanguage.InnerHtml = Resources.ZENVAFENWebstrings._287;
         spnDaysToInclude.InnerHtml = Resources.ZENVAFENWebstrings._288;
         valRequiredFieldSingleDevice.ErrorMessage = Resources.ZENVAFENWebstrings._311;
         valRequiredFieldGroupDevice.ErrorMessage = valRequiredFieldSingleDevice.ErrorMessage;
         compareValidateIntervals.ErrorMessage = Resources.ZENVAFENWebstrings._312;
         ValidationSummary1.HeaderText = Resources.ZENVAFENWebstrings._241;

         rdoDefault.Text = Resources.ZENVAFENWebstrings._515;
         rdoOverMidnight.Text = Resources.ZENVAFENWebstrings._516;
         lnkReportMode.Text = Resources.ZENVAFENWebstrings._517;
         lnkReportMode.ToolTip = Resources.ZENVAFENWebstrings._519;
         ucValWeekdays.ErrorMessage = Resources.ZENVAFENWebstrings._314;

         aParameters.InnerHtml = Resources.ZENVAFENWebstrings._659;
         aDistribution.InnerHtml = Resources.ZENVAFENWebstrings._373;
         aFilters.InnerHtml = Resources.ZENVAFENWebstrings.Filter;
         spnReportType.InnerHtml = Resources.ZENVAFENWebstrings._279;
         chkSelectAll.Text = Resources.ZENVAFENWebstrings._417;
         tabFilters.Visible = false;

         // Shift mode translations
         lblShiftMode.Text = Resources.ZENVAFENWebstrings.ShiftMode;
         defaultShift.Text = Resources.ZENVAFENWebstrings._515;
         agpShift.Text = Resources.ZENVAFENWebstrings.AgentGroupPresence;
         // The tooltip text is HTML-encoded because it is written into InnerHtml.
         lblShiftMode_hidden.InnerHtml = HttpUtility.HtmlEncode(Resources.ZENVAFENWebstrings.ShiftTypeModeToolTip);
         spnRenderType.InnerHtml = Resources.ZENVAFENWebstrings.RenderType;
         chkRunForEachNode.Text = Resources.ZENVAFENWebstrings.OneForEachMember;
      }

      /// <summary>
      /// The calendar, per-day row and distribution tab appear only on demand, and the schedule
      /// footer only when not on demand. Under an active schedule the device choice is hidden and
      /// submit is enabled, because the report then uses a placeholder device.
      /// </summary>
      private void ShowHideScheduledReportOptions()
      {
         calendar.Visible = OnDemand;
         rowPerDay.Visible = OnDemand;
         tabDistribution.Visible = OnDemand;
         schedreportsfooter.Visible = !OnDemand;

         if (!OnDemand &&
             ScheduledReportsHelper.getSessionActiveScheduleType() != ReportScheduleTypes.Off)
         {
            lblAutoDistributionLabel.Visible = true;
            chkSelectAll.Visible = false;
            spnDeviceTypeName.Visible = false;
            cboSingleDevice.Visible = false;
            cboGroupDevice.Visible = false;
            btnSubmit.Attributes.Remove("disabled");
         }
      }

      #region Events

      private void rdoDefault_CheckedChanged(object sender, EventArgs e)
      {
         ChangeIntervalValidator();
      }

      private void rdoOverMidnight_CheckedChanged(object sender, EventArgs e)
      {
         ChangeIntervalValidator();
      }

      /// <summary>
      /// The interval comparison applies only in default mode and only when start and end times can
      /// be chosen.
      /// </summary>
      private void ChangeIntervalValidator()
      {
         compareValidateIntervals.Enabled = rdoDefault.Checked && cboStartInterval.Enabled;
      }

      /// <summary>
      /// Select All reloads the report state, since fields are empty on a postback, and then checks
      /// or clears every item in the list that matches the device type. Submit is enabled only when
      /// Select All is checked and that list has items.
      /// </summary>
      private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
      {
         SetSelectedReportAndDeviceType();

         var submitReportController = new SubmitReportControllerVB();
         var isGroupReport = submitReportController.IsGroupReport(mDeviceType);
         if (isGroupReport)
         {
            Utility.ToggleListBoxItemsSelected(cboGroupDevice, chkSelectAll.Checked);
         }
         else
         {
            Utility.ToggleListBoxItemsSelected(cboSingleDevice, chkSelectAll.Checked);
         }

         if (chkSelectAll.Checked && ((isGroupReport && cboGroupDevice.Items.Count > 0) || (!isGroupReport && cboSingleDevice.Items.Count > 0)))
         {
            btnSubmit.Attributes.Remove("disabled");
         }
         else
         {
            btnSubmit.Attributes.Add("disabled", "disabled");
         }
      }

      /// <summary>
      /// Server check for the whole form. It reloads the selected report, compares the dates,
      /// limits the over-midnight span, and appends the message of each failing page validator. The
      /// combined text goes into ErrorMessage, which PrepareValidationErrorMessageScript shows in
      /// an alert.
      /// </summary>
      private void customValidateDates_ServerValidate(object source, ServerValidateEventArgs args)
      {
         SetSelectedReportAndDeviceType();
         SetSelectedRdlDocument();

         var isValid = true;
         var allErrorMessages = new StringBuilder();
         allErrorMessages.Append(ResourceHelper.getResString(241));

         if (!mSelectedRdlDoc.SupportsEndDate)
         {
            // A report without an end date copies the start date into the end selector, so later
            // code gets a one-day range.
            DualModeDateSelectorEnd.SelectedDate = DualModeDateSelectorStart.SelectedDate;
         }
         else
         {
            // Compare returns 1 when the start day is later than the end day. Equal days are
            // valid.
            if (System.DateTime.Compare(DualModeDateSelectorStart.SelectedDate.Date, DualModeDateSelectorEnd.SelectedDate.Date) == 1)
            {
               allErrorMessages.Append(ResourceHelper.getResString(313));
               isValid = false;
            }
         }
         //if report mode is set to All Shifts, only allow a 24 hour grouping
         if (mSelectedRdlDoc.SupportsReportMode && rdoOverMidnight.Checked)
         {
            var validator = new ValidationController();
            // In over-midnight mode, the start and end interval values must span at most 24 hours
            // by HoursInRange.
            if (validator.HoursInRange(Conversions.ToInteger(cboStartInterval.SelectedValue), Conversions.ToInteger(cboEndInterval.SelectedValue)) > 24)
            {
               isValid = false;
               allErrorMessages.Append(Resources.ZENVAFENWebstrings.OMValidationError);
            }
         }
         var errors = Page.Validators;
         foreach (BaseValidator validator in errors)
         {
            if (!validator.IsValid)
            {
               isValid = false;
               // The backslash-n is written as two characters, so it becomes a line break inside
               // the single-quoted alert string that PrepareValidationErrorMessageScript builds.
               var newErrorString = validator.ErrorMessage + "\\n";
               allErrorMessages.Append(newErrorString);
            }
         }

         customValidateAllServer.ErrorMessage = allErrorMessages.ToString();
         args.IsValid = isValid;
      }

      #endregion

      /// <summary>
      /// Reloads the report from the new selection and then redoes the devices, the filters and the
      /// schedule visibility in that order. The filters read mSelectedReportId, which the device
      /// step sets.
      /// </summary>
      private void cboReportType_SelectedIndexChanged(object sender, EventArgs e)
      {
         // The stopwatch is disposed at the end of the method, so it times the whole reload.
         using var ticks = new DebugStopWatch(
                $"{DateTime.Now:HH:mm:} StandardReports selected index changed, loading rdl doc and enabling filters on page");

         SetSelectedReportAndDeviceType();
         SetupDeviceGridsForSelectedReport();
         SetupFilterOptionsForSelectedReport();

         ShowHideScheduledReportOptions();
      }

      /// <summary>
      /// Builds the reports for the submitted form and saves them, remembers days and intervals in
      /// cookies, and then redirects to the on-demand or scheduled confirmation page. An invalid
      /// form or a missing device choice shows an alert instead.
      /// </summary>
      private void btnSubmit_ServerClick(object sender, EventArgs e)
      {
         var pk = Report.EmptyReport;
         var submitReportController = new SubmitReportControllerVB();
         var reports = new ReportCollection();

         // A device counts as chosen when neither list is visible, or when either list has a
         // selection. For example, a no-device report passes with nothing selected.
         var deviceSelected = !(cboSingleDevice.Visible ||
                               cboGroupDevice.Visible) ||
                              (cboSingleDevice.SelectedIndex > -1 || cboGroupDevice.SelectedIndex > -1);

         if (Page.IsValid && deviceSelected)
         {
            SetSelectedReportAndDeviceType();
            SetSelectedRdlDocument();


            ListBox deviceGrid;

            if (submitReportController.IsGroupReport(mDeviceType))
            {
               deviceGrid = cboGroupDevice;
            }
            else
            {
               deviceGrid = cboSingleDevice;
            }

            var startDate = DateTime.Parse(DualModeDateSelectorStart.SelectedDate.Date.ToString());
            var endDate = DateTime.Parse(DualModeDateSelectorEnd.SelectedDate.Date.ToString());

            // A report without devices becomes one report with an empty device id and name.
            if (mDeviceType == DeviceTypes.NotApplicable)
            {
               pk = PrepareReportForSubmission(Guid.Empty, string.Empty, Conversions.ToDate(startDate.ToShortDateString()),
                  Conversions.ToDate(endDate.ToShortDateString()), false);
               reports.Add(pk);
            }
            else if (submitReportController.IsMultiSelectReport(mSelectedReportType.ReportId))
            {
               // Must run before PrepareReportForSubmission, which reads the multi-select strings
               // it fills through GetReportParameters.
               ProcessMultiSelectDevices(deviceGrid);
               if (!chkPerDay.Checked)
               {
                  pk = PrepareReportForSubmission(Guid.Empty, string.Empty, Conversions.ToDate(startDate.ToShortDateString()),
                     Conversions.ToDate(endDate.ToShortDateString()), true);
                  reports.Add(pk);
               }
               else
               {
                  reports.AddRange(SubmitReportPerDayInDateRange(Guid.Empty, string.Empty, startDate, endDate, true));
               }
            }
            else
            {
               if (OnDemand || ScheduledReportsHelper.getSessionActiveScheduleType() == ReportScheduleTypes.Off)
               {
                  foreach (ListItem deviceListItem in deviceGrid.Items)
                  {
                     if (deviceListItem.Selected)
                     {
                        // With per-node checked, one report per matching agent is added in
                        // addition to the device's own report or reports below.
                        if (chkRunForEachNode.Checked)
                        {
                           reports.AddRange(SubmitReportPerNode(Guid.Parse(deviceListItem.Value), deviceListItem.Text, startDate, endDate));
                        }
                        if (!chkPerDay.Checked)
                        {
                           reports.Add(PrepareReportForSubmission(Guid.Parse(deviceListItem.Value), deviceListItem.Text, startDate, endDate));
                        }
                        else
                        {
                           reports.AddRange(SubmitReportPerDayInDateRange(Guid.Parse(deviceListItem.Value), deviceListItem.Text, startDate, endDate));
                        }
                     }
                  }
               }
               else
               {
                  // Under an active schedule a single report with no device or dates is saved. Its
                  // dates come from the schedule in PrepareReportForSubmission.
                  pk = PrepareReportForSubmission(Guid.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue);
                  reports.Add(pk);
               }
            }

            if (reports.Count > 0)
            {
               // Saving is skipped when no selected device produced a report.
               reports.SaveCollection();
            }

            if (mSelectedRdlDoc.SupportsDaysOfWeek)
            {
               Cookies.setCookieReportingDayString(Utility.CreateValueStringForCheckBoxList(listChkDays));
            }

            if (mSelectedRdlDoc.SupportsStartEndTimes)
            {
               ReportHelper.WriteCookieValuesForStartAndEndIntervals(cboStartInterval, cboEndInterval);
            }

            // The current URL is URL-encoded into the redirecturl value passed to the confirmation
            // page.
            var sRefreshUrl = $"&{"redirecturl"}={HttpUtility.UrlEncode(HttpContext.Current.Request.Url.ToString())}";
            if (OnDemand)
            {
               // Passing false lets the request finish normally rather than ending the response in
               // the middle of the handler.
               Response.Redirect($"/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&sectionTitleKey=2{sRefreshUrl}", false);
            }
            else
            {
               Response.Redirect("/ZENVAFENWeb/webforms/scheduledreports/schedreportsubmitted.aspx?pageTitleKey=42&sectionTitleKey=3", false);
            }
         }
         else
         {
            PrepareValidationErrorMessageScript(deviceSelected);
         }
      }

      /// <summary>
      /// Wraps the server validator's combined message, plus the device-required message when no
      /// device was chosen, in a JavaScript alert call.
      /// </summary>
      private void PrepareValidationErrorMessageScript(bool isADeviceSelected)
      {
         var sb = new StringBuilder();
         var startScript = "alert('";
         var endScript = "')";
         sb.Append(startScript);
         sb.Append(customValidateAllServer.ErrorMessage);

         if (!isADeviceSelected)
         {
            sb.Append(Resources.ZENVAFENWebstrings._311);
         }
         sb.AppendLine(endScript);

         // Both register the same startup script under one key: the first covers a full postback
         // (once), the second a partial update.
         Page.ClientScript.RegisterStartupScript(typeof(Page), "AlertMessage", sb.ToString(), true);
         //if it is in callback throw alert...if full postback it does not do anything.
         ScriptManager.RegisterStartupScript(Page, typeof(Page), "AlertMessage", sb.ToString(), true);
      }

      /// <summary>
      /// Each selected item's text is split at the first " - ". For example, selected items "[3]
      /// 5003 - agent" and "[3] 5004 - bob" give the numbers "[3] 5003; [3] 5004" and the names
      /// "agent; bob", and their values joined by commas. Every selected text must contain " - ",
      /// and at least one item must be selected for the final trailing-comma trim.
      /// </summary>
      private void ProcessMultiSelectDevices(ListBox aDeviceGrid)
      {
         //Format = [3] 5003 - agent
         var sIndex = default(int);
         string sDisplayNameWithoutRefId = string.Empty;

         string sReportingRefIdWithoutDisplayName = string.Empty;
         foreach (ListItem deviceObject in aDeviceGrid.Items)
         {
            if (deviceObject.Selected)
            {
               sIndex = deviceObject.Text.IndexOf(" - ");
               if (sReportingRefIdWithoutDisplayName.Length > 0)
               {
                  sReportingRefIdWithoutDisplayName += "; " + deviceObject.Text.Substring(0, sIndex);
               }
               else
               {
                  sReportingRefIdWithoutDisplayName = deviceObject.Text.Substring(0, sIndex);
               }

               if (sDisplayNameWithoutRefId.Length > 0)
               {
                  sDisplayNameWithoutRefId += "; " + deviceObject.Text.Substring(sIndex + 3);
               }
               else
               {
                  sDisplayNameWithoutRefId = deviceObject.Text.Substring(sIndex + 3);
               }

               // The ids string is appended to, not reset, so it gathers the values of one call
               // per request.
               mMultiSelectDeviceIds += deviceObject.Value + ",";
            }
         }

         mMultiSelectDisplayNames = sDisplayNameWithoutRefId;
         mMultiSelectReportingNumbers = sReportingRefIdWithoutDisplayName;
         mMultiSelectDeviceIds = mMultiSelectDeviceIds.Substring(0, mMultiSelectDeviceIds.Length - 1);
      }

      /// <summary>
      /// Loads the agents whose EmployeeRefId is the given device id and makes one report per
      /// agent, or one per agent per day when per-day is checked. Single reports prefix the name
      /// with the agent's media server in brackets, and per-day reports keep the plain name.
      /// </summary>
      private ReportCollection SubmitReportPerNode(Guid aDeviceId, string aDisplayName, DateTime aStartDate, DateTime aEndDate, bool IsMultiSelect = false)
      {
         var agents = new AgentCollection().Where(Agent.Properties.EmployeeRefId, aDeviceId).Load();
         ReportCollection reports = new ReportCollection();
         foreach (Agent agent in agents)
         {
            if (!chkPerDay.Checked)
            {
               var deviceDisplayName = string.Format("[{0}] {1}", agent.MediaServerName, aDisplayName);
               reports.Add(PrepareReportForSubmission(agent.ID, deviceDisplayName, aStartDate, aEndDate, false));
            }
            else
            {
               reports.AddRange(SubmitReportPerDayInDateRange(agent.ID, aDisplayName, aStartDate, aEndDate, false));
            }
         }
         return reports;
      }

      /// <summary>
      /// Makes one single-day report for each day from start to end, inclusive. For example, the
      /// 1st to the 3rd gives three reports. A start later than the end gives an empty collection.
      /// </summary>
      private ReportCollection SubmitReportPerDayInDateRange(Guid aDeviceId, string aDisplayName, DateTime aStartDate, DateTime aEndDate, bool IsMultiSelect = false)
      {
         ReportCollection reports = new ReportCollection();
         for (DateTime i = aStartDate; DateTime.Compare(i.Date, aEndDate) <= 0; i = i.AddDays(1))
         {
            if (IsMultiSelect)
            {
               // Multi-select days carry no device id of their own. The FKDevices parameter built
               // from the multi-select strings lists the devices.
               reports.Add(PrepareReportForSubmission(Guid.Empty, string.Empty, i, i, true));
            }
            else
            {
               reports.Add(PrepareReportForSubmission(Guid.Parse(aDeviceId.ToString()), aDisplayName, i, i, false));
            }
         }

         return reports;
      }

      /// <summary>
      /// Builds the parameter list from the RDL's Supports* flags and the current control values.
      /// Device parameters are added only on demand or with scheduling off. An active schedule gets
      /// an FKDevice with an empty value displayed as AutoMailerDevice.
      /// </summary>
      private Parameters GetReportParameters(string DeviceID, string DeviceName, bool IsMultiSelect = false)
      {
         var pk = new Parameters();
         if (OnDemand || ScheduledReportsHelper.getSessionActiveScheduleType() == ReportScheduleTypes.Off)
         {
            if (mDeviceType != DeviceTypes.NotApplicable)
            {
               if (IsMultiSelect == true)
               {
                  pk.Add(new ReportParameter { Name = "FKDevices", IsFilter = false, Value = mMultiSelectDeviceIds.ToString(), Display = mMultiSelectReportingNumbers + " " + mMultiSelectDisplayNames });
               }
               else
               {
                  pk.Add(new ReportParameter { Name = "FKDevice", IsFilter = false, Value = DeviceID, Display = DeviceName });
               }
            }
         }
         else
         {
            pk.Add(new ReportParameter { Name = "FKDevice", IsFilter = false, Value = String.Empty, Display = "AutoMailerDevice" });
         }

         if (mSelectedRdlDoc.SupportsStartEndTimes)
         {
            pk.Add(new ReportParameter { Name = "FKHighTimeInterval", IsFilter = false, Value = cboEndInterval.SelectedValue, Display = cboEndInterval.SelectedItem.Text });
            pk.Add(new ReportParameter { Name = "FKLowTimeInterval", IsFilter = false, Value = cboStartInterval.SelectedValue, Display = cboStartInterval.SelectedItem.Text });
         }

         if (mSelectedRdlDoc.SupportsReportPeriod)
         {
            pk.Add(new ReportParameter { Name = "FKReportPeriodInterval", Value = rdoReportPeriodInteval.SelectedValue, Display = rdoReportPeriodInteval.SelectedItem.Text, IsFilter = false });
         }

         if (mSelectedRdlDoc.SupportsReportMode)
         {
            // Default mode sends 1 and over-midnight sends 2. The parameter is sent only when the
            // over-midnight radio is enabled.
            var reportType = rdoDefault.Checked ? "1" : "2";
            var reportTypeString = rdoDefault.Checked ? rdoDefault.Text : rdoOverMidnight.Text;

            //if they program off mode out of system only send the param when it's on.
            if (rdoOverMidnight.Enabled)
            {
               pk.Add(new ReportParameter { Name = "ReportMode", Value = reportType, Display = reportTypeString, IsFilter = false });
            }
         }

         if (mSelectedRdlDoc.SupportsDaysOfWeek)
         {
            // The flags are ordered by list items 1 through 6 and then item 0. For example,
            // checking only the first two items gives "1,0,0,0,0,0,1".
            var selectedDays = string.Format("{0},{1},{2},{3},{4},{5},{6}", Convert.ToInt16(listChkDays.Items[1].Selected), Convert.ToInt16(listChkDays.Items[2].Selected),
               Convert.ToInt16(listChkDays.Items[3].Selected), Convert.ToInt16(listChkDays.Items[4].Selected),
               Convert.ToInt16(listChkDays.Items[5].Selected), Convert.ToInt16(listChkDays.Items[6].Selected),
               Convert.ToInt16(listChkDays.Items[0].Selected));

            pk.Add(new ReportParameter { Name = "IncludeDays", Value = selectedDays, Display = selectedDays, IsFilter = false });
         }

         if (mSelectedRdlDoc.SupportsWeekDays)
         {
            var selectedWeekDaysItems =
               listChkDays.Items.Cast<ListItem>()
                  .Where(item => item.Selected);
            var selectedWeekDaysValues = string.Empty;
            var selectedWeekDaysText = string.Empty;
            foreach (var item in selectedWeekDaysItems.ToList())
            {
               selectedWeekDaysValues = string.Format("{0},{1}", selectedWeekDaysValues, item.Value.ToString());
               selectedWeekDaysText = string.Format("{0},{1}", selectedWeekDaysText, item.Text);
            }

            // Each loop step prepends a comma, so the leading one is stripped. For example, two
            // selected items with values 2 and 3 give "2,3".
            selectedWeekDaysValues = selectedWeekDaysValues.StartsWith(",") ? selectedWeekDaysValues.Substring(1) : selectedWeekDaysValues;
            selectedWeekDaysText = selectedWeekDaysText.StartsWith(",") ? selectedWeekDaysText.Substring(1) : selectedWeekDaysText;
            pk.Add(new ReportParameter { Name = "WeekDays", Value = selectedWeekDaysValues, Display = selectedWeekDaysText, IsFilter = false });
         }

         if (mSelectedRdlDoc.SupportsClassificationCodes)
         {
            var displayText = string.Empty;
            var values = string.Empty;
            // Both boxes send "0,1", classification only sends "1", and account codes only sends
            // "0". With neither checked the value and display are empty.
            if (filter.ClassificationCodes && filter.AccountCodesCodes)
            {
               values = "0,1";
               displayText = string.Format("{0},{1}", filter.AccountCodesCheckBox.Text, filter.ClassificationCodesCheckBox.Text);
            }
            else if (filter.ClassificationCodes && !filter.AccountCodesCodes)
            {
               values = "1";
               displayText = filter.ClassificationCodesCheckBox.Text;
            }
            else if (!filter.ClassificationCodes && filter.AccountCodesCodes)
            {
               values = "0";
               displayText = filter.AccountCodesCheckBox.Text;
            }

            pk.Add(new ReportParameter { Name = "ClassificationCodes", Value = values, Display = displayText, IsFilter = false });
         }

         if (mSelectedRdlDoc.SupportsSorting)
         {
            pk.Add(new ReportParameter { Name = "Sorting", Value = Conversions.ToString(filter.SortByValue), Display = filter.SortBy, IsFilter = false });
         }

         if (mSelectedRdlDoc.SupportsUsingAccountCodeCategories)
         {
            pk.Add(new ReportParameter
            {
               Name = "UseAccountCodeCategories",
               Value = Conversions.ToString(Enterprise.Get().DisplayAccountCodesInCategories),
               Display = Conversions.ToString(Enterprise.Get().DisplayAccountCodesInCategories),
               IsFilter = false
            });
         }

         if (mSelectedRdlDoc.SupportsAgentEventShiftType)
         {
            // The value comes from DetermineShiftTypeID, and the display is the caption of the
            // checked shift radio.
            pk.Add(new ReportParameter { Name = "AgentEventShiftType", Value = Conversions.ToString(DetermineShiftTypeID()), Display = defaultShift.Checked ? defaultShift.Text : agpShift.Text, IsFilter = false });
         }

         if (mSelectedRdlDoc.SupportsMediaServer)
         {
            pk.Add(new ReportParameter { Name = "MediaServer", Value = Conversions.ToString((int) MediaServerFamilyForReports), Display = MediaServerFamilyForReports.ToString(), IsFilter = false });
         }

         if (mSelectedRdlDoc.SupportsReasonTypes)
         {
            var values = new List<string>();
            var displaText = new List<string>();

            if (filter.MakeBusyCodes.Checked)
            {
               values.Add("1");
               displaText.Add(filter.MakeBusyCodes.Text);
            }

            if (filter.DNDCodes.Checked)
            {
               values.Add("2");
               displaText.Add(filter.DNDCodes.Text);
            }
            // Make busy codes add 1 and DND codes add 2. Both give "1,2", and neither gives an
            // empty value.
            pk.Add(new ReportParameter { Name = "ReasonType", Value = string.Join(",", values.ToArray()), Display = string.Join(",", displaText.ToArray()), IsFilter = false });
         }

         if (mSelectedRdlDoc.SupportsForecasting)
         {
            pk.AddRange(filter.ForecastingOptions);
         }

         if (mSelectedRdlDoc.SupportsReachDates)
         {
            pk.Add(new ReportParameter { Name = "ReachFwdBack", IsFilter = false, Value = Conversions.ToString(filter.ReachFwdBack.Checked), Display = filter.ReachFwdBack.Text + " = " + filter.ReachFwdBack.Checked });
         }

         if (mSelectedRdlDoc.SupportsSupressFormatting)
         {
            pk.Add(new ReportParameter { Name = "SupressFormatting", IsFilter = false, Value = Conversions.ToString(filter.SuppressFormatting.Checked), Display = filter.SuppressFormatting.Text + " = " + filter.SuppressFormatting.Checked });
         }

         if (mSelectedRdlDoc.SupportsCallType)
         {
            string callTypeDisplay = string.Empty;
            string callTypeValues = string.Empty;

            foreach (var selectedIndex in filter.CallTypes.GetSelectedIndices())
            {
               // Values are selected indices, each followed by a comma, so the string ends with
               // one. The display uses translated names separated by ", ".
               callTypeValues += $"{selectedIndex},";
               callTypeDisplay += $"{Translate.GetCallType(selectedIndex)}, ";
            }

            pk.Add(new ReportParameter { Name = "CallType", IsFilter = false, Value = callTypeValues, Display = callTypeDisplay });
         }

         if (mSelectedRdlDoc.SupportsConversationDispositions)
         {
            string causeValues = string.Empty;
            string causeDisplay = string.Empty;

            foreach (var selectedIndex in filter.Causes.GetSelectedIndices())
            {
               causeValues += $"{selectedIndex},";
               causeDisplay += $"{Translate.GetCDRCauseByValue(selectedIndex)}, ";
            }

            pk.Add(new ReportParameter { Name = "ConversationDispositions", IsFilter = false, Value = causeValues, Display = causeDisplay });
         }

         return pk;
      }

      /// <summary>
      /// Creates a Report for the selected report type with the built parameters, the session user,
      /// the output language and the render type, then validates it. On demand, print and mail come
      /// from the distribution control and the dates are reduced to whole days. Otherwise print,
      /// mail and schedule come from the session's active schedule.
      /// </summary>
      private Report PrepareReportForSubmission(Guid aDeviceId, string aDeviceName, DateTime startDate, DateTime endDate, bool IsMultiSelect = false)
      {
         var report = Report.New();
         report.ReportParameters = GetReportParameters(aDeviceId.ToString(), aDeviceName, IsMultiSelect);
         report.RDLDocument = mSelectedReportType.RdlDocument;
         report.ReportID = (int) mSelectedReportType.ReportId;
         report.User = LoginHelper.GetSessionUserKey();
         report.State = States.Enabled;
         report.Language = (Languages) Conversions.ToInteger(cboOutputLanguage.SelectedItem.Value);
         report.Created = DateTime.Now;
         report.LastModified = DateTime.Now;
         report.Name = mSelectedReportType.Name;

         if (OnDemand)
         {
            if (ucMailDistribution.PrintSelected)
            {
               report.PrintReport = ucMailDistribution.PrintSelected;
               report.PrintState = States.Enabled;
            }
            else
            {
               report.PrintState = States.Disabled;
            }

            if (ucMailDistribution.MailSelected)
            {
               report.MailGroup = ucMailDistribution.ContactGroupKey;
               report.MailContact = ucMailDistribution.ContactKey;
               report.MailEmployee = ucMailDistribution.EmployeeKey;
               report.MailSpecificAddress = ucMailDistribution.SpecificEmailAddress;
               report.MailState = States.Enabled;
            }
            else
            {
               report.MailState = States.Disabled;
            }

            report.Schedule = Guid.Empty;
            report.ScheduleName = null;
            // The short-date round trip drops the time of day, so a start of 14:30 on a day is
            // stored as midnight of that day.
            report.StartDate = Conversions.ToDate(startDate.ToShortDateString());
            report.EndDate = Conversions.ToDate(endDate.ToShortDateString());
            report.RequestDate = DateTime.Now;
            report.FlatRequestDate = report.RequestDate.Date;
         }
         else
         {
            //get the already in the database scheduled report and copy values from that report
            var scheduledReport = ReportSchedule.GetByID(ScheduledReportsHelper.getSessionActiveScheduleID());
            report.Schedule = scheduledReport.ID;
            report.ScheduleName = scheduledReport.Name;
            //set date to minvalue so it gets filled in later by the service.
            report.StartDate = SqlDateTime.MinValue.Value;
            report.EndDate = SqlDateTime.MinValue.Value;
            report.RequestDate = SqlDateTime.MinValue.Value;
            report.FlatRequestDate = SqlDateTime.MinValue.Value;
            // Print and mail settings are copied from the schedule only when its state is not
            // Disabled, and are disabled on the report otherwise.
            if (scheduledReport.GetScheduledReportPrintState() != States.Disabled)
            {
               report.PrintReport = scheduledReport.PrintReport;
               report.PrintState = States.Enabled;
            }
            else
            {
               report.PrintState = States.Disabled;
            }

            if (scheduledReport.GetScheduledReportMailState() != States.Disabled)
            {
               report.MailGroup = scheduledReport.MailGroup;
               report.MailContact = scheduledReport.MailContact;
               report.MailEmployee = scheduledReport.MailEmployee;
               report.MailSpecificAddress = scheduledReport.MailAddress;
               report.MailState = States.Enabled;
            }
            else
            {
               report.MailState = States.Disabled;
            }
         }

         report.OutputType = Conversions.ToInteger(rdoRenderTypes.SelectedValue);
         report.Validate();
         return report;
      }

      private Parameters LoadCurrentForecastOptions()
      {
         return mSelectedRdlDoc.SupportsForecasting ? filter.ForecastingOptions : null;
      }

      /// <summary>
      /// The base is 0 for the agent event reports and 1 for the agent shift report, with 0 for any
      /// other report. Agent group presence adds 2. For example, the shift report with agent group
      /// presence checked gives 3.
      /// </summary>
      private int DetermineShiftTypeID()
      {
         int nShiftType;
         // The report id comes from the dropdown again, so the result matches the submitted
         // selection rather than a field left from an earlier step.
         var eSelectedReportID = (ReportIndentifiers) Conversions.ToInteger(Enum.Parse(typeof(ReportIndentifiers), cboReportType.SelectedItem.Value));
         var nDefaultShiftType = default(int);

         if (IsAgentEventReports(eSelectedReportID) == true)
         {
            nDefaultShiftType = 0;
         }
         else if (IsAgentShiftEventReport(eSelectedReportID) == true)
         {
            nDefaultShiftType = 1;
         }

         if (agpShift.Checked == true)
         {
            nDefaultShiftType += 2;
         }

         nShiftType = nDefaultShiftType;
         return nShiftType;
      }

      private string getField(string value, string separator, int index)
      {
         var returnString = string.Empty;
         if (value.Contains(separator))
         {
            var baseIndex = value.IndexOf(separator);
            if (baseIndex > 0)
            {
               if (index == 0)
               {
                  returnString = value.Substring(0, baseIndex - 1);
               }
               else
               {
                  returnString = value.Substring(baseIndex + 1);
               }
            }
         }

         return returnString;
      }

      private string GetMediaServerName(string value)
      {
         var returnString = string.Empty;
         if (value.Contains("["))
         {
            var baseIndex = value.IndexOf("[") + 1;
            var endIndex = value.IndexOf("]") - 1;
            if (endIndex > baseIndex)
            {
               returnString = value.Substring(baseIndex, endIndex);
            }
         }
         else
         {
            returnString = string.Empty;
         }
         return returnString;
      }
   }
}
