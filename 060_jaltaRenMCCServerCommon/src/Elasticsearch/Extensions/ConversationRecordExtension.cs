/*
 * Turns message and voice index records into one sequence of conversation records and sorts that
 * sequence by caller-supplied sort fields. ToConversationRecords wraps each record in a
 * ConversationRecord. OrderBy resolves each sort key through GetPropertyInfo to a
 * ConversationRecord property by reflection and chains one ordering per resolved key. When no key
 * resolves, the result is newest DateCreated first.
 */
namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Nest;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
    using jaltaRen.MCC.Server.Common.Models;
    using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;

    /// <summary>
    /// Defines the <see cref="ConversationRecordExtension" />.
    /// </summary>
    public static class ConversationRecordExtension
    {
        /// <summary>
        /// Defines the <see cref="ToConversationRecords" />.
        /// </summary>
        /// <param name="msgRecords">The <see cref="IEnumerable{MsgRecord}"/>.</param>
        /// <returns>The <see cref="IEnumerable{IConversationRecord}"/>.</returns>
        public static IEnumerable<IConversationRecord> ToConversationRecords(this IEnumerable<MsgRecord> msgRecords)
        {
            // Null or empty input gives an empty list instead of throwing; otherwise Select is
            // deferred, so each enumeration constructs new ConversationRecord objects.
            return msgRecords == null || !msgRecords.Any() ? new List<IConversationRecord>() : msgRecords.Select(msgRecord => new ConversationRecord(msgRecord));
        }

        /// <summary>
        /// Defines the <see cref="ToConversationRecords" />.
        /// </summary>
        /// <param name="voiceRecords">The <see cref="IEnumerable{VoiceRecord}"/>.</param>
        /// <returns>The <see cref="IEnumerable{IConversationRecord}"/>.</returns>
        public static IEnumerable<IConversationRecord> ToConversationRecords(this IEnumerable<VoiceRecord> voiceRecords)
        {
            // Same rule as the message overload: null or empty gives an empty list, otherwise a
            // deferred projection.
            return voiceRecords == null || !voiceRecords.Any() ? new List<IConversationRecord>() : voiceRecords.Select(voiceRecord => new ConversationRecord(voiceRecord));
        }

        /// <summary>
        /// The OrderBy.
        /// </summary>
        /// <param name="conversationRecords">The conversationRecords<see cref="IEnumerable{IConversationRecord}"/>.</param>
        /// <param name="sortFields">The sortFields<see cref="IList{ISort}"/>.</param>
        /// <returns>The <see cref="IOrderedEnumerable{IConversationRecord}"/>.</returns>
        public static IOrderedEnumerable<IConversationRecord> OrderBy(this IEnumerable<IConversationRecord> conversationRecords, IList<ISort> sortFields)
        {
            // With no sort fields, the default order is DateCreated descending.
            if (sortFields == null || !sortFields.Any())
            {
                return conversationRecords.OrderByDescending(c => c.DateCreated);
            }

            IOrderedEnumerable<IConversationRecord> orderedEnumerable = null;

            // Fields apply in list order: the first resolvable one is the primary key, and later
            // ones only break ties.
            foreach (var sortField in sortFields)
            {
                var propertyInfo = GetPropertyInfo(sortField.SortKey.Name);

                if (propertyInfo == null)
                {
                    // Unknown sort keys are skipped silently rather than failing the sort.
                    continue;
                }

                // A missing Order counts as ascending.
                if (!sortField.Order.HasValue || sortField.Order.Value == SortOrder.Ascending)
                {
                    // Only the primary key groups nulls: sorting the non-null flag descending puts
                    // non-null values first, so values 3, null, 5 come out 3, 5, null. Values are
                    // compared as objects, so they must be comparable at runtime.
                    orderedEnumerable = orderedEnumerable == null
                        ? conversationRecords.OrderByDescending(c => propertyInfo.GetValue(c, null) != null).ThenBy(c => propertyInfo.GetValue(c, null))
                        : orderedEnumerable.ThenBy(c => propertyInfo.GetValue(c, null));
                }
                else
                {
                    // Descending does the opposite, with nulls first: values 3, null, 5 come out
                    // null, 5, 3.
                    orderedEnumerable = orderedEnumerable == null
                        ? conversationRecords.OrderBy(c => propertyInfo.GetValue(c, null) != null).ThenByDescending(c => propertyInfo.GetValue(c, null))
                        : orderedEnumerable.ThenByDescending(c => propertyInfo.GetValue(c, null));
                }
            }

            // If every sort key was unresolvable, this falls back to the default order.
            return orderedEnumerable ?? conversationRecords.OrderByDescending(c => c.DateCreated);
        }

        /// <summary>
        /// The GetPropertyInfo.
        /// </summary>
        /// <param name="sortFieldName">The sortFieldName<see cref="string"/>.</param>
        /// <returns>The <see cref="PropertyInfo"/>.</returns>
        private static System.Reflection.PropertyInfo GetPropertyInfo(string sortFieldName)
        {
            // The match ignores case, and PropertyName is tried first, so a name defined in both
            // enums resolves through PropertyName.
            if (Enum.TryParse(sortFieldName, true, out PropertyName propertyName))
            {
                return typeof(ConversationRecord).GetProperty(propertyName.ToString());
            }
            else if (Enum.TryParse(sortFieldName, true, out VoicePropertyName voicePropertyName))
            {
                return typeof(ConversationRecord).GetProperty(voicePropertyName.ToString());
            }

            // Null tells OrderBy to skip this field.
            return null;
        }
    }
}
