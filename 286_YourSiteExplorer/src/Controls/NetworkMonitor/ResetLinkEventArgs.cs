/*
 * Carries the StreamType of the clicked reset button to handlers of the control's reset event.
 */
using System;

using jaltaRen.Framework.Common.Logging;

namespace YourSiteExplorer.Controls.NetworkMonitor
{
    public class ResetLinkEventArgs : EventArgs
    {
        public ResetLinkEventArgs(StreamType streamType)
        {
            StreamType = streamType;
        }

        public StreamType StreamType { get; private set; }
    }
}
