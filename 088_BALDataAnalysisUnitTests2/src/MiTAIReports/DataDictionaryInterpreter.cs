using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Reads a job's parameter values (property name to text) by the data dictionary that the
    /// job's request parameters class T gives: its public properties, each under its display
    /// name, a number shown with thousands separators.
    /// </summary>
    public static class DataDictionaryInterpreter<T> where T : new()
    {
        private static IEnumerable<PropertyInfo> Fields => typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

        /// <summary>A values dictionary holding every field of T, none set (null).</summary>
        public static Dictionary<string, string> CreateParameterValuesDictionary()
        {
            return Fields.ToDictionary(p => p.Name, p => (string)null);
        }

        /// <summary>The request parameters that the values give (fields left null keep T's default).</summary>
        public static T FromParameterValuesDictionary(Dictionary<string, string> values)
        {
            var parameters = new T();
            foreach (var field in Fields.Where(p => p.CanWrite))
            {
                if (values.TryGetValue(field.Name, out var text) && !string.IsNullOrEmpty(text))
                {
                    field.SetValue(parameters, field.PropertyType == typeof(string) ? text : System.Convert.ChangeType(text, field.PropertyType, CultureInfo.InvariantCulture));
                }
            }
            return parameters;
        }

        /// <summary>The value of the field shown as displayName (or so named), as the job shows it.</summary>
        public static string InterpretFromParameterValuesDictionary(Dictionary<string, string> values, string displayName)
        {
            var field = Fields.First(p => (p.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName ?? p.Name) == displayName || p.Name == displayName);
            var value = field.GetValue(FromParameterValuesDictionary(values));
            return value is int || value is long ? string.Format(CultureInfo.InvariantCulture, "{0:N0}", value) : value?.ToString();
        }
    }
}
