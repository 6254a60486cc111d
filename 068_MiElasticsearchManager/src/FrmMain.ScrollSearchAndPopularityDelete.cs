using System;
using System.Windows.Forms;
using Nest;
using Token = jaltaRen.Framework.Common.Logging.Token;
using jaltaRen.MCC.Server.Common;

using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Mi.GridComponent;
using jaltaRen.Application.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Helpers;

namespace Mi.ElasticsearchManager
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Created once per form and reused by every long-running operation here; each operation
        /// resets its title, status and progress rather than building a new window.
        /// </summary>
        private ProgressBarWindow progressDialog { get; set; } = new ProgressBarWindow();
        public Token mToken = new Token(typeof(FrmMain));

        /// <summary>
        /// Get all documents in an index.
        /// </summary>
        private List<T> GetAllDocumentsInIndex<T>(string indexName, string queryString,
            int scrollSize, string scrollTimeout, int maxResults = 0, bool showProgressBar = false) where T : class
        {
            var results = new List<T>(); // A list to hold the results.
            float count = 0;
            float total = 0;
            var cancelled = false;

            progressDialog.SetTitleText("Fetching records from index...");

            try
            {
                this.Log(Level.Info, "GetAllDocumentsInIndex() - Getting total number of records for index.");

                if (string.IsNullOrEmpty(queryString))
                {
                    // With no query string the total is a plain count of the whole index, so the
                    // progress figure matches the match-all search below.
                    total = mClient.Count<T>(c => c.Index(indexName)).Count;
                }
                else
                {
                    // The count uses the same query, AND operator and leniency as the search that
                    // follows, so the total agrees with the number of documents the scroll
                    // returns.
                    total = mClient.Count<T>(c => c.Index(indexName)
                        .Query(q => q.QueryString(qs => qs
                            .Query(queryString)
                            .DefaultOperator(Operator.And)
                            .Lenient(true)))).Count;
                }

                this.Log(Level.Info, string.Format("GetAllDocumentsInIndex() - Total number of records for index is {0}", total));

                ISearchResponse<T> initialResponse;
                if (string.IsNullOrEmpty(queryString))
                {
                    initialResponse = mClient.Search<T>(scr => scr
                        .Index(indexName)
                        .From(0)
                        .Take(scrollSize)
                        .MatchAll()
                        .Scroll(scrollTimeout)); //A string representing the amount of time the search context is maintained
                }
                else
                {
                    initialResponse = mClient.Search<T>(scr => scr
                        .Index(indexName)
                        .Query(q => q.QueryString(qs => qs
                            .Query(queryString)
                            .DefaultOperator(Operator.And)
                            .Lenient(true)))
                        .Sort(sort => sort.Descending("datecreated"))
                        .From(0)
                        .Take(scrollSize)
                        .Scroll(scrollTimeout));
                }

                // A missing scroll id is treated as a failure because the loop below cannot page
                // without one; the exception goes to the outer catch, which logs it and returns an
                // empty list.
                if (!initialResponse.IsValid || string.IsNullOrEmpty(initialResponse.ScrollId))
                {
                    throw new Exception(initialResponse.ServerError?.Error?.Reason ?? initialResponse.OriginalException?.Message ?? "Search returned no scroll id.");
                }
                else
                {
                    if (initialResponse.Documents.Any())
                        results.AddRange(initialResponse.Documents);

                    // Get our first scroll id:
                    var scrollId = initialResponse.ScrollId;
                    bool isScrollSetHasData = true;

                    // With maxResults of 0 the loop runs until a page comes back empty. Otherwise
                    // it stops once the estimated count reaches maxResults, so up to one extra
                    // page of results can be returned.
                    while (!cancelled && (maxResults == 0 ? isScrollSetHasData : count < maxResults))
                    {
                        try
                        {
                            // Search further using Scroll API to get the next items
                            var scrollResponse = mClient.Scroll<T>(scrollTimeout, scrollId);
                            // After an invalid page the old scroll id is kept. Because that
                            // response also has no documents, the loop ends on the next check.
                            if (scrollResponse.IsValid)
                            {
                                results.AddRange(scrollResponse.Documents);
                                scrollId = scrollResponse.ScrollId;
                            }

                            isScrollSetHasData = scrollResponse.Documents.Any();
                            // Counts one full page unless that would pass the total, then adds
                            // only the remainder. For example, with total 25000 and a page size of
                            // 10000, the count goes 10000, 20000, 25000.
                            count += count + scrollSize > total ? total - count :  scrollSize;

                            if (mCancelBtnPressed)
                            {
                                this.Log(Level.Info, "GetAllDocumentsInIndex() - Cancel button was clicked during processing.");
                                cancelled = true;
                            }
                            else
                            {
                                progressDialog.SetStatus1(string.Format("Processing {0} of {1}", count.FormatNumber(), total.FormatNumber()), showProgressBar);
                                // A total of zero gives a division by zero here; with floats this
                                // yields NaN rather than an exception.
                                UpdateProgressDialog((int)(count / total * 100), false, true);
                            }
                        }
                        catch (Exception e)
                        {
                            this.Log(Level.Error, "GetAllDocumentsInIndex() - Failed to get documents. {0}", e.Message);
                            // An error on one page sets the shared cancel flag and ends the loop,
                            // and any later operation that checks the flag also stops.
                            mCancelBtnPressed = true;
                            cancelled = true;
                        }
                    }

                    // Clear scroll id
                    if (!string.IsNullOrEmpty(scrollId))
                    {
                        mClient.ClearScroll(new ClearScrollRequest(scrollId));
                    }
                }
            }
            catch (Exception e)
            {
                this.Log(Level.Error, "Unable to get any documents. {0}", e.Message);
            }
            finally
            {
                if (cancelled)
                    UpdateProgressDialog(0, true, showProgressBar);
            }

            return results; // Return the combined results.
        }

