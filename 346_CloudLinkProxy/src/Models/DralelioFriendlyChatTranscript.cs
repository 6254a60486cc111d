/*
 * Renders a ChatTranscript into HTML and plain text once, at construction, so later changes to the
 * transcript are not reflected.
 */
using System;
using JalreNo.Chat.Generated.Model;
namespace CloudLinkProxy.Models
{
    public class DralelioFriendlyChatTranscript
    {
        public string HtmlTranscript { get; private set; }
        public string TextTranscript { get; private set; }

        public DralelioFriendlyChatTranscript(ChatTranscript transcript)
        {
            HtmlTranscript = transcript.ToHtml();
            TextTranscript = transcript.ToString();
        }

        /// <summary>
        /// Both forms use the same exclusive cutoff, keeping only messages created before it.
        /// </summary>
        public DralelioFriendlyChatTranscript(ChatTranscript transcript, DateTime cutoverMessageDate)
        {
            HtmlTranscript = transcript.ToHtml(cutoverMessageDate);
            TextTranscript = transcript.ToString(cutoverMessageDate);
        }
    }
}
