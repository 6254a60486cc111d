/*
 * Handles the main form's snapshot, repository, archive, reroute, search and column-property
 * actions. Snapshot deletion, repository deletion and archiving each run on a Task stored in
 * mLoadingTask while a modal progress window blocks the UI thread. The task reports progress
 * through UpdateProgressDialog, and the handler reads the captured results or
 * mLoadingTask.Exception once ShowDialog returns. Cancellation is cooperative: the shared
 * mCancelBtnPressed flag is reset before a run and checked between items. Rerouting does not write
 * to the server directly; it edits grid cells and records each edit as a pending change through
 * SaveReplaceValueToAllChangesList. The properties check list always keeps a --Select All-- entry
 * at index 0, and the move handlers avoid that slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Elasticsearch.Net;
using Mi.GridComponent;
using Mi.Settings;
using Nest;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Exceptions;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;

using System.Data;

using System.Threading;
using System.Threading.Tasks;
using Level = jaltaRen.Framework.Common.Logging.Level;
using Exception = System.Exception;

namespace Mi.ElasticsearchManager {
    public partial class FrmMain : Form {
        /// <summary>
        /// Delete snapshot button clicked event handler
        /// </summary>
        private void OnDeleteSnapshot(object sender, EventArgs e) {
            try {
                // total is a float, so count / total below divides in floating point. For example,
                // 2 of 3 deleted gives 0.666, which becomes 66 percent after the int cast.
                List<string> snapshotsList = mSnapshotManagementForm.GetSelectedItems(mSnapshotManagementForm.GetSnapshotListView());
                float total = snapshotsList.Count();
                float count = 0;
                ProgressBarWindow progressDialog = mGrid.GetProgressBarWindow();
                // The progress maximum is 101, while the per-item percentage tops out at 100. Only
                // the 101 sent from the finally block below reaches the maximum. The cancel button
                // is wired to GridOnCancelLoadingBtnClicked.
                progressDialog.Setup("Deleting Snapshots...", 101, GridOnCancelLoadingBtnClicked);
                progressDialog.SetStatus1("Please wait...");
                // Both are reset before the task starts. A flag left true by an earlier run would
                // otherwise stop this run right after its first snapshot.
                mCancelBtnPressed = false;
                mLoadingCancelToken = new CancellationTokenSource();

                Logger.Log(this, Level.Info, "OnDeleteSnapshot() - Deleting selected snapshots in repository: [{0}]", mSnapshotManagementForm.selectedRepository);
                // Each snapshot is deleted in list order. The cancel flag is checked only after a
                // deletion and its progress update finish, so cancelling takes effect before the
                // next snapshot, never partway through one.
                mLoadingTask = new Task(() => {
                    try {
                        foreach(var item in snapshotsList) {
                            ElasticsearchUtil.DeleteSnapshot(item, mSnapshotManagementForm.selectedRepository);
                            count++;
                            progressDialog.SetStatus1(string.Format("Deleting snapshot '{0}'...", item));
                            progressDialog.SetStatus2(string.Format("{0} of {1}", count.FormatNumber(), total.FormatNumber()));
                            // With 4 snapshots, the bar gets (int)(0.75 * 100) = 75 after the
                            // third one.
                            UpdateProgressDialog((int)((count / total) * 100));
                            if(mCancelBtnPressed) {
                                break;
                            }
                        }
                    } catch (Exception ex) {
                        Logger.Log(this, Level.Error, "Delete snapshot failed. {0}", ex.Message);
                        // Rethrowing faults the task, which is how the UI thread learns of the
                        // failure through mLoadingTask.Exception after the dialog closes.
                        throw ex.InnerException ?? ex;
                    } finally {
                        UpdateProgressDialog(101); // Proceed to close progress bar
                    }
                });
                mLoadingTask.Start();
                // ShowDialog blocks until the progress window closes, so the task must already be
                // running. Everything after this line sees the task's final count.
                progressDialog.ShowDialog();

                // Cancelling breaks the loop without throwing, so a cancelled run is reported as
                // success with the number actually deleted.
                if(mLoadingTask.Exception == null) {
                    mSnapshotManagementForm.PopulateSnapshotList();
                    MessageBox.Show(string.Format("Successfully deleted {0} {1}.", count, count == 1 ? "snapshot" : "snapshots"), "Snapshot delete successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
                } else {
                    // Task.Exception is an AggregateException wrapping what the task threw, so the
                    // inner exception carries the real error message.
                    string errorMsg = mLoadingTask.Exception.InnerException != null ? mLoadingTask.Exception.InnerException.Message : mLoadingTask.Exception.Message;
                    MessageBox.Show("Deleting snapshots failed.\n\n" + errorMsg, "Delete Snapshot Summary", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } catch (Exception ex) {
                Logger.Log(this, Level.Error, "OnDeleteSnapshot() - Failed to delete snapshot. {0}", ex.Message);
                MessageBox.Show("Failed to delete snapshot.\n\n" + ex.Message, "Error deleting snapshot", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Delete repository button clicked event handler
        /// </summary>
        private void OnDeleteRepository(object sender, EventArgs e) {
            ProgressBarWindow progressBar = mGrid.GetProgressBarWindow();
            // Unlike snapshot deletion, this window has no cancel handler and its maximum is 100.
            progressBar.Setup("Deleting Repository...", 100, null);
            progressBar.SetStatus1("Please wait...");
            CancellationTokenSource taskCancelToken = new CancellationTokenSource();

            var repositoryNames = mSnapshotManagementForm.GetSelectedItems(mSnapshotManagementForm.GetRepositoryListView());
            // Only the first selected repository is deleted. First throws when nothing is
            // selected, before any task is created.
            string repository = repositoryNames.First();

            // result is written inside the task and read after ShowDialog returns. It stays false
            // when any step throws, which is then reported as a failed delete.
            bool result = false;
            mLoadingTask = new Task(() => {
                try {
                    // The estimate is a tenth of the repository's snapshot count, floored at 1.
                    // For example, 35 snapshots give 3.5, while 4 snapshots give 0.4, which
                    // Math.Max raises to 1.
                    double numberOfTasks = Math.Max(ElasticsearchUtil.GetAllSnapshots(repository).Count() * .10, 1); // guarantee denominator is not 0
                    StartProgressBarTask(numberOfTasks, "Delete Snapshot", taskCancelToken);
                    result = DeleteRepository(repository);
                } catch (Exception ex) {
                    Logger.Log(this, Level.Error, "OnDeleteRepository() - Failed to delete repository [{0}]. {1}", repository, ex.Message);
                } finally {
                    // Progress is forced to the 100 maximum whether the deletion succeeded or
                    // threw.
                    UpdateProgressDialog(100);
                    taskCancelToken.Cancel(); // This line assures the progress bar doesn't pop up again
                }
            });
            mLoadingTask.Start();
            // Blocks until the progress window closes; after that, result holds the task's
            // outcome.
            progressBar.ShowDialog();

            if(result) {
                mSnapshotManagementForm.RefreshSelectedTabListItems();
                MessageBox.Show("Successfully deleted '" + repository + "' repository.", "Delete Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            } else {
                MessageBox.Show("Failed to delete '" + repository + "' repository.", "Delete Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Logs a heartbeat at most once per 30 seconds. logTimer measures time since the last
        /// message and is restarted after each one, while taskTimer supplies the total running time
        /// shown in the message.
        /// </summary>
        private void CheckTaskRunning(string taskName, System.Diagnostics.Stopwatch logTimer, System.Diagnostics.Stopwatch taskTimer) {
            try {
                if(logTimer.Elapsed.TotalSeconds > 30) {
                    Logger.Log(this, Level.Info, "{0} task has been running for {1}", taskName, taskTimer.Elapsed.FormatTime());
                    logTimer.Restart();
                }
            } catch(Exception ex) {
                // Exceptions are logged and swallowed here, so nothing from this method propagates
                // to its caller.
                Logger.Log(this, Level.Error, "CheckTaskRunning() - {0}", ex.Message);
            }
        }

        /// <summary>
        /// Creates snapshots from SnapshotEventArgs. The monthly repository gets one snapshot per
        /// existing current-month index after a confirmation. The main repository asks for
        /// confirmation before snapshotting the given indices. Any other repository proceeds
        /// without asking.
        /// </summary>
        private void OnCreateSnapshot(object sender, EventArgs e) {
            try {
                // The as cast yields null for any other EventArgs type. Reading a property from it
                // then throws, and the outer catch reports that as a failed snapshot.
                string repositoryName = (e as SnapshotEventArgs).RepositoryName;
                string snapshotName = (e as SnapshotEventArgs).SnapshotName;
                string[] indices = (e as SnapshotEventArgs).Indices;

                if(repositoryName.IsNullOrEmpty()) {
                    throw new Exception("Repository Name cannot be empty.");
                }
                // if current monthly repository, create snapshot for each of the current month's indices
                if(repositoryName == ElasticsearchUtil.MonthlyRepository) {
                    if(MessageBox.Show("Creating a snapshot can be very CPU intensive depending on the size of the index. It is recommended to create a snapshot during non-business hours when possible.\nThis action will create snapshots for each of these current month indices: \"elderix_voice\", \"elderix_case\", \"message\".\n\nAre you sure you want to continue?",
                                       "New monthly snapshot", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        // The prefixes come from the three index controllers built on the shared
                        // client, in message, voice, case order.
                        string[] indexPrefixes = { new MessageIndexController(mClient).IndexPrefix, new VoiceIndexController(mClient).IndexPrefix, new CaseIndexController(mClient).IndexPrefix };

                        for(int i = 0; i < indexPrefixes.Length; i++) { //loop through the index prefixes to quickly build the index name and check if it exists before proceeding with the snapshot
                            // The month is not zero-padded, so in the third month the name ends in
                            // _3, not _03. Year and month come from local time.
                            string[] currentIndex = { string.Format("{0}_{1}_{2}", indexPrefixes[i], DateTime.Now.Year, DateTime.Now.Month) };

                            // An index whose Get response is not valid is skipped with a warning
                            // instead of ending the loop.
                            if(mClient.Indices.Get(currentIndex.First()).IsValid) {
                                // snapshotName is reassigned on each pass. The second and third
                                // indices therefore pass the name generated for the previous
                                // index, not the user's original value.
                                snapshotName = CreateSnapshotName(currentIndex, repositoryName, snapshotName);

                                // Each index is snapshotted and reported on its own, so one failed
                                // snapshot still lets the remaining prefixes run.
                                if(CreateSnapshot(currentIndex, repositoryName, snapshotName, true)) {
                                    MessageBox.Show("Successfully created snapshot '" + snapshotName + "'.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                } else {
                                    MessageBox.Show("Failed to create snapshot. Please see the ElasticsearchManager.log for more information.", "Error creating snapshot", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            } else {
                                Logger.Log(this, Level.Warning, "Skipping monthly snapshot for index '{0}' because it does not exist", currentIndex.First());
                                MessageBox.Show("Skipping monthly snapshot for index '" + currentIndex.First() + "' because it does not exist.", "Skipping snapshot", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                continue;
                            }
                        }
                    }
                } else {
                    // Defaults to true so repositories other than the main one skip the
                    // confirmation. For the main repository it becomes the user's Yes/No answer.
                    bool clusterSnapshot = true;
                    if(repositoryName == ElasticsearchUtil.MainRepository) {
                        clusterSnapshot = MessageBox.Show("Creating a snapshot can be very CPU intensive depending on the size of the indices. It is recommended to create a snapshot during non-business hours when possible.\nThis action will create a cluster snapshot for all indices in the cluster.\n\nAre you sure you want to continue?",
                                                          "New cluster snapshot", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                    }
                    if(clusterSnapshot) {
                        snapshotName = CreateSnapshotName(indices, repositoryName, snapshotName);
                        if(CreateSnapshot(indices, repositoryName, snapshotName, true)) {
                            MessageBox.Show("Successfully created snapshot '" + snapshotName + "'.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        } else {
                            MessageBox.Show("Failed to create snapshot. Please see the ElasticsearchManager.log for more information.", "Error creating snapshot", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            } catch(Exception ex) {
                Logger.Log(this, Level.Error, "Elasticsearch Snapshot did not succeed because of the following exception {0}", ex.Message);
                MessageBox.Show("Failed to create snapshot.\n\n" + ex.Message, "Error creating snapshot", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                // The snapshot list is refreshed whether creation succeeded, failed, threw or was
                // declined.
                mSnapshotManagementForm.PopulateSnapshotList();
            }
        }

        /// <summary>
        /// Arhive file button clicked event handler.
        /// </summary>
        private void GridOnArchiveBtnClicked(object myobject, EventArgs myargs) {
            try {
                var rowCollection = mGrid.GetGrid().SelectedRows;
                if(rowCollection.Count == 0) {
                    MessageBox.Show("Please select the row for each file that you want to archive.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A row with an empty media value passes this check. Any non-empty value other
                // than Email blocks the whole archive before a folder is chosen.
                if(rowCollection.Cast<DataGridViewRow>().Where(i => !string.IsNullOrEmpty(i.GetMedia()) && !i.GetMedia().Equals("Email")).Any()) {
                    MessageBox.Show("Archive is only supported for Emails but one of more selected rows is not an Email media type.\n\nPlease de-select any rows that are not Email and try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog { Description = "Select the folder that you want to send the selected files to.", ShowNewFolderButton = true };

                if(folderBrowserDialog.ShowDialog() == DialogResult.OK) {
                    Logger.Log(this, Level.Info, "Beginning archive...");
                    string path = folderBrowserDialog.SelectedPath;
                    List<RecordBase> recordsToMove = new List<RecordBase>();

                    foreach(DataGridViewRow row in rowCollection.Cast<DataGridViewRow>()) {
                        var id          = row.Cells[PropertyName.Id.ToString()].Value.ToString();
                        // A DBNull DateReceived falls back to the current UTC time. Any other
                        // value must be a DateTime, or the cast throws and the catch below reports
                        // the error.
                        var datestring  = row.Cells[PropertyName.DateReceived.ToString()].Value == DBNull.Value ? DateTime.UtcNow : (DateTime)(row.Cells[PropertyName.DateReceived.ToString()].Value);
                        var media       = row.Cells[PropertyName.Media.ToString()].Value.ToString();
                        var msgtype     = row.Cells[PropertyName.MsgType.ToString()].Value.ToString();
                        // An unparsable MessageId leaves messageId as Guid.Empty instead of
                        // failing the row.
                        Guid.TryParse(   row.Cells[PropertyName.MessageId.ToString()].Value.ToString(), out Guid messageId);
                        string pathName = row.Cells[PropertyName.MessagePath.ToString()].Value.ToString();

                        recordsToMove.Add(new RecordBase(id, datestring, media, msgtype, messageId, pathName, null));
                    }

                    // Archive blocks behind its own progress window. It returns how many records
                    // completed without an exception, which includes records skipped because they
                    // already existed at the destination.
                    int movedCount = Archive(recordsToMove, ActionType.Move, path);

                    // mCancelBtnPressed still holds the value left by the archive run, so the log,
                    // message and title reflect whether the user cancelled.
                    Logger.Log(this, Level.Info, "{0}{1} of {2} files were moved to archive location: {3}", mCancelBtnPressed ? "Archive was cancelled. " : "", movedCount, recordsToMove.Count, path);
                    MessageBox.Show(string.Format("{0}{1} of {2} files were moved to archive location: {3}", mCancelBtnPressed ? "Archive was cancelled. " : "", movedCount, recordsToMove.Count, path), mCancelBtnPressed ? "Archive Cancelled" : "Archive Complete", MessageBoxButtons.OK, mCancelBtnPressed ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
                    // Re-runs the search from the first page to reload the grid after the move.
                    GridOnSearchButtonClicked(null, null);
                }
            } catch(Exception ex) {
                Logger.Log(this, Level.Error, "Error archiving files - {0}", ex.Message);
                MessageBox.Show(string.Format("Error archiving files. {0}", ex.Message), "Error Archiving", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Archives Email/Voice records.
        /// </summary>
        /// <param name="records">List of the records we're archiving.</param>
        /// <param name="action">Action specifies if we're moving or deleting the records.</param>
        /// <param name="destinationFolder">
        /// Optional param only needed for <see cref="ActionType.Move"/> action.
        /// Specify the destination destinationFolder that you want the files to be moved to.
        /// </param>
        /// <returns>The Number of records that were effected by the Archive.</returns>
        private int Archive(List<RecordBase> records, ActionType action, string destinationFolder = "") {
            // A Move without a folder is rejected before any progress window or task is created.
            if(action == ActionType.Move && string.IsNullOrEmpty(destinationFolder)) {
                throw new ArgumentNullException(destinationFolder, "When Archive action type is 'Move', a destinationFolder is required.");
            }

            // An empty list returns 0 without showing the progress window.
            if(records.Count == 0) {
                Logger.Log(this, Level.Warning, "Archive() - action: [{0}] skipped because there are no records.", action);
                return 0;
            }

            ProgressBarWindow progressBar = mGrid.GetProgressBarWindow();
            mCancelBtnPressed = false;
            mLoadingCancelToken = new CancellationTokenSource();
            int recordsArchived = 0;
            float count = 0;
            float total = records.Count;
            mCancelBtnPressed = false;
            // dontAskAgain is passed by ref to every MoveToArchive call, so any value
            // MoveToArchive writes stays in effect for the later records in this run.
            bool dontAskAgain = false;

            Logger.Log(this, Level.Info, "Archive() - action: [{0}], totalRecords: [{1}]{2}", action, total, action == ActionType.Move ? ", destinationFolder: [" + destinationFolder + "]" : "");
            // Only ActionType.Move has a case. Any other action runs no loop, goes straight to the
            // finally, and Archive returns 0.
            mLoadingTask = new Task(() => {
                try {
                    switch(action) {
                        case ActionType.Move:
                            foreach(var record in records) {
                                // count advances before the move, so the status and percentage
                                // include the current record. For example, the 2nd of 8 shows "2
                                // of 8" and 25 percent.
                                count++;
                                try {
                                    // MoveToArchive's boolean only chooses the status text; a
                                    // false result still increments recordsArchived.
                                    progressBar.SetStatus1(ElasticsearchUtil.MoveToArchive(record, destinationFolder, mClient, ref dontAskAgain) ?
                                                           String.Format("Moving '{0}' to destination '{1}'...", record._messagePath, destinationFolder) :
                                                           String.Format("{0} already exists in destination '{1}'. Skipping...", record._messagePath, destinationFolder));
                                    progressBar.SetStatus2(String.Format("{0} of {1}", count.FormatNumber(), total.FormatNumber()));
                                    recordsArchived++;
                                } catch(Exception ex) {
                                    Logger.Log(this, Level.Error, "Archive failed. {0}: {1}", ex.GetType().ToString(), ex.Message);
                                    progressBar.SetStatus2(String.Format("{0} of {1} ({2}: {3})", count.FormatNumber(), total.FormatNumber(), ex.GetType().ToString(), ex.Message));
                                } finally {
                                    // Always update the progress bar
                                    UpdateProgressDialog((int)((count / total) * 100));
                                }

                                // Cancellation is checked after each record, so the record in
                                // progress always finishes first.
                                if(mCancelBtnPressed) {
                                    progressBar.SetStatus1("Cancelling...");
                                    break;
                                }
                            }
                            break;
                    }
                } catch(System.Threading.ThreadAbortException) {
                    // This exception is logged as a warning and not rethrown, so Archive returns
                    // the count reached so far.
                    Logger.Log(this, Level.Warning, "Archive() - Stopping archive. This occurs when it fails to delete at least one file. Check the log for details.");
                } catch(Exception ex) {
                    Logger.Log(this, Level.Error, "Archive() - {0}", ex.Message);
                    // Any other error shows the record-not-found box and is rethrown with only its
                    // message, which faults the task.
                    DisplayRecordNotFoundBox();
                    throw new Exception(ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                } finally {
                    progressBar.SetStatus1(mCancelBtnPressed ? "Cancelling..." : "Completed.");
                    UpdateProgressDialog(100); // Proceed to close progress bar
                }
            });
            mLoadingTask.Start();
            mGrid.GetProgressBarWindow().ShowDialog(); // This blocks thread so must be after starting mLoadingTask

            // Re-raises the task's failure on the UI thread so the caller's catch can show it to
            // the user.
            if(mLoadingTask.Exception != null) {
                throw new Exception(mLoadingTask.Exception.InnerException.Message ?? mLoadingTask.Exception.Message); // throw server exceptions out of the archive() method
            }

            return recordsArchived;
        }

        /// <summary>
        /// Cancel loading button clicked event handler.
        /// </summary>
        private void OnCancelButtonClicked(object sender, EventArgs e) {
            // Only sets the shared flag. A running loop sees it at its next check and stops there.
            mCancelBtnPressed = true;
        }

        /// <summary>
        /// Event triggered when the grid "Find" form activates. Restores the full opacity of the "Find" form.
        /// </summary>
        private void GridOnFindDialogActivated(object myObject, EventArgs myArgs) {
            mGrid.GetFindDialog().Opacity = 1;
        }

        /// <summary>
        /// Event triggered when the grid "Find" form deactivates. Handles dimming out the "Find" form when the user clicks outside the grid form.
        /// </summary>
        /// <param name="myObject">The object calling the event.</param>
        /// <param name="myArgs">Arguments that can be passed to the method.</param>
        private void GridOnFindDialogDeactivate(object myObject, EventArgs myArgs) {
            // The Find form is dimmed only when the grid container is the form's active control;
            // otherwise its opacity is left unchanged.
            if(ActiveControl != null && ActiveControl.Equals(mGrid)) {
                mGrid.GetFindDialog().Opacity = .5;
            }
        }

        private void GridOnSelectedCellsCheckBoxClicked(object myObject, EventArgs myargs) {
            // The column combo box is usable only while the selected-cells checkbox is cleared.
            mGrid.GetSelectColumnComboBox().Enabled = !mGrid.GetSelectedCellCheckBox().Checked;
        }

        private void GridOnRerouteButtonClicked(object myObject, EventArgs myargs) {
            // Rerouting applies only to the multi-media grid; any other grid ignores the click.
            if(!mGrid.IsMultiMediaGrid()) {
                return;
            }

            // Rerouting is refused while the current page has unsaved changes.
            if(mGrid.GetAllChangedRowsOnCurrentPage().Count > 0) {
                MessageBox.Show("The records will not be rerouted until the changes are saved.", "Note", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var rowCollection = mGrid.GetGrid().SelectedRows;
            if(rowCollection.Count == 0) {
                MessageBox.Show("Please select the row for each record that you want to reroute.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var toBeRerouted = rowCollection.Cast<DataGridViewRow>().Where(row => row.Cells[PropertyName.Folder.ToString()].Value.Equals("FailedRoute"));
            // Materialises the filter once, so the counts and the loop below don't run the Where
            // query again.
            var toBeReroutedList = toBeRerouted as IList<DataGridViewRow> ?? toBeRerouted.ToList();

            if(!toBeReroutedList.Any()) {
                MessageBox.Show("None of the selected records can be rerouted (only records with a 'FailedRoute' folder can be).", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // SMS rows are matched without regard to case through ToLower.
            var smsToBeRerouted = toBeReroutedList.Where(r => r.Cells[PropertyName.Media.ToString()].Value.ToString().ToLower().Equals("sms")).ToList();

            if(smsToBeRerouted.Any()) {
                // When every candidate is SMS, nothing can be rerouted. A mixed selection only
                // warns: for example, 5 candidates with 2 SMS warns about 2 and then asks to
                // reroute 3.
                if(smsToBeRerouted.Count == toBeReroutedList.Count) {
                    MessageBox.Show(toBeReroutedList.Count == 1 ? "The selected record cannot be rerouted because it's an SMS." : "None of the selected records can be rerouted because they are all SMS.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                MessageBox.Show(this, string.Format("{0} of the selected records cannot be rerouted because {1} SMS.", smsToBeRerouted.Count, smsToBeRerouted.Count == 1 ? "it is an" : "they are"), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if(MessageBox.Show(this, string.Format("{0} record(s) will be rerouted. Do you want to continue?", toBeReroutedList.Count - smsToBeRerouted.Count), "Rerouting pending", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                return;
            }

            // Each non-SMS row is sent back to SystemInbox with disposition 0 and its workflow
            // fields cleared. Every edit is recorded through SaveReplaceValueToAllChangesList and
            // also written into the visible cell.
            foreach(DataGridViewRow row in toBeReroutedList) {
                if(!row.Cells[PropertyName.Media.ToString()].Value.ToString().ToLower().Equals("sms")) {
                    var messageID = row.Cells[PropertyName.Id.ToString()].Value.ToString();
                    mGrid.SaveReplaceValueToAllChangesList(messageID, PropertyName.Folder, "SystemInbox", row);
                    mGrid.SaveReplaceValueToAllChangesList(messageID, PropertyName.Disposition, "0", row);
                    mGrid.SaveReplaceValueToAllChangesList(messageID, PropertyName.ExecutableType, string.Empty, row);
                    mGrid.SaveReplaceValueToAllChangesList(messageID, PropertyName.WorkflowName, string.Empty, row);
                    mGrid.SaveReplaceValueToAllChangesList(messageID, PropertyName.WorkflowRef, string.Empty, row);

                    row.Cells[PropertyName.Folder.ToString()].Value = "SystemInbox";
                    row.Cells[PropertyName.Disposition.ToString()].Value = "0";
                    row.Cells[PropertyName.ExecutableType.ToString()].Value = string.Empty;
                    row.Cells[PropertyName.WorkflowName.ToString()].Value = string.Empty;
                    row.Cells[PropertyName.WorkflowRef.ToString()].Value = string.Empty;

                    // RoutePointRef is cleared and recorded only when it holds a value, so rows
                    // without one add no extra change.
                    if(!string.IsNullOrEmpty(row.Cells[PropertyName.RoutePointRef.ToString()].Value.ToString())) {
                        row.Cells[PropertyName.RoutePointRef.ToString()].Value = string.Empty;
                        mGrid.SaveReplaceValueToAllChangesList(messageID, PropertyName.RoutePointRef, string.Empty, row);
                    }
                }
            }
        }

        private void CollectData() {
            if(!mGridContainsData) {
                CancelLoading();
            }

            // Column order is captured before the reload and reapplied at the end, so the user's
            // arrangement survives the new data.
            Dictionary<string, int> columnDisplayOrder = SaveColumnDisplayOrder();

            mGridContainsData = false;
            // mGridContainsData is cleared before the load starts. The search begins at the
            // mMessagesToSkip offset.
            StartDataLoadingThread(Search(mMessagesToSkip));
               
            // If the user cancelled during loading, the grid and cached records are emptied and
            // the flag is reset for the next operation.
            if(mCancelBtnPressed) {
                ResetGrid();
                mAllRecordsFromMaxSearch.Clear();
                mMessageDataRowViews = new List<DataRowView>().AsQueryable(); // Empty the list of message data row views
                ConfigureNewData();
                mCancelBtnPressed = false;
            }

            // With zero messages, the page box shows 0 and the filter buttons are disabled.
            // mGridContainsData is set to true so the next CollectData skips CancelLoading.
            if(mTotalMessagesInDirectory == 0) {
                MessageBox.Show("No data to be displayed.", "No Data");
                mGrid.GetPageNumberTextBox().Text = "0";
                mGrid.BtnVariables.Enabled = false;
                mGrid.BtnCustom.Enabled = false;
                mGrid.BtnQueues.Enabled = false;
                mGrid.BtnAgents.Enabled = false;
                mGrid.BtnMediaTypes.Enabled = false;
                mGridContainsData = true;
                mGrid.GetPagingToolStrip().Focus();
            }

            // An empty saved order means there is no arrangement to restore.
            if(columnDisplayOrder.Count > 0) {
                ArrangeColumnDisplayOrder(columnDisplayOrder);
            }
        }

        private void GridOnCancelLoadingBtnClicked(object myObject, EventArgs myArgs) {
            // Cancels first, then re-enables the tool strips as a whole, then calls
            // DisableToolStripsItems, in that order.
            CancelLoading();
            EnableOrDisableToolStrips(true);
            DisableToolStripsItems();
        }

        /// <summary>
        /// Cleans all pages from appearing in the user's cache.
        /// </summary>
        private void CleanAllPagesFromCache() {
            // TotalPages and CleanUp are delegates checked for null first. Each page from 1 to
            // TotalPages() is navigated to and then cleaned, and TotalPages() is evaluated again
            // on every pass.
            if(mGridView != null && mGridView.CleanUp != null && mGridView.TotalPages != null) {
                for(int i = 1; i <= mGridView.TotalPages(); i++) {
                    mGridView.OnPageNumberEntered(i);
                    mGridView.CleanUp();
                }
            }
        }

        /// <summary>
        /// Search Button Click handler.
        /// </summary>
        private void GridOnSearchButtonClicked(object myObject, EventArgs myArgs) {
            // A search always restarts at the first page with the configured page size.
            mMessagesToSkip = 0;
            mMessagesQuerySize = mGlobal.PageSize;

            ResetGrid();
            QueryElasticIndex();
            RefreshGrid();
        }

        private void GridOnPropertyMoveDownClicked(object myObject, EventArgs myArgs) {
            var checkedListBox = mGrid.GetPropertiesCheckList();
            int selectedIndex = checkedListBox.SelectedIndex;
            // Index 0 is the --Select All-- entry, so it never moves. With five items, index 3 can
            // move down to 4, but index 4 cannot move further.
            if(selectedIndex > 0 && selectedIndex + 1 < checkedListBox.Items.Count) {
                SwapGridProperties(selectedIndex, selectedIndex + 1);
            }
        }

        private void GridOnPropertyMoveUpClicked(object myObject, EventArgs myArgs) {
            int selectedIndex = mGrid.GetPropertiesCheckList().SelectedIndex;
            // Requiring an index above 1 keeps items out of the --Select All-- slot. Index 2 can
            // move up to 1, while index 1 stays put.
            if(selectedIndex > 1) {
                SwapGridProperties(selectedIndex, selectedIndex - 1);
            }
        }

        /// <summary>
        /// Swaps both the item and its checked state between the two positions. It then selects
        /// index2 so the selection follows the moved item and repeated clicks keep moving it.
        /// </summary>
        private void SwapGridProperties(int index1, int index2) {
            var checkedListBox = mGrid.GetPropertiesCheckList();

            object itemValue = checkedListBox.Items[index1];
            bool isChecked = checkedListBox.GetItemChecked(index1);

            checkedListBox.Items[index1] = checkedListBox.Items[index2];
            checkedListBox.SetItemChecked(index1, checkedListBox.GetItemChecked(index2));

            checkedListBox.Items[index2] = itemValue;
            checkedListBox.SetItemChecked(index2, isChecked);

            checkedListBox.SelectedIndex = index2;
        }

        private void GridOnSelectPropertiesGotFocus(object myObject, EventArgs myArgs) {
            // The checked handler is detached while the list is rebuilt, so adding items with
            // their check states does not trigger it. It is reattached at the end.
            mGrid.OnCheckListBoxItemChecked -= GridOnCheckListBoxItemChecked;
            var checkListBox = mGrid.GetPropertiesCheckList();

            checkListBox.Items.Clear();
            checkListBox.Items.Add("--Select All--", false);

            bool atLeastOneUnchecked = false;

            // Each grid column is added in the grid's column order, checked when it is visible;
            // any hidden column records that Select All must stay unchecked.
            foreach(DataGridViewColumn column in mGrid.GetGrid().Columns) {
                checkListBox.Items.Add(column.Name, column.Visible);
                if(!column.Visible) {
                    atLeastOneUnchecked = true;
                }
            }

            CheckSelectAllBox(atLeastOneUnchecked);
            mGrid.OnCheckListBoxItemChecked += new FrmGridContainer.PropertiesCheckListBoxHandler(GridOnCheckListBoxItemChecked);
        }

        /// <summary>
        /// Only checks Select All when no column is hidden. It never unchecks the box, because the
        /// list was just rebuilt with it unchecked.
        /// </summary>
        private void CheckSelectAllBox(bool anyColumnHidden) {
            if(!anyColumnHidden) {
                mGrid.GetPropertiesCheckList().SetItemCheckState(0, CheckState.Checked);
            }
        }
    }
}
