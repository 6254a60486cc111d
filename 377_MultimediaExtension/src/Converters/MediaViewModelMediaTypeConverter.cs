using Ignite.Extensibility.Enterprise;
using System;
using System.Globalization;
using System.Windows.Data;

namespace MultimediaExtension.Converters
{
    /// <summary>
    /// Group header text of the folder grid's "Model.MediaTypeComparable" column: the media type's name.
    /// </summary>
    public class MediaViewModelMediaTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var comparable = value as SystemMediaTypeComparable;
            return comparable != null ? comparable.MediaType.ToString() : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
