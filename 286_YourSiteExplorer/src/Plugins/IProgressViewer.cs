/*
 * Target for progress text, with the title and the message set separately.
 */
using System;

namespace YourSiteExplorer.Plugins
{
    public interface IProgressViewer
    {
        void SetTitle(String text);
        void SetMessage(String text);
    }
}
