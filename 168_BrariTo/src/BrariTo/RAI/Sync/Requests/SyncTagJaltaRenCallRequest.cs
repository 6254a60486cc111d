using BrariTo.RAI.Sync.Requests.Handlers;
using System;

namespace BrariTo.RAI.Sync.Requests
{
    /// <summary>
    /// Sync request for JaltaRen tagging of a call
    /// </summary>
    internal sealed class SyncTagJaltaRenCallRequest : SyncRequestSingleResponseHandler<RaiAnnotateCallResponseArgs, RaiAnnotationResult>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SyncTagJaltaRenCallRequest(IRaiConnection raiConnection, TimeSpan requestTimeout,
                                             uint callID, string jaltaRenID, string jaltaRenSegmentID)                                  :
            base(raiConnection, requestTimeout)
        {
            this.callID = callID;          
            this.jaltaRenID = jaltaRenID;
            this.jaltaRenSegmentID = jaltaRenSegmentID;
        }

        /// <summary>
        /// Setup, starts listening for responses
        /// </summary>
        /// <param name="conn"></param>
        protected override void Setup(IRaiConnection conn)
        {
            // Subscribing before the request is sent means a fast response is not missed.
            conn.TagJaltaRenCallResponse += HandleResponse;
        }

        /// <summary>
        /// Tear down, stop listening for responses.
        /// </summary>
        /// <param name="conn"></param>
        protected override void TearDown(IRaiConnection conn)
        {
            // Unsubscribing stops later tag responses on the shared connection from reaching this
            // finished handler.
            conn.TagJaltaRenCallResponse -= HandleResponse;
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
            // Both ID strings are passed through unchecked, so null or empty values reach the
            // connection as they are.
            conn.TagJaltaRenCall(callID, jaltaRenID, jaltaRenSegmentID);
        }

        /// <summary>
        /// The tag response uses the same args type as annotation, so the result comes from the
        /// same field.
        /// </summary>
        protected override RaiAnnotationResult GetResultFromArgs(RaiAnnotateCallResponseArgs e)
        {
            return e.Result;
        }
        
        private readonly string jaltaRenID;
        private readonly string jaltaRenSegmentID;
        private uint callID;
    }
}
