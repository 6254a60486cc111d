/*
 * Lists the current user's saved reports in a grid and serves as the Open, Save As or
 * report-management dialog, depending on the action passed to the constructor. On load the reports
 * are fetched from the config service through the DesignerModel and bound to the grid as a typed
 * DataTable. Renames, share flags and deletions change that table's rows and reach the service
 * only when UpdateTable runs, which OK, Cancel and deletion all call. btnOK_Click fills
 * ReportProperty from the selected row, runs UpdateTable, and in Save As mode either overwrites a
 * report with the same title or saves a new one. Titles carry a .rdl suffix in the text box and on
 * screen, and RemoveExtension strips it before titles are compared or saved.
 */
using System;
using System.Windows.Forms;
using jaltaRen.Reporting.Enum;
using jaltaRen.Reporting.EventArg;
using jaltaRen.Reporting.Models;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Reporting.Properties;
using jaltaRen.Reporting.Util;
using System.Data;
using System.Threading;
using jaltaRen.RDL;
using jaltaRen.Lookup.Translation;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSFlexibleReports;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Utils;

namespace jaltaRen.Reporting
{
    public partial class Reports : Syncfusion.Windows.Forms.Office2007Form
    {
        /// <summary>
        /// Taken from DesignerModel.Instance() in the constructor, so the same instance the Model
        /// property returns; FormClosing unsubscribes from its event.
        /// </summary>
        private readonly DesignerModel _model;
        /// <summary>
        /// Built in code rather than by the designer. It and tsmUnShareAll replace the single share
        /// toggle in the context menu when several rows are selected.
        /// </summary>
        private readonly ToolStripMenuItem tsmShareAll = new ToolStripMenuItem();
        private readonly ToolStripMenuItem tsmUnShareAll = new ToolStripMenuItem();
        /// <summary>
        /// The last reply from GetFlexibleReports; the grid is bound to its report table.
        /// </summary>
        private GetFlexibleReportsResponse response;
        /// <summary>
        /// Holds what GetReportPropertiesFromDataGrid returned when OK was pressed, for the code
        /// that opened the dialog to read.
        /// </summary>
        private ReportProperties m_reportproperty;
        /// <summary>
        /// Set once by the constructor. It picks the button text and visible controls, and how
        /// btnOK_Click and ValidReport behave.
        /// </summary>
        private enums.eFileAction m_type;
        /// <summary>
        /// Constructor, set the proper indicators, button text, etc
        /// </summary>
        /// <param name="clickType"></param>
        public Reports( enums.eFileAction clickType)
        {
            InitializeComponent();
            _model = DesignerModel.Instance();
            m_type = clickType;

            // Only tsmShareAll is added here; tsmUnShareAll enters the menu only once
            // CreateContextMenuItems runs.
            contextMenuStrip.Items.Add(tsmShareAll);
            tsmShareAll.Text = Resources.Shared_Text;
         
            tsmUnShareAll.Text = Resources.Personal_Text;
           
            // The handler is static, so no form instance is captured, but each dialog adds a
            // subscription that Reports_FormClosing must remove.
            _model.DuplicateReportName += _model_DuplicateReportName;
            tsmShareAll.Click += new EventHandler(tsmShareAll_Click);
            tsmUnShareAll.Click += new EventHandler(tsmUnShareAll_Click);
            switch (m_type)
            {
                // Open mode: the OK button stays disabled until the typed name matches an existing
                // title (see ValidReport), and a double-click on a row acts like OK.
                case enums.eFileAction.Open:
                    this.btnOK.Text = Properties.Resources.Open_Text;
                    this.dataGridView.MultiSelect = false;
                    this.Text = Resources.Open_Text;
                    lblFileName.Visible = true;
                    txtFileName.Visible = true;
                    //disable the oK button
                    btnOK.Enabled = false;
                    dataGridView.CellDoubleClick += new DataGridViewCellEventHandler(dataGridView_CellDoubleClick);
                    dataGridView.AutoResizeColumn(dataGridView.Columns.IndexOf(Shared));
                    chkShared.Visible = false;
                    break;
                // Save As leaves chkShared visible so the user can choose whether the saved report
                // is shared.
                case enums.eFileAction.SaveAs:
                    this.btnOK.Text = Resources.save_toolstripText;
                    this.dataGridView.MultiSelect = false;
                    this.Text = Resources.SaveAs_Title;
                    lblFileName.Visible = true;
                    txtFileName.Visible = true;
                    //disable the oK button
                    btnOK.Enabled = false;
                    break;
                // Manage mode hides the file name box and unhooks its TextChanged handler, so
                // selecting rows never fires ValidReport here.
                case enums.eFileAction.ManageReport:
                    this.btnOK.Text = Resources.Open_Text;
                    this.dataGridView.MultiSelect = false;
                    btnOK.Enabled = false;
                    this.Text = Resources.ManageMyReportsHead_ToolTip;
                    lblFileName.Visible = false;
                    txtFileName.Visible = false;
                    lblInfo.Visible = true;
                    this.chkShared.Visible = false;
                    txtFileName.TextChanged -= txtFileName_TextChanged;
                    break;
            }
        }

