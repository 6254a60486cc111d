using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
   /// <summary>
   /// Adds search-alias handling and nested contact and directory reads on a single named roll.
   /// </summary>
   public interface IRollingIndexClient<TRollingIndexRecord, TPropertyName>
        : IIndexCRUDClient<TRollingIndexRecord, TPropertyName>,
        IIndexMaintenanceClient
        where TRollingIndexRecord : RollingRecordBase<TPropertyName>
        where TPropertyName : struct, IConvertible
   {
      #region properties

      /// <summary>
      /// Alias across the rolls used for searching, and a second alias spanning all of them.
      /// </summary>
      string SearchAlias { get; }
      string SearchAllAlias { get; }

      #endregion properties

      #region methods

      void RemoveIndexFromSearchAlias(string index);
      int GetIndexCountInSearchAlias();
      bool DoesSearchAliasExists();

      #region read

      #region aggregate read

      /// <summary>
      /// Read the nested contact fields from an index.
      /// </summary>        
      /// <param name="recordId">Target record id</param>
      /// <param name="nestedContactPropertyNames">Target nested contact property names whose lists will be read</param>
      /// <returns>
      /// Fields from the index.
      /// </returns>
      Dictionary<NestedContactPropertyName, IEnumerable<string>> GetContactFields(
         string recordId,
         IEnumerable<NestedContactPropertyName> nestedContactPropertyNames,
         string indexName);

      /// <summary>
      /// Read the nested directory fields from an index.
      /// </summary>        
      /// <param name="recordId">Target record id</param>
      /// <param name="nestedDirectoryPropertyNames">Target nested directory property names whose lists will be read</param>
      /// <returns>
      /// Fields from the index.
      /// </returns>
      Dictionary<NestedDirectoryPropertyName, IEnumerable<string>> GetDirectoryFields(
         string recordId,
         IEnumerable<NestedDirectoryPropertyName> nestedDirectoryPropertyNames,
         string indexName);

      #endregion aggregate read

      #endregion read

      /// <summary>
      /// Removes stale documents from an old index
      /// </summary>
      /// <param name="indexName"> name of index</param>
      void Expunge(string indexName);
      #endregion methods
   }
}
