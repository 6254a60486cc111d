using jaltaRen.Storage.Common.Models;
using System;

namespace MultimediaExtension.Models
{
    /// <summary>
    /// Read-only view of one stored search result for the contact-history list; every property is
    /// set once in the constructor.
    /// </summary>
    public class ContactHistoryItem
    {
        public string From { get; private set; }
        public string To { get; private set; }
        public string Subject { get; private set; }
        public DateTime Received { get; private set; }
        public Uri PreviewUri { get; private set; }

        /// <summary>
        /// Creates a UCM Multimedia-specific item based on an item retrieved from storage server.
        /// </summary>
        /// <param name="item">Item from storage server to base item from.</param>
        /// <param name="previewUri">URI to use as source for previewing the item.  Use null for no preview.</param>
        public ContactHistoryItem(SearchResultsItem item, Uri previewUri)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            
            From = item.From;
            To = item.To;
            Subject = item.Subject;
            // check for "More items" storage extension
            Subject = (Subject == SearchResultsItem.MoreItemsString) ? Properties.Resources.MoreSearchResultsInfo : Subject;
            Received = item.DateCreatedUtc;
            PreviewUri = previewUri;
        }
    }
}
