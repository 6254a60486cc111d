/*
 * Reads a media record's variables from a rolling index. The target index is resolved from the
 * record ID and an optional creation date, and the result falls back to an empty dictionary when
 * the ID is blank or no record is read.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Validation.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
    public abstract class MediaIndexControllerBase<TMediaIndexClient, TMediaIndexRecord, TPropertyName>
        : RollingIndexControllerBase<TMediaIndexClient, TMediaIndexRecord, TPropertyName>
        where TMediaIndexClient : IMediaIndexClient<TMediaIndexRecord, TPropertyName>
        where TMediaIndexRecord : MediaRecordBase<TPropertyName> where TPropertyName : struct, IConvertible
    {
        protected MediaIndexControllerBase(TMediaIndexClient client) : base(client)
        {
        }
        public abstract override void AuditTemplate();

        public Dictionary<string, object> ReadVariables(
            string recordId,
            DateTime? dateCreated = null)
        {
            // A blank ID is logged as a warning and returns an empty dictionary rather than
            // throwing, so callers get a usable result.
            if (recordId.IsNullOrWhiteSpaceSafe())
            {
                Logger.Log(this, Level.Warn, "Cannot read record variables (missing ID)");
                return new Dictionary<string, object>();
            }

            // The read callback receives an index name from the resolved index, and the record is
            // read from that index.
            var indexRecord = GetIndex(recordId, dateCreated).ExecuteRead(indexName =>
                Client.ReadRecord(recordId, indexName));

            // A record that is not found gives an empty dictionary, the same result as a blank ID.
            return indexRecord?.Variables.ToStringKeyDictionary() ?? new Dictionary<string, object>();
        }
    }
}
