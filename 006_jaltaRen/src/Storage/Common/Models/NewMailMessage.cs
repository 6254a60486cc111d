using System;
using System.IO;

namespace jaltaRen.Storage.Common.Models
{
    [Serializable]
    public class NewMailMessage : INewMail
    {
        /// <summary>
        /// The raw stream is not copied by ConvertToServiceBusMessage, so it never reaches the
        /// NewMailAvailable.
        /// </summary>
        public Stream MailStream { get; set; }

        public Guid MediaServerId { get; set; }

        public Guid SmtpServerId { get; set; }

        public IMailItem MailItem { get; set; }

        public Guid? PreferredAgent { get; set; }

        public Guid? LastQueueId { get; set; }

        public string DuplicateOf { get; set; }

        public bool IsFax
        {
            // Throws if MailItem has not been set.
            get { return MailItem.IsFax; }
        }

        public bool IsContinuingCase { get { return MailItem.IsContinuingCase; } set { MailItem.IsContinuingCase = value; } }

        public MediaType MediaType
        {
            get
            {
                var o = IsFax ? MediaType.OpenMedia : MediaType.Email;
                return o;
            }
        }

        /// <summary>
        /// Copies the routing fields into a NewMailAvailable that gets a copy of the MailItem
        /// without its body.
        /// </summary>
        public NewMailAvailable ConvertToServiceBusMessage()
        {
            var message = new NewMailAvailable();
            message.MailItem = ((MailItem)MailItem).ShallowCopy();
            message.MediaServerId = MediaServerId;
            message.PreferredAgent = PreferredAgent;
            message.SmtpServerId = SmtpServerId;
            message.LastQueueId = LastQueueId;
            message.DuplicateOf = DuplicateOf;
            // Clearing Body clears only the copy's text and HTML bodies; this message keeps its own.
            message.MailItem.Body = string.Empty;

            return message;
        }
    }
}
