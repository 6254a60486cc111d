/*
 * Picks the outgoing SMTP server and sender address for an email conversation, and helps save
 * drafts and list the addresses of active mail servers. FindSmtpServer tries three sources in
 * turn: the conversation's From address, matched against each cached SMTP server's from address
 * and its ';'-separated aliases; then the address of the conversation's last queue; then the
 * inbound mailbox server recorded on the conversation. The media-server getters return the server
 * for the given site when the enterprise uses site-based security, and otherwise the first server
 * of that type in the entity cache. Maximum message sizes are probed in background tasks and
 * stored per server in mSmtpMaxMessageSizes, holding 0 until a probe finishes. CanSaveOrSend
 * decides from the draft folder and the failed-route reason whether a draft may still be saved or
 * sent.
 */
using Elderix.RenvoVik.Models;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Enums;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using Rebex.Mail;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Elderix.RenvoVik.Services
{
    public partial class EmailService : MediaServiceBase, IEmailService
    {
        #region Instance Methods

        /// <summary>
        /// Limits the match to servers listed as active on the site's email media server. A server
        /// is chosen when the from address equals its FromEmailAddress or one of its aliases,
        /// ignoring case. Returns null when the site has no email media server.
        /// </summary>
        private SMTPServer FindActiveAssociatedSmtpServerUsingFromAddress(string fromAddress, string conversationId, Guid siteKey)
        {
            SMTPServer smtpServer = null;
            EmailMediaServer emailMediaServer = GetEmailMediaServer(siteKey);
            if (emailMediaServer != null)
            {
                // ActiveMailServers holds ids as strings, so each one is compared with the cached
                // server's ID.ToString().
                foreach (string ms in emailMediaServer.ActiveMailServers)
                {
                    // Each active server found in the cache is checked against the from address and
                    // its aliases. The last match wins; null when no active server id is in the
                    // cache or nothing matches.
                    var predicateMailServer = mEntityCache.GetDevices<SMTPServer>()
                                                          .FirstOrDefault(e => e.ID.ToString() == ms);
                    if (predicateMailServer != null
                        && (string.Equals(predicateMailServer.FromEmailAddress, fromAddress, StringComparison.CurrentCultureIgnoreCase)
                            || (predicateMailServer.EmailAliases != null
                                && predicateMailServer.EmailAliases.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                                                                   .Select(ea => ea.Trim())
                                                                   .Any(curEmailAddress => curEmailAddress.Equals(fromAddress, StringComparison.CurrentCultureIgnoreCase)))))
                    {
                        // Only this active server is taken, and only when it owns the from address.
                        Logger.Log(this, Level.DEBUG, "Setting associated active SMTP Server for conversation [{0}] to [{1}] ({2})",
                                       conversationId,
                                       predicateMailServer.Name,
                                       predicateMailServer.ID);
                        smtpServer = predicateMailServer;
                    }

                }
            }
            return smtpServer;
        }

        /// <summary>
        /// Searches every cached SMTP server, active or not, in cache order and returns the first
        /// match. For each server the primary from address is checked before its aliases. Returns
        /// null when nothing matches.
        /// </summary>
        private SMTPServer FindAssociatedSmtpServerUsingFromAddress(string fromAddress, string conversationId)
        {
            // ToList takes a snapshot of the cached servers, so the loop runs over a fixed list.
            foreach (SMTPServer curSmtpServer in mEntityCache.GetDevices<SMTPServer>().ToList())
            {
                if (curSmtpServer.FromEmailAddress.Equals(fromAddress, StringComparison.CurrentCultureIgnoreCase))
                {
                    Logger.Log(this, Level.DEBUG, "Setting associated SMTP Server based on a matching from address for conversation [{0}] to [{1}] ({2})",
                                   conversationId,
                                   curSmtpServer.Name,
                                   curSmtpServer.ID);
                    return curSmtpServer;
                }
                // A server with no aliases can only match on its primary address.
                if (curSmtpServer.EmailAliases != null)
                {
                    // Same alias rule as the active-server lookup: split on ';', skip empty
                    // entries, trim, compare ignoring case.
                    if (curSmtpServer.EmailAliases.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                                                  .Select(ea => ea.Trim())
                                                  .Any(curEmailAddress => curEmailAddress.Equals(fromAddress, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        Logger.Log(this, Level.DEBUG, "Setting associated SMTP Server based on a matching alias for conversation [{0}] to [{1}] ({2})",
                                       conversationId,
                                       curSmtpServer.Name,
                                       curSmtpServer.ID);
                        return curSmtpServer;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the server to send through and sets fromAddressOut to the address to send from.
        /// Both stay null or empty when even the inbound-server fallback fails. originalFromAddress
        /// is used only when the conversation has no From value. isTransferExternally skips the
        /// empty-from validation in the last fallback.
        /// </summary>
        private SMTPServer FindSmtpServer(MessageConversation conversation, Dictionary<PropertyName, string> loadResults, out string fromAddressOut, string originalFromAddress = "", bool isTransferExternally = false)
        {
            var fromAddress = string.Empty;
            fromAddressOut = string.Empty;
            var conversationFromAddress = conversation.GetProperty(loadResults, PropertyName.From);
            if (conversationFromAddress == string.Empty)
                conversationFromAddress = originalFromAddress;
            var queueRefId = conversation.GetProperty(loadResults, PropertyName.LastQueueId);
            // MailboxId is kept for the last fallback, which sends through the server the mail
            // came in on.
            var mailServerId = conversation.GetProperty(loadResults, PropertyName.MailboxId);

            SMTPServer smtpServer = null;

            if (!string.IsNullOrEmpty(conversationFromAddress))
            {
                //------------------- BEGIN FIND SMTP VIA CONVERSATION FROM ADDRESS ----
                smtpServer = FindAssociatedSmtpServerUsingFromAddress(conversationFromAddress, conversation.ConversationId);

                if (smtpServer != null)
                {
                    fromAddress = conversationFromAddress;

                    Logger.Log(this, Level.DEBUG, "[{0}] Found an Smtp server [{1}] associated with the from address [{2}] ",
                                   conversation.ConversationId,
                                   smtpServer.Name, conversationFromAddress);
                }

                //-------------------- END FIND SMTP VIA CONVERSATION FROM ADDRESS -------
            }

            // fromAddress and smtpServer are set together in the step above, so this runs whenever
            // the From-address match failed or there was no From address.
            if (string.IsNullOrEmpty(fromAddress) || smtpServer == null)
            {
                if (!string.IsNullOrEmpty(queueRefId))
                {
                    // The log level shows the reason for the fallback: a missing From value is
                    // logged at debug level, and an unmatched one as a warning.
                    if (string.IsNullOrEmpty(conversationFromAddress))
                        Logger.Log(this, Level.DEBUG, "[{0}] The from address was not indexed. Will attempt to use the primary or transcript address of the last queue.", conversation.ConversationId);
                    else
                        Logger.Log(this, Level.WARNING, "[{0}] Could not find any smtp server associated with the from address [{1}]. Will attempt to use the primary or transcript address of the last queue.", conversation.ConversationId, conversationFromAddress);

                    // The last queue id must parse as a GUID; if it does not, this stage is
                    // skipped and control goes on to the inbound-server fallback.
                    if (Guid.TryParse(queueRefId, out Guid siteguid))
                    {
                        var queueBase = mConfiguration.GetMultimediaQueue(siteguid);
                        if (queueBase != null)
                        {
                            string emailTestQueue = null;
                            // A chat queue provides its transcript address and an email queue its
                            // primary address. Any other queue type leaves emailTestQueue null, so
                            // nothing is searched.
                            if (queueBase is ChatQueue chatQueue)
                            {
                                emailTestQueue = chatQueue.TranscriptAddress;
                                Logger.Log(this, Level.DEBUG, "Transcript email address for Queue ID {0} is {1}", queueRefId, emailTestQueue);
                            }
                            else if (queueBase is EmailQueue emailQueue)
                            {
                                emailTestQueue = emailQueue.PrimaryEmailAddress;
                                Logger.Log(this, Level.DEBUG, "Primary email address for Queue ID {0} is {1}", queueRefId, emailTestQueue);
                            }

                            // The "@" check means a value with no '@' is never looked up as a
                            // sender.
                            if (!string.IsNullOrEmpty(emailTestQueue) && emailTestQueue.Contains("@"))
                            {
                                // Uses the search over all cached servers, not only the active
                                // ones.
                                smtpServer = FindAssociatedSmtpServerUsingFromAddress(emailTestQueue, conversation.ConversationId);
                                if (smtpServer != null)
                                {
                                    fromAddress = emailTestQueue;
                                    Logger.Log(this, Level.DEBUG, "Setting from address for conversation {0} as Queue primary address: {1}", conversation.ConversationId, conversationFromAddress);
                                }
                            }
                        }
                    }
                }
            }

            // No match so far; fall back to the inbound SMTP server
            if (string.IsNullOrEmpty(fromAddress) || smtpServer == null)
            {
                // The empty-from validation runs only for conversations that are not being
                // transferred externally.
                if (!isTransferExternally)
                {
                    PerformEmptyFromFieldValidation(queueRefId, conversation.ConversationId);
                }

                Logger.Log(this, Level.WARNING, "Unable to find a matching SMTP for conversation [{0}]. We are going to try to use the inbound smtp instead.", conversation.ConversationId);

                // With no mailbox id there is no inbound server to use, so the method returns null
                // and fromAddressOut stays empty.
                if (string.IsNullOrEmpty(mailServerId))
                {
                    Logger.Log(this, Level.WARNING, $"SMTP server is empty for {conversation.ConversationId}!");
                    return null;
                }

                // Guid.Parse throws a FormatException when the mailbox id is not a GUID. When the
                // server is found, its own FromEmailAddress becomes the sender.
                smtpServer = SMTPServer.GetByID(Guid.Parse(mailServerId));
                if (smtpServer != null)
                {
                    fromAddress = smtpServer.FromEmailAddress;
                }
                else
                {
                    Logger.Log(this, Level.WARNING, $"SMTP server is Null or Empty for {conversation.ConversationId}!");
                    return null;
                }
            }

            // The out parameter is assigned only on this success path; the early returns leave it
            // at its initial empty string.
            fromAddressOut = fromAddress;

            return smtpServer;
        }

        /// <summary>
        /// Starts one background probe for each server that has no entry yet. Callers read the
        /// sizes from mSmtpMaxMessageSizes later.
        /// </summary>
        private void LoadSmtpServerMaxMailSizes(IEnumerable<SMTPServer> smtpServers)
        {
            RebexEmail rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
            // Servers that already have an entry, including 0 from a probe still running, are
            // skipped, so each server is probed once per service lifetime.
            foreach (SMTPServer smtpServer in smtpServers.Where(serv => !mSmtpMaxMessageSizes.ContainsKey(serv.ID)))
            {
                // The 0 entry is stored before the task starts, so a repeat call made while the
                // probe is running does not start a second one.
                mSmtpMaxMessageSizes[smtpServer.ID] = 0;
                // Fire-and-forget: the task is not awaited, and the method returns before any size
                // is known.
                Task.Factory.StartNew(() =>
                {
                    // The default size limit from EmailUtilities is passed into the probe together
                    // with the server's connection settings.
                    long smtpServerMaxSize = rebexEmail.GetSmtpServerMaxMessageSize(EmailUtilities.GetEmailDefaultMaxSizeLimitBytes(),
                                                                                    smtpServer.OutgoingServerName,
                                                                                    smtpServer.Port,
                                                                                    smtpServer.Username,
                                                                                    smtpServer.Password,
                                                                                    smtpServer.EnableSSL);
                    // Replaces the placeholder 0 with the probed size when the task finishes.
                    mSmtpMaxMessageSizes[smtpServer.ID] = smtpServerMaxSize;
                });
            }
        }

        /// <summary>
        /// Returns null when the cache has no matching email media server. Under site-based
        /// security a server from another site is never returned.
        /// </summary>
        private EmailMediaServer GetEmailMediaServer(Guid siteKey)
        {
            var enterprise = mEntityCache.GetDevice<Enterprise>();
            if (enterprise.UseSiteBasedSecurity)
            {
                return mEntityCache.GetDevices<MediaServerBase>().FirstOrDefault(e => e.SiteRefId == siteKey && e is EmailMediaServer) as EmailMediaServer;
            }
            else
            {
                return mEntityCache.GetDevices<MediaServerBase>().FirstOrDefault(s => s is EmailMediaServer) as EmailMediaServer;
            }
        }

        /// <summary>
        /// Same lookup as for email, for the chat media server.
        /// </summary>
        private ChatMediaServer GetChatMediaServer(Guid siteKey)
        {
            var enterprise = mEntityCache.GetDevice<Enterprise>();
            if (enterprise.UseSiteBasedSecurity)
            {
                return mEntityCache.GetDevices<MediaServerBase>().FirstOrDefault(e => e.SiteRefId == siteKey && e is ChatMediaServer) as ChatMediaServer;
            }
            else
            {
                return mEntityCache.GetDevices<MediaServerBase>().FirstOrDefault(s => s is ChatMediaServer) as ChatMediaServer;
            }
        }

        /// <summary>
        /// Same lookup as for email, for the SMS media server.
        /// </summary>
        private SmsMediaServer GetSmsMediaServer(Guid siteKey)
        {
            var enterprise = mEntityCache.GetDevice<Enterprise>();
            if (enterprise.UseSiteBasedSecurity)
            {
                return mEntityCache.GetDevices<MediaServerBase>().FirstOrDefault(e => e.SiteRefId == siteKey && e is SmsMediaServer) as SmsMediaServer;
            }
            else
            {
                return mEntityCache.GetDevices<MediaServerBase>().FirstOrDefault(s => s is SmsMediaServer) as SmsMediaServer;
            }
        }

        /// <summary>
        /// Same lookup as for email, for the open media server.
        /// </summary>
        private OpenMediaMediaServer GetOpenMediaMediaServer(Guid siteKey)
        {
            var enterprise = mEntityCache.GetDevice<Enterprise>();
            if (enterprise.UseSiteBasedSecurity)
            {
                return mEntityCache.GetDevices<MediaServerBase>().FirstOrDefault(e => e.SiteRefId == siteKey && e is OpenMediaMediaServer) as OpenMediaMediaServer;
            }
            else
            {
                return mEntityCache.GetDevices<MediaServerBase>().FirstOrDefault(s => s is OpenMediaMediaServer) as OpenMediaMediaServer;
            }
        }

        /// <summary>
        /// Checks the draft's current folder, compared as folder-name strings. Handled, Discarded,
        /// Transferred, Outbound and Sent block both saving and sending. FailedRoute is allowed
        /// only when the reason is FailedSend. Any other folder, such as a draft folder, returns
        /// true.
        /// </summary>
        private bool CanSaveOrSend(string draftId, string draftFolder, string failedRouteReason)
        {
            if (draftFolder == jaltaRen.Storage.Common.Models.FolderNames.Handled.ToString() || draftFolder == jaltaRen.Storage.Common.Models.FolderNames.Discarded.ToString() || draftFolder == jaltaRen.Storage.Common.Models.FolderNames.Transferred.ToString() || draftFolder == jaltaRen.Storage.Common.Models.FolderNames.Outbound.ToString() || draftFolder == jaltaRen.Storage.Common.Models.FolderNames.Sent.ToString())
            {
                Logger.Log(this, Level.ERROR, "Conversation {0} is {1}, can't send/save", draftId, draftFolder);
                // Sending or saving is now useless
                return false;
            }
            // A draft whose send failed may be retried, but one that failed to route for any other
            // reason may not.
            if (draftFolder == jaltaRen.Storage.Common.Models.FolderNames.FailedRoute.ToString())
            {
                if (failedRouteReason != jaltaRen.Storage.Common.Models.FailedRouteReason.FailedSend.ToString())
                {
                    Logger.Log(this, Level.ERROR, "Conversation {0} is FailedRoute, but the FailedRouteReason is not FailedSend, so we can't save or send it", draftId);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the edited draft fields onto the conversation and persists them in one Update
        /// call at the end. The literal string "null" for to, cc or bcc means the client sent no
        /// new value, so the stored value is kept. Subject and both bodies are always overwritten.
        /// </summary>
        private void SaveConversation(MessageConversation draftConversation, string emailHtmlBody, string emailPlainTextBody, string to, string cc, string bcc, string subject, bool isRetryExitSave, bool transferSave = false)
        {

            RebexEmail rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
            if (transferSave)
            {
                // For a transfer save, the Rebex helper updates the conversation with the new
                // content and the current time before the draft properties are set.
                rebexEmail.Update(draftConversation, emailHtmlBody, emailPlainTextBody, to, cc, bcc, subject, DateTime.Now);
            }
            // Check if the new values are sent from client.
            if (to != "null")
            {
                draftConversation.UpdateProperty(PropertyName.DraftTo, to);
            }
            if (cc != "null")
            {
                draftConversation.UpdateProperty(PropertyName.DraftCc, cc);
            }
            if (bcc != "null")
            {
                draftConversation.UpdateProperty(PropertyName.DraftBcc, bcc);
            }
            draftConversation.UpdateProperty(PropertyName.Subject, subject);
            // Embedded content in the HTML body goes through ConvertEmbeddedToCid before it is
            // stored.
            draftConversation.UpdateProperty(PropertyName.Body, rebexEmail.ConvertEmbeddedToCid(emailHtmlBody));
            draftConversation.UpdateProperty(PropertyName.BodyText, emailPlainTextBody);
            // On a retry-exit save, the retry lock field is cleared using the conversation's
            // DateReceived.
            if (isRetryExitSave)
            {
                draftConversation.UpdateTemporaryField(mRetryLockString, string.Empty, draftConversation.LoadProperty(PropertyName.DateReceived));
            }
            // Nothing set by UpdateProperty above is persisted until this call.
            draftConversation.Update();
            Logger.Log(this, Level.DEBUG, "EmailService: Updated conversation for {0}", draftConversation.GetFilePath());
        }

        /// <summary>
        /// Builds one entry per active mail server of the employee's site that is found in the
        /// cache. The employee id must be a GUID, or Guid.Parse throws. Returns an empty list when
        /// the site has no email media server.
        /// </summary>
        private List<QueueEmailInfo> GetQueueEmailsAgainstMailServers(string employeeId)
        {
            var queueEmailDetails = new List<QueueEmailInfo>();
            Guid employeeGuid = Guid.Parse(employeeId);
            Guid employeeSiteKey = GetSiteKeyFromEmployeeId(employeeGuid);
            EmailMediaServer emailMediaServer = GetEmailMediaServer(employeeSiteKey);
            if (emailMediaServer != null)
            {
                foreach (string ms in emailMediaServer.ActiveMailServers)
                {
                    var smtpMailServer = mEntityCache.GetDevices<SMTPServer>().FirstOrDefault(e => e.ID.ToString() == ms);
                    if (smtpMailServer != null)
                    {
                        QueueEmailInfo queueInfoObj = new QueueEmailInfo()
                        {
                            Name = smtpMailServer.Name,
                            Id = Guid.Empty.ToString(),
                            PrimaryEmail = smtpMailServer.FromEmailAddress,
                            EmailList = smtpMailServer.EmailAliases != null
                            ? smtpMailServer.EmailAliases
                                .Split(new char[] { ';' })
                                .Select(ea => ea.Trim())
                                .Where(m => !string.IsNullOrWhiteSpace(m))
                                .ToList()
                            : new List<string>()
                        };
                        // The primary address is added after the aliases, so it appears twice if
                        // it is also listed as an alias.
                        queueInfoObj.EmailList.Add(queueInfoObj.PrimaryEmail);
                        queueEmailDetails.Add(queueInfoObj);
                    }
                }
            }
            return queueEmailDetails;
        }
        #endregion
    }
}
