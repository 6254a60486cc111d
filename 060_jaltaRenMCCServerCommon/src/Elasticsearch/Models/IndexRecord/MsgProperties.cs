/*
 * Binds MsgRecord to its PropertyName enum for lookup of properties by name.
 */
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    internal class MsgProperties : IndexRecordPropertiesBase<MsgRecord, PropertyName>
    {
    }
}
