/*
 * Carries a mail item with its routing IDs. IsFax and IsContinuingCase read and write through to
 * MailItem, so they throw when MailItem is null. MediaType is OpenMedia for faxes and Email
 * otherwise.
 */
using System;

namespace jaltaRen.Storage.Common.Models
{
    [System.Serializable]
    public class NewMailAvailable : INewMail
    {
        public Guid MediaServerId { get; set; }

        public Guid SmtpServerId { get; set; }

        public IMailItem MailItem { get; set; }

        public Guid? PreferredAgent { get; set; }

        public Guid? LastQueueId { get; set; }

        public string DuplicateOf { get; set; }

        public bool IsFax
        {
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
    }
}