        private static void _model_DuplicateReportName(object sender, EventArgs e)
        {
            MessageBox.Show(Resources.ReportNameDup_Text,
                            Resources.ReportNameDup_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Load report file names
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenReport_Load(object sender, EventArgs e)
        {
            // Any failure is logged as a possible lost connection to the config service and then
            // thrown again, so the caller sees the error.
            try
            {
                //get the files
                var request = new GetFlexibleReportsRequest() { Creator = _model.GetCurrentUser() };
                response = _model.ConfigService.GetFlexibleReports(request);
               
                if (!response.HasErrors)
                {
                    // Setting txtFileName.Text below fires txtFileName_TextChanged in Open and
                    // Save As modes, which deselects the row and revalidates; the next line then
                    // sets the OK button from the name's length.
                    dataGridView.DataSource = GetTranslatedDataTableForDisplay(response.Reports.tblFlexibleReports);
                    if(dataGridView.SelectedRows.Count > 0)
                    {
                    DataGridViewRow dr = this.GetSelectedGridRow()[0];
                    txtFileName.Text = AddExtension((string) dr.Cells["ReportTitle"].Value);
                    this.btnOK.Enabled = Convert.ToBoolean(this.txtFileName.Text.Length);
                    }
                }
                // Save As starts from the open document's title and share flag instead of a grid
                // row, so any selection made by binding is cleared first.
                if (m_type == enums.eFileAction.SaveAs)
                {
                    if (dataGridView.SelectedRows.Count > 0)
                    {
                        dataGridView.SelectedRows[0].Selected = false;
                    }
                    this.txtFileName.Text = AddExtension(Model.RDLDocument.ReportProperty.Title);
                    chkShared.Checked = Model.RDLDocument.ReportProperty.Global;
                }
                toggleButtons();
            }
            catch (Exception ex)
            {
                _model.ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Error
                        , "Report.OpenReport_Load"
                        , "Error loading dialog. Is connection lost to config service? " + ex.ToString()));
                throw ex;
            }
        }

        private static DataTable GetTranslatedDataTableForDisplay(DataTable dtFlexReports)
        {
            // Rewrites the CreatedLanguage column's values for the current UI culture and returns
            // the same table, now ready to display.
            dtFlexReports = new LanguageTypes(TranslationUtility.GetPFEnumForDotNetLanguageCode(Thread.CurrentThread.CurrentUICulture.Name))
                    .replaceDataTableColumnValue("CreatedLanguage", "CreatedLanguage", dtFlexReports); 
            return dtFlexReports;
        }

        /// <summary>
        /// Gives a title the .rdl suffix when it lacks one, matching how names are shown in the
        /// text box.
        /// </summary>
        private static string AddExtension(string p)
        {
            return StringUtil.AppendIfDoesNotEndWith(p, ".rdl");
        }

        /// <summary>
        /// Process the cancel button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Pending deletions and edits made in the grid are sent to the service even when the
            // dialog is cancelled.
            UpdateTable();
            DialogResult = DialogResult.Cancel;
            Close();

        }

 

