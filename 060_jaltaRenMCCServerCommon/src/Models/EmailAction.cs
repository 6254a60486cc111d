using System;

namespace jaltaRen.MCC.Server.Common.Models
{
    /// <summary>
    /// An outgoing e-mail as an agent sends it (a reply draft sent as the answer to its original item): the addresses,
    /// subject and body that IEmail.SaveEmail writes and sends.
    /// </summary>
    public class EmailAction
    {
        public EmailAction(string id, string originalId)
        {
            Id = id;
            OriginalId = originalId;
        }

        public string Id { get; set; }

        public string OriginalId { get; set; }

        public string MessageId { get; set; }

        public string From { get; set; }

        public string To { get; set; }

        public string Cc { get; set; }

        public string Bcc { get; set; }

        public string Subject { get; set; }

        public string BodyText { get; set; }

        public string Ip { get; set; }

        public DateTime CreationDateTime { get; set; } = DateTime.Now;
    }
}
