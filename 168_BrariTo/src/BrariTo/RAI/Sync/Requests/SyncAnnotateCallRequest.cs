using BrariTo.RAI.Sync.Requests.Handlers;
using System;

namespace BrariTo.RAI.Sync.Requests
{
    /// <summary>
    /// Sync request for annotating a call
    /// </summary>
    internal sealed class SyncAnnotateCallRequest : SyncRequestSingleResponseHandler<RaiAnnotateCallResponseArgs, RaiAnnotationResult>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="raiConnection"></param>
        /// <param name="requestTimeout"></param>
        /// <param name="callId"></param>
        /// <param name="annotations"></param>
        public SyncAnnotateCallRequest(IRaiConnection raiConnection, TimeSpan requestTimeout, uint callId, IRaiDatabaseField[] annotations) : 
            base(raiConnection, requestTimeout)
        {
            this.callId = callId;
            this.annotations = annotations;
        }

        /// <summary>
        /// Setup, starts listening for responses
        /// </summary>
        /// <param name="conn"></param>
        protected override void Setup(IRaiConnection conn)
        {
            // Subscribing before the request is sent means a fast response is not missed.
            conn.AnnotateCallResponse += HandleResponse;
        }

        /// <summary>
        /// Tear down, stop listening for responses.
        /// </summary>
        /// <param name="conn"></param>
        protected override void TearDown(IRaiConnection conn)
        {
            // Unsubscribing stops later annotate responses on the shared connection from reaching
            // this finished handler.
            conn.AnnotateCallResponse -= HandleResponse;
        }

        /// <summary>
        /// Called to do the request and get & handle the response.
        /// The conn parameter is the same object as the RAI connection object.
        /// </summary>        
        /// <remarks>
        /// Call the RAI connection to do the request, it will do the request and handle
        /// the response so HandleResponse is called, and if there is no error, RequestCompleted it also called.
        /// </remarks>
        /// <param name="conn">Interface to RAI layer</param>
        protected override void DoRequest(IRaiConnection conn)
        {
            // The annotation array is sent as held, so changes the caller makes before this runs
            // are sent too.
            conn.AnnotateCall(callId, annotations);
        }

        protected override RaiAnnotationResult GetResultFromArgs(RaiAnnotateCallResponseArgs e)
        {
            // The outcome comes from the response, unlike clear alarm and event log, which report
            // a fixed Ok.
            return e.Result;
        }

        private readonly IRaiDatabaseField[] annotations;
        private uint callId;
    }
}
