/*
 * Reads every document of an Elasticsearch index, or only those matching a query string, page by
 * page through the scroll API, and converts each page into RecordBase entries. A first search
 * opens the scroll context and returns the first page; repeated scroll calls then fetch further
 * pages until a page comes back empty, the user cancels, a call fails, or the MaxResults cap is
 * reached. The progress dialog and throttle delay are driven by application settings, and the
 * scroll context is released on the server once the loop ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Nest;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using Mi.GridComponent;
using Microsoft.VisualBasic;
using System.Diagnostics;
using Mi.Settings;
using jaltaRen.MCC.Server.Common.Properties;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;

namespace Mi.ElasticsearchManager
{
    public partial class FrmMain : Form
    {
        #region Private Methods

        private void GetAllDocumentsInIndex<T>(string indexName, string queryString = "") where T : class
        {
            try
            {
                var cancelled = false;
                // Page size is used both as the search Take and as the step for the progress count
                // and the MaxResults cap.
                var scrollSize = Properties.Settings.Default.Ingest_ScrollSize;
                var scrollTimeout = TimeSpan.FromMilliseconds(Properties.Settings.Default.Ingest_ScrollTimeoutMilliseconds);
                var results = new List<RecordBase>();
                var progressDialog = new ProgressBarWindow(Caption: "Processing Data", AllowCancel: true, ShowElapsedTimer: true, ShowLog: false, Cancel_ClickFunctionPointer: CancelProgressBtn_Click);
                var showProgressBar = Properties.Settings.Default.ShowProgressBarDuringIngest;


                ISearchResponse<T> initialResponse = null;

                if (string.IsNullOrEmpty(queryString))
                {
                    // Without a query string every document is matched, with no explicit sort.
                    initialResponse = mClient.Search<T>(scr => scr
                        .From(0)
                        .Take(scrollSize)
                        .Index(indexName)
                        .MatchAll()
                        .Scroll(scrollTimeout));
                }
                else
                {
                    // With a query string, terms are combined with AND, Lenient lets type-mismatch
                    // errors in the query pass, and hits are ordered newest first by datecreated.
                    initialResponse = mClient.Search<T>(scr => scr
                        .Index(indexName)
                        .Query(q => q
                            .QueryString(qs => qs
                                .Query(queryString)
                                .DefaultOperator(Operator.And)
                                .Lenient()))
                                .Sort(sort => sort
                                    .Descending("datecreated"))
                        .From(0)
                        .Take(scrollSize)
                        .Scroll(scrollTimeout));
                }

                // A missing scroll id would make every later Scroll call useless, so it is treated
                // like an invalid response; the exception is caught and logged by the outer catch.
                if (!initialResponse.IsValid || string.IsNullOrEmpty(initialResponse.ScrollId))
                {
                    Logger.Log(this, Level.Error, "initialResponse error: " + initialResponse.ServerError?.Error?.Reason);
                    throw new Exception(initialResponse.ServerError?.Error?.Reason ?? "Initial search response was invalid or had no scroll id.");
                }

                var queryLogsEnabled = jaltaRen.MCC.Server.Common.Properties.Settings.Default.EnableElasticsearchJsonQueryLogs;
                // The request JSON is logged at Info when the JSON query log setting is on,
                // otherwise at Trace, so it only appears when tracing is enabled.
                var queryLevel = queryLogsEnabled ? Level.Info : Level.Trace;

                // Checking the level first avoids decoding the request body when nothing would be
                // written.
                if (Logger.ShouldLog(queryLevel))
                {
                    Logger.Log(this, queryLevel, "GetAllDocumentsInIndex() - The following JSON query request was sent to Elasticsearch:\n {0}\n", Encoding.UTF8.GetString(initialResponse.ApiCall.RequestBodyInBytes));
                }

                // Types are tested in a fixed order (VoiceRecord, MsgRecord, CaseRecord,
                // PopularityRecord), and only the first type found on the page is mapped, each to
                // its own RecordBase constructor overload.
                if (initialResponse.Documents.Any())
                {
                    // only one OfType will likely fire off the appropriate delegate below
                    if (initialResponse.Documents.OfType<VoiceRecord>().Any())
                        results.AddRange(initialResponse.Documents.OfType<VoiceRecord>().Select(d => new RecordBase(d.Id, d.DateCreated, d.Media, d.Case)));
                    else if (initialResponse.Documents.OfType<MsgRecord>().Any())
                        results.AddRange(initialResponse.Documents.OfType<MsgRecord>().Select(d => new RecordBase(d.Id, d.DateCreated, d.Media, d.Case, d.SiteKey, d.ArchivePath)));
                    else if (initialResponse.Documents.OfType<CaseRecord>().Any())
                        results.AddRange(initialResponse.Documents.OfType<CaseRecord>().Select(d => new RecordBase(d.Id, d.DateCreated)));
                    else if (initialResponse.Documents.OfType<PopularityRecord>().Any())
                        results.AddRange(initialResponse.Documents.OfType<PopularityRecord>().Select(d => new RecordBase(d.Id, d.DateCreated, default(string), d.CaseId, d.SiteKey, default(string), d.InteractionId, d.Liked, d.Reuses)));
                }

                string scrollId = initialResponse.ScrollId;
                bool isScrollSetValid = true;

                // Floats keep count / total from truncating to zero in the percentage calculation.
                float count = 0;
                float total = initialResponse.Total;

                // MaxResults of 0 means no cap; otherwise a page is only fetched while a full page
                // still fits, e.g. MaxResults 1000 and page size 100 keep looping up to 900
                // results, and the next page brings it to 1000 and stops.
                while (!cancelled && isScrollSetValid && (MaxResults == 0 ? true : results.Count <= MaxResults - scrollSize))
                {
                    try
                    {
                        var loopingResponse = mClient.Scroll<T>(scrollTimeout, scrollId);

                        if (loopingResponse.IsValid)
                        {
                            // only one OfType will likely fire off the appropriate delegate below
                            if (loopingResponse.Documents.OfType<VoiceRecord>().Any())
                                results.AddRange(loopingResponse.Documents.OfType<VoiceRecord>().Select(d => new RecordBase(d.Id, d.DateCreated, d.Media, d.Case)));
                            else if (loopingResponse.Documents.OfType<MsgRecord>().Any())
                                results.AddRange(loopingResponse.Documents.OfType<MsgRecord>().Select(d => new RecordBase(d.Id, d.DateCreated, d.Media, d.Case, d.SiteKey, d.ArchivePath)));
                            else if (loopingResponse.Documents.OfType<CaseRecord>().Any())
                                results.AddRange(loopingResponse.Documents.OfType<CaseRecord>().Select(d => new RecordBase(d.Id, d.DateCreated)));
                            else if (loopingResponse.Documents.OfType<PopularityRecord>().Any())
                                results.AddRange(loopingResponse.Documents.OfType<PopularityRecord>().Select(d => new RecordBase(d.Id, d.DateCreated, default(string), d.CaseId, d.SiteKey, default(string), d.InteractionId, d.Liked, d.Reuses)));

                            // The scroll id is only advanced on a valid response; otherwise the
                            // previous id is kept.
                            scrollId = loopingResponse.ScrollId;
                        }

                        // An empty page signals the end of the scroll, whether from exhaustion or
                        // an invalid response.
                        isScrollSetValid = loopingResponse.Documents.Any();

                        // Adds a full page unless that would pass the total, in which case it adds
                        // only the remainder, e.g. total 250 with page size 100 gives 100, 200,
                        // then 250.
                        count += count + scrollSize > total ? total - count : scrollSize;

                        if (mCancelBtnPressed == false)
                        {
                            progressDialog.SetStatus1($"Processing {count.FormatNumber()} of {total.FormatNumber()}", true);
                            this.UpdateProgressDialog((int)(count / total * 100), updateStatusText: false, showProgressBar);
                            // Sleeps between pages to throttle load on the cluster.
                            Thread.Sleep(Properties.Settings.Default.Ingest_ThrottleDelayMs);
                        }
                        else
                        {
                            Logger.Log(this, Level.Info, "GetAllDocumentsInIndex() - Cancel button was clicked during processing.");
                            cancelled = true;
                            // Also sets the wizard cancel flag so wider cancel handling can see
                            // it.
                            mCancelWizardBtnPressed = true;
                        }
                    }
                    catch (Exception)
                    {
                        // A failed scroll call sets the cancel flag and ends the loop at once
                        // instead of retrying forever.
                        mCancelBtnPressed = true;
                        cancelled = true;
                    }
                }

                // Frees the server-side scroll context using the last known scroll id, whether the
                // loop ended normally or by cancellation.
                mClient.ClearScroll(new ClearScrollRequest(scrollId));

                if (cancelled)
                {
                    // On cancellation the progress bar is reset to zero and its status text is
                    // updated.
                    this.UpdateProgressDialog(0, updateStatusText: true, showProgressBar: showProgressBar);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged; the exception does not propagate to the caller.
                Logger.Log(this, Level.Error, "GetAllDocumentsInIndex() - " + ex.Message);
            }
        }

        #endregion
    }
}
