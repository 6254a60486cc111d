/*
 * Lists PopularityRecord's public properties whose names equal a PopularityPropertyName member's
 * name.
 */
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    internal class PopularityProperties : IndexRecordPropertiesBase<PopularityRecord, PopularityPropertyName>
    {
    }
}
