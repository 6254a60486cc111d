
/*
 * Carries one chat message body, whether it was an agent action, and the id of its creator.
 */
namespace Elderix.RenvoVik.Models
{
    public class ChatMessageModel : Resource
    {
        public string Body { get; set; }
        public bool IsAgentAction { get; set; }
        public System.Guid CreatedBy { get; set; }
    }
}
