using System;

namespace Ignite.Extensibility.EventArguments
{
    /// <summary>
    /// Raised when an email or chat is removed from the list; the result string identifies the
    /// removed item.
    /// </summary>
    public class RemoveItemEventArgs : EventArgs
    {
        readonly string mResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveItemEventArgs"/> class.  It is intended to be used when a 
        /// email or chat is removed from the list.
        /// </summary>
        public RemoveItemEventArgs(string result)
        {
            mResult = result;
        }

        /// <summary>
        /// Gets the result identifying the removed email or chat.
        /// </summary>
        public string Result
        {
            get { return mResult; }
        }
    }
}
