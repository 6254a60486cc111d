/*
 * Part of the main Windows Forms window of an Elasticsearch management tool, covering index open
 * and close, flush, snapshot creation and restore, and cleanup of the records tied to a deleted
 * record. Long operations follow one pattern: the work runs on a Task while the grid's shared
 * progress window is shown modally, or is waited on when progress is hidden, and a finally block
 * reports a final progress value. Snapshot work also starts a helper that moves the bar along an
 * estimate derived from data size and the bytesPerSecond constant, and that helper is cancelled
 * when the work ends. Cleanup methods share sets of already handled case names and popularity ids,
 * plus queues used when deleteOneAtATime is false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Mi.GridComponent;
using Symerix.GridComponent;
using Mi.Settings;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using Nest;
using Message = jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.MsgRecord;
using Models = jaltaRen.MCC.Server.Common.Models;
using Indices = Nest.Indices;
using Fields = Nest.Fields;
using Field = Nest.Field;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

namespace Mi.ElasticsearchManager
{
    public partial class FrmMain : Form
    {
        private GridType mGridType;
        private FrmGridContainer mGrid;
        private PowerGridControl mGridView;
        private FormDocumentCleanup mDocumentCleanupForm;
        private FormIndexManagement mIndexManagementForm;
        private FormSnapshotManagement mSnapshotManagementForm;
        private FormCleanupWizard mCleanupWizard;
        private FormEmailMsgStorageWizard mEmailMsgStorageWizard;
        private FormIndexArchiveWizard mIndexArchiveWizard;
        private FormSelectDate mSelectDateForm;
        private FormSettings mSettingsForm;
        private Global mGlobal = new Global();

        private readonly MessageQueryBuilder mMessageQueryBuilder = new MessageQueryBuilder();
        private readonly ContactQueryBuilder mContactQueryBuilder = new ContactQueryBuilder();
        private readonly CaseQueryBuilder mCaseQueryBuilder = new CaseQueryBuilder();
        private readonly VoiceQueryBuilder mVoiceQueryBuilder = new VoiceQueryBuilder();
        private readonly ReplyTemplateQueryBuilder mReplyTemplateQueryBuilder = new ReplyTemplateQueryBuilder();
        private readonly PopularityQueryBuilder mPopularityQueryBuilder = new PopularityQueryBuilder();
        private ToolStripComboBox mIndexTypeToolStripComboBox;

        private string mLastSearchString = "";
        private string mLastQuery = "";
        private bool mGridContainsData = true;
        private int mTotalMessagesInDirectory;
        private int mNumberOfRowsLoaded;
        private static IQueryable<DataRowView> mMessageDataRowViews;
        private bool mMoreRecordsAvailable;
        private DataTable mDataTable;
        private DataTable mEmptyDataTable;
        private int mSavedCurrentCaretPosition;
        private int mMessagesQuerySize;
        private int mMessagesToSkip;
        private List<string> mAllRecordsFromMaxSearch;
        private List<Message> mFullQueryResult;
        private List<VoiceRecord> mFullVoiceResults;
        private List<ContactRecord> mFullContactResults;
        private List<CaseRecord> mFullCaseResults;
        private List<ReplyTemplateRecord> mFullReplyTemplateResults;
        private List<PopularityRecord> mFullPopularityResults;
        /// <summary>
        /// Replaced with a new source on each OpenMultipleIndices call.
        /// </summary>
        private CancellationTokenSource mLoadingCancelToken;
        private Task mLoadingTask;
        /// <summary>
        /// Reset to false at the start of OpenMultipleIndices and read after each index there and
        /// before associated case deletion in DeleteAssociatedRecords; once true, the index loop
        /// stops after its current index and no further associated cases are removed.
        /// </summary>
        private bool mCancelBtnPressed;
        private bool mCancelWizardBtnPressed;
        private List<string> mReadonlyPropertiesList;

        /// <summary>
        /// Static so every part of the form reads one flag; set in the constructor from the archive
        /// settings wrapper, and when true DeleteAssociatedRecords publishes no work-item
        /// completion.
        /// </summary>
        public static bool isArchiveServer;
        public static Task refreshTask;
        /// <summary>
        /// Used here for the flush call and the snapshot status lookup, whereas open, close,
        /// snapshot creation and restore go through the static ElasticsearchUtil helpers.
        /// </summary>
        private IDralelioElasticClient mClient;
        private bool mUnsupportedElasticVersion;
        private string mSearchStoragePath;

        /// <summary>
        /// Alias names used as search targets in the cleanup methods, so one lookup covers whatever
        /// indices the alias points to rather than a single named index.
        /// </summary>
        private const string MessageSearchAllAlias = "message_search_all";
        private const string CaseSearchAllAlias = "case_search_all";
        private const string VoiceSearchAllAlias = "elderix_voice_search_all";
        private const string ContactSearchAllAlias = "elderix_contact";
        private const string PopularitySearchAllAlias = "elderix_popularity";
        private const string ReplySearchAllAlias = "elderix_reply_template";
        /// <summary>
        /// Throughput used to turn a size in bytes into an estimated duration for the snapshot
        /// progress bar; 72,000,000 bytes gives Ceiling(2) + 1 = 3 seconds.
        /// </summary>
        private const double bytesPerSecond = 36000000;

        private IContainer components;
        private Label messageLabel;
        private Label label4;
        private Label label2;
        private Button MultimediaBtn;
        private Button ContactBtn;
        private Button CaseBtn;
        private Label lblStatus;
        private Button VoiceBtn;
        private Button ReplyTemplateBtn;
        private Button PopularityBtn;
        private ProgressBar progressBar1;
        private Label label1;

        internal bool IsInTestMode { get; set; }

        #region Constructor
        /// <summary>
        /// Logging is set up before the first Logger.Log call; the heading label is filled only
        /// after InitializeComponent has created label4, and shows "Archive Server" in place of the
        /// product version when the archive component is installed.
        /// </summary>
        public FrmMain()
        {
            SetupLogging();
            Logger.Log(this, Level.Debug, "Program started...");
            InitializeComponent();
            isArchiveServer = SettingsArchiveWrapper.Installed;
            label4.Text = string.Format(@"Elasticsearch Manager {0}", isArchiveServer ? "Archive Server" : jaltaRen.BAL.Settings.Common.ProductVersion);
        }
        #endregion

        #region Refresh
        /// <summary>
        /// The signature matches an EventHandler so it can be attached to an event source; it
        /// ignores both arguments and only forwards to BackgroundRefresh.
        /// </summary>
        public void OnBackgroundRefresh(object myObject, EventArgs myArgs)
        {
            BackgroundRefresh();
        }
        #endregion

        #region Open/Close Indices
        /// <summary>
        /// Opens or closes the indices selected in the index management form one after another on a
        /// background task while the modal progress window blocks the form, then reports once that
        /// window closes.
        /// </summary>
        public void OpenMultipleIndices(bool open)
        {
            var action = open ? "Opening" : "Closing";
            // The progress window is set up with 101 as its range value, the same value the
            // finally block reports, and with GridOnCancelLoadingBtnClicked as the cancel handler.
            mGrid.GetProgressBarWindow().Setup($"{action} Indices...", 101, GridOnCancelLoadingBtnClicked, true, true);
            mGrid.GetProgressBarWindow().SetStatus1("Please wait...", true);
            mCancelBtnPressed = false;
            mLoadingCancelToken = new CancellationTokenSource();
            // Combined with every open or close call. It stays true only if every index processed
            // succeeded.
            bool resultSuccessful = true;
            string errorMsg = "";
            Logger.Log(this, Level.Info, "OpenMultipleIndices() - {0} selected Indices...", action);

            List<string> selectedIndices = mIndexManagementForm.GetSelectedIndices();
            // total is a float so count / total * 100 divides without integer truncation; with 3
            // of 4 done the bar gets (int)(0.75 * 100) = 75.
            float total = selectedIndices.Count();
            float count = 0;

            // An empty selection returns before any task or dialog is created, so the caller sees
            // only the information box.
            if (total == 0)
            {
                Logger.Log(this, Level.Info, "There are no indices to {0}.", open ? "open" : "close");
                MessageBox.Show($"There are no indices to {(open ? "open" : "close")}.", $"{(open ? "Open" : "Close")} Index", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            mLoadingTask = new Task(() =>
            {
                try
                {
                    foreach (var index in selectedIndices)
                    {
                        // Each open or close runs on its own task and is waited for before the
                        // next one starts, so indices are processed strictly in order and count is
                        // incremented before the status lines show it.
                        Task.Factory.StartNew(() =>
                        {
                            resultSuccessful &= open ? ElasticsearchUtil.OpenIndex(index) : ElasticsearchUtil.CloseIndex(index);
                            count++;
                        }).Wait();

                        mGrid.GetProgressBarWindow().SetStatus1($"{action} index '{index}'", true);
                        mGrid.GetProgressBarWindow().SetStatus2($"{count.FormatNumber()} of {total.FormatNumber()}", true);
                        UpdateProgressDialog((int)(count / total * 100), false, true);

                        // Cancellation is checked only after an index finishes, so the index in
                        // progress is never interrupted; the success message then reports the
                        // partial count, such as 2 of 5.
                        if (mCancelBtnPressed)
                        {
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "{0} Indices failed. {1}", action, e.Message);
                    errorMsg = e.Message;
                    resultSuccessful = false;
                    throw;
                }
                finally
                {
                    // Runs on success, failure and cancel alike, reporting the 101 set up above as
                    // the final step on every path.
                    UpdateProgressDialog(101, false, true);
                }
            });
            mLoadingTask.Start();
            // ShowDialog blocks here until the progress window closes, and only then are
            // resultSuccessful, count and errorMsg read for the summary.
            mGrid.GetProgressBarWindow().ShowDialog();

            if (resultSuccessful)
            {
                // On success the grid toolstrip and the index list are refreshed so they show the
                // new open or closed states.
                mGrid.RefreshHeadToolstrip(true);
                mIndexManagementForm.PopulateIndices();
                MessageBox.Show($"Successfully {(open ? "opened" : "closed")} {count} of {total} indices.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            MessageBox.Show($"Failed to {(open ? "open" : "close")} indices. {errorMsg}\n\nPlease see ElasticsearchManager.log for more information.", $"Error {(open ? "opening" : "closing")} indices", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion

        #region Flush
        /// <summary>
        /// Starts an asynchronous flush and then blocks the calling thread, polling every 250 ms
        /// and passing both stopwatches to CheckTaskRunning each time; the result counts as success
        /// only when the transport call succeeded and the response is valid, and a failure logs the
        /// client's debug information.
        /// </summary>
        public bool FlushIndex(string indexName)
        {
            bool success = false;
            var stopWatch = new Stopwatch();
            var progressWatch = new Stopwatch();

            stopWatch.Start();
            progressWatch.Start();
            var task = mClient.Indices.FlushAsync(indexName, f => f);
            while (!task.IsCompleted)
            {
                Thread.Sleep(250);
                CheckTaskRunning("Flush", progressWatch, stopWatch);
            }
            // task.Result is read only after IsCompleted, so it no longer waits; a faulted flush
            // task makes it throw an AggregateException instead of returning false.
            success = task.Result.ApiCall.Success && task.Result.IsValid;
            Logger.Log(this, success ? Level.Info : Level.Error, "Index Flush for index [{0}] {1}", indexName, success ? "completed successfully." : "failed. " + task.Result.DebugInformation.ToString());

            return success;
        }
        #endregion

        #region Create Snapshot
        /// <summary>
        /// Picks a base name by repository and passes it, with that repository's existing
        /// snapshots, to ValidateSnapshotName, returning whatever that yields. Monthly uses the
        /// first index name plus the day of month, so index "msg" on day 7 gives "msg_7" and no
        /// indices gives "_7"; main uses "cluster_" with unpadded year, month and day; reindex
        /// keeps the given name unless it is empty, then uses the first index; archive always
        /// starts from "before_archive_import"; any other repository uses the given name as is.
        /// </summary>
        public string CreateSnapshotName(string[] indexName, string repositoryName, string snapshotName = "")
        {
            if (repositoryName.Equals(ElasticsearchUtil.MonthlyRepository))
            {
                repositoryName = Path.Combine(jaltaRen.BAL.Settings.Common.BackupDir, "SearchStorage", DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString());
                var snapshots = GetAllSnapshots(ElasticsearchUtil.MonthlyRepository);
                snapshotName = ValidateSnapshotName(snapshots, $"{(indexName.Any() ? indexName.First() : "")}_{DateTime.Now.Day}");
            }
            else if (repositoryName.Equals(ElasticsearchUtil.MainRepository))
            {
                var snapshots = GetAllSnapshots(ElasticsearchUtil.MainRepository);
                snapshotName = ValidateSnapshotName(snapshots, $"cluster_{DateTime.Now.Year}_{DateTime.Now.Month}_{DateTime.Now.Day}");
            }
            else if (repositoryName.Equals(ElasticsearchUtil.ReindexRepository))
            {
                var snapshots = GetAllSnapshots(ElasticsearchUtil.ReindexRepository);
                snapshotName = ValidateSnapshotName(snapshots, snapshotName.IsNullOrEmpty() && indexName.Any() ? indexName.First() : snapshotName);
            }
            else if (repositoryName.Equals(ElasticsearchUtil.ArchiveRepository))
            {
                var snapshots = GetAllSnapshots(ElasticsearchUtil.ArchiveRepository);
                snapshotName = ValidateSnapshotName(snapshots, $"before_archive_import");
            }
            else
            {
                var snapshots = GetAllSnapshots(repositoryName);
                snapshotName = ValidateSnapshotName(snapshots, snapshotName);
            }

            return snapshotName;
        }

        /// <summary>
        /// Single-index convenience overload: wraps the name in an array and always shows the
        /// progress window.
        /// </summary>
        public bool CreateSnapshot(string indexName, string repositoryName, string snapshotName, int count = 0, int total = 0)
        {
            return CreateSnapshot(new string[] { indexName }, repositoryName, snapshotName, true, count, total);
        }

        /// <summary>
        /// Runs the snapshot on a background task while a second, estimate-driven task advances the
        /// progress bar; that helper is cancelled in finally, so it stops whether the snapshot
        /// succeeds or throws.
        /// </summary>
        public bool CreateSnapshot(string[] indices, string repositoryName, string snapshotName, bool showProgress = true, int count = 0, int total = 0)
        {
            var pbW = mGrid.GetProgressBarWindow();

            pbW.Setup("Snapshot...", 100, null, false, showProgress);
            pbW.SetStatus1($"Creating snapshot '{snapshotName}'...", showProgress);
            pbW.SetStatus2(count > 0 ? $"{count} of {total}" : "", showProgress);

            var cancelToken = new CancellationTokenSource();
            var databaseSize = ElasticsearchUtil.GetIndicesSize(indices);
            // A 90,000,000-byte set gives Ceiling(2.5) + 1 = 4 seconds; an empty set still gets 1
            // second, and Max guards against anything below 1.
            var estimatedSeconds = Math.Ceiling(databaseSize / bytesPerSecond) + 1;
            estimatedSeconds = Math.Max(estimatedSeconds, 1);
            Logger.Log(this, Level.Info, "CreateSnapshot() - indices: [{0}], repositoryName: [{1}], snapshotName: [{2}], databaseSize: [{3}], bytesPerSecond: [{4}], estimatedSeconds: [{5}]", indices.Count(), repositoryName, snapshotName, databaseSize, bytesPerSecond, estimatedSeconds);

            var task = new Task(() =>
            {
                // start progress bar task
                StartProgressBarTask(estimatedSeconds, "Create snapshot", cancelToken);

                try
                {
                    // create snapshot
                    ElasticsearchUtil.CreateSnapshot(indices, repositoryName, snapshotName);
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Info, "CreateSnapshot() - Create snapshot failed with exception {0}", e.Message);
                    throw;
                }
                finally
                {
                    // stop task
                    cancelToken.Cancel();
                    UpdateProgressDialog(100, showProgressBar: showProgress);
                }
            });
            task.Start();

            // With the window shown, ShowDialog blocks until it closes; without it, Wait blocks
            // instead and rethrows a failed snapshot as an AggregateException, so that path throws
            // rather than returning false.
            if (showProgress)
            {
                pbW.ShowDialog();
            }
            else
            {
                task.Wait();
            }

            // The catch above rethrows, so a failed ElasticsearchUtil.CreateSnapshot leaves the
            // task faulted and Exception non-null, giving false.
            return task.Exception == null;
        }
        #endregion

        #region Delete All Associated Records
        /// <summary>
        /// For a record being deleted, removes its dependents: the stored .msg file for email
        /// records, the work item, the case it belongs to when nothing else still refers to that
        /// case, and popularity records tied to the case or to the record's id. Shared sets of
        /// handled case names and popularity ids stop repeated calls from handling one item twice,
        /// and deleteOneAtATime chooses between deleting at once and collecting into
        /// associatedCasesToDelete and popularityRecordsToDelete.
        /// </summary>
        public void DeleteAssociatedRecords<TRecord>(RecordBase r, bool showProgresBar = false)
        {
            if (r.Media != null)
            {
                // Media is compared case-insensitively here, so "email" and "EMAIL" both match;
                // the case check further down uses a plain Equals and is case-sensitive.
                if (r.Media.Equals(MediaType.Email.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    // delete .msg files
                    var filePath = "";
                    // Any failure while building the path or deleting is logged and swallowed so
                    // the remaining cleanup still runs; a missing file only logs a warning.
                    try
                    {
                        filePath = GetFilePath(r, GetSearchStoragePath());
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                            Logger.Log(this, Level.Info, "Deleted .msg file '{0}'", filePath);
                        }
                        else
                        {
                            Logger.Log(this, Level.Warn, "Cannot delete .msg file '{0}' because it does not exist.", filePath);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log(this, Level.Error, "Failed to delete .msg file '{0}' due to exception {1}", filePath, e.Message);
                    }
                }
            }

            // close workitem
            var isCaseRecord = r.Media != null && r.Media.Equals(MediaType.Case.ToString());
            // Work-item completion is published only when publishWorkItemComplete is set and never
            // on an archive server; case records get the DeletedByAdmin reason and all others
            // Unknown.
            if (publishWorkItemComplete && !isArchiveServer)
            {
                mGrid.PublishWorkItemCompleted(r.Id, isCaseRecord ? WorkItemCompletedReason.DeletedByAdmin : WorkItemCompletedReason.Unknown, r.Media);
            }

            string caseName = r.Case;

            // The case is removed only if cancel was not pressed, it was not handled already, a
            // case record with that name exists, no voice record refers to it, and no message
            // other than this one does; the leading minus in the message query excludes this
            // record's own id. The checks short-circuit in that order, so later searches are
            // skipped once one fails.
            if (!mCancelBtnPressed
                && !casesDeleted.Contains(caseName)
                && RecordFound<CaseRecord>(CaseSearchAllAlias, $"{CasePropertyName.Case.ToLowerCaseString()}:{caseName}", 1)
                && !RecordFound<VoiceRecord>(VoiceSearchAllAlias, $"{Models.PropertyName.Case.ToLowerCaseString()}:{caseName}", 2)
                && !RecordFound<Message>(MessageSearchAllAlias, $"-{Models.PropertyName.Id.ToLowerCaseString()}:{r.Id} {Models.PropertyName.Case.ToLowerCaseString()}:{caseName}", 2))
            {
                try
                {
                    // Recorded before deleting so later records of the same case skip it, and
                    // removed again in the catch so a failed case can be tried on a later call.
                    casesDeleted.Add(caseName);

                    // Deleting one at a time removes the case at once, using a RecordBase built
                    // from the case name and this record's creation date; otherwise the name and
                    // date are collected in associatedCasesToDelete.
                    if (deleteOneAtATime)
                    {
                        DeleteRecord<CaseRecord>(new RecordBase(caseName, r.DateCreated));
                    }
                    else
                    {
                        Logger.Log(this, Level.Debug, "Found associated case to delete [{0}]", caseName);
                        associatedCasesToDelete.Add(caseName, r.DateCreated);
                    }

                    mGrid.GetProgressBarWindow().SetStatus2($"Associated cases {(deleteOneAtATime ? "deleted" : "found")}: {casesDeleted.Count.FormatNumber()}", showProgresBar);
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Info, "Failed to delete associated case [{0}]. {1}", caseName, e.Message.ToString());
                    casesDeleted.Remove(caseName);
                }

                // only look for popularity associated with cases
                DeleteAssociatedPopularityRecords(caseName, PopularityPropertyName.CaseId, showProgresBar);
            }

            // Popularity records whose product id is this record's id are cleaned on every call,
            // whether or not its case qualified.
            DeleteAssociatedPopularityRecords(r.Id, PopularityPropertyName.ProductId, showProgresBar);
        }

        /// <summary>
        /// Finds popularity records whose given property equals Id under the popularity alias, then
        /// deletes or collects each one not seen before. The count query runs first, so nothing is
        /// fetched when there are no matches.
        /// </summary>
        public void DeleteAssociatedPopularityRecords(string Id, PopularityPropertyName popularityName, bool showProgressBar = false)
        {
            var index = PopularitySearchAllAlias;
            var query = $"{popularityName.ToLowerCaseString()}:{Id}";

            if (GetIndexDocumentCount(index, query) > 0)
            {
                var popularityRecords = GetAllDocumentsInIndex<PopularityRecord>(index, query, false);

                foreach (var popularityRecord in popularityRecords)
                {
                    if (!popularityRecordsDeleted.Contains(popularityRecord.Id))
                    {
                        try
                        {
                            // Same pattern as for cases: the id is marked before the delete and
                            // unmarked in the catch, so duplicates are skipped and failures can be
                            // retried; collected entries carry a null value.
                            popularityRecordsDeleted.Add(popularityRecord.Id);

                            if (deleteOneAtATime)
                            {
                                Logger.Log(this, Level.Debug, "Deleted popularity record id '{0}' associated with message id '{1}'", popularityRecord.Id, Id);
                                DeleteRecord<PopularityRecord>(popularityRecord);
                            }
                            else
                            {
                                Logger.Log(this, Level.Debug, "Found popularity record id '{0}' associated with message id '{1}' to delete", popularityRecord.Id, Id);
                                popularityRecordsToDelete.Add(popularityRecord.Id, null);
                            }

                            mGrid.GetProgressBarWindow().SetStatus3(string.Format("Popularity records {0}: {1}", deleteOneAtATime ? "deleted" : "found", popularityRecordsDeleted.Count.FormatNumber()), showProgressBar);
                        }
                        catch (Exception e)
                        {
                            Logger.Log(this, Level.Error, "Failed to delete popularity record id '{0}' associated with message id '{1}'. {2}", popularityRecord.Id, Id, e.Message);
                            popularityRecordsDeleted.Remove(popularityRecord.Id);
                        }
                    }
                }
            }
        }
        #endregion

        #region Restore Snapshot
        /// <summary>
        /// Restores a snapshot on a background task with the same estimated progress bar as
        /// CreateSnapshot, sized from the snapshot's incremental size.
        /// </summary>
        public void RestoreSnapshot(string repositoryName, string snapshotName, bool showProgress = true)
        {
            var pbW = mGrid.GetProgressBarWindow();

            pbW.Setup("Restoring snapshot '" + snapshotName + "'...", 100, null, false, showProgress);
            pbW.SetStatus1("Please wait...", showProgress);

            // Reads the incremental size of the first snapshot in the status response; First
            // throws if the response lists none, before any task starts or any dialog is shown.
            double databaseSize = mClient.Snapshot.Status(f => f.Snapshot(snapshotName).RepositoryName(repositoryName)).Snapshots.First().Stats.Incremental.SizeInBytes;
            var cancelToken = new CancellationTokenSource();
            // Same estimate as CreateSnapshot: 36,000,000 bytes gives Ceiling(1) + 1 = 2 seconds.
            var estimatedSeconds = Math.Ceiling(databaseSize / bytesPerSecond) + 1;
            estimatedSeconds = Math.Max(estimatedSeconds, 1);
            Logger.Log(this, Level.Info, "RestoreSnapshot() - repositoryName: [{0}], snapshotName: [{1}], databaseSize: [{2}], bytesPerSecond: [{3}], estimatedSeconds: [{4}]", repositoryName, snapshotName, databaseSize, bytesPerSecond, estimatedSeconds);

            var task = new Task(() =>
            {
                // start progress bar task
                StartProgressBarTask(estimatedSeconds, "Restore snapshot", cancelToken);

                try
                {
                    // restore snapshot
                    ElasticsearchUtil.RestoreSnapshot(snapshotName, repositoryName);
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Info, "RestoreSnapshot() - Restore snapshot failed with exception {0}", e.Message);
                    throw;
                }
                finally
                {
                    // stop task
                    cancelToken.Cancel();
                    UpdateProgressDialog(100, showProgressBar: showProgress);
                }
            });
            task.Start();

            // With showProgress false the call blocks in Wait, and a failed restore surfaces as an
            // AggregateException; with the window shown, a failure is only logged and nothing is
            // returned to the caller.
            if (showProgress)
            {
                pbW.ShowDialog();
            }
            else
            {
                task.Wait();
            }
        }
        #endregion
    }
}
