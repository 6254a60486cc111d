namespace YourSiteExplorer.Dialogs.Ivr {
    partial class PatternForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatternForm));
            this.txtPattern = new System.Windows.Forms.TextBox();
            this.lblExample = new System.Windows.Forms.Label();
            this.hdrPattern = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.lblTest = new System.Windows.Forms.Label();
            this.txtTest = new System.Windows.Forms.TextBox();
            this.grpUtilities = new System.Windows.Forms.GroupBox();
            this.lblTestResult = new System.Windows.Forms.Label();
            this.pnlAdd = new System.Windows.Forms.Panel();
            this.btnAdd = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.gridPatterns = new jaltaRen.CustomControls.GroupingFilteredList();
            this.mnuImport = new System.Windows.Forms.MenuStrip();
            this.tsImportFromFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsImportFromDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlImport = new System.Windows.Forms.Panel();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.btnAddBranch = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.grpInstructions = new System.Windows.Forms.GroupBox();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.dsvwm1 = new jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite();
            this.chkReporting = new System.Windows.Forms.CheckBox();
            this.grpReporting = new System.Windows.Forms.GroupBox();
            this.grpEditing = new System.Windows.Forms.GroupBox();
            this.chkAddEachConditionSeparately = new System.Windows.Forms.CheckBox();
            this.grpUtilities.SuspendLayout();
            this.pnlAdd.SuspendLayout();
            this.mnuImport.SuspendLayout();
            this.pnlImport.SuspendLayout();
            this.grpInstructions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsvwm1)).BeginInit();
            this.grpReporting.SuspendLayout();
            this.grpEditing.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPattern
            // 
            resources.ApplyResources(this.txtPattern, "txtPattern");
            this.txtPattern.Name = "txtPattern";
            this.txtPattern.TextChanged += new System.EventHandler(this.txtPattern_TextChanged);
            this.txtPattern.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPattern_KeyDown);
            this.txtPattern.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPattern_KeyUp);
            // 
            // lblExample
            // 
            resources.ApplyResources(this.lblExample, "lblExample");
            this.lblExample.Name = "lblExample";
            // 
            // hdrPattern
            // 
            resources.ApplyResources(this.hdrPattern, "hdrPattern");
            this.hdrPattern.Name = "hdrPattern";
            this.hdrPattern.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("hdrPattern.StateCommon.Back.Image")));
            this.hdrPattern.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Stretch;
            this.hdrPattern.Values.Description = resources.GetString("hdrPattern.Values.Description");
            this.hdrPattern.Values.Heading = resources.GetString("hdrPattern.Values.Heading");
            this.hdrPattern.Values.Image = ((System.Drawing.Image)(resources.GetObject("hdrPattern.Values.Image")));
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Values.Text = resources.GetString("btnOK.Values.Text");
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Values.Text = resources.GetString("btnCancel.Values.Text");
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblTest
            // 
            resources.ApplyResources(this.lblTest, "lblTest");
            this.lblTest.Name = "lblTest";
            // 
            // txtTest
            // 
            resources.ApplyResources(this.txtTest, "txtTest");
            this.txtTest.Name = "txtTest";
            this.txtTest.TextChanged += new System.EventHandler(this.txtTest_TextChanged);
            this.txtTest.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtTest_KeyUp);
            // 
            // grpUtilities
            // 
            resources.ApplyResources(this.grpUtilities, "grpUtilities");
            this.grpUtilities.Controls.Add(this.lblTestResult);
            this.grpUtilities.Controls.Add(this.txtTest);
            this.grpUtilities.Controls.Add(this.lblTest);
            this.grpUtilities.Name = "grpUtilities";
            this.grpUtilities.TabStop = false;
            // 
            // lblTestResult
            // 
            resources.ApplyResources(this.lblTestResult, "lblTestResult");
            this.lblTestResult.Name = "lblTestResult";
            // 
            // pnlAdd
            // 
            this.pnlAdd.Controls.Add(this.txtPattern);
            this.pnlAdd.Controls.Add(this.btnAdd);
            this.pnlAdd.Controls.Add(this.lblExample);
            resources.ApplyResources(this.pnlAdd, "pnlAdd");
            this.pnlAdd.Name = "pnlAdd";
            this.pnlAdd.Leave += new System.EventHandler(this.pnlAdd_Leave);
            this.pnlAdd.LostFocus += new System.EventHandler(this.pnlAdd_LostFocus);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Values.Image")));
            this.btnAdd.Values.Text = resources.GetString("btnAdd.Values.Text");
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // gridPatterns
            // 
            this.gridPatterns.AllwaysDisableDeleteButton = false;
            this.gridPatterns.EnableAddButton = true;
            this.gridPatterns.EnableGroupButton = true;
            this.gridPatterns.EnableUngroupButton = true;
            this.gridPatterns.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.gridPatterns.Grid.ChildGroupOptions.CaptionText = "{CategoryCaption}: {Category} - {RecordCount} " + Properties.Resources.Items;
            this.gridPatterns.GroupByNothingText = "";
            this.gridPatterns.IsInSelectAllCheckboxToggle = false;
            resources.ApplyResources(this.gridPatterns, "gridPatterns");
            this.gridPatterns.Name = "gridPatterns";
            this.gridPatterns.ShowGroupByToolBar = false;
            this.gridPatterns.ShowQuickSetup = false;
            this.gridPatterns.ShowSearchToolBar = false;
            this.gridPatterns.PerformSearch += new System.EventHandler<jaltaRen.CustomControls.Types.PerformSearchEventArgs>(this.gridPatterns_PerformSearch);
            this.gridPatterns.AddRow += new System.EventHandler<jaltaRen.CustomControls.Types.AddRowEventArgs>(this.groupingFilteredList1_AddRow);
            this.gridPatterns.ImportClicked += new System.EventHandler<System.EventArgs>(this.gridPatterns_ImportClicked);
            this.gridPatterns.ExportClicked += new System.EventHandler<System.EventArgs>(this.gridPatterns_ExportClicked);
            this.gridPatterns.DeletingRow += new System.EventHandler<jaltaRen.CustomControls.Types.DeleteRowEventArgs>(this.gridPatterns_DeletingRow);
            this.gridPatterns.SearchReset += new System.EventHandler<System.EventArgs>(this.gridPatterns_SearchReset);
            this.gridPatterns.QueryConfirmDelete += new System.EventHandler<jaltaRen.CustomControls.Types.QueryConfirmDeleteEventArgs>(this.gridPatterns_QueryConfirmDelete);
            // 
            // mnuImport
            // 
            this.mnuImport.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.mnuImport, "mnuImport");
            this.mnuImport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsImportFromFile,
            this.tsImportFromDatabase});
            this.mnuImport.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.mnuImport.Name = "mnuImport";
            // 
            // tsImportFromFile
            // 
            this.tsImportFromFile.Name = "tsImportFromFile";
            resources.ApplyResources(this.tsImportFromFile, "tsImportFromFile");
            this.tsImportFromFile.Click += new System.EventHandler(this.tsImportFromFile_Click);
            // 
            // tsImportFromDatabase
            // 
            this.tsImportFromDatabase.Checked = true;
            this.tsImportFromDatabase.CheckOnClick = true;
            this.tsImportFromDatabase.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.tsImportFromDatabase, "tsImportFromDatabase");
            this.tsImportFromDatabase.Name = "tsImportFromDatabase";
            this.tsImportFromDatabase.Click += new System.EventHandler(this.tsImportFromDatabase_Click);
            // 
            // pnlImport
            // 
            this.pnlImport.Controls.Add(this.mnuImport);
            resources.ApplyResources(this.pnlImport, "pnlImport");
            this.pnlImport.Name = "pnlImport";
            this.pnlImport.Leave += new System.EventHandler(this.pnlImport_Leave);
            this.pnlImport.LostFocus += new System.EventHandler(this.pnlImport_LostFocus);
            // 
            // notifyIcon1
            // 
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            // 
            // btnAddBranch
            // 
            resources.ApplyResources(this.btnAddBranch, "btnAddBranch");
            this.btnAddBranch.Name = "btnAddBranch";
            this.btnAddBranch.Values.Text = resources.GetString("btnAddBranch.Values.Text");
            this.btnAddBranch.Click += new System.EventHandler(this.btnAddBranch_Click);
            // 
            // grpInstructions
            // 
            this.grpInstructions.Controls.Add(this.lblInstructions);
            resources.ApplyResources(this.grpInstructions, "grpInstructions");
            this.grpInstructions.Name = "grpInstructions";
            this.grpInstructions.TabStop = false;
            // 
            // lblInstructions
            // 
            resources.ApplyResources(this.lblInstructions, "lblInstructions");
            this.lblInstructions.Name = "lblInstructions";
            // 
            // dsvwm1
            // 
            this.dsvwm1.DataSetName = "DSVWM";
            this.dsvwm1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // chkReporting
            // 
            resources.ApplyResources(this.chkReporting, "chkReporting");
            this.chkReporting.Name = "chkReporting";
            this.chkReporting.UseVisualStyleBackColor = true;
            this.chkReporting.CheckedChanged += new System.EventHandler(this.chkReporting_CheckedChanged);
            // 
            // grpReporting
            // 
            this.grpReporting.Controls.Add(this.chkReporting);
            resources.ApplyResources(this.grpReporting, "grpReporting");
            this.grpReporting.Name = "grpReporting";
            this.grpReporting.TabStop = false;
            // 
            // grpEditing
            // 
            this.grpEditing.Controls.Add(this.chkAddEachConditionSeparately);
            resources.ApplyResources(this.grpEditing, "grpEditing");
            this.grpEditing.Name = "grpEditing";
            this.grpEditing.TabStop = false;
            // 
            // chkAddEachConditionSeparately
            // 
            resources.ApplyResources(this.chkAddEachConditionSeparately, "chkAddEachConditionSeparately");
            this.chkAddEachConditionSeparately.Checked = true;
            this.chkAddEachConditionSeparately.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAddEachConditionSeparately.Name = "chkAddEachConditionSeparately";
            this.chkAddEachConditionSeparately.UseVisualStyleBackColor = true;
            // 
            // PatternForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.Controls.Add(this.grpEditing);
            this.Controls.Add(this.grpReporting);
            this.Controls.Add(this.grpInstructions);
            this.Controls.Add(this.btnAddBranch);
            this.Controls.Add(this.pnlImport);
            this.Controls.Add(this.pnlAdd);
            this.Controls.Add(this.gridPatterns);
            this.Controls.Add(this.grpUtilities);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.hdrPattern);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.mnuImport;
            this.MaximizeBox = false;
            this.Name = "PatternForm";
            this.Load += new System.EventHandler(this.PatternForm_Load);
            this.grpUtilities.ResumeLayout(false);
            this.grpUtilities.PerformLayout();
            this.pnlAdd.ResumeLayout(false);
            this.pnlAdd.PerformLayout();
            this.mnuImport.ResumeLayout(false);
            this.mnuImport.PerformLayout();
            this.pnlImport.ResumeLayout(false);
            this.pnlImport.PerformLayout();
            this.grpInstructions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsvwm1)).EndInit();
            this.grpReporting.ResumeLayout(false);
            this.grpReporting.PerformLayout();
            this.grpEditing.ResumeLayout(false);
            this.grpEditing.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtPattern;
        private System.Windows.Forms.Label lblExample;
        private ComponentFactory.Krypton.Toolkit.KryptonHeader hdrPattern;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOK;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private System.Windows.Forms.TextBox txtTest;
        private System.Windows.Forms.Label lblTest;
        private System.Windows.Forms.GroupBox grpUtilities;
        private jaltaRen.CustomControls.GroupingFilteredList gridPatterns;
        private System.Windows.Forms.Panel pnlAdd;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnAdd;
        private System.Windows.Forms.Label lblTestResult;
        private System.Windows.Forms.MenuStrip mnuImport;
        private System.Windows.Forms.ToolStripMenuItem tsImportFromDatabase;
        private System.Windows.Forms.ToolStripMenuItem tsImportFromFile;
        private System.Windows.Forms.Panel pnlImport;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnAddBranch;
        private System.Windows.Forms.GroupBox grpInstructions;
        private System.Windows.Forms.Label lblInstructions;
        private jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite dsvwm1;
        private System.Windows.Forms.CheckBox chkReporting;
        private System.Windows.Forms.GroupBox grpReporting;
        private System.Windows.Forms.GroupBox grpEditing;
        private System.Windows.Forms.CheckBox chkAddEachConditionSeparately;
    }
}
