/*
 * Multi-binding converter that picks a presence image for an instant-messaging state. The first
 * bound value is the state, and the remaining values are candidate BitmapImages. Each candidate is
 * sorted into the away, busy, idle or offline slot by a keyword in its source URI. The switch then
 * returns the slot that matches the state. Slots start as empty BitmapImages, so a state whose
 * image was never bound still yields an image object.
 */
using Ignite.Extensibility.EventArguments;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace MultimediaExtension.Converters
{
    public class IMStateToImageConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A first value that is not an IMState, including null, is treated as Unknown. An
            // empty values array throws here.
            IMState State = values[0] is IMState ? (IMState)values[0] : IMState.Unknown;
            BitmapImage Away = new BitmapImage();
            BitmapImage Busy = new BitmapImage();
            BitmapImage Idle = new BitmapImage();
            BitmapImage Offline = new BitmapImage();

            foreach (var value in values)
            {
                if (value is BitmapImage)
                {
                    // The URI is lowercased, so matching ignores case. Keywords are tested in
                    // order, so a URI containing both away and busy counts as away. A later image
                    // with the same keyword replaces an earlier one.
                    string file = ((BitmapImage)value).UriSource.ToString().ToLower();
                    if (file.Contains("away"))
                    {
                        Away = value as BitmapImage;
                    }
                    else if (file.Contains("busy"))
                    {
                        Busy = value as BitmapImage;
                    }
                    else if (file.Contains("idle"))
                    {
                        Idle = value as BitmapImage;
                    }
                    else if (file.Contains("offline"))
                    {
                        Offline = value as BitmapImage;
                    }
                }//else eat the value.  It's not worth doing much with it if it's null.
            }

            //Avaliable = Idle
            BitmapImage ToBeReturned = Offline;
            // Available maps to the idle image. Offline, AppearOffline and Unknown give the
            // offline image, which is also the default for any state this switch does not list.
            switch (State)
            {
                case IMState.Available:
                    {
                        ToBeReturned = Idle;
                        break;
                    }
                case IMState.Busy:
                    {
                        ToBeReturned = Busy;
                        break;
                    }
                case IMState.Away:
                    {
                        ToBeReturned = Away;
                        break;
                    }
                case IMState.Offline:
                // Appear-offline shares the offline image. An image that was never supplied stays
                // an empty BitmapImage.
                case IMState.AppearOffline:
                    {
                        ToBeReturned = Offline;
                        break;
                    }
                case IMState.Unknown:
                    {
                        ToBeReturned = Offline;
                        break;
                    }
            }

            return ToBeReturned;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
