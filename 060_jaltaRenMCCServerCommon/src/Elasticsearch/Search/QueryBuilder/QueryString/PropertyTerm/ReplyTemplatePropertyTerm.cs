/*
 * Classifies reply template property terms: 'id' is the id, 'queues' is the only collection
 * property, and nested terms are 'queues.' plus each lowercased NestedQueueRecord property name,
 * or 'queues.\*'.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.PropertyTerm
{
    internal class ReplyTemplatePropertyTerm : PropertyTermBase<ReplyTemplatePropertyTerm>
    {
        public override bool IsId()
        {
            return mString.Equals(ReplyTemplatePropertyName.Id.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Ordinal comparison works because both mString and the generated names are lowercase.
        /// </summary>
        public override bool IsNestedProperty()
        {
            return NestedPropertyTerms.Contains(mString);
        }

        public override bool IsCollectionProperty()
        {
            const string collectionProperty = "queues";

            return mString == collectionProperty;
        }

        /// <summary>
        /// The sequence is deferred, so the reflection runs on each IsNestedProperty call.
        /// </summary>
        private static readonly IEnumerable<string> NestedPropertyTerms = typeof(NestedQueueRecord)
            .GetProperties()
            .Select(p => $"queues.{p.Name.ToLower()}")
            .Concat(new[]
            {
                "queues.\\*"
            });
    }
}
