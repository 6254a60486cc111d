using static Ignite.Extensibility.UI.UniversalResources;
using System.Collections.ObjectModel;
using System.Linq;

namespace MultimediaExtension.ViewModels
{
    internal static class MultimediaViewModelExtensions
    {
        public static MediaViewModel SelectMediaByLongestWaitingCustomer(this ObservableCollection<MediaViewModel> items, SystemMediaType mediaType)
        {
            // Picks the largest time since the last agent response. Returns null when no item
            // matches.
            return items.Where(item => item.IsValidForLongestSelectByType(mediaType))
                .OrderByDescending(item => item.Model.DurationSinceLastAgentResponse).FirstOrDefault();
        }
        public static MediaViewModel SelectMediaByLongestAgentResponse(this ObservableCollection<MediaViewModel> items, SystemMediaType mediaType)
        {

            // Orders by the time of the last agent response, oldest first, so the item waiting
            // longest since the agent's response comes first. This matches the duration ordering
            // used for longest waiting customer.
            return items.Where(item => item.IsValidForLongestSelectByType(mediaType)).OrderBy(item => item.Model.TimeOfLastAgentResponse).FirstOrDefault();
        }

        /// <summary>
        /// Only Active or Available items of the requested media type qualify.
        /// </summary>
        public static bool IsValidForLongestSelectByType(this MediaViewModel media, SystemMediaType mediaType)
        {
            return media.Model.MediaType == mediaType && (media.Model.MediaState == MediaMetaState.Active || media.Model.MediaState == MediaMetaState.Available);
        }
    }
}
