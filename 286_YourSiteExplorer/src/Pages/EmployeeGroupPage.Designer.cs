namespace YourSiteExplorer.Pages
{
    partial class EmployeeGroupPage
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(YourSiteExplorer.Pages.EmployeeGroupPage));
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelReporting = new System.Windows.Forms.Label();
            this.textBoxReporting = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
            this.tabControlAdv.SuspendLayout();
            this.tabPageMembership.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAdv
            // 
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.FocusOnTabClick = false;
            this.tabControlAdv.TabStop = false;
            this.tabControlAdv.Controls.SetChildIndex(this.tabPageMembership, 0);
            // 
            // dualGridMembershipControl.GridMembers
            // 
            this.dualGridMembershipControl.GridMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControl.GridMembers.AutoScroll = ((bool)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoScroll")));
            this.dualGridMembershipControl.GridMembers.AutoSize = ((bool)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoSize")));
            this.dualGridMembershipControl.GridMembers.AutoSizeMode = ((System.Windows.Forms.AutoSizeMode)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoSizeMode")));
            this.dualGridMembershipControl.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridMembers.Dock")));
            this.dualGridMembershipControl.GridMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridMembers.GroupByNothingText = "";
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
            // 
            // groupingFilteredListNonMembers
            // 
            this.dualGridMembershipControl.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridNonMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControl.GridNonMembers.AutoScroll = ((bool)(resources.GetObject("dualGridMembershipControl.GridNonMembers.AutoScroll")));
            this.dualGridMembershipControl.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Dock")));
            this.dualGridMembershipControl.GridNonMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridNonMembers.GroupByNothingText = "";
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
            this.dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipControl.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Size")));
            this.dualGridMembershipControl.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridNonMembers.TabIndex")));
            resources.ApplyResources(this.dualGridMembershipControl, "dualGridMembershipControl");
            // 
            // tabPageMembership
            // 
            resources.ApplyResources(this.tabPageMembership, "tabPageMembership");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.TabStop = false;
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.SetChildIndex(this.tabControlAdv, 0);
            this.panelContentContainer.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            // 
            // labelReporting
            // 
            resources.ApplyResources(this.labelReporting, "labelReporting");
            this.labelReporting.Name = "labelReporting";
            // 
            // textBoxReporting
            // 
            resources.ApplyResources(this.textBoxReporting, "textBoxReporting");
            this.textBoxReporting.Name = "textBoxReporting";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxReporting, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelReporting, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // EmployeeGroupPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EmployeeGroupPage";
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageMembership.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelReporting;
        private System.Windows.Forms.TextBox textBoxReporting;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
