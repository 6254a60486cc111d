/*
 * Lists index-level maintenance calls, each keyed by a name string: existence and open or closed
 * checks, opening and closing, search alias membership, and expunging.
 */
namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
   public interface IIndexMaintenanceClient
   {
      #region methods

      #region crud operations on an index

      bool IndexExists(string indexName);
      bool IsIndexOpen(string indexName);
      bool IsIndexClosed(string indexName);

      void OpenIndex(string indexName);
      void CloseIndex(string indexName);
      /// <summary>
      /// The alias is passed in explicitly here, unlike the IRollingIndexClient overload.
      /// </summary>
      void RemoveIndexFromSearchAlias(string index, string alias);
      int GetIndexCountInSearchAlias(string alias);
      bool DoesSearchAliasExists(string alias);

      void ExpungeIndex(string indexName);

      #endregion crud operations on an index
      #endregion methods
   }
}
