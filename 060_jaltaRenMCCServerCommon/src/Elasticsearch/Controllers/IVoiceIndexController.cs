using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
    /// <summary>
    /// Voice call index: rolling reads and writes of voice records and their variables.
    /// </summary>
    public interface IVoiceIndexController : IMediaIndexController<VoiceRecord, VoicePropertyName>
    {
    }
}
