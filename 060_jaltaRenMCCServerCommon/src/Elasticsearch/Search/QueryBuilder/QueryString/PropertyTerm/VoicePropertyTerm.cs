/*
 * Classifies voice property terms: 'id' is the id, 'contacts' and 'directory' are the collection
 * properties, and nested terms are either prefix followed by a lowercased NestedContactRecord or
 * NestedDirectoryRecord property name, or by '\*'.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.PropertyTerm
{
    internal class VoicePropertyTerm : PropertyTermBase<VoicePropertyTerm>
    {
        public override bool IsId()
        {
            return mString.Equals(VoicePropertyName.Id.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        public override bool IsNestedProperty()
        {
            return NestedPropertyTerms.Contains(mString);
        }

        public override bool IsCollectionProperty()
        {
            const string collectionProperty1 = "contacts";
            const string collectionProperty2 = "directory";

            return mString == collectionProperty1 ||
                   mString == collectionProperty2;
        }

        /// <summary>
        /// Built by reflection over the two record types and never materialized, so each
        /// IsNestedProperty call enumerates it again; adding a public property to either record
        /// adds a nested term.
        /// </summary>
        private static readonly IEnumerable<string> NestedPropertyTerms = typeof(NestedContactRecord)
            .GetProperties()
            .Select(p => $"contacts.{p.Name.ToLower()}")
            .Concat(typeof(NestedDirectoryRecord)
                .GetProperties()
                .Select(p => $"directory.{p.Name.ToLower()}"))
            .Concat(new[] 
            {
                "contacts.\\*",
                "directory.\\*"
            });
    }
}
