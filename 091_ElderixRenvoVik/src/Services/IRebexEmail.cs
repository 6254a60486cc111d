using System;
using System.Collections.Generic;
using System.IO;
using Elderix.RenvoVik.Models;
using jaltaRen.MCC.Server.Common;
using Rebex.Mail;

namespace Elderix.RenvoVik.Services
{
    public interface IRebexEmail
    {
        /// <summary>
        /// The underlying Rebex MailMessage is settable, so it can be replaced wholesale.
        /// </summary>
        MailMessage MailMessage { get; set; }

        //
        // Summary:
        //     Email's id
        string Id { get; set; }

        string FilePath { get; set; }

        //
        // Summary:
        //     Collection of recipients in the email's To field (System.Collections.Generic.KeyValuePair`2.Key
        //     is recipient's email address, KeyValuePair`2.Value is recipient's email display
        //     name)
        IEnumerable<KeyValuePair<string, string>> To { get; }

        //
        // Summary:
        //     Collection of recipients in the email's Cc field (System.Collections.Generic.KeyValuePair`2.Key
        //     is recipient's email address, KeyValuePair`2.Value is recipient's email display
        //     name)
        IEnumerable<KeyValuePair<string, string>> Cc { get; }
        //
        // Summary:
        //     Collection of recipients in the email's Bcc field (System.Collections.Generic.KeyValuePair`2.Key
        //     is recipient's email address, KeyValuePair`2.Value is recipient's email display
        //     name)
        IEnumerable<KeyValuePair<string, string>> Bcc { get; }

        //
        // Summary:
        //     Collection of recipients in the email's From field (System.Collections.Generic.KeyValuePair`2.Key
        //     is sender's email address, KeyValuePair`2.Value is sender's email display name)
        IEnumerable<KeyValuePair<string, string>> From { get; }

        //
        // Summary:
        //     Gets or sets the email's body plain text.
        string BodyText { get; set; }

        //
        // Summary:
        //     Gets or sets the email's body HTML.
        string BodyHtml { get; set; }

        //
        // Summary:
        //     Gets the email's Html source.
        string HtmlSource { get; }
        string MessageId { get; }

        void SetTo(string to);
        void SetCc(string cc);
        void SetBcc(string bcc);
        void SetFrom(string from);

        /// <summary>
        /// Two Load overloads: one converts to embedded only when asked, and convertToEmbedded
        /// defaults to false; the other takes an id.
        /// </summary>
        void Load(string filePath, bool convertToEmbedded = false);
        void Load(string filePath, string id);

        //
        // Summary:
        //     Saves the email to a file.
        //
        // Parameters:
        //   filePath:
        //     Path to the file where the email will be saved.
        void Save(string filePath);
        /// <summary>
        /// from defaults to an empty string. now is supplied by the caller rather than read inside.
        /// </summary>
        void Update(
            MessageConversation draftConversation,
            string emailHtmlBody,
            string emailPlainTextBody,
            string to,
            string cc,
            string bcc,
            string subject,
            DateTime now,
            string from = "");
        void Update(MessageConversation draftConversation, string subject, DateTime now);
        void Delete(string filePath);
        /// <summary>
        /// Converts a body string. messageLoaded defaults to false. The overload below works on a
        /// whole IRebexEmail instead.
        /// </summary>
        string ConvertCidToEmbedded(string bodyString, string messageId, bool messageLoaded = false);
        void ConvertCidToEmbedded(IRebexEmail email, string messageId = "");
        string ConvertEmbeddedToCid(string bodyString);
        void ConvertEmbeddedToCid(IRebexEmail email);
        void RemoveOldEmbeddedFiles();
        /// <summary>
        /// Takes the ValueCollection of a Dictionary keyed by string, so callers pass
        /// dictionary.Values directly.
        /// </summary>
        void AttachFiles(Dictionary<string, EmailFileResourceInfo>.ValueCollection filesToAttach);
        void EmbedFile(Stream fileStream, string mimeType, string cid);
        /// <summary>
        /// Takes a long default alongside the SMTP connection settings.
        /// </summary>
        long GetSmtpServerMaxMessageSize(long defaultMaxMessageSize, string server, int port, string user, string password, bool isSsl);
        string GetSignature(string queueId, string messageId, string filePath = "");
        void RemoveAttachment(string fileName);
        /// <summary>
        /// filterAllSmtpServerEmailAddressesAndAliases defaults to true.
        /// </summary>
        List<string> FilterEmailAddressListForReplyAll(string[] mailAddressCollection, string smtpId, string queueId, bool filterAllSmtpServerEmailAddressesAndAliases = true);
    }
}
