/*
 * A three-page wizard form (choose a CSV file, preview data, finish) that collects an import file
 * name, a column separator and a duplicate-handling choice, and exposes them through public
 * properties. Separator and option radios, plus the custom delimiter text, all route to one
 * handler that recomputes both values from the current control state. The Browse button does the
 * same after picking a file. The first page's Next button is enabled only while a file name is
 * present. The preview page lists fixed field names, and the preview button binds carrier plan
 * records to grid columns built from the checked fields.
 */
using System;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;
using System.Text;
using System.Security.Cryptography;
using CsvHelper;
using CsvHelper.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace YourSiteExplorer.Wizards
{
	public class ImportExportWizard : System.Windows.Forms.Form
	{
        /// <summary>
        /// Values are explicit (1 to 3); GetOptionSelected maps the three option radios onto them
        /// and falls back to AllowDuplicates.
        /// </summary>
        public enum ImportDataOption
        {
            ReplaceAll = 1,
            AllowDuplicates = 2,
            NoDuplicates = 3
        }
        #region Variables
        /// <summary>
        /// Null until the first Options_Changed call; after the constructor it holds "," because
        /// the comma radio is checked there.
        /// </summary>
        private string m_columnSeparator;
        /// <summary>
        /// Before the constructor's default check this is 0, which is not a named member of
        /// ImportDataOption.
        /// </summary>
        private ImportDataOption m_importDataOption;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each name becomes a grid column's DataPropertyName, so it has to match a property name
        /// on the bound records for cells to fill.
        /// </summary>
        private string[] m_aryStrings = { "ID", "Name" };
        #endregion
        public ImportExportWizard()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Runs right after the designer setup so the first page starts with Next disabled
            // while the file name box is empty.
            ToggleNextButton();
            // ColumnSeparator and ImportOption follow the radios and the custom separator text,
            // so checking the defaults below fills them.
            this.rdoComma.CheckedChanged += new System.EventHandler(this.Options_Changed);
            this.rdoTab.CheckedChanged += new System.EventHandler(this.Options_Changed);
            this.rdoSemiocolon.CheckedChanged += new System.EventHandler(this.Options_Changed);
            this.rdoOther.CheckedChanged += new System.EventHandler(this.Options_Changed);
            // Typing in the custom box updates ColumnSeparator only while Other is checked, since
            // GetSelectedDelimeter ignores the box otherwise.
            this.txtOtherDelimeter.TextChanged += new System.EventHandler(this.Options_Changed);
            this.rdoOptionReplaceAll.CheckedChanged += new System.EventHandler(this.Options_Changed);
            this.rdoOptionsAllowDups.CheckedChanged += new System.EventHandler(this.Options_Changed);
            this.rdoOptionsNotAllowDups.CheckedChanged += new System.EventHandler(this.Options_Changed);
            this.rdoComma.Checked = true;
            this.rdoOptionsAllowDups.Checked = true;
        }

        #region Public Properties
        /// <summary>
        /// A caller may set this directly, but the next radio change overwrites it with the value
        /// read from the controls.
        /// </summary>
        public ImportDataOption ImportOption
        {
            get { return m_importDataOption; }
            set { m_importDataOption = value; }
        }
        public string ColumnSeparator
        {
            get { return m_columnSeparator; }
            set { m_columnSeparator = value; }
        }
        /// <summary>
        /// Reads and writes the text box directly; setting it does not itself re-evaluate the Next
        /// button, which btnBrowse_Click does afterwards.
        /// </summary>
        public string FileName
        {
            get { return this.txtFilename.Text; }
            set { this.txtFilename.Text = value; }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Toggle Next Button 
        /// </summary>
        private void ToggleNextButton()
        {
            // The file name box is read-only, so its text changes only through Browse or the
            // FileName setter.
            if (this.txtFilename.Text == String.Empty)
            {
                this.pageSelectCSVFile.NextEnabled = false;
            }
            else
            {
                this.pageSelectCSVFile.NextEnabled = true;
            }
        }
        /// <summary>
        /// Gets the selected delimiter as a string
        /// </summary>
        /// <returns></returns>
        private string GetSelectedDelimeter()
        {
            // Checks run in the order Other, Semicolon, Tab, Comma, and comma is returned if none
            // is checked. With Other, the box text is returned as typed, so it may be empty or
            // longer than one character.
            string strdelim = ",";

            if (this.rdoOther.Checked == true)
            {
                strdelim = this.txtOtherDelimeter.Text;
            }
            else
                if (this.rdoSemiocolon.Checked == true)
                {
                    strdelim = ";";
                }
                else
                    if (this.rdoTab.Checked == true)
                    {
                        strdelim = "\t";
                    }
                    else
                        if (this.rdoComma.Checked == true)
                        {
                            strdelim = ",";
                        }


            return strdelim;
        }
        /// <summary>
        /// Gets the selected import option 
        /// </summary>
        /// <returns></returns>
        private ImportDataOption GetOptionSelected()
        {
            // Same pattern as the delimiter: ReplaceAll is checked first, and AllowDuplicates is
            // the fallback if no option radio is checked.
            ImportDataOption option = ImportDataOption.AllowDuplicates;

            if (this.rdoOptionReplaceAll.Checked == true)
            {
                option = ImportDataOption.ReplaceAll;
            }
            else
                if (this.rdoOptionsAllowDups.Checked == true)
                {
                    option = ImportDataOption.AllowDuplicates;
                }
                else
                    if (this.rdoOptionsNotAllowDups.Checked == true)
                    {
                        option = ImportDataOption.NoDuplicates;
                    }


            return option;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Re-evaluates Next each time the first page is shown, for example when coming back from
        /// the preview page.
        /// </summary>
        private void pageSelectCSVFile_PageLoad(object sender, EventArgs e)
        {
            ToggleNextButton();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            //-- Set the filter criteria
            this.openFileDialog.Filter = "CSV Files(*.csv)|*.csv";
            // Clears the name so the dialog does not open pre-filled with the designer's
            // placeholder text.
            this.openFileDialog.FileName = "";
            // If the dialog is cancelled, the previous file name stays, and the Next state and
            // options are still refreshed below.
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.FileName = this.openFileDialog.FileName;
            }
            //-- Set the Next Enabled
            ToggleNextButton();
            
            //-- Set the option values
            this.ColumnSeparator = this.GetSelectedDelimeter();
            this.ImportOption = this.GetOptionSelected();
        }

        private void Options_Changed(object sender, EventArgs e)
        {
            // Both values are recomputed whichever control fired. A radio that is being unchecked
            // also raises this, which is harmless because the result reflects the current checked
            // state.
            this.ColumnSeparator = this.GetSelectedDelimeter();
            this.ImportOption = this.GetOptionSelected();
        }

        private void rdoOther_CheckedChanged(object sender, EventArgs e)
        {
            // The custom delimiter box starts read-only from the designer and becomes editable
            // only while Other is checked.
            this.txtOtherDelimeter.ReadOnly = !this.rdoOther.Checked;
        }
        /// <summary>
        /// Close the wizard 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pageSetUp_Cancel(object sender, EventArgs e)
        {
            // Closes the form without setting a DialogResult here.
            this.Close();
        }
        /// <summary>
        /// Load all the fields to the checked listbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pagePreviewData_PageLoad(object sender, EventArgs e)
        {
            // Clearing first stops a revisit of this page from adding the names twice. It also
            // re-checks every field, so earlier unchecking is lost when the page loads again.
            chkListFields.Items.Clear();

            for (int i = 0; i < m_aryStrings.Length; i++)
            {
                this.chkListFields.Items.Add(m_aryStrings[i], true);
            }
        }
        /// <summary>
        /// Shows a preview of the data on DataGridView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShowPreview_Click(object sender, EventArgs e)
        {
            try
            {
                // Preview shows existing carrier plan records, not rows from the chosen file. Any
                // failure while loading or binding is shown to the user, leaving the grid cleared
                // or as it was.
                var entityCollection = new jaltaRen.Configuration.BusinessObjects.CallAccounting.CarrierPlanCollection().Load();
                // Clearing the columns and turning off auto-generation means only the checked
                // fields appear. The columns are built before DataSource is set so the binding
                // uses them.
                dgvImport.Columns.Clear();
                dgvImport.AutoGenerateColumns = false;
                // With no field checked, the grid gets zero columns and shows no data.
                string[] selectedItems = GetCheckedFields();
                CreateDataGridColumn(selectedItems);
                this.dgvImport.DataSource = entityCollection;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CreateDataGridColumn(string[] selectedItems)
        {
            // Each selected name serves as both the column name and its bound property. For
            // example, "ID" binds to the ID property of each record.
            for (int i = 0; i < selectedItems.Length; i++)
            {
                DataGridViewColumn col = new DataGridViewColumn();
                col.DataPropertyName = selectedItems[i];
                col.Name = selectedItems[i];
                col.CellTemplate = new DataGridViewTextBoxCell();
                this.dgvImport.Columns.Add(col);
            }
        }
        /// <summary>
        /// Walks the list in display order, so grid columns follow the order of the checked list.
        /// The string cast holds because pagePreviewData_PageLoad adds only strings.
        /// </summary>
        private string[] GetCheckedFields()
        {
            List<string> selectedItems = new List<string>();
            for (int i = 0; i < chkListFields.Items.Count; i++)
            {
                if (this.chkListFields.GetItemChecked(i))
                {
                    selectedItems.Add((string)chkListFields.Items[i]);
                }
            }
            return selectedItems.ToArray();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not when called
            // from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer setup that builds the three wizard pages and wires page loads, Browse, Preview,
        /// Cancel and the Other radio. The remaining radio and text handlers are attached in the
        /// constructor instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportExportWizard));
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.pageSetUp = new Syncfusion.Windows.Forms.Tools.WizardControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.wizardContainer = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.pageSelectCSVFile = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.grpboxOptions = new System.Windows.Forms.GroupBox();
            this.rdoOptionsNotAllowDups = new System.Windows.Forms.RadioButton();
            this.rdoOptionsAllowDups = new System.Windows.Forms.RadioButton();
            this.rdoOptionReplaceAll = new System.Windows.Forms.RadioButton();
            this.grpboxSeparator = new System.Windows.Forms.GroupBox();
            this.txtOtherDelimeter = new System.Windows.Forms.TextBox();
            this.rdoOther = new System.Windows.Forms.RadioButton();
            this.rdoSemiocolon = new System.Windows.Forms.RadioButton();
            this.rdoTab = new System.Windows.Forms.RadioButton();
            this.rdoComma = new System.Windows.Forms.RadioButton();
            this.lblFileName = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.pagePreviewData = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.btnShowPreview = new System.Windows.Forms.Button();
            this.grpBoxSelectedFields = new System.Windows.Forms.GroupBox();
            this.chkListFields = new System.Windows.Forms.CheckedListBox();
            this.grpboxPreview = new System.Windows.Forms.GroupBox();
            this.dgvImport = new System.Windows.Forms.DataGridView();
            this.pageFinish = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.grpboxStatus = new System.Windows.Forms.GroupBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblElapsedTime = new System.Windows.Forms.Label();
            this.lblInserted = new System.Windows.Forms.Label();
            this.lblRecordsProcessed = new System.Windows.Forms.Label();
            this.lblImportFile = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.pageSetUp.SuspendLayout();
            this.gradientPanel1.SuspendLayout();
            this.wizardContainer.SuspendLayout();
            this.pageSelectCSVFile.SuspendLayout();
            this.grpboxOptions.SuspendLayout();
            this.grpboxSeparator.SuspendLayout();
            this.pagePreviewData.SuspendLayout();
            this.grpBoxSelectedFields.SuspendLayout();
            this.grpboxPreview.SuspendLayout();
            this.pageFinish.SuspendLayout();
            this.grpboxStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            // 
            // pageSetUp
            // 
            this.pageSetUp.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pageSetUp.BackButton.Anchor")));
            this.pageSetUp.BackButton.Enabled = ((bool)(resources.GetObject("pageSetUp.BackButton.Enabled")));
            this.pageSetUp.BackButton.Location = ((System.Drawing.Point)(resources.GetObject("pageSetUp.BackButton.Location")));
            this.pageSetUp.BackButton.Name = "backButton";
            this.pageSetUp.BackButton.Text = resources.GetString("pageSetUp.BackButton.Text");
            this.pageSetUp.Banner = this.pictureBox1;
            this.pageSetUp.BannerPanel = this.gradientPanel1;
            this.pageSetUp.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pageSetUp.CancelButton.Anchor")));
            this.pageSetUp.CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("pageSetUp.CancelButton.Location")));
            this.pageSetUp.CancelButton.Name = "cancelButton";
            this.pageSetUp.CancelButton.Text = resources.GetString("pageSetUp.CancelButton.Text");
            this.pageSetUp.Controls.Add(this.wizardContainer);
            this.pageSetUp.Controls.Add(this.gradientPanel1);
            this.pageSetUp.Description = this.label2;
            resources.ApplyResources(this.pageSetUp, "pageSetUp");
            this.pageSetUp.FinishButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pageSetUp.FinishButton.Anchor")));
            this.pageSetUp.FinishButton.Location = ((System.Drawing.Point)(resources.GetObject("pageSetUp.FinishButton.Location")));
            this.pageSetUp.FinishButton.Name = "finishButton";
            this.pageSetUp.FinishButton.Text = resources.GetString("pageSetUp.FinishButton.Text");
            this.pageSetUp.FinishButton.Visible = ((bool)(resources.GetObject("pageSetUp.FinishButton.Visible")));
            this.pageSetUp.GridBagLayout.ContainerControl = this.pageSetUp;
            this.pageSetUp.HelpButton.Location = ((System.Drawing.Point)(resources.GetObject("pageSetUp.HelpButton.Location")));
            this.pageSetUp.HelpButton.Name = "helpButton";
            this.pageSetUp.HelpButton.Text = resources.GetString("pageSetUp.HelpButton.Text");
            this.pageSetUp.HelpButton.Visible = ((bool)(resources.GetObject("pageSetUp.HelpButton.Visible")));
            this.pageSetUp.Name = "pageSetUp";
            this.pageSetUp.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pageSetUp.NextButton.Anchor")));
            this.pageSetUp.NextButton.Location = ((System.Drawing.Point)(resources.GetObject("pageSetUp.NextButton.Location")));
            this.pageSetUp.NextButton.Name = "nextButton";
            this.pageSetUp.NextButton.Text = resources.GetString("pageSetUp.NextButton.Text");
            this.pageSetUp.SelectedWizardPage = this.pageSelectCSVFile;
            this.pageSetUp.Title = this.lblTitle;
            this.pageSetUp.WizardPageContainer = this.wizardContainer;
            this.pageSetUp.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
            this.pageSelectCSVFile,
            this.pagePreviewData,
            this.pageFinish};
            this.pageSetUp.Cancel += new System.EventHandler(this.pageSetUp_Cancel);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BorderColor = System.Drawing.Color.Black;
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            this.gradientPanel1.Controls.Add(this.lblTitle);
            this.gradientPanel1.Controls.Add(this.label2);
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.Name = "gradientPanel1";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // wizardContainer
            // 
            this.wizardContainer.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.wizardContainer.Controls.Add(this.pageSelectCSVFile);
            this.wizardContainer.Controls.Add(this.pagePreviewData);
            this.wizardContainer.Controls.Add(this.pageFinish);
            resources.ApplyResources(this.wizardContainer, "wizardContainer");
            this.wizardContainer.Name = "wizardContainer";
            // 
            // pageSelectCSVFile
            // 
            this.pageSelectCSVFile.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pageSelectCSVFile.BackEnabled = false;
            this.pageSelectCSVFile.BorderColor = System.Drawing.Color.Black;
            this.pageSelectCSVFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pageSelectCSVFile.Controls.Add(this.grpboxOptions);
            this.pageSelectCSVFile.Controls.Add(this.grpboxSeparator);
            this.pageSelectCSVFile.Controls.Add(this.lblFileName);
            this.pageSelectCSVFile.Controls.Add(this.btnBrowse);
            this.pageSelectCSVFile.Controls.Add(this.txtFilename);
            resources.ApplyResources(this.pageSelectCSVFile, "pageSelectCSVFile");
            this.pageSelectCSVFile.FullPage = false;
            this.pageSelectCSVFile.HelpVisible = false;
            this.pageSelectCSVFile.LayoutName = "Card1";
            this.pageSelectCSVFile.Name = "pageSelectCSVFile";
            this.pageSelectCSVFile.NextPage = this.pagePreviewData;
            this.pageSelectCSVFile.PreviousPage = null;
            this.pageSelectCSVFile.PageLoad += new System.EventHandler(this.pageSelectCSVFile_PageLoad);
            // 
            // grpboxOptions
            // 
            this.grpboxOptions.Controls.Add(this.rdoOptionsNotAllowDups);
            this.grpboxOptions.Controls.Add(this.rdoOptionsAllowDups);
            this.grpboxOptions.Controls.Add(this.rdoOptionReplaceAll);
            resources.ApplyResources(this.grpboxOptions, "grpboxOptions");
            this.grpboxOptions.Name = "grpboxOptions";
            this.grpboxOptions.TabStop = false;
            // 
            // rdoOptionsNotAllowDups
            // 
            resources.ApplyResources(this.rdoOptionsNotAllowDups, "rdoOptionsNotAllowDups");
            this.rdoOptionsNotAllowDups.Name = "rdoOptionsNotAllowDups";
            this.rdoOptionsNotAllowDups.TabStop = true;
            this.rdoOptionsNotAllowDups.UseVisualStyleBackColor = true;
            // 
            // rdoOptionsAllowDups
            // 
            resources.ApplyResources(this.rdoOptionsAllowDups, "rdoOptionsAllowDups");
            this.rdoOptionsAllowDups.Name = "rdoOptionsAllowDups";
            this.rdoOptionsAllowDups.TabStop = true;
            this.rdoOptionsAllowDups.UseVisualStyleBackColor = true;
            // 
            // rdoOptionReplaceAll
            // 
            resources.ApplyResources(this.rdoOptionReplaceAll, "rdoOptionReplaceAll");
            this.rdoOptionReplaceAll.Name = "rdoOptionReplaceAll";
            this.rdoOptionReplaceAll.TabStop = true;
            this.rdoOptionReplaceAll.UseVisualStyleBackColor = true;
            // 
            // grpboxSeparator
            // 
            this.grpboxSeparator.Controls.Add(this.txtOtherDelimeter);
            this.grpboxSeparator.Controls.Add(this.rdoOther);
            this.grpboxSeparator.Controls.Add(this.rdoSemiocolon);
            this.grpboxSeparator.Controls.Add(this.rdoTab);
            this.grpboxSeparator.Controls.Add(this.rdoComma);
            resources.ApplyResources(this.grpboxSeparator, "grpboxSeparator");
            this.grpboxSeparator.Name = "grpboxSeparator";
            this.grpboxSeparator.TabStop = false;
            // 
            // txtOtherDelimeter
            // 
            resources.ApplyResources(this.txtOtherDelimeter, "txtOtherDelimeter");
            this.txtOtherDelimeter.Name = "txtOtherDelimeter";
            this.txtOtherDelimeter.ReadOnly = true;
            // 
            // rdoOther
            // 
            resources.ApplyResources(this.rdoOther, "rdoOther");
            this.rdoOther.Name = "rdoOther";
            this.rdoOther.TabStop = true;
            this.rdoOther.UseVisualStyleBackColor = true;
            this.rdoOther.CheckedChanged += new System.EventHandler(this.rdoOther_CheckedChanged);
            // 
            // rdoSemiocolon
            // 
            resources.ApplyResources(this.rdoSemiocolon, "rdoSemiocolon");
            this.rdoSemiocolon.Name = "rdoSemiocolon";
            this.rdoSemiocolon.TabStop = true;
            this.rdoSemiocolon.UseVisualStyleBackColor = true;
            // 
            // rdoTab
            // 
            resources.ApplyResources(this.rdoTab, "rdoTab");
            this.rdoTab.Name = "rdoTab";
            this.rdoTab.TabStop = true;
            this.rdoTab.UseVisualStyleBackColor = true;
            // 
            // rdoComma
            // 
            resources.ApplyResources(this.rdoComma, "rdoComma");
            this.rdoComma.Name = "rdoComma";
            this.rdoComma.TabStop = true;
            this.rdoComma.UseVisualStyleBackColor = true;
            // 
            // lblFileName
            // 
            resources.ApplyResources(this.lblFileName, "lblFileName");
            this.lblFileName.Name = "lblFileName";
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtFilename
            // 
            resources.ApplyResources(this.txtFilename, "txtFilename");
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.ReadOnly = true;
            // 
            // pagePreviewData
            // 
            this.pagePreviewData.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pagePreviewData.BorderColor = System.Drawing.Color.Black;
            this.pagePreviewData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pagePreviewData.Controls.Add(this.btnShowPreview);
            this.pagePreviewData.Controls.Add(this.grpBoxSelectedFields);
            this.pagePreviewData.Controls.Add(this.grpboxPreview);
            resources.ApplyResources(this.pagePreviewData, "pagePreviewData");
            this.pagePreviewData.FullPage = false;
            this.pagePreviewData.HelpVisible = false;
            this.pagePreviewData.LayoutName = "Card2";
            this.pagePreviewData.Name = "pagePreviewData";
            this.pagePreviewData.NextPage = this.pageFinish;
            this.pagePreviewData.PreviousPage = this.pageSelectCSVFile;
            this.pagePreviewData.PageLoad += new System.EventHandler(this.pagePreviewData_PageLoad);
            // 
            // btnShowPreview
            // 
            resources.ApplyResources(this.btnShowPreview, "btnShowPreview");
            this.btnShowPreview.Name = "btnShowPreview";
            this.btnShowPreview.UseVisualStyleBackColor = true;
            this.btnShowPreview.Click += new System.EventHandler(this.btnShowPreview_Click);
            // 
            // grpBoxSelectedFields
            // 
            this.grpBoxSelectedFields.Controls.Add(this.chkListFields);
            resources.ApplyResources(this.grpBoxSelectedFields, "grpBoxSelectedFields");
            this.grpBoxSelectedFields.Name = "grpBoxSelectedFields";
            this.grpBoxSelectedFields.TabStop = false;
            // 
            // chkListFields
            // 
            resources.ApplyResources(this.chkListFields, "chkListFields");
            this.chkListFields.FormattingEnabled = true;
            this.chkListFields.Name = "chkListFields";
            // 
            // grpboxPreview
            // 
            this.grpboxPreview.Controls.Add(this.dgvImport);
            resources.ApplyResources(this.grpboxPreview, "grpboxPreview");
            this.grpboxPreview.Name = "grpboxPreview";
            this.grpboxPreview.TabStop = false;
            // 
            // dgvImport
            // 
            this.dgvImport.AllowUserToAddRows = false;
            this.dgvImport.AllowUserToDeleteRows = false;
            this.dgvImport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dgvImport, "dgvImport");
            this.dgvImport.Name = "dgvImport";
            this.dgvImport.ReadOnly = true;
            // 
            // pageFinish
            // 
            this.pageFinish.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pageFinish.BorderColor = System.Drawing.Color.Black;
            this.pageFinish.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pageFinish.CancelOverFinish = false;
            this.pageFinish.Controls.Add(this.grpboxStatus);
            this.pageFinish.Controls.Add(this.progressBar1);
            resources.ApplyResources(this.pageFinish, "pageFinish");
            this.pageFinish.FullPage = false;
            this.pageFinish.HelpVisible = false;
            this.pageFinish.LayoutName = "Card3";
            this.pageFinish.Name = "pageFinish";
            this.pageFinish.NextEnabled = false;
            this.pageFinish.NextPage = null;
            this.pageFinish.PreviousPage = this.pagePreviewData;
            // 
            // grpboxStatus
            // 
            this.grpboxStatus.Controls.Add(this.lblMessage);
            this.grpboxStatus.Controls.Add(this.lblElapsedTime);
            this.grpboxStatus.Controls.Add(this.lblInserted);
            this.grpboxStatus.Controls.Add(this.lblRecordsProcessed);
            this.grpboxStatus.Controls.Add(this.lblImportFile);
            resources.ApplyResources(this.grpboxStatus, "grpboxStatus");
            this.grpboxStatus.Name = "grpboxStatus";
            this.grpboxStatus.TabStop = false;
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // lblElapsedTime
            // 
            resources.ApplyResources(this.lblElapsedTime, "lblElapsedTime");
            this.lblElapsedTime.Name = "lblElapsedTime";
            // 
            // lblInserted
            // 
            resources.ApplyResources(this.lblInserted, "lblInserted");
            this.lblInserted.Name = "lblInserted";
            // 
            // lblRecordsProcessed
            // 
            resources.ApplyResources(this.lblRecordsProcessed, "lblRecordsProcessed");
            this.lblRecordsProcessed.Name = "lblRecordsProcessed";
            // 
            // lblImportFile
            // 
            resources.ApplyResources(this.lblImportFile, "lblImportFile");
            this.lblImportFile.Name = "lblImportFile";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // ImportExportWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pageSetUp);
            this.Name = "ImportExportWizard";
            this.pageSetUp.ResumeLayout(false);
            this.gradientPanel1.ResumeLayout(false);
            this.wizardContainer.ResumeLayout(false);
            this.pageSelectCSVFile.ResumeLayout(false);
            this.pageSelectCSVFile.PerformLayout();
            this.grpboxOptions.ResumeLayout(false);
            this.grpboxOptions.PerformLayout();
            this.grpboxSeparator.ResumeLayout(false);
            this.grpboxSeparator.PerformLayout();
            this.pagePreviewData.ResumeLayout(false);
            this.grpBoxSelectedFields.ResumeLayout(false);
            this.grpboxPreview.ResumeLayout(false);
            this.pageFinish.ResumeLayout(false);
            this.grpboxStatus.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.OpenFileDialog openFileDialog;
        /// <summary>
        /// Despite its name, this is the wizard control itself; it holds the pages in the order
        /// select file, preview, finish.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.WizardControl pageSetUp;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label label2;
        private Syncfusion.Windows.Forms.Tools.WizardContainer wizardContainer;
        /// <summary>
        /// Its NextEnabled is toggled at runtime by ToggleNextButton.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.WizardControlPage pageSelectCSVFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtFilename;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.GroupBox grpboxSeparator;
        private System.Windows.Forms.TextBox txtOtherDelimeter;
        private System.Windows.Forms.RadioButton rdoOther;
        private System.Windows.Forms.RadioButton rdoSemiocolon;
        private System.Windows.Forms.RadioButton rdoTab;
        private System.Windows.Forms.RadioButton rdoComma;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage pagePreviewData;
        private System.Windows.Forms.GroupBox grpboxPreview;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage pageFinish;
        private System.Windows.Forms.GroupBox grpboxStatus;
        private System.Windows.Forms.Label lblElapsedTime;
        private System.Windows.Forms.Label lblInserted;
        private System.Windows.Forms.Label lblRecordsProcessed;
        private System.Windows.Forms.Label lblImportFile;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.GroupBox grpboxOptions;
        private System.Windows.Forms.RadioButton rdoOptionsNotAllowDups;
        private System.Windows.Forms.RadioButton rdoOptionsAllowDups;
        private System.Windows.Forms.RadioButton rdoOptionReplaceAll;
        private System.Windows.Forms.GroupBox grpBoxSelectedFields;
        private System.Windows.Forms.CheckedListBox chkListFields;
        private System.Windows.Forms.Button btnShowPreview;
        /// <summary>
        /// The grid is read-only with row adding and deleting turned off, so it only displays bound
        /// records.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvImport;

        #endregion
    }
}
