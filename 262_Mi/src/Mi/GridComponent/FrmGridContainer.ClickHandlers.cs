/*
 * Turns the grid form's control events into the form's own public events, and runs the grid-row
 * delete flow itself. Most handlers only check whether anyone subscribed and pass the event on,
 * sometimes with the form rather than the control as sender. The delete path checks the selection
 * and asks for confirmation. It then either hands off to DeleteDataClicked or deletes index
 * records on a worker task and removes the deleted rows back on the UI thread. A one-second timer
 * debounces typing in the search box, and the paging buttons end any dirty cell edit before
 * raising their events.
 */
using jaltaRen.BAL.Settings;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common;
using jaltaRen.Storage.Common.Models;
using Syncfusion.Windows.Forms;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using jaltaRen.Framework.Common.Logging;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;
using System.Threading.Tasks;
namespace Mi.GridComponent
{
    public partial class FrmGridContainer : Form
    {
        private void ArchiveClick(object sender, EventArgs e)
        {
            if (OnArchiveClick != null) OnArchiveClick(sender, e);
        }

        private void FindDialogActivated(object sender, EventArgs e)
        {
            if (OnFindDialogActivated != null) OnFindDialogActivated(sender, e);
        }

        private void FindDialogDeactivate(object sender, EventArgs e)
        {
            if (OnFindDialogDeactivate != null) OnFindDialogDeactivate(sender, e);
        }

        private static void GridDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Exact type comparison, so a subclass of PowerGridControl is only logged nowhere and
            // keeps its edit. The edit is cancelled so the bad value is not committed, and the
            // error is logged at Info level instead of being shown.
            if (sender.GetType() == typeof(PowerGridControl))
            {
                ((PowerGridControl) sender).CancelEdit();
                Logger.Log(Level.Info, "Data Error in cell {0},{1} with exception: {2}.", e.RowIndex, e.ColumnIndex, e.Exception);
            }
        }

        private void SearchBtnClick(object sender, EventArgs e)
        {
            if (OnSearchButtonClicked != null) OnSearchButtonClicked(sender, e);
        }

        private void RerouteClick(object sender, EventArgs e)
        {
            if (OnRerouteButtonClicked != null) OnRerouteButtonClicked(sender, e);
        }

        private void UpdateMsgClick(object sender, EventArgs e)
        {
            if (OnUpdateMsgButtonClicked != null) OnUpdateMsgButtonClicked(sender, e);
        }

        private void BtnUpdateAttachment_Click(object sender, EventArgs e)
        {
            if (OnUpdateAttachmentButtonClicked != null) OnUpdateAttachmentButtonClicked(sender, e);
        }

        private void BtnCustomProps_Click(object sender, EventArgs e)
        {
            if (OnCustomPropsButtonClicked != null) OnCustomPropsButtonClicked(sender, e);
        }

        private void BtnUpdateVariables_Click(object sender, EventArgs e)
        {
            if (OnUpdateVariablesButtonClicked != null) OnUpdateVariablesButtonClicked(sender, e);
        }

        private void BtnEditNotes_Click(object sender, EventArgs e)
        {
            if (OnNotesButtonClicked != null) OnNotesButtonClicked(sender, e);
        }

        private void BtnEditUserNotes_Click(object sender, EventArgs e)
        {
            if (OnUserNotesButtonClicked != null) OnUserNotesButtonClicked(sender, e);
        }

        private void BtnQueuesClick(object sender, EventArgs e)
        {
            if (OnQueuesButtonClicked != null) OnQueuesButtonClicked(sender, e);
        }

        private void BtnAgentsClick(object sender, EventArgs e)
        {
            if (OnAgentsButtonClicked != null) OnAgentsButtonClicked(sender, e);
        }

        private void BtnMediaTypesClick(object sender, EventArgs e)
        {
            if (OnMediaTypesButtonClicked != null) OnMediaTypesButtonClicked(sender, e);
        }

        private void BtnContacts_Click(object sender, EventArgs e)
        {
            if (OnContactsButtonClicked != null) OnContactsButtonClicked(sender, e);
        }

        private void BtnDirectory_Click(object sender, EventArgs e)
        {
            if (OnDirectoryButtonClicked != null) OnDirectoryButtonClicked(sender, e);
        }

