/*
 * Shows three groups of schedules for the logged-in session user: report schedules, agent
 * auto-mailer schedules and 6120 auto-mailer schedules. On the first request it fills each group's
 * drop-down, sets every caption from localized resources and hides tabs the license does not
 * allow. Each button handler passes its choice to the next page only through session: it stores a
 * schedule ID, a schedule type and sometimes a name via ScheduledReportsHelper, then redirects to
 * manageschedule.aspx or executenow.aspx. Create handlers store Guid.Empty instead of a selected
 * ID. The session setters must run before the redirect, because Response.Redirect ends the current
 * response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Lookup;

namespace DalvoRia
{
/// <summary>
/// Code-behind page for the schedule overview. Each create, manage and execute control is exposed
/// through a property whose setter attaches its click handler.
/// </summary>
public class Cdefault : BaseSecurityAccessReporting
{
    #region PageAttributes

    /// <summary>
    /// Backing fields for the clickable controls; their properties keep exactly one click
    /// subscription on whichever control is currently assigned.
    /// </summary>
    private Button _linkCreateNew;
    private Button _linkManage;
    private Button _linkExecuteNow;
    private Button _lnkCreateNewAgentAutoMailerSchedule;
    private LinkButton _lnkManageAgentAutoMailerSchedule;
    private LinkButton _lnkExecuteAgentAutoMailerScheduleNow;
    private Button _lnkCreateNew6120AutoMailerSchedule;
    private LinkButton _lnkManage6120AutoMailerSchedule;
    private LinkButton _lnkExecute6120AutoMailerScheduleNow;

    /// <summary>
    /// Tab anchor for the report schedules section; only its caption is set, in SetUpFormLanguage.
    /// </summary>
    protected virtual HtmlAnchor aReportSchedules
    {
        get;
        set;
    }

    protected virtual HtmlGenericControl tabReportSchedules
    {
        get;
        set;
    }

    protected virtual HtmlAnchor aAgentSchedules
    {
        get;
        set;
    }

    /// <summary>
    /// Container for the agent schedules tab; Page_Load hides it for business-reporter or
    /// call-accounting-only licenses.
    /// </summary>
    protected virtual HtmlGenericControl tabAgentSchedules
    {
        get;
        set;
    }


    protected virtual HtmlAnchor aEmployeeSchedules
    {
        get;
        set;
    }

    /// <summary>
    /// Container for the employee schedules tab; Page_Load hides it for the same licenses, and also
    /// when contact centre scheduling is not licensed.
    /// </summary>
    protected virtual HtmlGenericControl tabEmployeeSchedules
    {
        get;
        set;
    }


    protected virtual HtmlGenericControl spnCreateNewLabel
    {
        get;
        set;
    }

    /// <summary>
    /// The setter unhooks linkCreateNew_Click from the previous button before hooking the new one.
    /// Reassigning the property therefore never leaves a stale button wired or fires the handler
    /// twice. Assigning null just detaches.
    /// </summary>
    protected virtual Button linkCreateNew
    {
        get
        {
            return _linkCreateNew;
        }
        set
        {
            if (_linkCreateNew != null)
            {
                _linkCreateNew.Click -= linkCreateNew_Click;
            }
            _linkCreateNew = value;
            if (_linkCreateNew != null)
            {
                _linkCreateNew.Click += linkCreateNew_Click;
            }
        }
    }

    protected virtual HtmlGenericControl spnSelectedSchedule
    {
        get;
        set;
    }

    /// <summary>
    /// Holds report schedules bound in BindSchedules; linkManage_Click and linkExecuteNow_Click
    /// parse its selected value as a Guid.
    /// </summary>
    protected virtual DropDownList cboManageSchedules
    {
        get;
        set;
    }

    /// <summary>
    /// Same detach-then-attach pattern as linkCreateNew, wiring linkManage_Click.
    /// </summary>
    protected virtual Button linkManage
    {
        get
        {
            return _linkManage;
        }
        set
        {
            if (_linkManage != null)
            {
                _linkManage.Click -= linkManage_Click;
            }
            _linkManage = value;
            if (_linkManage != null)
            {
                _linkManage.Click += linkManage_Click;
            }
        }
    }

    /// <summary>
    /// Same pattern, wiring linkExecuteNow_Click.
    /// </summary>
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

    protected virtual HtmlGenericControl lblAgentScheduleLabel
    {
        get;
        set;
    }

    protected virtual HtmlGenericControl lblCreateNewAgentSchedule
    {
        get;
        set;
    }

    /// <summary>
    /// Same pattern, wiring lnkCreateNewAgentAutoMailerSchedule_Click.
    /// </summary>
    protected virtual Button lnkCreateNewAgentAutoMailerSchedule
    {
        get
        {
            return _lnkCreateNewAgentAutoMailerSchedule;
        }
        set
        {
            if (_lnkCreateNewAgentAutoMailerSchedule != null)
            {
                _lnkCreateNewAgentAutoMailerSchedule.Click -= lnkCreateNewAgentAutoMailerSchedule_Click;
            }
            _lnkCreateNewAgentAutoMailerSchedule = value;
            if (_lnkCreateNewAgentAutoMailerSchedule != null)
            {
                _lnkCreateNewAgentAutoMailerSchedule.Click += lnkCreateNewAgentAutoMailerSchedule_Click;
            }
        }
    }

    protected virtual HtmlGenericControl lblWorkWithExistingAgentAutoMailerSchedule
    {
        get;
        set;
    }

    protected virtual HtmlGenericControl lblSelectExistingAgentAutoMailerSchedule
    {
        get;
        set;
    }

    /// <summary>
    /// Holds AgentAutoMailer schedules; its item values must be Guid strings for the manage and
    /// execute handlers.
    /// </summary>
    protected virtual DropDownList cboExistingAutoAgentMailerSchedules
    {
        get;
        set;
    }

    /// <summary>
    /// Same pattern, wiring the agent manage handler.
    /// </summary>
    protected virtual LinkButton lnkManageAgentAutoMailerSchedule
    {
        get
        {
            return _lnkManageAgentAutoMailerSchedule;
        }
        set
        {
            if (_lnkManageAgentAutoMailerSchedule != null)
            {
                _lnkManageAgentAutoMailerSchedule.Click -= lnkManageAgentAutoMailerSchedule_Click;
            }
            _lnkManageAgentAutoMailerSchedule = value;
            if (_lnkManageAgentAutoMailerSchedule != null)
            {
                _lnkManageAgentAutoMailerSchedule.Click += lnkManageAgentAutoMailerSchedule_Click;
            }
        }
    }

    protected virtual HtmlGenericControl lblManageAgentAutoMailerSchedule
    {
        get;
        set;
    }

    /// <summary>
    /// Same pattern, wiring the agent execute-now handler.
    /// </summary>
    protected virtual LinkButton lnkExecuteAgentAutoMailerScheduleNow
    {
        get
        {
            return _lnkExecuteAgentAutoMailerScheduleNow;
        }
        set
        {
            if (_lnkExecuteAgentAutoMailerScheduleNow != null)
            {
                _lnkExecuteAgentAutoMailerScheduleNow.Click -= lnkExecuteAgentAutoMailerScheduleNow_Click;
            }
            _lnkExecuteAgentAutoMailerScheduleNow = value;
            if (_lnkExecuteAgentAutoMailerScheduleNow != null)
            {
                _lnkExecuteAgentAutoMailerScheduleNow.Click += lnkExecuteAgentAutoMailerScheduleNow_Click;
            }
        }
    }

    protected virtual HtmlGenericControl lblExecuteAgentAutoMailerScheduleNow
    {
        get;
        set;
    }

    protected virtual Label lbl6120Message
    {
        get;
        set;
    }


    protected virtual HtmlGenericControl lbl6120ScheduleLabel
    {
        get;
        set;
    }

    protected virtual HtmlGenericControl lblCreateNew6120Schedule
    {
        get;
        set;
    }

    /// <summary>
    /// Same pattern, wiring the 6120 create handler.
    /// </summary>
    protected virtual Button lnkCreateNew6120AutoMailerSchedule
    {
        get
        {
            return _lnkCreateNew6120AutoMailerSchedule;
        }
        set
        {
            if (_lnkCreateNew6120AutoMailerSchedule != null)
            {
                _lnkCreateNew6120AutoMailerSchedule.Click -= lnkCreateNew6120AutoMailerSchedule_Click;
            }
            _lnkCreateNew6120AutoMailerSchedule = value;
            if (_lnkCreateNew6120AutoMailerSchedule != null)
            {
                _lnkCreateNew6120AutoMailerSchedule.Click += lnkCreateNew6120AutoMailerSchedule_Click;
            }
        }
    }

    protected virtual HtmlGenericControl lblWorkWithExisting6120AutoMailerSchedule
    {
        get;
        set;
    }

    protected virtual HtmlGenericControl lblSelectExisting6120AutoMailerSchedule
    {
        get;
        set;
    }

    /// <summary>
    /// Holds Employee6120AutoMailer schedules; its item values must be Guid strings for the 6120
    /// manage and execute handlers.
    /// </summary>
    protected virtual DropDownList cboExistingAuto6120MailerSchedules
    {
        get;
        set;
    }

    /// <summary>
    /// Same pattern, wiring the 6120 manage handler.
    /// </summary>
    protected virtual LinkButton lnkManage6120AutoMailerSchedule
    {
        get
        {
            return _lnkManage6120AutoMailerSchedule;
        }
        set
        {
            if (_lnkManage6120AutoMailerSchedule != null)
            {
                _lnkManage6120AutoMailerSchedule.Click -= lnkManage6120AutoMailerSchedule_Click;
            }
            _lnkManage6120AutoMailerSchedule = value;
            if (_lnkManage6120AutoMailerSchedule != null)
            {
                _lnkManage6120AutoMailerSchedule.Click += lnkManage6120AutoMailerSchedule_Click;
            }
        }
    }

    protected virtual HtmlGenericControl lblManage6120AutoMailerSchedule
    {
        get;
        set;
    }

    /// <summary>
    /// Same pattern, wiring the 6120 execute-now handler.
    /// </summary>
    protected virtual LinkButton lnkExecute6120AutoMailerScheduleNow
    {
        get
        {
            return _lnkExecute6120AutoMailerScheduleNow;
        }
        set
        {
            if (_lnkExecute6120AutoMailerScheduleNow != null)
            {
                _lnkExecute6120AutoMailerScheduleNow.Click -= lnkExecute6120AutoMailerScheduleNow_Click;
            }
            _lnkExecute6120AutoMailerScheduleNow = value;
            if (_lnkExecute6120AutoMailerScheduleNow != null)
            {
                _lnkExecute6120AutoMailerScheduleNow.Click += lnkExecute6120AutoMailerScheduleNow_Click;
            }
        }
    }

    protected virtual HtmlGenericControl lblExecute6120AutoMailerScheduleNow
    {
        get;
        set;
    }

    /// <summary>
    /// Only its ErrorMessage is set here, from resources in SetUpFormLanguage.
    /// </summary>
    protected virtual RequiredFieldValidator reqFieldSchedule
    {
        get;
        set;
    }

    protected virtual ValidationSummary ValidationSummary1
    {
        get;
        set;
    }
    #endregion
    #region Custom

    /// <summary>
    /// Hides the inherited Profile with a typed view of the context profile; the cast throws
    /// InvalidCastException if the profile is of another type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)base.Context.Profile;
        }
    }

    /// <summary>
    /// Typed view of the running application instance; the cast throws if the instance is not
    /// ASP.global_asax.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)base.Context.ApplicationInstance;
        }
    }

    #endregion
    #region Page Events

    /// <summary>
    /// Wires the page lifecycle events here, so Page_Init and Page_Load run for every request.
    /// </summary>
    public Cdefault()
    {
        Init += new System.EventHandler(this.Page_Init);
        Load += new System.EventHandler(this.Page_Load);
    }

    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
    }
    /// <summary>
    /// Runs on Init and only calls the empty InitializeComponent.
    /// </summary>
    private void Page_Init(System.Object sender, System.EventArgs e)
    {
        //CODEGEN: Required by Web Forms Designer
        InitializeComponent();
    }
    
    /// <summary>
    /// Binding and caption setup happen only on the first request. Postbacks skip rebinding, so
    /// click handlers read the drop-down selection posted back rather than a freshly bound list.
    /// </summary>
    private void Page_Load(System.Object sender, System.EventArgs e)
    {
        if (!IsPostBack)
        {
            BindSchedules();
            SetUpFormLanguage();

            // Business-reporter or call-accounting-only licenses hide both the agent and employee
            // tabs. A license lacking contact centre scheduling hides only the employee tab. When
            // both apply, the employee tab is simply set hidden twice.
            if (LicenseManager.IsBusinessReporterAndOrCallAccountingOnly)
            {
                this.tabAgentSchedules.Visible = false;
                this.tabEmployeeSchedules.Visible = false;
            }
            if (LicenseManager.IsLicensedForContactCentreScheduling == false)
            {
                this.tabEmployeeSchedules.Visible = false;
            }
        }
    }
    #endregion
    #region Page Functions

    /// <summary>
    /// Uses one controller for three queries, each for the session user key and one
    /// ReportScheduleTypes value. Each result is cast to ReportScheduleCollection and bound to its
    /// drop-down. An empty collection leaves that drop-down with no items, so its SelectedItem is
    /// null.
    /// </summary>
    private void BindSchedules()
    {
        //Report Schedules
        ReportScheduleCollection schedCol;
        ScheduledReportsControllerVB objScheduledReportsController = new ScheduledReportsControllerVB();
        schedCol = (ReportScheduleCollection)objScheduledReportsController.GetReportDistributionStandardSchedulesForUser(LoginHelper.GetSessionUserKey(),
            ReportScheduleTypes.Reports);

        // Clearing first keeps any existing items from staying in front of the bound schedules.
        this.cboManageSchedules.Items.Clear();
        this.cboManageSchedules.DataSource = schedCol;
        this.cboManageSchedules.DataBind();

        //AgentAutoMailer Schedules
        ReportScheduleCollection agentschedCol;
        // Second query, for AgentAutoMailer, reusing the same controller and user key.
        agentschedCol = (ReportScheduleCollection)objScheduledReportsController.GetReportDistributionStandardSchedulesForUser(LoginHelper.GetSessionUserKey(),
            ReportScheduleTypes.AgentAutoMailer);
        this.cboExistingAutoAgentMailerSchedules.Items.Clear();
        this.cboExistingAutoAgentMailerSchedules.DataSource = agentschedCol;
        this.cboExistingAutoAgentMailerSchedules.DataBind();


        ReportScheduleCollection d120schedCol;
        // Third query, for Employee6120AutoMailer, bound to the 6120 drop-down.
        d120schedCol = (ReportScheduleCollection)objScheduledReportsController.GetReportDistributionStandardSchedulesForUser(LoginHelper.GetSessionUserKey(),
            ReportScheduleTypes.Employee6120AutoMailer);

        this.cboExistingAuto6120MailerSchedules.DataSource = d120schedCol;
        this.cboExistingAuto6120MailerSchedules.DataBind();
    }

    /// <summary>
    /// Assigns every visible caption from the ZENVAFENWebstrings resources. The agent and 6120
    /// sections reuse the same keys for matching controls; for example, _344 labels all three
    /// create buttons and _347 all three execute buttons. It touches every control property, so
    /// each must be assigned before this runs.
    /// </summary>
    public void SetUpFormLanguage()
    {
        this.lblCreateNew6120Schedule.InnerHtml = Resources.ZENVAFENWebstrings._2253;
        this.lbl6120ScheduleLabel.InnerHtml = Resources.ZENVAFENWebstrings._2052;
        this.lnkCreateNew6120AutoMailerSchedule.Text = Resources.ZENVAFENWebstrings._344;
        this.lblWorkWithExisting6120AutoMailerSchedule.InnerHtml = Resources.ZENVAFENWebstrings._2057;
        this.lblSelectExisting6120AutoMailerSchedule.InnerHtml = Resources.ZENVAFENWebstrings._350;
        this.lnkManage6120AutoMailerSchedule.Text = Resources.ZENVAFENWebstrings._349;
        this.lblManage6120AutoMailerSchedule.InnerHtml = Resources.ZENVAFENWebstrings._346;
        this.lnkExecute6120AutoMailerScheduleNow.Text = Resources.ZENVAFENWebstrings._347;
        this.lblExecute6120AutoMailerScheduleNow.InnerHtml = Resources.ZENVAFENWebstrings._348;

        this.lblAgentScheduleLabel.InnerHtml = Resources.ZENVAFENWebstrings._2055;
        this.lblCreateNewAgentSchedule.InnerHtml = Resources.ZENVAFENWebstrings._2056;
        this.lnkCreateNewAgentAutoMailerSchedule.Text = Resources.ZENVAFENWebstrings._344;
        this.lblWorkWithExistingAgentAutoMailerSchedule.InnerHtml = Resources.ZENVAFENWebstrings._2057;
        this.lblSelectExistingAgentAutoMailerSchedule.InnerHtml = Resources.ZENVAFENWebstrings._350;
        this.lnkManageAgentAutoMailerSchedule.Text = Resources.ZENVAFENWebstrings._349;
        this.lblManageAgentAutoMailerSchedule.InnerHtml = Resources.ZENVAFENWebstrings._346;
        this.lnkExecuteAgentAutoMailerScheduleNow.Text = Resources.ZENVAFENWebstrings._347;
        this.lblExecuteAgentAutoMailerScheduleNow.InnerHtml = Resources.ZENVAFENWebstrings._348;

        //title
        this.Page.Title = Resources.ZENVAFENWebstrings._42;  
        spnCreateNewLabel.InnerHtml = Resources.ZENVAFENWebstrings._343;  
        linkCreateNew.Text = Resources.ZENVAFENWebstrings._344;
        linkManage.Text = Resources.ZENVAFENWebstrings._450;
        linkExecuteNow.Text = Resources.ZENVAFENWebstrings._347;
        spnSelectedSchedule.InnerHtml = Resources.ZENVAFENWebstrings._2057;  

        //errormessages
        reqFieldSchedule.ErrorMessage = Resources.ZENVAFENWebstrings._351;  
        ValidationSummary1.HeaderText = Resources.ZENVAFENWebstrings._241;

        // Tab captions for the three sections.
        aReportSchedules.InnerText = Resources.ZENVAFENWebstrings._2115;
        this.aAgentSchedules.InnerText = Resources.ZENVAFENWebstrings._2116;
        this.aEmployeeSchedules.InnerText = Resources.ZENVAFENWebstrings.EmployeeScheduleMailer;

    }

    #endregion
    #region Button Events

    /// <summary>
    /// Parses the selected report schedule's value as a Guid, which throws FormatException if the
    /// value is not a Guid string. It stores the ID with type Reports for the manage page.
    /// </summary>
    private void linkManage_Click(System.Object sender, System.EventArgs e)
    {
        System.Guid scheduleID = new System.Guid(this.cboManageSchedules.SelectedItem.Value);
        ScheduledReportsHelper.setSessionActiveScheduleID(scheduleID);
        ScheduledReportsHelper.setSessionActiveScheduleType(ReportScheduleTypes.Reports);
        GoToManagePage();

    }

    /// <summary>
    /// Stores Guid.Empty with type Reports, so the manage page receives no existing schedule ID.
    /// </summary>
    private void linkCreateNew_Click(object sender, System.EventArgs e)
    {
        System.Guid scheduleID = System.Guid.Empty;
        ScheduledReportsHelper.setSessionActiveScheduleID(scheduleID);
        ScheduledReportsHelper.setSessionActiveScheduleType(ReportScheduleTypes.Reports);

        GoToManagePage();

    }


    /// <summary>
    /// Shared by every create and manage handler. The page receives the schedule ID and type only
    /// through session, so callers set both first.
    /// </summary>
    void GoToManagePage()
    {
        Response.Redirect("manageschedule.aspx?pageTitleKey=450&sectionTitleKey=3");
    }

    /// <summary>
    /// Same as manage, but also stores the selected item's text as the schedule name and redirects
    /// to executenow.aspx.
    /// </summary>
    private void linkExecuteNow_Click(object sender, EventArgs e)
    {
        Guid scheduleID = new Guid(cboManageSchedules.SelectedItem.Value);
        ScheduledReportsHelper.setSessionActiveScheduleID(scheduleID);
        ScheduledReportsHelper.setSessionActiveScheduleName(cboManageSchedules.SelectedItem.Text);
        ScheduledReportsHelper.setSessionActiveScheduleType(ReportScheduleTypes.Reports);
        Response.Redirect("executenow.aspx?pageTitleKey=347&sectionTitleKey=3");
    }


    #endregion

    #region AGENT AUTOMAILER
    /// <summary>
    /// Stores Guid.Empty with type AgentAutoMailer and goes to the manage page.
    /// </summary>
    private void lnkCreateNewAgentAutoMailerSchedule_Click(object sender, EventArgs e)
    {
        System.Guid scheduleID = System.Guid.Empty;
        ScheduledReportsHelper.setSessionActiveScheduleID(scheduleID);
        ScheduledReportsHelper.setSessionActiveScheduleType(ReportScheduleTypes.AgentAutoMailer);
        GoToManagePage();

    }

    /// <summary>
    /// When the agent list has no selected item, for example after an empty bind, nothing is stored
    /// and no redirect happens. The page just posts back.
    /// </summary>
    private void lnkExecuteAgentAutoMailerScheduleNow_Click(object sender, EventArgs e)
    {
        //Check user has selected button
        if (this.cboExistingAutoAgentMailerSchedules.SelectedItem != null)
        {
            // Stores the ID, the display name and type AgentAutoMailer before leaving for the
            // execute page.
            Guid scheduleID = new Guid(cboExistingAutoAgentMailerSchedules.SelectedItem.Value);
            ScheduledReportsHelper.setSessionActiveScheduleID(scheduleID);
            ScheduledReportsHelper.setSessionActiveScheduleName(cboExistingAutoAgentMailerSchedules.SelectedItem.Text);
            ScheduledReportsHelper.setSessionActiveScheduleType(ReportScheduleTypes.AgentAutoMailer);

            Response.Redirect("executenow.aspx?pageTitleKey=347&sectionTitleKey=3");
        }

    }

    /// <summary>
    /// SelectedValue equals SelectedItem.Value once the null check passes. Without a selection, the
    /// handler stays on the page.
    /// </summary>
    private void lnkManageAgentAutoMailerSchedule_Click(object sender, EventArgs e)
    {
        //Check user has selected button
        if (this.cboExistingAutoAgentMailerSchedules.SelectedItem != null)
        {
            Guid scheduleID = new Guid(cboExistingAutoAgentMailerSchedules.SelectedValue);
            ScheduledReportsHelper.setSessionActiveScheduleID(scheduleID);
            ScheduledReportsHelper.setSessionActiveScheduleType(ReportScheduleTypes.AgentAutoMailer);
            GoToManagePage();
        }

    }

    #endregion 

  #region CALL  6120 AUTOMAILER
    /// <summary>
    /// Stores Guid.Empty with type Employee6120AutoMailer and goes to the shared manage page.
    /// </summary>
    private void lnkCreateNew6120AutoMailerSchedule_Click(object sender, EventArgs e)
    {
        System.Guid scheduleID = System.Guid.Empty;
        ScheduledReportsHelper.setSessionActiveScheduleID(scheduleID);
        ScheduledReportsHelper.setSessionActiveScheduleType(ReportScheduleTypes.Employee6120AutoMailer);

        GoToManagePage();

    }

    /// <summary>
    /// Mirrors the agent execute handler for the 6120 list: it redirects only when an item is
    /// selected.
    /// </summary>
    private void lnkExecute6120AutoMailerScheduleNow_Click(object sender, EventArgs e)
    {
        //Check user has selected button
        if (this.cboExistingAuto6120MailerSchedules.SelectedItem != null)
        {
            // Stores the ID, the display name and type Employee6120AutoMailer for executenow.aspx.
            Guid scheduleID = new Guid(cboExistingAuto6120MailerSchedules.SelectedItem.Value);
            ScheduledReportsHelper.setSessionActiveScheduleID(scheduleID);
            ScheduledReportsHelper.setSessionActiveScheduleName(cboExistingAuto6120MailerSchedules.SelectedItem.Text);
            ScheduledReportsHelper.setSessionActiveScheduleType(ReportScheduleTypes.Employee6120AutoMailer);

            Response.Redirect("executenow.aspx?pageTitleKey=347&sectionTitleKey=3");
        }

    }

    /// <summary>
    /// Mirrors the agent manage handler: with no selection it does nothing, otherwise it stores the
    /// ID and type before redirecting.
    /// </summary>
    private void lnkManage6120AutoMailerSchedule_Click(object sender, EventArgs e)
    {

        //Check user has selected button
        if (this.cboExistingAuto6120MailerSchedules.SelectedItem != null)
        {
            Guid scheduleID = new Guid(cboExistingAuto6120MailerSchedules.SelectedValue);
            ScheduledReportsHelper.setSessionActiveScheduleID(scheduleID);
            ScheduledReportsHelper.setSessionActiveScheduleType(ReportScheduleTypes.Employee6120AutoMailer);
            GoToManagePage();
        }

    }
    #endregion

}
}
