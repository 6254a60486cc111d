/*
 * Carries the object about to be disposed, with an inherited Cancel flag that starts false.
 */
using System.ComponentModel;

namespace YourSiteExplorer.ObjectModel.Types
{
    public class DisposingEventArgs : CancelEventArgs
    {
        public object ObjectToDispose { get; set; }

        public DisposingEventArgs()
        {
        }
    }    
}
