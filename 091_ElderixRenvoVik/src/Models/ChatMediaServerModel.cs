
/*
 * Declares the chat media server model as a MediaServerModel with nothing added.
 */
namespace Elderix.RenvoVik.Models
{
    public class ChatMediaServerModel : MediaServerModel
    {
    }
}
