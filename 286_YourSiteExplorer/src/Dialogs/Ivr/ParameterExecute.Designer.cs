namespace YourSiteExplorer.Dialogs.Ivr
{
    partial class ParameterExecute
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterExecute));
            this.pnlSimple = new System.Windows.Forms.Panel();
            this.grpBoxParameters = new System.Windows.Forms.GroupBox();
            this.gridParameters = new jaltaRen.CustomControls.GroupingFilteredList();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnExecute = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.pnlSimple.SuspendLayout();
            this.grpBoxParameters.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSimple
            // 
            this.pnlSimple.Controls.Add(this.grpBoxParameters);
            resources.ApplyResources(this.pnlSimple, "pnlSimple");
            this.pnlSimple.Name = "pnlSimple";
            // 
            // grpBoxParameters
            // 
            this.grpBoxParameters.Controls.Add(this.gridParameters);
            this.grpBoxParameters.Controls.Add(this.panel1);
            resources.ApplyResources(this.grpBoxParameters, "grpBoxParameters");
            this.grpBoxParameters.Name = "grpBoxParameters";
            this.grpBoxParameters.TabStop = false;
            // 
            // gridParameters
            // 
            this.gridParameters.AllwaysDisableDeleteButton = false;
            resources.ApplyResources(this.gridParameters, "gridParameters");
            this.gridParameters.EnableAddButton = true;
            this.gridParameters.EnableGroupButton = true;
            this.gridParameters.EnableUngroupButton = true;
            this.gridParameters.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.gridParameters.Grid.ChildGroupOptions.CaptionText = "{CategoryCaption}: {Category} - {RecordCount} " + global::YourSiteExplorer.Properties.Resources.Items;
            this.gridParameters.GroupByNothingText = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.gridParameters.IsInSelectAllCheckboxToggle = false;
            this.gridParameters.Name = "gridParameters";
            this.gridParameters.ShowAddButton = false;
            this.gridParameters.ShowDeleteButton = false;
            this.gridParameters.ShowExportButton = false;
            this.gridParameters.ShowGroupByToolBar = false;
            this.gridParameters.ShowImportButton = false;
            this.gridParameters.ShowQuickSetup = false;
            this.gridParameters.ShowSearchToolBar = false;
            this.gridParameters.ShowToolStripTopContainer = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnExecute);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnExecute
            // 
            resources.ApplyResources(this.btnExecute, "btnExecute");
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.btnExecute.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnExecute.Values.Image")));
            this.btnExecute.Values.ImageStates.ImageCheckedNormal = null;
            this.btnExecute.Values.ImageStates.ImageCheckedPressed = null;
            this.btnExecute.Values.ImageStates.ImageCheckedTracking = null;
            this.btnExecute.Values.Text = resources.GetString("btnExecute.Values.Text");
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // ParameterExecute
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.Controls.Add(this.pnlSimple);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ParameterExecute";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ParameterExecute_FormClosing);
            this.Load += new System.EventHandler(this.ParameterExecute_Load);
            this.pnlSimple.ResumeLayout(false);
            this.grpBoxParameters.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlSimple;
        private System.Windows.Forms.GroupBox grpBoxParameters;
        private jaltaRen.CustomControls.GroupingFilteredList gridParameters;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnExecute;
        private System.Windows.Forms.Panel panel1;
    }
}
