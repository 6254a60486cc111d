namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexServer
{
    /// <summary>
    /// Interface for an elasticsearch node
    /// </summary>
    public interface IElasticsearchNode
    {
        /// <summary>
        /// Starts the elasticsearch node
        /// </summary>
        void Start();
        /// <summary>
        /// Stops the elasticsearch node
        /// </summary>
        void Stop();

        /// <summary>
        /// Restarts the elasticsearch node
        /// </summary>
        void Restart();
        /// <summary>
        /// Address clients use to reach the node; settable, so a restart can point clients at a new
        /// endpoint.
        /// </summary>
        string ElasticServerEndPoint { get; set; }
    }

}
