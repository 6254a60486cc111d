/*
 * User note for a nested list that adds a CustomerText field to the shared note fields and date
 * normalization of NestedNoteRecordBase. GetProperty finds its properties by
 * NestedUserNotePropertyName.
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
    public class NestedUserNoteRecord : NestedNoteRecordBase
    {
        internal const string CustomerTextPropertyName = "customertext";

        private static readonly IEnumerable<PropertyInfo> mProperties;

        /// <summary>
        /// The base constructor sets and normalizes the shared fields first; CustomerText is
        /// assigned afterwards.
        /// </summary>
        public NestedUserNoteRecord(string id, string customerText, string text, string from, DateTime createdOn, DateTime modifiedOn)
      : base(id, text, from, createdOn, modifiedOn)
        {
            CustomerText = customerText;
        }

        [Text(Name = CustomerTextPropertyName, Store = true, Analyzer = StandardAnalyzer)]
        public string CustomerText { get; set; }

        /// <summary>
        /// UserNotes_ is stripped from each member name, and inherited properties are included, so
        /// a member such as UserNotes_Text would match the base Text property.
        /// </summary>
        static NestedUserNoteRecord()
        {
            // Gets all property names of nested user note record<NestedUserNoteRecord>
            IEnumerable<string> nestedUserPropertyNames = Enum.GetNames(typeof(NestedUserNotePropertyName)).Select(e => e.Replace("UserNotes_", ""));

            // Skips any property not being used in NestedUserNoteRecord<NestedUserNoteRecord> object
            mProperties = typeof(NestedUserNoteRecord).GetProperties().Where(p => nestedUserPropertyNames.Contains(p.Name));
        }

        internal static PropertyInfo GetProperty(NestedUserNotePropertyName nestedUserNotePropertyName)
        {
            // Null on no match; InvalidOperationException on several matches.
            return mProperties.SingleOrDefault(p => p.IsPropertyName(nestedUserNotePropertyName));
        }
    }
}
