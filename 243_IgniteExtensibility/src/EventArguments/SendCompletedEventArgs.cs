/*
 * Event data holding one result string, fixed at construction in a readonly field and exposed
 * through Result.
 */
using System;

namespace Ignite.Extensibility.EventArguments
{
    public class SendCompletedEventArgs : EventArgs
    {
        readonly string mResult;

        public SendCompletedEventArgs(string result)
        {
            mResult = result;
        }

        public string Result
        {
            get { return mResult; }
        }
    }
}
