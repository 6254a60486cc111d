/*
 * Sets up the main grid window, switches it between index types, and runs one background polling
 * loop that refreshes the visible windows. GridSetup creates the grid container as an MDI child
 * and wires events for the grid and the management, select-date and settings forms. It then
 * selects the combo box item for the requested type, which raises IndexTypeChanged.
 * IndexTypeChanged may let the user cancel and roll the selection back; otherwise it records the
 * new grid type and its read-only properties and rebuilds the DataTable schema. BackgroundRefresh
 * starts, keeps or cancels the loop, whose state is shared through refreshTask, cancelTokenSource
 * and cancelToken.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;
using Level = jaltaRen.Framework.Common.Logging.Level;
using Mi.GridComponent;
using PopularityPropertyName = jaltaRen.MCC.Server.Common.Models.PopularityPropertyName;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using Mi.Settings;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Exception = System.Exception;

namespace Mi.ElasticsearchManager
{
    public partial class FrmMain : Form
    {
        #region Methods

        /// <summary>
        /// The order matters. The reset runs before the rate is used, so a loop cancelled earlier
        /// is cleared first, and RunRefreshTask starts a loop only when refreshTask is null.
        /// Example: with a rate of 30, the reset does nothing if a live loop exists, and
        /// RunRefreshTask then keeps that loop. With a rate of 0, HandleManualRefreshRate cancels
        /// the live loop instead.
        /// </summary>
        private void BackgroundRefresh()
        {
            // Nothing is started, kept or cancelled while the grid window is hidden, which is
            // exactly when ValidateRefreshConfiguration returns true.
            if (ValidateRefreshConfiguration()) return;

            CancelAndResetRefreshTaskIfNeeded();

            if (!GetRefreshRateFromSettings(out int refreshRateInSeconds)) return;
            // A rate of zero means manual refresh: any running loop is cancelled and no new loop
            // starts.
            if (refreshRateInSeconds == 0)
            {
                HandleManualRefreshRate();
                return;
            }

            RunRefreshTask(refreshRateInSeconds);
        }

        /// <summary>
        /// Returns true when the grid window is hidden; BackgroundRefresh treats that as a reason
        /// to stop.
        /// </summary>
        private bool ValidateRefreshConfiguration()
        {
            return !mGrid.Visible;
        }

        private void CancelAndResetRefreshTaskIfNeeded()
        {
            // A task that has reached the Canceled state, or whose token has been cancelled while
            // its loop finishes its last poll, is reset. A running task that was not cancelled is
            // left in place, so RunRefreshTask will not start a second loop beside it.
            if (refreshTask == null || (refreshTask.Status != TaskStatus.Canceled && !cancelToken.IsCancellationRequested))
            {
                return;
            }

            // Task.Dispose throws unless the task has completed. A loop that is still finishing
            // its last 500 ms poll is therefore only dropped from the field, not disposed.
            if (refreshTask.IsCompleted)
            {
                refreshTask.Dispose();
            }
            // Clearing the field lets RunRefreshTask start a new loop. The new source gives that
            // loop an uncancelled token, because a cancelled CancellationTokenSource cannot be
            // reset.
            refreshTask = null;
            cancelTokenSource = new CancellationTokenSource();
            cancelToken = cancelTokenSource.Token;
            
            Logger.Log(this, Level.Debug, "BackgroundRefresh() - Reset cancellation token source");
        }

        /// <summary>
        /// Reads the rate from mGlobal and asks the grid, snapshot management and index management
        /// forms each to select their refresh option. There is no failing path, so it returns true.
        /// </summary>
        private bool GetRefreshRateFromSettings(out int refreshRateInSeconds)
        {
            refreshRateInSeconds = mGlobal.RefreshRate;

            mGrid.SelectRefreshOption();
            mSnapshotManagementForm.SelectRefreshOption();
            mIndexManagementForm.SelectRefreshOption();
            
            Logger.Log(this, Level.Debug, "BackgroundRefresh() - RefreshRate: [{0}] seconds (0 = manual)", refreshRateInSeconds);
            return true;
        }

        /// <summary>
        /// Only a task in the Running state is cancelled, and the loop notices the request within
        /// about 500 ms. The fields still hold the cancelled source and token afterwards;
        /// CancelAndResetRefreshTaskIfNeeded replaces them on a later BackgroundRefresh call.
        /// </summary>
        private void HandleManualRefreshRate()
        {
            // If a refresh task is currently running, cancel it.
            if (refreshTask != null && refreshTask.Status == TaskStatus.Running)
            {
                cancelTokenSource.Cancel();
                cancelTokenSource.Dispose();
                
                Logger.Log(this, Level.Debug, "BackgroundRefresh() - Cancelled refresh task");
            }
        }

        /// <summary>
        /// Starts at most one polling loop: when refreshTask is already set, nothing happens. A
        /// changed rate still takes effect because the loop rereads mGlobal.RefreshRate on every
        /// poll.
        /// </summary>
        private void RunRefreshTask(int refreshRateInSeconds)
        {
            // The loop captures this stopwatch, which counts time since the last refresh. The
            // first interval is measured from this call.
            var sw = new Stopwatch();
            sw.Start();

            // If the task wasn't initialized already, initializes it the first time the user expects to refresh automatically.
            if (refreshTask == null)
            {
                try
                {
                    Logger.Log(this, Level.Debug, "BackgroundRefresh() - Starting background refresh task");
                    
                    // The lambda reads a copy of the token taken at start. Replacing the field in
                    // CancelAndResetRefreshTaskIfNeeded therefore does not change which token a
                    // loop that is still running will see.
                    var token = cancelToken;
                    refreshTask = Task.Factory.StartNew(() =>
                    {
                        while (!token.IsCancellationRequested)
                        {
                            // Polling every 500 ms lets cancellation and rate changes be seen
                            // quickly. A refresh runs once at least RefreshRate seconds have
                            // passed. Example: with a rate of 10, the check at 9.5 s skips and the
                            // one at 10.0 s refreshes, so refreshes land roughly 10 to 10.5 s
                            // apart, plus the time the work itself takes.
                            Thread.Sleep(500);

                            if (!(sw.Elapsed.TotalSeconds >= mGlobal.RefreshRate)) continue;

                            // Each window is refreshed only while it is visible; the two
                            // management forms are also skipped once disposed.
                            if (mGrid.Visible)
                            {
                                mGrid.RefreshHeadToolstrip(false);
                            }

                            if (mIndexManagementForm.Visible && !mIndexManagementForm.IsDisposed)
                            {
                                mIndexManagementForm.PopulateIndices();
                            }

                            if (mSnapshotManagementForm.Visible && !mSnapshotManagementForm.IsDisposed)
                            {
                                mSnapshotManagementForm.RefreshSelectedTabListItems();
                            }

                            // Restarting after the work makes the next interval count from the end
                            // of this refresh, not from its start.
                            sw.Restart();
                        }
                        
                        // When this token is the one passed to StartNew, throwing it ends the task
                        // in the Canceled state rather than RanToCompletion.
                        // CancelAndResetRefreshTaskIfNeeded tests for the Canceled state.
                        if (token.IsCancellationRequested)
                        {
                            token.ThrowIfCancellationRequested();
                        }
                    }, cancelTokenSource.Token);
                }
                catch (Exception e)
                {
                    // Only a failure while creating the task lands here. An exception thrown
                    // inside the loop is stored in the task rather than raised to this catch.
                    Logger.Log(this, Level.Error, e.ToString());
                }
                finally
                {
                    // Task.Dispose requires a completed task. Right after StartNew the loop is
                    // normally still running, so this usually disposes nothing.
                    if (refreshTask.IsCompleted)
                    {
                        refreshTask.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Both delete buttons of the document cleanup form go to the same handler,
        /// OnDeleteDocumentsButtonPressed.
        /// </summary>
        private void RegisterAdvancedFormEvents()
        {
            mDocumentCleanupForm.DeleteDocumentsBtnClicked += OnDeleteDocumentsButtonPressed;
            mDocumentCleanupForm.DeleteEmptyCasesBtnClicked += OnDeleteDocumentsButtonPressed;
            mDocumentCleanupForm.CleanupSelectedIndexChanged += OnCleanupSelectedIndexChanged;
            mCleanupWizard.OnCleanupWizardRunButtonPressed += RunCleanupWizard;
            mEmailMsgStorageWizard.OnEmailMsgStorageWizardRunButtonPressed += RunEmailMsgStorageWizard;
            mIndexArchiveWizard.OnIndexArchiveWizardRunButtonPressed += RunIndexArchive;
        }

        /// <summary>
        /// Each call builds a new grid container. The combo box handler is attached before the item
        /// is selected so that the selection raises IndexTypeChanged. While mGridView is null,
        /// IsPreviousIndexTypeRolledBack returns an already completed false without any dialog, so
        /// the handler runs to its end, fetching the grid view, before PopulateIndices below.
        /// </summary>
        private void GridSetup(GridType desiredGridType)
        {
            mGrid = new FrmGridContainer(mClient);

            mGrid.Show();
            mGrid.BringToFront();
            
            // IsMdiContainer must be true before another form can take this form as its MdiParent;
            // assigning a parent that is not an MDI container throws.
            IsMdiContainer = true;
            mGrid.MdiParent = this;
            mGrid.OnResize();

            RegisterGridEvents();

            // The combo box belongs to the newly created grid, so its handler has to be attached
            // to this instance.
            mIndexTypeToolStripComboBox = mGrid.GetIndexTypeToolStripComboBox();
            RegisterIndexTypeToolStripComboBoxEvents();

            // The combo box lists ReplyTemplate under the text "Reply template", and every other
            // type under its enum name. IndexTypeChanged and RollBackToPreviousIndexType use the
            // same mapping, so any change to that text must be made in all three places.
            string comboBoxItem = desiredGridType == GridType.ReplyTemplate
                ? "Reply template"
                : desiredGridType.ToString();

            // FindStringExact returns -1 when no item matches, and assigning -1 clears the
            // selection instead of choosing a type.
            mIndexTypeToolStripComboBox.SelectedIndex = mIndexTypeToolStripComboBox.FindStringExact(comboBoxItem);

            mGrid.PopulateIndices(desiredGridType);
        }

        /// <summary>
        /// Both the refresh and search buttons reach GridOnSearchButtonClicked. The refresh-rate
        /// buttons of the grid, index management and snapshot management forms all reach
        /// OnBackgroundRefresh. Handlers for the select-date, index management, snapshot management
        /// and settings forms are attached here alongside the grid's own.
        /// </summary>
        private void RegisterGridEvents()
        {
            mGrid.OnSearch += GridOnSearch;
            mGrid.OnPageNumberChange += GridOnPageNumberChange;
            mGrid.OnRefreshButtonClicked += GridOnSearchButtonClicked;
            mGrid.FormClosing += GridFormClosing;
            mGrid.OnPageNumberKeypressed += GridOnPageNumberKeypressed;
            mGrid.OnSelectPropertiesButtonPressed += GridOnSelectPropertiesButtonPressed;
            mGrid.OnPropertiesSelectionOk += GridOnPropertiesSelectionOk;
            mGrid.OnPropertiesSelectionDialogCancel += GridOnPropertiesSelectionDialogCancel;
            mGrid.OnBtnFirstClicked += GridOnBtnFirstClicked;
            mGrid.OnBtnLastClicked += GridOnBtnLastClicked;
            mGrid.OnBtnNextClicked += GridOnBtnNextClicked;
            mGrid.OnBtnPreviousClicked += GridOnBtnPreviousClicked;
            mGrid.OnCheckListBoxItemChecked += GridOnCheckListBoxItemChecked;
            mGrid.OnDateEntered += GridOnDateEntered;
            mGrid.OnDateSelected += GridOnDateSelected;
            mGrid.OnDatePanelBtnClicked += GridOnDatePanelBtnClicked;
            mGrid.OnSearchTextBoxKeyPressed += GridOnSearchTextBoxKeyPressed;
            mGrid.OnSearchTextBoxClicked += GridOnSearchTextBoxClicked;
            mGrid.OnSearchTextBoxLostFocus += GridOnSearchTextBoxLostFocus;

            mGrid.OnFindDialogActivated += GridOnFindDialogActivated;
            mGrid.OnFindDialogDeactivate += GridOnFindDialogDeactivate;
            mGrid.OnOptionsPropertiesButtonPressed += GridOnOptionsPropertiesButtonPressed;
            mGrid.OnOptionsPageSizeTextBoxKeyPressed += GridOnOptionsPageSizeTextBoxKeyPressed;
            mGrid.OnOptionsSelectionDialogOk += GridOnOptionsDialogOk;
            mGrid.OnGridDataSourceChanged += GridOnGridDataSourceChanged;
            mGrid.OnFindReplaceButtonPressed += GridOnFindReplaceButtonPressed;
            mGrid.DeleteDataClicked += GridOnDeleteDataClicked;
            mGrid.OnFindReplaceDialogCancel += GridOnFindReplaceDialogCancel;
            mGrid.OnReplaceAllBtnClicked += GridOnReplaceAllBtnClicked;
            mGrid.OnReplaceBtnClicked += GridOnReplaceBtnClicked;
            mGrid.OnFindBtnClicked += GridOnFindBtnClicked;
            mGrid.OnFindTextBoxKeyUp += GridOnFindTextBoxKeyUp;
            mGrid.OnReplaceTextBoxKeyUp += GridOnReplaceTextBoxKeyUp;
            mGrid.OnFindReplaceReverseTextButtonClicked += GridOnFindReplaceReverseTextButtonClicked;
            mGrid.OnSelectPropertiesGotFocus += GridOnSelectPropertiesGotFocus;
            mGrid.OnPropertyMoveUpClicked += GridOnPropertyMoveUpClicked;
            mGrid.OnPropertyMoveDownClicked += GridOnPropertyMoveDownClicked;
            mGrid.OnSearchButtonClicked += GridOnSearchButtonClicked;
            mGrid.OnRerouteButtonClicked += GridOnRerouteButtonClicked;
            mGrid.OnUpdateMsgButtonClicked += GridOnUpdateMsgBtnClicked;
            mGrid.OnUpdateBodyButtonClicked += Grid_OnUpdateBodyButtonClicked;
            mGrid.OnUpdateTemplateButtonClicked += Grid_OnUpdateTemplateButtonClicked;
            mGrid.OnCustomPropsButtonClicked += Grid_OnCustomPropertiesButtonClicked;
            mGrid.OnUpdateAttachmentButtonClicked += Grid_OnUpdateAttachmentButtonClicked;
            mGrid.OnUpdateVariablesButtonClicked += Grid_OnUpdateVariablesButtonClicked;
            mGrid.OnNotesButtonClicked += Grid_OnUpdateNotesButtonClicked;
            mGrid.OnUserNotesButtonClicked += Grid_OnUpdateUserNotesButtonClicked;
            mGrid.OnContactsButtonClicked += Grid_OnViewContactsButtonClicked;
            mGrid.OnDirectoryButtonClicked += Grid_OnViewDirectoryButtonClicked;
            mGrid.OnQueuesButtonClicked += GridOnQueuesButtonClicked;
            mGrid.OnAgentsButtonClicked += GridOnAgentsButtonClicked;
            mGrid.OnMediaTypesButtonClicked += GridOnMediaTypesButtonClicked;
            mGrid.OnSelectedCellsCheckBoxClicked += GridOnSelectedCellsCheckBoxClicked;
            mGrid.OnArchiveClick += GridOnArchiveBtnClicked;
            mGrid.OnUpdateRefreshRateButtonPressed += OnBackgroundRefresh;

            mGrid.OnSnapshotManagementButtonPressed += GridOnShowSnapshotManagementDialog;
            mGrid.OnIndexManagementButtonPressed += GridOnShowIndexManagementDialog;
            mGrid.OnShowDocumentCleanupDialog += GridOnShowDocumentCleanupDialog;
            mGrid.OnShowCleanupWizardDialog += GridOnShowCleanupWizardDialog;
            mGrid.OnShowEmailMsgStorageWizardDialog += GridOnShowEmailMsgStorageWizardDialog;
            mGrid.OnShowIndexArchiveWizardDialog += GridOnShowIndexArchiveWizardDialog;
            mGrid.OnSelectDateButtonPressed += GridOnShowSelectDateDialog;
            mSelectDateForm.OnSelectDateRunButtonPressed += GridOnSelectDateRunButtonPressed;
            mIndexManagementForm.OnOpenIndicesButtonPressed += OnOpenIndicesButtonPressed;
            mIndexManagementForm.OnCloseIndicesButtonPressed += OnCloseIndicesButtonPressed;
            mIndexManagementForm.OnFlushIndicesButtonPressed += OnFlushIndicesButtonPressed;
            mIndexManagementForm.OnFixShardCorruptionButtonPressed += OnFixShardCorruptionButtonPressed;
            mIndexManagementForm.OnDeleteIndicesButtonPressed += OnDeleteIndicesButtonPressed;
            mIndexManagementForm.OnCopyIndicesButtonPressed += OnCopyIndicesButtonPressed;
            mIndexManagementForm.OnMergeIndexButtonPressed += OnmMergeIndexButtonPressed;
            mIndexManagementForm.OnReindexIndicesButtonPressed += OnReindexIndicesButtonPressed;
            mIndexManagementForm.OnUpdateRefreshRateButtonPressed += OnBackgroundRefresh;

            mSnapshotManagementForm.OnUpdateRefreshRateButtonPressed += OnBackgroundRefresh;
            mSnapshotManagementForm.SnapshotBtnClicked += OnCreateSnapshot;
            mSnapshotManagementForm.RestoreBtnClicked += OnRestoreSnapshot;
            mSnapshotManagementForm.DeleteSnapshotBtnClicked += OnDeleteSnapshot;
            mSnapshotManagementForm.DeleteRepositoryBtnClicked += OnDeleteRepository;

            mGrid.OnShowSettingsDialog += OnShowSettingsDialog;
            mSettingsForm.OnSaveWatermarkSettingsPressed += SaveWatermarkSettings;
        }

        private void RegisterIndexTypeToolStripComboBoxEvents()
        {
            mIndexTypeToolStripComboBox.SelectedIndexChanged += IndexTypeChanged;
        }

        private void UnregisterIndexTypeToolStripComboBoxEvents()
        {
            mIndexTypeToolStripComboBox.SelectedIndexChanged -= IndexTypeChanged;
        }

        /// <summary>
        /// A selection only acts when it names a type other than mGridType; choosing the current
        /// type again falls through to the final return. Each branch first lets the user cancel,
        /// then sets mGridType and the list of properties that stay read-only for that type.
        /// </summary>
        private async void IndexTypeChanged(object sender, EventArgs e)
        {
            // Multimedia is also accepted while mGridView is null. The first selection therefore
            // still runs the setup below, even when mGridType already equals Multimedia.
            if ((mIndexTypeToolStripComboBox.SelectedIndex == mIndexTypeToolStripComboBox.FindStringExact(GridType.Multimedia.ToString()))
                && (mGridType != GridType.Multimedia || mGridView == null))
            {
                if (await IsPreviousIndexTypeRolledBack())
                {
                    return;
                }

                mGridType = GridType.Multimedia;

                // Only the Multimedia type copies the archived, drafts and drafts-only filters
                // from mGlobal into the grid's check boxes.
                mGrid.GetArchivedRecordsCheckBox().Checked = mGlobal.GetArchivedRecords;
                mGrid.GetDraftsCheckBox().Checked = mGlobal.GetDrafts;
                mGrid.GetOnlyDraftsCheckBox().Checked = mGlobal.GetDraftsOnly;
                mReadonlyPropertiesList = new List<string>
                {
                    PropertyName.Id.ToString(),
                    PropertyName.Url.ToString()
                };
            }
            else if ((mIndexTypeToolStripComboBox.SelectedIndex == mIndexTypeToolStripComboBox.FindStringExact(GridType.Voice.ToString()))
                && mGridType != GridType.Voice)
            {
                if (await IsPreviousIndexTypeRolledBack())
                {
                    return;
                }

                mGridType = GridType.Voice;

                mReadonlyPropertiesList = new List<string>
                {
                    VoicePropertyName.Id.ToString(),
                    VoicePropertyName.PlaybackUrl.ToString()
                };
            }
            else if ((mIndexTypeToolStripComboBox.SelectedIndex ==
                mIndexTypeToolStripComboBox.FindStringExact(GridType.Contact.ToString()))
                && mGridType != GridType.Contact)
            {
                if (await IsPreviousIndexTypeRolledBack())
                {
                    return;
                }

                mGridType = GridType.Contact;

                mReadonlyPropertiesList = new List<string>
                {
                    ContactPropertyName.ContactName.ToString(),
                    ContactPropertyName.CreatedBy.ToString(),
                    ContactPropertyName.ModifiedBy.ToString()
                };
            }
            else if ((mIndexTypeToolStripComboBox.SelectedIndex == 
                mIndexTypeToolStripComboBox.FindStringExact(GridType.Case.ToString()))
                && mGridType != GridType.Case)
            {
                if (await IsPreviousIndexTypeRolledBack())
                {
                    return;
                }

                mGridType = GridType.Case;

                mReadonlyPropertiesList = new List<string>
                {
                    CasePropertyName.Source.ToString(),
                    CasePropertyName.Since.ToString()
                };

                // Outside test mode IsOutbound is read-only too, giving three read-only Case
                // properties instead of two.
                if (!IsInTestMode)
                {
                    mReadonlyPropertiesList.Add(CasePropertyName.IsOutbound.ToString());
                }
            }
            else if ((mIndexTypeToolStripComboBox.SelectedIndex ==
                mIndexTypeToolStripComboBox.FindStringExact("Reply template"))
                && mGridType != GridType.ReplyTemplate)
            {
                if (await IsPreviousIndexTypeRolledBack())
                {
                    return;
                }

                mGridType = GridType.ReplyTemplate;
                
                mReadonlyPropertiesList = new List<string>
                {
                    ReplyTemplatePropertyName.Category.ToString(),
                    ReplyTemplatePropertyName.CreatedBy.ToString(),
                    ReplyTemplatePropertyName.ModifiedBy.ToString()
                };
            }
            else if ((mIndexTypeToolStripComboBox.SelectedIndex ==
                mIndexTypeToolStripComboBox.FindStringExact(GridType.Popularity.ToString()))
                && mGridType != GridType.Popularity)
            {
                if (await IsPreviousIndexTypeRolledBack())
                {
                    return;
                }

                mGridType = GridType.Popularity;
                
                mReadonlyPropertiesList = new List<string>
                {
                    PopularityPropertyName.FilterQuery.ToString(),
                    PopularityPropertyName.IndexName.ToString(),
                    PopularityPropertyName.IsLongTerm.ToString()
                };
            }
            else
            {
                return;
            }

            // The first accepted switch fetches the grid view and attaches its cell events once.
            // Later switches instead clear the last search, its label and the page cache, disable
            // the update button and reload indices for the new type.
            if (mGridView == null)
            {
                mGridView = mGrid.GetGrid();
                RegisterGridViewEvents();
            }
            else
            {
                mLastSearchString = string.Empty;
                mGrid.GetSearchDescriptionLabel().Text = string.Empty;
                CleanAllPagesFromCache();
                mGrid.btnUpdate.Enabled = false;
                mGrid.PopulateIndices(mGridType);
            }

            // Every accepted switch runs these steps: the UI is tailored to the type, the table
            // schema is rebuilt, the grid is emptied, and the tool strips are reset with focus in
            // the search box.
            mGrid.CustomizeUiForGridType(mGridType);
            SetDataTableAndEmptyDataTable();

            EmptyGrid();
            EnableOrDisableToolStrips(true);
            DisableToolStripsItems();
            mGrid.searchTextBox.Focus();
        }

        /// <summary>
        /// Returns true when the switch must be abandoned. With no grid view yet there is nothing
        /// to save, so no dialog is shown. Otherwise only a Cancel answer rolls back, and any other
        /// answer lets the switch go ahead.
        /// </summary>
        private async Task<bool> IsPreviousIndexTypeRolledBack()
        {
            if (mGridView != null)
            {
                if (await GetSaveDialogResponse() == DialogResult.Cancel)
                {
                    RollBackToPreviousIndexType();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// mGridType has not been changed at this point, so it still names the previous type. The
        /// handler is detached while the index is reset, so restoring the selection does not raise
        /// IndexTypeChanged and prompt again.
        /// </summary>
        private void RollBackToPreviousIndexType()
        {
            UnregisterIndexTypeToolStripComboBoxEvents();

            string comboBoxItem = mGridType == GridType.ReplyTemplate
                ? "Reply template"
                : mGridType.ToString();
            
            mIndexTypeToolStripComboBox.SelectedIndex =
                mIndexTypeToolStripComboBox.FindStringExact(comboBoxItem);

            RegisterIndexTypeToolStripComboBoxEvents();
        }

        private void RegisterGridViewEvents()
        {
            mGridView.CellClick += GridView_CellClick;
            mGridView.CellMouseDoubleClick += OnGridCellDoubleClicked;
            mGridView.CellBeginEdit += GridView_CellBeginEdit;
        }

        /// <summary>
        /// The schema is chosen by asking mGrid which type it shows, tested in the order below. If
        /// none matches, the table stays without columns.
        /// </summary>
        private void SetDataTableAndEmptyDataTable()
        {
            mDataTable = new DataTable();

            if (mGrid.IsMultiMediaGrid())
            {
                SetMultimediaDataTable();
            }
            else if (mGrid.IsVoiceGrid())
            {
                SetVoiceDataTable();
            }
            else if (mGrid.IsCaseGrid())
            {
                SetCaseDataTable();
            }
            else if (mGrid.IsContactGrid())
            {
                SetContactDataTable();
            }
            else if (mGrid.IsReplyTemplateGrid())
            {
                SetReplyTemplateDataTable();
            }
            else if (mGrid.IsPopularityGrid())
            {
                SetPopularityDataTable();
            }

            // The copy is taken right after the columns are added and before any rows exist, so
            // mEmptyDataTable has the same columns and no rows.
            mEmptyDataTable = mDataTable.Copy();
        }

        /// <summary>
        /// Id is added first, so it is always the first column; every other PropertyName value
        /// follows, sorted by name. Except also yields each remaining value only once. Removing Id
        /// keeps Columns.Add from meeting that name twice, which would throw a
        /// DuplicateNameException.
        /// </summary>
        private void SetMultimediaDataTable()
        {
            mDataTable.Columns.Add(new DataColumn
            {
                ColumnName = PropertyName.Id.ToString(),
                DataType = GetType(PropertyName.Id)
            });

            foreach (PropertyName propertyName in Enum.GetValues(typeof(PropertyName))
                .Cast<PropertyName>().Except(new[] {PropertyName.Id}).OrderBy(p => p.ToString()))
            {
                var column = new DataColumn
                {
                    ColumnName = propertyName.ToString(),
                    DataType = GetType(propertyName)
                };

                // Nullable date-time properties get DateTimeMode Local, so the column holds its
                // values as local time.
                if (propertyName.IsNullableDateTime())
                {
                    column.DateTimeMode = DataSetDateTime.Local;
                }

                mDataTable.Columns.Add(column);
            }
        }

        /// <summary>
        /// Same layout as the multimedia table, built from VoicePropertyName: Id first, the rest by
        /// name, and nullable dates set to local time.
        /// </summary>
        private void SetVoiceDataTable()
        {
            mDataTable.Columns.Add(new DataColumn
            {
                ColumnName = VoicePropertyName.Id.ToString(),
                DataType = GetType(VoicePropertyName.Id)
            });

            foreach (VoicePropertyName propertyName in Enum.GetValues(typeof(VoicePropertyName))
                .Cast<VoicePropertyName>().Except(new[] {VoicePropertyName.Id}).OrderBy(p => p.ToString()))
            {
                var column = new DataColumn
                {
                    ColumnName = propertyName.ToString(),
                    DataType = GetType(propertyName)
                };

                if (propertyName.IsNullableDateTime())
                {
                    column.DateTimeMode = DataSetDateTime.Local;
                }

                mDataTable.Columns.Add(column);
            }
        }
        #endregion
    }
}
