namespace BrariTo.RAI.Sync.Requests.Handlers
{
    /// <summary>
    /// Completes the request from the first matching response event, turning it into a result or a
    /// failure.
    /// </summary>
    internal abstract class SyncRequestSingleResponseHandler<EventArgs, ResultType> : SyncRequestHandler<EventArgs, ResultType> where EventArgs : RaiEventArgs
    {
        /// <summary>
        /// produce the ResultType from the arguments of the request/response
        /// </summary>
        protected abstract ResultType GetResultFromArgs(EventArgs e);

        public SyncRequestSingleResponseHandler(IRaiConnection raiConnection, System.TimeSpan requestTimeout) : base(raiConnection, requestTimeout) { }

        /// <summary>
        /// Handle the single named response from a request
        /// </summary>
        protected void HandleResponse(object sender, EventArgs e)
        {
            // Any exception from building the result is passed back to the waiting Invoke, not
            // thrown on the event thread.
            try
            {
                ResultType result = this.GetResultFromArgs(e);
                Complete(result);
            }
            catch (System.Exception ex)
            {
                Failure(ex);
            }
        }
    }
}
