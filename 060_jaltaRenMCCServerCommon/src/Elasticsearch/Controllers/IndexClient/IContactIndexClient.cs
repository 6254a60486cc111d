using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
    /// <summary>
    /// Contact client with plain CRUD and maintenance but no rolling or search aliases.
    /// </summary>
    public interface IContactIndexClient
        : IIndexCRUDClient<ContactRecord, ContactPropertyName>, IIndexMaintenanceClient
    {
    }
}