#if SECOND_COPY // second copy of FrmMain.DeleteIndicesAndDocuments' DeleteRecords<T>, which returns the count and fits every call
        /// <summary>
        /// Delete records in index.
        /// </summary>
        private void DeleteRecords<T>(Dictionary<string, DateTime?> records, bool showProgressBar) where T : class
        {
            var deleteComplete = false;
            var progress = 0;

            // The background task fakes progress by adding one percent every 100 ms up to 99,
            // until the finally block sets deleteComplete. The real delete call below gives no
            // progress of its own.
            Task.Factory.StartNew(() =>
            {
                //Update progress bar while waiting for delete to complete.
                while (!deleteComplete)
                {
                    progress++;
                    progress = Math.Min(progress, 99);
                    UpdateProgressDialog(progress, false, true);
                    if (deleteComplete)
                        UpdateProgressDialog(100, false, showProgressBar);
                    System.Threading.Thread.Sleep(100);
                }
            });

            try
            {
                // The type is matched by its simple name. A T not listed here deletes nothing and
                // still reports 100 percent.
                switch (typeof(T).Name)
                {
                    case nameof(CaseRecord):
                        progressDialog.SetTitleText(string.Format("Bulk Deleting Case Documents..."), showProgressBar);
                        var failedDeleteCaseRecords = new List<string>();
                        // Records that fail to delete are collected in these lists by the
                        // controllers, but the lists are dropped after each call.
                        CaseIndexController.DeleteRecords(records, ref failedDeleteCaseRecords);
                        break;
                    case nameof(VoiceRecord):
                        progressDialog.SetTitleText(string.Format("Deleting Voice Documents..."), showProgressBar);
                        var failedDeleteVoiceRecords = new List<string>();
                        VoiceIndexController.DeleteRecords(records, ref failedDeleteVoiceRecords);
                        break;
                    case nameof(MsgRecord):
                        progressDialog.SetTitleText(string.Format("Deleting Message Documents..."), showProgressBar);
                        var failedDeleteMsgRecords = new List<string>();
                        MessageIndexController.DeleteRecords(records, ref failedDeleteMsgRecords);
                        break;
                    case nameof(PopularityRecord):
                        progressDialog.SetTitleText(string.Format("Deleting Popularity Documents..."), showProgressBar);
                        var failedDeletePopularityRecords = new List<string>();
                        // Popularity deletes need only the ids, so the dates in the dictionary are
                        // discarded here.
                        PopularityIndexController.DeleteRecords(records.Select(x => x.Key).ToList(), ref failedDeletePopularityRecords);
                        break;
                }
            }
            catch (Exception e)
            {
                this.Log(Level.Error, "DeleteRecords() - Failed to delete one or more records. {0}", e.Message);
            }
            finally
            {
                deleteComplete = true;

                UpdateProgressDialog(100, false, showProgressBar);
            }
        }
