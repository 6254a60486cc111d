/*
 * Arguments with no data; raising the event is the whole message.
 */
using System;

namespace YourSiteExplorer.ObjectModel.Types
{
    public class HideLoadingProgressEventArgs :  EventArgs
    {
        public HideLoadingProgressEventArgs()
        {
        }
    }
}
