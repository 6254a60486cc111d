/*
 * Callback that receives a single string of text.
 */
using System;

namespace YourSiteExplorer.Plugins
{
    public delegate void SetTextEventHandler(String text);
}
