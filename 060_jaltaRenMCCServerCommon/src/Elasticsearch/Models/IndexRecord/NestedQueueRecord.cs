/*
 * Holds one queue entry for a nested queues list: a Guid id mapped as a keyword, plus reporting
 * and name text fields using the standard analyzer. A static constructor collects the properties
 * matching NestedQueuePropertyName members after stripping the Queues_ prefix, and GetProperty
 * searches them.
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
    public class NestedQueueRecord
    {
        internal const string EsDateTimeFormat = "date_optional_time";
        /// <summary>
        /// This is a deferred query, so each lookup re-runs the prefix stripping and the name
        /// filter.
        /// </summary>
        private static readonly IEnumerable<PropertyInfo> mProperties;
        internal const string NestedQueueIdPropertyName = "id";
        internal const string NestedQueueReportingPropertyName = "reporting";
        internal const string NestedQueueNamePropertyName = "name";

        public NestedQueueRecord(Guid id, string reporting, string name)
        {
            Id = id;
            Reporting = reporting;
            Name = name;
        }

        /// <summary>
        /// The keyword mapping indexes the Guid as one exact term, so queries must supply the full
        /// id.
        /// </summary>
        [Keyword(Name = NestedQueueIdPropertyName, Store = true)]
        public Guid Id { get; set; }

        [Text(Name = NestedQueueReportingPropertyName, Store = true, Analyzer = "standard")]
        public string Reporting { get; set; }

        [Text(Name = NestedQueueNamePropertyName, Store = true, Analyzer = "standard")]
        public string Name { get; set; }

        /// <summary>
        /// A member named Queues_Name would become Name and match the Name property.
        /// </summary>
        static NestedQueueRecord()
        {
            // Gets all property names of nested queue record<NestedQueueRecord>
            IEnumerable<string> nestedPropertyNames = Enum.GetNames(typeof(NestedQueuePropertyName)).Select(e => e.Replace("Queues_", ""));

            // Skips any property not being used in NestedQueueRecord<NestedQueueRecord> object
            mProperties = typeof(NestedQueueRecord).GetProperties().Where(p => nestedPropertyNames.Contains(p.Name));
        }

        internal static PropertyInfo GetProperty(NestedQueuePropertyName nestedQueuePropertyName)
        {
            // Null when nothing matches; throws InvalidOperationException when several properties
            // match.
            return mProperties.SingleOrDefault(p => p.IsPropertyName(nestedQueuePropertyName));
        }
    }
}
