using MultimediaExtension.Controllers;
using System;
using System.Globalization;
using System.Windows.Data;

namespace MultimediaExtension.Converters
{
    /// <summary>
    /// Group header text of the folder grid's "StatusProvider" column: the conversation state's text.
    /// </summary>
    public class MediaViewModelConversationStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var provider = value as MediaStatusProvider;
            return provider != null ? provider.ConversationStateString : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