        /// <summary>
        /// Also reached from GridKeyDown with a null sender and null args, which are then passed on
        /// unchanged to DeleteDataClicked.
        /// </summary>
        private void DeleteClick(object sender, EventArgs e)
        {
            if (grid.SelectedRows == null || grid.SelectedRows.Count == 0)
            {
                MessageBox.Show(@"Please select the row(s) of the record(s) you want to delete.", @"Delete", MessageBoxButtons.OK);
                return;
            }

            // The service bus readiness check runs only when the archive settings are not
            // installed; if it fails, the delete stops before the user is asked anything.
            if (!SettingsArchiveWrapper.Installed)
                if (!Helper.CheckMassTransitReadiness(ServiceBusInitialized()))
                    return;

            var clickedOk = MessageBox.Show("Are you sure you want to delete the selected records?", @"Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (clickedOk == DialogResult.No)
                return;

            // Multimedia, voice and case grids do not delete here; whatever subscribes to
            // DeleteDataClicked does the work, and nothing is shown if no one subscribed.
            if (IsMultiMediaGrid() || IsVoiceGrid() || IsCaseGrid())
            {
                if (DeleteDataClicked != null) DeleteDataClicked(sender, e);
            }
            else 
            {
                GetSearchDescriptionLabel().Text = $"Deleting...";

                // The selection is copied to an array on the UI thread so the worker task never
                // reads the live grid selection.
                var selectedRows = grid.SelectedRows.Cast<DataGridViewRow>().ToArray();
                var failedCount = 0;
                var deletedRows = new List<DataGridViewRow>();
                // The index deletes run off the UI thread; the grid is touched only in the
                // continuation. An unrecognised grid type throws NotSupportedException inside the
                // task, which surfaces as a faulted task below.
                Task.Run(() => 
                {
                    if (IsContactGrid())
                         DeleteContactData(selectedRows, deletedRows, out failedCount);
                    else if (IsReplyTemplateGrid())
                        DeleteReplyTemplateData( selectedRows, deletedRows, out failedCount);
                    else if (IsPopularityGrid())
                        DeletePopularityData(selectedRows, deletedRows, out failedCount);
                    else
                        throw new NotSupportedException();

                }).ContinueWith(t => 
                {
                    // This continuation runs on the scheduler captured from the current
                    // synchronization context, so when the click came from the UI thread, label
                    // and row changes are made on that thread.
                    GetSearchDescriptionLabel().Text = "";
                    if (t.IsFaulted)
                    {
                        // t.Exception is the AggregateException that wraps the task's failure, so
                        // its Message is the aggregate's text rather than the inner exception's.
                        MessageBox.Show($"Exception occured while deleting selected records: {t.Exception.Message}", "Delete records", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // When every selected row failed, no row is removed. For example, 3 selected
                    // and 3 failed shows this message and returns.
                    if (failedCount == selectedRows.Length)
                    {
                        MessageBox.Show($"Failed to delete all of the selected records. See log for details", "Delete records", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // A partial failure still removes the rows that did go. For example, 4
                    // selected and 1 failed shows this message, then removes the other 3 rows.
                    if (failedCount > 0)
                    {
                        MessageBox.Show($"Failed to delete some of the selected records. See log for details", "Delete records", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    deletedRows.ForEach(r => grid.Rows.Remove(r));
                }, TaskScheduler.FromCurrentSynchronizationContext());               
            }
        }

        /// <summary>
        /// Fills the caller's deletedRows list and sets failedCount, which the continuation in
        /// DeleteClick reads after the task ends. Unlike the other two delete helpers, it does no
        /// follow-up index work.
        /// </summary>
        private void DeleteContactData(IEnumerable<DataGridViewRow> selectedRows, List<DataGridViewRow> deletedRows, out int failedCount)
        {
            List<string> failedRecordIds = null;
            try
            {
                // Every selected row's id goes in a single DeleteRecords call; the out list names
                // the ids that could not be deleted.
                ContactIndexController.DeleteRecords(selectedRows.Select(r => r.GetId()), out failedRecordIds);
            }
            catch { failedRecordIds = selectedRows.Select(r => r.GetId()).ToList(); /*See log for more details*/ }

            // If failedRecordIds is null or empty, every selected row counts as deleted. When
            // DeleteRecords throws, the catch marks every selected id as failed. Example: 5 rows
            // selected, 2 ids reported failed, so 3 rows
            // are added and failedCount is 2.
            deletedRows.AddRange((failedRecordIds == null || !failedRecordIds.Any()) ? selectedRows : selectedRows.Where(r => !failedRecordIds.Contains(r.GetId())));
            failedCount = ((failedRecordIds == null || !failedRecordIds.Any()) ? 0 : failedRecordIds.Count);
        }

        /// <summary>
        /// Same delete and counting rules as DeleteContactData. After that, each deleted row's id
        /// is looked up first as a message id, then as a case id, and the first match is updated in
        /// that index.
        /// </summary>
        private void DeleteReplyTemplateData(IEnumerable<DataGridViewRow> selectedRows, List<DataGridViewRow> deletedRows, out int failedCount)
        {
            List<string> failedRecordIds = null;
            try
            {
                ReplyTemplateIndexController.DeleteRecords(selectedRows.Select(r => r.GetId()), out failedRecordIds);
            }
            catch { failedRecordIds = selectedRows.Select(r => r.GetId()).ToList(); /*See log for more details*/ }

            deletedRows.AddRange((failedRecordIds == null || !failedRecordIds.Any()) ? selectedRows : selectedRows.Where(r => !failedRecordIds.Contains(r.GetId())));
            failedCount = ((failedRecordIds == null || !failedRecordIds.Any()) ? 0 : failedRecordIds.Count);
            deletedRows.ForEach(r =>
            {
                // The query text is the lower-cased property name, a colon and the row id. It is
                // passed with 0 and 1, and only the first returned record is used.
                var msgRecordSearchResult = SearchMessages($"{PropertyName.MsgId.ToLowerCaseString()}:{r.GetId()}", 0, 1);

                if (msgRecordSearchResult.Any())
                {
                    var msgIndexRecord = msgRecordSearchResult.ToList()[0];
                    // Suggestable is set and saved through Update before Remove is called with the
                    // record's id, the MsgId property name and its creation date.
                    msgIndexRecord.Suggestable = true;
                    MessageIndexController.Update(msgIndexRecord);
                    MessageIndexController.Remove(msgIndexRecord.Id, PropertyName.MsgId, msgIndexRecord.DateCreated);
                }
                else
                {
                    // Case records are looked up only when no message record matched the id.
                    var caseRecordSearchResult = SearchCases($"{CasePropertyName.CaseId.ToLowerCaseString()}:{r.GetId()}", 0, 1);
                    if (caseRecordSearchResult.Any())
                    {
                        var caseIndexRecord = caseRecordSearchResult.ToList()[0];
                        CaseIndexController.Remove(caseIndexRecord.Id, CasePropertyName.CaseId, caseIndexRecord.DateCreated);
                    }
                }
            });
        }

        /// <summary>
        /// Same delete and counting rules as DeleteContactData. Each deleted row is then looked up
        /// in the popularity index by ItemId, and Remove is called on the first match.
        /// </summary>
        private void DeletePopularityData(IEnumerable<DataGridViewRow> selectedRows, List<DataGridViewRow> deletedRows, out int failedCount)
        {
            List<string> failedRecordIds =null;
            try
            {
                PopularityIndexController.DeleteRecords(selectedRows.Select(r => r.GetId()), out failedRecordIds);
            }
            catch { failedRecordIds = selectedRows.Select(r => r.GetId()).ToList(); /*See log for more details*/ }

            deletedRows.AddRange((failedRecordIds == null || !failedRecordIds.Any()) ? selectedRows : selectedRows.Where(r => !failedRecordIds.Contains(r.GetId())));
            failedCount = ((failedRecordIds == null || !failedRecordIds.Any()) ? 0 : failedRecordIds.Count);
            deletedRows.ForEach(r =>
            {
                var popularityRecordSearchResult = SearchPopularityRecords($"{PopularityPropertyName.ItemId.ToLowerCaseString()}:{r.GetId()}", 0, 1);
                
                if (popularityRecordSearchResult.Any())
                {
                    var popularityIndexRecord = popularityRecordSearchResult.ToList()[0];
                    PopularityIndexController.Remove(popularityIndexRecord.Id, PopularityPropertyName.ItemId);

                }
            });
        }

        private void GridKeyDown(object sender, KeyEventArgs e)
        {
            // Without a current row every key is ignored, including Delete and F3.
            if (grid.CurrentRow == null) return;

            switch (e.KeyCode)
            {
                case Keys.F3:
                    FindReplaceClick(null, null);
                    break;

                case Keys.Delete:
                    DeleteClick(null, null);
                    break;

                // F4 to F7 act only on multimedia grids; on other grids those keys do nothing
                // here.
                case Keys.F4:
                    if (IsMultiMediaGrid())
                        RerouteClick(null, null);
                    break;

                case Keys.F5:
                    if (IsMultiMediaGrid())
                        ArchiveClick(null, null);
                    break;

                case Keys.F6:
                    if (IsMultiMediaGrid())
                        UpdateBodyClick(null, null);
                    break;

                case Keys.F7:
                    if (IsMultiMediaGrid())
                        UpdateMsgClick(null, null);
                    break;
            }
        }

        private void UpdateBodyClick(object sender, EventArgs e)
        {
            if (OnUpdateBodyButtonClicked != null) OnUpdateBodyButtonClicked(sender, e);
        }

        private void UpdateTemplateClick(object sender, EventArgs e)
        {
            if (OnUpdateTemplateButtonClicked != null) OnUpdateTemplateButtonClicked(sender, e);
        }

        private void SelectedCellCheckBoxClick(object sender, EventArgs e)
        {
            if (OnSelectedCellsCheckBoxClicked != null) OnSelectedCellsCheckBoxClicked(sender, e);
        }

        private void PropertyMoveDownClick(object sender, EventArgs e)
        {
            if (OnPropertyMoveDownClicked != null) OnPropertyMoveDownClicked(sender, e);
        }

        private void PropertyMoveUpClick(object sender, EventArgs e)
        {
            if (OnPropertyMoveUpClicked != null) OnPropertyMoveUpClicked(sender, e);
        }

        private void PropertiesDialogActivated(object sender, EventArgs e)
        {
            if (OnSelectPropertiesGotFocus != null) OnSelectPropertiesGotFocus(sender, e);
        }

        private void FindReplaceReverseTextButtonClick(object sender, EventArgs e)
        {
            if (OnFindReplaceReverseTextButtonClicked != null) OnFindReplaceReverseTextButtonClicked(sender, e);
        }

        private void ReplaceBtnKeyUp(object sender, KeyEventArgs e)
        {
            if (OnReplaceTextBoxKeyUp != null) OnReplaceTextBoxKeyUp(sender, e);
        }

        private void FindTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (OnFindTextBoxKeyUp != null) OnFindTextBoxKeyUp(sender, e);
        }

        private void ReplaceBtnClick(object sender, EventArgs e)
        {
            if (OnReplaceBtnClicked != null) OnReplaceBtnClicked(sender, e);
        }

        private void ReplaceAllBtnClick(object sender, EventArgs e)
        {
            if (OnReplaceAllBtnClicked != null) OnReplaceAllBtnClicked(sender, e);
        }

        private void FindBtnClick(object sender, EventArgs e)
        {
            if (OnFindBtnClicked != null) OnFindBtnClicked(sender, e);
        }

        /// <summary>
        /// A user close is cancelled, so the find/replace form stays alive. This handler does not
        /// hide it; the cancel event is raised for every close reason.
        /// </summary>
        private void FindDialogFormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = e.CloseReason.Equals(CloseReason.UserClosing);
            if (OnFindReplaceDialogCancel != null) OnFindReplaceDialogCancel(sender, e);
        }

        private void SearchTextBoxLostFocus(object sender, EventArgs e)
        {
            // The lost-focus event is held back while focus sits on the date calendar or any of
            // its quick-range buttons, so moving into the date panel does not count as leaving the
            // search box.
            if (OnSearchTextBoxLostFocus != null)
                if (!panelDateCalender.Focused &&
                !panelDateLastMonthBtn.Focused &&
                !panelDateLastWeekBtn.Focused &&
                !panelDateLastYearBtn.Focused &&
                !panelDateThisMonthBtn.Focused &&
                !panelDateThisWeekBtn.Focused &&
                !panelDateThisYearBtn.Focused &&
                !panelDateTodayBtn.Focused &&
                !panelDateYesterdayBtn.Focused)
                    OnSearchTextBoxLostFocus(sender, e);

        }

        private void SearchTextBoxClick(object sender, EventArgs e)
        {
            if (OnSearchTextBoxClicked != null) OnSearchTextBoxClicked(sender, e);
        }

        private void SearchTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (OnSearchTextBoxKeyPressed != null) OnSearchTextBoxKeyPressed(sender, e);
        }

        /// <summary>
        /// All the date quick-range buttons raise the same OnDatePanelBtnClicked event with the
        /// button as sender, so subscribers must tell them apart by sender.
        /// </summary>
        private void PanelDateYesterdayBtnClick(object sender, EventArgs e)
        {
            if (OnDatePanelBtnClicked != null) OnDatePanelBtnClicked(sender, e);
        }

        private void PanelDateLastYearBtnClick(object sender, EventArgs e)
        {
            if (OnDatePanelBtnClicked != null) OnDatePanelBtnClicked(sender, e);
        }

        private void PanelDateThisYearBtnClick(object sender, EventArgs e)
        {
            if (OnDatePanelBtnClicked != null) OnDatePanelBtnClicked(sender, e);
        }

        private void PanelDateLastMonthBtnClick(object sender, EventArgs e)
        {
            if (OnDatePanelBtnClicked != null) OnDatePanelBtnClicked(sender, e);
        }

        private void PanelDateThisMonthBtnClick(object sender, EventArgs e)
        {
            if (OnDatePanelBtnClicked != null) OnDatePanelBtnClicked(sender, e);
        }

        private void PanelDateLastWeekBtnClick(object sender, EventArgs e)
        {
            if (OnDatePanelBtnClicked != null) OnDatePanelBtnClicked(sender, e);
        }

        private void PanelDateThisWeekBtnClick(object sender, EventArgs e)
        {
            if (OnDatePanelBtnClicked != null) OnDatePanelBtnClicked(sender, e);
        }

        private void PanelDateTodayBtnClick(object sender, EventArgs e)
        {
            if (OnDatePanelBtnClicked != null) OnDatePanelBtnClicked(sender, e);
        }
        private void PanelDateCalenderDateSelected(object sender, DateRangeEventArgs e)
        {
            // The form, not the calendar, is passed as sender.
            if (OnDateSelected != null) OnDateSelected(this, e);
        }

        private void PropertiesCheckListItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (OnCheckListBoxItemChecked != null) OnCheckListBoxItemChecked(this, e);
        }

        private void CancelPropertiesButtonClick(object sender, EventArgs e)
        {
            // The dialog is hidden before the cancel event is raised, which is the reverse of the
            // order used in PropertiesDialogFormClosing.
            PropertiesDialog.Hide();
            if (OnPropertiesSelectionDialogCancel != null)
                OnPropertiesSelectionDialogCancel(this, e);
        }

        private void OkPropertiesButtonClick(object sender, EventArgs e)
        {
            if (OnPropertiesSelectionOk != null) OnPropertiesSelectionOk(this, e);
        }

        private void PropertiesDialogFormClosing(object sender, FormClosingEventArgs e)
        {
            if (OnPropertiesSelectionDialogCancel != null)
                OnPropertiesSelectionDialogCancel(this, e);
            // A user close only hides the dialog, and the cancel event fires before the hide. The
            // same Form instance is then shown again next time.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                PropertiesDialog.Hide();
                e.Cancel = true;
            }
        }

        private void SelectPropertiesClick(object sender, EventArgs e)
        {
            if (OnSelectPropertiesButtonPressed != null)
                OnSelectPropertiesButtonPressed(this, e);
        }

        private void BtnRefreshClick(object sender, EventArgs e)
        {
            if (OnRefreshButtonClicked != null) OnRefreshButtonClicked(this, e);
        }

        private void PageNumberKeyPress(object sender, KeyPressEventArgs e)
        {
            if (OnPageNumberKeypressed != null) OnPageNumberKeypressed(this, e);
        }

        private void PageNumberKeyUp(object sender, KeyEventArgs e)
        {
            if (OnPageNumberChange != null) OnPageNumberChange(this, e);
        }

        /// <summary>
        /// Undo reverts the page size box's undo buffer, so the last edit is dropped before the
        /// dialog hides without raising any event.
        /// </summary>
        private void OptionsCancelButtonClick(object sender, EventArgs e)
        {
            if (OptionsPageSizeTextBox.CanUndo)
                OptionsPageSizeTextBox.Undo();
            OptionsDialog.Hide();
        }

        /// <summary>
        /// The OK event is raised while the dialog is still showing, and the dialog is hidden after
        /// subscribers return.
        /// </summary>
        private void OptionsOkButtonClick(object sender, EventArgs e)
        {
            if (OnOptionsSelectionDialogOk != null) OnOptionsSelectionDialogOk(sender, e);
            OptionsDialog.Hide();
        }

        private void OptionsPageSizeTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            if (OnOptionsPageSizeTextBoxKeyPressed != null) OnOptionsPageSizeTextBoxKeyPressed(sender, e);
        }

        private void OptionsDialogFormClosing(object sender, FormClosingEventArgs e)
        {
            if (OnOptionsSelectionDialogCancel != null) OnOptionsSelectionDialogCancel(sender, e);
            // As with the properties dialog, a user close only hides the options dialog so its
            // state survives between uses.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                OptionsDialog.Hide();
                e.Cancel = true;
            }
        }

