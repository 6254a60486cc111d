/*
 * Holds one media type value for a nested list, mapped as standard-analyzed text. It keeps a
 * static property set that GetProperty searches by NestedMediaTypePropertyName.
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
    public class NestedMediaTypeRecord
    {
        internal const string EsDateTimeFormat = "date_optional_time";
        /// <summary>
        /// This is a deferred query, so each lookup re-runs the MediaTypes_ prefix stripping and
        /// the name filter.
        /// </summary>
        private static readonly IEnumerable<PropertyInfo> mProperties;
        internal const string NestedMediaTypePropertyName = "mediatype";

        public NestedMediaTypeRecord(string mediaType)
        {
            MediaType = mediaType;
        }

        [Text(Name = NestedMediaTypePropertyName, Store = true, Analyzer = "standard")]
        public string MediaType { get; set; }

        /// <summary>
        /// A member named MediaTypes_MediaType would become MediaType and match the only property
        /// here.
        /// </summary>
        static NestedMediaTypeRecord()
        {
            // Gets all property names of nested media type record<NestedMediaTypeRecord>
            IEnumerable<string> nestedPropertyNames = Enum.GetNames(typeof(NestedMediaTypePropertyName)).Select(e => e.Replace("MediaTypes_", ""));

            // Skips any property not being used in NestedMediaTypeRecord<NestedMediaTypeRecord> object
            mProperties = typeof(NestedMediaTypeRecord).GetProperties().Where(p => nestedPropertyNames.Contains(p.Name));
        }

        internal static PropertyInfo GetProperty(NestedMediaTypePropertyName nestedMediaTypePropertyName)
        {
            // Null when no property matches; throws InvalidOperationException when several do.
            return mProperties.SingleOrDefault(p => p.IsPropertyName(nestedMediaTypePropertyName));
        }
    }
}
