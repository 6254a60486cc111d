/*
 * Multi-binding counterpart of ObjectToTextConverter. The whole array of bound values goes to one
 * delegate that builds the text, and text goes to another that yields the values. The constructors
 * chain to the defaults in the same way.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public class ObjectsToTextConverter : IMultiValueConverter
    {
        private Func<object[], string> fConvert;
        private Func<string, object[]> fConvertBack;

        public ObjectsToTextConverter()
        {
            // The default calls ToString on the array itself, not on its items, and shows [NULL]
            // only when the array is null.
            fConvert = (obj) => { return (obj != null ? obj.ToString() : "[NULL]"); };
            // By default no values come back, whatever the text.
            fConvertBack = (str) => { return new object[0]; };
        }

        public ObjectsToTextConverter(Func<object[], string> conversion)
            : this()
        {
            fConvert = conversion;
        }

        public ObjectsToTextConverter(Func<object[], string> toString, Func<string, object[]> toObject)
            : this()
        {
            fConvert = toString;
            fConvertBack = toObject;
        }

        #region IMultiValueConverter Methods

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return fConvert(values);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return fConvertBack(value as string);
        }

        #endregion
    }
}
