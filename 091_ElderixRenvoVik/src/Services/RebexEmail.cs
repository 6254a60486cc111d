/*
 * Wraps a Rebex MailMessage that is read from and written to a message file on disk, and edits its
 * recipients, bodies, attachments and embedded images. Each file access runs inside
 * MutexUtil.AcquireAndAct, keyed on the sanitized file path and bounded by
 * Settings.Default.EmailMutexTimeout. A failed acquisition is logged as a warning, not thrown.
 * Loading can turn cid: image references in the HTML body into inline base64 data URIs tagged with
 * data-cid, and saving turns those tags back into cid: references before the .msg file is written,
 * so the two conversions form a round trip. When only an Id is known, FilePath is resolved through
 * a MessageConversation built from the index controller and the configured storage path. Other
 * methods filter reply-all recipients, read a queue signature, ask an SMTP server for its size
 * limit and collect index fields changed by message entries.
 */
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Helpers;
using Rebex.Mail;
using Rebex.Mime.Headers;
using Rebex.Net;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// The MailMessage, Id and cached file path are plain mutable state on the instance; the
    /// per-path mutex orders access to the file on disk, while the in-memory message is changed
    /// directly by whichever method runs.
    /// </summary>
    public class RebexEmail : IRebexEmail
    {
        /// <summary>
        /// The three services are needed by FilePath resolution from Id, by ConvertCidToEmbedded,
        /// by GetSignature and by FilterEmailAddressListForReplyAll, which all dereference them. An
        /// instance built without them can only load and save by explicit path.
        /// </summary>
        public RebexEmail(IMessageIndexController messageIndexController, IConfiguration configuration, IObservableEntityCache entityCache)
        {
            mMessageIndexController = messageIndexController;
            mConfiguration = configuration;
            mEntityCache = entityCache;
            MailMessage = new MailMessage();
        }

        /// <summary>
        /// A mail on its file alone (no message store): Load(filePath, id) names the file that Save() writes back.
        /// </summary>
        public RebexEmail()
        {
            MailMessage = new MailMessage();
        }

        /// <summary>
        /// The chained constructor first stores the services and creates an empty message, which
        /// the supplied message then replaces.
        /// </summary>
        public RebexEmail(IMessageIndexController messageIndexController, IConfiguration configuration, IObservableEntityCache entityCache, MailMessage mailMessage) : this(messageIndexController, configuration, entityCache)
        {
            MailMessage = mailMessage;
        }

        public MailMessage MailMessage { get; set; }
        public string Id { get; set; }

        /// <summary>
        /// The path is resolved once and cached: when no path is stored but an Id is, the
        /// conversation's path becomes the value and later changes to Id do not re-resolve it. With
        /// neither a path nor an Id, the getter returns the empty or null stored value.
        /// </summary>
        public string FilePath
        {
            get
            {
                if (string.IsNullOrEmpty(mFilePath) && !string.IsNullOrEmpty(Id))
                {
                    var conversation = new MessageConversation(Id, mMessageIndexController, mConfiguration.StoragePath);
                    mFilePath = conversation.GetFilePath();
                }
                return mFilePath;
            }
            set => mFilePath = value;
        }
        /// <summary>
        /// Each read builds a fresh sequence of (address, display name) pairs from the message's
        /// current collection, so later SetTo calls show up in the next read.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> To
        {
            get { return RebexAddressToKeyValuePairList(MailMessage.To); }
        }
        public IEnumerable<KeyValuePair<string, string>> Cc
        {
            get { return RebexAddressToKeyValuePairList(MailMessage.CC); }
        }
        public IEnumerable<KeyValuePair<string, string>> Bcc
        {
            get { return RebexAddressToKeyValuePairList(MailMessage.Bcc); }
        }
        public IEnumerable<KeyValuePair<string, string>> From
        {
            get { return RebexAddressToKeyValuePairList(MailMessage.From); }
        }
        public string BodyHtml
        {
            get { return MailMessage.BodyHtml; }
            set { MailMessage.BodyHtml = value; }
        }

        public string BodyText
        {
            get { return MailMessage.BodyText; }
            set { MailMessage.BodyText = value; }
        }

        /// <summary>
        /// The HTML body is used only if, after trimming, it ends with one of the comma-separated
        /// endings in EmailValidHtmlEnd; otherwise the plain-text body is converted, turning its
        /// newlines into HTML. The split entries are not trimmed, so a space after a comma in the
        /// setting becomes part of that ending.
        /// </summary>
        public string HtmlSource
        {
            get
            {
                var setting = Settings.Default.EmailValidHtmlEnd.Split(',');
                if ((MailMessage.HasBodyHtml && setting.Any((end) => MailMessage.BodyHtml.Trim().EndsWith(end))))
                {
                    return MailMessage.BodyHtml;
                }
                else
                {
                    return Util.ParseNewlinesToHTML(MailMessage.BodyText);
                }
            }
        }

        /// <summary>
        /// Null when the loaded message carries no Message-ID header.
        /// </summary>
        public string MessageId
        {
            get { return MailMessage.MessageId != null ? MailMessage.MessageId.ToString() : null; }
        }

        /// <summary>
        /// Replaces the whole recipient list rather than adding to it; an empty string leaves an
        /// empty list, and a null string fails in Split inside CreateMailAddressList.
        /// </summary>
        public void SetTo(string to)
        {
            MailMessage.To = CreateMailAddressList(to);
        }

        public void SetCc(string cc)
        {
            MailMessage.CC = CreateMailAddressList(cc);
        }

        public void SetBcc(string bcc)
        {
            MailMessage.Bcc = CreateMailAddressList(bcc);
        }

        public void SetFrom(string from)
        {
            MailMessage.From = CreateMailAddressList(from);
        }

        /// <summary>
        /// A missing file returns at once and leaves MailMessage and FilePath unchanged. FilePath
        /// is set only inside the lambda, once the file has been opened, so it names the file whose
        /// content is loaded.
        /// </summary>
        public void Load(string filePath, bool convertToEmbedded = false)
        {
            if (!File.Exists(filePath))
                return;
            string mutexAddress = Util.SanitizeFilePath(filePath);
            bool aquiredMutex = MutexUtil.AcquireAndAct(mutexAddress, () =>
            {
                using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    FilePath = filePath;
                    stream.Position = 0;
                    MailMessage.Load(stream);
                }
                // A signed message has its signature removed after loading, so the loaded body can
                // be edited and saved again.
                if (MailMessage.IsSigned)
                {
                    MailMessage.RemoveSignature();
                }
                Logger.Log(this, Level.Debug, "RebexEmail: Loaded {0}", filePath);
            }, Settings.Default.EmailMutexTimeout);

            // This calls the conversion with this instance and its Id as the conversation id;
            // messageLoaded is passed as true there, so the conversion does not load the file a
            // second time.
            if (convertToEmbedded)
            {
                ConvertCidToEmbedded(this);
            }

            if (!aquiredMutex)
            {
                Logger.Log(this, Level.Warn, "RebexEmail: Unable to aquire access to {0} for read", mutexAddress);
            }
        }

        /// <summary>
        /// Id is set before loading so that FilePath and the later cid conversions can resolve the
        /// conversation; images are not converted here.
        /// </summary>
        public void Load(string filePath, string id)
        {
            Logger.Log(this, Level.Debug, "Loading mail:{0} path: {1}", id, filePath);
            Id = id;
            Load(filePath, false);
        }

        /// <summary>
        /// For a new file the parent directory is created first. A bare file name has an empty
        /// directory part, which is logged as an error, and saving then goes on against the
        /// relative path. Any exception is logged and rethrown to the caller.
        /// </summary>
        public void Save(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    Logger.Log(this, Level.Debug, "RebexEmail: Saving conversation to disk ([{0}])", filePath);
                }
                else
                {
                    string dir = Path.GetDirectoryName(filePath);
                    if (string.IsNullOrEmpty(dir))
                    {
                        Logger.Log(this, Level.Error, "Error trying to access the directory of file {0}", filePath);
                    }
                    else if (!Directory.Exists(dir))
                    {
                        try
                        {
                            // The missing directory is created here. A failure here is logged
                            // and rethrown.
                            Directory.CreateDirectory(dir);
                            Logger.Log(this, Level.Verbose, "RebexEmail: Creating {0}", filePath);
                        }
                        catch (Exception exc)
                        {
                            Logger.Log(this, Level.Error, "Error trying to access the directory of the file we want to create {0}: {1}", filePath, exc.Message);
                            throw;
                        }
                    }
                }
                // Saving runs under the per-path mutex and inside RetryReadWriteAction, which
                // repeats the lambda on read or write failures.
                var mutexAdress = Util.SanitizeFilePath(filePath);
                if (!MutexUtil.AcquireAndAct(mutexAdress, () =>
                            HelperCommon.RetryReadWriteAction(() =>
                            {
                                // This rewrites BodyHtml in memory, so after Save the instance
                                // holds cid: references, not data URIs. A retry repeats it without
                                // effect, because the tags it converted no longer carry data-cid.
                                ConvertEmbeddedToCid(this);
                                // The file is always written in Outlook .msg format, whatever
                                // extension the path has.
                                MailMessage.Save(filePath, MailFormat.OutlookMsg);
                                Logger.Log(this, Level.Verbose, "RebexEmail: Saved {0}", filePath);
                                return true;
                            }), Settings.Default.EmailMutexTimeout))
                {
                    Logger.Log(this, Level.Warn, "RebexEmail: Unable to aquire access to {0} for save", mutexAdress);
                }
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
                throw;
            }
        }
        /// <summary>
        /// The file must already exist, or DeviceNotFoundException is thrown. The message is
        /// reloaded from disk, so unsaved in-memory edits are discarded. The HTML body, subject and
        /// date are always replaced. The plain body is replaced only when non-empty, and the sender
        /// only when from differs from ""; a null from still reaches SetFrom.
        /// </summary>
        public void Update(MessageConversation draftConversation, string emailHtmlBody, string emailPlainTextBody, string to, string cc, string bcc, string subject, DateTime now, string from = "")
        {
            var filePath = draftConversation.GetFilePath();
            Logger.Log(this, Level.Debug, "RebexEmail: Updating {0}", filePath);
            if (File.Exists(filePath))
            {
                // Id and the cached path are set to the draft's values so that the Load, the
                // conversions and the Save inside the lambda all work on this draft's file.
                Id = draftConversation.ConversationId;
                mFilePath = filePath;
                var mutexAdress = Util.SanitizeFilePath(filePath);
                if (!MutexUtil.AcquireAndAct(mutexAdress, () =>
                {
                    Load(filePath);
                    MailMessage.BodyHtml = emailHtmlBody;
                    if (!string.IsNullOrEmpty(emailPlainTextBody))
                    {
                        MailMessage.BodyText = emailPlainTextBody;
                    }
                    MailMessage.Subject = subject;
                    MailMessage.Date = new MailDateTime(now);
                    // This must follow the BodyHtml assignment, because it keeps only resources
                    // whose content id the new HTML still references.
                    RemoveOldEmbeddedFiles();
                    SetTo(to);
                    SetCc(cc);
                    SetBcc(bcc);
                    if (from != "")
                    {
                        SetFrom(from);
                    }
                    // Save converts data-cid images back to cid: references before writing, so
                    // edited HTML that was shown with inline images is stored with linked
                    // resources again.
                    Save(filePath);
                    Logger.Log(this, Level.Verbose, "RebexEmail: Updated {0}", filePath);
                }, Settings.Default.EmailMutexTimeout))
                {
                    Logger.Log(this, Level.Warn, "RebexEmail: Unable to aquire access to {0} for update", mutexAdress);
                }
            }
            else
            {
                throw new DeviceNotFoundException($"Item doesn't exist on disk at {filePath}");
            }

        }
        /// <summary>
        /// Works like the full Update but changes only the subject and date after reloading the
        /// file; recipients, bodies and resources stay as they are on disk.
        /// </summary>
        public void Update(MessageConversation draftConversation, string subject, DateTime now)
        {
            var filePath = draftConversation.GetFilePath();
            Logger.Log(this, Level.Debug, "RebexEmail: Updating subject for {0}", filePath);
            if (File.Exists(filePath))
            {
                Id = draftConversation.ConversationId;
                mFilePath = filePath;
                var mutexAdress = Util.SanitizeFilePath(filePath);
                if (!MutexUtil.AcquireAndAct(mutexAdress, () =>
                {
                    Load(filePath);
                    MailMessage.Subject = subject;
                    MailMessage.Date = new MailDateTime(now);
                    Save(filePath);
                    Logger.Log(this, Level.Verbose, "RebexEmail: Updated subject for {0} to '{1}'", filePath, subject);
                }, Settings.Default.EmailMutexTimeout))
                {
                    Logger.Log(this, Level.Warn, "RebexEmail: Unable to aquire access to {0} for subject update", mutexAdress);
                }
            }
            else
            {
                throw new DeviceNotFoundException($"Item doesn't exist on disk at {filePath}");
            }
        }

        /// <summary>
        /// A missing file is a silent no-op. The in-memory MailMessage and the cached path are not
        /// reset after deletion.
        /// </summary>
        public void Delete(string filePath)
        {
            if (File.Exists(filePath))
            {
                Logger.Log(this, Level.Debug, "Deleting {0}", filePath);
                var mutexAdress = Util.SanitizeFilePath(filePath);
                if (!MutexUtil.AcquireAndAct(mutexAdress, () =>
                {
                    File.Delete(filePath);
                    Logger.Log(this, Level.Verbose, "RebexEmail: Deleted {0}", filePath);
                }, Settings.Default.EmailMutexTimeout))
                {
                    Logger.Log(this, Level.Warn, "RebexEmail: Unable to aquire access to {0} for delete", mutexAdress);
                }
            }
        }

        /// <summary>
        /// This works in two passes over the HTML. The first pass turns cid: image sources into
        /// base64 data URIs, and the second does the same for relative sources that match a
        /// resource's content location. Both passes share one limit on the number of images
        /// converted. Any exception, including a regex timeout, is logged and the unchanged input
        /// is returned.
        /// </summary>
        public string ConvertCidToEmbedded(string bodyString, string conversationId, bool messageLoaded = false)
        {
            var originalBodyString = bodyString;
            try
            {
                // 50 is kept as the limit only when reading the setting throws.
                int maxImagesToLoad = 50;
                try
                {
                    maxImagesToLoad = Settings.Default.EmailMaxImagesToLoad;
                }
                catch (Exception exc)
                {
                    Logger.Log(this, Level.Error, "Invalid EmailMaxImagesToLoad value: {0}", exc);
                }
                // Each match runs from "<img" to the closing quote of a cid: source. For example,
                // <img alt="x" src="cid:img1@a"> yields the text up to and including "cid:img1@a"
                // plus its quote, and the cid captured below is img1@a.
                MatchCollection matches = Regex.Matches(bodyString, @"(<img[^<]+?src=[""']cid:.+?[""'])", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));
                if (matches.Count > 0)
                {
                    string mutexAdress;
                    // The mutex is keyed on the instance's own file when one is known. Otherwise
                    // it is keyed on the conversation's file, which is also loaded into
                    // MailMessage first unless the caller says it already is.
                    if (!string.IsNullOrWhiteSpace(FilePath))
                    {
                        mutexAdress = Util.SanitizeFilePath(FilePath);
                    }
                    else
                    {
                        var conversation = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);
                        mutexAdress = Util.SanitizeFilePath(conversation.GetFilePath());
                        if (!messageLoaded)
                        {
                            Load(conversation.GetFilePath(), conversation.ConversationId);
                        }
                    }
                    if (!MutexUtil.AcquireAndAct(mutexAdress, () =>
                    {
                        for (int i = 0; i < matches.Count; i++)
                        {
                            // The limit is checked before each tag. With a limit of 2 and three
                            // cid images, the first two are converted and the third keeps its cid:
                            // source. A negative setting never reaches 0 here, so every cid image
                            // is converted.
                            if (maxImagesToLoad == 0)
                            {
                                break;
                            }
                            string match = matches[i].Value;
                            string cid = Regex.Match(match, "cid:(.*?)[\"']", RegexOptions.IgnoreCase).Groups[1].Value;
                            string src = Regex.Match(match, "(src=[\"'].*?[\"'])", RegexOptions.IgnoreCase).Groups[1].Value;
                            if (!string.IsNullOrEmpty(cid))
                            {
                                LinkedResource resource = null;
                                Attachment attachment = null;
                                string resourceBase64 = "";
                                // Linked resources are searched before attachments. Each is
                                // matched by its content id or, when it has none, by its
                                // URL-decoded content location.
                                foreach (var linkedResource in MailMessage.Resources)
                                {
                                    if (linkedResource.ContentId != null)
                                    {
                                        if (linkedResource.ContentId.Id == cid)
                                        {
                                            resource = linkedResource;
                                            break;
                                        }
                                    }
                                    else if (WebUtility.UrlDecode(linkedResource.ContentLocation) == cid)
                                    {
                                        resource = linkedResource;
                                        break;
                                    }
                                }
                                if (resource == null)
                                {
                                    foreach (var linkedAttachment in MailMessage.Attachments)
                                    {
                                        if (linkedAttachment.ContentId != null)
                                        {
                                            if (linkedAttachment.ContentId.Id == cid)
                                            {
                                                attachment = linkedAttachment;
                                                break;
                                            }
                                        }
                                        else if (WebUtility.UrlDecode(linkedAttachment.ContentLocation) == cid)
                                        {
                                            attachment = linkedAttachment;
                                            break;
                                        }
                                    }
                                }
                                if (resource != null)
                                {
                                    using (Stream stream = resource.GetContentStream())
                                    {
                                        using (MemoryStream ms = new MemoryStream())
                                        {
                                            stream.CopyTo(ms);
                                            resourceBase64 = Convert.ToBase64String(ms.ToArray());
                                            ms.Close();
                                        }
                                    }
                                }
                                else if (attachment != null)
                                {
                                    using (Stream stream = attachment.GetContentStream())
                                    {
                                        using (MemoryStream ms = new MemoryStream())
                                        {
                                            stream.CopyTo(ms);
                                            resourceBase64 = Convert.ToBase64String(ms.ToArray());
                                            ms.Close();
                                        }
                                    }
                                }
                                // The source always becomes a JPEG data URI, whatever the
                                // resource's real type. When no resource or attachment matched,
                                // the base64 text is empty, and the tag still gets an empty data
                                // URI and counts against the limit.
                                string newSrc = match.Replace(src, "src=\"data:image/jpeg;base64," + resourceBase64 + "\"");
                                // The data-cid attribute goes right after "<img " so that
                                // ConvertEmbeddedToCid can restore the reference. Only the exact
                                // lowercase "<img " with a trailing space gets it; a tag written
                                // "<IMG " keeps the data URI without data-cid.
                                newSrc = newSrc.Replace("<img ", "<img data-cid=\"" + cid + "\" ");
                                // Replace acts on every identical tag text in the body. A repeated
                                // identical tag is therefore converted in one step, and its own
                                // later iteration finds nothing to replace but still lowers the
                                // limit.
                                bodyString = bodyString.Replace(match, newSrc);
                                maxImagesToLoad--;
                            }
                        }
                    }, Settings.Default.EmailMutexTimeout))
                    {
                        Logger.Log(this, Level.Warn, "RebexEmail: Unable to aquire access to {0} for ConvertCidToEmbedded", mutexAdress);
                    }
                }
                MatchCollection matchesNoCid = Regex.Matches(bodyString, @"(<img[^<]+?src=[""'](?!data:image/jpeg;base64,)(?!www.)(?!http://)(?!https://)(.+?)[""'])", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));
                if (maxImagesToLoad > 0 && matchesNoCid.Count > 0)
                {
                    // Unlike the first pass, this pass always keys the mutex on the conversation's
                    // file, never on FilePath.
                    var conversation = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);
                    var mutexAdress = Util.SanitizeFilePath(conversation.GetFilePath());
                    if (!messageLoaded) {
                        Load(conversation.GetFilePath(), conversation.ConversationId);
                    }
                    if (!MutexUtil.AcquireAndAct(mutexAdress, () =>
                    {
                        // Only resources without a content id take part. Each resource is compared
                        // with the tags' source text exactly, without URL decoding, and converts
                        // at most the first tag that matches.
                        foreach (LinkedResource resource in MailMessage.Resources)
                        {
                            if (maxImagesToLoad == 0)
                            {
                                break;
                            }
                            if (resource.ContentId == null)
                            {
                                for (int i = 0; i < matchesNoCid.Count; i++)
                                {

                                    string match = matchesNoCid[i].Value;
                                    string srcContent = Regex.Match(match, @"src=[""'](?!data:image/jpeg;base64,)(?!www.)(?!http://)(?!https://)(.+?)[""']", RegexOptions.IgnoreCase).Groups[1].Value;
                                    string src = Regex.Match(match, "(src=[\"'].*?[\"'])", RegexOptions.IgnoreCase).Groups[1].Value;
                                    if (resource.ContentLocation == srcContent)
                                    {
                                        string resourceBase64 = "";
                                        using (Stream stream = resource.GetContentStream())
                                        {
                                            using (MemoryStream ms = new MemoryStream())
                                            {
                                                stream.CopyTo(ms);
                                                resourceBase64 = Convert.ToBase64String(ms.ToArray());
                                            }
                                        }
                                        string newSrc = match.Replace(src, "src=\"data:image/jpeg;base64," + resourceBase64 + "\"");
                                        // The content location becomes the data-cid value, so
                                        // saving turns this tag into a cid: reference to the
                                        // location rather than back into its original relative
                                        // source.
                                        newSrc = newSrc.Replace("<img ", "<img data-cid=\"" + srcContent + "\" ");
                                        bodyString = bodyString.Replace(match, newSrc);
                                        maxImagesToLoad--;
                                        break;
                                    }
                                }
                            }
                        }
                    }, Settings.Default.EmailMutexTimeout))
                    {
                        Logger.Log(this, Level.Warn, "RebexEmail: Unable to aquire access to {0} for ConvertCidToEmbedded", mutexAdress);
                    }
                }
                return bodyString;
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
            return originalBodyString;
        }

        /// <summary>
        /// This does nothing when the message has no HTML body, and messageId falls back to
        /// email.Id. The message is treated as already loaded. Resource lookups and the mutex path
        /// use this instance's MailMessage and FilePath, not email's; GetSignature copies the
        /// signature's resources into this message before calling, so the lookups can find them.
        /// </summary>
        public void ConvertCidToEmbedded(IRebexEmail email, string messageId = "")
        {
            if (!email.MailMessage.HasBodyHtml)
            {
                return;
            }
            var bodyString = email.MailMessage.BodyHtml;
            if (string.IsNullOrWhiteSpace(messageId))
            {
                messageId = email.Id;
            }
            var newBodyString = ConvertCidToEmbedded(bodyString, messageId, true);
            email.MailMessage.BodyHtml = newBodyString;
        }

        /// <summary>
        /// This reverses ConvertCidToEmbedded for tags that carry a double-quoted data-cid. For
        /// example, &lt;img data-cid="a1" src="data:image/jpeg;base64,AAA" becomes &lt;img
        /// src="cid:a1". Single-quoted attributes are not rewritten.
        /// </summary>
        public string ConvertEmbeddedToCid(string bodyString)
        {
            MatchCollection matches = Regex.Matches(bodyString, @"(<img[^<]+?src=[""'].+?[""'])", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));
            if (matches.Count > 0)
            {
                for (int i = 0; i < matches.Count; i++)
                {
                    string match = matches[i].Value;
                    Match match2 = Regex.Match(match, "(data-cid=\\\"(.*?)\\\")", RegexOptions.IgnoreCase);
                    // A failed match still reports the pattern's three groups, so this test always
                    // passes; the empty-cid check below is what skips tags without data-cid.
                    if (match2.Groups.Count >= 3)
                    {
                        string dataCid = match2.Groups[1].Value;
                        string cid = match2.Groups[2].Value;
                        string src = Regex.Match(match, "(src=\\\".*?\\\")", RegexOptions.IgnoreCase).Groups[1].Value;
                        if (!cid.IsNullOrEmpty())
                        {
                            // The attribute is removed together with the space after it, which is
                            // the form ConvertCidToEmbedded inserts.
                            string newSrc = match.Replace(dataCid + " ", "");
                            newSrc = newSrc.Replace(src, "src=\"cid:" + cid + "\"");
                            bodyString = bodyString.Replace(match, newSrc);
                        }
                    }
                }
            }
            return bodyString;
        }
        public void ConvertEmbeddedToCid(IRebexEmail email)
        {
            if (!email.MailMessage.HasBodyHtml)
            {
                return;
            }
            var bodyString = email.MailMessage.BodyHtml;
            var newBodyString = ConvertEmbeddedToCid(bodyString);
            email.MailMessage.BodyHtml = newBodyString;
        }

        /// <summary>
        /// This removes resources whose content id, followed by a double quote, no longer appears
        /// in the HTML. Both cid:id" and data-cid="id" contain that text, so images shown inline
        /// are kept. Resources without a content id are always kept.
        /// </summary>
        public void RemoveOldEmbeddedFiles()
        {
            int removedResources = 0;
            int resourcesCount = MailMessage.Resources.Count;
            for (int i = 0; i < resourcesCount; i++)
            {
                try
                {
                    // The index is shifted back by the number already removed, because each
                    // RemoveAt moves later items down. With three resources and the second
                    // removed, the third iteration checks index 2 - 1 = 1, which now holds the
                    // former third resource. A failure, such as a null HTML body, is logged per
                    // resource and the loop goes on.
                    if (MailMessage.Resources[i - removedResources].ContentId != null && !MailMessage.BodyHtml.Contains(MailMessage.Resources[i- removedResources].ContentId.Id + "\""))
                    {
                        MailMessage.Resources.RemoveAt(i - removedResources);
                        removedResources++;
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Warn, "Error checking embedded files on message with subject {0}: {1}", MailMessage.Subject, e);
                }
            }
        }

        /// <summary>
        /// A null collection is a no-op. Each file's stream is attached under its file name as it
        /// stands, without resetting its position, unlike AddAttachmentFromStream.
        /// </summary>
        public void AttachFiles(Dictionary<string, EmailFileResourceInfo>.ValueCollection filesToAttachValues)
        {
            if (filesToAttachValues == null)
            {
                return;
            }
            foreach (EmailFileResourceInfo inf in filesToAttachValues)
            {
                MailMessage.Attachments.Add(new Attachment(inf.FileStream, inf.FileName));
            }
        }

        /// <summary>
        /// The resource is kept by RemoveOldEmbeddedFiles only while the HTML body references cid,
        /// so the body must be set to use it before an Update.
        /// </summary>
        public void EmbedFile(Stream filestream, string mimeType, string cid)
        {
            LinkedResourceCollection resources = MailMessage.Resources;
            var resource = new LinkedResource(filestream, mimeType);
            resource.ContentId = cid;
            resources.Add(resource);
        }

        /// <summary>
        /// This connects without logging in, using explicit TLS when isSsl is set, and reads the
        /// size limit the server advertises. The default is returned when the server advertises
        /// none (0) or when connecting fails. For example, a default of 10485760 with a server
        /// advertising 35882577 returns 35882577. The client is disposed in every case.
        /// </summary>
        public long GetSmtpServerMaxMessageSize(long defaultMaxMessageSize, string server, int port, string user, string password, bool isSsl)
        {
            Smtp smtp = new Smtp();
            long maxMessageSize = defaultMaxMessageSize;
            try
            {
                if (isSsl)
                {
                    smtp.Connect(server, port, SslMode.Explicit);
                }
                else
                {
                    smtp.Connect(server, port);
                }
                if (smtp.MaxMailSize > 0)
                {
                    maxMessageSize = smtp.MaxMailSize;
                    Logger.Log(this, Level.Info, "RebexEmail: Successfully obtained max message size from {0}: [{1} bytes]", server, maxMessageSize);
                }
                else
                {
                    Logger.Log(this, Level.Warn, "RebexEmail: Couldn't obtain max message size from {0}, using default value [{1} bytes] instead", server, maxMessageSize);
                }
                smtp.Disconnect();
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Warn, "RebexEmail: Couldn't obtain max message size from {0}, using default value [{1} bytes] instead. Exception was: {2}", server, maxMessageSize, e);
            }
            finally
            {
                smtp.Dispose();
            }
            return maxMessageSize;
        }

        /// <summary>
        /// A queue id that is not a GUID returns an empty signature. The signature file comes from
        /// the queue only when signing is enabled for it. A path ending in ".txt" (case-sensitive)
        /// is read as text with its newlines turned into HTML; any other path is loaded as a mail
        /// message. A failure in either branch is logged and leaves the signature empty.
        /// </summary>
        public string GetSignature(string queueId, string messageId, string filePath = null)
        {
            Guid queueIdGuid;
            if (!Guid.TryParse(queueId, out queueIdGuid))
            {
                return string.Empty;
            }
            // 100000 is kept as the limit only when converting the setting throws.
            int maxReplyTemplateLength = 100000;
            try
            {
                maxReplyTemplateLength = Convert.ToInt32(Settings.Default.EmailMaxReplyTemplateLength);
            }
            catch (Exception exc)
            {
                Logger.Log(this, Level.Error, "Invalid MaxReplyTemplateLength value: {0}", exc);
            }
            var signature = "";
            var queueSignaturePath = GetQueueSignaturePath(queueIdGuid);
            if (!string.IsNullOrWhiteSpace(queueSignaturePath))
            {
                if (queueSignaturePath.EndsWith(".txt"))
                {
                    try
                    {
                        var vcfText = Util.ParseNewlinesToHTML(File.ReadAllText(queueSignaturePath));
                        // The comparison is strict, so a text exactly as long as the limit is
                        // rejected.
                        if (maxReplyTemplateLength > vcfText.Length)
                        {
                            signature += vcfText;
                            Logger.Log(this, Level.Verbose, "Successfully added queue signature from path {0}", queueSignaturePath);
                        }
                        else
                        {
                            Logger.Log(this, Level.Error, "Signature text file length ({0}) is too large (max {1}) from path {0} based on your MaxReplyTemplateLength", vcfText.Length, maxReplyTemplateLength, queueSignaturePath);
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.Log(this, Level.Error, "Unable to read the email queue signature with the error: {0}", exc);
                    }
                }
                else
                {
                    try
                    {
                        if (File.Exists(queueSignaturePath))
                        {
                            // A separate instance loads the signature file with no Id, so
                            // messageId serves as the conversation id when its images are
                            // converted. Its length check uses the plain-text body.
                            var rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
                            rebexEmail.Load(queueSignaturePath, false);
                            if (maxReplyTemplateLength > rebexEmail.BodyText.Length)
                            {
                                // The signature's linked resources are copied into this message so
                                // that the conversion, which searches this instance's resources,
                                // can embed them, and so that they are saved with this message.
                                foreach (var resource in rebexEmail.MailMessage.Resources)
                                {
                                    MailMessage.Resources.Add(resource);
                                }
                                ConvertCidToEmbedded(rebexEmail, messageId);
                                signature += rebexEmail.HtmlSource;
                                if (!string.IsNullOrWhiteSpace(filePath))
                                {
                                    // Only when a path is given is this message, now holding the
                                    // signature's resources, written to that file.
                                    Save(filePath);
                                }
                                Logger.Log(this, Level.Verbose, "Successfully added queue signature from path {0}", queueSignaturePath);
                            }
                            else
                            {
                                Logger.Log(this, Level.Error, "Signature message body text length ({0}) is too large (max {1}) from path {0} based on your MaxReplyTemplateLength", rebexEmail.HtmlSource.Length, maxReplyTemplateLength, queueSignaturePath);
                            }
                        }
                        else
                        {
                            Logger.Log(this, Level.Error, "Unable to read the email queue signature. Ensure that the path exists and that access to the path is granted.");
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.Log(this, Level.Error, "Unable to get .msg signature: {0}", exc);
                    }
                }
            }
            return signature;
        }

        /// <summary>
        /// Only the first attachment whose file name matches exactly (case-sensitive) is removed.
        /// The break is needed because RemoveAt shifts later items while the loop bound keeps the
        /// old count.
        /// </summary>
        public void RemoveAttachment(string fileName)
        {
            int attachmentCount = MailMessage.Attachments.Count;
            for (int i = 0; i < attachmentCount; i++)
            {
                if (MailMessage.Attachments[i].FileName == fileName)
                {
                    MailMessage.Attachments.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// An empty queueId becomes Guid.Empty. A non-empty queueId or an smtpId that is not a GUID
        /// makes Guid.Parse throw. Addresses are compared as whole strings, ignoring case, so an
        /// entry such as "Name &lt;addr&gt;" only matches a list entry written the same way. When
        /// the queue is not found, both lists stay empty and the default mode removes nothing.
        /// </summary>
        public List<string> FilterEmailAddressListForReplyAll(string[] mailAddressCollection, string smtpId, string queueId, bool filterAllSmtpServerEmailAddressesAndAliases = true)
        {
            Guid queueIdGuid = string.IsNullOrEmpty(queueId) ? Guid.Empty : Guid.Parse(queueId);
            List<string> queueEmailAddresses = new List<string>();
            var queue = mConfiguration.GetQueueForMedia(queueIdGuid, NodeTypes.EmailQueue) as EmailQueue;
            List<string> allSmtpAddressesAndAliases = new List<string>();
            string smtpEmailAddress = string.Empty;
            var replySmtpId = Guid.Parse(smtpId);
            // When the reply server is not found, smtpEmailAddress stays empty, and in the narrow
            // mode it then matches only empty entries.
            var smtp = mEntityCache.GetDevices<SMTPServer>().ToList().FirstOrDefault(a => a.ID == replySmtpId);
            if (smtp != null)
            {
                smtpEmailAddress = smtp.FromEmailAddress;
            }
            else
            {
                Logger.Log(this, Level.Warn, "RebexEmail: Unable to find incoming mail server: {0}! Unable to filter out email address based on Reply All request", smtpId);
            }
            if (queue != null)
            {
                queueEmailAddresses = queue.AllEmailAddresses;
                var smtps = SMTPServerCollection.GetAvailableSMTPServersForEmailOpenMediaMediaServer(queue.MediaServerRefId);
                for (int i = 0; i < smtps.Count; i++)
                {
                    allSmtpAddressesAndAliases.Add(smtps[i].FromEmailAddress);
                    if (smtps[i].EmailAliases != null)
                    {
                        // Aliases are split on semicolons and empty pieces are dropped, but the
                        // pieces are not trimmed, so a space after a semicolon stays in the alias
                        // and it will not match.
                        allSmtpAddressesAndAliases.AddRange(smtps[i].EmailAliases.Split(';').Where(a => a.Length > 0));
                    }
                }
            }
            else
            {
                Logger.Log(this, Level.Warn, "RebexEmail: Unable to find queue: {0}! Unable to filter out email address based on Reply All request", queueId);
            }
            // With the flag off, only the reply server's own From address and the queue's
            // addresses are removed. With it on, the From addresses and aliases of every SMTP
            // server available to the queue's media server are removed instead.
            if (!filterAllSmtpServerEmailAddressesAndAliases)
            {
                return mailAddressCollection.Where(address => !smtpEmailAddress.Equals(address, StringComparison.CurrentCultureIgnoreCase) && !queueEmailAddresses.Contains(address, StringComparer.CurrentCultureIgnoreCase)).ToList();
            }
            else
            {
                return mailAddressCollection.Where(address => !allSmtpAddressesAndAliases.Contains(address, StringComparer.CurrentCultureIgnoreCase)).ToList();
            }
        }

        /// <summary>
        /// The input is split on semicolons and blank entries are skipped. The text before the last
        /// "&lt;" is the display name, and the text after it, with the trailing "&gt;" removed, is
        /// the address, so "Name &lt;addr&gt;" gives display name "Name" and address "addr". An
        /// entry without "&lt;" is used whole as the address. When Rebex rejects an address, an
        /// entry with only the display name is kept if there is one; otherwise the entry is
        /// dropped. A null input throws in Split.
        /// </summary>
        public static MailAddressCollection CreateMailAddressList(string emailList)
        {
            var addressList = new MailAddressCollection();
            var addresses = emailList.Split(';');
            foreach (var a in addresses)
            {
                var address = a.Trim();
                if (address == "")
                {
                    continue;
                }
                var displayNameEndIndex = address.LastIndexOf("<");
                string dName = "";
                if (displayNameEndIndex != -1)
                {
                    dName = address.Substring(0, displayNameEndIndex).Trim();
                }
                string from = address.Substring(displayNameEndIndex + 1).Trim().TrimEnd('>');
                try
                {
                    addressList.Add(new MailAddress(from.Trim(), dName.Trim()));
                }
                catch (Exception)
                {
                    if (!string.IsNullOrWhiteSpace(dName))
                    {
                        addressList.Add(new MailAddress("", dName));
                    }
                    continue;
                }
            }
            return addressList;
        }
        /// <summary>
        /// ToList takes a snapshot of the collection, and Select then maps each entry lazily to an
        /// (address, display name) pair.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> RebexAddressToKeyValuePairList(IEnumerable<MailAddress> addressList)
        {
            return addressList.ToList().Select(address => new KeyValuePair<string, string>(address.Address, address.DisplayName));
        }

        /// <summary>
        /// An empty string means no signature applies: the queue is missing, signing is disabled,
        /// or reading the configuration threw, which is logged. The returned path may still be
        /// null, which the caller's IsNullOrWhiteSpace check covers.
        /// </summary>
        private string GetQueueSignaturePath(Guid queueId)
        {
            try
            {
                var queue = mConfiguration.GetQueueForMedia(queueId, NodeTypes.EmailQueue) as EmailQueue;
                if (queue != null && queue.IsEmailSignEnabled == true)
                {
                    return queue.EmailSignFilePath;
                }
            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.Error, exception.ToString(), new object[] { });
            }
            return string.Empty;
        }

        private readonly IMessageIndexController mMessageIndexController;
        private readonly IConfiguration mConfiguration;
        private readonly IObservableEntityCache mEntityCache;
        /// <summary>
        /// This backs FilePath and is set by Load, by both Update methods and by the FilePath
        /// setter.
        /// </summary>
        private string mFilePath;

        /// <summary>
        /// The header that each message entry adds to the message's file.
        /// </summary>
        private const string MessageEntryHeader = "X-Message-Entry";

        /// <summary>
        /// Keyed by property, so repeated message entries overwrite the same two keys and only the
        /// latest action and its time are kept.
        /// </summary>
        private readonly Dictionary<PropertyName, string> mChangedProperties = new Dictionary<PropertyName, string>();

        /// <summary>
        /// Writes the message back to the file it was loaded from.
        /// </summary>
        public void Save()
        {
            // FilePath may first resolve the path from Id through the conversation lookup.
            Save(FilePath);
        }

        /// <summary>
        /// Records an agent's answer on the message: a header in its file ("ReplyAll No Reply Needed") and the index
        /// fields that it changes (the last action and its time), which GetChangedPropertiesForUpdate hands on.
        /// </summary>
        public void AddMessageEntry(MessageEntryType entryType, string note = null)
        {
            // Without a note, the header value is just the entry type's name.
            MailMessage.Headers.Add(MessageEntryHeader, string.IsNullOrEmpty(note) ? entryType.ToString() : entryType + " " + note);
            mChangedProperties[PropertyName.LastAgentAction] = entryType.ToString();
            // The time is local DateTime.Now in the Elasticsearch date format.
            mChangedProperties[PropertyName.LastAgentActionDate] = DateTime.Now.ToElasticsearchDateFormat();
        }

        /// <summary>
        /// The index fields that the message entries changed since the mail was made.
        /// </summary>
        public Dictionary<PropertyName, string> GetChangedPropertiesForUpdate()
        {
            // A copy is returned, so callers can change it without altering the recorded
            // properties.
            return new Dictionary<PropertyName, string>(mChangedProperties);
        }

        /// <summary>
        /// Attaches an uploaded file's content under its name and MIME type.
        /// </summary>
        public void AddAttachmentFromStream(Stream fileStream, string mimeType, string fileName)
        {
            // Rewinding lets a stream that has already been read be attached from its start. A
            // stream that cannot seek throws NotSupportedException here.
            fileStream.Position = 0;
            MailMessage.Attachments.Add(new Attachment(fileStream, fileName, mimeType));
        }
    }
}
