namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
    using jaltaRen.MCC.Server.Common.Models;

    /// <summary>
    /// Defines the <see cref="NestedAgentPropertyNameExtension" />.
    /// </summary>
    internal static class NestedAgentPropertyNameExtension
    {
        /// <summary>
        /// Defines the <see cref="ToLowerCaseString" />.
        /// </summary>
        /// <param name="nestedAgentPropertyName">The userNestedPropertyName<see cref="NestedAgentPropertyName"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string ToLowerCaseString(this NestedAgentPropertyName nestedAgentPropertyName)
        {
            // Lowercases the name and turns underscores into path dots. Example: Agents_Id becomes
            // "agents.id".
            return nestedAgentPropertyName.ToString().ToLower().Replace('_', '.');
        }

        /// <summary>
        /// Defines the <see cref="IsGuid" />.
        /// </summary>
        /// <param name="nestedAgentPropertyName">The nestedAgentPropertyName<see cref="NestedAgentPropertyName"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        public static bool IsGuid(this NestedAgentPropertyName nestedAgentPropertyName)
        {
            // Every member except ToLowerCaseString and IsNestedAgentProperty throws for names
            // that do not start with "Agents".
            if (!nestedAgentPropertyName.IsNestedAgentProperty())
            {
                throw new NotImplementedException();
            }

            // A null PropertyInfo is reported as false rather than thrown.
            var propertyInfo = NestedAgentRecord.GetProperty(nestedAgentPropertyName);
            return propertyInfo != null && propertyInfo.IsGuid();
        }

        /// <summary>
        /// Defines the <see cref="IsString" />.
        /// </summary>
        /// <param name="nestedAgentPropertyName">The nestedAgentPropertyName<see cref="NestedAgentPropertyName"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        public static bool IsString(this NestedAgentPropertyName nestedAgentPropertyName)
        {
            if (!nestedAgentPropertyName.IsNestedAgentProperty())
            {
                throw new NotImplementedException();
            }

            var propertyInfo = NestedAgentRecord.GetProperty(nestedAgentPropertyName);
            return propertyInfo != null && propertyInfo.IsString();
        }

        /// <summary>
        /// Defines the <see cref="IsDateTime" />.
        /// </summary>
        /// <param name="nestedAgentPropertyName">The nestedAgentPropertyName<see cref="NestedAgentPropertyName"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        public static bool IsDateTime(this NestedAgentPropertyName nestedAgentPropertyName)
        {
            if (!nestedAgentPropertyName.IsNestedAgentProperty())
            {
                throw new NotImplementedException();
            }

            var propertyInfo = NestedAgentRecord.GetProperty(nestedAgentPropertyName);
            return propertyInfo != null && propertyInfo.IsDateTime();
        }

        /// <summary>
        /// The RemovePrefix.
        /// </summary>
        /// <param name="nestedAgentPropertyName">The nestedAgentPropertyName<see cref="NestedAgentPropertyName"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        public static string RemovePrefix(this NestedAgentPropertyName nestedAgentPropertyName)
        {
            if (!nestedAgentPropertyName.IsNestedAgentProperty())
            {
                throw new NotImplementedException();
            }

            // Only the "Agents_" prefix is removed. Example: Agents_Id becomes "Id".
            return nestedAgentPropertyName.ToString().Replace("Agents_", "");
        }

        /// <summary>
        /// The IsNestedAgentProperty.
        /// </summary>
        /// <param name="nestedAgentPropertyName">The nestedAgentPropertyName<see cref="NestedAgentPropertyName"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public static bool IsNestedAgentProperty(this NestedAgentPropertyName nestedAgentPropertyName)
        {
            // The test is a case-sensitive prefix match on the enum name, with no underscore
            // required, so any name beginning with "Agents" passes.
            return nestedAgentPropertyName.ToString().StartsWith("Agents");
        }

        /// <summary>
        /// Defines the <see cref="GetPropertyInfo" />.
        /// </summary>
        /// <param name="nestedAgentPropertyName">The nestedAgentPropertyName<see cref="NestedAgentPropertyName"/>.</param>
        /// <returns>The <see cref="PropertyInfo"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        private static System.Reflection.PropertyInfo GetPropertyInfo(NestedAgentPropertyName nestedAgentPropertyName)
        {
            if (!nestedAgentPropertyName.IsNestedAgentProperty())
            {
                throw new NotImplementedException();
            }

            // The property names are limited to the enum member names with their prefix removed,
            // so a property that is not in the enum is never returned.
            IEnumerable<string> nestedAgentPropertyNames = Enum.GetNames(typeof(NestedAgentPropertyName)).Select(e => e.Replace("Agents_", ""));

            // SingleOrDefault throws if more than one remaining property satisfies IsPropertyName.
            return typeof(NestedAgentRecord)
                .GetProperties()
                .Where(p => nestedAgentPropertyNames.Contains(p.Name))
                .SingleOrDefault(p => p.IsPropertyName(nestedAgentPropertyName));
        }
    }
}
