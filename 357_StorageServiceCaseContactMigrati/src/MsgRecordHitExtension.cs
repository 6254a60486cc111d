/*
 * Reads the first stored value of a field from an Elasticsearch hit. The field name is the
 * property name in lower case. A missing string becomes the empty string, and a missing GUID
 * becomes null. A missing date becomes a caller-supplied default. Dates are returned in UTC, and
 * the date reader falls back to epoch milliseconds when the field does not parse as a date.
 */
using Nest;
using Newtonsoft.Json;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;
using System;

namespace StorageService.CaseContactMigration
{
    internal static class MsgRecordHitExtension
    {
        public static string GetStringPropertyValue(this IHit<MsgRecord> hit, PropertyName propertyName)
        {
            var propertyValues = hit.Fields.ValuesOf<string>(propertyName.ToLowerCaseString());
            // A missing field or a null first value both give string.Empty, so callers never
            // receive null.
            if (propertyValues != null && propertyValues.FirstItem() != null)
            {
                return propertyValues.FirstItem();
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns defaultValueIfMissing, which is null unless given, when the field is absent or
        /// its first value is null.
        /// </summary>
        public static DateTime? GetDateTimePropertyValue(this IHit<MsgRecord> hit, PropertyName propertyName, DateTime? defaultValueIfMissing = null)
        {
            var fieldName = propertyName.ToLowerCaseString();
            try
            {
                var propertyValues = hit.Fields.ValuesOf<DateTime?>(fieldName);
                if (propertyValues == null)
                {
                    return defaultValueIfMissing;
                }

                var value = propertyValues.FirstItem();
                if (!value.HasValue)
                {
                    return defaultValueIfMissing;
                }

                var time = value.Value;
                // Local and Unspecified kinds both go through ToUniversalTime, so an Unspecified
                // value is treated as local time.
                return time.Kind != DateTimeKind.Utc ? time.ToUniversalTime() : time;
            }
            catch (JsonReaderException)
            {
                // A JsonReaderException means the stored value did not read as a date, so it is
                // read as a number of milliseconds since the Unix epoch instead. For example, 1500
                // gives 1970-01-01 00:00:01.5 UTC.
                var propertyValues = hit.Fields.ValuesOf<long?>(fieldName);
                if (propertyValues == null)
                {
                    return defaultValueIfMissing;
                }

                var value = propertyValues.FirstItem();
                return !value.HasValue ? defaultValueIfMissing : new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(value.Value);
            }
        }

        /// <summary>
        /// Gives null both when the field is absent and when its first value is null, so callers
        /// cannot tell the two cases apart.
        /// </summary>
        public static Guid? GetNullableGuidPropertyValue(this IHit<MsgRecord> hit, PropertyName propertyName)
        {
            var propertyValues = hit.Fields.ValuesOf<Guid?>(propertyName.ToLowerCaseString());
            if (propertyValues == null)
            {
                return null;
            }

            var propertyValue = propertyValues.FirstItem();
            if (propertyValue.HasValue)
            {
                return propertyValue;
            }

            return null;
        }
    }
}
