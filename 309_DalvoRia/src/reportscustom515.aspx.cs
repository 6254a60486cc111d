/*
 * Builds a report request form where the user picks queue groups, a date range and an output
 * language. It then queues one custom queue group activity report for each selected group, or one
 * for each group and each day. On first load it binds the language list and the role-filtered
 * queue groups and fills the labels from resource strings. The designer half of the class wires
 * the submit, select-all and date-check handlers to their controls. On postback the date check
 * runs before the submit handler, which adds each request, calls Update once, and redirects to a
 * confirmation page with the current URL as its return address.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.VisualBasic.CompilerServices;

using jaltaRen.Framework.ContactCenterManagement;

using jaltaRen.BAL;
using jaltaRen.Common;
using jaltaRen.Lookup;
using reporting = jaltaRen.BAL.Client.ReportingServices;
using Languages = jaltaRen.Lookup.Languages;
using DeviceTypes = jaltaRen.BAL.DeviceTypes;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;
using jaltaRen.Security;


namespace DalvoRia
{
	/// <summary>
	/// Summary description for reportscustom515.
	/// </summary>
	public partial class reportscustom515 : DalvoRia.BaseSecurityAccessReporting, IRequiresSessionState
	{
		/// <summary>
		/// Created in the constructor so the date check can set its header and error text on any
		/// postback.
		/// </summary>
		protected PFServerSideValidator MyServerValidator;

		public reportscustom515()
		{
			 // Init and Load are attached here in code, so the page's lifecycle events reach
			 // Page_Init and Page_Load.
			 this.Init += new System.EventHandler(this.Page_Init);
			 this.Load += new System.EventHandler(this.Page_Load);

			 MyServerValidator = new PFServerSideValidator();
		}




		#region Web Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
 
		#endregion


		#region Event handlers
		private void Page_Init(object sender, System.EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Binding and label setup run only on the first request. On postbacks the lists and
			// their selections come back through the page's control state, and rebinding here
			// would clear the user's choices before the submit handler reads them.
			if (!(Page.IsPostBack))
			{
				BindOutputLanguages();
				BindQueueGroups();
				// This must come after BindOutputLanguages, because an item can only be selected
				// once the list has been filled.
				Utility.SetSelectedOutputLanguage(cboOutputLanguage);
				SetUpFormLanguage();

			}
		}
		#endregion

		#region Bind Data
		private void BindOutputLanguages()
		{
			cboOutputLanguage.DataSource = LookupHelper.getAllLanguages();
			cboOutputLanguage.DataBind();
		}
		
		private void BindQueueGroups()
		{
			// The queue groups are filtered by the role key read from the session, so two users
			// can see different lists.
			cboQueueGroup.DataSource = jaltaRen.Security.Utility.GetQueueGroupsForReportingForRole(SiteConfig.getConnectionString(),   LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key,  NodeFamilies.QueueGroup);
			cboQueueGroup.DataBind();
		}

		#endregion

		#region UI Section
		public void SetUpFormLanguage()
		{
			tab1.Text = Resources.ZENVAFENWebstrings._659;
			tab2.Text = Resources.ZENVAFENWebstrings._660;
			Page.Title = Resources.ZENVAFENWebstrings._2229;
			// Set up Button Values
			btnSubmit.Value = Resources.ZENVAFENWebstrings._80;
			btnReset.Value = Resources.ZENVAFENWebstrings._81;
			// Set up labels
			spnStartDate.InnerHtml = Resources.ZENVAFENWebstrings._280;
			spnEndDate.InnerHtml = Resources.ZENVAFENWebstrings._281;
			spnOutputLanguage.InnerHtml = Resources.ZENVAFENWebstrings._287;
			//queue group label
			spnQueueGroup.InnerHtml = Resources.ZENVAFENWebstrings._97;

			//Error Strings
			reqFieldAgentGroup.ErrorMessage = Resources.ZENVAFENWebstrings._311;
			ValidationSummary1.HeaderText = Resources.ZENVAFENWebstrings._241;
			chkSelectAll.Text = Resources.ZENVAFENWebstrings._417;
		}
		#endregion

		#region Validation
		private void customValidateDates_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			bool isValid = true;

			// The header and error text are set on every run, valid or not. The message appears
			// only when args.IsValid ends up false.
			MyServerValidator.HeaderText = ResourceHelper.getResString(241);
			MyServerValidator.AppendErrorMessage(ResourceHelper.getResString(313));

			DateTime startDate = DualModeDateSelectorStart.SelectedDate;
			
			// Only calendar days are compared, so the same day with different times passes.
			// Compare returns 1 only when the start day is later than the end day.
			if (DateTime.Compare(startDate.Date, DualModeDateSelectorEnd.SelectedDate.Date) == 1)
			{
				isValid = false;
			}

			customValidateAllServer.ErrorMessage = MyServerValidator.ErrorMessage;
			args.IsValid = isValid;
		}
		#endregion

		#region DMISubmit request function
		private void btnSubmit_ServerClick(object sender, System.EventArgs e)
		{
			// IsValid reflects the validators that ran earlier in this postback, including the
			// date check. Invalid input queues nothing and the page redisplays with its messages.
			if (Page.IsValid == true) 
			{
				// Each selected item's value must parse as a Guid for the DeviceKey assignment
				// below, or the constructor throws a FormatException.
				foreach( ListItem li in cboQueueGroup.Items )
				{
					if (li.Selected)
					{

						// Single-request path: one report covers the whole range and uses the
						// selected dates exactly as returned, including any time part.
						if (chkPerDay.Checked != true)                             //if no - just call DMI once for the date range
						{
							reporting.ReportStandard report = new reporting.ReportStandard();
							report.ReportIdentifier = ReportIndentifiers.CustomQueueGroupActivity;
							report.StartDate = DualModeDateSelectorStart.SelectedDate;
							report.EndDate = DualModeDateSelectorEnd.SelectedDate;
							report.OutputLanguageKey = (Languages)Conversions.ToInteger(cboOutputLanguage.SelectedItem.Value);
							report.DeviceKey = new Guid(li.Value);
							report.DeviceType = DeviceTypes.QueueGroup;
							report.UserKey = LoginHelper.GetSessionUserKey();
                            report.ExcelDistPrintOut = ucMailDistribution.PrintSelected;
                            report.ExcelDistIncludeChart = false;
                            report.IncludeDataForFri = true;
                            report.IncludeDataForMon = true;
                            report.IncludeDataForSat = true;
                            report.IncludeDataForSun = true;
                            report.IncludeDataForThu = true;
                            report.IncludeDataForTue = true;
                            report.IncludeDataForWed = true;
							
							// When mail is chosen, the distribution keys are copied and the state
							// is Pending. Otherwise the keys are emptied and the state is set to
							// Deleted.
							if (ucMailDistribution.MailSelected) 
							{
                                report.ExcelDistMailGroupKey = ucMailDistribution.ContactGroupKey;
                                report.ExcelDistMailContactKey = ucMailDistribution.ContactKey;
                                report.ExcelDistEmailSpecifiedAddress = ucMailDistribution.SpecificEmailAddress;
                                report.ExcelMailStateKey = States.Pending;
							}
							else 
							{
                                report.ExcelDistMailGroupKey = Guid.Empty;
                                report.ExcelDistMailContactKey = Guid.Empty;
                                report.ExcelDistEmailSpecifiedAddress = String.Empty;
                                report.ExcelMailStateKey = States.Deleted;
							}

                            reporting.ReportStandard.Add(report);
						}
						else                                                      //Else if yes - call DMI for each date in the date range
						{
							// Per-day path: both dates are cut to midnight, and each pass builds a
							// report whose start and end are the same day. A range of three days
							// gives three reports for each selected group.
							DateTime startDate =DualModeDateSelectorStart.SelectedDate.Date;
							DateTime endDate =startDate;

							// endDate always equals startDate at this check, so the loop stops
							// right after the selected end day has been queued.
							while (DateTime.Compare(endDate.Date, DualModeDateSelectorEnd.SelectedDate.Date) <= 0)
							{
                                reporting.ReportStandard report = new reporting.ReportStandard();
								report.ReportIdentifier = ReportIndentifiers.CustomQueueGroupActivity;
								report.StartDate = startDate;
								report.EndDate = endDate;
								report.OutputLanguageKey = (Languages)Conversions.ToInteger(cboOutputLanguage.SelectedItem.Value);
								report.DeviceKey = new Guid(li.Value);
								report.DeviceType = DeviceTypes.QueueGroup;
								report.UserKey = LoginHelper.GetSessionUserKey();
                                report.ExcelDistPrintOut = ucMailDistribution.PrintSelected;
                                report.ExcelDistIncludeChart = false;
                                report.IncludeDataForFri = true;
                                report.IncludeDataForMon = true;
                                report.IncludeDataForSat = true;
                                report.IncludeDataForSun = true;
                                report.IncludeDataForThu = true;
                                report.IncludeDataForTue = true;
                                report.IncludeDataForWed = true;
								
								if (ucMailDistribution.MailSelected) 
								{
                                    report.ExcelDistMailGroupKey = ucMailDistribution.ContactGroupKey;
                                    report.ExcelDistMailContactKey = ucMailDistribution.ContactKey;
                                    report.ExcelDistEmailSpecifiedAddress = ucMailDistribution.SpecificEmailAddress;
                                    report.ExcelMailStateKey = States.Pending;
								}
								else 
								{
                                    report.ExcelDistMailGroupKey = Guid.Empty;
                                    report.ExcelDistMailContactKey = Guid.Empty;
                                    report.ExcelDistEmailSpecifiedAddress = String.Empty;
                                    report.ExcelMailStateKey = States.Deleted;
								}

                                reporting.ReportStandard.Add(report);
								// startDate and endDate advance together. Without the increment,
								// endDate would never pass the end day and the loop would not end.
								startDate = startDate.AddDays(1);
								endDate = startDate;

							}//End while


						}//End if


					}//End if li.selected
				}//End Foreach

				//Update DMIstandard here.
                reporting.ReportStandard.Update();

				//******** Redirect Out *********
				//url text to  "redirect" to from "reportsCriteria.aspx" form
				String urlhelp = "&redirecturl=" + HttpUtility.UrlEncode(HttpContext.Current.Request.Url.ToString());
				//Redirect to "reportssubmitted.aspx" with an indication that we are done
				Response.Redirect("/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&sectionTitleKey=2" + urlhelp, false);

			}
		}
		#endregion

		#region "chkSelectAll - Event handlers"
		/// <summary>
		/// Wired to the checkbox's CheckedChanged event in the designer half, so it runs during a
		/// postback, not in the browser.
		/// </summary>
		private void chkSelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Selects or clears every queue group so the list matches the checkbox state.
			Utility.ToggleListBoxItemsSelected(cboQueueGroup, chkSelectAll.Checked);
		}		
		#endregion		


	}
}
