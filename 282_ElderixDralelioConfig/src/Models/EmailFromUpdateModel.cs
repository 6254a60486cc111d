/*
 * Carries a queue id and an email address as strings, pairing one with the other.
 */
using System.Web;

namespace Elderix.DralelioConfig.Models
{
    public class EmailFromUpdateModel
    {
        public string QueueId { get; set; }
        public string Email { get; set; }
    }
}
