/*
 * Classifies a property name from a case search term by comparing the wrapped string with the case
 * index's field names. IsId matches the id field regardless of case, IsCollectionProperty matches
 * a bare collection name, and IsNestedProperty matches a dotted sub-field path built from the
 * nested record types. The shared pair-building in SearchTermBase uses IsCollectionProperty to
 * decide whether a bare collection name gets a sub-property appended.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.PropertyTerm
{
    internal class CasePropertyTerm : PropertyTermBase<CasePropertyTerm>
    {
        /// <summary>
        /// The case's index field names that terms are matched against (lower case, as stored).
        /// </summary>
        private static class CasePropertyName
        {
            public const string Id = "id";
            public const string Contacts = CaseRecord.NestedContactsPropertyName;
            public const string Directory = CaseRecord.NestedDirectoryPropertyName;
            public const string Notes = CaseRecord.NestedNotesPropertyName;
            public const string UserNotes = CaseRecord.NestedUserNotesPropertyName;
            public const string Agents = CaseRecord.NestedAgentsPropertyName;
            public const string Queues = CaseRecord.NestedQueuesPropertyName;
            public const string MediaTypes = CaseRecord.NestedMediaTypesPropertyName;
        }

        /// <summary>
        /// Built from each public property of the nested record types, prefixed with its collection
        /// field and lowercased. For example, a property Name on NestedContactRecord gives
        /// "&lt;contacts field&gt;.name". The notes and user notes fields share NestedNoteRecord.
        /// The last seven entries are the literal backslash-asterisk form, one per collection.
        /// </summary>
        private static readonly IEnumerable<string> NestedPropertyTerms = typeof(NestedContactRecord).GetProperties().Select(p => $"{CasePropertyName.Contacts}.{p.Name.ToLower()}")
            .Concat(typeof(NestedNoteRecord).GetProperties().Select(p => $"{CasePropertyName.Notes}.{p.Name.ToLower()}"))
            .Concat(typeof(NestedNoteRecord).GetProperties().Select(p => $"{CasePropertyName.UserNotes}.{p.Name.ToLower()}"))
            .Concat(typeof(NestedAgentRecord).GetProperties().Select(p => $"{CasePropertyName.Agents}.{p.Name.ToLower()}"))
            .Concat(typeof(NestedQueueRecord).GetProperties().Select(p => $"{CasePropertyName.Queues}.{p.Name.ToLower()}"))
            .Concat(typeof(NestedDirectoryRecord).GetProperties().Select(p => $"{CasePropertyName.Directory}.{p.Name.ToLower()}"))
            .Concat(typeof(NestedMediaTypeRecord).GetProperties().Select(p => $"{CasePropertyName.MediaTypes}.{p.Name.ToLower()}"))
            .Concat(new[] { $@"{CasePropertyName.Contacts}.\*", $@"{CasePropertyName.Notes}.\*", $@"{CasePropertyName.UserNotes}.\*", $@"{CasePropertyName.Agents}.\*", $@"{CasePropertyName.Queues}.\*", $@"{CasePropertyName.Directory}.\*",$@"{CasePropertyName.MediaTypes}.\*" });

        public override bool IsId()
        {
            return mString.Equals(CasePropertyName.Id.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        public override bool IsNestedProperty()
        {
            // The match against the list is exact and case-sensitive, so a term with upper-case
            // letters is not treated as nested.
            return NestedPropertyTerms.Contains(mString);
        }

        public override bool IsCollectionProperty()
        {
            // Uses ordinal, case-sensitive equality with a bare collection field, so a dotted
            // sub-field path does not count.
            return mString == CasePropertyName.Contacts || 
                mString == CasePropertyName.Notes || 
                mString == CasePropertyName.UserNotes || 
                mString == CasePropertyName.Agents ||
                mString == CasePropertyName.Queues ||
                mString == CasePropertyName.Directory ||
                mString == CasePropertyName.MediaTypes;
        }
    }
}
