/*
 * Queues custom report requests for one or more queue groups from a web form. On the first request
 * it binds the output languages, the queue groups allowed for the session's security role and the
 * weekday checkboxes, sets localized labels, and then applies the saved reporting-day cookie. On a
 * valid submit, each selected queue group produces either one request spanning the chosen dates
 * or, with the per-day box checked, one request per calendar day. All requests are added and then
 * written with a single Update call, the day choice is saved to a cookie, and the browser is sent
 * to a confirmation page.
 */
namespace DalvoRia;

using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Web.UI.WebControls;
using jaltaRen.BAL.Client.ReportingServices;
using jaltaRen.Lookup;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

/// <summary>
/// Report-request page whose controls are assigned by the ASP.NET page framework; the constructor
/// hooks the page lifecycle events.
/// </summary>
public class reportscustom507 : BaseSecurityAccessReporting
{
    /// <summary>
    /// Casts the request's profile to DefaultProfile; if the configured profile is another type,
    /// the cast throws.
    /// </summary>
    protected DefaultProfile Profile => (DefaultProfile)(object)Context.Profile;

    protected ASP.global_asax ApplicationInstance => (ASP.global_asax)(object)Context.ApplicationInstance;

    [DebuggerStepThrough]        
    private void InitializeComponent()
    {
    }