#endif

        /// <summary>
        /// Delete records from popularity index based on a search query.
        /// </summary>
        void DeletePopularityRecords(string queryString, bool showProgressBar = false)
        {
            IEnumerable<RecordBase> recordsToSearch;

            // Get all documents that match the queryString criteria
            recordsToSearch = GetAllDocumentsInIndex<PopularityRecord>(PopularityIndexController.IndexPrefix, queryString, 10000, "10s", 0, showProgressBar)
                .Select(x => new RecordBase(x.Id, x.DateCreated, null, x.CaseId, x.SiteKey, null, x.InteractionId, x.Liked, x.Reuses));

            Dictionary<string, DateTime?> popularityToDelete = new Dictionary<string, DateTime?>();

            float deleteCount = 0;

            foreach (var currentResult in recordsToSearch)
            {
                // Process each document here
                if (mCancelBtnPressed)
                {
                    this.Log(Level.Info, "DeletePopularityRecords() - Cancel button was clicked during processing.");
                    // A cancel before any delete starts returns without deleting even the records
                    // already gathered.
                    return;
                }
                else
                {
                    // Handle the results:
                    popularityToDelete.Add(currentResult.Id, currentResult.DateCreated);
                    deleteCount++;
                }
            }

            try
            {
                //Delete records that were found.
                if (popularityToDelete != null && popularityToDelete.Count() > 0)
                {
                    // Both numbers in the title are the same count because all records are deleted
                    // in one bulk call.
                    progressDialog.SetTitleText(string.Format("Deleting {0} of {1} Popularity Documents...", deleteCount.FormatNumber(), deleteCount.FormatNumber()), showProgressBar);
                    DeleteRecords<PopularityRecord>(popularityToDelete, showProgressBar);
                }
            }
            catch (Exception e)
            {
                this.Log(Level.Error, "DeletePopularityRecords() - Unable to delete records. {0}", e.Message);
            }
        }

