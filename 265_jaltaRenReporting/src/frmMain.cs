using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Reporting;
using jaltaRen.Reporting.Enum;
using jaltaRen.Reporting.EventArg;
using jaltaRen.Reporting.Models;
using jaltaRen.Reporting.Properties;
using jaltaRen.RDL;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace jaltaRen.Reporting
{
	/// <summary>
	/// Main wizard for Report Designer
	/// </summary>
	public partial class frmMain : Office2007Form
	{
		#region Declarations
		private DesignerModel m_Model;
		private const string DEVICE_PKEY = "Pkey";
		private const string DEVICE_NAME = "Name";

		private const string C_DEVICE_AGENTGROUP = "Agent Group";
		private const string C_DEVICE_AGENT = "Agent";
		private const string C_DEVICE_TRUNK = "Trunk";
		private const string C_DEVICE_QUEUE = "Queue";
		private const string C_DEVICE_DNIS = "DNIS";
		private const string C_DEVICE_EXTN = "Extension";

		private string m_FilterDevice = string.Empty;
		private string m_FilterProduct = string.Empty;

		private DataView m_dvReports;
		#endregion

		#region Constructors
		/// <summary>
		/// Main Designer Form
		/// </summary>
		public frmMain()
		{
			InitializeComponent();
			bindImageList();

            setUpGridFilter();
            setUpGridSelectedFilter();

			wziardCtrl.NextButton.Focus();
		}
		/// <summary>
		/// Validates that the new options are shown or hidden depending on the licensing
		/// </summary>
		private void ValidateNewOptions()
		{
			// Trace options are hidden only when a model exists and is not licensed for the trace
			// feature.
			if ((m_Model!=null) && (!m_Model.License.IsLicensedForElderixCC))
			{
				rbTrace.Visible = false;
				labTrace.Visible = false;
				picTrace.Visible = false;
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets a EntityList that contains a list of all entities available
		/// </summary>
		public EntityList MasterDataList
		{
			get
			{
				return Model.GetMaster();
			}
		}
		/// <summary>
		/// Returns the template file name to match the selected report type. If the report type has been 
		/// defined as a "Custom" report this property expects that you have set it manualy
		/// </summary>
		public enums.eReportType SelectedReportType
		{
			get
			{
				return Model.SelectedReportType;
			}
			set
			{
				Model.SelectedReportType = value;
			}
		}
		/// <summary>
		/// Gets a reference to the base model
		/// </summary>
		public DesignerModel Model
		{
			get
			{
				return m_Model;
			}
		}
		/// <summary>
		/// Gets or sets the allowable fields for the selected report
		/// </summary>
		public EntityList AvailableFields
		{
			get
			{
				return Model.AvailableColumns;
			}
			set
			{
				Model.AvailableColumns = value;
			}
		}
		/// <summary>
		/// Gets or sets the Selected fields for the selected report
		/// </summary>
		public EntityList SelectedFields
		{
			get
			{
				return Model.SelectedColumns;
			}
			set
			{
				Model.SelectedColumns = value;
			}
		}
		/// <summary>
		/// Gets or sets the name of the new report
		/// </summary>
		public string ReportName
		{
			get
			{
				return Model.ReportName;
			}
			set
			{
				Model.ReportName = value;
			}
		}
		/// <summary>
		/// Gets or sets the ownership of the report (Personal,Global) 
		/// </summary>
		public enums.eOwnship Ownership
		{
			get
			{
				return Model.Ownership;
			}
			set
			{
				Model.Ownership = value;
			}
		}
		/// <summary>
		/// Gets or sets whether the new report can support period intervals feature or not
		/// </summary>
		public bool SupportsPeriodIntevals
		{
			get
			{
				return Model.SupportsTimeIntervals;
			}
			set
			{
				Model.SupportsTimeIntervals = value;
			}
		}
		/// <summary>
		/// Gets or sets whether the new report can support start/end times feature or not
		/// </summary>
		public bool SupportsTimeIntevals
		{
			get
			{
				return Model.SupportsStartEndIntervals;
			}
			set
			{
				Model.SupportsStartEndIntervals = value;
			}
		}
		/// <summary>
		/// Gets or sets whether the new report can support Over Midnight feature or not
		/// </summary>
		public bool SupportsOvermidnight
		{
			get
			{
				return Model.SupportsOvermidnight;
			}
			set
			{
				Model.SupportsOvermidnight = value;
			}
		}
		/// <summary>
		/// Gets or sets whether the new report can support individual days of week feature or not
		/// </summary>
		public bool SupportsDaysOfWeek
		{
			get
			{
				return Model.SupportsDaysOfWeek;
			}
			set
			{
				Model.SupportsDaysOfWeek = value;
			}
		}
		/// <summary>
		/// Gets or sets the selected item from the Existing Report combo box
		/// </summary>
		public ListBox.SelectedObjectCollection SelectedExistingReport
		{
			get
			{
				return Model.SelectedExistingReport;
			}
			set
			{
				Model.SelectedExistingReport = value;
			}
		}
		#endregion
		#region Event Handlers
		/// <summary>
		/// Catches the form Load event, gets the model and selects the starting wizard page
		/// </summary>
		private void frmMain_Load(object sender, EventArgs e)
		{
			// The model is obtained here rather than in the constructor, so ValidateNewOptions and
			// the start-page choice only run once it exists.
			m_Model = DesignerModel.Instance();

			ValidateNewOptions();

			// Device selections left over from a previous run of the wizard are discarded.
			m_Model.SelectedDevices.Clear();


			if (Model.StartType == enums.eStartType.TemplateReport)
			{
				this.rbModify.Checked = true;
				// Starting from a template goes directly to the stock-report list.
				this.wziardCtrl.SelectedWizardPage = this.pageModifyReport;
			}
			else
			{
				if (Model.StartType == enums.eStartType.Wizard)
				{
					this.wziardCtrl.SelectedWizardPage = this.pageReportTypeSelection;
				}
			}

			// Each resource text takes a {0} placeholder that is replaced with a line break.
			chkSupportIntervals.Text = string.Format(Properties.Resources.chkSupportIntervals ,Environment.NewLine);
			chkOvermidnight.Text = string.Format(Properties.Resources.chkOvermidnight, Environment.NewLine);
			chkSupportsDoW.Text = string.Format(Properties.Resources.chkSupportsDoW, Environment.NewLine);

		}
		/// <summary>
		/// Catches the next click for the pageSelectCreateorModify and determines whether to create a new report
		/// or modify an existing report.
		/// </summary>
		private void pageSelectCreateorModify_NextClick(object sender, EventArgs e)
		{
			if (rbNewReport.Checked)
			{
				this.pageSelectCreateorModify.NextPage = this.pageReportTypeSelection;
			}
			else
			{
				if (rbModify.Checked)
				{
					this.pageSelectCreateorModify.NextPage = this.pageModifyReport;
                    // The description label is shown only on the modify path and hidden again by
                    // the handlers on the other pages.
                    this.lblDescriptionFrmMain.Visible = true;
				}
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Loads the appropriate fields based on the selected device type
		/// </summary>
		private void LoadAvailableColumns()
		{
			if (AvailableFields == null)
			{
				AvailableFields = new EntityList();
			}
			else
			{
				AvailableFields.Clear();
			}
			AvailableFields = m_Model.getFieldsByDevice(m_Model.SelectedDevices);			
		}
		/// <summary>
		/// Set the default name and ownership type
		/// </summary>
		private void SetNameAndOwnerShip()
		{
			// Each '&' is doubled so that Windows Forms labels show it literally instead of
			// treating it as a mnemonic prefix. For example, "Calls & Queues" becomes "Calls &&
			// Queues".
			ReportName = ReportName.Replace(@"&", @"&&");
			// New reports always start as Personal, whatever ownership the template had.
			Ownership = enums.eOwnship.Personal;
			// The parameter check boxes are read last, so the user's final choices override the
			// flags set earlier by the page handlers.
			SupportsDaysOfWeek = chkSupportsDoW.Checked;
			SupportsTimeIntevals = chkSupportIntervals.Checked;
			SupportsOvermidnight = chkOvermidnight.Checked;
		}
		/// <summary>
		/// Method used to calculate the name of the report
		/// </summary>
        private string DetermineDefaultReportName()
		{
            string reportName = string.Empty;

            // On the modify path the name comes from the chosen stock report and is kept as it is.
            if (!rbModify.Checked) // are we doing modify or wizard ?
			{
				// based on an abstract type we are going to 
				// set the name of the report
				switch (SelectedReportType)
				{
					case enums.eReportType.AgentSummary:
						{
							reportName = rbEventSummary.Text;
							break;
						}
					case enums.eReportType.AnsweringPoints:
						{
							reportName = rbByDevice.Text;
							break;
						}
					case enums.eReportType.PerformanceByDevice:
						{
							reportName = rbPerfByDev.Text;
							break;
						}
					case enums.eReportType.PerformanceByPeriod:
						{
							reportName = rbPerfByPeriod.Text;
							break;
						}
					case enums.eReportType.Trace:
						{
							reportName = rbEventTrace.Text;
							break;
						}
				}

				if (NodesSelectedCount() == 1)
				{
					// Used only when exactly one node is checked. That node's text prefixes the
					// name, for example "Sales - Performance by Device".
					reportName =  string.Format("{0} - {1}", treeDevices.Nodes[GetNodeSelectedIndex()].Text, reportName);
				}
				else
				{
					// With zero or several checked device types, the Multidevice resource text is
					// used as the prefix instead.
					reportName = string.Format("{0} - {1}", Resources.Multidevice, reportName);
				}
			}
			else
			{
                reportName = ReportName;
			}

            // The model adjusts the name so it does not collide with an existing report. This runs
            // on both the new and the modify paths.
            reportName = Model.FindSafeReportName(reportName);
            return reportName;
		}		
		/// <summary>
		/// Counts the number of checked treeview nodes. This is to set the name of the new report.
		/// </summary>
		/// <returns></returns>
		private int NodesSelectedCount()
		{
			int c = 0;

			foreach (TreeNode n in treeDevices.Nodes)
			{
				if (n.Checked)
				{
					c++;
				}
			}

			return c;
		}
		/// <summary>
		/// gets the Nodes.Index value of the first checked node
		/// </summary>
		private int GetNodeSelectedIndex()
		{
			int c = 0;

			foreach (TreeNode n in treeDevices.Nodes)
			{
				if (n.Checked)
				{
					return c;
				}

				c++;
			}

			// Returns Nodes.Count when nothing is checked. Callers only use the result after
			// confirming that one node is checked.
			return c;
		}
		/// <summary>
		/// Final Wizard button event handler
		/// </summary>
		/// <param name="sender">A reference to the wizard control</param>
		/// <param name="e">no event args</param>
		private void wziardCtrl_FinishButton_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			// remove the selected columns from the available columns
			foreach (Entity ent in SelectedFields)
			{
				AvailableFields.Remove(ent);
			}

			// Poor man's attempt at finding what the name	of the report might be
            ReportName = DetermineDefaultReportName();
			
            // generate a name and setup the ownership status and the interval
            // feature status
            SetNameAndOwnerShip();

			// Make sure the required fields get defined.
			AddRequiredFields();
            DialogResult = DialogResult.OK;

			UseWaitCursor = false;
			this.Cursor = Cursors.Default;

			Close();
		}
		/// <summary>
		/// Cancel Button clicked
		/// </summary>
		/// <param name="sender">reference to the wizard</param>
		/// <param name="e">no arguments</param>
		private void wziardCtrl_CancelButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		
		/// <summary>
		/// Sets up the page flow and the report type for the selected kind of report
		/// </summary>
		private void pageReportTypeSelection_NextClick(object sender, EventArgs e)
		{
			this.pageReportTypeSelection.PreviousPage = this.pageSelectCreateorModify;
			this.pagePeriodOrDevice.NextPage = pageSelectDeviceTypes;
			this.pageSelectDeviceTypes.PreviousPage = pagePeriodOrDevice;

			this.pageSelectNewReportData.PreviousPage = this.pageSelectDeviceTypes;
			this.pageReportParameters.PreviousPage = this.pageSelectedDataColumns;

            this.lblDescriptionFrmMain.Visible = false;

			// Choosing a type resets devices, columns and the existing report, so nothing from a
			// previous pass carries over.
			m_Model.SelectedDevices.Clear();
			SelectedFields.Clear();
			m_Model.SelectedExistingReport = null;

			if (rbByDevice.Checked)
			{
				// define the report type
				SelectedReportType = enums.eReportType.AnsweringPoints;
				// automatically support the day of the week selection
				// turn off the rest
				SupportsDaysOfWeek = true;
				SupportsOvermidnight = false;
				SupportsPeriodIntevals = false;
				SupportsTimeIntevals = false;

				// The by-device path skips the period/device choice. The device page's Next goes on
				// to the data selection page.
				pageReportTypeSelection.NextPage = pageSelectDeviceTypes;
				pageSelectDeviceTypes.NextPage = pageSelectNewReportData;

				pageSelectNewReportData.PreviousPage = pageSelectDeviceTypes;

				// again put this back the way is was
				this.pageReportTypeSelection.PreviousPage = this.pageSelectCreateorModify;
			}
			else if (rbByPeriod.Checked)
			{
				// The by-period path defers the report type until pagePeriodOrDevice_NextClick.
				pageReportTypeSelection.NextPage = pagePeriodOrDevice;
			}
			else if (rbTrace.Checked)
			{
				// define the report type
				SelectedReportType = enums.eReportType.Trace;
				
				// automatically support the day of the week selection
				// turn off the rest
				SupportsDaysOfWeek = true;
				SupportsOvermidnight = false;
				SupportsPeriodIntevals = false;
				SupportsTimeIntevals = false;

				pageReportTypeSelection.NextPage = pageSelectAgentEvents;
				// The trace path goes through the agent events page, so Back from the device page
				// returns there.
				pageSelectDeviceTypes.PreviousPage = pageSelectAgentEvents;

				pageSelectNewReportData.PreviousPage = pageSelectDeviceTypes;

				// again put this back the way is was
				this.pageReportTypeSelection.PreviousPage = this.pageSelectCreateorModify;
			}
		}
		/// <summary>
		/// Sets up the image list
		/// </summary>
		private void bindImageList()
		{
			if (this.images.Images.Count > 0)
			{
				this.images.Images.Clear();
			}

			images.Images.Add(C_DEVICE_AGENTGROUP, Resources.AgentGroups);

		}
		/// <summary>
		/// walks through the childern entities of the device selected and loads the tree view
		/// </summary>
		/// <param name="root">which node to start at</param>
		/// <param name="children">refrenence to a custom collector</param>
		public void createChildNodes(TreeNodeAdv root, List<Entity> children)
		{
			foreach (Entity ent in children)
			{
				// Read-only entities and entities without a display name get no node.
				if ((!ent.ReadOnly) && (ent.DisplayName != null))
				{
					TreeNodeAdv tn = new TreeNodeAdv(ent.DisplayName);
					tn.TagObject = ent;
					root.Nodes.Add(tn);
				}
			}

			root.Nodes.Sort(SortOrder.Ascending);
		}
		/// <summary>
		/// Sets up the list of available device types
		/// </summary>
		private void pageSelectDeviceTypes_PageLoad(object sender, EventArgs e)
		{
			Model.ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Information, "wizard.frmMain.pageSelectDeviceTypes_PageLoad", "Requesting Model load the entities so teh device tree can be populated."));
			// Next starts disabled; bindDeviceTree or a later check turns it back on.
			pageSelectDeviceTypes.NextEnabled = false;
			Model.ReloadEntities();

			bindDeviceTree();

			// now go and preselect everything if needed
			int j = 0;
			TreeNode n = null;
			foreach (int devType in Model.SelectedDevices)
			{
				j = 0;

				for (; j < treeDevices.Nodes.Count; j++)
				{
					n = treeDevices.Nodes[j];
					if (((int)n.Tag) == devType)
					{
						n.Checked = true;
						// Setting j past the node count ends the inner loop at the first node
						// whose Tag matches, so each device type checks at most one node.
						j = treeDevices.Nodes.Count + 1;
					}
				}
			}
		}
		/// <summary>
		/// Ensures that all clean up is done if required on the selected columns
		/// </summary>
		private void ResetDevicesAndSelected()
		{
			// Keep only the device types that still back at least one selected column. With no
			// selected columns, every device type is dropped.
			if (m_Model.SelectedColumns.Count > 0)
			{
				// Iterating backwards lets RemoveAt run without shifting indexes that have not
				// been visited yet.
				for (int j = m_Model.SelectedDevices.Count - 1; j >= 0; j--)
				{
					if ( m_Model.SelectedColumns.FindByDeviceType(m_Model.SelectedDevices[j]) == null)
					{
						m_Model.SelectedDevices.RemoveAt(j);
					}
				}
			}
			else
			{
				m_Model.SelectedDevices.Clear();
			}
		}
		/// <summary>
		/// Posts the selected types to the Models Selected device list
		/// </summary>
		private void pageSelectDeviceTypes_NextClick(object sender, EventArgs e)
		{
			// Devices checked in the tree are then added after the reset, skipping any type that
			// was kept by the reset.
			ResetDevicesAndSelected();

			foreach (TreeNode n in treeDevices.Nodes)
			{
				if (n.Checked && !m_Model.SelectedDevices.Contains((int)n.Tag))
				{
					// Node tags hold the device type key as an int, set from the Pkey column in
					// bindDeviceTree.
					m_Model.SelectedDevices.Add((int)n.Tag);
				}
			}

			LoadAvailableColumns();
		}
		/// <summary>
		/// Class scrope method to wrapp binding the tree of devices
		/// </summary>
		private void bindDeviceTree()
		{
			treeDevices.Nodes.Clear();
			DataTable types = m_Model.getDisplayDeviceTypes(m_Model.getMasterDevicesList());

            if (types == null || types.Rows.Count == 0)
            {
                MessageBox.Show(Resources.MissingTemplateFile + ' ' + m_Model.SharedFlexFolder, @"Available device types is empty", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

			foreach (DataRow t in types.Rows)
			{
				TreeNode n = new TreeNode(t[DEVICE_NAME].ToString());
				n.Tag = t[DEVICE_PKEY];
				if (images.Images.ContainsKey(t[DEVICE_NAME].ToString()) )
				{
					n.ImageIndex = images.Images.IndexOfKey(t[DEVICE_NAME].ToString());
				}

				n.Checked = PreSelectDevices(t[DEVICE_PKEY]);

				treeDevices.Nodes.Add(n);

				if (n.Checked)
				{
					// Any preselected node lets the user continue without touching the tree.
					pageSelectDeviceTypes.NextEnabled = true;
					treeDevices.SelectedNode = n;
				}
			}
			
			// Nodes are sorted after they are added, so the insertion order from the data table
			// does not matter.
			treeDevices.Sort();
		}
		/// <summary>
		/// Utility to determine whether devices should be preselected
		/// </summary>
		/// <param name="deviceKey">couple of fields that are considered candidates for preselection</param>
		private bool PreSelectDevices(object deviceKey)
		{
			// never preselect if we are running from a stub report file
			if (SelectedExistingReport == null)
			{
				return false;
			}

			foreach (object o in SelectedExistingReport)
			{
				// Each existing-report row carries a DeviceType column, which is compared against
				// the tree node's key.
				if ( ((int)((DataRowView)o).Row["DeviceType"]) == (int)deviceKey)
				{
					return true;
				}
			}

			return false;
		}
		/// <summary>
		/// Sets up the Grouping Control bindings
		/// </summary>
		private void pageSelectNewReportData_PageLoad(object sender, EventArgs e)
        {
            btnDown.Text = btnUp.Text = btnDelete.Text = string.Empty;

			EntityList visibleAvailableFields = new EntityList();

			for (int i = 0; i < AvailableFields.Count; i++)
			{
				if (!AvailableFields[i].ReadOnly)
				{
					visibleAvailableFields.Add(AvailableFields[i]);
				}
			}

			// Read-only fields are dropped for good, so AvailableFields no longer contains them
			// after this page loads.
			AvailableFields.Clear();
			AvailableFields = visibleAvailableFields;

			groupingFilteredList.Grid.DataSource = AvailableFields;


			// Column 2 is fitted to its content.
			GridRangeInfo chkbnColRange = GridRangeInfo.Cols(2, 2);// Get the column indexes from the rendering grid and the rendered grid.
			this.groupingFilteredList.Grid.TableModel.ColWidths.ResizeToFit(chkbnColRange);

			this.pageSelectNewReportData.NextPage = this.pageSelectedDataColumns;

			// Next is enabled only while at least one field is checked.
			this.pageSelectNewReportData.NextEnabled = Convert.ToBoolean(groupingFilteredList.GetAllCheckedItemsInDisplayedOrder().Count);
		}
		
		/// <summary>
		/// Syncs the two local caches of fields
		/// </summary>
		private void SyncColumns()
		{
			foreach (Entity ent in SelectedFields)
			{
				Entity e = AvailableFields.FindByColumn(ent.SourceDataColumn);
				AvailableFields.Remove(e);
			}
		}

		/// <summary>
		/// Loads the columns that are available to the report based on its rdl design
		/// </summary>
		private bool ListSelectedColumns()
		{
			bool result = true;

			if (this.SelectedExistingReport == null)
			{
				// With no existing report selected there is nothing to load, and that counts as
				// success.
				return result;
			}

			foreach (DataRowView rView in SelectedExistingReport)
			{
				// Only the first selected report is used; both the success and the failure path
				// break out of the loop after one attempt.
				Model.PreCannedReportFileName = Model.SharedFlexFolder + "\\" + rView.Row["FileName"].ToString().Trim();

				try
				{
					Model.FillSelectedFields();
					AddRequiredFields();
					break;
				}
				catch (Exception ex)
				{
					Model.ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Error, @"wizardFrom.ListSelectedColumns", @"An exception was encountered loading the report properties. " + ex.ToString()  ));
					// A false result makes pageModifyReport_NextClick report the missing file and
					// cancel the wizard.
					result = false;
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Prepares the next screen so it can be made to behave as either a stub report or a from scratch report
		/// </summary>
		private void pageModifyReport_PageLoad(object sender, EventArgs e)
		{
			// The report list is built only on the first visit. Later visits keep the current
			// filter and selection.
			if (m_dvReports == null)
			{
				this.pageModifyReport.NextEnabled = false;
				// CurrentRows hides deleted rows, and sorting by Name orders the list
				// alphabetically.
				m_dvReports = m_Model.getPreCannedReports().Tables[0].DefaultView;
				m_dvReports.RowStateFilter = DataViewRowState.CurrentRows;
				m_dvReports.Sort = DEVICE_NAME;
				this.lstReports.DataSource = m_dvReports;

                lblDescriptionFrmMain.Visible = true;

				// Each device type is collected once, so the combo box lists only the types that
				// have at least one stock report.
				List<int> deviceTypes = new List<int>();
				foreach (DataRowView drV in m_dvReports)
				{
					DataRow row = drV.Row;
					if (! deviceTypes.Contains((Int32)row["DeviceType"]))
					{
						deviceTypes.Add((Int32)row["DeviceType"]);
					}
				}

				DataView dvLocal = new DataView(m_Model.getDisplayDeviceTypes(deviceTypes));
				dvLocal.Sort = DEVICE_NAME;
				// AddNew followed by EndEdit commits the "All" row into the table behind the view.
				// It is keyed by eAll, so the view's sort places it among the device names.
				DataRowView allEntry = dvLocal.AddNew();
				allEntry[DEVICE_PKEY] = (int)enums.eEntityType.eAll;
				allEntry[DEVICE_NAME] = jaltaRen.Reporting.Properties.Resources.AllPrecannedReports;
				allEntry.EndEdit();
				cboAvailableDevices.DataSource = dvLocal;
				
				// "All" is preselected, and this raises SelectedIndexChanged, which applies the
				// first filter.
				cboAvailableDevices.SelectedIndex = cboAvailableDevices.Items.IndexOf(allEntry);
			}
		}

		/// <summary>
		/// Handles the device selected event
		/// </summary>
		private void cboAvailableDevices_SelectedIndexChanged(object sender, EventArgs e)
		{
			DataRowView drv = cboAvailableDevices.SelectedItem as DataRowView;
			if ((Int32)drv.Row.ItemArray[0] == (int)enums.eEntityType.eAll )
			{
				// For "All", the filter excludes only rows whose DeviceType equals the eAll key,
				// which shows every real stock report.
				m_dvReports.RowFilter = @"DeviceType <> " + ((Int32)drv.Row.ItemArray[0]).ToString();
			}
			else
			{
				m_dvReports.RowFilter = @"DeviceType = " + ((Int32)drv.Row.ItemArray[0]).ToString();
			}
			// The filter can hide the selected report, so the Next state is re-evaluated against
			// what is still selected.
			lstReports_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Turns on the next button when an item is selected
		/// </summary>
		private void lstReports_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Convert.ToBoolean turns a count into true for any nonzero value, so Next is enabled
			// only with one or more selections.
			pageModifyReport.NextEnabled = Convert.ToBoolean(lstReports.SelectedItems.Count);
		}

		/// <summary>
		/// Loads the selected device types so we are able to
		/// load the correct selection of columns for the next wizard page
		/// </summary>
		private void LoadPrecannedDeviceTypes()
		{
			Model.SelectedDevices = SelectedFields.UniqueDeviceTypes();
		}
	

		/// <summary>
		/// Load up all available fields and remove the selected fields from this list
		/// </summary>
		private void LoadPrecannedAvailableFields()
		{
			// Returns early if a non-empty list already exists, so an earlier populated list is
			// never rebuilt here.
			if (AvailableFields != null && AvailableFields.Count > 0)
			{
				return;
			}
			if (MasterDataList != null)
			{
				AvailableFields = m_Model.getFieldsByDevice(Model.SelectedDevices);
				
				if (this.SelectedFields != null)
				{
					// go ahead and remove the required fields from the list of available fields
                    foreach (Entity ent in SelectedFields)
                    {
                        // A selected column may be absent from the device fields, so a null match
                        // is skipped.
                        Entity e = AvailableFields.FindByColumn(ent.SourceDataColumn);
						if (e != null)
						{
							AvailableFields.Remove(e);
						}
                    }
				}
			}
		}

		/// <summary>
		/// Handles the click event from the next button on the wizard selection screen
		/// This event will start the cascading wizard process with the user input
		/// </summary>
		private void pageModifyReport_NextClick(object sender, EventArgs e)
		{
			try
			{
				m_Model.SelectedDevices.Clear();
				SelectedFields.Clear();
                this.lblDescriptionFrmMain.Visible = false;


				// save these reports
				SelectedExistingReport = lstReports.SelectedItems;

				// need to save this value if we are going the stub route so "" is flexreports report name
				ReportName = (string)((DataRowView)lstReports.SelectedItems[0]).Row[DEVICE_NAME];
	
				if (ListSelectedColumns())
				{
					// we are coming down the PreCanned report "path" Note  m_Model.AvailableColumns already contains all
					// fields to build a generalized query
					if ((AvailableFields == null) || (AvailableFields.Count <= 0))
					{
						LoadPrecannedDeviceTypes();
						LoadPrecannedAvailableFields();
					}

					// we have to keep up with what reports were loaded 
					if (SelectedReportType == enums.eReportType.PerformanceByPeriod)
					{
						SupportsPeriodIntevals = true;
						SupportsTimeIntevals = true;
					}
					else
					{
						SupportsPeriodIntevals = false;
						SupportsTimeIntevals = false;
					}

					// Modifying a stock report skips the device and column pages and goes straight
					// to the parameters.
					pageModifyReport.NextPage = pageReportParameters;
					pageReportParameters.PreviousPage = pageModifyReport;

				}
				else
				{
					MessageBox.Show(Resources.MissingPrecannedFile + ' ' + m_Model.SharedFlexFolder, @"Report file not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
					// On a load failure the wizard closes as if cancelled, so the caller sees
					// DialogResult.Cancel.
					this.wziardCtrl_CancelButton_Click(sender, e);
				}
			}
			catch (Exception ex)
			{
				m_Model.ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "wizard.pageModifyReport_NextClick", string.Format("Error trying to Fill Selected Fields{0}", ex.ToString())));
			}
		}

        private void pageModifyReport_BackClick(object sender, EventArgs e)
        {
            this.lblDescriptionFrmMain.Visible = false;
        }

        private void pageReportParameters_BackClick(object sender, EventArgs e)
        {
            this.lblDescriptionFrmMain.Visible = true;
        }

		/// <summary>
		/// Sets up the report parameters screen
		/// </summary>
		private void pageReportParameters_PageLoad(object sender, EventArgs e)
		{
			// Each parameter check box is enabled only when the report type supports that option.
			this.chkSupportIntervals.Enabled = this.SupportsPeriodIntevals;
			this.chkOvermidnight.Enabled = this.SupportsOvermidnight;
			this.chkSupportsDoW.Enabled = this.SupportsDaysOfWeek;
			this.pageReportParameters.FinishVisible = true;
			this.pageReportParameters.Enabled = true;
			this.wziardCtrl.FinishButton.Focus();
		}
		/// <summary>
		/// Method to disable moving forward to the next page if no rows are checked
		/// </summary>
		private void treeDevices_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Next is allowed while at least one device type is checked.
			bool allow = false;

			foreach (TreeNode n in treeDevices.Nodes)
			{
				if (n.Checked)
				{
					allow = true;
					break;
				}
			}

			pageSelectDeviceTypes.NextEnabled = allow;
		}
		/// <summary>
		/// Handles the click event from the next button on the period or device selection screen
		/// This event will start the cascading wizard process with the user input
		/// </summary>
		private void pagePeriodOrDevice_NextClick(object sender, EventArgs e)
		{
			// some needed clean up
			m_Model.SelectedDevices.Clear();
			SelectedFields.Clear();

			// Both performance types keep the day-of-week option and turn off spanning midnight.
			// Only the period type allows intervals.
			if (rbPerfByPeriod.Checked)
			{
				// define the report type
				SelectedReportType = enums.eReportType.PerformanceByPeriod;

				SupportsPeriodIntevals = true;
				SupportsTimeIntevals = true;
				SupportsOvermidnight = false;
				SupportsDaysOfWeek = true;
			}
			else
			{
				// define the report type
				SelectedReportType = enums.eReportType.PerformanceByDevice;

				SupportsPeriodIntevals = false;
				SupportsTimeIntevals = false;
				SupportsOvermidnight = false;
				SupportsDaysOfWeek = true;
			}
		}
		/// <summary>
		/// Adds the required fields to the report
		/// </summary>
		private void AddRequiredFields()
		{
			Model.AddRequiredFields();
		} 
		#endregion

		private void wziardCtrl_HelpButton_Click(object sender, EventArgs e)
		{
            // The help button closes the wizard with Cancel, the same as the cancel button.
            DialogResult = DialogResult.Cancel;
            Close();
        }


        private void setUpGridFilter()
        {
            groupingFilteredList.Grid.BeginUpdate();
            // Setting up Add new Row behavior
            groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordAfterDetails = false;

			groupingFilteredList.Grid.TableDescriptor.Columns.Clear();

            // Record cells are disabled, so the user cannot edit them; fields are picked through
            // the check boxes.
            groupingFilteredList.Grid.Appearance.AnyRecordFieldCell.Enabled = false;

			GridColumnDescriptor descriptionCol = new GridColumnDescriptor();
			GridColumnDescriptor deviceTypeCol = new GridColumnDescriptor();
			GridColumnDescriptor statTypeCol = new GridColumnDescriptor();
			GridColumnDescriptor streamTypeCol = new GridColumnDescriptor();
			

			descriptionCol.MappingName = @"DisplayName";
			descriptionCol.Name = Resources.DisplayName_Text;
			descriptionCol.ReadOnly = true;
			// A width of -1 lets the grid size each column itself.
			descriptionCol.Width = -1;

			deviceTypeCol.MappingName = @"DisplayDeviceType";
			deviceTypeCol.Name = Resources.DisplayDeviceType_Text;
			deviceTypeCol.ReadOnly = true;
			deviceTypeCol.Width = -1;

			statTypeCol.MappingName = @"displayStatType";
			statTypeCol.Name = Resources.DisplayStatType_Text;
			statTypeCol.ReadOnly = true;
			statTypeCol.Width = -1;
			
			streamTypeCol.MappingName = @"displayStreamType";
			streamTypeCol.Name = Resources.DisplayStreamType_Text;
			streamTypeCol.ReadOnly = true;
			streamTypeCol.Width = -1;

			//Add columns to a table descriptor
			groupingFilteredList.Grid.TableDescriptor.Columns.AddRange(
				new GridColumnDescriptor[]{
										   descriptionCol,
										   deviceTypeCol,
										   statTypeCol,
										   streamTypeCol
									  });

			groupingFilteredList.GridColumnDescriptorsToFilterOn.Add(descriptionCol);

			groupingFilteredList.ShowCheckBoxesForEachRecord = true;
			// from the base class definition
			// we will show to top toolstrip which does enable us to show the check all button
			// we will no longer be showing the bottom
			groupingFilteredList.ShowToolStripTopContainer = true;
			// shows the search toolbar
			groupingFilteredList.ShowSearchToolBar = true;

			// turn off the buttons that we don't support
			groupingFilteredList.ShowDeleteButton = false;
			groupingFilteredList.ShowAddButton = false;
			groupingFilteredList.ShowImportButton = false;
			groupingFilteredList.ShowExportButton = false;
			groupingFilteredList.ShowGroupByToolBar = true;
            groupingFilteredList.GroupByNothingText = Resources.Nothing;
			groupingFilteredList.Grid.TableDescriptor.Name = Resources.Available_Text;
			groupingFilteredList.GridColumnDescriptorsNotToAllowGroupBy.Add(descriptionCol);
			// The "checkbox" column is looked up after ShowCheckBoxesForEachRecord is set, and it
			// is kept out of grouping.
			groupingFilteredList.GridColumnDescriptorsNotToAllowGroupBy.Add(groupingFilteredList.Grid.TableDescriptor.Columns["checkbox"]);

            groupingFilteredList.SearchReset += new System.EventHandler<System.EventArgs>(mGroupingFilteredList_SearchReset);
			groupingFilteredList.Grid.EndUpdate(true);

        }


        private void setUpGridSelectedFilter()
        {
            groupingFilteredSelectedList.Grid.BeginUpdate();

            groupingFilteredSelectedList.Grid.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            groupingFilteredSelectedList.Grid.TopLevelGroupOptions.ShowAddNewRecordAfterDetails = false;
			//Create table with column definitions for the TableDescriptor
			groupingFilteredSelectedList.Grid.TableDescriptor.Columns.Clear();

            groupingFilteredSelectedList.Grid.Appearance.AnyRecordFieldCell.Enabled = false;

            groupingFilteredSelectedList.GroupByNothingText = Resources.Nothing;
			GridColumnDescriptor descriptionCol = new GridColumnDescriptor();
			GridColumnDescriptor deviceTypeCol = new GridColumnDescriptor();
			GridColumnDescriptor statTypeCol = new GridColumnDescriptor();
			GridColumnDescriptor streamTypeCol = new GridColumnDescriptor();
			

			descriptionCol.MappingName = @"DisplayName";
			descriptionCol.Name = Resources.DisplayName_Text;
			descriptionCol.ReadOnly = true;
			descriptionCol.Width = -1;

			deviceTypeCol.MappingName = @"DisplayDeviceType";
			deviceTypeCol.Name = Resources.DisplayDeviceType_Text;
			deviceTypeCol.ReadOnly = true;
			deviceTypeCol.Width = -1;

			statTypeCol.MappingName = @"displayStatType";
			statTypeCol.Name = Resources.DisplayStatType_Text;
			statTypeCol.ReadOnly = true;
			statTypeCol.Width = -1;
			
			streamTypeCol.MappingName = @"displayStreamType";
			streamTypeCol.Name = Resources.DisplayStreamType_Text;
			streamTypeCol.ReadOnly = true;
			streamTypeCol.Width = -1;
			
			//Add columns to a table descriptor
			groupingFilteredSelectedList.Grid.TableDescriptor.Columns.AddRange(
				new GridColumnDescriptor[]{
										   descriptionCol,
										   deviceTypeCol,
										   statTypeCol,
										   streamTypeCol
									  });

			groupingFilteredSelectedList.Grid.AutoPopulateRelations = false;

			groupingFilteredSelectedList.GridColumnDescriptorsToFilterOn.Add(descriptionCol);

			groupingFilteredSelectedList.Grid.TableDescriptor.Name = Resources.SelectedDataColumns_Text;

			groupingFilteredSelectedList.GridColumnDescriptorsNotToAllowGroupBy.Add(descriptionCol);
			groupingFilteredSelectedList.GridColumnDescriptorsNotToAllowGroupBy.Add(groupingFilteredSelectedList.Grid.TableDescriptor.Columns["checkbox"]);
            // Unsubscribing before subscribing keeps the handler attached exactly once, even if
            // this setup runs again.
            groupingFilteredSelectedList.Grid.SelectedRecordsChanged -= new Syncfusion.Grouping.SelectedRecordsChangedEventHandler(Grid_SelectedRecordsChanged);

            groupingFilteredSelectedList.Grid.SelectedRecordsChanged += new Syncfusion.Grouping.SelectedRecordsChangedEventHandler(Grid_SelectedRecordsChanged);

            // This handler is attached to the available-fields grid, not the selected one, so the
            // Next button of the data page follows checks made by clicking a record.
            groupingFilteredList.Grid.TableControlCurrentCellChanged += new GridTableControlEventHandler(Grid_TableControlCurrentCellChanged);

			groupingFilteredSelectedList.Grid.EndUpdate(true);

        }

        private void Grid_TableControlCurrentCellChanged(object sender, GridTableControlEventArgs e)
        {
            // records can be checked / unchecked not only through the checkbox but also by clicking the record
            this.pageSelectNewReportData.NextEnabled = Convert.ToBoolean(groupingFilteredList.GetAllCheckedItemsInDisplayedOrder().Count);
        }

        private void pageSelectedDataColumns_PageLoad(object sender, EventArgs e)
        {
            // these get enabled as records are selected.
            btnDelete.Enabled = false;
            btnDown.Enabled = false;
            btnUp.Enabled = false;

			// The selected list is rebuilt from the checked fields each time this page loads, so
			// reordering or removals done on it are lost on going Back and then Next again.
			List<object> selectedItems = groupingFilteredList.GetAllCheckedItems();
			SelectedFields.Clear();
			
			foreach(Object o in selectedItems) {
				SelectedFields.Add((Entity)o);
			}

            // unbind a datasource ?
            groupingFilteredSelectedList.Grid.DataSource = null;
            groupingFilteredSelectedList.Grid.DataSource = Model.SelectedColumns;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
			foreach (Entity ent in GetSelectedEntityList())
			{
				Model.SelectedColumns.Remove(ent);
			}
			// disable the delete button if there are not records anymore
			this.btnDelete.Enabled = false;
            RebindSelectedColumns();
        }

        private void RebindSelectedColumns()
        {
            // unbind the datasource
            groupingFilteredSelectedList.Grid.DataSource = null;

            groupingFilteredSelectedList.Grid.DataSource = Model.SelectedColumns;

            // Every remaining column is shown checked after the rebind.
            groupingFilteredSelectedList.SetPreCheckedRecords(Model.SelectedColumns.ToArray());

            groupingFilteredSelectedList.Grid.Invalidate();
            groupingFilteredSelectedList.Grid.Refresh();
        }

        private EntityList GetSelectedEntityList()
        {
            EntityList ret = new EntityList();

            foreach (SelectedRecord rec in groupingFilteredSelectedList.Grid.Table.SelectedRecords)
            {
                // Each selected grid record maps back to the same Entity instance held in the
                // model, so reference comparison works in the move handlers.
                ret.Add((Entity)rec.Record.GetData());
            }

            return ret;
        }

        private void Grid_SelectedRecordsChanged(object sender, Syncfusion.Grouping.SelectedRecordsChangedEventArgs e)
        {
            this.btnDown.Enabled = groupingFilteredSelectedList.Grid.Table.SelectedRecords.Count != 0;
            this.btnUp.Enabled = groupingFilteredSelectedList.Grid.Table.SelectedRecords.Count != 0;

			// When every row is selected, Delete stays off so the selected-column list can never
			// be emptied in one go.
			if (groupingFilteredSelectedList.Grid.TableControl.Table.SelectedRecords.Count == Model.SelectedColumns.Count)
			{
				btnDelete.Enabled = false;
			}
			else if(e.Action != Syncfusion.Grouping.SelectedRecordsChangedType.Clear)
			{
				btnDelete.Enabled = Convert.ToBoolean(groupingFilteredSelectedList.Grid.TableControl.Table.SelectedRecords.Count);
			}
			
            foreach (SelectedRecord rec in groupingFilteredSelectedList.Grid.Table.SelectedRecords)
            {
                int index = rec.Record.GetSourceIndex();

                // GetSourceIndex is the position in Model.SelectedColumns, so a selection touching
                // either end turns off the move that would step outside the list.
                if (index == Model.SelectedColumns.Count - 1)
                {
                    btnDown.Enabled = false;
                }
				
                if (index == 0)
                {
                    btnUp.Enabled = false;
                }	
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            EntityList selectedSourceColumns = GetSelectedEntityList();

            // go from the bottom to top selected column list
            // to ensure correctly swapping the columns
			for (int k = Model.SelectedColumns.Count - 1; k >= 0; k--)
            { 
                for (int j = 0; j < selectedSourceColumns.Count; j++)
                {
                    // Match by reference rather than by value, so two equal entities at different
                    // positions are never confused.
                    if (ReferenceEquals(selectedSourceColumns[j], Model.SelectedColumns[k]))
					{
						Entity ent = Model.SelectedColumns[k];

						Model.SelectedColumns[k] = Model.SelectedColumns[k+1];
						Model.SelectedColumns[k + 1] = ent;

						Record rec = groupingFilteredSelectedList.Grid.Table.Records[k+1];
						groupingFilteredSelectedList.Grid.Table.SelectedRecords.Add(rec);
						// Stop after the first match so that each position k is swapped at most
						// once per click.
						break;
                    }
                }
            }

            RebindSelectedColumns();
            SelectItems(selectedSourceColumns);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            EntityList selectedSourceColumns = GetSelectedEntityList();

            // iterate down the list
			// to ensure correctly swapping the columns
			for (int k = 0; k < Model.SelectedColumns.Count; k++)
            {
				for (int j = 0; j < selectedSourceColumns.Count; j++)
				{
					if (ReferenceEquals(selectedSourceColumns[j], Model.SelectedColumns[k]))
					{
						Entity ent = Model.SelectedColumns[k];

						Model.SelectedColumns[k] = Model.SelectedColumns[k-1];
						Model.SelectedColumns[k - 1] = ent;

						Record rec = groupingFilteredSelectedList.Grid.Table.Records[k-1];
						groupingFilteredSelectedList.Grid.Table.SelectedRecords.Add(rec);
						break;
					}
				}
            }

            RebindSelectedColumns();
            SelectItems(selectedSourceColumns);
        }

        private void SelectItems(EntityList entities)
        {
        }

		private void pageSelectAgentEvents_NextClick(object sender, EventArgs e)
		{
			// some needed clean up
			m_Model.SelectedDevices.Clear();
			SelectedFields.Clear();

			if (rbEventSummary.Checked)
			{
				SelectedReportType = enums.eReportType.AgentSummary;
			}
			else if (rbEventTrace.Checked)
			{
				SelectedReportType = enums.eReportType.Trace;
			}

			// The report type must be set before the columns load, and devices are empty at this
			// point.
			LoadAvailableColumns();

		}

        private void wziardCtrl_Load(object sender, EventArgs e)
        {

        }
        private void groupingFilteredList_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            
        }

        # region "mGroupingFilteredList External event handlers"
        /// <summary>
        /// Clears the record filters when the search is reset
        /// </summary>
        /// <param name="aSender"></param>
        /// <param name="aArgs"></param>
        private void mGroupingFilteredList_SearchReset(object aSender, EventArgs aArgs)
        {
            ((TableDescriptor)(groupingFilteredList.Grid.Engine.TableDescriptor)).RecordFilters.Clear();
        }

        #endregion
    }
}
