/*
 * Deletes the grid rows selected by the user from the search index, and re-indexes selected
 * indices by copying each one through a temporary index. The re-index path runs from the button
 * handler, which loops over the selected indices, to Reindex, which asks once about taking a
 * snapshot and prepares the "_copy" index through CreateIndexNameCopy. Reindex then runs a
 * background task that copies the data out, drops and recreates the original, restores its
 * aliases, copies the data back and deletes the copy. The handlers share the flags
 * snapshotBeforeReindex, reindexCancelled and mCancelBtnPressed, as well as mLoadingTask. Each
 * index and alias helper blocks by polling an async client call every 100 ms.
 */
using Mi.GridComponent;
using Mi.Settings;
using Nest;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;

namespace Mi.ElasticsearchManager {
    public partial class FrmMain : Form {
        /// <summary>
        /// Builds one RecordBase per selected row, using fields that depend on the category chosen
        /// in the grid's combo box, then passes them to DeleteData and reports the outcome in the
        /// search label. Case rows are held back while any message or voice record still references
        /// them.
        /// </summary>
        private void GridOnDeleteDataClicked(object myObject, EventArgs myArgs) {
            string searchCategory = mGrid.GetIndexTypeToolStripComboBox().Text;

            mGrid.GetSearchDescriptionLabel().Text = "Deleting...";

            // The selection is copied to an array so it stays fixed for the Except and Count
            // comparisons made after deletion.
            var selectedRows = mGrid.GetGrid().SelectedRows.Cast<DataGridViewRow>().ToArray();

            List<DataGridViewRow> rowsToRemove = new List<DataGridViewRow>();
            List<DataGridViewRow> selectedCases = new List<DataGridViewRow>();
            List<DataGridViewRow> deleteErrors = new List<DataGridViewRow>();

            List<RecordBase> idsToDelete = new List<RecordBase>();
            Single deletedDocCount = 0;

            try {
                foreach ( DataGridViewRow row in selectedRows ) {
                    // Only the "Case", "Multimedia" and "Voice" categories are handled. Any other
                    // text queues nothing, DeleteData is not called, and deletedDocCount stays 0.
                    if ( searchCategory == "Case" ) {
                        //Don't try to delete cases that have associated messages or voices
                        //The reason for this is because other components of the system sometimes rely on the case's existence in order to function properly.
                        if ( !RecordFound<MsgRecord>(MessageSearchAllAlias, $"{PropertyNameExtension.ToLowerCaseString(PropertyName.Case)}:{row.GetId()}", 1) &&
                             !RecordFound<VoiceRecord>(VoiceSearchAllAlias, $"{PropertyNameExtension.ToLowerCaseString(VoicePropertyName.Case)}:{row.GetId()}", 1) ) {
                            // selectedCases records which case rows passed the reference check, so
                            // that the rows held back can be found later with Except.
                            selectedCases.Add(row);
                            // The created date is converted to UTC, or passed as null when the row
                            // has no date, because of the null-conditional call.
                            idsToDelete.Add(new RecordBase(id: row.GetId(), dateCreated: row.GetDateCreated()?.ToUniversalTime()));
                            rowsToRemove.Add(row);
                        }
                    }
                    else if ( searchCategory == "Multimedia" ) {
                        // The value of the Case column is passed as caseId. A null cell value
                        // makes ToString throw, which jumps to the catch below before any grid
                        // rows are removed.
                        string recordingFilePath = row.Cells[ PropertyName.Case.ToString() ].Value.ToString();
                        idsToDelete.Add(new RecordBase(id: row.GetId(),
                                                       dateCreated: row.GetDateCreated()?.ToUniversalTime(),
                                                       media: row.GetMedia(),
                                                       caseId: recordingFilePath,
                                                       siteKey: row.GetSiteKey(),
                                                       archivePath: row.GetArchivePath()));
                        rowsToRemove.Add(row);
                    }
                    else if ( searchCategory == "Voice" ) {
                        string recordingFilePath = row.Cells[ PropertyName.Case.ToString() ].Value.ToString();
                        idsToDelete.Add(new RecordBase(id: row.GetId(),
                                                       dateCreated: row.GetDateCreated()?.ToUniversalTime(),
                                                       media: row.GetMedia(),
                                                       caseId: recordingFilePath));
                        rowsToRemove.Add(row);
                    }
                }

                if ( searchCategory == "Case" ) {
                    // Any selected case that was not added to selectedCases had an associated
                    // message or voice record. For example, if 5 cases are selected and 2 have
                    // messages, 3 are queued and 2 are reported here.
                    deleteErrors = selectedRows.Except(selectedCases).ToList();
                    if ( deleteErrors.Any() ) {
                        // Lists of more than 10 blocked ids are shortened to the first and last
                        // ids. For 12 blocked cases the text reads "firstId [...] lastId".
                        MessageBox.Show(string.Format("Cannot delete {0} case records [{1}]. Associated conversations should be deleted first", deleteErrors.Count(), deleteErrors.Count() > 10 ? $"{deleteErrors.First().GetId()} [...] {deleteErrors.Last().GetId()}" : string.Join(", ", deleteErrors.Select(c => c.GetId()))), "Delete cases", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                if ( searchCategory == "Case" ) {
                    deletedDocCount = DeleteData<CaseRecord>(idsToDelete, true);
                }
                else if ( searchCategory == "Multimedia" ) {
                    deletedDocCount = DeleteData<MsgRecord>(idsToDelete, true);
                }
                else if ( searchCategory == "Voice" ) {
                    deletedDocCount = DeleteData<VoiceRecord>(idsToDelete, true);
                }

                // The generic failure box is suppressed after a cancel, or when blocked cases were
                // already reported. With 5 selected, 2 blocked and 3 deleted, the counts differ,
                // but no second box appears.
                if ( selectedRows.Count() != deletedDocCount && !mCancelBtnPressed && !deleteErrors.Any() ) {
                    MessageBox.Show("Failed to delete some of the selected records. See log for details", "Delete records", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Only rows that were queued for deletion leave the grid, so blocked cases remain
                // visible.
                rowsToRemove.ForEach(r => mGrid.GetGrid().Rows.Remove(r));
            }
            catch ( Exception ex ) {
                Logger.Log(this, Level.ERROR, "GridOnDeleteDataClicked() - Failed to delete one or more records. {0}", ex.Message);
                MessageBox.Show("Failed to delete some of the selected records. See log for details", "Delete records", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The associated-case part appears only for message and voice deletes. For 3 Voice
            // documents, 1 case and 0 popularity records, the label reads "Deleted 3 Voice
            // documents, 1 associated case, and 0 popularity records", with the counts shown
            // through FormatNumber.
            string associatedCases = searchCategory == "Case" ? "" : string.Format(", {0} associated {1},", casesDeleted.Count.FormatNumber(), casesDeleted.Count == 1 ? "case" : "cases");
            mGrid.GetSearchDescriptionLabel().Text = string.Format("Deleted {0} {1} {2}{3} and {4} popularity {5}", deletedDocCount.FormatNumber(), searchCategory, deletedDocCount == 1 ? "document" : "documents", associatedCases, popularityRecordsDeleted.Count.FormatNumber(), popularityRecordsDeleted.Count == 1 ? "record" : "records");

            //Clear the dictionaries after deleting the cases
            associatedCasesToDelete.Clear();
            popularityRecordsToDelete.Clear();

            // These collections feed the label above. They are cleared only after the label is
            // built, so that the next delete starts from zero.
            casesDeleted.Clear();
            popularityRecordsDeleted.Clear();

            // The cancel flag is reset so that a cancel during this delete does not suppress the
            // failure warning on the next one.
            mCancelBtnPressed = false;
        }

        /// <summary>
        /// Requests every snapshot in the repository through the "_all" selector. An empty list is
        /// returned instead of a null or empty result, so callers can enumerate without a null
        /// check.
        /// </summary>
        private IEnumerable<Snapshot> GetAllSnapshots(string repositoryName) {
            List<Snapshot> empty = new List<Snapshot>();

            IReadOnlyCollection<Snapshot> foundSnapshots = ( (IElasticClient) mClient ).Snapshot.Get(repositoryName, "_all").Snapshots;
            if ( (foundSnapshots != null) && foundSnapshots.Any() ) {
                return foundSnapshots;
            }

            return empty;
        }

        /// <summary>
        /// A name that is already used gets the local time appended. For example, "idx" at
        /// 14:03:07.250 becomes "idx.14.03.07.250". Only the proposed name is compared against the
        /// existing names.
        /// </summary>
        private string ValidateSnapshotName(IEnumerable<Snapshot> oldSnapshots, string proposedSnapshotName) {
            if ( oldSnapshots.Any(s => s.Name == proposedSnapshotName) ) {
                Logger.Log(this, Level.INFO, "Appending the snapshot name with a timestamp because another snapshot exists with the name {0}", proposedSnapshotName);
                return $"{proposedSnapshotName}.{DateTime.Now.ToString("HH.mm.ss.fff")}";
            }
            return proposedSnapshotName;
        }

        /// <summary>
        /// Returns Yes when the index is ready to use, whether an existing one was kept or a new
        /// one was created. Returns No when creation failed, and Cancel when the user aborts. The
        /// result of the delete in the No branch is not checked; only the result of CreateIndex
        /// decides the return value.
        /// </summary>
        private DialogResult CreateIndexNameCopy(string index) {
            bool result = false;

            DialogResult indexExistsDialog = DialogResult.None;
            if ( ElasticsearchUtil.IndexExists(index) ) {
                Logger.Log(this, Level.WARN, "Index {0} already exists!!", index);

                indexExistsDialog = MessageBox.Show("Index '" + index + "' already exists.\n\nClick Yes to proceed using this index.\nClick No to delete this index.\nClick Cancel to abort.", "Index Exists", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, (MessageBoxOptions) 0x40000);
                if ( indexExistsDialog == DialogResult.No ) {
                    //Delete the index first before creating again
                    DeleteIndex(index);

                    //Create
                    result = CreateIndex(index);
                }
                else if ( indexExistsDialog == DialogResult.Cancel ) {
                    //Abort re-index
                    return DialogResult.Cancel;
                }
                else if ( indexExistsDialog == DialogResult.Yes ) {
                    //It's OK to proceed with the index
                    return DialogResult.Yes;
                }
            }
            else {
                //Create
                result = CreateIndex(index);
            }

            if ( !result ) {
                return DialogResult.No;
            }
            else {
                return DialogResult.Yes;
            }
        }

        /// <summary>
        /// The three flags are reset here because Reindex reads snapshotBeforeReindex to skip its
        /// prompt after the first index, and the loop below stops on either cancel flag.
        /// </summary>
        private void OnReindexIndicesButtonPressed(object myObject, EventArgs myArgs) {
            //Reset for each new re-index
            snapshotBeforeReindex = null;
            reindexCancelled = false;
            mCancelBtnPressed = false;

            List<string> selectedIndices = mIndexManagementForm.GetSelectedIndices();
            int successCount = 0;
            int totalCount = selectedIndices.Count();

            // Nothing runs unless ValidationOk returns true.
            if ( ValidationOk("Reindex Index", "", MessageBoxIcon.Question) ) {
                foreach ( var index in selectedIndices ) {
                    try {
                        //Re-index
                        if ( Reindex(index, successCount + 1, totalCount) ) {
                            successCount++;
                        }

                        // Cancelling takes effect only after the current index finishes, because
                        // the check runs after Reindex returns.
                        if ( mCancelBtnPressed || reindexCancelled ) {
                            break;
                        }
                    }
                    catch ( Exception ex ) {
                        // The inner exception's message is preferred, since the task rethrows the
                        // inner exception when there is one. After the box is shown, the loop
                        // moves on to the next index.
                        string message = ex.InnerException?.Message ?? ex.Message;

                        Logger.Log(this, Level.ERROR, "Elasticsearch Reindex did not succeed because of the following exception. {0}", message);
                        MessageBox.Show($"Failed to re-index '{index}'.\n\n{message}", "Re-Index Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        //We will still try re-index next index, but mark this one as failed
                    }
                }

                // Cancelling at the snapshot prompt makes Reindex return true, so successCount is
                // increased. This block then skips both the refresh and the summary.
                if ( !reindexCancelled ) {
                    //Refresh index list before showing result of re-index
                    mIndexManagementForm.PopulateIndices();

                    if ( mCancelBtnPressed ) {
                        mCancelBtnPressed = false;
                        MessageBox.Show($"Re-index cancelled. {successCount} of {totalCount} indices were re-indexed.", "Re-Index Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if ( successCount == totalCount ) {
                        MessageBox.Show($"Successfully re-indexed {successCount} of {totalCount} indices.", "Re-Index Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else {
                        MessageBox.Show($"Re-index failed. {successCount} of {totalCount} indices were re-indexed.", "Re-Index Summary", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when a background task ran for this index and did not fault. It also
        /// returns true when the user cancels at the snapshot prompt, in which case
        /// reindexCancelled is set. A failed snapshot leaves result false, so no copy is made and
        /// false is returned.
        /// </summary>
        private bool Reindex(string indexName, int count, int total) {
            bool result = true;
            bool taskStarted = false;
            DialogResult continueDialog = DialogResult.None;
            if ( snapshotBeforeReindex == null ) {
                continueDialog = MessageBox.Show($"Would you like to take a snapshot of index '{indexName}' before re-indexing?\n\nClick Yes to create a snapshot then re-index.\nClick No to re-index without creating a snapshot.\nClick Cancel to abort.\n\nNOTE: This option will apply to ALL selected indices.", "Snapshot Before Re-index", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            }
            else {
                // The first answer is stored in snapshotBeforeReindex, so later indices in the
                // same run reuse it without prompting again.
                continueDialog = ( (bool) snapshotBeforeReindex == true ) ? DialogResult.Yes : DialogResult.No;
            }

            if ( continueDialog == DialogResult.Cancel ) {
                reindexCancelled = true;

                return true;
            }

            if ( continueDialog == DialogResult.Yes ) {
                snapshotBeforeReindex = true;
                string repositoryName = ElasticsearchUtil.ReindexRepository;

                //Use the selected indices as a guide and include a datetime last
                // (Since multiple snapshots can have the same name, we need to be more diligent with our name).
                string snapshotName = CreateSnapshotName(new[] { indexName }, repositoryName, "");
                // When the snapshot fails, the index is not touched and taskStarted stays false.
                result = CreateSnapshot(indexName, repositoryName, snapshotName, count, total);
            }
            else if ( continueDialog == DialogResult.No ) {
                //Don't take snapshot - assume user is comfortable with this, from prompt above.
                snapshotBeforeReindex = false;
            }

            if ( result ) {
                // The temporary index name is derived from the original. For example, "cases"
                // becomes "cases_copy".
                string indexTemp = indexName + "_copy";

                DialogResult indexCopy = CreateIndexNameCopy(indexTemp);
                if ( indexCopy == DialogResult.Yes ) {
                    ProgressBarWindow progressDialog = mGrid.GetProgressBarWindow();

                    //Setup loading modal dialog
                    progressDialog.Setup("Re-indexing...", 100, GridOnCancelLoadingBtnClicked, true, true);
                    // Setup passes GridOnCancelLoadingBtnClicked as the cancel handler of the
                    // dialog.
                    progressDialog.SetStatus1("Please wait, this may take a few minutes...", true);
                    progressDialog.SetStatus2($"{count} of {total}", true);
                    mLoadingCancelToken = new CancellationTokenSource();

                    //Cancel token for querying user - once user clicks cancel while re-indexing, this will be the process that daemon needs to monitor so that it will stop querying.
                    CancellationTokenSource cancelToken = new CancellationTokenSource();
                    //Calculate estimated runtime
                    double docCount = ElasticsearchUtil.GetIndexDocumentCount(indexName);
                    double totalDocs = docCount * 2; //We're going to be reindexing each document twice, so we need to double the docCount for estimation
                    double docsPerSecond = 300; //Estimated docs per second
                    // For an index of 6,000 documents, totalDocs is 12,000, which gives 12,000 /
                    // 300 = 40, plus 2, for an estimate of 42 seconds.
                    double estimatedSeconds = Math.Ceiling(totalDocs / docsPerSecond) + 2; //Add an extra 2 seconds for remove/create index; round up for extra time

                    Logger.Log(this, Level.DEBUG, "Reindex Index: [{0}], docCount: [{1}], totalDocs: [{2}], docsPerSecond: [{3}], estimatedSeconds: [{4}]", indexName, docCount.FormatNumber(), totalDocs.FormatNumber(), docsPerSecond, estimatedSeconds);

                    //Run operation as separate task
                    mLoadingTask = new Task(() => {
                        //Begin the progress bar task.
                        StartProgressBarTask(estimatedSeconds, "Reindex", cancelToken);

                        // The order of steps keeps a full copy of the data in place at each
                        // destructive step. The original is deleted only after the copy is filled,
                        // and the copy is deleted only after the data is copied back. If a step
                        // throws, the steps after it do not run.
                        try {
                            //Start the reindex process.
                            progressDialog.SetStatus1($"Reindexing '{indexName}' to '{indexTemp}'", true);

                            //Get whatever aliases exist, because reindexing deletes the original and its aliases.
                            string[] aliases = ElasticsearchUtil.GetAliases(indexName);
                            // The aliases are read before the original is deleted, because the
                            // deletion removes them along with the index.
                            Logger.Log(this, Level.DEBUG, "Aliases on index {0} are [{1}]", indexName, string.Join(",", aliases));

                            //Make sure the copy has no aliases.
                            RemoveIndexAliases(indexTemp);
                            //Reindex original to copy
                            ElasticsearchUtil.Reindex(indexName, indexTemp, ElasticsearchUtil.Version.New, docCount, 100);

                            //Cleanup
                            DeleteIndex(indexName);
                            // The index is recreated through a bare create request with no
                            // settings or mappings supplied in this call.
                            CreateIndex(indexName);
                            // Any alias on the fresh index is cleared, so that it ends up with
                            // exactly the alias set saved before deletion.
                            RemoveIndexAliases(indexName);
                            AddIndexAliases(indexName, aliases);

                            //Rename copy index to original
                            progressDialog.SetStatus1($"Reindexing '{indexTemp}' to '{indexName}'", true);

                            //Wait just a sec after dropping and recreating index.
                            Thread.Sleep(1000);

                            //Reindex copy back to original index name
                            ElasticsearchUtil.Reindex(indexTemp, indexName, ElasticsearchUtil.Version.New, docCount, 100);

                            //Delete copy
                            DeleteIndex(indexTemp);
                            // Cancel is only logged here. By this point every copy step has
                            // already finished.
                            if ( mCancelBtnPressed ) {
                                Logger.Log(this, Level.DEBUG, "Reindex() - Cancelled was pressed.");
                            }
                        }
                        catch ( Exception ex ) {
                            // Only the message is logged. The rethrow faults mLoadingTask, which
                            // Reindex checks after the dialog closes.
                            Logger.Log(this, Level.ERROR, "Re-index failed with exception {0}", ex.Message);
                            //Throw it again so that when we check mLoadingTask.Exception later we can catch it
                            throw ex.InnerException ?? ex;
                        }
                        finally {
                            //Make sure to update status bar on exit
                            UpdateProgressDialog(100, false, true);
                            // Cancelling cancelToken stops StartProgressBarTask, which was given
                            // this token. This happens on success and on failure alike.
                            cancelToken.Cancel();
                        }
                    });

                    //Start
                    mLoadingTask.Start();
                    // taskStarted is set after Start returns, and it is what lets the final result
                    // reflect this task instead of an earlier one.
                    taskStarted = true;

                    //Display as modal
                    progressDialog.ShowDialog();
                    // ShowDialog blocks until the progress window closes. The AggregateException
                    // from Wait is swallowed, because a fault is read from mLoadingTask.Exception
                    // instead.
                    try { mLoadingTask.Wait(); } catch ( AggregateException ) { }
                }
                else if ( indexCopy == DialogResult.No ) {
                    //Failed to create temp index
                    Logger.Log(this, Level.ERROR, "Failed to create temp index: {0}", indexTemp);
                    //Nothing was affected, but this index was not re-indexed.
                }
            }

            // Success is judged by whether a task was started for this index and whether it
            // faulted. ShowDialog blocks until the progress window closes.
            return ( taskStarted && mLoadingTask.Exception == null );
        }

        /// <summary>
        /// Blocks the calling thread, checking every 100 ms until the async delete completes. It
        /// succeeds only when both the API call and the response are valid.
        /// </summary>
        private bool DeleteIndex(string indexName) {
            bool result = false;

            Logger.Log(this, Level.DEBUG, "Deleting index '{0}'...", indexName);
            Task<DeleteIndexResponse> deleteIndexTask = ( (IElasticClient) mClient ).Indices.DeleteAsync(Indices.Index(indexName));
            while ( !deleteIndexTask.IsCompleted ) {
                Thread.Sleep(100);
            }
            result = deleteIndexTask.Result.ApiCall.Success && deleteIndexTask.Result.IsValid;

            // On failure, the original exception from the response is added to the log text, or
            // nothing is added when there is none.
            Logger.Log(this, result ? Level.DEBUG : Level.ERROR, "Deleting index '{0}' {1}", indexName, result ? "completed successfully." : "failed. " + deleteIndexTask.Result?.OriginalException?.ToString());
            return result;
        }

        /// <summary>
        /// Uses the same polling and the same two-flag success test as DeleteIndex, but the request
        /// carries no index settings.
        /// </summary>
        private bool CreateIndex(string indexName) {
            bool result = false;

            Logger.Log(this, Level.DEBUG, "Creating index '{0}'...", indexName);
            Task<CreateIndexResponse> createIndexTask = ( (IElasticClient) mClient ).Indices.CreateAsync(Indices.Index(indexName));
            while ( !createIndexTask.IsCompleted ) {
                Thread.Sleep(100);
            }
            result = createIndexTask.Result.IsValid && createIndexTask.Result.ApiCall.Success;

            Logger.Log(this, result ? Level.DEBUG : Level.ERROR, "Creating index '{0}' {1}", indexName, result ? "completed successfully." : "failed. " + createIndexTask.Result?.OriginalException?.ToString());
            return result;
        }

        /// <summary>
        /// The "*" alias name removes every alias on the index. The request is skipped when
        /// GetAliases returns none.
        /// </summary>
        private void RemoveIndexAliases(string indexName) {
            if ( ElasticsearchUtil.GetAliases(indexName).Any() ) {
                Logger.Log(this, Level.DEBUG, "Removing aliases on index '{0}'...", indexName);
                Task<DeleteAliasResponse> deleteAliasTask = ( (IElasticClient) mClient ).Indices.DeleteAliasAsync(indexName, "*");
                while ( !deleteAliasTask.IsCompleted ) {
                    Thread.Sleep(100);
                }
                bool result = deleteAliasTask.Result.ApiCall.Success && deleteAliasTask.Result.IsValid;
                Logger.Log(this, result ? Level.DEBUG : Level.ERROR, "Remove aliases for index '{0}' {1}", indexName, result ? "completed successfully." : "failed. " + deleteAliasTask.Result?.OriginalException?.ToString());
            }
            else {
                Logger.Log(this, Level.DEBUG, "RemoveIndexAliases() - There are no aliases for index '{0}'.", indexName);
            }
        }

        /// <summary>
        /// Each alias is added with a separate blocking request. A failure is logged and the loop
        /// continues with the next alias. An empty array logs only the opening line.
        /// </summary>
        private void AddIndexAliases(string indexName, string[] aliases) {
            Logger.Log(this, Level.DEBUG, "Adding aliases on index '{0}'...", indexName);
            foreach ( var alias in aliases ) {
                Logger.Log(this, Level.DEBUG, "Adding alias '{0}' to index '{1}'...", alias, indexName);
                Task<PutAliasResponse> putAliasTask = ( (IElasticClient) mClient ).Indices.PutAliasAsync(indexName, alias);
                while ( !putAliasTask.IsCompleted ) {
                    Thread.Sleep(100);
                }
                bool result = putAliasTask.Result.ApiCall.Success && putAliasTask.Result.IsValid;
                Logger.Log(this, result ? Level.DEBUG : Level.ERROR, "Add aliases for index '{0}' {1}", indexName, result ? "completed successfully." : "failed. " + putAliasTask.Result?.OriginalException?.ToString());
            }
        }

        /// <summary>
        /// DeleteIndices runs only after the caution prompt passes through ValidationOk.
        /// </summary>
        private void OnDeleteIndicesButtonPressed(object myObject, EventArgs myArgs) {
            if ( ValidationOk("Delete Index", "*** CAUTION ***\n\nDeleting the index will permanently delete all of the documents.\n\n", MessageBoxIcon.Warning) ) {
                DeleteIndices();
            }
        }
    }
}
