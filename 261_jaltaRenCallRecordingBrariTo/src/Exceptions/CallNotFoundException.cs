/*
 * Signals that a call ID was not found in the call collection.
 */
using System;

namespace jaltaRen.CallRecording.BrariTo.Exceptions
{
    class CallNotFoundException : Exception
    {
        public CallNotFoundException() { }

        public CallNotFoundException(string message)
            : base(message)
        {

        }
    }
}
