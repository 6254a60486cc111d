using System.Windows.Data;
using System;
using System.Globalization;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// This class defines a conversion lambda for converting a set of values to a string, and
    /// it implements the IMultiValueConverter interface for use with the MultiBinding.Converter
    /// property.  Additionally, this interface provides a limited ability for back conversion,
    /// where the object must within to the original set of data types.
    /// </summary>
    public class ObjectsToStringConverter : IMultiValueConverter
    {
        private Func<object[], string> fConvert;
        private Func<string, object[]> fConvertBack;

        #region Constructors

        public ObjectsToStringConverter()
        {
            // assign default conversion behaviors to convert to and from a string.
            fConvert = (obj) =>
            {
                // The default forward conversion gives the array's type name, not its contents;
                // pass a lambda to format the values.
                return (obj != null) ? obj.ToString() : "[NULL]";
            };

            fConvertBack = (str) =>
            {
                // The default back-conversion gives an empty array, so no bound source is updated.
                return new object[0];
            };
        }

        /// <summary>
        /// Chains to the default constructor, keeping the empty back-conversion.
        /// </summary>
        public ObjectsToStringConverter(Func<object[], string> conversion)
            : this()
        {
            this.fConvert = conversion;
        }


        public ObjectsToStringConverter(Func<object[], string> toString, Func<string, object[]> toObject)
            : this()
        {
            this.fConvert = toString;
            this.fConvertBack = toObject;
        }
        #endregion

        #region IMultiValueConverter Implementation.

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return fConvert(values);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // A value that is not a string reaches the lambda as null.
            return fConvertBack(value as String);
        }

        #endregion
    }
}
// EOF
