using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System.Collections.Generic;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
    /// <summary>
    /// Reply template client with plain CRUD and maintenance but no rolling or search aliases.
    /// </summary>
    public interface IReplyTemplateIndexClient
      : IIndexCRUDClient<ReplyTemplateRecord, ReplyTemplatePropertyName>,
      IIndexMaintenanceClient
    {
        #region methods

        #region read

        #region aggregate read

        /// <summary>
        /// Read the nested queue fields from an index.
        /// </summary>        
        /// <param name="recordId">Target record id</param>
        /// <param name="nestedQueuePropertyNames">Target nested queue property names whose lists will be read</param>
        /// <returns>
        /// Fields from the index.
        /// </returns>
        Dictionary<NestedQueuePropertyName, IEnumerable<string>> GetQueueFields(
           string recordId,
           IEnumerable<NestedQueuePropertyName> nestedQueuePropertyNames,
           string indexName);

        #endregion aggregate read

        #endregion read

        #endregion methods
    }
}
