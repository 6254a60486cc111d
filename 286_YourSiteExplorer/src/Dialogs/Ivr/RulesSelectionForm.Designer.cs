using ComponentFactory.Krypton.Toolkit;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Dialogs.Ivr
{
    partial class RulesSelectionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RulesSelectionForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOK = new KryptonButton();
            this.btnCancel = new KryptonButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dualGridMembershipControl = new DualGridMembershipControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(199, 216, 237);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Values.ExtraText = Properties.Resources.Text_FormPromptlistEditor1;
            this.btnOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Values.Image")));
            this.btnOK.Values.ImageStates.ImageCheckedNormal = null;
            this.btnOK.Values.ImageStates.ImageCheckedPressed = null;
            this.btnOK.Values.ImageStates.ImageCheckedTracking = null;
            this.btnOK.Values.Text = resources.GetString("btnOK.Values.Text");
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Values.ExtraText = Properties.Resources.Text_FormPromptlistEditor1;
            this.btnCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Values.Image")));
            this.btnCancel.Values.ImageStates.ImageCheckedNormal = null;
            this.btnCancel.Values.ImageStates.ImageCheckedPressed = null;
            this.btnCancel.Values.ImageStates.ImageCheckedTracking = null;
            this.btnCancel.Values.Text = resources.GetString("btnCancel.Values.Text");
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.dualGridMembershipControl, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // dualGridMembershipControl
            // 
            this.dualGridMembershipControl.AddAllButtonEnable = false;
            this.dualGridMembershipControl.BackColor = System.Drawing.Color.White;
            this.dualGridMembershipControl.CurrentPageSize = 50;
            resources.ApplyResources(this.dualGridMembershipControl, "dualGridMembershipControl");
            this.dualGridMembershipControl.DownButtonEnable = false;
            this.dualGridMembershipControl.EnableAddButton = false;
            this.dualGridMembershipControl.EnableRemoveButton = false;
            // 
            // dualGridMembershipControl.GridMembers
            // 
            this.dualGridMembershipControl.GridMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridMembers.Dock")));
            this.dualGridMembershipControl.GridMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridMembers.GroupByNothingText = Properties.Resources.Text_FormPromptlistEditor1;
            this.dualGridMembershipControl.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridMembers.Location")));
            this.dualGridMembershipControl.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridMembers.Margin")));
            this.dualGridMembershipControl.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMembershipControl.GridMembers.ShowAddButton = false;
            this.dualGridMembershipControl.GridMembers.ShowDeleteButton = false;
            this.dualGridMembershipControl.GridMembers.ShowExportButton = false;
            this.dualGridMembershipControl.GridMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControl.GridMembers.ShowImportButton = false;
            this.dualGridMembershipControl.GridMembers.ShowQuickSetup = false;
            this.dualGridMembershipControl.GridMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControl.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridMembers.Size")));
            this.dualGridMembershipControl.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridMembers.TabIndex")));
            this.dualGridMembershipControl.GridMembers.AfterAddRow += new System.EventHandler<AddRowEventArgs>(this.dualGridMembershipControl_GridMembers_AfterAddRow);
            this.dualGridMembershipControl.GridMembers.SelectedRecordsChanged += new System.EventHandler<Syncfusion.Grouping.SelectedRecordsChangedEventArgs>(this.dualGridMembershipControl_GridMembers_SelectedRecordsChanged);
            // 
            // dualGridMembershipControl.GridNonMembers
            // 
            this.dualGridMembershipControl.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Dock")));
            this.dualGridMembershipControl.GridNonMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridNonMembers.GroupByNothingText = Properties.Resources.Text_FormPromptlistEditor1;
            this.dualGridMembershipControl.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Location")));
            this.dualGridMembershipControl.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Margin")));
            this.dualGridMembershipControl.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMembershipControl.GridNonMembers.ShowAddButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowDeleteButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowExportButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControl.GridNonMembers.ShowImportButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowQuickSetup = false;
            this.dualGridMembershipControl.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControl.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Size")));
            this.dualGridMembershipControl.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridNonMembers.TabIndex")));
            this.dualGridMembershipControl.GridNonMembers.AfterAddRow += new System.EventHandler<AddRowEventArgs>(this.dualGridMembershipControl_GridNonMembers_AfterAddRow);
            this.dualGridMembershipControl.GridNonMembers.SelectedRecordsChanged += new System.EventHandler<Syncfusion.Grouping.SelectedRecordsChangedEventArgs>(this.dualGridMembershipControl_GridNonMembers_SelectedRecordsChanged);
            this.dualGridMembershipControl.Name = "dualGridMembershipControl";
            this.dualGridMembershipControl.RemoveAllButtonEnable = false;
            this.dualGridMembershipControl.UpButtonEnable = false;
            this.dualGridMembershipControl.UpDownButtonVisible = true;
            this.dualGridMembershipControl.MoveSelectedUp += new System.EventHandler<GridItemMovedEventArgs>(this.dualGridMembershipControl_MoveSelectedUp);
            this.dualGridMembershipControl.MoveSelectedDown += new System.EventHandler<GridItemMovedEventArgs>(this.dualGridMembershipControl_MoveSelectedDown);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.txtName);
            this.panel2.Controls.Add(this.lblName);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // RulesSelectionForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RulesSelectionForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RulesSelectionForm_FormClosing);
            this.Load += new System.EventHandler(this.RulesSelectionForm_Load);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private KryptonButton btnOK;
        private KryptonButton btnCancel;
        private DualGridMembershipControl dualGridMembershipControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        #endregion
    }
}
