/*
 * Declares a mutable email message that exposes a Rebex MailMessage. Address lists are set from
 * strings and read back as pairs or strings, alongside the subject and both bodies. The contract
 * covers loading from and saving to files or streams, sending through SMTP, attachments and
 * embedded files, and conversion between cid references and embedded content. It also covers
 * picking an SMTP server, filtering reply-all addresses and querying the maximum message size.
 * Settable ids for the acting employee and the target queue and employee travel with the message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;
using Rebex.Mail;
using Rebex.Mime.Headers;

namespace jaltaRen.MCC.Server.Common.Models
{
    public interface IEmail
    {
        IHelper Helper { get; set; }

        MediaType MediaType { get; set; }

        ActionType ActionType { get; set; }

        /// <summary>
        /// Address lists are read as key-value pairs but written through the Set methods from a
        /// single string; the Get...ToString methods return the string form.
        /// </summary>
        IEnumerable<KeyValuePair<string, string>> To { get; }

        IEnumerable<KeyValuePair<string, string>> From { get; }

        IEnumerable<KeyValuePair<string, string>> Cc { get; }

        IEnumerable<KeyValuePair<string, string>> Bcc { get; }

        void SetTo(string to);

        void SetFrom(string @from);

        void SetCc(string cc);

        void SetBcc(string bcc);

        string Subject { get; set; }

        string BodyText { get; set; }

        string BodyHtml { get; set; }

        void Save(string filePath);

        void Delete(string filePath);
        /// <summary>
        /// Takes a conversation, HTML and plain-text bodies, address strings, a subject and a time
        /// supplied by the caller; from defaults to empty.
        /// </summary>
        void Update(MessageConversation conversation, string emailHtmlBody, string emailPlainTextBody, string to, string cc, string bcc, string subject, DateTime now, string from = "");

        NewFrom UpdateFrom(string conversationId, string queueId, string email, IHelper helper);

        /// <summary>
        /// The three Load overloads read from a path, from a path with an id, or from a stream with
        /// an id. Only the path-only form offers convertToEmbedded, which defaults to false.
        /// </summary>
        void Load(string filePath, bool convertToEmbedded = false);

        void Load(string filePath, string id);

        void Load(Stream stream, string id);

        /// <summary>
        /// Takes the SMTP connection details one by one, with separate flags for SSL and required
        /// authentication, plus the conversation id.
        /// </summary>
        void Send(string server, int port, string user, string password, bool isSSL,
            bool IsSmtpAuthenticationRequired, string conversationId);

        void AddAttachment(Stream fileStream, string name);

        bool RemoveAttachment(string fileName);

        /// <summary>
        /// One EmbedFile overload takes a cid from the caller and returns nothing; the other takes
        /// no cid and returns a string.
        /// </summary>
        void EmbedFile(string webPath, Stream fileStream, string mimeType, string cid);

        string EmbedFile(string webPath, Stream fileStream, string mimeType);

        void AttachFiles(Dictionary<string, FileResourceInfo>.ValueCollection FilesToAttach);

        /// <summary>
        /// Conversion comes in a string form and a whole-email form in each direction. The
        /// string-to-embedded form takes a messageLoaded flag that defaults to false.
        /// </summary>
        string ConvertCidToEmbedded(string bodyString, string messageId, bool messageLoaded = false);

        void ConvertCidToEmbedded(IEmail email, string messageId = "");

        void ConvertEmbeddedToCid(IEmail email);

        string ConvertEmbeddedToCid(string bodyString);

        MessageConversation Clone(IMessageIndexController messageIndexController, IHelper helper, Guid siteKey);

        string GetSignature(string queueId, MailMessage mail, string messageId = "");

        /// <summary>
        /// Returns the chosen SMTP server and also gives the from address through an out parameter.
        /// preferAssignedSmtpServer defaults to false in both finders.
        /// </summary>
        SMTPServer FindSMTPServer(MessageConversation conversation, System.Collections.Generic.Dictionary<PropertyName, string> loadResults, out string fromAddressOut, bool preferAssignedSmtpServer = false);

        SMTPServer FindAssociatedSmtpServerUsingFromAddress(string fromAddress, string conversationId, bool preferAssignedSmtpServer = false);

        string Id { get; set; }

        string InReplyToId { get; set; }

        string ReceivedDate { get; }

        string MessageId { get; }

        string Source { get; }

        string HtmlSource { get; }

        string SmtpServerId { get; set; }

        MailMessage MailMessage { get; }

        string GetToToString();

        string GetFromToString();

        string GetCcToString();

        string GetBccToString();

        string ActionByEmployeeId { get; set; }

        string TargetQueueId { get; set; }

        string TargetEmployeeId { get; set; }

        string FilePath { get; set; }

        /// <summary>
        /// Reply-all filtering comes in an array form and a MailAddressCollection form, each taking
        /// an SMTP id and a queue id.
        /// </summary>
        List<string> FilterEmailAddressListForReplyAll(string[] mailAddressCollection, string smtpId, string queueId);

        MailAddressCollection FilterEmailAddressListForReplyAll(MailAddressCollection mailAddressCollection, string smtpId, string queueId);

        string AddressToString(MailAddressCollection addressList);

        /// <summary>
        /// Takes a default size ahead of the connection details and returns a long.
        /// </summary>
        long GetMaxMessageSize(long defaultMaxMessageSize, string server, int port, string user, string password, bool isSSL);

        void RemoveOldEmbeddedFiles();

        /// <summary>
        /// This flag is read-only here, so its value comes from the implementing class.
        /// </summary>
        bool DisableRebexSmtpPipliningAndChunking { get; }

        /// <summary>
        /// Copies a file (an attachment from a draft's folder to its original's); false when it could not be copied.
        /// </summary>
        bool FileCopy(string sourcePath, string destinationPath);

        /// <summary>
        /// Writes an agent's outgoing e-mail (addresses, subject, body) into this mail and sends it through the SMTP
        /// server its from address belongs to.
        /// </summary>
        void SaveEmail(EmailAction emailAction);

    }
}
