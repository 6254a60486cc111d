using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using NestedUserNotePropertyName = jaltaRen.MCC.Server.Common.Models.NestedUserNotePropertyName;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    /// <summary>
    /// Helpers that map nested user note enum values onto record fields and onto dotted lower-case
    /// index field paths.
    /// </summary>
    internal static class NestedUserNotePropertyNameExtension
    {
        /// <summary>
        /// Converts the <see cref="NestedUserNotePropertyName"/> to a lower-case string representation.
        /// In case the property name is separated by an '_' (e.g. 'UserNotes_Note'), the character is replaced with a '.'.
        /// Required in order to correctly parse <see cref="NestedUserNotePropertyName"/> to and from Elasticsearch.
        /// </summary>
        /// <returns>Returns the lower-case string representation of <see cref="NestedUserNotePropertyName"/>.</returns>
        public static string ToLowerCaseString(this NestedUserNotePropertyName nestedUserNotePropertyName)
        {
            // Every underscore becomes a dot, so 'UserNotes_Note' yields 'usernotes.note'.
            return nestedUserNotePropertyName.ToString().ToLower().Replace('_', '.');
        }

        /// <summary>
        /// Determines whether the <see cref="NestedUserNotePropertyName"/> is of type <see cref="string"/>.
        /// </summary>
        /// <param name="nestedUserNotePropertyName"><see cref="NestedUserNotePropertyName"/>.</param>
        /// <returns>True if the <see cref="NestedUserNotePropertyName"/> is of type <see cref="string"/>, otherwise false.</returns>
        public static bool IsString(this NestedUserNotePropertyName nestedUserNotePropertyName)
        {
            // Only values whose name starts with 'UserNotes' are accepted; any other value throws
            // rather than returning false.
            if (!nestedUserNotePropertyName.IsNestedUserNoteProperty())
            {
                throw new System.NotImplementedException();
            }

            // Lookup goes through NestedUserNoteRecord; a null result gives false.
            PropertyInfo propertyInfo = NestedUserNoteRecord.GetProperty(nestedUserNotePropertyName);
            return (propertyInfo != null) && propertyInfo.IsString();
        }

        /// <summary>
        /// Determines whether the <see cref="NestedUserNotePropertyName"/> is a <see cref="DateTime"/>.
        /// </summary>
        /// <param name="nestedUserNotePropertyName"><see cref="NestedUserNotePropertyName"/>.</param>
        /// <returns>True if the <see cref="NestedUserNotePropertyName"/> is a <see cref="DateTime"/>, otherwise false.</returns>
        public static bool IsDateTime(this NestedUserNotePropertyName nestedUserNotePropertyName)
        {
            if (!nestedUserNotePropertyName.IsNestedUserNoteProperty())
            {
                throw new System.NotImplementedException();
            }

            PropertyInfo propertyInfo = NestedUserNoteRecord.GetProperty(nestedUserNotePropertyName);
            return (propertyInfo != null) && propertyInfo.IsDateTime();
        }

        /// <summary>
        /// Removes the 'UserNotes_' prefix from the LiteDB entries.
        /// </summary>
        /// <returns>Returns a <see cref="NestedUserNotePropertyName"/> without prefix.</returns>
        public static string RemovePrefix(this NestedUserNotePropertyName nestedUserNotePropertyName)
        {
            if (!nestedUserNotePropertyName.IsNestedUserNoteProperty())
            {
                throw new System.NotImplementedException();
            }

            // Replace removes every 'UserNotes_' occurrence, not only the leading prefix.
            return nestedUserNotePropertyName.ToString().Replace("UserNotes_", "");
        }

        public static bool IsNestedUserNoteProperty(this NestedUserNotePropertyName nestedUserNotePropertyName)
        {
            // The test is case-sensitive and does not require the underscore after 'UserNotes'.
            return nestedUserNotePropertyName.ToString().StartsWith("UserNotes");
        }

        private static PropertyInfo GetPropertyInfo(NestedUserNotePropertyName nestedUserNotePropertyName)
        {
            if (!nestedUserNotePropertyName.IsNestedUserNoteProperty())
            {
                throw new System.NotImplementedException();
            }
            // Enum names are stripped of 'UserNotes_' so they can match record property names.
            IEnumerable<string> nestedUserNotePropertyNames = Enum.GetNames(typeof(NestedUserNotePropertyName)).Select(e => e.Replace("UserNotes_", ""));
            // This searches the properties of NestedNoteRecord, so results depend on that record's
            // property names.
            return typeof(NestedNoteRecord).GetProperties().Where(p => nestedUserNotePropertyNames.Contains(p.Name)).SingleOrDefault(p => p.IsPropertyName(nestedUserNotePropertyName));
        }
    }
}
