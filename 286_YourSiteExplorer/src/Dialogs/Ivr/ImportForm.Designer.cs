namespace YourSiteExplorer.Dialogs.Ivr
{
    partial class ImportForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportForm));
            this.hdrImport = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.gridAvailablePatterns = new jaltaRen.CustomControls.GroupingFilteredList();
            this.mnuSelectAll = new System.Windows.Forms.MenuItem();
            this.mnuCheckSelected = new System.Windows.Forms.MenuItem();
            this.mnuClearAll = new System.Windows.Forms.MenuItem();
            this.mnuClearSelected = new System.Windows.Forms.MenuItem();
            this.btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.SuspendLayout();
            // 
            // hdrImport
            // 
            resources.ApplyResources(this.hdrImport, "hdrImport");
            this.hdrImport.Name = "hdrImport";
            this.hdrImport.StateCommon.Back.Image = global::YourSiteExplorer.Properties.Resources.pageHeaderBackground;
            this.hdrImport.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.hdrImport.Values.Description = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor;
            this.hdrImport.Values.Heading = resources.GetString("hdrImport.Values.Heading");
            this.hdrImport.Values.Image = ((System.Drawing.Image)(resources.GetObject("hdrImport.Values.Image")));
            // 
            // gridAvailablePatterns
            // 
            this.gridAvailablePatterns.EnableAddButton = true;
            this.gridAvailablePatterns.EnableGroupButton = true;
            this.gridAvailablePatterns.EnableUngroupButton = true;
            this.gridAvailablePatterns.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.gridAvailablePatterns.Grid.ChildGroupOptions.CaptionText = "{CategoryCaption}: {Category} - {RecordCount} " + global::YourSiteExplorer.Properties.Resources.Items;
            this.gridAvailablePatterns.GroupByNothingText = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor;
            this.gridAvailablePatterns.IsInSelectAllCheckboxToggle = false;
            resources.ApplyResources(this.gridAvailablePatterns, "gridAvailablePatterns");
            this.gridAvailablePatterns.Name = "gridAvailablePatterns";
            this.gridAvailablePatterns.ShowAddButton = false;
            this.gridAvailablePatterns.ShowCheckBoxesForEachRecord = true;
            this.gridAvailablePatterns.ShowDeleteButton = false;
            this.gridAvailablePatterns.ShowExportButton = false;
            this.gridAvailablePatterns.ShowGroupByToolBar = false;
            this.gridAvailablePatterns.ShowImportButton = false;
            this.gridAvailablePatterns.ShowQuickSetup = false;
            this.gridAvailablePatterns.ShowSearchToolBar = false;
            this.gridAvailablePatterns.ShowToolStripTopContainer = false;
            // 
            // mnuSelectAll
            // 
            this.mnuSelectAll.Index = -1;
            resources.ApplyResources(this.mnuSelectAll, "mnuSelectAll");
            // 
            // mnuCheckSelected
            // 
            this.mnuCheckSelected.Index = -1;
            resources.ApplyResources(this.mnuCheckSelected, "mnuCheckSelected");
            // 
            // mnuClearAll
            // 
            this.mnuClearAll.Index = -1;
            resources.ApplyResources(this.mnuClearAll, "mnuClearAll");
            // 
            // mnuClearSelected
            // 
            this.mnuClearSelected.Index = -1;
            resources.ApplyResources(this.mnuClearSelected, "mnuClearSelected");
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor;
            this.btnOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Values.Image")));
            this.btnOK.Values.ImageStates.ImageCheckedNormal = null;
            this.btnOK.Values.ImageStates.ImageCheckedPressed = null;
            this.btnOK.Values.ImageStates.ImageCheckedTracking = null;
            this.btnOK.Values.Text = resources.GetString("btnOK.Values.Text");
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor;
            this.btnCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Values.Image")));
            this.btnCancel.Values.ImageStates.ImageCheckedNormal = null;
            this.btnCancel.Values.ImageStates.ImageCheckedPressed = null;
            this.btnCancel.Values.ImageStates.ImageCheckedTracking = null;
            this.btnCancel.Values.Text = resources.GetString("btnCancel.Values.Text");
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ImportForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(199, 216, 237);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gridAvailablePatterns);
            this.Controls.Add(this.hdrImport);
            this.Name = "ImportForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonHeader hdrImport;
        private jaltaRen.CustomControls.GroupingFilteredList gridAvailablePatterns;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOK;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private System.Windows.Forms.MenuItem mnuSelectAll;
        private System.Windows.Forms.MenuItem mnuCheckSelected;
        private System.Windows.Forms.MenuItem mnuClearAll;
        private System.Windows.Forms.MenuItem mnuClearSelected;
    }
}
