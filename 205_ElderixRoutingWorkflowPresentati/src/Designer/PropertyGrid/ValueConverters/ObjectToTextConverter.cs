/*
 * Turns a bound object into display text, and text back into an object, through two replaceable
 * delegates. Each constructor runs the default one first, so a direction not passed in keeps its
 * default.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Elderix.Routing.Workflow.Presentation.Properties;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public class ObjectToTextConverter : IValueConverter
    {
        private Func<object, string> fConvert;
        private Func<string, object> fConvertBack;

        public ObjectToTextConverter()
        {
            // A null value shows the NotAssigned resource text instead of an empty string.
            fConvert = (obj) => { return obj == null ? Resources.NotAssigned : obj.ToString(); };
            fConvertBack = (str) => { return str; };
        }

        public ObjectToTextConverter(Func<object, string> conversion)
            : this()
        {
            fConvert = conversion;
        }

        public ObjectToTextConverter(Func<object, string> toString, Func<string, object> toObject)
            : this()
        {
            fConvert = toString;
            fConvertBack = toObject;
        }

        #region IValueConverter Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return fConvert(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a string reaches the back delegate as null, so the default
            // returns null for it.
            return fConvertBack(value as string);
        }

        #endregion
    }
}
