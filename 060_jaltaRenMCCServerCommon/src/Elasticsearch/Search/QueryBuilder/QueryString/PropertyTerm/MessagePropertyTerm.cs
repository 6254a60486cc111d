/*
 * Classifies message property terms for the query builder: the id, three collection properties,
 * and nested sub-properties of attachments, contacts and directory. The nested list is built by
 * reflection from the public properties of three index record types, so adding a property to one
 * of them adds a recognized nested term.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.PropertyTerm
{
    internal class MessagePropertyTerm : PropertyTermBase<MessagePropertyTerm>
    {
        public override bool IsId()
        {
            return mString.Equals(PropertyName.Id.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        public override bool IsNestedProperty()
        {
            return NestedPropertyTerms.Contains(mString);
        }

        public override bool IsCollectionProperty()
        {
            const string collectionProperty1 = "attachments";
            const string collectionProperty2 = "contacts";
            const string collectionProperty3 = "directory";

            return mString == collectionProperty1 ||
                   mString == collectionProperty2 ||
                   mString == collectionProperty3;
        }

        public static readonly string AttachmentAllPropertyTerm = $"attachments.\\*";

        /// <summary>
        /// Names are lowercased to match the lowercased mString, and the escaped forms such as
        /// 'attachments.\*' are what AppendAllSubPropertiesWildcard produces. The query is
        /// deferred, so each Contains call runs the reflection again.
        /// </summary>
        private static readonly IEnumerable<string> NestedPropertyTerms = typeof(NestedAttachmentRecord)
            .GetProperties()
            .Select(p => $"attachments.{p.Name.ToLower()}")
            .Concat(typeof(NestedContactRecord)
                .GetProperties()
                .Select(p => $"contacts.{p.Name.ToLower()}"))
            .Concat(typeof(NestedDirectoryRecord)
                .GetProperties()
                .Select(p => $"directory.{p.Name.ToLower()}"))
            .Concat(new[]
            {
                AttachmentAllPropertyTerm,
                "contacts.\\*",
                "directory.\\*"
            });
    }
}
