/*
 * Turns Elasticsearch get responses into strings for record fields, read from either the returned
 * stored fields or the deserialized source document. Public nested-field methods turn a
 * property-name enum value into an index field name with ToLowerCaseString. They test which type
 * that name maps to and pass it to a private typed reader that returns every value of the field as
 * text. Scalar readers return only the first value, or an empty string when the field or the
 * response part is absent. Dates come out in UTC through the index date format, with a fallback
 * that reads numbers as Unix epoch milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nest;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    internal static class GetResponseExtension
    {
        # region Overloaded methods

        /// <summary>
        /// Attachment fields are read either as strings or as long numbers. A name of any other
        /// type is logged as an error and gives an empty list instead of throwing.
        /// </summary>
        public static IEnumerable<string> GetNestedAttachmentPropertyValues(this GetResponse<MsgRecord> response,
            AttachmentPropertyName attachmentPropertyName)
        {
            var attachmentPropertyNameInIndex =
                attachmentPropertyName.ToLowerCaseString();

            if (attachmentPropertyName.IsString())
                return response.GetNestedStringPropertyValues(attachmentPropertyNameInIndex);
            if (attachmentPropertyName.IsNullableLong())
                return response.GetNestedLongPropertyValues(attachmentPropertyNameInIndex);

            Logger.Log(response, Level.Error, "Invalid field '{0}'; does not exist in index", attachmentPropertyName);
            return new List<string>();
        }

        /// <summary>
        /// Note fields can be strings or dates, and dates are returned normalized to UTC. Any other
        /// type is logged and gives an empty list.
        /// </summary>
        public static IEnumerable<string> GetNestedNotePropertyValues(this GetResponse<CaseRecord> response,
            NestedNotePropertyName nestedNotePropertyName)
        {
            var nestedNotePropertyNameInIndex =
                nestedNotePropertyName.ToLowerCaseString();

            if (nestedNotePropertyName.IsString())
                return response.GetNestedStringPropertyValues(nestedNotePropertyNameInIndex);
            if (nestedNotePropertyName.IsDateTime())
                return response.GetNestedDateTimePropertyValues(nestedNotePropertyNameInIndex);

            Logger.Log(response, Level.Error, "Invalid field '{0}'; does not exist in index", nestedNotePropertyName);
            return new List<string>();
        }

        /// <summary>
        /// Uses the same dispatch as the note reader, for user-note fields: strings or dates,
        /// otherwise an error log and an empty list.
        /// </summary>
        public static IEnumerable<string> GetNestedUserNotePropertyValues(this GetResponse<CaseRecord> response,
            NestedUserNotePropertyName nestedUserNotePropertyName)
        {
            var nestedUserNotePropertyNameInIndex =
                nestedUserNotePropertyName.ToLowerCaseString();

            if (nestedUserNotePropertyName.IsString())
                return response.GetNestedStringPropertyValues(nestedUserNotePropertyNameInIndex);
            if (nestedUserNotePropertyName.IsDateTime())
                return response.GetNestedDateTimePropertyValues(nestedUserNotePropertyNameInIndex);

            Logger.Log(response, Level.Error, "Invalid field '{0}'; does not exist in index", nestedUserNotePropertyName);
            return new List<string>();
        }

        /// <summary>
        /// Works for any index record type, and only string-typed contact fields are read. Other
        /// types are logged and give an empty list.
        /// </summary>
        public static IEnumerable<string> GetNestedContactPropertyValues<TIndexRecord>
            (this GetResponse<TIndexRecord> response, NestedContactPropertyName nestedContactPropertyName)
            where TIndexRecord : IndexRecordBase
        {
            var nestedContactPropertyNameInIndex =
                nestedContactPropertyName.ToLowerCaseString();

            if (nestedContactPropertyName.IsString())
                return response.GetNestedStringPropertyValues(nestedContactPropertyNameInIndex);

            Logger.Log(response, Level.Error, "Invalid field '{0}'; does not exist in index", nestedContactPropertyName);
            return new List<string>();
        }

        /// <summary>
        /// Works for any index record type, and only string-typed directory fields are read. Other
        /// types are logged and give an empty list.
        /// </summary>
        public static IEnumerable<string> GetNestedDirectoryPropertyValues<TIndexRecord>
            (this GetResponse<TIndexRecord> response, NestedDirectoryPropertyName nestedDirectoryPropertyName)
            where TIndexRecord : IndexRecordBase
        {
            var nestedDirectoryPropertyNameInIndex =
                nestedDirectoryPropertyName.ToLowerCaseString();

            if (nestedDirectoryPropertyName.IsString())
                return response.GetNestedStringPropertyValues(nestedDirectoryPropertyNameInIndex);

            Logger.Log(response, Level.Error, "Invalid field '{0}'; does not exist in index", nestedDirectoryPropertyName);
            return new List<string>();
        }

        /// <summary>
        /// Only string-typed media type fields are read. Any other type is logged and gives an
        /// empty list.
        /// </summary>
        public static IEnumerable<string> GetNestedMediaTypePropertyValues(this GetResponse<CaseRecord> response,
            NestedMediaTypePropertyName nestedMediaTypePropertyName)
        {
            var nestedMediaTypePropertyNameInIndex =
                nestedMediaTypePropertyName.ToLowerCaseString();

            if (nestedMediaTypePropertyName.IsString())
                return response.GetNestedStringPropertyValues(nestedMediaTypePropertyNameInIndex);

            Logger.Log(response, Level.Error, "Invalid field '{0}'; does not exist in index", nestedMediaTypePropertyName);
            return new List<string>();
        }

        /// <summary>
        /// The Guid test runs before the string test, so the first match picks the reader. Guid
        /// values come back as default Guid text, and strings come back as stored.
        /// </summary>
        public static IEnumerable<string> GetNestedQueuePropertyValues(this GetResponse<CaseRecord> response,
            NestedQueuePropertyName nestedQueuePropertyName)
        {
            var nestedQueuePropertyNameInIndex =
                nestedQueuePropertyName.ToLowerCaseString();

            if (nestedQueuePropertyName.IsGuid())
                return response.GetNestedGuidPropertyValues(nestedQueuePropertyNameInIndex);
            if (nestedQueuePropertyName.IsString())
                return response.GetNestedStringPropertyValues(nestedQueuePropertyNameInIndex);

            Logger.Log(response, Level.Error, "Invalid field '{0}'; does not exist in index", nestedQueuePropertyName);
            return new List<string>();
        }

        /// <summary>
        /// Uses the same dispatch as the case-record overload, applied to reply template responses.
        /// </summary>
        public static IEnumerable<string> GetNestedQueuePropertyValues(this GetResponse<ReplyTemplateRecord> response,
            NestedQueuePropertyName nestedQueuePropertyName)
        {
            var nestedQueuePropertyNameInIndex =
                nestedQueuePropertyName.ToLowerCaseString();

            if (nestedQueuePropertyName.IsGuid())
                return response.GetNestedGuidPropertyValues(nestedQueuePropertyNameInIndex);
            if (nestedQueuePropertyName.IsString())
                return response.GetNestedStringPropertyValues(nestedQueuePropertyNameInIndex);

            Logger.Log(response, Level.Error, "Invalid field '{0}'; does not exist in index", nestedQueuePropertyName);
            return new List<string>();
        }

        /// <summary>
        /// Agent fields may be Guid, string or date, tested in that order. The first matching test
        /// picks the reader, and dates are normalized to UTC.
        /// </summary>
        public static IEnumerable<string> GetNestedAgentPropertyValues(this GetResponse<CaseRecord> response,
            NestedAgentPropertyName nestedAgentPropertyName)
        {
            var nestedAgentPropertyNameInIndex =
                nestedAgentPropertyName.ToLowerCaseString();

            if (nestedAgentPropertyName.IsGuid())
                return response.GetNestedGuidPropertyValues(nestedAgentPropertyNameInIndex);
            if (nestedAgentPropertyName.IsString())
                return response.GetNestedStringPropertyValues(nestedAgentPropertyNameInIndex);
            if (nestedAgentPropertyName.IsDateTime())
                return response.GetNestedDateTimePropertyValues(nestedAgentPropertyNameInIndex);

            Logger.Log(response, Level.Error, "Invalid field '{0}'; does not exist in index", nestedAgentPropertyName);
            return new List<string>();
        }

        /// <summary>
        /// Reads from the deserialized source document rather than the stored fields. A null source
        /// or a null property value gives an empty string.
        /// </summary>
        public static string GetSourceIntPropertyValue<TIndexRecord>(this GetResponse<TIndexRecord> response,
            string propertyNameInIndex)
            where TIndexRecord : IndexRecordBase
        {
            // The cast succeeds only when the property value is an int or null.
            var propertyValue =
                (int?) response.Source?.GetPropertyValue(propertyNameInIndex);

            return propertyValue?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// A present value is rendered by bool.ToString, giving True or False.
        /// </summary>
        public static string GetSourceBoolPropertyValue<TIndexRecord>(this GetResponse<TIndexRecord> response,
            string propertyNameInIndex)
            where TIndexRecord : IndexRecordBase
        {
            var propertyValue =
                (bool?) response.Source?.GetPropertyValue(propertyNameInIndex);

            return propertyValue?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// A present value uses the default hyphenated Guid format.
        /// </summary>
        public static string GetSourceGuidPropertyValue<TIndexRecord>(this GetResponse<TIndexRecord> response,
            string propertyNameInIndex)
            where TIndexRecord : IndexRecordBase
        {
            var propertyValue =
                (Guid?) response.Source?.GetPropertyValue(propertyNameInIndex);

            return propertyValue?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Source dates are normalized to UTC before formatting. If reading the value as a DateTime
        /// raises a JSON reader error, the same property is read again as a long and treated as
        /// milliseconds since the Unix epoch.
        /// </summary>
        public static string GetSourceDateTimePropertyValue<TIndexRecord>(this GetResponse<TIndexRecord> response,
            string propertyNameInIndex)
            where TIndexRecord : IndexRecordBase
        {
            try
            {
                var propertyValue =
                    (DateTime?) response.Source?.GetPropertyValue(propertyNameInIndex);

                if (propertyValue is null)
                    return string.Empty;

                var propertyValueAsDateTime = (DateTime) propertyValue;
                // ToUniversalTime treats both Local and Unspecified kinds as local time. For
                // example, 12:00 local at UTC+2 becomes 10:00 UTC.
                if (propertyValueAsDateTime.Kind != DateTimeKind.Utc)
                    propertyValueAsDateTime = propertyValueAsDateTime.ToUniversalTime();

                return propertyValueAsDateTime.ToElasticsearchDateFormat();
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                // Example: 86400000 milliseconds is exactly one day after the epoch, which gives
                // midnight UTC of the following day before formatting.
                var propertyUnixTimeMilliseconds =
                    (long?) response.Source?.GetPropertyValue(propertyNameInIndex);

                if (propertyUnixTimeMilliseconds is null)
                    return string.Empty;

                return propertyUnixTimeMilliseconds is null
                    ? string.Empty
                    : new DateTime(year: 1970, month: 1, day: 1, 0, 0, 0, DateTimeKind.Utc)
                        .AddMilliseconds((double) propertyUnixTimeMilliseconds).ToElasticsearchDateFormat();
            }
        }

        /// <summary>
        /// Only the first entry of a multi-valued field is returned. A null or empty array gives an
        /// empty string.
        /// </summary>
        public static string GetIntPropertyValue<TIndexRecord>(this GetResponse<TIndexRecord> response,
            string propertyNameInIndex)
            where TIndexRecord : IndexRecordBase
        {
            // Reads the stored field values returned with the response, not the source document. A
            // null first entry becomes an empty string through Nullable<int>.ToString.
            var propertyValueArray =
                response.Fields?.ValuesOf<int?>(propertyNameInIndex);

            return propertyValueArray is null || propertyValueArray.Length == 0
                ? string.Empty
                : propertyValueArray[0].ToString();
        }

        public static string GetBoolPropertyValue<TIndexRecord>(this GetResponse<TIndexRecord> response,
            string propertyNameInIndex)
            where TIndexRecord : IndexRecordBase
        {
            // Follows the same rules as the int reader. A present first value gives True or False,
            // and a null one gives an empty string.
            var propertyValueArray =
                response.Fields?.ValuesOf<bool?>(propertyNameInIndex);

            return propertyValueArray is null || propertyValueArray.Length == 0
                ? string.Empty
                : propertyValueArray[0].ToString();
        }

        /// <summary>
        /// Reads the first stored field value and normalizes it to UTC. A JSON reader error during
        /// the DateTime read switches to reading the same field as long epoch milliseconds.
        /// </summary>
        public static string GetDateTimePropertyValue<TIndexRecord>(this GetResponse<TIndexRecord> response,
            string propertyNameInIndex)
            where TIndexRecord : IndexRecordBase
        {
            try
            {
                var propertyValueArray =
                    response.Fields?.ValuesOf<DateTime?>(propertyNameInIndex);

                if (propertyValueArray is null || propertyValueArray.Length == 0)
                    return string.Empty;

                // A missing array, an empty array and a null first entry each give an empty
                // string.
                var propertyValue = propertyValueArray[0];
                if (propertyValue is null)
                    return string.Empty;

                var propertyValueAsDateTime = (DateTime) propertyValue;
                // A value that is not UTC is converted with ToUniversalTime, so every returned
                // date is formatted in UTC.
                if (propertyValueAsDateTime.Kind != DateTimeKind.Utc)
                    propertyValueAsDateTime = propertyValueAsDateTime.ToUniversalTime();

                return propertyValueAsDateTime.ToElasticsearchDateFormat();
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                // Fallback for dates stored as numbers. For example, 1500 becomes one and a half
                // seconds after the epoch, in UTC.
                var propertyValueArray =
                    response.Fields?.ValuesOf<long?>(propertyNameInIndex);

                if (propertyValueArray is null || propertyValueArray.Length == 0)
                    return string.Empty;

                var propertyUnixTimeMilliseconds = propertyValueArray[0];
                return propertyUnixTimeMilliseconds is null ? string.Empty : new DateTime(year: 1970, month: 1, day: 1, 0, 0, 0, DateTimeKind.Utc)
                    .AddMilliseconds((double) propertyUnixTimeMilliseconds).ToElasticsearchDateFormat();
            }
        }

        /// <summary>
        /// A null first entry is returned as an empty string.
        /// </summary>
        public static string GetStringPropertyValue<TIndexRecord>(this GetResponse<TIndexRecord> response,
            string propertyNameInIndex)
            where TIndexRecord : IndexRecordBase
        {
            // Reads the stored field values as strings, and entries after the first are dropped.
            var propertyValueArray =
                response.Fields?.ValuesOf<string>(propertyNameInIndex);

            return propertyValueArray is null || propertyValueArray.Length == 0
                ? string.Empty
                : propertyValueArray[0] ?? string.Empty;
        }

        public static string GetGuidPropertyValue<TIndexRecord>(this GetResponse<TIndexRecord> response,
            string propertyNameInIndex)
            where TIndexRecord : IndexRecordBase
        {
            // A null first entry prints as an empty string, and otherwise the default hyphenated
            // Guid text is returned.
            var propertyValueArray =
                response.Fields?.ValuesOf<Guid?>(propertyNameInIndex);

            return propertyValueArray is null || propertyValueArray.Length == 0
                ? string.Empty
                : propertyValueArray[0].ToString();
        }

        # endregion

        # region Non-overloaded methods

        /// <summary>
        /// Returns every stored value in order. Each value passes through
        /// Nullable&lt;Guid&gt;.ToString, so null entries become empty strings. A null Fields
        /// collection gives an empty list, and the Select projection runs only when the caller
        /// enumerates it.
        /// </summary>
        private static IEnumerable<string> GetNestedGuidPropertyValues<TIndexRecord>(this GetResponse<TIndexRecord> response,
            string propertyNameInIndex)
            where TIndexRecord : IndexRecordBase
        {
            var propertyValueArray =
                response.Fields?.ValuesOf<Guid?>(propertyNameInIndex);

            return propertyValueArray?.Select(a => a.ToString()) ?? new List<string>();
        }

        /// <summary>
        /// Unlike the other nested readers, this one copies the values into a list at once, and
        /// null entries stay null.
        /// </summary>
        private static IEnumerable<string> GetNestedStringPropertyValues<TIndexRecord>(this GetResponse<TIndexRecord> response,
            string propertyNameInIndex)
            where TIndexRecord : IndexRecordBase
        {
            var propertyValueArray =
                response.Fields?.ValuesOf<string>(propertyNameInIndex);

            return propertyValueArray?.ToList() ?? new List<string>();
        }

        /// <summary>
        /// Has the same shape as the Guid reader: values are kept in order, null entries become
        /// empty strings, and a missing Fields collection gives an empty list.
        /// </summary>
        private static IEnumerable<string> GetNestedLongPropertyValues<TIndexRecord>(this GetResponse<TIndexRecord> response,
            string propertyNameInIndex)
            where TIndexRecord : IndexRecordBase
        {
            var propertyValueArray =
                response.Fields?.ValuesOf<long?>(propertyNameInIndex);

            return propertyValueArray?.Select(a => a.ToString()) ?? new List<string>();
        }

        private static IEnumerable<string> GetNestedDateTimePropertyValues<TIndexRecord>(this GetResponse<TIndexRecord> response,
            string propertyNameInIndex)
            where TIndexRecord : IndexRecordBase
        {
            // Null entries map to empty strings, so the output holds one string for each stored
            // value, in the same order.
            var propertyValueArray =
                response.Fields?.ValuesOf<DateTime?>(propertyNameInIndex);

            // UTC values use the index date format directly. Non-UTC values are converted to UTC and
            // then formatted with the same index date format.
            return propertyValueArray?.Select(
                a => a.HasValue
                    ? a.Value.Kind == DateTimeKind.Utc
                        ? a.Value.ToElasticsearchDateFormat()
                        : a.Value.ToUniversalTime().ToElasticsearchDateFormat()
                    : string.Empty) ?? new List<string>();
        }

        # endregion
    }
}
