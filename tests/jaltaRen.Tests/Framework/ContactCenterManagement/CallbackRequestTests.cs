using jaltaRen.Common;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using Xunit;

namespace jaltaRen.Tests.Framework.ContactCenterManagement
{
    // A callback request's reason decides the status it is shown and filtered under.
    public class CallbackRequestTests
    {
        [Fact]
        public void ReasonsMapToTheirStatus()
        {
            Assert.Equal(CallbackRequestStatus.Rejected, tblAction_VWM_CallbackRequest.GetStatusFromReason(CallbackRequestReason.EATooLate));
            Assert.Equal(CallbackRequestStatus.InProgress, tblAction_VWM_CallbackRequest.GetStatusFromReason(CallbackRequestReason.AgentWrapup));
            Assert.Equal(CallbackRequestStatus.Requeued, tblAction_VWM_CallbackRequest.GetStatusFromReason(CallbackRequestReason.CallSuccessful));
            Assert.Equal(CallbackRequestStatus.ReachedMaxAttempts, tblAction_VWM_CallbackRequest.GetStatusFromReason(CallbackRequestReason.RequestDeleted));
            Assert.Equal(CallbackRequestStatus.None, tblAction_VWM_CallbackRequest.GetStatusFromReason(CallbackRequestReason.NewRequest_Web));
        }

        [Fact]
        public void TheReasonTestsAreNarrowerThanTheStatus()
        {
            // Too late is rejected by status but not by IsRejected; a callback that could not be
            // assigned is in progress by status but not by IsInProgress.
            Assert.False(tblAction_VWM_CallbackRequest.IsRejected(CallbackRequestReason.TooLate));
            Assert.True(tblAction_VWM_CallbackRequest.IsRejected(CallbackRequestReason.TooSoon));
            Assert.False(tblAction_VWM_CallbackRequest.IsInProgress(CallbackRequestReason.EAUnableToAssignCallback));
            Assert.True(tblAction_VWM_CallbackRequest.IsRequeued(CallbackRequestReason.ReRingClient));
            Assert.False(tblAction_VWM_CallbackRequest.IsViewable(CallbackRequestStatus.ReachedMaxAttempts));
            Assert.True(tblAction_VWM_CallbackRequest.IsViewable(CallbackRequestStatus.None));
        }
    }
}
