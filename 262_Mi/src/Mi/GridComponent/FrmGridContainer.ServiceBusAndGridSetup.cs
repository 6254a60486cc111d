/*
 * Configures a grid-hosting form for one grid type and drives saving of the cells edited on the
 * current page. CustomizeUiForGridType stores GridType, which every Is*Grid predicate reads, and
 * then shows or hides option controls, menu items and tab buttons. PopulateIndices fills the index
 * combo from fixed aliases plus the Elasticsearch index list. SetupPowerGrid and
 * AddToComponentOutsideDesigner create controls that RegisterEvents and CustomizeUiForGridType
 * then use, so they must run first. Save asks the user only when the change collection for the
 * current type is non-empty, then awaits SaveChangesOnCurrentPage and StartDataSavingThread. The
 * save runs on the thread pool and empties that collection when it finishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using jaltaRen.MCC.Server.Common.Models;


using MassTransit.BusConfigurators;
using MassTransit;
using jaltaRen.Server.Messaging.Helpers;
using jaltaRen.Server.Messaging.Configuration;
using jaltaRen.Framework.Common.Logging;


using Nest;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;


using jaltaRen.Storage.Common.Models;
using jaltaRen.BAL.Settings;

using jaltaRen.MCC.Server.Common;
using System.Windows.Interop;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;

namespace Mi.GridComponent
{
    public partial class FrmGridContainer : Form
    {

        /// <summary>
        /// GridType is assigned first because every Is*Grid call below reads it. The archive and
        /// draft controls are created in AddToComponentOutsideDesigner, so that method must already
        /// have run or these assignments throw NullReferenceException.
        /// </summary>
        public void CustomizeUiForGridType(GridType gridType)
        {
            this.GridType = gridType;
            mGetArchivedRecordsLabel.Visible = IsMultiMediaGrid();
            mGetArchivedRecordsCheckBox.Visible = IsMultiMediaGrid();

            mGetDraftsLabel.Visible = IsMultiMediaGrid();
            mGetDraftsCheckBox.Visible = IsMultiMediaGrid();

            mGetOnlyDraftsLabel.Visible = IsMultiMediaGrid();
            mGetOnlyDraftsCheckBox.Visible = IsMultiMediaGrid();

            // The label is built once, from the archive check box's state at this moment. On a
            // multimedia grid a checked box gives "Filter with archives:" and an unchecked one
            // gives "Filter without archives:". Every other grid type shows "Filter:". This method
            // does not update the text when the box is toggled later.
            searchStripNameLabel.Text = IsMultiMediaGrid() ? "Filter with" + (mGetArchivedRecordsCheckBox.Checked ? "" : "out") + " archives:" : "Filter:";
            // only multimedia grid allows user to view failed routes
            if (mProtectedColumns.Contains(nameof(IMediaRecordBase.FailedRouteReason)))
            {
                // FailedRouteReason leaves mProtectedColumns on contact, case, reply template and
                // popularity grids, and joins it on multimedia and voice grids. Any other grid
                // type leaves the collection as it was.
                if (IsContactGrid() || IsCaseGrid() || IsReplyTemplateGrid() || IsPopularityGrid())
                    mProtectedColumns.Remove(nameof(IMediaRecordBase.FailedRouteReason));
            }
            else
            {
                // Add runs only when the name is absent, so calling this method again for the same
                // grid type never adds the name twice.
                if (IsMultiMediaGrid() || IsVoiceGrid())
                    mProtectedColumns.Add(nameof(IMediaRecordBase.FailedRouteReason));
            }
            // not all options are available for different grids
            toolStripSeparatorMultimedia.Visible = IsMultiMediaGrid() || IsReplyTemplateGrid();
            // These menu items show only on a multimedia grid, and the template editor only on a
            // reply template grid. The separator is visible whenever either kind of item can
            // appear.
            rerouteToolStripMenuItem.Visible = IsMultiMediaGrid();
            archiveToolStripMenuItem.Visible = IsMultiMediaGrid();
            updateMsgFileToolStripMenuItem.Visible = IsMultiMediaGrid();
            editBodyToolStripMenuItem.Visible = IsMultiMediaGrid();
            editTemplateToolStripMenuItem.Visible = IsReplyTemplateGrid();

            // support of tabs
            BtnCustom.Visible = IsContactGrid();
            // Each tab button is shown only for the grid types listed on its line. For example, a
            // popularity grid matches none of them and shows no tab buttons, while a case grid
            // shows Notes, UserNotes, Contacts, Directory, Queues, Agents and MediaTypes.
            BtnNotes.Visible = IsCaseGrid();
            BtnUserNotes.Visible = IsCaseGrid();
            BtnVariables.Visible = IsMultiMediaGrid() || IsVoiceGrid();
            BtnContacts.Visible = IsMultiMediaGrid() || IsVoiceGrid() || IsCaseGrid();
            BtnDirectory.Visible = IsMultiMediaGrid() || IsVoiceGrid() || IsCaseGrid();
            BtnAttachments.Visible = IsMultiMediaGrid();
            BtnQueues.Visible = IsCaseGrid() || IsReplyTemplateGrid(); 
            BtnAgents.Visible = IsCaseGrid();
            BtnMediaTypes.Visible = IsCaseGrid();
        }

        /// <summary>
        /// Any exception is logged and swallowed, and the flag is then left unassigned by this
        /// call. Callers must check ServiceBusInitialized rather than assume the bus exists.
        /// </summary>
        private void InitializeMassTransit()
        {
            try
            {


                // The resolver is initialized before the bus is built so that the factory call
                // below runs after it.
                ServiceBusResolver.InitializeMassTransitService();

                // ServiceBusFactory.New receives a configuration callback that passes the local
                // MSMQ endpoint address to Setup.
                mServiceBus = ServiceBusFactory.New(sbc =>
                {
                    sbc.Setup("msmq://localhost/elasticsearchmanager");
                });

                // This blocks the calling thread for a fixed second. When it is called on the UI
                // thread, the form does not respond during that time.
                Thread.Sleep(1000); // wait a bit for initialization

                // The flag only records that the factory returned an instance. It is set only when
                // no exception occurred above.
                mServiceBusInitialized = mServiceBus != null;


                // The logged value repeats the same two checks that callers use.
                Logger.Log(this, Level.Debug, "Mass Transit initialized and ready: {0}", ServiceBusInitialized());
            }
            catch (Exception exception)
            {

                Logger.Log(this, Level.Error,
                    "Failed to initialize Mass Transit connection due to exception {0}", exception.Message);


            }
        }

        /// <summary>
        /// Hands the index combo to outside code, which can read or change the selection that
        /// PopulateIndices maintains.
        /// </summary>
        public ToolStripComboBox GetIndicesComboBox()
        {
            return cmbIndexes;
        }

        /// <summary>
        /// Rebuilds the combo in three steps. First come the fixed aliases for the type; contact
        /// and reply template grids get none. Next, each cluster index whose name contains the
        /// type's index text is added, sorted by name. Last, the previous choice is restored, or
        /// the first entry is selected.
        /// </summary>
        public void PopulateIndices(GridType desiredGridType )
        {
            // The current text is captured before Items.Clear so it can be matched against the
            // rebuilt list afterwards. A null Text is treated as empty, so no restore is
            // attempted.
            var current = cmbIndexes.Text == null ? "" : cmbIndexes.Text;

            cmbIndexes.Items.Clear();

            switch (desiredGridType)
            {
                case GridType.Voice:
                    cmbIndexes.Items.Add(VoiceSearchAllAlias);
                    cmbIndexes.Items.Add(VoiceSearchAlias);
                    break;
                case GridType.Multimedia:
                    cmbIndexes.Items.Add(MessageSearchAllAlias);
                    cmbIndexes.Items.Add(MessageSearchAlias);
                    break;
                case GridType.Popularity:
                    
                    // The popularity grid gets a single fixed entry, because the discovery loop
                    // below skips that type.
                    cmbIndexes.Items.Add("elderix_popularity");
                    break;
                case GridType.Case:

                    cmbIndexes.Items.Add(CaseSearchAllAlias);
                    cmbIndexes.Items.Add(CaseSearchAlias);
                    break;
            }

            // Each call asks the cluster for the index list through the NEST cat API, so
            // populating the combo costs a round trip.
            var indices = mClient.Cat.Indices(ec => ec.Index(Indices.All));
            foreach (var idx in indices.Records.OrderBy(s=>s.Index))
            {
                var ind = idx.Index;

                // The match is a plain substring test, so the type text may appear anywhere in an
                // index name, not only at its start. Popularity grids never receive discovered
                // indices.
                if (ind.Contains(Helper.GetIndexType(desiredGridType)) && desiredGridType != GridType.Popularity)
                {
                    cmbIndexes.Items.Add(ind);
                }

            }

            // The foreach keeps its own counter because Items is a non-generic collection. The
            // match is case-sensitive and exact, and the first matching entry wins.
            if (!string.IsNullOrEmpty(current))
            {
                var i = 0;
                foreach (var entry in cmbIndexes.Items)
                {
                    if (entry.ToString().Equals(current))
                    {
                        cmbIndexes.SelectedIndex = i;
                        break;
                    }
                    i++;
                }
            }

            // When the old choice is gone, the first entry is selected. If the list is empty,
            // SelectedIndex stays at -1.
            if (cmbIndexes.Items.Count > 0 && cmbIndexes.SelectedIndex == -1)
            {
                cmbIndexes.SelectedIndex = 0;
            }
            
    }

    /// <summary>
    /// Both checks are needed, because a bus can exist while the flag has not been set to true.
    /// </summary>
    public bool ServiceBusInitialized()
            {
                return mServiceBus != null && mServiceBusInitialized;
            }



        /// <summary>
        /// Writes the cell's value straight into the bound DataRow instead of committing through
        /// the grid. The cell must be a text box cell and the row must be bound to a DataRowView,
        /// or a cast throws. The column header text is used as the DataTable column name, so the
        /// two must match.
        /// </summary>
        private void ForceCellEndEdit(DataGridViewCell currentcell)
        {
            var cell = (DataGridViewTextBoxCell) currentcell;

            var columnName = grid.Columns[cell.ColumnIndex].HeaderText;

            var rowIndex = cell.RowIndex;

            ((DataRowView) grid.Rows[rowIndex].DataBoundItem).Row.SetField(columnName, cell.Value);

            // Refresh repaints the grid so it shows the value now stored in the row.
            grid.Refresh();
        }

        /// <summary>
        /// Builds the paging grid in code with designer-style settings, wrapped in BeginInit and
        /// EndInit. The paging callbacks start as null, and RegisterEvents later assigns
        /// OnPageChange. Because Dock is Fill, the fixed Location and Size below are overridden
        /// once the grid is laid out in the form.
        /// </summary>
        private void SetupPowerGrid()
        {
            var dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();

            grid = new Mi.GridComponent.PowerGridControl();
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToOrderColumns = true;
            grid.CleanUp = null;
            grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.Configured = false;
            // CurrentPage is zero-based, which is why the page number shown by RegisterEvents adds
            // one.
            grid.CurrentPage = 0;

            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.GreenYellow;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            grid.DefaultCellStyle = dataGridViewCellStyle2;
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.EndConfigure = null;
            grid.GridColor = System.Drawing.Color.Gray;
            grid.Location = new System.Drawing.Point(0, 25);
            grid.MultiSelect = true;
            grid.Name = "grid";
            grid.OnGotoFirst = null;
            grid.OnGotoLast = null;
            grid.OnGotoNext = null;
            grid.OnGotoPrev = null;
            grid.OnPageChange = null;
            grid.OnPageNumberEntered = null;
            grid.PageSize = 0;
            grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.RowHeaderSelect;
            grid.Size = new System.Drawing.Size(812, 362);
            grid.TabIndex = 3;
            grid.TotalPages = null;
            grid.UpperBound = 100;
            // DataError is handled so that bad cell values go to GridDataError instead of the
            // grid's default error dialog.
            grid.DataError += GridDataError;
            this.Controls.Add(grid);
            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
        }

        /// <summary>
        /// Creates the maximum-records, archive and draft controls by hand and places them in
        /// OptionsDialog on rows 30 pixels apart, at y = 40, 70, 100 and 130. The maximum-records
        /// label is kept only in a local variable. The other controls are stored in fields because
        /// other methods read or toggle them.
        /// </summary>
        private void AddToComponentOutsideDesigner()
        {

            var lbl1 = new System.Windows.Forms.Label();
            lbl1.AutoSize = true;
            lbl1.Location = new System.Drawing.Point(10, 40);
            lbl1.Name = "MaximumRecordsLabel";
            lbl1.Size = new System.Drawing.Size(58, 13);
            lbl1.TabIndex = 0;
            lbl1.Text = "Maximum Records: ";
            lbl1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            mMaximumRecordsTextBox= new System.Windows.Forms.TextBox();
            mMaximumRecordsTextBox.Location = new System.Drawing.Point(140, 40);
            mMaximumRecordsTextBox.Name = "MaximumRecordsTextBox";
            mMaximumRecordsTextBox.Size = new System.Drawing.Size(100, 20);
            mMaximumRecordsTextBox.TabIndex = 1;
            mGetArchivedRecordsLabel = new System.Windows.Forms.Label();
            mGetArchivedRecordsLabel.AutoSize = true;
            mGetArchivedRecordsLabel.Location = new System.Drawing.Point(10, 70);
            mGetArchivedRecordsLabel.Name = "GetArchivedRecordsLabel";
            mGetArchivedRecordsLabel.Size = new System.Drawing.Size(58, 13);
            mGetArchivedRecordsLabel.TabIndex = 0;
            mGetArchivedRecordsLabel.Text = "Get Archived Records";
            mGetArchivedRecordsLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            mGetArchivedRecordsCheckBox = new System.Windows.Forms.CheckBox();
            mGetArchivedRecordsCheckBox.AutoSize = true;
            mGetArchivedRecordsCheckBox.Location = new System.Drawing.Point(140, 70);
            mGetArchivedRecordsCheckBox.Size = new System.Drawing.Size(15, 14);
            mGetArchivedRecordsCheckBox.Name = "GetArchivedRecordsCheckBox";
            mGetArchivedRecordsCheckBox.TabIndex = 10;

            mGetDraftsLabel = new System.Windows.Forms.Label();
            mGetDraftsLabel.AutoSize = true;
            mGetDraftsLabel.Location = new System.Drawing.Point(10, 100);
            mGetDraftsLabel.Name = "GetDraftsLabel";
            mGetDraftsLabel.Size = new System.Drawing.Size(58, 13);
            mGetDraftsLabel.TabIndex = 0;
            mGetDraftsLabel.Text = "Get Draft Records";
            mGetDraftsLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            mGetDraftsCheckBox = new System.Windows.Forms.CheckBox();
            mGetDraftsCheckBox.AutoSize = true;
            mGetDraftsCheckBox.Location = new System.Drawing.Point(140, 100);
            mGetDraftsCheckBox.Size = new System.Drawing.Size(15, 14);
            mGetDraftsCheckBox.Name = "GetDraftsCheckBox";
            mGetDraftsCheckBox.TabIndex = 10;
            // The drafts box gets its handler here, not in RegisterEvents. Only
            // DraftCheckBoxChanged, not this method, can later enable the only-drafts controls.
            mGetDraftsCheckBox.CheckedChanged += DraftCheckBoxChanged;

            mGetOnlyDraftsLabel = new System.Windows.Forms.Label();
            mGetOnlyDraftsLabel.AutoSize = true;
            // The only-drafts row is indented to 30 and 170 pixels and starts disabled, so it
            // reads as a sub-option of the drafts box.
            mGetOnlyDraftsLabel.Location = new System.Drawing.Point(30, 130);
            mGetOnlyDraftsLabel.Name = "GetOnlyDraftsLabel";
            mGetOnlyDraftsLabel.Size = new System.Drawing.Size(58, 13);
            mGetOnlyDraftsLabel.TabIndex = 0;
            mGetOnlyDraftsLabel.Text = "Get Only Draft Records";
            mGetOnlyDraftsLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            mGetOnlyDraftsLabel.Enabled = false;
            mGetOnlyDraftsCheckBox = new System.Windows.Forms.CheckBox();
            mGetOnlyDraftsCheckBox.AutoSize = true;
            mGetOnlyDraftsCheckBox.Location = new System.Drawing.Point(170, 130);
            mGetOnlyDraftsCheckBox.Size = new System.Drawing.Size(15, 14);
            mGetOnlyDraftsCheckBox.Name = "GetOnlyDraftsCheckBox";
            mGetOnlyDraftsCheckBox.TabIndex = 10;
            mGetOnlyDraftsCheckBox.Enabled = false;


            OptionsDialog.Controls.Add(mGetArchivedRecordsLabel);
            OptionsDialog.Controls.Add(mGetArchivedRecordsCheckBox);
            OptionsDialog.Controls.Add(lbl1);
            OptionsDialog.Controls.Add(mMaximumRecordsTextBox);

            OptionsDialog.Controls.Add(mGetDraftsLabel);
            OptionsDialog.Controls.Add(mGetDraftsCheckBox);
            OptionsDialog.Controls.Add(mGetOnlyDraftsLabel);
            OptionsDialog.Controls.Add(mGetOnlyDraftsCheckBox);

        }


        /// <summary>
        /// Subscribes every handler with +=, so calling this twice makes each handler run twice. It
        /// needs grid, OptionsDialog and mMaximumRecordsTextBox to exist already.
        /// </summary>
        private void RegisterEvents()
        {
            // The page box shows a one-based number. For example, CurrentPage 2 is displayed as
            // "3".
            grid.OnPageChange = () =>
                                    {
                                        pageNumber.Text = (grid.CurrentPage + 1).ToString();
                                    };

            grid.KeyDown += GridKeyDown;

            btnFirst.Click += BtnFirstClick;
            btnLast.Click += BtnLastClick;
            btnPrev.Click += BtnPrevClick;
            btnNext.Click += BtnNextClick;
            btnUpdate.Click += AddUpdateButtonClick;
            btnRefresh.Click += BtnRefreshClick;

            CANCELPropertiesButton.Click += CancelPropertiesButtonClick;

            FindBtn.Click += FindBtnClick;

            FindDialog.Activated += FindDialogActivated;
            FindDialog.Deactivate += FindDialogDeactivate;
            FindDialog.FormClosing += FindDialogFormClosing;

            FindReplaceReverseTextButton.Click += FindReplaceReverseTextButtonClick;

            FindTextBox.KeyUp += FindTextBoxKeyUp;

            grid.CellBeginEdit += MyGridCellBeginEdit;
            grid.CellEndEdit += MyGridCellEndEdit;
            grid.DataSourceChanged += MyGridDataSourceChanged;

            // The maximum-records box and the page-size box share the same KeyPress handler, so
            // both apply the same key filtering.
            mMaximumRecordsTextBox.KeyPress += OptionsPageSizeTextBoxKeyPress;
            OKPropertiesButton.Click += OkPropertiesButtonClick;
            OptionsCANCELButton.Click += OptionsCancelButtonClick;
            OptionsDialog.FormClosing += OptionsDialogFormClosing;
            OptionsDialog.HelpButtonClicked += OptionsHelpClicked;
            OptionsOKButton.Click += OptionsOkButtonClick;
            OptionsPageSizeTextBox.KeyPress += OptionsPageSizeTextBoxKeyPress;

            pageNumber.KeyUp += PageNumberKeyUp;
            pageNumber.KeyPress += PageNumberKeyPress;

            panelDateCalender.DateSelected += PanelDateCalenderDateSelected;
            panelDateLastMonthBtn.Click += PanelDateLastMonthBtnClick;
            panelDateLastWeekBtn.Click += PanelDateLastWeekBtnClick;
            panelDateLastYearBtn.Click += PanelDateLastYearBtnClick;
            panelDateThisMonthBtn.Click += PanelDateThisMonthBtnClick;
            panelDateThisWeekBtn.Click += PanelDateThisWeekBtnClick;
            panelDateThisYearBtn.Click += PanelDateThisYearBtnClick;
            panelDateTodayBtn.Click += PanelDateTodayBtnClick;
            panelDateYesterdayBtn.Click += PanelDateYesterdayBtnClick;

            PropertiesCheckList.ItemCheck += PropertiesCheckListItemCheck;

            PropertiesDialog.FormClosing += PropertiesDialogFormClosing;
            PropertiesDialog.Activated += PropertiesDialogActivated;

            PropertyMoveUp.Click += PropertyMoveUpClick;
            PropertyMoveDown.Click += PropertyMoveDownClick;

            ReplaceAllBtn.Click += ReplaceAllBtnClick;
            ReplaceBtn.Click += ReplaceBtnClick;
            ReplaceTextBox.KeyUp += ReplaceBtnKeyUp;

            searchBtn.Click += SearchBtnClick;
            searchTextBox.TextChanged += SearchTextBoxTextChanged;
            searchTextBox.KeyUp += SearchTextBoxKeyUp;
            searchTextBox.Click += SearchTextBoxClick;
            searchTextBox.LostFocus += SearchTextBoxLostFocus;

            SelectedCellCheckBox.Click += SelectedCellCheckBoxClick;

            // The tab button handlers are wired for every grid type. CustomizeUiForGridType only
            // hides the buttons that do not apply.
            BtnAttachments.Click += BtnUpdateAttachment_Click;
            BtnCustom.Click += BtnCustomProps_Click;
            BtnVariables.Click += BtnUpdateVariables_Click;
            BtnNotes.Click += BtnEditNotes_Click;
            BtnUserNotes.Click += BtnEditUserNotes_Click;
            BtnQueues.Click += BtnQueuesClick;
            BtnAgents.Click += BtnAgentsClick;
            BtnMediaTypes.Click += BtnMediaTypesClick;
            BtnContacts.Click += BtnContacts_Click;
            BtnDirectory.Click += BtnDirectory_Click;
        }


        /// <summary>
        /// Each predicate compares the stored GridType with one value, so at most one of them is
        /// true at a time.
        /// </summary>
        public bool IsContactGrid()
        {
            return this.GridType == GridType.Contact;
        }

        public bool IsCaseGrid()
        {
            return this.GridType == GridType.Case;
        }

        public bool IsReplyTemplateGrid() {
            return this.GridType == GridType.ReplyTemplate;
        }

        public bool IsPopularityGrid()
        {
            return this.GridType == GridType.Popularity;
        }

        public bool IsMultiMediaGrid()
        {
            return this.GridType == GridType.Multimedia;
        }

        public bool IsVoiceGrid()
        {
            return this.GridType == GridType.Voice;
        }


        /// <summary>
        /// When the current cell holds an uncommitted edit, the selection moves to the next cell,
        /// which makes the grid commit the edit. The next cell is the one to the right, or the
        /// first column of the next row. The last cell of the last row has no successor, so EndEdit
        /// is called there instead. For example, with 5 columns and the current cell at column 4 of
        /// row 2, the selection moves to column 0 of row 3.
        /// </summary>
        private void ForceCellEndEditIfDirty()
        {
            if (grid.IsCurrentCellDirty)
            {
                // This will triger the CellValueChanged event
                // to push the value back into the column.
                 var colindex = grid.CurrentCell.ColumnIndex;

                if (colindex == grid.Columns.Count - 1 && grid.CurrentCell.RowIndex == grid.Rows.Count - 1)
                    grid.EndEdit();
                else if (colindex == grid.Columns.Count - 1)
                    grid.CurrentCell = grid[0, grid.CurrentCell.RowIndex + 1];
                else
                    grid.CurrentCell = grid[colindex+1, grid.CurrentCell.RowIndex];
   
            }
        }

        /// <summary>
        /// Public wrapper that raises the form's protected resize handling with empty arguments, so
        /// outside code can trigger a relayout.
        /// </summary>
        public void OnResize()
        {
            OnResize(EventArgs.Empty);
        }

        /// <summary>
        /// Reports mPageWasSaved, which is set elsewhere.
        /// </summary>
        public bool PageWasSaved()
        {
            return mPageWasSaved;
        }

        /// <summary>
        /// The nested conditional picks the change collection for the current grid type. The dialog
        /// is shown only when that collection is non-empty; otherwise the result is
        /// DialogResult.None and nothing else happens. An unknown grid type also gives None.
        /// </summary>
        public async Task<DialogResult> Save()
        {
            var results = IsMultiMediaGrid()
                              ? mAllChangedMessageCellsOnCurrentPage.Count != 0
                                    ? ShowSaveDialog()
                                    : DialogResult.None
                              : IsVoiceGrid()
                                    ? mAllChangedVoiceCellsOnCurrentPage.Count != 0
                                          ? ShowSaveDialog()
                                          : DialogResult.None
                                    : IsCaseGrid()
                                          ? mAllChangedCaseCellsOnCurrentPage.Count != 0
                                                ? ShowSaveDialog()
                                                : DialogResult.None
                                          : IsContactGrid()
                                                ? mAllChangedContactCellsOnCurrentPage.Count != 0
                                                      ? ShowSaveDialog()
                                                      : DialogResult.None
                                                : IsReplyTemplateGrid()
                                                    ? mAllChangedReplyTemplateCellsOnCurrentPage.Count != 0
                                                        ? ShowSaveDialog()
                                                        : DialogResult.None
                                                : IsPopularityGrid()
                                                        ? mAllChangedPopularityCellsOnCurrentPage.Count !=0
                                                            ? ShowSaveDialog()
                                                            :DialogResult.None
                                                         :DialogResult.None;

            // Yes saves, unless the check below refuses and turns the result into Cancel. No
            // throws away the pending changes for this grid type. Any other dialog result leaves
            // the changes in place, so they are offered again next time.
            switch (results)
            {
                case DialogResult.Yes:
                    // The save is refused only when all three hold: a folder change needs the bus,
                    // the archive settings component is not installed, and the bus is not ready.
                    // For example, moving a message to Trash while InitializeMassTransit has
                    // failed and archiving is not installed returns Cancel.
                    if (IsServiceBusConnectionRequiredForUpdate() && !SettingsArchiveWrapper.Installed && !ServiceBusInitialized())
                    {
                        MessageBox.Show("Cannot save because some updates would require a connection to Mass Transit, and Mass Transit could not be initialized...",
                            "Update property", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        results = DialogResult.Cancel;

                    }
                    else
                    {
                        // The status text is set before the await, so it is visible while the
                        // background save runs.
                        GetSearchDescriptionLabel().Text = "Saving...";
                        await SaveChangesOnCurrentPage();
                    }

                    break;
                case DialogResult.No:
                    // Only the collection for the current grid type is cleared. Changes collected
                    // under another type are not touched.
                    if (IsMultiMediaGrid())
                        mAllChangedMessageCellsOnCurrentPage.Clear();
                    else if (IsVoiceGrid())
                        mAllChangedVoiceCellsOnCurrentPage.Clear();
                    else if (IsContactGrid())
                        mAllChangedContactCellsOnCurrentPage.Clear();
                    else if (IsCaseGrid())
                        mAllChangedCaseCellsOnCurrentPage.Clear();
                    else if (IsReplyTemplateGrid())
                        mAllChangedReplyTemplateCellsOnCurrentPage.Clear();
                    else if (IsPopularityGrid())
                        mAllChangedPopularityCellsOnCurrentPage.Clear();
                    break;
            }
          return results;
        }


        /// <summary>
        /// Opens a WPF window modally from this WinForms form. EnableModelessKeyboardInterop lets
        /// the WPF window receive keyboard input through the WinForms message loop. Setting the
        /// interop owner to this form's handle keeps the window owned by it. ShowDialog blocks
        /// until the editor is closed.
        /// </summary>
        public void ShowCustomPropsEditor(ContactRecord contact)
        {
            var customPropsView = new Symerix.GridComponent.CustomPropertiesView(ContactIndexController, contact);
            ElementHost.EnableModelessKeyboardInterop(customPropsView);

            // Create and initialize a WindowInteropHelper instance.
            var controlsWindow = new WindowInteropHelper(customPropsView);
            controlsWindow.Owner = this.Handle;

            customPropsView.ShowDialog();
        }

        /// <summary>
        /// Saves the changes on current page.
        /// </summary>
        private async Task SaveChangesOnCurrentPage()
        {
            // Prepares the progress display, sets the saving state, and then awaits the background
            // save. FormIsSaving must be true before the background task starts, so
            // UpdateProgressBar shows "Saving" during the save.
            Logger.Log(this, Level.Debug,  "Beginning saving...");
            SavedAnimationLabel.Text = "";
            SavedAnimationLabel.Visible = true;
            if (SavePBar.ProgressBar != null)
            {
                // Both branches set the same state, with Maximum equal to the number of pending
                // changes and Value at 0. The Invoke branch runs the setup on the UI thread when
                // this is called from another thread, and also pumps pending messages with
                // DoEvents. If there are no pending changes, Maximum is 0.
                if (SavePBar.ProgressBar.InvokeRequired)
                {
                    SavePBar.ProgressBar.Invoke(new MethodInvoker(() =>
                                                                      {
                                                                          SavePBar.Visible = true;

                                                                          if (SavePBar.ProgressBar != null)
                                                                          {
                                                                              SavePBar.ProgressBar.BringToFront();
                                                                          }
                                                                          if (IsMultiMediaGrid())
                                                                              SavePBar.Maximum =
                                                                                  mAllChangedMessageCellsOnCurrentPage
                                                                                      .Count;
                                                                          else if (IsVoiceGrid())
                                                                              SavePBar.Maximum =
                                                                                  mAllChangedVoiceCellsOnCurrentPage
                                                                                      .Count;
                                                                          else if (IsContactGrid())
                                                                              SavePBar.Maximum =
                                                                                  mAllChangedContactCellsOnCurrentPage
                                                                                      .Count;
                                                                          else if (IsCaseGrid())
                                                                              SavePBar.Maximum =
                                                                                  mAllChangedCaseCellsOnCurrentPage
                                                                                      .Count;
                                                                          else if (IsReplyTemplateGrid())
                                                                              SavePBar.Maximum =
                                                                                  mAllChangedReplyTemplateCellsOnCurrentPage
                                                                                      .Count;
                                                                          else if (IsPopularityGrid())
                                                                              SavePBar.Maximum =
                                                                                  mAllChangedPopularityCellsOnCurrentPage
                                                                                      .Count;

                                                                          SavePBar.Value = 0;
                                                                          Application.DoEvents();
                                                                      }));
                }
                else
                {
                   SavePBar.Visible = true;

                    if (SavePBar.ProgressBar != null)
                    {
                        SavePBar.ProgressBar.BringToFront();
                    }
                    if (IsMultiMediaGrid())
                        SavePBar.Maximum = mAllChangedMessageCellsOnCurrentPage.Count;
                    else if (IsVoiceGrid())
                        SavePBar.Maximum = mAllChangedVoiceCellsOnCurrentPage.Count;
                    else if (IsContactGrid())
                        SavePBar.Maximum = mAllChangedContactCellsOnCurrentPage.Count;
                    else if (IsCaseGrid())
                        SavePBar.Maximum = mAllChangedCaseCellsOnCurrentPage.Count;
                    else if (IsReplyTemplateGrid())
                        SavePBar.Maximum = mAllChangedReplyTemplateCellsOnCurrentPage.Count;
                    else if (IsPopularityGrid())
                        SavePBar.Maximum = mAllChangedPopularityCellsOnCurrentPage.Count;

                    SavePBar.Value = 0;
                }
            }

            // The saved-file counter is reset before the save so that progress starts from zero.
            mFilesSaved = 0;
            FormIsSaving = true;

            await StartDataSavingThread();
        }



        /// <summary>
        /// The type-specific save runs on the thread pool. When it returns, the task clears the
        /// saving state, refreshes the status text, resets the counter and empties the change
        /// collection. The label is cleared through Invoke because it belongs to the UI thread. If
        /// a Save*Data method throws, the exception reaches the awaiting Save and none of the steps
        /// after it run, so FormIsSaving stays true and the changes remain queued.
        /// </summary>
        private async Task StartDataSavingThread()
        {
            await Task.Run(() =>
                               {
                                   UpdateProgressBar(false);
                                   // set all the cells that changed...
                                   if (IsMultiMediaGrid())
                                       SaveMultimedData();
                                   else if (IsVoiceGrid())
                                       SaveVoiceData();
                                   else if (IsContactGrid())
                                       SaveContactData();
                                   else if (IsCaseGrid())
                                       SaveCaseData();
                                   else if (IsReplyTemplateGrid())
                                       SaveReplyTemplateData();
                                   else if (IsPopularityGrid())
                                       SavePopularityData();

                                   // FormIsSaving is cleared before the second UpdateProgressBar
                                   // call, so that call takes the "Saved on" branch.
                                   FormIsSaving = false;
                                   UpdateProgressBar(false);
                                   mFilesSaved = 0;
                                   this.Invoke(new MethodInvoker(() => GetSearchDescriptionLabel().Text = ""));

                                   if (IsMultiMediaGrid())
                                       mAllChangedMessageCellsOnCurrentPage.Clear();
                                   else if (IsVoiceGrid())
                                       mAllChangedVoiceCellsOnCurrentPage.Clear();
                                   else if (IsContactGrid())
                                       mAllChangedContactCellsOnCurrentPage.Clear();
                                   else if (IsCaseGrid())
                                       mAllChangedCaseCellsOnCurrentPage.Clear();
                                   else if (IsReplyTemplateGrid())
                                       mAllChangedReplyTemplateCellsOnCurrentPage.Clear();
                                   else if (IsPopularityGrid())
                                       mAllChangedPopularityCellsOnCurrentPage.Clear();

                                   Logger.Log(this, Level.Debug, "Finished Saving.");
                               });
        }


        /// <summary>
        /// Updates the progress bar.
        /// </summary>
        /// <param name="clearStatus">if set to <c>true</c> the status text is cleared.</param>
        public void UpdateProgressBar(bool clearStatus = false)
        {
            // Forwards to the three-argument overload. While saving, it passes true and "Saving".
            // Otherwise it passes false with a timestamp, or an empty text when clearStatus is
            // set. The "M" format gives a month-day pattern such as "June 5" under an English
            // culture. TimeOfDay prints hours, minutes, seconds and fractional seconds, for
            // example 14:03:27.1234567.
            if (FormIsSaving)
            {
                UpdateProgressBar(true, true, "Saving");
            }
            else
                UpdateProgressBar(false, true, clearStatus ? string.Empty : "Saved on " + DateTime.Now.Date.ToString("M") + " at " + DateTime.Now.TimeOfDay.ToString());
        }

        /// <summary>
        /// Determines whether a service bus (Mass Transit) connection is required for updating a message's properties. 
        /// </summary>
        /// <returns>True if a connection is required to be able to save. False otherwise</returns>
        private bool IsServiceBusConnectionRequiredForUpdate()
        {
            // Copying the changes into a SortedSet drops any entries that
            // MessageCellChangeComparer treats as equal, leaving one per comparer key. Since Any
            // only needs one matching change, this set still holds the answer. A multimedia change
            // requires the bus when its property is Folder and its value's text is Trash, Archive
            // or Inbox.
            if (IsMultiMediaGrid())
            {
                var sortedMessageCellChanges = new SortedSet<MessageCellChangeValue>(
                  mAllChangedMessageCellsOnCurrentPage,
                      new MessageCellChangeComparer());

                if (sortedMessageCellChanges.Any(cellChange => (cellChange.PropertyName == PropertyName.Folder)
                    && (cellChange.Value.ToString() == FolderNames.Trash.ToString()
                            || cellChange.Value.ToString() == FolderNames.Archive.ToString()
                            || cellChange.Value.ToString() == FolderNames.Inbox.ToString()))
                )
                {
                    return true;
                }

            }

            // On voice grids only a move to the Archive folder requires the bus. Contact, case,
            // reply template and popularity grids never reach a true result and always return
            // false.
            if (IsVoiceGrid())
            {
                var sortedVoiceCellChanges = new SortedSet<VoiceCellChangeValue>(
                    mAllChangedVoiceCellsOnCurrentPage,
                    new VoiceCellChangeComparer());

                // Values are compared as strings. A change value of "Archive" matches
                // FolderNames.Archive.ToString().
                if (sortedVoiceCellChanges.Any(cellChange =>
                    (cellChange.PropertyName == VoicePropertyName.Folder)
                        && (cellChange.Value.ToString() == FolderNames.Archive.ToString())))
                {
                    return true;
                }
            }
            return false;
        }
    }

}
