using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Mvc;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;

namespace jaltaRen.MCCWA.Models
{
    /// <summary>
    /// The provider's members that its interface and its other pieces call and no piece holds: the previews, the
    /// agent's actions on an item (junk, hold, decline, discard, forward) and the draft creation and reset steps of
    /// PrepareEmail and Transfer. Each works as its neighbours do: under the conversation's mutex, through the
    /// message store's properties, publishing the work item's messages on the service bus.
    /// </summary>
    public partial class EmailProvider
    {
        /// <summary>
        /// The item's preview. isOriginalProcessed tells that the item has been dealt with (sent, junked, completed).
        /// A queued item shows as received; a draft shows its draft recipients.
        /// </summary>
        public ViewEmail GetPreview(string conversationId, bool isQueued, string monthDateCreated, out bool isOriginalProcessed)
        {
            var dateCreated = GetDateCreatedFromMonthYearString(monthDateCreated);
            var conversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);
            var filePath = conversation.GetFilePath(dateCreated);
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(string.Format("Conversation {0} has no message file", conversationId), filePath);
            }
            mMail.Load(filePath, conversationId);
            isOriginalProcessed = IsProcessedOriginal(conversation);
            var isDraft = !isQueued && !string.IsNullOrEmpty(conversation.LoadProperty(PropertyName.OriginalMessageIdReplyingTo, dateCreated) +
                                                          conversation.LoadProperty(PropertyName.OriginalMessageIdForwardingFrom, dateCreated));
            return new ViewEmail(mMail, conversation.LoadProperty(PropertyName.DateReceived, dateCreated), dateCreated.ToElasticsearchDateFormat(),
                conversation, isDraft, isQueued ? ActionType.Receive : ActionType.Message);
        }

        /// <summary>
        /// The preview that the work timer shows for an item an agent works on: its draft when the site shows
        /// drafts (appSettings DraftPreview) and the item has one, else the item itself.
        /// </summary>
        public ViewEmail GetWorkTimerPreview(string originalConversationId, string monthDateCreated, out bool isOriginalProcessed)
        {
            var originalConversation = new MessageConversation(originalConversationId, mMessageIndexController, mConfigProvider);
            var draftId = IsDraftPreviewEnabled() ? originalConversation.GetDrafts(GetDateCreatedFromMonthYearString(monthDateCreated)).FirstOrDefault() : null;
            if (string.IsNullOrEmpty(draftId) || !File.Exists(GetFilePath(draftId)))
            {
                return GetPreview(originalConversationId, false, monthDateCreated, out isOriginalProcessed);
            }
            var preview = GetPreview(draftId, false, DateTime.UtcNow.ToString("MMyyyy"), out _);
            isOriginalProcessed = IsProcessedOriginal(originalConversation);
            return preview;
        }

        /// <summary>
        /// Sends a forward draft to the addresses given, through the SMTP server of its from address, and removes the
        /// draft. A forward that transfers the item completes it as transferred.
        /// </summary>
        public void SendForward(MessageConversation draftConversation, string to, string cc, string bcc, string subject,
            string emailHtmlBody, string emailPlainTextBody, bool transfer, Guid invokingEmployeeGuid)
        {
            var originalConversationId = GetOriginalId(draftConversation);
            var lockFile = Util.GetMutexNameByConversationId(originalConversationId, mMessageIndexController, mConfigProvider);
            if (!MutexUtil.AcquireAndAct(lockFile, () =>
            {
                mMail.Update(draftConversation, emailHtmlBody, emailPlainTextBody, to, cc, bcc, subject, DateTime.Now);
                var from = draftConversation.LoadProperty(PropertyName.From);
                var smtpServer = mMail.FindAssociatedSmtpServerUsingFromAddress(from, originalConversationId)
                                 ?? throw new InvalidOperationException(string.Format("No SMTP server sends from {0} (conversation {1})", from, originalConversationId));
                mMail.Send(smtpServer.OutgoingServerName, smtpServer.Port, smtpServer.Username, smtpServer.Password, smtpServer.EnableSSL,
                    smtpServer.IsSMTPAutheticationRequired, draftConversation.ConversationId);
                Logger.Log(this, Level.Debug, "Forward {0} of {1} sent via {2} server", draftConversation.ConversationId, originalConversationId, ChannelType.SMTP);

                var originalConversation = new MessageConversation(originalConversationId, mMessageIndexController, mConfigProvider);
                originalConversation.UpdateDraftRemove(draftConversation.ConversationId);
                DeleteEmail(draftConversation);

                var agent = GetAgentFromEmployeeId(invokingEmployeeGuid);
                originalConversation.UpdateProperty(PropertyName.LastAgentAction, (transfer ? ActionType.ForwardTransfer : ActionType.Forward).ToString());
                originalConversation.UpdateProperty(PropertyName.LastAgentActionDate, DateTime.Now.ToElasticsearchDateFormat());
                originalConversation.UpdateProperty(PropertyName.HandlingEmployeeId, invokingEmployeeGuid.ToString());
                if (agent != null)
                {
                    originalConversation.UpdateProperty(PropertyName.LastAgentId, agent.ID.ToString());
                    originalConversation.UpdateProperty(PropertyName.LastEmployeeName, agent.Name);
                }
                if (transfer)
                {
                    originalConversation.UpdateProperty(PropertyName.CurrentFolder, FolderNames.Sent.ToString());
                }
                originalConversation.Update();

                if (transfer)
                {
                    mServiceBus.Publish(new WorkItemCompleteRequest(originalConversationId, WorkItemCompletedReason.CompletedTransfer, NodeTypes.Email, DateTimeOffset.Now)
                    {
                        AgentID = agent?.ID ?? Guid.Empty,
                        EmployeeID = invokingEmployeeGuid
                    });
                }
            }, TimeSpan.FromSeconds(Utilities.GetMutexTimeoutSeconds())))
            {
                Logger.Log(this, Level.Warning, "EmailProvider: Unable to aquire access to {0} for SendForward", lockFile);
            }
        }

        /// <summary>
        /// Tags the item as junk (TagFolder clears its inactive drafts) and completes it as junk.
        /// </summary>
        public void Junk(string conversationId, string employeeId, NodeTypes noteType)
        {
            var conversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);
            var result = TagFolder(conversation, employeeId, FolderNames.Junk.ToString());
            if (result.StatusCode != (int)HttpStatusCode.OK)
            {
                throw new Exception(result.StatusDescription);
            }
            var agent = GetAgentFromEmployeeId(employeeId, ActionType.Junk);
            mServiceBus.Publish(new WorkItemCompleteRequest(conversationId, WorkItemCompletedReason.Junk, noteType, DateTimeOffset.Now)
            {
                AgentID = agent?.ID ?? Guid.Empty
            });
            Logger.Log(this, Level.Debug, "MT=> Published WorkItemCompleteRequest with Reason '{0}' for Interaction Id: {1}", WorkItemCompletedReason.Junk, conversationId);
        }

        /// <summary>
        /// Discards an agent's draft: it leaves its original's drafts and is deleted.
        /// </summary>
        public void DiscardDraft(string draftId, string employeeId, NodeTypes noteType)
        {
            var draftConversation = new MessageConversation(draftId, mMessageIndexController, mConfigProvider);
            var originalConversationId = GetOriginalId(draftConversation);
            var lockFile = Util.GetMutexNameByConversationId(originalConversationId, mMessageIndexController, mConfigProvider);
            if (!MutexUtil.AcquireAndAct(lockFile, () =>
            {
                var originalConversation = new MessageConversation(originalConversationId, mMessageIndexController, mConfigProvider);
                originalConversation.UpdateDraftRemove(draftId);
                originalConversation.Update();
                DeleteEmail(draftConversation);
                Logger.Log(this, Level.Info, "Draft {0} of {1} discarded by employee {2}", draftId, originalConversationId, employeeId);
            }, TimeSpan.FromSeconds(Utilities.GetMutexTimeoutSeconds())))
            {
                Logger.Log(this, Level.Warning, "EmailProvider: Unable to aquire access to {0} for DiscardDraft", lockFile);
            }
        }

        /// <summary>
        /// Discards the employee's forward drafts of an item (the drafts forwarding from it that the employee holds).
        /// </summary>
        public void DiscardForwardDraft(string conversationId, string employeeId, NodeTypes noteType)
        {
            var lockFile = Util.GetMutexNameByConversationId(conversationId, mMessageIndexController, mConfigProvider);
            if (!MutexUtil.AcquireAndAct(lockFile, () =>
            {
                var originalConversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);
                var drafts = originalConversation.GetDrafts();
                foreach (var draft in drafts.ToList().Select(GetMessageConversation))
                {
                    var properties = draft.LoadProperties(PropertyName.OriginalMessageIdForwardingFrom, PropertyName.HandlingEmployeeId);
                    if (draft.GetProperty(properties, PropertyName.OriginalMessageIdForwardingFrom) == conversationId &&
                        string.Equals(draft.GetProperty(properties, PropertyName.HandlingEmployeeId), employeeId, StringComparison.OrdinalIgnoreCase))
                    {
                        originalConversation.UpdateDraftRemove(draft.ConversationId, drafts);
                        DeleteEmail(draft);
                    }
                }
                originalConversation.Update();
            }, TimeSpan.FromSeconds(Utilities.GetMutexTimeoutSeconds())))
            {
                Logger.Log(this, Level.Warning, "EmailProvider: Unable to aquire access to {0} for DiscardForwardDraft", lockFile);
            }
        }

        /// <summary>
        /// The agent declines an item offered to it: the item goes back to its queue (AgentDeclineRequest), and the
        /// item records the decline.
        /// </summary>
        public void Decline(string conversationId, string employeeId, NodeTypes noteType, string queueId)
        {
            var agent = GetAgentFromEmployeeId(employeeId, ActionType.Decline)
                        ?? throw new MissingAgentException("Agent ID is empty", Util.ValidateEmployeeIdAsGuid(employeeId));
            Guid.TryParse(queueId, out var queueGuid);
            mServiceBus.Publish(new AgentDeclineRequest(conversationId, DateTimeOffset.Now)
            {
                AgentID = agent.ID,
                QueueId = queueGuid,
                Reason = AgentDeclinedReason.Declined
            });
            Logger.Log(this, Level.Debug, "MT=> Published AgentDeclineRequest for Interaction Id: {0}, Agent Guid: {1}, Queue Guid: {2}", conversationId, agent.ID, queueGuid);

            var conversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);
            conversation.UpdateProperty(PropertyName.LastAgentId, agent.ID.ToString());
            conversation.UpdateProperty(PropertyName.LastAgentAction, ActionType.Decline.ToString());
            conversation.UpdateProperty(PropertyName.LastAgentActionDate, DateTime.Now.ToElasticsearchDateFormat());
            conversation.UpdateProperty(PropertyName.LastEmployeeName, agent.Name);
            conversation.Update();
        }

        public void Hold(string conversationId, string employeeId, NodeTypes noteType) => ToggleHold(conversationId, employeeId, noteType, ActionType.Hold);

        public void RemoveHold(string conversationId, string employeeId, NodeTypes noteType) => ToggleHold(conversationId, employeeId, noteType, ActionType.RemoveHold);

        /// <summary>
        /// Creates an employee's draft: a reply or forward of the original item (its message copied as the draft's),
        /// or a new e-mail from the addresses given. The draft joins its original's drafts; the answer's description
        /// carries its id as "id:&lt;&lt;ID&gt;&gt;", which PrepareEmail reads.
        /// </summary>
        private HttpStatusCodeResult CreateEmailDraft(Employee employee, ActionType actionType, MessageConversation? originalConversation = null,
            string? from = null, string? to = null, string? subject = null, string? emailCase = null)
        {
            try
            {
                IEmail draftMail = new RebexEmail(mConfigProvider, mMessageIndexController);
                var isForward = actionType == ActionType.Forward || actionType == ActionType.DoomsdayEmailSupervisorPickup;
                if (originalConversation != null)
                {
                    draftMail.Load(originalConversation.GetFilePath(), originalConversation.ConversationId);
                    var originalFrom = draftMail.GetFromToString();
                    var originalSubject = draftMail.Subject ?? string.Empty;
                    draftMail.InReplyToId = draftMail.MessageId;
                    draftMail.SetTo(isForward ? string.Empty : originalFrom);
                    draftMail.SetCc(string.Empty);
                    draftMail.SetBcc(string.Empty);
                    draftMail.Subject = (isForward ? "FW: " : "RE: ") + originalSubject;
                }
                if (from != null) draftMail.SetFrom(from);
                if (to != null) draftMail.SetTo(to);
                if (subject != null) draftMail.Subject = subject;
                draftMail.ActionType = actionType;
                draftMail.MediaType = MediaType.Email;

                var draftConversation = draftMail.Clone(mMessageIndexController, mHelper, employee.SiteRefId);
                draftConversation.UpdateProperty(PropertyName.SiteKey, employee.SiteRefId.ToString());
                draftConversation.UpdateProperty(PropertyName.DateCreated, DateTime.UtcNow.ToElasticsearchDateFormat());
                draftConversation.UpdateProperty(PropertyName.Folder, FolderNames.Draft.ToString());
                draftConversation.UpdateProperty(PropertyName.HandlingEmployeeId, employee.ID.ToString());
                draftConversation.UpdateProperty(PropertyName.ActionType, actionType.ToString());
                draftConversation.UpdateProperty(PropertyName.Subject, draftMail.Subject);
                draftConversation.UpdateProperty(PropertyName.From, draftMail.GetFromToString());
                draftConversation.UpdateProperty(PropertyName.DraftTo, draftMail.GetToToString());
                if (!string.IsNullOrEmpty(emailCase)) draftConversation.UpdateProperty(PropertyName.Case, emailCase);
                if (originalConversation != null)
                {
                    draftConversation.UpdateProperty(isForward ? PropertyName.OriginalMessageIdForwardingFrom : PropertyName.OriginalMessageIdReplyingTo,
                        originalConversation.ConversationId);
                }
                draftConversation.Insert(draftMail.MailMessage, false);

                if (originalConversation != null)
                {
                    originalConversation.UpdateDraftAdd(draftConversation.ConversationId, originalConversation.LoadProperty(PropertyName.DraftId));
                    originalConversation.Update();
                }
                Logger.Log(this, Level.Info, "Draft {0} ({1}) created for employee {2}", draftConversation.ConversationId, actionType, employee.ID);
                return new HttpStatusCodeResult(HttpStatusCode.OK, string.Format("Draft created id:<<{0}>>", draftConversation.ConversationId));
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return new HttpStatusCodeResult(HttpStatusCode.InternalServerError, string.Format("Draft not created: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Hands an existing draft to the employee (and agent) that takes its item again.
        /// </summary>
        private void UpdateExistingEmailDraft(Agent? agent, Employee employee, ActionType actionType, MessageConversation originalConversation, MessageConversation draftConversation)
        {
            draftConversation.UpdateProperty(PropertyName.HandlingEmployeeId, employee.ID.ToString());
            draftConversation.UpdateProperty(PropertyName.ActionType, actionType.ToString());
            draftConversation.UpdateProperty(PropertyName.Folder, FolderNames.Draft.ToString());
            if (agent != null)
            {
                draftConversation.UpdateProperty(PropertyName.LastAgentId, agent.ID.ToString());
                draftConversation.UpdateProperty(PropertyName.LastEmployeeName, agent.Name);
            }
            draftConversation.Update();
            Logger.Log(this, Level.Debug, "Draft {0} of {1} handed to employee {2}", draftConversation.ConversationId, originalConversation.ConversationId, employee.ID);
        }

        /// <summary>
        /// Resets a reply draft's recipients from its original (the loaded mail): its sender, and for a reply to all
        /// its copies too.
        /// </summary>
        private void ResetToFields(string conversationId, ActionType actionType, MessageConversation originalConversation, MessageConversation draftConversation, bool update)
        {
            draftConversation.UpdateProperty(PropertyName.DraftTo, mMail.GetFromToString());
            draftConversation.UpdateProperty(PropertyName.DraftCc, actionType == ActionType.ReplyAll ? mMail.GetCcToString() : string.Empty);
            if (update)
            {
                draftConversation.Update();
            }
            Logger.Log(this, Level.Debug, "Recipients of draft {0} reset from {1}", draftConversation.ConversationId, conversationId);
        }

        /// <summary>
        /// Transfers an item outside the contact centre: its message is sent on to the destination address through
        /// the site's first SMTP server, and the item is completed as transferred.
        /// </summary>
        private void TransferExternally(MessageConversation originalConversation, string destination, Guid invokingEmployeeGuid)
        {
            var smtpServer = mConfigProvider.EmailMediaServerSmtpServers.Query(q => q.FirstOrDefault())
                             ?? throw new InvalidOperationException("No SMTP server to transfer " + originalConversation.ConversationId + " through");
            mMail.Load(originalConversation.GetFilePath(), originalConversation.ConversationId);
            mMail.SetFrom(smtpServer.FromEmailAddress);
            mMail.SetTo(destination);
            mMail.SetCc(string.Empty);
            mMail.SetBcc(string.Empty);
            mMail.Send(smtpServer.OutgoingServerName, smtpServer.Port, smtpServer.Username, smtpServer.Password, smtpServer.EnableSSL,
                smtpServer.IsSMTPAutheticationRequired, originalConversation.ConversationId);

            mServiceBus.Publish(new WorkItemCompleteRequest(originalConversation.ConversationId, WorkItemCompletedReason.CompletedTransfer, NodeTypes.Email, DateTimeOffset.Now)
            {
                EmployeeID = invokingEmployeeGuid
            });
            Logger.Log(this, Level.Debug, "MT=> Published WorkItemCompleteRequest with Reason '{0}' for Interaction Id: {1} (sent on to {2})",
                WorkItemCompletedReason.CompletedTransfer, originalConversation.ConversationId, destination);
        }
    }
}
