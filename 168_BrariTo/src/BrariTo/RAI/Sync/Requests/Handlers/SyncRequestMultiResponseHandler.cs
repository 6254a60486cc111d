using System;
using System.Collections.Generic;


namespace BrariTo.RAI.Sync.Requests.Handlers
{
    /// <summary>
    /// Collects items from several partial reply events until as many as the reply's TotalItems
    /// have arrived.
    /// </summary>
    internal abstract class SyncRequestMultiResponseHandler<EventArgs, ResultItem> : SyncRequestHandler<EventArgs, IEnumerable<ResultItem>>
        where EventArgs : RaiMultiEventArgs<ResultItem>
    {
        /// <summary>
        /// Create a new sync request
        /// </summary>
        /// <param name="raiConnection">The connection on which to perform the request</param>
        /// <param name="requestTimeout">The timeout for the request</param>
        public SyncRequestMultiResponseHandler(IRaiConnection raiConnection, TimeSpan requestTimeout)
            : base(raiConnection, requestTimeout)
        {
            result = new List<ResultItem>();
        }

        /// <summary>
        /// Handle the response from the recorder
        /// </summary>
        protected void HandleResponse(object sender, EventArgs args)
        {
            try
            {
                result.AddRange(args.Items);

                // A reply that reports TotalItems of 0 completes on the first event, even if it is
                // empty. Items arriving after Complete are still added to the same list.
                if (result.Count >= args.TotalItems)
                    Complete(result);
            }
            catch (Exception e)
            {
                // Any exception while collecting, such as null Items, fails the request instead of
                // leaving it to time out.
                Failure(e);
            }
        }

        /// <summary>
        /// The result items
        /// </summary>
        private List<ResultItem> result;
    }
}
