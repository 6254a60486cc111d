namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
    using jaltaRen.MCC.Server.Common.Models;

    /// <summary>
    /// Defines the <see cref="NestedContactPropertyNameExtension" />.
    /// </summary>
    internal static class NestedContactPropertyNameExtension
    {
        /// <summary>
        /// Defines the <see cref="ToLowerCaseString" />.
        /// </summary>
        /// <param name="nestedContactPropertyName">The nestedContactPropertyName<see cref="NestedContactPropertyName"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string ToLowerCaseString(this NestedContactPropertyName nestedContactPropertyName)
        {
            // Example: Contacts_Name becomes "contacts.name".
            return nestedContactPropertyName.ToString().ToLower().Replace('_', '.');
        }

        /// <summary>
        /// Defines the <see cref="IsString" />.
        /// </summary>
        /// <param name="nestedContactPropertyName">The nestedContactPropertyName<see cref="NestedContactPropertyName"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        public static bool IsString(this NestedContactPropertyName nestedContactPropertyName)
        {
            // Names that do not start with "Contacts" throw here, the same as in RemovePrefix and
            // GetPropertyInfo.
            if (!nestedContactPropertyName.IsNestedContactProperty())
            {
                throw new NotImplementedException();
            }

            var propertyInfo = NestedContactRecord.GetProperty(nestedContactPropertyName);
            return propertyInfo != null && propertyInfo.IsString();
        }

        /// <summary>
        /// The RemovePrefix.
        /// </summary>
        /// <param name="nestedContactPropertyName">The nestedContactPropertyName<see cref="NestedContactPropertyName"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        public static string RemovePrefix(this NestedContactPropertyName nestedContactPropertyName)
        {
            if (!nestedContactPropertyName.IsNestedContactProperty())
            {
                throw new NotImplementedException();
            }

            // Example: Contacts_Name becomes "Name".
            return nestedContactPropertyName.ToString().Replace("Contacts_", "");
        }

        /// <summary>
        /// The IsNestedContactProperty.
        /// </summary>
        /// <param name="nestedContactPropertyName">The nestedContactPropertyName<see cref="NestedContactPropertyName"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public static bool IsNestedContactProperty(this NestedContactPropertyName nestedContactPropertyName)
        {
            // This is a case-sensitive prefix check on the enum member name.
            return nestedContactPropertyName.ToString().StartsWith("Contacts");
        }

        /// <summary>
        /// Defines the <see cref="GetPropertyInfo" />.
        /// </summary>
        /// <param name="nestedContactPropertyName">The nestedContactPropertyName<see cref="NestedContactPropertyName"/>.</param>
        /// <returns>The <see cref="PropertyInfo"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        private static System.Reflection.PropertyInfo GetPropertyInfo(NestedContactPropertyName nestedContactPropertyName)
        {
            if (!nestedContactPropertyName.IsNestedContactProperty())
            {
                throw new NotImplementedException();
            }

            // Candidate properties are restricted to the enum member names without the "Contacts_"
            // prefix.
            IEnumerable<string> nestedContactPropertyNames = Enum.GetNames(typeof(NestedContactPropertyName)).Select(e => e.Replace("Contacts_", ""));

            // SingleOrDefault throws if two or more candidates match the same enum member.
            return typeof(NestedContactRecord)
                .GetProperties()
                .Where(p => nestedContactPropertyNames.Contains(p.Name))
                .SingleOrDefault(p => p.IsPropertyName(nestedContactPropertyName));
        }
    }
}
