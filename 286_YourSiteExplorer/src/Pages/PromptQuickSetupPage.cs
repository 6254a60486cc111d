/*
 * Lets the user pick a folder and builds one table row for each .wav file in it, holding the
 * prompt name, site, file name and compressed file bytes. The rows are shown in a grid, and the
 * Run button passes them with the chosen language to PromptCollection.QuickSetUp through the base
 * quick-setup page. LoadState has to run before Browse or Run can be used, because it creates the
 * grid columns and DataTableMapping. The browse, delete and run handlers all read and change that
 * one table, so what the grid shows is what Run sends. The folder path box must not be empty;
 * edits to it reach the base page through the event hooks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework;
using jaltaRen.Framework.IO;
using jaltaRen.Lookup;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Class that is used to setup Prompts using the Quick Setup feature
    /// </summary>
    public class PromptQuickSetupPage : QuickSetupBasePage
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public PromptQuickSetupPage() : this(true) { }

        /// <summary>
        /// Gives localized key/value pairs for the Languages enum, which LoadState uses to fill
        /// cmbLanguage.
        /// </summary>
        private LocalizableEnumConverter<Languages> mLECLanguages = new LocalizableEnumConverter<Languages>(jaltaRen.Framework.Common.Properties.Resources.ResourceManager);

        /// <summary>
        /// Constructor
        /// </summary>
        public PromptQuickSetupPage(bool initialize)
            : base(initialize)
        {
            // Takes the base page's general panel off this page, which uses its own pnlTop group
            // box instead; InitializeComponent still applies resources to that panel, but it is
            // not shown.
            this.Controls.Remove(this.pnlGeneral);
            // When false, none of the designer controls are created, so LoadState would fail
            // because cmbLanguage and the grid are null.
            if (initialize)
            {
                //Required to designer support
                InitializeComponent();
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Null until CreateGridControl runs; after that, the browse, delete and run handlers share
        /// it as the single store of rows.
        /// </summary>
        public DataTable DataTableMapping { get; set; }
        #endregion
        #region Methods
        #region Overridden
        /// <summary>
        /// Loads state of the Page.
        /// 
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            CreateGridControl();
            // Display and value members are set before DataSource, so the list binds once with the
            // right fields and SelectedValue returns the Languages key that RunButtonClicked
            // casts.
            cmbLanguage.DisplayMember = "Value";
            cmbLanguage.ValueMember = "Key";
            cmbLanguage.DataSource = mLECLanguages.GetLocalizedLookup(System.Globalization.CultureInfo.CurrentUICulture).ToList();
            // The base state is loaded last, after the grid, table and language list exist.
            base.LoadState();
        }

        /// <summary>
        /// Creates and setup Grid control.
        /// </summary>
        private void CreateGridControl()
        {
            gridPromptFileMapping.ColumnAutoSize = true;
            gridPromptFileMapping.Grid.BindToCurrencyManager = false;

            gridPromptFileMapping.Grid.AutoPopulateRelations = false;
            // Clears any generated columns so that only the descriptors added below are shown.
            gridPromptFileMapping.Grid.TableDescriptor.Columns.Clear();

            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor description = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            // Editable, so the user can rename a prompt before running; the name is seeded from
            // the file name.
            description.MappingName = "PromptName";
            description.Name = description.MappingName;
            description.HeaderText = Resources.PromptName;
            description.ReadOnly = false;
            description.Width = 275;

            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor fileName = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            // Read-only, because the file name has to stay matched to the compressed data in the
            // same row.
            fileName.MappingName = "FileName";
            fileName.Name = fileName.MappingName;
            fileName.HeaderText = Resources.FileName;
            fileName.ReadOnly = true;
            fileName.Width = 325;

            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor fileData = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            fileData.MappingName = "FileData";
            fileData.Name = fileData.MappingName;
            fileData.HeaderText = "";
            fileData.ReadOnly = true;

            // Only the prompt name and file name are shown; PromptSite and FileData stay in the
            // table but not in the grid.
            gridPromptFileMapping.Grid.TableDescriptor.Columns.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor[] { description, fileName });

            // A new table is built on each call, replacing any earlier rows; columns without a
            // type default to string.
            DataTableMapping = new DataTable("Mapping");
            DataTableMapping.Columns.Add(new DataColumn("PromptName"));
            DataTableMapping.Columns.Add(new DataColumn("PromptSite", typeof(Guid)));
            DataTableMapping.Columns.Add(new DataColumn("FileName"));
            DataTableMapping.Columns.Add(new DataColumn("FileData", typeof(byte[])));

            gridPromptFileMapping.ColumnAutoSize = true;
            gridPromptFileMapping.AllowDragAndDropFromAnyCell = false;
            gridPromptFileMapping.Grid.TableOptions.AllowDropDownCell = true;

            gridPromptFileMapping.Grid.TableOptions.AllowSortColumns = false;
            // The grid reads from the same table that the delete handler edits and Run sends.
            gridPromptFileMapping.Grid.DataSource = DataTableMapping;
        } //CreateGridControl 
        #endregion

        #region Event Handlers
        /// <summary>
        /// Event handler for Browse button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Nothing changes if the dialog is cancelled; the previous path and rows stay.
            if (folderBrowseDialog.ShowDialog() == DialogResult.OK)
            {
                DirectoryInfo parentFolder = new DirectoryInfo(this.folderBrowseDialog.SelectedPath);
                txtFolderPath.Text = this.folderBrowseDialog.SelectedPath;
                // Clearing first means each browse replaces the list rather than adding to it.
                DataTableMapping.Clear();
                // Only files directly in the chosen folder are read, not those in subfolders; an
                // empty folder leaves zero rows. For example, "Welcome.wav" gives PromptName
                // "Welcome" and FileName "Welcome.wav".
                foreach (FileInfo fileInfo in parentFolder.GetFiles("*.wav"))
                {
                    DataRow Dr = DataTableMapping.NewRow();
                    Dr["PromptName"] = Path.GetFileNameWithoutExtension(fileInfo.Name);
                    // Rows take the client's associated site only under site-based security, and
                    // Guid.Empty otherwise.
                    Dr["PromptSite"] = App.UsingSiteBasedSecurity() ? ClientContext.AssociatedSite : Guid.Empty;
                    Dr["FileName"] = fileInfo.Name;
                    // Every file is read and compressed now, while browsing, so Run needs no disk
                    // access, but a large folder takes memory and time at this step.
                    Dr["FileData"] = Compressor.StreamFileCompressed(fileInfo.FullName);
                    DataTableMapping.Rows.Add(Dr);
                }
                gridPromptFileMapping.Grid.DataSource = DataTableMapping;
            }
        }
        #endregion
        //Custom override
        protected override void updateHeader()
        {
            // Overriding because we are setting the title to Prompts Quick Setup
            // regardless of the Selected component type selected in the
            // main QuickSetup form.
            kryptonHeader.Values.Heading = Resources.Prompts + " " + Resources.QuickSetup_Text;
            kryptonHeader.Values.Image = Properties.Resources.QuickSetupImg32x32;
        }

        /// <summary>
        /// Handler for Forward button click
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Argument</param>
        protected override void RunButtonClicked(object sender, EventArgs e)
        {
            // Both fields are set before the base handler runs so that it can use this page's
            // message, data and function.
            mQuickSetupStatusMessage = Resources.QuickSetupPromptProcessing;
            // Passes 0 and the row count as the first two numbers, two empty strings, the whole
            // table and the language; a folder with no .wav files gives a count of 0.
            mQuickSetupInfo = new QuickSetupInfoPrompt(0,
                                                             DataTableMapping.Rows.Count,
                                                             string.Empty,
                                                              string.Empty,
                                                             DataTableMapping, (Languages)cmbLanguage.SelectedValue);

            mQuickSetupFunc = PromptCollection.QuickSetUp;

            base.RunButtonClicked(sender, e);
        }

        /// <summary>
        /// Event handler of clicking gridPromptFileMapping_DeletingRow click event
        /// </summary>
        private void gridPromptFileMapping_DeletingRow(object sender, DeleteRowEventArgs e)
        {
            // Removes each deleted row's underlying DataRow from the table, so that Run does not
            // send prompts the user has removed.
            foreach (DataRowView item in e.DeletedRows)
            {
                DataTableMapping.Rows.Remove(item.Row);
            }
        }

        private void gridPromptFileMapping_QueryConfirmDelete(object sender, QueryConfirmDeleteEventArgs e)
        {
            // Returns OK or Cancel, and both event flags follow that answer: true to go ahead with
            // the delete, false to keep the rows.
            DialogResult result = MessageBox.Show(Resources.DeleteWaveFilesText, Resources.DeleteWaveFilesCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            if (result == DialogResult.OK)
            {
                e.Handled = true;
                e.ConfirmDelete = true;
            }
            else
            {
                e.Handled = false;
                e.ConfirmDelete = false;
            }
        }

        /// <summary>
        /// Method to hook up the events.
        /// Performs event-chaining.
        /// </summary>
        protected override void hookEvents()
        {
            // The folder box is read-only, so its text changes only through Browse; each change is
            // passed to the base page's change tracking.
            this.txtFolderPath.TextChanged += new System.EventHandler(this.PromptQuickSetup_TextChanged);
            base.hookEvents();
        }

        protected void PromptQuickSetup_TextChanged(object sender, EventArgs e)
        {
            base.ControlChanged(sender, e);
        }

        /// <summary>
        /// Method to unhook the events.
        /// Performs event-chaining.
        /// </summary>
        protected override void unhookEvents()
        {
            // Removes the same handler that hookEvents added, so that repeated hooking does not
            // fire it twice.
            this.txtFolderPath.TextChanged -= new System.EventHandler(this.PromptQuickSetup_TextChanged);
            base.unhookEvents();
        }

        /// <summary>
        /// Validation rules.
        /// </summary>
        /// <param name="aControl"></param>
        /// <returns></returns>
        protected override ValidationError CheckValidationRules(Control aControl)
        {
            // Matches txtFolderPath through the "FolderPath" tag set in InitializeComponent; every
            // other control, or a path that is not empty, gives null, meaning no error.
            if (aControl.Tag != null && aControl.Tag.ToString() == "FolderPath")
            {
                if (this.txtFolderPath.Text == string.Empty)
                    return new ValidationError(Resources.Invalid_Path, ValidationError.RuleSeverity.Critical);
            }

            return null;
        }

        protected override void QuickSetupBasePage_VisibleChanged(object sender, EventArgs e)
        {
            base.QuickSetupBasePage_VisibleChanged(sender, e);
            if (this.Visible == true)
            {  //Executed when the page becomes visible
                // Checks the path as soon as the page is shown, so an empty folder is flagged
                // before the user clicks Run.
                UpdateValidationStatus(this.txtFolderPath);
            }
        }
        #endregion

        #region Clean Up Variables
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PromptQuickSetupPage));
            this.gridPromptFileMapping = new jaltaRen.CustomControls.GroupingFilteredList();
            this.lblSelectFolder = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.folderBrowseDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.txtFolderPath = new System.Windows.Forms.TextBox();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.grpBox = new System.Windows.Forms.GroupBox();
            this.tlpGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.pnlTab.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.grpBox.SuspendLayout();
            this.tlpGeneral.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGeneral
            // 
            resources.ApplyResources(this.pnlGeneral, "pnlGeneral");
            // 
            // btnRun
            // 
            resources.ApplyResources(this.btnRun, "btnRun");
            // 
            // pnlTab
            // 
            this.pnlTab.Controls.Add(this.pnlGrid);
            this.pnlTab.Controls.Add(this.pnlTop);
            resources.ApplyResources(this.pnlTab, "pnlTab");
            this.pnlTab.Controls.SetChildIndex(this.pnlTop, 0);
            this.pnlTab.Controls.SetChildIndex(this.pnlGrid, 0);
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // gridPromptFileMapping
            // 
            this.gridPromptFileMapping.AllwaysDisableDeleteButton = false;
            resources.ApplyResources(this.gridPromptFileMapping, "gridPromptFileMapping");
            this.gridPromptFileMapping.EnableAddButton = true;
            this.gridPromptFileMapping.EnableGroupButton = true;
            this.gridPromptFileMapping.EnableUngroupButton = true;
            this.gridPromptFileMapping.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.gridPromptFileMapping.Grid.ChildGroupOptions.CaptionText = "{CategoryCaption}: {Category} - {RecordCount} " + global::YourSiteExplorer.Properties.Resources.Items;
            this.gridPromptFileMapping.GroupByNothingText = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.gridPromptFileMapping.IsInSelectAllCheckboxToggle = false;
            this.gridPromptFileMapping.Name = "gridPromptFileMapping";
            this.gridPromptFileMapping.ShowAddButton = false;
            this.gridPromptFileMapping.ShowExportButton = false;
            this.gridPromptFileMapping.ShowGroupByToolBar = false;
            this.gridPromptFileMapping.ShowImportButton = false;
            this.gridPromptFileMapping.ShowQuickSetup = false;
            this.gridPromptFileMapping.ShowSearchToolBar = false;
            this.gridPromptFileMapping.DeletingRow += new System.EventHandler<jaltaRen.CustomControls.Types.DeleteRowEventArgs>(this.gridPromptFileMapping_DeletingRow);
            this.gridPromptFileMapping.QueryConfirmDelete += new System.EventHandler<jaltaRen.CustomControls.Types.QueryConfirmDeleteEventArgs>(this.gridPromptFileMapping_QueryConfirmDelete);
            // 
            // lblSelectFolder
            // 
            resources.ApplyResources(this.lblSelectFolder, "lblSelectFolder");
            this.lblSelectFolder.Name = "lblSelectFolder";
            // 
            // cmbLanguage
            // 
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.tlpGeneral.SetColumnSpan(this.cmbLanguage, 2);
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Name = "cmbLanguage";
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtFolderPath
            // 
            resources.ApplyResources(this.txtFolderPath, "txtFolderPath");
            this.txtFolderPath.Name = "txtFolderPath";
            this.txtFolderPath.ReadOnly = true;
            this.txtFolderPath.Tag = "FolderPath";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.grpBox);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // grpBox
            // 
            this.grpBox.Controls.Add(this.tlpGeneral);
            resources.ApplyResources(this.grpBox, "grpBox");
            this.grpBox.Name = "grpBox";
            this.grpBox.TabStop = false;
            // 
            // tlpGeneral
            // 
            resources.ApplyResources(this.tlpGeneral, "tlpGeneral");
            this.tlpGeneral.Controls.Add(this.cmbLanguage, 1, 1);
            this.tlpGeneral.Controls.Add(this.btnBrowse, 2, 0);
            this.tlpGeneral.Controls.Add(this.lblLanguage, 0, 1);
            this.tlpGeneral.Controls.Add(this.txtFolderPath, 1, 0);
            this.tlpGeneral.Controls.Add(this.lblSelectFolder, 0, 0);
            this.tlpGeneral.Name = "tlpGeneral";
            // 
            // lblLanguage
            // 
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.gridPromptFileMapping);
            resources.ApplyResources(this.pnlGrid, "pnlGrid");
            this.pnlGrid.Name = "pnlGrid";
            // 
            // PromptQuickSetupPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PromptQuickSetupPage";
            this.pnlTab.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.grpBox.ResumeLayout(false);
            this.tlpGeneral.ResumeLayout(false);
            this.tlpGeneral.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Form Data
        private IContainer components;

        #region Controls
        private GroupingFilteredList gridPromptFileMapping;
        /// <summary>
        /// Read-only and tagged "FolderPath", which ties it to the rule in CheckValidationRules.
        /// </summary>
        private TextBox txtFolderPath;
        private Button btnBrowse;
        private ComboBox cmbLanguage;
        private Label lblSelectFolder;
        private FolderBrowserDialog folderBrowseDialog;
        private Panel pnlTop;
        private GroupBox grpBox;
        private Label lblLanguage;
        private Panel pnlGrid;
        private TableLayoutPanel tlpGeneral;
        #endregion
        #endregion
    }
}
