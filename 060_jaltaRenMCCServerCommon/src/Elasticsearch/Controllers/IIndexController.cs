using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
   /// <summary>
   /// Base contract for every index controller; the property-name enum is the key used to read
   /// single fields of a record.
   /// </summary>
   public interface IIndexController<TIndexRecord, TPropertyName>
      where TIndexRecord : IndexRecordBase<TPropertyName>
      where TPropertyName : struct, IConvertible
   {
      #region methods

      #region create

      /// <summary>
      /// Insert a new record into the index.
      /// </summary>
      /// <param name="record">Target index record <see cref="IIndexRecord"/></param>
      /// <param name="delayedCommit">
      /// If true, the execution time of this function will tie back (synchronously) to the Audit Command 
      /// service. So read Insert and not the multi-second (potentially multi-minute???) audit command 
      /// job time.
      /// </param>
      /// <exception cref="IndexControllerLockException">
      /// Could not acquire a distributed lock
      /// </exception>
      void Insert(
         TIndexRecord record, 
         bool delayedCommit = true);

      /// <summary>
      /// Insert a new record into the index in an asynchronous manner. 
      /// </summary>
      /// <remarks>
      /// Since <see cref="delayedCommit"/> is true by default, this will key off of the Audit
      /// and will return within a couple of milliseconds. But, if <see cref="delayedCommit"/> 
      /// is set to false, the execution time will tie back to the index.refresh_interval,
      /// which may take several seconds. Therefore this function will not wait for the refresh_interval
      /// before returning. In that case it could take seconds instead of milliseconds before 
      /// the new record is visible to the system.
      /// </remarks> 
      /// <param name="record">Target index record <see cref="IIndexRecord"/></param>
      /// <param name="delayedCommit">
      /// If true, the execution time of this function
      /// will tie back (synchronously) to the Audit Command 
      /// service. So read Insert and not the multi-second (potentially multi-minute???) audit command 
      /// job time.
      /// </param>
      /// <param name="timeout">Specify in milliseconds</param>
      /// <exception cref="IndexControllerLockException">
      /// Could not acquire a distributed lock in within the specified timeout
      /// </exception>
      Task InsertAsync(
         TIndexRecord record, 
         bool delayedCommit = true,
         int timeout = 0);

      #endregion create

      #region update

      /// <summary>
      /// Updates an existing record in the index.
      /// </summary>
      /// <param name="record">
      /// Target index record <see cref="IIndexRecord"/>
      /// modified to be written to the index caller
      /// </param>
      /// <exception cref="IndexControllerLockException">
      /// Could not acquire a distributed lock
      /// </exception>
      void Update(TIndexRecord record);

      /// <summary>
      /// Updates an existing record in the index in an asynchronous manner.
      /// </summary>
      /// <param name="record">Target index record <see cref="IIndexRecord"/></param>
      /// <param name="timeout">Specify in milliseconds</param>
      /// <exception cref="IndexControllerLockException">
      /// Could not acquire a distributed lock
      /// </exception>
      Task UpdateAsync(
         TIndexRecord record,
         int timeout = 0);

      /// <summary>
      /// Takes an explicit creation date so it can find the roll the record belongs to.
      /// </summary>
      Task UpsertAsync(
         TIndexRecord record,
         DateTime dateCreated,
         bool delayedCommit = true,
         int timeout = 0);

      #endregion update

      #region delete

      /// <summary>
      /// Without a creation date the delete may have to search older rolls for the record.
      /// </summary>
      void Delete(       
         string recordId,
         DateTime? dateCreated = null,
         bool delayedCommit = true);

      #endregion delete

      #region properties
      /// <summary>
      /// Lists every property name this controller can read or remove.
      /// </summary>
      IEnumerable<TPropertyName> AllProperties { get; }
      #endregion properties
      #endregion methods

   }
}
