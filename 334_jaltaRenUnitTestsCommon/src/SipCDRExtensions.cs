/*
 * Flattens a ConversationDetailSegment into a map from member name to string text, using
 * reflection over its public properties and fields. ToDictionary collects the members and passes
 * them to GetFieldsAndProperties. That method skips four named members and formats DateTime
 * members through GetDateTimeValue and every other member through ToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;

using System.Reflection;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

namespace jaltaRen.UnitTests.Common
{
    public static class SipCDRExtensions
    {

        /// <summary>
        /// Members are read from the declared type ConversationDetailSegment, not from
        /// facts.GetType(), so members that only a derived runtime type adds are not included.
        /// </summary>
        public static Dictionary<string, string> ToDictionary( this ConversationDetailSegment facts)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            PropertyInfo[] properties = typeof(ConversationDetailSegment).GetProperties();
            FieldInfo[] fields = typeof(ConversationDetailSegment).GetFields();


            dictionary = GetFieldsAndProperties(properties, fields, facts);

            return dictionary;
        }

        private static Dictionary<string, string> GetFieldsAndProperties(PropertyInfo[] properties, FieldInfo[] fields, object facts)
        {
            // The match is by exact, case-sensitive member name; these members get no entry in the
            // result.
            List<string> exclusions = new List<string>() { "Conversation", "EventData", "GlobalCallIds", "PreviousSegment" };
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            foreach (PropertyInfo propInfo in properties)
            {
                if (!exclusions.Contains(propInfo.Name))
                {
                    if (propInfo.PropertyType == typeof(DateTime))
                    {
                        // An unset DateTime (DateTime.MinValue) becomes null rather than a
                        // formatted string.
                        dictionary.Add(propInfo.Name, GetDateTimeValue((DateTime)propInfo.GetValue(facts)));
                    }
                    else
                    {
                        var value = propInfo.GetValue(facts) != null ? propInfo.GetValue(facts).ToString() : null;
                        dictionary.Add(propInfo.Name, value);
                    }
                }
            }

            foreach (FieldInfo fieldInfo in fields)
            {
                if (!exclusions.Contains(fieldInfo.Name))
                {
                    if (fieldInfo.FieldType == typeof(DateTime))
                    {
                        dictionary.Add(fieldInfo.Name, GetDateTimeValue((DateTime)fieldInfo.GetValue(facts)));
                    }
                    else
                    {
                        dictionary.Add(fieldInfo.Name, fieldInfo.GetValue(facts) != null ? fieldInfo.GetValue(facts).ToString() : string.Empty);
                    }
                }
            }
            return dictionary;
        }

        private static string GetDateTimeValue(DateTime value)
        {
            string stringValue = null;
            if (value != DateTime.MinValue)
            {
                // The output is a four-digit year, month, day, then a space, then 24-hour hours,
                // minutes and seconds, all without separators.
                stringValue = value.ToString("yyyyMMdd HHmmss");
            }
            return stringValue;
        }
    }
}
