/*
 * One-way binding converter that turns an instant-messaging state into a localized display name
 * from the extension's resources. It groups states the same way as the image converter: Available,
 * Busy and Away get their own names, Offline and AppearOffline share Offline, and everything else
 * reads Unknown.
 */
using Ignite.Extensibility.EventArguments;
using System;
using System.Globalization;
using System.Windows.Data;

namespace MultimediaExtension.Converters
{
    class IMStateToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not an IMState, including null, becomes Unknown.
            IMState State = value is IMState ? (IMState)value : IMState.Unknown;
            //Avaliable = Idle
            string Name = MultimediaExtension.Properties.Resources.Unknown;
            // The Unknown name set above also covers enum values this switch does not list.
            switch (State)
            {
                case IMState.Available:
                    {
                        Name = MultimediaExtension.Properties.Resources.Available;
                        break;
                    }
                case IMState.Busy:
                    {
                        Name = MultimediaExtension.Properties.Resources.Busy;
                        break;
                    }
                case IMState.Away:
                    {
                        Name = MultimediaExtension.Properties.Resources.Away;
                        break;
                    }
                case IMState.Offline:
                // Appear-offline is shown as Offline, the same as the image converter.
                case IMState.AppearOffline:
                    {
                        Name = MultimediaExtension.Properties.Resources.Offline;
                        break;
                    }
                case IMState.Unknown:
                    {
                        Name = MultimediaExtension.Properties.Resources.Unknown;
                        break;
                    }
            }

            return Name;
        }

        /// <summary>
        /// Converting a name back to a state is not supported and throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
