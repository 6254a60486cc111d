/*
 * Shows a modal dialog where the user picks a phone extension from a grid of selectable devices
 * and chooses softphone or hardphone. On load, the controller's data is copied into the form's two
 * data sets and the grid is bound through DeviceSelectionHelper. The grid is then regrouped. Each
 * regroup calls QueryGroupKeys for every row, which puts the row into a true or a false group.
 * GroupingUpdated then hides the false group. The filter box and the "show all" check box both
 * start a regroup, and OK stays enabled only while a row is selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.Application.Data.Configuration;
using Xceed.Grid;
using Xceed.Grid.Editors;

namespace jaltaRen.WinForms.SoftPhone
{
	/// <summary>
	/// Summary description for frmExtSelect.
	/// </summary>
	public class frmExtSelect : System.Windows.Forms.Form
	{
		private readonly SoftPhoneController m_controller;
		private ApplicationData dsCccData;
		private Xceed.Grid.GridControl gridExtension;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.GroupByRow groupByRow1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.Group filterGroup;
		private Xceed.Grid.GroupManagerRow groupManagerRow1;


		/// <summary>
		/// The controller's own data set, used directly for membership and node lookups in
		/// QueryGroupKeys; dsCccData is only a merged copy of the same data.
		/// </summary>
		private readonly ApplicationData mDSCCC;

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox txtFilter;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox cbRembemberExtension;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox cbShowAllExtensions;
		private System.Windows.Forms.RadioButton rbHardphone;
		private System.Windows.Forms.RadioButton rbSoftphone;
		private System.Windows.Forms.Button btnSoftphoneSettings;
		/// <summary>
		/// The grid's DataSource; the grid is bound to this exact instance, so it must be refilled
		/// and never replaced.
		/// </summary>
		private SoftPhoneConfigData phoneConfigData;

		private readonly DeviceSelectionHelper mDeviceSelectionHelper;
		private System.Windows.Forms.TableLayoutPanel tableButtons;
		private System.Windows.Forms.TableLayoutPanel tableSettings;
		private System.Windows.Forms.TableLayoutPanel tableBottom;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private DataBoundColumn colID;
		private DataBoundColumn colMediaServerName;
		private DataBoundColumn colDialable;
		private DataBoundColumn colName;
		private DataBoundColumn colExternalHotDeskingType;
		private DataBoundColumn colReporting;
		private DataBoundColumn colFKNode;
		private DataBoundColumn colIsRealTime;
		private DataCell celldataRowTemplate1ID;
		private DataCell celldataRowTemplate1MediaServerName;
		private DataCell celldataRowTemplate1Dialable;
		private DataCell celldataRowTemplate1Name;
		private DataCell celldataRowTemplate1ExternalHotDeskingType;
		private DataCell celldataRowTemplate1Reporting;
		private DataCell celldataRowTemplate1FKNode;
		private DataCell celldataRowTemplate1IsRealTime;
		private ColumnManagerCell cellcolumnManagerRow1ID;
		private ColumnManagerCell cellcolumnManagerRow1MediaServerName;
		private ColumnManagerCell cellcolumnManagerRow1Dialable;
		private ColumnManagerCell cellcolumnManagerRow1Name;
		private ColumnManagerCell cellcolumnManagerRow1ExternalHotDeskingType;
		private ColumnManagerCell cellcolumnManagerRow1Reporting;
		private ColumnManagerCell cellcolumnManagerRow1FKNode;
		private ColumnManagerCell cellcolumnManagerRow1IsRealTime;

		public frmExtSelect(SoftPhoneController controller)
		{
			m_controller = controller;
			// Taken before InitializeComponent because it comes from the controller, not from the
			// designer-built data sets.
			mDSCCC = m_controller.SoftPhoneState.GetCccDataAdapter().Data;

			InitializeComponent();

			// Turns off constraint checks on the form's copy, so the Merge in Load accepts the
			// controller's rows without constraint checking.
			dsCccData.EnforceConstraints = false;
			// Must follow InitializeComponent, because the helper receives the controls and the
			// phoneConfigData instance built there.
			mDeviceSelectionHelper = new DeviceSelectionHelper(phoneConfigData, gridExtension, controller, rbSoftphone, btnSoftphoneSettings, cbShowAllExtensions);



		}

		public Guid SelectedExtension
		{
			get 
			{
				// Reads the ID cell of the first selected row, so it needs a selection;
				// SelectionMode.One allows at most one.
				return (Guid)((DataRow)gridExtension.SelectedRows[0]).Cells[phoneConfigData.tblSelectableDevices.IDColumn.ColumnName].Value;
			}
		}

		public ExternalHotDeskingType ExternalHotDeskingType
		{
			get
			{
				return (ExternalHotDeskingType)((DataRow)gridExtension.SelectedRows[0]).Cells[phoneConfigData.tblSelectableDevices.ExternalHotDeskingTypeColumn.ColumnName].Value;
			}
		}

		public bool RememberExtension
		{
			get
			{
				return this.cbRembemberExtension.Checked;
			}
			set
			{
				cbRembemberExtension.Checked = value;
			}
		}

		public bool IsSoftphone
		{
			get
			{
				return rbSoftphone.Checked;
			}
			set
			{
				// Checking rbHardphone unchecks rbSoftphone, because both share the tableSettings
				// container.
				if (value)
					rbSoftphone.Checked = true;
				else
					rbHardphone.Checked = true;
			}
		}

		public jaltaRen.WinForms.SoftPhone.SoftPhoneController SoftPhoneController
		{
			get {return m_controller; }
		}


		private void frmExtSelect_Load(object sender, System.EventArgs e)
		{
			Guid empID = m_controller.LoggedInEmployeeID;
			// The softphone option is disabled only when an employee is logged in and the state
			// forbids softphone use; with Guid.Empty it stays enabled.
			if(empID != Guid.Empty && !m_controller.SoftPhoneState.CanUseSoftphone())
			{
				rbSoftphone.Enabled = btnSoftphoneSettings.Enabled = false;
				m_controller.SoftPhoneState.IsSoftphone = false;
			}

            cbRembemberExtension.Visible = !m_controller.IsPublicProfile();

            ApplicationData dsCCC = m_controller.SoftPhoneState.GetCccDataAdapter().Data;
            // Clearing first keeps rows from an earlier load from lingering alongside the merged
            // ones.
            this.dsCccData.Clear();
            this.dsCccData.Merge(dsCCC);

            // Shows the node name in the FKNode column instead of the raw Guid. It looks up names
            // in the controller's node table.
            GridComboBox co1 = new GridComboBox { DataSource = dsCCC.tblEnterpriseConfig_Node, DisplayMember = dsCCC.tblEnterpriseConfig_Node.NameColumn.ColumnName, ValueMember = dsCCC.tblEnterpriseConfig_Node.PkeyColumn.ColumnName };
             colFKNode.CellViewer = co1; 

					// This refills the set created in InitializeComponent in place, since the grid
					// and the helper were already given that instance.
					if(m_controller.SoftPhoneState.ConfigData != null)
				{
					phoneConfigData.Clear();
					phoneConfigData.Merge(m_controller.SoftPhoneState.ConfigData);
					// Marks the merged rows as unchanged, so the copy holds no pending edits.
					phoneConfigData.AcceptChanges();
				}

			// The rebind must come before UpdateGrouping, so that grouping runs over the current
			// rows.
			mDeviceSelectionHelper.GridExtensionSetDataBinding();
			gridExtension.UpdateGrouping();
		}

		private void cbShowAllExtensions_CheckedChanged(object sender, System.EventArgs e)
		{
			// The check box changes both the helper's binding and the realtime branch in
			// QueryGroupKeys, so both steps are repeated.
			mDeviceSelectionHelper.GridExtensionSetDataBinding();
			gridExtension.UpdateGrouping();
		}

		private void gridExtension_GroupingUpdated(object sender, System.EventArgs e)
		{
			foreach(Group g in gridExtension.Groups)
			{				
					// Group keys are the eligibility booleans set in QueryGroupKeys. For example,
					// a group keyed false is hidden, which leaves only eligible rows visible.
					g.Visible = Convert.ToBoolean(g.Key);
			}
		}

		private void txtFilter_TextChanged(object sender, System.EventArgs e)
		{
			// Regroups on every keystroke, so the Reporting prefix filter applies as the user
			// types.
			gridExtension.UpdateGrouping();
		}

		private void btnSoftphoneSettings_Click(object sender, System.EventArgs e)
		{
			jaltaRen.WinForms.SoftPhone.frmSoftphoneOptions dlg = new frmSoftphoneOptions();
			dlg.RegistrationCode = m_controller.SoftPhoneState.SoftphoneRegistrationCode;
			dlg.ReplacementCode = m_controller.SoftPhoneState.SoftphoneReplacementCode;
			dlg.UseQoS = m_controller.SoftPhoneState.SoftphoneUseQoS;
			dlg.NicIPAddress = m_controller.SoftPhoneState.NiCAddressUsed;

			// Settings are written back only on OK; Cancel leaves the state untouched.
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				m_controller.SoftPhoneState.SoftphoneRegistrationCode = dlg.RegistrationCode;
				m_controller.SoftPhoneState.SoftphoneReplacementCode = dlg.ReplacementCode;
				m_controller.SoftPhoneState.SoftphoneUseQoS = dlg.UseQoS;
				m_controller.SoftPhoneState.NiCAddressUsed = dlg.NicIPAddress;
			}
			dlg.Dispose();
		}

		private void gridExtension_QueryGroupKeys( object sender, QueryGroupKeysEventArgs e )
		{
			// Assumes FKNode and IsRealTime hold values, since both are unboxed directly.
			Guid fkNode = (Guid)e.DataRow.Cells[colFKNode.FieldName].Value;
			bool eligible = false;
			bool isRealtime = (bool)e.DataRow.Cells[colIsRealTime.FieldName].Value;

			// Prefix match on Reporting against the trimmed filter. For example, " 12 " becomes
			// "12", which matches "1234" but not "4123". An empty filter matches every row.
			if(e.DataRow.Cells[colReporting.FieldName].Value.ToString().StartsWith(txtFilter.Text.Trim()))
			{
				// Agent rows pass without further checks. Other rows pass only if they are
				// realtime while "show all" is checked, or if the logged-in employee is a member
				// of that extension.
				if(
					(ExternalHotDeskingType)((DataRow)e.DataRow).Cells[phoneConfigData.tblSelectableDevices.ExternalHotDeskingTypeColumn.ColumnName].Value == jaltaRen.WinForms.SoftPhone.ExternalHotDeskingType.Agent ||
					(
					(isRealtime && this.cbShowAllExtensions.Checked) ||
                     mDSCCC.tblConfig_EmployeeExtensionMembers.FindByFKEmployeeFKExtension(m_controller.LoggedInEmployeeID, (Guid)((DataRow)e.DataRow).Cells[phoneConfigData.tblSelectableDevices.IDColumn.ColumnName].Value) != null)
				)
				{
                    // Expects FKNode to exist in the controller's node table. Only device, agent
                    // and position nodes count as eligible.
                    var node = mDSCCC.tblEnterpriseConfig_Node.FindByPkey(fkNode);
                    var nodeType = node.FKNodeType;
					// type 16 is device
					// type 5  is agents
					// type 15 is position
					eligible = nodeType == (int)MainTree.NodeTypes.Device || nodeType == (int)MainTree.NodeTypes.Agent || nodeType == (int)MainTree.NodeTypes.Position;
				}
			}

			// Ineligible rows cannot become current. GroupKeys[0] places the row in the true or
			// false group.
			e.DataRow.CanBeCurrent = eligible;
			e.GroupKeys[0] = eligible;
			
		}

		private void gridExtension_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			// Keeps OK disabled without a selection, which protects the SelectedRows[0] reads in
			// the properties.
			btnOK.Enabled = gridExtension.SelectedRows.Count > 0;
		}


		#region Windows Form Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		/// <summary>
		/// Binds the grid to tblSelectableDevices with one group template whose key comes from
		/// QueryGroupKeys, hides the group-by and group header rows, and wires the grid, filter,
		/// check box and settings events.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExtSelect));
			this.dsCccData = new ApplicationData ();
			this.gridExtension = new Xceed.Grid.GridControl();
			this.colID = new Xceed.Grid.DataBoundColumn();
			this.colMediaServerName = new Xceed.Grid.DataBoundColumn();
			this.colDialable = new Xceed.Grid.DataBoundColumn();
			this.colName = new Xceed.Grid.DataBoundColumn();
			this.colExternalHotDeskingType = new Xceed.Grid.DataBoundColumn();
			this.colReporting = new Xceed.Grid.DataBoundColumn();
			this.colFKNode = new Xceed.Grid.DataBoundColumn();
			this.colIsRealTime = new Xceed.Grid.DataBoundColumn();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1ID = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1MediaServerName = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Dialable = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Name = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1ExternalHotDeskingType = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Reporting = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1FKNode = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1IsRealTime = new Xceed.Grid.DataCell();
			this.phoneConfigData = new SoftPhoneConfigData ();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1ID = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1MediaServerName = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Dialable = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Name = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1ExternalHotDeskingType = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Reporting = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1FKNode = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1IsRealTime = new Xceed.Grid.ColumnManagerCell();
			this.filterGroup = new Xceed.Grid.Group();
			this.groupManagerRow1 = new Xceed.Grid.GroupManagerRow();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.txtFilter = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbRembemberExtension = new System.Windows.Forms.CheckBox();
			this.cbShowAllExtensions = new System.Windows.Forms.CheckBox();
			this.rbHardphone = new System.Windows.Forms.RadioButton();
			this.rbSoftphone = new System.Windows.Forms.RadioButton();
			this.btnSoftphoneSettings = new System.Windows.Forms.Button();
			this.tableButtons = new System.Windows.Forms.TableLayoutPanel();
			this.tableSettings = new System.Windows.Forms.TableLayoutPanel();
			this.tableBottom = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.dsCccData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridExtension)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.phoneConfigData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.tableButtons.SuspendLayout();
			this.tableSettings.SuspendLayout();
			this.tableBottom.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dsCccData
			// 
			this.dsCccData.DataSetName = "DSCCC";
			this.dsCccData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// gridExtension
			// 
			this.gridExtension.Columns.Add(this.colID);
			this.gridExtension.Columns.Add(this.colMediaServerName);
			this.gridExtension.Columns.Add(this.colDialable);
			this.gridExtension.Columns.Add(this.colName);
			this.gridExtension.Columns.Add(this.colExternalHotDeskingType);
			this.gridExtension.Columns.Add(this.colReporting);
			this.gridExtension.Columns.Add(this.colFKNode);
			this.gridExtension.Columns.Add(this.colIsRealTime);
			this.gridExtension.DataMember = "tblSelectableDevices";
			this.gridExtension.DataRowTemplate = this.dataRowTemplate1;
			this.gridExtension.DataSource = this.phoneConfigData;
			this.gridExtension.FixedHeaderRows.Add(this.groupByRow1);
			this.gridExtension.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridExtension.GroupTemplates.Add(this.filterGroup);
			resources.ApplyResources(this.gridExtension, "gridExtension");
			this.gridExtension.Name = "gridExtension";
			// 
			// 
			// 
			this.gridExtension.RowSelectorPane.AllowRowResize = false;
			this.gridExtension.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.gridExtension.SelectedRowsChanged += new System.EventHandler(this.gridExtension_SelectedRowsChanged);
			this.gridExtension.QueryGroupKeys += new Xceed.Grid.QueryGroupKeysEventHandler(this.gridExtension_QueryGroupKeys);
			this.gridExtension.GroupingUpdated += new System.EventHandler(this.gridExtension_GroupingUpdated);
			// 
			// colID
			// 
			resources.ApplyResources(this.colID, "colID");
			this.colID.Initialize("ID");
			// 
			// colMediaServerName
			// 
			resources.ApplyResources(this.colMediaServerName, "colMediaServerName");
			this.colMediaServerName.Initialize("MediaServerName");
			// 
			// colDialable
			// 
			resources.ApplyResources(this.colDialable, "colDialable");
			this.colDialable.Initialize("Dialable");
			// 
			// colName
			// 
			resources.ApplyResources(this.colName, "colName");
			this.colName.Initialize("Name");
			// 
			// colExternalHotDeskingType
			// 
			resources.ApplyResources(this.colExternalHotDeskingType, "colExternalHotDeskingType");
			this.colExternalHotDeskingType.Initialize("ExternalHotDeskingType");
			// 
			// colReporting
			// 
			resources.ApplyResources(this.colReporting, "colReporting");
			this.colReporting.Initialize("Reporting");
			// 
			// colFKNode
			// 
			resources.ApplyResources(this.colFKNode, "colFKNode");
			this.colFKNode.Initialize("FKNode");
			// 
			// colIsRealTime
			// 
			resources.ApplyResources(this.colIsRealTime, "colIsRealTime");
			this.colIsRealTime.Initialize("IsRealTime");
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1ID);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1MediaServerName);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Dialable);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Name);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1ExternalHotDeskingType);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Reporting);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1FKNode);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1IsRealTime);
			// 
			// celldataRowTemplate1ID
			// 
			this.celldataRowTemplate1ID.Initialize("ID");
			// 
			// celldataRowTemplate1MediaServerName
			// 
			this.celldataRowTemplate1MediaServerName.Initialize("MediaServerName");
			// 
			// celldataRowTemplate1Dialable
			// 
			this.celldataRowTemplate1Dialable.Initialize("Dialable");
			// 
			// celldataRowTemplate1Name
			// 
			this.celldataRowTemplate1Name.Initialize("Name");
			// 
			// celldataRowTemplate1ExternalHotDeskingType
			// 
			this.celldataRowTemplate1ExternalHotDeskingType.Initialize("ExternalHotDeskingType");
			// 
			// celldataRowTemplate1Reporting
			// 
			this.celldataRowTemplate1Reporting.Initialize("Reporting");
			// 
			// celldataRowTemplate1FKNode
			// 
			this.celldataRowTemplate1FKNode.Initialize("FKNode");
			// 
			// celldataRowTemplate1IsRealTime
			// 
			this.celldataRowTemplate1IsRealTime.Initialize("IsRealTime");
			// 
			// phoneConfigData
			// 
			this.phoneConfigData.DataSetName = "SoftPhoneConfigData";
			this.phoneConfigData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// 
			// 
			this.groupByRow1.Visible = false;
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1ID);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1MediaServerName);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Dialable);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Name);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1ExternalHotDeskingType);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Reporting);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1FKNode);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1IsRealTime);
			// 
			// cellcolumnManagerRow1ID
			// 
			this.cellcolumnManagerRow1ID.Initialize("ID");
			// 
			// cellcolumnManagerRow1MediaServerName
			// 
			this.cellcolumnManagerRow1MediaServerName.Initialize("MediaServerName");
			// 
			// cellcolumnManagerRow1Dialable
			// 
			this.cellcolumnManagerRow1Dialable.Initialize("Dialable");
			// 
			// cellcolumnManagerRow1Name
			// 
			this.cellcolumnManagerRow1Name.Initialize("Name");
			// 
			// cellcolumnManagerRow1ExternalHotDeskingType
			// 
			this.cellcolumnManagerRow1ExternalHotDeskingType.Initialize("ExternalHotDeskingType");
			// 
			// cellcolumnManagerRow1Reporting
			// 
			this.cellcolumnManagerRow1Reporting.Initialize("Reporting");
			// 
			// cellcolumnManagerRow1FKNode
			// 
			this.cellcolumnManagerRow1FKNode.Initialize("FKNode");
			// 
			// cellcolumnManagerRow1IsRealTime
			// 
			this.cellcolumnManagerRow1IsRealTime.Initialize("IsRealTime");
			// 
			// filterGroup
			// 
			this.filterGroup.HeaderRows.Add(this.groupManagerRow1);
			this.filterGroup.SideMargin.Visible = false;
			this.filterGroup.SideMargin.Width = ((int)(resources.GetObject("filterGroup.SideMargin.Width")));
			// 
			// 
			// 
			this.groupManagerRow1.Visible = false;
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// txtFilter
			// 
			resources.ApplyResources(this.txtFilter, "txtFilter");
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// cbRembemberExtension
			// 
			resources.ApplyResources(this.cbRembemberExtension, "cbRembemberExtension");
			this.tableSettings.SetColumnSpan(this.cbRembemberExtension, 2);
			this.cbRembemberExtension.Name = "cbRembemberExtension";
			this.cbRembemberExtension.UseVisualStyleBackColor = true;
			// 
			// cbShowAllExtensions
			// 
			resources.ApplyResources(this.cbShowAllExtensions, "cbShowAllExtensions");
			this.tableSettings.SetColumnSpan(this.cbShowAllExtensions, 2);
			this.cbShowAllExtensions.Name = "cbShowAllExtensions";
			this.cbShowAllExtensions.UseVisualStyleBackColor = true;
			this.cbShowAllExtensions.CheckedChanged += new System.EventHandler(this.cbShowAllExtensions_CheckedChanged);
			// 
			// rbHardphone
			// 
			this.rbHardphone.Checked = true;
			resources.ApplyResources(this.rbHardphone, "rbHardphone");
			this.rbHardphone.Name = "rbHardphone";
			this.rbHardphone.TabStop = true;
			this.rbHardphone.UseVisualStyleBackColor = true;
			// 
			// rbSoftphone
			// 
			resources.ApplyResources(this.rbSoftphone, "rbSoftphone");
			this.rbSoftphone.Name = "rbSoftphone";
			this.rbSoftphone.TabStop = true;
			this.rbSoftphone.UseVisualStyleBackColor = true;
			// 
			// btnSoftphoneSettings
			// 
			this.tableButtons.SetColumnSpan(this.btnSoftphoneSettings, 2);
			resources.ApplyResources(this.btnSoftphoneSettings, "btnSoftphoneSettings");
			this.btnSoftphoneSettings.Name = "btnSoftphoneSettings";
			this.btnSoftphoneSettings.UseVisualStyleBackColor = true;
			this.btnSoftphoneSettings.Click += new System.EventHandler(this.btnSoftphoneSettings_Click);
			// 
			// tableButtons
			// 
			resources.ApplyResources(this.tableButtons, "tableButtons");
			this.tableButtons.Controls.Add(this.btnSoftphoneSettings, 0, 0);
			this.tableButtons.Controls.Add(this.btnOK, 0, 1);
			this.tableButtons.Controls.Add(this.btnCancel, 1, 1);
			this.tableButtons.Name = "tableButtons";
			// 
			// tableSettings
			// 
			resources.ApplyResources(this.tableSettings, "tableSettings");
			this.tableSettings.Controls.Add(this.cbRembemberExtension, 0, 3);
			this.tableSettings.Controls.Add(this.rbSoftphone, 1, 0);
			this.tableSettings.Controls.Add(this.rbHardphone, 0, 0);
			this.tableSettings.Controls.Add(this.cbShowAllExtensions, 0, 2);
			this.tableSettings.Name = "tableSettings";
			// 
			// tableBottom
			// 
			resources.ApplyResources(this.tableBottom, "tableBottom");
			this.tableBottom.Controls.Add(this.tableSettings, 0, 0);
			this.tableBottom.Controls.Add(this.tableButtons, 1, 0);
			this.tableBottom.Name = "tableBottom";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.txtFilter, 1, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// frmExtSelect
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.tableBottom);
			this.Controls.Add(this.gridExtension);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmExtSelect";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmExtSelect_Load);
			((System.ComponentModel.ISupportInitialize)(this.dsCccData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridExtension)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.phoneConfigData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.tableButtons.ResumeLayout(false);
			this.tableButtons.PerformLayout();
			this.tableSettings.ResumeLayout(false);
			this.tableSettings.PerformLayout();
			this.tableBottom.ResumeLayout(false);
			this.tableBottom.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
