/*
 * Code-behind for a web form that queues custom business line performance by queue reports from
 * the user's choices. On first load, Page_Load fills the interval, language, queue group, team and
 * weekday lists and sets the localized labels. It then restores the saved start and end intervals
 * and days, and selects an output language; later postbacks only point the weekday validator at
 * its list. Submitting runs the validators, including a server check that the start date is not
 * after the end date. It then saves one report for the whole range or one report per day, writes
 * the chosen days and intervals to cookies, and redirects to the submitted-reports page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using jaltaRen.Lookup;
using jaltaRen.BAL;
using jaltaRen.BAL.Client.ReportingServices;


namespace DalvoRia
{
/// <summary>
/// Web form page built on the reporting security base page; the controls below are assigned by the
/// page framework and read on submit.
/// </summary>
public class reportscustom500 : BaseSecurityAccessReporting
{

	/// <summary>
	/// Page events are wired here, not by attribute. A new page object exists for each request, so
	/// MyServerValidator starts with no messages each time.
	/// </summary>
	public reportscustom500()
	{
		Load += new System.EventHandler(Page_Load);
		Init += new System.EventHandler(Page_Init);
		MyServerValidator = new PFServerSideValidator();
	}

	/// <summary>
	/// Backing fields for the three properties whose setters attach event handlers.
	/// </summary>
	private System.Web.UI.WebControls.CheckBox _chkDisableExtendedHours;
	private System.Web.UI.HtmlControls.HtmlInputSubmit _btnSubmit;
	private System.Web.UI.WebControls.CustomValidator _customValidateAllServer;
	protected PFServerSideValidator MyServerValidator;

	protected virtual System.Web.UI.HtmlControls.HtmlTitle titlePage { get; set; }
	protected virtual pageheader pageheader { get; set; }
	protected Microsoft.Web.UI.WebControls.Tab tab1;
	protected Microsoft.Web.UI.WebControls.Tab tab2;
	protected virtual Microsoft.Web.UI.WebControls.TabStrip tsHoriz { get; set; }
	protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnQueueGroup { get; set; }
	protected virtual System.Web.UI.WebControls.ListBox cboQueueGroup { get; set; }
	protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnTeam { get; set; }
	protected virtual System.Web.UI.WebControls.ListBox cboTeam { get; set; }
	protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnDaysToInclude { get; set; }
	protected virtual System.Web.UI.WebControls.CheckBoxList listChkDays { get; set; }
	protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnStartDate { get; set; }
	protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnEndDate { get; set; }
	protected virtual DualModeDateSelector DualModeDateSelectorStart { get; set; }
	protected virtual DualModeDateSelector DualModeDateSelectorEnd { get; set; }
	protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnStartHour { get; set; }
	protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnEndHour { get; set; }
	protected virtual System.Web.UI.WebControls.DropDownList cboStartInterval { get; set; }
	protected virtual System.Web.UI.WebControls.DropDownList cboEndInterval { get; set; }
	protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnExtendedHoursInterval { get; set; }
	protected virtual System.Web.UI.WebControls.DropDownList cboExtendedHoursInterval { get; set; }
	/// <summary>
	/// The setter detaches the handler from the previous control before attaching it to the new
	/// one, so assigning the same control twice does not run chkDisableExtendedHours_CheckedChanged
	/// twice.
	/// </summary>
	protected virtual System.Web.UI.WebControls.CheckBox chkDisableExtendedHours {
		get { return _chkDisableExtendedHours; }
		set {
			if (_chkDisableExtendedHours != null) {
				_chkDisableExtendedHours.CheckedChanged -= chkDisableExtendedHours_CheckedChanged;
			}
			_chkDisableExtendedHours = value;
			if (_chkDisableExtendedHours != null) {
				_chkDisableExtendedHours.CheckedChanged += chkDisableExtendedHours_CheckedChanged;
			}
		}
	}
	protected virtual System.Web.UI.WebControls.CheckBox chkPerDay { get; set; }
	protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnOutputLanguage { get; set; }
	protected virtual System.Web.UI.WebControls.DropDownList cboOutputLanguage { get; set; }
	protected virtual ReportDistributionSettings ucMailDistribution { get; set; }
	protected virtual Microsoft.Web.UI.WebControls.MultiPage mpHoriz { get; set; }
	/// <summary>
	/// Same detach-then-attach pattern as chkDisableExtendedHours, for the submit button's
	/// ServerClick.
	/// </summary>
	protected virtual System.Web.UI.HtmlControls.HtmlInputSubmit btnSubmit {
		get { return _btnSubmit; }
		set {
			if (_btnSubmit != null) {
				_btnSubmit.ServerClick -= btnSubmit_ServerClick;
			}
			_btnSubmit = value;
			if (_btnSubmit != null) {
				_btnSubmit.ServerClick += btnSubmit_ServerClick;
			}
		}
	}
	protected virtual System.Web.UI.HtmlControls.HtmlInputReset btnReset { get; set; }
	protected virtual PFCheckBoxListValidator ucValWeekdays { get; set; }
	protected virtual System.Web.UI.WebControls.RequiredFieldValidator reqFieldQueueGroup { get; set; }
	protected virtual System.Web.UI.WebControls.CustomValidator valContactSelection { get; set; }
	protected virtual System.Web.UI.WebControls.RequiredFieldValidator reqFieldTeam { get; set; }
	protected virtual System.Web.UI.WebControls.CompareValidator compareValidateIntervals { get; set; }
	protected virtual System.Web.UI.WebControls.CompareValidator compareEndAndExtendedHours { get; set; }
	/// <summary>
	/// Same detach-then-attach pattern, hooking the date check into server-side validation.
	/// </summary>
	protected virtual System.Web.UI.WebControls.CustomValidator customValidateAllServer {
		get { return _customValidateAllServer; }
		set {
			if (_customValidateAllServer != null) {
				_customValidateAllServer.ServerValidate -= customValidateDates_ServerValidate;
			}
			_customValidateAllServer = value;
			if (_customValidateAllServer != null) {
				_customValidateAllServer.ServerValidate += customValidateDates_ServerValidate;
			}
		}
	}
	protected virtual System.Web.UI.WebControls.ValidationSummary ValidationSummary1 { get; set; }
	protected virtual System.Web.UI.HtmlControls.HtmlForm Form1 { get; set; }
	/// <summary>
	/// Casts the request's profile object to the default profile type.
	/// </summary>
	protected System.Web.Profile.DefaultProfile Profile {
		get { return ((System.Web.Profile.DefaultProfile)(Context.Profile)); }
	}
	protected global::ASP.global_asax ApplicationInstance {
		get { return ((global::ASP.global_asax)(Context.ApplicationInstance)); }
	}
	#line hidden
	[System.Diagnostics.DebuggerStepThrough()]
	private void InitializeComponent()
	{
	}
	#line default
	#line hidden
	private void Page_Init(object sender, System.EventArgs e)
	{
		//CODEGEN: This method call is required by the Web Form Designer
		//Do not modify it using the code editor.
		InitializeComponent();
	}
	
	/// <summary>
	/// All binding and restoring is guarded by IsPostBack, so on postback the lists keep the
	/// selections posted by the user.
	/// </summary>
	private void Page_Load(object sender, System.EventArgs e)
	{
        // Runs on every request, postbacks included, because the weekday validator must know its
        // list before validation runs on submit.
        ucValWeekdays.CheckBoxList = listChkDays;
		if (!IsPostBack) {
			BindAllIntervals();
			// Must follow BindAllIntervals so the start and end lists already hold the items the
			// cookie values select.
			ReportHelper.SetCookieValuesForStartAndEndIntervals(cboStartInterval, cboEndInterval);
			BindOutputLanguages();
			BindQueueGroups();
			BindTeams();
			// Must follow BindOutputLanguages for the same reason.
			Utility.SetSelectedOutputLanguage(cboOutputLanguage);
			SetUpFormLanguage();
			// Runs after SetUpFormLanguage, which binds the weekday list and checks every box. The
			// cookie values are applied to a list that already has its items.
			Utility.SetValuesFromDayOfWeekStringToCheckBoxList(Cookies.GetCookieReportingDayString(), listChkDays);
		}
	}

	/// <summary>
	/// One DataTable feeds all three interval lists, so start, end and extended-hours choices come
	/// from the same set of intervals.
	/// </summary>
	private void BindAllIntervals()
	{
		// Get all intervals once for the 3 drop down lists
		System.Data.DataTable dtTimeIntervals = jaltaRen.Lookup.Utility.getAllTimeIntervals(SiteConfig.getConnectionString());
		cboStartInterval.DataSource = dtTimeIntervals;
		cboEndInterval.DataSource = dtTimeIntervals;
		cboExtendedHoursInterval.DataSource = dtTimeIntervals;
		cboStartInterval.DataBind();
		cboEndInterval.DataBind();
		cboExtendedHoursInterval.DataBind();
	}
	
	/// <summary>
	/// Binds the abbreviated weekday names and checks every box by default. btnSubmit_ServerClick
	/// reads items 0 to 6 as Sunday to Saturday, so this source must give seven days in that order.
	/// </summary>
	private void BindWeekDays()
	{
		listChkDays.DataSource = LookupHelper.getAllWeekDaysAbrvName();
		listChkDays.TextAlign = TextAlign.Right;
		listChkDays.RepeatDirection = RepeatDirection.Horizontal;
		listChkDays.DataBind();
		Utility.CheckAllCheckBoxesForList(listChkDays);
	}

	/// <summary>
	/// The role key comes from the session, so the list holds only the queue groups returned for
	/// the logged-in user's role.
	/// </summary>
	private void BindQueueGroups()
	{
		// by default will be all groups the current user has access to
		cboQueueGroup.DataSource = jaltaRen.Security.Utility.GetQueueGroupsForReportingForRole(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key, jaltaRen.Lookup.NodeFamilies.Reporting);
		cboQueueGroup.DataBind();
	}

	/// <summary>
	/// Same role-based filter as BindQueueGroups, applied to teams.
	/// </summary>
	private void BindTeams()
	{
		// by default will be all Teams the current user has access to
        cboTeam.DataSource = jaltaRen.Security.Utility.GetTeamsForReportingForRole(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key, jaltaRen.Lookup.NodeFamilies.Reporting);
		cboTeam.DataBind();
	}

	private void BindOutputLanguages()
	{
		cboOutputLanguage.DataSource = LookupHelper.getAllLanguages();
		cboOutputLanguage.DataBind();
	}

    /// <summary>
    /// Sets localized texts for labels, tabs, buttons and validator messages, then binds the
    /// weekday list.
    /// </summary>
    public void SetUpFormLanguage()
    {
		chkPerDay.Text = Resources.ZENVAFENWebstrings._1691;
		tab1.Text = Resources.ZENVAFENWebstrings._659;
		tab2.Text = Resources.ZENVAFENWebstrings._660;
        this.Page.Title = Resources.ZENVAFENWebstrings._325;
        this.btnSubmit.Value = Resources.ZENVAFENWebstrings._80;
        this.btnReset.Value = Resources.ZENVAFENWebstrings._81;
		spnStartDate.InnerHtml = Resources.ZENVAFENWebstrings._280;
		spnEndDate.InnerHtml = Resources.ZENVAFENWebstrings._281;
		spnStartHour.InnerHtml = Resources.ZENVAFENWebstrings._336;
		spnEndHour.InnerHtml = Resources.ZENVAFENWebstrings._337;
		spnExtendedHoursInterval.InnerHtml = Resources.ZENVAFENWebstrings._333;
		spnOutputLanguage.InnerHtml = Resources.ZENVAFENWebstrings._287;
		spnDaysToInclude.InnerHtml = Resources.ZENVAFENWebstrings._288;
		spnQueueGroup.InnerHtml = Resources.ZENVAFENWebstrings._97;
		spnTeam.InnerHtml = Resources.ZENVAFENWebstrings._104;
		chkDisableExtendedHours.Text = Resources.ZENVAFENWebstrings._334;
		reqFieldQueueGroup.ErrorMessage = Resources.ZENVAFENWebstrings._311;
		// The team validator reuses the queue group message, so both required-field errors read
		// the same.
		reqFieldTeam.ErrorMessage = reqFieldQueueGroup.ErrorMessage;
		compareValidateIntervals.ErrorMessage = Resources.ZENVAFENWebstrings._312;
		compareEndAndExtendedHours.ErrorMessage = Resources.ZENVAFENWebstrings._335;
		this.ValidationSummary1.HeaderText = Resources.ZENVAFENWebstrings._241;
		this.ucValWeekdays.ErrorMessage = Resources.ZENVAFENWebstrings._314;
        // Binding the weekdays here puts the items in place before Page_Load applies the saved day
        // string.
        BindWeekDays();
    }


	/// <summary>
	/// On a postback where the box changed, disabling the extended-hours list also disables the
	/// validator that compares it with the end interval. A disabled list is then never checked.
	/// </summary>
	private void chkDisableExtendedHours_CheckedChanged(object sender, System.EventArgs e)
	{
		cboExtendedHoursInterval.Enabled = !chkDisableExtendedHours.Checked;
		compareEndAndExtendedHours.Enabled = !chkDisableExtendedHours.Checked;
	}

	/// <summary>
	/// Collects messages in MyServerValidator and copies its text to the custom validator, so the
	/// validation summary shows the date error.
	/// </summary>
	private void customValidateDates_ServerValidate(object source, ServerValidateEventArgs args)
	{
		bool bIsValid = true;
		this.MyServerValidator.HeaderText = ResourceHelper.getResString(241);
		
		System.DateTime startDate = DualModeDateSelectorStart.SelectedDate;
		// Only the date parts are compared, and only a start day later than the end day fails. For
		// example, start and end on the same day passes, giving a one-day range.
		if (System.DateTime.Compare(startDate.Date, DualModeDateSelectorEnd.SelectedDate.Date) == 1) {
			//Start Date can not exceed end date
			MyServerValidator.AppendErrorMessage(ResourceHelper.getResString(313));
			bIsValid = false;
		} 

		// The message is copied even when valid. In that case it holds only what MyServerValidator
		// already held.
		this.customValidateAllServer.ErrorMessage = this.MyServerValidator.ErrorMessage;
		args.IsValid = bIsValid;
		
	}
	
	/// <summary>
	/// The submit button causes validation before this handler runs, so Page.IsValid reflects the
	/// required-field, compare, weekday and date checks.
	/// </summary>
	private void btnSubmit_ServerClick(object sender, System.EventArgs e)
	{
		if (Page.IsValid){
			//Save data
			ReportCustomBusinessLinePerformanceByQueue report;

			// Unchecked per-day option: a single report covers the whole selected date range.
			if (!(chkPerDay.Checked)) {
				report = new ReportCustomBusinessLinePerformanceByQueue();
				report.DisableExtendedHoursEnd = chkDisableExtendedHours.Checked;
				report.StartDate = DualModeDateSelectorStart.SelectedDate;
				report.EndDate = DualModeDateSelectorEnd.SelectedDate;
				// The posted list values are integer keys, converted and cast to the TimeIntervals
				// enum.
				report.HighTimeIntervalKey = (TimeIntervals)Conversions.ToInteger(cboEndInterval.SelectedItem.Value);
				report.ExtendedHoursEnd = (TimeIntervals)Conversions.ToInteger(cboExtendedHoursInterval.SelectedItem.Value);			
				// Assumes seven items in Sunday to Saturday order, as bound by BindWeekDays. A
				// shorter list throws here.
				report.IncludeDataForSun = listChkDays.Items[0].Selected;
				report.IncludeDataForMon = listChkDays.Items[1].Selected;
				report.IncludeDataForTue = listChkDays.Items[2].Selected;
				report.IncludeDataForWed = listChkDays.Items[3].Selected;
				report.IncludeDataForThu = listChkDays.Items[4].Selected;
				report.IncludeDataForFri = listChkDays.Items[5].Selected;
				report.IncludeDataForSat = listChkDays.Items[6].Selected;
				report.OutputLanguageKey = (jaltaRen.Lookup.Languages)Conversions.ToInteger(cboOutputLanguage.SelectedItem.Value);
				// Builds Guids from the list values. The required-field validators keep a
				// selection in both lists, so SelectedItem is set when the page is valid.
				report.QueueGroup = new System.Guid(cboQueueGroup.SelectedItem.Value);
				report.LowTimeIntervalKey = (TimeIntervals)Conversions.ToInteger(cboStartInterval.SelectedItem.Value);
				report.Team = new System.Guid(cboTeam.SelectedItem.Value);

				//***Set Report Properties
				report.UserKey = LoginHelper.GetSessionUserKey();
				report.ExcelDistPrintOut = ucMailDistribution.PrintSelected;
				// Charts are never included in the Excel output from this page.
				report.ExcelDistIncludeChart = false;

				// Without mail distribution, the mail keys and address are set to empty values.
				if (ucMailDistribution.MailSelected) {
					report.ExcelDistMailGroupKey = ucMailDistribution.ContactGroupKey;
					report.ExcelDistMailContactKey = ucMailDistribution.ContactKey;
					report.ExcelDistEmailSpecifiedAddress = ucMailDistribution.SpecificEmailAddress;
				} else {
					report.ExcelDistMailGroupKey = Guid.Empty;
					report.ExcelDistMailContactKey = Guid.Empty;
					report.ExcelDistEmailSpecifiedAddress = string.Empty;
				}

				// Save the report
				ReportCustomBusinessLinePerformanceByQueue.Add(report);
			} else {

			    // Loop through each day inclusively from StartDate & EndDate and create report for each day
				System.DateTime aStartDate = DualModeDateSelectorStart.SelectedDate.Date;
				// Each report spans a single day, so start and end begin equal and move forward
				// together.
				System.DateTime aEndDate = aStartDate;

				// Loops inclusively over the range. For example, a range from the 1st to the 3rd
				// adds three reports: 1st to 1st, 2nd to 2nd and 3rd to 3rd. A start after the end
				// would add none, but the date validator already fails the page then.
				while (System.DateTime.Compare(aEndDate.Date, DualModeDateSelectorEnd.SelectedDate.Date) <= 0) {
					report = new ReportCustomBusinessLinePerformanceByQueue();
					report.DisableExtendedHoursEnd = chkDisableExtendedHours.Checked;
					report.StartDate = aStartDate;
					report.EndDate = aEndDate;
					report.HighTimeIntervalKey = (TimeIntervals)Conversions.ToInteger(cboEndInterval.SelectedItem.Value);
					report.ExtendedHoursEnd = (TimeIntervals)Conversions.ToInteger(cboExtendedHoursInterval.SelectedItem.Value);			
					report.IncludeDataForSun = listChkDays.Items[0].Selected;
					report.IncludeDataForMon = listChkDays.Items[1].Selected;
					report.IncludeDataForTue = listChkDays.Items[2].Selected;
					report.IncludeDataForWed = listChkDays.Items[3].Selected;
					report.IncludeDataForThu = listChkDays.Items[4].Selected;
					report.IncludeDataForFri = listChkDays.Items[5].Selected;
					report.IncludeDataForSat = listChkDays.Items[6].Selected;
					report.OutputLanguageKey = (jaltaRen.Lookup.Languages)Conversions.ToInteger(cboOutputLanguage.SelectedItem.Value);
					report.QueueGroup = new System.Guid(cboQueueGroup.SelectedItem.Value);
					report.LowTimeIntervalKey = (TimeIntervals)Conversions.ToInteger(cboStartInterval.SelectedItem.Value);
					report.Team = new System.Guid(cboTeam.SelectedItem.Value);
					//***Set Report Properties
					report.UserKey = LoginHelper.GetSessionUserKey();
					report.ExcelDistPrintOut = ucMailDistribution.PrintSelected;
					report.ExcelDistIncludeChart = false;

					// Unlike the single-report branch, nothing is assigned here when mail is not
					// selected, so the mail fields keep whatever the new report object starts
					// with.
					if (ucMailDistribution.MailSelected) {
						report.ExcelDistMailGroupKey = ucMailDistribution.ContactGroupKey;
						report.ExcelDistMailContactKey = ucMailDistribution.ContactKey;
						report.ExcelDistEmailSpecifiedAddress = ucMailDistribution.SpecificEmailAddress;
						//For multiple reports, only print out one
						report.ExcelPrintStateKey = States.Off;
					}

					// Save the report
					ReportCustomBusinessLinePerformanceByQueue.Add(report);

					//Show next day
					aStartDate = aStartDate.AddDays(1);
					// The end date follows the start date, so the loop condition tests the next
					// day.
					aEndDate = aStartDate;
				}
			}
			
			//update interval properties
			ReportCustomBusinessLinePerformanceByQueue.Update();
			// Creation successful
			Cookies.setCookieReportingDayString(Utility.CreateValueStringForCheckBoxList(listChkDays));
			// The days saved just above and the intervals saved here are what Page_Load restores
			// the next time the form opens.
			ReportHelper.WriteCookieValuesForStartAndEndIntervals(cboStartInterval, cboEndInterval);
			//***Return to the reporting section in order to check and report the status of the report just submitted.
			string returnUrl = "&redirecturl=" + HttpUtility.UrlEncode(HttpContext.Current.Request.Url.ToString());
			// Passing false lets the current request finish normally instead of ending the
			// response with an aborted thread.
			this.Response.Redirect("/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&sectionTitleKey=2" + returnUrl, false);
		}
	}
}

}
