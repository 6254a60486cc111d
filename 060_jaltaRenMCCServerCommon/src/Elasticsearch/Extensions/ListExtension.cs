namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    using System.Collections.Generic;
    using Nest;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;

    /// <summary>
    /// Defines the <see cref="ListExtension" />.
    /// </summary>
    public static class ListExtension
    {
        /// <summary>
        /// The ToQueryContainerList.
        /// </summary>
        /// <typeparam name="TIndexRecord">.</typeparam>
        /// <param name="keyValuePairs">The keyValuePairs<see cref="List{KeyValuePair{string, string}}"/>.</param>
        /// <returns>The <see cref="List{QueryContainer}"/>.</returns>
        public static List<QueryContainer> ToQueryContainerList<TIndexRecord>(this List<KeyValuePair<string, string>> keyValuePairs)
            where TIndexRecord : IndexRecordBase
        {
            // We don't want to make this a blanket search for all case, contact, agent, and template indexes, because they
            // don't all have a HandlingEmployeeId field. So for now we're specifying them explicitly.
            var ignoreHandlingEmployeeId = typeof(TIndexRecord) == typeof(CaseRecord) || typeof(TIndexRecord) == typeof(ReplyTemplateRecord);

            // We don't want to make this a blanket search for all contact and template indexes, because they
            // don't all have a LastQueueId field. So for now we're specifying them explicitly.
            var ignoreLastQueueId = (typeof(TIndexRecord) == typeof(CaseRecord) || typeof(TIndexRecord) == typeof(ReplyTemplateRecord));

            // We don't want to make this a blanket search for all contact and template indexes, because they
            // don't all have a Queues field. So for now we're specifying them explicitly.
            bool ignoreAgentId = typeof(TIndexRecord) == typeof(MsgRecord) || typeof(TIndexRecord) == typeof(ReplyTemplateRecord);

            // We don't want to make this a blanket search for all templates, because they
            // may not have send timestamps. So for now we're specifying them explicitly.
            var ignoreSendTimestamp = typeof(TIndexRecord) == typeof(ReplyTemplateRecord);

            // Each pair adds at most one query; a handling-employee key or an agents.id key can be
            // dropped for the record types flagged above.
            List<QueryContainer> queryContainerList = new List<QueryContainer>();
            foreach (KeyValuePair<string, string> keyValuePair in keyValuePairs)
            {
                // Keys are lowercased, so the comparisons below expect lowercase names such as
                // "handlingemployeeid".
                string key = keyValuePair.Key.ToLower();
                // Values are lowercased except for ".raw" keys on ReplyTemplateRecord, which keep
                // their case. Example: "Subject.Raw"/"Hello" keeps "Hello" for templates but
                // becomes "hello" for other types.
                string field = (!key.EndsWith(".raw") || !ignoreSendTimestamp ? keyValuePair.Value.ToLower() : keyValuePair.Value);

                if (ignoreHandlingEmployeeId && key == "handlingemployeeid")
                {
                    continue;
                }

                // For CaseRecord and ReplyTemplateRecord the lastqueueid filter is moved onto
                // queues.id and is not dropped.
                if (ignoreLastQueueId && key == "lastqueueid")
                {
                    key = "queues.id";
                }

                if (ignoreAgentId && key == "agents.id")
                {
                    continue;
                }

                // The "_missing_" key ignores its value and matches records that have no queues
                // field.
                if (key == "_missing_")
                {
                    queryContainerList.Add(new BoolQuery
                    {
                        MustNot = new QueryContainer[]
                        {
                            new ExistsQuery { Field = "queues" },
                        },
                    });
                }
                else
                {
                    // An empty value gives a match query with no query text, and a trailing ".raw"
                    // is cut from the field. Example: "name.raw" becomes "name".
                    queryContainerList.Add(!string.IsNullOrEmpty(field)
                        ? new MatchQuery { Field = key, Query = field }
                        : new MatchQuery { Field = key.LastIndexOf(".raw") > -1 ? key.Substring(0, key.LastIndexOf(".raw")) : key });
                }
            }

            return queryContainerList;
        }
    }
}
