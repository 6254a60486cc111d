/*
 * Loads search results into a paged grid, manages which columns are shown and in what order, and
 * closes the form only after pending saves finish. StartDataLoadingThread captures the column
 * order and disables the grid. A background task then fills mDataTable rows in parallel through
 * GetData, AddTableFiles and SetRowInGrid. Back on the UI thread it configures the grid, rebuilds
 * the property checklist, restores the column order and opens the page derived from
 * mMessagesToSkip. mLoadingCancelToken, mLoadingTask, mNumberOfRowsLoaded and mGridContainsData
 * are shared by the loader, CancelLoading and the toolstrip setup. GetFilePath separately builds
 * the storage path of an index record.
 */
using Mi.GridComponent;
using Nest;
using jaltaRen.Application.Data;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Helpers;
using Rebex.Mail;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Timer = System.Timers.Timer;
using TaskStatus = System.Threading.Tasks.TaskStatus;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;

namespace Mi.ElasticsearchManager
{
    public partial class FrmMain : System.Windows.Forms.Form
    {
        #region Grid-View Methods
        // Click on "Last" button
        private void GridOnBtnLastClicked(object myObject, EventArgs myArgs)
        { NavigateToPage(mGrid.GetGrid().OnGotoLast, mGrid.GetGrid().TotalPages() - 1); }

        // Click on "First" button
        private void GridOnBtnFirstClicked(object myObject, EventArgs myArgs)
        { NavigateToPage(mGrid.GetGrid().OnGotoFirst, 0); }

        /// <summary>
        /// Looks up every grid column by name, so a column missing from the dictionary throws
        /// KeyNotFoundException; the dictionary must come from SaveColumnDisplayOrder on the same
        /// column set.
        /// </summary>
        private void ArrangeColumnDisplayOrder(IReadOnlyDictionary<string, int> columnDisplayOrder)
        {
            foreach (DataGridViewColumn column in mGrid.GetGrid().Columns)
                { column.DisplayIndex = columnDisplayOrder[column.Name]; }
        }

        /// <summary>
        /// Walks display positions 0 to Count-1 and records the first column found at each
        /// position. The result maps column name to position, and an empty grid gives an empty
        /// dictionary.
        /// </summary>
        private Dictionary<string, int> SaveColumnDisplayOrder()
        {
            var grid = mGrid.GetGrid();
            var displayOrderDictionary = new Dictionary<string, int>();

            for (var index = 0; index < grid.Columns.Count; index++)
            {
                foreach (var column in grid.Columns.Cast<DataGridViewColumn>()
                    .Where(c => c.DisplayIndex == index))
                {
                    displayOrderDictionary.Add(column.Name, column.DisplayIndex);
                    // Stops after the first column at this position, so each position adds at most
                    // one entry.
                    break;
                }
            }

            return displayOrderDictionary;
        }

        // Cancel-Ok in Select properties dialog
        private void GridOnPropertiesSelectionDialogCancel(object myObject, EventArgs myArgs)
        {
            var checkList = mGrid.GetPropertiesCheckList();
            int count = checkList.Items.Count;

            // Starts at 1 because item 0 is the "--Select All--" entry added by AddAllProperties.
            // Each check is reset from the column's current Visible state, which discards
            // unconfirmed changes.
            for (var i = 1; i < count; i++)
            {
                var column = mGrid.GetGrid().Columns[checkList.Items[i].ToString()];
                // Columns[name] returns null for a name the grid does not have, so such entries
                // are left untouched.
                if (column != null)
                {
                    checkList.SetItemCheckState(i,
                       column.Visible ? CheckState.Checked : CheckState.Unchecked);
                }
            }
        }

