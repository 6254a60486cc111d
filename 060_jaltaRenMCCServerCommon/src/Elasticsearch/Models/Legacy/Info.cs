/*
 * Binds a JSON node info reply: the node and cluster names, the cluster id and a tagline.
 */
namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.Legacy
{
    public class Info
    {
        public string name { get; set; }
        public string cluster_name { get; set; }
        public string cluster_uuid { get; set; }
        /// <summary>
        /// The nested version object binds to VersionInfo.
        /// </summary>
        public VersionInfo version { get; set; }
        public string tagline { get; set; }
    }
}
