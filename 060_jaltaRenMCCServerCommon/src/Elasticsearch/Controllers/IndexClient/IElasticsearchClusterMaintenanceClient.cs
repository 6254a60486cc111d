namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
   /// <summary>
   /// Checks and repairs the health of the cluster as a whole, not of a single index.
   /// </summary>
   public interface IElasticsearchClusterMaintenanceClient
   {
      /// <summary>
      /// Check Elasticsearch Cluster Health
      /// </summary>
      /// <returns>
      /// 'true' if cluster is healthy.  'false' if it is not
      /// </returns>
      bool IsClusterHealthy();

      /// <summary>
      /// This will send a command to the elasticsearch node to fix its cluster.  Current
      /// actios include things like recreating an index that is missing a shard.
      /// </summary>
      void RepairCluster();
   }
}
