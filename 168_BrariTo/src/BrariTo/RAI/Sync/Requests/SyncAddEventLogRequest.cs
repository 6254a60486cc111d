using BrariTo.RAI.Sync.Requests.Handlers;
using System;

namespace BrariTo.RAI.Sync.Requests
{
    /// <summary>
    /// Class that handles sync adding of an event log entry.
    /// </summary>
    internal sealed class SyncAddEventLogRequest : SyncRequestSingleResponseHandler<RaiAddEventLogEventArgs, RaiAddEventLogResult>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="raiConnection">RAI connection to do the request</param>
        /// <param name="requestTimeout">Timeout to allow request to complete</param>
        /// <param name="account">account to log for</param>
        /// <param name="logType">Event log type</param>
        /// <param name="eventID">ID of event to log</param>
        /// <param name="parameterID">Parameter ID to log</param>
        /// <param name="extraInfo">Extra info to log</param>
        public SyncAddEventLogRequest(IRaiConnection raiConnection, TimeSpan requestTimeout, 
                                      string account, RBSI.SIE_LOG_TYPE logType, 
                                      uint eventID, uint parameterID, string[] extraInfo) :
            base(raiConnection, requestTimeout)
        {
            // The account string is not checked here; null or empty goes to the connection as
            // given.
            this.account = account;
            this.logType = logType;
            this.eventID = eventID;
            this.parameterID = parameterID;
            this.extraInfo = extraInfo;
        }

        /// <summary>
        /// Setup, handle "AddEventLog" response event.
        /// </summary>
        /// <param name="conn">Connection object</param>
        protected override void Setup(IRaiConnection conn)
        {
            // This must be subscribed before DoRequest sends, so a quick response is still seen.
            conn.AddEventLogResponse += HandleResponse;
        }

        /// <summary>
        /// Cleanup, stop handling "AddEventLog" response event.
        /// </summary>
        /// <param name="conn"></param>
        protected override void TearDown(IRaiConnection conn)
        {
            // The event is shared on the connection, so leaving it subscribed would send later
            // responses here.
            conn.AddEventLogResponse -= HandleResponse;
        }

        /// <summary>
        /// Do the request.
        /// </summary>
        /// <remarks>
        /// Call the RAI connection to do the request, it will do the request and handle
        /// the response so HandleResponse is called, and if there is no error, RequestCompleted it also called.
        /// </remarks>
        /// <param name="conn">Connection object to do the request</param>
        protected override void DoRequest(IRaiConnection conn)
        {
            // The enum is sent as its underlying numeric value, so changing enum values changes
            // what goes on the wire.
            conn.AddEventLog(account, (uint)logType, eventID, parameterID, extraInfo); 
        }

        /// <summary>
        /// Return RaiAddEventLogResult.Ok
        /// </summary>
        /// <param name="e">AddEventLogResponse event arg.</param>
        /// <returns>RaiAddEventLogResult.Ok</returns>
        protected override RaiAddEventLogResult GetResultFromArgs(RaiAddEventLogEventArgs e)
        {
            // Args are not inspected, so getting any response counts as Ok; a timeout is handled
            // by the base class.
            return RaiAddEventLogResult.Ok;
        }

        /// <summary>
        /// account to log for
        /// </summary>
        private readonly string account;

        /// <summary>
        /// Event log type
        /// </summary>
        private readonly RBSI.SIE_LOG_TYPE logType;

        /// <summary>
        /// ID of event to log
        /// </summary>
        private readonly uint eventID;

        /// <summary>
        /// Parameter ID to log
        /// </summary>
        private readonly uint parameterID;

        /// <summary>
        /// Extra data to include with event
        /// </summary>
        private readonly string[] extraInfo;
    }
}
