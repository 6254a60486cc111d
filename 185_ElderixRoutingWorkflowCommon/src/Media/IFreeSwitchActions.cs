/*
 * Declares the action set for one kind of media server: conference control, invites, transfer
 * between devices, ringtone lookup and outbound interflow, on top of the inherited voice,
 * interactive and routing actions; every member takes the conversation's IMediaRecord first.
 */
#region Using Directives
using System.Collections.Generic;
using System.Threading.Tasks;
using jaltaRen.Lookup;
using Elderix.Routing.Workflow.Common.Telephony;
#endregion

namespace Elderix.Routing.Workflow.Common.Media
{
    public interface IFreeSwitchActions : IVoiceActions, IInteractiveActions, IRoutingActions
    {
        void PerformConferenceAction(IMediaRecord mediaRecord, ConferenceActionType action, string conferenceMember, List<string> filenames);
        /// <summary>
        /// Invite and both transfer members return Task, so callers await them, unlike the void
        /// PerformConferenceAction.
        /// </summary>
        Task Invite(IMediaRecord mediaRecord, string destination, string newCallId, DeviceTypes deviceType, bool isMergeRequest, bool updateInviteProps);
        Task TransferExistingCall(IMediaRecord mediaRecord, string destination, System.Guid fromDeviceId, System.Guid toDeviceId);
        string GetRingtonePath(IMediaRecord mediaRecord);
        Task InterflowOutbound(IMediaRecord conversation, string destination);
    }
}
