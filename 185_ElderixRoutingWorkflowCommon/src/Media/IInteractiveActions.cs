/*
 * Declares answering, hanging up and sending data on a media record, plus an event for collected
 * data.
 */
#region Using Directives
using System;
using Elderix.Routing.Workflow.Common.Telephony;
#endregion

namespace Elderix.Routing.Workflow.Common.Media
{
    public interface IInteractiveActions : IRoutingActions
    {
        event EventHandler<CollectedDataArg> OnCollectedDataReceived;

        /// <summary>
        /// Timeout types differ: Answer takes a TimeSpan, HangUp and SendData an int.
        /// </summary>
        void Answer(IMediaRecord mediaRecord, TimeSpan actionTimeout);
        void HangUp(IMediaRecord mediaRecord, int actionTimeout);
        void SendData(IMediaRecord mediaRecord, string data, int actionTimeoutMs);
    }
}
