using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using NestedNotePropertyName = jaltaRen.MCC.Server.Common.Models.NestedNotePropertyName;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    /// <summary>
    /// Helpers that map nested note enum values onto NestedNoteRecord fields and onto the dotted
    /// lower-case field paths used in the index.
    /// </summary>
    internal static class NestedNotePropertyNameExtension
    {
        /// <summary>
        /// Converts the <see cref="NestedNotePropertyName"/> to a lower-case string representation.
        /// In case the property name is separated by an '_' (e.g. 'Notes_Note'), the character is replaced with a '.'.
        /// Required in order to correctly parse <see cref="NestedNotePropertyName"/> to and from Elasticsearch.
        /// </summary>
        /// <returns>Returns the lower-case string representation of <see cref="NestedNotePropertyName"/>.</returns>
        public static string ToLowerCaseString(this NestedNotePropertyName nestedNotePropertyName)
        {
            // Every underscore becomes a dot, so 'Notes_Note' yields 'notes.note'; a name with
            // more than one underscore gets a dot at each of them.
            return nestedNotePropertyName.ToString().ToLower().Replace('_', '.');
        }

        /// <summary>
        /// Determines whether the <see cref="NestedNotePropertyName"/> is of type <see cref="string"/>.
        /// </summary>
        /// <param name="nestedNotePropertyName"><see cref="NestedNotePropertyName"/>.</param>
        /// <returns>True if the <see cref="NestedNotePropertyName"/> is of type <see cref="string"/>, otherwise false.</returns>
        public static bool IsString(this NestedNotePropertyName nestedNotePropertyName)
        {
            // Only values whose name starts with 'Notes' belong to the nested note record; any
            // other value throws rather than returning false.
            if (!nestedNotePropertyName.IsNestedNoteProperty())
            {
                throw new System.NotImplementedException();
            }

            // A null PropertyInfo, meaning no matching record field, makes the answer false
            // instead of an exception.
            PropertyInfo propertyInfo = NestedNoteRecord.GetProperty(nestedNotePropertyName);
            return (propertyInfo != null) && propertyInfo.IsString();
        }

        /// <summary>
        /// Determines whether the <see cref="NestedNotePropertyName"/> is a <see cref="DateTime"/>.
        /// </summary>
        /// <param name="nestedNotePropertyName"><see cref="NestedNotePropertyName"/>.</param>
        /// <returns>True if the <see cref="NestedNotePropertyName"/> is a <see cref="DateTime"/>, otherwise false.</returns>
        public static bool IsDateTime(this NestedNotePropertyName nestedNotePropertyName)
        {
            if (!nestedNotePropertyName.IsNestedNoteProperty())
            {
                throw new System.NotImplementedException();
            }

            PropertyInfo propertyInfo = NestedNoteRecord.GetProperty(nestedNotePropertyName);
            return (propertyInfo != null) && propertyInfo.IsDateTime();
        }

        /// <summary>
        /// Removes the 'Notes_' prefix from the LiteDB entries.
        /// </summary>
        /// <returns>Returns a <see cref="NestedNotePropertyName"/> without prefix.</returns>
        public static string RemovePrefix(this NestedNotePropertyName nestedNotePropertyName)
        {
            if (!nestedNotePropertyName.IsNestedNoteProperty())
            {
                throw new System.NotImplementedException();
            }

            // Replace removes every 'Notes_' occurrence, not just the leading one.
            return nestedNotePropertyName.ToString().Replace("Notes_", "");
        }

        public static bool IsNestedNoteProperty(this NestedNotePropertyName nestedNotePropertyName)
        {
            // The prefix test does not require the underscore, so a name such as 'NotesCount' also
            // counts as a nested note property.
            return nestedNotePropertyName.ToString().StartsWith("Notes");
        }

        private static PropertyInfo GetPropertyInfo(NestedNotePropertyName nestedNotePropertyName)
        {
            if (!nestedNotePropertyName.IsNestedNoteProperty())
            {
                throw new System.NotImplementedException();
            }
            // Record properties are named without the enum prefix, so the prefix is stripped
            // before comparing names.
            IEnumerable<string> nestedNotePropertyNames = Enum.GetNames(typeof(NestedNotePropertyName)).Select(e => e.Replace("Notes_", ""));
            // SingleOrDefault throws if more than one property matches, so each enum value must
            // match at most one record field.
            return typeof(NestedNoteRecord).GetProperties().Where(p => nestedNotePropertyNames.Contains(p.Name)).SingleOrDefault(p => p.IsPropertyName(nestedNotePropertyName));
        }
    }
}
