/*
 * Lists ReplyTemplateRecord's public properties whose names equal a ReplyTemplatePropertyName
 * member's name.
 */
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    internal class ReplyTemplateProperties : IndexRecordPropertiesBase<ReplyTemplateRecord, ReplyTemplatePropertyName>
    {
    }
}
