/*
 * Picks a status image for an agent state in a multi-binding: the first value is the state, and
 * the other values carry candidate BitmapImages. Each image is sorted into a slot by searching its
 * lowercased source URI for a keyword. A switch on the state then chooses one slot. Slots that no
 * image filled keep an empty BitmapImage, and states without a case fall back to the offline slot.
 */
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using static Ignite.Extensibility.UI.UniversalResources;

namespace Ignite.Extensibility.Converters
{
    public class SystemAgentStateToImageConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture)
        {
            // A first value that isn't a SystemAgentState is cast from -1 instead, so an
            // unexpected type does not make this cast throw.
            var state = (SystemAgentState)((values[0] is SystemAgentState) ? (int)(SystemAgentState)values[0] : -1);

            // These are placeholders: a slot with no matching image among the inputs is returned
            // as an empty BitmapImage.
            var available = new BitmapImage();
            var awayImg = new BitmapImage();
            var offlineImg = new BitmapImage();
            var doNotDisturb = new BitmapImage();

            var outboundImg = new BitmapImage();

            var acdImg = new BitmapImage();

            var imageToReturn = offlineImg;
            foreach ( var value in values )
            {
                if ( value is BitmapImage )
                {
                    // Matching runs on the lowercased URI text, so the case of the keyword in the
                    // image path does not matter.
                    var s = ( ( BitmapImage ) value ).UriSource.ToString().ToLower();

                    // The order of tests matters: a URI that contains several keywords fills only
                    // the first matching slot, and a later image with the same keyword replaces an
                    // earlier one.
                    if ( s.Contains( "away" ) )
                    {
                        awayImg = ( value as BitmapImage );
                    }
                    else if ( s.Contains( "available" ) )
                    {
                        available = ( value as BitmapImage );
                    }
                    else if ( s.Contains( "offline" ) )
                    {
                        offlineImg = ( value as BitmapImage );
                    }
                    else if ( s.Contains( "donotdisturb" ) )
                    {
                        doNotDisturb = ( value as BitmapImage );
                    }
                    else if ( s.Contains( "outbound" ) )
                    {
                        outboundImg = ( value as BitmapImage );
                    }
                    else if ( s.Contains( "acd" ) )
                    {
                        acdImg = ( value as BitmapImage );
                    }
                }
            }
            // Several states share one slot; for example, MakeBusy, WorkTimer and NotPresent all
            // show the away image.
            switch ( state )
            {
                case SystemAgentState.Idle:
                    imageToReturn = available;
                    break;
                case SystemAgentState.MakeBusy:
                case SystemAgentState.WorkTimer:
                case SystemAgentState.NotPresent:
                    imageToReturn = awayImg;
                    break;
                case SystemAgentState.DoNotDisturb:
                    imageToReturn = doNotDisturb;
                    break;
                case SystemAgentState.NonAcd:
                case SystemAgentState.NonAcdHold:
                case SystemAgentState.Outbound:
                case SystemAgentState.OutboundHold:
                case SystemAgentState.OffHook:
                    imageToReturn = outboundImg;
                    break;

                case SystemAgentState.Acd:
                case SystemAgentState.AcdHold:
                case SystemAgentState.Ringing:
                case SystemAgentState.RingingNonAcd:
                    imageToReturn = acdImg;
                    break;
                // LoggedOff, Unknown and the -1 fallback have no case here, so they get the
                // offline image.
                default:
                    imageToReturn = offlineImg;
                    break;
            }
            return imageToReturn;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }

        #endregion
    }
}
