using System;
using System.Windows.Data;

namespace Ignite.Extensibility.Converters
{
    /// <summary>
    /// Return text that most accurately represents the value passed (string, numeric, date/time etc.)
    /// </summary>
    public class StandardTextConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";

            // Dispatches on the simple type name, not the full type.
            switch (value.GetType().Name)
            {
                case "String":
                    return (String)value;
                case "Int32":
                    return value.ToString();
                case "Double":
                    // Example: 3.14159 gives "3.14", using the current culture's decimal
                    // separator.
                    return String.Format("{0:0.00}", (Double)value);
                case "TimeSpan":
                    TimeSpan ts = (TimeSpan)value;
                    // Custom TimeSpan formats drop the sign, so a minus is added when the
                    // duration is negative. "hh" shows only the hours part, so whole days are not
                    // shown.
                    if (ts < TimeSpan.Zero)
                        return ts.ToString(@"\-hh\:mm\:ss");
                    return ts.ToString(@"hh\:mm\:ss");
                case "DateTime":
                    DateTime dt = (DateTime)value;
                    // Short date pattern of the current culture.
                    return dt.ToString("d");
                default:
                    return value.ToString();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion

        /// <summary>
        /// True for primitives, enums, TimeSpan, DateTime and string. Null is false, and so is
        /// decimal, which is not primitive.
        /// </summary>
        public static bool IsStandardTextType(object value)
        {
            if (value == null)
                return false;

            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum)   //Int etc. //Enum
                return true;

            if (type.Name == "TimeSpan" ||
                type.Name == "DateTime" ||
                type.Name == "String")
                return true;

            return false;
        }
    }
}
