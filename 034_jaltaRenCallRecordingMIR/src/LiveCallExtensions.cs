/*
 * Flattens a LiveCall into a dictionary of strings by reflecting over its public properties and
 * fields. ToDictionary collects LiveCall's members, and GetFieldsAndProperties turns each value
 * into a string according to its type: DateTime values through GetDateTimeValue, string lists
 * joined with commas, tagging entries merged under one key, and anything else through ToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CallRecording.MIR
{
    public static class LiveCallExtensions
    {
        public static Dictionary<string, string> ToDictionary(this LiveCall facts)
        {
            PropertyInfo[] properties = typeof(LiveCall).GetProperties();
            FieldInfo[] fields = typeof(LiveCall).GetFields();

            return GetFieldsAndProperties(properties, fields, facts);
        }

        private static Dictionary<string, string> GetFieldsAndProperties(PropertyInfo[] properties, FieldInfo[] fields, object facts)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
                       
            foreach (PropertyInfo pi in properties)
            {
                if (pi.PropertyType == typeof(DateTime))
                {
                    dict.Add(pi.Name, GetDateTimeValue((DateTime)pi.GetValue(facts)));
                }
                else if (pi.PropertyType == typeof(List<String>))
                {
                    // The list is joined with commas. A null list gives an empty string.
                    dict.Add(pi.Name, string.Join(",",((List<string>)pi.GetValue(facts) ?? new List<string>()).ToArray()));
                }
                else if (pi.PropertyType == typeof(List<TaggingField>))
                {
                    List<TaggingField> taggingField = (List<TaggingField>)pi.GetValue(facts);
                    string entries = string.Empty;
                    // Entries from every TaggingField are appended in order, each with a comma in
                    // front, so two entries "a" and "b" give ",a,b" with a leading comma.
                    foreach (TaggingField tf in taggingField ?? new List<TaggingField>())
                    {
                        if (tf.Entries == null)
                            continue;
                        foreach (var item in tf.Entries)
                        {
                            entries = $"{entries},{item.Value}";
                        }
                    }
                    // The result is stored under "tagging", not the property name, and only when
                    // at least one entry exists.
                    if(!string.IsNullOrEmpty(entries))
                        dict.Add("tagging", entries);
                }
                else
                {
                    // A null property value is stored as null, while the field loop below stores
                    // an empty string instead.
                    string value = (pi.GetValue(facts) != null) ? pi.GetValue(facts).ToString() : null;
                    dict.Add(pi.Name, value);
                }
            }

            // LiveCall declares only auto-properties and no public fields, so this loop adds
            // nothing for it.
            foreach (FieldInfo fd in fields)
            {
                if (fd.FieldType == typeof(DateTime))
                {
                    dict.Add(fd.Name, GetDateTimeValue((DateTime)fd.GetValue(facts)));
                }
                else
                {
                    dict.Add(fd.Name, (fd.GetValue(facts) != null)? fd.GetValue(facts).ToString() : string.Empty);
                }            
            }

            return dict;
        }

        private static string GetDateTimeValue(DateTime value)
        {
            string dateTimeValue = null;
            // DateTime.MinValue, the default, maps to null; other values use the "yyyyMMdd HHmmss"
            // pattern.
            if (value != DateTime.MinValue)
                dateTimeValue = value.ToString("yyyyMMdd HHmmss");

            return dateTimeValue;
        }
    }
}
