/*
 * Builds requests for a report over selected queue groups. On the first request it fills the
 * interval, language, queue-group, period-interval and weekday controls, applies localized text,
 * and restores earlier interval and weekday choices from cookies. On a valid submit it creates one
 * ReportStandard per selected queue group, or one per calendar day in the date range when the
 * per-day box is checked. It passes each to ReportStandard.Add, calls ReportStandard.Update once,
 * writes the chosen days and intervals back to cookies, and redirects to a confirmation page with
 * the current URL attached.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using jaltaRen.BAL;
using jaltaRen.BAL.Client;
using jaltaRen.BAL.Client.ReportingServices;
using System.Data.SqlClient;
using System.Configuration;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DalvoRia {
	/// <summary>
	/// IRequiresSessionState gives the page read/write session access, which LoginHelper relies on
	/// when it reads the role key and user key from the session.
	/// </summary>
	public class reportscustom510 : BaseSecurityAccessReporting, IRequiresSessionState {

		#region Web Form Designer generated code
		protected System.Web.UI.HtmlControls.HtmlTitle titlePage;
		protected global::DalvoRia.pageheader pageheader;
		protected Microsoft.Web.UI.WebControls.Tab tab1;
		protected Microsoft.Web.UI.WebControls.Tab tab2;
		protected Microsoft.Web.UI.WebControls.TabStrip tsHoriz;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnQueueGroup;
		protected System.Web.UI.WebControls.CheckBox chkSelectAll;
		protected System.Web.UI.WebControls.ListBox cboQueueGroup;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnDaysToInclude;
		protected System.Web.UI.WebControls.CheckBoxList listChkDays;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnStartDate;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnEndDate;
		protected global::DualModeDateSelector DualModeDateSelectorStart;
		protected global::DualModeDateSelector DualModeDateSelectorEnd;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnStartHour;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnEndHour;
		protected System.Web.UI.WebControls.DropDownList cboStartInterval;
		protected System.Web.UI.WebControls.DropDownList cboEndInterval;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnPeriodInterval;
		protected System.Web.UI.WebControls.RadioButtonList rdoReportPeriodInteval;
		protected System.Web.UI.WebControls.CheckBox chkPerDay;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnOutputLanguage;
		protected System.Web.UI.WebControls.DropDownList cboOutputLanguage;
		protected ReportDistributionSettings ucMailDistribution;
		protected Microsoft.Web.UI.WebControls.MultiPage mpHoriz;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit btnSubmit;
		protected System.Web.UI.HtmlControls.HtmlInputReset btnReset;
		protected PFCheckBoxListValidator ucValWeekdays;
		protected System.Web.UI.WebControls.RequiredFieldValidator reqFieldQueueGroup;
		protected System.Web.UI.WebControls.CustomValidator valContactSelection;
		protected System.Web.UI.WebControls.CompareValidator compareValidateIntervals;
		protected System.Web.UI.WebControls.CustomValidator customValidateAllServer;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.LinkButton lnkBtnToggleDist;
		/// <summary>
		/// Built in the constructor rather than declared in markup; it collects the error text that
		/// the date check copies onto customValidateAllServer.
		/// </summary>
		protected PFServerSideValidator MyServerValidator;

		/// <summary>
		/// Init fires before Load, so InitializeComponent hooks the control events before Page_Load
		/// runs.
		/// </summary>
		public reportscustom510() {
			Init += new EventHandler(Page_Init);
			Load += new EventHandler(Page_Load);
            MyServerValidator = new PFServerSideValidator();
		}

		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}

		protected global::ASP.global_asax ApplicationInstance
		{
			get { return (global::ASP.global_asax)Context.ApplicationInstance; }
		}

		/// <summary>
		/// Runs on every request from Page_Init, because event subscriptions are not kept across
		/// postbacks. The handler attached to customValidateAllServer is the start/end date check.
		/// </summary>
		private void InitializeComponent()
		{
			chkSelectAll.CheckedChanged += new EventHandler(chkSelectAll_CheckedChanged);
			btnSubmit.ServerClick += new EventHandler(btnSubmit_ServerClick);
			customValidateAllServer.ServerValidate += new ServerValidateEventHandler(customValidateDates_ServerValidate);
		}
        #endregion 
        
        private void Page_Init(object sender, EventArgs e)
		{
			//
			// CODEGEN: The Web Form Designer requires this call.
			//
			InitializeComponent();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Set on every request, postbacks included, so the weekday validator has its list when
			// validation runs before the submit handler.
			ucValWeekdays.CheckBoxList = listChkDays;

			// Binding happens only on the first request. On postbacks view state keeps the items
			// and the user's selections, and rebinding would reset them.
			if (!IsPostBack)
			{
				BindAllIntervals();
				// Must follow BindAllIntervals, because selecting the saved intervals needs the
				// dropdown items to exist.
				ReportHelper.SetCookieValuesForStartAndEndIntervals(cboStartInterval, cboEndInterval);
				BindOutputLanguages();
				BindQueueGroups();
				// Runs after BindOutputLanguages for the same reason: the language items must
				// exist before one can be selected.
				Utility.SetSelectedOutputLanguage(cboOutputLanguage);
				SetUpFormLanguage();					
				// Must follow SetUpFormLanguage. That method calls BindWeekDays, which checks
				// every day, so the cookie's day string overrides the default here. In the reverse
				// order the saved choice would be wiped out.
				Utility.SetValuesFromDayOfWeekStringToCheckBoxList(Cookies.GetCookieReportingDayString(), listChkDays);
			}
		}

		private void BindAllIntervals()
		{
			// One DataTable is bound to both dropdowns, so the start and end lists hold identical
			// items and values.
			System.Data.DataTable dtTimeInterval = jaltaRen.Lookup.Utility.getAllTimeIntervals(SiteConfig.getConnectionString());
			cboStartInterval.DataSource = dtTimeInterval;
			cboEndInterval.DataSource = dtTimeInterval;
			cboStartInterval.DataBind();
			cboEndInterval.DataBind();
		}

		private void BindWeekDays()
		{
			// The submit handler reads Items[0] to Items[6] as Sunday through Saturday, so this
			// lookup has to yield seven items in that order.
			listChkDays.DataSource = LookupHelper.getAllWeekDaysAbrvName();
			listChkDays.DataTextField = "WeekDayName";
			listChkDays.TextAlign = TextAlign.Right;
			listChkDays.RepeatDirection = RepeatDirection.Horizontal;
			listChkDays.DataBind();
			// Every day starts checked; Page_Load then applies the saved cookie string on top of
			// this default.
			Utility.CheckAllCheckBoxesForList(listChkDays);		
		}

		private void BindQueueGroups()
		{
			// Only queue groups available to the session's security role are listed. Each item's
			// value is later parsed with new Guid, so it must be a GUID string.
			DataTable dtQueue = jaltaRen.Security.Utility.GetQueueGroupsForReportingForRole(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key, jaltaRen.Lookup.NodeFamilies.PRIMARY);
			// Sorting the DefaultView rather than the table makes the list box show the groups
			// ordered by FullDeviceName.
			dtQueue.DefaultView.Sort = "FullDeviceName";
			cboQueueGroup.DataSource = dtQueue.DefaultView;
			cboQueueGroup.DataBind();
		}

		private void BindOutputLanguages()
		{
			cboOutputLanguage.DataSource = LookupHelper.getAllLanguages();
			cboOutputLanguage.DataBind();
		}

		/// <summary>
		/// Besides setting localized captions, it binds the period intervals and weekdays, so it
		/// belongs to first-load setup and has to run before the weekday cookie values are applied.
		/// </summary>
		public void SetUpFormLanguage()
		{
			chkPerDay.Text = Resources.ZENVAFENWebstrings._1691;
			tab1.Text = Resources.ZENVAFENWebstrings._659;
			tab2.Text = Resources.ZENVAFENWebstrings._660;
			Page.Title = Resources.ZENVAFENWebstrings._1879;
			btnSubmit.Value = Resources.ZENVAFENWebstrings._80;
			btnReset.Value = Resources.ZENVAFENWebstrings._81;
			spnStartDate.InnerHtml = Resources.ZENVAFENWebstrings._280;
			spnEndDate.InnerHtml = Resources.ZENVAFENWebstrings._281;
			spnStartHour.InnerHtml = Resources.ZENVAFENWebstrings._284;
			spnEndHour.InnerHtml = Resources.ZENVAFENWebstrings._285;
			spnOutputLanguage.InnerHtml = Resources.ZENVAFENWebstrings._287;
			spnDaysToInclude.InnerHtml = Resources.ZENVAFENWebstrings._288;
			spnQueueGroup.InnerHtml = Resources.ZENVAFENWebstrings._97;
			reqFieldQueueGroup.ErrorMessage = Resources.ZENVAFENWebstrings._311;
			compareValidateIntervals.ErrorMessage = Resources.ZENVAFENWebstrings._312;
			ValidationSummary1.HeaderText = Resources.ZENVAFENWebstrings._241;
			ucValWeekdays.ErrorMessage = Resources.ZENVAFENWebstrings._314;
			chkSelectAll.Text = Resources.ZENVAFENWebstrings._417;
			spnPeriodInterval.InnerHtml = Resources.ZENVAFENWebstrings._286;
			BindReportPeriodInterval();
			BindWeekDays();
		}

	
		/// <summary>
		/// Compares only the date parts, ignoring time. For example, a start of 10 March 14:00 and
		/// an end of 10 March 09:00 pass. A start of 11 March and an end of 10 March make Compare
		/// return 1, which appends message 313 and fails validation.
		/// </summary>
		private void customValidateDates_ServerValidate(object source, ServerValidateEventArgs args)
		{
			bool isValid = true;
			MyServerValidator.HeaderText = ResourceHelper.getResString(241);
			DateTime startDate = DualModeDateSelectorStart.SelectedDate;
			if (DateTime.Compare(startDate.Date, DualModeDateSelectorEnd.SelectedDate.Date) == 1) 
			{
				MyServerValidator.AppendErrorMessage(ResourceHelper.getResString(313));
				isValid = false;
			}
			// Copies the collected text onto the custom validator so the validation summary can
			// show it.
			customValidateAllServer.ErrorMessage = MyServerValidator.ErrorMessage;
			args.IsValid = isValid;
		}

		private void btnSubmit_ServerClick(object sender, System.EventArgs e)
		{
			// Nothing is queued, saved to cookies or redirected unless every validator on the page
			// passed.
			if (this.Page.IsValid)
			{
				ReportStandard reswg;
				// Each selected queue group yields its own requests; unselected items are skipped.
				foreach (ListItem queueListItem in cboQueueGroup.Items)
				{
					if (queueListItem.Selected) 
					{
						// Unchecked gives one request spanning the whole range; checked gives one
						// single-day request per date.
						if (! chkPerDay.Checked)
						{
							reswg = new ReportStandard();
							reswg.ReportIdentifier = jaltaRen.Lookup.ReportIndentifiers.PICTUREREPORT;
							reswg.StartDate = this.DualModeDateSelectorStart.SelectedDate;
							reswg.EndDate = this.DualModeDateSelectorEnd.SelectedDate;
							// Conversions.ToInteger parses the dropdown's string value, which is
							// then cast to the interval enum.
							reswg.HighTimeIntervalKey = (jaltaRen.Lookup.TimeIntervals) Conversions.ToInteger(cboEndInterval.SelectedItem.Value);
							// Fixed positions map the checkbox list to days, following the order
							// BindWeekDays produces.
							reswg.IncludeDataForSun = listChkDays.Items[0].Selected;
							reswg.IncludeDataForMon = listChkDays.Items[1].Selected;
							reswg.IncludeDataForTue = listChkDays.Items[2].Selected;
							reswg.IncludeDataForWed = listChkDays.Items[3].Selected;
							reswg.IncludeDataForThu = listChkDays.Items[4].Selected;
							reswg.IncludeDataForFri = listChkDays.Items[5].Selected;
							reswg.IncludeDataForSat = listChkDays.Items[6].Selected;
							reswg.OutputLanguageKey = (jaltaRen.Lookup.Languages) Conversions.ToInteger(cboOutputLanguage.SelectedItem.Value);
							// new Guid throws a FormatException if the item value is not a GUID
							// string.
							reswg.DeviceKey = new Guid(queueListItem.Value);
							reswg.DeviceType = jaltaRen.BAL.DeviceTypes.SERVICE;
							reswg.LowTimeIntervalKey = (jaltaRen.Lookup.TimeIntervals) Conversions.ToInteger(cboStartInterval.SelectedItem.Value);
							reswg.UserKey = LoginHelper.GetSessionUserKey();
							reswg.ExcelDistPrintOut = ucMailDistribution.PrintSelected;
							// The print state key mirrors the same PrintSelected flag that is
							// stored in ExcelDistPrintOut.
							if (ucMailDistribution.PrintSelected)
							{
								reswg.ExcelPrintStateKey = jaltaRen.Lookup.States.IS_YES;
							}
							else
							{
								reswg.ExcelPrintStateKey = jaltaRen.Lookup.States.IS_NO;
							}
							// Setting the ExcelDistIncludeChart to FALSE.
							reswg.ExcelDistIncludeChart =  false;
							reswg.ReportPeriodIntervalKey = (jaltaRen.BAL.PeriodIntervals) Conversions.ToInteger(rdoReportPeriodInteval.SelectedItem.Value);
							// Without mail distribution, the keys are reset to Guid.Empty and the
							// address to an empty string, so the request carries no recipients.
							if (ucMailDistribution.MailSelected)
							{
								reswg.ExcelDistMailGroupKey =  ucMailDistribution.ContactGroupKey;
								reswg.ExcelDistMailContactKey =  ucMailDistribution.ContactKey;
								reswg.ExcelDistEmailSpecifiedAddress =  ucMailDistribution.SpecificEmailAddress;
								reswg.ExcelMailStateKey = jaltaRen.Lookup.States.IS_YES;
							}
							else
							{
								reswg.ExcelDistMailGroupKey =  Guid.Empty;
								reswg.ExcelDistMailContactKey = Guid.Empty;
								reswg.ExcelDistEmailSpecifiedAddress = "";
								reswg.ExcelMailStateKey = jaltaRen.Lookup.States.IS_NO;
							}
							// Each request is only added here; ReportStandard.Update is called
							// once after the loop over all groups.
							ReportStandard.Add(reswg);
						}
						else 
						{
							// Walks from the start date to the end date inclusive, one day per
							// pass. For example, 1 to 3 March gives three requests per selected
							// group, so two selected groups give six. The date validator keeps the
							// start from falling after the end.
							for (DateTime reportDate = this.DualModeDateSelectorStart.SelectedDate.Date; DateTime.Compare(reportDate.Date, DualModeDateSelectorEnd.SelectedDate.Date) <= 0; reportDate = reportDate.AddDays(1))
							{
								reswg = new ReportStandard();
								reswg.ReportIdentifier = jaltaRen.Lookup.ReportIndentifiers.PICTUREREPORT;
								// Start and end are both set to the loop date, so each request
								// covers a single day.
								reswg.StartDate = reportDate;
								reswg.EndDate = reportDate;
								reswg.HighTimeIntervalKey = (jaltaRen.Lookup.TimeIntervals) Conversions.ToInteger(cboEndInterval.SelectedItem.Value);
								reswg.IncludeDataForSun = listChkDays.Items[0].Selected;
								reswg.IncludeDataForMon = listChkDays.Items[1].Selected;
								reswg.IncludeDataForTue = listChkDays.Items[2].Selected;
								reswg.IncludeDataForWed = listChkDays.Items[3].Selected;
								reswg.IncludeDataForThu = listChkDays.Items[4].Selected;
								reswg.IncludeDataForFri = listChkDays.Items[5].Selected;
								reswg.IncludeDataForSat = listChkDays.Items[6].Selected;
								reswg.OutputLanguageKey = (jaltaRen.Lookup.Languages) Conversions.ToInteger(cboOutputLanguage.SelectedItem.Value);
								reswg.DeviceKey = new Guid(queueListItem.Value);
								reswg.DeviceType = jaltaRen.BAL.DeviceTypes.SERVICE;
								reswg.LowTimeIntervalKey = (jaltaRen.Lookup.TimeIntervals) Conversions.ToInteger(cboStartInterval.SelectedItem.Value);
								reswg.ReportPeriodIntervalKey = (jaltaRen.BAL.PeriodIntervals) Conversions.ToInteger(rdoReportPeriodInteval.SelectedItem.Value);
								reswg.UserKey = LoginHelper.GetSessionUserKey();
								// As in the single-report branch, ExcelPrintStateKey mirrors the
								// PrintSelected flag.
								reswg.ExcelDistPrintOut = ucMailDistribution.PrintSelected;
								if (ucMailDistribution.PrintSelected)
								{
									reswg.ExcelPrintStateKey = jaltaRen.Lookup.States.IS_YES;
								}
								else
								{
									reswg.ExcelPrintStateKey = jaltaRen.Lookup.States.IS_NO;
								}
								// Same settings as the single-request branch, applied to each
								// day's request.
								reswg.ExcelDistIncludeChart = false;							
								if(ucMailDistribution.MailSelected)
								{
									reswg.ExcelDistMailGroupKey =  ucMailDistribution.ContactGroupKey;
									reswg.ExcelDistMailContactKey =  ucMailDistribution.ContactKey;
										reswg.ExcelDistEmailSpecifiedAddress =  ucMailDistribution.SpecificEmailAddress;
									reswg.ExcelMailStateKey = jaltaRen.Lookup.States.IS_YES;
								}
								else
								{
									reswg.ExcelDistMailGroupKey =  Guid.Empty;
									reswg.ExcelDistMailContactKey = Guid.Empty;
									reswg.ExcelDistEmailSpecifiedAddress = "";
									reswg.ExcelMailStateKey = jaltaRen.Lookup.States.IS_NO;
								}

								ReportStandard.Add(reswg);							
							}
						}			
					}
				}
				// Runs even if no queue group was selected, in which case no requests were added.
				ReportStandard.Update();
				// Saving the day string and intervals here is what lets Page_Load restore them on
				// the next first visit.
				Cookies.setCookieReportingDayString(Utility.CreateValueStringForCheckBoxList(listChkDays));
				ReportHelper.WriteCookieValuesForStartAndEndIntervals(cboStartInterval, cboEndInterval);
				// The current URL is URL-encoded so it survives as one query-string value on the
				// confirmation page.
				string redirectURL = "&redirecturl=" + HttpUtility.UrlEncode(HttpContext.Current.Request.Url.ToString());
				// Passing false stops Response.Redirect from ending the response at once; the rest
				// of the page lifecycle still runs.
				this.Response.Redirect("/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&sectionTitleKey=2" + redirectURL, false);
			} 

		}
			
			
		private void chkSelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
            // Selects or deselects every queue-group item to match the checkbox state.
            Utility.ToggleListBoxItemsSelected(cboQueueGroup, chkSelectAll.Checked);
		}

		private void BindReportPeriodInterval()
		{
			// ShortDescription is shown as the text and Pkey is the value that the submit handler
			// parses to an integer.
			rdoReportPeriodInteval.DataSource = LookupHelper.getAllReportPeriodIntervals(false);
			rdoReportPeriodInteval.DataTextField = "ShortDescription";
			rdoReportPeriodInteval.DataValueField = "Pkey";
			// Selecting the first item guarantees a selection, since the submit handler reads
			// SelectedItem.Value without a null check. If the lookup returned no rows, Items[0]
			// would throw.
			rdoReportPeriodInteval.DataBind();			
			// Selecting the first item.
			rdoReportPeriodInteval.Items[0].Selected = true;
		}

	}
}
