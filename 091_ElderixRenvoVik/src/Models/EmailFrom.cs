/*
 * Describes a sender address for a queue with name, signature and date added, alongside an update
 * model that carries only the queue id and email.
 */
namespace Elderix.RenvoVik.Models
{
    public class EmailFrom
    {
        public string FromName { get; set; }

        public string Email { get; set; }

        public string QueueId { get; set; }

        public string Signature { get; set; }

        public string dateAdded { get; set; }
    }

    public class EmailFromUpdateModel
    {
        public string QueueId { get; set; }

        public string Email { get; set; }
    }
}
