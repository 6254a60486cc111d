using Nest;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using System;

namespace jaltaRen.MCC.Server.Common
{
    /// <summary>
    /// Class that implements a wrapper for Nest.ElasticClient. Used in DRALELIO for the following reasons:
    ///     1) Provides a single source for hardcoded index name values
    ///     2) The ability to retrieve the ConnectionSettings
    /// </summary>
    public class DralelioElasticClient : ElasticClient, IDralelioElasticClient
    {
        /// <summary>
        /// DRALELIO-standard format for inserting dates into Elasticsearch.
        /// NOTICE: Elasticsearch (Lucene) automatically tries to match pattern ////Y?(-M{2})?(-d{2})?[T?](H{2}):(m{2}):(s{2})?Z?///
        ///     So this will automatically be matched: yyyy-MM-ddTHH:mm:ss
        ///     But anything with a DRALELIO forward slash or backslash escape: yyyy\\-MM\\-dd'T'HH\\:mm\\:ss
        ///     will not be matched...so pattern MUST be specified when this pattern is used
        /// </summary>
        public const string ElasticsearchDateFormat = "yyyy-MM-dd'T'HH\\\\:mm\\\\:ss";

        public DralelioElasticClient(ConnectionSettings clientConnectionSettings) : base(clientConnectionSettings)
        {
            // Kept so the settings passed to the base client can be read back later, since the
            // base class does not expose them here.
            ConnectionSettings = clientConnectionSettings;
        }

        public ConnectionSettings ConnectionSettings { get; private set; }

        public string[] DralelioIndexNameWildCards
        {
            get
            {
                // A new array is built on every read, so callers may change the result without
                // affecting other callers.
                return new [] {
                    "message_*",
                    "elderix_*",
                    ".kibana*"
                };
            }
        }

        /// <summary>
        /// Method used to set timeout on the connection. The elasticsearch client controller instantiates an elasticsearch client which
        /// in turn configures the ConnectionSetting and the elasticsearch client. DralelioElasticClient wraps the elastisearch client and
        /// provides access to set connectionSetings for this wrapped elasticsearch client.
        /// </summary>
        /// <param name="timeout">new timeout value</param>
        public void SetTimeout(TimeSpan timeout)
        {
            // RequestTimeout changes the same settings object and returns it, so this assignment
            // only refreshes the reference. The timeout applies to the settings this client was
            // built with.
            ConnectionSettings = ConnectionSettings.RequestTimeout(timeout);
        }
    }
}
