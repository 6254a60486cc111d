namespace DalvoRia
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Linq;
	using System.Threading;
	using jaltaRen.Lookup;
	using Translation = jaltaRen.Lookup.Translation;
	using jaltaRen.Configuration.BusinessObjects.Reporting;
	using jaltaRen.Framework.Common.Logging;
	using jaltaRen.ZenvafenWebControllers;

	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;
	/// <summary>
	///		This component of ZENVAFEN allows the user to run reports and see the results
	///		of those reports within ZENVAFEN.  Reports can be deleted from this form
	///		</summary>
	public class inbox : BaseSecurityAccessReporting, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Enum defining the modes of this components form representation (Inbox, OnlyShowOnDemandReports
		/// or onlyShowScheduled reports)
		/// </summary>
		public enum ReportInboxModes
		{
			/// <summary>
			/// MinValue and MaxValue alias the lowest and highest real modes so CheckMode can
			/// range-check. A new mode must move them too.
			/// </summary>
			OnDemandOnly = 1,
			ScheduledOnly = 2,
			All = 3,
			MaxValue = 3,
			MinValue = 1
		}

		/// <summary>
		/// Enum defining the types of reports to be shown (All reports, or specific date
		/// or a flat date range)
		/// </summary>
		public enum ShowReportsMode
		{
			All = 0,
			SpecificDate = 1,
			DateRange = 2
		}

		#region GridCellPositions Enum
		private enum GRID_CELL_POSITIONS
		{
			gcp_Pkey = 0,
			gcp_ReportName = 1,
			gcp_MediaServerName = 2,
			gcp_DeviceName = 3,
			gcp_ReportingNumber = 4,
			gcp_StartDate = 5,
			gcp_EndDate = 6,
			gcp_StartTime = 7,
			gcp_EndTime = 8,
			gcp_IntervalPeriod = 9,
			gcp_Status = 10,
			gcp_View = 11,
			gcp_Mark = 12,
			gcp_FKState = 13,
			gcp_FKNodeFamily = 14,
			gcp_Parameters = 15
		}
		#endregion

		#region Page controls
		protected HtmlGenericControl spnReportsInbox;
		protected CheckBox chkRefresh;
		protected Label lblNoReports;
		protected ListView ReportsListView;
		protected HtmlGenericControl spnCellTotalText;
		protected HtmlGenericControl spnPendingText;
		protected HtmlGenericControl spnCompleteText;
		protected CheckBox chkToggleMarked;
		protected HtmlGenericControl gridTotalsFooter;
		protected HtmlGenericControl divGrid;

		private DataGrid _grdReports;
		private Button _btnDeleteMarked;

		/// <summary>
		/// Reports grid, its events are hooked up when the control is assigned
		/// </summary>
		protected virtual DataGrid grdReports
		{
			get
			{
				return _grdReports;
			}
			set
			{
				// The old grid's handlers are removed before the new one is wired, so that
				// reassigning the control never leaves handlers attached twice.
				if (_grdReports != null)
				{
					_grdReports.ItemDataBound -= grdReports_ItemDataBound;
					_grdReports.DeleteCommand -= grdReports_DeleteCommand;
					_grdReports.SortCommand -= grdReports_SortCommand;
					_grdReports.Init -= grd_Init;
					_grdReports.PageIndexChanged -= grdReports_PageIndexChanged;
				}
				_grdReports = value;
				if (_grdReports != null)
				{
					_grdReports.ItemDataBound += grdReports_ItemDataBound;
					_grdReports.DeleteCommand += grdReports_DeleteCommand;
					_grdReports.SortCommand += grdReports_SortCommand;
					_grdReports.Init += grd_Init;
					_grdReports.PageIndexChanged += grdReports_PageIndexChanged;
				}
			}
		}

		/// <summary>
		/// Delete marked button, its click event is hooked up when the control is assigned
		/// </summary>
		protected virtual Button btnDeleteMarked
		{
			get
			{
				return _btnDeleteMarked;
			}
			set
			{
				if (_btnDeleteMarked != null)
				{
					_btnDeleteMarked.Click -= btnDeleteMarked_Click;
				}
				_btnDeleteMarked = value;
				if (_btnDeleteMarked != null)
				{
					_btnDeleteMarked.Click += btnDeleteMarked_Click;
				}
			}
		}
		#endregion

		private IEnumerable<Report> mReportsToDisplay;
		/// <summary>
		/// Inbox mode setting, passed by caller
		/// </summary>
		private ReportInboxModes mInboxMode;
		private ShowReportsMode mShowReportsMode;
		private int mOffset;
		private int mReportsCount;
		private Dictionary<Guid, string> mDisplayValues = new Dictionary<Guid, string>();
		private string sDefaultSortExpression;
		private const string ErrorMessage = "_errormsg";

		protected string Username;
		protected string Password;
		protected int LangCode;		
		protected string WebServiceAddress;
		protected bool Debug;
		protected string ClassIDPrefix = string.Empty;

		public inbox()
		{
			// Init and Load are wired here, not through AutoEventWireup, so these handlers run
			// once per request.
			this.Init += new EventHandler(Page_Init);
			this.Load += new EventHandler(Page_Load);
		}

		/// <summary>
		/// Asp page profile
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}

		/// <summary>
		/// Asp global Application instance
		/// </summary>
		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}

		/// <summary>
		/// Shortcut for Master page
		/// </summary>
		public new MasterPage Master
		{
			get
			{
				return (MasterPage)base.Master;
			}
		}

		public string ConfirmMessage
		{
			get
			{
				return ResourceHelper.getResString(419);
			}
		}

		#region Web Form Designer generated code
		private void Page_Init(object sender, EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		///	</summary>
		private void InitializeComponent()
        {
        }
		#endregion
		
		/// <summary>
		/// Estandard page load method
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			lblNoReports.Visible = false;
			GetPassedValues();
			CheckMode();
			
			// The "toggle marked" box is cleared on every request, because row marks are not
			// carried across rebinds.
			chkToggleMarked.Checked = false;
			
			if (! IsPostBack)
			{
				//the delete marked button needs a web control attribute to placed onclick
				//so the dialog can be launched, and because this code is only hit once in scope of a call
				//we are fine. The alternative is adding it to the template, in which case it could convoluted
				//based on the current mode.
				btnDeleteMarked.Attributes["onclick"] = "";
				// On first load, the newest requests are shown first.
				sDefaultSortExpression = "RequestDate";
				ViewState["SortKey"] = sDefaultSortExpression;
				ViewState["SortOrder"] = " DESC";
				
				SetBreadcrumbText();
				SetUpFormLanguage();
				
				SetUpReportsGrid();
				SetReportStateCounts();
			}
			else
			{
				// A refresh and a post-back from the refresh checkbox both just rebind. A request
				// can match both tests and then rebinds twice.
				if (base.isRefresh)
				{
					chkRefreshWasPostedBack();
				}
				if ((this.Page.Request.Form["__EVENTTARGET"] != null) && (this.Page.Request.Form["__EVENTTARGET"].ToLower().Contains("chkrefresh")))
				{
					chkRefreshWasPostedBack();
				}
			}
		}
        
		
		/// <summary>
		/// Sets up both reports grids
		/// </summary>
		private void SetUpReportsGrid()
		{
			Grid_SetTextPropertiesForLanguage();
			Grid_SetDataSource(Conversions.ToString(ViewState["SortKey"]));
			ControlGridVisibility();
		}

		/// <summary>
		/// Gets the values passed on the QueryString
		/// </summary>
		private void GetPassedValues()
		{
			try
			{
				// Conversions.ToInteger turns a missing parameter into 0. A missing mode therefore
				// fails CheckMode, a missing offset means today, and a missing ShowReportsMode
				// means All. A non-numeric value throws and is reported as bad access parameters.
				mInboxMode = (ReportInboxModes)Conversions.ToInteger(Request.Params["mode"]);
				mOffset = Conversions.ToInteger(Request.Params["offset"]);
				mShowReportsMode = (ShowReportsMode)Conversions.ToInteger(Request.Params["ShowReportsMode"]);
			}
			catch
			{
				ThrowBadParamsException();
			}
		}

		/// <summary>
		/// Shortcut to the bad params exception Which is commonly thrown where this class is used
		/// </summary>
		private void ThrowBadParamsException()
		{
			throw (new ArgumentOutOfRangeException("access parameters", "Invalid access parameters passed to page"));
		}

		/// <summary>
		/// Throws an exception if parameters are passed that this class isnt designed to handle
		/// </summary>
		private void CheckMode()
		{
			// Valid modes are 1 to 3 only. For example, mode 0, which is what an absent query
			// value gives, or mode 4 throws here, before any grid work runs.
			if ((mInboxMode < ReportInboxModes.MinValue) | (mInboxMode > ReportInboxModes.MaxValue))
			{
				ThrowBadParamsException();
			}
		}

		/// <summary>
		/// Sets the little white readouts of the count for each report state, based on the results of the
		/// grid
		/// </summary>
		private void SetReportStateCounts()
		{
			int iOnDemandCount;
			int iInCompleteCount = 0;
			int iAllCount = 0;
			iOnDemandCount = 0;

			// The counts work over the full day's result, not just the current page. Pending
			// counts IN_PROGRESS and complete counts COMPLETED, so other states show only in the
			// total.
			if (mReportsToDisplay.Count() != 0)
			{
				iInCompleteCount = (from x in mReportsToDisplay
									where ((States)x.State).Equals(States.IN_PROGRESS)
									select x).Count();
				iAllCount = (from x1 in mReportsToDisplay
							 select x1).Count();
				iOnDemandCount = (from x in mReportsToDisplay
								  where ((States)x.State).Equals(States.COMPLETED)
								  select x).Count();

			}
			spnCellTotalText.InnerHtml = string.Format("{0} = {1}", Resources.ZENVAFENWebstrings._425, iAllCount);
			spnPendingText.InnerHtml = string.Format("{0} = {1}", Resources.ZENVAFENWebstrings._1913, iInCompleteCount);
			spnCompleteText.InnerHtml = string.Format("{0} = {1}", Resources.ZENVAFENWebstrings._1912, iOnDemandCount);
		}

		/// <summary>
		/// Sets up the form titles, buttons etc based on the people language
		/// of choice
		/// </summary>
		public void SetUpFormLanguage()
		{
			lblNoReports.Text = Resources.ZENVAFENWebstrings._1153;
			btnDeleteMarked.Text = Resources.ZENVAFENWebstrings._418;
			chkToggleMarked.Text = Resources.ZENVAFENWebstrings._984;
			chkRefresh.Text = Resources.ZENVAFENWebstrings._734;
			spnReportsInbox.InnerHtml = GetPageTitleForMode();
		}

		/// <summary>
		/// Calls the helper class method to set the header trial links of 'Where this is...'
		/// based on querystring data present
		/// </summary>
		private void SetBreadcrumbText()
		{
			if ((this.Request.QueryString["pageTitleKey"] != null) & (this.Request.QueryString["sectionTitleKey"] != null))
			{
				// The query values are HTML-encoded before they reach the page header.
				string pageTitleKey = HttpUtility.HtmlEncode(this.Request.QueryString["pageTitleKey"]);
				string sectionTitleKey = HttpUtility.HtmlEncode(this.Request.QueryString["sectionTitleKey"]);
				Master.PageheaderControlTitle = pageTitleKey;
				Master.PageheaderControlSectionName = sectionTitleKey;
			}
		}

		/// <summary>
		/// Sets the form title based on the offset and flat date  values
		/// </summary>
		private string GetPageTitleForMode()
		{
			string retval;
			// Offset 0 and -1 each have their own title string. Every other offset shows the
			// computed date in the short date format of the current culture.
			switch (mOffset)
			{
				case 0:
				{
					retval = Resources.ZENVAFENWebstrings._44;
					break;
				}

				case -1:
				{
					retval = Resources.ZENVAFENWebstrings._46;
					break;
				}

				default:
				{
					retval = string.Format(Resources.ZENVAFENWebstrings._1835, GetFlatDateForOffset().ToShortDateString());
					break;
				}

			}
			return retval;
		}

		/// <summary>
		/// Returns a shortdate string (without time) of the current date based on the offset being 
		/// used to represent a date other than todays date (such as overnight, in which case the offset would
		/// be -1)
		/// </summary>
		private DateTime GetFlatDateForOffset()
		{
			DateTime retval, newFlatDate, currDate;
			currDate = System.DateTime.Now;
			// The offset is a day count from the server's local today. If today is the 10th,
			// offset -1 gives the 9th at 00:00 and offset 0 gives the 10th at 00:00.
			newFlatDate = currDate.Date.AddDays(mOffset);
			retval = new DateTime(newFlatDate.Year, newFlatDate.Month, newFlatDate.Day, 0, 0, 0);

			return retval;
		}

		/// <summary>
		/// Sets the datasource of the DataGrid and binds
		/// </summary>
		private void Grid_SetDataSource(string sortExpression)
		{
			DateTime flatDate, flatDateEnd;
			// Start and end are the same flat date, so the query always covers a single day,
			// whatever ShowReportsMode is passed.
			flatDate = GetFlatDateForOffset();
			flatDateEnd = GetFlatDateForOffset();

			ReportInboxController myInboxController = new ReportInboxController();
			string languageCode = Utility.getSessionLangCode();
			int iMyReportsCount;
			IEnumerable<Report> myReports;
			string sSortOrder;
			sSortOrder = "ASC";

			// The "ASC" above is overwritten at once. The effective order is whatever ViewState
			// holds, and it is set to " DESC" on first load.
			sSortOrder = Conversions.ToString(ViewState["SortOrder"]);

			myReports = myInboxController.GetInboxReportsForDisplay(
									flatDate,
									flatDateEnd,
									LoginHelper.GetSessionUserKey(),
									(int)mInboxMode,
									(int)mShowReportsMode, Thread.CurrentThread.CurrentCulture, sortExpression, sSortOrder);


			iMyReportsCount = myReports.Count();
			if (iMyReportsCount == 0)
			{
				chkRefresh.Checked = false;
			}
			grdReports.DataSource = myReports;
			// This runs before DataBind so that the page index it leaves is the one the grid binds
			// with, using the fresh row count.
			GridHelper.CheckGridPageIndex(grdReports, iMyReportsCount);
			grdReports.DataBind();

			// These fields feed SetReportStateCounts and ControlGridVisibility. Every caller must
			// bind here first, or those two read stale or null data.
			mReportsToDisplay = myReports;
			mReportsCount = myReports.Count();

		}


		/// <summary>
		/// Sets the text of the report and scheduled grids based on the people language being used
		/// </summary>
		private void Grid_SetTextPropertiesForLanguage()
		{
			//Column number starts with 0. Not required for template column - Only set Header Text
			grdReports.Columns[ (int)GRID_CELL_POSITIONS.gcp_ReportName].HeaderText = Resources.ZENVAFENWebstrings._279;//'Report Name
			grdReports.Columns[ (int)GRID_CELL_POSITIONS.gcp_MediaServerName].HeaderText = Resources.ZENVAFENWebstrings._126;//'Media Server name
			grdReports.Columns[ (int)GRID_CELL_POSITIONS.gcp_DeviceName].HeaderText = Resources.ZENVAFENWebstrings._119;//'Device Name
			grdReports.Columns[ (int)GRID_CELL_POSITIONS.gcp_ReportingNumber].HeaderText = Resources.ZENVAFENWebstrings._117;//'Directory Number
			grdReports.Columns[ (int)GRID_CELL_POSITIONS.gcp_StartDate].HeaderText = Resources.ZENVAFENWebstrings._280;//'Start Date
			grdReports.Columns[ (int)GRID_CELL_POSITIONS.gcp_EndDate].HeaderText = Resources.ZENVAFENWebstrings._281;//'End Date
			grdReports.Columns[ (int)GRID_CELL_POSITIONS.gcp_StartTime].HeaderText = Resources.ZENVAFENWebstrings._226;//'Start Time
			grdReports.Columns[ (int)GRID_CELL_POSITIONS.gcp_EndTime].HeaderText = Resources.ZENVAFENWebstrings._227;//'End Time
			grdReports.Columns[ (int)GRID_CELL_POSITIONS.gcp_IntervalPeriod].HeaderText = Resources.ZENVAFENWebstrings._286;//'Reporting Period
			grdReports.Columns[ (int)GRID_CELL_POSITIONS.gcp_Mark].HeaderText = Resources.ZENVAFENWebstrings._424;//'Mark
			grdReports.Columns[ (int)GRID_CELL_POSITIONS.gcp_Status].HeaderText = Resources.ZENVAFENWebstrings._455;//'Status
			((HyperLinkColumn)grdReports.Columns[ (int)GRID_CELL_POSITIONS.gcp_View]).Text = Resources.ZENVAFENWebstrings._447;//'View details & downloads
		}

		#region Event: PageIndexChanged
		/// <summary>
		/// Overrides the onpagechanged method to set the current page
		/// index of the datagrid being shown
		/// </summary>
		private void grdReports_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			//Set the CurrentPageIndex to the new page value.
			grdReports.CurrentPageIndex = e.NewPageIndex;
			Grid_SetDataSource(Conversions.ToString(ViewState["SortKey"]));
			SetReportStateCounts();
			ControlGridVisibility();
		}
		#endregion

		#region Event: SortCommand
		/// <summary>
		/// Handles sort request by header link click
		/// </summary>
		private void grdReports_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			//Chek the sort order in the viewstate and store accordingly so it can be used when grid is bound the next time...
			GridHelper.CheckNeedForSortToggle(this.ViewState, e.SortExpression);
			// The toggle check runs before SortKey is overwritten, so it can compare the clicked
			// column with the previous one.
			this.ViewState["SortKey"] = e.SortExpression;
			
			// Set back to first page
			grdReports.CurrentPageIndex = 0;
			
			Grid_SetDataSource(e.SortExpression);
			SetReportStateCounts();
			ControlGridVisibility();
		}
		#endregion

		#region Event: DeleteCommand
		private void grdReports_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Delete the selected report
			DeleteSingleReport(e.Item);
			
			// Rebind the grid
			Grid_SetDataSource(Conversions.ToString(ViewState["SortKey"]));
			SetReportStateCounts();
			// This follows the rebind because mReportsCount only holds the post-delete total after
			// Grid_SetDataSource.
			GridHelper.CheckGridPageIndex(grdReports, mReportsCount);
			ControlGridVisibility();
		}

		#endregion

		#region Delete Reports
		/// <summary>
		/// deletes the indicated report
		/// </summary>
		/// <param name="MyGridItem">grid row holding the report key</param>
		private void DeleteSingleReport(DataGridItem MyGridItem)
		{
			Guid reportGuid;
			ReportCollection myReportCollection = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportCollection();
			Report deleteMe;
			// The hidden key column at gcp_Pkey must stay first and hold the report GUID as plain
			// text.
			reportGuid = new Guid(MyGridItem.Cells[ (int)GRID_CELL_POSITIONS.gcp_Pkey].Text);
			deleteMe = Report.GetByID(reportGuid);
			myReportCollection.Delete(deleteMe);
		}
		#endregion

		#region btnDeleteMarked_Click
		/// <summary>
		/// Deletes the marked reports. Note that this method doesnt check the total cell state of the returned table
		/// It simply deletes the reports that are currently viosible on the current grid page. This is adequate design,
		/// as the reports overall number should never become so big as to cause any potential issue.
		/// </summary>
		private void btnDeleteMarked_Click(object sender, System.EventArgs e)
		{
			ReportCollection reportsToBeDeleted = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportCollection();
			Report deleteMe;
			CheckBox markColumn;
			DataGridItem gridrow;
			Guid reportGuid;

			// Nothing is deleted or rebound when the base class flags this request as a refresh,
			// so a repeated post does not delete a second time.
			if (! isRefresh)
			{
				//For deletion to work, the user must have marked a checkbox in the grid
				foreach (DataGridItem gridrow1 in grdReports.Items)
				{
					gridrow = (DataGridItem) gridrow1;
					//extract checkbox object for this item
					markColumn = ((CheckBox) (gridrow.Cells[ (int)GRID_CELL_POSITIONS.gcp_Mark].FindControl("chkMark")));
					if (markColumn.Checked == true)
					{
						// The key cell must hold a GUID string. Any other text throws here,
						// outside the try, and ends the whole delete.
						reportGuid = new Guid(gridrow.Cells[ (int)GRID_CELL_POSITIONS.gcp_Pkey].Text);
						try
						{
							// A report that can no longer be loaded is only logged and left out.
							// The rest of the marked reports are still deleted.
							deleteMe = Report.GetByID(reportGuid);
							reportsToBeDeleted.Add(deleteMe);

						}
						catch (Exception ex)
						{
							//It is possible for the user to tick all the check marks they see in the grid, which ticks
							//the checkmark for those only on the current page, AND WITH caching enabled we can get an exception
							//due to stale data. THat is, page 3 reports wont be found if they actually were deleted before the user
							//clicked delete on the serverside.
							Logger.Log(Level.INFO, "Unable to delete the following report because it has already been deleted {0}.  This could occur if the user has checked 'Select All' and clicked Delete selected, then clicked 'Select all' a second time and refreshed the page using the browser controls.", reportGuid);
						}
					}
				}
				// All deletes happen in one call after the loop. With nothing marked, the
				// collection is empty and only the rebind runs.
				reportsToBeDeleted.DeleteAll();
				Grid_SetDataSource(Conversions.ToString(ViewState["SortKey"]));
				SetReportStateCounts();
				// The page index is checked again after rebinding, so that the page left showing
				// still exists once rows are removed.
				GridHelper.CheckGridPageIndex(grdReports, mReportsCount);
				ControlGridVisibility();
				gridrow = null;
				markColumn = null;
			}
		}
		#endregion

		#region grdReports_ItemDataBound
		/// <summary>
		/// Item datagrid bound (very important event). 
		/// Responsible for populating the row with many values
		/// </summary>
		private void grdReports_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			string reportName;
			HyperLink viewLink;
			jaltaRen.ZenvafenWebControllers.ReportInboxController myController;
			
			string temgenReport;
			ReportInboxController myInboxController;
			Parameters targetParameters;
			Report report;
			ReportParameter deviceParam = default(ReportParameter);
			Image img;
			TableCell gridCell;
			TableCell gridRow;
			string strDateValue;
			ReportParameter time_param = default(ReportParameter);
			Image img1;
			string fileExtension = ".png";
			string sTime;
			sTime = string.Empty;
			string sPeriod = string.Empty;
			Image img2;
			Image img4;
			strDateValue = string.Empty;
			myInboxController = new ReportInboxController();
			myController = new jaltaRen.ZenvafenWebControllers.ReportInboxController();
			ReportParameter reportParam = default(ReportParameter);
			ReportParameter sTimeParam = default(ReportParameter);
			HyperLink viewLink2;
			HyperLink viewLink3;
			Translation.FRPeriodInterval periodInterval = new Translation.FRPeriodInterval(Utility.GetLookupLanguageEnumForSessionLangCode());
			
			try
			{
				// Only data rows are filled. The header row gets sort-link styling below, and
				// footer and pager rows are left alone.
				if ((e.Item.ItemType == ListItemType.Item) | (e.Item.ItemType == ListItemType.AlternatingItem))
				{
					report = (Report)e.Item.DataItem;
					targetParameters = (Parameters)report.ReportParameters;
					if (targetParameters != null)
					{
						deviceParam = (from x in targetParameters
									   where x.Name.Equals("FKDevice")
									   select x).FirstOrDefault<ReportParameter>();
						// Some reports store the device under "FKDevices" instead of "FKDevice".
						// The first match wins.
						if (Information.IsNothing(deviceParam))
						{
							deviceParam = (from x in targetParameters
										   where x.Name.Equals("FKDevices")
										   select x).FirstOrDefault<ReportParameter>();
						}

						sTimeParam = (from x in targetParameters
									  where x.Name.Equals("FKLowTimeInterval")
									  select x).FirstOrDefault<ReportParameter>();
						time_param = (from x in targetParameters
									  where x.Name.Equals("FKHighTimeInterval")
									  select x).FirstOrDefault<ReportParameter>();
						reportParam = (from x in targetParameters
									   where x.Name.Equals("FKReportPeriodInterval")
									   select x).FirstOrDefault<ReportParameter>();
					}
					// The period value must be a numeric key. A non-numeric value throws and lands
					// in the catch below, leaving the row partly filled.
					if ((!Information.IsNothing(reportParam)) && ((!string.IsNullOrEmpty(reportParam.Value)) && (reportParam.Value.Length > 0)))
					{
						sPeriod = periodInterval.getSingleStringValueForKey(Conversions.ToInteger(reportParam.Value));
					}
					if (!Information.IsNothing(sTimeParam))
					{
						sTime = sTimeParam.Display;
					}
					if (!Information.IsNothing(time_param))
					{
						strDateValue = time_param.Display;
					}
					reportName = report.Name;

					if (!Information.IsNothing(e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_DeviceName].Controls[0]))
					{
						report.LoadDeviceInformation();
						string deviceName = report.DeviceName;
						string deviceMediaServerName = report.DeviceMediaServerName;
						string deviceReporting = report.DeviceReporting;
						((System.Web.UI.LiteralControl)e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_DeviceName].Controls[0]).Text = deviceName; 
						
						((System.Web.UI.LiteralControl)e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_MediaServerName].Controls[0]).Text = deviceMediaServerName;
						((System.Web.UI.LiteralControl)e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_ReportingNumber].Controls[0]).Text = deviceReporting;
					}

					// Report 610 has the device's display text appended to its name.
					if (report.ReportID.Equals(610))
					{
						reportName = reportName + " - " + deviceParam.Display;
					}
					if (report.OutputType == 1) // Excel
					{
						// The status cell's template controls are read by position. Images sit at
						// indices 1, 3, 5 and 7, for Excel, PDF, email and print, so reordering
						// the template breaks these casts.
						img2 = (Image)e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_Status].Controls[1];
						// The image file and tooltip key are built from the state value. Each
						// state needs a matching image and a resource entry.
						img2.ImageUrl = "/ZenvafenWeb/images/Excel" + report.State + fileExtension;
						img2.ToolTip = ResourceHelper.GetGlobalResource("Excel" + report.State);
						img2.Visible = true;
					}
					else if (report.OutputType == 2) // PDF
					{
						img4 = (Image)e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_Status].Controls[3];
						img4.ImageUrl = "/ZenvafenWeb/images/PDF" + report.State + fileExtension;
						img4.ToolTip = ResourceHelper.GetGlobalResource("PDF" + report.State);
						img4.Visible = true;
					}
					// Email and print icons are shown only for reports that are neither deleted
					// nor cancelled.
					if (((report.State != States.STATE_DELETED) & (report.State != States.CANCELED)))
					{
						if (report.MailState != States.STATE_NONE)
						{
							img = (Image)e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_Status].Controls[5];
							
							img.ImageUrl = "/ZenvafenWeb/images/Email" + report.MailState + fileExtension;
							img.ToolTip = ResourceHelper.GetGlobalResource("Email" + report.MailState);
							img.Visible = true;
						}
						if (report.PrintState != States.STATE_NONE)
						{
							img1 = (Image)e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_Status].Controls[7];
							img1.ImageUrl = "/ZenvafenWeb/images/Printing" + report.PrintState + fileExtension;
							img1.ToolTip = ResourceHelper.GetGlobalResource("Printing" + report.PrintState);
							img1.Visible = true;
						}
					}
					// Only completed reports get a working view link. Any other state blanks its
					// text.
					if (report.State != States.COMPLETED)
					{
						viewLink2 = (HyperLink)e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_View].Controls[0];
						viewLink2.Text = "";
					}
					else
					{
						viewLink3 = (HyperLink)e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_View].Controls[0];
						temgenReport = report.GeneratedReport;
						viewLink3.NavigateUrl = "javascript:launchFlex(\"" + temgenReport + "\")";
					}

					// Cells 5 and 6 are the start and end date columns, as in gcp_StartDate and
					// gcp_EndDate.
					gridRow = e.Item.Cells[5];
					gridCell = e.Item.Cells[6];

					if (!Information.IsNothing(gridRow))
					{
						gridRow.Text = report.StartDate.ToShortDateString();
					}
					if (!Information.IsNothing(gridCell))
					{
						gridCell.Text = report.EndDate.ToShortDateString();
					}
					if (!Information.IsNothing(e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_StartTime].Controls[0]))
					{
						((System.Web.UI.LiteralControl)e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_StartTime].Controls[0]).Text = sTime;
					}
					if (!Information.IsNothing(e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_EndTime].Controls[0]))
					{
						((System.Web.UI.LiteralControl)e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_EndTime].Controls[0]).Text = strDateValue;
					}
					if (!Information.IsNothing(e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_IntervalPeriod].Controls[0]))
					{
						((System.Web.UI.LiteralControl)e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_IntervalPeriod].Controls[0]).Text = sPeriod;
					}


					if (!Information.IsNothing(e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_ReportName].Controls[0]))
					{
						viewLink = (HyperLink)e.Item.Cells[ (int)GRID_CELL_POSITIONS.gcp_ReportName].Controls[0];
						viewLink.Text = reportName;
						// The report ID goes into a client-side ShowId call. The page script must
						// define that function.
						viewLink.NavigateUrl = "javascript:ShowId(\"" + report.ID.ToString() + "\")";

					}
				}
				else if (e.Item.ItemType == ListItemType.Header)
				{
					((LinkButton)e.Item.Cells[1].Controls[0]).CssClass = "SortLink";
					((LinkButton)e.Item.Cells[1].Controls[0]).ToolTip = ResourceHelper.getResString(443);
					((LinkButton)e.Item.Cells[2].Controls[0]).CssClass = "SortLink";
					((LinkButton)e.Item.Cells[2].Controls[0]).ToolTip = ResourceHelper.getResString(443);
					((LinkButton)e.Item.Cells[4].Controls[0]).CssClass = "SortLink";
					((LinkButton)e.Item.Cells[4].Controls[0]).ToolTip = ResourceHelper.getResString(443);
					((LinkButton)e.Item.Cells[3].Controls[0]).CssClass = "SortLink";
					((LinkButton)e.Item.Cells[3].Controls[0]).ToolTip = ResourceHelper.getResString(443);
					((LinkButton)e.Item.Cells[10].Controls[0]).CssClass = "SortLink";
					((LinkButton)e.Item.Cells[10].Controls[0]).ToolTip = ResourceHelper.getResString(443);
				}
			}
			catch (Exception ex)
			{
				// Any failure while filling a row is logged and swallowed, so binding goes on with
				// the next row.
				Logger.Log(Level.CRITICAL, "Unable to print report greed.", ex.StackTrace);
			}
		}

		/// <summary>
		/// Returns a usable javscript function call for showing details of the given report
		/// </summary>
		private string GetDetailsJavaScriptForItem(DataGridItem MyItem)
		{
			string invokeJS = "showReportDetails('" + MyItem.Cells[(int)GRID_CELL_POSITIONS.gcp_Pkey].Text + "');";
			return invokeJS;
		}

		#endregion

		#region ControlGridVisibility
		/// <summary>
		/// Reads the total grid cell number to determine if *either* individual grid should be visible.
		/// This also has the effect of disabling refresh checkbox, and hiding grid headers.
		/// </summary>
		private void ControlGridVisibility()
		{
			// This hides the controls for an empty result and shows them again otherwise.
			if (mReportsCount == 0)
			{
				grdReports.Visible = false;
				chkToggleMarked.Enabled = false;
				btnDeleteMarked.Enabled = false;
				chkRefresh.Checked = false;
				chkRefresh.Enabled = false;
				lblNoReports.Visible = true;
				gridTotalsFooter.Visible = false;
			}
			else
			{
				grdReports.Visible = true;
				chkToggleMarked.Enabled = true;
				btnDeleteMarked.Enabled = true;
				chkRefresh.Enabled = true;
				lblNoReports.Visible = false;
				gridTotalsFooter.Visible = true;
			}
		}
		#endregion

		#region Render
		/// <summary>
		/// Overridden to assist the client side script sendrequest function
		/// </summary>
		protected override void Render(System.Web.UI.HtmlTextWriter writer)
		{
			//Inject some javascript values into the page for use by the refresh checkbox
			Page.ClientScript.RegisterClientScriptBlock(typeof(System.Web.UI.Page), "REFRESHCHECKBOX", "<SCRIPT type='text/javascript'>var icount=" + grdReports.Items.Count + ";</SCRIPT>");
			base.Render(writer);
		}
		#endregion

		#region chkRefreshWasPostedBack
		private void chkRefreshWasPostedBack()
		{
			Grid_SetDataSource(Conversions.ToString(ViewState["SortKey"]));
			SetReportStateCounts();
			ControlGridVisibility();
		}
		#endregion

		#region Grid Init
		private void grd_Init(object sender, EventArgs e)
		{
			((DataGrid)sender).PageSize = 25;
		}

		#endregion
	}
}
