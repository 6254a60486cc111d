/*
 * Keeps draft emails stored as MIME files on disk and changes them on request: it queues streams
 * to attach or embed, adds or removes attachments, and reads attachments or the body back. Every
 * change goes through the single converter held in mMail. Each change first resolves the draft's
 * file path, validates it, and takes a named mutex built from the draft's original id. Inside that
 * lock it edits and saves the message, then updates the attachment data in the search index from
 * whatever mMail.MailMessage holds. Queued streams are kept in per-instance dictionaries until
 * AttachFiles or EmbedFiles consumes and closes them. Separately, a static cache of each SMTP
 * server's maximum message size is filled in the background.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web.Mvc;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;
using Rebex.Mail;
using Elderix.Routing.Workflow.Common.Variable;
#nullable enable
namespace jaltaRen.MCCWA.Models
{
    public partial class EmailProvider : IEmailProvider
    {
        private readonly Guid WORKFLOWGUID = new Guid("9d3b8e05-9eb0-4c6b-8a52-9dc407c6f08b");
        private readonly IHelper mHelper;
        private readonly jaltaRen.MCC.Server.Common.Models.IEmail mMail;
        private readonly global::MassTransit.IServiceBus mServiceBus;
        private readonly jaltaRen.MCC.Server.Common.Models.IConfigProvider mConfigProvider;
        private readonly IMessageIndexController mMessageIndexController;
        private readonly ISearch mSearch;
        /// <summary>
        /// Streams queued by QueueFileToAttach, keyed by file name; null until the first queue
        /// call, and cleared (not reset to null) once consumed.
        /// </summary>
        private Dictionary<string, FileResourceInfo>? mFilesToAttach;
        /// <summary>
        /// Streams queued by QueueFileToEmbed, keyed by content id; like the attach queue, it is
        /// created lazily and emptied by ClearFilesToEmbed.
        /// </summary>
        private Dictionary<string, FileResourceInfo>? mFilesToEmbed;
        /// <summary>
        /// Static, so all EmailProvider instances share one map from SMTP server id to its maximum
        /// message size. A value of 0 means the background probe for that server has not finished
        /// yet.
        /// </summary>
        private static System.Collections.Concurrent.ConcurrentDictionary<Guid, long>? smtpMaxMessageSizes;
        private readonly string mRetryLockString = "RetryLock";
        public EmailProvider(jaltaRen.MCC.Server.Common.Models.IConfigProvider configProvider, global::MassTransit.IServiceBus serviceBus, jaltaRen.MCC.Server.Common.Models.IEmail emailConverter, IMessageIndexController messageIndexController, ISearch search)
        {
            mConfigProvider = configProvider;
            mServiceBus = serviceBus;
            mMail = emailConverter;
            // Set once on the shared converter's message, so every later Load in this class
            // tolerates headers the mail library cannot parse instead of failing on them.
            mMail.MailMessage.Settings.IgnoreUnparsableHeaders = true;
            mMessageIndexController = messageIndexController;
            mSearch = search;
            mHelper = configProvider.Helper;
            // The static map is created only by the first construction and then reused; later
            // constructions only add servers they have not seen.
            if (smtpMaxMessageSizes == null)
            {
                smtpMaxMessageSizes = new System.Collections.Concurrent.ConcurrentDictionary<Guid, long>();
            }
            LoadMaxMailSizes(mConfigProvider.SmtpServers.ToSafeList());
        }

        private void LoadMaxMailSizes(IEnumerable<SMTPServer> smtpServers)
        {
            // Only servers without an entry are probed, so each server id is probed at most once
            // per process under normal construction order.
            foreach (var smtpServer in smtpServers.Where(serv => !smtpMaxMessageSizes.ContainsKey(serv.ID)))
            {
                // Writing the placeholder 0 before starting the task claims the server id, so a
                // construction running a moment later skips it instead of starting a second probe.
                smtpMaxMessageSizes[smtpServer.ID] = 0;
                //Since more than one person might call this at the same time, we don't want it to block.

                Task.Factory.StartNew(() =>
                {
                    // The probe receives the configured size limit from Utilities together with
                    // the server's connection settings, and its result replaces the placeholder.
                    var maxMailSize = mMail.GetMaxMessageSize(Utilities.GetEmailSizeLimitBytes(), smtpServer.OutgoingServerName, smtpServer.Port, smtpServer.Username, smtpServer.Password, smtpServer.EnableSSL);
                    smtpMaxMessageSizes[smtpServer.ID] = maxMailSize;
                });
            }
        }

        /// <summary>
        /// Parses an "MMyyyy" style string into the first day of that month in UTC. For example,
        /// "032021" gives month 3 and year 2021, so the result is 2021-03-01 00:00 UTC. A string
        /// shorter than two characters, or a part that fails to parse, takes the current month or
        /// year instead.
        /// </summary>
        private static DateTime GetDateCreatedFromMonthYearString(string monthYearDateCreated)
        {
            var now = DateTime.Now;
            if (monthYearDateCreated.Length < 2 ||
                !int.TryParse(monthYearDateCreated.Substring(0, 2), out var month))
                month = now.Month;
            if (monthYearDateCreated.Length < 2 ||
                !int.TryParse(monthYearDateCreated.Substring(2), out var year))
                year = now.Year;

            //fallback to current date if month and year were 1
            if (month == 1 && year == 1)
            {
                month = now.Month;
                year = now.Year;
            }

            return new DateTime(year, month, 1, 0, 0, 0, DateTimeKind.Utc);
        }

        private static bool IsDraftPreviewEnabled()
        {
            // Only a DraftPreview setting equal to "true" in any letter case enables preview; a
            // missing key or any other value returns false.
            return ConfigurationManager.AppSettings["DraftPreview"] != null &&
                   ConfigurationManager.AppSettings["DraftPreview"].ToLower() == "true";
        }

        #region IEmailProcessor methods

        /// <summary>
        /// Do not close the filestream, we need them open for later use.
        /// </summary>
        /// <param name="conversationId"></param>
        /// <param name="filestream"></param>
        /// <param name="fileName"></param>
        public void QueueFileToAttach(string conversationId, Stream filestream, string fileName)
        {
            // The dictionary is created on first use; after ClearFilesToAttach it remains as an
            // empty instance.
            if (mFilesToAttach == null)
                mFilesToAttach = new Dictionary<string, FileResourceInfo>();
            // A second stream with a file name already queued is ignored; the first stream stays
            // queued and the later one is left to the caller.
            if (!mFilesToAttach.ContainsKey(fileName))
            {
                var fileResourceInfo = new FileResourceInfo
                {
                    ConversationId = conversationId,
                    WebPath = String.Empty,
                    FileStream = filestream,
                    Mimetype = String.Empty,
                    FileName = fileName
                };
                mFilesToAttach.Add(fileName, fileResourceInfo);
            }
        }

        /// <summary>
        /// Do not close the filestream, we need them open for later use.
        /// </summary>
        /// <param name="draftId"></param>
        /// <param name="webPath"></param>
        /// <param name="fileStream"></param>
        /// <param name="mimetype"></param>
        /// <param name="cid"></param>
        public void QueueFileToEmbed(string draftId, string webPath, Stream fileStream, string mimetype,
            string cid)
        {
            if (mFilesToEmbed == null)
                mFilesToEmbed = new Dictionary<string, FileResourceInfo>();
            // Keyed by content id, so queuing the same cid twice keeps only the first stream.
            if (!mFilesToEmbed.ContainsKey(cid))
            {
                var fileResourceInfo = new FileResourceInfo
                {
                    ConversationId = draftId,
                    WebPath = webPath,
                    FileStream = fileStream,
                    Mimetype = mimetype,
                    FileName = cid
                };
                mFilesToEmbed.Add(cid, fileResourceInfo);
            }
        }

        /// <summary>
        /// AttachFiles works on the message mMail currently holds and has no Load of its own. It
        /// throws only when nothing was ever queued; an empty queue left by an earlier clear passes
        /// and simply saves the message again.
        /// </summary>
        public void AttachFiles(string draftId)
        {
            if (mFilesToAttach == null)
            {
                throw new NullReferenceException("No files to attach. Use QueueFileToAttach before calling.");
            }

            var draftConversation = new MessageConversation(draftId, mMessageIndexController, mConfigProvider);
            var filePath = draftConversation.GetFilePath();
            Logger.Log(this, Level.Debug, "EmailProvider: Attaching Files for {0}", filePath);
            draftConversation.ValidateFilePath();
            // The lock name comes from the draft's original id, so every method here that touches
            // the same conversation is serialized on one mutex for up to the configured timeout.
            var mutexNameByConversationId = Util.GetMutexNameByConversationId(GetOriginalId(draftConversation), mMessageIndexController, mConfigProvider);
            if (!MutexUtil.AcquireAndAct(mutexNameByConversationId, () =>
            {
                // The attach, save and clear run together inside the lock, so the queued streams
                // are closed only after the saved file contains their data.
                mMail.AttachFiles(mFilesToAttach.Values);
                mMail.Save(filePath);

                //ok, clear out the files.
                ClearFilesToAttach();
            }, TimeSpan.FromSeconds(Utilities.GetMutexTimeoutSeconds())))
            {
                // When the lock is not acquired, the queue is left intact with its streams open
                // and the index is not updated.
                Logger.Log(this, Level.Error, "EmailProvider: Unable to aquire access to {0} for AttachFiles", mutexNameByConversationId);
                return;
            }

            //update attachment info in elastic
            draftConversation.UpdateAttachments(mMail.MailMessage);
        }

        /// <summary>
        /// Each stream is closed on its own, and a failing Close is logged without stopping the
        /// rest; the dictionary is then emptied.
        /// </summary>
        public void ClearFilesToAttach()
        {
            if (mFilesToAttach != null && mFilesToAttach.Any())
            {
                foreach (var fileResourceInfo in mFilesToAttach)
                {
                    try
                    {
                        fileResourceInfo.Value.FileStream.Close();
                    }
                    catch (Exception e)
                    {
                        Logger.Log(this, e);
                    }
                }
                mFilesToAttach.Clear();
            }
        }

        public void ClearFilesToEmbed()
        {
            if (mFilesToEmbed != null && mFilesToEmbed.Any())
            {
                foreach (var fileResourceInfo in mFilesToEmbed)
                {
                    try
                    {
                        fileResourceInfo.Value.FileStream.Close();
                    }
                    catch (Exception e)
                    {
                        Logger.Log(this, e);
                    }
                }
                mFilesToEmbed.Clear();
            }
        }

        /// <summary>
        /// Only image MIME types (matched by prefix, ignoring case) are embedded. For any other
        /// type the method does nothing and leaves the stream open for the caller.
        /// </summary>
        public void EmbedFile(string draftId, string webPath, Stream fileStream, string mimetype, string cid)
        {
            var fileResourceInfo = new FileResourceInfo
            {
                ConversationId = draftId,
                WebPath = webPath,
                FileStream = fileStream,
                Mimetype = mimetype,
                FileName = string.Empty
            };
            if (fileResourceInfo.Mimetype.StartsWith("image", StringComparison.OrdinalIgnoreCase))
            {
                var draftConversation = new MessageConversation(draftId, mMessageIndexController, mConfigProvider);
                var filePath = draftConversation.GetFilePath();
                Logger.Log(this, Level.Debug, "EmailProvider: Embedding Image for {0}", filePath);
                draftConversation.ValidateFilePath();
                var mutexNameByConversationId = Util.GetMutexNameByConversationId(GetOriginalId(draftConversation), mMessageIndexController, mConfigProvider);
                if (!MutexUtil.AcquireAndAct(mutexNameByConversationId, () =>
                {
                    // Unlike AttachFiles and EmbedFiles, this path loads the draft from disk
                    // before embedding, so it does not depend on what mMail held before.
                    mMail.Load(filePath, draftId);
                    mMail.EmbedFile(webPath, fileStream, mimetype, cid);
                    mMail.Save(filePath);
                    // The stream is closed only after a successful save inside the lock; if the
                    // lock times out, it stays open.
                    fileStream.Close();
                }, TimeSpan.FromSeconds(Utilities.GetMutexTimeoutSeconds())))
                {
                    Logger.Log(this, Level.Error, "EmailProvider: Unable to aquire access to {0} for EmbedFile", mutexNameByConversationId);
                }
            }
        }

        /// <summary>
        /// Like AttachFiles, this embeds into the message mMail currently holds and throws only
        /// when the embed queue was never created.
        /// </summary>
        public void EmbedFiles(string draftId)
        {
            if (mFilesToEmbed == null)
            {
                throw new NullReferenceException("No files to embed. Use QueueFilesToEmbed before calling.");
            }

            var draftConversation = new MessageConversation(draftId, mMessageIndexController, mConfigProvider);
            var filePath = draftConversation.GetFilePath();
            Logger.Log(this, Level.Debug, "EmailProvider: Embeding Files for {0}", filePath);
            draftConversation.ValidateFilePath();
            var mutexNameByConversationId = Util.GetMutexNameByConversationId(GetOriginalId(draftConversation), mMessageIndexController, mConfigProvider);
            if (!MutexUtil.AcquireAndAct(mutexNameByConversationId, () =>
            {
                foreach (var fileResourceInfo in mFilesToEmbed.Values)
                {
                    // FileName carries the content id here, because QueueFileToEmbed stores the
                    // cid in that field.
                    mMail.EmbedFile(fileResourceInfo.WebPath, fileResourceInfo.FileStream,
                        fileResourceInfo.Mimetype, fileResourceInfo.FileName);
                }
                mMail.Save(filePath);

                //ok, clear out the files.
                ClearFilesToEmbed();
            }, TimeSpan.FromSeconds(Utilities.GetMutexTimeoutSeconds())))
            {
                Logger.Log(this, Level.Error, "EmailProvider: Unable to aquire access to {0} for AttachFiles", mutexNameByConversationId);
                return;
            }

            //update attachment info in elastic
            draftConversation.UpdateAttachments(mMail.MailMessage);
        }

        /// <summary>
        /// Reads without taking the conversation mutex, then returns the first attachment whose
        /// name matches exactly, copied into a new memory stream rewound to position 0.
        /// </summary>
        public EmailAttachmentStream GetAttachmentStreamByFileName(string draftId, string fileName)
        {
            var draftConversation = new MessageConversation(draftId, mMessageIndexController, mConfigProvider);
            var filePath = draftConversation.GetFilePath();
            mMail.Load(filePath, draftId);
            var found = false;
            var emailAttachmentStream = new EmailAttachmentStream();
            //If there are no actual attachments, we need to look into the message conversation attatchments.
            //This would be for a script, where we used a "Plain text" attachment, which actually was instead of parsing a <pre> tag.
            if (mMail.MailMessage.Attachments.Count == 0)
            {
                foreach (var attachment in draftConversation.GetAttachments().Where(attachment =>
                                 attachment.Name == fileName))
                {
                    found = true;
                    // The text content is written through a StreamWriter that is flushed but not
                    // disposed, which keeps the memory stream open for the caller. Its MIME type
                    // is always reported as text/plain.
                    emailAttachmentStream.AttachmentMemoryStream = new MemoryStream();
                    var sw = new StreamWriter(emailAttachmentStream.AttachmentMemoryStream);
                    sw.Write(attachment.Content);
                    sw.Flush();
                    emailAttachmentStream.AttachmentMemoryStream.Position = 0;
                    emailAttachmentStream.MimeType = "text/plain";
                    break;
                }
            }
            else
            {
                foreach (var attachment in mMail.MailMessage.Attachments.Where(attachment =>
                                 attachment.FileName == fileName))
                {
                    found = true;
                    emailAttachmentStream.AttachmentMemoryStream = new MemoryStream();
                    // A real MIME attachment is saved byte for byte, and its own media type is
                    // returned.
                    attachment.Save(emailAttachmentStream.AttachmentMemoryStream);
                    emailAttachmentStream.AttachmentMemoryStream.Position = 0;
                    emailAttachmentStream.MimeType = attachment.MediaType;
                    break;
                }
            }

            if (!found)
            {
                throw new FileNotFoundException(string.Format("Requested attachment {0} was not found in message {1}",
                    fileName, draftId));
            }
            // A match that produced zero bytes is reported as an error, so an attachment with
            // empty content also throws here.
            if (emailAttachmentStream.AttachmentMemoryStream.Length == 0)
            {
                throw new Exception(string.Format(
                    "Requested attachment {0} was found in message {1}, but could not be saved.", fileName, draftId));
            }
            return emailAttachmentStream;
        }

        /// <summary>
        /// This function will delete all attachments for a given MimeMessage found by the message conversationId
        /// </summary>
        /// <param name="draftId">The id of the draft you want to remove all attachments for</param>
        /// <returns>Did we successfully remove something</returns>
        public bool DeleteAllAttachments(string draftId)
        {
            // didDelete is set inside the lambda, so it stays false when the lock times out or the
            // draft had no attachments.
            var didDelete = false;

            var draftConversation = new MessageConversation(draftId, mMessageIndexController, mConfigProvider);
            var filePath = draftConversation.GetFilePath();
            Logger.Log(this, Level.Debug, "EmailProvider: Deleting All Attachments for {0}", filePath);
            draftConversation.ValidateFilePath();
            var mutexNameByConversationId = Util.GetMutexNameByConversationId(GetOriginalId(draftConversation), mMessageIndexController, mConfigProvider);
            if (!MutexUtil.AcquireAndAct(mutexNameByConversationId, () =>
            {
                mMail.Load(filePath, draftId);
                if (mMail.MailMessage.Attachments.Count != 0)
                {
                    // Removing index 0 until the list is empty deletes every attachment; the file
                    // is saved only when something was removed.
                    while (mMail.MailMessage.Attachments.Count > 0)
                    {
                        mMail.MailMessage.Attachments.RemoveAt(0);
                        didDelete = true;
                    }
                    mMail.Save(filePath);
                }
            }, TimeSpan.FromSeconds(Utilities.GetMutexTimeoutSeconds())))
            {
                Logger.Log(this, Level.Error, "EmailProvider: Unable to aquire access to {0} for DeleteAllAttachments", mutexNameByConversationId);
            }
            else
            {
                // Runs whenever the lock was acquired, even if the draft had no attachments, so
                // the index is cleared in either case.
                draftConversation.DeleteAttachments();
            }

            return didDelete;
        }

        /// <summary>
        /// This function will delete an attachment for a given MimeMessage found by the message conversationId and the attachment file name
        /// </summary>
        /// <param name="draftId">The id of the draft you want to remove all attachments for</param>
        /// <param name="fileName">The file name of the attachment you are removing</param>
        /// <returns>Did we successfully remove the attachment</returns>
        public bool DeleteAttachmentByFileName(string draftId, string fileName)
        {
            var didDelete = false;

            var draftConversation = new MessageConversation(draftId, mMessageIndexController, mConfigProvider);
            var filePath = draftConversation.GetFilePath();
            Logger.Log(this, Level.Debug, "EmailProvider: Deleting Attachment {0} for {1}", fileName, filePath);
            draftConversation.ValidateFilePath();
            var mutexNameByConversationId = Util.GetMutexNameByConversationId(GetOriginalId(draftConversation), mMessageIndexController, mConfigProvider);
            if (!MutexUtil.AcquireAndAct(mutexNameByConversationId, () =>
            {
                mMail.Load(filePath, draftId);
                if (mMail.MailMessage.Attachments.Count != 0)
                {
                    // The existence check compares names after RemoveSpecialCharacters on both
                    // sides. The removal itself is then given the raw fileName and reports its own
                    // success.
                    if (mMail.MailMessage.Attachments.All(attachment =>
                        RemoveSpecialCharacters(attachment.FileName) != RemoveSpecialCharacters(fileName)))
                    {
                        throw new FileNotFoundException(string.Format("Requested attachment {0} was not found in message {1}",
                            fileName, draftId));
                    }

                    // When the draft has no attachments at all, this block is skipped: nothing
                    // throws, nothing is saved, and the method returns false.
                    didDelete = mMail.RemoveAttachment(fileName);
                    mMail.Save(filePath);
                }
            }, TimeSpan.FromSeconds(Utilities.GetMutexTimeoutSeconds())))
            {
                Logger.Log(this, Level.Error, "EmailProvider: Unable to aquire access to {0} for DeleteAttachmentByFileName", mutexNameByConversationId);
            }
            else
            {
                // The remaining count in the in-memory message decides the index action: with
                // attachments left it is updated, and with none left the attachment data is
                // deleted.
                if (mMail.MailMessage.Attachments.Count >= 1)
                {
                    //update attachment info in elastic
                    draftConversation.UpdateAttachments(mMail.MailMessage);
                }
                else
                {
                    draftConversation.DeleteAttachments();
                }
            }

            return didDelete;
        }

        /// <summary>
        /// Loads the draft without the conversation mutex and returns an HTML-encoded form of the
        /// loaded message, built by Util.HtmlEncode.
        /// </summary>
        public string GetBody(string conversationId)
        {
            var draftConversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);
            mMail.Load(draftConversation.GetFilePath(), conversationId);
            return Util.HtmlEncode(mMail);
        }

        #endregion

        /// <summary>
        /// The workflow employee id skips the lookup. A missing employee or a failed query (which
        /// is logged) falls through to the empty Guid.
        /// </summary>
        private Guid GetSiteKeyFromEmployeeId(Guid employeeId)
        {
            if (employeeId != global::Elderix.Routing.Workflow.Common.Variable.SystemVariableConstants.WorkflowEmployeeId)
            {
                try
                {
                    var employee = mConfigProvider.GetEmployees().Query(q => q.FirstOrDefault(e => e.ID == employeeId));
                    if (employee != null)
                    {
                        return employee.SiteRefId;
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                }
            }
            return Guid.Empty; //this will make it go to the default site.
        }

        /// <summary>
        /// Resolves the employee first, so an empty or unknown employee id throws before any draft
        /// is created, and then delegates to the overload that takes an Employee.
        /// </summary>
        public HttpStatusCodeResult CreateEmailDraft(Guid employeeGuid, ActionType actionType,
            MessageConversation? originalConversation = null, string? from = null, string? to = null,
            string? subject = null, string? emailCase = null)
        {
            return CreateEmailDraft(GetEmployee(employeeGuid, originalConversation), actionType, originalConversation, from, to, subject, emailCase);
        }

        private jaltaRen.Configuration.BusinessObjects.Employee GetEmployee(Guid employeeGuid, MessageConversation? originalConversation = null)
        {
            // An empty Guid is rejected outright and is never looked up.
            if (employeeGuid == Guid.Empty)
            {
                throw new Exception("Employee is null (empty employee guid)");
            }
            jaltaRen.Configuration.BusinessObjects.Employee? employee;
            // The workflow id alone is not enough: without an original conversation it falls
            // through to the normal lookup below.
            if (employeeGuid == SystemVariableConstants.WorkflowEmployeeId && originalConversation != null) //workflow, use site from web portal.
            {
                employee = Entity<Employee>.New(employeeGuid);
                // A new Employee entity is built in memory, and its site comes from the
                // conversation's SiteKey property; Guid.Parse throws if that value is not a Guid.
                employee.SiteRefId = Guid.Parse(originalConversation.LoadProperty(PropertyName.SiteKey));
            }
            else
            {
                // The first configured employee with a matching ID is used, and a miss throws with
                // the id in the message.
                employee = mConfigProvider.GetEmployees().Query(q => q.FirstOrDefault(e => e.ID == employeeGuid));
                if (employee == null)
                {
                    throw new Exception(String.Format("Employee is null for employee id {0}!", employeeGuid));
                }
            }
            return employee;
        }

        public string RemoveNotVisableLinksFromSource(string htmlSource)
        {
            List<Uri> linksToNotVisableImages = new List<Uri>();
            // Matches each img tag and captures its src value, quoted or unquoted. The value must
            // be followed by a space or quote, so an unquoted src that runs straight into the
            // closing > is not captured.
            string imgRegexPattern = "<img[^>]*?src\\s*=\\s*[\"']?([^'\" >]+?)[ '\"][^>]*?>";
            foreach (Match match in Regex.Matches(htmlSource, imgRegexPattern, RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                // The check is a plain substring test on the whole tag text, so only
                // "display:none" written without a space marks the image as hidden.
                if (match.Groups[0].Value.ToString().Contains("display:none"))
                {
                    string urlString = match.Groups[1].Value;
                    // The Uri constructor throws on a src that is not an absolute URI, so one
                    // relative hidden image makes the whole call fail.
                    linksToNotVisableImages.Add(new Uri(urlString));
                }
            }

            foreach (var notVisableLink in linksToNotVisableImages)
            {
                // Replace removes every occurrence of the URL text anywhere in the source, not
                // only inside the hidden tag. A tag whose src was a quoted URL ends up with an
                // empty src attribute.
                htmlSource = htmlSource.Replace(notVisableLink.ToString(), "");
            }

            return htmlSource;
        }

        private static string GetClientDateTime(string dateString, System.Globalization.CultureInfo clientCultureInfo)
        {
            // Parsing uses the client's culture, and a string that does not parse is returned
            // unchanged.
            if (!DateTime.TryParse(dateString, clientCultureInfo, System.Globalization.DateTimeStyles.None, out var dateTime))
            {
                return dateString;
            }
            // Formatting uses the current thread's culture, so the output joins a long date and a
            // long time in that culture's patterns with one space.
            return $"{dateTime.ToLongDateString()} {dateTime.ToLongTimeString()}";
        }
    }
}
