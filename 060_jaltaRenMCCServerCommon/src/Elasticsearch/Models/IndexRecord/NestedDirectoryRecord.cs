/*
 * Holds a directory entry embedded inside another index document, with Nest attributes naming each
 * stored field. A static constructor pairs its public properties with NestedDirectoryPropertyName
 * members by stripping the Directory_ prefix, and GetProperty looks a member up in that set.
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
    public class NestedDirectoryRecord
    {
        internal const string EsDateTimeFormat = "date_optional_time";
        /// <summary>
        /// This is a deferred LINQ query, not a list, so each GetProperty call re-runs the prefix
        /// stripping and the name filter.
        /// </summary>
        private static readonly IEnumerable<PropertyInfo> mProperties;
        internal const string NestedDirectoryIdPropertyName = "id";
        internal const string NestedDirectoryNamePropertyName = "name";
        internal const string NestedDirectoryEmailPropertyName = "email";
        internal const string NestedDirectoryPhonePropertyName = "phone";
        internal const string NestedDirectoryMobilePhonePropertyName = "mobilephone";
        internal const string NestedDirectoryTypePropertyName = "type";

        /// <summary>
        /// Type is optional and becomes an empty string, not null, when omitted; the other values
        /// are copied as given.
        /// </summary>
        public NestedDirectoryRecord(string id, string name, string email, string phone, string mobilePhone, string type = "")
        {
            Id = id;
            Name = name;
            Email = email;
            Phone = phone;
            MobilePhone = mobilePhone;
            Type = type;
        }

        [Text(Name = NestedDirectoryIdPropertyName, Store = true)]
        public string Id { get; set; }

        [Text(Name = NestedDirectoryNamePropertyName, Store = true)]
        public string Name { get; set; }

        [Text(Name = NestedDirectoryEmailPropertyName, Store = true)]
        public string Email { get; set; }

        /// <summary>
        /// Phone and MobilePhone are keywords, matched as whole values; the remaining fields, Type
        /// included, are analyzed text.
        /// </summary>
        [Keyword(Name = NestedDirectoryPhonePropertyName, Store = true)]
        public string Phone { get; set; }

        [Keyword(Name = NestedDirectoryMobilePhonePropertyName, Store = true)]
        public string MobilePhone { get; set; }

        [Text(Name = NestedDirectoryTypePropertyName, Store = true)]
        public string Type { get; set; }

        /// <summary>
        /// Replace strips Directory_ wherever it appears in a member name, so a member named
        /// Directory_Phone would yield Phone and match the Phone property.
        /// </summary>
        static NestedDirectoryRecord()
        {
            // Gets all property names of nested Directory record<NestedDirectoryRecord>
            IEnumerable<string> nestedPropertyNames = Enum.GetNames(typeof(NestedDirectoryPropertyName)).Select(e => e.Replace("Directory_", ""));

            // Skips any property not being used in NestedDirectoryRecord<NestedDirectoryRecord> object
            mProperties = typeof(NestedDirectoryRecord).GetProperties().Where(p => nestedPropertyNames.Contains(p.Name));
        }

        internal static PropertyInfo GetProperty(NestedDirectoryPropertyName nestedPropertyName)
        {
            // Null when nothing matches; InvalidOperationException when more than one property
            // matches.
            return mProperties.SingleOrDefault(p => p.IsPropertyName(nestedPropertyName));
        }
    }
}
