/*
 * Keeps a device-selection control's state across requests and turns it into visible tabs and
 * grids. Small values such as the selected device type ids, sort direction, page index and
 * missing-device text live in ViewState. Larger data such as the employee, supervisor and device
 * lists live in Session under fixed keys, so every control in the same session shares them. Each
 * is built lazily on its first read. Setting DeviceTypes decides whether the cached device dataset
 * must be reloaded and then calls BindDevices. BindDevices hides every tab through ClearAllGrids,
 * sets column headers, and shows only the tabs for the selected types, marking one as active by a
 * fixed tab order.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;

namespace DalvoRia
{
	public partial class usercontrols_FlexGridDeviceSelection : System.Web.UI.UserControl
	{
		/// <summary>
		/// Holds the colon-joined names of missing device types built by SetDeviceMissing. The
		/// getter seeds an empty string, so callers can test Length without a null check.
		/// </summary>
		public string WhatMissingDevices
		{
			get
			{
				if (ViewState["ucWhatMissingDevices"] == null)
				{
					ViewState["ucWhatMissingDevices"] = string.Empty;
				}
				string stringDevices = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(ViewState["ucWhatMissingDevices"]);
				return stringDevices;
			}
			set => ViewState["ucWhatMissingDevices"] = value;
		}
		/// <summary>
		/// The first read stores and returns DESCENDING, so a sort direction is always present
		/// after any read.
		/// </summary>
		public string SortDirection
		{
			get
			{
				if (ViewState["ucDeviceSortDirection"] == null)
				{
					ViewState["ucDeviceSortDirection"] = DESCENDING;
				}
				string direction = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(ViewState["ucDeviceSortDirection"]);
				return direction;
			}
			set => ViewState["ucDeviceSortDirection"] = value;
		}

		/// <summary>
		/// Cached per session, not per control. The first read loads employees for node family 9,
		/// and assigning null forces a reload on the next read.
		/// </summary>
		public DataView EmployeeList
		{
			get
			{
				if (Session["EmployeeList"] == null)
				{
					Session["EmployeeList"] = new SubmitReportControllerVB().GetSecuredEmployeesForReporting((jaltaRen.Lookup.NodeFamilies)9);
				}
				var employeesList = (DataView)Session["EmployeeList"];
				return employeesList;
			}
			set => Session["EmployeeList"] = value;
		}

		/// <summary>
		/// The first read loads every employee and keeps those whose IsSupervisor is true. It then
		/// stores the result as a DataView over a DataTable converted from the collection.
		/// </summary>
		public DataView SupervisorList
		{
			get
			{
				if (Session["SupervisorList"] == null)
				{
					var employeesList = new EmployeeCollection();
					employeesList.Load();
					// Supervisormatch is the predicate, so FindAll returns only supervisors.
					List<Employee> filteredCollection = employeesList.FindAll(Supervisormatch);
					var emp = new EmployeeCollection();
					emp.Where(Employee.Properties.IsSupervisor, true);
					emp.AddRange(filteredCollection);
					Session["SupervisorList"] = jaltaRen.Framework.Common.Data.DataSetUtil.ToDataTable<Employee>(emp).AsDataView();
				}
				var employeesList2 = (DataView)Session["SupervisorList"];
				return employeesList2;
			}
			set => Session["SupervisorList"] = value;
		}

		/// <summary>
		/// Device dataset cached per session, filled from GetESDevices on the first read. The
		/// DeviceTypes setter replaces it when the selection changes enough to need a reload.
		/// </summary>
		public DSFlexibleReports YSCDevices
		{
			get
			{
				if (Session["ucYSCDevices"] == null)
				{
					Session["ucYSCDevices"] = GetESDevices();
				}
				var devicesList = (DSFlexibleReports)Session["ucYSCDevices"];
				return devicesList;
			}
			set => Session["ucYSCDevices"] = value;
		}
		// This property is used to hold the collection of YSC device type identifiers.
		public List<int> DeviceTypes
		{
			get
			{
				if (ViewState["ucDeviceTypes"] == null)
				{
					ViewState["ucDeviceTypes"] = new List<int>();
				}
				var devices = (List<int>)ViewState["ucDeviceTypes"];
				return devices;
			}
			set
			{
				// A reload happens when nothing was stored yet, when the stored list was empty, or
				// in flexible reporting. Otherwise it happens only when the count or first id
				// differs. Example: stored [2,9], new [2,5], not flexible reporting: counts match
				// and both start with 2, so the cached devices are kept.
				bool l_rebind = false;
				if (ViewState["ucDeviceTypes"] == null)
				{
					l_rebind = true;
				}
				else
				{
					var l_DeviceTypes = (List<int>)ViewState["ucDeviceTypes"];
					if (l_DeviceTypes.Count == 0)
					{
						l_rebind = true;
					}
					else if (l_DeviceTypes.Count == value.Count && l_DeviceTypes[0] == value[0] && !IsFlexibleReporting)
					{
						l_rebind = false;
					}
					else
					{
						l_rebind = true;
					}
				}
				// The new list is stored before GetESDevices runs, so any read of DeviceTypes
				// during the reload already sees the new selection.
				ViewState["ucDeviceTypes"] = value;
				// Reload the device list if necessary.
				if (l_rebind)
				{
					// Clearing the session entry first and then storing a freshly loaded dataset
					// replaces the devices built for the previous selection.
					YSCDevices = null;
					YSCDevices = GetESDevices();
				}
				// Tabs are rebound on every assignment, even when the device data was kept.
				BindDevices();
			}
		}

		#region "    FR Grid Implementation         "

		public int IndexCount
		{
			// Reports how many device types are selected, read from DeviceTypes rather than from
			// the stored IndexCount entry.
			get => DeviceTypes.Count;
			set => ViewState["IndexCount"] = value;
		}

		public int PageIndex
		{
			get
			{
				// Defaults to page 0 on the first read.
				if (ViewState["PageIndex"] == null)
				{
					ViewState["PageIndex"] = 0;
				}
				int conVar = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(ViewState["PageIndex"]);
				return conVar;
			}
			set => ViewState["PageIndex"] = value;
		}

		/// <summary>
		/// Client id of the grid for DeviceTypes[0], the first id in the list. This can differ from
		/// the tab FindFirstTabDeviceType makes active.
		/// </summary>
		public string CurrentGridClientID
		{
			get
			{
				if (DeviceTypes.Count > 0)
				{
					string controlID = "";
					System.Web.UI.WebControls.GridView gridView = GetCurrentGrid((jaltaRen.Lookup.DeviceTypes)DeviceTypes[0]);
					if (gridView != null)
					{
						controlID = gridView.ClientID;
					}
					// Empty when GetCurrentGrid finds no grid for that type.
					return controlID;
				}
				

				// With no selected types there is no grid, so an empty string is returned.
				return string.Empty;
			}
		}

		#endregion

		public event ReBindCCSEmployeeEventHandler ReBindCCSEmployee;

		public event EventSetCheckedItemsEventHandler EventSetCheckedItems;

		/// <summary>
		/// Rebuilds the tab strip for the current DeviceTypes. It sets tab link targets for the
		/// hosting page, hides everything, sets headers, then reveals the selected tabs.
		/// </summary>
		public void BindDevices()
		{
			// This starting value is overwritten inside the loop before it is used.
			string gridId = "ctl00_bodyContent_reports_ucDevices_";

			// The host is identified from the naming container's client id. CCS hosts get fixed
			// anchors for four tabs, vwmreports hosts keep their links, and custom RDL hosts have
			// every tab link rewritten.
			if (NamingContainer.ClientID.ToLower().Contains("ccsreports") ||
			NamingContainer.ClientID.ToLower().Equals("ctl00_bodycontent_ccsemployeeportalcontrol"))
			{
				aemployeeGroup.HRef = "#ctl00_bodyContent_CCSEmployeePortalControl_ucDevices_employeeGroup";
				asupervisor.HRef = "#ctl00_bodyContent_CCSEmployeePortalControl_ucDevices_supervisor";
				aemployeeBusObj.HRef = "#ctl00_bodyContent_CCSEmployeePortalControl_ucDevices_employeeBusObj";
				aschedules.HRef = "#ctl00_bodyContent_CCSEmployeePortalControl_ucDevices_schedules";
			}
			else if (!(NamingContainer.ClientID.ToLower().Contains("vwmreports")))
			{
				// If this is a custom RDL report, point the tab links at the custom RDL grids.
				if (NamingContainer.ClientID.ToLower().Contains("customrdlreports"))
				{
					UpdateCustomRDLTabLinks();
				}
			}

			// Hiding every tab and grid first means that only tabs for the current selection end
			// up visible.
			ClearAllGrids();
			SetHeaders();

			// Set the content we want to bind, and set the first item visible in the tabs
			int firstTabDeviceType = this.FindFirstTabDeviceType();

			// With no selection, or when type 31 is present, only the na tab and its message are
			// shown instead of any device grid. The single | evaluates both tests.
			if (DeviceTypes.Count <= 0 | DeviceTypes.Contains(31))
			{
				naTab.Visible = true;
				ana.InnerText = Resources.ZENVAFENWebstrings._1121;
				divna.Style.Remove("display");
				ana.Visible = true;
			}
			else
			{
				int tabCount = 0;
				// Loop to display grids based on ucDeviceType
				foreach (int deviceType in DeviceTypes)
				{
					// Finds the link to display the proper tab
					HtmlAnchor deviceLink = GetTabByType(deviceType);

					// Device types without a matching tab are skipped and add nothing to tabCount.
					if (deviceLink != null)
					{
						tabCount += 1;
						deviceLink.Visible = true;
						var parent = (HtmlControl)deviceLink.Parent;
						// Only the tab chosen by FindFirstTabDeviceType gets the active class, so
						// exactly one tab is highlighted when that type has a tab.
						if (deviceType == firstTabDeviceType)
						{
							parent.Attributes["class"] = "active";
						}
						else
						{
							parent.Attributes["class"] = "";
						}

						// The pane id is the anchor id minus its first character. For example,
						// anchor "aagent" maps to pane "agent", the same pairing ClearAllGrids
						// uses.
						gridId = deviceLink.ID.Remove(0, 1);
						var contentPane = (HtmlControl)FindControlRecursive(gridDeviceTabs, gridId);
						// A pane missing from gridDeviceTabs leaves its tab link visible but
						// reveals no content.
						if (contentPane != null)
						{
							contentPane.Style.Remove("display");
							contentPane.Attributes["class"] = "";
							if (deviceType == firstTabDeviceType)
							{
								contentPane.Attributes["class"] = "tab-pane fade in active";
							}
							else
							{
								contentPane.Attributes["class"] = "tab-pane fade in";
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Chooses which selected type's tab opens first. It uses the lowest tab position in the
		/// table below, falling back to the first listed type.
		/// </summary>
		private int FindFirstTabDeviceType()
		{
			// An empty selection yields 0, and a single selection is returned as is.
			int deviceType = DeviceTypes.Count > 0 ? DeviceTypes[0] : 0;
			if (DeviceTypes.Count > 1)
			{
				// Keys are device types and values are tab order. Selected types that are not
				// keys here are passed over when looking for the first tab.
				Dictionary<int, int> tabPosition = new Dictionary<int, int>();
				tabPosition.Add(1, 0);
				tabPosition.Add(2, 1);
				tabPosition.Add(9, 2);
				tabPosition.Add(7, 3);
				tabPosition.Add(11, 4);
				tabPosition.Add(14, 5);
				tabPosition.Add(5, 6);
				tabPosition.Add(3, 7);
				tabPosition.Add(10, 8);
				tabPosition.Add(8, 9);
				tabPosition.Add(12, 10);
				tabPosition.Add(15, 11);
				tabPosition.Add(6, 12);
				tabPosition.Add(16, 13);
				tabPosition.Add(44, 23);
				tabPosition.Add(28, 26);

				// If the first type has no position, it starts at int.MaxValue, so any selected
				// type that has a position replaces it.
				int dtPosition = tabPosition.TryGetValue(deviceType, out int firstPosition) ? firstPosition : int.MaxValue;

				//** Find the first tab in the UI to show the visitor
				//***********************************************************************************************
				foreach (var deviceTyp in DeviceTypes)
				{
					// Example: DeviceTypes [5, 9]. The search starts at 5 with position 6, finds 9
					// at position 2, and returns 9. If no selected type is a key, the first listed
					// type is kept.
					if (tabPosition.TryGetValue(deviceTyp, out int typPosition) && dtPosition > typPosition)
					{
						dtPosition = typPosition;
						deviceType = deviceTyp;
					}
				}
			}
			return deviceType;
		}

		/// <summary>
		/// Depth-first search that checks the root itself, then each child subtree in order. It
		/// returns the first control whose ID matches, or null when none does.
		/// </summary>
		private Control FindControlRecursive(Control rootControl, string controlID)
		{
			if (rootControl.ID == controlID)
			{
				return rootControl;
			}

			foreach (Control controlToSearch in rootControl.Controls)
			{
				Control controlToReturn = default(Control);
				controlToReturn = FindControlRecursive(controlToSearch, controlID);
				if (controlToReturn != null)
				{
					return controlToReturn;
				}
			}
			return default(Control);
		}

		/// <summary>
		/// Puts one tab and its pane back to the hidden, inactive state. It drops the grid's data
		/// source, hides the link and sets the pane to display:none.
		/// </summary>
		private void HideUnusedDeviceGrids(HtmlAnchor deviceLink, HtmlControl contentPane, GridView dataGrid)
		{
			dataGrid.DataSource = null;
			deviceLink.Visible = false;
			contentPane.Style.Add("display", "none");
			// Resets the class so a pane made active earlier loses "active" until BindDevices sets
			// it again.
			contentPane.Attributes["class"] = "tab-pane fade in";
		}

		// Update the tabs on the page to reference the custom RDL grids.
		private void UpdateCustomRDLTabLinks()
		{

			string oldName;
			// Walks every tab id in mGridDeviceTypeLinks and finds its anchor under
			// gridDeviceTabs.
			foreach (var gridNameInList in mGridDeviceTypeLinks)
			{
				// Get the device tab from the control tree
				HtmlAnchor deviceTab = (HtmlAnchor)FindControlRecursive(gridDeviceTabs, gridNameInList);
				// Point the tab link at the custom RDL grid
				oldName = deviceTab.HRef;
				// Swaps the reports prefix for the customRDLReports one. A link such as
				// "#ctl00_bodyContent_reports_ucDevices_agent" becomes
				// "#ctl00_bodyContent_customRDLReports_ucDevices_agent". Hrefs without the prefix
				// stay unchanged.
				deviceTab.HRef = oldName.Replace("_bodyContent_reports_", "_bodyContent_customRDLReports_");
			}
		}

		/// <summary>
		/// Unchecks the chkMark box in each rendered row of the grid for every selected device
		/// type.
		/// </summary>
		public void ClearAllCheckBoxes()
		{
			foreach (int devType in DeviceTypes)
			{
				System.Web.UI.WebControls.GridView dataGrid = GetCurrentGrid((jaltaRen.Lookup.DeviceTypes)devType);
				// Rows holds only the rows the GridView currently renders, so rows on other pages
				// are not touched here.
				int gridNumRows = dataGrid.Rows.Count;
				for (int i = 0; i < gridNumRows; i++)
				{
					var checkBox = (CheckBox)dataGrid.Rows[i].FindControl("chkMark");
					checkBox.Checked = false;
				}
			}
		}

		/// <summary>
		/// Hides the na message anchor and resets every tab, pane and grid triple listed below to
		/// hidden. BindDevices then re-shows the selected ones.
		/// </summary>
		public void ClearAllGrids()
		{
			ana.Visible = false;
			HideUnusedDeviceGrids(aagent, agent, gridAgent);
			HideUnusedDeviceGrids(aagentGroup, agentGroup, gridAgentGroup);
			HideUnusedDeviceGrids(aemployee, employee, gridEmployee);
			HideUnusedDeviceGrids(aemployeeGroup, employeeGroup, gridEmployeeGroup);
			HideUnusedDeviceGrids(aaccountCodes, accountCodes, gridAccountCodes);
			HideUnusedDeviceGrids(asubscriber, subscriber, gridSubscriber);
			HideUnusedDeviceGrids(asubscriberGroup, subscriberGroup, gridSubscriberGroup);
			HideUnusedDeviceGrids(aphoneNumber, phoneNumber, gridPhoneNumber);
			HideUnusedDeviceGrids(aphoneNumberGroup, phoneNumberGroup, gridPhoneNumberGroup);
			HideUnusedDeviceGrids(adivision, division, gridDivision);
			HideUnusedDeviceGrids(aani, ani, gridANI);
			HideUnusedDeviceGrids(adnis, dnis, gridDNIS);
			HideUnusedDeviceGrids(aqueue, queue, gridQueue);
			HideUnusedDeviceGrids(aqueueGroup, queueGroup, gridQueueGroup);
			HideUnusedDeviceGrids(atrunk, trunk, gridTrunk);
			HideUnusedDeviceGrids(atrunkGroup, trunkGroup, gridTrunkGroup);
			HideUnusedDeviceGrids(aextension, extension, gridExtension);
			HideUnusedDeviceGrids(aextensionGroup, extensionGroup, gridExtensionGroup);
			HideUnusedDeviceGrids(adnisGroup, dnisGroup, gridDNISGroup);
			HideUnusedDeviceGrids(amakeBusy, makeBusy, gridMakeBusy);
			HideUnusedDeviceGrids(aschedules, schedules, gridSchedule);
			HideUnusedDeviceGrids(anode, node, gridNode);
			HideUnusedDeviceGrids(asite, site, gridSite);
			HideUnusedDeviceGrids(asupervisor, supervisor, gridSupervisor);
			HideUnusedDeviceGrids(aemployeeBusObj, employeeBusObj, gridEmployeeBusObject);
			HideUnusedDeviceGrids(aextnDivision, extnDivision, gridExtnDiv);
			HideUnusedDeviceGrids(aport, port, gridPort);
			HideUnusedDeviceGrids(ahuntGroup, huntGroup, gridHuntGroup);
			HideUnusedDeviceGrids(acallflow, callflow, gridCallflow);
			HideUnusedDeviceGrids(ateam, team, gridTeam);
			
		}

		/// <summary>
		/// Overwrites header text at fixed column indexes with localized strings. The indexes
		/// depend on each grid's column layout, so adding or reordering columns in markup means
		/// changing them here.
		/// </summary>
		private void SetHeaders()
		{
			// The null checks let a grid that is not present be skipped without error.
			if (gridAgent != null)
			{
				gridAgent.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridAgent.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridAgent.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridEmployee != null)
			{
				gridEmployee.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridEmployee.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridEmployee.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridEmployeeGroup != null)
			{
				gridEmployeeGroup.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridEmployeeGroup.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridEmployeeGroup.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridQueue != null)
			{
				gridQueue.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridQueue.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridQueue.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridTrunk != null)
			{
				gridTrunk.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridTrunk.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridTrunk.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridExtension != null)
			{
				gridExtension.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridExtension.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridExtension.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
				// The extension grid gets a ninth-column cost header only when IsCallAccounting is
				// true.
				if (IsCallAccounting)
				{
					// Add cost flag to the column header.
					gridExtension.Columns[8].HeaderText = Resources.ZENVAFENWebstrings.IsCosted;
				}
			}

			if (gridDNIS != null)
			{
				gridDNIS.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridDNIS.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridDNIS.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridAgentGroup != null)
			{
				gridAgentGroup.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridAgentGroup.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridAgentGroup.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridQueueGroup != null)
			{
				gridQueueGroup.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridQueueGroup.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
			}

			if (gridTrunkGroup != null)
			{
				gridTrunkGroup.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridTrunkGroup.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridTrunkGroup.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridExtensionGroup != null)
			{
				gridExtensionGroup.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridExtensionGroup.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
			}

			if (gridDNISGroup != null)
			{
				gridDNISGroup.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridDNISGroup.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridDNISGroup.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridMakeBusy != null)
			{
				gridMakeBusy.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridMakeBusy.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridMakeBusy.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridAccountCodes != null)
			{
				gridAccountCodes.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridAccountCodes.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridAccountCodes.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridANI != null)
			{
				gridANI.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridANI.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridANI.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridPhoneNumber != null)
			{
				gridPhoneNumber.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridPhoneNumber.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridPhoneNumber.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridPhoneNumberGroup != null)
			{
				gridPhoneNumberGroup.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridPhoneNumberGroup.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridPhoneNumberGroup.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridSubscriber != null)
			{
				gridSubscriber.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridSubscriber.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridSubscriber.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridSubscriberGroup != null)
			{
				gridSubscriberGroup.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridSubscriberGroup.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridSubscriberGroup.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridDivision != null)
			{
				gridDivision.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridDivision.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridDivision.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridNode != null)
			{
				gridNode.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridNode.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
			}

			// The site grid labels column 2 with the string the other grids put in column 3.
			if (gridSite != null)
			{
				gridSite.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._729;
			}

			if (gridSupervisor != null)
			{
				gridSupervisor.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridSupervisor.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridSupervisor.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridEmployeeBusObject != null)
			{
				gridEmployeeBusObject.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridEmployeeBusObject.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
			}

			if (gridExtnDiv != null)
			{
				gridExtnDiv.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridExtnDiv.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
			}

			// The schedule grid uses column 1, and the callflow and team grids use column 3, for
			// this header.
			if (gridSchedule != null)
			{
				gridSchedule.Columns[1].HeaderText = Resources.ZENVAFENWebstrings._729;
			}

			if (gridPort != null)
			{
				gridPort.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridPort.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridPort.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridHuntGroup != null)
			{
				gridHuntGroup.Columns[2].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridHuntGroup.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
				gridHuntGroup.Columns[6].HeaderText = Resources.ZENVAFENWebstrings.MediaServerName;
			}

			if (gridCallflow != null)
			{
				gridCallflow.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
			}

			if (gridTeam != null)
			{
				gridTeam.Columns[3].HeaderText = Resources.ZENVAFENWebstrings._729;
			}
		}

		// This method encapsulates the logic used to select
		// device types that are not configured in the system. First
		// we translate the passed in enumeration to a string message,
		// then we load it into the WhatMissingDevices property.
		private void SetDeviceMissing(int device)
		{
			// Device names come from the translation lookup in the session's language. Calling
			// this method also sets IsMissingDevices to true.
			var typesLang = new jaltaRen.Lookup.Translation.DeviceTypes(Utility.GetLookupLanguageEnumForSessionLangCode());
			IsMissingDevices = true;

			// Allow this method to know how to modify the WhatMissingDevices string.
			if (WhatMissingDevices.Length <= 0)
			{
				// The first missing name is stored alone, and later names are appended after a
				// colon. Example: "Agent" then "Queue" gives "Agent:Queue". A name already present
				// is not added again, tested with a substring Contains on the whole string.
				WhatMissingDevices = typesLang.getSingleStringValueForKey(device);
			}
			else if (WhatMissingDevices.Contains(typesLang.getSingleStringValueForKey(device)) == false)
			{
				WhatMissingDevices = string.Format("{0}:{1}", WhatMissingDevices, typesLang.getSingleStringValueForKey(device));
			}
		}

		//Binding Media Manager Servers
		public void LoadMediaServers()
		{
			// Loads media servers of node type 23 into gridNode. If none are found, it shows the
			// missing-devices page instead.
			MediaServerCollection media = new MediaServerCollection();
			IEnumerable<MediaServerBase> mediaServers;
			List<jaltaRen.Lookup.NodeTypes> serverTypes = new List<jaltaRen.Lookup.NodeTypes>();
			serverTypes.Add((jaltaRen.Lookup.NodeTypes)23);

			mediaServers = media.WhereIn(MediaServerBase.Properties.MediaServerType, serverTypes).Load();

			// Count() enumerates the loaded sequence to decide which panel to show.
			if ((mediaServers.Count() <= 0))
			{
				gridNode.Visible = false;
				divNode.Visible = true;
				// The missing page receives WhatMissingDevices as its Msg query value and
				// Header=false. It is shown in an iframe inside divNode while the grid is hidden.
				string strMessage = string.Format("{0}?Msg={1}&Header=false", "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx", WhatMissingDevices);
				iframegridNode.Attributes["src"] = strMessage;
			}
			else
			{
				// With servers present, the message div is hidden and the grid is bound straight
				// to the loaded sequence.
				divNode.Visible = false;
				gridNode.Visible = true;
				gridNode.DataSource = mediaServers;
				gridNode.DataBind();
			}
		}

		/// <summary>
		/// Predicate used by SupervisorList's FindAll. It returns the employee's IsSupervisor flag.
		/// </summary>
		public bool Supervisormatch(jaltaRen.Configuration.BusinessObjects.Employee item)
		{
			bool match = item.IsSupervisor;
			return match;
		}
	}
}
