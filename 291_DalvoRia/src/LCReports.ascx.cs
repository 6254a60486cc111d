/*
 * Collects the settings for one fixed report and turns them into saved report requests. The
 * settings are a device type, selected devices, a date range, hour intervals, output language,
 * render type, filters and distribution. On first load the control fills its lists, then reads the
 * OnDemand flag from the query string; that flag, kept in ViewState, switches between a dated
 * on-demand request and one tied to the active schedule in the session. On submit,
 * SetSelectedReportAndDeviceType must run before PrepareReportForSubmission, because
 * GetReportParameters reads mDeviceType and the loaded RDL's Supports flags to decide which
 * parameters to add. It builds one report per selected device, or one per device per day, saves
 * them all in a single call, and redirects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using jaltaRen.Reporting.Rendering;
using jaltaRen.Lookup;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.Reporting;

namespace DalvoRia
{
    public partial class LCReports : System.Web.UI.UserControl
    {
        /// <summary>
        /// Report id looked up by SetSelectedReportAndDeviceType; every report this control submits
        /// uses it.
        /// </summary>
        private const int REPORT_ID = 610;

        /// <summary>
        /// Gathers the messages from customValidateDates_ServerValidate and supplies the error text
        /// shown by customValidateAllServer.
        /// </summary>
        protected PFServerSideValidator MyServerValidator;

        /// <summary>
        /// Filled only during a submit click; GetReportParameters reads its Supports flags, so it
        /// must be loaded before parameters are built.
        /// </summary>
        private RDLReport mSelectedRdlDoc;
        /// <summary>
        /// Set from REPORT_ID during a submit; it supplies the RDL file name, report id and name
        /// copied onto each Report.
        /// </summary>
        private ReportType mSelectedReportType;

        /// <summary>
        /// Parsed from the device type list during a submit; when it is not DeviceTypes.Device,
        /// GetReportParameters adds an FKDevice parameter.
        /// </summary>
        private jaltaRen.Lookup.DeviceTypes mDeviceType;
        private jaltaRen.Lookup.ReportGroupClassifier mReportGroupClassifier;
        private jaltaRen.Lookup.NodeFamilies mMediaServerFamilyForReports;
        private jaltaRen.Lookup.NodeFamilies mMediaServerFamilyForDevices;
        private bool mSupressEarliestReportDate;

        private bool mIsExtensionCostAllocReport;

        /// <summary>
        /// ViewState key for RDLPkey, set once in the constructor.
        /// </summary>
        private string VIEWSTATE_ID;

        public LCReports()
        {
            // Init and Load handlers are attached here, so Page_Init and Page_Load run on every
            // request, with Init first.
            this.Init += new EventHandler(Page_Init);
            this.Load += new EventHandler(Page_Load);
            MyServerValidator = new PFServerSideValidator();
            mSupressEarliestReportDate = false;
            mIsExtensionCostAllocReport = false;
            VIEWSTATE_ID = "RDLPkey\"";
        }

        // Exposed Properties
        public int DeviceType
        {
            // A stored false would read back as 0, since the bool branch negates 1 or 0.
            get
            {
                if (ViewState["LCDeviceType"] == null)
                {
                    ViewState["LCDeviceType"] = true;
                }

                // An unset value starts out as true and gives -1. An int set through the setter
                // reads back as the number that was set.
                return ViewState["LCDeviceType"] is bool ? -(Convert.ToBoolean(ViewState["LCDeviceType"]) ? 1 : 0) : Convert.ToInt32(ViewState["LCDeviceType"]);
            }
            set
            {
                ViewState["LCDeviceType"] = value;
            }
        }

        //Return true or false based on OnDemand or Scheduled report
        public bool OnDemand
        {
            // Defaults to true when nothing is stored, so a page opened without an onDemand query
            // value behaves as on-demand. Being in ViewState, the value set on first load survives
            // postbacks.
            get
            {
                if (ViewState["ReportsOnDemand"] == null)
                {
                    ViewState["ReportsOnDemand"] = true;
                }
                return Convert.ToBoolean(ViewState["ReportsOnDemand"]);
            }
            set
            {
                ViewState["ReportsOnDemand"] = value;
            }
        }

        public ReportIndentifiers RDLPkey
        {
            // ViewState returns null for a missing key, so reading this before anything was set
            // throws on the ToString call.
            get
            {
                return (ReportIndentifiers)int.Parse(ViewState[VIEWSTATE_ID].ToString());
            }
            set
            {
                ViewState[VIEWSTATE_ID] = value;
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Control events are wired here rather than in Load, so the handlers are attached before
        /// postback events are raised.
        /// </summary>
        private void Page_Init(object sender, EventArgs e)
        {
            //CODEGEN: This method call is required by the Web Form Designer
            //Do not modify it using the code editor.
            InitializeComponent();

            cboDeviceType.SelectedIndexChanged += cboDeviceType_SelectedIndexChanged;
            chkSelectAll.CheckedChanged += chkSelectAll_CheckedChanged;
            btnSubmit.ServerClick += btnSubmit_ServerClick;
            customValidateAllServer.ServerValidate += customValidateDates_ServerValidate;
        }


        public jaltaRen.Lookup.NodeFamilies MediaServerFamilyForReports
        {
            get
            {
                return mMediaServerFamilyForReports;
            }
            set
            {
                mMediaServerFamilyForReports = value;
            }
        }

        /// <summary>
        /// Everything in the first branch runs on first load only; the list contents and selections
        /// then come back from ViewState on postbacks.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            Utility.SetNoCacheForPage();
            if (!IsPostBack)
            {
                // Must run before ShowHideScheduledReportOptions, which reads the OnDemand value
                // this sets.
                SetProperties();
                SetUpFormLanguage();
                BindStartAndEndIntervals();
                // The interval lists are already filled at this point, so the cookie helper gets
                // lists that hold their items.
                ReportHelper.SetCookieValuesForStartAndEndIntervals(this.cboStartInterval, this.cboEndInterval);
                BindOutputLanguages();
                ShowHideScheduledReportOptions();
                // Runs last; it selects the first device type, sets the submit button state and
                // binds the device grid.
                BindSupportedDevices();
            }
            else
            {
                string value = submitBox.Value;
                if (string.IsNullOrEmpty(value))
                {
                    btnSubmit.Disabled = true;
                }
                else
                {
                    btnSubmit.Disabled = false;
                }
                btnSubmit.Disabled = false;
                // __EVENTTARGET names the control that caused the postback; if it lies inside the
                // filter control, the Filters tab is reselected so the user stays on it.
                string eventTarget = this.Page.Request.Params.Get("__EVENTTARGET");

                if (eventTarget != null && eventTarget.Contains(LifecycleFilterOptions.ID))
                {
                    this.selectedTabName.Value = "aFilters";
                }
            }
        }

        #region Custom Methods

        /// <summary>
        /// Set the property from Query String, where applicable
        /// </summary>
        /// <remarks></remarks>
        private void SetProperties()
        {
            // Example: onDemand=false gives OnDemand false; onDemand=abc makes TryParse fail and
            // leave b false, so the fallback sets OnDemand true; with no onDemand value the flag
            // is left alone.
            if (Request.QueryString["onDemand"] != null)
            {
                string s = Request.QueryString["onDemand"];
                bool b = OnDemand;
                bool retVal = bool.TryParse(s, out b);
                OnDemand = b;
                if (retVal == false)
                {
                    OnDemand = true;
                }
            }
        }

        /// <summary>
        /// Hide some of the controls depending on where the user is coming from
        /// </summary>
        /// <remarks></remarks>
        private void ShowHideScheduledReportOptions()
        {
            // On-demand requests show the date, per-day and distribution controls, while scheduled
            // ones show only the scheduled footer.
            calendar.Visible = OnDemand;
            calendar.Visible = OnDemand;
            aDistribution.Visible = OnDemand;
            rowPerDay.Visible = OnDemand;

            //We shouldn't see these for On Demand Reports
            this.schedreportsfooter.Visible = !OnDemand;
            tabDistribution.Visible = OnDemand;

        }

        //Bind the Output Languages control
        private void BindOutputLanguages()
        {
            // The selection is applied after DataBind, since the list has no items until then.
            cboOutputLanguage.DataSource = LookupHelper.getAllLanguages();
            cboOutputLanguage.DataBind();
            Utility.SetSelectedOutputLanguage(cboOutputLanguage);
        }

        /// <summary>
        /// Bind all the devices that we support currently to the drop down.  There should only be one, unless we accidentally create additional ones
        /// </summary>
        /// <remarks></remarks>
        private void BindSupportedDevices()
        {
            //Bind the devices drop down
            DataView dv = Utility.GetLifeCycleDeviceTypes();
            // Items show the Name column and carry the Pkey column as their value; setDeviceType
            // later parses that value as an int.
            cboDeviceType.DataSource = dv;
            cboDeviceType.DataTextField = "Name";
            cboDeviceType.DataValueField = "Pkey";
            cboDeviceType.DataBind();

            //Default the device to ones without a device
            cboDeviceType.Items[0].Selected = true;
            // An empty device-type view makes Items[0] throw here. Otherwise the first type is
            // made current, which also decides whether submit starts enabled.
            this.setDeviceType(int.Parse(cboDeviceType.SelectedValue));

        }

        /// <summary>
        /// This will apply the criteria the user specified to the node and database grids
        /// to supply the selection lists with any values matching the criteria.
        /// </summary>
        /// <param name="deviceType"></param>
        /// <remarks></remarks>
        private void BindDeviceGrid(int deviceType)
        {
            // The grid is limited to this single device type.
            List<int> aDeviceTypes = new List<int>();
            aDeviceTypes.Add(deviceType);
            ucDevices.IsLifeCycle = true;
            ucDevices.DeviceTypes = aDeviceTypes;
            // Clearing the selection and the Select All box means a device type change never keeps
            // devices picked under the old type.
            ucDevices.SelectAll(false);
            chkSelectAll.Checked = false;
        }

        private void BindStartAndEndIntervals()
        {
            // One table feeds both lists, so start and end offer the same intervals and
            // compareValidateIntervals compares matching values.
            DataTable dt = jaltaRen.Lookup.Utility.getAllTimeIntervals(SiteConfig.getConnectionString());
            cboStartInterval.DataSource = dt;
            cboEndInterval.DataSource = dt;
            cboStartInterval.DataBind();
            cboEndInterval.DataBind();
        }


        public void SetUpFormLanguage()
        {
            // Sets every visible label, button caption and validator message from the resource
            // strings; called on first load only, because the texts persist in ViewState
            // afterwards.
            this.chkPerDay.Text = Resources.ZENVAFENWebstrings._1691;
            this.btnSubmit.Value = Resources.ZENVAFENWebstrings._80;
            this.btnReset.Value = Resources.ZENVAFENWebstrings._81;
            this.spnStartDate.InnerHtml = Resources.ZENVAFENWebstrings._280;
            this.spnEndDate.InnerHtml = Resources.ZENVAFENWebstrings._281;
            this.spnStartHour.InnerHtml = Resources.ZENVAFENWebstrings._284;
            this.spnEndHour.InnerHtml = Resources.ZENVAFENWebstrings._285;
            this.spnOutputLanguage.InnerHtml = Resources.ZENVAFENWebstrings._287;
            this.compareValidateIntervals.ErrorMessage = Resources.ZENVAFENWebstrings._312;
            this.ValidationSummary1.HeaderText = Resources.ZENVAFENWebstrings._241;
            this.aParameters.InnerText = Resources.ZENVAFENWebstrings._659;
            this.aDistribution.InnerText = Resources.ZENVAFENWebstrings._373;
            this.aFilters.InnerText = Resources.ZENVAFENWebstrings.Filter;
            this.spnReportType.InnerHtml = Resources.ZENVAFENWebstrings._941;
            this.chkSelectAll.Text = Resources.ZENVAFENWebstrings._417;
            this.spnRenderType.InnerHtml = Resources.ZENVAFENWebstrings.RenderType;
        }

        /// <summary>
        /// Reads report xml and sets the rdl as RDLReport for the selected report
        /// </summary>
        /// <remarks></remarks>
        private void SetSelectedRdlDocument()
        {
            // Requires mSelectedReportType to be set first; the file is resolved on disk under
            // ~/Reporting/rdlLocation/ by its RdlDocument name.
            string rdlFile = Server.MapPath(System.IO.Path.Combine("~/Reporting/rdlLocation/", mSelectedReportType.RdlDocument));
            mSelectedRdlDoc = new RDLReport(rdlFile, false);
        }

        #endregion


        #region Control Events

        /// <summary>
        /// Custom validation method for any custom validation rules for the form
        /// </summary>
        private void customValidateDates_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // Only calendar days are compared. Example: start 5 Mar and end 4 Mar gives Compare 1
            // and fails; the same day on both ends passes.
            bool isValid = true;
            MyServerValidator.HeaderText = ResourceHelper.getResString(241, new string[0]);

            //Compare start and end dates
            DateTime dateStart = this.DualModeDateSelectorStart.SelectedDate;
            if (DateTime.Compare(dateStart.Date, this.DualModeDateSelectorEnd.SelectedDate.Date) == 1)
            {
                MyServerValidator.AppendErrorMessage(ResourceHelper.getResString(313, new string[0]));
                isValid = false;
            }

            // The combined message is copied to the CustomValidator, so the ValidationSummary
            // shows it.
            this.customValidateAllServer.ErrorMessage = MyServerValidator.ErrorMessage;
            args.IsValid = isValid;
        }

        /// <summary>
        /// Returns false for both a null and an empty selection, so submitting without devices is
        /// treated as an invalid selection.
        /// </summary>
        private bool CheckDeviceIsSelected(Dictionary<Guid, string> lSelectedDevices)
        {
            bool isDeviceSelected = false;
            if (lSelectedDevices != null)
            {
                isDeviceSelected = lSelectedDevices.Count > 0;
            }
            return isDeviceSelected;
        }

        /// <summary>
        /// Devices are read before the validity check because an empty selection must produce the
        /// alert in the else branch.
        /// </summary>
        private void btnSubmit_ServerClick(object sender, EventArgs e)
        {
            bool submitEnabled;
            Report report = Report.EmptyReport;
            SubmitReportControllerVB submitter = new SubmitReportControllerVB();
            ReportCollection reports = new ReportCollection();
            Dictionary<Guid, string> dictSelectDevices = ucDevices.GetSelectedDevices();
            submitEnabled = CheckDeviceIsSelected(dictSelectDevices);

            // The single & evaluates both operands; both are plain bools here, so only the result
            // matters.
            if (Page.IsValid & submitEnabled == true)
            {
                // Loads the report type, device type and RDL that PrepareReportForSubmission and
                // GetReportParameters rely on.
                this.SetSelectedReportAndDeviceType();
                this.SetSelectedRdlDocument();

                DateTime strStartDate, strEndDate;
                // Both dates end up at midnight, so the per-day loop and the reports work on whole
                // days.
                strStartDate = DateTime.Parse(DualModeDateSelectorStart.SelectedDate.Date.ToString());
                strEndDate = DateTime.Parse(DualModeDateSelectorEnd.SelectedDate.Date.ToString());
                foreach (KeyValuePair<Guid, string> pair in dictSelectDevices)
                {
                    if (chkPerDay.Checked == false)
                    {
                        // One report per device covering the whole range.
                        reports.Add(this.PrepareReportForSubmission(pair.Key, pair.Value, strStartDate, strEndDate, false));
                    }
                    else
                    {
                        reports.AddRange(SubmitReportPerDayInDateRange(pair.Key, pair.Value, strStartDate, strEndDate, false));
                    }
                }
                // All reports are saved in one call, and only if there is at least one to save.
                if (reports.Count > 0)
                {
                    reports.SaveCollection();
                }

                // The current page URL is encoded so the on-demand confirmation page can return to
                // it.
                string query = string.Format("&{0}={1}", "redirecturl", HttpUtility.UrlEncode(HttpContext.Current.Request.Url.ToString()));

                //Redirect the user to the submitted page
                if (this.OnDemand)
                {
                    // Passing false for endResponse lets the request finish normally instead of
                    // ending the response at this point.
                    Response.Redirect("/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&sectionTitleKey=2" + query, false);
                }
                else
                {
                    Response.Redirect("/ZENVAFENWeb/webforms/scheduledreports/schedreportsubmitted.aspx?pageTitleKey=42&sectionTitleKey=3", false);
                }
            }
            else
            {
                // Reached when the page is invalid or no device is selected; only the latter adds
                // an alert, and validator errors show through the summary.
                PrepareValidationErrorMessageScript(submitEnabled);
            }
        }

        private void PrepareValidationErrorMessageScript(bool isValidDeviceSelection)
        {
            if (!isValidDeviceSelection)
            {
                // Example output: alert('header text' followed directly by 'message text') with
                // both resource strings escaped, so quotes in them cannot break the script
                // literal.
                StringBuilder sb = new StringBuilder();
                const string startString = "alert('";
                const string endString = "')";
                sb.Append(startString);
                sb.Append(HttpUtility.JavaScriptStringEncode(Resources.ZENVAFENWebstrings._241));
                sb.Append(HttpUtility.JavaScriptStringEncode(Resources.ZENVAFENWebstrings._311));
                sb.AppendLine(endString);
                // Both calls register the same startup script under one key, so a full postback
                // writes it once, and the ScriptManager call also covers partial postbacks inside
                // the UpdatePanel.
                this.Page.ClientScript.RegisterStartupScript(typeof(System.Web.UI.Page), "LCAlertMessage", sb.ToString(), true);
                ScriptManager.RegisterStartupScript(this.Page, typeof(System.Web.UI.Page), "LCAlertMessage", sb.ToString(), true);
            }
        }

        /// <summary>
        /// Sets the selected report/device types by retrieving from database and enum
        /// </summary>
        /// <remarks></remarks>
        private void SetSelectedReportAndDeviceType()
        {
            // The fixed REPORT_ID is cast to the enum to look up the report type record.
            mSelectedReportType = ReportType.GetByReportId((ReportIndentifiers)REPORT_ID);
            // The list value is the numeric Pkey string, which Enum.Parse accepts directly.
            mDeviceType = (jaltaRen.Lookup.DeviceTypes)Enum.Parse(typeof(jaltaRen.Lookup.DeviceTypes), cboDeviceType.SelectedValue);
            this.SetSelectedRdlDocument();

        }

        /// <summary>
        /// Example: 1 Mar to 3 Mar gives three reports, each with the same day as start and end. If
        /// start is after end, the collection comes back empty.
        /// </summary>
        private ReportCollection SubmitReportPerDayInDateRange(Guid aDeviceId, string aDisplayName, DateTime aStartDate, DateTime aEndDate, bool IsMultiSelect)
        {
            ReportCollection reportCollection = new ReportCollection();
            DateTime currentdate = aStartDate;
            while (DateTime.Compare(currentdate.Date, aEndDate) <= 0)
            {
                // In this control every caller passes false, so each daily report carries the
                // given device.
                if (IsMultiSelect == true)
                {
                    reportCollection.Add(PrepareReportForSubmission(Guid.Empty, string.Empty, currentdate, currentdate, true));
                }
                else
                {
                    reportCollection.Add(PrepareReportForSubmission(Guid.Parse(aDeviceId.ToString()), aDisplayName, currentdate, currentdate, false));
                }
                // Both bounds are at midnight, so adding one day steps through whole days until
                // the end date is passed.
                currentdate = currentdate.AddDays(1);
            }
            return reportCollection;
        }

        private void setDeviceType(int value)
        {

            // Submit is enabled only for DeviceTypes.Device; any other type starts with it
            // disabled until Select All is checked.
            if (value == (int)jaltaRen.Lookup.DeviceTypes.Device)
            {
                btnSubmit.Disabled = false;
            }
            else
            {
                btnSubmit.Disabled = true;
            }

            // Rebinding the grid also clears any device selection and the Select All box.
            this.BindDeviceGrid(value);
        }

        /// <summary>
        /// Submit Report Based on Criteria Specified by the User
        /// </summary>
        /// <remarks></remarks>
        private Report PrepareReportForSubmission(Guid aDeviceId, string aDeviceName, DateTime startDate, DateTime endDate, bool IsMultiSelect)
        {
            // Copies the device-specific parameters, report identity, user, language and output
            // settings onto a new Report, then adds date and distribution values according to
            // OnDemand.
            Report report = Report.New();

            //Get the report parameters
            report.ReportParameters = GetReportParameters(aDeviceId.ToString(), aDeviceName, IsMultiSelect);
            report.RDLDocument = this.mSelectedReportType.RdlDocument;
            report.ReportID = (int)mSelectedReportType.ReportId;
            report.User = LoginHelper.GetSessionUserKey();
            report.State = jaltaRen.Lookup.States.Submitted;
            // The output language list value is parsed as an int and cast to Languages.
            report.Language = (Languages)int.Parse(cboOutputLanguage.SelectedItem.Value);
            report.Created = DateTime.Now;
            report.LastModified = DateTime.Now;
            report.Name = this.mSelectedReportType.Name;

            if (OnDemand)
            {
                report.Schedule = Guid.Empty;
                report.ScheduleName = null;
                // The short date string round trip drops the time part, so each stored date is
                // midnight of that day.
                report.StartDate = DateTime.Parse(startDate.ToShortDateString());
                report.EndDate = DateTime.Parse(endDate.ToShortDateString());
                report.RequestDate = DateTime.Now;
                // The flat request date is the request time truncated to midnight.
                report.FlatRequestDate = report.RequestDate.Date;

                //Sort out the printing and mailing portions
                if (this.ucMailDistribution.PrintSelected == true)
                {
                    // PrintReport is written only when printing is chosen; otherwise it keeps
                    // whatever Report.New gave it.
                    report.PrintReport = ucMailDistribution.PrintSelected;
                    report.PrintState = States.Submitted;
                }
                else
                {
                    report.PrintState = States.None;
                }
                if (this.ucMailDistribution.MailSelected == true)
                {
                    // All four mail targets are copied together, and only when mail is chosen.
                    report.MailGroup = this.ucMailDistribution.ContactGroupKey;
                    report.MailContact = this.ucMailDistribution.ContactKey;
                    report.MailEmployee = this.ucMailDistribution.EmployeeKey;
                    report.MailSpecificAddress = this.ucMailDistribution.SpecificEmailAddress;
                    report.MailState = States.Submitted;
                }
                else
                {
                    report.MailState = States.None;
                }
            }
            else //Else reports are scheduled
            {
                //Get the active schedule object
                ReportSchedule lrs = ReportSchedule.GetByID(ScheduledReportsHelper.getSessionActiveScheduleID());
                report.Schedule = lrs.ID;
                report.ScheduleName = lrs.Name;
                // Scheduled requests carry no range of their own, so all four dates take
                // SqlDateTime.MinValue, the earliest value a SQL Server datetime accepts.
                report.StartDate = SqlDateTime.MinValue.Value;
                report.EndDate = SqlDateTime.MinValue.Value;
                report.RequestDate = SqlDateTime.MinValue.Value;
                report.FlatRequestDate = SqlDateTime.MinValue.Value;

                //Sort out the printing and mailing portions
                if (lrs.GetScheduledReportPrintState() != States.None)
                {
                    report.PrintReport = lrs.PrintReport;
                    report.PrintState = States.Submitted;
                }
                else
                {
                    report.PrintState = States.None;
                }
                if (lrs.GetScheduledReportMailState() != States.None)
                {
                    report.MailGroup = lrs.MailGroup;
                    report.MailContact = lrs.MailContact;
                    report.MailEmployee = lrs.MailEmployee;
                    report.MailSpecificAddress = lrs.MailAddress;
                    report.MailState = States.Submitted;
                }
                else
                {
                    report.MailState = States.None;
                }
            }
            // The render type list value is parsed as an int for OutputType.
            report.OutputType = int.Parse(this.rdoRenderTypes.SelectedValue);

            // Validate runs before the report is returned, so every report added to the collection
            // has passed through it.
            report.Validate();
            return report;
        }

        /// <summary>
        /// Parameters are returned as tokenized strings to be reconstituted with the tokenize method
        /// </summary>
        /// <remarks></remarks>
        private Parameters GetReportParameters(string DeviceID, string DeviceName, bool IsMultiSelect)
        {
            // Each block adds a parameter only if the loaded RDL reports support for it, so
            // parameters depend on mSelectedRdlDoc being set first.
            Parameters Parms = new Parameters();

            //Get the parameter values.
            if (mDeviceType != jaltaRen.Lookup.DeviceTypes.Device)
            {
                Parms.Add(new ReportParameter() { Name = "FKDevice", IsFilter = false, Value = DeviceID, Display = DeviceName });
            }

            if (mSelectedRdlDoc.SupportsStartEndTimes)
            {
                // The high interval is added before the low one; each carries the list value and
                // its shown text.
                Parms.Add(new ReportParameter() { Name = "FKHighTimeInterval", IsFilter = false, Value = cboEndInterval.SelectedValue, Display = cboEndInterval.SelectedItem.Text });
                Parms.Add(new ReportParameter() { Name = "FKLowTimeInterval", IsFilter = false, Value = cboStartInterval.SelectedValue, Display = cboStartInterval.SelectedItem.Text });
            }

            if (mSelectedRdlDoc.SupportsAccountCodes)
            {
                // Spaces are stripped from the filter text, e.g. "100, 200" becomes "100,200"; the
                // same rule applies to each text filter below.
                Parms.Add(new ReportParameter() { Name = "AccountCode", Value = this.LifecycleFilterOptions.AccountCode.Replace(" ", ""), Display = this.LifecycleFilterOptions.AccountCode.Replace(" ", ""), IsFilter = true });
            }

            if (mSelectedRdlDoc.SupportsAgent)
            {
                Parms.Add(new ReportParameter() { Name = "Agent", Value = this.LifecycleFilterOptions.Agent.Replace(" ", ""), Display = this.LifecycleFilterOptions.Agent.Replace(" ", ""), IsFilter = true });
            }

            if (mSelectedRdlDoc.SupportsDnis)
            {
                Parms.Add(new ReportParameter() { Name = "Dnis", Value = this.LifecycleFilterOptions.Dnis.Replace(" ", ""), Display = this.LifecycleFilterOptions.Dnis.Replace(" ", ""), IsFilter = true });
            }

            if (mSelectedRdlDoc.SupportsTrunk)
            {
                Parms.Add(new ReportParameter() { Name = "Trunk", Value = this.LifecycleFilterOptions.Trunk.Replace(" ", ""), Display = this.LifecycleFilterOptions.Trunk.Replace(" ", ""), IsFilter = true });
            }

            if (mSelectedRdlDoc.SupportsPhoneNumber)
            {
                Parms.Add(new ReportParameter() { Name = "PhoneNumber", Value = this.LifecycleFilterOptions.PhoneNumber.Replace(" ", ""), Display = this.LifecycleFilterOptions.PhoneNumber.Replace(" ", ""), IsFilter = true });
            }

            if (mSelectedRdlDoc.SupportsExtensions)
            {
                Parms.Add(new ReportParameter() { Name = "Extension", Value = this.LifecycleFilterOptions.Extension.Replace(" ", ""), Display = this.LifecycleFilterOptions.Extension.Replace(" ", ""), IsFilter = true });
            }
            if (mSelectedRdlDoc.SupportsQueue)
            {
                Parms.Add(new ReportParameter() { Name = "Queue", Value = this.LifecycleFilterOptions.Queue.Replace(" ", ""), Display = this.LifecycleFilterOptions.Queue.Replace(" ", ""), IsFilter = true });
            }

            int oper;
            string dLowerVal, dUpperVal;
            if (mSelectedRdlDoc.SupportsDuration)
            {
                // The operator enum value is stored by name, and both bounds become second counts
                // through GetDuration.
                oper = (int)this.LifecycleFilterOptions.CallDurationOperator;
                dLowerVal = GetDuration(this.LifecycleFilterOptions.CallDurationLowerValue).ToString();
                dUpperVal = GetDuration(this.LifecycleFilterOptions.CallDurationUpperValue).ToString();
                Parms.Add(new ReportParameter() { Name = "Duration", Value = dLowerVal, Value2 = dUpperVal, Operator = ((jaltaRen.Lookup.ComparisonOperators)oper).ToString(), IsFilter = true });
            }
            if (mSelectedRdlDoc.SupportsHoldDuration)
            {
                oper = (int)this.LifecycleFilterOptions.HoldDurationOperator;
                dLowerVal = GetDuration(this.LifecycleFilterOptions.HoldDurationLowerValue).ToString();
                dUpperVal = GetDuration(this.LifecycleFilterOptions.HoldDurationUpperValue).ToString();
                Parms.Add(new ReportParameter() { Name = "HoldDuration", Value = dLowerVal, Value2 = dUpperVal, Operator = ((jaltaRen.Lookup.ComparisonOperators)oper).ToString(), IsFilter = true });

            }
            if (mSelectedRdlDoc.SupportsDurationInQueue)
            {
                oper = (int)this.LifecycleFilterOptions.QueueDurationOperator;
                dLowerVal = GetDuration(this.LifecycleFilterOptions.QueueDurationLowerValue).ToString();
                dUpperVal = GetDuration(this.LifecycleFilterOptions.QueueDurationUpperValue).ToString();
                Parms.Add(new ReportParameter() { Name = "DurationInQueue", Value = dLowerVal, Value2 = dUpperVal, Operator = ((jaltaRen.Lookup.ComparisonOperators)oper).ToString(), IsFilter = true });

            }

            //Event Types - Make sure a value is passed even if no event type was selected.
            if (mSelectedRdlDoc.SupportsEventTypes)
            {
                // Each checked option adds its event code in a fixed order. Example: Recordings
                // and HoldAbandon checked gives "13,7"; nothing checked gives "-1", so the
                // parameter is never empty.
                List<int> en = new List<int>();
                if (this.LifecycleFilterOptions.CallInterflowed == true)
                {
                    en.Add(27);
                }
                if (this.LifecycleFilterOptions.QueueUnavailable == true)
                {
                    en.Add(29);
                }
                if (this.LifecycleFilterOptions.Recordings == true)
                {
                    en.Add(13);
                }
                if (this.LifecycleFilterOptions.CallRequeued == true)
                {
                    en.Add(20);
                }
                if (this.LifecycleFilterOptions.TransferredCall == true)
                {
                    en.Add(26);
                }
                if (this.LifecycleFilterOptions.HoldAbandon == true)
                {
                    en.Add(7);
                }
                if (en.Count == 0)
                {
                    en.Add(-1);
                }

                Parms.Add(new ReportParameter() { Name = "EventTypes", Value = string.Join(",", en.ToArray()), Display = string.Join(",", en.ToArray()), IsFilter = true });
            }

            //Call Direction
            if (mSelectedRdlDoc.SupportsCallDirection)
            {
                // Values and texts are joined with a leading comma, which is then stripped.
                // Example: values 1 and 2 selected build ",1,2" and give "1,2"; no selection
                // leaves both strings empty.
                CheckBoxList cboCallDirVal = this.LifecycleFilterOptions.CallDirections;
                string directionSelected, directionText;
                directionSelected = string.Empty;
                directionText = string.Empty;
                foreach (ListItem item in cboCallDirVal.Items)
                {
                    if (item.Selected == true)
                    {
                        directionSelected = string.Format("{0},{1}", directionSelected, item.Value.ToString());
                        directionText = string.Format("{0},{1}", directionText, item.Text);
                    }

                }

                directionSelected = directionSelected.StartsWith(",") ? directionSelected.Substring(1) : directionSelected;
                directionText = directionText.StartsWith(",") ? directionText.Substring(1) : directionText;
                // Unlike the filter parameters above, IsFilter is not set here.
                Parms.Add(new ReportParameter() { Name = "CallDirection", Value = directionSelected, Display = directionText });
            }

            return Parms;
        }

        #endregion

        protected void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Checking selects every device and enables submit; unchecking deselects them and
            // disables it.
            if (ucDevices != null)
            {
                ucDevices.SelectAll(chkSelectAll.Checked);
                btnSubmit.Disabled = chkSelectAll.Checked != true;
            }
        }

        protected void cboDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same path as the first load, so a device type change rebinds the grid and resets the
            // submit state.
            this.setDeviceType(int.Parse(cboDeviceType.SelectedValue));
        }

        /// <summary>
        /// Converts h:m:s, m:s or a bare number to seconds. Examples: "1:02:03" gives 3723, "5:30"
        /// gives 330 and "45" gives 45. Empty input returns 0 without parsing.
        /// </summary>
        private int GetDuration(string value)
        {
            if (value.Length > 0)
            {
                string[] temp = value.Split(':');
                int iDuration = 0;
                try
                {
                    if (temp.Length == 3)
                    {
                        // checked turns an int overflow into an exception, which the catch below
                        // maps to 0, the same as for non-numeric parts.
                        iDuration = checked(int.Parse(temp[0]) * 3600 + int.Parse(temp[1]) * 60 + int.Parse(temp[2]));
                    }
                    else if (temp.Length == 2)
                    {
                        iDuration = checked(int.Parse(temp[0]) * 60 + int.Parse(temp[1]));
                    }
                    else
                    {
                        // With one part or more than three, only the first part is parsed, e.g.
                        // "1:2:3:4" gives 1.
                        iDuration = int.Parse(temp[0]);
                    }
                }
                catch (Exception)
                {
                    iDuration = 0;
                }
                return iDuration;
            }
            else
            {
                return 0;
            }
        }


    }
}
