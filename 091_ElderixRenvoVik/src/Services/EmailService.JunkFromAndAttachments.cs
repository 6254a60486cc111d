/*
 * Handles per-conversation email operations: discarding an employee's forward draft, marking a
 * message as no-reply or junk, reading attachments and embedded resources, listing an agent's
 * email queues, changing the sender, and uploading browser files as attachments. Most methods
 * build a MessageConversation from the conversation id, mMessageIndexController and the storage
 * path, then load the stored message file into a RebexEmail. Writes to a message file run inside
 * MutexUtil.AcquireAndAct, and an exception is thrown if the lock is not obtained within
 * Settings.Default.EmailMutexTimeout. After the file is saved, the changed values are written to
 * mMessageIndexController. AddAttachments stages files with QueueFileToAttach, commits them with
 * AttachFiles, and then clears the staged list and the temporary upload files in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Collections.Pooled;
using FastMember;
using MassTransit;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using Elderix.Routing.Workflow.Common.Variable;
using Nest;
using jaltaRen.Application;
using jaltaRen.Common.Interfaces;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using Rebex.Mail;
using Attachment = Rebex.Mail.Attachment;
using ActionType = jaltaRen.Storage.Common.Models.ActionType;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Exposes functionality for working with Emails
    /// </summary>
    public partial class EmailService : MediaServiceBase, IEmailService
    {
        /// <summary>
        /// Deletes at most one draft, the first one whose HandlingEmployeeId matches the employee,
        /// then removes it from this conversation's draft list. It returns without doing anything
        /// for the workflow employee id and throws when the employee cannot be found. If no draft
        /// matches, nothing changes.
        /// </summary>
        public void DiscardForwardDraft(string conversationId, string employeeId)
        {
            var empId = Guid.Parse(employeeId);
            if (empId.Equals(SystemVariableConstants.WorkflowEmployeeId))
            {
                return;
            }
            var employee = mConfiguration.GetEmployee(empId);
            if (employee != null)
            {
                var conversation = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);
                var now = DateTime.Now;
                // The default lower bound for the draft search is the first day of the current
                // month, taken from the local clock. The same bound is passed to GetDrafts and to
                // UpdateDraftRemove.
                var startOfMonth = new DateTime(now.Year, now.Month, 1, 0, 0, 0, DateTimeKind.Utc); // default search for this month to save effort

                var query = mSearch.SearchMessage(conversationId);
                // The query is materialised only when it is not already a list, so the search is
                // not enumerated twice.
                var searchResultsItems = query as IList<SearchResultsItem> ?? query.ToList();
                if (searchResultsItems.Any())
                {
                    // When the conversation itself is found, its creation date replaces the
                    // default bound. For example, a conversation created on 10 March and handled
                    // in May searches from 10 March, so older drafts are still found.
                    startOfMonth = searchResultsItems.ToList()[0].DateCreatedUtc;
                }
                // The query is lazy, so each draft's HandlingEmployeeId is loaded only as the loop
                // asks for it. The comparison is an exact string match against Guid.ToString(),
                // which gives lowercase hexadecimal with hyphens, so the stored value must use
                // that same form.
                var draftConversations = conversation.GetDrafts(startOfMonth).Select(draftId => new MessageConversation(draftId, mMessageIndexController, mConfiguration.StoragePath))
                    .Select(draftConversation => new
                    {
                        draftConversation,
                        draftLastEmployeeId = draftConversation.LoadProperty(PropertyName.HandlingEmployeeId)
                    }).Where(a => a.draftLastEmployeeId == employee.ID.ToString()).Select(a => a.draftConversation);

                foreach (var draftConversation in draftConversations)
                {
                    // The return inside the loop stops after the first match, and the lazy query
                    // never loads the remaining drafts.
                    DeleteEmail(draftConversation);

                    conversation.UpdateDraftRemove(draftConversation.ConversationId, startOfMonth);
                    conversation.Update();
                    return;
                }
            }
            else
            {
                // Only an unknown employee reaches this line; the workflow employee id has already
                // returned earlier.
                throw new Exception($"Employee is null for conversation {conversationId} for DiscardForwardDraft!");
            }
        }

        /// <summary>
        /// Appends a ReplyAll entry with the text "No Reply Needed" while holding the
        /// conversation's mutex. It then saves the file, pushes every changed property to the
        /// index, and calls WriteReply. If the lock is not obtained, it logs and throws.
        /// </summary>
        public void NoReply(string conversationId, string employeeId)
        {
            var mutexName = EmailUtilities.GetMutexNameByConversationId(conversationId, mMessageIndexController, mConfiguration);
            // AcquireAndAct runs the lambda only while the named lock is held and returns false
            // when the timeout passes first.
            if (!MutexUtil.AcquireAndAct(mutexName, () =>
            {
                var fileName = GetFilePath(conversationId);
                Logger.Log(this, Level.Info, "EmailService: Acquired access to {0} for NoReply", mutexName);
                var email = new RebexEmail();
                email.Load(fileName, conversationId);
                email.AddMessageEntry(MessageEntryType.ReplyAll, "No Reply Needed");
                email.Save();
                // save to storage
                var updates = email.GetChangedPropertiesForUpdate();
                // Each changed property is written separately, and each asynchronous write is
                // waited on before the next one. Because the file is saved first, the file already
                // holds the new entry when the index changes.
                foreach (var propKeyValue in updates)
                {
                    mMessageIndexController.WriteAsync(conversationId, propKeyValue.Key, propKeyValue.Value).GetAwaiter().GetResult();
                }
                WriteReply(email, conversationId, employeeId);
                Logger.Log(this, Level.Info, "EmailService: No Reply saved {0}", mutexName);
            },
            Settings.Default.EmailMutexTimeout))
            {
                Logger.Log(this, Level.Err, "EmailService: Unable to aquire access to {0} for GetReply", mutexName);
                throw new Exception($"Unable to acquire mutex lock {mutexName}");
            }
        }

        /// <summary>
        /// Adds a Junk entry to the message under the conversation mutex, saves the file, sets
        /// IsJunk in the index, and calls WriteReply. It throws when the lock cannot be obtained.
        /// </summary>
        public void Junk(string conversationId, string employeeId)
        {
            var mutexName = EmailUtilities.GetMutexNameByConversationId(conversationId, mMessageIndexController, mConfiguration);
            if (!MutexUtil.AcquireAndAct(mutexName, () =>
            {
                var fileName = GetFilePath(conversationId);
                Logger.Log(this, Level.Info, "EmailService: Acquired access to {0} for RemoveCC", mutexName);
                var email = new RebexEmail();
                email.Load(fileName, conversationId);
                email.AddMessageEntry(MessageEntryType.Junk);
                email.Save();
                // save to storage
                mMessageIndexController.WriteAsync(conversationId, PropertyName.IsJunk, true.ToString()).GetAwaiter().GetResult();
                WriteReply(email, conversationId, employeeId);
                Logger.Log(this, Level.Info, "EmailService: Junk saved {0}", mutexName);
            },
            Settings.Default.EmailMutexTimeout))
            {
                Logger.Log(this, Level.Err, "EmailService: Unable to aquire access to {0} for GetReply", mutexName);
                throw new Exception($"Unable to acquire mutex lock {mutexName}");
            }
        }

        /// <summary>
        /// Both names go through RemoveSpecialCharacters before they are compared, so names that
        /// differ only in the removed characters count as a match. Only the first match is used.
        /// </summary>
        public EmailAttachmentStream GetAttachmentStream(string conversationId, string fileName)
        {
            // Summary:
            //		Gets a saved attachment.
            // Parameters:
            //		conversationId :	The conversation for a specific mail message.
            //      fileName       :    The name of the attachment to extract.
            // Return Value:
            // Errors:
            //      If the file message does not exist, throws a FileNotFoundException.
            //      If the attachment does not exist, throws a System.Exception.
            var email = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
            var mc = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);
            var filePath = mc.GetFilePath();
            email.Load(filePath, conversationId);

            var found = false;
            var attachmentPayload = new EmailAttachmentStream();
            // A message without MIME attachments falls back to the attachments stored on the
            // conversation, whose Content is text.
            if (email.MailMessage.Attachments.Count == 0)
            {
                var attachments = mc.GetAttachments();
                foreach (var attachment in attachments.Where(attachment => RemoveSpecialCharacters(attachment.Name) == RemoveSpecialCharacters(fileName)))
                {
                    found = true;
                    attachmentPayload.AttachmentMemoryStream = new MemoryStream();

                    // StreamWriter encodes as UTF-8 by default. The writer is flushed but left
                    // open, because disposing it would also close the memory stream being
                    // returned.
                    var sw = new StreamWriter(attachmentPayload.AttachmentMemoryStream);
                    sw.Write(attachment.Content);
                    sw.Flush();
                    // The position is rewound so the caller reads from the first byte and not from
                    // the end of the written data.
                    attachmentPayload.AttachmentMemoryStream.Position = 0;
                    attachmentPayload.MimeType = "text/plain";
                    break;
                }
            }
            else
            {
                foreach (var attachment in email.MailMessage.Attachments.Where(attachment => RemoveSpecialCharacters(attachment.FileName) == RemoveSpecialCharacters(fileName)))
                {
                    found = true;
                    attachmentPayload.AttachmentMemoryStream = new MemoryStream();
                    // Writes the attachment's decoded content into the stream and reports the
                    // attachment's own media type, not a fixed one.
                    attachment.Save(attachmentPayload.AttachmentMemoryStream);
                    attachmentPayload.AttachmentMemoryStream.Position = 0;
                    attachmentPayload.MimeType = attachment.MediaType;
                    break;
                }
            }

            if (!found)
            {
                // A missing match gives FileNotFoundException, so callers can tell it apart from
                // the empty-content failure below.
                throw new FileNotFoundException(string.Format("Requested attachment {0} was not found in message {1}", fileName, conversationId));
            }

            // A match that produced no bytes, such as a stored attachment with empty Content, is
            // reported as a plain Exception.
            if (attachmentPayload.AttachmentMemoryStream.Length == 0)
            {
                throw new Exception(string.Format("Requested attachment {0} was found in message {1}, but could not be saved.", fileName, conversationId));
            }

            return attachmentPayload;
        }

        /// <summary>
        /// Gets a linked resource that may be embedded as an image, or an attachment
        /// </summary>
        /// <param name="conversationId"></param>
        /// <param name="resourceId"></param>
        /// <returns></returns>
        /// <remarks>
        /// One of the outvars will be null
        /// </remarks>
        public void GetEmailResourceOrAttachment(string conversationId, string resourceId, out LinkedResource resource, out Attachment attachment)
        {
            // An item matches when its ContentId.Id equals resourceId. An item without a ContentId
            // is compared by its URL-decoded ContentLocation instead, so "my%20logo.png" matches
            // "my logo.png". Linked resources are searched first, and attachments only when no
            // resource matches, so both outputs are null when nothing matches.
            var email = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
            attachment = null;
            var mc = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);
            var filePath = mc.GetFilePath();
            email.FilePath = filePath;
            email.Load(filePath, conversationId);
            resource = email.MailMessage.Resources.FirstOrDefault(image =>
            {
                if (image.ContentId != null)
                {
                    if (image.ContentId.Id == resourceId)
                    {
                        return true;
                    }
                }
                else if (WebUtility.UrlDecode(image.ContentLocation) == resourceId)
                {
                    return true;
                }
                return false;
            });

            if (resource == null)
            {
                attachment = email.MailMessage.Attachments.FirstOrDefault(image =>
                {
                    if (image.ContentId != null)
                    {
                        if (image.ContentId.Id == resourceId)
                        {
                            return true;
                        }
                    }
                    else if (WebUtility.UrlDecode(image.ContentLocation) == resourceId)
                    {
                        return true;
                    }
                    return false;
                });
            }
        }

        public Guid GetSiteForConversation(string conversationId)
        {
            // Returns Guid.Empty when the site key is missing or cannot be parsed as a Guid.
            return Guid.TryParse(mMessageIndexController.Read(conversationId, PropertyName.SiteKey), out var siteId) ? siteId : Guid.Empty;
        }

        /// <summary>
        /// Gets a list of queues for the employee that have an association with a registered mailbox, sorted by queue name
        /// </summary>
        /// <param name="employeeId">Employee ID for Agent</param>
        /// <returns>List of QueueEmailInfo, sorted by queue name</returns>
        public List<QueueEmailInfo> GetQueueEmails(string employeeId, string conversationId = "")
        {
            var isSmsQueue = false;
            var empId = Guid.Parse(employeeId);

            // The SMS check applies only when a conversation id is given. It looks up the message
            // this conversation replies to and treats the reply as SMS when that first search
            // result's media is Sms.
            if(!string.IsNullOrWhiteSpace(conversationId))
            {
                var conversation = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);
                var query = mSearch.SearchMessage(conversation.LoadProperty(PropertyName.OriginalMessageIdReplyingTo));
                var searchResultsItems = query as IList<SearchResultsItem> ?? query.ToList();

                if (searchResultsItems.Any())
                {
                    isSmsQueue = searchResultsItems.ToList()[0].Media == jaltaRen.Storage.Common.Models.MediaType.Sms;
                }
            }

            var agent = mConfiguration.GetAgentFromEmployeeIdByMedia(empId, NodeTypes.Queue, ActionType.WriteAction);
            if (agent != null)
            {
                var queues = mConfiguration.GetEmailQueuesForAgent(agent);
                // An SMS reply whose agent has no email queues falls back to queues found through
                // the mail servers, sorted by name.
                if (isSmsQueue && (queues == null || !queues.Any()))
                {
                    return GetQueueEmailsAgainstMailServers(employeeId)
                        .OrderBy(x => x.Name)
                        .ToList();
                }
                // Queues for which GetQueueEmailInfo gives null or an empty EmailList are dropped,
                // and the rest are sorted by name.
                return queues.Select(GetQueueEmailInfo)
                    .Where(qInfo => qInfo != null && qInfo.EmailList.Any())
                    .OrderBy(x => x.Name)
                    .ToList();
            }
            // An employee with no write agent for queues gets an empty list, not null.
            return new List<QueueEmailInfo>();
        }

        /// <summary>
        /// Changes the sender of the conversation's message and records the chosen queue, the
        /// signature and the display name. The returned EmailFrom carries the signature and
        /// FromName, which stay empty when no queue is found.
        /// </summary>
        public EmailFrom UpdateFrom(string conversationId, string queueId, string email)
        {
            var rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
            // Handle SMS 
            bool isSmsMedia = false;
            string signature = string.Empty;
            string fromName = string.Empty;
            var conversation = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);
            var parentConversation = new MessageConversation(conversation.LoadProperty(PropertyName.OriginalMessageIdReplyingTo), mMessageIndexController, mConfiguration.StoragePath);

           // Handling SMS
            try
            {
                // An empty parent id means the conversation replies to nothing, so it is not SMS.
                // Any failure while reading the parent's media is swallowed, and isSmsMedia stays
                // false.
                if (parentConversation.ConversationId != string.Empty)
                {
                    isSmsMedia = parentConversation.LoadProperty(PropertyName.Media) == jaltaRen.Storage.Common.Models.MediaType.Sms.ToString();
                }
            }
            catch
            {
                // just catch no changes to existing code
            }
            // The path is read before the lock and is also used to build the mutex name.
            string filePath = conversation.GetFilePath();

            Logger.Log(this, Level.Verbose, "Updating From for {0}", filePath);
            // Make sure the mail message is actually there...
            if (File.Exists(filePath))
            {
                rebexEmail.Id = conversationId;
                rebexEmail.FilePath = filePath;

                // The lock is keyed on the sanitized file path of the message.
                var mutexName = EmailUtilities.SanitizeFilePath(filePath);

                if (!MutexUtil.AcquireAndAct(mutexName, () =>
                {
                    var queueGuid = Guid.Parse(queueId);
                    // Handling SMS - queueGuid check 
                    var queueBase = mConfiguration.GetQueueForMedia(queueGuid, NodeTypes.Queue);
                    // The non-short-circuit & evaluates both operands. The call throws unless the
                    // queue exists, or unless the queue id is Guid.Empty and the parent is SMS. In
                    // that SMS case nothing below is updated, and the method returns empty
                    // signature and FromName.
                    if (queueBase == null && !(queueGuid == Guid.Empty & isSmsMedia)) 
                    {
                        throw new Exception(string.Format("Queue does not exist {0}", queueId));
                    }
                    rebexEmail.Load(filePath, false);

                    if (queueBase != null)
                    {
                        conversation.UpdateProperty(PropertyName.LastQueueId, queueId);
                        conversation.UpdateProperty(PropertyName.LastQueueName, queueBase.Name);
                        conversation.UpdateProperty(PropertyName.LastQueueReporting, queueBase.Reporting);
                        // The queue's signature is fetched before the first save, and that
                        // signature is what is returned to the caller.
                        signature = rebexEmail.GetSignature(queueId, conversationId);
                        rebexEmail.Save(rebexEmail.FilePath);
                        conversation.UpdateProperty(PropertyName.From, email);
                        var smtpServer = FindActiveAssociatedSmtpServerUsingFromAddress(email, conversationId, queueBase.SiteRefId);
                        // When the configured SMTP server mode is "queue" (compared without case),
                        // the display name becomes the name of the first email queue that lists
                        // this address, matched without case.
                        if (jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.SMTPServerNameToUse.ToLower() == "queue")
                        {
                            var queue = mConfiguration.GetEmailQueues().FirstOrDefault(c =>
                                    (c as EmailQueue).AllEmailAddresses.Any(
                                        address => address.EqualsIgnoreCase(email)));
                            if (queue != null)
                            {
                                fromName = queue.Name;
                            }
                        }

                        // Otherwise, or when no queue lists the address, the active SMTP server's
                        // FromName is used. If neither exists, an empty string is stored.
                        if (smtpServer != null && string.IsNullOrEmpty(fromName))
                        {
                            fromName = smtpServer.FromName;
                        }

                        conversation.UpdateProperty(PropertyName.FromName, fromName);

                        conversation.Update();

                        // The new From address is written to the message and saved a second time,
                        // after the conversation properties have been updated.
                        rebexEmail.SetFrom(email);
                        rebexEmail.Save(filePath);

                        Logger.Log(this, Level.Info, "RebexEmail: Updated From for {0}", filePath);
                    }
                },
                Settings.Default.EmailMutexTimeout))
                {
                    Logger.Log(this, Level.Err, "RebexEmail: Unable to aquire access to {0} for updating From", mutexName);
                    throw new Exception($"Unable to acquire mutex lock {mutexName}");
                }
            }
            else
            {
                // A missing message file throws before any lock is taken.
                throw new FileNotFoundException(string.Format("Mail does not exist at {0}", filePath));
            }
            return new EmailFrom() { Signature = signature, Email = email, QueueId = queueId,  FromName = fromName};
        }
        /// <summary>
        /// Consume a multi-part content (files from a browser) to save as email attachments
        /// </summary>
        /// <param name="conversationId">Conversation ID to add the attachments to</param>
        /// <param name="content">Multi-Part content</param>
        /// <param name="employeeId"></param>
        /// <returns></returns>
        public async Task<List<EmailAttachmentResponse>> AddAttachments(string conversationId, HttpContent content, string employeeId)
        {
            // Culture is set from the employee before processing. Anything that is not multipart
            // form-data is rejected before files are written.
            var employee = mConfiguration.GetEmployee(Guid.Parse(employeeId));
            mConfiguration.SetCulture(employee);
            var cleanUpList = new List<string>();
            var fileList = new List<EmailAttachmentResponse>();
            if (!content.IsMimeMultipartContent("form-data"))
                throw new InvalidOperationException("Unsupported media type");

            try
            {
                var storagePath = Path.Combine(mConfiguration.StoragePath, "Attachments");
                if (!Directory.Exists(storagePath))
                {
                    Directory.CreateDirectory(storagePath);
                }
                // The provider writes each file part to a temporary file inside the Attachments
                // folder, which is created if it is missing.
                var streamProvider = new MultipartFormDataStreamProvider(storagePath);
                try
                {
                    await content.ReadAsMultipartAsync(streamProvider);
                }
                finally
                {
                    // Temporary files are registered for deletion even if reading the multipart
                    // content fails partway through.
                    cleanUpList.AddRange(streamProvider.FileData.Select(f => Path.Combine(storagePath, Path.GetFileName(f.LocalFileName.Trim('"')))));
                }
                foreach (var file in streamProvider.FileData)
                {
                    var fileName = file.Headers.ContentDisposition.FileName;
                    // Surrounding quotes and any client path are stripped, so "\"docs/a.pdf\""
                    // becomes "a.pdf".
                    if (fileName.StartsWith("\"") && fileName.EndsWith("\""))
                    {
                        fileName = fileName.Trim('"');
                    }

                    if (fileName.Contains("/") || fileName.Contains("\\"))
                    {
                        fileName = Path.GetFileName(fileName);
                    }

                    var localFileName = Path.GetFileName(file.LocalFileName.Trim('"'));
                    var fullLocalFilePath = Path.Combine(storagePath, localFileName);
                    // The path may already be listed from the finally block above, so it is added
                    // only once.
                    if (!cleanUpList.Contains(fullLocalFilePath))
                    {
                        cleanUpList.Add(fullLocalFilePath);
                    }
                    var tempFileStream = File.OpenRead(fullLocalFilePath);

                    var size = tempFileStream.Length;
                    // Zero-byte files, files named "untitled" in any case, and files with empty
                    // names are skipped. Their stream is closed, and the temporary file is still
                    // deleted at the end.
                    if (size == 0 || fileName.ToLower() == "untitled" || fileName == "")
                    {
                        tempFileStream.Dispose();
                        continue;
                    }
                    // add this attachment to our lists
                    QueueFileToAttach(conversationId, tempFileStream, fileName);
                    // add our file to the file list
                    fileList.Add(new EmailAttachmentResponse
                    {
                        FileName = fileName,
                        FormattedFileNameWithSize = $"{fileName} {FormattedFileSize(size)}"
                    });
                }

                // If every part was skipped, the call fails, and the error is logged and rethrown.
                if (fileList.Count == 0)
                {
                    throw new Exception("Unable to process any files.");
                }
                // The list returned by AttachFiles replaces the local one and is what the caller
                // receives.
                fileList = AttachFiles(conversationId, fileList);
                return fileList;
            }
            catch (MessageSizeLimitExceededException msgEx)
            {
                // The size-limit failure is logged on its own and rethrown unchanged, so callers
                // can still catch that specific type.
                Logger.Log(this, Level.Error, $"Error attaching for conversationId {conversationId}: {msgEx}");
                throw;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error attaching for conversationId {0}: {1}", conversationId, ex);
                throw;
            }
            finally
            {
                // On success and on failure alike, the staged attachments are cleared and the
                // temporary upload files are deleted.
                ClearFilesToAttach();
                ClearAttachmentsFolder(cleanUpList);
            }
        }
    }
}
