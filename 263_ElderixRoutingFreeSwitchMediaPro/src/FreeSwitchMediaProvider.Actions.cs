// The IVoiceActions/IFreeSwitchActions members that the workflow activities and the ACD router
// call on this provider, joined to the provider's own implementations (written from their callers).
using System;
using System.Threading;
using System.Threading.Tasks;
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Common;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider
    {
        public Task SilentMonitor(IMediaRecord mediaRecord, SilentMonitorLevel silentMonitorLevel, string supervisorDn, int timeout)
        {
            return StartOrChangeSilentMonitorForCallSid(mediaRecord, supervisorDn, silentMonitorLevel, timeout);
        }

        public Task Conference(IMediaRecord mediaRecord, string destination, int switchTimeout, Guid preConnectPromptId, Guid connectingToCustomerPromptId,
                               Guid greetingPromptId, string callerName, string callerNumber)
        {
            return ConferenceCallImpl(mediaRecord, destination, callerName, callerNumber, switchTimeout, connectingToCustomerPromptId, greetingPromptId, preConnectPromptId);
        }

        /// <summary>
        /// An outbound call (a callback or a workflow's make-call) interflows as a blind transfer of its
        /// own leg to the destination.
        /// </summary>
        public Task InterflowOutbound(IMediaRecord conversation, string destination)
        {
            return Transfer(conversation, TransferTypes.Blind, destination, false, true, 60000, false);
        }

        /// <summary>
        /// Blocks until the call is answered (active) or hung up.
        /// </summary>
        public void WaitForAgentToAnswer(IMediaRecord mediaRecord)
        {
            var session = CheckAndGetCallSession(mediaRecord).VoiceConversationSession;
            using (var answered = new ManualResetEventSlim(false))
            using (session.ObserveCallState().Subscribe(e =>
            {
                if (e.CurrentState == DeviceState.ACTIVE || e.CurrentState == DeviceState.TALKING || e.CurrentState == DeviceState.HANGUP)
                {
                    answered.Set();
                }
            }))
            {
                if (session.CallState != DeviceState.ACTIVE && session.CallState != DeviceState.TALKING)
                {
                    answered.Wait();
                }
            }
        }

        /// <summary>
        /// Nothing calls this form; this provider transfers through the asynchronous Transfer.
        /// </summary>
        void IVoiceActions.Transfer(IMediaRecord mediaRecord, TransferTypes transferType, string ani, string callerName, bool destinationIsThirdParty, string destination, int timeout)
        {
            throw new NotSupportedException("FreeSwitchMediaProvider transfers through Transfer(mediaRecord, transferType, destination, campOnBusy, isInterflow, actionTimeout, ...)");
        }
    }
}
