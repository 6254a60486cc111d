using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Elderix.PlatformGateway.Freeswitch
{
    /// <summary>
    /// A FreeSWITCH call session (the inbound and outbound sessions derive from it). Written for
    /// this build from its callers (the voice media provider, the ACD); so far it holds the
    /// call's identity and the conference and transfer state those callers keep on it.
    /// </summary>
    public class FreeswitchAudioVideoCallSession : IAudioVideoCallSession
    {
        private readonly ConcurrentDictionary<string, string> mTags = new ConcurrentDictionary<string, string>();

        public string CallId { get; set; }

        public string OtherPartyCallId { get; set; }

        public string AgentLegCallId { get; set; }

        public string FromUri { get; set; }

        public string ToUri { get; set; }

        public string ReleasingDevice { get; set; }

        public string ActionPerformerDN { get; set; }

        public bool ActionPerformedByConversationOwner { get; set; }

        public string GlobalCallId { get; set; }

        public string FromName { get; set; }

        public string ToName { get; set; }

        public string ToOriginatingUri { get; set; }

        public string OtherPartyOnReleasingDevice { get; set; }

        public string ConsultCallLegCancelled { get; set; }

        public bool ActionPerformerOfSupervisedTransfer { get; set; }

        public bool ProcessingCompleteTransfer { get; set; }

        public bool AllowedToPlayPrompts { get; set; }

        public BlindTransferState BlindTransferInProgress { get; set; }

        public bool IsParked { get; set; }

        public DateTime AnsweredTime { get; set; }

        public ConcurrentDictionary<string, string> Tags
        {
            get { return mTags; }
        }

        public Dictionary<string, string> CustomHeaders { get; set; } = new Dictionary<string, string>();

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