#if SECOND_COPY // second copy of FrmMain.SnapshotsArchiveAndReroute' Archive(records, action, destinationFolder), which returns the count and fits every call
        void Archive(List<RecordBase> records, string destinationFolder, ActionType action)
        {
            float count = 0;
            float total = records.Count;
            var recordsArchived = 0;
            var dontAskAgain = false;

            try
            {
                // The maximum is 101 rather than 100 so that the final update in the finally block
                // can mark the run as finished.
                progressDialog.Setup("Initializing Configuration Provider...", 101, new EventHandler(GridOnCancelLoadingBtnClicked), true, true);
                progressDialog.SetStatus1("Please wait...", true);
                UpdateProgressDialog(1, false, true);

                var cancellationTokenSource = new System.Threading.CancellationTokenSource();
                var configProvider = new ConfigProvider(new HelperCommon(), null, new ProviderManager(), cancellationTokenSource.Token);
                // A constructor never returns null, so this branch cannot run.
                if (configProvider == null)
                {
                    cancellationTokenSource.Cancel();
                    mCancelBtnPressed = true;
                    this.Log(Level.Error, "Archive() - Config provider is null.");
                    MessageBox.Show("Unable to initialize Configuration Provider.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                progressDialog.SetTitleText(action == ActionType.Move ? "Archive in progress..." : "Email Msg file delete in progress...", true);

                foreach (var record in records)
                {
                    if (mCancelBtnPressed)
                    {
                        this.Log(Level.Info, "Archive() - Cancel button was clicked during processing.");
                        return;
                    }

                    var filename = record.Id;
                    var msg = new MessageConversation(filename, MessageIndexController, configProvider);
                    // A record without a date is treated as created now. That date decides both
                    // the file path and the message_<year>_<month> index used below.
                    var dateCreated = record.DateCreated ?? DateTime.UtcNow;
                    var sourcePath = record.ArchivePath ?? string.Empty;
                    var filePath = msg.GetFilePath(record.SiteKey ?? Guid.Empty, dateCreated, sourcePath);
                    var filePath2 = Path.Combine(destinationFolder, filename + ".msg");

                    try
                    {
                        count++;
                        progressDialog.SetStatus1(string.Format("Processing {0} of {1}", count.FormatNumber(), total.FormatNumber()), true);

                        if (action == ActionType.Move)
                        {
                            // File.Move throws if a file already exists at the destination or the
                            // source is missing. The catch below turns that into a per-file error
                            // prompt.
                            File.Move(filePath, filePath2);

                            // The index entry is updated only after the file has moved, so a
                            // failed move leaves the record pointing at its old location.
                            MessageIndexController.Update(new MsgRecord(filename) { DateCreated = dateCreated, ArchivePath = destinationFolder });
                            recordsArchived++;

                            this.Log(Level.Info, "Moved {0} to {1}", filePath, filePath2);
                        }
                        else if (action == ActionType.Delete)
                        {
                            var attachmentRecords = new List<NestedAttachmentRecord>();

                            // Reads the attachments, blanks their content and size, updates the
                            // record, and only then deletes the file. If the read fails, both the
                            // record and the file are left untouched.
                            Task.Run(() =>
                            {
                                var getResponse = mClient.Get<MsgRecord>(filename, g => g.Index(string.Format("message_{0}_{1}", dateCreated.Year, dateCreated.Month)));

                                if (getResponse == null || !getResponse.IsValid || !getResponse.Found)
                                    throw new Exception(getResponse?.ServerError?.Error?.Reason ?? "Message record could not be read.");

                                if (getResponse != null && getResponse.Source != null && getResponse.Source?.Attachments != null)
                                    attachmentRecords.AddRange(getResponse.Source?.Attachments);
                            }).ContinueWith(t =>
                            {
                                // This exception surfaces through Wait() wrapped in an
                                // AggregateException. The catch below reports the inner message.
                                if (t.IsFaulted)
                                {
                                    throw new Exception(string.Format("Exception '{0}' occured while reading attachments of message '{1}' in index",
                                        t.Exception.InnerExceptions[0].Message, filename));
                                }
                                else
                                {
                                    foreach (var attachmentRecord in attachmentRecords)
                                    {
                                        attachmentRecord.Content = string.Empty;
                                        attachmentRecord.Size = 0;
                                    }

                                    var newRecord = new MsgRecord(filename) { DateCreated = dateCreated, Attachments = attachmentRecords };

                                    MessageIndexController.Update(newRecord);

                                    if (File.Exists(filePath))
                                    {
                                        File.Delete(filePath);
                                        this.Log(Level.Info, "Deleted Msg [{0}]", filePath);
                                    }
                                    else
                                    {
                                        this.Log(Level.Warning, "Msg [{0}] does not exist", filePath);
                                    }

                                    recordsArchived++;
                                }
                            }).Wait();
                        }
                    }
                    catch (Exception ex)
                    {
                        var errorString = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                        this.Log(Level.Error, "An error occurred while {0} - {1}", action == ActionType.Move ? "archiving" : "deleting", errorString);

                        if (!dontAskAgain)
                        {
                            var errorDialog = new CustomMessageBox(string.Format(
                                "An error occurred while {0} file {1} of {2}." + Environment.NewLine +
                                "{3}", action == ActionType.Move ? "archiving" : "deleting", count.FormatNumber(), total.FormatNumber(), errorString), "Archiving Error");

                            var dlgResult = errorDialog.ShowDialog();
                            dontAskAgain = errorDialog.IsCheckBoxChecked;
                            // Choosing No cancels all remaining files. Once the check box is
                            // ticked, later errors are only logged and processing carries on.
                            mCancelBtnPressed = dlgResult == DialogResult.No ? true : false;
                        }
                    }
                    finally
                    {
                        UpdateProgressDialog((int)((count / total) * 100), false, true);
                    }
                }
            }
            finally
            {
                // Runs even after a cancel or an early return, so the progress dialog always gets
                // the 101 finish signal.
                UpdateProgressDialog(101, false, true);
            }
        }
#endif

        enum ActionType
        {
            Move,
            Delete
        }

        public struct IndexRange
        {
            public int FirstDateKeywordIndex;
            public int NextDateKeywordOrMaxIndex;
        }
    }
}
