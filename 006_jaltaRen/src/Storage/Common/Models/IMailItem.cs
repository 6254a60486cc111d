using System.Net.Mail;
using System.Collections.Generic;

namespace jaltaRen.Storage.Common.Models
{
    public interface IMailItem
    {
        /// <summary>
        /// Shared across chat, and speak and gets preserved between exchanges.
        /// Useful for when trying to recreate a conversation from history. All items
        /// share a Conversation Id to refine searching. If properly through one thread
        /// is many threads and this needs to be made independent.
        /// </summary>
        string ConversationId { get; set; }

        /// <summary>
        /// The case identifier is settable, unlike MessageId and MailserverId.
        /// </summary>
        string CaseId { get; set; }

        /// <summary>
        /// The id of the message (unique).
        ///
        /// <p>This is the value of the <tt>Message-ID</tt> header.</p>
        /// </summary>
        string MessageId { get; }

        /// <summary>
        /// This is read-only, like MessageId.
        /// </summary>
        string MailserverId { get; }
        string Subject { get; set; }
        string Body { get; set; }

        /// <summary>
        /// This count is exposed separately from AttachmentNames.
        /// </summary>
        int AttachmentCount { get; }

        IList<string> AttachmentNames { get; }
      
        /// <summary>
        /// Each recipient role has two lists: one named with "List" and one named with "Addresses".
        /// </summary>
        IList<string> ToList { get; }

        IList<string> ToAddresses { get; }
        
        IList<string> FromList { get; }
        
        IList<string> FromAddresses { get; }
        
        IList<string> CcList { get; }

        IList<string> CcAddresses { get; }

        IList<string> BccList { get; }

        IList<string> BccAddresses { get; }
        
        string EmailFormat { get; }

        /// <summary>
        /// This is read-only. Its range is not shown here.
        /// </summary>
        int Priority { get; }

        /// <summary>
        /// This is settable here but read-only on INewMail.
        /// </summary>
        bool IsFax { get; set; }

        bool IsContinuingCase { get; set; }

        /// <summary>
        /// This is used for reply/replyall. When an agent hits a reply button the subject and TO are
        /// filled out but the To is to specify who it was sent to if the recipients are in
        /// multiple roles. Results in DeliveredTo holding the recipient's display name and address.
        /// </summary>
        string DeliveredTo { get; set; }
    }
}
