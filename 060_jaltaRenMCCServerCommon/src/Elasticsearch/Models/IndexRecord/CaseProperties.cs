/*
 * Lists CaseRecord's public properties whose names match a CasePropertyName member.
 */
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    internal class CaseProperties : IndexRecordPropertiesBase<CaseRecord, CasePropertyName>
    {
    }
}
