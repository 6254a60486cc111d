/*
 * Sends a set-alarm command for one alarm ID and parameter ID, plus an array of extra strings,
 * over an RAI connection, and maps the single set-alarm response to a result under a timeout.
 */
namespace BrariTo.RAI.Sync.Requests
{
    using System;

    using BrariTo.RAI.Sync.Requests.Handlers;

    internal sealed class SyncSetAlarmRequest
        : SyncRequestSingleResponseHandler<RaiSetAlarmEventArgs, RaiSetAlarmResult>
    {
        private readonly uint alarmID;

        private readonly uint parameterID;

        private readonly string[] extraInfo;

        public SyncSetAlarmRequest(
            IRaiConnection raiConnection,
            TimeSpan requestTimeout,
            uint alarmID,
            uint parameterID,
            string[] extraInfo)
            : base(raiConnection, requestTimeout)
        {
            this.extraInfo = extraInfo;
            this.alarmID = alarmID;
            this.parameterID = parameterID;
        }

        protected override void Setup(IRaiConnection conn)
        {
            // Because the event holds a reference to this request, TearDown must remove this exact
            // delegate, or the connection keeps it alive and keeps invoking it.
            conn.SetAlarmResponse += this.HandleResponse;
        }

        protected override void TearDown(IRaiConnection conn)
        {
            conn.SetAlarmResponse -= this.HandleResponse;
        }

        protected override void DoRequest(IRaiConnection conn)
        {
            // The array stored by the constructor is passed as is, so changes the caller makes to
            // it show up here.
            conn.SetAlarm(this.alarmID, this.parameterID, this.extraInfo);
        }

        /// <summary>
        /// The response arguments are never inspected, so any set-alarm response that arrives
        /// yields Ok.
        /// </summary>
        protected override RaiSetAlarmResult GetResultFromArgs(RaiSetAlarmEventArgs e)
        {
            return RaiSetAlarmResult.Ok;
        }
    }
}
