/*
 * Turns facts records of five kinds into maps from member name to string value by reflection. Each
 * typed ToDictionary reads the public properties and fields of its record type and passes them to
 * GetFieldsAndProperties. That method stringifies each value and writes dates in one fixed compact
 * format. Only the interaction overload can first drop properties listed in ExcludedProperties.
 * The generic overloads pick the typed overload by the record's runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

namespace BAL.DataAnalysis.UnitTests2
{
    public static class ElderixFactsExtensions
    {
        public static Dictionary<string, string> ToDictionary(this QueueFacts facts)
        {
            var dictionary = new Dictionary<string, string>();

            // Parameterless GetProperties and GetFields return public members, both instance and
            // static, so static fields must be skipped later.
            var properties = typeof(QueueFacts).GetProperties();
            var fields = typeof(QueueFacts).GetFields();

            return GetFieldsAndProperties(properties, fields, facts);
        }

        public static Dictionary<string, string> ToDictionary(this ClassificationFacts facts)
        {
            var dictionary = new Dictionary<string, string>();

            var properties = typeof(ClassificationFacts).GetProperties();
            var fields = typeof(ClassificationFacts).GetFields();

            return GetFieldsAndProperties(properties, fields, facts);
        }

        public static Dictionary<string, string> ToDictionary(this DeviceFacts facts)
        {
            var dictionary = new Dictionary<string, string>();

            var properties = typeof(DeviceFacts).GetProperties();
            var fields = typeof(DeviceFacts).GetFields();

            return GetFieldsAndProperties(properties, fields, facts);
        }

        public static Dictionary<string, string> ToDictionary(this CustomerFacts facts)
        {
            var dictionary = new Dictionary<string, string>();

            var properties = typeof(CustomerFacts).GetProperties();
            var fields = typeof(CustomerFacts).GetFields();

            return GetFieldsAndProperties(properties, fields, facts);
        }

        /// <summary>
        /// Passing false keeps CallOriginatedInternal in the map. The crediting fixtures also name the flag
        /// isCallRecord, useInMocking, log or useDBPropertyName; one of those, when given, decides it.
        /// </summary>
        public static Dictionary<string, string> ToDictionary(this InteractionFacts facts, bool filterProperties = true, bool? isCallRecord = null, bool? useInMocking = null, bool? log = null, bool? useDBPropertyName = null)
        {
            // The first non-null of the four named flags wins over filterProperties. For example,
            // ToDictionary(false, log: true) still filters, and ToDictionary(false, isCallRecord:
            // false, log: true) does not.
            filterProperties = isCallRecord ?? useInMocking ?? log ?? useDBPropertyName ?? filterProperties;
            var dictionary = new Dictionary<string, string>();

            var properties = typeof(InteractionFacts).GetProperties();
            var fields = typeof(InteractionFacts).GetFields();

            if (filterProperties)
            {
                // Only properties are filtered; fields of InteractionFacts always reach the map.
                List<string> excludedProperties = ExcludedProperties(typeof(InteractionFacts));

                // A name is removed only on an exact, case-sensitive match with a property name.
                if (excludedProperties.Count > 0)
                    properties = properties.Where(x => excludedProperties.Contains(x.Name) == false).ToArray();
            }

            return GetFieldsAndProperties(properties, fields, facts);
        }

        static Dictionary<string, string> GetFieldsAndProperties(PropertyInfo[] properties, FieldInfo[] fields, object facts)
        {
            var dictionary = new Dictionary<string, string>();

            foreach (var item in properties)
            {
                // DateTime is checked before the general path so that dates get the fixed format
                // rather than the culture-dependent ToString.
                if (item.PropertyType == typeof(DateTime))
                {
                    dictionary.Add(item.Name, GetDateTimeValue((DateTime)item.GetValue(facts)));
                    continue;
                }

                // A null property value is stored as null, unlike a null field value, which is
                // stored as an empty string.
                string value = item.GetValue(facts) != null ? item.GetValue(facts).ToString() : null;
                dictionary.Add(item.Name, value);
            }

            foreach (var item in fields)
            {
                // A constant (the facts' SchemaName) is no value of the record.
                if (item.IsStatic)
                    continue;

                // Field dates follow the same rule as property dates, so DateTime.MinValue again
                // maps to null.
                if (item.FieldType == typeof(DateTime))
                {
                    dictionary.Add(item.Name, GetDateTimeValue((DateTime)item.GetValue(facts)));
                    continue;
                }

                // The key is the field name exactly as declared, so property and field entries sit
                // side by side in one map.
                dictionary.Add(item.Name, item.GetValue(facts) != null ? item.GetValue(facts).ToString() : string.Empty);
            }

            return dictionary;
        }

        static string GetDateTimeValue(DateTime value)
        {
            string dateValue = null;
            // DateTime.MinValue counts as no date and yields null. Any other value becomes eight
            // date digits, a space, and six digits of 24-hour time.
            if (value != DateTime.MinValue)
                dateValue = value.ToString("yyyyMMdd HHmmss");
            return dateValue;
        }

        static List<string> ExcludedProperties(Type factClassType)
        {
            // The table is rebuilt on every call and lists exclusions for InteractionFacts only.
            Dictionary<Type, List<string>> typePropertyExclusion = new Dictionary<Type, List<string>>()
            {
                {typeof(InteractionFacts),new List<string>() {"CallOriginatedInternal"}}  };
            List<string> excludedProperties;
            if (typePropertyExclusion.TryGetValue(factClassType, out excludedProperties) == false)
                return new List<string>() { "No data found" };
            return excludedProperties;
        }

        /// <summary>
        /// The map of any facts record, its type named by the caller (ToDictionary&lt;QueueFacts&gt;()):
        /// each kind as its own overload gives it; only an interaction's map is filtered.
        /// </summary>
        public static Dictionary<string, string> ToDictionary<T>(this T facts) where T : class
        {
            // Filtering defaults to on, which matters only for interactions.
            return ToDictionary<T>(facts, true);
        }

        public static Dictionary<string, string> ToDictionary<T>(this T facts, bool filterProperties) where T : class
        {
            // The switch tests the object's runtime type, not T, so a record typed as object still
            // reaches its own overload. A record of any other class throws ArgumentException
            // naming T.
            switch (facts)
            {
                // The null fills isCallRecord, so filterProperties alone decides the filtering.
                case InteractionFacts interaction: return interaction.ToDictionary(filterProperties, null);
                case CustomerFacts customer: return customer.ToDictionary();
                case QueueFacts queue: return queue.ToDictionary();
                case DeviceFacts device: return device.ToDictionary();
                case ClassificationFacts classification: return classification.ToDictionary();
                default: throw new ArgumentException($"{typeof(T).Name} is no facts record", nameof(facts));
            }
        }
    }
}
