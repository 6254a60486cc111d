/*
 * Classifies reflected record properties by value type, matches them to property-name enum values,
 * and converts text into a property's type. Type checks look through Nullable<T> to the underlying
 * type with GetRecordPropertyType, then apply the exact-type tests in TypeExtension. Name matching
 * strips a group prefix from a nested enum value and compares the rest case-insensitively with the
 * property name. ParseToPropertyType turns text into null, DateTime, bool, int or Guid for
 * nullable properties.
 */
using System;
using System.Globalization;
using System.Reflection;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    internal static class PropertyInfoExtension
    {
        /// <summary>
        /// Returns true only for a non-nullable DateTime property; DateTime? gives false here.
        /// </summary>
        public static bool IsDateTime(this PropertyInfo property)
        {
            return !property.IsNullable() && property.GetRecordPropertyType().IsDateTime();
        }

        /// <summary>
        /// Checks the underlying type, so both DateTime and DateTime? return true.
        /// </summary>
        public static bool IsNullableDateTime(this PropertyInfo property)
        {
            return property.GetRecordPropertyType().IsDateTime();
        }

        public static bool IsNullableBool(this PropertyInfo property)
        {
            return property.GetRecordPropertyType().IsBool();
        }

        public static bool IsNullableInt(this PropertyInfo property)
        {
            return property.GetRecordPropertyType().IsInt();
        }

        public static bool IsNullableGuid(this PropertyInfo property)
        {
            return property.GetRecordPropertyType().IsGuid();
        }

        /// <summary>
        /// Gives the same result as IsNullableGuid, because the underlying type is checked, so both
        /// Guid and Guid? pass.
        /// </summary>
        public static bool IsGuid(this PropertyInfo property)
        {
            return property.GetRecordPropertyType().IsGuid();
        }

        /// <summary>
        /// Compares the declared type directly, so only string passes.
        /// </summary>
        public static bool IsString(this PropertyInfo property)
        {
            return property.PropertyType.IsString();
        }

        /// <summary>
        /// Unlike the nullable checks, this compares the declared type, so long? returns false.
        /// </summary>
        public static bool IsLong(this PropertyInfo property)
        {
            return property.PropertyType.IsLong();
        }

        /// <summary>
        /// A non-nullable property gets the input string back unchanged, and a nullable one is
        /// parsed by ParseToNullable.
        /// </summary>
        public static object ParseToPropertyType(this PropertyInfo property, string value)
        {
            return property.IsNullable()
                ? property.ParseToNullable(value)
                : value;
        }

        /// <summary>
        /// Matches on the enum member's name text. For example, a member named Subject matches a
        /// property named subject.
        /// </summary>
        public static bool IsPropertyName<TPropertyName>(this PropertyInfo property, TPropertyName propertyName)
            where TPropertyName : struct, IConvertible
        {
            return property.IsPropertyName(propertyName.ToString());
        }

        /// <summary>
        /// The value must belong to the nested attachment group, or NotImplementedException is
        /// thrown. The group prefix is removed before comparing with the property name. The
        /// following nested overloads follow the same pattern for their own groups.
        /// </summary>
        public static bool IsPropertyName(this PropertyInfo property, AttachmentPropertyName attachmentPropertyName)
        {
            if (!attachmentPropertyName.IsNestedAttachmentProperty())
                throw new NotImplementedException();

            return property.IsPropertyName(attachmentPropertyName.RemovePrefix());
        }

        public static bool IsPropertyName(this PropertyInfo property, NestedNotePropertyName nestedNotePropertyName)
        {
            if (!nestedNotePropertyName.IsNestedNoteProperty())
                throw new NotImplementedException();

            return property.IsPropertyName(nestedNotePropertyName.RemovePrefix());
        }

        public static bool IsPropertyName(this PropertyInfo property,
            NestedUserNotePropertyName nestedUserNotePropertyName)
        {
            if (!nestedUserNotePropertyName.IsNestedUserNoteProperty())
                throw new NotImplementedException();

            return property.IsPropertyName(nestedUserNotePropertyName.RemovePrefix());
        }

        public static bool IsPropertyName(this PropertyInfo property, NestedContactPropertyName nestedContactPropertyName)
        {
            if (!nestedContactPropertyName.IsNestedContactProperty())
                throw new NotImplementedException();

            return property.IsPropertyName(nestedContactPropertyName.RemovePrefix());
        }

        public static bool IsPropertyName(this PropertyInfo property,
            NestedDirectoryPropertyName nestedDirectoryPropertyName)
        {
            if (!nestedDirectoryPropertyName.IsNestedDirectoryProperty())
                throw new NotImplementedException();

            return property.IsPropertyName(nestedDirectoryPropertyName.RemovePrefix());
        }

        public static bool IsPropertyName(this PropertyInfo property, NestedMediaTypePropertyName nestedMediaTypePropertyName)
        {
            if (!nestedMediaTypePropertyName.IsNestedMediaTypeProperty())
                throw new NotImplementedException();

            return property.IsPropertyName(nestedMediaTypePropertyName.RemovePrefix());
        }

        public static bool IsPropertyName(this PropertyInfo property, NestedQueuePropertyName nestedQueuePropertyName)
        {
            if (!nestedQueuePropertyName.IsNestedQueueProperty())
                throw new NotImplementedException();

            return property.IsPropertyName(nestedQueuePropertyName.RemovePrefix());
        }

        public static bool IsPropertyName(this PropertyInfo property, NestedAgentPropertyName nestedAgentPropertyName)
        {
            if (!nestedAgentPropertyName.IsNestedAgentProperty())
                throw new NotImplementedException();

            return property.IsPropertyName(nestedAgentPropertyName.RemovePrefix());
        }

        /// <summary>
        /// Uses an ordinal, case-insensitive comparison, so Subject and SUBJECT match.
        /// </summary>
        private static bool IsPropertyName(this PropertyInfo property, string propertyName)
        {
            return string.Equals(property.Name, propertyName, StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsNullable(this PropertyInfo property)
        {
            return property.PropertyType.IsNullable();
        }

        private static Type GetRecordPropertyType(this PropertyInfo property)
        {
            return property.IsNullable()
                ? property.GetNullableType()
                : property.PropertyType;
        }

        private static Type GetNullableType(this PropertyInfo property)
        {
            // Called only for Nullable<T>, whose single generic argument is T. For int?, this
            // gives int.
            return property.PropertyType.GenericTypeArguments[0];
        }

        private static object ParseToNullable(this PropertyInfo property, string value)
        {
            // Null or empty text gives null for every nullable type.
            if (string.IsNullOrEmpty(value))
                return null;

            object returnValue = null;
            if (property.IsNullableDateTime())
            {
                // A null format provider means the current culture's formats are used, and
                // AdjustToUniversal returns the parsed time in UTC. Text that fails to parse
                // leaves the result null instead of throwing.
                if (DateTime.TryParse(value, null, DateTimeStyles.AdjustToUniversal, out var date))
                    returnValue = date;
            }
            else if (property.IsNullableBool())
            {
                // Numeric flags are accepted: 1 gives true and 0 gives false. Any other text goes
                // to bool.Parse, which accepts true or false and throws FormatException for
                // anything else.
                var is0Or1 = value.ToLower();
                if (is0Or1.Equals("1"))
                    returnValue = true;
                else if (is0Or1.Equals("0"))
                    returnValue = false;
                else
                    returnValue = bool.Parse(is0Or1);
            }
            else if (property.IsNullableInt())
                returnValue = int.Parse(value);
            else if (property.IsNullableGuid())
                returnValue = Guid.Parse(value);

            // Unlike the date branch, int or Guid text that does not parse throws from Parse. A
            // nullable property of a type outside these four returns null.
            return returnValue;
        }
    }
}
