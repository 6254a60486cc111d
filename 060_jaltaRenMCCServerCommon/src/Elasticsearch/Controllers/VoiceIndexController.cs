/*
 * Voice-record specialization of the media index controller. Each constructor builds a
 * VoiceIndexClient from what it is given and sets the index prefix for the monthly indices. The
 * public constructors use the real voice prefix, while the internal parameterless one uses the
 * mock client and the mock prefix. AuditTemplate supplies the voice primary and replica shard
 * counts from settings to the base audit.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
    public class VoiceIndexController :
        MediaIndexControllerBase<IVoiceIndexClient, VoiceRecord, VoicePropertyName>,
        IVoiceIndexController
    {
        #region Constants
        /// <summary>
        /// The default prefix for voice indices
        /// </summary>
        private const string mDefaultVoiceIndexPrefix = "elderix_voice";

        /// <summary>
        /// The default prefix for mock voice indexes
        /// </summary>
        private const string mDefaultMockVoiceIndexPrefix = "mock_voice";
        #endregion //Constants

        public VoiceIndexController(Models.ILazyElasticClient lazyClient)
            : base(new VoiceIndexClient(lazyClient))
        {
            IndexPrefix = mDefaultVoiceIndexPrefix;
        }
        public VoiceIndexController(Models.IDralelioElasticClient client)
            : base(new VoiceIndexClient(client))
        {
            IndexPrefix = mDefaultVoiceIndexPrefix;
        }

        /// <summary>
        /// The parameterless VoiceIndexClient and the mock prefix keep these indices apart from the
        /// real voice indices.
        /// </summary>
        internal VoiceIndexController()
            : base(new VoiceIndexClient())
        {
            IndexPrefix = mDefaultMockVoiceIndexPrefix;
        }

        public override void AuditTemplate()
        {
            AuditTemplate(Properties.Settings.Default.VoicePrimaryShardCount, Properties.Settings.Default.VoiceReplicaShardCount);
        }
    }
}
