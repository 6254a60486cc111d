namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
    using jaltaRen.MCC.Server.Common.Models;

    /// <summary>
    /// Defines the <see cref="NestedDirectoryPropertyNameExtension" />.
    /// </summary>
    internal static class NestedDirectoryPropertyNameExtension
    {
        /// <summary>
        /// Defines the <see cref="ToLowerCaseString" />.
        /// </summary>
        /// <param name="nestedDirectoryPropertyName">The nestedDirectoryPropertyName<see cref="NestedDirectoryPropertyName"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string ToLowerCaseString(this NestedDirectoryPropertyName nestedDirectoryPropertyName)
        {
            // Example: Directory_Name becomes "directory.name".
            return nestedDirectoryPropertyName.ToString().ToLower().Replace('_', '.');
        }

        /// <summary>
        /// Defines the <see cref="IsString" />.
        /// </summary>
        /// <param name="nestedDirectoryPropertyName">The nestedDirectoryPropertyName<see cref="NestedDirectoryPropertyName"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        public static bool IsString(this NestedDirectoryPropertyName nestedDirectoryPropertyName)
        {
            // Names that do not start with "Directory" throw instead of returning false.
            if (!nestedDirectoryPropertyName.IsNestedDirectoryProperty())
            {
                throw new NotImplementedException();
            }

            var propertyInfo = NestedDirectoryRecord.GetProperty(nestedDirectoryPropertyName);
            return propertyInfo != null && propertyInfo.IsString();
        }

        /// <summary>
        /// The RemovePrefix.
        /// </summary>
        /// <param name="nestedDirectoryPropertyName">The nestedDirectoryPropertyName<see cref="NestedDirectoryPropertyName"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        public static string RemovePrefix(this NestedDirectoryPropertyName nestedDirectoryPropertyName)
        {
            if (!nestedDirectoryPropertyName.IsNestedDirectoryProperty())
            {
                throw new NotImplementedException();
            }

            // Only the "Directory_" prefix is removed. Example: Directory_Name becomes "Name".
            return nestedDirectoryPropertyName.ToString().Replace("Directory_", "");
        }

        /// <summary>
        /// The IsNestedDirectoryProperty.
        /// </summary>
        /// <param name="nestedDirectoryPropertyName">The nestedDirectoryPropertyName<see cref="NestedDirectoryPropertyName"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public static bool IsNestedDirectoryProperty(this NestedDirectoryPropertyName nestedDirectoryPropertyName)
        {
            // The prefix is the singular "Directory", and the match is case-sensitive.
            return nestedDirectoryPropertyName.ToString().StartsWith("Directory");
        }

        /// <summary>
        /// Defines the <see cref="GetPropertyInfo" />.
        /// </summary>
        /// <param name="nestedDirectoryPropertyName">The nestedDirectoryPropertyName<see cref="NestedDirectoryPropertyName"/>.</param>
        /// <returns>The <see cref="PropertyInfo"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        private static System.Reflection.PropertyInfo GetPropertyInfo(NestedDirectoryPropertyName nestedDirectoryPropertyName)
        {
            if (!nestedDirectoryPropertyName.IsNestedDirectoryProperty())
            {
                throw new NotImplementedException();
            }

            // Candidate properties are the enum member names with the "Directory_" prefix removed.
            IEnumerable<string> nestedDirectoryPropertyNames = Enum.GetNames(typeof(NestedDirectoryPropertyName)).Select(e => e.Replace("Directory_", ""));

            // SingleOrDefault throws if more than one candidate matches.
            return typeof(NestedDirectoryRecord)
                .GetProperties()
                .Where(p => nestedDirectoryPropertyNames.Contains(p.Name))
                .SingleOrDefault(p => p.IsPropertyName(nestedDirectoryPropertyName));
        }
    }
}
