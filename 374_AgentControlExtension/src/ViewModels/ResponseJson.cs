/*
 * Holds two string fields, a reason and a new conversation ID.
 */
namespace AgentControlExtension.ViewModels
{
	public class ResponseJson
	{
		public string Reason;
		public string NewConversationId;
	}
}
