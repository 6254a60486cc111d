/*
 * Renders and submits a parameter form for a custom RDL report chosen by the FKReport query-string
 * value. LoadReport resolves that number to a report type and opens its RDL document, and the
 * document's Supports flags decide which inputs (time range, weekdays, sorting, report period) are
 * enabled and which parameters GetReportParameters later emits. On first load Page_Load binds the
 * lists, loads sorting and intervals, and ToggleReportParams limits the device types the picker
 * offers; on postback Page_Load only enables or disables the submit button from a hidden field. On
 * submit, btnSubmit_ServerClick builds reports through PrepareReportForSubmission, one per device
 * and also one per day when the per-day box is checked, saves each and redirects. Report numbers
 * 500, 502 and 513 take their own branches for device selection and parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using Microsoft.VisualBasic.CompilerServices;
using Resources;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using DeviceTypes = jaltaRen.Lookup.DeviceTypes;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Reporting.Rendering;
using Configuration = jaltaRen.Configuration;

namespace DalvoRia
{
    public class CustomRDLReports : UserControl
    {
        #region Controls
        /// <summary>
        /// Hidden field written by the page; on postback Page_Load enables the submit button only
        /// when its value is exactly "checked", unless the report's device type is System.
        /// </summary>
        protected HtmlInputHidden submitBox;
        protected HtmlInputHidden checkboxarray;
        protected HtmlInputHidden lastelem;
        protected HtmlAnchor aParameters;
        protected HtmlGenericControl tabParameters;
        protected HtmlAnchor aDistribution;
        protected HtmlGenericControl tabDistribution;
        /// <summary>
        /// Device picker; ToggleReportParams sets which device types it offers and whether several
        /// can be chosen, and the submit path reads its selections back.
        /// </summary>
        protected usercontrols_FlexGridDeviceSelection ucDevices;
        protected HtmlGenericControl spnStartDate;
        protected global::DualModeDateSelector DualModeDateSelectorStart;
        protected HtmlGenericControl spnEndDate;
        protected global::DualModeDateSelector DualModeDateSelectorEnd;
        protected HtmlGenericControl calendar;
        protected CheckBox chkPerDay;
        protected HtmlGenericControl rowPerDay;
        protected HtmlGenericControl spnStartHour;
        protected DropDownList cboStartInterval;
        protected HtmlGenericControl spnEndHour;
        protected DropDownList cboEndInterval;
        protected CheckBox chkExtendedHoursDisabled;
        protected DropDownList cboExtendedHours;
        protected HtmlGenericControl Custom500ExtendedHours;
        protected HtmlGenericControl spnPeriodInterval;
        protected RadioButtonList rdoReportPeriodInteval;
        protected HtmlGenericControl spnDaysToInclude;
        protected CheckBoxList listChkDays;
        protected HtmlGenericControl spnRenderType;
        protected RadioButtonList rdoRenderTypes;
        protected HtmlGenericControl spnSortBy;
        protected DropDownList cboSorting;
        protected HtmlGenericControl sortRow;
        /// <summary>
        /// Supplies the print and mail choices that PrepareReportForSubmission copies into
        /// on-demand reports.
        /// </summary>
        protected ReportDistributionSettings ucMailDistribution;
        private HtmlInputSubmit _btnSubmit;
        protected HtmlInputReset btnReset;
        protected PFCheckBoxListValidator ucValWeekdays;
        protected CustomValidator valContactSelection;
        protected CompareValidator compareValidateIntervals;
        protected ValidationSummary ValidationSummary1;
        protected PFServerSideValidator MyServerValidator = new PFServerSideValidator();

        /// <summary>
        /// The setter moves the ServerClick subscription from the old button to the new one, so a
        /// replaced button stops raising btnSubmit_ServerClick and the assigned one raises it once
        /// per click.
        /// </summary>
        protected virtual HtmlInputSubmit btnSubmit
        {
            get
            {
                return _btnSubmit;
            }
            set
            {
                if (_btnSubmit != null)
                {
                    _btnSubmit.ServerClick -= btnSubmit_ServerClick;
                }
                _btnSubmit = value;
                if (_btnSubmit != null)
                {
                    _btnSubmit.ServerClick += btnSubmit_ServerClick;
                }
            }
        }
        #endregion

        #region Fields
        private ReportGroupClassifier m_ReportGroupClassifier;
        private jaltaRen.Lookup.NodeFamilies m_MediaServerFamilyForReports;
        private jaltaRen.Lookup.NodeFamilies m_MediaServerFamilyForDevices;
        private bool m_SupressEarliestReportDate;
        private bool m_IsExtensionCostAllocReport;
        /// <summary>
        /// Parsed RDL document of the current report; its Supports flags drive both which inputs
        /// are enabled and which parameters are sent. Only LoadReport sets it, and fields are not
        /// kept between requests, so each request that needs it calls LoadReport again.
        /// </summary>
        private jaltaRen.Reporting.Rendering.RDLReport mSelectedRdlDoc;
        #region Constant Values
        public const string CHECKED_ITEMS = "CHECKED_ITEMS";
        #endregion
        #endregion

        /// <summary>
        /// Attaches Page_Load to the Load event so it runs on every request, first load and
        /// postback alike.
        /// </summary>
        public CustomRDLReports()
        {
            this.Load += new EventHandler(Page_Load);
        }

        #region Events

        public delegate void ToggleValidatorEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Backing delegate for ToggleValidator; the accessors combine handlers into it and remove
        /// them from it, so it is null while no handler is attached.
        /// </summary>
        private ToggleValidatorEventHandler ToggleValidatorEvent;

        public event ToggleValidatorEventHandler ToggleValidator
        {
            add
            {
                ToggleValidatorEvent = (ToggleValidatorEventHandler)System.Delegate.Combine(ToggleValidatorEvent, value);
            }
            remove
            {
                ToggleValidatorEvent = (ToggleValidatorEventHandler)System.Delegate.Remove(ToggleValidatorEvent, value);
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Defaults to true: the first read stores true in ViewState, so the value survives
        /// postbacks. When false the form builds a report for the session's active schedule instead
        /// of a dated on-demand one.
        /// </summary>
        public bool OnDemand
        {
            get
            {
                if (ViewState["CustomReportsOnDemand"] == null)
                {
                    ViewState["CustomReportsOnDemand"] = true;
                }
                return Conversions.ToBoolean(ViewState["CustomReportsOnDemand"]);
            }
            set
            {
                ViewState["CustomReportsOnDemand"] = value;
            }
        }

        /// <summary>
        /// Same lazy ViewState default as OnDemand, with 0 stored on the first read.
        /// </summary>
        public int ReportStyle
        {
            get
            {
                if (ViewState["CustomReportStyle"] == null)
                {
                    ViewState["CustomReportStyle"] = 0;
                }
                return Conversions.ToInteger(ViewState["CustomReportStyle"]);
            }
            set
            {
                ViewState["CustomReportStyle"] = value;
            }
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion

        #region Form Management

        /// <summary>
        /// Report type resolved from FKReport; its RdlDocument, ReportId and Name are copied into
        /// each submitted Report.
        /// </summary>
        private Configuration.BusinessObjects.Reporting.ReportType mSelectedReportType;
        /// <summary>
        /// Device type of that report; System keeps the submit button enabled without a device
        /// selection and means no FKDevice parameter is sent.
        /// </summary>
        private jaltaRen.Lookup.DeviceTypes mDeviceType;

        #endregion

        #region Form Event Handlers

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Runs on every request so the weekday validator always points at the checkbox list
            // before validation.
            ucValWeekdays.CheckBoxList = listChkDays;

            // Order matters here: BindAllIntervals fills the time lists before ToggleReportParams
            // sets their selected indexes, and BindWeekDays checks every day before the cookie
            // value replaces that choice.
            if (IsPostBack == false)
            {
                this.BindAllIntervals();
                this.BindWeekDays();
                // On first load this is the call that loads the report, through LoadReport, and
                // the binding steps after it rely on the loaded RDL.
                this.LoadSorting();
                // Bound after the report is loaded, so only the intervals its RDL supports are
                // offered.
                this.BindReportPeriodInterval();
                this.BindExtendedOptions();
                this.SetUpFormLanguage();
                // Reloads the report and sets mDeviceType, which the check below reads.
                ToggleReportParams();
                // Restores the weekday choice saved in a cookie, overriding the all-checked
                // default from BindWeekDays.
                Utility.SetValuesFromDayOfWeekStringToCheckBoxList(Cookies.GetCookieReportingDayString(), listChkDays);
                if (mDeviceType == DeviceTypes.System)
                {
                    btnSubmit.Disabled = false;
                }
                return;
            }
            else
            {
                // Example: an empty value disables the button, "checked" enables it, and any other
                // text such as "unchecked" disables it.
                string submit = this.submitBox.Value;
                if (mDeviceType != DeviceTypes.System)
                {
                    if (string.IsNullOrEmpty(submit))
                    {
                        this.btnSubmit.Disabled = true;
                    }
                    else
                    {
                        bool doit = false;
                        if (submit == "checked")
                        {
                            doit = true;
                        }
                        this.btnSubmit.Disabled = !doit;
                    }
                }
                else
                {
                    btnSubmit.Disabled = false;
                }
                return;
            }
        }

        /// <summary>
        /// Shows the calendar, the distribution tab and the per-day box only for on-demand reports;
        /// scheduled reports take their distribution from the schedule in
        /// PrepareReportForSubmission.
        /// </summary>
        private void BindOnDemand()
        {
            calendar.Visible = OnDemand; //disables date start and date end on scheduled reports
            tabDistribution.Visible = OnDemand;
            chkPerDay.Visible = OnDemand;
            tabDistribution.Visible = OnDemand;
        }

        /// <summary>
        /// Resolves FKReport to a report type and opens its RDL file, setting mSelectedReportType,
        /// mDeviceType and mSelectedRdlDoc together, so methods that read those fields call this
        /// first.
        /// </summary>
        private void LoadReport()
        {
            string rdlLocation;
            // FKReport is read as an integer and then parsed into ReportIndentifiers through its
            // string form; Enum.Parse accepts a numeric string, so "502" becomes the enum value
            // 502.
            int reportIDKey = Conversions.ToInteger(HttpContext.Current.Request.QueryString["FKReport"]);

            mSelectedReportType = (jaltaRen.Configuration.BusinessObjects.Reporting.ReportType.GetByReportId((ReportIndentifiers)Conversions.ToInteger(Enum.Parse(typeof(ReportIndentifiers), Conversions.ToString(reportIDKey)))));
            mDeviceType = mSelectedReportType.ReportDeviceType;
            // The RDL file name comes from the report type and is mapped to a disk path under the
            // application's Reporting/rdlLocation folder.
            rdlLocation = Server.MapPath(System.IO.Path.Combine("~/Reporting/rdlLocation/", mSelectedReportType.RdlDocument));
            mSelectedRdlDoc = new jaltaRen.Reporting.Rendering.RDLReport(rdlLocation, false);
        }

        /// <summary>
        /// Only report 500 gets the extended-hours checkbox caption; ToggleReportParams shows the
        /// panel that holds it.
        /// </summary>
        private void BindExtendedOptions()
        {
            if (Conversions.ToDouble(HttpContext.Current.Request.QueryString["FKReport"]) == 500d)
            {
                chkExtendedHoursDisabled.Text = (ZENVAFENWebstrings._334);
            }
        }

        //Handles which device types can be selected, which report params are supported
        //(for example disabling days of week etc.. ) and the page title.
        private void ToggleReportParams()
        {
            // Always reloads, so the flags read below match the current FKReport.
            this.LoadReport();

            // Device type ids offered by the picker. Reports 500 and 502 each need two types, and
            // GetReportParameters reads the selections back under the same keys: 12 and 13, or 11
            // and 3.
            List<int> DeviceTypes = new List<int>();

            if (Conversions.ToDouble(HttpContext.Current.Request.QueryString["FKReport"]) == 500d)
            {
                // Single selection, so each of the two types yields exactly one value.
                ucDevices.SupportsMultiSelect = false;
                DeviceTypes.Add(12);
                DeviceTypes.Add(13);
            }
            else if (Conversions.ToDouble(HttpContext.Current.Request.QueryString["FKReport"]) == 502d)
            {
                ucDevices.SupportsMultiSelect = false;
                DeviceTypes.Add(11);
                DeviceTypes.Add(3);
            }
            else
            {
                // Any other report offers only its own device type and allows several devices,
                // each of which becomes its own submitted report.
                DeviceTypes.Add((int)mDeviceType);
                ucDevices.SupportsMultiSelect = true;
            }

            // Date pickers follow OnDemand, so scheduled reports hide them.
            calendar.Visible = OnDemand == true ? true : false;

            // Start defaults to the first interval and end to index 95; both rely on
            // BindAllIntervals having bound the lists earlier in Page_Load.
            cboStartInterval.Enabled = mSelectedRdlDoc.SupportsStartEndTimes;
            cboStartInterval.SelectedIndex = 0;

            cboEndInterval.Enabled = mSelectedRdlDoc.SupportsStartEndTimes;
            cboEndInterval.SelectedIndex = 95;

            // Each feature input is enabled only when the RDL declares support, matching the
            // checks GetReportParameters uses to decide which parameters to send; sorting hides
            // its whole row instead.
            listChkDays.Enabled = mSelectedRdlDoc.SupportsDaysOfWeek;
            sortRow.Visible = mSelectedRdlDoc.SupportsSorting;

            rdoReportPeriodInteval.Enabled = mSelectedRdlDoc.SupportsReportPeriod;

            // The extended-hours panel is shown only for report 500, the only report whose
            // parameters read its inputs.
            if (Conversions.ToDouble(HttpContext.Current.Request.QueryString["FKReport"]) == 500.0)
            {
                Custom500ExtendedHours.Visible = true;
            }
            else
            {
                Custom500ExtendedHours.Visible = false;
            }

            ucDevices.DeviceTypes = DeviceTypes;
            // The title comes from the query string and is HTML-encoded before it is shown.
            Page.Title = HttpUtility.HtmlEncode(HttpContext.Current.Request.QueryString["Title"]);
        }


        private void BindReportPeriodInterval()
        {
            // When no report is loaded, the controller receives null instead of a collection of
            // supported interval names.
            DataTable dt = null;
            StringCollection validReportIntervals = null;
            string textField = "ShortDescription";
            string dataValueField = "Pkey";
            if (mSelectedRdlDoc != null)
            {
                validReportIntervals = mSelectedRdlDoc.SupportedReportIntervals();
            }

            dt = (new SubmitReportControllerVB()).GetReportIntervals(validReportIntervals, textField, dataValueField, false);

            this.rdoReportPeriodInteval.DataSource = dt;
            this.rdoReportPeriodInteval.DataTextField = textField;
            this.rdoReportPeriodInteval.DataValueField = dataValueField;
            this.rdoReportPeriodInteval.RepeatColumns = 3;
            // After binding, the first row becomes the default, which needs the interval table to
            // hold at least one row.
            this.rdoReportPeriodInteval.DataBind();
            //set the first interval as default
            this.rdoReportPeriodInteval.Items[0].Selected = true;
        }

        /// <summary>
        /// Reads the RDL parameter named "Sorting": its valid values become the dropdown entries
        /// and its first default value becomes the selection. Non-integer values are skipped; for
        /// example valid values "1", "2", "x" give entries 1 and 2, and a default of "x", or no
        /// default, leaves defaultSort at 0. Without a Sorting parameter the dropdown stays
        /// unbound.
        /// </summary>
        private void LoadSorting()
        {
            if (mSelectedRdlDoc == null)
                LoadReport();

            if (mSelectedRdlDoc.SupportsSorting)
            {
                var sort = mSelectedRdlDoc.ParameterProperties.Where(x => x.Name == "Sorting").FirstOrDefault();

                if (sort != null)
                {
                    var valid = sort.ValidValues;
                    var def = sort.DefaultValues;

                    List<int> sortValues = new List<int>();

                    int defaultSort = 0;

                    foreach (string str in valid)
                    {
                        int result;
                        if (int.TryParse(str, out result))
                            sortValues.Add(int.Parse(str));
                    }

                    // Only the first default value counts.
                    if (def != null && def.Count > 0)
                    {
                        int result;
                        if (int.TryParse(def[0], out result))
                            defaultSort = int.Parse(def[0]);
                    }

                    this.BindSorting(sortValues, defaultSort);

                    cboSorting.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Drops negative values and labels each kept value through the translation lookup. A
        /// DefaultValue of 0 or less sets no selection, so the first entry shows as selected;
        /// values 0, 1, 2 with default 2 select the entry for 2, with default 0 entry 0 stays
        /// first.
        /// </summary>
        private void BindSorting(List<int> values, int DefaultValue)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("pkey", typeof(int));
            dt.Columns.Add("text", typeof(string));

            foreach (int value in values)
            {
                if (value >= 0)
                {
                    DataRow dr = dt.NewRow();
                    dr["pkey"] = value;
                    dr["text"] = jaltaRen.Reporting.Translation.Translate.GetSortByValue(value);
                    dt.Rows.Add(dr);
                }
            }

            this.cboSorting.DataSource = dt;
            this.cboSorting.DataTextField = "text";
            this.cboSorting.DataValueField = "pkey";
            this.cboSorting.DataBind();

            if (DefaultValue > 0)
            {
                cboSorting.SelectedValue = Conversions.ToString(DefaultValue);
            }
        }


        /// <summary>
        /// One interval table feeds the start, end and extended-hours lists, so positions line up
        /// across them; GetReportParameters sends the extended-hours choice as its list position.
        /// </summary>
        private void BindAllIntervals()
        {
            DataTable dt = jaltaRen.Lookup.Utility.getAllTimeIntervals(SiteConfig.getConnectionString());
            this.cboStartInterval.DataSource = dt;
            this.cboEndInterval.DataSource = dt;
            this.cboExtendedHours.DataSource = dt;

            this.cboStartInterval.DataBind();
            this.cboEndInterval.DataBind();
            this.cboExtendedHours.DataBind();
        }

        /// <summary>
        /// Every day starts checked; Page_Load then applies the cookie's day string on top of this.
        /// </summary>
        private void BindWeekDays()
        {
            this.listChkDays.DataSource = LookupHelper.getAllWeekDaysAbrvName();
            listChkDays.TextAlign = TextAlign.Right;
            listChkDays.RepeatDirection = RepeatDirection.Horizontal;

            this.listChkDays.DataBind();

            Utility.CheckAllCheckBoxesForList(listChkDays);
        }

        /// <summary>
        /// Lists every RenderTypes value above zero with its text in the session language and
        /// selects the first; PrepareReportForSubmission reads the chosen value as the report's
        /// OutputType.
        /// </summary>
        private void BindRenderTypes()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("pkey", typeof(int));
            dt.Columns.Add("text", typeof(string));

            DataRow dr;

            RenderTypes objRenderTypes = new RenderTypes(Utility.GetLookupLanguageEnumForSessionLangCode());

            foreach (int value in Enum.GetValues(typeof(RenderTypes)))
            {
                if (value > 0)
                {
                    dr = dt.NewRow();
                    dr["pkey"] = value;
                    dr["text"] = objRenderTypes.getSingleStringValueForKey(value);
                    dt.Rows.Add(dr);
                }
            }


            this.rdoRenderTypes.DataSource = dt;
            this.rdoRenderTypes.DataTextField = "text";
            this.rdoRenderTypes.DataValueField = "pkey";
            this.rdoRenderTypes.DataBind();

            this.rdoRenderTypes.SelectedIndex = 0;
        }

        /// <summary>
        /// Captions come from the generated resource class, so they follow the current UI culture;
        /// btnSubmit must already be assigned because its Value is set here.
        /// </summary>
        public void SetUpFormLanguage()
        {
            this.chkPerDay.Text = ZENVAFENWebstrings._1691;

            this.aParameters.InnerText = ZENVAFENWebstrings._659;
            this.aDistribution.InnerText = ZENVAFENWebstrings._373;

            this.btnSubmit.Value = ZENVAFENWebstrings._80;
            this.btnReset.Value = ZENVAFENWebstrings._81;

            this.spnStartDate.InnerHtml = ZENVAFENWebstrings._280;
            this.spnEndDate.InnerHtml = ZENVAFENWebstrings._281;
            this.spnStartHour.InnerHtml = ZENVAFENWebstrings._284;
            this.spnEndHour.InnerHtml = ZENVAFENWebstrings._285;
            this.spnDaysToInclude.InnerHtml = ZENVAFENWebstrings._288;

            this.compareValidateIntervals.ErrorMessage = ZENVAFENWebstrings._312;
            this.ValidationSummary1.HeaderText = ZENVAFENWebstrings._241;
            this.ucValWeekdays.ErrorMessage = ZENVAFENWebstrings._314;
            spnRenderType.InnerHtml = ZENVAFENWebstrings.RenderType;
        }

        /// <summary>
        /// Builds the parameter list sent with a report: device parameters chosen by report number,
        /// then one parameter for each feature the RDL supports. It calls LoadReport first, which
        /// also sets mSelectedReportType and mDeviceType for PrepareReportForSubmission. For
        /// reports 500 and 502 each picker selection is a pipe-separated string; the first field is
        /// the value and later fields form the display, so "a|b|c" gives FKQueueGroup Value "a" and
        /// Display "b - c".
        /// </summary>
        private Configuration.BusinessObjects.Reporting.Parameters GetReportParameters(string DeviceID, string DeviceName, bool IsMultiSelect)
        {
            Configuration.BusinessObjects.Reporting.Parameters reportParam = new Configuration.BusinessObjects.Reporting.Parameters();
            this.LoadReport();

            if (Conversions.ToDouble(HttpContext.Current.Request.QueryString["FKReport"]) == 500d)
            {
                Dictionary<int, string> FlexSelections = this.ucDevices.GetSelectedDevicesForFlex();
                // Keys 12 and 13 are the device types ToggleReportParams offered for report 500; a
                // missing key makes the dictionary indexer throw KeyNotFoundException.
                string[] FKQueueGroup = FlexSelections[12].Split('|');
                string[] FKTeam = FlexSelections[13].Split('|');

                reportParam.Add(new Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "FKQueueGroup",
                    IsFilter = false,
                    Value = FKQueueGroup[0],
                    Display = FKQueueGroup[1] + " - " + FKQueueGroup[2]
                });

                reportParam.Add(new Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "FKTeam",
                    IsFilter = false,
                    Value = FKTeam[0],
                    Display = FKTeam[1]
                });

                reportParam.Add(new Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "DisableExtendedHours",
                    IsFilter = false,
                    Value = Conversions.ToString(chkExtendedHoursDisabled.Checked)
                });

                // ExtendedEnd carries the list position of the chosen extended hour rather than
                // the item's value.
                reportParam.Add(new Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "ExtendedEnd",
                    IsFilter = false,
                    Value = Conversions.ToString(cboExtendedHours.SelectedIndex),
                    Display = cboExtendedHours.Text
                });

            }
            else if (Conversions.ToDouble(HttpContext.Current.Request.QueryString["FKReport"]) == 502d)
            {
                Dictionary<int, string> FlexSelections = this.ucDevices.GetSelectedDevicesForFlex();
                // For report 502 the keys are 11 and 3, and the display joins the third and fourth
                // fields, so "a|b|c|d" gives Value "a" and Display "c - d".
                string[] FKQueue = FlexSelections[11].Split('|');
                string[] FKAgentGroup = FlexSelections[3].Split('|');

                reportParam.Add(new Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "FKQueue",
                    IsFilter = false,
                    Value = FKQueue[0],
                    Display = FKQueue[2] + " - " + FKQueue[3]
                });

                reportParam.Add(new Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "FKAgentGroup",
                    IsFilter = false,
                    Value = FKAgentGroup[0],
                    Display = FKAgentGroup[2] + " - " + FKAgentGroup[3]
                });
            }

            else if (Conversions.ToDouble(HttpContext.Current.Request.QueryString["FKReport"]) == 513d)
            {
                // Report 513 sends up to five queue groups as FKQueueGroup1 to FKQueueGroup5 in
                // the dictionary's enumeration order. Selections past the fifth are not sent, and
                // at least one is needed because the first is read unconditionally.
                Dictionary<Guid, String> FlexSelections = this.ucDevices.GetSelectedDevices();
                reportParam.Add(new Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "FKQueueGroup1",
                    IsFilter = false,
                    Value = FlexSelections.Keys.ElementAt(0).ToString(),
                    Display = FlexSelections.Values.ElementAt(0)
                });
                if (FlexSelections.Count > 1)
                    reportParam.Add(new Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "FKQueueGroup2",
                    IsFilter = false,
                    Value = FlexSelections.Keys.ElementAt(1).ToString(),
                    Display = FlexSelections.Values.ElementAt(1)
                });
                if (FlexSelections.Count > 2)
                    reportParam.Add(new Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "FKQueueGroup3",
                    IsFilter = false,
                    Value = FlexSelections.Keys.ElementAt(2).ToString(),
                    Display = FlexSelections.Values.ElementAt(2)
                });
                if (FlexSelections.Count > 3)
                    reportParam.Add(new Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "FKQueueGroup4",
                    IsFilter = false,
                    Value = FlexSelections.Keys.ElementAt(3).ToString(),
                    Display = FlexSelections.Values.ElementAt(3)
                });
                if (FlexSelections.Count > 4)
                    reportParam.Add(new Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "FKQueueGroup5",
                    IsFilter = false,
                    Value = FlexSelections.Keys.ElementAt(4).ToString(),
                    Display = FlexSelections.Values.ElementAt(4)
                });
            }
            else if (mDeviceType != DeviceTypes.System)
            {
                // Every other non-System report sends the single device passed in; System reports
                // send no device parameter.
                reportParam.Add(new Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "FKDevice",
                    IsFilter = false,
                    Value = DeviceID,
                    Display = DeviceName
                });
            }

            // Both time bounds are sent as the selected interval keys, high bound first.
            if (mSelectedRdlDoc.SupportsStartEndTimes)
            {
                reportParam.Add(new Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "FKHighTimeInterval",
                    IsFilter = false,
                    Value = cboEndInterval.SelectedValue,
                    Display = cboEndInterval.SelectedItem.Text
                });

                reportParam.Add(new Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "FKLowTimeInterval",
                    IsFilter = false,
                    Value = cboStartInterval.SelectedValue,
                    Display = cboStartInterval.SelectedItem.Text
                });
            }

            //The include days are sent starting from Monday and going to Sunday
            if (mSelectedRdlDoc.SupportsDaysOfWeek)
            {
                // Example: with list item 0 unchecked and items 1 to 6 checked the string is
                // "1,1,1,1,1,1,0"; the list must hold at least seven items.
                string sIncludeDays = string.Format("{0},{1},{2},{3},{4},{5},{6}", Convert.ToInt16(listChkDays.Items[1].Selected), Convert.ToInt16(listChkDays.Items[2].Selected), Convert.ToInt16(listChkDays.Items[3].Selected), Convert.ToInt16(listChkDays.Items[4].Selected), Convert.ToInt16(listChkDays.Items[5].Selected), Convert.ToInt16(listChkDays.Items[6].Selected), Convert.ToInt16(listChkDays.Items[0].Selected));
                reportParam.Add(new Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "IncludeDays",
                    Value = sIncludeDays,
                    Display = sIncludeDays,
                    IsFilter = false
                });
            }

            if (mSelectedRdlDoc.SupportsSorting)
            {
                // Display falls back to the list's Text when no item is selected.
                reportParam.Add(new Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "Sorting",
                    Value = cboSorting.SelectedValue,
                    Display = cboSorting.SelectedItem != null ? cboSorting.SelectedItem.Text : cboSorting.Text,
                    IsFilter = false
                });
            }

            if (mSelectedRdlDoc.SupportsReportPeriod)
            {
                // SelectedItem is read without a null check, relying on BindReportPeriodInterval
                // having preselected the first interval.
                reportParam.Add(new Configuration.BusinessObjects.Reporting.ReportParameter()
                {
                    Name = "FKReportPeriodInterval",
                    Value = rdoReportPeriodInteval.SelectedValue,
                    Display = rdoReportPeriodInteval.SelectedItem.Text,
                    IsFilter = false
                });
            }

            return reportParam;
        }

        //Method used to prepare MyReport object for subbmit (it will take care of mapping)

        /// <summary>
        /// Builds the report to submit, either on demand or for the active schedule.
        /// </summary>
        /// <param name="aDeviceId">Device ID</param>
        /// <param name="aDeviceName">Device Name</param>
        /// <returns></returns>
        private Configuration.BusinessObjects.Reporting.Report PrepareReportForSubmission(Guid aDeviceId, string aDeviceName, DateTime startDate, DateTime endDate, bool IsMultiSelect)
        {
            // GetReportParameters must run first: it reloads the report and so sets
            // mSelectedReportType, which the following lines read.
            Configuration.BusinessObjects.Reporting.Report myReport = Configuration.BusinessObjects.Reporting.Report.New();

            myReport.ReportParameters = this.GetReportParameters(aDeviceId.ToString(), aDeviceName, IsMultiSelect);

            //Identication credetials
            myReport.RDLDocument = mSelectedReportType.RdlDocument;
            // ReportId is converted through its string form to the integer of the matching
            // ReportIndentifiers member.
            myReport.ReportID = Conversions.ToInteger(Enum.Parse(typeof(jaltaRen.Lookup.ReportIndentifiers), mSelectedReportType.ReportId.ToString()));
            myReport.User = LoginHelper.GetSessionUserKey();
            // New reports start Pending; the print and mail states below are set to Pending or
            // Inactive independently of each other.
            myReport.State = jaltaRen.Lookup.States.Pending;
            myReport.Language = Utility.GetLookupLanguageEnumForSessionLangCode();

            //Timestamp
            myReport.Created = DateTime.Now;
            myReport.LastModified = DateTime.Now;

            myReport.Name = mSelectedReportType.Name;

            if (OnDemand)
            {
                // user is running report using the CustomReports menu
                myReport.Schedule = Guid.Empty;
                myReport.ScheduleName = null;
                // Formatting as a short date and converting back drops the time of day, so the
                // report covers whole days.
                myReport.StartDate = Conversions.ToDate(startDate.ToShortDateString());
                myReport.EndDate = Conversions.ToDate(endDate.ToShortDateString());
                myReport.RequestDate = DateTime.Now;
                myReport.FlatRequestDate = myReport.RequestDate.Date;

                // PrintReport and the mail fields are assigned only when that channel is chosen;
                // otherwise only its state is set to Inactive.
                if (ucMailDistribution.PrintSelected == true)
                {
                    myReport.PrintReport = ucMailDistribution.PrintSelected;
                    myReport.PrintState = jaltaRen.Lookup.States.Pending;
                }
                else
                {
                    myReport.PrintState = jaltaRen.Lookup.States.Inactive;
                }

                if (ucMailDistribution.MailSelected == true)
                {
                    myReport.MailGroup = ucMailDistribution.ContactGroupKey;
                    myReport.MailContact = ucMailDistribution.ContactKey;
                    myReport.MailEmployee = ucMailDistribution.EmployeeKey;
                    myReport.MailSpecificAddress = ucMailDistribution.SpecificEmailAddress;
                    myReport.MailState = jaltaRen.Lookup.States.Pending;
                }
                else
                {
                    myReport.MailState = jaltaRen.Lookup.States.Inactive;
                }
            }
            else
            {
                // user is scheduling a CustomReport
                var activeSchedule = Configuration.BusinessObjects.Reporting.ReportSchedule.GetByID(ScheduledReportsHelper.getSessionActiveScheduleID());

                myReport.Schedule = activeSchedule.ID;
                myReport.ScheduleName = activeSchedule.Name;
                // Scheduled reports carry no dates of their own; the SqlDateTime minimum is the
                // earliest value a SQL Server datetime column accepts, which DateTime.MinValue is
                // not.
                myReport.StartDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                myReport.EndDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                myReport.RequestDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                myReport.FlatRequestDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;

                if (activeSchedule.GetScheduledReportPrintState() != jaltaRen.Lookup.States.Inactive)
                {
                    myReport.PrintReport = activeSchedule.PrintReport;
                    myReport.PrintState = jaltaRen.Lookup.States.Pending;
                }
                else
                {
                    myReport.PrintState = jaltaRen.Lookup.States.Inactive;
                }

                if (activeSchedule.GetScheduledReportMailState() != jaltaRen.Lookup.States.Inactive)
                {
                    myReport.MailGroup = activeSchedule.MailGroup;
                    myReport.MailContact = activeSchedule.MailContact;
                    myReport.MailEmployee = activeSchedule.MailEmployee;
                    myReport.MailSpecificAddress = activeSchedule.MailAddress;
                    myReport.MailState = jaltaRen.Lookup.States.Pending;
                }
                else
                {
                    myReport.MailState = jaltaRen.Lookup.States.Inactive;
                }
            }

            //Specific parameters
            myReport.OutputType = Conversions.ToInteger(rdoRenderTypes.SelectedValue);

            myReport.Validate();
            return myReport;
        }

        #endregion

        #region Common Event Handlers

        /// <summary>
        /// Used to Submit the Report to the Database (Job queue)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void btnSubmit_ServerClick(object sender, EventArgs e)
        {
            // Device selections are read before validation; FKReport is resolved here, and
            // GetReportParameters loads the report again for each submission.
            Dictionary<Guid, string> FlexSelections = ucDevices.GetSelectedDevices();
            Guid DeviceId;
            string DeviceName;
            // Enum.Parse takes the raw query string, so both member names and numeric strings are
            // accepted.
            mSelectedReportType = jaltaRen.Configuration.BusinessObjects.Reporting.ReportType.GetByReportId((ReportIndentifiers)Conversions.ToInteger(Enum.Parse(typeof(ReportIndentifiers), HttpContext.Current.Request.QueryString["FKReport"])));
            mDeviceType = mSelectedReportType.ReportDeviceType;
            // Reports are saved only when validation passes. The redirect below runs only then.
            if (Page.IsValid)
            {
                if (chkPerDay.Checked)
                {
                    // Converting the date to a string and parsing it back keeps only the date
                    // part.
                    DateTime end = DateTime.Parse(DualModeDateSelectorEnd.SelectedDate.Date.ToString());
                    DateTime start = DateTime.Parse(DualModeDateSelectorStart.SelectedDate.Date.ToString());
                    DateTime jour;

                    // Each pass submits with start and jour equal, then start advances a day and
                    // the loop update sets jour to it. Example: a three-day range gives three
                    // passes, each a report whose start and end are the same day, for each
                    // selected device.
                    for (jour = start; DateTime.Compare(jour.Date, end) <= 0; jour = start)
                    {
                        //Loop for each device if FlexSelections > 1
                        if (Conversions.ToDouble(HttpContext.Current.Request.QueryString["FKReport"]) == 513d)
                        {
                            // Report 513 takes its queue groups from GetReportParameters, so no
                            // single device is passed here.
                            Configuration.BusinessObjects.Reporting.Report myReport1 = this.PrepareReportForSubmission(Guid.Empty, string.Empty, start, jour, false);
                            myReport1.Save();
                        }
                        else
                        {
                            foreach (var kvp in FlexSelections)
                            {
                                DeviceId = kvp.Key;
                                DeviceName = kvp.Value;
                                Configuration.BusinessObjects.Reporting.Report myReport1 = this.PrepareReportForSubmission(DeviceId, DeviceName, start, jour, false);
                                myReport1.Save();
                            }
                        }
                        start = start.AddDays(1);
                    }
                }
                else
                {
                    // Without per-day mode the whole range goes into one report per selected
                    // device, or into a single report for report 513 or a System device type.
                    if (mDeviceType != DeviceTypes.System)
                    {
                        if (Conversions.ToDouble(HttpContext.Current.Request.QueryString["FKReport"]) == 513d)
                        {
                            Configuration.BusinessObjects.Reporting.Report myReport = this.PrepareReportForSubmission(Guid.Empty, string.Empty, DualModeDateSelectorStart.SelectedDate.Date, DualModeDateSelectorEnd.SelectedDate.Date, false);
                            myReport.Save();
                        }
                        else
                        {
                            //Loop for each device if FlexSelections > 1
                            foreach (var kvp in FlexSelections)
                            {
                                DeviceId = kvp.Key;
                                DeviceName = kvp.Value;
                                Configuration.BusinessObjects.Reporting.Report myReport = this.PrepareReportForSubmission(DeviceId, DeviceName, DualModeDateSelectorStart.SelectedDate.Date, DualModeDateSelectorEnd.SelectedDate.Date, false);
                                myReport.Save();
                            }
                        }
                    }
                    else
                    {
                        Configuration.BusinessObjects.Reporting.Report myReport = this.PrepareReportForSubmission(Guid.Empty, string.Empty, DualModeDateSelectorStart.SelectedDate.Date, DualModeDateSelectorEnd.SelectedDate.Date, false);
                        myReport.Save();
                    }
                }
            }

            if (!Page.IsValid)
            {
                return;
            }

            // The current URL is encoded and passed as redirecturl, which only the on-demand
            // confirmation page receives.
            string redirectUrl = "&" + "redirecturl" + "=" + HttpUtility.UrlEncode(HttpContext.Current.Request.Url.ToString());
            if (OnDemand)
            {
                // Passing false skips Response.End, so the request is not aborted and the page
                // lifecycle finishes after the redirect header is set.
                Response.Redirect("/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&sectionTitleKey=2" + redirectUrl, false);
            }
            else
            {
                Response.Redirect("/ZENVAFENWeb/webforms/scheduledreports/schedreportsubmitted.aspx?pageTitleKey=42&sectionTitleKey=3", false);
            }


        }
        #endregion
    }
}
