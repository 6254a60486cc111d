/*
 * Wraps a NEST Elasticsearch client to keep one index template in place and to index, read,
 * update, delete and verify records of one record type in named indices. Every server call goes
 * through ExecuteOperationWithShardCorruptionControl, passed the index it touches or an empty
 * string for template and bulk calls. A response that is not valid becomes an exception carrying
 * the server error text, which is logged and rethrown. The template is written at construction, or
 * once a lazy client connects, and the shard counts last written are kept for GetTemplateSettings.
 */
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Models;
using Nest;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
    /// <summary>
    /// Base for per-record-type index clients. Subclasses supply the template body, the shard
    /// counts and how one property is read from a get response. TPropertyName is a struct enum-like
    /// key whose lowercase string form names the stored field.
    /// </summary>
    internal abstract class IndexClientBase<TIndexRecord, TPropertyName> : IndexMaintenanceClient, IIndexCRUDClient<TIndexRecord, TPropertyName>
        where TIndexRecord : Models.IndexRecord.IndexRecordBase<TPropertyName>
        where TPropertyName : struct, IConvertible
    {
        /// <summary>
        /// Only used to swap this prefix for the mock prefix inside the template pattern.
        /// </summary>
        private const string IndexPrefix = "elderix_";
        /// <summary>
        /// Prepended to the template name, and substituted for the regular prefix in the pattern,
        /// when the client runs in mock mode.
        /// </summary>
        protected const string MockIndexPrefix = "mock_";

        /// <summary>
        /// Shard counts from the last successful template upsert. Both stay 0 until one succeeds,
        /// so GetTemplateSettings reports 0/0 before then.
        /// </summary>
        private int mPrimaryShardCount;
        private int mReplicaShardCount;

        protected abstract int PrimaryShardCountSetting { get; }
        protected abstract int ReplicaShardCountSetting { get; }
        protected abstract string DefaultTemplateName { get; }
        protected abstract string DefaultTemplatePattern { get; }

        /// <summary>
        /// Called once per requested property by the stored-fields ReadRecord. A
        /// NullReferenceException thrown here is read as "field absent" and becomes an empty
        /// string.
        /// </summary>
        protected abstract string GetPropertyValue(TPropertyName propertyName, IGetResponse<TIndexRecord> response);

        /// <summary>
        /// Receives the NEST descriptor and must return it configured. UpsertTemplate then appends
        /// Create(false), so an existing template is overwritten rather than rejected.
        /// </summary>
        protected abstract PutIndexTemplateV2Descriptor GetTemplateDescriptor(PutIndexTemplateV2Descriptor td, int primaryShardCount, int replicaShardCount);

        #region Properties
        protected string RecordType { get { return typeof(TIndexRecord).Name.ToLower(); } }

        /// <summary>
        /// Controls only logging. When true, missing-record errors from update, delete and get are
        /// rethrown without an Error log entry.
        /// </summary>
        protected virtual bool IsRollingIndex { get { return true; } }

        private string TemplateName
        {
            get
            {
                // In mock mode the name gets the mock prefix in front. For example, a default name
                // "x" becomes "mock_x".
                return IsMock ? DefaultTemplateName.Insert(0, MockIndexPrefix) : DefaultTemplateName;
            }
        }

        protected virtual string TemplatePattern
        {
            get
            {
                // Unlike the name, the pattern has the regular prefix replaced rather than
                // prefixed, so mock templates match only the mock-prefixed indices.
                return IsMock ? DefaultTemplatePattern.Replace(IndexPrefix, MockIndexPrefix) : DefaultTemplatePattern;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Both constructors call UpsertTemplate from the base constructor. The overriding template
        /// and shard-count members therefore run before any derived constructor body and must not
        /// depend on state set there.
        /// </summary>
        protected IndexClientBase(ILazyElasticClient lazyClient, bool isMock) : base(lazyClient, isMock)
        {
            // With no client yet, the template write is deferred to the ClientConnected event. The
            // handler stores the connected client in Client first, because UpsertTemplate uses
            // Client.
            if (Client != null)
            {
                UpsertTemplate();
            }
            else
            {
                lazyClient.ClientConnected += (sender, e) =>
                {
                    var client = sender as ILazyElasticClient;
                    if (client != null)
                    {
                        Client = client.DralelioElasticClient;
                        UpsertTemplate();
                    }
                };
            }
        }

        protected IndexClientBase(IDralelioElasticClient client, bool isMock) : base(client, isMock)
        {
            UpsertTemplate();
        }

        #endregion Constructor

        #region IIndexMaintenanceClient Implementation

        /// <summary>
        /// The existence check only decides the wording of the log messages, "Creating" or
        /// "Updating". The same PutTemplateV2 request is sent in both cases.
        /// </summary>
        public void UpsertTemplate(int primaryShardCount, int replicaShardCount)
        {
            try
            {
                var response = ExecuteOperationWithShardCorruptionControl(() =>
                    Client.Indices.TemplateExists(TemplateName), string.Empty);
                // A failed existence call aborts before any write. The throw is caught below,
                // logged at Error and rethrown to the caller, including the constructor.
                if (response.ApiCall != null && response.ApiCall.Success)
                {
                    Logger.Log(this, Level.Info, "{0} template '{1}' in Elasticsearch with primary shard count {2} and replica shard count {3} now...", response.Exists ? "Updating" : "Creating",
                        TemplateName, primaryShardCount, replicaShardCount);
                }
                else
                {
                    throw new Exception(response.ServerError != null ? ((global::System.Object)response.ServerError.Error).ToString() : "Unknown error");
                }

                // Create(false) lets the put replace a template of the same name, which is what
                // makes this an upsert.
                var putResponse = ExecuteOperationWithShardCorruptionControl(() =>
                    Client.Indices.PutTemplateV2(TemplateName, td => GetTemplateDescriptor(td, primaryShardCount, replicaShardCount).Create(false)), string.Empty);

                if (!putResponse.IsValid)
                {
                    Logger.Log(this, Level.Warn, "Error {0} template '{1}' of pattern {2} in Elasticsearch",
                                  response.Exists ? "updating" : "creating", TemplateName, TemplatePattern);
                    throw new Exception(putResponse.ServerError != null ? ((global::System.Object)putResponse.ServerError.Error).ToString() : "Unknown error");
                }
                // The stored counts change only after the put has succeeded, so a failed upsert
                // leaves the previous values in place.
                mPrimaryShardCount = primaryShardCount;
                mReplicaShardCount = replicaShardCount;
                Logger.Log(this, Level.Info, "Template '{0}' successfully {1} in Elasticsearch with primary shard count {2} and replica shard count {3}",
                             TemplateName, response.Exists ? "updated" : "created", primaryShardCount, replicaShardCount);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured while attempting to upsert template '{0}'. Exception message: {1}", TemplateName, ex.Message);
                throw;
            }
        }

        public TemplateSettings GetTemplateSettings()
        {
            return new TemplateSettings(mPrimaryShardCount, mReplicaShardCount);
        }

        /// <summary>
        /// Exposes the base class shard-repair routine for one index and returns its count
        /// unchanged.
        /// </summary>
        public int FixShardCorruption(string indexName)
        {
            return FixPotentialShardCorruption(indexName);
        }

        #endregion IIndexMaintenanceClient Implementation

        #region IIndexCRUDClient Implementation

        /// <summary>
        /// Client.Index writes the whole document under its id and replaces any document already
        /// stored there. Result.Created against any other result only changes the log message.
        /// </summary>
        public void InsertRecord(TIndexRecord record, string indexName)
        {
            try
            {
                var response = ExecuteOperationWithShardCorruptionControl(() =>
                    Client.Index(record, id => id.Index(indexName)), indexName);

                if (!response.IsValid)
                {
                    throw new Exception(response.ServerError != null ? ((global::System.Object)response.ServerError.Error).ToString() : "Unknown error");
                }

                // The log wording depends only on whether the server reports the record as newly
                // created; the request is not changed by it.
                Logger.Log(this, Level.Info, response.Result == Result.Created
                                  ? "Record '{0}' indexed successfully in index '{1}'"
                                  : "Record '{0}' already indexed in '{1}'; it got re-indexed (overwritten) successfully",
                              record.Id, indexName);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured while indexing record '{0}' in index '{1}', exception: {2}", record.Id, indexName, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// A version conflict is retried up to 5 more times, with 100 ms between tries, for at most
        /// 6 attempts. Each request also asks the server for one retry on conflict through
        /// RetryOnConflict(1).
        /// </summary>
        public void UpdateRecord(TIndexRecord record, string indexName)
        {
            Action updateAction = () =>
            {
                try
                {
                    var response = ExecuteOperationWithShardCorruptionControl(() =>
                        Client.Update(new DocumentPath<TIndexRecord>(record.Id),
                                    u => u.Index(indexName)
                                          .Doc(record)
                                          .RetryOnConflict(1)), indexName);

                    if (response.IsValid)
                    {
                        Logger.Log(this, Level.Info, "Successfully updated record '{0}' in index '{1}'", record.Id, indexName);
                    }
                    else
                    {
                        // A document_missing_exception becomes MissingRecordException. Callers can
                        // tell a missing record apart from other failures, and it is not retried
                        // below unless its message mentions a version conflict.
                        if (response.ServerError != null && response.ServerError.Error.Type == "document_missing_exception")
                        {
                            throw new MissingRecordException(record.Id, response.ServerError.Error.ToString());
                        }
                        else
                        {
                            // A version-conflict reply ends up here. Its message text is what the
                            // retry loop below inspects.
                            throw new Exception(response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
                        }
                    }
                }
                catch (MissingRecordException ex)
                {
                    if (!IsRollingIndex)
                    {
                        Logger.Log(this, Level.Error, "MissingRecordException occured while updating record '{0}' in index '{1}', exception: {2}", record.Id, indexName, ex.Message);
                    }
                    throw;
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "Exception occured while updating record '{0}' in index '{1}', exception: {2}", record.Id, indexName, ex.Message);
                    throw;
                }
            };

            // The retry decision depends only on the exception message containing "version
            // conflict", compared case-insensitively. Any other exception, or a sixth conflict, is
            // logged and rethrown.
            const int maxRetryCount = 5;
            bool retry;
            var retryCount = 0;
            do
            {
                try
                {
                    updateAction();
                    retry = false;
                }
                catch (Exception ex)
                {
                    // Trace: the first conflict has retryCount 0, so it retries and becomes
                    // attempt 2. After the fifth retry retryCount is 5, so the next conflict fails
                    // with "after 5 retries".
                    if (ex.Message.ToLower().Contains("version conflict") && retryCount < maxRetryCount)
                    {
                        retry = true;
                        retryCount++;
                        Logger.Log(this, Level.Warn, "Retrying update of record '{0}' in index '{1}' due to version conflict exception. Retry attempt {2} of {3}", record.Id, indexName, retryCount, maxRetryCount);
                        Thread.Sleep(100);
                    }
                    else
                    {
                        Logger.Log(this, Level.Error, "Failed to update record '{0}' in index '{1}' after {2} retries", record.Id, indexName, retryCount);
                        throw;
                    }
                }
            } while (retry);
        }

        /// <summary>
        /// DocAsUpsert sends the record as a partial document. An existing document is merged with
        /// it, and a missing one is created from it.
        /// </summary>
        public void UpsertRecord(TIndexRecord record, string indexName)
        {
            try
            {
                var response = ExecuteOperationWithShardCorruptionControl(() =>
                    Client.Update<TIndexRecord>(record.Id, u => u.Upsert(record).Index(indexName).Doc(record).DocAsUpsert()), indexName);

                if (response.IsValid)
                {
                    Logger.Log(this, Level.Info, "Successfully upserted record '{0}' in index '{1}'", record.Id, indexName);
                }
                else
                {
                    throw new Exception(response.ServerError != null ? ((global::System.Object)response.ServerError.Error).ToString() : "Unknown error");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured while upserting record '{0}' in index '{1}', Exception: {2}", (global::System.Object)record.Id, (global::System.Object)indexName, (global::System.Object)ex.Message);
                throw;
            }
        }

        public void DeleteRecord(string recordId, string indexName)
        {
            try
            {
                var response = ExecuteOperationWithShardCorruptionControl(() =>
                    Client.Delete<TIndexRecord>(new DocumentPath<TIndexRecord>(recordId), d => d.Index(indexName)), indexName);

                // Not-found is tested before IsValid so that a missing record raises
                // MissingRecordException rather than the generic error. The message uses the index
                // name the server reports.
                if (response.Result == Result.NotFound)
                {
                    throw new MissingRecordException(recordId, string.Format("Record {0} not found in index {1}", recordId, response.Index));
                }

                if (!response.IsValid)
                {
                    throw new Exception(response.ServerError != null ? ((global::System.Object)response.ServerError.Error).ToString() : "Unknown error");
                }
                Logger.Log(this, Level.Info, "Successfully deleted record '{0}' in index '{1}'", recordId, indexName);
            }
            catch (MissingRecordException ex)
            {
                if (!IsRollingIndex)
                {
                    Logger.Log(this, Level.Error, "MissingRecordException occured '{0}' while deleting record '{1}' in index '{2}'", ex.Message, recordId, indexName);
                }
                throw;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured '{0}' while deleting record '{1}' in index '{2}'", ex.Message, recordId, indexName);
                throw;
            }
        }

        /// <summary>
        /// recordInfo maps each record id to the index that holds it. failedRecordIds comes back as
        /// a list of ids to retry when the method returns, and as every id passed in when it
        /// throws.
        /// </summary>
        public void DeleteRecords(Dictionary<string, string> recordInfo, out List<string> failedRecordIds)
        {
            failedRecordIds = null;
            var failedRecordIdsTemp = new List<string>();
            // These loggers shorten lists of more than 10 ids to "first [...] last". Twelve ids
            // a..l are logged as "12 records (a [...] l)", while ten or fewer are joined with
            // commas.
            Action<IEnumerable<string>> logDeletionSuccess = recordIds =>
                Logger.Log(this, Level.Info, "Successfully deleted {0} records ({1})", recordIds.Count(), recordIds.Count() > 10 ? string.Format("{0} [...] {1}", recordIds.First(), recordIds.Last()) : string.Join(", ", recordIds));

            Action<IEnumerable<string>> logDeletionFailure = recordIds =>
                Logger.Log(this, Level.Error, "Bulk delete failure while deleting {0} records ({1})", recordIds.Count(), recordIds.Count() > 10 ? string.Format("{0} [..] {1}", recordIds.First(), recordIds.Last()) : string.Join(", ", recordIds));

            Action<Exception> logError = e =>
                Logger.Log(this, Level.Error, "{0} occurred '{1}' while deleting {2} records ({3})", e.GetType().Name, e.Message, recordInfo.Count, recordInfo.Count > 10 ? string.Format("{0} [..] {1}", recordInfo.First().Key, recordInfo.Last().Key) : string.Join(", ", recordInfo.Keys));

            BulkResponse response;
            try
            {
                // A single bulk request deletes every id from its own index, so one call can span
                // several indices.
                response = ExecuteOperationWithShardCorruptionControl(() =>
                    Client.Bulk(bd => bd.DeleteMany(recordInfo.Keys, (bdd, id) => bdd.Index(recordInfo[id]).Id(id))), string.Empty);

                // If there are errors in bulk delete, then retry for records failing on 429 (rate limit exceeded)
                // Retry up to 8 times, doubling the wait before each retry (1 + 2 + 4 + ... + 128 = ~255 (+ operational overhead) seconds)
                // If records are still failing with 429 after this many retries, log all of the records that did and did not fail
                // and return the failing ones
                if (!response.IsValid)
                {
                    // Only the status of the first failed item is checked. The retry path is
                    // chosen when that item was rejected with 429, and any other first error goes
                    // to the throw below.
                    if (response.ItemsWithErrors != null && response.ItemsWithErrors.FirstOrDefault() != null && response.ItemsWithErrors.First().Status == 429)
                    {
                        const int maxRetries = 8;
                        var retries = 0;
                        // The wait is doubled before the first sleep, so it goes 1000, 2000 …
                        // 128000 ms over the 8 rounds.
                        var retryWaitMilliseconds = 500;

                        do
                        {
                            retries++;
                            retryWaitMilliseconds *= 2; // 1, 2, 4, 8, 16, 32, 64, 128 seconds

                            // Items that succeeded in the previous round are logged as deleted
                            // before the wait.
                            logDeletionSuccess(response.Items.Where(i => i.IsValid).ToDictionary(r => r.Id, s => s.Index).Keys);
                            Logger.Log(Level.Warn, "Bulk delete queue full, wait for {0} {1} and retry...", retryWaitMilliseconds / 1000, retryWaitMilliseconds == 1000 ? "second" : "seconds");
                            Thread.Sleep(retryWaitMilliseconds);

                            // Only items that failed with 429 are resent; items that failed for
                            // any other reason in this round are dropped from the retry and are
                            // reported as failed.
                            var retryItemsDictionary = response.ItemsWithErrors.Where(i => i.Status == 429).ToDictionary(r => r.Id, s => s.Index);
                            failedRecordIdsTemp.AddRange(response.ItemsWithErrors.Where(i => i.Status != 429).Select(s => s.Id));

                            logDeletionFailure(retryItemsDictionary.Keys);

                            // The retry request contains only the 429 items, each sent again to
                            // the index it failed in.
                            response = ExecuteOperationWithShardCorruptionControl(() =>
                                Client.Bulk(bd => bd.DeleteMany(retryItemsDictionary.Keys, (bdd, id) => bdd.Index(retryItemsDictionary[id]).Id(id))), string.Empty);
                        }
                        while (!response.IsValid && retries < maxRetries);

                        if (!response.IsValid)
                        {
                            failedRecordIds = new List<string>();
                            failedRecordIds.AddRange(failedRecordIdsTemp);
                            // The final failed list joins the non-429 failures gathered in every
                            // round with all items still in error after the last attempt.
                            failedRecordIds.AddRange(response.ItemsWithErrors.Select(s => s.Id).ToList());

                            // Considering for valid records to be handled correctly by FTS as a success because bulk delete is only valid for deletes with missing records.
                            logDeletionSuccess(response.Items.Where(i => i.IsValid).ToDictionary(r => r.Id, s => s.Index).Keys);
                            logDeletionFailure(response.Items.Where(i => i.Status == 429).ToDictionary(r => r.Id, s => s.Index).Keys);

                            // On this path failedRecordIds holds the ids that failed in earlier
                            // rounds plus those still failing after the last retry, not every id
                            // that was passed in.
                            return;
                        }

                        // The retries ended with a valid response. Only non-429 failures from
                        // earlier rounds are reported, and the list can be empty.
                        logDeletionSuccess(response.Items.Where(i => i.IsValid).ToDictionary(r => r.Id, s => s.Index).Keys);
                        failedRecordIds = failedRecordIdsTemp;
                        return;
                    }

                    // This throw is inside the try, so the catch below logs it and marks every
                    // input id as failed. The message prefers the server error, then the first
                    // item error.
                    throw new Exception(response.ServerError != null ? ((global::System.Object)response.ServerError.Error).ToString() : response.ItemsWithErrors != null && response.ItemsWithErrors.FirstOrDefault() != null ? ((global::System.Object)response.ItemsWithErrors.First().Error).ToString() : "Unknown error");
                }
            }
            catch (Exception e)
            {
                logError(e);

                // Any failure, including one from the retry path, reports the whole input as
                // failed before rethrowing.
                failedRecordIds = new List<string>();
                failedRecordIds.AddRange(recordInfo.Keys);
                throw;
            }

            var responseItems = response.Items.Cast<BulkDeleteResponseItem>().ToArray();

            // Reached only when the first bulk response was valid. A delete whose item result is
            // "not_found" still counts as failed, because the record was not there to remove.
            if (!response.Errors && responseItems.All(r => r.IsValid && r.Result != "not_found"))
            {
                logDeletionSuccess(recordInfo.Keys);
                return;
            }

            if (responseItems.Any(r => r.IsValid && r.Result != "not_found"))
            {
                // log success
                logDeletionSuccess(responseItems.Where(r => r.IsValid && r.Result != "not_found").Select(r => r.Id));
            }

            // Grouping because same error message will suffice for all the records that failed to delete due to missing.

            responseItems.Where(r => r.IsValid && r.Result == "not_found").ToArray().GroupBy(r => r.Index).ForEach(notFoundResponse =>
            {
                Logger.Log(this, Level.Error, "Failed to delete {0} records ({1}) because they do not exist in index {2}", notFoundResponse.Count(), notFoundResponse.Count() > 10 ? string.Format("{0} [...] {1}", notFoundResponse.First().Id, notFoundResponse.Last().Id) : string.Join(", ", notFoundResponse.Select(r => r.Id)), notFoundResponse.Key);

                failedRecordIdsTemp.AddRange(notFoundResponse.Select(r => r.Id));
            });

            // Grouping because similar errors, although record specific, will be presented in the same log message.
            response.ItemsWithErrors.GroupBy(r => r.Error).ForEach(errorResponse =>
            {
                Logger.Log(this, Level.Error, "Failed to delete {0} records ({1}) due to error {2}", errorResponse.Count(), errorResponse.Count() > 10 ? string.Format("{0} [...] {1}", errorResponse.First().Id, errorResponse.Last().Id) : string.Join(", ", errorResponse.Select(r => r.Id)), errorResponse.Key);
            });

            // Populating failed Ids to return for retry.
            response.ItemsWithErrors.Where(r => !failedRecordIdsTemp.Contains(r.Id)).ForEach(r => failedRecordIdsTemp.Add(r.Id));

            failedRecordIds = failedRecordIdsTemp;
        }

        public TIndexRecord ReadRecord(string recordId, string indexName)
        {
            try
            {
                // This overload returns the whole _source document.
                var response = ExecuteOperationWithShardCorruptionControl(() =>
                    Client.Get<TIndexRecord>(new GetRequest(indexName, recordId)), indexName);
                // A not-found (404) reply raises MissingRecordException; other server errors,
                // which also report Found as false, fall through to the generic error below.
                if (!response.Found && response.ApiCall?.HttpStatusCode == 404)
                {
                    throw new MissingRecordException(recordId, string.Format("Record {0} not found in index {1}", recordId, indexName));
                }
                if (response.IsValid && response.Found)
                {
                    return response.Source;
                }
                throw new Exception(response.ServerError != null ? ((global::System.Object)response.ServerError.Error).ToString() : "Unknown error");
            }
            catch (MissingRecordException ex)
            {
                if (!IsRollingIndex)
                {
                    Logger.Log(this, Level.Error, "MissingRecordException occured '{0}' while getting record '{1}' from index '{2}'", ex.Message, recordId, indexName);
                }
                throw;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured '{0}' while getting record '{1}' from index '{2}'", ex.Message, recordId, indexName);
                throw;
            }
        }

        /// <summary>
        /// Requests only the named properties as stored fields and returns one entry per name. A
        /// field absent from the response maps to an empty string.
        /// </summary>
        public virtual Dictionary<TPropertyName, string> ReadRecord(string recordId, string indexName, IEnumerable<TPropertyName> propertyNames)
        {
            // The sequence is materialised once because it is enumerated twice, for the request
            // and for the result loop.
            var propertyNamesList = propertyNames as IList<TPropertyName> ?? propertyNames.ToList();
            // Stored field names are sent in lowercase form, so the subclass reader must look them
            // up in the same form.
            var request = new GetRequest(indexName, recordId) { StoredFields = propertyNamesList.Select(p => p.ToLowerCaseString()).ToArray() };

            var response = ExecuteOperationWithShardCorruptionControl(() => Client.Get<TIndexRecord>(request), indexName);

            // Unlike the other ReadRecord, failures here are thrown without being logged.
            if (!response.Found && response.ApiCall?.HttpStatusCode == 404)
            {
                throw new MissingRecordException(recordId, string.Format("Record {0} not found in index {1}", recordId, indexName));
            }
            if (!response.IsValid)
            {
                throw new Exception(response.ServerError != null ? ((global::System.Object)response.ServerError.Error).ToString() : "Unknown error");
            }

            // Duplicate property names make Dictionary.Add throw ArgumentException, which the
            // NullReferenceException handler does not catch.
            var dict = new Dictionary<TPropertyName, string>();
            foreach (var property in propertyNamesList)
            {
                try
                {
                    dict.Add(property, GetPropertyValue(property, response));
                }
                catch (NullReferenceException)
                {
                    Logger.Log(this, Level.Trace, "Cannot get field '{0}' of record '{1}'; it does not exist in index '{2}'", property, recordId, indexName);
                    dict.Add(property, String.Empty);
                }
            }
            return dict;
        }

        /// <summary>
        /// Confirms an update by searching for the record and comparing one chosen property with
        /// the expected record. A null expected value never confirms, and any mismatch or missing
        /// hit throws.
        /// </summary>
        public void CommitUpdate(string recordId, string indexName, TIndexRecord originalRecord, TPropertyName propertyNameToVerify)
        {
            try
            {
                var response = CommitQueryResponse(recordId, indexName);
                if (response.IsValid)
                {
                    var record = response.Documents.FirstOrDefault();
                    // The property values are compared with Equals. The same value held in
                    // different types, such as a boxed int and a long, would not match.
                    if (record != null && record.Id == recordId && originalRecord.GetPropertyValue(propertyNameToVerify) != null && originalRecord.GetPropertyValue(propertyNameToVerify).Equals(record.GetPropertyValue(propertyNameToVerify)))
                    {
                        return;
                    }
                }
                throw new Exception(response.ServerError != null ? response.ServerError.Error.ToString() : "Commit update failed");
            }
            catch (Exception ex)
            {
                // Commit checks log only at Trace level before rethrowing.
                Logger.Log(this, Level.Trace, "Exception occured '{0}' while querying commit of record '{1}' in index '{2}'", ex.Message, recordId, indexName);
                throw;
            }
        }

        /// <summary>
        /// Returns the server's Exists flag. Exceptions from the call are logged at Error and
        /// rethrown.
        /// </summary>
        public bool RecordExists(string recordId, string indexName)
        {
            try
            {
                var response = ExecuteOperationWithShardCorruptionControl(() =>
                    Client.DocumentExists(new DocumentExistsRequest(indexName, recordId)), indexName);
                return response.Exists;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured '{0}' while trying to find record '{1}' in index '{2}'", ex.Message, recordId, indexName);
                throw;
            }
        }

        /// <summary>
        /// Confirms an insert once a search hit with the same id is returned. No hit, or a
        /// different id, throws "Commit insert failed".
        /// </summary>
        public void CommitInsert(string recordId, string indexName)
        {
            try
            {
                var response = CommitQueryResponse(recordId, indexName);
                if (response.IsValid)
                {
                    var record = response.Documents.FirstOrDefault();
                    if (record != null && record.Id == recordId)
                    {
                        return;
                    }
                }
                throw new Exception(response.ServerError != null ? response.ServerError.Error.ToString() : "Commit insert failed");
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Trace, "Exception occured '{0}' while querying commit of record '{1}' in index '{2}'", ex.Message, recordId, indexName);
                throw;
            }
        }

        /// <summary>
        /// Confirms a delete when a valid search returns no documents. A failed search throws
        /// rather than counting as deleted.
        /// </summary>
        public void CommitDelete(string recordId, string indexName)
        {
            try
            {
                var response = CommitQueryResponse(recordId, indexName);
                if (response.IsValid && !response.Documents.Any())
                {
                    return;
                }
                throw new Exception(response.ServerError != null ? response.ServerError.Error.ToString() : "Commit delete failed");
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Trace, "Exception occured '{0}' while querying deletion of record '{1}' in index '{2}'", ex.Message, recordId, indexName);
                throw;
            }
        }

        #endregion IIndexCRUDClient Implementation

        #region Protected Methods

        /// <summary>
        /// Reads a value from the response _source, using the property name exactly as the enum
        /// renders it. With no _source it returns an empty string.
        /// </summary>
        protected string GetSourcePropertyValue(TPropertyName propertyName, GetResponse<TIndexRecord> response, PropertyInfo propertyInfo)
        {
            if (response.Source == null) return string.Empty;
            var fieldName = propertyName.ToString();
            // The type checks run in order: int?, bool?, DateTime?, Guid?, then string. Any other
            // property type is logged as an invalid field and yields an empty string.
            if (propertyInfo.IsNullableInt()) // int?
            {
                return response.GetSourceIntPropertyValue(fieldName);
            }
            else if (propertyInfo.IsNullableBool()) // empty or bool?
            {
                return response.GetSourceBoolPropertyValue(fieldName);
            }
            else if (propertyInfo.IsNullableDateTime()) // empty or DateTime?
            {
                return response.GetSourceDateTimePropertyValue(fieldName);
            }
            else if (propertyInfo.IsNullableGuid()) // empty or Guid?
            {
                return response.GetSourceGuidPropertyValue(fieldName);
            }
            else if (propertyInfo.IsString()) // string or empty
            {
                // String properties are read straight from the deserialised record instead of
                // through a response extension.
                var value = response.Source.GetPropertyValue(propertyName);

                return value != null ? value.ToString() : string.Empty;
            }
            else
            {
                Logger.Log(this, Level.Warn, "Invalid field '{0}'; does not exist in index", propertyName);
                return string.Empty;
            }
        }

        /// <summary>
        /// Same type dispatch as GetSourcePropertyValue, but it reads stored fields under the
        /// lowercased name, matching the lowercase names ReadRecord requests.
        /// </summary>
        protected string GetPropertyValue(TPropertyName propertyName, GetResponse<TIndexRecord> response, PropertyInfo propertyInfo)
        {
            var fieldName = propertyName.ToString().ToLower();
            if (propertyInfo.IsNullableInt()) // int?
            {
                return response.GetIntPropertyValue(fieldName);
            }
            else if (propertyInfo.IsNullableBool()) // empty or bool?
            {
                return response.GetBoolPropertyValue(fieldName);
            }
            else if (propertyInfo.IsNullableDateTime()) // empty or DateTime?
            {
                return response.GetDateTimePropertyValue(fieldName);
            }
            else if (propertyInfo.IsNullableGuid()) // empty or Guid?
            {
                return response.GetGuidPropertyValue(fieldName);
            }
            else if (propertyInfo.IsString()) // string or empty
            {
                return response.GetStringPropertyValue(fieldName);
            }
            else
            {
                Logger.Log(this, Level.Warn, "Invalid field '{0}'; does not exist in index", propertyName);
                return string.Empty;
            }
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// A match query on the "id" field returning at most one hit. Because it is a search and
        /// not a get by id, a record shows up only once it is visible to search, which is what the
        /// Commit checks rely on.
        /// </summary>
        private ISearchResponse<TIndexRecord> CommitQueryResponse(string recordId, string indexName)
        {
            return ExecuteOperationWithShardCorruptionControl(() =>
                Client.Search<TIndexRecord>(sd =>
                    sd.Index(indexName)
                      .Size(1)
                      .Query(q =>
                             q.Match(m =>
                                     m.Field("id").Query(recordId)))), indexName);
        }

        /// <summary>
        /// Uses the shard counts from the subclass settings, both at construction and when the lazy
        /// client connects.
        /// </summary>
        private void UpsertTemplate()
        {
            UpsertTemplate(PrimaryShardCountSetting, ReplicaShardCountSetting);
        }

        #endregion Private Methods
    }
}