        // Select every Property and show Appropriate ones
        private void AddAllProperties()
        {
            // Rebuilds both the properties checklist and the column combo box from the grid's
            // current columns. Each column goes into the checklist. Every column except the
            // Actions column of the active grid type goes into the combo box, and nothing is added
            // there if the grid matches none of the listed types.
            var checkList = mGrid.GetPropertiesCheckList();
            checkList.Items.Clear();
            // The "Select All" entry sits at index 0, which is why the other checklist loops start
            // at 1.
            checkList.Items.Add("--Select All--", false);
            bool atLeastOneIsNotChecked = false;
            mGrid.GetSelectColumnComboBox().Items.Clear();
            foreach (DataGridViewColumn column in mGrid.GetGrid().Columns)
            {
                // A column named "Size" is the one that starts hidden and unchecked; every other
                // column is added checked and keeps its visibility.
                if (column.Name.Equals("Size"))
                {
                    if (mGrid.IsMultiMediaGrid() && !column.Name.Equals(PropertyName.ACTIONS.ToString()))
                        mGrid.GetSelectColumnComboBox().Items.Add(column.Name);
                    else if (mGrid.IsVoiceGrid() && !column.Name.Equals(VoicePropertyName.Actions.ToString()))
                        mGrid.GetSelectColumnComboBox().Items.Add(column.Name);
                    else if (mGrid.IsContactGrid() && !column.Name.Equals(ContactPropertyName.Actions.ToString()))
                        mGrid.GetSelectColumnComboBox().Items.Add(column.Name);
                    else if (mGrid.IsCaseGrid() && !column.Name.Equals(CasePropertyName.Actions.ToString()))
                        mGrid.GetSelectColumnComboBox().Items.Add(column.Name);
                    else if (mGrid.IsReplyTemplateGrid() && !column.Name.Equals(ReplyTemplatePropertyName.Actions.ToString()))
                        mGrid.GetSelectColumnComboBox().Items.Add(column.Name);
                    else if (mGrid.IsPopularityGrid() && !column.Name.Equals(PopularityPropertyName.Actions.ToString()))
                        mGrid.GetSelectColumnComboBox().Items.Add(column.Name);
                    checkList.Items.Add(column.Name, false);
                    column.Visible = false;
                    // Remembers that at least one entry is unchecked, which decides the state of
                    // the "Select All" entry below.
                    atLeastOneIsNotChecked = true;
                }
                else
                {
                    checkList.Items.Add(column.Name, true);
                    if (mGrid.IsMultiMediaGrid() && !column.Name.Equals(PropertyName.ACTIONS.ToString()))
                        mGrid.GetSelectColumnComboBox().Items.Add(column.Name);
                    else if (mGrid.IsVoiceGrid() && !column.Name.Equals(VoicePropertyName.Actions.ToString()))
                        mGrid.GetSelectColumnComboBox().Items.Add(column.Name);
                    else if (mGrid.IsContactGrid() && !column.Name.Equals(ContactPropertyName.Actions.ToString()))
                        mGrid.GetSelectColumnComboBox().Items.Add(column.Name);
                    else if (mGrid.IsCaseGrid() && !column.Name.Equals(CasePropertyName.Actions.ToString()))
                        mGrid.GetSelectColumnComboBox().Items.Add(column.Name);
                    else if (mGrid.IsReplyTemplateGrid() && !column.Name.Equals(ReplyTemplatePropertyName.Actions.ToString()))
                        mGrid.GetSelectColumnComboBox().Items.Add(column.Name);
                    else if (mGrid.IsPopularityGrid() && !column.Name.Equals(PopularityPropertyName.Actions.ToString()))
                        mGrid.GetSelectColumnComboBox().Items.Add(column.Name);
                }
            }
            // "Select All" ends up checked only when no column was added unchecked, meaning the
            // grid has no "Size" column.
            checkList.SetItemCheckState(0, atLeastOneIsNotChecked ? CheckState.Unchecked : CheckState.Checked);

            if (mGrid.GetSelectColumnComboBox().Items.Count != 0)
            {
                // Preselects the first column so the combo box never shows an empty selection
                // while it has entries.
                mGrid.GetSelectColumnComboBox().SelectedIndex = 0;
            }
        }

        // Click on "OK" Button in Colomns Selection dialog
        private void GridOnPropertiesSelectionOk(object myObject, EventArgs myArgs)
        {
            // Applies the checklist to the grid and persists the hidden columns as a
            // comma-terminated list. For example, unchecking Size and Body stores "Size,Body,".
            var hiddenColumns = string.Empty;
            mGrid.GetPropertiesDialog().Visible = false;
            var checkList = mGrid.GetPropertiesCheckList();
            var count = checkList.Items.Count;

            for (var i = 1; i < count; i++)
            {
                var column = mGrid.GetGrid().Columns[checkList.Items[i].ToString()];
                if (column == null) continue;
                column.Visible = checkList.GetItemChecked(i);
                // Subtracts 1 to skip the "Select All" offset, so the checklist order becomes the
                // column display order.
                column.DisplayIndex = i - 1;
                if (!checkList.GetItemChecked(i))
                {
                    hiddenColumns += column.Name + ",";
                }
            }

            mGlobal.HiddenColumns = hiddenColumns;
            // Saves the hidden column list through mGlobal so the choice persists beyond this
            // dialog.
            mGlobal.Save();
        }

