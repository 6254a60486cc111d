/*
 * Lets a user pick a device type, tick devices in a paged, sortable grid and submit one report
 * request per ticked device, either to run now or to be attached to a schedule. Page_Load loads
 * the report type and its RDL document on every request, but fills the lists only on the first
 * request. The grid is filled by CurrentDevices, which queries a different entity collection for
 * each device type code in cboDeviceType. Ticked rows are carried across pages in session state
 * under CHECKED_ITEMS as a map from device ID to display name; SetCheckedItemsToState saves them
 * before the grid is rebound and LoadCheckedStateFromSession restores them afterwards. On submit,
 * PrepareReportForSubmission and GetReportParameters turn each stored entry, together with the
 * date, interval, language, filter and distribution settings, into a Report, and all reports are
 * saved in one collection before the browser is redirected.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Reporting.Rendering;
using jaltaRen.Common;
using System.IO;

namespace DalvoRia
{
	public partial class CDRReports : System.Web.UI.UserControl
	{
		#region Constants

		/// <summary>
		/// Each direction keeps its leading space, so appending it to a column name gives a
		/// DataView.Sort value such as "Name DESC".
		/// </summary>
		const string ASCENDING = " ASC";
		const string DESCENDING = " DESC";
		/// <summary>
		/// Session key for the cross-page selection: a Dictionary&lt;Guid, string&gt; from device
		/// ID to the display text later sent with the FKDevice parameter. It is removed on first
		/// load and whenever the device type changes.
		/// </summary>
		public const string CHECKED_ITEMS = "CHECKED_ITEMS";
		#endregion

		#region Enums

		/// <summary>
		/// These values index both gridDevice.Columns and each row's Cells, so CheckBox is column 0
		/// and DisplayMediaServer is column 4.
		/// </summary>
		public enum eColPos : int
		{
			CheckBox,
			Pkey,
			Reporting,
			FullName,
			DisplayMediaServer
		}
		#endregion

		#region Private Properties

        /// <summary>
        /// Collects the message for customValidateAllServer; customValidateDates_ServerValidate
        /// sets its header and appends errors to it.
        /// </summary>
        protected PFServerSideValidator MyServerValidator = new PFServerSideValidator();
        /// <summary>
        /// Rebuilt from the report type's RDL path on every request in Page_Load.
        /// </summary>
        private jaltaRen.Reporting.Rendering.RDLReport mSelectedRdlDoc;
        /// <summary>
        /// Looked up for the CDR report id on every request; PrepareReportForSubmission copies its
        /// RDL document, id and name into each report.
        /// </summary>
        private ReportType mSelectedReportType;
        /// <summary>
        /// Kept only in this field, not in ViewState, so a value assigned here lasts for the
        /// current request only.
        /// </summary>
        private NodeFamilies mMediaServerFamilyForReports;
        private string VIEWSTATE_ID = "RDLPkey\"";

		#endregion

		#region Constructor

		/// <summary>
		/// Subscribing in the constructor attaches the handlers before the control's Init fires,
		/// and Page_Init needs that to wire the child control events in time.
		/// </summary>
		public CDRReports()
		{
			this.Load += new EventHandler(Page_Load);
			this.Init += new EventHandler(Page_Init);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// True means the report runs now; false means it is added to the schedule that is active
		/// in the session. An unset value defaults to true and is written back to ViewState.
		/// SetProperties can override it from the query string on first load.
		/// </summary>
		public bool OnDemand
		{
			get
			{
				if (ViewState["ReportsOnDemand"] == null)
					this.ViewState["ReportsOnDemand"] = true;

				return Conversions.ToBoolean(ViewState["ReportsOnDemand"]);
			}
			set { ViewState["ReportsOnDemand"] = value; }
		}

		public ReportIndentifiers RDLPkey
		{
			get { return (ReportIndentifiers)Conversions.ToInteger(ViewState[VIEWSTATE_ID].ToString()); }
			set { ViewState[VIEWSTATE_ID] = (int)value; }
		}

		public int PageIndex
		{
			get 
			{
				if (ViewState["PageIndex"] == null)
					this.ViewState["PageIndex"] = 0;
					
				return Conversions.ToInteger(ViewState["IndexCount"]);
			}
			set { ViewState["IndexCount"] = value; }
		}
		
		public string SortExpression
		{
			//The Gridview doesn't natively retain the sort expressionbetween postbacks so store it in viewstate here.
			get { return ViewState["CDRSortExpression"] == null ? string.Empty : (string)(ViewState["CDRSortExpression"]); }
			set { ViewState["CDRSortExpression"] = value; }
		}

		public string SortDirection
		{
			//The Gridview doesn't natively retain the sort direction between postbacks so store it in viewstate here.
			get { return ViewState["CDRSortDirection"] == null ? string.Empty : (string)(ViewState["CDRSortDirection"]); }
			set { ViewState["CDRSortDirection"] = value; }
		}

        public jaltaRen.Lookup.NodeFamilies MediaServerFamilyForReports
        {
            get
            {
                return mMediaServerFamilyForReports;
            }
            set { mMediaServerFamilyForReports = value; }
        }
        #endregion

		#region Event Handlers

        #region Page

		/// <summary>
		/// Runs on every request because event subscriptions made in code are not kept between
		/// postbacks. Without them, paging, sorting, select-all, submit and date validation would
		/// not reach these handlers.
		/// </summary>
		private void Page_Init(object sender, System.EventArgs e)
		{
			cboDeviceType.SelectedIndexChanged += new EventHandler(cboDeviceType_SelectedIndexChanged);
			chkSelectAll.CheckedChanged += new EventHandler(chkSelectAll_CheckedChanged);
			gridDevice.PageIndexChanging += new GridViewPageEventHandler(gridDevice_PageIndexChanging);
			gridDevice.RowDataBound += new GridViewRowEventHandler(gridDevice_RowDataBound);
			gridDevice.Sorting += new GridViewSortEventHandler(gridDevice_Sorting);
			btnSubmit.ServerClick += new EventHandler(btnSubmit_ServerClick);
			customValidateAllServer.ServerValidate += new ServerValidateEventHandler(customValidateDates_ServerValidate);
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			Utility.SetNoCacheForPage();

            // Done before the IsPostBack check because the submit postback also needs
            // mSelectedReportType.
            mSelectedReportType = ReportType.GetByReportId(ReportIndentifiers.CDR);

            // get the rdldocs path
            string strRdlPath = Server.MapPath(Path.Combine("~/Reporting/rdlLocation/",
                    mSelectedReportType.RdlDocument));
            this.mSelectedRdlDoc = new RDLReport(strRdlPath, false);

			// Order matters on first load. SetProperties must set OnDemand before
			// ShowHideScheduledReportOptions reads it. The interval lists are filled before the
			// cookie helper works on them. BindSupportedDevices selects a device type before
			// BindDeviceGrid reads it.
			if (!IsPostBack)
			{
                SetProperties();
				// Drops any selection left in the session from an earlier visit.
				Session.Remove(CHECKED_ITEMS);
				SetUpFormLanguage();
				BindStartAndEndIntervals();
				ReportHelper.SetCookieValuesForStartAndEndIntervals(cboStartInterval, cboEndInterval);
                BindOutputLanguages();
                ShowHideScheduledReportOptions();
                BindSupportedDevices();
                BindDeviceGrid();
			}
			else
			{
				// submitBox carries whether submit should be enabled, written as "True" or "False"
				// by chkSelectAll_CheckedChanged. An empty value keeps the button disabled; any
				// other value goes through Convert.ToBoolean, which throws on text other than true
				// or false.
				if (String.IsNullOrEmpty(submitBox.Value))
                    btnSubmit.Disabled = true;
				else
                    btnSubmit.Disabled = !Convert.ToBoolean(submitBox.Value);
			}
		}

		#endregion

		#region Controles

		/// <summary>
		/// Replaces the whole stored selection. When checked, every device of the current type on
		/// all pages goes in with an empty display name; when unchecked, an empty dictionary goes
		/// in. Only visible rows get their boxes set here, and other pages pick up the ticks
		/// through LoadCheckedStateFromSession when paged to. Dictionary.Add throws if the view
		/// holds the same ID twice.
		/// </summary>
		protected void chkSelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			DataView dvDevice = CurrentDevices(Convert.ToInt32(cboDeviceType.SelectedValue));
			Dictionary<Guid, string> SelectedItems = new Dictionary<Guid, string>();

			if (chkSelectAll.Checked)
			{
				foreach (DataRowView drv in dvDevice)
				{
					SelectedItems.Add((Guid)drv["ID"], "");
				}
			} 

			Session[CHECKED_ITEMS] = SelectedItems;

			// Keeps the hidden submitBox in step with the button, so Page_Load can restore the
			// enabled state on the next postback.
			if(SelectedItems.Count <= 0 )
			{
				submitBox.Value = Convert.ToString(false);
				btnSubmit.Disabled = true;
			}
			else
			{		
				submitBox.Value = Convert.ToString(true);
				btnSubmit.Disabled = false;
			}

			foreach (GridViewRow gvr in gridDevice.Rows)
			{
				CheckBox chkMark = (CheckBox)gvr.FindControl("chkMark");
				chkMark.Checked = chkSelectAll.Checked;
			}
		}


		/// <summary>
		/// Order matters: the ticks of the page being left are saved before its rows are replaced,
		/// and the new page's ticks are restored from session only after it is bound. Otherwise the
		/// ticks on the page being left would be lost.
		/// </summary>
		protected void gridDevice_PageIndexChanging(object sender, GridViewPageEventArgs e)
		{
			SetCheckedItemsToState();
			gridDevice.PageIndex = e.NewPageIndex;
			BindDeviceGrid();
			LoadCheckedStateFromSession();
		}

		/// <summary>
		/// The stored selection is cleared because its IDs belong to the previous device type.
		/// Filter defaults then follow the new type: Account ticks MyEventsOnly, Queue ticks
		/// ReachFwdBack, and Application and Site disable MyEventsOnly. Employee also shows
		/// chkOneForEachMediaServer. The other listed types leave both filters unticked with
		/// MyEventsOnly enabled. A type code not listed here leaves the filters as they were.
		/// </summary>
		protected void cboDeviceType_SelectedIndexChanged(object sender, EventArgs e)
		{
			chkSelectAll.Checked = false;
			Session.Remove(CHECKED_ITEMS);
            chkOneForEachMediaServer.Visible = false;
			BindDeviceGrid();

			if (Convert.ToInt32(cboDeviceType.SelectedValue) == (int)ReportIndentifiers.CDRGENAccount)
			{
                filter.MyEventsOnly.Checked = true;
                filter.MyEventsOnly.Enabled = true;
                filter.ReachFwdBack.Checked = false;
			}

			if (Convert.ToInt32(cboDeviceType.SelectedValue) == (int)ReportIndentifiers.CDRGENAgent)
			{
                filter.MyEventsOnly.Checked = false;
                filter.MyEventsOnly.Enabled = true;
                filter.ReachFwdBack.Checked = false;
			}

			if (Convert.ToInt32(cboDeviceType.SelectedValue) == (int)ReportIndentifiers.CDRGENAgentGroup)
			{
                filter.MyEventsOnly.Checked = false;
                filter.MyEventsOnly.Enabled = true;
                filter.ReachFwdBack.Checked = false;
			}

            if (Convert.ToInt32(cboDeviceType.SelectedValue) == (int)ReportIndentifiers.CDRGENEmployee)
            {
                chkOneForEachMediaServer.Visible = true;
                filter.MyEventsOnly.Checked = false;
                filter.MyEventsOnly.Enabled = true;
                filter.ReachFwdBack.Checked = false;
            }

			if (Convert.ToInt32(cboDeviceType.SelectedValue) == (int)ReportIndentifiers.CDRGENEmployeeGroup)
			{
                filter.MyEventsOnly.Checked = false;
                filter.MyEventsOnly.Enabled = true;
                filter.ReachFwdBack.Checked = false;
			}

			if (Convert.ToInt32(cboDeviceType.SelectedValue) == (int)ReportIndentifiers.CDRGENQueue)
			{
                filter.MyEventsOnly.Checked = false;
                filter.MyEventsOnly.Enabled = true;
                filter.ReachFwdBack.Checked = true;
			}

			if (Convert.ToInt32(cboDeviceType.SelectedValue) == (int)ReportIndentifiers.CDRGENQueueGroup)
			{
                filter.MyEventsOnly.Checked = false;
                filter.MyEventsOnly.Enabled = true;
                filter.ReachFwdBack.Checked = false;
			}

			if (Convert.ToInt32(cboDeviceType.SelectedValue) == (int)ReportIndentifiers.CDRGENApplication)
			{
                filter.MyEventsOnly.Checked = false;
                filter.MyEventsOnly.Enabled = false;
                filter.ReachFwdBack.Checked = false;
			}

			if (Convert.ToInt32(cboDeviceType.SelectedValue) == (int)ReportIndentifiers.CDRGENSite)
			{
                filter.MyEventsOnly.Checked = false;
                filter.MyEventsOnly.Enabled = false;
                filter.ReachFwdBack.Checked = false;
			}
		}

		/// <summary>
		/// Reloads the view from the database and sorts it by the clicked column; the stored
		/// direction flips only when the same column is clicked twice in a row. With nothing
		/// stored, a first click on Name stores "Reporting" and sorts "Name DESC". A second click
		/// on Name differs from "Reporting", so it sorts "Name ASC" and stores Name. A third click
		/// flips to "Name DESC".
		/// </summary>
		protected void gridDevice_Sorting(object sender, GridViewSortEventArgs e)
		{
			string strDirection;
			int nIndex = gridDevice.PageIndex;
			DataView dvDevice = CurrentDevices(Convert.ToInt32(cboDeviceType.SelectedValue));

			if (SortExpression == string.Empty)
			{
				strDirection = DESCENDING;
				this.SortExpression = "Reporting";
			}
			else 
			{
				if (SortExpression != e.SortExpression)
				{
					strDirection = ASCENDING;
					this.SortExpression = e.SortExpression;
				}
				else
				{
					if (SortDirection == DESCENDING)
					{
						strDirection = ASCENDING;
					}
					else
					{
						strDirection = DESCENDING;
					}

					this.SortExpression = e.SortExpression;
				}
			}

			SortDirection = strDirection;
			
			dvDevice.Sort = e.SortExpression + strDirection;

			gridDevice.DataSource = dvDevice;
			gridDevice.DataBind();
			// The page index read before binding is put back, so the user stays on the same page
			// after the sort.
			gridDevice.PageIndex = nIndex;
		}

        /// <summary>
        /// Passed unchanged as the last argument of every toggleSubmit call written by
        /// gridDevice_RowDataBound.
        /// </summary>
        protected int m_index = 0;

		/// <summary>
		/// Each data row gets an onclick that calls the client-side toggleSubmit with the grid's
		/// client ID and the row's position within the current page. The header row resets the data
		/// field and sort expression of the three bound columns from GetDataField, so those columns
		/// follow the selected device type.
		/// </summary>
		protected void gridDevice_RowDataBound(object sender, GridViewRowEventArgs e)
		{
			if (e.Row.RowType == DataControlRowType.DataRow)
			{
				CheckBox chkMark = (CheckBox)e.Row.FindControl("chkMark");
				
				if (gridDevice.PageIndex > 0)
				{
					// DataItemIndex counts across the whole data source, so the page offset is
					// subtracted: with PageSize 10 on page index 2, item 23 becomes row 3. On page
					// 0 the offset is zero, which is why the else branch can pass DataItemIndex
					// directly.
					int rowIndex = e.Row.DataItemIndex - gridDevice.PageIndex * gridDevice.PageSize;
									  chkMark.Attributes.Add("onclick", "toggleSubmit('" + gridDevice.ClientID + "'," + rowIndex + "," + m_index + " )");
				}
				else
					chkMark.Attributes.Add("onclick", "toggleSubmit('" + gridDevice.ClientID + "'," + e.Row.DataItemIndex + "," + m_index + " )");
			}
			else if (e.Row.RowType == DataControlRowType.Header)
			{
				(gridDevice.Columns[(int)eColPos.Reporting] as System.Web.UI.WebControls.BoundField).DataField = GetDataField(eColPos.Reporting);
				(gridDevice.Columns[(int)eColPos.Reporting] as System.Web.UI.WebControls.BoundField).SortExpression = GetDataField(eColPos.Reporting);
						
				(gridDevice.Columns[(int)eColPos.FullName] as System.Web.UI.WebControls.BoundField).DataField = GetDataField(eColPos.FullName);
				(gridDevice.Columns[(int)eColPos.FullName] as System.Web.UI.WebControls.BoundField).SortExpression = GetDataField(eColPos.FullName);

				(gridDevice.Columns[(int)eColPos.DisplayMediaServer] as System.Web.UI.WebControls.BoundField).DataField = GetDataField(eColPos.DisplayMediaServer);
				(gridDevice.Columns[(int)eColPos.DisplayMediaServer] as System.Web.UI.WebControls.BoundField).SortExpression = GetDataField(eColPos.DisplayMediaServer);
			}
		}

		#endregion

        #endregion

		#region Private Methods

		/// <summary>
		/// Maps a grid column to the data view column it shows for the selected device type:
		/// "Reporting", "Name" or "MediaServerName", or an empty string when that type does not
		/// show the column. CheckBox and Pkey always get an empty string. Application and Site, for
		/// example, fill only FullName with "Name", so their other columns stay unbound, and an
		/// unlisted type gets empty strings for every column. GetSelectedItems relies on an empty
		/// string to skip a cell.
		/// </summary>
		private string GetDataField(eColPos column)
		{
			string rt = string.Empty;
			string s1 = "Reporting";
			string s2 = "Name";
            string s3 = "MediaServerName";

			switch (Convert.ToInt32(cboDeviceType.SelectedValue))
			{
				case (int)ReportIndentifiers.CDRGENAccount:
					if (column == eColPos.Reporting)
						rt = s1;
					else if (column == eColPos.FullName)
						rt = s2;

					break;
                case (int)ReportIndentifiers.CDRGENAgent:
					if (column == eColPos.Reporting)
						rt = s1;
					else if (column == eColPos.FullName)
						rt = s2;
					else if (column == eColPos.DisplayMediaServer)
                        rt = s3;

					break;
				case (int)ReportIndentifiers.CDRGENAgentGroup:
					if (column == eColPos.Reporting)
						rt = s1;
					else if (column == eColPos.FullName)
						rt = s2;
					else if (column == eColPos.DisplayMediaServer)
                        rt = s3;

					break;
				case (int)ReportIndentifiers.CDRGENEmployee:
					if (column == eColPos.Reporting)
						rt = s1;
					else if (column == eColPos.FullName)
						rt = s2;

					break;
				case (int)ReportIndentifiers.CDRGENEmployeeGroup:
					if (column == eColPos.Reporting)
						rt = s1;
					else if (column == eColPos.FullName)
						rt = s2;

					break;
				case (int)ReportIndentifiers.CDRGENQueue:
					if (column == eColPos.Reporting)
						rt = s1;
					else if (column == eColPos.FullName)
						rt = s2;
					else if (column == eColPos.DisplayMediaServer)
                        rt = s3;

					break;
				case (int)ReportIndentifiers.CDRGENApplication:
					if (column == eColPos.FullName)
						rt = s2;

					break;
				case (int)ReportIndentifiers.CDRGENSite:
					if (column == eColPos.FullName)
						rt = s2;

					break;
				case (int)ReportIndentifiers.CDRGENQueueGroup:
					if (column == eColPos.Reporting)
						rt = s1;
					else if (column == eColPos.FullName)
						rt = s2;

					break;
                case (int)ReportIndentifiers.Media_Server_Extension_Cost:
                    if (column == eColPos.Reporting)
                        rt = s1;
                    else if (column == eColPos.FullName)
                        rt = s2;
                    break;
				default:
					break;
			}

			return rt;
		}

        /// <summary>
        /// Reads onDemand from the query string on first load only. A missing parameter keeps the
        /// current value and "false" gives a scheduled report. Text that bool.TryParse rejects,
        /// such as "no", falls back to on-demand.
        /// </summary>
        private void SetProperties()
        {
            if (Request.QueryString["onDemand"] != null)
            {
                string strOnDemand = Request.QueryString["onDemand"];
                bool onDemand;
                if (!bool.TryParse(strOnDemand, out onDemand))
                    onDemand = true;

                OnDemand = onDemand;
            }
        }

        /// <summary>
        /// On-demand reports show the calendar, filter and distribution tabs. Scheduled reports
        /// hide them and show the scheduled footer, and PrepareReportForSubmission then takes dates
        /// and distribution from the schedule.
        /// </summary>
        private void ShowHideScheduledReportOptions()
        {
            calendar.Visible = OnDemand;
            tabFilters.Visible = OnDemand;
            schedreportsfooter.Visible = !OnDemand;
            tabDistribution.Visible = OnDemand;
        }

        /// <summary>
        /// Fills the output language list and lets Utility choose the initial selection.
        /// PrepareReportForSubmission and GetReportParameters later read its selected value as the
        /// report language.
        /// </summary>
        private void BindOutputLanguages()
        {
            this.cboOutputLanguage.DataSource = LookupHelper.getAllLanguages();
            this.cboOutputLanguage.DataBind();
            Utility.SetSelectedOutputLanguage(cboOutputLanguage);
        }

		/// <summary>
		/// Item values are the Pkey codes that the rest of this control compares with
		/// ReportIndentifiers values. The first item is selected so that BindDeviceGrid has a type
		/// to load; an empty list would make Items[0] throw.
		/// </summary>
		private void BindSupportedDevices()
		{
			DataView dv = Utility.GetCDRDeviceTypes();
			cboDeviceType.DataSource = dv;
			cboDeviceType.DataTextField = "Name";
			cboDeviceType.DataValueField = "Pkey";
			cboDeviceType.DataBind();
			cboDeviceType.Items[0].Selected = true;
		}

		/// <summary>
		/// Called from SetUpFormLanguage on first load. It sets localized headers on the three data
		/// columns and makes the grid visible.
		/// </summary>
		protected void InitializeGrid()
		{
			gridDevice.Columns[(int)eColPos.Reporting].HeaderText = Resources.ZENVAFENWebstrings._117;
			gridDevice.Columns[(int)eColPos.FullName].HeaderText = Resources.ZENVAFENWebstrings._729;
			(gridDevice.Columns[(int)eColPos.DisplayMediaServer]).HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			gridDevice.Visible = true;
		}

		/// <summary>
		/// Rebinds from a fresh query each time; the grid's current PageIndex decides which rows
		/// appear.
		/// </summary>
		private void BindDeviceGrid()
		{
			DataView dv = CurrentDevices(Convert.ToInt32(cboDeviceType.SelectedValue));
			gridDevice.DataSource = dv;
			gridDevice.DataBind();
		}

		/// <summary>
		/// Loads the devices of one type from the entity collections and flattens them into a
		/// DataView, so binding, sorting and select-all all read the same shape. Collections are
		/// loaded in ascending reporting order, or by name for Site, Application and the extension
		/// cost type. A type code missing from the switch returns null.
		/// </summary>
		private DataView CurrentDevices(int deviceType)
		{
			IEnumerable entities;
			DataView dv = null;

            // Agent, queue and application lists are limited to media servers of these five node
            // types.
            var mediaServerNodeTypes = new List<NodeTypes>
                {
                    NodeTypes.ACDCORAlliance,
                    NodeTypes.GenesysPureEngage8,
                    NodeTypes.GenesysPureConnectCloud,
                    NodeTypes.GenesysPureConnect,
                    NodeTypes.GenesysPureEngage9
                };

			switch (deviceType)
			{
				case (int)ReportIndentifiers.CDRGENAccount:
					entities = new AccountCodeCollection().OrderBy(AccountCode.Properties.Reporting, ListSortDirection.Ascending).Load();					
					dv = DataSetUtil.ToDataTable<AccountCode>((IEnumerable<AccountCode>)entities).AsDataView();
					break;

				case (int)ReportIndentifiers.CDRGENAgent:
					entities = new AgentCollection().WhereIn(Agent.Properties.MediaServerType, mediaServerNodeTypes).OrderBy(Agent.Properties.Reporting, ListSortDirection.Ascending).Load();
					dv = DataSetUtil.ToDataTable<Agent>((IEnumerable<Agent>)entities).AsDataView();
					break;

				case (int)ReportIndentifiers.CDRGENAgentGroup:
					// The OR group keeps agent groups that are enabled for any of chat, email, SMS
					// or open media, or whose media server has the one node type named in the
					// group.
					entities = new AgentGroupCollection()
                        .BeginWhereGroup()
                            .Where(AgentGroup.Properties.IsEnabledForChat, true, CombinationOperator.Or)
                            .Where(AgentGroup.Properties.IsEnabledForEmail,true, CombinationOperator.Or)
                            .Where(AgentGroup.Properties.IsEnabledForSMS,true, CombinationOperator.Or)
                            .Where(AgentGroup.Properties.IsEnabledForOpenMedia,true, CombinationOperator.Or)
                            .Where(AgentGroup.Properties.MediaServerType, NodeTypes.GenesysPureConnect, CombinationOperator.Or)
                        .EndWhereGroup()
                        .OrderBy(AgentGroup.Properties.Reporting, ListSortDirection.Ascending).Load();
					dv = DataSetUtil.ToDataTable<AgentGroup>((IEnumerable<AgentGroup>)entities).AsDataView();
					break;

				case (int)ReportIndentifiers.CDRGENEmployee:
					entities = new EmployeeCollection().OrderBy(Employee.Properties.Reporting, ListSortDirection.Ascending).Load();
					dv = DataSetUtil.ToDataTable<Employee>((IEnumerable<Employee>)entities).AsDataView();
					break;

				case (int)ReportIndentifiers.CDRGENEmployeeGroup:
					entities = new EmployeeGroupCollection().OrderBy(EmployeeGroup.Properties.Reporting, ListSortDirection.Ascending).Load();
					dv = DataSetUtil.ToDataTable<EmployeeGroup>((IEnumerable<EmployeeGroup>)entities).AsDataView();
					break;

				case (int)ReportIndentifiers.CDRGENQueue:
					entities = new QueueCollection().WhereIn(Agent.Properties.MediaServerType, mediaServerNodeTypes).OrderBy(QueueBase.Properties.Reporting, ListSortDirection.Ascending).Load();
					dv = DataSetUtil.ToDataTable<QueueBase>((IEnumerable<QueueBase>)entities).AsDataView();
					break;

				case (int)ReportIndentifiers.CDRGENQueueGroup:
					entities = new QueueGroupCollection().OrderBy(QueueGroup.Properties.Reporting, ListSortDirection.Ascending).Load();
					dv = DataSetUtil.ToDataTable<QueueGroup>((IEnumerable<QueueGroup>)entities).AsDataView();
					break;

				case (int)ReportIndentifiers.CDRGENSite:
					entities = new SiteCollection().OrderBy(Sites.Properties.Name, ListSortDirection.Ascending).Load();
					dv = DataSetUtil.ToDataTable<Sites>((IEnumerable<Sites>)entities).AsDataView();
					break;

				case (int)ReportIndentifiers.CDRGENApplication:
                    entities = new MediaServerCollection().WhereIn(MediaServerBase.Properties.MediaServerType, mediaServerNodeTypes)
                        .OrderBy(MediaServerBase.Properties.Name, ListSortDirection.Ascending).Load();
                    dv = DataSetUtil.ToDataTable<MediaServerBase>((IEnumerable<MediaServerBase>)entities).AsDataView();
					break;
                case (int)ReportIndentifiers.Media_Server_Extension_Cost:
                    entities = new AccountCodeGroupCollection().OrderBy(MediaServerBase.Properties.Name, ListSortDirection.Ascending).Load();
                    dv = DataSetUtil.ToDataTable<AccountCodeGroup>((IEnumerable<AccountCodeGroup>)entities).AsDataView();
                    break;
			}

			return dv;
		}

		/// <summary>
		/// Both interval lists share one lookup table, so start and end offer the same choices.
		/// GetReportParameters passes the selected text of each to GetStartDateTime as hours and
		/// minutes.
		/// </summary>
		private void BindStartAndEndIntervals()
		{
			DataTable tbl = jaltaRen.Lookup.Utility.getAllTimeIntervals(SiteConfig.getConnectionString());
			cboStartInterval.DataSource = tbl;
			cboEndInterval.DataSource = tbl;
			cboStartInterval.DataBind();
			cboEndInterval.DataBind();
		}

		/// <summary>
		/// Runs on first load only. It sets the localized texts of buttons, labels, tabs,
		/// validators and filter checkboxes, then calls InitializeGrid for the column headers.
		/// </summary>
		public void SetUpFormLanguage()
		{
			btnSubmit.Value = Resources.ZENVAFENWebstrings._80;
			btnReset.Value = Resources.ZENVAFENWebstrings._81;
			spnStartDate.InnerHtml = Resources.ZENVAFENWebstrings._280;
			spnEndDate.InnerHtml = Resources.ZENVAFENWebstrings._281;
			spnStartHour.InnerHtml = Resources.ZENVAFENWebstrings._284;
			spnEndHour.InnerHtml = Resources.ZENVAFENWebstrings._285;
			spnOutputLanguage.InnerHtml = Resources.ZENVAFENWebstrings._287;

            compareValidateIntervals.ErrorMessage = Resources.ZENVAFENWebstrings._312;
            ValidationSummary1.HeaderText = Resources.ZENVAFENWebstrings._241;

            aParameters.InnerText = Resources.ZENVAFENWebstrings._659;
            aDistribution.InnerText = Resources.ZENVAFENWebstrings._373;
            aFilters.InnerText = Resources.ZENVAFENWebstrings.Filter;
            spnReportType.InnerHtml = Resources.ZENVAFENWebstrings._941;


            chkSelectAll.Text = Resources.ZENVAFENWebstrings._417;
			spnRenderType.InnerHtml = Resources.ZENVAFENWebstrings.RenderType;
            chkOneForEachMediaServer.Text = Resources.ZENVAFENWebstrings.OneForEachMember;
			InitializeGrid();
		}

		/// <summary>
		/// Validation fails only when the start date's date part is after the end date's; equal
		/// dates pass and times of day are ignored. The message built in MyServerValidator is
		/// copied onto customValidateAllServer.
		/// </summary>
		private void customValidateDates_ServerValidate(object source, ServerValidateEventArgs args)
		{
			bool flag = true;
			MyServerValidator.HeaderText = ResourceHelper.getResString(241, new string[0]);
			DateTime startDate = this.DualModeDateSelectorStart.SelectedDate;
			if (DateTime.Compare(startDate.Date, this.DualModeDateSelectorEnd.SelectedDate.Date) == 1)
			{
				MyServerValidator.AppendErrorMessage(ResourceHelper.getResString(313, new string[0]));
				flag = false;
			}
			customValidateAllServer.ErrorMessage = MyServerValidator.ErrorMessage;
			args.IsValid = flag;
		}

		/// <summary>
		/// Only ticks boxes and never clears them, so it expects a freshly bound grid. Each row's
		/// data key is parsed as a Guid and looked up in the stored dictionary; rows with an empty
		/// key are skipped.
		/// </summary>
		public void LoadCheckedStateFromSession()
		{
			Dictionary<Guid, string> dicChecked = (Dictionary<Guid, string>)Session[CHECKED_ITEMS];

			if (dicChecked != null && dicChecked.Count > 0)
			{
				foreach (GridViewRow gvR in gridDevice.Rows)
				{
					string sKey = gridDevice.DataKeys[gvR.RowIndex].Value.ToString();

					if (!string.IsNullOrEmpty(sKey))
					{
						Guid guidKey = new Guid(sKey);

						if (dicChecked.ContainsKey(guidKey))
						{
							CheckBox chkMark = (CheckBox)gvR.FindControl("chkMark");
							chkMark.Checked = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds one entry per agent assigned to the employee, keyed by agent ID, for the
		/// per-member reports in btnSubmit_ServerClick. An agent with media server "MS1", reporting
		/// "1001" and names A and B gives "[MS1] 1001 - A B". With an empty media server name it
		/// gives "1001 - A B".
		/// </summary>
		private Dictionary<Guid, string> GetMembers(Guid deviceId)
		{
            AgentCollection employeeAgents = Employee.GetByID(deviceId).LoadAssignedAgents();
			Dictionary<Guid, string> dicSubEntities = new Dictionary<Guid, string>();

            foreach (Agent employeeAgent in employeeAgents)
			{
                if (employeeAgent.MediaServerName.Length > 0)
                    dicSubEntities.Add(employeeAgent.ID, string.Format("[{0}] {1} - {2} {3}", employeeAgent.MediaServerName, employeeAgent.Reporting, employeeAgent.FirstName, employeeAgent.LastName));
                else
                    dicSubEntities.Add(employeeAgent.ID, string.Format("{0} - {1} {2}", employeeAgent.Reporting, employeeAgent.FirstName, employeeAgent.LastName));
			}

			return dicSubEntities;
		}

		/// <summary>
		/// Reads the current page only. Each ticked row's data key becomes a Guid, and its display
		/// name is built from the cell texts of the columns GetDataField bound for this type. Codes
		/// "2" and "11" put the bracketed media server first, as in "[MS1] 1001 - Sales". Codes
		/// "30" and "29" use the name alone, and the other listed codes join reporting and name
		/// with " - ".
		/// </summary>
		private Dictionary<Guid, string> GetSelectedItems()
		{
			Dictionary<Guid, string> SelectedItems;
			Guid id = Guid.Empty;
			string reportingName = string.Empty;
			string fullName = string.Empty;
			string mediaServerName = string.Empty;
			bool toBeReported = false;
			SelectedItems = new Dictionary<Guid, string>();
			string displayName = string.Empty;

			foreach (GridViewRow gvR in gridDevice.Rows)
			{
				// The Guid constructor throws if the data key text is not a Guid.
				id = new Guid(gridDevice.DataKeys[gvR.RowIndex].Value.ToString());
				toBeReported = ((CheckBox)gvR.FindControl("chkMark")).Checked;

				if (toBeReported)
				{
					//if the user has requested the reporting state of this device...

					if (!SelectedItems.ContainsKey(id))
					{
						//...it is not in the dictionary then add it to the dictionary
                        if ((gridDevice.Columns[(int)eColPos.DisplayMediaServer] as System.Web.UI.WebControls.BoundField).DataField.Length > 0)
							mediaServerName = "[" + gvR.Cells[(int)eColPos.DisplayMediaServer].Text.ToString() + "]";

						if ((gridDevice.Columns[(int)eColPos.Reporting] as System.Web.UI.WebControls.BoundField).DataField.Length > 0)
							reportingName = gvR.Cells[(int)eColPos.Reporting].Text.ToString();

						if ((gridDevice.Columns[(int)eColPos.FullName] as System.Web.UI.WebControls.BoundField).DataField.Length > 0)
							fullName = gvR.Cells[(int)eColPos.FullName].Text.ToString();

						// Compares the raw selected value string, so the codes here must match the
						// Pkey values bound in BindSupportedDevices.
						switch (cboDeviceType.SelectedValue)
						{
							case "1": //CDRGENAccount
								displayName = string.Format("{0} - {1}", reportingName, fullName);
								break;

                            case "48": //Media_Server_Extension_Cost
								displayName = string.Format("{0} - {1}", reportingName, fullName);
								break;

							case "3": //CDRGENAgentGroup
								displayName = string.Format("{0} - {1}", reportingName, fullName);
								break;

							case "7":   //CDRGENEmployee
                                displayName = string.Format("{0} - {1}", reportingName, fullName);
	                            break;

							case "12":		//CDRGENQueueGroup
								displayName = string.Format("{0} - {1}", reportingName, fullName);
								break;

							case "8":	//CDRGENEmployeeGroup
								displayName = string.Format("{0} - {1}", reportingName, fullName);
								break;

							case "2":	//CDRGENAgent
								displayName = string.Format("{0} {1} - {2}", mediaServerName, reportingName, fullName);
								break;

							case "11":	//CDRGENQueue
								displayName = string.Format("{0} {1} - {2}", mediaServerName, reportingName, fullName);
								break;

							case "30":	//CDRGENApplication
								displayName = fullName;
								break;

							case "29":	//CDRGENSite
								displayName = fullName;
								break;
						}

						SelectedItems.Add(id, displayName);
					}
				}
				else
				{
					//if he does not want the reporting state anymore then remove it from the dictionary
					SelectedItems.Remove(id);
				}
			}
           
			return SelectedItems;
		}

		private void SetCheckedItemsToState()
		{
			// GetSelectedItems returns only this page's ticked rows, with fresh display names.
			Dictionary<Guid, string> dic = new Dictionary<Guid, string>();
			dic = GetSelectedItems();
			
			// The ticks of this page are merged into the stored selection. Rows of this page are
			// first removed, so unticked rows drop out while other pages' selections are kept.
			Dictionary<Guid, string> dicState = (Dictionary<Guid, string>)Session[CHECKED_ITEMS] ?? new Dictionary<Guid, string>();
			foreach (GridViewRow gvR in gridDevice.Rows)
				dicState.Remove(new Guid(gridDevice.DataKeys[gvR.RowIndex].Value.ToString()));
			if (!(dic == null) && dic.Count > 0)
			{
				foreach (KeyValuePair<Guid, string> item in dic)
					dicState[item.Key] = item.Value;
			}
			Session[CHECKED_ITEMS] = dicState;
		}

		/// <summary>
		/// Saves the current page's ticks first so the stored selection is complete. Reports are
		/// built only when the page is valid and at least one device is selected.
		/// </summary>
		private void btnSubmit_ServerClick(object sender, System.EventArgs e)
		{

			ReportCollection reportingDataCollection = new ReportCollection();
            Report newReport = Report.EmptyReport;

            SubmitReportControllerVB reportController = new SubmitReportControllerVB();

			SetCheckedItemsToState();
			Dictionary<Guid, string> dicSelItems = (Dictionary<Guid, string>)Session[CHECKED_ITEMS];
			
			if (this.Page.IsValid && dicSelItems.Count > 0)
			{

				DateTime startDate = DateTime.Parse(this.DualModeDateSelectorStart.SelectedDate.Date.ToString());
				DateTime endDate = DateTime.Parse(this.DualModeDateSelectorEnd.SelectedDate.Date.ToString());

				foreach (KeyValuePair<Guid, string> item in dicSelItems)
				{
                    // With the Employee type and chkOneForEachMediaServer ticked, each employee
                    // also yields one report per assigned agent. An employee with two agents
                    // therefore produces three reports: the two agent ones first, then the
                    // employee's own.
                    if (Convert.ToDouble(cboDeviceType.SelectedValue) == (int)ReportIndentifiers.CDRGENEmployee &&
                              chkOneForEachMediaServer.Checked)
                    {
                        Dictionary<Guid, string> dicMembers = GetMembers(item.Key);
                        foreach (KeyValuePair<Guid, string> member in dicMembers)
                            reportingDataCollection.Add(PrepareReportForSubmission(member.Key, member.Value, startDate, endDate, false));
                    }

					reportingDataCollection.Add(PrepareReportForSubmission(item.Key, item.Value, startDate, endDate, false));
				}

				// All reports are saved together in one call, after every report has been built
				// and validated.
				if (reportingDataCollection.Count > 0)
				{
                    reportingDataCollection.SaveCollection();
				}

                // On-demand requests pass the current URL, URL-encoded, as redirecturl to the
                // confirmation page; scheduled requests go to the schedule confirmation page
                // without it. Passing false to Redirect lets the request finish rather than
                // aborting the thread.
                string redirectUrl = string.Format("&{0}={1}", "redirecturl",
                                                   HttpUtility.UrlEncode(
                                                       HttpContext.Current.Request.Url.ToString()));
                if (OnDemand)
                {
                    Response.Redirect(@"/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&sectionTitleKey=2" +
                                      redirectUrl, false);
                }
                else
                {
                    Response.Redirect(@"/ZENVAFENWeb/webforms/scheduledreports/schedreportsubmitted.aspx?pageTitleKey=42&sectionTitleKey=3", false);
                }
			}
			else
			{
				// Reached when the page is invalid or nothing is selected. The alert is added only
				// for an empty selection; validation failures are shown by the validators.
				PrepareValidationErrorMessageScript(dicSelItems.Count>0);
			}
		}

        /// <summary>
        /// JavaScriptStringEncode stops quotes or line breaks in the two resource texts from ending
        /// the alert's string literal. The two texts are joined with no separator between them.
        /// </summary>
        private void PrepareValidationErrorMessageScript(bool isValidDeviceSelection)
        {
            if (!isValidDeviceSelection)
            {
                StringBuilder sb = new StringBuilder();
                string alertDialogHead = "alert('";
                string alertDialogTail = "')";
                sb.Append(alertDialogHead);
                sb.Append(HttpUtility.JavaScriptStringEncode(Resources.ZENVAFENWebstrings._241));
                sb.Append(HttpUtility.JavaScriptStringEncode(Resources.ZENVAFENWebstrings._311));
                sb.Append(alertDialogTail);
                Page.ClientScript.RegisterStartupScript(typeof(Page), "CDRAlertMessage", sb.ToString(), true);

                // The alert is registered both through ClientScript and through ScriptManager as a
                // startup script under the same key, so a full postback shows it once and a partial
                // async one shows it too.
                ScriptManager.RegisterStartupScript(this.Page,
                                                            typeof(Page),
                                                            "CDRAlertMessage",
                                                            sb.ToString(),
                                                            true);
            }
        }
		
        /// <summary>
        /// Fills a new Report from the report type, the session user, the chosen language and
        /// output type, and calls Validate before returning it. On-demand reports take the picked
        /// start and end dates as whole days, and their print and mail settings from
        /// ucMailDistribution. Scheduled reports take the schedule active in the session and that
        /// schedule's print and mail settings.
        /// </summary>
        private Report PrepareReportForSubmission(Guid aDeviceId, string aDeviceName, 
            DateTime startDate, DateTime endDate, bool IsMultiSelect)
        {
            Report newReport = Report.New();
            newReport.ReportParameters = GetReportParameters(aDeviceId.ToString(), aDeviceName, IsMultiSelect);
            newReport.RDLDocument = this.mSelectedReportType.RdlDocument;
            newReport.ReportID = (int)mSelectedReportType.ReportId;
            newReport.User = LoginHelper.GetSessionUserKey();
            newReport.State = States.Enabled;
            // The language list's value is an integer code, cast here to Languages.
            newReport.Language = (Languages)Conversions.ToInteger(cboOutputLanguage.SelectedItem.Value);
            newReport.Created = System.DateTime.Now;
            newReport.LastModified = System.DateTime.Now;
            newReport.Name = mSelectedReportType.Name;
 
            if (OnDemand)
            {
                newReport.Schedule = Guid.Empty;
                newReport.ScheduleName = default(string);
                newReport.StartDate = 
                    Conversions.ToDate(startDate.ToShortDateString());
                newReport.EndDate =
                    Conversions.ToDate(endDate.ToShortDateString());
                newReport.RequestDate =
                    System.DateTime.Now;
                newReport.FlatRequestDate =
                    newReport.RequestDate.Date;
 
                //Print
                if (ucMailDistribution.PrintSelected)
                {
                    newReport.PrintReport = ucMailDistribution.PrintSelected;
                    newReport.PrintState = States.Enabled;
                }
                else
                {
                    newReport.PrintState = States.Disabled;
                }

                //Mail
                if (ucMailDistribution.MailSelected)
                {
                    newReport.MailGroup = ucMailDistribution.ContactGroupKey;
                    newReport.MailContact = ucMailDistribution.ContactKey;
                    newReport.MailEmployee = ucMailDistribution.EmployeeKey;
                    newReport.MailSpecificAddress = ucMailDistribution.SpecificEmailAddress;
                    newReport.MailState = States.Enabled;
                }
                else
                {
                    newReport.MailState = States.Disabled;
                }
            }
            else
            {
                ReportSchedule newSchedule = ReportSchedule.GetByID(
                                                ScheduledReportsHelper.getSessionActiveScheduleID());
                newReport.Schedule = newSchedule.ID;
                newReport.ScheduleName = newSchedule.Name;
                // Every date field of a scheduled report gets SqlDateTime.MinValue, the lowest
                // value a SQL Server datetime can hold, rather than DateTime.MinValue.
                newReport.StartDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                newReport.EndDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                newReport.RequestDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                newReport.FlatRequestDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;

                // Print
                if (newSchedule.GetScheduledReportPrintState() != States.Disabled)
                {
                    newReport.PrintReport = newSchedule.PrintReport;
                    newReport.PrintState = States.Enabled;
                }
                else
                {
                    newReport.PrintState = States.Disabled;
                }

                // Mail
                if (newSchedule.GetScheduledReportMailState() != States.Disabled)
                {
                    newReport.MailGroup = newSchedule.MailGroup;
                    newReport.MailContact = newSchedule.MailContact;
                    newReport.MailEmployee = newSchedule.MailEmployee;
                    newReport.MailSpecificAddress = newSchedule.MailAddress;
                    newReport.MailState = States.Enabled;
                }
                else
                {
                    newReport.MailState = States.Disabled;
                }
            }

            // The selected render type must parse as an integer, or Conversions.ToInteger throws.
            newReport.OutputType = Conversions.ToInteger(rdoRenderTypes.SelectedValue);
            newReport.Validate();

            return newReport;
        }

		/// <summary>
		/// Adds an "hours:minutes" text to a date: "08:30" on a date at midnight gives 08:30 that
		/// day. A part that int.TryParse rejects counts as zero. The text must contain a colon,
		/// since IndexOf returning -1 makes Substring throw. "24:00" would roll over to midnight of
		/// the next day, which is why GetReportParameters turns that end time into "23:59".
		/// </summary>
		private DateTime GetStartDateTime(DateTime dateTime, string time)
		{
			int hours = 0;
			int minutes = 0;
			int.TryParse(time.Substring(0, time.IndexOf(":")), out hours);
			int.TryParse(time.Substring(time.IndexOf(":") + 1), out minutes);
			TimeSpan t = new TimeSpan(hours, minutes, 0);
			DateTime d = dateTime.Add(t);
			return d;
		}

		/// <summary>
		/// Builds the parameter list stored with each report: user, language, device type, the
		/// device ID with its display name, interval codes with their texts, the filter settings
		/// and the selected dispositions. StartDate and EndDate are added only for on-demand
		/// reports.
		/// </summary>
		private Parameters GetReportParameters(string DeviceID, string DeviceName, bool IsMultiSelect)
		{
			Parameters rt = new Parameters();
			rt.Add(new ReportParameter { Name = "UserName", IsFilter = false, Value = LoginHelper.GetSessionUserName(), Display = LoginHelper.GetSessionUserName() });
			rt.Add(new ReportParameter { Name = "Language", IsFilter = false, Value = cboOutputLanguage.SelectedValue, Display = cboOutputLanguage.SelectedItem.Text });
			rt.Add(new ReportParameter { Name = "DeviceType", IsFilter = false, Value = cboDeviceType.SelectedValue, Display = cboDeviceType.SelectedItem.Text });
			rt.Add(new ReportParameter { Name = "FKDevice", IsFilter = false, Value = DeviceID, Display = DeviceName });
			DateTime d = GetStartDateTime(Conversions.ToDate(DualModeDateSelectorStart.SelectedDate.Date.ToString()), cboStartInterval.SelectedItem.Text);
			rt.Add(new ReportParameter { Name = "FKLowTimeInterval", Value = cboStartInterval.SelectedValue, Display = cboStartInterval.SelectedItem.Text });
			// Only the end time text changes to "23:59"; the FKHighTimeInterval value keeps the
			// list's own code. An end of "24:00" therefore gives an EndDate of 23:59:00 on the end
			// day.
			string endtime = Conversions.ToString(Interaction.IIf(cboEndInterval.SelectedItem.Text == "24:00", "23:59", cboEndInterval.SelectedItem.Text));
			rt.Add(new ReportParameter { Name = "FKHighTimeInterval", Value = cboEndInterval.SelectedValue, Display = endtime });
			if (OnDemand)
			{
				// In a custom format the slash stands for the current culture's date separator.
				// Display shows only the short date, without the time.
				rt.Add(new ReportParameter { Name = "StartDate", Value = d.ToString("yyyy/MM/dd HH:mm:ss"), Display = Strings.FormatDateTime(d, DateFormat.ShortDate) });
				DateTime d1 = GetStartDateTime(Conversions.ToDate(DualModeDateSelectorEnd.SelectedDate.Date.ToString()), endtime);
				rt.Add(new ReportParameter { Name = "EndDate", Value = d1.ToString("yyyy/MM/dd HH:mm:ss"), Display = Strings.FormatDateTime(d1, DateFormat.ShortDate) });
			}
			rt.Add(new ReportParameter { Name = "ReachFwdBack", IsFilter = false, Value = Conversions.ToString(filter.ReachFwdBack.Checked), Display = filter.ReachFwdBack.Text + " = " + filter.ReachFwdBack.Checked.ToString() });
			rt.Add(new ReportParameter { Name = "MyEventsOnly", IsFilter = false, Value = Conversions.ToString(filter.MyEventsOnly.Checked), Display = filter.MyEventsOnly.Text + " = " + filter.MyEventsOnly.Checked.ToString() });
			rt.Add(new ReportParameter { Name = "SuppressFormatting", IsFilter = false, Value = Conversions.ToString(filter.SuppressFormatting.Checked), Display = filter.SuppressFormatting.Text + " = " + filter.SuppressFormatting.Checked.ToString() });
			rt.Add(new ReportParameter { Name = "ConversationId", IsFilter = false, Value = filter.ConversationID, Display = filter.ConversationID });
			// Items are read late-bound for Selected, Value and Text. Both queries walk the same
			// items in the same order, so the value list and the display list line up. With
			// nothing selected, both join to an empty string.
			var selCauses = from object i in filter.Causes.Items where ((Boolean)(Conversions.ToBoolean(NewLateBinding.LateGet(i, null, "Selected", new object[0], null, null, null))) == true) select NewLateBinding.LateGet(i, null, "Value", new object[0], null, null, null);
			var selCauses2 = from object i in filter.Causes.Items where ((Boolean)(Conversions.ToBoolean(NewLateBinding.LateGet(i, null, "Selected", new object[0], null, null, null))) == true) select NewLateBinding.LateGet(i, null, "Text", new object[0], null, null, null);
			rt.Add(new ReportParameter { Name = "ConversationDispositions", IsFilter = false, Value = string.Join(",", selCauses), Display = string.Join(",", selCauses2) });
			return rt;
		}
		#endregion
	}
}
