/*
 * Sender option for email: a display name, an address and a queue id, all strings.
 */
using System.Web;

namespace Elderix.DralelioConfig.Models
{
    public class EmailFrom
    {
        public string FromName { get; set; }
        public string Email { get; set; }
        public string QueueId { get; set; }
    }
}