        // Click on Properties Button
        private void GridOnSelectPropertiesButtonPressed(object myObject, EventArgs myArgs)
        {
            mGrid.GetPropertiesDialog().ShowDialog();
        }

        private void FrmMainFormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks any close request while the grid reports a save in progress.
            if (mGrid != null && mGrid.FormIsSaving)
                { e.Cancel = true; }
        }

        /// <summary>
        /// Set once the user has confirmed closing. The later Close call from ShutDownTimerElapsed
        /// then passes through GridFormClosing without being cancelled again.
        /// </summary>
        private bool mCloseConfirmed;

        private async void GridFormClosing(object sender, FormClosingEventArgs e)
        {
            if (mCloseConfirmed) return;
            // Must be set before the await: an async void handler returns to WinForms at its first
            // await, and the close decision is read at that point.
            e.Cancel = true;
            var response = await GetSaveDialogResponse();
            if (response == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
            else
            {
                // From here the close proceeds in two steps: hide the controls now, then let a
                // timer call Close once saving has finished.
                mCloseConfirmed = true;
                Logger.Log(this, Level.VERBOSE, "Form closing...");
                HideOrShowAllControlsOnForm(this, false);
                e.Cancel = mGrid.FormIsSaving;
                // Polls every 250 ms. SynchronizingObject makes Elapsed run on the form's thread,
                // so ShutDownTimerElapsed can call Close directly.
                var mShutDownTimer = new Timer(250);
                mShutDownTimer.Elapsed += ShutDownTimerElapsed;
                mShutDownTimer.SynchronizingObject = this;
                mShutDownTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Disables every control while mGrid.Save runs and re-enables them afterwards. The dialog
        /// result returned decides whether closing continues, and Cancel keeps the form open.
        /// </summary>
        private async Task<DialogResult> GetSaveDialogResponse()
        {
            EnableDisableAllControlsOnForm(this, false);
            var response = await mGrid.Save();
            EnableDisableAllControlsOnForm(this, true);
            return response;
        }

        private void ShutDownTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Keeps polling until saving ends. It then disposes its own timer so Close is called
            // only once.
            if (!mGrid.FormIsSaving)
            {
                ((Timer)sender).Dispose();
                Logger.Log(this, Level.DEBUG, "Save complete, form closing.");
                Close();
            }
        }

        private void GridOnSearch(object myObject, System.Timers.ElapsedEventArgs myArgs)
        {
            // This handler gets a System.Timers elapsed event on a pool thread, so the UI work is
            // marshalled to the grid's thread with Invoke.
            mGrid.Invoke((MethodInvoker)(() =>
            {
                SaveCurrentCaretPosition();
                var table = mGrid.GetDatePanelTableLayout();
                if (DatePanelShouldBeShown())
                {
                    table.BringToFront();
                    table.Visible = true;
                }
                else
                {
                    table.Visible = false;
                }
            }));
        }

        private void CancelLoading()
        {
            // Set before the token check, so the toolstrips treat the grid as having data even
            // when no load was ever started.
            mGridContainsData = true;
            if (mLoadingCancelToken == null) return;
            mLoadingCancelToken.Cancel();
            try
            {
                // Because the token passed to Wait is the one just cancelled, Wait does not block
                // on a task that is still running. It throws OperationCanceledException, which is
                // caught below and recorded in mCancelBtnPressed.
                mLoadingTask.Wait(mLoadingCancelToken.Token);
            }
            catch (OperationCanceledException ex)
            {
                Logger.Log(this, Level.VERBOSE, ex.Message);
                mCancelBtnPressed = true;
            }
        }

        /// <summary>
        /// When the text has more than 4 characters and the caret is not at the start, the answer
        /// comes only from the regex. The regex runs on the text from the index returned by
        /// IndexOfPreviousWhitespaceChar to the end. For example, "from:x datecreated:" with the
        /// caret at the end matches "date.*?:" and shows the panel. Otherwise the result of
        /// IsCaretOnDate on the whole text is used.
        /// </summary>
        private bool DatePanelShouldBeShown()
        {
            string searchText = mGrid.GetSearchTextBox().Text.ToLower();
            int caretPosition = mGrid.GetSearchTextBox().SelectionStart;
            bool onDate = IsCaretOnDate(ValidateDate(searchText));
            if (searchText.Length > 4 && caretPosition > 0)
            {
                string textBeforeCaret = searchText.Substring(IndexOfPreviousWhitespaceChar(searchText, caretPosition));
                return Regex.IsMatch(textBeforeCaret, @"date.*?:", RegexOptions.IgnoreCase);
            }
            return onDate;
        }

        private void UpdateNumberOfRecords(int numRecords)
        {
            // Shows the count as plain text; 120 becomes "120 records".
            mGrid.GetNumOfPages().Text = numRecords.ToString() + " records";
        }

        /// <summary>
        /// Runs on the grid's thread. The column order is captured before the page change and
        /// reapplied after it, followed by hidden columns and paging state.
        /// </summary>
        private void GoToLastViewedPage()
        {
            mGrid.Invoke((MethodInvoker)(() =>
            {
                Dictionary<string, int> columnDisplayOrder = SaveColumnDisplayOrder();
                // Converts the skip offset to a 1-based page by integer division; skipping 200
                // records with a page size of 50 gives page 5. PageSize must be positive, because
                // 0 throws DivideByZeroException.
                int page = (mMessagesToSkip / mGlobal.PageSize) + 1;
                var grid = mGrid.GetGrid();
                if (grid.CurrentPage == 0 && page != 1)
                    grid.CleanUp();
                grid.OnPageNumberEntered(page);
                mGrid.GetPageNumberTextBox().Text = page.ToString() ?? "";
                ArrangeColumnDisplayOrder(columnDisplayOrder);
                HideColumns();
                SetupGridAndMetaData();
            }));
        }

        /// <summary>
        /// Disables the grid and paging strip and clears TotalPages before a load.
        /// SetupGridAndMetaData turns the grid back on once the data is in place.
        /// </summary>
        private void PrepareGridForNewData()
        {
            mGrid.Invoke((MethodInvoker)(() =>
            {
                //Disable controls
                var grid = mGrid.GetGrid();
                grid.Enabled = false;
                mGrid.GetPagingToolStrip().Enabled = false;
                grid.TotalPages = null;
            }));
        }

        private void ConfigureNewData()
        {
            // The total count is passed as a delegate, so it reads mAllRecordsFromMaxSearch.Count
            // whenever Configure's code calls it, not once here.
            mGrid.Configure(
                mMessageDataRowViews,
                () => mAllRecordsFromMaxSearch.Count,
                mGlobal.PageSize
            );
        }

        /// <summary>
        /// DO NOT invoke grid stuff that is complicated in this method, this is only for ezpz things
        /// due to how the grid is being setup
        /// </summary>
        private void SetupGridAndMetaData()
        {
            // Must run on the UI thread; GoToLastViewedPage calls it inside Invoke.
            var grid = mGrid.GetGrid();

            // MESSAGE INFO/STATUS STUFF
            UpdateNumberOfRecords(grid.RowCount);

            SetupToolStrips();

            // PAGING STUFF
            mGrid.GetBtnFirst().Enabled = grid.CurrentPage > 0;
            mGrid.GetBtnPrev().Enabled = grid.CurrentPage > 0;
            mGrid.GetBtnNext().Enabled = grid.CurrentPage < grid.TotalPages() - 1;
            mGrid.GetBtnLast().Enabled = grid.CurrentPage < grid.TotalPages() - 1;

            mGrid.GetSearchTextBox().Focus();
            mGrid.GetInitialInstructionsLabel().Visible = false;

            grid.Enabled = true;
            mGrid.GetSearchDescriptionLabel().Text =
                string.IsNullOrEmpty(mLastSearchString) ? "No filter applied" : $"Search results for: {mLastSearchString}";
            if (mMoreRecordsAvailable)
            {
                mGrid.GetSearchDescriptionLabel().Text += " (some records omitted)";
            }
        }




        /// <summary>
        /// The order matters here. The column order is captured first, then the grid is disabled,
        /// GetData runs on the task, and the results are applied on the UI thread. The progress
        /// dialog is shown and hidden only when mTotalMessagesInDirectory is nonzero, so both calls
        /// use the same test.
        /// </summary>
        private void StartDataLoadingThread(IEnumerable<string> allNames)
        {
            Logger.Log(this, Level.DEBUG, "Beginning data loading...");
            // Create a new thread to execute the given 
            // actions
            var allNamesList = allNames.ToList();
            var progressDialog = mGrid.GetProgressBarWindow();
            progressDialog.Setup("Loading records on grid", allNamesList.Count, GridOnCancelLoadingBtnClicked);
            mNumberOfRowsLoaded = 0;
            // A new token source is created for each load. GetData's ParallelOptions and
            // CancelLoading both read this field, so it has to be replaced before the task starts.
            mLoadingCancelToken = new CancellationTokenSource();
            mLoadingTask = new Task(() =>
            {
                Dictionary<string, int> columnDisplayOrder = SaveColumnDisplayOrder();
                PrepareGridForNewData();
                // GET DATA
                try
                {
                    // On cancellation Parallel.For throws OperationCanceledException and the task
                    // returns here. Grid configuration is skipped and the grid stays as
                    // PrepareGridForNewData left it.
                    mMessageDataRowViews = GetData(allNamesList);
                }
                catch (OperationCanceledException ex)
                {
                    Logger.Log(this, Level.DEBUG, $"Redundant verbose message for parallel for crash on cancel loading: {ex.Message}");
                    return;
                }
                mGrid.Invoke((MethodInvoker)(() =>
                {
                    // PREPARE FOR RESULTS
                    mGridContainsData = true;
                    Logger.Log(this, Level.DEBUG, "Configuring grid...");
                    ConfigureNewData();

                    // PROPERTIES LIST
                    mGrid.OnCheckListBoxItemChecked -= GridOnCheckListBoxItemChecked;
                    AddAllProperties();
                    mGrid.OnCheckListBoxItemChecked += GridOnCheckListBoxItemChecked;

                    // COLUMN DISPLAY ORDER
                    if (columnDisplayOrder.Count > 0)
                    {
                        ArrangeColumnDisplayOrder(columnDisplayOrder);
                    }
                    GoToLastViewedPage();
                    Logger.Log(this, Level.DEBUG, "Done loading data.");
                    if (mTotalMessagesInDirectory != 0)
                    {
                        progressDialog.HideDialog();
                    }
                }));
            }, mLoadingCancelToken.Token);
            // Shows the number of names requested right away; SetupGridAndMetaData later replaces
            // it with the grid's row count.
            UpdateNumberOfRecords(allNamesList.Count);
            mLoadingTask.Start();
            if (mTotalMessagesInDirectory != 0)
            {
                progressDialog.ShowDialog();
            }
        }

        private void SetupToolStrips()
        {
            mGrid.Invoke((MethodInvoker)(() =>
            {
                // mGridContainsData decides everything. Paging items are enabled with
                // excludeUpdateButton set, so the update button keeps its current state.
                if (mGridContainsData)
                {
                    EnableOrDisableToolStrips(true);
                    EnableOrDisablePagingToolStripItems(true, true);
                    EnableOrDisableMenuStripItems(true);
                }
                else
                {
                    EnableOrDisableToolStrips(false);
                    EnableOrDisableMenuStripItems(false);
                }
            }));
        }

        private void EnableOrDisableToolStrips(bool enable)
        {
            mGrid.GetSearchToolStrip().Enabled = enable;
            mGrid.GetPagingToolStrip().Enabled = enable;
        }

        private void EnableOrDisablePagingToolStripItems(bool enable, bool excludeUpdateButton = false)
        {
            // Toggles only visible items and always skips the attachments, contacts, directory,
            // notes and user notes buttons. btnUpdate is included only when excludeUpdateButton is
            // false.
            foreach (var item in mGrid.GetPagingToolStrip().Items.Cast<ToolStripItem>()
                .Where(item => item.Visible)
                    .Where(item => item.Name != mGrid.BtnAttachments.Name
                        && item.Name != mGrid.BtnContacts.Name
                        && item.Name != mGrid.BtnDirectory.Name
                        && item.Name != mGrid.BtnNotes.Name
                        && item.Name != mGrid.BtnUserNotes.Name)
                        .Where(item => item.Name != mGrid.btnUpdate.Name
                             || excludeUpdateButton == false))
            {
                item.Enabled = enable;
            }
            GridView_CellClick(null, null);//disables Search for... while nothing is selected
        }

        private void EnableOrDisableMenuStripItems(bool enable)
        {
            mGrid.columnsToolStripMenuItem.Enabled = enable;
            mGrid.findAndReplaceToolStripMenuItem.Enabled = enable;
            mGrid.deleteToolStripMenuItem.Enabled = enable;
            mGrid.rerouteToolStripMenuItem.Enabled = enable;
            mGrid.archiveToolStripMenuItem.Enabled = enable;
            mGrid.updateMsgFileToolStripMenuItem.Enabled = enable;
            mGrid.editBodyToolStripMenuItem.Enabled = enable;
            mGrid.editTemplateToolStripMenuItem.Enabled = enable;
        }

        /// <summary>
        /// The names only decide how many rows are filled. Row i is taken from the full result list
        /// at the same index i, starting at mMessagesToSkip. For example, a skip of 100 and 50
        /// names fills rows 100 to 149.
        /// </summary>
        private IQueryable<DataRowView> GetData(IEnumerable<string> files)
        {
            string[] allActualNames = files.ToArray();
            var parallelOptions = new ParallelOptions
            {
                MaxDegreeOfParallelism = 2,
                CancellationToken = mLoadingCancelToken.Token
            };

            int fromInclusive = mMessagesToSkip;
            int toExclusive = fromInclusive + allActualNames.Length;
            Parallel.For(fromInclusive, toExclusive, parallelOptions, rowIndex =>
            {
                // DataTable is not safe for concurrent writes, so each row update holds the table
                // lock. This makes the two workers fill rows one at a time and keeps
                // mNumberOfRowsLoaded consistent.
                lock (mDataTable)
                {
                    this.AddTableFiles(rowIndex);
                }
            });

            var dataView = mDataTable.DefaultView;
            // CurrentRows leaves out deleted rows, so only live rows reach the grid.
            dataView.RowStateFilter = DataViewRowState.CurrentRows;
            return dataView
                .Cast<DataRowView>()
                .Select(d => d)
                .AsQueryable();
        }

        /// <summary>
        /// Requires mDataTable rows and the result list of the active grid type to line up by
        /// index. If the grid matches no type, the row is opened and closed unchanged but still
        /// counted.
        /// </summary>
        private void AddTableFiles(int rowIndex)
        {
            try
            {
                // The DataRowCollection indexer throws IndexOutOfRangeException for a row past the
                // end. The first catch logs it and the row is skipped without being counted.
                DataRow row = mDataTable.Rows[rowIndex];
                row.BeginEdit();
                if (mGrid.IsMultiMediaGrid())
                {
                    var searchRecord = mFullQueryResult[rowIndex];
                    row = SetRowInGrid(searchRecord, row);
                }
                else if (mGrid.IsVoiceGrid())
                {
                    var searchRecord = mFullVoiceResults[rowIndex];
                    row = SetRowInGrid(searchRecord, row);
                }
                else if (mGrid.IsContactGrid())
                {
                    row = SetRowInGrid(mFullContactResults[rowIndex], row);
                }
                else if (mGrid.IsCaseGrid())
                {
                    row = SetRowInGrid(mFullCaseResults[rowIndex], row);
                }
                else if (mGrid.IsReplyTemplateGrid())
                {
                    row = SetRowInGrid(mFullReplyTemplateResults[rowIndex], row);
                }
                else if (mGrid.IsPopularityGrid())
                {
                    row = SetRowInGrid(mFullPopularityResults[rowIndex], row);
                }
                row.EndEdit();
                // Incremented under the mDataTable lock taken in GetData, so the count seen by the
                // progress dialog does not lose updates.
                mNumberOfRowsLoaded++;

                // USE JALTAREN.COMMON PROGRESSBAR WITH PROGRESS REPORTING
                UpdateProgressDialog(mNumberOfRowsLoaded, mGridContainsData);
                UpdateProgressStatus1Dialog($"Loaded {mNumberOfRowsLoaded} rows");
            }
            catch (IndexOutOfRangeException e)
            {
                Logger.Log(this, Level.DEBUG, $"Possible expected Index out of Range exception: {e.Message}");
            }
            catch (Exception err)
            {
                // Any other failure in the branches is logged and the row is skipped, so one bad
                // record does not stop the whole load.
                Logger.Log(this, Level.DEBUG, "Cannot add the row to the data grid because of the following exception: {0}", err.Message);
            }
        }

        /// <summary>
        /// Tries every PropertyName value and writes to the column named after it, but only when
        /// MsgRecord maps that name to a public property of the record. Each property has its own
        /// try/catch. A missing column or failed cast is logged and the next property is still
        /// written.
        /// </summary>
        private DataRow SetRowInGrid(MsgRecord searchResultRow, DataRow row)
        {
            var propertyNames = (IEnumerable<PropertyName>)Enum.GetValues(typeof(PropertyName));
            IEnumerable<PropertyInfo> msgRecordProperties = searchResultRow.GetPublicProperties();

            foreach (var propertyName in propertyNames)
            {
                try
                {
                    if (msgRecordProperties.Contains(MsgRecord.GetProperty(propertyName)))
                    {
                        var propertyValue = searchResultRow.GetPropertyValue(propertyName);
                        if (propertyValue == null)
                        {
                            // Null values are stored as DBNull because DataRow cells do not accept
                            // null.
                            row[propertyName.ToString()] = DBNull.Value;
                        }
                        else
                        {
                            if (propertyName.ToString().Equals(PropertyName.RerouteResponse.ToString())
                                && mGrid.GetProtectedColumns().Contains(propertyName.ToString()))
                            {
                                // The reroute response is converted by
                                // GetFailedRouteReasonStringValue only when that column is in the
                                // grid's protected column list.
                                propertyValue = GetFailedRouteReasonStringValue(propertyValue);
                            }
                            if (propertyName == PropertyName.Body || propertyName == PropertyName.CONTACT_BODY)
                            {
                                //Cut off the display (without affecting underlying data)
                                string longString = propertyValue.ToString();
                                // Math.Min keeps Substring in range: a 120-character body shows
                                // its first 50 characters, while a 20-character body is kept
                                // whole.
                                row[propertyName.ToString()] = longString.Substring(0, Math.Min(longString.Length, 50));
                            }
                            else if (propertyName == PropertyName.PARADOX_CREATION_DATE)
                            {
                                // The value must be a DateTime or the cast throws and is logged.
                                // ToLocalTime treats a value of unspecified kind as UTC.
                                row[propertyName.ToString()] = ((DateTime)propertyValue).ToLocalTime();
                            }
                            else
                            {
                                row[propertyName.ToString()] = propertyValue;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.ERROR, "Cannot get property value or add the value to the row of the data grid because of the following exception: {0}", e.Message);
                }
            }
            return row;
        }

        /// <summary>
        /// Same row filling as the MsgRecord overload, driven by VoicePropertyName. The reroute
        /// rule applies when a voice property's name equals PropertyName.RerouteResponse's name.
        /// </summary>
        private DataRow SetRowInGrid(VoiceRecord searchResultRow, DataRow row)
        {
            var propertyNames = (IEnumerable<VoicePropertyName>)Enum.GetValues(typeof(VoicePropertyName));
            IEnumerable<PropertyInfo> voiceRecordProperties = searchResultRow.GetPublicProperties();

            foreach (var propertyName in propertyNames)
            {
                try
                {
                    if (voiceRecordProperties.Contains(VoiceRecord.GetProperty(propertyName)))
                    {
                        var propertyValue = searchResultRow.GetPropertyValue(propertyName);
                        if (propertyValue == null)
                        {
                            row[propertyName.ToString()] = DBNull.Value;
                        }
                        else
                        {
                            if (propertyName.ToString().Equals(PropertyName.RerouteResponse.ToString())
                                && mGrid.GetProtectedColumns().Contains(propertyName.ToString()))
                            {
                                propertyValue = GetFailedRouteReasonStringValue(propertyValue);
                            }
                            if (propertyName == VoicePropertyName.DateCreated)
                            {
                                // DateCreated is shifted to local time for display, and a
                                // non-DateTime value fails the cast and is logged.
                                row[propertyName.ToString()] = ((DateTime)propertyValue).ToLocalTime();
                            }
                            else
                            {
                                row[propertyName.ToString()] = propertyValue;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.ERROR, "Cannot get property value or add the value to the row of the data grid because of the following exception: {0}", e.Message);
                }
            }
            return row;
        }

        /// <summary>
        /// Called from the Parallel.For workers, so the update is marshalled with Invoke. The
        /// worker waits for it while still holding the mDataTable lock taken in GetData. Passing
        /// false for showProgressBar skips the update entirely.
        /// </summary>
        private void UpdateProgressDialog(int value, bool isCanceled = false, bool showProgressBar = true)
        {
            if (showProgressBar)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        mGrid.GetProgressBarWindow().Update(value, isCanceled);
                    }));
                }
                else
                {
                    mGrid.GetProgressBarWindow().Update(value, isCanceled);
                }
            }
        }

        /// <summary>
        /// Same marshalling as UpdateProgressDialog, for the dialog's status line.
        /// </summary>
        private void UpdateProgressStatus1Dialog(string value)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    mGrid.GetProgressBarWindow().SetStatus1(value);
                }));
            }
            else
            {
                mGrid.GetProgressBarWindow().SetStatus1(value);
            }
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cancels and disposes the refresh token only while the refresh task is Running; a
            // task in any other state is left alone.
            if (refreshTask != null && refreshTask.Status == TaskStatus.Running)
            {
                cancelTokenSource.Cancel();
                cancelTokenSource.Dispose();
                Logger.Log(this, Level.VERBOSE, "FrmMain_FormClosed() - Cancelled refresh task");
            }
        }

        #endregion

        #region Index Management Common

        /// <summary>
        /// Returns false without a prompt when action is empty, and false with a warning when no
        /// index is selected. Otherwise it returns true only when the user answers Yes. preMessage
        /// is prepended as is, so it must carry its own trailing separator.
        /// </summary>
        private bool ValidationOk(string action, string preMessage = "", MessageBoxIcon icon = MessageBoxIcon.Question)
        {
            if (string.IsNullOrEmpty(action))
            {
                Logger.Log(this, Level.ERROR, "ValidationOk() - action is empty");
                return false;
            }

            var selectedIndices = mIndexManagementForm.GetSelectedIndices();
            if (selectedIndices.Count() == 0)
            {
                MessageBox.Show($"You must select at least one checkbox to perform action:\n{action}",
                    "Validation Failed",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }

            var result = MessageBox.Show($"{(!string.IsNullOrEmpty(preMessage) ? preMessage : string.Empty)}Are you sure you want to perform action '{action}' on the selected indices?\n\nSelected index count: {selectedIndices.Count()}",
                action,
                MessageBoxButtons.YesNo, icon);

            return result == DialogResult.Yes;
        }

        #endregion

        #region Common
        /// <summary>
        /// An archive path wins outright. Without one, a record with no site key goes directly
        /// under searchStorage. Otherwise it goes under searchStorage/siteId/year/month, with the
        /// month written without padding, so month 3 gives folder "3". The extension from
        /// HelperCommon is appended only when the cleaned name lacks it.
        /// </summary>
        public static string GetFilePath(jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.RecordBase record, string searchStorage)
        {
            string id = record.Id;
            // A missing DateCreated becomes MinValue, which the fallback below replaces.
            DateTime dtCreated = record.DateCreated.GetValueOrDefault();
            // A missing SiteKey becomes Guid.Empty, which selects the flat searchStorage layout
            // below.
            Guid siteId = record.SiteKey != null ? record.SiteKey.Value : Guid.Empty;
            string archivePath = record.ArchivePath;

            var cleanedFileName = CleanFileName(id);
            var ext = HelperCommon.GetExtension();
            if (!cleanedFileName.EndsWith(ext))
                cleanedFileName += ext;

            if (!string.IsNullOrEmpty(archivePath))
            {
                return Path.Combine(archivePath, cleanedFileName);
            }
            else
            {
                if (siteId == Guid.Empty)
                    return Path.Combine(searchStorage, cleanedFileName);
                if (dtCreated == DateTime.MinValue)
                    dtCreated = DateTime.UtcNow;
                string year = dtCreated.Year.ToString(CultureInfo.InvariantCulture);
                string month = dtCreated.Month.ToString(CultureInfo.InvariantCulture);
                string actualPath = Path.Combine(searchStorage, siteId.ToString(), year, month, cleanedFileName);
                string directory = Path.GetDirectoryName(actualPath);
                // Falls back to the flat layout if no directory part can be taken from the
                // combined path.
                if (string.IsNullOrEmpty(directory))
                    return Path.Combine(searchStorage, cleanedFileName);
                // Creates the year/month folder on demand so the returned path can be written to.
                if (!Directory.Exists(directory))
                {
                    try
                    {
                        Directory.GetCreationTime(directory);
                        Directory.CreateDirectory(directory);
                    }
                    catch (Exception e)
                    {
                        // The error is logged and the path is still returned, so callers can
                        // receive a path whose folder does not exist.
                        Logger.Log(Level.ERROR, "Error trying to access folder {0}: {1}", directory, e.Message);
                    }
                }
                return actualPath;
            }

        }
        #endregion

    }
}
