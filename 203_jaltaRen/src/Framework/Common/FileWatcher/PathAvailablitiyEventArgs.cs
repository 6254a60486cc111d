/*
 * Event data that carries a single settable flag telling whether a path is available.
 */
using System;

namespace jaltaRen.Framework.Common.FileWatcher
{
    public class PathAvailablitiyEventArgs : EventArgs
    {
        public bool PathIsAvailable { get; set; }

        public PathAvailablitiyEventArgs(bool available)
        {
           PathIsAvailable = available;
        }
    }
}
