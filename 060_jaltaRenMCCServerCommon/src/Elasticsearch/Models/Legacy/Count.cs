/*
 * Lowercase properties mirror a JSON count reply, giving the document count and shard totals.
 */
namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.Legacy
{
    public class Count
    {
        public int count { get; set; }
        public _Shards _shards { get; set; }
    }

    public class _Shards
    {
        public int total { get; set; }
        public int successful { get; set; }
        public int failed { get; set; }
    }
}
