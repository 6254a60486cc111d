using System;
using Newtonsoft.Json;

namespace CloudLinkProxy.Models.SystemMessages
{
    /// <summary>
    /// A system message that the proxy posts to a conversation (content type
    /// application/vnd.elderix.system-message): the body names the lookup code under which the chat
    /// client finds the text, with the participant's name where the text needs one; the fallback
    /// text is the English text shown where the code is not looked up (transcripts).
    /// </summary>
    public abstract class SystemMessage
    {
        protected SystemMessage(Guid interactionId)
        {
            InteractionId = interactionId;
        }

        public Guid InteractionId { get; }

        public abstract string LookupCode { get; }

        public abstract string FallbackText { get; }

        protected virtual string ParticipantName => null;

        public string GetMessageBody()
        {
            return JsonConvert.SerializeObject(new { lookupCode = LookupCode, participantName = ParticipantName },
                new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        }
    }

    public class SessionCompleteMessage : SystemMessage
    {
        public SessionCompleteMessage(Guid interactionId) : base(interactionId) { }
        public override string LookupCode => SystemMessageLookupCodes.SessionComplete;
        public override string FallbackText => "The chat session is complete.";
    }

    public class SessionTimeoutMessage : SystemMessage
    {
        public SessionTimeoutMessage(Guid interactionId) : base(interactionId) { }
        public override string LookupCode => SystemMessageLookupCodes.SessionTimeout;
        public override string FallbackText => "The chat session has timed out.";
    }

    public class SystemUnavailableMessage : SystemMessage
    {
        public SystemUnavailableMessage(Guid interactionId) : base(interactionId) { }
        public override string LookupCode => SystemMessageLookupCodes.SystemUnavailable;
        public override string FallbackText => "The system is unavailable.";
    }

    public class ParticipantJoinedMessage : SystemMessage
    {
        private readonly DeviceModel mDevice;
        public ParticipantJoinedMessage(Guid interactionId, DeviceModel device) : base(interactionId) { mDevice = device; }
        public override string LookupCode => SystemMessageLookupCodes.ParticipantAdd;
        protected override string ParticipantName => mDevice.GetDisplayName();
        public override string FallbackText => ParticipantName + HiddenMessageText.JustJoined;
    }

    public class ParticipantLeftMessage : SystemMessage
    {
        private readonly DeviceModel mDevice;
        public ParticipantLeftMessage(Guid interactionId, DeviceModel device) : base(interactionId) { mDevice = device; }
        public override string LookupCode => SystemMessageLookupCodes.ParticipantDelete;
        protected override string ParticipantName => mDevice.GetDisplayName();
        public override string FallbackText => ParticipantName + HiddenMessageText.JustLeft;
    }
}
