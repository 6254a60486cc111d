/*
 * Binds the version block of a node info reply; every field is kept as a string.
 */
namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.Legacy
{
    public class VersionInfo
    {
        public string number { get; set; }
        public string build_hash { get; set; }
        public string build_timestamp { get; set; }
        public string build_snapshot { get; set; }
        public string lucene_version { get; set; }
    }
}
