/*
 * Names an interaction whose transcript to distribute, why it ended, and whether it is being
 * processed.
 */
using System;

namespace CloudLinkProxy.Models
{
    public class TranscriptDistributionRequest
    {
		public Guid InteractionId { get; set; }
		public TerminationReason TerminationReason { get; set; }
		public bool IsBeingProcessed { get; set; }
	}
}
