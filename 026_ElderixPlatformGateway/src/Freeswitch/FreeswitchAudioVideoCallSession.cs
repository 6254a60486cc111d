using System;

namespace Elderix.PlatformGateway.Freeswitch
{
    /// <summary>
    /// A FreeSWITCH call session (the inbound and outbound sessions derive from it). Written for
    /// this build from its callers (the voice media provider, the ACD); so far it holds the
    /// conference and transfer state those callers keep on it.
    /// </summary>
    public class FreeswitchAudioVideoCallSession : IAudioVideoCallSession
    {
        /// <summary>Tag marking a call the outbound dialer placed (the workflow provider's tag of the same name).</summary>
        public static string OutboundDialerTag = "OutboundDialer";

        public string PerformingInviteCallId { get; set; }

        public string ConferencingCallId { get; set; }

        public bool IsInConference { get; set; }

        public string ConferenceId { get; set; }

        public string ConfMemberId { get; set; }

        public bool AgentDeclinedconversation { get; set; }

        /// <summary>The agent who performed the last action on the call.</summary>
        public Guid ActionPerformerId { get; set; }

        public bool ForceCancelInvite { get; set; }
    }
}