    protected virtual HtmlTitle titlePage { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected virtual pageheader pageheader { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected Tab tab1;

    protected Tab tab2;

    protected virtual TabStrip tsHoriz { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected virtual HtmlGenericControl spnQueueGroup { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    private CheckBox _chkSelectAll;

    protected virtual CheckBox chkSelectAll
    {
        get { return this._chkSelectAll; }
        // Removes the handler from the old checkbox before attaching it to the new one, so
        // reassigning the control never leaves two checkboxes wired; removal works because
        // delegates for the same method and target compare equal.
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler handler = new EventHandler(chkSelectAll_CheckedChanged);
            if (this._chkSelectAll != null) this._chkSelectAll.CheckedChanged -= handler;
            this._chkSelectAll = value;
            if (this._chkSelectAll != null) this._chkSelectAll.CheckedChanged += handler;
        }
    }

    protected virtual ListBox cboQueueGroup { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected virtual HtmlGenericControl spnDaysToInclude { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected virtual CheckBoxList listChkDays { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected virtual HtmlGenericControl spnStartDate { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected virtual HtmlGenericControl spnEndDate { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected virtual DualModeDateSelector DualModeDateSelectorStart { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected virtual DualModeDateSelector DualModeDateSelectorEnd { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected virtual CheckBox chkPerDay { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected virtual HtmlGenericControl spnOutputLanguage { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected virtual DropDownList cboOutputLanguage { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected virtual ReportDistributionSettings ucMailDistribution { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected virtual MultiPage mpHoriz { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    private HtmlInputSubmit _btnSubmit;

    protected virtual HtmlInputSubmit btnSubmit
    {
        get { return this._btnSubmit; }
        // Same detach-then-attach pattern, so only the current submit button raises
        // btnSubmit_ServerClick.
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler handler = new EventHandler(btnSubmit_ServerClick);
            if (this._btnSubmit != null) this._btnSubmit.ServerClick -= handler;
            this._btnSubmit = value;
            if (this._btnSubmit != null) this._btnSubmit.ServerClick += handler;
        }
    }

    protected virtual HtmlInputReset btnReset { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected virtual PFCheckBoxListValidator ucValWeekdays { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected virtual RequiredFieldValidator reqFieldQueueGroup { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected virtual CustomValidator valContactSelection { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    private CustomValidator _customValidateAllServer;

    protected virtual CustomValidator customValidateAllServer
    {
        get { return this._customValidateAllServer; }
        // The date-order check is wired through this validator, so it runs whenever the page
        // validates.
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            ServerValidateEventHandler handler = new ServerValidateEventHandler(customValidateDates_ServerValidate);
            if (this._customValidateAllServer != null) this._customValidateAllServer.ServerValidate -= handler;
            this._customValidateAllServer = value;
            if (this._customValidateAllServer != null) this._customValidateAllServer.ServerValidate += handler;
        }
    }

    protected virtual ValidationSummary ValidationSummary1 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    protected virtual HtmlForm Form1 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

    /// <summary>
    /// Hooks Init and Load and creates the server validator here, so it exists before any
    /// validation event can use it.
    /// </summary>
    public reportscustom507() : base()
    {
        ((Page)this).Init += new EventHandler(Page_Init);
        ((Control)this).Load += new EventHandler(Page_Load);
        this.MyServerValidator = new PFServerSideValidator();
    }

    protected PFServerSideValidator MyServerValidator;

    private void Page_Init(object sender, EventArgs e)
    {
        this.InitializeComponent();
    }

    private void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so the weekday validator has its list when
        // validation runs on a postback.
        this.ucValWeekdays.CheckBoxList = this.listChkDays;
        // Binding only on the first request keeps user selections that are restored from view
        // state on postback; rebinding would reset them.
        if (!this.IsPostBack)
        {
            this.BindOutputLanguages();
            this.BindQueueGroups();
            // Must follow BindOutputLanguages, because a selection can only be applied to items
            // that already exist.
            Utility.SetSelectedOutputLanguage(cboOutputLanguage);
            this.SetUpFormLanguage();
            // Runs after SetUpFormLanguage, whose BindWeekDays checks every day, so the cookie
            // values are applied to an already bound, fully checked list.
            Utility.SetValuesFromDayOfWeekStringToCheckBoxList(Cookies.GetCookieReportingDayString(), this.listChkDays);
        }
    }

    private void BindOutputLanguages()
    {
        this.cboOutputLanguage.DataSource = LookupHelper.getAllLanguages();
        this.cboOutputLanguage.DataBind();
    }

    private void BindQueueGroups()
    {
        // Offers only the queue groups returned for the key of the session's security role.
        this.cboQueueGroup.DataSource = jaltaRen.Security.Utility.GetQueueGroupsForReportingForRole(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key, NodeFamilies.QueueGroup);
        this.cboQueueGroup.DataBind();
    }

    /// <summary>
    /// Also rebinds the weekday list, so calling it again re-checks every day and discards the
    /// user's choices.
    /// </summary>
    public void SetUpFormLanguage()
    {
        this.chkPerDay.Text = Resources.ZENVAFENWebstrings._1691;
        this.tab1.Text = Resources.ZENVAFENWebstrings._659;
        this.tab2.Text = Resources.ZENVAFENWebstrings._660;
        this.Page.Title = Resources.ZENVAFENWebstrings._332;
        this.btnSubmit.Value = Resources.ZENVAFENWebstrings._80;
        this.btnReset.Value = Resources.ZENVAFENWebstrings._81;
        this.spnStartDate.InnerHtml = Resources.ZENVAFENWebstrings._280;
        this.spnEndDate.InnerHtml = Resources.ZENVAFENWebstrings._281;
        this.spnOutputLanguage.InnerHtml = Resources.ZENVAFENWebstrings._287;
        this.spnDaysToInclude.InnerHtml = Resources.ZENVAFENWebstrings._288;
        this.spnQueueGroup.InnerHtml = Resources.ZENVAFENWebstrings._97;
        this.reqFieldQueueGroup.ErrorMessage = Resources.ZENVAFENWebstrings._311;
        this.ValidationSummary1.HeaderText = Resources.ZENVAFENWebstrings._241;
        this.ucValWeekdays.ErrorMessage = Resources.ZENVAFENWebstrings._314;
        this.chkSelectAll.Text = Resources.ZENVAFENWebstrings._417;
        this.BindWeekDays();
    }

    private void btnSubmit_ServerClick(object sender, EventArgs e)
    {
        // If any validator failed, nothing is queued and no redirect happens.
        if (this.Page.IsValid)
        {
            foreach (ListItem item in this.cboQueueGroup.Items)
            {
                // Unselected groups are skipped; with none selected, the loop adds nothing, but
                // Update still runs and the redirect still happens.
                if (!item.Selected) continue;
                ReportCustomBRIRERAQueueGroupData data;
                if (!this.chkPerDay.Checked)
                {
                    // Single request covering the whole range. The language key is the selected
                    // item's value converted to an integer, and the group's item value must parse
                    // as a Guid or the constructor throws.
                    data = new ReportCustomBRIRERAQueueGroupData
                    {
                        StartDate = this.DualModeDateSelectorStart.SelectedDate,
                        EndDate = this.DualModeDateSelectorEnd.SelectedDate,
                        OutputLanguageKey = (Languages)Conversions.ToInteger(this.cboOutputLanguage.SelectedItem.Value),
                        QueueGroup = new Guid(item.Value),
                        UserKey = LoginHelper.GetSessionUserKey(),
                        ExcelDistPrintOut = this.ucMailDistribution.PrintSelected,
                        ExcelDistIncludeChart = false
                    };
                    // Mailing sets the contact keys and address and the state READY; otherwise the
                    // keys and address are cleared and the state is OK.
                    if (this.ucMailDistribution.MailSelected)
                    {
                        data.ExcelDistMailGroupKey = this.ucMailDistribution.ContactGroupKey;
                        data.ExcelDistMailContactKey = this.ucMailDistribution.ContactKey;
                        data.ExcelDistEmailSpecifiedAddress = this.ucMailDistribution.SpecificEmailAddress;
                        data.ExcelMailStateKey = States.READY;
                    }
                    else
                    {
                        data.ExcelDistMailGroupKey = Guid.Empty;
                        data.ExcelDistMailContactKey = Guid.Empty;
                        data.ExcelDistEmailSpecifiedAddress = string.Empty;
                        data.ExcelMailStateKey = States.OK;
                    }
                }
                else
                {
                    // Time of day is dropped. Example: a start on day 1 and an end on day 3 yields
                    // three requests, day 1–1, day 2–2 and day 3–3, because start and end are
                    // equal on each pass. A start later than the end yields none.
                    var startDate = this.DualModeDateSelectorStart.SelectedDate.Date;
                    var endDate = startDate;
                    while (endDate.Date <= this.DualModeDateSelectorEnd.SelectedDate.Date)
                    {
                        data = new ReportCustomBRIRERAQueueGroupData
                        {
                            StartDate = startDate,
                            EndDate = endDate,
                            OutputLanguageKey = (Languages)Conversions.ToInteger(this.cboOutputLanguage.SelectedItem.Value),
                            QueueGroup = new Guid(item.Value),
                            UserKey = LoginHelper.GetSessionUserKey(),
                            ExcelDistPrintOut = this.ucMailDistribution.PrintSelected,
                            ExcelDistIncludeChart = false
                        };
                        if (this.ucMailDistribution.MailSelected)
                        {
                            data.ExcelDistMailGroupKey = this.ucMailDistribution.ContactGroupKey;
                            data.ExcelDistMailContactKey = this.ucMailDistribution.ContactKey;
                            data.ExcelDistEmailSpecifiedAddress = this.ucMailDistribution.SpecificEmailAddress;
                            data.ExcelMailStateKey = States.READY;
                        }
                        else
                        {
                            data.ExcelDistMailGroupKey = Guid.Empty;
                            data.ExcelDistMailContactKey = Guid.Empty;
                            data.ExcelDistEmailSpecifiedAddress = string.Empty;
                            data.ExcelMailStateKey = States.OK;
                        }
                        // Each day's request is added inside the loop, unlike the single-request
                        // path.
                        ReportCustomBRIRERAQueueGroupData.Add(data);
                        startDate = startDate.AddDays(1.0);
                        endDate = startDate;
                    }
                    // Skips the Add after the branch, because the per-day requests are already
                    // added.
                    continue;
                }
                ReportCustomBRIRERAQueueGroupData.Add(data);
            }
            // One Update call after all Add calls sends the whole batch for every selected group.
            ReportCustomBRIRERAQueueGroupData.Update();
            // Saves the current day selection, which the next first load reads back.
            Cookies.setCookieReportingDayString(Utility.CreateValueStringForCheckBoxList(this.listChkDays));
            // The current URL is URL-encoded so it can travel as one query-string value for the
            // confirmation page.
            string str = "&redirecturl=" + HttpUtility.UrlEncode(HttpContext.Current.Request.Url.ToString());
            // Passing false means the response is not ended here, so the rest of the page
            // lifecycle still runs after the redirect is set.
            this.Response.Redirect("/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&sectionTitleKey=2" + str, false);
        }
    }

    private void customValidateDates_ServerValidate(object source, ServerValidateEventArgs args)
    {
        bool flag = true;
        this.MyServerValidator.HeaderText = ResourceHelper.getResString(241, new string[0]);
        // DateTime.Compare returns 1 only when the start day is later than the end day; equal days
        // pass, and times are ignored because only the dates are compared.
        if (DateTime.Compare(this.DualModeDateSelectorStart.SelectedDate.Date, this.DualModeDateSelectorEnd.SelectedDate.Date) == 1)
        {
            this.MyServerValidator.AppendErrorMessage(ResourceHelper.getResString(313, new string[0]));
            flag = false;
        }
        // Copies the messages gathered by the server validator into the custom validator so the
        // summary can show them.
        this.customValidateAllServer.ErrorMessage = this.MyServerValidator.ErrorMessage;
        args.IsValid = flag;
    }

    /// <summary>
    /// Lays the abbreviated day names out horizontally with the text to the right of each box, then
    /// checks every box after binding, so all days start selected.
    /// </summary>
    private void BindWeekDays()
    {
        this.listChkDays.DataSource = LookupHelper.getAllWeekDaysAbrvName();
        this.listChkDays.DataTextField = "WeekDayName";
        this.listChkDays.TextAlign = TextAlign.Right;
        this.listChkDays.RepeatDirection = RepeatDirection.Horizontal;
        this.listChkDays.DataBind();
        Utility.CheckAllCheckBoxesForList(this.listChkDays);
    }

    /// <summary>
    /// Sets the selected state of every queue group to match the select-all checkbox, in both
    /// directions.
    /// </summary>
    private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
    {
        Utility.ToggleListBoxItemsSelected(this.cboQueueGroup, this.chkSelectAll.Checked);
    }

}
