using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Elderix.PlatformGateway
{
    /// <summary>
    /// One audio/video call on a platform (a FreeSWITCH call session among others), as the ACD
    /// conversations hold it. Its members come with the callers that use them (the voice media
    /// provider, the ACD conversation manager); so far the call's identity and the state the
    /// callers keep on it.
    /// </summary>
    public interface IAudioVideoCallSession
    {
        string CallId { get; set; }

        /// <summary>The call id of the other party's leg, if the call is bridged to one.</summary>
        string OtherPartyCallId { get; set; }

        string AgentLegCallId { get; set; }

        string FromUri { get; set; }

        string ToUri { get; set; }

        /// <summary>The device that released the call.</summary>
        string ReleasingDevice { get; set; }

        /// <summary>The device of whoever performed the last action on the call.</summary>
        string ActionPerformerDN { get; set; }

        bool ActionPerformedByConversationOwner { get; set; }

        string GlobalCallId { get; set; }

        string FromName { get; set; }

        string ToName { get; set; }

        /// <summary>The number first dialled, before any redirection.</summary>
        string ToOriginatingUri { get; set; }

        string OtherPartyOnReleasingDevice { get; set; }

        /// <summary>The call id of a consultation leg that was cancelled.</summary>
        string ConsultCallLegCancelled { get; set; }

        bool ActionPerformerOfSupervisedTransfer { get; set; }

        bool ProcessingCompleteTransfer { get; set; }

        /// <summary>Whether the media provider may play prompts on the call.</summary>
        bool AllowedToPlayPrompts { get; set; }

        BlindTransferState BlindTransferInProgress { get; set; }

        bool IsInConference { get; set; }

        bool IsParked { get; set; }

        /// <summary>MinValue until the call is answered.</summary>
        DateTime AnsweredTime { get; set; }

        /// <summary>Named values the routing code marks the call with.</summary>
        ConcurrentDictionary<string, string> Tags { get; }

        /// <summary>The call's SIP/channel headers and variables.</summary>
        Dictionary<string, string> CustomHeaders { get; set; }
    }
}
