/*
 * Exception used for failed synchronous requests, such as a non-Ok state result.
 */
using System;

namespace BrariTo.RAI.Sync
{
    public sealed class SyncRequestException : Exception
    {
        public SyncRequestException() : base()
        {
        }

        public SyncRequestException(string message) : base(message)
        {
        }
    }
}
