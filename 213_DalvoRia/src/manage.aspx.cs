/*
 * Lets the signed-in user delete their own report records whose state is among those ticked and
 * whose flat request date falls inside a chosen window, then shows how many were removed. On the
 * first request, Page_Load sets the breadcrumb, the localized text and the state check boxes.
 * Every request hides the status row and points the check-box validator at the list. On a submit
 * postback, validation runs before the click handler. customValidateDates_ServerValidate rejects a
 * start date later than the end date when range mode is on. btnSubmit_ServerClick takes its
 * exclusive date bounds from GetStartDate and GetEndDate, loads the matching reports, shows their
 * count and deletes them.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Microsoft.VisualBasic.CompilerServices;

namespace DalvoRia
{
	/// <summary>
	/// Implements IRequiresSessionState so the request has read/write session access while it runs,
	/// which the session-based user key used in the delete query relies on.
	/// </summary>
	public class manage : BaseSecurityAccessReporting, global::System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Each private field below backs the protected property of the same name, and the
		/// attribute links the field to that property; code should go through the property so the
		/// setters that attach event handlers run.
		/// </summary>
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("spnMessage2")]
		private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnMessage2;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("spnSelectDateRange")]
		private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnSelectDateRange;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("rdoFixed")]
		private global::System.Web.UI.WebControls.RadioButton _rdoFixed;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("rdoToday")]
		private global::System.Web.UI.WebControls.RadioButton _rdoToday;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("rdoYesterday")]
		private global::System.Web.UI.WebControls.RadioButton _rdoYesterday;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("rdoDateRange")]
		private global::System.Web.UI.WebControls.RadioButton _rdoDateRange;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("spnStartDate")]
		private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnStartDate;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("DualModeDateSelectorStart")]
		private global::DualModeDateSelector _DualModeDateSelectorStart;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("spnEndDate")]
		private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnEndDate;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("DualModeDateSelectorEnd")]
		private global::DualModeDateSelector _DualModeDateSelectorEnd;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("spnDeleteMessage")]
		private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnDeleteMessage;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("chkListStatusTypes")]
		private global::System.Web.UI.WebControls.CheckBoxList _chkListStatusTypes;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("btnReset")]
		private global::System.Web.UI.WebControls.Button _btnReset;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("btnSubmit")]
		private global::System.Web.UI.WebControls.Button _btnSubmit;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("spnNumNuked")]
		private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnNumNuked;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("spnStatusMessage")]
		private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnStatusMessage;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("rowStatusMessage")]
		private global::System.Web.UI.HtmlControls.HtmlGenericControl _rowStatusMessage;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("txtHidden")]
		private global::System.Web.UI.WebControls.TextBox _txtHidden;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("ucValStates")]
		private DalvoRia.PFCheckBoxListValidator _ucValStates;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("customValidateAllServer")]
		private global::System.Web.UI.WebControls.CustomValidator _customValidateAllServer;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("ValidationSummary1")]
		private global::System.Web.UI.WebControls.ValidationSummary _ValidationSummary1;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("imgReportType")]
		private global::System.Web.UI.HtmlControls.HtmlImage _imgReportType;
		/// <summary>
		/// Validator object to collect all server-side errors
		/// </summary>
		protected PFServerSideValidator MyServerValidator;

		/// <summary>
		/// Constructor for the page: wires the page events and creates the server-side validator.
		/// </summary>
		public manage()
		{
			// Handlers are attached explicitly in the constructor; Init fires before Load, so
			// InitializeComponent has run by the time Page_Load reads the controls.
			this.Init += new System.EventHandler(Page_Init);
			this.Load += new System.EventHandler(Page_Load);

			//server-side validator instance
			MyServerValidator = new PFServerSideValidator();

		}

		/// <summary>
		/// Web control: Message 2.
		/// </summary>
		protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnMessage2
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _spnMessage2;
			}
			// The Synchronized option locks on the page instance for the duration of the setter;
			// every control property setter below uses the same pattern.
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_spnMessage2 = value;
			}
		}

		/// <summary>
		/// Web control: Date Range.
		/// </summary>
		protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnSelectDateRange
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _spnSelectDateRange;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_spnSelectDateRange = value;
			}
		}
		/// <summary>
		/// Web control: rdoFixed.
		/// </summary>
		protected virtual global::System.Web.UI.WebControls.RadioButton rdoFixed
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _rdoFixed;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_rdoFixed = value;
			}
		}

		/// <summary>
		/// Web control: rdoToday.
		/// </summary>
		protected virtual global::System.Web.UI.WebControls.RadioButton rdoToday
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _rdoToday;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_rdoToday = value;
			}
		}

		/// <summary>
		/// Web control: rdoYesterday.
		/// </summary>
		protected virtual global::System.Web.UI.WebControls.RadioButton rdoYesterday
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _rdoYesterday;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_rdoYesterday = value;
			}
		}

		/// <summary>
		/// Web control: rdoDateRange.
		/// </summary>
		protected virtual global::System.Web.UI.WebControls.RadioButton rdoDateRange
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _rdoDateRange;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_rdoDateRange = value;
			}
		}

		/// <summary>
		/// Web control: StartDate.
		/// </summary>
		protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnStartDate
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _spnStartDate;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_spnStartDate = value;
			}
		}

		/// <summary>
		/// Web control: DualModeDateSelectorStart.
		/// </summary>
		protected virtual global::DualModeDateSelector DualModeDateSelectorStart
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _DualModeDateSelectorStart;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_DualModeDateSelectorStart = value;
			}
		}

		/// <summary>
		/// Web control: EndDate.
		/// </summary>
		protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnEndDate
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _spnEndDate;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_spnEndDate = value;
			}
		}

		/// <summary>
		/// Web control: DualModeDateSelectorEnd.
		/// </summary>
		protected virtual global::DualModeDateSelector DualModeDateSelectorEnd
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _DualModeDateSelectorEnd;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_DualModeDateSelectorEnd = value;
			}
		}

		/// <summary>
		/// Web control: spnDeleteMessage.
		/// </summary>
		protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnDeleteMessage
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _spnDeleteMessage;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_spnDeleteMessage = value;
			}
		}
		/// <summary>
		/// Web control: chkListStatusTypes.
		/// </summary>
		protected virtual global::System.Web.UI.WebControls.CheckBoxList chkListStatusTypes
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _chkListStatusTypes;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_chkListStatusTypes = value;
			}
		}

		/// <summary>
		/// Web control: btnReset.
		/// </summary>
		protected virtual global::System.Web.UI.WebControls.Button btnReset
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _btnReset;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_btnReset = value;
			}
		}

		/// <summary>
		/// Web control: btnSubmit.
		/// </summary>
		protected virtual global::System.Web.UI.WebControls.Button btnSubmit
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _btnSubmit;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// A new delegate to the same method on the same instance compares equal to the old
				// one, so the -= below removes the handler that was attached earlier. Detaching
				// from the old button before attaching to the new one keeps the click handler
				// wired exactly once, to the current button only.
				global::System.EventHandler eventHandler = new global::System.EventHandler(this.btnSubmit_ServerClick);
				if ((_btnSubmit != null))
				{
					_btnSubmit.Click -= eventHandler;
				}
				_btnSubmit = value;
				if ((_btnSubmit != null))
				{
					_btnSubmit.Click += eventHandler;
				}
			}
		}

		/// <summary>
		/// Web control: spnNumNuked.
		/// </summary>
		protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnNumNuked
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _spnNumNuked;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_spnNumNuked = value;
			}
		}
		/// <summary>
		/// Web control: spnStatusMessage.
		/// </summary>
		protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnStatusMessage
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _spnStatusMessage;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_spnStatusMessage = value;
			}
		}

		/// <summary>
		/// Web control: rowStatusMessage.
		/// </summary>
		protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl rowStatusMessage
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _rowStatusMessage;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_rowStatusMessage = value;
			}
		}

		/// <summary>
		/// Web control: txtHidden.
		/// </summary>
		protected virtual global::System.Web.UI.WebControls.TextBox txtHidden
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _txtHidden;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_txtHidden = value;
			}
		}

		/// <summary>
		/// Web control: ucValStates.
		/// </summary>
		protected virtual DalvoRia.PFCheckBoxListValidator ucValStates
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _ucValStates;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ucValStates = value;
			}
		}

		/// <summary>
		/// Web control: customValidateAllServer.
		/// </summary>
		protected virtual global::System.Web.UI.WebControls.CustomValidator customValidateAllServer
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _customValidateAllServer;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// Same detach-then-attach pattern as the submit button, so the date check runs
				// once per validation pass, on whichever validator instance is current.
				global::System.Web.UI.WebControls.ServerValidateEventHandler eventHandler = new global::System.Web.UI.WebControls.ServerValidateEventHandler(this.customValidateDates_ServerValidate);
				if ((_customValidateAllServer != null))
				{
					_customValidateAllServer.ServerValidate -= eventHandler;
				}
				_customValidateAllServer = value;
				if ((_customValidateAllServer != null))
				{
					_customValidateAllServer.ServerValidate += eventHandler;
				}
			}
		}

		/// <summary>
		/// Web control: ValidationSummary1.
		/// </summary>
		protected virtual global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _ValidationSummary1;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ValidationSummary1 = value;
			}
		}
		/// <summary>
		/// Strongly typed profile.
		/// </summary>
		protected new global::System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				// The cast throws InvalidCastException if the context profile is not a
				// DefaultProfile.
				return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
			}
		}

		/// <summary>
		/// Strongly typed application.
		/// </summary>
		protected new global::ASP.global_asax ApplicationInstance
		{
			get
			{
				// The cast throws InvalidCastException if the running application instance is not
				// of the global_asax type.
				return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}

		/// <summary>
		/// Strongly typed accessor for Master
		/// </summary>
		public global::DalvoRia.MasterPage Master
		{
			get
			{
				// Casts the base master page so the header title and section properties can be set
				// in SetBreadcrumbText; it throws if the page uses another master type.
				return ((global::DalvoRia.MasterPage)(base.Master));
			}
		}

		/// <summary>
		/// Web control: imgReportType.
		/// </summary>
		protected virtual global::System.Web.UI.HtmlControls.HtmlImage imgReportType
		{
			[global::System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _imgReportType;
			}
			[global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_imgReportType = value;
			}
		}
		/// <summary>
		/// InitializeComponent.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
		}


		/// <summary>
		/// Page init event member.
		/// </summary>
		/// <param name="sender">param1</param>
		/// <param name="e">param2</param>	
		private void Page_Init(System.Object sender, System.EventArgs e)
		{
			// Runs during Init, before any Load logic.
			InitializeComponent();
		}


		/// <summary>
		/// Page load event member.
		/// </summary>
		/// <param name="sender">param1</param>
		/// <param name="e">param2</param>	
		private void Page_Load(System.Object sender, System.EventArgs e)
		{			
			// Hidden on every request. Load runs before postback event handlers, so only a
			// completed delete in btnSubmit_ServerClick can make the row visible again, and only
			// for that one response.
			rowStatusMessage.Visible = false;
			// Set on postbacks too, not only the first request, because validation runs after Load
			// and the validator needs the list to check.
			ucValStates.CheckBoxList = this.chkListStatusTypes;

			//Wire-up events that are ONLY hit when the page is requested without a PostBack
			if ((this.IsPostBack == false))
			{
                // Cleared first; SetUpFormLanguage, called two lines below, replaces it with the
                // confirmation script, so the final value comes from that call.
                this.btnSubmit.Attributes.Add("onclick", "");
				// Breadcrumb, text and list binding run only on the first request, so later
				// postbacks keep the items and the user's ticks instead of resetting them to the
				// defaults.
				SetBreadcrumbText();
				SetUpFormLanguage();
			}
		}


		private void SetBreadcrumbText()
		{
			// Both query-string keys must be present; if either is missing, the master page header
			// is left as it was. The values are passed through as given.
			if (Request.QueryString["pageTitleKey"] != null && Request.QueryString["sectionTitleKey"] != null)
			{
				string pageTitleKey = Request.QueryString["pageTitleKey"];
				string sectionTitleKey = Request.QueryString["sectionTitleKey"];
				Master.PageheaderControlTitle = pageTitleKey;
				Master.PageheaderControlSectionName = sectionTitleKey;
			}
		}


		/// <summary>
		/// Display the language on screen
		/// </summary>
		public void SetUpFormLanguage()
		{
			//wire in language for screen
			this.Page.Title = Resources.ZENVAFENWebstrings._53;
			this.rdoToday.Text = Resources.ZENVAFENWebstrings._44;
			this.rdoYesterday.Text = Resources.ZENVAFENWebstrings._46;
			this.rdoDateRange.Text = Resources.ZENVAFENWebstrings._457;
			this.spnMessage2.InnerHtml = Resources.ZENVAFENWebstrings._459;
			this.spnStartDate.InnerHtml = Resources.ZENVAFENWebstrings._280;
			this.spnEndDate.InnerHtml = Resources.ZENVAFENWebstrings._281;
			this.spnDeleteMessage.InnerHtml = Resources.ZENVAFENWebstrings._460;
			this.btnSubmit.Text = Resources.ZENVAFENWebstrings._116;
			this.btnReset.Text = Resources.ZENVAFENWebstrings._81;
			// The submit button prompts for confirmation in the browser before the postback that
			// deletes records.
			this.btnSubmit.Attributes["onclick"] = ClientCodeHelper.JAVAScriptConfirm(ResourceHelper.getResString(461));
			this.spnStatusMessage.InnerHtml = Resources.ZENVAFENWebstrings._463;
			this.ucValStates.ErrorMessage = Resources.ZENVAFENWebstrings._462;
			this.ValidationSummary1.HeaderText = Resources.ZENVAFENWebstrings._241;
			this.spnSelectDateRange.InnerHtml = Resources.ZENVAFENWebstrings._736;
			this.rdoFixed.Text = Resources.ZENVAFENWebstrings._737;

			// Binding comes last, after all labels are set, and only from this method, so it
			// shares the first-request-only rule.
			BindStatusTypes();
		}


		/// <summary>
		/// Fills the state check-box list from the inbox-manager lookup and ticks the default
		/// states.
		/// </summary>
		private void BindStatusTypes()
		{
			CheckBoxList tempList;
			tempList = chkListStatusTypes;
			tempList.DataSource = LookupHelper.getAllStates_ForInboxManager();
			// Only the display text field is set; no value field is assigned here.
			tempList.DataTextField = "StateDescription";
			// Lays the check boxes out in a row rather than in a column.
			tempList.RepeatDirection = RepeatDirection.Horizontal;
			tempList.DataBind();
			// Ticks items 1 to 3 and leaves item 0 unticked. The lookup must return at least four
			// states, or the indexer throws ArgumentOutOfRangeException.
			tempList.Items[1].Selected = true;
			tempList.Items[2].Selected = true;
			tempList.Items[3].Selected = true;
			tempList = null;
		}


		/// <summary>
		/// Check the date range.
		/// </summary>
		private void customValidateDates_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			//Check that date range is not bad
			bool BadDateRange = true;

			// The date-order check applies only in date-range mode; the fixed today/yesterday
			// choices always pass.
			if (rdoDateRange.Checked == false)
			{
				args.IsValid = true;
				return;
			}

			// The header comes from the same resource entry as ValidationSummary1's header text.
			MyServerValidator.HeaderText = ResourceHelper.getResString(241);

			DateTime myStartDate = DualModeDateSelectorStart.SelectedDate;
			// DateTime.Compare returns 1 only when the first date is later, and .Date drops the
			// time part. A start of the 10th against an end of the 9th fails, while the same day
			// at different times passes.
			if (DateTime.Compare(myStartDate.Date, DualModeDateSelectorEnd.SelectedDate.Date) == 1)
			{
				MyServerValidator.AppendErrorMessage(ResourceHelper.getResString(313));
				// false here means validation fails; it stays true when the start is on or before
				// the end.
				BadDateRange = false;
			}

			// Copies the messages gathered so far into the custom validator so the validation
			// summary can display them. MyServerValidator is created with the page, so messages
			// build up only within this request.
			customValidateAllServer.ErrorMessage = MyServerValidator.ErrorMessage;

			//If ANY failures, validation fails                
			args.IsValid = BadDateRange;
		}


		/// <summary>
		/// Runs after validation on a submit postback and performs the deletion; nothing is deleted
		/// when any validator on the page has failed.
		/// </summary>
		private void btnSubmit_ServerClick(System.Object sender, System.EventArgs e)
		{
			//check Page Validators *ANY* WebControls inherit the property
			if (this.IsValid == true)
			{
				DateTime StartDate;
				DateTime EndDate;

				// Both bounds are used with strict comparisons, so they sit one day outside the
				// dates the user picked; see GetStartDate and GetEndDate.
				StartDate = GetStartDate();
				EndDate = GetEndDate();

				List<jaltaRen.Lookup.States> States = new List<jaltaRen.Lookup.States>();
				// Collects only the ticked states. If none are ticked, the list passed to the
				// state filter is empty.
				foreach (ListItem li in chkListStatusTypes.Items)
				{
					if (li.Selected == true)
					{
						// Conversions.ToInteger throws InvalidCastException if an item's value is
						// not numeric text.
						States.Add((jaltaRen.Lookup.States)Conversions.ToInteger(li.Value));
					}
				}
				
				//Lets see how many rows we will affect first..
				jaltaRen.Configuration.BusinessObjects.Reporting.ReportCollection reports = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportCollection()
				.Where(jaltaRen.Configuration.BusinessObjects.Reporting.Report.Properties.User, LoginHelper.GetSessionUserKey())
				.WhereIn(jaltaRen.Configuration.BusinessObjects.Reporting.Report.Properties.State, States)
				.Where(jaltaRen.Configuration.BusinessObjects.Reporting.Report.Properties.FlatRequestDate, StartDate, jaltaRen.Configuration.BusinessObjects.DataProviders.CriteriaOperator.GreaterThan, jaltaRen.Common.CombinationOperator.And)
				.Where(jaltaRen.Configuration.BusinessObjects.Reporting.Report.Properties.FlatRequestDate, EndDate, jaltaRen.Configuration.BusinessObjects.DataProviders.CriteriaOperator.LessThan, jaltaRen.Common.CombinationOperator.And)
				.Load();
				// The count comes from the loaded collection, filtered by the current user, the
				// ticked states and the exclusive date bounds. It is written before DeleteAll, so
				// it reports the number of rows about to be removed, followed by a space.
				spnNumNuked.InnerHtml = string.Format("{0} ", reports.Count);

				//Lets delete em...
				reports.DeleteAll();
				// Reached only after DeleteAll returns; if the delete throws, the row stays
				// hidden, because Page_Load hid it.
				rowStatusMessage.Visible = true;
			}
		}

		/// <summary>
		/// Returns the exclusive lower bound for the request date, built from the midnight-based
		/// dates used below. Date-range mode returns the day before the selected start; for
		/// example, a start of the 5th gives the 4th, so a record at the 5th 00:00 passes the
		/// GreaterThan test. If no mode matches, the default DateTime.MinValue is returned.
		/// </summary>
		private DateTime GetStartDate()
		{
			DateTime StartDate = new DateTime();
			if ((rdoDateRange.Checked))
			{
				// Subtracts one day from the selected start, keeping its time part.
				StartDate = DualModeDateSelectorStart.SelectedDate.AddDays(-1);
			}
			else if ((rdoFixed.Checked))
			{
				if ((rdoToday.Checked))
				{
					// Today mode: if today is the 10th, the bound is the 9th at 00:00, so anything
					// after that passes, today's midnight included.
					StartDate = DateTime.Now.Date.AddDays(-1);
				}
				else if ((rdoYesterday.Checked))
				{
					// Yesterday mode: if today is the 10th, the bound is the 8th at 00:00, so the
					// 9th at midnight is inside the window.
					StartDate = DateTime.Now.Date.AddDays(-2);
				}
			}
			// Stays at DateTime.MinValue when rdoFixed is checked but neither today nor yesterday
			// is.
			return StartDate;
		}

		/// <summary>
		/// Returns the exclusive upper bound used with LessThan, mirroring GetStartDate. In range
		/// mode it is the day after the selected end, and it falls back to DateTime.MinValue when
		/// no branch applies. DateTime.Now is the server's local clock.
		/// </summary>
		private DateTime GetEndDate()
		{
			DateTime EndDate = new DateTime();
			if ((rdoDateRange.Checked))
			{
				// Adding one day keeps the whole selected end day in range; for example, an end of
				// the 9th gives the 10th, and the 9th at 23:00 is still less than that.
				EndDate = DualModeDateSelectorEnd.SelectedDate.AddDays(1);
			}
			else if ((rdoFixed.Checked))
			{
				if ((rdoToday.Checked))
				{
					// Today mode: if today is the 10th, the bound is the 11th at 00:00, so
					// everything on the 10th is below it.
					EndDate = DateTime.Now.Date.AddDays(1);
				}
				else if ((rdoYesterday.Checked))
				{
					// Yesterday mode: today's midnight is the bound, so records from today are
					// excluded. With today the 10th, only dates after the 8th 00:00 and before the
					// 10th 00:00 match.
					EndDate = DateTime.Now.Date;
				}
			}
			// A DateTime.MinValue end combined with a LessThan filter means no stored date can
			// match.
			return EndDate;
		}

	}
}