        private void OptionsBtnClick(object sender, EventArgs e)
        {
            if (OnOptionsPropertiesButtonPressed != null) OnOptionsPropertiesButtonPressed(sender, e);
        }

        private void FindReplaceClick(object sender, EventArgs e)
        {
            if (OnFindReplaceButtonPressed != null) OnFindReplaceButtonPressed(sender, e);
        }

        /// <summary>
        /// The edited value is read back from the cell and passed to StoreValue with false.
        /// mCellOriginalValue is cleared whether storing succeeds or fails, and a failure is shown
        /// to the user instead of being rethrown.
        /// </summary>
        private void MyGridCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Logger.Log(this, Level.Debug, "Ended editing Cell.");

            try
            {
                StoreValue(e.RowIndex, e.ColumnIndex, GetCellValue(e.RowIndex, e.ColumnIndex), false);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Invalid change detected... {ex.Message}");
            }
            finally
            {
                mCellOriginalValue = null;
            }
        }

        /// <summary>
        /// async void, so exceptions must be caught here. Only a Yes result from Save marks the
        /// page as saved and disables the update button; any other result leaves both unchanged.
        /// </summary>
        public async void AddUpdateButtonClick(object sender, EventArgs e)
        {
            try
            {
                var result = await Save();
                if (result == DialogResult.Yes)
                {
                    mPageWasSaved = true;
                    btnUpdate.Enabled = false;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Must run before the first search text change, since SearchTextBoxTextChanged uses mTimer
        /// directly. The timer is created stopped, and nothing starts it here.
        /// </summary>
        private void EnableTimerOnTextBoxSearch()
        {
            this.mTimer = new System.Timers.Timer(1000);
            this.mTimer.Elapsed += TimerElapsedEventHandler;
        }

        /// <summary>
        /// The timer is stopped first so that, although it is created with default auto-reset, each
        /// pause in typing yields one OnSearch. The handler runs on the timer's callback thread,
        /// not necessarily the UI thread.
        /// </summary>
        private void TimerElapsedEventHandler(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.mTimer.Stop(); 
            if (OnSearch != null) OnSearch(this, e);
        }

        /// <summary>
        /// Restarting on every change debounces typing. For example, keys at 0 ms, 400 ms and 900
        /// ms give one search, about 1900 ms after the first key.
        /// </summary>
        private void SearchTextBoxTextChanged(object sender, EventArgs e)
        {
            this.mTimer.Stop();
            this.mTimer.Start();
        }

        /// <summary>
        /// Each paging button ends a dirty cell edit before raising its event, so a pending edit is
        /// not left open when the page changes.
        /// </summary>
        private void BtnFirstClick(object sender, EventArgs e)
        {
            ForceCellEndEditIfDirty();
            if (OnBtnFirstClicked != null) OnBtnFirstClicked(sender, e);
        }
        private void BtnLastClick(object sender, EventArgs e)
        {
            ForceCellEndEditIfDirty();
            if (OnBtnLastClicked != null) OnBtnLastClicked(sender, e);
        }
        private void BtnPrevClick(object sender, EventArgs e)
        {
            ForceCellEndEditIfDirty();
            if (OnBtnPreviousClicked != null) OnBtnPreviousClicked(sender, e);
        }
        private void BtnNextClick(object sender, EventArgs e)
        {
            ForceCellEndEditIfDirty();
            if (OnBtnNextClicked != null) OnBtnNextClicked(sender, e);
        }
    }
}
