namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
    using jaltaRen.MCC.Server.Common.Models;

    /// <summary>
    /// Defines the <see cref="NestedMediaTypePropertyNameExtension" />.
    /// </summary>
    internal static class NestedMediaTypePropertyNameExtension
    {
        /// <summary>
        /// Defines the <see cref="ToLowerCaseString" />.
        /// </summary>
        /// <param name="nestedMediaTypePropertyName">The nestedMediaTypePropertyName<see cref="NestedMediaTypePropertyName"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string ToLowerCaseString(this NestedMediaTypePropertyName nestedMediaTypePropertyName)
        {
            // Example: MediaTypes_Name becomes "mediatypes.name".
            return nestedMediaTypePropertyName.ToString().ToLower().Replace('_', '.');
        }

        /// <summary>
        /// Defines the <see cref="IsString" />.
        /// </summary>
        /// <param name="nestedMediaTypePropertyName">The nestedMediaTypePropertyName<see cref="NestedMediaTypePropertyName"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        public static bool IsString(this NestedMediaTypePropertyName nestedMediaTypePropertyName)
        {
            // Names that do not start with "MediaTypes" throw instead of returning false.
            if (!nestedMediaTypePropertyName.IsNestedMediaTypeProperty())
            {
                throw new NotImplementedException();
            }

            var propertyInfo = NestedMediaTypeRecord.GetProperty(nestedMediaTypePropertyName);
            return propertyInfo != null && propertyInfo.IsString();
        }

        /// <summary>
        /// The RemovePrefix.
        /// </summary>
        /// <param name="nestedMediaTypePropertyName">The nestedMediaTypePropertyName<see cref="NestedMediaTypePropertyName"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        public static string RemovePrefix(this NestedMediaTypePropertyName nestedMediaTypePropertyName)
        {
            if (!nestedMediaTypePropertyName.IsNestedMediaTypeProperty())
            {
                throw new NotImplementedException();
            }

            // Only the "MediaTypes_" prefix is removed. Example: MediaTypes_Name becomes "Name".
            return nestedMediaTypePropertyName.ToString().Replace("MediaTypes_", "");
        }

        /// <summary>
        /// The IsNestedMediaTypeProperty.
        /// </summary>
        /// <param name="nestedMediaTypePropertyName">The nestedMediaTypePropertyName<see cref="NestedMediaTypePropertyName"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public static bool IsNestedMediaTypeProperty(this NestedMediaTypePropertyName nestedMediaTypePropertyName)
        {
            // This is a case-sensitive prefix check on the enum member name.
            return nestedMediaTypePropertyName.ToString().StartsWith("MediaTypes");
        }

        /// <summary>
        /// Defines the <see cref="GetPropertyInfo" />.
        /// </summary>
        /// <param name="nestedMediaTypePropertyName">The nestedMediaTypePropertyName<see cref="NestedMediaTypePropertyName"/>.</param>
        /// <returns>The <see cref="PropertyInfo"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        private static System.Reflection.PropertyInfo GetPropertyInfo(NestedMediaTypePropertyName nestedMediaTypePropertyName)
        {
            if (!nestedMediaTypePropertyName.IsNestedMediaTypeProperty())
            {
                throw new NotImplementedException();
            }

            // Candidate properties are the enum member names with the "MediaTypes_" prefix
            // removed.
            IEnumerable<string> nestedMediaTypePropertyNames = Enum.GetNames(typeof(NestedMediaTypePropertyName)).Select(e => e.Replace("MediaTypes_", ""));

            // SingleOrDefault throws if more than one candidate matches.
            return typeof(NestedMediaTypeRecord)
                .GetProperties()
                .Where(p => nestedMediaTypePropertyNames.Contains(p.Name))
                .SingleOrDefault(p => p.IsPropertyName(nestedMediaTypePropertyName));
        }
    }
}
