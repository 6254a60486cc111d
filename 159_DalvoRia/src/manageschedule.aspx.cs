/*
 * Code-behind for a web form that creates, edits and deletes a report schedule whose ID is kept in
 * the session, where Guid.Empty stands for a schedule not yet saved. On the first request
 * Page_Load loads the schedule and copies its type into the session. It then picks which
 * distribution panel to show from that type, localizes and binds the controls, and finally copies
 * the schedule's values into them. Later postbacks go to the save, delete, execute-now and
 * report-grid handlers. The mSchedule field carries the schedule between these steps for one
 * request only; saving writes it and then replaces its auto-mailer rows with the devices checked
 * in the grid that matches the schedule type.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace DalvoRia
{
    public class manageschedule : BaseSecurityAccessReporting
    {

        #region Construction and Destruction

        /// <summary>
        /// Subscribes Page_Init and Page_Load to the page's Init and Load events; these are the
        /// only places in the class where those two handlers are attached.
        /// </summary>
        public manageschedule()
        {
            this.Init += new System.EventHandler(Page_Init);
            this.Load += new System.EventHandler(Page_Load);
        }

        #endregion Construction and Destruction

        #region Controls

        protected virtual HtmlAnchor aProperties { get; set; }
        protected virtual HtmlAnchor aDistribution { get; set; }
        protected virtual HtmlGenericControl tabDistribution { get; set; }
        protected virtual HtmlAnchor aReports { get; set; }
        protected virtual HtmlGenericControl tabReports { get; set; }
        protected virtual HtmlGenericControl spnTxtScheduleName { get; set; }
        /// <summary>
        /// Checked by reqFieldScheduleName; its text becomes the schedule name when btnSave_Click
        /// saves.
        /// </summary>
        protected virtual TextBox txtScheduleName { get; set; }
        protected virtual HtmlGenericControl spnRunTime { get; set; }
        protected virtual DropDownList cboRunTime { get; set; }
        protected virtual HtmlGenericControl spnAt { get; set; }
        protected virtual DropDownList cboStartTime { get; set; }
        protected virtual HtmlGenericControl spnTimeSpan { get; set; }

        private DropDownList _cboTimeSpan;
        /// <summary>
        /// The setter moves the SelectedIndexChanged subscription from the old control to the new
        /// one, so reassigning the property does not leave the handler attached twice or on a
        /// discarded list. Every event-wired control property below follows the same
        /// detach-then-attach pattern.
        /// </summary>
        protected virtual DropDownList cboTimeSpan
        {
            get
            {
                return _cboTimeSpan;
            }
            set
            {
                if (_cboTimeSpan != null)
                {
                    _cboTimeSpan.SelectedIndexChanged -= cboTimeSpan_SelectedIndexChanged;
                }
                _cboTimeSpan = value;
                if (_cboTimeSpan != null)
                {
                    _cboTimeSpan.SelectedIndexChanged += cboTimeSpan_SelectedIndexChanged;
                }
            }
        }

        protected virtual HtmlGenericControl spnSelectGivenDate { get; set; }
        /// <summary>
        /// Its SelectedDate is the from date used by the given-start-date time span;
        /// SetFromDataCalendar fills it and btnSave_Click reads it back.
        /// </summary>
        protected virtual global::DualModeDateSelector DualModeDateSelectorStart { get; set; }
        protected virtual HtmlGenericControl cellGivenDateCalendar { get; set; }
        protected virtual HtmlGenericControl spnRunNext { get; set; }
        protected virtual HtmlGenericControl spnRunNextDate { get; set; }
        protected virtual HtmlGenericControl spnStatusMsg { get; set; }
        protected virtual HtmlGenericControl lblAutoDistSchedule { get; set; }
        protected virtual HtmlGenericControl fieldset6120Legend { get; set; }

        private DataGrid _dg6120Schedules;
        /// <summary>
        /// Like dgTeams, dgEmployeeGroups and dgAgentGroups, this grid shares dgs_Init for its page
        /// size and dgDevices_ItemDataBound for pre-checking rows; that handler tells the grids
        /// apart by schedule type and by grid ID.
        /// </summary>
        protected virtual DataGrid dg6120Schedules
        {
            get
            {
                return _dg6120Schedules;
            }
            set
            {
                if (_dg6120Schedules != null)
                {
                    _dg6120Schedules.Init -= dgs_Init;
                    _dg6120Schedules.ItemDataBound -= dgDevices_ItemDataBound;
                }
                _dg6120Schedules = value;
                if (_dg6120Schedules != null)
                {
                    _dg6120Schedules.Init += dgs_Init;
                    _dg6120Schedules.ItemDataBound += dgDevices_ItemDataBound;
                }
            }
        }

        protected virtual HtmlGenericControl Div1 { get; set; }
        protected virtual CheckBox chkBoxSelectAll6120Schedules { get; set; }
        protected virtual HtmlGenericControl htmltbl6120AutoMailerDistribution { get; set; }
        protected virtual HtmlGenericControl lblAgentAutoMailer { get; set; }
        /// <summary>
        /// Its item order matches DevicesForAgentMailer: btnSave_Click reads the selected index to
        /// choose a device grid, and dgDevices_ItemDataBound sets it from the saved selection.
        /// </summary>
        protected virtual RadioButtonList rdbListAgentMailerDeviceSelection { get; set; }
        protected virtual HtmlGenericControl lblColumnHeaderInclude { get; set; }
        protected virtual HtmlGenericControl lblColumnHeaderReporting { get; set; }
        protected virtual HtmlGenericControl lblColumnHeaderName { get; set; }

        private DataGrid _dgTeams;
        protected virtual DataGrid dgTeams
        {
            get
            {
                return _dgTeams;
            }
            set
            {
                if (_dgTeams != null)
                {
                    _dgTeams.Init -= dgs_Init;
                    _dgTeams.ItemDataBound -= dgDevices_ItemDataBound;
                }
                _dgTeams = value;
                if (_dgTeams != null)
                {
                    _dgTeams.Init += dgs_Init;
                    _dgTeams.ItemDataBound += dgDevices_ItemDataBound;
                }
            }
        }

        private DataGrid _dgEmployeeGroups;
        protected virtual DataGrid dgEmployeeGroups
        {
            get
            {
                return _dgEmployeeGroups;
            }
            set
            {
                if (_dgEmployeeGroups != null)
                {
                    _dgEmployeeGroups.Init -= dgs_Init;
                    _dgEmployeeGroups.ItemDataBound -= dgDevices_ItemDataBound;
                }
                _dgEmployeeGroups = value;
                if (_dgEmployeeGroups != null)
                {
                    _dgEmployeeGroups.Init += dgs_Init;
                    _dgEmployeeGroups.ItemDataBound += dgDevices_ItemDataBound;
                }
            }
        }

        private DataGrid _dgAgentGroups;
        protected virtual DataGrid dgAgentGroups
        {
            get
            {
                return _dgAgentGroups;
            }
            set
            {
                if (_dgAgentGroups != null)
                {
                    _dgAgentGroups.Init -= dgs_Init;
                    _dgAgentGroups.ItemDataBound -= dgDevices_ItemDataBound;
                }
                _dgAgentGroups = value;
                if (_dgAgentGroups != null)
                {
                    _dgAgentGroups.Init += dgs_Init;
                    _dgAgentGroups.ItemDataBound += dgDevices_ItemDataBound;
                }
            }
        }

        protected virtual HtmlGenericControl divGrid { get; set; }
        protected virtual CheckBox chkSelectAllInCurrentGrid { get; set; }
        protected virtual HtmlGenericControl htmltblAgentAutoMailerDistribution { get; set; }
        /// <summary>
        /// Mail and print settings of Standard schedules pass through this control both ways:
        /// SetMailDistributionSettings and SetAllSchedulePropertiesToUI fill it, and btnSave_Click
        /// reads it.
        /// </summary>
        protected virtual ReportDistributionSettings ucMailDistribution { get; set; }
        protected virtual HtmlGenericControl htmltblStandardDistribution { get; set; }

        private DataGrid _grdReports;
        /// <summary>
        /// The reports grid is the only grid wired for sorting, paging and per-row delete commands;
        /// its ItemDataBound handler fills the name and device cells that SortReports also orders
        /// by.
        /// </summary>
        protected virtual DataGrid grdReports
        {
            get
            {
                return _grdReports;
            }
            set
            {
                if (_grdReports != null)
                {
                    _grdReports.ItemDataBound -= grdReports_ItemDataBound;
                    _grdReports.SortCommand -= grdReports_SortCommand;
                    _grdReports.Init -= dgs_Init;
                    _grdReports.DeleteCommand -= grdReports_DeleteCommand;
                    _grdReports.PageIndexChanged -= grdReports_PageIndexChanged;
                }
                _grdReports = value;
                if (_grdReports != null)
                {
                    _grdReports.ItemDataBound += grdReports_ItemDataBound;
                    _grdReports.SortCommand += grdReports_SortCommand;
                    _grdReports.Init += dgs_Init;
                    _grdReports.DeleteCommand += grdReports_DeleteCommand;
                    _grdReports.PageIndexChanged += grdReports_PageIndexChanged;
                }
            }
        }

        protected virtual HtmlGenericControl spnTotalMessage { get; set; }
        protected virtual HtmlGenericControl spnTotalNumber { get; set; }
        /// <summary>
        /// Page_Load clears this checkbox on every request.
        /// </summary>
        protected virtual CheckBox chkToggleMarked { get; set; }

        private Button _btnDeleteSelected;
        protected virtual Button btnDeleteSelected
        {
            get
            {
                return _btnDeleteSelected;
            }
            set
            {
                if (_btnDeleteSelected != null)
                {
                    _btnDeleteSelected.Click -= btnDeleteSelected_Click;
                }
                _btnDeleteSelected = value;
                if (_btnDeleteSelected != null)
                {
                    _btnDeleteSelected.Click += btnDeleteSelected_Click;
                }
            }
        }

        protected virtual UpdatePanel pnlSortScheduleReports { get; set; }
        protected virtual HyperLink lnkMainMenu { get; set; }
        protected virtual HyperLink spnManageSchedule { get; set; }
        protected virtual HyperLink lnkAddReport { get; set; }

        private Button _btnSave;
        protected virtual Button btnSave
        {
            get
            {
                return _btnSave;
            }
            set
            {
                if (_btnSave != null)
                {
                    _btnSave.Click -= btnSave_Click;
                }
                _btnSave = value;
                if (_btnSave != null)
                {
                    _btnSave.Click += btnSave_Click;
                }
            }
        }

        private Button _linkExecuteNow;
        protected virtual Button linkExecuteNow
        {
            get
            {
                return _linkExecuteNow;
            }
            set
            {
                if (_linkExecuteNow != null)
                {
                    _linkExecuteNow.Click -= linkExecuteNow_Click;
                }
                _linkExecuteNow = value;
                if (_linkExecuteNow != null)
                {
                    _linkExecuteNow.Click += linkExecuteNow_Click;
                }
            }
        }

        private Button _btnDelete;
        protected virtual Button btnDelete
        {
            get
            {
                return _btnDelete;
            }
            set
            {
                if (_btnDelete != null)
                {
                    _btnDelete.Click -= btnDelete_Click;
                }
                _btnDelete = value;
                if (_btnDelete != null)
                {
                    _btnDelete.Click += btnDelete_Click;
                }
            }
        }

        protected virtual RequiredFieldValidator reqFieldScheduleName { get; set; }
        protected virtual CustomValidator valContactSelection { get; set; }
        protected virtual ValidationSummary validationSummarySchedule { get; set; }
        protected virtual HtmlGenericControl tblMain { get; set; }

        #endregion Controls

        #region Attribute Getters and Setters

        /// <summary>
        /// The as-cast yields null instead of throwing when the current profile is not a
        /// DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return HttpContext.Current.Profile as System.Web.Profile.DefaultProfile;
            }
        }
        /// <summary>
        /// This is a direct cast, so it throws InvalidCastException if the running application
        /// object is not of the ASP.global_asax type.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)HttpContext.Current.ApplicationInstance;
            }
        }
        /// <summary>
        /// Wraps the base master page into our master page type.
        /// This gives us easy access to the namespaced attributes and functionality.
        /// Use this rather than casting the Page.Master manually.
        /// </summary>
        public new MasterPage Master
        {
            // Returns null when the page's master is of another type; the header setters in
            // SetUpFormLanguage and SetAllSchedulePropertiesToUI would then throw
            // NullReferenceException.
            get
            {
                return base.Master as MasterPage;
            }
        }
        #endregion Attribute Getters and Setters

        #region Methods' Block

        /// <summary>
        /// The values equal the item indexes of rdbListAgentMailerDeviceSelection.
        /// dgDevices_ItemDataBound assigns them as SelectedIndex, and btnSave_Click reads index 0
        /// as agent groups, 1 as employee groups and any other index as teams.
        /// </summary>
        protected enum DevicesForAgentMailer
        {
            AgentGroups = 0,
            EmployeeGroups = 1,
            Teams = 2
        }

        /// <summary>
        /// Column positions shared by the device and schedule grids. Only Pkey (column 0) is read
        /// here, by GetSelectedItems, to collect the keys of checked rows.
        /// </summary>
        protected enum DeviceColPos
        {
            Pkey = 0,
            CheckBox = 1,
            Reporting = 2,
            Name = 3
        }

        /// <summary>
        /// Server IDs of the row checkboxes that GetSelectedItems and dgDevices_ItemDataBound look
        /// up with FindControl. They must match the checkbox IDs in the grid templates; if they do
        /// not, both methods find no checkbox and skip the row.
        /// </summary>
        private const string AGENTGR_CHKBOX_NAME = "chkAgentGroupPkey";
        private const string EMPLOYEE_EMAIL_CHECKBOX = "chkEmployeeEmail";
        private const string EMPGR_CHKBOX_NAME = "chkEmployeeGroupPkey";
        private const string TEAM_CHKBOX_NAME = "chkteampkey";
        private const string SCHEDULE_CHKBOX_NAME = "chk6120SchedPkey";

        /// <summary>
        /// Column indexes of grdReports, counted from zero in markup order. The row handlers and
        /// Grid_SetTextPropertiesForLanguage index Columns and Cells with these values, so
        /// reordering the grid's columns means reordering this enum. Header cells 1 to 4 are
        /// ReportName, MediaServerName, ReportingNumber and DeviceName.
        /// </summary>
        private enum GRID_CELL_POSITIONS
        {
            gcp_Pkey = 0,
            gcp_ReportName,
            gcp_MediaServerName,
            gcp_ReportingNumber,
            gcp_DeviceName,
            gcp_Delete,
            gcp_Mark,
            gcp_FKNodeFamily,
            gcp_IsAutoDistribution
        }

        /// <summary>
        /// Sort keys that SortReports compares with the column SortExpression. ReportTitle and any
        /// unmatched key, such as the initial ReportName, both order by the report's Name.
        /// </summary>
        private const string ReportTypeSortExpression = "ReportTitle";
        private const string MediaServerNameSortExpression = "MediaServerName";
        private const string ReportingNumberSortExpression = "Reporting";
        private const string DeviceNameSortExpression = "DeviceName";

        /// <summary>
        /// The schedule being edited, held for the current request only. LoadScheduleAndSetType
        /// sets it on the first request, and btnSave_Click or btnDelete_Click set it on their
        /// postbacks. On any other postback it stays null, which dgDevices_ItemDataBound checks
        /// before pre-checking rows.
        /// </summary>
        private ReportSchedule mSchedule;


        /// <summary>
        /// Initial sort key, written into view state on the first request; later requests read the
        /// key from view state instead.
        /// </summary>
        private string mDefaultSortExpression;
        private int mReportsCount = 0;
        private string mSaveScheduleMessage;

        #region Methods
        #region Page_Init
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }
        private void Page_Init(System.Object sender, System.EventArgs e)
        {
            //CODEGEN: This method call is required by the Web Forms Designer
            //Do not modify it using the code editor.
            this.InitializeComponent();
        }
        #endregion
        #region Page_Load

        /// <summary>
        /// On every request the status message is hidden and the toggle checkbox cleared, so the
        /// message shows only on the postback where btnSave_Click makes it visible. All other setup
        /// runs on the first request only, and its order matters. The schedule and its type must be
        /// in place before the calendar, the distribution panels and the grid use them. SortKey
        /// must be in view state before SetUpFormLanguage binds the reports grid, and the lists
        /// must be bound before SetAllSchedulePropertiesToUI and CheckTimeSpan select items in
        /// them.
        /// </summary>
        private void Page_Load(System.Object sender, System.EventArgs e)
        {
            spnStatusMsg.Visible = false;

            chkToggleMarked.Checked = false;

            if (!IsPostBack)
            {
                // An existing schedule is loaded into mSchedule here, and its type copied into the
                // session, before any later step reads either of them.
                if (!IsCreateNewSchedule())
                {
                    RemoveAddReportsOnclick();

                    LoadScheduleAndSetType();
                    SetMailDistributionSettings();
                }
                else
                {
                    // While the session holds no schedule ID, the add-report link only shows an
                    // alert and cancels the click. btnSave_Click removes this onclick once the
                    // schedule has been saved.
                    lnkAddReport.Attributes.Add("onclick", "alert('" + ClientCodeHelper.ReplaceCharsWithJScriptEscape(ResourceHelper.getResString(1189)) + "');window.event.returnValue=false;");
                }
                // The reports tab is disabled for a new schedule, and
                // ToggleWidgetStateForNewSchedule then disables the delete, add-report and
                // execute-now controls in the same case.
                tabReports.Disabled = IsCreateNewSchedule();
                ToggleWidgetStateForNewSchedule();

                // sort reports by name initially
                mDefaultSortExpression = "ReportName";

                // For an existing schedule this reads mSchedule, so it must run after
                // LoadScheduleAndSetType.
                SetFromDataCalendar();

                // Reads the schedule type from the session, which LoadScheduleAndSetType has just
                // set for an existing schedule. For a new schedule it uses whatever type the
                // session already holds. Binding the device grids here also pre-checks their rows
                // through dgDevices_ItemDataBound, using mSchedule.
                SetUIForScheduleType();

                // These empty onclick values are placeholders. SetUpFormLanguage replaces the one
                // on btnDeleteSelected with a confirmation call, and btnDelete keeps the empty
                // value.
                btnDelete.Attributes.Add("onclick", "");
                btnDeleteSelected.Attributes.Add("onclick", "");
                //sorting
                this.ViewState.Add("SortKey", mDefaultSortExpression);
                // The leading space is part of the value. SortReports compares against " ASC" and
                // " DESC" exactly, so plain "ASC" would match neither and leave the reports
                // unsorted.
                this.ViewState.Add("SortOrder", " ASC");

                // Set before SetUpFormLanguage so the strongly typed resource lookups there
                // resolve in the session's language. It is set only on this first request.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Utility.getSessionLangCode());

                // Binds the start-time list before SetAllSchedulePropertiesToUI selects an item in
                // it by index.
                BindStartIntervals();

                SetUpFormLanguage();

                if (!IsCreateNewSchedule())
                {
                    // Runs after SetUpFormLanguage because that method binds the run-time and
                    // time-span lists whose SelectedIndex is set here.
                    SetAllSchedulePropertiesToUI();
                }

                // For a new schedule the calendar's visibility comes from the time-span list's
                // default selected item; for an existing one this repeats the check
                // SetAllSchedulePropertiesToUI already made.
                CheckTimeSpan();
            }
        }

        /// <summary>
        /// Sets the mail distribution controls with the values from the current schedule.
        /// </summary>
        private void SetMailDistributionSettings()
        {
            // Reads the type that LoadScheduleAndSetType has just stored in the session. For
            // Regular and SpecificSchedule schedules the mail control is left untouched;
            // SetUIForScheduleType shows the auto-mailer panels for those types instead.
            jaltaRen.Lookup.ReportScheduleTypes scheduleType = ScheduledReportsHelper.getSessionActiveScheduleType();

            // only update if the current schedule is loaded and the schedule type is "standard"
            if (mSchedule != null && scheduleType == jaltaRen.Lookup.ReportScheduleTypes.Standard)
            {
                this.ucMailDistribution.PrintSelected = mSchedule.PrintReport;

                this.ucMailDistribution.ContactGroupKey = mSchedule.MailGroup;
                this.ucMailDistribution.EmployeeKey = mSchedule.MailEmployee;
                this.ucMailDistribution.ContactKey = mSchedule.MailContact;
                this.ucMailDistribution.SpecificEmailAddress = mSchedule.MailAddress;
            }
        }


        /// <summary>
        /// Sets the from date selector to today for a new schedule, or to the from date of the current schedule
        /// </summary>
        private void SetFromDataCalendar()
        {
            // The branch depends on the session ID. After btnSave_Click stores a new ID, this
            // takes the existing-schedule branch and reads mSchedule.FromDate, so mSchedule must
            // be non-null at that point.
            if (IsCreateNewSchedule())
            {
                DualModeDateSelectorStart.SelectedDate = System.DateTime.Now.Date;
            }
            else
            {
                DualModeDateSelectorStart.SelectedDate = mSchedule.FromDate;
                // Only this time span switches the selector into its from-given-date-to-today
                // mode; other spans leave the mode flag as it was.
                if (mSchedule.ScheduleTimeSpan == jaltaRen.Lookup.TimeSpans.FromGivenStartDateToCurrentDate)
                {
                    DualModeDateSelectorStart.FromGivenStartDateToCurrentDate = true;
                }
            }
        }
        #region RemoveAddReportsOnclick
        /// <summary>
        /// used for removing the onclick attribute of btnAddreports so that the modelessdialog gets called onclick
        /// </summary>
        private void RemoveAddReportsOnclick()
        {
            // Attributes of a web control persist in view state, so the alert added on the first
            // request for a new schedule stays on the link until it is removed here.
            this.lnkAddReport.Attributes.Remove("onclick");
        }
        #endregion
        /// <summary>
        /// Sets InnerHtml, so any markup in sMsg is rendered as markup.
        /// </summary>
        private void WriteStatusMsg(string sMsg)
        {
            spnStatusMsg.InnerHtml = sMsg;
        }

        /// <summary>
        /// Ties the three controls to the session ID: they are disabled while the ID is Guid.Empty
        /// and enabled otherwise. btnSave_Click calls this after saving, so a newly created
        /// schedule has them enabled in the same response.
        /// </summary>
        private void ToggleWidgetStateForNewSchedule()
        {
            this.btnDelete.Enabled = !IsCreateNewSchedule();
            this.lnkAddReport.Enabled = this.btnDelete.Enabled;
            this.linkExecuteNow.Enabled = this.btnDelete.Enabled;
        }

        /// <summary>
        /// Bind Run time to the dropdownlist
        /// </summary>
        private void BindRunTimes()
        {
            // Item text comes from RunTimeDescription. SetAllSchedulePropertiesToUI expects the
            // items to be ordered so that the run time with value n sits at index n - 1.
            cboRunTime.DataSource = LookupHelper.getAllRunTime();
            cboRunTime.DataTextField = "RunTimeDescription";
            cboRunTime.DataBind();
        }

        /// <summary>
        /// Bind TimeSpans to the dropdownlist
        /// </summary>
        private void BindTimeSpans()
        {
            // Item text comes from TimeSpanDescription. As with run times,
            // SetAllSchedulePropertiesToUI expects the time span with value n at index n - 1.
            cboTimeSpan.DataSource = LookupHelper.getAllTimeSpans();
            cboTimeSpan.DataTextField = "TimeSpanDescription";
            cboTimeSpan.DataBind();
        }


        private void BindStartIntervals()
        {
            // The intervals are read through the configured connection string.
            // SetAllSchedulePropertiesToUI selects an item using StartInterval as the index, while
            // btnSave_Click stores the selected item's value. Value and index must therefore
            // coincide: first item value 0, second value 1, and so on.
            System.Data.DataTable dt = jaltaRen.Lookup.Utility.getAllTimeIntervals(SiteConfig.getConnectionString());
            cboStartTime.DataSource = dt;
            cboStartTime.DataBind();
        }
        #endregion Page_Load
        #endregion Methods

        #region Localize

        /*
       Function used to set all the literals on the page
     * sets all the textstrings and labels to the language of the logged in user
       */
        public void SetUpFormLanguage()
        {
            // Device Selection   		
            chkBoxSelectAll6120Schedules.Text = Resources.ZENVAFENWebstrings._129;
            // Both select-all checkboxes, for the schedule grid and the device grids, get the same
            // caption.
            chkSelectAllInCurrentGrid.Text = Resources.ZENVAFENWebstrings._129;
            lblColumnHeaderInclude.InnerHtml = Resources.ZENVAFENWebstrings._2060;
            lblColumnHeaderReporting.InnerHtml = Resources.ZENVAFENWebstrings._117;
            lblColumnHeaderName.InnerHtml = Resources.ZENVAFENWebstrings._119;
            lblAgentAutoMailer.InnerHtml = Resources.ZENVAFENWebstrings._2059;


            lblAutoDistSchedule.InnerHtml = Resources.ZENVAFENWebstrings._2054;
            fieldset6120Legend.InnerHtml = Resources.ZENVAFENWebstrings._2058;

            // The radio list must hold at least three items, or these lines throw
            // ArgumentOutOfRangeException. Their order matches DevicesForAgentMailer.
            this.rdbListAgentMailerDeviceSelection.Items[0].Text = Resources.ZENVAFENWebstrings._94;
            this.rdbListAgentMailerDeviceSelection.Items[1].Text = Resources.ZENVAFENWebstrings._102;
            this.rdbListAgentMailerDeviceSelection.Items[2].Text = Resources.ZENVAFENWebstrings._104;

            // Page Title
            this.Title = Resources.ZENVAFENWebstrings._359;
            this.Master.PageheaderControlSectionName = Resources.ZENVAFENWebstrings._42;// Reports
            this.Master.PageheaderControlTitle = Resources.ZENVAFENWebstrings._359;


            // For an existing schedule this branch also loads and binds the reports grid with the
            // sort key from view state, so Page_Load must store SortKey before calling this
            // method.
            if (this.IsCreateNewSchedule())
            {
                this.Master.RightHandText = Resources.ZENVAFENWebstrings._380; // New Schedule
                // The next-run span shows the same fixed text as the header, instead of a date,
                // while no schedule has been saved.
                this.SetNextRunDateToUI(Resources.ZENVAFENWebstrings._380); // New Schedule
            }
            else
            {
                this.SetNextRunDateToUI();
                this.Grid_SetTextPropertiesForLanguage();
                this.Grid_SetDataSource(this.ViewState["SortKey"].ToString());
                this.Grid_DataBind();
            }

            aProperties.InnerText = Resources.ZENVAFENWebstrings._372;
            aDistribution.InnerText = Resources.ZENVAFENWebstrings._373;
            aReports.InnerText = Resources.ZENVAFENWebstrings._385;

            // Properties Section 
            this.spnTxtScheduleName.InnerHtml = Resources.ZENVAFENWebstrings._374;
            this.spnRunTime.InnerHtml = Resources.ZENVAFENWebstrings._375;
            this.spnAt.InnerHtml = Resources.ZENVAFENWebstrings._376;
            this.spnTimeSpan.InnerHtml = Resources.ZENVAFENWebstrings._377;
            this.spnRunNext.InnerHtml = Resources.ZENVAFENWebstrings._378;
            this.spnStatusMsg.InnerText = Resources.ZENVAFENWebstrings._387;
            this.btnSave.Text = Resources.ZENVAFENWebstrings._191;
            this.linkExecuteNow.Text = Resources.ZENVAFENWebstrings._382;
            this.btnDelete.Text = Resources.ZENVAFENWebstrings._116;

            // LINKS - breadcrumb navigate path
            ScheduledReportsHelper.SetNavPageLinkText(this.lnkMainMenu, this.spnManageSchedule, this.lnkAddReport);

            this.reqFieldScheduleName.ErrorMessage = Resources.ZENVAFENWebstrings._390;
            this.validationSummarySchedule.HeaderText = Resources.ZENVAFENWebstrings._241;

            this.chkToggleMarked.Text = Resources.ZENVAFENWebstrings._417;
            this.btnDeleteSelected.Text = Resources.ZENVAFENWebstrings._418;
            // The client script block that defines the variable deleteMessage is registered under
            // the page type and the key confirmMessage, and only if no block with that key is
            // already registered.
            if (!this.ClientScript.IsClientScriptBlockRegistered("confirmMessage"))
            {
                string clientStartupScript = "<script type=\"text/javascript\">var deleteMessage = '"
                        + ResourceHelper.getResString(386) + "';</script>";
                Type cstype = this.GetType();
                this.ClientScript.RegisterClientScriptBlock(cstype, "confirmMessage", clientStartupScript);
            }

            // Overwrites the empty onclick that Page_Load put on this button. Because the handler
            // returns ConfirmDelete's result, a false result cancels the postback.
            btnDeleteSelected.Attributes["onclick"] = "return ConfirmDelete('" + ResourceHelper.getResString(419) + "');";

            spnTotalMessage.InnerHtml = Resources.ZENVAFENWebstrings._425;

            // The run-time and time-span lists are bound last, so any caller that sets their
            // SelectedIndex must run after this method.
            BindRunTimes();
            BindTimeSpans();

        }
        #endregion Localize

        #region dgReports methods
        #region IsCreateNewSchedule
        /// <summary>
        /// Returns true if the currently active schedule is a new, empty schedule
        /// </summary>
        private bool IsCreateNewSchedule()
        {
            // Guid.Empty in the session marks the new-schedule case. btnSave_Click replaces it
            // with the new schedule's ID and btnDelete_Click resets it, so the result can change
            // within one request after either call.
            return ScheduledReportsHelper.getSessionActiveScheduleID().Equals(Guid.Empty);
        }
        #endregion

        #region AutoDistribution

        /// <summary>
        /// Turns each key string into an AutoMailer row for the session's schedule, with the given
        /// device type. Each entry must be Guid text, or the Guid constructor throws
        /// FormatException. An empty list yields an empty collection, and btnSave_Click then only
        /// removes the old rows. The session ID must already be the saved schedule's ID, which is
        /// why btnSave_Click stores it before calling this method.
        /// </summary>
        private AutoMailerCollection LoadDevicesAsAutoMailers(System.Collections.ArrayList selected, int deviceType)
        {
            AutoMailerCollection returnCollection = new AutoMailerCollection();

            string id;
            AutoMailer mailer;

            foreach (object oId in selected)
            {
                id = oId.ToString();
                mailer = AutoMailer.New();
                mailer.DeviceID = new Guid(id);
                mailer.DistributionDeviceType = deviceType;
                mailer.ScheduleID = ScheduledReportsHelper.getSessionActiveScheduleID();
                returnCollection.Add(mailer);
            }

            return returnCollection;
        }
        #endregion AutoDistribution

        #region Schedule

        /// <summary>
        /// The steps run in this order: obtain the schedule (creating one and storing its ID in the
        /// session if none exists), copy the form values into it, collect the checked devices, save
        /// the schedule, replace its auto-mailer rows, then refresh the form. For Standard
        /// schedules dbcommiter stays null, so their auto-mailer rows are left alone.
        /// </summary>
        private void btnSave_Click(System.Object sender, System.EventArgs e)
        {
            ScheduledReportsControllerVB schedController = new ScheduledReportsControllerVB();
            AutoMailerCollection dbcommiter = null;

            #region Create or Load Schedule

            // if the current schedule is the "new schedule", then we need to create a new one
            // otherwise we just need to load the one that is selected
            if (this.IsCreateNewSchedule())
            {
                // Storing the new ID at once makes IsCreateNewSchedule false for the rest of the
                // request. It also gives the auto-mailer rows and SetFromDataCalendar the new
                // schedule's ID.
                mSchedule = jaltaRen.Configuration.BusinessObjects.Reporting.ReportSchedule.New();
                ScheduledReportsHelper.setSessionActiveScheduleID(this.mSchedule.ID);
            }
            else
            {
                mSchedule = jaltaRen.Configuration.BusinessObjects.Reporting.ReportSchedule.GetByID(ScheduledReportsHelper.getSessionActiveScheduleID());
            }
            #endregion

            #region Organize Data Values

            ReportSchedule thisSchedule = mSchedule;
            thisSchedule.User = LoginHelper.GetSessionUserKey();
            thisSchedule.Name = txtScheduleName.Text;
            // List values are parsed as integers and cast to the enum types; int.Parse throws
            // FormatException if an item's value is not numeric.
            thisSchedule.RunTime = (jaltaRen.Lookup.RunTimes)int.Parse(cboRunTime.SelectedItem.Value);
            thisSchedule.StartInterval = int.Parse(cboStartTime.SelectedValue);
            thisSchedule.ScheduleTimeSpan = (jaltaRen.Lookup.TimeSpans)int.Parse(cboTimeSpan.SelectedItem.Value);
            thisSchedule.ScheduleType = (int)ScheduledReportsHelper.getSessionActiveScheduleType();

            // The next run date is computed from the run time and start interval only; the time
            // span and from date do not take part.
            thisSchedule.RunNextDate = schedController.CalculateRunNextDate(thisSchedule.RunTime,thisSchedule.StartInterval);

            System.Collections.ArrayList selectedSchedules = new System.Collections.ArrayList();
            DataGrid grid;
            // Index 0 means agent groups and 1 employee groups; any other index, including -1 when
            // nothing is selected, falls through to teams.
            if (thisSchedule.ScheduleType == (int)jaltaRen.Lookup.ReportScheduleTypes.Regular)
            {
                if (rdbListAgentMailerDeviceSelection.SelectedIndex == 0)
                {
                    grid = dgAgentGroups;
                    selectedSchedules = GetSelectedItems(ref grid, AGENTGR_CHKBOX_NAME);
                    dbcommiter = LoadDevicesAsAutoMailers(selectedSchedules, (int)jaltaRen.Lookup.DeviceTypes.AgentGroup);
                }
                else if (rdbListAgentMailerDeviceSelection.SelectedIndex == 1)
                {
                    grid = dgEmployeeGroups;
                    selectedSchedules = GetSelectedItems(ref grid, EMPGR_CHKBOX_NAME);
                    dbcommiter = LoadDevicesAsAutoMailers(selectedSchedules, (int)jaltaRen.Lookup.DeviceTypes.EmployeeGroup);
                }
                else
                {
                    grid = dgTeams;
                    selectedSchedules = GetSelectedItems(ref grid, TEAM_CHKBOX_NAME);
                    dbcommiter = LoadDevicesAsAutoMailers(selectedSchedules, (int)jaltaRen.Lookup.DeviceTypes.Team);
                }
            }
            else if (thisSchedule.ScheduleType == (int)jaltaRen.Lookup.ReportScheduleTypes.SpecificSchedule)
            {
                grid = dg6120Schedules;
                selectedSchedules = GetSelectedItems(ref grid, SCHEDULE_CHKBOX_NAME);
                dbcommiter = LoadDevicesAsAutoMailers(selectedSchedules, (int)jaltaRen.Lookup.DeviceTypes.WFSSchedule);
            }

            // The from date is written only for the given-start-date span. For any other span the
            // schedule keeps the FromDate it already had.
            if (thisSchedule.ScheduleTimeSpan == jaltaRen.Lookup.TimeSpans.FromGivenStartDateToCurrentDate)
            {
                thisSchedule.FromDate = this.DualModeDateSelectorStart.SelectedDate;
            }
            #endregion

            #region Mail Distribution
            thisSchedule.PrintReport = this.ucMailDistribution.PrintSelected;
            // When mail is not selected, the mail targets are reset to Guid.Empty and an empty
            // address, so turning mail off clears the stored recipients. The print flag above is
            // saved in both cases.
            if (this.ucMailDistribution.MailSelected)
            {
                thisSchedule.MailGroup = this.ucMailDistribution.ContactGroupKey;
                thisSchedule.MailContact = this.ucMailDistribution.ContactKey;
                thisSchedule.MailAddress = this.ucMailDistribution.SpecificEmailAddress;
                thisSchedule.MailEmployee = this.ucMailDistribution.EmployeeKey;
            }
            else
            {
                thisSchedule.MailGroup = Guid.Empty;
                thisSchedule.MailContact = Guid.Empty;
                thisSchedule.MailAddress = string.Empty;
                thisSchedule.MailEmployee = Guid.Empty;
            }
            #endregion

            // Now that the session holds an ID, this refreshes the date selector from the FromDate
            // just set on mSchedule.
            SetFromDataCalendar();

            mSchedule.Save();
            // This only clears the local alias; mSchedule still refers to the saved schedule for
            // the UI refresh below.
            thisSchedule = null;

            if (dbcommiter != null)
            {
                // if the database has entries with this schedule key, delete them out
                AutoMailerCollection mailers = new AutoMailerCollection().Where<Guid>(AutoMailer.Properties.ScheduleID, ScheduledReportsHelper.getSessionActiveScheduleID()).OrderBy(AutoMailer.Properties.DistributionDeviceType).Load();
                // Old rows are removed even when the new selection is empty, so unchecking every
                // device clears the schedule's auto-mailers. For example, two agent groups saved
                // earlier and one team checked now gives two deletions and one insert.
                if (mailers.Count > 0)
                {
                    mailers.DeleteAll();
                }
                if (dbcommiter.Count > 0)
                {
                    dbcommiter.Save();
                }
            }

            // The refresh reads mSchedule loaded above. SetAllSchedulePropertiesToUI also stores
            // the schedule's name and type in the session again.
            SetNextRunDateToUI();
            SetAllSchedulePropertiesToUI();
            ToggleWidgetStateForNewSchedule();


            // Visible on this response only; Page_Load hides the message again on the next
            // request.
            spnStatusMsg.Visible = true;
            // The reports grid is rebound with the stored sort key; if the schedule has no
            // reports, Grid_SetDataSource disables the reports tab.
            this.Grid_SetDataSource(this.ViewState["SortKey"].ToString());
            this.Grid_DataBind();


            //to be save for click on addreports !
            RemoveAddReportsOnclick();
        }

        /// <summary>
        /// Loads the schedule named by the session ID into mSchedule and writes its type back into
        /// the session. SetUIForScheduleType, SetMailDistributionSettings and
        /// Grid_SetTextPropertiesForLanguage read the type from there.
        /// </summary>
        private void LoadScheduleAndSetType()
        {
            mSchedule = jaltaRen.Configuration.BusinessObjects.Reporting.ReportSchedule.GetByID(ScheduledReportsHelper.getSessionActiveScheduleID());

            ScheduledReportsHelper.setSessionActiveScheduleType((jaltaRen.Lookup.ReportScheduleTypes)mSchedule.ScheduleType);
        }

        #region SetNextRunDateToUI
        /// <summary>
        /// Fills the header with the next run date of the current schedule
        /// </summary>
        private void SetNextRunDateToUI()
        {
            // The date and time are formatted with the current thread culture, which Page_Load
            // sets to the session language on the first request, and are joined by a single space.
            this.spnRunNextDate.InnerHtml = this.mSchedule.RunNextDate.ToLongDateString() + " " + this.mSchedule.RunNextDate.ToShortTimeString();
        }

        /// <summary>
        /// Overload that shows fixed text instead of a date; it is used while the schedule has not
        /// been saved.
        /// </summary>
        private void SetNextRunDateToUI(string sMsg)
        {
            this.spnRunNextDate.InnerHtml = sMsg;
        }
        #endregion

        /// <summary>
        /// Deletes the entire schedule
        /// </summary>
        private void btnDelete_Click(System.Object sender, System.EventArgs e)
        {
            // The schedule is reloaded by session ID because mSchedule does not survive between
            // requests. Delete is followed by Save, and the session ID is then reset to Guid.Empty
            // so the next visit starts a new schedule. Redirect with true ends the response, so
            // nothing after it runs. When no schedule is found, the handler does nothing and the
            // page renders again.
            mSchedule = jaltaRen.Configuration.BusinessObjects.Reporting.ReportSchedule.GetByID(ScheduledReportsHelper.getSessionActiveScheduleID());
            if (mSchedule != null)
            {
                mSchedule.Delete();
                mSchedule.Save();
                ScheduledReportsHelper.setSessionActiveScheduleID(System.Guid.Empty);
                Response.Redirect("default.aspx?pageTitleKey=42&sectionTitleKey=3", true);
            }
        }

        /// <summary>
        ///  SelectedIndexChanged() event handler for cboTimeSpan on the page
        ///  runs the CheckTimeSpan
        /// </summary>
        private void cboTimeSpan_SelectedIndexChanged(System.Object sender, EventArgs e)
        {

            // Runs on a postback after the time-span selection changes, so the from-date selector
            // is shown or hidden to match the new span.
            CheckTimeSpan();

        }
        #endregion

        #region Grid related

        #region Grid_SetDataSource
        /// <summary>
        /// Binds the data for the grid including the sort order and the sort direction
        /// </summary>
        /// <param name="sortExpression">a string with a value the gets matched against the different columns of the grid to decide what the grid is sortet by</param>
        private void Grid_SetDataSource(string sortExpression)
        {
            // Reports for the session's schedule are fetched again on every call. Each report gets
            // its device information loaded before sorting, because three of the sort keys compare
            // device fields. The grid is bound here, and Grid_DataBind later binds it again and
            // updates the count.
            ScheduledReportsControllerVB controller = new ScheduledReportsControllerVB();
            IEnumerable<Report> reports = controller.GetReportsBySchedule(ScheduledReportsHelper.getSessionActiveScheduleID());

            foreach (Report report in reports)
            {
                report.LoadDeviceInformation();
            }

            reports = SortReports(reports, sortExpression);

            grdReports.DataSource = reports;
            grdReports.DataBind();

            // With no reports, the reports tab anchor is disabled and the properties anchor is
            // marked active. This method does not remove that class when reports exist.
            if (reports.Count() == 0)
            {
                this.aReports.Disabled = true;
                aProperties.Attributes["class"] = "active";
            }
            else
            {
                this.aReports.Disabled = false;
            }
        }
        #endregion Grid_SetDataSource

        /// <summary>
        /// Orders the reports and returns a new Enumerable list.
        /// </summary>
        private IEnumerable<Report> SortReports(IEnumerable<Report> reportsInSchedule, string sortExpression)
        {
            // Reads the direction from view state, which is " ASC" or " DESC" with a leading
            // space. An empty expression or any other direction returns the input unchanged. Each
            // branch materializes its result with ToList. Example: the key "ReportName" with "
            // ASC" matches no case and falls to the default, ordering by Name ascending.
            string sortOrder = (string)this.ViewState["SortOrder"];

            if (sortOrder == " ASC" & sortExpression != string.Empty)
            {
                switch (sortExpression)
                {
                    case ReportTypeSortExpression:
                        reportsInSchedule = reportsInSchedule.OrderBy(r => r.Name).ToList();
                        break;
                    case DeviceNameSortExpression:
                        reportsInSchedule = reportsInSchedule.OrderBy(r => r.DeviceName).ToList();
                        break;
                    case MediaServerNameSortExpression:
                        reportsInSchedule = reportsInSchedule.OrderBy(r => r.DeviceMediaServerName).ToList();
                        break;
                    case ReportingNumberSortExpression:
                        reportsInSchedule = reportsInSchedule.OrderBy(r => r.DeviceReporting).ToList();
                        break;
                    default:
                        reportsInSchedule = reportsInSchedule.OrderBy(r => r.Name).ToList();
                        break;
                }
            }
            else if (sortOrder == " DESC" & sortExpression != string.Empty)
            {
                switch (sortExpression)
                {
                    case ReportTypeSortExpression:
                        reportsInSchedule = reportsInSchedule.OrderByDescending(r => r.Name).ToList();
                        break;
                    case DeviceNameSortExpression:
                        reportsInSchedule = reportsInSchedule.OrderByDescending(r => r.DeviceName).ToList();
                        break;
                    case MediaServerNameSortExpression:
                        reportsInSchedule = reportsInSchedule.OrderByDescending(r => r.DeviceMediaServerName).ToList();
                        break;
                    case ReportingNumberSortExpression:
                        reportsInSchedule = reportsInSchedule.OrderByDescending(r => r.DeviceReporting).ToList();
                        break;
                    default:
                        reportsInSchedule = reportsInSchedule.OrderByDescending(r => r.Name).ToList();
                        break;
                }
            }

            return reportsInSchedule;

        }

        #region Grid_SetTextPropertiesForLanguage
        /// <summary>
        /// This function populates the langauge based attributes to the grid
        /// </summary>
        private void Grid_SetTextPropertiesForLanguage()
        {
            // dgReports			Reports
            this.grdReports.Columns[(int)GRID_CELL_POSITIONS.gcp_ReportName].HeaderText = Resources.ZENVAFENWebstrings._279;
            this.grdReports.Columns[(int)GRID_CELL_POSITIONS.gcp_MediaServerName].HeaderText = Resources.ZENVAFENWebstrings._126;

            // Both switch arms overwrite these initial captions. Only Standard schedules get
            // captions for the reporting and device columns; other types show blank headers there.
            string sReportColumnCaption = Resources.ZENVAFENWebstrings._117;
            string sDeviceColumnCaption = Resources.ZENVAFENWebstrings._119;
            switch (ScheduledReportsHelper.getSessionActiveScheduleType())
            {
                case jaltaRen.Lookup.ReportScheduleTypes.Standard:
                    {
                        sReportColumnCaption = Resources.ZENVAFENWebstrings._117;
                        sDeviceColumnCaption = Resources.ZENVAFENWebstrings._119;
                        break;
                    }
                default:
                    {
                        sReportColumnCaption = string.Empty;
                        sDeviceColumnCaption = string.Empty;
                        break;
                    }
            }

            this.grdReports.Columns[(int)GRID_CELL_POSITIONS.gcp_ReportingNumber].HeaderText = sReportColumnCaption;
            // Delete
            ((ButtonColumn)this.grdReports.Columns[(int)GRID_CELL_POSITIONS.gcp_Delete]).Text = Resources.ZENVAFENWebstrings._116;
            this.grdReports.Columns[(int)GRID_CELL_POSITIONS.gcp_DeviceName].HeaderText = sDeviceColumnCaption;

            this.grdReports.Columns[(int)GRID_CELL_POSITIONS.gcp_Mark].HeaderText = Resources.ZENVAFENWebstrings._424;
        }
        #endregion Grid_SetTextPropertiesForLanguage

        #region grdReports_PageIndexChanged

        /// <summary>
        ///  Runs the Grid_SetDataset() for the Items in the grid and Grid_DataBind()
        ///  sets the new PageIndex
        /// </summary>
        /// <param name="source">the Object that fired the event</param>
        /// <param name="e">the arguments to the sender</param>
        private void grdReports_PageIndexChanged(System.Object source, DataGridPageChangedEventArgs e)
        {
            // The page index is set before rebinding; otherwise the grid would render the old
            // page.
            grdReports.CurrentPageIndex = e.NewPageIndex;

            this.Grid_SetDataSource(this.ViewState["SortKey"].ToString());
            this.Grid_DataBind();
        }
        #endregion grdReports_PageIndexChanged

        #region grdReports_DeleteCommand
        /// <summary>
        /// Causes a single report to be deleted from the schedule.
        /// </summary>
        private void grdReports_DeleteCommand(System.Object source, DataGridCommandEventArgs e)
        {
            Report report;
            List<Report> reportsToDelete;

            // get the ID
            Guid sID = new Guid(e.Item.Cells[0].Text);

            //Get the report
            report = Report.GetByID(sID);

            // DeleteScheduledReports takes a list, so the single report is wrapped in one. The
            // list here always has one entry, and that method reads entry 0.
            reportsToDelete = new List<Report>();
            reportsToDelete.Add(report);

            this.DeleteScheduledReports(reportsToDelete);

            // Rebinding reloads the reports from storage, so the deleted row no longer appears.
            Grid_SetDataSource(this.ViewState["SortKey"].ToString());
            Grid_DataBind();
        }

        /// <summary>
        /// Deletes the specified reports based on their ID's
        /// </summary>
        /// <param name="reportsToDelete"></param>
        private void DeleteScheduledReports(List<Report> reportsToDelete)
        {
            // The schedule is found from the first report only, so every report in the list must
            // belong to that same schedule. An empty list throws ArgumentOutOfRangeException at
            // index 0; both callers pass at least one report. The schedule's assigned reports are
            // loaded before the removal, and the schedule is then saved.
            ReportSchedule schedule;
            Report report = reportsToDelete[0];

            schedule = ReportSchedule.GetByID(report.Schedule);
            schedule.LoadAssignedReports();
            schedule.RemoveReportsFromSchedule(reportsToDelete.ToArray());
            schedule.Save();
        }
        #endregion grdReports_DeleteCommand

        #region btnDeleteSelected_Click
        /// <summary>
        /// This event handler gets called when deleting all the selected reports in the grid
        /// </summary>
        private void btnDeleteSelected_Click(System.Object sender, System.EventArgs e)
        {
            // Only rows in grdReports.Items are inspected, which are the rows bound for the
            // current page, so marked rows on other pages are not collected. For each marked row,
            // the key comes from the Pkey cell and the report is reloaded by that ID.
            CheckBox chkBox;
            DataGridItem dg;

            List<Report> selectedReports = new List<Report>();
            Report thisReport;

            // Look at contents of each item in the datagrid
            foreach (DataGridItem dg_loopVariable in grdReports.Items)
            {
                dg = dg_loopVariable;
                // chkMark must be a control inside the Mark column's template; the cast and the
                // Checked read expect it to be found.
                chkBox = (CheckBox)dg.Cells[(int)GRID_CELL_POSITIONS.gcp_Mark].FindControl("chkMark");
                if (chkBox.Checked)
                {
                    // If this item was selected, put it in the selected "bag"
                    Guid id = new Guid(dg.Cells[(int)GRID_CELL_POSITIONS.gcp_Pkey].Text);
                    thisReport = Report.GetByID(id);
                    selectedReports.Add(thisReport);
                }
            }

            // now we've got an array of our reports to check. So we can delete the reports
            if (selectedReports.Count > 0)
            {
                this.DeleteScheduledReports(selectedReports);
            }

            // After deletions, the current page may no longer exist. The helper is given the total
            // count of reports left in the schedule, before the grid is rebound.
            int remainingReports = new ScheduledReportsControllerVB().GetReportsBySchedule(ScheduledReportsHelper.getSessionActiveScheduleID()).Count();
            // Example: 26 reports fill pages 0 and 1 at 25 rows per page. Deleting the single row
            // on page 1 leaves 25 reports, which all fit on page 0.
            GridHelper.CheckGridPageIndex(grdReports, remainingReports);

            // now that those reports have been deleted, we should reload the dataset.
            this.Grid_SetDataSource(this.ViewState["SortKey"].ToString());
            Grid_DataBind();
        }
        #endregion

        #region btnStartExecution_Click
        /// <summary>
        /// handler for the execute now button, redirects to the execute now page
        /// </summary>
        private void linkExecuteNow_Click(System.Object sender, System.EventArgs e)
        {
            // Redirect without a second argument also ends the response, so no further page code
            // runs.
            Response.Redirect("executenow.aspx?pageTitleKey=347&sectionTitleKey=3");
        }
        #endregion btnStartExecution_Click
        #region grdReports_SortCommand
        /// <summary>
        /// causes the sorting of the grid
        /// handles the viewstate sortkey and sortorder
        /// </summary>
        /// <param name="source">the object that fired the event</param>
        /// <param name="e">the Args of the sender including SortExpression</param>
        private void grdReports_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // The helper is called before SortKey is overwritten, so view state still holds the
            // previous key while it runs. The page index is then reset to 0, so a resorted list
            // starts on its first page.
            GridHelper.CheckNeedForSortToggle(this.ViewState, e.SortExpression);
            this.ViewState["SortKey"] = e.SortExpression;
            grdReports.CurrentPageIndex = 0;
            Grid_SetDataSource(e.SortExpression);
        }
        #endregion grdReports_SortCommand
        #region grdReports_ItemDataBound
        /// <summary>
        /// fills each grid row with the report name and its device information,
        /// and sets up the sort links of the header
        /// </summary>
        /// <param name="sender">the object sending the event</param>
        /// <param name="e">the arguments of the sender</param>
        private void grdReports_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            System.Web.UI.WebControls.LinkButton deleteButton;

            // On data rows the report is the row's DataItem. The first control of each template
            // cell must be a LiteralControl, and a LinkButton in the delete column, or the casts
            // throw InvalidCastException. On the header row, cells 1 to 4 hold the sort
            // LinkButtons that get the SortLink style and a tooltip.
            if (e.Item.ItemType == ListItemType.Item | e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Report report = (Report)e.Item.DataItem;

                System.Web.UI.LiteralControl link;

                //set the onClick property
                deleteButton = (System.Web.UI.WebControls.LinkButton)e.Item.Cells[(int)GRID_CELL_POSITIONS.gcp_Delete].Controls[0];
                // The confirmation is attached to each row's delete button, so the client asks
                // before the delete command posts back.
                deleteButton.Attributes.Add("onclick", ClientCodeHelper.JAVAScriptConfirm(ResourceHelper.getResString(421)));
                link = (System.Web.UI.LiteralControl)e.Item.Cells[(int)GRID_CELL_POSITIONS.gcp_ReportName].Controls[0];
                link.Text = report.Name.ToString();

                report.LoadDeviceInformation();  // this populates the device name and such


                string sDeviceName = report.DeviceName;
                string sMediaServerName = report.DeviceMediaServerName;
                string sReportingNumber = report.DeviceReporting;

                // other linked items
                ((LiteralControl)e.Item.Cells[(int)GRID_CELL_POSITIONS.gcp_DeviceName].Controls[0]).Text = sDeviceName;
                ((LiteralControl)e.Item.Cells[(int)GRID_CELL_POSITIONS.gcp_MediaServerName].Controls[0]).Text = sMediaServerName;
                ((LiteralControl)e.Item.Cells[(int)GRID_CELL_POSITIONS.gcp_ReportingNumber].Controls[0]).Text = sReportingNumber;
            }
            else if (e.Item.ItemType == ListItemType.Header)
            {
                ((LinkButton)e.Item.Cells[1].Controls[0]).CssClass = "SortLink";
                ((LinkButton)e.Item.Cells[1].Controls[0]).ToolTip = ResourceHelper.getResString(443);
                ((LinkButton)e.Item.Cells[2].Controls[0]).CssClass = "SortLink";
                ((LinkButton)e.Item.Cells[2].Controls[0]).ToolTip = ResourceHelper.getResString(443);
                ((LinkButton)e.Item.Cells[3].Controls[0]).CssClass = "SortLink";
                ((LinkButton)e.Item.Cells[3].Controls[0]).ToolTip = ResourceHelper.getResString(443);
                ((LinkButton)e.Item.Cells[4].Controls[0]).CssClass = "SortLink";
                ((LinkButton)e.Item.Cells[4].Controls[0]).ToolTip = ResourceHelper.getResString(443);
            }
        }
        #endregion grdReports_ItemDataBound

        #region GetDetailsJavaScriptForItem
        /// <summary>
        ///  Builds the Javascript for an anchor onclick for each Item in the grid
        /// </summary>
        /// <param name="MyItem">an item in the grid</param>
        private string GetDetailsJavaScriptForItem(DataGridItem MyItem)
        {

            // Produces showReportDetails('key'); where key is the row's Pkey cell text, placed
            // between single quotes.
            string sJavascriptForLink = "showReportDetails('" + MyItem.Cells[(int)GRID_CELL_POSITIONS.gcp_Pkey].Text + "');";

            return sJavascriptForLink;
        }
        #endregion GetDetailsJavaScriptForItem

        #region Grid_DataBind
        /// <summary>
        ///  Databinds the grid and fills the spnTotalNumber
        /// </summary>
        private void Grid_DataBind()
        {
            // Rebinds grdReports with its current DataSource. The number shown is the count of
            // rows in Items, which with paging is the rows on the current page, at most 25 as set
            // by dgs_Init.
            grdReports.DataBind();
            spnTotalNumber.InnerHtml = grdReports.Items.Count.ToString();
        }
        #endregion
        #endregion
        #endregion dgReports Methods

        #region SetAllSchedulePropertiesToUI

        private void SetAllSchedulePropertiesToUI()
        {
            // Stores the schedule type in the session again so later reads match the schedule
            // shown, including right after btnSave_Click.
            ScheduledReportsHelper.setSessionActiveScheduleType((jaltaRen.Lookup.ReportScheduleTypes)mSchedule.ScheduleType);

            // Properties' tab
            Guid mailGKey = this.mSchedule.MailGroup;

            // Mail recipients are copied only if a group, contact or address is set; an employee
            // key alone does not trigger the copy. The | operators evaluate all three tests.
            if (!mailGKey.Equals(Guid.Empty) | !this.mSchedule.MailContact.Equals(System.Guid.Empty) | !string.IsNullOrEmpty(this.mSchedule.MailAddress))
            {
                this.ucMailDistribution.ContactKey = this.mSchedule.MailContact;
                this.ucMailDistribution.SpecificEmailAddress = this.mSchedule.MailAddress;
                this.ucMailDistribution.ContactGroupKey = this.mSchedule.MailGroup;
                this.ucMailDistribution.EmployeeKey = this.mSchedule.MailEmployee;
            }
            // The print flag is copied whether or not the mail check above passed.
            this.ucMailDistribution.PrintSelected = mSchedule.PrintReport;
            //cboRunTime
            cboRunTime.SelectedIndex = ((int)mSchedule.RunTime) - 1; //runtimewas 2 but first available is 1
            //txtTimeSpan
            cboTimeSpan.SelectedIndex = (int)mSchedule.ScheduleTimeSpan - 1; //timespanwas 6 but first available is 1
            // StartInterval is used directly as the list index, so interval 0 selects the first
            // item. An index past the end of any of these lists makes SelectedIndex throw
            // ArgumentOutOfRangeException.
            cboStartTime.SelectedIndex = mSchedule.StartInterval;
            // Checked again after the time span is selected, so the calendar's visibility matches
            // the stored span.
            CheckTimeSpan();
            // The schedule name goes into the session, the master page header and the name box.
            ScheduledReportsHelper.setSessionActiveScheduleName(mSchedule.Name);
            Master.RightHandText = mSchedule.Name;
            this.txtScheduleName.Text = mSchedule.Name;

            SetNextRunDateToUI();
        }

        #endregion

        #region CheckTimeSpan
        /// <summary>
        ///  Shows the from date selector only when the date range time span is selected
        /// </summary>
        private void CheckTimeSpan()
        {
            // The selected value is converted to a number and compared with 10; any other value
            // hides the selector. Both the style string and the server Visible flag are set, and
            // with Visible false the selector is not rendered at all. SelectedItem must exist, so
            // the list must be bound before this runs.
            if (Convert.ToDouble((this.cboTimeSpan.SelectedItem.Value)) == 10)//10 is the id of date range timespan
            {
                cellGivenDateCalendar.Style["visibility"] = "NotHidden";
                spnSelectGivenDate.Style["visibility"] = "NotHidden";
                DualModeDateSelectorStart.Visible = true;
            }
            else
            {
                cellGivenDateCalendar.Style["visibility"] = "Hidden";
                spnSelectGivenDate.Style["visibility"] = "Hidden";
                DualModeDateSelectorStart.Visible = false;
            }
        }
        #endregion
        #endregion Methods Block

        #region Agent Specific UI Related
        // Automatic Distribution
        private void SetUIForScheduleType()
        {
            // Each known type makes exactly one of the three distribution tables visible; an
            // unrecognized type changes nothing. The contact validator is enabled only for
            // Standard schedules, which use the mail distribution control. Regular and
            // SpecificSchedule bind their grids here, and dgDevices_ItemDataBound pre-checks rows
            // only if mSchedule is loaded by then.
            switch (ScheduledReportsHelper.getSessionActiveScheduleType())
            {
                case jaltaRen.Lookup.ReportScheduleTypes.Regular:
                    {
                        this.htmltblStandardDistribution.Visible = false;
                        this.htmltblAgentAutoMailerDistribution.Visible = true;
                        this.htmltbl6120AutoMailerDistribution.Visible = false;
                        this.valContactSelection.Enabled = false;

                        this.LoadDevicesForAgentAutoDistribution();
                        break;
                    }
                case jaltaRen.Lookup.ReportScheduleTypes.SpecificSchedule:
                    {
                        this.htmltblStandardDistribution.Visible = false;
                        this.htmltblAgentAutoMailerDistribution.Visible = false;
                        this.htmltbl6120AutoMailerDistribution.Visible = true;
                        this.valContactSelection.Enabled = false;

                        this.Load6120Schedules();
                        break;
                    }
                case jaltaRen.Lookup.ReportScheduleTypes.Standard:
                    {
                        valContactSelection.Enabled = true;
                        this.htmltblStandardDistribution.Visible = true;
                        this.htmltblAgentAutoMailerDistribution.Visible = false;
                        this.htmltbl6120AutoMailerDistribution.Visible = false;

                        break;
                    }
            }
        }
        /// <summary>
        /// Loads the agent groups, employee groups and teams that are set up for system (at this time there's no choice of devices nodes)
        /// </summary>
        private void LoadDevicesForAgentAutoDistribution()
        {
            // The three collections are fetched for the logged-in user's key, and all three grids
            // are bound whatever the radio selection is. Each DataBind fires
            // dgDevices_ItemDataBound, which can change the radio selection. Binding runs employee
            // groups, then agent groups, then teams, so if stored mailers match rows in several
            // grids, the last grid bound with a match decides the selected option.
            ScheduledReportsControllerVB controller;
            AgentGroupCollection agentGroupCol;
            EmployeeGroupCollection employeeGroupCol;
            TeamCollection teamCol;

            controller = new ScheduledReportsControllerVB();
            employeeGroupCol = controller.GetEmployeeGroupsForReportAutoDistribution(LoginHelper.GetSessionUserKey());
            this.dgEmployeeGroups.DataSource = employeeGroupCol;
            this.dgEmployeeGroups.DataBind();

            employeeGroupCol = null;


            agentGroupCol = controller.GetAgentGroupsForReportAutoDistribution(LoginHelper.GetSessionUserKey());
            this.dgAgentGroups.DataSource = agentGroupCol;
            this.dgAgentGroups.DataBind();

            teamCol = controller.GetTeamsForReportAutoDistribution(LoginHelper.GetSessionUserKey());
            this.dgTeams.DataSource = teamCol;
            this.dgTeams.DataBind();

            teamCol = null;
        }
        private void Load6120Schedules()
        {
            // Binds every schedule the controller returns for auto-distribution. During binding,
            // rows are pre-checked when mSchedule is a SpecificSchedule.
            ScheduledReportsControllerVB controller = new ScheduledReportsControllerVB();
            IEnumerable<Schedule> scheduleCol = controller.GetSchedulesForReportAutoDistribution();
            this.dg6120Schedules.DataSource = scheduleCol;
            this.dg6120Schedules.DataBind();
        }

        /// <summary>
        /// Returns the pkeys from the current grid for checked checkboxes
        /// </summary>
        /// <param name="grid">the grid to get the selected items from</param>
        /// <param name="chkBoxName">the id of the checkbox in each row</param>
        private System.Collections.ArrayList GetSelectedItems(ref DataGrid grid, string chkBoxName)
        {
            // grid is passed by ref but is not reassigned here, so the caller's variable does not
            // change. Returns the Pkey cell text (column 0) of each row whose checkbox is found
            // and checked; rows without that checkbox are skipped. The result can be empty.
            System.Collections.ArrayList selectedSchedules = new System.Collections.ArrayList();
            CheckBox chkBox;

            foreach (DataGridItem dgItem in grid.Items)
            {
                chkBox = (CheckBox)dgItem.FindControl(chkBoxName);

                if (chkBox != null)
                {
                    if (chkBox.Checked)
                    {
                        selectedSchedules.Add(dgItem.Cells[(int)DeviceColPos.Pkey].Text);
                    }
                }
            }
            return selectedSchedules;
        }

        /// <summary>
        /// Simply highlights the devices that were in the existing schedule information
        /// </summary>
        private void dgDevices_ItemDataBound(System.Object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Shared by all four device grids. It runs for each data row, and only when mSchedule
            // is loaded. A controller is created, and the saved selection queried, again for each
            // row.
            ScheduledReportsControllerVB controller = new ScheduledReportsControllerVB();
            if (e.Item.ItemType == ListItemType.AlternatingItem | e.Item.ItemType == ListItemType.Item)
            {
                if (mSchedule != null)
                {
                    // For SpecificSchedule schedules each row is matched against the schedule's
                    // saved WFS schedules. The grid ID is not checked on this path, so only rows
                    // that contain a SCHEDULE_CHKBOX_NAME checkbox can be checked.
                    if (this.mSchedule.ScheduleType == (int)jaltaRen.Lookup.ReportScheduleTypes.SpecificSchedule)
                    {
                        ScheduleCollection WFSSchedCol = controller.LoadWFSSchedulesOfSchedule(this.mSchedule.ID);
                        if (WFSSchedCol.Count > 0)
                        {
                            string pkey = e.Item.Cells[0].Text;
                            CheckBox chkBox = (CheckBox)e.Item.FindControl(SCHEDULE_CHKBOX_NAME);
                            if (chkBox != null)
                            {
                                if (WFSSchedCol.Contains(new Guid(pkey)))
                                {
                                    chkBox.Checked = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Column 0 must hold Guid text, or the Guid constructor throws
                        // FormatException while the grid binds.
                        Guid pkey = new Guid(e.Item.Cells[0].Text);
                        CheckBox chkBox;
                        // Dispatches on the sender's server ID, so these strings must equal the
                        // grid IDs in markup. dg6120Schedules matches no case and stays unchecked
                        // on this path. A match also moves the radio selection to that grid's
                        // option.
                        switch (((DataGrid)sender).ID)
                        {
                            case "dgEmployeeGroups":
                                {
                                    chkBox = (CheckBox)e.Item.FindControl(EMPGR_CHKBOX_NAME);
                                    if (chkBox != null)
                                    {
                                        if (controller.LoadEmployeeGroupsOfSchedule(this.mSchedule.ID).Contains((Guid)pkey))
                                        {
                                            this.rdbListAgentMailerDeviceSelection.SelectedIndex = (int)DevicesForAgentMailer.EmployeeGroups;
                                            chkBox.Checked = true;
                                        }
                                    }
                                    break;
                                }
                            case "dgTeams":
                                {
                                    chkBox = (CheckBox)e.Item.FindControl(TEAM_CHKBOX_NAME);
                                    if (chkBox != null)
                                    {
                                        if (controller.LoadTeamsOfSchedule(this.mSchedule.ID).Contains(pkey))
                                        {
                                            this.rdbListAgentMailerDeviceSelection.SelectedIndex = (int)DevicesForAgentMailer.Teams;
                                            chkBox.Checked = true;
                                        }
                                    }
                                    break;
                                }
                            case "dgAgentGroups":
                                {
                                    chkBox = (CheckBox)e.Item.FindControl(AGENTGR_CHKBOX_NAME);
                                    if (chkBox != null)
                                    {
                                        if (controller.LoadAgentGroupsOfSchedule(this.mSchedule.ID).Contains((Guid)pkey))
                                        {
                                            this.rdbListAgentMailerDeviceSelection.SelectedIndex = (int)DevicesForAgentMailer.AgentGroups;
                                            chkBox.Checked = true;
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                }
            }
        }
        #endregion Agent Specific UI Related

        // used to set default n umber of grid rows to 25
        private void dgs_Init(object sender, System.EventArgs e)
        {
            ((System.Web.UI.WebControls.DataGrid)sender).PageSize = 25;
        }
    }
}
