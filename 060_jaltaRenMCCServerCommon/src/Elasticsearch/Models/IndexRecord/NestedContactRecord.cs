/*
 * Holds a contact embedded inside another index document, with Nest attributes naming each stored
 * field. A static constructor pairs its public properties with NestedContactPropertyName members
 * by stripping the Contacts_ prefix, and GetProperty looks a member up in that set. The
 * constructor copies all six values as given, nulls included.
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
    public class NestedContactRecord
    {
        internal const string EsDateTimeFormat = "date_optional_time";
        /// <summary>
        /// This is a deferred LINQ query, not a list, so each GetProperty call re-runs the prefix
        /// stripping and the name filter.
        /// </summary>
        private static readonly IEnumerable<PropertyInfo> mProperties;
        internal const string NestedContactIdPropertyName = "id";
        internal const string NestedContactNamePropertyName = "name";
        internal const string NestedContactEmailPropertyName = "email";
        internal const string NestedContactPhonePropertyName = "phone";
        internal const string NestedContactMobilePhonePropertyName = "mobilephone";
        internal const string NestedContactExtensionPropertyName = "extension";

        public NestedContactRecord(string id, string name, string email, string phone, string mobilePhone, string extension)
        {
            Id = id;
            Name = name;
            Email = email;
            Phone = phone;
            MobilePhone = mobilePhone;
            Extension = extension;
        }

        [Text(Name = NestedContactIdPropertyName, Store = true)]
        public string Id { get; set; }

        [Text(Name = NestedContactNamePropertyName, Store = true)]
        public string Name { get; set; }

        [Text(Name = NestedContactEmailPropertyName, Store = true)]
        public string Email { get; set; }

        /// <summary>
        /// Phone, MobilePhone and Extension are keywords, matched as whole values, while Id, Name
        /// and Email are analyzed text.
        /// </summary>
        [Keyword(Name = NestedContactPhonePropertyName, Store = true)]
        public string Phone { get; set; }

        [Keyword(Name = NestedContactMobilePhonePropertyName, Store = true)]
        public string MobilePhone { get; set; }

        [Keyword(Name = NestedContactExtensionPropertyName, Store = true)]
        public string Extension { get; set; }

        /// <summary>
        /// Replace removes Contacts_ wherever it occurs in a member name, so a member named
        /// Contacts_Email would yield Email and match the Email property.
        /// </summary>
        static NestedContactRecord()
        {
            // Gets all property names of nested contact record<NestedContactRecord>
            IEnumerable<string> nestedPropertyNames = Enum.GetNames(typeof(NestedContactPropertyName)).Select(e => e.Replace("Contacts_", ""));

            // Skips any property not being used in NestedContactRecord<NestedContactRecord> object
            mProperties = typeof(NestedContactRecord).GetProperties().Where(p => nestedPropertyNames.Contains(p.Name));
        }

        internal static PropertyInfo GetProperty(NestedContactPropertyName nestedContactPropertyName)
        {
            // Returns null if no property matches and throws InvalidOperationException if several
            // do.
            return mProperties.SingleOrDefault(p => p.IsPropertyName(nestedContactPropertyName));
        }
    }
}
