/*
 * Exception with a fixed message for operations requested before the realtime server is connected
 * or initialized.
 */
using System;

namespace Ignite.Extensibility.Enterprise
{
    public class RealtimeServerNotAvailableException : Exception
    {
        public RealtimeServerNotAvailableException()
            : base("Requesting an operation from the Realtime Server, however the server has not been connected or initialized yet. ")
        { }
    }
}
