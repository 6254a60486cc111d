using System;

namespace YourSiteExplorer.Dialogs.Ivr.Query
{
    public class EnableEventArgs : EventArgs
    {
        public bool Enable { get; set; }
        public bool ControlFailedToLoad { get; set; }

        public EnableEventArgs(bool enable)
            : this(enable, false)
        {
        }

        public EnableEventArgs(bool enable, bool controlFailedToLoad)
        {
            Enable = enable;
            ControlFailedToLoad = controlFailedToLoad;
        }
    }
}
