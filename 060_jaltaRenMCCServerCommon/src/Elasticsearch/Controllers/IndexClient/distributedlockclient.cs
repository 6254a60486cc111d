/*
 * Implements named locks on top of an Elasticsearch index, with one document per lock whose id is
 * the resource id and whose source holds the owner, the time it was acquired and a ttl expiry in
 * UTC ticks. Acquire sends a scripted upsert. The upsert creates the document when it is absent or
 * extends the ttl when the same owner already holds it, and the owner in the returned source
 * decides success. Release reads the document and deletes it only when the owner matches.
 * ReleaseLock, ReleaseLocks and the record helpers delete by id with no owner check, and
 * QueryStaleLocks lists documents whose ttl has passed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Nest;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Models;
using global::Elasticsearch.Net;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
    public class DistributedLockClient : IDistributedLockClient
    {
        /// <summary>
        /// Index holding the lock documents; the update, get, delete and search requests below all
        /// target it.
        /// </summary>
        internal const string Index = "elderix_distributedlocks";
        internal const string Type = "reference";
        /// <summary>
        /// These names must match the properties of the anonymous upsert object and the ctx._source
        /// fields named in the update script, or the script and GetOwner would read missing fields.
        /// </summary>
        internal const string OwnerFieldName = "owner";
        internal const string AcquiredFieldName = "acquired";
        /// <summary>
        /// Stores expiry as DateTime ticks (100 ns units), so QueryStaleLocks can compare it
        /// numerically with DateTime.UtcNow.Ticks.
        /// </summary>
        internal const string TtlFieldName = "ttl";
        /// <summary>
        /// Metadata field used by QueryLock's term query to find a lock by document id.
        /// </summary>
        internal const string IdFieldName = "_id";

        /// <summary>
        /// Client every request goes through; when it is null, the lock methods throw before
        /// building any request.
        /// </summary>
        public IDralelioElasticClient DralelioElasticClient { get; private set; }

        public DistributedLockClient(IDralelioElasticClient client)
        {
            DralelioElasticClient = client;
        }

        public DistributedLockClient(ILazyElasticClient lazyClient)
        {
            // The wrapper's client is read once here, so the class keeps that reference and not
            // the wrapper.
            DralelioElasticClient = lazyClient.DralelioElasticClient;
        }

        /// <summary>
        /// Returns true when the lock document's owner equals ownerId after the upsert. Makes
        /// retries + 1 attempts at most; with retries 2 and retryWaitMs 250 that is three attempts
        /// and up to 500 ms of sleeping. Ttlms sets how far past now the expiry lies.
        /// </summary>
        public bool Acquire(string resourceId, string ownerId, int retries = 0, int retryWaitMs = 250, int Ttlms = 60000)
        {
            // Missing client or empty ids raise exceptions at once instead of counting as a failed
            // attempt.
            if (DralelioElasticClient == null)
            {
                throw new Exception("Client not connected to Elasticsearch.");
            }

            if (string.IsNullOrEmpty(resourceId))
            {
                throw new ArgumentException("resourceId");
            }

            if (string.IsNullOrEmpty(ownerId))
            {
                throw new ArgumentException("ownerId");
            }

            var retryCount = 0;
            bool retry = false;
            var acquired = false;

            do
            {
                try
                {
                    // The upsert inserts a new lock for this owner or runs the script on the
                    // existing one; the result is then read back from response.Get.Source, which
                    // is filled because InitUpdateDescriptor enables source.
                    var response = DralelioElasticClient.Update<object>(resourceId, u => InitUpdateDescriptor(u, ownerId, Ttlms));
                    var owner = GetOwner(response.Get.Source);
                    // When another owner holds the lock the script leaves its source unchanged, so
                    // the owner read back differs and acquired stays false.
                    acquired = owner == ownerId;
                }
                catch (Exception x)
                {
                    // An exception, including a null Get on the response, counts as one failed
                    // attempt and goes on to the retry check instead of propagating.
                    Logger.Log(this, Level.Warning, "DistributedLockClient: FAILED TO ACQUIRE LOCK {0} due to exception {1}", resourceId, x);
                }

                retryCount++;
                // retryCount counts finished attempts; with retries 0 the first failure makes it
                // 1, which exceeds 0 and ends the loop.
                if (!acquired && retryCount <= retries)
                {
                    Logger.Log(this, Level.Fine, "DistributedLockClient: FAILED TO ACQUIRE LOCK {0} Retry Count: {1}", resourceId, retryCount);
                    System.Threading.Thread.Sleep(retryWaitMs);
                    retry = true;
                }
                else
                {
                    retry = false;
                }
            } while (retry);

            return acquired;
        }

        /// <summary>
        /// Same steps as Acquire, but the update is awaited; the pause between attempts is still
        /// Thread.Sleep.
        /// </summary>
        public async Task<bool> AcquireAsync(string resourceId, string ownerId, int retries = 0, int retryWaitMs = 250, int Ttlms = 60000)
        {
            if (DralelioElasticClient == null)
            {
                throw new Exception("Client not connected to Elasticsearch.");
            }

            if (string.IsNullOrEmpty(resourceId))
            {
                throw new ArgumentException("resourceId");
            }

            if (string.IsNullOrEmpty(ownerId))
            {
                throw new ArgumentException("ownerId");
            }

            var retryCount = 0;
            bool retry = false;
            var acquired = false;

            do
            {
                try
                {
                    // Awaited form of the scripted upsert; the response is read the same way.
                    var response = await DralelioElasticClient.UpdateAsync<object>(resourceId, u => InitUpdateDescriptor(u, ownerId, Ttlms));
                    var owner = GetOwner(response.Get.Source);
                    acquired = owner == ownerId;
                }
                catch (Exception x)
                {
                    Logger.Log(this, Level.Warning, "DistributedLockClient: FAILED TO ACQUIRE LOCK {0} due to exception {1}", resourceId, x);
                }

                retryCount++;
                if (!acquired && retryCount <= retries)
                {
                    Logger.Log(this, Level.Fine, "DistributedLockClient: FAILED TO ACQUIRE LOCK {0} Retry Count: {1}", resourceId, retryCount);
                    System.Threading.Thread.Sleep(retryWaitMs);
                    retry = true;
                }
                else
                {
                    retry = false;
                }
            } while (retry);

            return acquired;
        }

        /// <summary>
        /// Returns true only when this owner's lock document was deleted on at least one shard. A
        /// missing document, an empty owner or a different owner returns false at once without
        /// retrying; only read errors and unsuccessful deletes go to another attempt.
        /// </summary>
        public bool Release(string resourceId, string ownerId, int numberOfRetries = 0, int retryWaitTimeInMs = 250)
        {
            if (DralelioElasticClient == null)
            {
                throw new Exception("Client not connected to Elasticsearch.");
            }

            if (string.IsNullOrEmpty(resourceId))
            {
                throw new ArgumentException("resourceId");
            }

            if (string.IsNullOrEmpty(ownerId))
            {
                throw new ArgumentException("ownerId");
            }

            var retryCount = 0;
            bool retry = false;
            bool released = false;

            do
            {
                try
                {
                    // Reads the lock document from the lock index; GetOwner below works on its
                    // source.
                    var getResponse = DralelioElasticClient.Get<object>(resourceId, g => InitGetDescriptor(g));
                    // Found false with HTTP 404 means no lock exists, so there is nothing to
                    // release; the ApiCall null check guards the status read.
                    if (!getResponse.Found && getResponse.ApiCall != null && getResponse.ApiCall.HttpStatusCode == 404) 
                    {
                        return false;
                    }

                    // Any other invalid read is thrown into the catch below, so it is logged and
                    // may be retried.
                    if (!getResponse.IsValid) 
                    {
                        throw new Exception(string.Format("Failed to read owner of lock {0}", resourceId)); 
                    }

                    var owner = GetOwner(getResponse.Source);

                    // GetOwner yields an empty string when the source cannot be parsed or lacks an
                    // owner, and that case is treated as nobody holding the lock.
                    if (string.IsNullOrEmpty(owner))
                    {
                        return false;
                    }

                    // Only the holder may delete; the comparison is an ordinal string equality.
                    if (ownerId == owner)
                    {
                        var response = DralelioElasticClient.Delete<object>(resourceId, d => InitDeleteDescriptor(d));
                        // The delete counts only if the response is valid and at least one shard
                        // succeeded; otherwise the loop may try again.
                        released = response.IsValid && response.Shards.Successful > 0;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception x)
                {
                    Logger.Log(this, Level.Warning, "DistributedLockClient: FAILED TO RELEASE LOCK {0} due to exception {1}", resourceId, x);
                }

                retryCount++;
                if (!released && retryCount <= numberOfRetries)
                {
                    Logger.Log(this, Level.Fine, "DistributedLockClient: FAILED TO RELEASE LOCK {0} Retry Count: {1}", resourceId, retryCount);
                    System.Threading.Thread.Sleep(retryWaitTimeInMs);
                    retry = true;
                }
                else
                {
                    retry = false;
                }
            } while (retry);

            Logger.Log(this, Level.Info, "DistributedLockClient: {0} released", resourceId);

            return released;
        }

        /// <summary>
        /// Parses the source's string form as a JSON object and returns its owner field as text.
        /// For {"owner":"a","ttl":5} it returns "a". A null source, non-object JSON or a missing
        /// owner field throws inside the try and yields an empty string.
        /// </summary>
        public string GetOwner(object source)
        {
            string owner = string.Empty;
            try
            {
                var json = Newtonsoft.Json.Linq.JObject.Parse(source.ToString());
                owner = json[OwnerFieldName].ToString();
            }
            catch { }
            
            return owner;
        }

        /// <summary>
        /// Same steps as Release, with the get and delete awaited and Thread.Sleep between
        /// attempts.
        /// </summary>
        public async Task<bool> ReleaseAsync(string resourceId, string ownerId, int numberOfRetries = 0, int retryWaitTimeInMs = 250)
        {
            if (DralelioElasticClient == null)
            {
                throw new Exception("Client not connected to Elasticsearch.");
            }

            if (string.IsNullOrEmpty(resourceId))
            {
                throw new ArgumentException("resourceId");
            }

            if (string.IsNullOrEmpty(ownerId))
            {
                throw new ArgumentException("ownerId");
            }

            var retryCount = 0;
            bool retry = false;
            bool released = false;

            do
            {
                try
                {
                    // Awaited read of the lock document, checked the same way as in Release.
                    var getResponse = await DralelioElasticClient.GetAsync<object>(resourceId, g => InitGetDescriptor(g));
                    if (!getResponse.Found && getResponse.ApiCall != null && getResponse.ApiCall.HttpStatusCode == 404) 
                    {
                        return false;
                    }

                    if (!getResponse.IsValid) 
                    {
                        throw new Exception(string.Format("Failed to read owner of lock {0}", resourceId)); 
                    }

                    var owner = GetOwner(getResponse.Source);

                    if (string.IsNullOrEmpty(owner))
                    {
                        return false;
                    }

                    if (ownerId == owner)
                    {
                        // Awaited delete, judged by the same validity and shard test.
                        var response = await DralelioElasticClient.DeleteAsync<object>(resourceId, d => InitDeleteDescriptor(d));
                        released = response.IsValid && response.Shards.Successful > 0;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception x)
                {
                    Logger.Log(this, Level.Warning, "DistributedLockClient: FAILED TO RELEASE LOCK {0} due to exception {1}", resourceId, x);
                }

                retryCount++;
                if (!released && retryCount <= numberOfRetries)
                {
                    Logger.Log(this, Level.Fine, "DistributedLockClient: FAILED TO RELEASE LOCK {0} Retry Count: {1}", resourceId, retryCount);
                    System.Threading.Thread.Sleep(retryWaitTimeInMs);
                    retry = true;
                }
                else
                {
                    retry = false;
                }
            } while (retry);

            Logger.Log(this, Level.Info, "DistributedLockClient: {0} released", resourceId);

            return released;
        }

        /// <summary>
        /// Deletes the lock document by id without checking its owner. It returns false on any
        /// exception, including the MissingRecordException DeleteRecord throws when the shards
        /// report failure.
        /// </summary>
        public bool ReleaseLock(string lockId)
        {
            try
            {
                if (DralelioElasticClient == null)
                {
                    throw new Exception("Client not connected to Elasticsearch.");
                }

                DeleteRecord<object>(lockId, Index, Type);

                Logger.Log(this, Level.Info, "Successfully released lock {0}", lockId);
                return true;
            }
            catch (Exception x)
            {
                Logger.Log(this, Level.Error, "Exception occured while releasing lock {0} in distributed lock index {1}: {2}", lockId, Index, x.Message);
                return false;
            }
        }

        /// <summary>
        /// Bulk-deletes the given lock ids from the lock index and logs which ones succeeded and
        /// which failed; exceptions are logged and not rethrown.
        /// </summary>
        public void ReleaseLocks(IEnumerable<string> lockIds)
        {
            try
            {
                if (DralelioElasticClient == null)
                {
                    throw new Exception("Client not connected to Elasticsearch.");
                }

                List<string> failedRecordIds;
                
                // Maps each id to the lock index for DeleteRecords. A duplicate id makes
                // ToDictionary throw, which ends in the catch below before anything is deleted.
                DeleteRecords<object>(lockIds.ToDictionary(id => id,  _ => Index), Type, out failedRecordIds);

                // Logs the count and the ids; more than 10 ids are shortened to first and last, so
                // 12 ids a1..a12 print as "a1 [...] a12".
                Action<Level, IEnumerable<string>, string> logIds = (level, ids, message) =>
                {
                    if (ids.Any())
                    {
                        Logger.Log(this, level, message, ids.Count(), ids.Count() > 10 ? string.Format("{0} [...] {1}", ids.First(), ids.Last()) : string.Join(", ", ids));
                    }
                };

                // Successful ids are derived as those not reported failed; Except also drops
                // duplicates.
                logIds(Level.Info, lockIds.Except(failedRecordIds), "Successfully released {0} locks {1}");
                logIds(Level.Error, failedRecordIds, "Failed to release {0} locks {1}");
            }
            catch (Exception x)
            {
                Logger.Log(this, x);
            }
        }

        /// <summary>
        /// Returns the source of a found and valid document. Found false throws
        /// MissingRecordException before validity is checked, and any other result throws with the
        /// server error text.
        /// </summary>
        public TRecord GetRecord<TRecord>(string recordId, string indexName, string recordType) where TRecord : class
        {
            // The request is built from index and id only.
            var getResponse = DralelioElasticClient.Get<TRecord>(new GetRequest(indexName, recordId));
            if (!getResponse.Found)
            {
                throw new MissingRecordException(recordId, string.Format("Record {0} not found in index {1}", recordId, indexName));
            }
            else if (getResponse.IsValid && getResponse.Found)
            {
                return getResponse.Source;
            }

            throw new Exception(getResponse.ServerError != null ? getResponse.ServerError.Error.ToString() : "Unknown error");
        }

        /// <summary>
        /// Succeeds when at least one shard succeeded on a valid response. A valid response with
        /// failed shards is reported as a missing record, and anything else throws with the server
        /// error text.
        /// </summary>
        public void DeleteRecord<TRecord>(string recordId, string indexName, string recordType) where TRecord : class
        {
            var deleteResponse = DralelioElasticClient.Delete<TRecord>(recordId, d => d.Index(indexName));
            if (deleteResponse.Shards.Successful > 0 && deleteResponse.IsValid)
            {
                Logger.Log(this, Level.Info, "Successfully deleted record '{0}' in index '{1}'", recordId, indexName);
                return;
            }
            else if (deleteResponse.Shards.Failed > 0 && deleteResponse.IsValid)
            {
                throw new MissingRecordException(recordId, string.Format("Record {0} not found in index {1}", recordId, deleteResponse.Index));
            }

            throw new Exception(deleteResponse.ServerError != null ? deleteResponse.ServerError.Error.ToString() : "Unknown error");
        }

        /// <summary>
        /// recordInfo maps each record id to its index name, so one bulk request can delete from
        /// several indexes. Ids that could not be deleted come back in failedRecordIds.
        /// </summary>
        public void DeleteRecords<TRecord>(Dictionary<string, string> recordInfo, string recordType, out List<string> failedRecordIds) where TRecord : class
        {
            // Logs successful ids, shortening more than 10 to first and last.
            Action<IEnumerable<string>> logSuccess = recordIds => Logger.Log(this, Level.Info, "Successfully deleted {0} records ({1})", recordIds.Count(), recordIds.Count() > 10 ? string.Format("{0} [...] {1}", recordIds.First(), recordIds.Last()) : string.Join(", ", recordIds));
            // Describes the whole batch by its keys, for request-level failures.
            Action<Exception> logFailure = e => Logger.Log(this, Level.Error, "{0} occured '{1}' while deleting {2} records ({3})", e.GetType().Name, e.Message, recordInfo.Count,
                                                    recordInfo.Count > 10 ? string.Format("{0} [..] {1}", recordInfo.First().Key, recordInfo.Last().Key) : string.Join(", ", recordInfo.Keys));
            // Assigned before the request, so the list stays empty when every deletion succeeds.
            failedRecordIds = new List<string>();

            // Each id's index is looked up in recordInfo, so every id must be a key there, which
            // holds because the ids come from recordInfo.Keys.
            var bulkResponse = DralelioElasticClient.Bulk(bd => bd.DeleteMany<TRecord>(recordInfo.Keys, (bdd, id) => bdd.Index(recordInfo[id.ToString()]).Id(id.ToString())));
            // A request-level failure is logged for the whole batch and rethrown to the caller.
            if (!bulkResponse.IsValid)
            {
                var e = new Exception(bulkResponse.ServerError != null ? bulkResponse.ServerError.Error.ToString() : "Unknown error");
                logFailure(e);
                throw e;
            }
            try
            {
                // The cast holds because the bulk request contains only delete operations.
                var bulkDeleteResponseItems = bulkResponse.Items.Cast<BulkDeleteResponseItem>().ToArray();
                // Fast path: with no item errors and every item valid with a successful shard, all
                // keys are logged as deleted and failedRecordIds stays empty.
                if (!bulkResponse.Errors)
                {
                    if (bulkDeleteResponseItems.All(r => r.IsValid && r.Shards.Successful > 0))
                    {
                        logSuccess(recordInfo.Keys);
                        return;
                    }
                }

                // Partial success logs only the items that were actually deleted.
                if (bulkDeleteResponseItems.Any(r => r.IsValid && r.Shards.Successful > 0))
                {
                        logSuccess(bulkDeleteResponseItems.Where(r => r.IsValid && r.Shards.Successful > 0).Select(r => r.Id));
                }

                // Collects failed ids first so that ids seen in both failure checks below are
                // added once.
                var failedRecordIdsTemp = new List<string>();

                // Valid items whose shards failed are treated as not found and grouped by index,
                // giving one log line per index.
                bulkDeleteResponseItems
                    .Where(r => r.IsValid && r.Shards.Failed > 0)
                    .ToArray()
                    .GroupBy(r => r.Index)
                    .ForEach(notFoundResponse =>
                    {
                        Logger.Log(this, Level.Error, "Failed to delete {0} records ({1}) because they do not exist in index {2}", notFoundResponse.Count(), notFoundResponse.Count() > 10 ? string.Format("{0} [...] {1}", notFoundResponse.First().Id, notFoundResponse.Last().Id) : string.Join(", ", notFoundResponse.Select(r => r.Id)), notFoundResponse.Key);
                        failedRecordIdsTemp.AddRange(notFoundResponse.Select(r => r.Id));
                    });

                // Items carrying an error are logged in groups that share the same error.
                bulkResponse.ItemsWithErrors.GroupBy(r => r.Error).ForEach(errorResponse =>
                    Logger.Log(this, Level.Error, "Failed to delete {0} records ({1}) due to error {2}", errorResponse.Count(), errorResponse.Count() > 10 ? string.Format("{0} [...] {1}", errorResponse.First().Id, errorResponse.Last().Id) : string.Join(", ", errorResponse.Select(r => r.Id)), errorResponse.Key));

                // Adds error ids not already collected as not found.
                bulkResponse.ItemsWithErrors.Where(r => !failedRecordIdsTemp.Contains(r.Id)).ForEach(r => failedRecordIdsTemp.Add(r.Id));

                // Copied into the out list only here, so an exception inside this block leaves
                // failedRecordIds empty while the catch logs it.
                failedRecordIds.AddRange(failedRecordIdsTemp);
            }
            catch (Exception x)
            {
                Logger.Log(this, x);
            }
        }


        /// <summary>
        /// Queries and returns all distributed locks that are past their time to live.
        /// </summary>
        /// <returns>Collection of stale distributed lock records</returns>
        public IEnumerable<DistributedLockRecord> QueryStaleLocks()
        {
            try
            {
                if (DralelioElasticClient == null)
                {
                    throw new Exception("Client not connected to Elasticsearch.");
                }

                // The query string "ttl:<ticks" matches locks whose expiry is below the current
                // UTC ticks. At most 10000 hits are returned.
                var response = DralelioElasticClient.Search<object>(sd =>
                    sd.From(0)
                        .Take(10000)
                        .Index(Index)
                        .Query(q =>
                            q.QueryString(qs => qs.Query(string.Format("{0}:<{1}", TtlFieldName, DateTime.UtcNow.Ticks))
                           )));

                // Orders the results by ttl ascending, so the locks that expired first come first.
                return response.Hits.Select(
                    h =>
                        new DistributedLockRecord(h.Id, (Newtonsoft.Json.Linq.JObject)h.Source))
                        .OrderBy(l => l.Ttl);
            }
            catch (Exception x)
            {
                Logger.Log(this, Level.Error, "Exception occured while querying lock records in distributed lock index {0}: {1}", Index, x.Message);
            }

            // Returned after a logged exception, so callers always get a sequence.
            return new DistributedLockRecord[0];
        }



        /// <summary>
        /// Queries and returns the specified lock ID
        /// </summary>
        /// <returns>lock ID</returns>
        public DistributedLockRecord QueryLock(string id)
        {
            try
            {
                if (DralelioElasticClient == null)
                {
                    throw new Exception("Client not connected to Elasticsearch.");
                }

                // An empty id returns null without querying.
                if (string.IsNullOrEmpty(id))
                {
                    return null;
                }

                // Term query on the document id, limited to one hit.
                var response = DralelioElasticClient.Search<object>(sd =>
                    sd.From(0)
                        .Take(1)
                        .Index(Index)
                        .Query(q =>
                            q.Term(IdFieldName, id)
                           ));
                
                var lockInfoList = response.Hits.Select(h => new DistributedLockRecord(h.Id, (Newtonsoft.Json.Linq.JObject)h.Source));
                 
                // Returns the single hit, or null when the lock does not exist.
                return lockInfoList.Count() > 0 ? lockInfoList.ElementAt(0) : null;
            }
            catch (Exception x)
            {
                Logger.Log(this, Level.Error, "Exception occured while querying lock records in distributed lock index {0}: {1}", Index, x.Message);
            }

            return null;
        }

        private static UpdateDescriptor<object, object> InitUpdateDescriptor(UpdateDescriptor<object, object> descriptor, string ownerId, int Ttlms)
        {
            /*
             * The concept here is to use the Elasticsearch cluster master as an arbiter of distributed locks.
             * This updateDescriptor is an update script that executes 'upsert'. This is an 'upsert' update operation.
             * Upsert is an atomic operation whereby Elasticsearch cluster master will not process another request for the
             * same script until the current executing script has completed.
             * The script is a simple check - if the owner does not match the owner in the lock record then lock it was
             * locked by another owner and this owner _cannot_ acquire the lock. If the lock was locked by this owner, it
             * checks the lock timestamp. The timestamp is simply the ticks of the UTC time. If the timestamp from this
             * owner is greater than the existing lock record then this owner was the winner and gets to keep the lock
             * id as it's own. If the timestamp is less than the existing lock then this owner was the loser, but it is stil
             * the same owner as the one which obtained the lock and as such should be allowed to keep the lock. In this
             * case the existing value is retained so that the locking script executes as a naturally idempotent operation.
             */
             var now = DateTime.UtcNow;
             // Expiry is now plus Ttlms; 60000 ms adds 600,000,000 ticks at 10,000 ticks per
             // millisecond.
             now = now.AddMilliseconds(Ttlms);

            var ttlTicks = now.Ticks;
            // When the document is absent, Elasticsearch inserts the upsert object without running
            // the script. When it exists, the script raises the ttl only for the same owner with a
            // later expiry and marks the op a noop otherwise. The acquired field records local
            // time, while ttl uses UTC ticks.
            return descriptor.Index(Index)
                .Script(s => s.Source("if (ctx._source.owner == params.owner) { if (ctx._source.ttl < params.ttl) { ctx._source.ttl = params.ttl; } else { ctx.op = 'noop' } }")
                               .Params(p => p.Add(OwnerFieldName, ownerId).Add(TtlFieldName, ttlTicks)))
                .SourceEnabled(true)
                .Upsert(new { owner = ownerId, acquired = DateTimeOffset.Now, ttl = ttlTicks});
        }

        /// <summary>
        /// Reads from the lock index with source enabled, since Release gets the owner from the
        /// source.
        /// </summary>
        private static GetDescriptor<object> InitGetDescriptor(GetDescriptor<object> descriptor)
        {
            return descriptor.Index(Index)
                             .StoredFields(OwnerFieldName)
                             .SourceEnabled(true);
        }
        /// <summary>
        /// Deletes target the lock index; the document id comes from the caller.
        /// </summary>
        private static DeleteDescriptor<object> InitDeleteDescriptor(DeleteDescriptor<object> descriptor)
        {
            return descriptor.Index(Index);
        }
    }
}
