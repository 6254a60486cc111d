using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
    /// <summary>
    /// Low-level client of a rolling index of media records (messages, voice calls).
    /// </summary>
    public interface IMediaIndexClient<TMediaIndexRecord, TPropertyName>
        : IRollingIndexClient<TMediaIndexRecord, TPropertyName>
        where TMediaIndexRecord : MediaRecordBase<TPropertyName>
        where TPropertyName : struct, IConvertible
    {
    }
}
