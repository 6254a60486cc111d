/*
 * Wraps a Rebex mail message so the server can read and edit an email's recipients, bodies and
 * headers, store it as a MIME file, and send it over SMTP. File reads, writes and deletes run
 * inside a named lock keyed by the sanitized file path, and writes also go through a retry helper.
 * A write failure is recorded inside the lock and thrown as an IOException after the lock is
 * released, while a lock timeout is only logged. Inline images are rewritten in both directions:
 * cid: references in stored files, and web image URLs for display. Sender selection maps a from
 * address, a queue or the inbound server to a configured SMTP server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Configuration;
using System.Linq;
using Rebex.Mail;
using Rebex.Mime;
using Rebex.Mime.Headers;
using Rebex.Net;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Storage.Common;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using Attachment = Rebex.Mail.Attachment;
using Convert = System.Convert;
using BusinessObjectsSettings = jaltaRen.Configuration.BusinessObjects.Properties.Settings;
using Settings = jaltaRen.MCC.Server.Common.Properties.Settings;
using MailAddress = Rebex.Mime.Headers.MailAddress;

namespace jaltaRen.MCC.Server.Common.Models
{

    /// <summary>
    /// Every member reads or changes the one wrapped message in mMailMessage. A Load replaces
    /// whatever the setters wrote, and Save writes whatever state the message holds at that moment.
    /// </summary>
    public class RebexEmail : IEmail
    {
        /// <summary>
        /// Supplies queue and SMTP server configuration, and is passed to every MessageConversation
        /// this class creates.
        /// </summary>
        private readonly IConfigProvider mConfigProvider;
        /// <summary>
        /// The reference is fixed after construction, but the Load methods refill its content in
        /// place.
        /// </summary>
        private readonly Rebex.Mail.MailMessage mMailMessage;
        /// <summary>
        /// Conversation id. It drives the lazy FilePath lookup and the image URLs that
        /// ConvertCidToEmbedded builds when no message id is given.
        /// </summary>
        private string mId;
        /// <summary>
        /// Cache for FilePath. It stays null until it is assigned or first resolved by the getter.
        /// </summary>
        private string mFilePath;
        /// <summary>
        /// Passed to every MessageConversation created here, so path and property lookups use the
        /// same index.
        /// </summary>
        private readonly IMessageIndexController mMessageIndexController;

        #region Constructors

        public RebexEmail(IConfigProvider configProvider, IMessageIndexController messageIndexController)
        {
            mConfigProvider = configProvider;
            mMessageIndexController = messageIndexController;
            // IgnoreUnparsableHeaders is set so that messages with malformed headers can still be
            // loaded.
            mMailMessage = new Rebex.Mail.MailMessage
            {
                Settings = { IgnoreUnparsableHeaders = true }
            };
            // Id and the routing fields start as empty strings, not null.
            mId = string.Empty;
            Helper = new HelperCommon();
            MediaType = MediaType.Unknown;
            ActionByEmployeeId = string.Empty;
            TargetEmployeeId = string.Empty;
            TargetQueueId = string.Empty;
        }

        /// <summary>
        /// Runs the first constructor, then swaps in the caller's message. The caller's own object
        /// gets IgnoreUnparsableHeaders set, and the message built by the first constructor is
        /// dropped.
        /// </summary>
        public RebexEmail(IConfigProvider configProvider, IMessageIndexController messageIndexController, Rebex.Mail.MailMessage mailMessage)
            : this(configProvider, messageIndexController)
        {
            mMailMessage = mailMessage;
            mMailMessage.Settings.IgnoreUnparsableHeaders = true;
        }

        #endregion

        public MediaType MediaType { get; set; }
        public ActionType ActionType { get; set; }
        public IHelper Helper { get; set; }
        public string SmtpServerId { get; set; }
        public Rebex.Mail.MailMessage MailMessage
        {
            get { return mMailMessage; }
        }
        public string ActionByEmployeeId { get; set; }

        public string TargetQueueId { get; set; }

        public string TargetEmployeeId { get; set; }

        /// <summary>
        /// Setting Id does not clear a FilePath value that is already cached.
        /// </summary>
        public string Id
        {
            get { return mId; }
            set { mId = value; }
        }

        public string FilePath
        {
            get
            {
                // The path is resolved once, through a MessageConversation built from the current
                // Id, and then cached. A later Id change does not refresh a cached path, so Update
                // and UpdateFrom assign mFilePath together with mId.
                if (string.IsNullOrEmpty(mFilePath))
                {
                    MessageConversation messageConversation = new MessageConversation(mId, mMessageIndexController, mConfigProvider);
                    mFilePath = messageConversation.GetFilePath();
                }
                return mFilePath;
            }
            set
            {
                mFilePath = value;
            }
        }

        public string BodyHtml
        {
            get { return mMailMessage.BodyHtml; }
            set { mMailMessage.BodyHtml = value; }
        }

        public string BodyText
        {
            get { return mMailMessage.BodyText; }
            set { mMailMessage.BodyText = value; }
        }
        public string InReplyToId
        {
            get
            {
                // Returns the last entry of In-Reply-To, or empty when the header or its list is
                // missing. The setter appends rather than replaces, so after two assignments the
                // getter returns the second value.
                if (mMailMessage.InReplyTo == null)
                {
                    return String.Empty;
                }
                MessageId messageId = mMailMessage.InReplyTo.LastOrDefault();
                if (messageId == null)
                {
                    return string.Empty;
                }
                return messageId.Id;
            }
            set
            {
                mMailMessage.InReplyTo.Add(value);
            }
        }
        public string ReceivedDate
        {
            // Formatted from the header's local time. Empty when the message carries no received
            // date.
            get { return (mMailMessage.ReceivedDate != null) ? Util.FormatDateCultureSpecific(mMailMessage.ReceivedDate.LocalTime) : string.Empty; }
        }
        public string MessageId
        {
            // Unlike most string members here, this returns null rather than empty when there is
            // no Message-ID.
            get { return (mMailMessage.MessageId != null) ? mMailMessage.MessageId.ToString() : null; }
        }
        public string Source
        {
            // Prefers the HTML body whenever one exists, with no check of how it ends; HtmlSource
            // adds that check.
            get { return mMailMessage.HasBodyHtml ? mMailMessage.BodyHtml : mMailMessage.BodyText; }
        }
        public string HtmlSource
        {
            get
            {
                // The HTML body is used only if, after trimming, it ends with one of the
                // comma-separated endings in ValidHtmlEnd. For example, with "</html>,</body>", a
                // body ending in "</div>" falls back to the plain text, with newlines converted to
                // HTML.
                string[] validEnds = Settings.Default.ValidHtmlEnd.Split(',');
                return ((mMailMessage.HasBodyHtml && validEnds.Any(end => mMailMessage.BodyHtml.Trim().EndsWith(end))) ? mMailMessage.BodyHtml : Util.ParseNewlinesToHTML(mMailMessage.BodyText));
            }
        }
        public string Subject
        {
            get { return mMailMessage.Subject; }
            set { mMailMessage.Subject = value; }
        }

        /// <summary>
        /// Each pair holds the address as key and the display name as value, built by
        /// RebexAddressToKeyValuePairList from a snapshot of the header list.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> To
        {
            get
            {
                return RebexAddressToKeyValuePairList(mMailMessage.To);
            }
        }
        public IEnumerable<KeyValuePair<string, string>> From
        {
            get
            {
                return RebexAddressToKeyValuePairList(mMailMessage.From);
            }
        }
        public IEnumerable<KeyValuePair<string, string>> Cc
        {
            get
            {
                return RebexAddressToKeyValuePairList(mMailMessage.CC);
            }
        }
        public IEnumerable<KeyValuePair<string, string>> Bcc
        {
            get
            {
                return RebexAddressToKeyValuePairList(mMailMessage.Bcc);
            }
        }

        public void SetTo(string to)
        {
            // Replaces the whole To list by parsing a semicolon-separated string, so an empty
            // string clears the recipients.
            mMailMessage.To = CreateMailAddressList(to);
        }

        public void SetTo(IList<MailAddress> to)
        {
            // List overload: entries whose Address is the empty string are skipped.
            mMailMessage.To = CreateMailAddressList(to);
        }

        public void SetFrom(string from)
        {
            mMailMessage.From = CreateMailAddressList(from);
        }

        public void SetCc(string cc)
        {
            mMailMessage.CC = CreateMailAddressList(cc);
        }

        public void SetCc(IList<MailAddress> cc)
        {
            mMailMessage.CC = CreateMailAddressList(cc);
        }

        public void SetBcc(string bcc)
        {
            mMailMessage.Bcc = CreateMailAddressList(bcc);
        }

        public void SetBcc(IList<MailAddress> bcc)
        {
            mMailMessage.Bcc = CreateMailAddressList(bcc);
        }

        public string GetToToString()
        {
            // Gives "Name <address>" entries joined by "; "; see AddressToString for the
            // empty-name case.
            return AddressToString(mMailMessage.To);
        }

        public string GetFromToString()
        {
            return AddressToString(mMailMessage.From);
        }

        public string GetCcToString()
        {
            return AddressToString(mMailMessage.CC);
        }

        public string GetBccToString()
        {
            return AddressToString(mMailMessage.Bcc);
        }

        public string GetInReplyToId()
        {
            // Returns the same value as the InReplyToId getter: the last In-Reply-To id, or empty.
            if (mMailMessage.InReplyTo == null)
            {
                return String.Empty;
            }
            string inReplyToID = string.Empty;

            MessageId messageId = mMailMessage.InReplyTo != null ? mMailMessage.InReplyTo.LastOrDefault() : null;
            if (messageId != null)
            {
                inReplyToID = messageId.Id;
                return inReplyToID;
            }
            return inReplyToID;
        }

        public MessageConversation Clone(IMessageIndexController messageIndexController, IHelper helper, Guid siteKey)
        {
            // The clone gets a new 6-character conversation code. Only the MIME file is written.
            // A failed save throws, while a mutex timeout is only logged, so the returned
            // conversation may then have no file.
            MessageConversation clonedConversation = new MessageConversation(TicketHelper.GetUniqueCode(6), messageIndexController, mConfigProvider);
            // Id appears here only in log lines; the clone's identity comes entirely from the new
            // conversation code.
            Logger.Log(this, Level.Info, "Attempting to clone conversation {0} to {1}", Id, clonedConversation.ConversationId);

            // The in-memory message is copied, not the source file, so any unsaved edits on this
            // object go into the clone.
            Rebex.Mail.MailMessage newInternalMail = mMailMessage.Clone();
            // The target path depends on siteKey and the current UTC time, unlike FilePath, which
            // resolves an existing conversation.
            string filePath = clonedConversation.GetFilePath(siteKey, DateTime.UtcNow, string.Empty);
            Exception saveError = null;
            string sanitizedFilePath = Util.SanitizeFilePath(filePath);
            // The lock name is the sanitized path, the same key Save, Load and Delete use, while
            // the file itself is written to the unsanitized path.
            if (!MutexUtil.AcquireAndAct(sanitizedFilePath, () =>
            {
                HelperCommon.RetryReadWriteAction(() =>
                {
                    try
                    {
                        newInternalMail.Save(filePath, MailFormat.Mime);
                        Logger.Log(this, Level.Info, "Successfully cloned conversation {0} to {1}", Id, clonedConversation.ConversationId);
                        // Clearing saveError on success means an error from an earlier retry
                        // attempt does not cause a throw once a later attempt works.
                        saveError = null;
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                        saveError = ex;
                    }
                    return false;
                });

            }, Settings.Default.StorageCommonMutexTimeout))
            {
                Logger.Log(this, Level.Warning, "Unable to aquire access to {0} for save", sanitizedFilePath);

            }

            if (saveError != null)
            {
                throw new IOException(string.Format("Unable to save {0}", filePath), saveError);
            }

            return clonedConversation;
        }

        public List<KeyValuePair<string, string>> GetFrom()
        {
            // Materialized copies of the pairs the From, Cc and Bcc properties return, so callers
            // can modify the list without touching the message.
            return RebexAddressToKeyValuePairList(mMailMessage.From).ToList();
        }

        public List<KeyValuePair<string, string>> GetCc()
        {
            return RebexAddressToKeyValuePairList(mMailMessage.CC).ToList();
        }

        public List<KeyValuePair<string, string>> GetBcc()
        {
            return RebexAddressToKeyValuePairList(mMailMessage.Bcc).ToList();
        }

        #region Emails and Database

        /// <summary>
        /// Writes the current message as MIME to filePath, creating a missing directory first. A
        /// write that still fails after the retries throws an IOException that carries the last
        /// error; a lock timeout only logs.
        /// </summary>
        public void Save(string filePath)
        {
            try
            {
                // An existing file is overwritten; only a missing file leads to the directory
                // checks below.
                if (File.Exists(filePath))
                {
                    Logger.Log(this, Level.Verbose, "RebexEmail: Saving conversation to disk ([{0}])", filePath);
                }
                else
                {
                    string directoryName = Path.GetDirectoryName(filePath);
                    // A path without a directory part is only logged as critical, and the save is
                    // still attempted.
                    if (string.IsNullOrEmpty(directoryName))
                    {
                        Logger.Log(this, Level.Critical, "Error trying to access the directory of file {0}", filePath);
                    }
                    else if (!Directory.Exists(directoryName))
                    {
                        try
                        {
                            // The missing directory is created here, as the save that follows
                            // needs it to exist. An access error is logged and thrown.
                            Directory.CreateDirectory(directoryName);
                            Logger.Log(this, Level.Debug, "RebexEmail: Creating {0}", filePath);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(this, Level.Critical, "Error trying to access the directory of the file we want to create {0}: {1}", filePath, ex.Message);
                            throw;
                        }
                    }
                }

                // The lock key must be the same sanitized form the other file operations use, or
                // they would not exclude each other.
                string sanitizedFilePath = Util.SanitizeFilePath(filePath);
                Exception saveError = null;

                // The lambda runs only if the named lock is obtained within
                // StorageCommonMutexTimeout.
                if (!MutexUtil.AcquireAndAct(sanitizedFilePath, () =>
                {
                    HelperCommon.RetryReadWriteAction(() =>
                    {
                        try
                        {
                            // Web image URLs in BodyHtml are turned back into cid: references
                            // before writing, so the stored file points at its own linked
                            // resources. This also changes BodyHtml on this object.
                            ConvertEmbeddedToCid(this);
                            mMailMessage.Save(filePath, MailFormat.Mime);
                            Logger.Log(this, Level.Debug, "RebexEmail: Saved {0}", filePath);
                            saveError = null;
                            return true;
                        }
                        catch (MimeException ex)
                        {
                            // On a MIME error with attachments present, every multipart/related
                            // attachment is removed and the save is tried once more inside this
                            // catch, with no handler of its own around that second save.
                            if (mMailMessage.Attachments.Any())
                            {
                                // Walking backwards keeps RemoveAt from shifting the entries that
                                // have not been checked yet.
                                for (int i = mMailMessage.Attachments.Count - 1; i >= 0; i--)
                                {
                                    if (mMailMessage.Attachments[i].ContentType.MediaType.Equals("multipart/related", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        mMailMessage.Attachments.RemoveAt(i);
                                    }
                                }

                                mMailMessage.Save(filePath, MailFormat.Mime);
                                Logger.Log(this, Level.Debug, "RebexEmail: Saved {0}", filePath);
                                saveError = null;
                                return true;
                            }
                            // With no attachments, a MIME error is recorded and reported like any
                            // other failure.
                            Logger.Log(this, ex);
                            saveError = ex;
                            return false;
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(this, ex);
                            saveError = ex;
                            return false;
                        }
                    });
                }, Settings.Default.StorageCommonMutexTimeout))
                {
                    // When the lock is not obtained, nothing is written and saveError stays null,
                    // so the method returns without throwing.
                    Logger.Log(this, Level.Warning, "RebexEmail: Unable to aquire access to {0} for save", sanitizedFilePath);
                }
                if (saveError != null)
                {
                    throw new IOException(string.Format("Unable to save {0}", filePath), saveError);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the IOException built above and directory errors, is
                // logged here and rethrown unchanged.
                Logger.Log(this, ex);
                throw;
            }
        }

        public void Delete(string filePath)
        {
            // A missing file is a no-op. On a lock timeout only a warning is logged, and the file
            // stays on disk.
            if (File.Exists(filePath))
            {
                Logger.Log(this, Level.Verbose, "Deleting {0}", filePath);

                string sanitizedFilePath = Util.SanitizeFilePath(filePath);

                if (!MutexUtil.AcquireAndAct(sanitizedFilePath, () =>
                {
                    File.Delete(filePath);
                    Logger.Log(this, Level.Debug, "RebexEmail: Deleted {0}", filePath);
                }, Settings.Default.StorageCommonMutexTimeout))
                {
                    Logger.Log(this, Level.Warning, "RebexEmail: Unable to aquire access to {0} for delete", sanitizedFilePath);
                }
            }
        }

        /// <summary>
        /// Reloads a stored draft under its file lock, applies the new body, subject, date and
        /// recipients, and saves it back to the same path. Throws when the draft file does not
        /// exist.
        /// </summary>
        public void Update(MessageConversation draftConversation, string emailHtmlBody, string emailPlainTextBody, string to, string cc, string bcc, string subject, DateTime now, string from = "")
        {
            string filePath = draftConversation.GetFilePath();
            Logger.Log(this, Level.Verbose, "RebexEmail: Updating {0}", filePath);
            if (File.Exists(filePath))
            {
                // Id and the cached path are set before locking, so FilePath and any image URLs
                // refer to this draft.
                mId = draftConversation.ConversationId;
                mFilePath = filePath;

                string sanitizedFilePath = Util.SanitizeFilePath(filePath);

                if (!MutexUtil.AcquireAndAct(sanitizedFilePath, () =>
                {

                    using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        stream.Position = 0;
                        // Loading discards any unsaved state on this object and replaces it with
                        // the stored draft.
                        mMailMessage.Load(stream);
                    }

                    // The HTML body is always replaced, even by null or empty. The plain text is
                    // replaced only when a non-empty value is given.
                    mMailMessage.BodyHtml = emailHtmlBody;
                    if (!string.IsNullOrEmpty(emailPlainTextBody))
                    {
                        mMailMessage.BodyText = emailPlainTextBody;
                    }
                    mMailMessage.Subject = subject;
                    // The Date header is set from the caller's time rather than the clock, so
                    // callers control the stamp.
                    mMailMessage.Date = new MailDateTime(now);

                    // Must come after the BodyHtml assignment, because resources are pruned by
                    // whether their content id still appears in the new HTML.
                    RemoveOldEmbeddedFiles();

                    // Each recipient string replaces its list entirely, so an empty string leaves
                    // that header empty.
                    SetTo(to);
                    SetCc(cc);
                    SetBcc(bcc);

                    // The sender changes only for a non-empty value; the default "" keeps the
                    // sender already stored in the draft.
                    if (from != "")
                    {
                        SetFrom(from);
                    }

                    // Save acquires the lock for the same sanitized path again while this outer
                    // lock is still held.
                    Save(filePath);

                    Logger.Log(this, Level.Debug, "RebexEmail: Updated {0}", filePath);
                }, Settings.Default.StorageCommonMutexTimeout))
                {
                    Logger.Log(this, Level.Warning, "RebexEmail: Unable to aquire access to {0} for update", sanitizedFilePath);
                }
            }
            else
            {
                throw new Exception(Properties.Resources.MailDoesNotExist + ": " + filePath);
            }
        }

        /// <summary>
        /// Changes the sender of a stored conversation, both in its index properties and in the
        /// MIME file. Returns the queue's signature and the display name that belongs to the new
        /// sender.
        /// </summary>
        public NewFrom UpdateFrom(string conversationId, string queueId, string email, IHelper helper)
        {
            bool isSMSMedia = false;
            string signature = string.Empty;
            string fromName = string.Empty;
            MessageConversation conversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);
            // The forwarding source is read from the index. When it names a conversation whose
            // media was SMS, a missing queue is tolerated below.
            MessageConversation originalConversation = new MessageConversation(conversation.LoadProperty(PropertyName.OriginalMessageIdForwardingFrom), mMessageIndexController, mConfigProvider);

            try
            {
                // Any error while checking the original conversation is swallowed and leaves
                // isSMSMedia false.
                if (originalConversation.ConversationId != string.Empty)
                {
                    isSMSMedia = originalConversation.LoadProperty(PropertyName.Media) == MediaType.SMS.ToString();
                }
            }
            catch { }

            string filePath = conversation.GetFilePath();
            Logger.Log(this, Level.Verbose, "RebexEmail: Updating From for {0}", filePath);
            if (File.Exists(filePath))
            {
                mId = conversationId;
                mFilePath = filePath;

                string sanitizedFilePath = Util.SanitizeFilePath(filePath);
                if (!MutexUtil.AcquireAndAct(sanitizedFilePath, () =>
                {
                    // Guid.Parse throws on a malformed queue id, and that exception leaves the
                    // locked action.
                    Guid qId = Guid.Parse(queueId);

                    EmailQueue queue = mConfigProvider.GetEmailQueues().Query(queues => queues.FirstOrDefault(q => q.ID.Equals(qId))) as EmailQueue;
                    // A queue id that matches no email queue throws, except the empty GUID for a
                    // conversation forwarded from SMS.
                    if (queue == null && !(qId == Guid.Empty && isSMSMedia)) throw new Exception(string.Format(Properties.Resources.QueueDoesNotExist + ": {0}", queueId));


                    using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        stream.Position = 0;
                        mMailMessage.Load(stream);
                    }

                    // Queue fields and the signature are written only when a queue was found;
                    // otherwise the signature stays empty.
                    if (queue != null)
                    {
                        conversation.UpdateProperty(PropertyName.LastQueueId, queueId);
                        conversation.UpdateProperty(PropertyName.LastQueueName, queue.Name);
                        conversation.UpdateProperty(PropertyName.LastQueueReporting, queue.Reporting);
                        signature = GetSignature(queueId, mMailMessage, conversationId);
                    }
                    conversation.UpdateProperty(PropertyName.From, email);
                    // The display name comes from the SMTP server whose from address or alias
                    // matches the new sender. With no match, FromName is stored as empty.
                    var associatedSmtpServer = FindAssociatedSmtpServerUsingFromAddress(email, conversationId);
                    if (associatedSmtpServer != null)
                    {
                        fromName = associatedSmtpServer.FromName;
                    }

                    conversation.UpdateProperty(PropertyName.FromName, fromName);
                    // The property changes are committed with Update before the MIME file is
                    // saved.
                    conversation.Update();

                    SetFrom(email);
                    Save(filePath);

                    Logger.Log(this, Level.Debug, "RebexEmail: Updated From for {0}", filePath);
                }, Settings.Default.StorageCommonMutexTimeout))
                {
                    Logger.Log(this, Level.Warning, "RebexEmail: Unable to aquire access to {0} for updating From", sanitizedFilePath);
                }
            }
            else
            {
                throw new Exception(Properties.Resources.MailDoesNotExist + ": " + filePath);
            }

            // If the lock times out, nothing is changed and both returned fields are empty.
            return new NewFrom { Signature = signature, FromName = fromName };
        }

        public void Load(string filePath, bool convertToEmbedded = false)
        {
            // A missing file leaves the current message untouched and returns without error or
            // log.
            if (!File.Exists(filePath))
            {
                return;
            }
            string sanitizedFilePath = Util.SanitizeFilePath(filePath);

            bool isAcquired = MutexUtil.AcquireAndAct(sanitizedFilePath, () =>
            {
                using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    stream.Position = 0;

                    try
                    {
                        // A load error is logged as critical and rethrown out of the lock, so the
                        // caller sees the original exception.
                        mMailMessage.Load(stream);
                    }
                    catch (Exception mimeException)
                    {
                        Logger.Log(this, Level.Critical, "RebexEmail: Exception occured while attempting to load file '{0}' as a read-only stream in the mail message... {1}", filePath, mimeException.Message);
                        throw;
                    }
                }

                // A signed message has its signature removed right after loading, so the in-memory
                // copy is kept unsigned.
                if (mMailMessage.IsSigned)
                {
                    mMailMessage.RemoveSignature();
                }
                Logger.Log(this, Level.Debug, "RebexEmail: Loaded {0}", filePath);
            }, Settings.Default.StorageCommonMutexTimeout);

            // The cid conversion runs after the lock whether or not the lock was acquired, and
            // builds URLs from Id. Because messageLoaded is passed as true, it does not reload the
            // file.
            if (convertToEmbedded)
            {
                ConvertCidToEmbedded(this);
            }
            if (!isAcquired)
            {
                Logger.Log(this, Level.Warning, "RebexEmail: Unable to aquire access to {0} for read", sanitizedFilePath);
            }
        }

        public void Load(string filePath, string id)
        {
            Logger.Log(this, Level.Verbose, "Loading mail:{0} path: {1}", id, filePath);
            // Id is set first, so FilePath and image URLs use it, and then the file is loaded
            // without converting images.
            mId = id;
            Load(filePath);
        }

        public void Load(Stream stream, string id)
        {
            // A null stream changes nothing, not even Id.
            if (stream == null)
            {
                return;
            }

            try
            {
                Logger.Log(this, Level.Verbose, "Loading mail {0}", id);
                // The stream must be seekable, because its position is reset to 0. Id is assigned
                // only after the load succeeds.
                stream.Position = 0;
                mMailMessage.Load(stream);

                if (mMailMessage.IsSigned)
                {
                    mMailMessage.RemoveSignature();
                }
                mId = id;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }
        public bool DisableRebexSmtpPipliningAndChunking
        {
            // Exposes the same setting that Send reads to decide whether to disable these
            // extensions.
            get { return Settings.Default.Mailer_DisableRebexSmtpPipliningAndChunking; }
        }
        /// <summary>
        /// The connection is disconnected after sending and always disposed, and send errors
        /// propagate to the caller.
        /// </summary>
        public void Send(string server, int port, string user, string password, bool isSSL, bool isSmtpAuthenticationRequired, string conversationId)
        {
            Logger.Log(this, Level.Info, "Sending Email {5} using... Server: {0}, Port: {1}, SSL: {2}, SMTPAuth: {3} for User: {4}", server, port, isSSL, isSmtpAuthenticationRequired, user, conversationId);

            Rebex.Net.Smtp smtp = new Rebex.Net.Smtp();
            try
            {
                if (Settings.Default.Mailer_DisableRebexSmtpPipliningAndChunking)
                {
                    Logger.Log(this, Level.Debug, "Setting RebexAlternateSendOptions by turning off Pipelining and Chunking during send.");
                    // Clearing the two flags from EnabledExtensions stops the client from using
                    // SMTP pipelining and CHUNKING, even when the server advertises them.
                    smtp.EnabledExtensions = smtp.EnabledExtensions & ~SmtpExtensions.Pipelining;
                    smtp.EnabledExtensions = smtp.EnabledExtensions & ~SmtpExtensions.Chunking;
                }
                if (isSSL)
                {
                    // isSSL selects explicit TLS: the session starts in plain text on the given
                    // port and is then upgraded.
                    smtp.Connect(server, port, SslMode.Explicit);
                }
                else
                {
                    smtp.Connect(server, port);
                }

                //------------------------------------------------------------------
                // Authenticate the client with SMTP AUTH
                if (isSmtpAuthenticationRequired)
                {
                    // Login runs only when authentication is required. Auto lets the library
                    // choose a mechanism that the server offers.
                    smtp.Login(user, password, SmtpAuthentication.Auto);
                }
                //------------------------------------------------------------------
                // Send the message
                smtp.Send(MailMessage);
                // Disconnect is reached only after a successful send; on failure the finally block
                // still disposes the client.
                smtp.Disconnect();
            }
            finally
            {
                smtp.Dispose();
            }
        }

        /// <summary>
        /// Connects without logging in, only to read the size limit the server advertises. Connect
        /// and read errors are caught and logged, and the default is returned in their place.
        /// </summary>
        public long GetMaxMessageSize(long defaultMaxMessageSize, string server, int port, string user, string password, bool isSSL)
        {
            Rebex.Net.Smtp smtp = new Rebex.Net.Smtp();
            long maxMessageSize = defaultMaxMessageSize;
            try
            {
                if (isSSL)
                {
                    smtp.Connect(server, port, SslMode.Explicit);
                }
                else
                {
                    smtp.Connect(server, port);
                }
                // A value of 0 or less means the server reported no limit, so the default stays.
                if (smtp.MaxMailSize > 0)
                {
                    maxMessageSize = smtp.MaxMailSize;
                    Logger.Log(this, Level.Info, "RebexEmail: Successfully obtained max message size from {0}: [{1} bytes]", server, maxMessageSize);
                }
                else
                {
                    Logger.Log(this, Level.Warning, "RebexEmail: Couldn't obtain max message size from {0}, using default value [{1} bytes] instead", server, maxMessageSize);
                }
                smtp.Disconnect();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Warning, "RebexEmail: Couldn't obtain max message size from {0}, using default value [{1} bytes] instead. Exception was: {2}", server, maxMessageSize, ex);
            }
            finally
            {
                smtp.Dispose();
            }
            return maxMessageSize;
        }

        public void AddAttachment(Stream fileStream, string name)
        {
            // Attachments are appended; an existing attachment with the same name is kept
            // alongside the new one.
            mMailMessage.Attachments.Add(new Attachment(fileStream, name));
        }

        public void AttachFiles(Dictionary<string, FileResourceInfo>.ValueCollection FilesToAttachValues)
        {
            // A null collection is a no-op, and each file is attached under its FileName, in
            // collection order.
            if (FilesToAttachValues == null) return;

            foreach (FileResourceInfo FilesToAttachValue in FilesToAttachValues)
            {
                AddAttachment(FilesToAttachValue.FileStream, FilesToAttachValue.FileName);
            }
        }

        /// <summary>
        /// Removes only the first attachment whose FileName equals fileName exactly, using
        /// case-sensitive ordinal comparison. Returns whether one was found.
        /// </summary>
        public bool RemoveAttachment(string fileName)
        {
            bool result = false;
            for (int i = 0; i < mMailMessage.Attachments.Count; i++)
            {
                if (mMailMessage.Attachments[i].FileName == fileName)
                {
                    mMailMessage.Attachments.RemoveAt(i);
                    result = true;
                    break;
                }
            }
            return result;
        }

        public string EmbedFile(string webPath, Stream fileStream, string mimeType)
        {
            // The generated GUID becomes the content id and is returned, so the caller can
            // reference the image in HTML as cid:<id>.
            string randomId = Guid.NewGuid().ToString();
            EmbedFile(webPath, fileStream, mimeType, randomId);
            return randomId;
        }

        public void EmbedFile(string webPath, Stream fileStream, string mimeType, string cid)
        {
            LinkedResourceCollection resources = mMailMessage.Resources;
            // The content id is used as given; no check is made for a resource that already has
            // the same id.
            LinkedResource linkedResource = new LinkedResource(fileStream, mimeType) { ContentId = cid };

            resources.Add(linkedResource);
        }

        /// <summary>
        /// Rewrites the message's HTML in place. The URL id defaults to the email's Id when
        /// messageId is blank, and messageLoaded true makes the second pass use the message already
        /// in memory.
        /// </summary>
        public void ConvertCidToEmbedded(IEmail email, string messageId = "")
        {
            if (!email.MailMessage.HasBodyHtml) return;
            string bodyString = email.MailMessage.BodyHtml;
            if (string.IsNullOrWhiteSpace(messageId))
            {
                messageId = email.Id;
            }
            string updatedBody = ConvertCidToEmbedded(bodyString, messageId, true);
            email.MailMessage.BodyHtml = updatedBody;
        }

        /// <summary>
        /// Two passes rewrite images into web URLs served under
        /// /MCCWa/email/getimage/&lt;messageId&gt;. The first handles cid: sources; the second
        /// handles local sources that match a resource's Content-Location. Both count against the
        /// MaxImagesToLoad cap.
        /// </summary>
        public string ConvertCidToEmbedded(string bodyString, string messageId, bool messageLoaded = false)
        {
            string initial = bodyString;
            try
            {
                int maxImagesToLoad = 50;
                try
                {
                    // The default of 50 stays only if the conversion throws. Any value that
                    // converts, including 0, replaces it, and 0 stops both passes.
                    maxImagesToLoad = Convert.ToInt32(ConfigurationManager.AppSettings["MaxImagesToLoad"]);
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Critical, "Invalid MaxImagesToLoad value: {0}", ex);
                }

                // Matches whole img tags whose src starts with cid:, in single or double quotes,
                // ignoring case.
                MatchCollection cidMatches = Regex.Matches(bodyString, "(<img[^<]+?src=[\"']cid:.+?[\"'].*?>)", RegexOptions.IgnoreCase);

                if (cidMatches.Count > 0)
                {
                    for (int j = 0; j < cidMatches.Count; j++)
                    {
                        // The cap is checked for equality with zero only, so a negative setting
                        // never stops this pass. The second pass requires a positive cap and is
                        // then skipped.
                        if (maxImagesToLoad == 0)
                        {
                            break;
                        }
                        string existingImgTag = cidMatches[j].Value;

                        string contentId = Regex.Match(existingImgTag, "cid:(.*?)[\"']", RegexOptions.IgnoreCase).Groups[1].Value;
                        string width = Regex.Match(existingImgTag, "width=\\\"(.*?)\\\"", RegexOptions.IgnoreCase).Groups[1].Value;
                        string height = Regex.Match(existingImgTag, "height=\\\"(.*?)\\\"", RegexOptions.IgnoreCase).Groups[1].Value;


                        if (!string.IsNullOrEmpty(contentId))
                        {
                            // For src="cid:abc" and message id M, the tag becomes <img
                            // src="/MCCWa/email/getimage/M?resourceId=abc" type="image/jpg"/>.
                            // Width and height, when present, are inserted before the final '>'.
                            string newImgContent = "<img src=\"/MCCWa/email/getimage/" + messageId + "?resourceId=" + contentId + "\" type=\"image/jpg\"/>";
                            if (!string.IsNullOrWhiteSpace(width))
                            {
                                newImgContent = newImgContent.Replace(">", " width=\"" + width + "\">");
                            }
                            if (!string.IsNullOrWhiteSpace(height))
                            {
                                newImgContent = newImgContent.Replace(">", " height=\"" + height + "\">");
                            }
                            // String.Replace swaps every identical copy of the tag, not just this
                            // match, but the cap drops by one.
                            bodyString = bodyString.Replace(existingImgTag, newImgContent);
                            maxImagesToLoad--;
                        }
                    }
                }

                MatchCollection noCidMatches = Regex.Matches(bodyString, "(<img[^<]+?src=[\"'](?!www.)(?!http://)(?!https://)(?!/MCCWa/email/getimage)(.+?)[\"'].*?>)", RegexOptions.IgnoreCase);
                if (maxImagesToLoad > 0 && noCidMatches.Count > 0)
                {
                    MessageConversation messageConversation = new MessageConversation(messageId, mMessageIndexController, mConfigProvider);
                    string sanitizedFilePath = Util.SanitizeFilePath(messageConversation.GetFilePath());
                    // When only a body string was passed, the conversation file is loaded into
                    // this object first, replacing its current message and Id.
                    if (!messageLoaded)
                    {
                        Load(messageConversation.GetFilePath(), messageConversation.ConversationId);
                    }

                    if (!MutexUtil.AcquireAndAct(sanitizedFilePath, () =>
                    {
                        // Only resources with no content id are checked. Each one rewrites at most
                        // one tag whose src equals its Content-Location and lowers the cap by one.
                        foreach (LinkedResource resource in MailMessage.Resources)
                        {
                            if (maxImagesToLoad == 0)
                            {
                                break;
                            }
                            if (resource.ContentId == null)
                            {
                                for (int j = 0; j < noCidMatches.Count; j++)
                                {
                                    string existingImgTag = noCidMatches[j].Value;
                                    string contentLocation = Regex.Match(existingImgTag, "src=[\"'](?!www.)(?!http://)(?!https://)(?!/MCCWa/email/getimage)(.+?)[\"']", RegexOptions.IgnoreCase).Groups[1].Value;

                                    if (resource.ContentLocation == contentLocation)
                                    {
                                        // Here the new tag carries only src; type, width and
                                        // height are not copied.
                                        string newImgContent = "<img src=\"/MCCWa/email/getimage/" + messageId + "?resourceId=" + contentLocation + "\"/>";
                                        bodyString = bodyString.Replace(existingImgTag, newImgContent);
                                        maxImagesToLoad--;
                                        break;
                                    }
                                }
                            }
                        }
                    }, Settings.Default.StorageCommonMutexTimeout))
                    {
                        Logger.Log(this, Level.Warning, "RebexEmail: Unable to aquire access to {0} for ConvertCidToEmbedded", sanitizedFilePath);
                    }
                }

                // Any exception in either pass returns the original body, discarding rewrites
                // already made.
                return bodyString;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            return initial;
        }

        /// <summary>
        /// Reverse of ConvertCidToEmbedded for the HTML body; a message without HTML is left alone.
        /// </summary>
        public void ConvertEmbeddedToCid(IEmail email)
        {
            if (!email.MailMessage.HasBodyHtml) return;

            string bodyString = email.MailMessage.BodyHtml;

            string updatedBody = ConvertEmbeddedToCid(bodyString);

            email.MailMessage.BodyHtml = updatedBody;
        }

        public string ConvertEmbeddedToCid(string bodyString)
        {
            // Every img tag with a quoted src is examined, but only tags containing resourceId=...
            // followed by a quote are rewritten.
            MatchCollection matches = Regex.Matches(bodyString, @"(<img[^<]+?src=[""'].+?[""'].*?>)", RegexOptions.IgnoreCase);
            if (matches.Count > 0)
            {
                for (int j = 0; j < matches.Count; j++)
                {
                    string existingImgTag = matches[j].Value;

                    // Takes the text after resourceId= up to the next quote. For <img
                    // src="/MCCWa/email/getimage/M?resourceId=abc" type="image/jpg"/> it yields
                    // abc, and the tag becomes <img src="cid:abc">.
                    string contentId = Regex.Match(existingImgTag, "resourceId=(.*?)[\"']", RegexOptions.IgnoreCase).Groups[1].Value;
                    string width = Regex.Match(existingImgTag, "width=\\\"(.*?)\\\"", RegexOptions.IgnoreCase).Groups[1].Value;
                    string height = Regex.Match(existingImgTag, "height=\\\"(.*?)\\\"", RegexOptions.IgnoreCase).Groups[1].Value;

                    if (!contentId.IsNullOrEmpty())
                    {
                        // Width and height are kept; type and every other attribute of the
                        // original tag are dropped.
                        string newImgContent = "<img src=\"cid:" + contentId + "\">";
                        if (!string.IsNullOrWhiteSpace(width))
                        {
                            newImgContent = newImgContent.Replace(">", " width=\"" + width + "\">");
                        }
                        if (!string.IsNullOrWhiteSpace(height))
                        {
                            newImgContent = newImgContent.Replace(">", " height=\"" + height + "\">");
                        }

                        bodyString = bodyString.Replace(existingImgTag, newImgContent);
                    }
                }
            }

            return bodyString;
        }

        /// <summary>
        /// Builds a new collection without the reply server's from address and the queue's
        /// addresses. Guid.Parse throws on a malformed smtpId or queueId; a server or queue that is
        /// not found only skips its part of the filter, with a warning.
        /// </summary>
        public MailAddressCollection FilterEmailAddressListForReplyAll(MailAddressCollection mailAddressCollection, string smtpId, string queueId)
        {
            string smtpEmailAddress = string.Empty;

            Guid replySmtpId = Guid.Parse(smtpId);
            var replyServer = mConfigProvider.EmailMediaServerSmtpServers.Query(q => q.FirstOrDefault(smtp => smtp.ID == replySmtpId));
            if (replyServer != null)
            {
                smtpEmailAddress = replyServer.FromEmailAddress;
            }
            else
            {
                Logger.Log(this, Level.Warning, "RebexEmail: Unable to find incoming mail server: {0}! Unable to filter out email address based on Reply All request", smtpId);
            }
            Guid replyQueue = Guid.Parse(queueId);
            List<string> queueEmailAddresses = new List<string>();
            EmailQueue queue = mConfigProvider.GetEmailQueues().Query(q => q.FirstOrDefault(queumail => queumail.ID == replyQueue)) as EmailQueue;
            if (queue != null)
            {
                queueEmailAddresses = queue.AllEmailAddresses;
            }
            else
            {
                Logger.Log(this, Level.Warning, "RebexEmail: Unable to find queue: {0}! Unable to filter out queue email address based on Reply All request", queueId);
            }

            var filteredList = mailAddressCollection.Where(address =>
            {
                // An address is removed when it equals the server's from address or appears in the
                // queue's address list, both compared case-insensitively under the current
                // culture.
                bool emailAddressIsNotQueue = !smtpEmailAddress.Equals(address.Address, StringComparison.CurrentCultureIgnoreCase) &&
                                              !queueEmailAddresses.Any(queueAddress => queueEmailAddresses.Contains(address.Address, StringComparer.CurrentCultureIgnoreCase));
                return emailAddressIsNotQueue;
            }).ToList();

            MailAddressCollection replyAllAddresses = new MailAddressCollection();

            filteredList.ForEach(address =>
            {
                replyAllAddresses.Add(address);
            });

            return replyAllAddresses;
        }

        /// <summary>
        /// Same filtering over plain address strings, returning a new list. An empty queueId
        /// becomes the empty GUID instead of throwing.
        /// </summary>
        public List<string> FilterEmailAddressListForReplyAll(string[] mailAddressCollection, string smtpId, string queueId)
        {
            string smtpEmailAddress = string.Empty;

            Guid replySmtpId = Guid.Parse(smtpId);
            var replyServer = mConfigProvider.EmailMediaServerSmtpServers.Query(q => q.FirstOrDefault(smtp => smtp.ID == replySmtpId));
            if (replyServer != null)
            {
                smtpEmailAddress = replyServer.FromEmailAddress;
            }
            else
            {
                Logger.Log(this, Level.Warning, "RebexEmail: Unable to find incoming mail server: {0}! Unable to filter out email address based on Reply All request", smtpId);
            }
            Guid replyQueue = String.IsNullOrEmpty(queueId) ? Guid.Empty : Guid.Parse(queueId);
            List<string> queueEmailAddresses = new List<string>();
            EmailQueue queue = mConfigProvider.GetEmailQueues().Query(q => q.FirstOrDefault(queumail => queumail.ID == replyQueue)) as EmailQueue;
            if (queue != null)
            {
                queueEmailAddresses = queue.AllEmailAddresses;
            }
            else
            {
                Logger.Log(this, Level.Warning, "RebexEmail: Unable to find queue: {0}! Unable to filter out queue email address based on Reply All request", queueId);
            }

            var filteredList = mailAddressCollection.Where(address =>
            {
                bool emailAddressIsNotQueue = !smtpEmailAddress.Equals(address, StringComparison.CurrentCultureIgnoreCase) &&
                                              !queueEmailAddresses.Any(queueAddress => queueEmailAddresses.Contains(address, StringComparer.CurrentCultureIgnoreCase));
                return emailAddressIsNotQueue;
            }).ToList();

            return filteredList;
        }

        public string AddressToString(MailAddressCollection addressList)
        {
            // Each entry is "DisplayName <Address>", joined by "; ". An entry with no display name
            // shows as " <a@b>", keeping the leading space.
            var elements = addressList.ToList().Select(address => string.Format("{0} <{1}>", address.DisplayName, address.Address));

            return string.Join("; ", elements);
        }

        /// <summary>
        /// Builds the HTML signature of an email queue and copies its images into mail. Returns
        /// empty for a queue id that is not a GUID, a queue without an enabled signature, or any
        /// read error, which is logged as critical.
        /// </summary>
        public string GetSignature(string queueId, Rebex.Mail.MailMessage mail, string messageId = "")
        {
            Guid id;
            if (!Guid.TryParse(queueId, out id)) return string.Empty;

            int maxReplyTemplateLength = 100000;
            try
            {
                // The default of 100000 stays only if the conversion throws. A value that
                // converts, including 0, replaces it, and 0 rejects every signature.
                maxReplyTemplateLength = Convert.ToInt32(ConfigurationManager.AppSettings["MaxReplyTemplateLength"]);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Critical, "Invalid MaxReplyTemplateLength value: {0}", ex);
            }

            string signature = "";
            var signaturePath = GetQueueSignaturePath(id);
            if (!string.IsNullOrWhiteSpace(signaturePath))
            {
                // A .txt signature is read as plain text with its newlines converted to HTML.
                if (signaturePath.EndsWith(".txt"))
                {
                    try
                    {
                        string fileContents = Util.ParseNewlinesToHTML(File.ReadAllText(signaturePath));
                        // Accepted only when strictly shorter than the limit; a signature of
                        // exactly the limit is rejected.
                        if (maxReplyTemplateLength > fileContents.Length)
                        {
                            signature += fileContents;
                            Logger.Log(this, Level.Debug, "Successfully added queue signature from path {0}", signaturePath);
                        }
                        else
                        {
                            Logger.Log(this, Level.Critical, "Signature text file length ({0}) is too large (max {1}) from path {0} based on your MaxReplyTemplateLength", fileContents.Length, maxReplyTemplateLength, signaturePath);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Critical, "Unable to read the email queue signature with the error: {0}", ex);
                    }
                }
                else
                {
                    try
                    {
                        if (File.Exists(signaturePath))
                        {
                            // Any other extension is loaded as a stored mail message in a separate
                            // RebexEmail, and its cid images are rewritten to web URLs under
                            // messageId.
                            var signatureMsg = new RebexEmail(mConfigProvider, mMessageIndexController);
                            signatureMsg.Load(signaturePath);
                            signatureMsg.ConvertCidToEmbedded(signatureMsg, messageId);
                            // The length test uses the plain text body, while the text appended to
                            // the signature is HtmlSource.
                            if (maxReplyTemplateLength > signatureMsg.BodyText.Length)
                            {
                                signature += signatureMsg.HtmlSource;
                                // The signature's linked resources are added to the target mail so
                                // that their images travel with it.
                                foreach (LinkedResource r in signatureMsg.MailMessage.Resources)
                                {
                                    mail.Resources.Add(r);
                                }
                                Logger.Log(this, Level.Debug, "Successfully added queue signature from path {0}", signaturePath);
                            }
                            else
                            {
                                Logger.Log(this, Level.Critical, "Signature message body text length ({0}) is too large (max {1}) from path {0} based on your MaxReplyTemplateLength", signatureMsg.HtmlSource.Length, maxReplyTemplateLength, signaturePath);
                            }
                        }
                        else
                        {
                            Logger.Log(this, Level.Critical, "Unable to read the email queue signature. Ensure that the path exists and that access to the path is granted.");
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Critical, "Unable to get .msg signature: {0}", ex);
                    }
                }
            }
            return signature;
        }

        /// <summary>
        /// Chooses the outgoing server in up to three steps, stopping at the first that gives both
        /// a server and an address: the indexed From address; then the last queue's transcript
        /// address (chat) or primary address (email); then the inbound SMTP id. Returns null, with
        /// an empty out address, when all fail.
        /// </summary>
        public SMTPServer FindSMTPServer(MessageConversation conversation, Dictionary<PropertyName, string> loadResults, out string fromAddressOut, bool preferAssignedSmtpServer = false)
        {
            string fromAddress = string.Empty;
            fromAddressOut = string.Empty;

            string from = conversation.GetProperty(loadResults, PropertyName.From);
            string queueId = conversation.GetProperty(loadResults, PropertyName.LastQueueId);
            string smtpId = conversation.GetProperty(loadResults, PropertyName.SmtpId);

            SMTPServer fromSmtpServer = null;
            if (!string.IsNullOrEmpty(from))
            {
                fromSmtpServer = FindAssociatedSmtpServerUsingFromAddress(from, conversation.ConversationId, preferAssignedSmtpServer);
                if (fromSmtpServer != null)
                {
                    // Step one formats the address through GetFormattedFromAddress, so it may
                    // carry a display name.
                    fromAddress = GetFormattedFromAddress(fromSmtpServer.FromName, from);
                    Logger.Log(this, Level.Debug, "[{0}] Found an Smtp server [{1}] associated with the from address [{2}] ", conversation.ConversationId, fromSmtpServer.Name, from);
                }
            }

            // Step two runs only when the conversation has a last queue id that parses as a GUID.
            if (string.IsNullOrEmpty(fromAddress) || fromSmtpServer == null)
            {
                if (!string.IsNullOrEmpty(queueId))
                {
                    if (string.IsNullOrEmpty(from))
                    {
                        Logger.Log(this, Level.Debug, "[{0}] The from address was not indexed. Will attempt to use the primary or transcript address of the last queue.", conversation.ConversationId);
                    }
                    else
                    {
                        Logger.Log(this, Level.Warning, "[{0}] Could not find any smtp server associated with the from address [{1}]. Will attempt to use the primary or transcript address of the last queue.", conversation.ConversationId, from);
                    }

                    Guid qId;
                    if (Guid.TryParse(queueId, out qId))
                    {
                        QueueBase queue = mConfigProvider.GetMccQueues().Query(queues => queues.FirstOrDefault(q => q.ID.Equals(qId)));
                        if (queue != null)
                        {
                            string emailAddress = null;
                            if (queue is ChatQueue)
                            {
                                emailAddress = ((ChatQueue)queue).TranscriptAddress;
                                Logger.Log(this, Level.Debug, "Transcript email address for Queue ID {0} is {1}", queueId, emailAddress);
                            }
                            else if (queue is EmailQueue)
                            {
                                emailAddress = ((EmailQueue)queue).PrimaryEmailAddress;
                                Logger.Log(this, Level.Debug, "Primary email address for Queue ID {0} is {1}", queueId, emailAddress);
                            }

                            // The queue address must be non-empty and contain '@' before any
                            // server lookup is tried.
                            if (!string.IsNullOrEmpty(emailAddress) && emailAddress.Contains("@"))
                            {
                                fromSmtpServer = FindAssociatedSmtpServerUsingFromAddress(emailAddress, conversation.ConversationId, preferAssignedSmtpServer);
                                if (fromSmtpServer != null)
                                {
                                    // In this step the queue address is used as is, with no
                                    // display name.
                                    fromAddress = emailAddress;
                                    Logger.Log(this, Level.Debug, "Setting from address for conversation {0} as Queue primary address: {1}", conversation.ConversationId, from);
                                }
                            }
                        }
                    }
                }
            }
            if (string.IsNullOrEmpty(fromAddress) || fromSmtpServer == null)
            {
                Logger.Log(this, Level.Warning, "Unable to find a matching SMTP for conversation [{0}]. We are going to try to use the inbound smtp instead.", conversation.ConversationId);

                // Step three needs an indexed inbound SMTP id; without one the method gives up and
                // returns null.
                if (string.IsNullOrEmpty(smtpId))
                {
                    Logger.Log(this, Level.Warning, string.Format("SMTP server is empty for {0}!", conversation.ConversationId));
                    return null;
                }

                // Guid.Parse throws on a malformed SMTP id instead of returning null.
                fromSmtpServer = SMTPServer.GetByID(Guid.Parse(smtpId));


                if (fromSmtpServer != null)
                {
                    fromAddress = GetFormattedFromAddress(fromSmtpServer.FromName, fromSmtpServer.FromEmailAddress);
                }
                else
                {
                    Logger.Log(this, Level.Warning, string.Format("SMTP server is Null or Empty for {0}!", conversation.ConversationId));
                    return null;
                }

            }

            // The out value is set only on success; every null return leaves it empty.
            fromAddressOut = fromAddress;
            return fromSmtpServer;
        }

        /// <summary>
        /// Applies the SMTPServerNameToUse setting. Empty or "none" gives the bare address; "queue"
        /// gives "QueueName &lt;address&gt;" when an email queue lists the address, otherwise the
        /// bare address; any other value gives "fromName &lt;address&gt;". Any error falls back to
        /// the bare address.
        /// </summary>
        private string GetFormattedFromAddress(string fromName, string fromAddress)
        {
            try
            {
                if (String.IsNullOrEmpty(BusinessObjectsSettings.Default.SMTPServerNameToUse) ||
                    BusinessObjectsSettings.Default.SMTPServerNameToUse.ToLower() == "none")
                {
                    return fromAddress;
                }

                if (BusinessObjectsSettings.Default.SMTPServerNameToUse.ToLower() == "queue")
                {
                    // Finds the first email queue that lists the address, compared
                    // case-insensitively under the current culture.
                    var queueMatch = mConfigProvider.GetEmailQueues().Query(
                        q => q.FirstOrDefault(
                        f => (f as EmailQueue).AllEmailAddresses.Any(
                            address => fromAddress.Equals(address, StringComparison.CurrentCultureIgnoreCase))));
                    if (queueMatch != null)
                    {
                        Logger.Log(this, Level.Debug, "Setting associated Queue name based on a matching from address for conversation [{0}] to [{1}]",
                            queueMatch.Name, fromAddress);
                        return String.Format("{0} <{1}>", queueMatch.Name, fromAddress);
                    }
                    return fromAddress;
                }

                // For example, fromName Support and address s@q give "Support <s@q>".
                return String.Format("{0} <{1}>", fromName, fromAddress);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            return fromAddress;
        }

        public SMTPServer FindAssociatedSmtpServerUsingFromAddress(string fromAddress, string conversationId, bool preferAssignedSmtpServer = false)
        {
            var systemsMailServers = mConfigProvider.SmtpServers.ToSafeList();
            var matchingSmtpServers = new List<SMTPServer>();
            foreach (var mailServer in systemsMailServers)
            {
                // A server matches on its from address or on any of its semicolon-separated
                // aliases, trimmed and compared case-insensitively. The alias test runs only when
                // the from address differs, so each server is added at most once.
                if (mailServer.FromEmailAddress.Equals(fromAddress, StringComparison.CurrentCultureIgnoreCase))
                {

                    Logger.Log(this, Level.Debug, "Setting associated SMTP Server based on a matching from address for conversation [{0}] to [{1}] ({2})",
                        conversationId, mailServer.Name, mailServer.ID);
                    matchingSmtpServers.Add(mailServer);
                }
                else if (mailServer.EmailAliases != null
                && mailServer.EmailAliases.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(ea => ea.Trim()).Any(curEmailAddress => curEmailAddress.Equals(fromAddress, StringComparison.CurrentCultureIgnoreCase)))
                {
                    Logger.Log(this, Level.Debug, "Setting associated SMTP Server based on a matching alias for conversation [{0}] to [{1}] ({2})",
                        conversationId, mailServer.Name, mailServer.ID);
                    matchingSmtpServers.Add(mailServer);
                }
            }

            if (!matchingSmtpServers.Any())
            {
                return null;
            }

            // Default choice: the first match in configuration order.
            var smtpServerToUse = matchingSmtpServers.First();
            var activeSmtpServersWithSameFromAdress = new List<SMTPServer>();
            if (preferAssignedSmtpServer)
            {
                // With preferAssignedSmtpServer, the first server assigned to the email media
                // server that is also among the matches wins. With no such server, the default
                // choice stays.
                activeSmtpServersWithSameFromAdress = mConfigProvider.EmailMediaServerSmtpServers.Query(q => q.Where(activeMailServer => matchingSmtpServers.Exists(matchingMs => matchingMs.ID == activeMailServer.ID))).ToList();
                if (activeSmtpServersWithSameFromAdress.Any())
                {
                    smtpServerToUse = activeSmtpServersWithSameFromAdress.First();
                }
            }
            // Several matches produce a warning naming which server was taken. The full server
            // list is logged only when debug logging is on.
            if (matchingSmtpServers.Count > 1)
            {
                var warning = string.Format("We will take the first {0} one: Mail server: [{1}] ({2})", activeSmtpServersWithSameFromAdress.Any() ? "assigned" : "configured", smtpServerToUse.Name, smtpServerToUse.ID);
                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(this, Level.Warning, "While processing email {0} the following mail servers configured with the same from address and\\or the same alias: {1} {2} {3}", conversationId, string.Join(",", matchingSmtpServers.Select(ms => string.Format("Mail server: [{0}] ({1})", ms.Name, ms.ID)).ToArray()), Environment.NewLine, warning);
                }
                else
                {
                    Logger.Log(this, Level.Warning, "While processing email {0} we found {1} mail servers configured with the same from address and\\or the same alias! {2}", conversationId, matchingSmtpServers.Count, warning);
                }
            }

            return smtpServerToUse;
        }

        public static MailAddressCollection CreateMailAddressList(IList<MailAddress> emailAddressList)
        {
            MailAddressCollection mList = new MailAddressCollection();

            // Keeps the input order and skips entries whose Address is exactly the empty string.
            foreach (var emailAddress in emailAddressList.Where(emailAddress => emailAddress.Address != ""))
            {
                mList.Add(emailAddress);
            }

            return mList;
        }

        /// <summary>
        /// Parses "Name &lt;a@b&gt;; c@d". Entries are split on ';' and trimmed, and blank entries
        /// are skipped. The display name is the text before the last '&lt;', and the address is the
        /// rest without a trailing '&gt;'. This example yields (a@b, Name) and (c@d, "").
        /// </summary>
        public static MailAddressCollection CreateMailAddressList(string emailList)
        {
            MailAddressCollection mList = new MailAddressCollection();
            foreach (string a in emailList.Split(new[] { ';' }))
            {
                string address = a.Trim();
                if (address == "")
                    continue;

                int iLastLt = address.LastIndexOf("<");
                string displayName = "";
                if (iLastLt != -1)
                    displayName = address.Substring(0, iLastLt).Trim();

                // With no '<', iLastLt is -1, so Substring(0) keeps the whole entry as the
                // address.
                string emailAddress = address.Substring(iLastLt + 1).Trim().TrimEnd('>');

                try
                {
                    mList.Add(new MailAddress(emailAddress.Trim(), displayName.Trim()));
                }
                catch (Exception)
                {
                    if (!string.IsNullOrWhiteSpace(displayName))
                    {
                        mList.Add(new MailAddress("", displayName));
                    }
                }
            }

            return mList;
        }
        public bool FileCopy(string sourcePath, string destinationPath)
        {
            // Creates the destination directory and overwrites any existing file. Failures are
            // logged and reported as false instead of being thrown.
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(destinationPath));
                File.Copy(sourcePath, destinationPath, true);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "RebexEmail: Unable to copy {0} to {1}: {2}", sourcePath, destinationPath, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Fills this message from the action, picks the SMTP server that sends from the action's
        /// From address, records its id and sends. Throws InvalidOperationException when no server
        /// matches.
        /// </summary>
        public void SaveEmail(EmailAction emailAction)
        {
            Id = emailAction.Id;
            SetFrom(emailAction.From);
            SetTo(emailAction.To);
            SetCc(emailAction.Cc);
            SetBcc(emailAction.Bcc);
            Subject = emailAction.Subject;
            BodyHtml = emailAction.BodyText;
            // In-Reply-To gets the action's MessageId only when it is present, and that value is
            // appended to any ids already in the header.
            if (!string.IsNullOrEmpty(emailAction.MessageId))
            {
                InReplyToId = emailAction.MessageId;
            }

            var smtpServer = FindAssociatedSmtpServerUsingFromAddress(emailAction.From, emailAction.OriginalId);
            if (smtpServer == null)
            {
                throw new InvalidOperationException(string.Format("No SMTP server sends from {0} (conversation {1})", emailAction.From, emailAction.OriginalId));
            }
            SmtpServerId = smtpServer.ID.ToString();
            Send(smtpServer.OutgoingServerName, smtpServer.Port, smtpServer.Username, smtpServer.Password, smtpServer.EnableSSL,
                smtpServer.IsSMTPAutheticationRequired, emailAction.OriginalId);
        }

        public void RemoveOldEmbeddedFiles()
        {
            int removedCount = 0;
            // len is fixed at the start, and removedCount shifts the index after each removal. For
            // resources [A, B, C] with B unused: i=0 keeps A, i=1 removes B at index 1, and i=2
            // reads index 1, which is now C.
            for (int i = 0, len = mMailMessage.Resources.Count; i < len; i++)
            {
                try
                {
                    // A resource is kept if the HTML contains its content id followed by a double
                    // quote, as in src="cid:abc". Resources without a content id are always kept.
                    if (mMailMessage.Resources[i - removedCount].ContentId != null &&
                        !mMailMessage.BodyHtml.Contains(mMailMessage.Resources[i - removedCount].ContentId.Id + "\""))
                    {
                        mMailMessage.Resources.RemoveAt(i - removedCount);
                        removedCount++;
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one resource, for example a null BodyHtml, is logged as a
                    // warning and the loop goes on to the next.
                    Logger.Log(Level.Warning, "Error checking embedded files on message with subject {0}: {1}", mMailMessage.Subject, ex);
                }
            }
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the signature file path only for an existing email queue with signing enabled.
        /// Otherwise, or on a lookup error, it returns empty.
        /// </summary>
        private string GetQueueSignaturePath(Guid queueId)
        {
            try
            {
                var emailQueue = mConfigProvider.GetEmailQueues().Query(e => e.FirstOrDefault(queue => queue.ID == queueId)) as EmailQueue;
                if (emailQueue != null && emailQueue.IsEmailSignEnabled)
                {
                    return emailQueue.EmailSignFilePath;
                }

            }
            catch (Exception o)
            {
                Logger.Log(this, Level.Critical, o.ToString());
            }
            return string.Empty;
        }

        private static IEnumerable<KeyValuePair<string, string>> RebexAddressToKeyValuePairList(IEnumerable<MailAddress> addressList)
        {
            // The key is the address and the value is the display name.
            Func<MailAddress, KeyValuePair<string, string>> selectLambda = address => new KeyValuePair<string, string>(address.Address, address.DisplayName);

            // ToList snapshots the header list, so later changes to the message do not alter a
            // sequence that has already been returned.
            return addressList.ToList().Select(selectLambda);
        }

        #endregion
    }
}
