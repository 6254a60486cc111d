/*
 * Adds a call-recording field to the shared media record for voice items.
 */
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    public interface IVoiceRecord : IMediaRecordBase
    {
        string CallRecording { get; }
    }

}
