/*
 * Edits a set of named marquee messages. A grid lists each message's name and screen position,
 * bound to a MarqueeMessages dataset, and an editor control shows the definition of the focused
 * message. Definitions live in a hashtable keyed by message name, seeded from
 * MarqueeController.MarqueeState in Initialize. Focus changes load a definition into the editor,
 * leaving a row writes the editor back, and a rename moves the entry to the new key. OK hands a
 * dataset copy and the hashtable to the state and shows the marquee; Cancel ends the task or
 * reshows the marquee.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using static jaltaRen.WinForm_Applications.ClientShell.Configuration.App;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Marquee;
using jaltaRen.WinForms.Controls.MessageConfiguration;
using Microsoft.ApplicationBlocks.UIProcess;

namespace jaltaRen.WinForms.Monitors.Marquee
{
	public class frmCfgMarquee : WindowsFormView
	{
		/// <summary>
		/// Message name (the grid's name cell value) mapped to its MessageDefinition; this form's
		/// working set until OK.
		/// </summary>
		private Hashtable	m_hMessages;
		/// <summary>
		/// Name whose definition is loaded in the editor, or empty when the editor is hidden;
		/// renames are checked against it.
		/// </summary>
		private	string		m_strCurrentSelected;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private DevExpress.XtraGrid.GridControl grdMessages;
		private DevExpress.XtraGrid.Views.Grid.GridView grdViewMessages;
		private DevExpress.XtraGrid.Columns.GridColumn colMsgName;
		private DevExpress.XtraGrid.Columns.GridColumn colMsgPos;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit posEditor;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOptions;
		private jaltaRen.WinForms.Controls.MessageConfiguration.ctrlMsgEditor ctrlMsgEditor1;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit nameEditor;
		private jaltaRen.WinForms.Controls.MessageConfiguration.MarqueeMessages marqueeMessages1;
		private System.Windows.Forms.FlowLayoutPanel addRemoveFlowLayoutPanel;
		private System.Windows.Forms.FlowLayoutPanel okCancelFlowLayoutPanel;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private Container components = null;

        /// <summary>
        /// Cleared when Initialize receives null arguments; Cancel then reshows the marquee instead
        /// of completing the task.
        /// </summary>
        private bool m_bTerminateOnCancel = true;
        public frmCfgMarquee()
		{
			InitializeComponent();
			m_hMessages = new Hashtable();
			m_strCurrentSelected = string.Empty;
			this.ShowInTaskbar = false;
		}

		#region ModalDialog functions
		public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
		{
			base.Initialize (args, settings);
			// Non-null arguments mean Cancel should end the controller task.
			m_bTerminateOnCancel = (args != null);

			ctrlMsgEditor1.SetVariableDefinitions(MarqueeController.MarqueeState.VariableDefinitions);

			if(MarqueeController.MarqueeState.MessageNames != null)
			{
				marqueeMessages1.Merge(MarqueeController.MarqueeState.MessageNames);
				// A new Hashtable over the state's definitions, so adds, removes and key changes
				// here leave the state's table alone until OK passes this one on.
				m_hMessages = new Hashtable(MarqueeController.MarqueeState.MessageDefinitions);
			}
			else
			{
				// With no saved messages the position lookup is built here, IDs 0 to 5; btnAdd
				// relies on ID 3, the centre entry.
				marqueeMessages1.LookupPosition.AddLookupPositionRow(0, Strings.PosNone);
				marqueeMessages1.LookupPosition.AddLookupPositionRow(1, Strings.PosTop);
				marqueeMessages1.LookupPosition.AddLookupPositionRow(2, Strings.PosLeft);
				marqueeMessages1.LookupPosition.AddLookupPositionRow(3, Strings.PosCenter);
				marqueeMessages1.LookupPosition.AddLookupPositionRow(4, Strings.PosRight);
				marqueeMessages1.LookupPosition.AddLookupPositionRow(5, Strings.PosBottom);
			}			
			ctrlMsgEditor1.PopulateDeviceData(MarqueeController.MarqueeState.CccData);
			ctrlMsgEditor1.VariableAlarms = MarqueeController.MarqueeState.Alarms;
			return;
		}
		#endregion

		#region Clean up any resources being used
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCfgMarquee));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.addRemoveFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.grdMessages = new DevExpress.XtraGrid.GridControl();
			this.marqueeMessages1 = new jaltaRen.WinForms.Controls.MessageConfiguration.MarqueeMessages();
			this.grdViewMessages = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colMsgName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.nameEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colMsgPos = new DevExpress.XtraGrid.Columns.GridColumn();
			this.posEditor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.btnOptions = new System.Windows.Forms.Button();
			this.ctrlMsgEditor1 = new jaltaRen.WinForms.Controls.MessageConfiguration.ctrlMsgEditor();
			this.okCancelFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.groupBox1.SuspendLayout();
			this.addRemoveFlowLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMessages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.marqueeMessages1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdViewMessages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nameEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.posEditor)).BeginInit();
			this.okCancelFlowLayoutPanel.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.addRemoveFlowLayoutPanel);
			this.groupBox1.Controls.Add(this.grdMessages);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// addRemoveFlowLayoutPanel
			// 
			this.addRemoveFlowLayoutPanel.Controls.Add(this.btnAdd);
			this.addRemoveFlowLayoutPanel.Controls.Add(this.btnRemove);
			resources.ApplyResources(this.addRemoveFlowLayoutPanel, "addRemoveFlowLayoutPanel");
			this.addRemoveFlowLayoutPanel.Name = "addRemoveFlowLayoutPanel";
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			resources.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// grdMessages
			// 
			this.grdMessages.DataSource = this.marqueeMessages1.MsgTable;
			this.grdMessages.EmbeddedNavigator.Name = "";
			resources.ApplyResources(this.grdMessages, "grdMessages");
			this.grdMessages.MainView = this.grdViewMessages;
			this.grdMessages.Name = "grdMessages";
			this.grdMessages.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.posEditor,
            this.nameEditor});
			this.grdMessages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewMessages});
			// 
			// marqueeMessages1
			// 
			this.marqueeMessages1.DataSetName = "MarqueeMessages";
			this.marqueeMessages1.Locale = new System.Globalization.CultureInfo("en-US");
			this.marqueeMessages1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// grdViewMessages
			// 
			this.grdViewMessages.Appearance.HeaderPanel.Options.UseTextOptions = true;
			this.grdViewMessages.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.grdViewMessages.Appearance.OddRow.Options.UseTextOptions = true;
			this.grdViewMessages.Appearance.OddRow.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.grdViewMessages.Appearance.Row.Options.UseTextOptions = true;
			this.grdViewMessages.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.grdViewMessages.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMsgName,
            this.colMsgPos});
			this.grdViewMessages.GridControl = this.grdMessages;
			resources.ApplyResources(this.grdViewMessages, "grdViewMessages");
			this.grdViewMessages.Name = "grdViewMessages";
			this.grdViewMessages.OptionsCustomization.AllowSort = false;
			this.grdViewMessages.OptionsMenu.EnableColumnMenu = false;
			this.grdViewMessages.OptionsMenu.EnableFooterMenu = false;
			this.grdViewMessages.OptionsMenu.EnableGroupPanelMenu = false;
			this.grdViewMessages.OptionsView.ShowGroupPanel = false;
			this.grdViewMessages.OptionsView.ShowIndicator = false;
			this.grdViewMessages.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grdViewMessages_FocusedRowChanged);
			this.grdViewMessages.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.grdViewMessages_CellValueChanged);
			this.grdViewMessages.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.grdViewMessages_BeforeLeaveRow);
			// 
			// colMsgName
			// 
			resources.ApplyResources(this.colMsgName, "colMsgName");
			this.colMsgName.ColumnEdit = this.nameEditor;
			this.colMsgName.Name = "colMsgName";
			this.colMsgName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colMsgName.OptionsColumn.AllowMove = false;
			this.colMsgName.OptionsColumn.AllowSize = false;
			this.colMsgName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colMsgName.OptionsColumn.FixedWidth = true;
			this.colMsgName.OptionsColumn.ShowInCustomizationForm = false;
			this.colMsgName.OptionsFilter.AllowFilter = false;
			// 
			// nameEditor
			// 
			resources.ApplyResources(this.nameEditor, "nameEditor");
			this.nameEditor.Name = "nameEditor";
			this.nameEditor.ValidateOnEnterKey = true;
			// 
			// colMsgPos
			// 
			resources.ApplyResources(this.colMsgPos, "colMsgPos");
			this.colMsgPos.ColumnEdit = this.posEditor;
			this.colMsgPos.Name = "colMsgPos";
			this.colMsgPos.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colMsgPos.OptionsColumn.AllowMove = false;
			this.colMsgPos.OptionsColumn.AllowSize = false;
			this.colMsgPos.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colMsgPos.OptionsColumn.FixedWidth = true;
			this.colMsgPos.OptionsColumn.ShowInCustomizationForm = false;
			this.colMsgPos.OptionsFilter.AllowFilter = false;
			// 
			// posEditor
			// 
			resources.ApplyResources(this.posEditor, "posEditor");
			this.posEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.posEditor.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PosName", "PosName", 59, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
			this.posEditor.DataSource = this.marqueeMessages1.LookupPosition;
			this.posEditor.DisplayMember = "PosName";
			this.posEditor.Name = "posEditor";
			this.posEditor.ValueMember = "PosID";
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// btnOptions
			// 
			resources.ApplyResources(this.btnOptions, "btnOptions");
			this.btnOptions.Name = "btnOptions";
			this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
			// 
			// ctrlMsgEditor1
			// 
			resources.ApplyResources(this.ctrlMsgEditor1, "ctrlMsgEditor1");
			this.ctrlMsgEditor1.Name = "ctrlMsgEditor1";
			this.ctrlMsgEditor1.ShowEffects = true;
			this.ctrlMsgEditor1.VariableAlarms = ((System.Collections.Hashtable)(resources.GetObject("ctrlMsgEditor1.VariableAlarms")));
			this.ctrlMsgEditor1.WordWrap = false;
			// 
			// okCancelFlowLayoutPanel
			// 
			this.okCancelFlowLayoutPanel.Controls.Add(this.btnCancel);
			this.okCancelFlowLayoutPanel.Controls.Add(this.btnOK);
			resources.ApplyResources(this.okCancelFlowLayoutPanel, "okCancelFlowLayoutPanel");
			this.okCancelFlowLayoutPanel.Name = "okCancelFlowLayoutPanel";
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.btnOptions);
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// frmCfgMarquee
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.okCancelFlowLayoutPanel);
			this.Controls.Add(this.ctrlMsgEditor1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCfgMarquee";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCfgMarquee_Closing);
			this.groupBox1.ResumeLayout(false);
			this.addRemoveFlowLayoutPanel.ResumeLayout(false);
			this.addRemoveFlowLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMessages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.marqueeMessages1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdViewMessages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nameEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.posEditor)).EndInit();
			this.okCancelFlowLayoutPanel.ResumeLayout(false);
			this.okCancelFlowLayoutPanel.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private MarqueeController MarqueeController
		{
			get
			{
				// Null when the controller is not a MarqueeController; every caller dereferences
				// it.
				return Controller as MarqueeController;
			}
		}

		#region Event handlers
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Commits any in-progress grid edit, such as a rename, before the name dialog reads
			// the hashtable.
			grdViewMessages.CloseEditor();
			grdViewMessages.UpdateCurrentRow();
			frmMsgName msgName = new frmMsgName(m_hMessages);
			msgName.TopMost = true;
			// Shown TopMost so it appears in front; msgName_Load then clears TopMost once the
			// dialog has loaded.
			msgName.Load += new System.EventHandler(this.msgName_Load);
			if(msgName.ShowDialog() == DialogResult.OK)
			{				
				// Hashtable.Add throws if the name already exists. The new definition starts from
				// the state's variable definitions, and the row takes position ID 3.
				m_hMessages.Add(msgName.MessageName, new MessageDefinition(MarqueeController.MarqueeState.VariableDefinitions));
				marqueeMessages1.MsgTable.AddMsgTableRow(msgName.MessageName, marqueeMessages1.LookupPosition.FindByPosID(3));
			}
			msgName.Load -= new System.EventHandler(this.msgName_Load);
			msgName.Dispose();
		}

		private void msgName_Load(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Form frMsgName = sender as System.Windows.Forms.Form;
			frMsgName.Load -= new System.EventHandler(this.msgName_Load);
			if (frMsgName != null)
			{
				frMsgName.TopMost = false;
				Form mainForm = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;
				if (mainForm.TopMost)
					mainForm.TopMost = true;
			}
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			grdViewMessages.CloseEditor();
			grdViewMessages.UpdateCurrentRow();
			if(grdViewMessages.SelectedRowsCount > 0 && MessageBox.Show(Strings.ConfirmDeleteMsgMessage, Strings.ConfirmDeleteTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				// Rows are collected by handle first and deleted in a second pass, so no deletion
				// shifts the rows the remaining handles point to.
				int[] aRowIdx = grdViewMessages.GetSelectedRows();
				MarqueeMessages.MsgTableRow[] msgRows = new MarqueeMessages.MsgTableRow[aRowIdx.Length];
				int nIdx;

				for(nIdx = 0; nIdx < aRowIdx.Length; nIdx++)
				{
					msgRows[nIdx] = grdViewMessages.GetDataRow(aRowIdx[nIdx]) as MarqueeMessages.MsgTableRow;
					m_hMessages.Remove(msgRows[nIdx].MsgName);
				}

				for(nIdx = 0; nIdx < aRowIdx.Length; nIdx++)
				{
					msgRows[nIdx].Delete();
				}
				// Removes the deleted rows from the table for good, so they are not sent on OK.
				marqueeMessages1.MsgTable.AcceptChanges();
				
				// Reloads the editor for whatever selection is left, or hides it when none
				// remains.
				if(grdViewMessages.SelectedRowsCount > 0)
					selectCurrentMessage(grdViewMessages.GetSelectedRows()[0]);
				else
					selectCurrentMessage(-1);
			}
		}

		private void grdViewMessages_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			selectCurrentMessage(e.FocusedRowHandle);
		}

		private void grdViewMessages_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
		{
			// Only a failed write-back sets Allow. Answering No, the default button, keeps focus
			// on the row with the bad message.
			if(updateSelectedMessage(e.RowHandle) == false)
			{
				e.Allow = (MessageBox.Show(Strings.SyntaxErrorMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.Yes);
			}
		}

		/// <summary>
		/// Stores the editor's current message under the row's name. Returns true when the row has
		/// no name. Returns false when the name has no entry or GetMessage returns null.
		/// </summary>
		private bool updateSelectedMessage(int aRowHandle)
		{
			bool bRetVal = false;
			object name = grdViewMessages.GetRowCellValue(aRowHandle, colMsgName);

			if(name != null)
			{
				if(m_hMessages.ContainsKey(name))
				{
					MessageDefinition selectedMsg = ctrlMsgEditor1.GetMessage();
					if(selectedMsg != null)
					{
						m_hMessages[name] = selectedMsg;
						bRetVal = true;
					}
				}
			}
			else
			{
				bRetVal = true;
			}

			return bRetVal;
		}

		private void selectCurrentMessage(int rowHandle)
		{
			// A negative handle, for example when no row is focused, hides the editor.
			if(rowHandle >= 0)
			{
				object name = grdViewMessages.GetRowCellValue(rowHandle, colMsgName);

				if(name != null)
				{
					ctrlMsgEditor1.Visible = true;
					// The as cast passes null to LoadMessage if the name has no definition.
					ctrlMsgEditor1.LoadMessage(m_hMessages[name] as MessageDefinition);
					m_strCurrentSelected = name.ToString();
				}
			}
			else
			{
				ctrlMsgEditor1.Visible = false;
				m_strCurrentSelected = string.Empty;
			}
		}

		private void grdViewMessages_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if(e.Column == colMsgName)
			{
				// Setting the cell back to the same name fires this handler again. This check ends
				// that second call.
				if(e.Value.ToString() != m_strCurrentSelected)
				{
					// Accepts the rename only when it is non-blank and no table row has it.
					// Example: renaming "A" to "B" moves A's definition to key "B" and makes "B"
					// current.
					if(e.Value.ToString().Trim() != string.Empty && marqueeMessages1.MsgTable.FindByMsgName(e.Value.ToString()) == null)
					{
						if(m_hMessages.ContainsKey(m_strCurrentSelected))
						{
							object msgDef = m_hMessages[m_strCurrentSelected];
							m_hMessages.Remove(m_strCurrentSelected);
							m_hMessages.Add(e.Value, msgDef);
							m_strCurrentSelected = e.Value.ToString();
						}
					}
					else
					{
						if(e.Value.ToString().Trim() == string.Empty)
							MessageBox.Show(Strings.NoNameErrorMessage, Strings.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						else
							MessageBox.Show(Strings.DuplicateNameErrorMessage, Strings.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						// Restores the old name after an empty or duplicate name is rejected.
						grdViewMessages.SetRowCellValue(e.RowHandle, e.Column, m_strCurrentSelected);
					}
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			bool bDoUpdate = true;
			grdViewMessages.CloseEditor();
			grdViewMessages.UpdateCurrentRow();
			ctrlMsgEditor1.CloseEditor();

			// With several rows selected, the editor's content is not written back.
			if(grdViewMessages.SelectedRowsCount == 1)
			{
				// Make sure the current displayed message has been updated
				if(updateSelectedMessage(grdViewMessages.GetSelectedRows()[0]) == false)
				{
					bDoUpdate = (MessageBox.Show(Strings.SyntaxErrorMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.Yes);
				}
			}

			if(bDoUpdate)
			{
				// Hides the form at once while the marquee state updates.
				this.Opacity = 0;
				this.Refresh();
				// Sends a copy of the dataset, so later edits in this grid do not change the saved
				// state; the hashtable itself is passed.
				MarqueeController.MarqueeState.UpdateMarquee(marqueeMessages1.Copy() as MarqueeMessages, m_hMessages);
				MarqueeController.ShowMarquee();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Ends any editing in the message editor before the dialog result is set.
			ctrlMsgEditor1.CloseEditor();
			DialogResult = DialogResult.Cancel;
			if(m_bTerminateOnCancel)
			{
				this.MarqueeController.CompleteTask();
			}
			else
			{
				this.MarqueeController.ShowMarquee();
			}
		}

		private void frmCfgMarquee_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Ends editing in the message editor however the form is closed.
			ctrlMsgEditor1.CloseEditor();
		}

		private void btnOptions_Click(object sender, System.EventArgs e)
		{
			// Shown modally, owned by this form, and disposed once it closes.
			Form_MarqueeOptions options = new Form_MarqueeOptions(MarqueeController.MarqueeState);
			options.ShowDialog(this);
			options.Dispose();
		}
		#endregion
	}
}
