namespace YourSiteExplorer.Dialogs
{
    partial class ImportCSV
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportCSV));
            this.wizardControl1 = new Syncfusion.Windows.Forms.Tools.WizardControl();
            this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.lbl_KeyOnTitle = new System.Windows.Forms.Label();
            this.lbl_KeyOnDesc = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.pageOptions = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonTreatDupAsLookup = new System.Windows.Forms.RadioButton();
            this.radioButtonDoNotImportDuplicates = new System.Windows.Forms.RadioButton();
            this.radioButtonReplaceDuplicates = new System.Windows.Forms.RadioButton();
            this.radioButtonUndoImportWhenDuplicateExist = new System.Windows.Forms.RadioButton();
            this.listBoxType = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pageMappings = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.labelMandatoryFields = new System.Windows.Forms.Label();
            this.buttonDown = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.buttonUp = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.buttonDeselect = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.buttonSelect = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.listViewAvailable = new System.Windows.Forms.ListView();
            this.columnHeaderSelected = new System.Windows.Forms.ColumnHeader();
            this.listViewSelected = new System.Windows.Forms.ListView();
            this.columnNameSelected = new System.Windows.Forms.ColumnHeader();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.pageKeys = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.listKeys = new System.Windows.Forms.ListView();
            this.labelKeys = new System.Windows.Forms.Label();
            this.pageProcessing = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.textBoxResults = new System.Windows.Forms.TextBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.chkFileContainsHeaders = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1.GridBagLayout)).BeginInit();
            this.wizardControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.wizardContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageOptions)).BeginInit();
            this.pageOptions.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageMappings)).BeginInit();
            this.pageMappings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageKeys)).BeginInit();
            this.pageKeys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageProcessing)).BeginInit();
            this.pageProcessing.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.BackButton.Anchor")));
            this.wizardControl1.BackButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.BackButton.Location")));
            this.wizardControl1.BackButton.Name = "backButton";
            this.wizardControl1.BackButton.Text = resources.GetString("wizardControl1.BackButton.Text");
            this.wizardControl1.Banner = null;
            this.wizardControl1.BannerPanel = this.gradientPanel1;
            this.wizardControl1.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.CancelButton.Anchor")));
            this.wizardControl1.CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.CancelButton.Location")));
            this.wizardControl1.CancelButton.Name = "cancelButton";
            this.wizardControl1.CancelButton.Text = resources.GetString("wizardControl1.CancelButton.Text");
            this.wizardControl1.CancelButton.Click += new System.EventHandler(this.wizardControl1_CancelButton_Click);
            this.wizardControl1.Controls.Add(this.wizardContainer1);
            this.wizardControl1.Controls.Add(this.gradientPanel1);
            this.wizardControl1.Description = this.lbl_KeyOnDesc;
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.FinishButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.FinishButton.Anchor")));
            this.wizardControl1.FinishButton.Enabled = ((bool)(resources.GetObject("wizardControl1.FinishButton.Enabled")));
            this.wizardControl1.FinishButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.FinishButton.Location")));
            this.wizardControl1.FinishButton.Name = "finishButton";
            this.wizardControl1.FinishButton.Text = resources.GetString("wizardControl1.FinishButton.Text");
            this.wizardControl1.FinishButton.Visible = ((bool)(resources.GetObject("wizardControl1.FinishButton.Visible")));
            this.wizardControl1.FinishButton.Click += new System.EventHandler(this.wizardControl1_FinishButton_Click);
            this.wizardControl1.GridBagLayout.ContainerControl = this.wizardControl1;
            this.wizardControl1.HelpButton.Enabled = ((bool)(resources.GetObject("wizardControl1.HelpButton.Enabled")));
            this.wizardControl1.HelpButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.HelpButton.Location")));
            this.wizardControl1.HelpButton.Name = "helpButton";
            this.wizardControl1.HelpButton.Text = resources.GetString("wizardControl1.HelpButton.Text");
            this.wizardControl1.HelpButton.Visible = ((bool)(resources.GetObject("wizardControl1.HelpButton.Visible")));
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.NextButton.Anchor")));
            this.wizardControl1.NextButton.Enabled = ((bool)(resources.GetObject("wizardControl1.NextButton.Enabled")));
            this.wizardControl1.NextButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.NextButton.Location")));
            this.wizardControl1.NextButton.Name = "nextButton";
            this.wizardControl1.NextButton.Text = resources.GetString("wizardControl1.NextButton.Text");
            this.wizardControl1.SelectedWizardPage = this.pageOptions;
            this.wizardControl1.Title = this.lbl_KeyOnTitle;
            this.wizardControl1.WizardPageContainer = this.wizardContainer1;
            this.wizardControl1.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
            this.pageOptions,
            this.pageMappings,
            this.pageKeys,
            this.pageProcessing};
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.Color.White;
            this.gradientPanel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gradientPanel1.Controls.Add(this.lbl_KeyOnTitle);
            this.gradientPanel1.Controls.Add(this.lbl_KeyOnDesc);
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.Name = "gradientPanel1";
            // 
            // lbl_KeyOnTitle
            // 
            resources.ApplyResources(this.lbl_KeyOnTitle, "lbl_KeyOnTitle");
            this.lbl_KeyOnTitle.Name = "lbl_KeyOnTitle";
            // 
            // lbl_KeyOnDesc
            // 
            resources.ApplyResources(this.lbl_KeyOnDesc, "lbl_KeyOnDesc");
            this.lbl_KeyOnDesc.Name = "lbl_KeyOnDesc";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // wizardContainer1
            // 
            this.wizardContainer1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.wizardContainer1.Controls.Add(this.pageOptions);
            this.wizardContainer1.Controls.Add(this.pageMappings);
            this.wizardContainer1.Controls.Add(this.pageKeys);
            this.wizardContainer1.Controls.Add(this.pageProcessing);
            resources.ApplyResources(this.wizardContainer1, "wizardContainer1");
            this.wizardContainer1.Name = "wizardContainer1";
            // 
            // pageOptions
            // 
            this.pageOptions.BackColor = System.Drawing.SystemColors.Control;
            this.pageOptions.BackEnabled = false;
            this.pageOptions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pageOptions.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.pageOptions, "pageOptions");
            this.pageOptions.FinishEnabled = false;
            this.pageOptions.FinishVisible = false;
            this.pageOptions.FullPage = false;
            this.pageOptions.HelpEnabled = false;
            this.pageOptions.HelpVisible = false;
            this.pageOptions.LayoutName = "Card1";
            this.pageOptions.Name = "pageOptions";
            this.pageOptions.NextPage = null;
            this.pageOptions.PreviousPage = null;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.listBoxType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.textBoxFile, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonBrowse, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // textBoxFile
            // 
            resources.ApplyResources(this.textBoxFile, "textBoxFile");
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.TextChanged += new System.EventHandler(this.textBoxFile_TextChanged);
            // 
            // buttonBrowse
            // 
            resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkFileContainsHeaders);
            this.groupBox1.Controls.Add(this.radioButtonTreatDupAsLookup);
            this.groupBox1.Controls.Add(this.radioButtonDoNotImportDuplicates);
            this.groupBox1.Controls.Add(this.radioButtonReplaceDuplicates);
            this.groupBox1.Controls.Add(this.radioButtonUndoImportWhenDuplicateExist);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButtonTreatDupAsLookup
            // 
            resources.ApplyResources(this.radioButtonTreatDupAsLookup, "radioButtonTreatDupAsLookup");
            this.radioButtonTreatDupAsLookup.Name = "radioButtonTreatDupAsLookup";
            this.radioButtonTreatDupAsLookup.UseVisualStyleBackColor = true;
            // 
            // radioButtonDoNotImportDuplicates
            // 
            resources.ApplyResources(this.radioButtonDoNotImportDuplicates, "radioButtonDoNotImportDuplicates");
            this.radioButtonDoNotImportDuplicates.Name = "radioButtonDoNotImportDuplicates";
            this.radioButtonDoNotImportDuplicates.UseVisualStyleBackColor = true;
            // 
            // radioButtonReplaceDuplicates
            // 
            resources.ApplyResources(this.radioButtonReplaceDuplicates, "radioButtonReplaceDuplicates");
            this.radioButtonReplaceDuplicates.Name = "radioButtonReplaceDuplicates";
            this.radioButtonReplaceDuplicates.UseVisualStyleBackColor = true;
            // 
            // radioButtonUndoImportWhenDuplicateExist
            // 
            resources.ApplyResources(this.radioButtonUndoImportWhenDuplicateExist, "radioButtonUndoImportWhenDuplicateExist");
            this.radioButtonUndoImportWhenDuplicateExist.Checked = true;
            this.radioButtonUndoImportWhenDuplicateExist.Name = "radioButtonUndoImportWhenDuplicateExist";
            this.radioButtonUndoImportWhenDuplicateExist.TabStop = true;
            this.radioButtonUndoImportWhenDuplicateExist.UseVisualStyleBackColor = true;
            // 
            // listBoxType
            // 
            resources.ApplyResources(this.listBoxType, "listBoxType");
            this.listBoxType.FormattingEnabled = true;
            this.listBoxType.Items.AddRange(new object[] {
            resources.GetString("listBoxType.Items"),
            resources.GetString("listBoxType.Items1")});
            this.listBoxType.Name = "listBoxType";
            this.listBoxType.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // pageMappings
            // 
            this.pageMappings.BackColor = System.Drawing.SystemColors.Control;
            this.pageMappings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pageMappings.Controls.Add(this.labelMandatoryFields);
            this.pageMappings.Controls.Add(this.buttonDown);
            this.pageMappings.Controls.Add(this.buttonUp);
            this.pageMappings.Controls.Add(this.buttonDeselect);
            this.pageMappings.Controls.Add(this.buttonSelect);
            this.pageMappings.Controls.Add(this.listViewAvailable);
            this.pageMappings.Controls.Add(this.listViewSelected);
            this.pageMappings.Controls.Add(this.label6);
            this.pageMappings.Controls.Add(this.label7);
            resources.ApplyResources(this.pageMappings, "pageMappings");
            this.pageMappings.FinishEnabled = false;
            this.pageMappings.FinishVisible = false;
            this.pageMappings.FullPage = false;
            this.pageMappings.HelpEnabled = false;
            this.pageMappings.HelpVisible = false;
            this.pageMappings.LayoutName = "Card2";
            this.pageMappings.Name = "pageMappings";
            this.pageMappings.NextEnabled = false;
            this.pageMappings.NextPage = null;
            this.pageMappings.PreviousPage = null;
            // 
            // labelMandatoryFields
            // 
            resources.ApplyResources(this.labelMandatoryFields, "labelMandatoryFields");
            this.labelMandatoryFields.Name = "labelMandatoryFields";
            // 
            // buttonDown
            // 
            resources.ApplyResources(this.buttonDown, "buttonDown");
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.StateCommon.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(32));
            this.buttonDown.Values.Image = global::YourSiteExplorer.Properties.Resources.navigate_down16x16;
            this.buttonDown.Values.Text = resources.GetString("buttonDown.Values.Text");
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            resources.ApplyResources(this.buttonUp, "buttonUp");
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.StateCommon.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(32));
            this.buttonUp.Values.Image = global::YourSiteExplorer.Properties.Resources.navigate_up16x16;
            this.buttonUp.Values.Text = resources.GetString("buttonUp.Values.Text");
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDeselect
            // 
            resources.ApplyResources(this.buttonDeselect, "buttonDeselect");
            this.buttonDeselect.Name = "buttonDeselect";
            this.buttonDeselect.StateCommon.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(32));
            this.buttonDeselect.Values.Image = global::YourSiteExplorer.Properties.Resources.navigate_left16x16;
            this.buttonDeselect.Values.Text = resources.GetString("buttonDeselect.Values.Text");
            this.buttonDeselect.Click += new System.EventHandler(this.buttonDeselect_Click);
            // 
            // buttonSelect
            // 
            resources.ApplyResources(this.buttonSelect, "buttonSelect");
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.StateCommon.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(32));
            this.buttonSelect.Values.Image = global::YourSiteExplorer.Properties.Resources.navigate_right16x16;
            this.buttonSelect.Values.Text = resources.GetString("buttonSelect.Values.Text");
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // listViewAvailable
            // 
            this.listViewAvailable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderSelected});
            this.listViewAvailable.HideSelection = false;
            resources.ApplyResources(this.listViewAvailable, "listViewAvailable");
            this.listViewAvailable.Name = "listViewAvailable";
            this.listViewAvailable.UseCompatibleStateImageBehavior = false;
            this.listViewAvailable.View = System.Windows.Forms.View.Details;
            this.listViewAvailable.SelectedIndexChanged += new System.EventHandler(this.listViewAvailable_SelectedIndexChanged);
            // 
            // columnHeaderSelected
            // 
            resources.ApplyResources(this.columnHeaderSelected, "columnHeaderSelected");
            // 
            // listViewSelected
            // 
            this.listViewSelected.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnNameSelected});
            this.listViewSelected.HideSelection = false;
            resources.ApplyResources(this.listViewSelected, "listViewSelected");
            this.listViewSelected.Name = "listViewSelected";
            this.listViewSelected.UseCompatibleStateImageBehavior = false;
            this.listViewSelected.View = System.Windows.Forms.View.Details;
            this.listViewSelected.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewSelected_ItemSelectionChanged);
            // 
            // columnNameSelected
            // 
            resources.ApplyResources(this.columnNameSelected, "columnNameSelected");
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // pageKeys
            // 
            this.pageKeys.BackColor = System.Drawing.SystemColors.Control;
            this.pageKeys.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pageKeys.Controls.Add(this.listKeys);
            this.pageKeys.Controls.Add(this.labelKeys);
            resources.ApplyResources(this.pageKeys, "pageKeys");
            this.pageKeys.FullPage = false;
            this.pageKeys.HelpEnabled = false;
            this.pageKeys.HelpVisible = false;
            this.pageKeys.LayoutName = "Card3";
            this.pageKeys.Name = "pageKeys";
            this.pageKeys.NextPage = null;
            this.pageKeys.PreviousPage = null;
            // 
            // listKeys
            // 
            this.listKeys.HideSelection = false;
            resources.ApplyResources(this.listKeys, "listKeys");
            this.listKeys.Name = "listKeys";
            this.listKeys.UseCompatibleStateImageBehavior = false;
            this.listKeys.View = System.Windows.Forms.View.List;
            this.listKeys.SelectedIndexChanged += new System.EventHandler(this.listKeys_SelectedIndexChanged);
            // 
            // labelKeys
            // 
            this.labelKeys.BackColor = System.Drawing.SystemColors.ActiveBorder;
            resources.ApplyResources(this.labelKeys, "labelKeys");
            this.labelKeys.Name = "labelKeys";
            // 
            // pageProcessing
            // 
            this.pageProcessing.BackColor = System.Drawing.SystemColors.Control;
            this.pageProcessing.BackEnabled = false;
            this.pageProcessing.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pageProcessing.Controls.Add(this.textBoxResults);
            this.pageProcessing.Controls.Add(this.labelStatus);
            this.pageProcessing.Controls.Add(this.progressBar1);
            resources.ApplyResources(this.pageProcessing, "pageProcessing");
            this.pageProcessing.FullPage = false;
            this.pageProcessing.HelpEnabled = false;
            this.pageProcessing.HelpVisible = false;
            this.pageProcessing.LayoutName = "Card4";
            this.pageProcessing.Name = "pageProcessing";
            this.pageProcessing.NextEnabled = false;
            this.pageProcessing.NextPage = null;
            this.pageProcessing.PreviousPage = null;
            // 
            // textBoxResults
            // 
            this.textBoxResults.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxResults.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxResults, "textBoxResults");
            this.textBoxResults.Name = "textBoxResults";
            this.textBoxResults.ReadOnly = true;
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // chkFileContainsHeaders
            // 
            resources.ApplyResources(this.chkFileContainsHeaders, "chkFileContainsHeaders");
            this.chkFileContainsHeaders.Name = "chkFileContainsHeaders";
            this.chkFileContainsHeaders.UseVisualStyleBackColor = true;
            // 
            // ImportCSV
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ImportCSV";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1.GridBagLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.wizardContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pageOptions)).EndInit();
            this.pageOptions.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageMappings)).EndInit();
            this.pageMappings.ResumeLayout(false);
            this.pageMappings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageKeys)).EndInit();
            this.pageKeys.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pageProcessing)).EndInit();
            this.pageProcessing.ResumeLayout(false);
            this.pageProcessing.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Syncfusion.Windows.Forms.Tools.WizardControl wizardControl1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label lbl_KeyOnTitle;
        private System.Windows.Forms.Label lbl_KeyOnDesc;
        private Syncfusion.Windows.Forms.Tools.WizardContainer wizardContainer1;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage pageOptions;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage pageMappings;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage pageProcessing;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.TextBox textBoxFile;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListBox listBoxType;
        private System.Windows.Forms.Label label3;
        private ComponentFactory.Krypton.Toolkit.KryptonButton buttonDown;
        private ComponentFactory.Krypton.Toolkit.KryptonButton buttonUp;
        private ComponentFactory.Krypton.Toolkit.KryptonButton buttonDeselect;
        private ComponentFactory.Krypton.Toolkit.KryptonButton buttonSelect;
        private System.Windows.Forms.ListView listViewAvailable;
        private System.Windows.Forms.ListView listViewSelected;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonDoNotImportDuplicates;
        private System.Windows.Forms.RadioButton radioButtonReplaceDuplicates;
        private System.Windows.Forms.RadioButton radioButtonUndoImportWhenDuplicateExist;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.TextBox textBoxResults;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage pageKeys;
        private System.Windows.Forms.ListView listKeys;
        private System.Windows.Forms.Label labelKeys;
        private System.Windows.Forms.Label labelMandatoryFields;
        private System.Windows.Forms.ColumnHeader columnNameSelected;
        private System.Windows.Forms.ColumnHeader columnHeaderSelected;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.RadioButton radioButtonTreatDupAsLookup;
        private System.Windows.Forms.CheckBox chkFileContainsHeaders;
    }
}