        /// <summary>
        /// Process the selection of an item in the file name list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the column header row, which is ignored.
            if (e.RowIndex != -1)
            {
                toggleButtons();
                // Assigning the text fires txtFileName_TextChanged (outside Manage mode), which
                // deselects the row and revalidates; the next line sets the OK state again from
                // the text length alone.
                this.txtFileName.Text = AddExtension((string) dataGridView[dataGridView.Columns["ReportTitle"].Index, e.RowIndex].Value);
                btnOK.Enabled = Convert.ToBoolean(this.txtFileName.Text.Length);
            }
        }
        /// <summary>
        /// Rename needs exactly one selected row; Delete works on one or more. Example: 0 rows
        /// disables both buttons, 1 row enables both.
        /// </summary>
        private void toggleButtons()
        {
            switch (GetSelectedGridRow().Count)
            {
                case 0:
                    tsbButtonDelete.Enabled = false;
                    tsbReName.Enabled = false;
                    break;
                case 1:
                    tsbButtonDelete.Enabled = true;
                    tsbReName.Enabled = true;
                    break;
                default:
                    tsbButtonDelete.Enabled = true;
                    tsbReName.Enabled = false;
                    break;

            }
        }
        /// <summary>
        /// Each selected row overwrites the same object, so with several selected the last one
        /// wins; with none selected a new, empty ReportProperties is returned. The RDL content is
        /// fetched from the model for the row.
        /// </summary>
        private ReportProperties GetReportPropertiesFromDataGrid()
        {
            tblFlexibleReportsDataTable dt = (tblFlexibleReportsDataTable)dataGridView.DataSource;
            ReportProperties reportproperty = new ReportProperties();
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                tblFlexibleReportsRow dr = dt.FindByPkey((Guid)row.Cells["pkey"].Value);
                reportproperty.ReportID = dr.Pkey;
                reportproperty.Creator = dr.FKCreator;
                reportproperty.FileName = dr.RDLocation;
                reportproperty.RDLContent = this.Model.GetRDLContent(dr.Pkey, dr.RDLocation);
                reportproperty.Title = dr.ReportTitle;
                // Global is stored as a number: 1 converts to true and 0 to false.
                reportproperty.Global = Convert.ToBoolean(Convert.ToInt16(dr.Global));
            }
            return reportproperty;
        }
        public jaltaRen.RDL.ReportProperties ReportProperty
        {
            get { return m_reportproperty; }
            set { m_reportproperty = value; }
        }
        /// <summary>
        /// Save the okay
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // success stays true when only UpdateTable runs, as in Open and Manage modes, so the
            // dialog closes with OK.
            bool success = true;
            Model.StartProgressBar(this, e);
            try
            {
                ReportProperty = GetReportPropertiesFromDataGrid();
                // A failed settings save leaves the dialog open and skips the save-as logic.
                if (!UpdateTable()) { Model.StopProgressBar(this, e); return; }

                if (m_type == enums.eFileAction.SaveAs)
                {
                    SaveFileEventArgs osArgs = new SaveFileEventArgs(RemoveExtension(txtFileName.Text));
                    tblFlexibleReportsDataTable dt = (tblFlexibleReportsDataTable)dataGridView.DataSource;
                  
                    bool exists = false;
                    Guid reportID = Guid.Empty;
                    // Looks for an existing title that matches case-insensitively; rows marked
                    // Deleted are skipped because their current fields cannot be read.
                    foreach (tblFlexibleReportsRow dr in dt)
                    {
                        if (dr.RowState == DataRowState.Deleted) continue;
                        if (dr.ReportTitle.ToLower() == RemoveExtension(txtFileName.Text).ToLower())
                        {
                            exists = true;
                            reportID = dr.Pkey;
                            break;
                        }
                    }
                    if (exists)
                    {
                        DialogResult dlgResult = DialogResult.OK;
                        // Saving under the open document's own title overwrites it without asking.
                        // Example: the document is "Sales" and "sales.rdl" is typed, which matches
                        // the row titled "Sales" but differs in case from the document title, so
                        // the user is asked.
                        if (RemoveExtension(txtFileName.Text) != Model.RDLDocument.ReportProperty.Title)
                        {
                            dlgResult = MessageBox.Show(string.Format(Resources.SaveFileExists_Text, txtFileName.Text),
                                                        Resources.SaveFileExists_Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        }
                        if (dlgResult == DialogResult.OK)
                        {
                            // Pointing the open document at the matched row's key makes the
                            // Existing save overwrite that report.
                            Model.RDLDocument.ReportProperty.ReportID = reportID;
                            osArgs.SaveType = enums.eSaveType.Existing;
                            osArgs.Title = RemoveExtension(txtFileName.Text);
                            osArgs.FileName = Model.RDLDocument.ReportProperty.FileName;
                            osArgs.Global = chkShared.Checked;
                            success = Model.SaveAsFile(this, osArgs);
                        }
                        else
                        {
                            success = false;
                        }
                    }
                    else
                    {
                        osArgs.SaveType = enums.eSaveType.New;
                        osArgs.Title = RemoveExtension(txtFileName.Text);
                        osArgs.FileName = Model.RDLDocument.ReportProperty.FileName;
                        osArgs.Global = chkShared.Checked;
                        success = Model.SaveAsFile(this, osArgs);

                    }
                    
                }

            }
            catch (Exception ex)
            {
                Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Exception,"Report Dialog:btnOK_Click", ex.ToString()));
                success = false;
            }
            
            Model.StopProgressBar(this, e);
            // On failure the dialog stays open so the user can change the name or cancel.
            if (success)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            
        }

        /// <summary>
        /// Fetches DesignerModel.Instance() on each access, the same call the constructor stores in
        /// _model.
        /// </summary>
        public DesignerModel Model
        {
            get { return jaltaRen.Reporting.Models.DesignerModel.Instance(); }
        }



        /// <summary>
        /// Pushes the grid's pending changes to the service: keys of rows marked Deleted go to
        /// DeletingReports, and rows with changed values go to SaveReportSettings. Returns false
        /// only when saving settings fails.
        /// </summary>
        private bool UpdateTable()
        {
            var dt = (tblFlexibleReportsDataTable)dataGridView.DataSource;
            //Deleted rows
            var dataView = new DataView(dt, "", "", DataViewRowState.Deleted);
            var deleteArgs = new DeleteReportEventArgs();
            foreach (DataRowView dr in dataView)
            {
                deleteArgs.PKeys.Add((Guid)dr["pkey"]);
            }
            if (deleteArgs.PKeys.Count > 0)
            {

                Model.DeletingReports(this, deleteArgs);
                Model.ClientLog(this
                    , new LoggingEventArgs(LoggingEventArgs.eType.Information, "OpenReport:btnOK_Click", "Deleted reports"));
            }

            //modified rows
            var dtChange = ((DataTable) dt).GetChanges(DataRowState.Modified) as tblFlexibleReportsDataTable;
            if (dtChange != null)
            {
                SaveReportSettingsEventArgs osArgs = new SaveReportSettingsEventArgs();
                
                foreach (tblFlexibleReportsRow dr in dtChange)
                {
                    // Titles are sent without the .rdl suffix, and Global is turned from its
                    // stored 0 or 1 into a boolean.
                    ReportProperties op = new ReportProperties
                                              {
                                                  Title = RemoveExtension(dr.ReportTitle),
                                                  Global = Convert.ToBoolean(Convert.ToInt16(dr.Global)),
                                                  ReportID = dr.Pkey,
                                                  Creator = dr.FKCreator
                                              };
                    osArgs.RptProperty.Add(op);
                }
                if (osArgs.RptProperty.Count > 0)
                {
                    if (Model.SaveReportSettings(this, osArgs))
                    {
                        Model.ClientLog(this,
                                        new LoggingEventArgs(LoggingEventArgs.eType.Information, "ManageReports:btnOK_Click",
                                                             "Saved changes"));
                        Model.UpdateStatus(this, new StatusEventArgs(Resources.ManageReportSaved));
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

       

        /// <summary>
        /// Strips only a trailing lower-case ".rdl". Example: "Q1.rdl" becomes "Q1", while "Q1.RDL"
        /// is returned unchanged.
        /// </summary>
        private static string RemoveExtension(string reportTitle)
        {
            if (reportTitle.EndsWith(".rdl"))
            {
                int i = reportTitle.LastIndexOf(".rdl");
                return reportTitle.Substring(0, i);
            }
            return reportTitle;
        }

        /// <summary>
        /// Only the displayed text changes; the bound value is left as stored. The cast requires
        /// the cell's value to be a string.
        /// </summary>
        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 2 && e.Value != null)
            {
                e.Value = AddExtension((string)e.Value);
            }
        }




        #region Rename, Delete, Cell Validation
        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RenameReport();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedRow();
           
        }

        /// <summary>
        /// Deletion marks the rows in the table and then sends them through UpdateTable at once, so
        /// it does not wait for OK or Cancel.
        /// </summary>
        private void DeleteSelectedRow()
        {
            if (MessageBox.Show(Resources.DeleteReports_Text,
                                Resources.DeleteReportsTitle_Text,MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The rows are collected before the loop, so deleting them does not change what is
                // being iterated.
                List<tblFlexibleReportsRow> rowsSelected = GetSelectedDSRow();
                bool isReportDeleted = false;
                foreach (tblFlexibleReportsRow dr in rowsSelected)
                {
                    // The report open in the designer cannot be deleted; the user is told and the
                    // remaining rows are still processed.
                    if (isReportOpened(dr.Pkey) == false)
                    {
                        dr.Delete();
                        UpdateFileNameTextBox();
                        isReportDeleted = true;
                    }
                    else
                    {
                        MessageBox.Show(string.Format(Resources.DeleteReportError_Text, dr.ReportTitle)
                                  , Resources.DeleteReportError_Title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                if (isReportDeleted) UpdateTable();
                
            }
        }

        /// <summary>
        /// With no document loaded, no report is open, so every report may be changed.
        /// </summary>
        private bool isReportOpened(Guid pKey)
        {
            //if there are no reports opened
            if (Model.RDLDocument == null)
                return false;
            return Model.RDLDocument.ReportProperty.ReportID == pKey;
        }

        private void UpdateFileNameTextBox()
        {
            List<tblFlexibleReportsRow> rowsSelected = GetSelectedDSRow();
            // Shows the first selected row's title with .rdl, or clears the box when nothing is
            // selected.
            txtFileName.Text = rowsSelected.Any() ? rowsSelected[0].ReportTitle + ".rdl" : string.Empty;
        }

        private void shareToolStripMenuItem_Click(object sender, EventArgs e)
        {

            foreach (tblFlexibleReportsRow dr in GetSelectedDSRow())
            {
                dataGridView.BeginEdit(false);
                string shared = dr.Global.ToString();
                // Flips the stored flag by comparing its text: "0" becomes 1, and any other value,
                // such as "1", becomes 0.
                dr.Global = shared == "0" ? (ushort)1 : (ushort)0;
                dataGridView.EndEdit();
            }
        }

        private void cms_Options_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With no selection the menu is not shown. The caption below offers the opposite of
            // the row's current state: Personal for a shared report, Shared otherwise.
            if (dataGridView.SelectedRows.Count == 0)
                e.Cancel = true;
            shareToolStripMenuItem.Text = isShared()
                                              ? Properties.Resources.Personal_Text
                                              : Resources.Shared_Text;
        }

        /// <summary>
        /// Reads EditedFormattedValue so that a checkbox change not yet committed is counted, then
        /// writes it back as the cell value. Any conversion error is swallowed and the row counts
        /// as not shared.
        /// </summary>
        private bool isShared()
        {
            DataGridViewRow selectedRow = GetSelectedGridRow()[0];
            bool global = false;
            try
            {
                global = Convert.ToBoolean(selectedRow.Cells["Shared"].EditedFormattedValue);
                selectedRow.Cells["Shared"].Value = global;
            }
            catch
            {
                // ignored
            }
            return global;
        }
        // Returs the dsflexiblereport datarow for the particular selected row collection of datagridview control
        private List<tblFlexibleReportsRow> GetSelectedDSRow()
        {
            // Maps each selected grid row to its typed row through the hidden pkey column, so code
            // can work on the data rather than on grid cells.
            tblFlexibleReportsDataTable dt = (tblFlexibleReportsDataTable)dataGridView.DataSource;
            List<tblFlexibleReportsRow> selRows = new List<tblFlexibleReportsRow>();
            foreach (DataGridViewRow dr in GetSelectedGridRow())
            {
                selRows.Add(dt.FindByPkey((Guid)dr.Cells["pkey"].Value));
            }
            return selRows;
        }

        // Returns Selected rows of datagridview control
        private DataGridViewSelectedRowCollection GetSelectedGridRow()
        {
            return dataGridView.SelectedRows;
        }
        #endregion
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Each rejection below calls CancelEdit on the bound row to roll back its pending
            // edit, then stops, so txtFileName is updated only when every check passes.
            if (e.RowIndex != -1)
            {
                if (e.ColumnIndex == 3)
                {

                    //display a message to make sure that they want to make a change to the report, stating that
                    //other users will be affected by this change.
                    if (MessageBox.Show(Resources.CommitChanges_Text,
                                        Resources.ReportChanges_Text,MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        // The user declined the change, so the row's pending edit is rolled back.
                        CancelEdit((Guid)dataGridView["pkey", e.RowIndex].Value);
                        return;
                    }
                    //prevent users from renaming reports that are opened.
                    if (isReportOpened((Guid)dataGridView["pkey", e.RowIndex].Value))
                    {
                        MessageBox.Show(string.Format(Resources.RenameError_Text,
                                                      dataGridView[e.ColumnIndex, e.RowIndex].Value),
                                        Resources.RenameError_Title,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Stop);
                        CancelEdit((Guid)dataGridView["pkey", e.RowIndex].Value);
                        return;
                    }
                    if (isDuplicateReportName((string)dataGridView[e.ColumnIndex, e.RowIndex].Value))
                    {
                        _model_DuplicateReportName(sender, new EventArgs());
                        CancelEdit((Guid)dataGridView["pkey", e.RowIndex].Value);
                        return;
                    }
                    txtFileName.Text = (string)dataGridView[e.ColumnIndex, e.RowIndex].Value;
                }
            }
        }

        private bool isDuplicateReportName(string reportTitle)
        {
            return false;
        }

        /// <summary>
        /// Looks up the row by key and cancels its pending edit; a key with no row is ignored.
        /// </summary>
        private void CancelEdit(Guid guid)
        {
            tblFlexibleReportsDataTable dt = (tblFlexibleReportsDataTable)dataGridView.DataSource;
            tblFlexibleReportsRow row = dt.FindByPkey(guid);
            if (row != null)
                row.CancelEdit();
        }

        private void dataGridView_KeyUp(object sender, KeyEventArgs e)
        {
            // The Delete key runs the same confirm-and-delete path as the toolbar button and the
            // context menu.
            if (GetSelectedDSRow() != null && e.KeyCode == Keys.Delete)
                DeleteSelectedRow();
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Hooked only in Open mode; double-clicking a data row opens it as if OK were pressed.
            if (e.RowIndex != -1)
            {
                btnOK_Click(this, e);
            }
        }

        /// <summary>
        /// The menu opens only when the right-clicked row is part of the current selection. Rename
        /// is disabled for multiple rows, and the share items are swapped to match the number of
        /// rows.
        /// </summary>
        private void dataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridViewSelectedRowCollection rowsToBeModified = GetSelectedGridRow();
                bool rowSeleted = false;
                foreach (DataGridViewRow selectedSingleRow in rowsToBeModified)
                {
                    if (selectedSingleRow.Index == e.RowIndex)
                    {
                        rowSeleted = true;
                        break;
                    }
                }
                if (rowsToBeModified.Count > 0 & rowSeleted)
                {
                  renameToolStripMenuItem.Enabled = rowsToBeModified.Count > 1?false:true;

                  if (rowsToBeModified.Count > 1)
                  {
                      CreateContextMenuItems();
                  }
                  else
                  {
                      CreateContextMenuItemsSingle();
                  }

                  contextMenuStrip.Show(new System.Drawing.Point(Cursor.Position.X, Cursor.Position.Y));

                }

            }
        }

        /// <summary>
        /// Swaps back to the single toggle item, but only if the group items are present, so
        /// repeated single-row clicks leave the menu as it is.
        /// </summary>
        private void CreateContextMenuItemsSingle()
        {
            if (this.contextMenuStrip.Items.Contains(tsmShareAll))
            {
                contextMenuStrip.Items.Remove(tsmShareAll);
                contextMenuStrip.Items.Remove(tsmUnShareAll);
                contextMenuStrip.Items.Add(shareToolStripMenuItem);
            }
        }

        /// <summary>
        /// Replaces the single toggle with Share All and Unshare All; the check keeps repeated
        /// multi-row clicks from adding them twice.
        /// </summary>
        private void CreateContextMenuItems()
        {
            if (!this.contextMenuStrip.Items.Contains(tsmShareAll))
            {
               
                contextMenuStrip.Items.Add(tsmShareAll);
                contextMenuStrip.Items.Add(tsmUnShareAll);
                contextMenuStrip.Items.Remove(this.shareToolStripMenuItem);
            }
        }

        /// <summary>
        /// Sets every selected row to shared (1), whatever its current state.
        /// </summary>
        void tsmShareAll_Click(object sender, EventArgs e)
        {
            foreach (tblFlexibleReportsRow dr in GetSelectedDSRow())
            {
                dataGridView.BeginEdit(false);
                dr.Global = (ushort)1;
                dataGridView.EndEdit();
            }

        }

        /// <summary>
        /// Sets every selected row to personal (0), whatever its current state.
        /// </summary>
        void tsmUnShareAll_Click(object sender, EventArgs e)
        {
            foreach (tblFlexibleReportsRow dr in GetSelectedDSRow())
            {
                dataGridView.BeginEdit(false);
                dr.Global = (ushort)0;
                dataGridView.EndEdit();
            }
        }

        private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // An empty edited value is rejected: the edit is cancelled and e.Cancel keeps the cell
            // from losing focus.
            if (e.ColumnIndex == 3)
                if ((string)dataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue == string.Empty)
                {
                    MessageBox.Show(Resources.ReportError_Text
                                   , Resources.ReportError_Title
                                   , MessageBoxButtons.OK
                                   , MessageBoxIcon.Stop);
                    dataGridView.CancelEdit();
                    e.Cancel = true;
                }
        }



        private void RenameReport()
        {
            if (dataGridView.SelectedRows.Count > 0)
            {
                // Moves the current cell to the title column of the selected row; BeginEdit(true)
                // then selects its whole text. The commit goes through CellValidating and
                // CellValueChanged.
                dataGridView.CurrentCell =
                    dataGridView[dataGridView.Columns["ReportTitle"].Index,
                                 dataGridView.SelectedRows[0].Index];

                dataGridView.BeginEdit(true);
            }

        }

        private void tsbButtonDelete_Click(object sender, EventArgs e)
        {
            DeleteSelectedRow();

        }

        private void tsbReName_Click(object sender, EventArgs e)
        {
            RenameReport();
        }

        private void Reports_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes the subscriptions made in the constructor. The model comes from
            // DesignerModel.Instance(), so without this each dialog ever opened would add another
            // handler.
            _model.DuplicateReportName -= _model_DuplicateReportName;
            tsmShareAll.Click -= new EventHandler(tsmShareAll_Click);
            tsmUnShareAll.Click -= new EventHandler(tsmUnShareAll_Click);
        }

        private void txtFileName_TextChanged(object sender, EventArgs e)
        {
            //deselect the row
            if (dataGridView.SelectedRows.Count > 0)
            {
                // Typing a name clears the selection so the row no longer matches the text;
                // ValidReport reselects a row whose title matches the name.
                dataGridView.SelectedRows[0].Selected = false;
            }

            btnOK.Enabled = ValidReport();
        }

        /// <summary>
        /// validate the report
        /// </summary>
        /// <returns></returns>
        private bool ValidReport()
        {
            // Open needs a title that matches exactly after stripping .rdl, and selects that row.
            // Example: "Q1.rdl" selects the row titled "Q1", while "q1.rdl" matches nothing. Other
            // modes only need a non-empty name.
            if (m_type == enums.eFileAction.Open)
            {
                foreach (DataGridViewRow dr in dataGridView.Rows)
                {
                    if ((string)dr.Cells["ReportTitle"].Value == RemoveExtension(txtFileName.Text))
                    {
                        dr.Selected = true;
                        return true;
                    }
                }
                return false;
            }
            return Convert.ToBoolean(txtFileName.Text.Length);
        }

        private void Reports_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Enter reaches the form first and runs OK only while the button
            // is enabled.
            if (e.KeyCode == Keys.Return && btnOK.Enabled)
                btnOK_Click(sender, new EventArgs());
        }
    }
}
