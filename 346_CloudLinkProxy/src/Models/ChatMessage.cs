using System;
using System.Net;
using JalreNo.Chat.Generated.Model;

namespace CloudLinkProxy.Models
{
    /// <summary>
    /// One CloudLink chat message of a transcript with the participant who wrote it, as a line of
    /// the text transcript (ToString) or of the HTML one (ToHtml): the time stamp when the proxy's
    /// settings show it (local time, or UTC), the author's name and the message text.
    /// </summary>
    public class ChatMessage
    {
        private readonly bool mDisplayTimeStamp;
        private readonly bool mDisplayUtcTimeStamp;

        public ChatMessage(Message message, CloudlinkParticipant cloudlinkParticipant, bool displayTimeStamp, bool displayUtcTimeStamp)
        {
            Message = message;
            CloudlinkParticipant = cloudlinkParticipant;
            mDisplayTimeStamp = displayTimeStamp;
            mDisplayUtcTimeStamp = displayUtcTimeStamp;
        }

        public Message Message { get; private set; }

        public CloudlinkParticipant CloudlinkParticipant { get; private set; }

        public Guid MessageId => new Guid(Message.MessageId);

        public bool IsHidden => Message.ContentType == ContentType.ApplicationHidden;

        public bool IsSystemMessage => Message.ContentType == ContentType.ApplicationSystem;

        private string Text => Message.ContentType == ContentType.TextPlain || string.IsNullOrEmpty(Message.FallbackText) ? Message.Body : Message.FallbackText;

        private string TimeStamp
        {
            get
            {
                if (!mDisplayTimeStamp) return string.Empty;
                var createdOn = mDisplayUtcTimeStamp ? Message.CreatedOn.GetValueOrDefault().ToUniversalTime() : Message.CreatedOn.GetValueOrDefault().ToLocalTime();
                return "[" + createdOn.ToString("G") + (mDisplayUtcTimeStamp ? " UTC" : string.Empty) + "] ";
            }
        }

        public override string ToString()
        {
            return TimeStamp + CloudlinkParticipant?.Name + ": " + Text + Environment.NewLine;
        }

        public string ToHtml()
        {
            return "<p>" + WebUtility.HtmlEncode(TimeStamp) + "<b>" + WebUtility.HtmlEncode(CloudlinkParticipant?.Name) + ":</b> " + WebUtility.HtmlEncode(Text) + "</p>";
        }
    }
}
