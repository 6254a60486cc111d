using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System;
using System.Collections.Generic;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
   /// <summary>
   /// Single-index CRUD; the Commit methods confirm that a write has taken effect, while the plain
   /// methods only send it.
   /// </summary>
   public interface IIndexCRUDClient<
      TIndexRecord,
      TPropertyName>
      where TIndexRecord : IndexRecordBase<TPropertyName>
      where TPropertyName : struct, IConvertible
   {
      #region methods

      #region create read update delete (CRUD)

      void InsertRecord(
         TIndexRecord record,
         string indexName);

      void UpdateRecord(
         TIndexRecord record,
         string indexName);

      /// <summary>
      /// Inserts the record when it is missing and updates it otherwise.
      /// </summary>
      void UpsertRecord(
         TIndexRecord record,
         string indexName);

      void DeleteRecord(
         string recordId,
         string indexName);

      /// <summary>
      /// Delete specified index records from the system.
      /// </summary>
      /// <param name="recordInfo">
      /// Key = SiteKey appended to recordId.  
      /// Value = indexName
      /// </param>
      /// <param name="failedRecordIds"></param>
      void DeleteRecords(
         Dictionary<string, string> recordInfo,
         out List<string> failedRecordIds);
      #endregion create read update delete (CRUD)

      void CommitInsert(
         string recordId,
         string indexName);

      /// <summary>
      /// Compares the named property against originalRecord to confirm that the update is visible.
      /// </summary>
      void CommitUpdate(
         string recordId,
         string indexName,
         TIndexRecord originalRecord,
         TPropertyName propertyNameToVerify);

      void CommitDelete(
         string recordId,
         string indexName);

      TIndexRecord ReadRecord(
         string recordId,
         string indexName);

      Dictionary<
         TPropertyName,
         string> ReadRecord(
         string recordId,
         string indexName,
         IEnumerable<TPropertyName> propertyNames);

      /// <summary>
      /// Checks only the named index and never searches other rolls.
      /// </summary>
      bool RecordExists(
         string recordId,
         string indexName);

      /// <summary>
      /// Shard counts are applied to indexes created from the template, while existing indexes keep
      /// the counts they already have.
      /// </summary>
      void UpsertTemplate(
         int primaryShardCount,
         int replicaShardCount);

      TemplateSettings GetTemplateSettings();

      /// <summary>
      /// Attempts to re-created an index that Elasticsearch's verification has determined it cannot repair
      /// </summary>
      /// <remarks>
      /// This will occur when the shard/replica counts are such that the index cannot be recovered.
      /// If we lose a node (so we only have one node in the cluster) an index with 1 primary shard and
      /// one replica shard cannot be recovered. In this case we'll delete the index and re-create it.
      /// This is based on the logic used by the Elasticsearch team to recover its .kibana index in
      /// KibanaServerState.Recover().
      /// </remarks>
      /// <param name="indexName">The name of the index whose shards are corrupt</param>
      /// <returns>0 on success, 1 on failure</returns>
      int FixShardCorruption(string indexName);

      #endregion methods

   }
}
