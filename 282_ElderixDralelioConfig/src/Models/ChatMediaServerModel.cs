/*
 * Adds nothing to MediaServerModel; it only gives chat media servers their own type.
 */
using System.Web;

namespace Elderix.DralelioConfig.Models
{
    public class ChatMediaServerModel : MediaServerModel
    {
    }
}
