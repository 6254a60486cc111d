using BrariTo.RAI.Sync.Requests.Handlers;
using System;

namespace BrariTo.RAI.Sync.Requests
{
    /// <summary>
    /// Class that handles sync clearing of alarm.
    /// </summary>
    internal sealed class SyncClearAlarmRequest : SyncRequestSingleResponseHandler<RaiClearAlarmEventArgs, RaiClearAlarmResult>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="raiConnection">RAI connection to do the request</param>
        /// <param name="requestTimeout">Timeout to allow request to complete</param>
        /// <param name="alarmID">ID of the alarm to clear</param>
        /// <param name="parameterID">Parameter ID used when setting alarm</param>
        public SyncClearAlarmRequest(IRaiConnection raiConnection, TimeSpan requestTimeout, uint alarmID, uint parameterID) :
            base(raiConnection, requestTimeout)
        {
            // The alarm and parameter IDs must match the pair used when the alarm was set, or a
            // different alarm is targeted.
            this.alarmID = alarmID;
            this.parameterID = parameterID;
        }

        /// <summary>
        /// Setup, handle "ClearAlarm" response event.
        /// </summary>
        /// <param name="conn">Connection object</param>
        protected override void Setup(IRaiConnection conn)
        {
            // This must be subscribed before DoRequest sends, so a quick response is still seen.
            conn.ClearAlarmResponse += HandleResponse;
        }

        /// <summary>
        /// Cleanup, stop handling "ClearAlarm" response event.
        /// </summary>
        /// <param name="conn"></param>
        protected override void TearDown(IRaiConnection conn)
        {
            // The event is shared on the connection, so leaving it subscribed would send later
            // responses here.
            conn.ClearAlarmResponse -= HandleResponse;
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
            // Any error is reported through the base handler's response handling, not by this
            // call.
            conn.ClearAlarm(alarmID, parameterID);
        }

        /// <summary>
        /// Return RaiClearAlarmResult.Ok
        /// </summary>
        /// <param name="e">ClearAlarmResponse event arg.</param>
        /// <returns>RaiClearAlarmResult.Ok</returns>
        protected override RaiClearAlarmResult GetResultFromArgs(RaiClearAlarmEventArgs e)
        {
            // The response carries no outcome that is read here, so getting any response counts as
            // Ok; a timeout is handled by the base class.
            return RaiClearAlarmResult.Ok;
        }

        /// <summary>
        /// AlarmID of alarm to clear
        /// </summary>
        private readonly uint alarmID;

        /// <summary>
        /// Parameter ID used when setting alarm
        /// </summary>
        private readonly uint parameterID;
    }
}
