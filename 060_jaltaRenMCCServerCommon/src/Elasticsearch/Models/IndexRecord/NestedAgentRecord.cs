/*
 * Describes one agent entry nested inside an index document. NEST attributes map each property to
 * a lowercase stored field. The date is converted to UTC and truncated when it is set. A static
 * constructor builds the lookup set of properties whose names match the NestedAgentPropertyName
 * enum, with its "Agents_" prefix removed. GetProperty then resolves an enum value to its
 * PropertyInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Nest;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    public class NestedAgentRecord
    {
        internal const string EsDateTimeFormat = "date_optional_time";

        internal const string NestedAgentIdPropertyName = "id";
        internal const string NestedAgentReportingPropertyName = "reporting";
        internal const string NestedAgentNamePropertyName = "name";
        internal const string NestedLastAssignedToCaseOnPropertyName = "lastassignedtocaseon";

        /// <summary>
        /// This is a deferred LINQ query, so the filter runs again each time it is enumerated.
        /// </summary>
        private static readonly IEnumerable<PropertyInfo> mProperties;
        private DateTime mLastAssignedToCaseOn;

        public NestedAgentRecord(Guid id, string reporting, string name, DateTime lastAssignedToCaseOn)
        {
            Id = id;
            Reporting = reporting;
            Name = name;
            LastAssignedToCaseOn = lastAssignedToCaseOn;
        }

        static NestedAgentRecord()
        {

            // An enum name such as "Agents_Name" becomes "Name". That matches the Name property;
            // enum names with no matching property are simply ignored.
            var nestedPropertyNames = Enum.GetNames(typeof(NestedAgentPropertyName)).Select(e => e.Replace("Agents_", ""));
            mProperties = typeof(NestedAgentRecord).GetProperties().Where(p => nestedPropertyNames.Contains(p.Name));
        }
        /// <summary>
        /// Mapped as a keyword, so the Guid is matched exactly rather than analysed.
        /// </summary>
        [Keyword(Name = NestedAgentIdPropertyName, Store = true)]
        public Guid Id { get; set; }

        [Text(Name = NestedAgentReportingPropertyName, Store = true, Analyzer = "standard")]
        public string Reporting { get; set; }

        [Text(Name = NestedAgentNamePropertyName, Store = true, Analyzer = "standard")]
        public string Name { get; set; }

        [Date(Name = NestedLastAssignedToCaseOnPropertyName, Format = EsDateTimeFormat, Store = true)]
        public DateTime LastAssignedToCaseOn
        {
            get { return mLastAssignedToCaseOn; }
            set
            {
                // ToUniversalTime treats a value of Kind Unspecified as local time. The stored
                // value is always the converted and truncated one, and the getter returns it
                // unchanged.
                mLastAssignedToCaseOn = value.ToUniversalTime().TruncateMillisecondsToThreeDigits();
            }
        }

        internal static PropertyInfo GetProperty(NestedAgentPropertyName nestedAgentPropertyName)
        {
            // Returns null when no property matches. It throws InvalidOperationException if more
            // than one matches.
            return mProperties.SingleOrDefault(p => p.IsPropertyName(nestedAgentPropertyName));
        }
    }
}
