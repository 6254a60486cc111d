/*
 * Shows a dialog with two grids, groups on the left and voice devices on the right, and collects
 * the keys of the chosen devices. Both grids are bound to an in-memory DataSet that links groups
 * and devices through an association table. The ApplicationData constructor fills the three tables
 * from voice-media queues and their group memberships, and SelectedDevices can then pre-check
 * devices. Checkbox clicks reach colSelected1_Click or colSelected2_Click through editor handlers
 * attached on Load. Those handlers, like Select All, keep m_deviceList and the Selected columns in
 * step and refresh the count label.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xceed.Editors;
using jaltaRen.Application.Data.Configuration;

namespace jaltaRen.WinForms.SoftPhone.Dialogs
{
	/// <summary>
	/// Select several Devices to build a Queue Condition.
	/// </summary>
	public class frmDeviceSelect : Form
	{
		#region Member Variables

		/// <summary>
		/// Holds the selected device keys and is what SelectedDevices returns. The grids' Selected
		/// columns only mirror it. The click and Select All handlers add a key only when it is
		/// absent.
		/// </summary>
		private readonly List<Guid> m_deviceList;

		private System.ComponentModel.IContainer components;
		private Xceed.Grid.GroupByRow groupByRow2;
		private Xceed.Grid.ColumnManagerRow columnManagerRow2;
		private Xceed.Grid.GridControl gridControlDevices;
		private Xceed.Grid.DataRow dataRowTemplate2;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.Label labelDevices;
		private System.Windows.Forms.Panel panelBottomRight;
		private System.Windows.Forms.Label labelNbDeviceSelected;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.CheckBox checkBoxSelectAll;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelLeft;
		private Xceed.Grid.GridControl gridControlDeviceGroup;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.GroupByRow groupByRow1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private System.Windows.Forms.Panel panelBottomLeft;
		private System.Windows.Forms.Label labelGroup;
		private System.Data.DataSet deviceData;
		private System.Data.DataTable tableDeviceGroups;
		private System.Data.DataColumn colGroupPKey;
		private System.Data.DataColumn colGroupSelected;
		private System.Data.DataColumn colGroupName;
		private System.Data.DataColumn colGroupMedia;
		private System.Data.DataColumn colGroupReporting;
		private System.Data.DataTable tableDevices;
		private System.Data.DataColumn colPKey;
		private System.Data.DataColumn colSelected;
		private System.Data.DataColumn colName;
		private System.Data.DataColumn colMedia;
		private System.Data.DataColumn colReporting;
		private System.Data.DataTable tableAssociations;
		private System.Data.DataColumn colFKGroup;
		private System.Data.DataColumn colFKDevice;
		private Xceed.Grid.DataBoundColumn colPKey1;
		private Xceed.Grid.DataBoundColumn colSelected1;
		private Xceed.Grid.DataBoundColumn colName1;
		private Xceed.Grid.DataBoundColumn colMedia1;
		private Xceed.Grid.DataBoundColumn colReporting1;
		private Xceed.Grid.DataCell celldataRowTemplate1PKey;
		private Xceed.Grid.DataCell celldataRowTemplate1Selected;
		private Xceed.Grid.DataCell celldataRowTemplate1Name;
		private Xceed.Grid.DataCell celldataRowTemplate1Media;
		private Xceed.Grid.DataCell celldataRowTemplate1Reporting;
		private Xceed.Grid.DataCell celldataRowTemplate1relDeviceGroups;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1PKey;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Selected;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Name;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Media;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Reporting;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1relDeviceGroups;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2PKey;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2Selected;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2Name;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2Media;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2Reporting;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2relDevices;
		private Xceed.Grid.DataBoundColumn colPKey2;
		private Xceed.Grid.DataBoundColumn colSelected2;
		private Xceed.Grid.DataBoundColumn colName2;
		private Xceed.Grid.DataBoundColumn colMedia2;
		private Xceed.Grid.DataBoundColumn colReporting2;
		private Xceed.Grid.DataCell celldataRowTemplate2PKey;
		private Xceed.Grid.DataCell celldataRowTemplate2Selected;
		private Xceed.Grid.DataCell celldataRowTemplate2Name;
		private Xceed.Grid.DataCell celldataRowTemplate2Media;
		private Xceed.Grid.DataCell celldataRowTemplate2Reporting;
		private Xceed.Grid.DataCell celldataRowTemplate2relDevices;
		private System.Windows.Forms.Label lblNbDeviceSelectedFormat;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2relDevices1;
		private Xceed.Grid.DataBoundColumn colrelDevices;
		private Xceed.Grid.DataCell celldataRowTemplate2relDevices1;
		private Xceed.Grid.DataBoundColumn colrelDeviceGroups;
		private Xceed.Grid.DataCell celldataRowTemplate1relDeviceGroups1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1relDeviceGroups1;

		#endregion

		#region Initialization

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aCccData">An enterprise dataset.</param>
		public frmDeviceSelect(ApplicationData aCccData) : this()
		{
			// Runs after this() has built the tables and relations, so every table, column and
			// constraint already exists here.
			foreach (ApplicationData.tblConfig_QueueRow voiceDevice in aCccData.tblConfig_Queue)
			{
				// Only queues whose node type is voice media become device rows; the Media column
				// takes the node's name.
				if (jaltaRen.BAL.MediaTypeHelper.IsVoiceMedia((jaltaRen.BAL.NodeTypes)voiceDevice.tblEnterpriseConfig_NodeRow.FKNodeType))
				{
					System.Data.DataRow deviceRow = tableDevices.NewRow();
					deviceRow[colPKey] = voiceDevice.Pkey;
					deviceRow[colReporting] = voiceDevice.Reporting;
					deviceRow[colName] = voiceDevice.Name;
					deviceRow[colMedia] = voiceDevice.tblEnterpriseConfig_NodeRow.Name;
					// Every device starts unchecked; SelectedDevices sets the flags for the keys
					// it is given.
					deviceRow[colSelected] = false;
					tableDevices.Rows.Add(deviceRow);

					foreach (ApplicationData.tblConfig_QueueGroupMembersRow member in voiceDevice.GettblConfig_QueueGroupMembersRows())
					{
						// A group shared by several devices is added once: later memberships find
						// the existing row by its primary key.
						System.Data.DataRow groupRow = tableDeviceGroups.Rows.Find(member.FKQueueGroup);
						if (groupRow == null)
						{
							groupRow = tableDeviceGroups.NewRow();
							groupRow[colGroupPKey] = member.FKQueueGroup;
							groupRow[colGroupReporting] = member.tblConfig_QueueGroupRow.Reporting;
							groupRow[colGroupName] = member.tblConfig_QueueGroupRow.Name;
							groupRow[colGroupSelected] = false;
							tableDeviceGroups.Rows.Add(groupRow);
						}

						// The key array follows the table's primary key order, FKGroup then
						// FKDevice. Checking first avoids the unique constraint rejecting a
						// repeated membership.
						if (tableAssociations.Rows.Find(new object[] { member.FKQueueGroup, member.FKQueue }) == null)
						{
							deviceRow = tableAssociations.NewRow();
							deviceRow[colFKGroup] = member.FKQueueGroup;
							deviceRow[colFKDevice] = member.FKQueue;
							tableAssociations.Rows.Add(deviceRow);
						}
					}
				}
			}
			
			// Leaves every loaded row in the Unchanged state, so later grid edits are the only
			// pending changes.
			deviceData.AcceptChanges();
		}

		/// <summary>
		/// InitializeComponent must run before updateSelectedDisplayNumber because it creates the
		/// labels, and the list must exist before the count is read.
		/// </summary>
		public frmDeviceSelect()
		{
			m_deviceList = new List<Guid>();

			InitializeComponent();

			updateSelectedDisplayNumber();
		}

		private void frmDeviceSelect_Load(object sender, EventArgs e)
		{			
			((Xceed.Grid.Column)colSelected1).CellEditorManager.ActivatingControl += CellEditorManager1_ActivatingControl;
			((Xceed.Grid.Column)colSelected2).CellEditorManager.ActivatingControl += CellEditorManager2_ActivatingControl;
		}

        /// <summary>
        /// Attached on Load so that each activation of the group grid's checkbox editor routes its
        /// clicks to colSelected1_Click.
        /// </summary>
        private void CellEditorManager1_ActivatingControl(object sender, Xceed.Grid.Editors.CellEditorEventArgs e)
        {
			// The handler is detached before it is added, so a reused editor control runs
			// colSelected1_Click once per click.
			e.Control.Click -= colSelected1_Click;
			e.Control.Click += colSelected1_Click;
		}

        /// <summary>
        /// Does the same for the device grid's checkbox editor, sending its clicks to
        /// colSelected2_Click.
        /// </summary>
        private void CellEditorManager2_ActivatingControl(object sender, Xceed.Grid.Editors.CellEditorEventArgs e)
		{
			e.Control.Click -= colSelected2_Click;
			e.Control.Click += colSelected2_Click;
		}

		private void colSelected2_Click(object sender, EventArgs e)
		{
			bool selected = ((WinCheckBox)sender).Checked;

			// The key comes from the hidden PKey column of the device grid's current row.
			System.Guid deviceKey = (Guid)((Xceed.Grid.CellRow)(Xceed.Grid.DataRow)  gridControlDevices.CurrentRow).Cells[colPKey2.FieldName].Value;

			if (selected)
			{
				if (!m_deviceList.Contains(deviceKey))
				{
					m_deviceList.Add(deviceKey);
				}
			}
			else
			{
				// Checking a device touches only the list. Unchecking one also clears the Selected
				// flag of every group that contains it.
				if (m_deviceList.Contains(deviceKey))
				{
					m_deviceList.Remove(deviceKey);

					System.Data.DataRow deviceRow = tableDevices.Rows.Find(deviceKey);
					// Relations[1] is relDevices, so this yields the device's association rows.
					// Relations[0] then leads from each association row back to its group.
					// Example: unchecking device D in groups G1 and G2 clears both groups, while
					// other devices in them stay selected.
					System.Data.DataRow[] groupRows = deviceRow.GetChildRows(deviceData.Relations[1]);
					foreach (System.Data.DataRow groupRow in groupRows)
					{
						groupRow.GetParentRow(deviceData.Relations[0])[colGroupSelected] = false;
					}
				}
			}

			updateSelectedDisplayNumber();
		}

		private void colSelected1_Click(object sender, EventArgs e)
		{
			bool selected = ((WinCheckBox)sender).Checked;

			System.Guid groupKey = (Guid)((Xceed.Grid.CellRow)(Xceed.Grid.DataRow)gridControlDeviceGroup.CurrentRow).Cells[colPKey1.FieldName].Value;
						
			System.Data.DataRow groupRow = tableDeviceGroups.Rows.Find(groupKey);
			// Relations[0] is relDeviceGroups, so these are the group's association rows, and
			// deviceRow holds an association row. Its FKDevice value locates the matching device.
			// Example: group G has devices A and B, and A is already listed. Checking G adds and
			// marks only B; unchecking G removes and unmarks both.
			System.Data.DataRow[] deviceRows = groupRow.GetChildRows(deviceData.Relations[0]);
			foreach(System.Data.DataRow deviceRow in deviceRows)
			{
				if (selected)
				{
					if (!m_deviceList.Contains((Guid)deviceRow[colFKDevice]))
					{
						m_deviceList.Add((Guid)deviceRow[colFKDevice]);
						tableDevices.Rows.Find(deviceRow[colFKDevice])[colSelected] = true;
					}
				}
				else
				{
					if (m_deviceList.Contains((Guid)deviceRow[colFKDevice]))
					{
						m_deviceList.Remove((Guid)deviceRow[colFKDevice]);
						tableDevices.Rows.Find(deviceRow[colFKDevice])[colSelected] = false;
					}
				}
			}
			
			updateSelectedDisplayNumber();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The getter returns the field itself, not a copy.
		/// </summary>
		public List<Guid> SelectedDevices
		{
			get { return m_deviceList; }
			set
			{
				m_deviceList.Clear();
				// A null value makes AddRange throw. Duplicate keys that exist in the table stay
				// in the list and are counted.
				m_deviceList.AddRange(value);

				foreach (Guid deviceKey in value)
				{
					System.Data.DataRow deviceRow = tableDevices.Rows.Find(deviceKey);
					if (deviceRow != null)
					{
						deviceRow[colSelected] = true;
					}
					else
					{
						// Keys with no device row in the table are dropped, so the list holds only
						// devices this dialog shows.
						m_deviceList.Remove(deviceKey);
					}
				}

				updateSelectedDisplayNumber();
			}
		}

		#endregion

		/// <summary>
		/// Update the number of selected device being displayed.
		/// </summary>
		private void updateSelectedDisplayNumber()
		{
			// The hidden label's text serves as the format string. With a format such as "{0}
			// selected" and three keys, the label reads "3 selected".
			labelNbDeviceSelected.Text = string.Format(this.lblNbDeviceSelectedFormat.Text, m_deviceList.Count);
		}

		/// <summary>
		/// Both grids' row templates send EditBegun here, and the edit is ended as soon as it
		/// begins.
		/// </summary>
		private void dataRowTemplate1_EditBegun(object sender, EventArgs e)
		{
			((Xceed.Grid.CellRow)(Xceed.Grid.DataRow)sender).EndEdit();
		}

		/// <summary>
		/// Writes the flags directly instead of going through the click handlers. Unchecking
		/// therefore empties the list of every device in the table.
		/// </summary>
		private void checkBoxSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			foreach (System.Data.DataRow groupRow in tableDeviceGroups.Rows)
			{
				groupRow[colGroupSelected] = checkBoxSelectAll.Checked;
			}

			foreach (System.Data.DataRow deviceRow in tableDevices.Rows)
			{
				deviceRow[colSelected] = checkBoxSelectAll.Checked;
				if (checkBoxSelectAll.Checked)
				{
					if (!m_deviceList.Contains((Guid)deviceRow[colPKey]))
					{
						m_deviceList.Add((Guid)deviceRow[colPKey]);
					}
				}
				else
				{
					if (m_deviceList.Contains((Guid)deviceRow[colPKey]))
					{
						m_deviceList.Remove((Guid)deviceRow[colPKey]);
					}
				}
			}

			updateSelectedDisplayNumber();
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The OK button already carries DialogResult.OK; resetting it to None keeps the dialog
			// open while no device is selected.
			if (m_deviceList.Count <= 0)
			{
				System.Windows.Forms.MessageBox.Show(RulesResources.QueueConditionInvalidMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				DialogResult = DialogResult.None;
			}
		}

        #region Dispose and Designer generated code

        protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	
		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the three tables, tblDeviceGroups, tblDevices and tblAssociations, and binds the
		/// two grids to the first two. The relations are added in the order relDeviceGroups,
		/// relDevices, which fixes the Relations[0] and Relations[1] indices the click handlers
		/// use. The foreign keys cascade, so removing a group or device removes its associations.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeviceSelect));
			this.groupByRow2 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow2relDevices1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow2PKey = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow2Selected = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow2Name = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow2Media = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow2Reporting = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow2relDevices = new Xceed.Grid.ColumnManagerCell();
			this.gridControlDevices = new Xceed.Grid.GridControl();
			this.colPKey2 = new Xceed.Grid.DataBoundColumn();
			this.colSelected2 = new Xceed.Grid.DataBoundColumn();
			this.colName2 = new Xceed.Grid.DataBoundColumn();
			this.colMedia2 = new Xceed.Grid.DataBoundColumn();
			this.colReporting2 = new Xceed.Grid.DataBoundColumn();
			this.colrelDevices = new Xceed.Grid.DataBoundColumn();
			this.dataRowTemplate2 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate2relDevices1 = new Xceed.Grid.DataCell();
			this.deviceData = new System.Data.DataSet();
			this.tableDeviceGroups = new System.Data.DataTable();
			this.colGroupPKey = new System.Data.DataColumn();
			this.colGroupSelected = new System.Data.DataColumn();
			this.colGroupName = new System.Data.DataColumn();
			this.colGroupMedia = new System.Data.DataColumn();
			this.colGroupReporting = new System.Data.DataColumn();
			this.tableDevices = new System.Data.DataTable();
			this.colPKey = new System.Data.DataColumn();
			this.colSelected = new System.Data.DataColumn();
			this.colName = new System.Data.DataColumn();
			this.colMedia = new System.Data.DataColumn();
			this.colReporting = new System.Data.DataColumn();
			this.tableAssociations = new System.Data.DataTable();
			this.colFKGroup = new System.Data.DataColumn();
			this.colFKDevice = new System.Data.DataColumn();
			this.celldataRowTemplate2PKey = new Xceed.Grid.DataCell();
			this.celldataRowTemplate2Selected = new Xceed.Grid.DataCell();
			this.celldataRowTemplate2Name = new Xceed.Grid.DataCell();
			this.celldataRowTemplate2Media = new Xceed.Grid.DataCell();
			this.celldataRowTemplate2Reporting = new Xceed.Grid.DataCell();
			this.celldataRowTemplate2relDevices = new Xceed.Grid.DataCell();
			this.panelTop = new System.Windows.Forms.Panel();
			this.panelRight = new System.Windows.Forms.Panel();
			this.labelDevices = new System.Windows.Forms.Label();
			this.panelBottomRight = new System.Windows.Forms.Panel();
			this.lblNbDeviceSelectedFormat = new System.Windows.Forms.Label();
			this.labelNbDeviceSelected = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.gridControlDeviceGroup = new Xceed.Grid.GridControl();
			this.colPKey1 = new Xceed.Grid.DataBoundColumn();
			this.colSelected1 = new Xceed.Grid.DataBoundColumn();
			this.colName1 = new Xceed.Grid.DataBoundColumn();
			this.colMedia1 = new Xceed.Grid.DataBoundColumn();
			this.colReporting1 = new Xceed.Grid.DataBoundColumn();
			this.colrelDeviceGroups = new Xceed.Grid.DataBoundColumn();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1relDeviceGroups1 = new Xceed.Grid.DataCell();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1relDeviceGroups1 = new Xceed.Grid.ColumnManagerCell();
			this.panelBottomLeft = new System.Windows.Forms.Panel();
			this.labelGroup = new System.Windows.Forms.Label();
			this.celldataRowTemplate1PKey = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Selected = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Name = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Media = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Reporting = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1relDeviceGroups = new Xceed.Grid.DataCell();
			this.cellcolumnManagerRow1PKey = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Selected = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Name = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Media = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Reporting = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1relDeviceGroups = new Xceed.Grid.ColumnManagerCell();
			((System.ComponentModel.ISupportInitialize)this.columnManagerRow2).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlDevices)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deviceData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tableDeviceGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tableDevices)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tableAssociations)).BeginInit();
			this.panelTop.SuspendLayout();
			this.panelRight.SuspendLayout();
			this.panelBottomRight.SuspendLayout();
			this.panelLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlDeviceGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupByRow2
			// 
            this.groupByRow2.Visible = false;
            // 
			// columnManagerRow2
			// 
			this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2relDevices1);
			// 
			// cellcolumnManagerRow2relDevices1
			// 
			this.cellcolumnManagerRow2relDevices1.Initialize("relDevices");
			// 
			// gridControlDevices
			// 
			this.gridControlDevices.Columns.Add(this.colPKey2);
			this.gridControlDevices.Columns.Add(this.colSelected2);
			this.gridControlDevices.Columns.Add(this.colName2);
			this.gridControlDevices.Columns.Add(this.colMedia2);
			this.gridControlDevices.Columns.Add(this.colReporting2);
			this.gridControlDevices.Columns.Add(this.colrelDevices);
			this.gridControlDevices.DataMember = "tblDevices";
			this.gridControlDevices.DataRowTemplate = this.dataRowTemplate2;
			this.gridControlDevices.DataSource = this.deviceData;
			resources.ApplyResources(this.gridControlDevices, "gridControlDevices");
			this.gridControlDevices.FixedColumnSplitter.Visible = false;
			this.gridControlDevices.FixedHeaderRows.Add(this.groupByRow2);
			this.gridControlDevices.FixedHeaderRows.Add(this.columnManagerRow2);
			this.gridControlDevices.Name = "gridControlDevices";
			this.gridControlDevices.RowSelectorPane.AllowRowResize = false;
			this.gridControlDevices.RowSelectorPane.Visible = false;
			this.gridControlDevices.SingleClickEdit = true;
			// 
			// colPKey2
			// 
			resources.ApplyResources(this.colPKey2, "colPKey2");
			this.colPKey2.Visible = false;
			this.colPKey2.Initialize("PKey");
			// 
			// colSelected2
			// 
			resources.ApplyResources(this.colSelected2, "colSelected2");
			this.colSelected2.Initialize("Selected");
			// 
			// colName2
			// 
			this.colName2.ReadOnly = true;
			resources.ApplyResources(this.colName2, "colName2");
			this.colName2.Initialize("Name");
			// 
			// colMedia2
			// 
			this.colMedia2.ReadOnly = true;
			resources.ApplyResources(this.colMedia2, "colMedia2");
			this.colMedia2.Initialize("Media");
			// 
			// colReporting2
			// 
			this.colReporting2.ReadOnly = true;
			resources.ApplyResources(this.colReporting2, "colReporting2");
			this.colReporting2.Initialize("Reporting");
			// 
			// colrelDevices
			// 
			resources.ApplyResources(this.colrelDevices, "colrelDevices");
			this.colrelDevices.Initialize("relDevices");
			// 
			// dataRowTemplate2
			// 
			this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2relDevices1);
			this.dataRowTemplate2.EditBegun += new System.EventHandler(this.dataRowTemplate1_EditBegun);
			// 
			// celldataRowTemplate2relDevices1
			// 
			this.celldataRowTemplate2relDevices1.Initialize("relDevices");
			// 
			// deviceData
			// 
			this.deviceData.DataSetName = "DeviceSelectionDateSet";
			this.deviceData.Relations.AddRange(new System.Data.DataRelation[] {
            new System.Data.DataRelation("relDeviceGroups", "tblDeviceGroups", "tblAssociations", new string[] {
                                "PKey"}, new string[] {
                                "FKGroup"}, false),
            new System.Data.DataRelation("relDevices", "tblDevices", "tblAssociations", new string[] {
                                "PKey"}, new string[] {
                                "FKDevice"}, false)});
			this.deviceData.Tables.AddRange(new System.Data.DataTable[] {
            this.tableDeviceGroups,
            this.tableDevices,
            this.tableAssociations});
			// 
			// tableDeviceGroups
			// 
			this.tableDeviceGroups.Columns.AddRange(new System.Data.DataColumn[] {
            this.colGroupPKey,
            this.colGroupSelected,
            this.colGroupName,
            this.colGroupMedia,
            this.colGroupReporting});
			this.tableDeviceGroups.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                                "PKey"}, true)});
			this.tableDeviceGroups.PrimaryKey = new System.Data.DataColumn[] {
        this.colGroupPKey};
			this.tableDeviceGroups.TableName = "tblDeviceGroups";
			// 
			// colGroupPKey
			// 
			this.colGroupPKey.AllowDBNull = false;
			this.colGroupPKey.ColumnName = "PKey";
			this.colGroupPKey.DataType = typeof(System.Guid);
			// 
			// colGroupSelected
			// 
			this.colGroupSelected.ColumnName = "Selected";
			this.colGroupSelected.DataType = typeof(bool);
			// 
			// colGroupName
			// 
			this.colGroupName.ColumnName = "Name";
			// 
			// colGroupMedia
			// 
			this.colGroupMedia.ColumnName = "Media";
			// 
			// colGroupReporting
			// 
			this.colGroupReporting.ColumnName = "Reporting";
			// 
			// tableDevices
			// 
			this.tableDevices.Columns.AddRange(new System.Data.DataColumn[] {
            this.colPKey,
            this.colSelected,
            this.colName,
            this.colMedia,
            this.colReporting});
			this.tableDevices.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                                "PKey"}, true)});
			this.tableDevices.PrimaryKey = new System.Data.DataColumn[] {
        this.colPKey};
			this.tableDevices.TableName = "tblDevices";
			// 
			// colPKey
			// 
			this.colPKey.AllowDBNull = false;
			this.colPKey.ColumnName = "PKey";
			this.colPKey.DataType = typeof(System.Guid);
			// 
			// colSelected
			// 
			this.colSelected.ColumnName = "Selected";
			this.colSelected.DataType = typeof(bool);
			// 
			// colName
			// 
			this.colName.ColumnName = "Name";
			// 
			// colMedia
			// 
			this.colMedia.ColumnName = "Media";
			// 
			// colReporting
			// 
			this.colReporting.ColumnName = "Reporting";
			// 
			// tableAssociations
			// 
			this.tableAssociations.Columns.AddRange(new System.Data.DataColumn[] {
            this.colFKGroup,
            this.colFKDevice});
			this.tableAssociations.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                                "FKGroup",
                                "FKDevice"}, true),
            new System.Data.ForeignKeyConstraint("relDeviceGroups", "tblDeviceGroups", new string[] {
                                "PKey"}, new string[] {
                                "FKGroup"}, System.Data.AcceptRejectRule.None, System.Data.Rule.Cascade, System.Data.Rule.Cascade),
            new System.Data.ForeignKeyConstraint("relDevices", "tblDevices", new string[] {
                                "PKey"}, new string[] {
                                "FKDevice"}, System.Data.AcceptRejectRule.None, System.Data.Rule.Cascade, System.Data.Rule.Cascade)});
			this.tableAssociations.PrimaryKey = new System.Data.DataColumn[] {
        this.colFKGroup,
        this.colFKDevice};
			this.tableAssociations.TableName = "tblAssociations";
			// 
			// colFKGroup
			// 
			this.colFKGroup.AllowDBNull = false;
			this.colFKGroup.ColumnName = "FKGroup";
			this.colFKGroup.DataType = typeof(System.Guid);
			// 
			// colFKDevice
			// 
			this.colFKDevice.AllowDBNull = false;
			this.colFKDevice.ColumnName = "FKDevice";
			this.colFKDevice.DataType = typeof(System.Guid);
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.panelTop.Controls.Add(this.panelRight);
			this.panelTop.Controls.Add(this.splitter1);
			this.panelTop.Controls.Add(this.panelLeft);
			resources.ApplyResources(this.panelTop, "panelTop");
			this.panelTop.Name = "panelTop";
			// 
			// panelRight
			// 
			this.panelRight.BackColor = System.Drawing.SystemColors.Control;
			this.panelRight.Controls.Add(this.gridControlDevices);
			this.panelRight.Controls.Add(this.labelDevices);
			this.panelRight.Controls.Add(this.panelBottomRight);
			resources.ApplyResources(this.panelRight, "panelRight");
			this.panelRight.Name = "panelRight";
			// 
			// labelDevices
			// 
			resources.ApplyResources(this.labelDevices, "labelDevices");
			this.labelDevices.Name = "labelDevices";
			// 
			// panelBottomRight
			// 
			this.panelBottomRight.BackColor = System.Drawing.SystemColors.Control;
			this.panelBottomRight.Controls.Add(this.lblNbDeviceSelectedFormat);
			this.panelBottomRight.Controls.Add(this.labelNbDeviceSelected);
			this.panelBottomRight.Controls.Add(this.buttonCancel);
			this.panelBottomRight.Controls.Add(this.buttonOK);
			this.panelBottomRight.Controls.Add(this.checkBoxSelectAll);
			resources.ApplyResources(this.panelBottomRight, "panelBottomRight");
			this.panelBottomRight.Name = "panelBottomRight";
			// 
			// lblNbDeviceSelectedFormat
			// 
			resources.ApplyResources(this.lblNbDeviceSelectedFormat, "lblNbDeviceSelectedFormat");
			this.lblNbDeviceSelectedFormat.Name = "lblNbDeviceSelectedFormat";
			// 
			// labelNbDeviceSelected
			// 
			resources.ApplyResources(this.labelNbDeviceSelected, "labelNbDeviceSelected");
			this.labelNbDeviceSelected.Name = "labelNbDeviceSelected";
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// checkBoxSelectAll
			// 
            resources.ApplyResources(this.checkBoxSelectAll, "checkBoxSelectAll");
            this.checkBoxSelectAll.Name = "checkBoxSelectAll";
			this.checkBoxSelectAll.UseVisualStyleBackColor = true;
			this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSelectAll_CheckedChanged);
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Name = "splitter1";
			this.splitter1.TabStop = false;
			// 
			// panelLeft
			// 
			this.panelLeft.BackColor = System.Drawing.SystemColors.Control;
			this.panelLeft.Controls.Add(this.gridControlDeviceGroup);
			this.panelLeft.Controls.Add(this.panelBottomLeft);
			this.panelLeft.Controls.Add(this.labelGroup);
			resources.ApplyResources(this.panelLeft, "panelLeft");
			this.panelLeft.Name = "panelLeft";
			// 
			// gridControlDeviceGroup
			// 
			this.gridControlDeviceGroup.Columns.Add(this.colPKey1);
			this.gridControlDeviceGroup.Columns.Add(this.colSelected1);
			this.gridControlDeviceGroup.Columns.Add(this.colName1);
			this.gridControlDeviceGroup.Columns.Add(this.colMedia1);
			this.gridControlDeviceGroup.Columns.Add(this.colReporting1);
			this.gridControlDeviceGroup.Columns.Add(this.colrelDeviceGroups);
			this.gridControlDeviceGroup.DataMember = "tblDeviceGroups";
			this.gridControlDeviceGroup.DataRowTemplate = this.dataRowTemplate1;
			this.gridControlDeviceGroup.DataSource = this.deviceData;
			resources.ApplyResources(this.gridControlDeviceGroup, "gridControlDeviceGroup");
			this.gridControlDeviceGroup.FixedColumnSplitter.Visible = false;
			this.gridControlDeviceGroup.FixedHeaderRows.Add(this.groupByRow1);
			this.gridControlDeviceGroup.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridControlDeviceGroup.Name = "gridControlDeviceGroup";
			this.gridControlDeviceGroup.RowSelectorPane.AllowRowResize = false;
			this.gridControlDeviceGroup.RowSelectorPane.Visible = false;
			this.gridControlDeviceGroup.SingleClickEdit = true;
			// 
			// colPKey1
			// 
			resources.ApplyResources(this.colPKey1, "colPKey1");
			this.colPKey1.Visible = false;
			this.colPKey1.Initialize("PKey");
			// 
			// colSelected1
			// 
			resources.ApplyResources(this.colSelected1, "colSelected1");
			this.colSelected1.Initialize("Selected");
			// 
			// colName1
			// 
			this.colName1.ReadOnly = true;
			resources.ApplyResources(this.colName1, "colName1");
			this.colName1.Initialize("Name");
			// 
			// colMedia1
			// 
			this.colMedia1.ReadOnly = true;
			resources.ApplyResources(this.colMedia1, "colMedia1");
			this.colMedia1.Visible = false;
			this.colMedia1.Initialize("Media");
			// 
			// colReporting1
			// 
			this.colReporting1.ReadOnly = true;
			resources.ApplyResources(this.colReporting1, "colReporting1");
			this.colReporting1.Initialize("Reporting");
			// 
			// colrelDeviceGroups
			// 
			resources.ApplyResources(this.colrelDeviceGroups, "colrelDeviceGroups");
			this.colrelDeviceGroups.Initialize("relDeviceGroups");
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1relDeviceGroups1);
			this.dataRowTemplate1.EditBegun += new System.EventHandler(this.dataRowTemplate1_EditBegun);
			// 
			// celldataRowTemplate1relDeviceGroups1
			// 
			this.celldataRowTemplate1relDeviceGroups1.Initialize("relDeviceGroups");
			// 
			// groupByRow1
			// 
            this.groupByRow1.Visible = false;
            // 
			// columnManagerRow1
			// 
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1relDeviceGroups1);
			// 
			// cellcolumnManagerRow1relDeviceGroups1
			// 
			this.cellcolumnManagerRow1relDeviceGroups1.Initialize("relDeviceGroups");
			// 
			// panelBottomLeft
			// 
			this.panelBottomLeft.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.panelBottomLeft, "panelBottomLeft");
			this.panelBottomLeft.Name = "panelBottomLeft";
			// 
			// labelGroup
			// 
			resources.ApplyResources(this.labelGroup, "labelGroup");
			this.labelGroup.Name = "labelGroup";
			// 
			// frmDeviceSelect
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.panelTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDeviceSelect";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmDeviceSelect_Load);
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlDevices)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deviceData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tableDeviceGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tableDevices)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tableAssociations)).EndInit();
			this.panelTop.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			this.panelRight.PerformLayout();
			this.panelBottomRight.ResumeLayout(false);
			this.panelBottomRight.PerformLayout();
			this.panelLeft.ResumeLayout(false);
			this.panelLeft.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlDeviceGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.ResumeLayout(false);

		}
		
		#endregion

        #endregion
    }
}
