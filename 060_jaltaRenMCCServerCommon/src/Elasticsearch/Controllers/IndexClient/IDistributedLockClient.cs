using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
    /// <summary>
    /// Provides CAS lock/unlock functionality through a Elasticsearch index aliases.
    /// </summary>
    public interface IDistributedLockClient
   {
      /// <summary>
      /// The underlying client that holds the lock data.
      /// </summary>
      IDralelioElasticClient DralelioElasticClient {get;}

      /// <summary>
      /// Asynchronously acquires a lock. This is a blocking call. It will repeatedly attempt to
      /// acquire a lock, waiting the specified number of retries.
      /// </summary>
      /// <param name="resourceId">Resource id (ie., the id of the index alias) to lock</param>
      /// <param name="ownerId">
      /// Owner id to be applied to the lock. There's no validation yet, but we could prevent false 
      /// reaping by having the ttl check doubled checked to query the lock, ensure the ttl is still expired, 
      /// then query the owner id, check if it is still in the person's sessionMap.
      /// </param>
      /// <param name="retries">Number of times to retry the lock until success</param>
      /// <param name="retryWaitMs">Time in milliseconds to wait between retries</param>
      /// <param name="Ttlms">Time to live in milliseconds before the lock can be removed by an external party</param>
      /// <returns>True if lock is acquired, false if lock acquisition times out.</returns>
      bool Acquire(string resourceId, string ownerId, int retries = 0, int retryWaitMs = 250, int Ttlms = 60000);

      /// <summary>
      /// Asynchronously acquires a lock. This is a blocking call. It will repeatedly attempt to
      /// acquire a lock, waiting the specified number of retries.
      /// </summary>
      /// <param name="resourceId">Resource id (ie., the id of the index alias) to lock</param>
      /// <param name="ownerId">
      /// Owner id to be applied to the lock. There's no validation yet, but we could prevent false 
      /// reaping by having the ttl check doubled checked to query the lock, ensure the ttl is still expired, 
      /// then query the owner id, check if it is still in the person's sessionMap.
      /// </param>
      /// <param name="retries">Number of times to retry the lock until success</param>
      /// <param name="retryWaitMs">Time in milliseconds to wait between retries</param>
      /// <param name="Ttlms">Time to live in milliseconds before the lock can be removed by an external party</param>
      /// <returns>True if lock is acquired, false if lock acquisition times out.</returns>

      Task<bool> AcquireAsync(string resourceId, string ownerId, int retries = 0, int retryWaitMs = 250, int Ttlms = 60000);

      /// <summary>
      /// Release the lock for the specified alias.
      /// </summary>
      /// <param name="resourceId">Resource id (ie., the id of the index alias) to lock</param>
      /// <param name="ownerId">
      /// Owner id to be applied to the lock. There's no validation yet, but we could prevent false 
      /// reaping by having the ttl check doubled checked to query the lock, ensure the ttl is still expired, 
      /// then query the owner id, check if it is still in the person's sessionMap.
      /// </param>
      /// <param name="numberOfRetries">
      /// Number of Times to Try and Release the Specified Lock.
      /// </param>
      /// <param name="retryWaitTimeInMs">
      /// Wait Time in Milliseconds to Wait Before Trying Scrubbing Again.
      /// </param>
      /// <returns>True if lock is release, false if release fails.</returns>
      /// 
      bool Release(string resourceId, string ownerId, int numberOfRetries = 0, int retryWaitTimeInMs = 250);

      /// <summary>
      /// Release the locks for the specified aliases.
      /// </summary>
      /// <param name="resourceId">Resource id (ie., the id of the index alias) to lock</param>
      /// <param name="ownerId">
      /// Owner id to be applied to the lock. There's no validation yet, but we could prevent false 
      /// reaping by having the ttl check doubled checked to query the lock, ensure the ttl is still expired, 
      /// then query the owner id, check if it is still in the person's sessionMap.
      /// </param>
      /// <param name="numberOfRetries">
      /// Number of Times to Try and Release the Specified Lock.
      /// </param>
      /// <param name="retryWaitTimeInMs">
      /// Wait Time in Milliseconds to Wait Before Trying Scrubbing Again.
      /// </param>
      /// <returns>True if lock is release, false if release fails.</returns>
      /// 

      Task<bool> ReleaseAsync(string resourceId, string ownerId, int numberOfRetries = 0, int retryWaitTimeInMs = 250);



      /// <summary>
      /// Release a lock by the specified name
      /// </summary>
      /// <param name="lockId">Lock id (located by query operation)</param>
      /// <returns>
      /// true on success
      /// </returns>
      bool ReleaseLock(string lockId);

      /// <summary>
      /// Release locks by the specified ids
      /// </summary>
      /// <param name="lockIds">Lock ids (located by query operation)</param>
      void ReleaseLocks(IEnumerable<string> lockIds);

      /// <summary>
      /// Query for locks that are stale (claimed, but TTL has expired)
      /// </summary>
      IEnumerable<DistributedLockRecord> QueryStaleLocks();

      /// <summary>
      /// Query a lock by id
      /// </summary>
      /// <param name="id"></param>
      /// <returns></returns>
      DistributedLockRecord QueryLock(string id);

      #region Basic Helper Methods


      /// <summary>
      /// Raw document helpers that work by index name and record type, with no locking or roll
      /// logic around them.
      /// </summary>
      TRecord GetRecord<TRecord>(string recordId, string indexName, string recordType)
         where TRecord : class;


      void DeleteRecord<T>(string recordId, string indexName, string recordType)
         where T : class;

      /// <summary>
      /// Keys are record ids and values are index names; ids that could not be deleted come back in
      /// failedRecordIds.
      /// </summary>
      void DeleteRecords<T>(Dictionary<string, string> recordInfo, string recordType, out List<string> failedRecordIds)
         where T : class;

      #endregion Basic Helper Methods

   }
}
