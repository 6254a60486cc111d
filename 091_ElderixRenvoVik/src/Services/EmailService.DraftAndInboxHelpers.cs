/*
 * Supports the email service's draft and inbox handling. It builds queue info, formats attachment
 * sizes, finds the message a draft replies to or forwards, and picks a draft's From address. It
 * also reads SMTP size limits and subject prefixes, and moves or deletes conversations. Most
 * conversation reads and writes run inside MutexUtil.AcquireAndAct under a per-conversation mutex
 * name, and the method throws if the lock is not acquired within EmailMutexTimeout, so callers
 * must expect exceptions. DeleteInboxDraftsFromOriginal and DeleteInboxDraft both delete through
 * DeleteEmail, which removes the index entry before the file. The methods share
 * mMessageIndexController, mConfiguration and mSmtpMaxMessageSizes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MassTransit;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;

namespace Elderix.RenvoVik.Services
{
    public partial class EmailService : MediaServiceBase, IEmailService
    {
        /// <summary>
        /// Callers must pass an EmailQueue, because both address fields are read through direct
        /// casts that throw InvalidCastException for any other QueueBase.
        /// </summary>
        private static QueueEmailInfo GetQueueEmailInfo(QueueBase queue)
        {
            return new QueueEmailInfo()
            {
                Name = queue.Name,
                Id = queue.ID.ToString(),
                PrimaryEmail = ((EmailQueue) queue).PrimaryEmailAddress,
                EmailList = ((EmailQueue) queue).AllEmailAddresses
            };
        }

        /// <summary>
        /// A null list does nothing and paths that no longer exist are skipped. Each delete has its
        /// own try, so one failing file is logged and the rest are still attempted; the outer catch
        /// only covers failures while enumerating the list.
        /// </summary>
        private static void ClearAttachmentsFolder(List<string> filePaths)
        {
            try
            {
                if (filePaths != null)
                {
                    // Where is lazy, so File.Exists runs for each path just before its delete
                    // rather than up front.
                    var removeList = filePaths.Where(File.Exists);
                    foreach (var file in removeList)
                    {
                        try
                        {
                            File.Delete(file);
                        }
                        catch (Exception e)
                        {
                            Logger.Log(Level.Error, "Error clearing attachment folder: {0}", e);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error clearing attachment folder: {0}", e);
            }
        }

        /// <summary>
        /// Null or non-positive sizes return "0 KB" with no parentheses. Everything else is wrapped
        /// in parentheses, and there is no unit above MB.
        /// </summary>
        private static string FormattedFileSize(long? size)
        {
            if (size == null || size < 1)
                return "0 KB";

            var fileSize = Convert.ToDouble(size);
            var unit = "bytes";

            // The test is strictly greater, so exactly 1024 gives "(1024 bytes)". 1536 gives 1.5,
            // which rounds away from zero to "(2 KB)".
            if (fileSize > 1024)
            {
                fileSize = Math.Round(fileSize / 1024, 0, MidpointRounding.AwayFromZero);
                unit = "KB";
                // The MB step uses the already rounded KB value. For 5,000,000 bytes: 4882.8
                // rounds to 4883 KB, which is over 999, and 4883 / 1024 = 4.77 rounds to "(5 MB)".
                // Values from 1000 to 1023 KB also become MB, for example 1000 / 1024 rounds to
                // "(1 MB)".
                if (fileSize > 999)
                {
                    fileSize = Math.Round(fileSize / 1024, 0, MidpointRounding.AwayFromZero);
                    unit = "MB";
                }
            }
            return $"({fileSize} {unit})";
        }

        /// <summary>
        /// Given a conversation, get the id of the original message to which the draft is a reply to or forwarding of.
        /// </summary>
        private string GetOriginalId(MessageConversation draftConversation)
        {
            var replyId = string.Empty;
            var forwardId = string.Empty;
            var retryCount = 0;
            // Throwing inside the action is how RetryReadWriteAction is told that neither link
            // property held an id yet.
            RetryReadWriteAction(() =>
            {
                // A reply link takes precedence, and the forward link is read only when the reply
                // link is blank.
                replyId = draftConversation.LoadProperty(PropertyName.OriginalMessageIdReplyingTo);
                if (string.IsNullOrWhiteSpace(replyId))
                {
                    forwardId = draftConversation.LoadProperty(PropertyName.OriginalMessageIdForwardingFrom);
                }

                if (string.IsNullOrWhiteSpace(replyId) && string.IsNullOrWhiteSpace(forwardId))
                {
                    retryCount++;
                    throw new Exception($"No reply or forward related ids found for: {draftConversation.ConversationId}");
                }

                return true;
            });
            // Applies the same precedence after the retries: the reply id is used if present,
            // otherwise the forward id.
            var id = string.IsNullOrWhiteSpace(replyId) ? forwardId : replyId;
            // Final guard so the caller never receives a blank id, whatever RetryReadWriteAction
            // did with the exceptions above.
            if (string.IsNullOrWhiteSpace(id))
            {
                throw new Exception($"No original id found for draft: {draftConversation.ConversationId}");
            }
            return id;
        }

        /// <summary>
        /// This function will get the max message size for a given SMTP server in Bytes.
        /// </summary>
        private long GetMaxMessageSize(SMTPServer server)
        {
            //fisrt get the default max size
            var maxSize = EmailUtilities.GetEmailDefaultMaxSizeLimitBytes();
            // if the subscriber chose to use the SMTP Server size limit then try to get the data
            if (Settings.Default.EmailUseSmtpSizeLimit)
            {
                // A server ID missing from mSmtpMaxMessageSizes makes the dictionary indexer throw
                // KeyNotFoundException, which is what the catch below handles.
                try
                {
                    // if the value in the dictionary is <= zero this means there is no value and it's disabled (unlimited size)
                    var limit = mSmtpMaxMessageSizes[server.ID];
                    if (limit > 0)
                        maxSize = limit;
                }
                catch (Exception ex)
                {
                    // by catching the exception, we will return the default size
                    Logger.Log(this, Level.Warning, "EmailService: Max message size for {0} doesn't exist. Exception was: {1}", server.Name, ex.Message);
                }
            }
            return maxSize;
        }

        /// <summary>
        /// Both out values start as empty strings, so when no email media server exists for the
        /// site the caller gets empty prefixes and only an error log.
        /// </summary>
        private void GetEmailSubjectPrefixes(Guid siteKey, out string casePrefix, out string ticketPrefix)
        {
            casePrefix = "";
            ticketPrefix = "";

            //Get email media server, if exists
            var emailMediaServer = GetEmailMediaServer(siteKey);
            if (emailMediaServer == null)
            {
                Logger.Log(Level.Error, "Email media server does not exist, cannot get subject prefixes");
                return;
            }

            casePrefix = emailMediaServer.CaseNumberPrefix;
            ticketPrefix = emailMediaServer.TicketNumberPrefix;
        }

        /// <summary>
        /// Parses with the client's culture and returns the input unchanged when it cannot be
        /// parsed. Otherwise it returns the long date pattern "D" and the long time pattern "T" in
        /// that same culture, joined by a space.
        /// </summary>
        private static string GetClientDateTime(string dateString, System.Globalization.CultureInfo clientCultureInfo)
        {
            if (!DateTime.TryParse(dateString, clientCultureInfo, System.Globalization.DateTimeStyles.None, out var dateTimeValue))
            {
                return dateString;
            }
            return $"{dateTimeValue.ToString("D", clientCultureInfo)} {dateTimeValue.ToString("T", clientCultureInfo)}";
        }

        /// <summary>
        /// Does nothing unless smtpId is non-empty and names an existing server; Guid.Parse throws
        /// for a non-GUID smtpId. The server's own FromEmailAddress is the starting From, and a
        /// resolved queue can replace it. The final From is written only when the employee can use
        /// that queue or address; otherwise From and FromName are cleared.
        /// </summary>
        private void ResetFrom(string employeeId, string smtpId, string queueId, MessageConversation draftConversation, string orignalId)
        {
            if (!string.IsNullOrEmpty(smtpId))
            {
                var smtpServer = Entity<SMTPServer>.GetByID(Guid.Parse(smtpId));
                if (smtpServer != null)
                {
                    var fromAddress = smtpServer.FromEmailAddress;

                    var emailQueue = GetEmailQueueFromQueueId(queueId);
                    if (emailQueue != null)
                    {
                        // if there's a PrimaryEmailAddress, use it as default
                        if (!string.IsNullOrEmpty(emailQueue.PrimaryEmailAddress) && emailQueue.PrimaryEmailAddress.Contains("@"))
                        {
                            // A queue primary address containing "@" wins outright. The matching
                            // SMTP server is looked up again and may come back null, which is
                            // handled when FromName is written.
                            smtpServer = FindAssociatedSmtpServerUsingFromAddress(emailQueue.PrimaryEmailAddress, draftConversation.ConversationId);
                            fromAddress = emailQueue.PrimaryEmailAddress;
                        }
                        // else find a good replacement, using same alias if possible
                        else
                        {
                            // Collects every From address and every non-empty ';'-separated alias
                            // of the SMTP servers available to the queue's media server. These are
                            // the addresses this queue may send as.
                            var servers = SMTPServerCollection.GetAvailableSMTPServersForEmailOpenMediaMediaServer(emailQueue.MediaServerRefId);
                            var fromAddresses = new List<string>();
                            for (int index = 0; index < servers.Count; index++)
                            {
                                fromAddresses.Add(servers[index].FromEmailAddress);
                                if (servers[index].EmailAliases != null)
                                    fromAddresses.AddRange(servers[index].EmailAliases.Split(';').Where(a => a.Length > 0));
                            }

                            // find the given from address in the list of originals
                            foreach (var from in mMessageIndexController.Read(orignalId, PropertyName.To).Split(';').Where(a => a.Length > 0))
                            {
                                // The original's To recipients are checked in order. The first one
                                // that matches a collected address, ignoring case, becomes the
                                // From, which keeps the address the customer wrote to. If none
                                // match, the server's own From address stays.
                                if (fromAddresses.Contains(from, StringComparer.InvariantCultureIgnoreCase))
                                {
                                    fromAddress = from;
                                    smtpServer = FindAssociatedSmtpServerUsingFromAddress(fromAddress, draftConversation.ConversationId);
                                    break;
                                }
                            }
                        }

                        // The draft keeps a sender only if queueId is among the queues
                        // GetQueueEmails returns for the employee. The comparison ignores case, so
                        // GUID letter case does not matter.
                        if (GetQueueEmails(employeeId, "").Select(queueEmailInfo => queueEmailInfo.Id).Any(queueIdString => queueIdString.Equals(queueId.ToString(), StringComparison.OrdinalIgnoreCase)))
                        {
                            // When no SMTP server was found for the chosen address, the address
                            // itself is used as the display name.
                            draftConversation.UpdateProperty(PropertyName.FromName, smtpServer == null ? fromAddress : smtpServer.FromName);
                            draftConversation.UpdateProperty(PropertyName.From, fromAddress);
                        }
                        else
                        {
                            draftConversation.UpdateProperty(PropertyName.FromName, string.Empty);
                            draftConversation.UpdateProperty(PropertyName.From, string.Empty);
                        }
                    }
                    else if (GetQueueEmails(employeeId, "").Select(queueEmailInfo => queueEmailInfo.EmailList).Any(emails => emails.Contains(fromAddress)))
                    {
                        // Reached when no email queue resolved from queueId. The server's From
                        // address is kept only if it appears in the email list of one of the
                        // employee's queues.
                        draftConversation.UpdateProperty(PropertyName.FromName, smtpServer.FromName);
                        draftConversation.UpdateProperty(PropertyName.From, fromAddress);
                    }
                    else
                    {
                        draftConversation.UpdateProperty(PropertyName.FromName, string.Empty);
                        draftConversation.UpdateProperty(PropertyName.From, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for an empty id, a non-GUID id, or a configuration node that is not an
        /// EmailQueue (the as cast yields null).
        /// </summary>
        private EmailQueue GetEmailQueueFromQueueId(string queueId)
        {
            if (string.IsNullOrEmpty(queueId))
            {
                return null;
            }

            if (!Guid.TryParse(queueId, out var id))
            {
                return null;
            }

            return mConfiguration.GetQueueForMedia(id, NodeTypes.EmailQueue) as EmailQueue;
        }

        /// <summary>
        /// Locks on the sanitized file path of the conversation instead of a name from
        /// GetMutexNameByConversationId. It evaluates IsProcessedOriginal against the
        /// conversation's current Folder property, read inside the lock.
        /// </summary>
        private bool IsProcessedOriginal(MessageConversation conversation)
        {
            var returnValue = true;
            var filePath = EmailUtilities.SanitizeFilePath(conversation.GetFilePath());
            if (!MutexUtil.AcquireAndAct(filePath, () =>
            {
                returnValue = conversation.IsProcessedOriginal(conversation.LoadProperty(PropertyName.Folder));
            }, Settings.Default.EmailMutexTimeout))
            {
                Logger.Log(this, Level.Warning, "EmailService: Unable to aquire access to {0} for IsProcessedOriginal", filePath);
                throw new Exception($"Unable to acquire mutex lock {filePath}");
            }
            return returnValue;
        }

        /// <summary>
        /// Maps the employee to the agent for the email media type; new Guid throws if employeeId
        /// is not a GUID. It then publishes a WorkItemCompleteRequest with reason Handled, stamped
        /// with the current time, on the service bus.
        /// </summary>
        private void ConversationAlreadyHandled(string conversationId, string employeeId)
        {
            var agentId = mConfiguration.GetAgentIdFromEmployeeIdByMedia(new Guid(employeeId), NodeTypes.EmailQueue);
            Logger.Log(this, Level.Error, "The file [{0}] is in the archive and has already been handled!", conversationId);
            var request = new WorkItemCompleteRequest(conversationId, WorkItemCompletedReason.Handled, NodeTypes.EmailQueue, DateTimeOffset.Now)
            {
                AgentID = agentId
            };
            mServiceBus.Publish(request);
            Logger.Log(this, Level.Info, "MT=> Published WorkItemCompleteRequest with Reason '{0}' for Interaction Id: {1}, Agent Guid: {2} (Employee Guid: {3})", WorkItemCompletedReason.Handled, conversationId, agentId, employeeId);
        }

        /// <summary>
        /// Returns true only when the conversation's Folder property equals the Inbox folder name.
        /// The read happens under the same conversation mutex that TagInbox and the delete helpers
        /// take.
        /// </summary>
        private bool IsInbox(string conversationId)
        {
            var returnValue = false;
            var mutexName = EmailUtilities.GetMutexNameByConversationId(conversationId, mMessageIndexController, mConfiguration);
            if (!MutexUtil.AcquireAndAct(mutexName, () =>
            {
                var message = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);
                returnValue = message.LoadProperty(PropertyName.Folder) == FolderNames.Inbox.ToString();
            }, Settings.Default.EmailMutexTimeout))
            {
                Logger.Log(this, Level.Warning, "EmailService: Unable to aquire access to {0} for IsInbox", mutexName);
                throw new Exception($"Unable to acquire mutex lock {mutexName}");
            }
            return returnValue;
        }

        /// <summary>
        /// Moves an inbox conversation out of the inbox. If SentId is anything other than the empty
        /// string it goes to Handled; an empty SentId sends it to FailedRoute with reason
        /// Unroutable.
        /// </summary>
        private void TagInbox(string conversationId)
        {
            var mutexName = EmailUtilities.GetMutexNameByConversationId(conversationId, mMessageIndexController, mConfiguration);
            if (!MutexUtil.AcquireAndAct(mutexName, () =>
            {
                var message = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);
                if (message.LoadProperty(PropertyName.SentId) != "")
                {
                    Logger.Log(this, Level.Info, "{0} has a sent draft, marking as handled", conversationId);
                    message.UpdateProperty(PropertyName.Folder, FolderNames.Handled.ToString());
                }
                else
                {
                    Logger.Log(this, Level.Info, "{0} has no sent draft, marking as failed route", conversationId);
                    message.UpdateProperty(PropertyName.Folder, FolderNames.FailedRoute.ToString());
                    message.UpdateProperty(PropertyName.FailedRouteReason, FailedRouteReason.Unroutable.ToString());
                }
                // Property updates are only persisted by this Update call, which runs while the
                // mutex is still held.
                message.Update();
            }, Settings.Default.EmailMutexTimeout))
            {
                Logger.Log(this, Level.Warning, "EmailService: Unable to aquire access to {0} for HasSentDraft", mutexName);
                throw new Exception($"Unable to acquire mutex lock {mutexName}");
            }
        }

        /// <summary>
        /// Runs under the original's mutex and deletes only those of its drafts whose Folder is
        /// InboxDraft. It clears the original's DraftId even when some drafts in other folders are
        /// left in place. The result is true if at least one deletion was started; DeleteEmail logs
        /// and swallows its own errors, so true does not prove the files are gone.
        /// </summary>
        private bool DeleteInboxDraftsFromOriginal(string originalId)
        {
            Logger.Log(this, Level.All, "DeleteInboxDraftsFromOriginal on original conversation {0}", originalId);
            var hasDeleted = false;

            var mutexName = EmailUtilities.GetMutexNameByConversationId(originalId, mMessageIndexController, mConfiguration);
            if (!MutexUtil.AcquireAndAct(mutexName, () =>
            {
                var original = new MessageConversation(originalId, mMessageIndexController, mConfiguration.StoragePath);
                foreach (var draftID in original.GetDrafts())
                {
                    var draftConversation = new MessageConversation(draftID, mMessageIndexController, mConfiguration.StoragePath);
                    //This relies on drafts being properly moved in spam conditions
                    if (draftConversation.LoadProperty(PropertyName.Folder) == FolderNames.InboxDraft.ToString())
                    {
                        Logger.Log(this, Level.Info, "Deleting InboxDraft {0} for original conversation {1} in DeleteInboxDraftsFromOriginal", draftID, originalId);
                        DeleteEmail(draftConversation);
                        hasDeleted = true;
                    }
                }
                original.UpdateProperty(PropertyName.DraftId, string.Empty);
                original.Update();
            }, Settings.Default.EmailMutexTimeout))
            {
                Logger.Log(this, Level.Warning, "EmailService: Unable to aquire access to {0} for DeleteInboxDrafts", mutexName);
                throw new Exception($"Unable to acquire mutex lock {mutexName}");
            }
            return hasDeleted;
        }

        /// <summary>
        /// Deletes the draft from the index and removes its file and attachments.
        /// </summary>
        private void DeleteEmail(MessageConversation draftConversation)
        {
            // The index entry is deleted before the file. A missing file is only logged as a
            // warning. Any exception is logged and swallowed, so callers never see a failure from
            // this method.
            var rebex = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
            Logger.Log(this, Level.Info, "Deleting draft email {0}", draftConversation.ConversationId);
            try
            {
                //Get the file
                var file = draftConversation.GetFilePath();
                //Delete from elastic
                mMessageIndexController.Delete(draftConversation.ConversationId, null, true);
                //Delete file and attachments
                if (File.Exists(file))
                {
                    rebex.Delete(file);
                }
                else
                {
                    Logger.Log(this, Level.Warning, "{0} not found for Delete Email", draftConversation.GetFilePath());
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error deleting {0} from elastic: {1} for Delete Email", draftConversation.ConversationId, e);
            }
        }

        /// <summary>
        /// Locks on the draft's own mutex rather than the original's. The draft is deleted only
        /// when its OriginalMessageIdReplyingTo equals originalId, so a draft linked by
        /// OriginalMessageIdForwardingFrom is never deleted here.
        /// </summary>
        private void DeleteInboxDraft(string draftId, string originalId)
        {
            try
            {
                Logger.Log(this, Level.All, "DeleteInboxDraft for draft conversation {0} and original conversation {1}", draftId, originalId);
                var mutexName = EmailUtilities.GetMutexNameByConversationId(draftId, mMessageIndexController, mConfiguration);
                if (!MutexUtil.AcquireAndAct(mutexName, () =>
                {
                    var draftConversation = new MessageConversation(draftId, mMessageIndexController, mConfiguration.StoragePath);
                    if (draftConversation.LoadProperty(PropertyName.OriginalMessageIdReplyingTo) == originalId)
                    {
                        Logger.Log(this, Level.Info, "Deleting InboxDraft {0} for original conversation {1} in DeleteInboxDraft", draftId, originalId);
                        DeleteEmail(draftConversation);
                    }
                }, Settings.Default.EmailMutexTimeout))
                {
                    Logger.Log(this, Level.Warning, "EmailService: Unable to aquire access to {0} for DeleteInboxDraft", mutexName);
                    throw new Exception($"Unable to acquire mutex lock {mutexName}");
                }
            }
            catch (FileNotFoundException)
            {
                Logger.Log(this, Level.Info, "Draft {0} has already been deleted", draftId);
            }
        }
    }
}
