using System;
using System.Reflection;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;
using VoicePropertyName = jaltaRen.MCC.Server.Common.Models.VoicePropertyName;
using ContactPropertyName = jaltaRen.MCC.Server.Common.Models.ContactPropertyName;
using CasePropertyName = jaltaRen.MCC.Server.Common.Models.CasePropertyName;
using PopularityPropertyName = jaltaRen.MCC.Server.Common.Models.PopularityPropertyName;
using ReplyTemplatePropertyName = jaltaRen.MCC.Server.Common.Models.ReplyTemplatePropertyName;
using MsgRecord = jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.MsgRecord;
using VoiceRecord = jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.VoiceRecord;
using ContactRecord = jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.ContactRecord;
using CaseRecord = jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.CaseRecord;
using PopularityRecord = jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.PopularityRecord;
using ReplyTemplateRecord = jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.ReplyTemplateRecord;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    /// <summary>
    /// Type checks for top-level property-name enums, resolved against the record type that matches
    /// each enum.
    /// </summary>
    public static class PropertyNameExtension
    {
        /// <summary>
        /// Determines whether the <see cref="DateTime"/> <paramref name="propertyName"/> is nullable.
        /// </summary>
        /// <typeparam name="TPropertyName">Type of the property (e.g. <see cref="PropertyName"/>, e.t.c.).</typeparam>
        /// <param name="propertyName">Enumeration value representing the property name.</param>
        /// <returns>True if the <paramref name="propertyName"/> matches a <see cref="DateTime"/> property from the corresponding LiteDB record, false otherwise.</returns>
        public static bool IsNullableDateTime<TPropertyName>(this TPropertyName propertyName) where TPropertyName : struct, System.IConvertible
        {
            // An enum type that has no case in GetPropertyInfo yields null here, so every check
            // returns false for it instead of throwing.
            PropertyInfo propertyInfo = propertyName.GetPropertyInfo();
            return (propertyInfo != null) && propertyInfo.IsNullableDateTime();
        }

        /// <summary>
        /// Determines whether the <see cref="bool"/> <paramref name="propertyName"/> is nullable.
        /// </summary>
        /// <typeparam name="TPropertyName">Type of the property (e.g. <see cref="PropertyName"/>, e.t.c.).</typeparam>
        /// <param name="propertyName">Enumeration value representing the property name.</param>
        /// <returns>True if the <paramref name="propertyName"/> matches a <see cref="bool"/> property from the corresponding LiteDB record, false otherwise.</returns>
        public static bool IsNullableBool<TPropertyName>(this TPropertyName propertyName) where TPropertyName : struct, System.IConvertible
        {
            PropertyInfo propertyInfo = propertyName.GetPropertyInfo();
            return (propertyInfo != null) && propertyInfo.IsNullableBool();
        }

        /// <summary>
        /// Determines whether the <see cref="int"/> <paramref name="propertyName"/> is nullable.
        /// </summary>
        /// <typeparam name="TPropertyName">Type of the property (e.g. <see cref="PropertyName"/>, e.t.c.).</typeparam>
        /// <param name="propertyName">Enumeration value representing the property name.</param>
        /// <returns>True if the <paramref name="propertyName"/> matches a <see cref="int"/> property from the corresponding LiteDB record, false otherwise.</returns>
        public static bool IsNullableInt<TPropertyName>(this TPropertyName propertyName) where TPropertyName : struct, System.IConvertible
        {
            PropertyInfo propertyInfo = propertyName.GetPropertyInfo();
            return (propertyInfo != null) && propertyInfo.IsNullableInt();
        }

        /// <summary>
        /// Determines whether the <see cref="string"/> <paramref name="propertyName"/> is nullable.
        /// </summary>
        /// <typeparam name="TPropertyName">Type of the property (e.g. <see cref="PropertyName"/>, e.t.c.).</typeparam>
        /// <param name="propertyName">Enumeration value representing the property name.</param>
        /// <returns>True if the <paramref name="propertyName"/> matches a <see cref="string"/> property from the corresponding LiteDB record, false otherwise.</returns>
        public static bool IsString<TPropertyName>(this TPropertyName propertyName) where TPropertyName : struct, System.IConvertible
        {
            // Despite the summary, this checks for a string property; string has no nullable form
            // to test.
            PropertyInfo propertyInfo = propertyName.GetPropertyInfo();
            return (propertyInfo != null) && propertyInfo.IsString();
        }

        /// <summary>
        /// Determines whether the <see cref="Guid"/> <paramref name="propertyName"/> is nullable.
        /// </summary>
        /// <typeparam name="TPropertyName">Type of the property (e.g. <see cref="PropertyName"/>, e.t.c.).</typeparam>
        /// <param name="propertyName">Enumeration value representing the property name.</param>
        /// <returns>True if the <paramref name="propertyName"/> matches a <see cref="Guid"/> property from the corresponding LiteDB record, false otherwise.</returns>
        public static bool IsNullableGuid<TPropertyName>(this TPropertyName propertyName) where TPropertyName : struct, System.IConvertible
        {
            PropertyInfo propertyInfo = propertyName.GetPropertyInfo();
            return (propertyInfo != null) && propertyInfo.IsNullableGuid();
        }

        /// <summary>
        /// Converts the <typeparamref name="TPropertyName"/> to sring representation.
        /// </summary>
        /// <typeparam name="TPropertyName">Type of the property (e.g. <see cref="PropertyName"/>, e.t.c.).</typeparam>
        /// <returns>Returns the string representation of <paramref name="propertyName"/>.</returns>
        public static string ToLowerCaseString<TPropertyName>(this TPropertyName propertyName) where TPropertyName : struct, System.IConvertible
        {
            // Unlike the nested helpers, underscores are kept; only the case changes, so
            // 'Notes_Note' would become 'notes_note'.
            return propertyName.ToString().ToLower();
        }

        /// <summary>
        /// The argument is boxed to IConvertible so the type patterns below can choose the record
        /// type at run time.
        /// </summary>
        private static PropertyInfo GetPropertyInfo(this System.IConvertible propertyName)
        {
            // Each case is an exact enum type match; a new property-name enum needs its own case
            // here, or every check above reports false.
            switch (propertyName)
            {
                case PropertyName name:
                    return MsgRecord.GetProperty(name);
                case VoicePropertyName name:
                    return VoiceRecord.GetProperty(name);
                case ContactPropertyName name:
                    return ContactRecord.GetProperty(name);
                case CasePropertyName name:
                    return CaseRecord.GetProperty(name);
                case PopularityPropertyName name:
                    return PopularityRecord.GetProperty(name);
                case ReplyTemplatePropertyName name:
                    return ReplyTemplateRecord.GetProperty(name);
                // Any other IConvertible, including plain ints or strings, ends here with null.
                default:
                    return null;
            }
        }
    }
}
