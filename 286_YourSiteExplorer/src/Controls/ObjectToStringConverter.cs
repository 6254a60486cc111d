using System.Windows.Data;
using System;
using System.Globalization;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// This class defines a conversion lambda for converting a value to a string, and
    /// it implements the IValueConverter interface for use with the MultiBinding.Converter
    /// property.  Additionally, this interface provides a limited ability for back conversion,
    /// where the object must within to the original data type.
    /// </summary>
    public class ObjectToStringConverter : IValueConverter
    {
        /// <summary>
        /// The default set by the parameterless constructor is replaced only by the overload
        /// constructors.
        /// </summary>
        private Func<object, string> fConvert;
        private Func<string, object> fConvertBack;

        #region Constructors

        public ObjectToStringConverter()
        {
            // assign default conversion behaviors to convert to and from a string.
            fConvert = (obj) =>
                {
                    // A null value displays as the literal "[NULL]" and never as an empty string.
                    return (obj != null) ? obj.ToString() : "[NULL]";
                };

            fConvertBack = (str) =>
                {
                    // The default back-conversion returns the string unchanged. A non-string value
                    // arrives as null.
                    return str;
                };
        }

        /// <summary>
        /// Chains to the default constructor, so back-conversion keeps its identity default while
        /// only the forward lambda is replaced.
        /// </summary>
        public ObjectToStringConverter(Func<object, string> conversion) : this()
        {
            this.fConvert = conversion;
        }


        public ObjectToStringConverter(Func<object, string> toString, Func<string, object> toObject) : this()
        {
            this.fConvert = toString;
            this.fConvertBack = toObject;
        }
        #endregion

        #region IValueConverter Implementation.

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return fConvert(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-string targets are cast to null before reaching the lambda.
            return fConvertBack(value as String);
        }

        #endregion
    }
}
// EOF
