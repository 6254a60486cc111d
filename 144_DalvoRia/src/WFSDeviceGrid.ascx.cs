using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Configuration.BusinessObjects.CCS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace DalvoRia
{
	public class WFSDeviceGrid : UserControl
	{
		protected HtmlGenericControl spnSupportedDevices;
		protected DropDownList cboSupportedDevices;
		protected GridView gridDevice;
		protected HtmlInputHidden selectedItemCount;

		private const string ASCENDING = " ASC";
		private const string DESCENDING = " DESC";

		public WFSDeviceGrid()
		{
			Load += Page_Load;
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			cboSupportedDevices.SelectedIndexChanged += cboSupportedDevices_SelectedIndexChanged;
			gridDevice.RowDataBound += gridDevice_RowDataBound;
			gridDevice.PageIndexChanging += gridDevice_PageIndexChanging;
			gridDevice.Sorting += gridDevice_Sorting;
		}

		#region "Public Subs and Function"
		public delegate void EnableSubmitButtonEventHandler(bool disableState);
		public event EnableSubmitButtonEventHandler EnableSubmitButton;

		#endregion

		#region "Private Subs and Functions"

		// List of selected device objecst as System.Guid.
		private List<Guid> SelectedDevices
		{
			get
			{
				if (ViewState["wfsSelectedDevices"] == null)
				{
					ViewState["wfsSelectedDevices"] = new List<Guid>();
				}
				return (List<Guid>)ViewState["wfsSelectedDevices"];
			}
			set
			{
				ViewState["wfsSelectedDevices"] = value;
			}
		}

		/// <summary>
		/// The current field that has been sorted.
		/// </summary>
		private string SortExpression
		{
			get
			{
				if (ViewState["wfsSortExpression"] == null)
				{
					ViewState["wfsSortExpression"] = "Reporting";
				}
				return Conversions.ToString(ViewState["wfsSortExpression"]);
			}
			set
			{
				ViewState["wfsSortExpression"] = value;
			}
		}

		/// <summary>
		/// The current left to right direction of the selected sort column.
		/// </summary>
		private string SortDirection
		{
			get
			{
				if (ViewState["wfsDeviceSortDirection"] == null)
				{
					// The default is DESC, but Page_Load and a type change both set ASC
					// explicitly, so this default only applies if the state was never set.
					ViewState["wfsDeviceSortDirection"] = DESCENDING;
				}
				return Conversions.ToString(ViewState["wfsDeviceSortDirection"]);
			}
			set
			{
				ViewState["wfsDeviceSortDirection"] = value;
			}
		}

		// This is basically a collection of integers that corresponds to the values that the webstring resource file recognizes.
		public List<int> SupportedDeviceTypes
		{
			get
			{
				if (ViewState["wfsSupportedDeviceTypes"] == null)
				{
					ViewState["wfsSupportedDeviceTypes"] = new List<int>();
				}
				return (List<int>)ViewState["wfsSupportedDeviceTypes"];
			}
			set
			{
				ViewState["wfsSupportedDeviceTypes"] = value;
				// Assigning a new list rebinds the drop-down, empties the selection and reloads
				// the grid; adding items to the list returned by the getter does none of this.
				RebindDeviceTypes();
			}
		}

		private int CurrentDeviceType
		{
			get
			{
				if (ViewState["wfsCurrentDeviceType"] == null)
				{
					return -1;
				}
				else
				{
					return Conversions.ToInteger(ViewState["wfsCurrentDeviceType"]);
				}
			}
			set
			{
				ViewState["wfsCurrentDeviceType"] = value;
			}
		}

		/// <summary>
		/// These positions must match the column order in the markup, since headers and the
		/// Reporting column are found by index.
		/// </summary>
		public enum eColPos
		{
			CheckBox = 0,
			Pkey = 1,
			Reporting = 2,
			FullName = 3
		}

		/// <summary>
		/// Occurs when the user sorts the grid. Sets the SortExpression and toggles the sort direction.
		/// </summary>
		protected void gridDevice_Sorting(object sender, GridViewSortEventArgs e)
		{
			// Ticks on the current page must be saved into SelectedDevices before rebinding,
			// because DataBind recreates the rows and their checkbox state is lost.
			GetSelectedDevices();

			SortExpression = e.SortExpression;
			// Any sort click toggles direction, even on a new column; with the ASC default set at
			// first load, the first click on a column gives DESC.
			if (SortDirection == ASCENDING)
			{
				SortDirection = DESCENDING;
			}
			else
			{
				SortDirection = ASCENDING;
			}

			LoadDevices(SortExpression, SortDirection);
			// ResetCheckBoxes only sets boxes to true, which is enough because the rebind has just
			// cleared them all.
			ResetCheckBoxes();
		}

		private void ResetCheckBoxes()
		{
			Guid devicePkey;
			List<Guid> listCheckedDevices = SelectedDevices;
			devicePkey = new Guid();

			foreach (var row in gridDevice.Rows)
			{
				// row will contain the items in the collection as objects.
				devicePkey = Guid.Parse(((Label)Interaction.CallByName(row, "FindControl", Microsoft.VisualBasic.CallType.Get, new object[] { "hiddenPkey" })).Text.ToString());
				if (listCheckedDevices.Contains(devicePkey))
				{
					((CheckBox)Interaction.CallByName(row, "FindControl", Microsoft.VisualBasic.CallType.Get, new object[] { "chkMark" })).Checked = true;
				}
			}
		}

		public void ClearAllCheckBoxes()
		{
			// We are clearing all checkboxes, including the one in the header.
			((CheckBox)gridDevice.HeaderRow.FindControl("chkAll")).Checked = false;

			foreach (var row in gridDevice.Rows)
				((CheckBox)Interaction.CallByName(row, "FindControl", Microsoft.VisualBasic.CallType.Get, new object[] { "chkMark" })).Checked = false;
		}

		/// <summary>
		/// Takes in the selected device type (employee/supervisor) and loads the associated grids.
		/// </summary>
		private void LoadDevices(string sortExpression, string sortDirection)
		{
			if (Conversions.ToDouble(cboSupportedDevices.SelectedValue) == (double)AvailableDeviceTypes.Employee)
				LoadEmployees(sortExpression, sortDirection);
			else if (Conversions.ToDouble(cboSupportedDevices.SelectedValue) == (double)AvailableDeviceTypes.Supervisor)
				LoadSupervisors(sortExpression, sortDirection);
			else if (Conversions.ToDouble(cboSupportedDevices.SelectedValue) == (double)AvailableDeviceTypes.EmployeeGroup)
				LoadEmployeeGroups(sortExpression, sortDirection);
			else if (Conversions.ToDouble(cboSupportedDevices.SelectedValue) == (double)AvailableDeviceTypes.Schedule)
				LoadSchedules(sortExpression, sortDirection);
		}

		/// <summary>
		/// Handles the PageIndexChanging event of the gridDevice control.
		/// This is loading the same data again and just changing the pages.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Web.UI.WebControls.GridViewPageEventArgs"/> instance containing the event data.</param>
		protected void gridDevice_PageIndexChanging(object sender, GridViewPageEventArgs e)
		{
			// Harvest the ticks on the page being left before the rebind replaces its rows;
			// otherwise they are lost when the user changes page.
			GetSelectedDevices();
			// Set the new page and load the new order.
			gridDevice.PageIndex = e.NewPageIndex;

			LoadDevices(SortExpression, SortDirection);
			// After the rebind every checkbox starts unticked, so ticks are restored from
			// SelectedDevices for the rows now shown.
			ResetCheckBoxes();
		}

		/// <summary>
		/// Handles the Page Load event.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (IsPostBack == false)
			{
				// First time on page load.
				SelectedDevices.Clear();
				CurrentDeviceType = -1;
				// A first load starts ascending on Reporting, the same as after a change of device
				// type.
				SortDirection = ASCENDING;
				SortExpression = "Reporting";
				spnSupportedDevices.InnerHtml = Resources.ZENVAFENWebstrings.DeviceTypeLabel;
				gridDevice.Columns[(int)eColPos.Reporting].HeaderText = Resources.ZENVAFENWebstrings._117;
				gridDevice.Columns[(int)eColPos.FullName].HeaderText = Resources.ZENVAFENWebstrings._729;
				BindSupportedDeviceTypes();
				ClearSelectedDevices();
			}
			else
			{
				// On every postback the ticks are harvested and the host is told whether the
				// submit should be disabled, passing true when nothing is selected.
				EnableSubmitButton?.Invoke(GetSelectedDevices().Count == 0);
			}
		}

		/// <summary>
		/// Converts the list of DeviceType enum integers to a table of IDs and display names.
		/// </summary>
		private DataTable ConvertToTable(List<int> devices)
		{
			DataTable dtReturn = new DataTable();
			// ID is Int16, so each device type value must fit in a short, and DataBind turns it
			// into the string that the drop-down handlers parse as a number.
			dtReturn.Columns.Add(new DataColumn("ID", Type.GetType("System.Int16")));
			dtReturn.Columns.Add(new DataColumn("Name", Type.GetType("System.String")));
			DataRow dr;
			foreach (var item in devices)
			{
				dr = dtReturn.NewRow();
				dr["ID"] = item;
				dr["Name"] = DisplayString(item);
				dtReturn.Rows.Add(dr);
			}
			return dtReturn;
		}

		/// <summary>
		/// Rebinds the supported device type drop down list, clears the selected device list, and resets checkboxes.
		/// </summary>
		private void RebindDeviceTypes()
		{
			CurrentDeviceType = -1;
			BindSupportedDeviceTypes();
			ClearSelectedDevices();
			ResetCheckBoxes();
		}

		/// <summary>
		/// Binds the supported device types to the drop down list box and loads the first device type when done.
		/// </summary>
		private void BindSupportedDeviceTypes()
		{
			cboSupportedDevices.Items.Clear();
			DataTable dt = ConvertToTable(SupportedDeviceTypes);
			cboSupportedDevices.DataSource = dt;
			cboSupportedDevices.DataTextField = "Name";
			cboSupportedDevices.DataValueField = "ID";
			cboSupportedDevices.DataBind();

			// Set the index to 0 (should be Employees) and then let the cboDevice Selected Index Change load up the grid data.
			cboSupportedDevices.SelectedIndex = 0;
			// The handler is called directly with null arguments, and it ignores both, so the grid
			// loads for the first entry without a real postback event.
			cboSupportedDevices_SelectedIndexChanged(null, null);
		}

		private string DisplayString(int item)
		{
			string retval = string.Empty;

			// An unknown value yields an empty display name rather than an error.
			if (item == (int)AvailableDeviceTypes.Employee)
			{
				retval = Resources.ZENVAFENWebstrings.EmployeeDeviceType;
			}
			else if (item == (int)AvailableDeviceTypes.Supervisor)
			{
				retval = Resources.ZENVAFENWebstrings.SupervisorDeviceType;
			}
			else if (item == (int)AvailableDeviceTypes.EmployeeGroup)
			{
				retval = Resources.ZENVAFENWebstrings.EmployeeGroupDeviceType;
			}
			else if (item == (int)AvailableDeviceTypes.Schedule)
			{
				retval = Resources.ZENVAFENWebstrings.ScheduleDeviceType;
			}
			return retval;
		}

		/// <summary>
		/// Loads the employees into the grid.
		/// </summary>
		private void LoadEmployees(string sortExpression, string sortDirection)
		{
			EnableReportingColumn(true);
			gridDevice.DataSource = new jaltaRen.Configuration.BusinessObjects.EmployeeCollection().OrderBy(jaltaRen.Configuration.BusinessObjects.Employee.Properties.GetBy(sortExpression), sortDirection == ASCENDING ? ListSortDirection.Ascending : ListSortDirection.Descending).Load();

			// Bind the grid
			gridDevice.DataBind();
		}

		/// <summary>
		/// Loads the supervisors into the grid.
		/// </summary>
		private void LoadSupervisors(string sortExpression, string sortDirection)
		{
			EnableReportingColumn(true);
			gridDevice.DataSource = new jaltaRen.Configuration.BusinessObjects.EmployeeCollection().Where(jaltaRen.Configuration.BusinessObjects.Employee.Properties.IsSupervisor, true).OrderBy(jaltaRen.Configuration.BusinessObjects.Employee.Properties.GetBy(sortExpression), sortDirection == ASCENDING ? ListSortDirection.Ascending : ListSortDirection.Descending).Load();

			gridDevice.DataBind();
		}

		private void LoadEmployeeGroups(string sortExpression, string sortDirection)
		{
			EnableReportingColumn(true);
			gridDevice.DataSource = new jaltaRen.Configuration.BusinessObjects.EmployeeGroupCollection().OrderBy(jaltaRen.Configuration.BusinessObjects.EmployeeGroup.Properties.GetBy(sortExpression), sortDirection == ASCENDING ? ListSortDirection.Ascending : ListSortDirection.Descending).Load();

			gridDevice.DataBind();
		}

		private void EnableReportingColumn(bool visible)
		{
			((BoundField)gridDevice.Columns[(int)eColPos.Reporting]).DataField = visible ? "Reporting" : string.Empty;
			gridDevice.Columns[(int)eColPos.Reporting].Visible = visible;
		}

		private void LoadSchedules(string sortExpression, string sortDirection)
		{
			EnableReportingColumn(false);
			// This binds the grid once with whatever DataSource is still set after the Reporting
			// column is hidden, then binds again with the schedules.
			gridDevice.DataBind();
			// Schedules always sort by Name; the sort expression argument is ignored, only the
			// direction is used.
			gridDevice.DataSource = new ScheduleCollection().OrderBy(Schedule.Properties.Name, sortDirection == ASCENDING ? ListSortDirection.Ascending : ListSortDirection.Descending).Load();

			gridDevice.DataBind();
		}

		protected void gridDevice_RowDataBound(object sender, GridViewRowEventArgs e)
		{
			if (e.Row.RowType == DataControlRowType.DataRow)
			{
				((Label)e.Row.FindControl("hiddenPkey")).Text = Interaction.CallByName(e.Row.DataItem, "ID", Microsoft.VisualBasic.CallType.Get).ToString();
				((Label)e.Row.FindControl("hiddenPkey")).EnableViewState = true;
				CheckBox cbChecked = (CheckBox)e.Row.FindControl("chkMark");

				// Add the client script so we can check to see if we have checked anything.
				cbChecked.Attributes.Add("onclick", "ToggleSubmit('" + gridDevice.ClientID + "')");
			}
		}

		/// <summary>
		/// Occurs when the user selects an item in the Supported Device drop down list. Clears the clear selected device global list and performs a(nother) search.
		/// </summary>
		protected void cboSupportedDevices_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Selecting the same type again does nothing here, so the selection and sort are kept;
			// CurrentDeviceType starts at -1, which matches no enum value, so the first call
			// always loads.
			if (CurrentDeviceType != Conversions.ToDouble(cboSupportedDevices.SelectedValue))
			{
				ClearSelectedDevices();
				SortExpression = "Reporting";
				SortDirection = ASCENDING;

				if (Conversions.ToDouble(cboSupportedDevices.SelectedValue) == (double)AvailableDeviceTypes.Employee)
					LoadEmployees(SortExpression, SortDirection);
				else if (Conversions.ToDouble(cboSupportedDevices.SelectedValue) == (double)AvailableDeviceTypes.Supervisor)
					LoadSupervisors(SortExpression, SortDirection);
				else if (Conversions.ToDouble(cboSupportedDevices.SelectedValue) == (double)AvailableDeviceTypes.EmployeeGroup)
					LoadEmployeeGroups(SortExpression, SortDirection);
				else if (Conversions.ToDouble(cboSupportedDevices.SelectedValue) == (double)AvailableDeviceTypes.Schedule)
					LoadSchedules("FullName", SortDirection);

				CurrentDeviceType = Conversions.ToInteger(cboSupportedDevices.SelectedValue);
			}

			// The argument is true when the selection is empty, so handlers receive a disable flag
			// rather than an enable flag.
			EnableSubmitButton?.Invoke(GetSelectedDevices().Count == 0);
		}

		public void ClearSelectedDevices()
		{
			SelectedDevices.Clear();
		}

		public List<Guid> GetSelectedDevices()
		{
			Guid devicePkey;
			List<Guid> listCheckedDevices = SelectedDevices;
			// Only rows on the current page are visited, so a Guid ticked on another page stays in
			// the list untouched; a box unticked here removes its Guid, and the Contains check
			// keeps each Guid listed once.
			foreach (var row in gridDevice.Rows)
			{
				// Row will contain the items in the collection as objects.
				devicePkey = Guid.Parse(((Label)Interaction.CallByName(row, "FindControl", Microsoft.VisualBasic.CallType.Get, new object[] { "hiddenPkey" })).Text.ToString());

				if (((CheckBox)Interaction.CallByName(row, "FindControl", Microsoft.VisualBasic.CallType.Get, new object[] { "chkMark" })).Checked)
				{
					if (!listCheckedDevices.Contains(devicePkey))
					{
						listCheckedDevices.Add(devicePkey);
					}
				}
				else if (listCheckedDevices.Contains(devicePkey))
				{
					listCheckedDevices.Remove(devicePkey);
				}
			}

			SelectedDevices = listCheckedDevices;
			// The count goes to a hidden input so client script can read how many entries are
			// ticked across all pages, not just the visible ones.
			selectedItemCount.Value = Conversions.ToString(listCheckedDevices.Count);
			return SelectedDevices;
		}

		public enum AvailableDeviceTypes
		{
			Employee,
			Supervisor,
			EmployeeGroup,
			Schedule
		}

		public AvailableDeviceTypes GetSelectedDeviceType()
		{
			// The drop-down value is the enum's integer from ConvertToTable, so the cast relies on
			// the order Employee=0 through Schedule=3.
			AvailableDeviceTypes returnValue = (AvailableDeviceTypes)Conversions.ToInteger(cboSupportedDevices.SelectedValue);
			return returnValue;
		}
		#endregion
	}
}
