/*
 * Message body posted for a chat, validated by data annotations.
 */
using System.ComponentModel.DataAnnotations;

namespace CloudLinkProxy.Models
{
    public class ChatMessageModel
    {
		[Required]
		public string Message { get; set; }
		public string ContentType { get; set; }
		public string FallbackText { get; set; }

        /// <summary>
        /// Defaults to plain text with an empty fallback.
        /// </summary>
        public ChatMessageModel()
        {
			ContentType = "text/plain";
			FallbackText = string.Empty;
        }
	}
}
