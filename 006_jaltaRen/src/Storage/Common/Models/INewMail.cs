/*
 * Properties of a new mail: its IMailItem, media and SMTP server ids, an optional preferred agent
 * and last queue, and a duplicate reference.
 */
using System;
using System.Net.Mail;

namespace jaltaRen.Storage.Common.Models
{
    public interface INewMail
    {
        bool IsFax { get; }
            
        bool IsContinuingCase { get; set; }
            
        Guid MediaServerId { get; set; }
            
        Guid SmtpServerId { get; set; }
        IMailItem MailItem { get; set; }
        /// <summary>
        /// Nullable, unlike the two server ids.
        /// </summary>
        Guid? PreferredAgent { get; set; }

        Guid? LastQueueId { get; set; }
            
        string DuplicateOf { get; set; }
    }
}
