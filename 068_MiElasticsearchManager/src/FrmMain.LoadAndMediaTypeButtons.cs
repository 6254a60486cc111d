/*
 * Loads Elasticsearch documents into memory for the grid views, counts matching documents, and
 * brings up the main form by connecting to the cluster before it shows the record-type buttons.
 * Both GetAllDocumentsInIndex overloads get a total from GetIndexDocumentCount. They then page
 * through a scrolled search on a worker task while the grid's progress window shows counts,
 * turning each hit into a record. FrmMain_Load retries IsClientConnected on a background task;
 * that method replaces the shared mClient field and sets mUnsupportedElasticVersion, and the
 * record buttons are made visible only in the success branch. Each button routes to
 * StartGridClick, which builds fresh helper forms, the grid, and index controllers over the
 * current mClient.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Mi.GridComponent;
using Symerix.GridComponent;
using Mi.Settings;
using MassTransit;
using Nest;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Properties;
using jaltaRen.Storage.Common.Models;

namespace Mi.ElasticsearchManager {
    public partial class FrmMain : Form {

        /// <summary>
        /// Returns every matching document converted through RecordFactory, or the raw hit when it
        /// is itself a RecordBase; hits that are neither are counted but dropped. The total comes
        /// from GetIndexDocumentCount, so an index name matching none of its record types gives 0,
        /// and the method returns an empty list without searching. With showProgressBar the caller
        /// blocks in the modal progress window while the worker fills results; otherwise it waits
        /// on the task directly.
        /// </summary>
        public List<RecordBase> GetAllDocumentsInIndex<T>(string indexName, string queryString = "", bool showProgressBar = false) where T : class {
            var total = GetIndexDocumentCount(indexName, queryString); //The total number of records to process.
            float count = 0;
            const bool cancelled = false;
            const int maxResults = 0;
            const int throttleDelayMs = 0;
            // Time converts from the number as milliseconds, so each scroll context is kept alive
            // for one second between page requests.
            Time scrollTimeout = 1000;
            // Each search and scroll page holds at most 100 hits.
            const int scrollSize = 100;

            List<RecordBase> results = new List<RecordBase>();

            //Get a reference to the progress bar.
            var progressDialog = mGrid.GetProgressBarWindow();
            // The initial maximum of 100 is replaced by the document count once the worker starts.
            progressDialog.Setup(String.Format("Processing {0} Documents...", this.GetRecordType<T>()), 100, OnCancelButtonClicked, showProgressBar: showProgressBar);

            //Work in a child task to avoid locking up the main GUI thread because a task wait is required before the progress bar window will open.
            var task = new Task(() => {
                if (total > 0) {
                    ISearchResponse<T> result = null;
                    // The initial request opens a scroll context, using a blank query string when
                    // none was given. Results are sorted newest first, on creation_date for the
                    // Case record type and on create_time for all others.
                    result = mClient.Search<T>(s => s
                            .Index(indexName)
                            .MatchAll()
                            .Size(scrollSize)
                            .Sort(so => so.Descending("creation_date"))
                            .Query(q => q
                                .QueryString(qs => qs.Query(string.IsNullOrEmpty(queryString) ? "" : queryString)
                                    .DefaultOperator(Operator.And)
                                    .Lenient()
                                )
                            )
                            .Sort(sd => sd.Descending(this.GetRecordType<T>() == "Case" ? "creation_date" : "create_time"))
                            .Scroll(scrollTimeout)
                        );

                    // A failed search throws inside the worker; on the path that waits on the
                    // task, it reaches the caller wrapped in an AggregateException.
                    if(!result.IsValid) {
                        throw new Exception(result.OriginalException.Message);
                    }

                    #region Debug-Only Code

                    // The query JSON is logged at DEBUG when the EnableElasticsearchJsonQueryLogs
                    // setting is on, otherwise at TRACE, and is written only when that level is
                    // enabled.
                    Level setting = jaltaRen.MCC.Server.Common.Properties.Settings.Default.EnableElasticsearchJsonQueryLogs ? Level.DEBUG : Level.TRACE;
                    if(Logger.ShouldLog(setting)) {
                        Logger.Log(this, setting, "GetAllDocumentsInIndex() - The following JSON query request was sent to Elasticsearch:\n {0}\n", Encoding.UTF8.GetString(result.ApiCall.RequestBodyInBytes));
                    }

                    #endregion Debug-Only Code

                    progressDialog.SetProgressBar_Minimum(0);
                    // The bar runs from 0 to the document count, truncated to int.
                    progressDialog.SetMaximum((int)total);

                    // Each pass consumes one page, then either stops or fetches the next page
                    // using the scroll id of the page just read.
                    while(true) {
                        using(var enumerator = result.Hits.GetEnumerator()) {
                            while(enumerator.MoveNext()) {
                                // count is a float that rises by one per hit, so progress is
                                // logged at 0, 3000, 6000 and so on.
                                if(count % 3000 == 0)
                                    Logger.Log(this, Level.INFO, $"GetAllDocumentsInIndex() - Processing [{count.FormatNumber()}] of [{total.FormatNumber()}]");
                                var data = enumerator.Current.Source;
                                var newRecord = RecordFactory.GetRecord(data);
                                // This condition will typically only return true if the newRecord is null and that's because the
                                // documenVersion conversion wasn't known/done correctly in RecordFactor.GetRecord()
                                if(newRecord == null) {
                                    newRecord = data as RecordBase;
                                }

                                // count includes hits that produced no record, so the progress
                                // value can run ahead of results.Count.
                                count++;

                                if(newRecord != null) {
                                    results.Add(newRecord);
                                }

                                if(cancelled || showProgressBar) {
                                    progressDialog.SetStatus1($"Loaded {results.Count.FormatNumber()} out of {total.FormatNumber()} {GetRecordType<T>()} record(s).");
                                }

                                newRecord = null;

                                if(cancelled) {
                                    return;
                                }

                                progressDialog.Update((int)count, false);

                                if(showProgressBar)
                                    Thread.Sleep(1);
                            }
                        }

                        // With total 250, pages hold 100, 100, 50 and then 0 hits, so the empty
                        // page ends the loop. With total 80, the first page's 80 hits meet the
                        // total and no scroll call is made.
                        if(result.Hits.Count >= total || result.Hits.Count == 0)
                            break;
                        // Each scroll request renews the context for another second.
                        result = mClient.Scroll<T>(scrollTimeout, result.ScrollId);
                    }
                }
            });

            // When the count is 0 the task is never started and the empty list is returned.
            if (total > 0) {
                Logger.Log(this, Level.DEBUG, $"GetAllDocumentsInIndex() - Processing {(total).FormatNumber()} '{typeof(T).Name}' in index [{indexName}] queryString [{queryString}] ...");

                task.Start();

                if(showProgressBar) {
                    // ShowDialog blocks this thread until the progress window closes; in this
                    // overload the task is not waited on afterwards.
                    progressDialog.ShowDialog();
                } else {
                    task.Wait();
                }
            }

            Logger.Log(this, Level.DEBUG, $"GetAllDocumentsInIndex() - '{results.Count.FormatNumber()}' results in index [{indexName}] queryString [{queryString}]");
            return results;
        }

        /// <summary>
        /// Returns the matching documents typed as T, capped at maxResults when it is positive.
        /// Unlike the other overload, it runs the initial search on the calling thread before
        /// counting, and it clears the scroll context when paging ends. A 400 from the server is
        /// only logged, and whether paging starts then depends on the hits in that response.
        /// </summary>
        public List<T> GetAllDocumentsInIndex<T>(string indexName, string queryString = "", bool showProgressBar = true, int maxResults = 0) where T : class {
            // Scroll contexts are kept for two minutes between page requests.
            string scrollTimeout = "2m";
            const int scrollSize = 100;
            
            ISearchResponse<T> initialResponse = null;
            // Without a query string the search uses an empty query string. With one, the text is
            // passed through with AND as the default operator and lenient parsing, so format
            // mismatches on fields do not fail the query.
            if(string.IsNullOrEmpty(queryString)) {
                initialResponse = mClient.Search<T>(s => s
                    .Index(indexName)
                    .MatchAll()
                    .Size(scrollSize)
                    .Sort(so => so.Descending("creation_date"))
                    .Query(q => q
                        .QueryString(qs => qs.Query("")
                            .DefaultOperator(Operator.And)
                            .Lenient()
                        )
                    )
                    .Sort(sd => sd.Descending(this.GetRecordType<T>() == "Case" ? "creation_date" : "create_time"))
                    .Scroll(scrollTimeout)
                );
            } else {
                initialResponse = mClient.Search<T>(s => s
                    .Index(indexName)
                    .Size(scrollSize)
                    .Query(q => q
                        .QueryString(qs => qs.Query(queryString)
                            .DefaultOperator(Operator.And)
                            .Lenient()
                        )
                    )
                    .Sort(sd => sd.Descending(this.GetRecordType<T>() == "Case" ? "creation_date" : "create_time"))
                    .Scroll(scrollTimeout)
                );
            }

            // Errors are handled only when an exception message exists. A 400 status is logged as
            // a warning and execution continues; any other status throws here on the calling
            // thread.
            if(!initialResponse.IsValid
                && initialResponse.OriginalException != null
                && initialResponse.OriginalException.Message != null) {
                if(initialResponse.ServerError != null
                    && initialResponse.ServerError.Status == 400) {
                    Logger.Log(this, Level.WARN, $"GetAllDocumentsInIndex() - Unable to get all documents in index [{indexName}]. {initialResponse.OriginalException.Message}");
                } else {
                    throw new Exception(initialResponse.OriginalException.Message);
                }
            }

            #region Debug-Only Code
            // Query JSON goes to DEBUG when the EnableElasticsearchJsonQueryLogs setting is on,
            // otherwise to TRACE.
            if(Logger.ShouldLog(jaltaRen.MCC.Server.Common.Properties.Settings.Default.EnableElasticsearchJsonQueryLogs ? Level.DEBUG : Level.TRACE)) {
                Logger.Log(this, jaltaRen.MCC.Server.Common.Properties.Settings.Default.EnableElasticsearchJsonQueryLogs ? Level.DEBUG : Level.TRACE, "GetAllDocumentsInIndex() - The following JSON query request was sent to Elasticsearch:\n {0}\n", Encoding.UTF8.GetString(initialResponse.ApiCall.RequestBodyInBytes));
            }
            #endregion Debug-Only Code

            // The count uses the same index and query as the search that already ran.
            var total = GetIndexDocumentCount(indexName, queryString); //The total number of records to process.
            
            // With maxResults 500 and 1200 matches, total becomes 500. With maxResults 5000 and
            // 1200 matches, maxResults becomes 1200, so both limits agree.
            if(maxResults > 0) {
                if(total > maxResults) {
                    total = maxResults;
                } else {
                    maxResults = (int)total;
                }
            }

            float count = 0;
            bool cancelled = false;

            List<T> results = new List<T>();

            // The field is cleared at the start of each load.
            mCancelBtnPressed = false;

            //Get a reference to the progress bar.
            var progressDialog = mGrid.GetProgressBarWindow();
            progressDialog.Setup($"Processing {this.GetRecordType<T>()} Documents...", 100, OnCancelButtonClicked, showProgressBar: showProgressBar);

            //Work in a child task to avoid locking up the main GUI thread because a task wait is required before the progress bar window will open.
            var task = new Task(() => {
                if (total > 0) {
                    progressDialog.SetProgressBar_Minimum(0);
                    progressDialog.SetMaximum((int)total);

                    // Paging starts only when the first page has hits; otherwise the empty result
                    // is logged at DEBUG and the list stays empty.
                    if(initialResponse != null && initialResponse.Hits.Count > 0) {
                        var scrollResponse = initialResponse;
                        try {
                            while(true) {
                                using(var enumerator = scrollResponse.Hits.GetEnumerator()) {
                                    while(enumerator.MoveNext()) {
                                        if(count % 3000 == 0)
                                            Logger.Log(this, Level.INFO, $"GetAllDocumentsInIndex() - Processing [{count.FormatNumber()}] of [{total.FormatNumber()}]");
                                        var data = enumerator.Current.Source;
                                        T newRecord = null;
                                        // The conversion is chosen by the simple name of T. The
                                        // hit's source is cast to the matching Indexable type and
                                        // its ToRecord result is cast back to T; a cast that does
                                        // not fit throws inside the worker.
                                        if(typeof(T).Name == "MsgRecord") {
                                            var indexableMsg = (IndexableMsg)(object)data;
                                            newRecord = (T)indexableMsg.ToRecord();
                                        } else if(typeof(T).Name == "VoiceRecord") {
                                            var indexableVoice = (IndexableVoice)(object)data;
                                            newRecord = (T)indexableVoice.ToRecord();
                                        } else if(typeof(T).Name == "CaseRecord") {
                                            var indexableCase = (IndexableCase)(object)data;
                                            newRecord = (T)indexableCase.ToRecord();
                                        } else if(typeof(T).Name == "ReplyTemplateRecord") {
                                            var indexableReply = (IndexableReplyTemplate)(object)data;
                                            newRecord = (T)indexableReply.ToRecord();
                                        } else if(typeof(T).Name == "PopularityRecord") {
                                            var indexablePopularity = (IndexablePopularity)(object)data;
                                            newRecord = (T)indexablePopularity.ToRecord();
                                        } else if(typeof(T).Name == "ContactRecord") {
                                            var indexableContact = (IndexableContact)(object)data;
                                            newRecord = (T)indexableContact.ToRecord();
                                        }
                                        // This condition will typically only return true if the newRecord is null and that's because the
                                        // documenVersion conversion wasn't known/done correctly in RecordFactor.GetRecord()
                                        if(newRecord == null) {
                                            // For any T not named above, the hit's source itself
                                            // is kept, since it is already a T.
                                            newRecord = data as T;
                                        }

                                        // As in the other overload, count includes hits that
                                        // produced no record.
                                        count++;

                                        if(newRecord != null) {
                                            results.Add(newRecord);
                                        }

                                        if(cancelled || showProgressBar) {
                                            progressDialog.SetStatus1(results.Count.FormatNumber() + " out of " + total.FormatNumber() + " " + this.GetRecordType<T>() +  " record(s) have been loaded.");
                                        }

                                        newRecord = null;

                                        if(cancelled) {
                                            return;
                                        }

                                        progressDialog.Update((int)count, false);
                                        // With the progress window shown, the worker sleeps 1 ms
                                        // per hit. Without it, the worker sleeps 1 ms whenever
                                        // results.Count is a multiple of 100, which is about once
                                        // per full page of kept records.
                                        if(showProgressBar)
                                            Thread.Sleep(1);
                                        else if(results.Count % 100 == 0) 
                                            Thread.Sleep(1);
                                    }
                                }

                                // Paging stops once the kept records reach maxResults or a scroll
                                // page comes back empty. For example, maxResults 250 stops after
                                // the third page of 100, holding 300 records.
                                if(results.Count >= maxResults || scrollResponse.Hits.Count() == 0)
                                    break;
                                scrollResponse = mClient.Scroll<T>(scrollTimeout, scrollResponse.ScrollId);
                            }
                        } finally {
                            // The scroll context is cleared by its initial id in finally, so it is
                            // released on a normal end, an early return or an exception.
                            mClient.ClearScroll(new ClearScrollRequest(initialResponse.ScrollId));
                        }
                    } else {
                        Logger.Log(this, Level.DEBUG, $"GetAllDocumentsInIndex() - No results available in [{indexName}] queryString [{queryString}]");
                    }
                }
            });

            if (total > 0) {
                Logger.Log(this, Level.DEBUG, $"GetAllDocumentsInIndex() - Processing {(total).FormatNumber()} '{typeof(T).Name}' in index [{indexName}] queryString [{queryString}] maxResults [{maxResults}] ...");

                task.Start();

                if(showProgressBar) {
                    progressDialog.ShowDialog();
                }

                // The task is waited on even after the dialog closes, so the method returns only
                // when the worker has finished.
                task.Wait();
            }

            // ES ignores the size limit when you use sorting.
            // https://github.com/elastic/elasticsearch/issues/49092
            if(maxResults > 0 && results.Count > maxResults) {
                // Take keeps the first maxResults records in sorted order, so with 300 loaded and
                // maxResults 250 the last 50 are dropped.
                results = results.Take(maxResults).ToList();
            }
            Logger.Log(this, Level.DEBUG, $"GetAllDocumentsInIndex() - Returned {results.Count.FormatNumber()} results in index [{indexName}] queryString [{queryString}]");
            return results;
        }

        /// <summary>
        /// Converts a number or name indicating a failed route reason to its FailedRouteReason value.
        /// </summary>
        /// <param name="value">Number or name indicating a failed route reason.</param>
        /// <returns>The matching FailedRouteReason, or the original value if none matches.</returns>
        public object GetFailedRouteReasonStringValue(object value)
        {
            int tempIntVal;
            FailedRouteReason tempEnumVal;
            object tempTransitionEvent = null;

            // value must not be null, since ToString is called on it, and numbers, strings and
            // enum values all go through their text form. For example, 2 becomes "2", and if 2 is
            // a defined member the parsed enum member is returned. A string that is not a member
            // name is returned unchanged.
            string tempStrVal = value.ToString();

            // Attempt to lookup the enum as the following value types: int or string
            // Do not TryParse Enum as the enum value will be returned as long as the value is a number
            if (Int32.TryParse(tempStrVal, out tempIntVal))
            {
                // Because we are searching for an enum value, make sure the number we retrieved is within bounds
                if (Enum.IsDefined(typeof(FailedRouteReason), tempIntVal))
                    tempTransitionEvent = tempIntVal;
            }
            else if (Enum.TryParse(tempStrVal, out tempEnumVal))
            {
                // This Enum.TryParse overload matches names case-sensitively.
                tempTransitionEvent = tempEnumVal;
            }

            // If we were not able to convert the enum as an int or string value, 
            // return the original value
            if (tempTransitionEvent == null)
                return value;

            // Return the value from the enum
            return Enum.Parse(typeof(FailedRouteReason), tempTransitionEvent.ToString());
        }

        /// <summary>
        /// Counts matching documents, choosing the record type by a substring of the lower-cased
        /// index name in the order case, message, voice, popularity, reply, contact. The first
        /// match wins, so a name containing both "case" and "voice" is counted as CaseRecord. A
        /// null or empty name, or one matching none of these, returns 0, which makes both
        /// GetAllDocumentsInIndex overloads load nothing. The count is returned as a float.
        /// </summary>
        public float GetIndexDocumentCount(string indexName, string queryString = "") {
            float total = 0;

            if (string.IsNullOrEmpty(indexName) == false)
            {
                if (indexName.ToLower().Contains("case"))
                {
                    total = mClient.Count<CaseRecord>(cs => cs
                            .Index(indexName)
                            .Query(q => q
                                .QueryString(qs => qs.Query(CollectionUtil.IsNullOrEmpty(queryString) ? "" : queryString).DefaultOperator(Operator.And).Lenient())
                            )
                        ).Count;
                }
                else if (indexName.ToLower().Contains("message"))
                {
                    total = mClient.Count<MsgRecord>(cs => cs
                            .Index(indexName)
                            .Query(q => q
                                .QueryString(qs => qs.Query(CollectionUtil.IsNullOrEmpty(queryString) ? "" : queryString).DefaultOperator(Operator.And).Lenient())
                            )
                        ).Count;
                }
                else if (indexName.ToLower().Contains("voice"))
                {
                    total = mClient.Count<VoiceRecord>(cs => cs
                            .Index(indexName)
                            .Query(q => q
                                .QueryString(qs => qs.Query(CollectionUtil.IsNullOrEmpty(queryString) ? "" : queryString).DefaultOperator(Operator.And).Lenient())
                            )
                        ).Count;
                }
                else if (indexName.ToLower().Contains("popularity"))
                {
                    total = mClient.Count<PopularityRecord>(cs => cs
                            .Index(indexName)
                            .Query(q => q
                                .QueryString(qs => qs.Query(CollectionUtil.IsNullOrEmpty(queryString) ? "" : queryString).DefaultOperator(Operator.And).Lenient())
                            )
                        ).Count;
                }
                else if (indexName.ToLower().Contains("reply"))
                {
                    total = mClient.Count<ReplyTemplateRecord>(cs => cs
                            .Index(indexName)
                            .Query(q => q
                                .QueryString(qs => qs.Query(CollectionUtil.IsNullOrEmpty(queryString) ? "" : queryString).DefaultOperator(Operator.And).Lenient())
                            )
                        ).Count;
                }
                else if (indexName.ToLower().Contains("contact"))
                {
                    total = mClient.Count<ContactRecord>(cs => cs
                            .Index(indexName)
                            .Query(q => q
                                .QueryString(qs => qs.Query(CollectionUtil.IsNullOrEmpty(queryString) ? "" : queryString).DefaultOperator(Operator.And).Lenient())
                            )
                        ).Count;
                }
            }
            return total;
        }

        /// <summary>
        /// Counts matches for the query in the index and logs the count at INFO. Without
        /// checkContents the result is true only when the count equals take exactly, so take 1 with
        /// two matches gives false.
        /// </summary>
        public bool RecordFound<TRecord>(string indexName, string queryString, int take = 1, bool checkContents = false) where TRecord : class {
            CountResponse resp = mClient.Count<TRecord>(cs => cs
                    .Index(indexName)
                    .Query(q => q
                        .QueryString(qs => qs.Query(queryString).DefaultOperator(Operator.And).Lenient())
                    )
                );
            Logger.Log(this, Level.INFO, $"[{resp.Count}] { (resp.Count == 1 ? "Record" : "Records")} found in index [{indexName}] with queryString [{queryString}]");
            // A failed count request leaves Count at its default value, which then compares
            // against take.
            // checkContents asks only whether the index holds any match.
            return checkContents ? resp.Count > 0 : resp.Count == take;
        }

        /// <summary>
        /// Hides all columns specified in mGlobal.HiddenColumns (columns should be delimited by a ',').
        /// </summary>
        public void HideColumns() {
            // mGlobal.HiddenColumns must be non-null. Names are split on ',' without trimming, so
            // a name with a leading space is looked up with that space. A lookup that throws is
            // logged at ERROR, and the loop moves on to the next name.
            foreach(var column  in mGlobal.HiddenColumns.Split(',')) {
                DataGridViewColumn dataGridViewColumn = null;
                try {
                    dataGridViewColumn = mGrid.GetGrid().Columns[column];
                } catch(Exception ex) {
                    Logger.Log(this, Level.ERROR, $"Could not hide the column {column}. {ex}");
                }
                if (dataGridViewColumn != null) {
                    dataGridViewColumn.Visible = false;
                }
            }
        }


        #region Setup Methods
        /// <summary>
        /// Creates the main and monthly repositories.
        /// </summary>
        private void CreateSystemRepositories() {
            // A failure is logged rather than rethrown, so IsClientConnected still reports a
            // connection when repository creation fails. A failure on the main repository skips
            // the monthly one.
            try {
                ElasticsearchUtil.CreateRepository(ElasticsearchUtil.MainRepository);
                ElasticsearchUtil.CreateRepository(ElasticsearchUtil.MonthlyRepository);
            } catch (Exception ex) {
                Logger.Log(this, Level.ERROR, $"CreateSystemRepositories() - Failed to create system repositories. {ex.Message}");
            }
            
        }

        /// <summary>
        /// Sets up the logger for console and file logging.
        /// </summary>
        private void SetupLogging() {
            // If setup in the configured logs directory throws, logging is set up in the directory
            // of the assembly that contains FrmMain; an exception from that second attempt
            // propagates.
            try {
                Logger.Detailed.SetupStandardLogging($@"{Common.LogsDir}", Level.INFO);
            } catch (Exception) {
                string directory = new FileInfo(Assembly.GetAssembly(typeof(FrmMain)).Location).DirectoryName;                
                Logger.Detailed.SetupStandardLogging($@"{directory}", Level.INFO);
            }
        }

        /// <summary>
        /// The connection loop runs on a pool thread, and every control change is sent to the UI
        /// thread through Invoke. The lines after Task.Run do not wait for the connection: key
        /// preview, the closing handler and the search storage path are set right away.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e) {
    
            try {
                Task.Run(() =>
                {
                    const int maxRetry = 10;
                    int attempt = 1;

                    Application.DoEvents();

                    // Progress is attempt as a percentage of maxRetry, so attempt 1 shows 10 and
                    // attempt 4 shows 40.
                    var progress = (((decimal)attempt) / ((decimal)maxRetry) * 100);
                    Logger.Log(this, Level.DEBUG, "Connecting to Elasticsearch... attempt {0} of {1}", attempt, maxRetry);
                    this.Invoke((Action)delegate () { this.progressBar1.Value = (int)progress; });
                    this.Invoke((Action)delegate () { this.label1.Text = String.Format("Connecting to Elasticsearch ({0})... attempt {1} of {2}...", ElasticsearchSettings.ElasticsearchLocalEndpoint, attempt, maxRetry); });


                    // Each check calls IsClientConnected, which builds a new client. The loop ends
                    // on success, when attempt reaches maxRetry, or as soon as an unsupported
                    // version has been flagged.
                    while (!IsClientConnected() && attempt < maxRetry && !mUnsupportedElasticVersion) {

                        attempt++;
                        progress = (((decimal)attempt) / ((decimal)maxRetry) * 100);
                        Logger.Log(this, Level.DEBUG, "Connecting to Elasticsearch... attempt {0} of {1}", attempt, maxRetry);
                        this.Invoke((Action)delegate () { this.progressBar1.Value = (int)progress; });
                        this.Invoke((Action)delegate () { this.label1.Text = String.Format("Connecting to Elasticsearch ({0})... attempt {1} of {2}...", ElasticsearchSettings.ElasticsearchLocalEndpoint, attempt, maxRetry); });
                    }

                    // The unsupported-version case is tested first, since that flag can also stop
                    // the loop before attempt reaches maxRetry.
                    if (mUnsupportedElasticVersion)
                    {
                        Logger.Log(this, Level.ERROR, "Attempted to connect to an unsupported Elasticsearch version.");
                        this.Invoke((Action)delegate () { this.label1.Text = String.Format("Unable to connect to Elasticsearch ({0}) because this version is unsupported.", ElasticsearchSettings.ElasticsearchLocalEndpoint); });
                        this.Invoke((Action)delegate () { this.label1.ForeColor = System.Drawing.Color.Red; });
                    }
                    else if (attempt == maxRetry)
                    {
                        // attempt equal to maxRetry is reported as a failure to connect.
                        Logger.Log(this, Level.ERROR, "Unable to connect to Elasticsearch, make sure the service is started.");
                        this.Invoke((Action)delegate () { this.label1.Text = String.Format("Unable to connect to Elasticsearch ({0})", ElasticsearchSettings.ElasticsearchLocalEndpoint); });
                        this.Invoke((Action)delegate () { this.label1.ForeColor = System.Drawing.Color.Red; });
                    }
                    else
                    {
                        // On success the status label is cleared and the six record-type buttons
                        // are shown; each leads to StartGridClick.
                        this.Invoke((Action)delegate () { this.label1.Text = ""; });
                        this.Invoke((Action)delegate () { label1.Location = new Point(0, 0); });
                        this.Invoke((Action)delegate () { MultimediaBtn.Visible = true; });
                        this.Invoke((Action)delegate () { VoiceBtn.Visible = true; });
                        this.Invoke((Action)delegate () { CaseBtn.Visible = true; });
                        this.Invoke((Action)delegate () { PopularityBtn.Visible = true; });
                        this.Invoke((Action)delegate () { ReplyTemplateBtn.Visible = true; });
                        this.Invoke((Action)delegate () { ContactBtn.Visible = true; });
                    }

                    // The progress bar is hidden in every outcome.
                    this.Invoke((Action)delegate () { this.progressBar1.Visible = false; });
                    this.Invoke((Action)delegate () { this.progressBar1.Location = new Point(0, 0); });
                });

                KeyPreview = true;
                FormClosing += FrmMainFormClosing;
                mSearchStoragePath = GetSearchStoragePath();
            }
            catch {
                // This catch covers starting the task and the setup lines after it; exceptions
                // thrown inside the task do not reach it.
                MessageBox.Show(@"Cannot connect to Elasticsearch.");
                Close();
            }
        }
        /// <summary>
        /// Returns true once a client has been created, and replaces mClient on each successful
        /// creation. ZenvafenSystemException marks the version as unsupported, which ends the retry
        /// loop in FrmMain_Load. Any other exception returns false, so another attempt is made.
        /// </summary>
        private bool IsClientConnected() {
            bool isConnected = false;
            try {
                mClient = Util.CreateElasticsearchClient(1, true);
                    isConnected = true;

                // Repositories are created only after a client exists; because
                // CreateSystemRepositories catches its own failures, it does not change the return
                // value.
                CreateSystemRepositories();
            }
            catch(ZenvafenSystemException) {
                // The version of Elasticsearch we're connecting to is unsupported.
                mUnsupportedElasticVersion = true;
            }
            catch {
            }
            return isConnected;
        }

        /// <summary>
        /// Opens a grid for multimedia.
        /// </summary>
        /// <param name="sender">Object's whose events are handled (in this case it is the Multimedia button).</param>
        /// <param name="e">EventArgs that does not contain event data.</param>
        private void MultimediaOnClick(object sender, EventArgs e) {
            StartGridClick(GridType.Multimedia);
        }

        /// <summary>
        /// Opens a grid for Voice.
        /// </summary>
        /// <param name="sender">Object's whose events are handled (in this case it is the Voice button).</param>
        /// <param name="e">EventArgs that does not contain event data.</param>
        private void OnVoiceBtnClick(object sender, EventArgs e) {
            StartGridClick(GridType.Voice);
        }

        /// <summary>
        /// Opens a grid for Contact.
        /// </summary>
        /// <param name="sender">Object's whose events are handled (in this case it is the Contact button).</param>
        /// <param name="e">EventArgs that does not contain event data.</param>
        private void OnContactClick(object sender, EventArgs e) {
            StartGridClick(GridType.Contact);
        }

        /// <summary>
        /// Opens a grid for Case.
        /// </summary>
        /// <param name="sender">Object's whose events are handled (in this case it is the Case button).</param>
        /// <param name="e">EventArgs that does not contain event data.</param>
        private void OnCaseBtnClick(object sender, EventArgs e) {
            StartGridClick(GridType.Case);
        }

        /// <summary>
        /// Opens a grid for reply templates.
        /// </summary>
        private void OnReplyTemplateBtnClick(object sender, EventArgs e) {
            StartGridClick(GridType.ReplyTemplate);
        }

        /// <summary>
        /// Opens a grid for popularity records.
        /// </summary>
        private void PopularityBtnClick(object sender, EventArgs e)
        {
            StartGridClick(GridType.Popularity);
        }

        /// <summary>
        /// This is an extracted set of code to be used by multiple buttons (since they share a similar OnClick() function).
        /// </summary>
        /// <param name="desiredGridType">The GridType value passed in to specify which grid is being setup.</param>
        private void StartGridClick(GridType desiredGridType) {            
            // Every call creates new instances of the eight helper forms, replacing those held in
            // the fields, before RegisterAdvancedFormEvents runs. The grid for the chosen type is
            // set up after all controls on the form are hidden. The six index controllers and the
            // proxy are then built over the current mClient, the client from the last successful
            // connection attempt. BackgroundRefresh runs last, after the controllers exist.
            mIndexManagementForm = new FormIndexManagement();
            mSnapshotManagementForm = new FormSnapshotManagement();
            mDocumentCleanupForm = new FormDocumentCleanup();
            mCleanupWizard = new FormCleanupWizard();
            mEmailMsgStorageWizard = new FormEmailMsgStorageWizard();
            mIndexArchiveWizard = new FormIndexArchiveWizard();
            mSelectDateForm = new FormSelectDate();
            mSettingsForm = new FormSettings();

            RegisterAdvancedFormEvents();

            HideOrShowAllControlsOnForm(this, false);
            GridSetup(desiredGridType);

            SearchVariableSetup();
            Application.DoEvents();

            CaseIndexController = new CaseIndexController(mClient);
            MessageIndexController = new MessageIndexController(mClient);
            PopularityIndexController = new PopularityIndexController(mClient);
            VoiceIndexController = new VoiceIndexController(mClient);
            ContactIndexController = new ContactIndexController(mClient);
            ReplyTemplateIndexController = new ReplyTemplateIndexController(mClient);
            eproxy = new ElasticsearchProxy(mClient);

            KeyDown += FrmMainKeyDown;

            BackgroundRefresh();
        }
        #endregion Setup Methods
    }
}
