using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Ivr.Workflow.Callback;
using Xunit;

namespace jaltaRen.Tests.Ivr
{
    /// <summary>
    /// The reason an outgoing callback's request is stored with when the call to the agent's side
    /// is cancelled (240 ActivityMakeCallWithCallbackRequestState through CallbackHelper).
    /// </summary>
    public class IvrCallbackMakeCallReasonTests
    {
        [Fact]
        public void The_ports_last_line_state_gives_the_reason_and_no_answer_is_the_rest()
        {
            Assert.Equal(CallbackRequestReason.Requeued_Busy_Agent, CallbackHelper.GetReasonForMakeCall(new TelephonyResponseLineState(null, eLineState.ERR_BUSY_DESTINATION)));
            Assert.Equal(CallbackRequestReason.Completed_Invalid_Destination_Agent, CallbackHelper.GetReasonForMakeCall(new TelephonyResponseLineState(null, eLineState.ERR_INVALID_DESTINATION)));
            Assert.Equal(CallbackRequestReason.Requeued_Fail_PBX, CallbackHelper.GetReasonForMakeCall(new TelephonyResponseLineState(null, eLineState.ERR_NETWORK)));
            Assert.Equal(CallbackRequestReason.Requeued_NoAnswer_Agent, CallbackHelper.GetReasonForMakeCall(new TelephonyResponseLineState(null, eLineState.RINGING)));
            Assert.Equal(CallbackRequestReason.Requeued_NoAnswer_Agent, CallbackHelper.GetReasonForMakeCall(null));
        }
    }
}
