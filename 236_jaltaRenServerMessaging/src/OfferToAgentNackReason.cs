/*
 * Reasons given when an offer to an agent is negatively acknowledged, numbered 0 through 2.
 */
namespace jaltaRen.Server.Messaging
{
	public enum OfferToAgentNackReason
	{
		AgentOverloaded = 0,
		AgentUnavailable,
		ConversationNotFound
	}
}
