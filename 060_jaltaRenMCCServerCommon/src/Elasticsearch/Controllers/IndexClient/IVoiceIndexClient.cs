using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
    /// <summary>
    /// Low-level voice call client; each call works against one named index.
    /// </summary>
    public interface IVoiceIndexClient : IMediaIndexClient<VoiceRecord, VoicePropertyName>
    {
    }
}
