/*
 * Collects the parameters for a custom report by period and queues one or more report requests
 * from them. The parameters are queue, agent group, date range, start and end time intervals,
 * weekdays, period interval, output language and mail distribution. On the first request,
 * Page_Load binds the lookup lists, restores the remembered intervals and weekday choice from
 * cookies, and localizes every label. The order matters: SetUpFormLanguage binds the weekday list,
 * so the cookie restore must come after it. On a valid submit, btnSubmit_ServerClick adds either
 * one request for the whole range or one per day, calls Update once, stores the choices in cookies
 * and redirects to the submitted page.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.Security;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.Client.ReportingServices;
using jaltaRen.BAL;

namespace DalvoRia {
	/// <summary>
	/// IRequiresSessionState gives the page session state, which LoginHelper reads for the role key
	/// and the user key.
	/// </summary>
	public class reportscustom502 : BaseSecurityAccessReporting, IRequiresSessionState {
		protected  Microsoft.Web.UI.WebControls.Tab tab1;
		protected  Microsoft.Web.UI.WebControls.Tab tab2;
		/// <summary>
		/// Created in the constructor, so each request's page instance starts with its own
		/// validator that customValidateDates_ServerValidate fills with messages.
		/// </summary>
		protected  PFServerSideValidator MyServerValidator;

		/// <summary>
		/// Backing fields that let the property setters below move event subscriptions when a
		/// control is assigned.
		/// </summary>
		private System.Web.UI.HtmlControls.HtmlInputSubmit _btnSubmit;
		private System.Web.UI.WebControls.CustomValidator _customValidateAllServer;

		/// <summary>
		/// Wires the lifecycle handlers in the constructor so they are attached before Init fires.
		/// </summary>
		public reportscustom502() {
			this.Init += new System.EventHandler(Page_Init);
			this.Load += new System.EventHandler(Page_Load);
			MyServerValidator = new PFServerSideValidator();
		}

		protected virtual System.Web.UI.HtmlControls.HtmlTitle titlePage { get; set; }

		protected virtual pageheader pageheader { get; set; }

		protected virtual Microsoft.Web.UI.WebControls.TabStrip tsHoriz { get; set; }

		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnQueue { get; set; }

		protected virtual System.Web.UI.WebControls.ListBox cboQueue { get; set; }

		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnAgentGroup { get; set; }

		protected virtual System.Web.UI.WebControls.ListBox cboAgentGroup { get; set; }

		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnDaysToInclude { get; set; }

		protected virtual System.Web.UI.WebControls.CheckBoxList listChkDays { get; set; }

		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnStartDate { get; set; }

		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnEndDate { get; set; }

		protected virtual global::DualModeDateSelector DualModeDateSelectorStart { get; set; }

		protected virtual global::DualModeDateSelector DualModeDateSelectorEnd { get; set; }

		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnStartHour { get; set; }

		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnEndHour { get; set; }

		protected virtual System.Web.UI.WebControls.DropDownList cboStartInterval { get; set; }

		protected virtual System.Web.UI.WebControls.DropDownList cboEndInterval { get; set; }

		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnPeriodInterval { get; set; }

		protected virtual System.Web.UI.WebControls.RadioButtonList rdoReportPeriodInteval { get; set; }

		protected virtual System.Web.UI.WebControls.CheckBox chkPerDay { get; set; }

		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnOutputLanguage { get; set; }

		protected virtual System.Web.UI.WebControls.DropDownList cboOutputLanguage { get; set; }

		protected virtual ReportDistributionSettings ucMailDistribution { get; set; }

		protected virtual Microsoft.Web.UI.WebControls.MultiPage mpHoriz { get; set; }

		/// <summary>
		/// The setter detaches the handler from the old control and attaches it to the new one.
		/// Reassigning the control therefore never leaves a doubled or orphaned ServerClick
		/// subscription, and assigning null just detaches it.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlInputSubmit btnSubmit {
			get { return _btnSubmit; }
			set {
				if (_btnSubmit != null) {
					_btnSubmit.ServerClick -= new System.EventHandler(this.btnSubmit_ServerClick);
				}
				_btnSubmit = value;
				if (_btnSubmit != null) {
					_btnSubmit.ServerClick += new System.EventHandler(this.btnSubmit_ServerClick);
				}
			}
		}

		protected virtual System.Web.UI.HtmlControls.HtmlInputReset btnReset { get; set; }

		protected virtual PFCheckBoxListValidator ucValWeekdays { get; set; }

		protected virtual System.Web.UI.WebControls.RequiredFieldValidator reqFieldQueueGroup { get; set; }

		protected virtual System.Web.UI.WebControls.RequiredFieldValidator reqFieldTeam { get; set; }

		protected virtual System.Web.UI.WebControls.CompareValidator compareValidateIntervals { get; set; }

		protected virtual System.Web.UI.WebControls.CustomValidator valContactSelection { get; set; }

		/// <summary>
		/// Same pattern as btnSubmit: whichever validator is assigned gets
		/// customValidateDates_ServerValidate as its only ServerValidate handler from this page.
		/// </summary>
		protected virtual System.Web.UI.WebControls.CustomValidator customValidateAllServer {
			get { return _customValidateAllServer; }
			set {
				if (_customValidateAllServer != null) {
					_customValidateAllServer.ServerValidate -= new ServerValidateEventHandler(this.customValidateDates_ServerValidate);
				}
				_customValidateAllServer = value;
				if (_customValidateAllServer != null) {
					_customValidateAllServer.ServerValidate += new ServerValidateEventHandler(this.customValidateDates_ServerValidate);
				}
			}
		}

		protected virtual System.Web.UI.WebControls.ValidationSummary ValidationSummary1 { get; set; }

		protected virtual System.Web.UI.HtmlControls.HtmlForm Form1 { get; set; }

		protected System.Web.Profile.DefaultProfile Profile => ((System.Web.Profile.DefaultProfile)(Context.Profile));

		protected ASP.global_asax ApplicationInstance => ((ASP.global_asax)(Context.ApplicationInstance));

		///
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		///
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent() {
		}

		private void Page_Init(object sender, System.EventArgs e) {
			InitializeComponent();
		}

		private void Page_Load(object sender, EventArgs e) {
			// Set on every request, postbacks included, so the weekday validator has its list when
			// validation runs on submit.
			ucValWeekdays.CheckBoxList = listChkDays;
			// Binding and defaults happen only on the first request; on postback, view state keeps
			// the items and the user's selections.
			if (!IsPostBack) {
				BindAllIntervals();
				// Runs after BindAllIntervals; a later DataBind of these lists would discard any
				// selection it sets.
				ReportHelper.SetCookieValuesForStartAndEndIntervals(cboStartInterval, cboEndInterval);
				BindOutputLanguages();
				BindAgentGroups();
				BindQueues();
				BindReportPeriodInterval();
				// Runs after BindOutputLanguages for the same reason: the items must exist before
				// one can be selected.
				Utility.SetSelectedOutputLanguage(cboOutputLanguage);
				SetUpFormLanguage();
				// Must follow SetUpFormLanguage, which ends in BindWeekDays and checks every box;
				// this line then replaces that default with the saved weekday string.
				Utility.SetValuesFromDayOfWeekStringToCheckBoxList(Cookies.GetCookieReportingDayString(), listChkDays);
			}
		}

		/// <summary>
		/// Both dropdowns share one DataTable, so start and end offer identical items.
		/// </summary>
		private void BindAllIntervals() {
			System.Data.DataTable tblIntervals = jaltaRen.Lookup.Utility.getAllTimeIntervals(SiteConfig.getConnectionString());
			cboStartInterval.DataSource = tblIntervals;
			cboEndInterval.DataSource = tblIntervals;
			cboStartInterval.DataBind();
			cboEndInterval.DataBind();
		}

		/// <summary>
		/// Binds the weekday names and checks every box as the default. btnSubmit_ServerClick reads
		/// Items[0] to Items[6] as Sunday to Saturday, so this list must come in that order and
		/// hold at least seven items.
		/// </summary>
		private void BindWeekDays() {
			listChkDays.DataSource = LookupHelper.getAllWeekDaysAbrvName();
			listChkDays.DataTextField = "WeekDayName";
			listChkDays.TextAlign = System.Web.UI.WebControls.TextAlign.Right;
			listChkDays.RepeatDirection = RepeatDirection.Horizontal;

			listChkDays.DataBind();
			Utility.CheckAllCheckBoxesForList(listChkDays);
		}

		private void BindAgentGroups() {
			// The choices are limited by the security role key taken from the session.
			cboAgentGroup.DataSource = jaltaRen.Security.Utility.GetAgentGroupsForReportingForRole(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key, jaltaRen.Lookup.NodeFamilies.AGENT);
			cboAgentGroup.DataBind();
		}

		private void BindQueues() {
			// Filtered by the session's role key, like BindAgentGroups, and with the same node
			// family argument.
			cboQueue.DataSource = jaltaRen.Security.Utility.GetQueuesForReportingForRole(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key, jaltaRen.Lookup.NodeFamilies.AGENT);
			cboQueue.DataBind();
		}

		private void BindOutputLanguages() {
			cboOutputLanguage.DataSource = LookupHelper.getAllLanguages();
			cboOutputLanguage.DataBind();
		}

		/// <summary>
		/// Besides setting the texts, this rebinds the weekday list through BindWeekDays. Calling
		/// it again would re-check all days and lose the user's current selection.
		/// </summary>
		public void SetUpFormLanguage() {
			chkPerDay.Text = Resources.ZENVAFENWebstrings._1691;
			tab1.Text = Resources.ZENVAFENWebstrings._659;
			tab2.Text = Resources.ZENVAFENWebstrings._660;
			Page.Title = Resources.ZENVAFENWebstrings._327;
			btnSubmit.Value = Resources.ZENVAFENWebstrings._80;
			btnReset.Value = Resources.ZENVAFENWebstrings._81;
			spnStartDate.InnerHtml = Resources.ZENVAFENWebstrings._280;
			spnEndDate.InnerHtml = Resources.ZENVAFENWebstrings._281;
			spnStartHour.InnerHtml = Resources.ZENVAFENWebstrings._336;
			spnEndHour.InnerHtml = Resources.ZENVAFENWebstrings._337;
			spnPeriodInterval.InnerHtml = Resources.ZENVAFENWebstrings._286;
			spnOutputLanguage.InnerHtml = Resources.ZENVAFENWebstrings._287;
			spnDaysToInclude.InnerHtml = Resources.ZENVAFENWebstrings._288;

			spnQueue.InnerHtml = Resources.ZENVAFENWebstrings._98;
			spnAgentGroup.InnerHtml = Resources.ZENVAFENWebstrings._94;

			reqFieldQueueGroup.ErrorMessage = Resources.ZENVAFENWebstrings._311;
			// The team validator reuses the queue validator's message rather than a resource of
			// its own.
			reqFieldTeam.ErrorMessage = reqFieldQueueGroup.ErrorMessage;
			compareValidateIntervals.ErrorMessage = Resources.ZENVAFENWebstrings._312;
			ValidationSummary1.HeaderText = Resources.ZENVAFENWebstrings._241;
			ucValWeekdays.ErrorMessage = Resources.ZENVAFENWebstrings._314;

			BindWeekDays();
		}

		/// <summary>
		/// Selects the first period interval as the default. If the lookup returns no rows,
		/// Items[0] throws ArgumentOutOfRangeException.
		/// </summary>
		private void BindReportPeriodInterval() {
			rdoReportPeriodInteval.DataSource = LookupHelper.getAllReportPeriodIntervals(false);
			rdoReportPeriodInteval.DataValueField = "Pkey";
			rdoReportPeriodInteval.DataTextField = "ShortDescription";
			rdoReportPeriodInteval.DataBind();
			rdoReportPeriodInteval.Items[0].Selected = true;
		}

		/// <summary>
		/// Compares only the date parts, so the times on the selectors never cause a failure. For
		/// example, start 10 Mar 23:00 with end 10 Mar 08:00 passes, while start 11 Mar with end 10
		/// Mar makes DateTime.Compare return 1 and fails.
		/// </summary>
		private void customValidateDates_ServerValidate(object source, ServerValidateEventArgs args) {
			bool isValid = true;

			MyServerValidator.HeaderText = ResourceHelper.getResString(241);
			DateTime selectedDate = DualModeDateSelectorStart.SelectedDate;
			if (DateTime.Compare(selectedDate.Date, DualModeDateSelectorEnd.SelectedDate.Date) == 1) {
				MyServerValidator.AppendErrorMessage(ResourceHelper.getResString(313));
				isValid = false;
			}
			// Copies the collected text onto the validator so the ValidationSummary shows it when
			// args.IsValid is false.
			customValidateAllServer.ErrorMessage = MyServerValidator.ErrorMessage;
			args.IsValid = isValid;
		}

		private void btnSubmit_ServerClick(object sender, EventArgs e) {
			DateTime currentDate;
			ReportCustomBusinessLinePerformanceByPeriod objMyReport;
			// Validators have already run by the time the click event fires. When any fails,
			// nothing is queued and the page re-renders with the summary.
			if (Page.IsValid) {
				// Unchecked: a single request spans the full selected range.
				if (!chkPerDay.Checked) {
					objMyReport = new ReportCustomBusinessLinePerformanceByPeriod();
					objMyReport.StartDate = DualModeDateSelectorStart.SelectedDate;
					objMyReport.EndDate = DualModeDateSelectorEnd.SelectedDate;

					// Conversions.ToInteger parses the item's value string before the cast to the
					// enum. The code relies on every list having a SelectedItem, since a null here
					// would throw.
					objMyReport.HighTimeIntervalKey = ((jaltaRen.Lookup.TimeIntervals)(Conversions.ToInteger(cboEndInterval.SelectedItem.Value)));
					objMyReport.ReportPeriodIntervalKey = ((jaltaRen.BAL.PeriodIntervals)(Conversions.ToInteger(rdoReportPeriodInteval.SelectedItem.Value)));
					// Fixed index mapping: item 0 is Sunday through item 6 Saturday, matching the
					// order bound by BindWeekDays.
					objMyReport.IncludeDataForSun = listChkDays.Items[0].Selected;
					objMyReport.IncludeDataForMon = listChkDays.Items[1].Selected;
					objMyReport.IncludeDataForTue = listChkDays.Items[2].Selected;
					objMyReport.IncludeDataForWed = listChkDays.Items[3].Selected;
					objMyReport.IncludeDataForThu = listChkDays.Items[4].Selected;
					objMyReport.IncludeDataForFri = listChkDays.Items[5].Selected;
					objMyReport.IncludeDataForSat = listChkDays.Items[6].Selected;
					objMyReport.OutputLanguageKey = ((jaltaRen.Lookup.Languages)(Conversions.ToInteger(cboOutputLanguage.SelectedItem.Value)));
					// The Guid constructor throws FormatException if the value text is not a GUID;
					// the required field validators make sure a selection exists.
					objMyReport.AgentGroup = new Guid(cboAgentGroup.SelectedItem.Value);
					objMyReport.LowTimeIntervalKey = ((jaltaRen.Lookup.TimeIntervals)(Conversions.ToInteger(cboStartInterval.SelectedItem.Value)));
					objMyReport.Queue = new Guid(cboQueue.SelectedItem.Value);
					objMyReport.UserKey = LoginHelper.GetSessionUserKey();
					objMyReport.ExcelDistPrintOut = ucMailDistribution.PrintSelected;
					objMyReport.ExcelDistIncludeChart = false;
					// Mail targets are copied only when mailing is chosen. Otherwise they are set
					// to empty keys with the INACTIVE state, so no stale values from the control
					// are passed on.
					if (ucMailDistribution.MailSelected) {
						objMyReport.ExcelDistMailGroupKey = ucMailDistribution.ContactGroupKey;
						objMyReport.ExcelDistMailContactKey = ucMailDistribution.ContactKey;
						objMyReport.ExcelDistEmailSpecifiedAddress = ucMailDistribution.SpecificEmailAddress;
						objMyReport.ExcelMailStateKey = jaltaRen.Lookup.States.ACTIVE;
					} else {
						objMyReport.ExcelDistMailGroupKey = System.Guid.Empty;
						objMyReport.ExcelDistMailContactKey = System.Guid.Empty;
						objMyReport.ExcelDistEmailSpecifiedAddress = string.Empty;
						objMyReport.ExcelMailStateKey = jaltaRen.Lookup.States.INACTIVE;
					}
					// Add is called on the type, not on objMyReport, and Update is called once
					// after all requests are added.
					ReportCustomBusinessLinePerformanceByPeriod.Add(objMyReport);
				} else {
					// Per-day mode walks from the start date to the end date inclusive and builds
					// one request for each day, with StartDate and EndDate both set to that day.
					// For example, 1 to 3 March gives three requests. If the start were after the
					// end the loop would run zero times, but the date validator already rejects
					// that case. The intervals, weekday flags and distribution are the same for
					// every day.
					for (currentDate = DualModeDateSelectorStart.SelectedDate.Date; DateTime.Compare(currentDate.Date, DualModeDateSelectorEnd.SelectedDate.Date) <= 0; currentDate = currentDate.AddDays(1)) {
						objMyReport = new ReportCustomBusinessLinePerformanceByPeriod();
						objMyReport.StartDate = currentDate;
						objMyReport.EndDate = currentDate;

						objMyReport.HighTimeIntervalKey = ((jaltaRen.Lookup.TimeIntervals)(Conversions.ToInteger(cboEndInterval.SelectedItem.Value)));
						objMyReport.ReportPeriodIntervalKey = ((jaltaRen.BAL.PeriodIntervals)(Conversions.ToInteger(rdoReportPeriodInteval.SelectedItem.Value)));
						objMyReport.IncludeDataForSun = listChkDays.Items[0].Selected;
						objMyReport.IncludeDataForMon = listChkDays.Items[1].Selected;
						objMyReport.IncludeDataForTue = listChkDays.Items[2].Selected;
						objMyReport.IncludeDataForWed = listChkDays.Items[3].Selected;
						objMyReport.IncludeDataForThu = listChkDays.Items[4].Selected;
						objMyReport.IncludeDataForFri = listChkDays.Items[5].Selected;
						objMyReport.IncludeDataForSat = listChkDays.Items[6].Selected;
						objMyReport.OutputLanguageKey = ((jaltaRen.Lookup.Languages)(Conversions.ToInteger(cboOutputLanguage.SelectedItem.Value)));
						objMyReport.AgentGroup = new Guid(cboAgentGroup.SelectedItem.Value);
						objMyReport.LowTimeIntervalKey = ((jaltaRen.Lookup.TimeIntervals)(Conversions.ToInteger(cboStartInterval.SelectedItem.Value)));
						objMyReport.Queue = new Guid(cboQueue.SelectedItem.Value);
						objMyReport.UserKey = LoginHelper.GetSessionUserKey();
						objMyReport.ExcelDistPrintOut = ucMailDistribution.PrintSelected;
						objMyReport.ExcelDistIncludeChart = false;
						if (ucMailDistribution.MailSelected) {
							objMyReport.ExcelDistMailGroupKey = ucMailDistribution.ContactGroupKey;
							objMyReport.ExcelDistMailContactKey = ucMailDistribution.ContactKey;
							objMyReport.ExcelDistEmailSpecifiedAddress = ucMailDistribution.SpecificEmailAddress;
							objMyReport.ExcelMailStateKey = jaltaRen.Lookup.States.ACTIVE;
						} else {
							objMyReport.ExcelDistMailGroupKey = System.Guid.Empty;
							objMyReport.ExcelDistMailContactKey = System.Guid.Empty;
							objMyReport.ExcelDistEmailSpecifiedAddress = string.Empty;
							objMyReport.ExcelMailStateKey = jaltaRen.Lookup.States.INACTIVE;
						}
						ReportCustomBusinessLinePerformanceByPeriod.Add(objMyReport);
					}
				}
				// Runs once after either branch, after every Add.
				ReportCustomBusinessLinePerformanceByPeriod.Update();
				// Saving these choices lets the next first load preselect the same weekdays and
				// intervals through Page_Load.
				Cookies.setCookieReportingDayString(Utility.CreateValueStringForCheckBoxList(listChkDays));
				ReportHelper.WriteCookieValuesForStartAndEndIntervals(cboStartInterval, cboEndInterval);
				// The current page URL is URL-encoded so it survives as the value of the
				// redirecturl query parameter.
				string targeturl = "&redirecturl=" + HttpUtility.UrlEncode(HttpContext.Current.Request.Url.ToString());
				// Passing false avoids ending the response with a ThreadAbortException, so the
				// rest of the page lifecycle still runs after the redirect is issued.
				Response.Redirect("/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&sectionTitleKey=2" + targeturl, false);
			}
		}
	}
}
