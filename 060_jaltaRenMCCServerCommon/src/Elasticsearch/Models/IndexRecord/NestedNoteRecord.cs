/*
 * Concrete note for a nested notes list. All its fields and its date normalization come from
 * NestedNoteRecordBase, and GetProperty finds them by NestedNotePropertyName.
 */
using Nest;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    public class NestedNoteRecord : NestedNoteRecordBase
    {
        private static readonly IEnumerable<PropertyInfo> mProperties;

        public NestedNoteRecord(string id, string text, string from, DateTime createdOn, DateTime modifiedOn)
        : base(id, text, from, createdOn, modifiedOn) {}

        /// <summary>
        /// GetProperties includes inherited public properties, so a base field such as Text can
        /// match a Notes_-prefixed enum member once the prefix is removed.
        /// </summary>
        static NestedNoteRecord()
        {
            // Gets all property names of nested note record<NestedNoteRecord>
            IEnumerable<string> nestedPropertyNames = Enum.GetNames(typeof(NestedNotePropertyName)).Select(e => e.Replace("Notes_", ""));

            // Skips any property not being used in NestedNoteRecord<NestedNoteRecord> object
            mProperties = typeof(NestedNoteRecord).GetProperties().Where(p => nestedPropertyNames.Contains(p.Name));
        }

        internal static PropertyInfo GetProperty(NestedNotePropertyName nestedNotePropertyName)
        {
            // Null if nothing matches; InvalidOperationException if several properties do.
            return mProperties.SingleOrDefault(p => p.IsPropertyName(nestedNotePropertyName));
        }
    }
}
