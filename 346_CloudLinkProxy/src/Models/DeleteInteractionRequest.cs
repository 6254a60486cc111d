/*
 * Identifies an interaction to delete and when its conversation ended.
 */
using System;

namespace CloudLinkProxy.Models
{
    public class DeleteInteractionRequest
    {
		public Guid InteractionId { get; set; }
		public DateTime ConversationEnded { get; set; }
	}
}
