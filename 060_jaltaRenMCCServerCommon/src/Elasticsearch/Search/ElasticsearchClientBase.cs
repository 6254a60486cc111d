/*
 * Abstract base for search clients that holds an elastic client and a flag for mock data, plus
 * constant index and alias names in live/mock pairs, with searches having a plain alias and an
 * "_all" alias.
 */
using Elasticsearch.Net;
using Nest;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search
{
    public abstract class ElasticsearchClientBase
    {
        #region Fields

        /// <summary>
        /// Each live name has a mock_ counterpart; the base never picks between them, so derived
        /// classes do so via IsMock.
        /// </summary>
        protected const string MsgSearchAlias = "message_search";
        protected const string MsgSearchAllAlias = "message_search_all";
        protected const string MsgMockSearchAlias = "mock_message_search";
        protected const string MsgMockSearchAllAlias = "mock_message_search_all";
        protected const string VoiceSearchAlias = "elderix_voice_search";
        protected const string VoiceSearchAllAlias = "elderix_voice_search_all";
        protected const string VoiceMockSearchAlias = "mock_voice_search";
        protected const string VoiceMockSearchAllAlias = "mock_voice_search_all";
        /// <summary>
        /// Contact, popularity and reply-template data are named as indexes, not search aliases.
        /// </summary>
        protected const string ContactIndex = "elderix_contact";
        protected const string ContactMockIndex = "mock_contact";
        protected const string CaseSearchAlias = "case_search";
        protected const string CaseSearchAllAlias = "case_search_all";
        internal const string CaseMockSearchAlias = "mock_case_search";
        internal const string CaseMockSearchAllAlias = "mock_case_search_all";
        protected const string PopularityIndex = "elderix_popularity";
        protected const string PopularityMockIndex = "mock_popularity";
        protected const string ReplyTemplateIndex = "elderix_reply_template";
        protected const string ReplyTemplateMockIndex = "mock_reply_template";

        #endregion //Fields

        #region Properties

        protected IDralelioElasticClient Client { get; set; }
        /// <summary>
        /// Only a constructor sets this, so a derived instance cannot switch between live and mock
        /// later.
        /// </summary>
        protected bool IsMock { get; private set; }
        #endregion // Properties

        #region Constructors

        /// <summary>
        /// Reads the holder's DralelioElasticClient once, here, so replacing it on the holder later
        /// is not seen.
        /// </summary>
        protected ElasticsearchClientBase(ILazyElasticClient lazyClient, bool isMock) : this(lazyClient.DralelioElasticClient, isMock)
        {
        }

        protected ElasticsearchClientBase(IDralelioElasticClient client, bool isMock)
        {
            // Client keeps a protected setter, so derived classes may still replace it.
            Client = client;
            IsMock = isMock;
        }
        #endregion // Constructors

    }
}
