/*
 * Wraps a Rebex MailMessage, which is exposed as a settable property alongside an Id and a
 * FilePath. Recipients are read as key/value sequences and written through separate single-string
 * setters. Load, Save and Delete take file paths. Paired overloads work either on a body string,
 * returning a string, or on a whole IRebexEmail, returning void.
 */
using System.Collections.Generic;
using Rebex.Mail;
using jaltaRen.MCC.Server.Common;
using System;
using System.IO;
using Elderix.DralelioConfig.Models;

namespace Elderix.DralelioConfig.Services
{
    public interface IRebexEmail
    {
        MailMessage MailMessage { get; set; }

        string Id { get; set; }

        string FilePath { get; set; }

        /// <summary>
        /// To, Cc, Bcc and From have no setters; they change only through SetTo, SetCc, SetBcc and
        /// SetFrom.
        /// </summary>
        IEnumerable<KeyValuePair<string, string>> To { get; }

        IEnumerable<KeyValuePair<string, string>> Cc { get; }

        IEnumerable<KeyValuePair<string, string>> Bcc { get; }

        IEnumerable<KeyValuePair<string, string>> From { get; }

        string BodyText { get; set; }

        string BodyHtml { get; set; }

        string HtmlSource { get; }

        string MessageId { get; }

        void SetTo(string to);

        void SetCc(string cc);

        void SetBcc(string bcc);

        void SetFrom(string from);

        /// <summary>
        /// convertToEmbedded defaults to false, and the other Load overload takes an id instead of
        /// this flag.
        /// </summary>
        void Load(string filePath, bool convertToEmbedded = false);

        void Load(string filePath, string id);

        void Save(string filePath);

        /// <summary>
        /// from is optional, and its default is an empty string rather than null.
        /// </summary>
        void Update(MessageConversation draftConversation, string emailHtmlBody, string emailPlainTextBody, string to, string cc, string bcc, string subject, DateTime now, string from = "");

        void Delete(string filePath);

        string ConvertCidToEmbedded(string bodyString, string messageId, bool messageLoaded = false);

        void ConvertCidToEmbedded(IRebexEmail email, string messageId = "");

        string ConvertEmbeddedToCid(string bodyString);

        void ConvertEmbeddedToCid(IRebexEmail email);

        void RemoveOldEmbeddedFiles();

        /// <summary>
        /// Requires the ValueCollection of a Dictionary&lt;string, EmailFileResourceInfo&gt;, so
        /// callers pass dictionary.Values rather than an arbitrary sequence.
        /// </summary>
        void AttachFiles(Dictionary<string, EmailFileResourceInfo>.ValueCollection filesToAttach);

        void EmbedFile(Stream fileStream, string mimeType, string cid);

        /// <summary>
        /// The caller supplies the fallback size as a long, and the result is also a long.
        /// </summary>
        long GetSmtpServerMaxMessageSize(long defaultMaxMessageSize, string server, int port, string user, string password, bool isSsl);

        string GetSignature(string queueId, string messageId, string filePath = "");

        void RemoveAttachment(string fileName);

        List<string> FilterEmailAddressListForReplyAll(string[] mailAddressCollection, string smtpId, string queueId);
    }
}
