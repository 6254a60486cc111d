/*
 * Carries a failed search to event handlers: the query, the reason and the message, plus a
 * RetrySearch flag. RaiSearchException carries a RaiSearchErrorReason, as thrown by
 * CheckSearchStatus.
 */
using System;

namespace BrariTo.RAI
{
    public sealed class RaiSearchFailedEventArgs : RaiEventArgs
    {
        internal RaiSearchFailedEventArgs(int logicalRecorder, RaiAbstractSearchQuery searchQuery, RaiSearchErrorReason reason, string errorMessage)
            : base(logicalRecorder)
        {
            SearchQuery = searchQuery;
            Reason = reason;
            ErrorMessage = errorMessage;
            // Starts false; a handler may set it to true.
            RetrySearch = false;
        }

        public RaiAbstractSearchQuery SearchQuery { get; private set; }

        public RaiSearchErrorReason Reason { get; private set; }

        public string ErrorMessage { get; private set; }

        public bool RetrySearch { get; set; }
    }


    internal sealed class RaiSearchException : Exception
    {
        public RaiSearchException(RaiSearchErrorReason reason, string message) : base(message)
        {
            Reason = reason;
        }

        public RaiSearchErrorReason Reason { get; private set; }
    }
}
