/*
 * Holds a fixed pair of primary and replica shard counts, set once in the constructor, with no
 * range check.
 */
namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models
{
    public class TemplateSettings
    {
        public TemplateSettings(
            int primaryShardCount,
            int replicaShardCount)
        {
            PrimaryShardCount = primaryShardCount;
            ReplicaShardCount = replicaShardCount;
        }

        public int PrimaryShardCount { get; private set; }
        public int ReplicaShardCount { get; private set; }
    }
}
