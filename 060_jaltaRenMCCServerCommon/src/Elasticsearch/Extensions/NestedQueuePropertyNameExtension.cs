using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using NestedQueuePropertyName = jaltaRen.MCC.Server.Common.Models.NestedQueuePropertyName;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    /// <summary>
    /// Helpers that map nested queue enum values onto NestedQueueRecord fields and onto the dotted
    /// lower-case field paths used in the index.
    /// </summary>
    internal static class NestedQueuePropertyNameExtension
    {
        /// <summary>
        /// Converts the <see cref="NestedQueuePropertyName"/> to a lower-case string representation.
        /// In case the property name is separated by an '_' (e.g. 'Queues_MainQueueId'), the character is replaced with a '.'.
        /// Required in order to correctly parse <see cref="NestedQueuePropertyName"/> to and from Elasticsearch.
        /// </summary>
        /// <returns>Returns the lower-case string representation of <see cref="NestedQueuePropertyName"/>.</returns>
        public static string ToLowerCaseString(this NestedQueuePropertyName nestedQueuePropertyName)
        {
            // Every underscore becomes a dot, so 'Queues_MainQueueId' yields 'queues.mainqueueid'.
            return nestedQueuePropertyName.ToString().ToLower().Replace('_', '.');
        }

        /// <summary>
        /// Determines whether the <see cref="NestedQueuePropertyName"/> is a <see cref="Guid"/>.
        /// </summary>
        /// <param name="nestedQueuePropertyName"><see cref="NestedQueuePropertyName"/>.</param>
        /// <returns>True if the <see cref="NestedQueuePropertyName"/> is a <see cref="Guid"/>, otherwise false.</returns>
        public static bool IsGuid(this NestedQueuePropertyName nestedQueuePropertyName)
        {
            // Only values whose name starts with 'Queues' are accepted; any other value throws
            // instead of returning false.
            if (!nestedQueuePropertyName.IsNestedQueueProperty())
            {
                throw new System.NotImplementedException();
            }

            // A null PropertyInfo, meaning no matching record field, makes the answer false.
            PropertyInfo propertyInfo = NestedQueueRecord.GetProperty(nestedQueuePropertyName);
            return (propertyInfo != null) && propertyInfo.IsGuid();
        }

        /// <summary>
        /// Determines whether the <see cref="NestedQueuePropertyName"/> is of type <see cref="string"/>.
        /// </summary>
        /// <param name="nestedQueuePropertyName"><see cref="NestedQueuePropertyName"/>.</param>
        /// <returns>True if the <see cref="NestedQueuePropertyName"/> is of type <see cref="string"/>, otherwise false.</returns>
        public static bool IsString(this NestedQueuePropertyName nestedQueuePropertyName)
        {
            if (!nestedQueuePropertyName.IsNestedQueueProperty())
            {
                throw new System.NotImplementedException();
            }

            PropertyInfo propertyInfo = NestedQueueRecord.GetProperty(nestedQueuePropertyName);
            return (propertyInfo != null) && propertyInfo.IsString();
        }

        /// <summary>
        /// Removes the 'Queues_' prefix from the LiteDB entries.
        /// </summary>
        /// <returns>Returns a <see cref="NestedQueuePropertyName"/> without prefix.</returns>
        public static string RemovePrefix(this NestedQueuePropertyName nestedQueuePropertyName)
        {
            if (!nestedQueuePropertyName.IsNestedQueueProperty())
            {
                throw new System.NotImplementedException();
            }

            // Replace removes every 'Queues_' occurrence, not only the leading prefix.
            return nestedQueuePropertyName.ToString().Replace("Queues_", "");
        }

        public static bool IsNestedQueueProperty(this NestedQueuePropertyName nestedQueuePropertyName)
        {
            // The test does not require the underscore, so any name beginning with 'Queues'
            // passes.
            return nestedQueuePropertyName.ToString().StartsWith("Queues");
        }

        private static PropertyInfo GetPropertyInfo(NestedQueuePropertyName nestedQueuePropertyName)
        {
            if (!nestedQueuePropertyName.IsNestedQueueProperty())
            {
                throw new System.NotImplementedException();
            }
            // Record properties carry no 'Queues_' prefix, so enum names are stripped before they
            // are compared.
            IEnumerable<string> nestedQueuePropertyNames = Enum.GetNames(typeof(NestedQueuePropertyName)).Select(e => e.Replace("Queues_", ""));
            // SingleOrDefault throws when more than one property matches, so the match must be
            // unique.
            return typeof(NestedQueueRecord).GetProperties().Where(p => nestedQueuePropertyNames.Contains(p.Name)).SingleOrDefault(p => p.IsPropertyName(nestedQueuePropertyName));
        }
    }
}
