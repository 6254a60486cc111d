/*
 * Lists ContactRecord's public properties whose names match a ContactPropertyName member.
 */
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    internal class ContactProperties : IndexRecordPropertiesBase<ContactRecord, ContactPropertyName>
    {
    }
}
