using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// The service's members that IEmailService and the other pieces call and no piece holds: the previews and
    /// drafts the editor opens, saving and sending a draft (the Storage mailer sends what stands in the outbox),
    /// forwarding and transferring outside, and the steps PrepareEmail, NoReply, Junk and TagFailedRouteFolder take.
    /// Each works as its neighbours do: under the conversation's mutex, through the message store's properties.
    /// </summary>
    public partial class EmailService
    {
        /// <summary>
        /// The item's preview (monthYearReceived "MMyyyy" hints its roll); getQueueDraft shows the draft the queued
        /// item holds, where it has one.
        /// </summary>
        public EmailConversationModel GetPreview(string conversationId, string employeeId, string monthYearReceived, bool getQueueDraft = false)
        {
            var dateCreated = EmailUtilities.GetDateCreatedFromMonthYearString(monthYearReceived);
            var conversation = CreateMessageConversation(conversationId);
            if (getQueueDraft)
            {
                var draftId = conversation.GetDrafts(dateCreated).FirstOrDefault(d => File.Exists(GetFilePath(d)));
                if (!string.IsNullOrEmpty(draftId))
                {
                    return LoadModel(CreateMessageConversation(draftId), null, true);
                }
            }
            return LoadModel(conversation, dateCreated, false);
        }

        /// <summary>
        /// The original item that the work timer shows, as a preview.
        /// </summary>
        public EmailConversationModel GetWorkTimerPreview(string originalConversationId, string monthYearDateCreated)
        {
            return GetPreview(originalConversationId, null, monthYearDateCreated, false);
        }

        /// <summary>
        /// The employee's draft for an item: the draft given, the item itself when it is a draft (a new, bounced or
        /// failed send draft), else the item's draft that the employee handles.
        /// </summary>
        public EmailConversationModel GetDraft(string conversationId, string employeeId, ActionType actionType, string draftConversationId = null)
        {
            var draftId = draftConversationId;
            if (string.IsNullOrEmpty(draftId))
            {
                var conversation = CreateMessageConversation(conversationId);
                if (actionType == ActionType.NewDraft || actionType == ActionType.Bounce || actionType == ActionType.FailedSend ||
                    conversation.LoadProperty(PropertyName.Folder) == FolderNames.Draft.ToString())
                {
                    draftId = conversationId;
                }
                else
                {
                    draftId = conversation.GetDrafts().FirstOrDefault(d =>
                        string.Equals(CreateMessageConversation(d).LoadProperty(PropertyName.HandlingEmployeeId), employeeId, StringComparison.OrdinalIgnoreCase));
                }
            }
            if (string.IsNullOrEmpty(draftId))
            {
                throw new FileNotFoundException($"No draft of employee {employeeId} for conversation {conversationId}");
            }
            return LoadModel(CreateMessageConversation(draftId), null, true);
        }

        /// <summary>
        /// Clears the warning that Warn wrote on the item.
        /// </summary>
        public void RemoveWarning(string conversationId, DateTime? approximateDateCreated)
        {
            ClearProperties(conversationId, approximateDateCreated, "removing the warning", PropertyName.DateLastWarned, PropertyName.LastWarnedBy, PropertyName.LastWarningReason);
        }

        /// <summary>
        /// Clears the link to a reply template that LinkToTemplate wrote on the item.
        /// </summary>
        public void UnlinkTemplate(string conversationId, DateTime? approximateDateCreated)
        {
            ClearProperties(conversationId, approximateDateCreated, "unlinking the template", PropertyName.GlobalReplyTemplateId);
        }

        /// <summary>
        /// Stores the editor's fields on the draft (the message file is written when it is sent).
        /// </summary>
        public void SaveDraft(string conversationId, string employeeId, EmailUpdateModel model)
        {
            var mutexName = EmailUtilities.GetMutexNameByConversationId(conversationId, mMessageIndexController, mConfiguration);
            if (!MutexUtil.AcquireAndAct(mutexName, () =>
            {
                var draftConversation = CreateMessageConversation(conversationId);
                var props = draftConversation.LoadProperties(PropertyName.Folder, PropertyName.FailedRouteReason);
                if (!CanSaveOrSend(conversationId, draftConversation.GetProperty(props, PropertyName.Folder), draftConversation.GetProperty(props, PropertyName.FailedRouteReason)))
                {
                    throw new InvalidOperationException($"Conversation {conversationId} can't be saved or sent");
                }
                draftConversation.UpdateProperty(PropertyName.HandlingEmployeeId, employeeId);
                SaveConversation(draftConversation, model.EmailHtmlBody, model.EmailPlainTextBody, model.To, model.Cc, model.Bcc, model.Subject, model.IsRetryExitSave);
            }, Settings.Default.EmailMutexTimeout))
            {
                Logger.Log(this, Level.Warning, "EmailService: Unable to aquire access to {0} for SaveDraft", mutexName);
                throw new Exception($"Unable to acquire mutex lock {mutexName}");
            }
        }

        /// <summary>
        /// Sends a reply or new draft: checked (folder, queue, addresses, size), written to its file and put in the
        /// outbox through the SMTP server of its from address; its original is handled and its work item completed.
        /// </summary>
        public void Send(string conversationId, string emailHtmlBody, string emailPlainTextBody, string to, string cc, string bcc, string subject, string employeeId)
        {
            SendDraft(conversationId, emailHtmlBody, emailPlainTextBody, to, cc, bcc, subject, employeeId, ActionType.Reply, false, false);
        }

        /// <summary>
        /// Sends a forward draft as Send does; a forward that transfers the item completes it as transferred.
        /// </summary>
        public void SendForward(string conversationId, string to, string cc, string bcc, string subject, string emailHtmlBody,
            string emailPlainTextBody, bool transfer, string employeeId, bool isTransferExternally = false)
        {
            SendDraft(conversationId, emailHtmlBody, emailPlainTextBody, to, cc, bcc, subject, employeeId,
                transfer ? ActionType.ForwardTransfer : ActionType.Forward, transfer, isTransferExternally);
        }

        /// <summary>
        /// Transfers an item outside the contact centre: a forward draft of it goes to the destination address and
        /// the item is completed as transferred.
        /// </summary>
        public void TransferExternally(string conversationId, string destination, string employeeId)
        {
            var employee = mConfiguration.GetEmployee(Guid.Parse(employeeId))
                           ?? throw new Exception($"Employee is null for conversation {conversationId} & employee id {employeeId}!");
            var original = CreateMessageConversation(conversationId);
            var draft = CreateEmailDraft(employee, ActionType.Forward, original, null, destination);
            SendForward(draft.Id, destination, string.Empty, string.Empty, draft.Subject, draft.EmailHtmlBody, draft.EmailPlainTextBody, true, employeeId, true);
        }

        /// <summary>
        /// Creates an employee's draft: a reply, reply to all or forward of the original (its message quoted under
        /// the queue signature), or a new e-mail from the fields given. The draft joins its original's drafts.
        /// </summary>
        public EmailUpdateModel CreateEmailDraft(Employee employee, ActionType actionType, MessageConversation originalMessageConversation = null,
            string from = null, string to = null, string subject = null, string emailCase = null, DirectoryEntryModel directoryEntryModel = null,
            bool originalCase = false, string emailForwardType = null)
        {
            if (employee == null)
            {
                throw new Exception("Employee is null, no draft created");
            }
            var draftId = TicketHelper.GetUniqueCode(6);
            var draftEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
            var draftConversation = CreateMessageConversation(draftId);
            var isForward = actionType == ActionType.Forward || StringUtil.EqualsIgnoreCase(emailForwardType, ActionType.Forward.ToString());
            string lastQueueId = null;

            if (originalMessageConversation != null)
            {
                var props = originalMessageConversation.LoadProperties(PropertyName.LastQueueId, PropertyName.From, PropertyName.FromName, PropertyName.DateReceived,
                    PropertyName.MediaType, PropertyName.To, PropertyName.ToNames, PropertyName.CcAddresses, PropertyName.CcNames, PropertyName.Subject, PropertyName.Case);
                var original = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
                original.Load(originalMessageConversation.GetFilePath(), originalMessageConversation.ConversationId);
                lastQueueId = originalMessageConversation.GetProperty(props, PropertyName.LastQueueId);
                var originalSubject = originalMessageConversation.GetProperty(props, PropertyName.Subject) ?? string.Empty;
                emailCase = emailCase ?? originalMessageConversation.GetProperty(props, PropertyName.Case);

                draftEmail.MailMessage = original.MailMessage.Clone();
                draftEmail.MailMessage.InReplyTo.Clear();
                draftEmail.MailMessage.InReplyTo.Add(original.MessageId);
                draftEmail.SetFrom(from ?? string.Empty);
                draftEmail.SetTo(to ?? (isForward ? string.Empty : originalMessageConversation.GetProperty(props, PropertyName.From)));
                draftEmail.SetCc(actionType == ActionType.ReplyAll ? string.Join(";", SplitList(originalMessageConversation.GetProperty(props, PropertyName.To))
                    .Concat(SplitList(originalMessageConversation.GetProperty(props, PropertyName.CcAddresses)))) : string.Empty);
                draftEmail.SetBcc(string.Empty);
                draftEmail.MailMessage.Subject = subject ?? (isForward ? "FW: " : "RE: ") + originalSubject;
                if (!isForward)
                {
                    draftEmail.MailMessage.Attachments.Clear();
                }
                draftEmail.MailMessage.BodyHtml = GetHtmlBody(draftId, draftEmail, actionType, lastQueueId,
                    originalMessageConversation.GetProperty(props, PropertyName.From), originalMessageConversation.GetProperty(props, PropertyName.FromName),
                    originalMessageConversation.GetProperty(props, PropertyName.DateReceived), originalMessageConversation.GetProperty(props, PropertyName.MediaType),
                    SplitList(originalMessageConversation.GetProperty(props, PropertyName.To)), SplitList(originalMessageConversation.GetProperty(props, PropertyName.ToNames)),
                    SplitList(originalMessageConversation.GetProperty(props, PropertyName.CcAddresses)), SplitList(originalMessageConversation.GetProperty(props, PropertyName.CcNames)),
                    originalSubject, original.BodyHtml, originalCase);
            }
            else
            {
                draftEmail.SetFrom(from ?? string.Empty);
                draftEmail.SetTo(to ?? string.Empty);
                draftEmail.MailMessage.Subject = subject ?? string.Empty;
                draftEmail.MailMessage.BodyHtml = GetHtmlBody(draftId, draftEmail, actionType, null, string.Empty, string.Empty, string.Empty, jaltaRen.Storage.Common.Models.MediaType.Email.ToString(),
                    new string[0], new string[0], new string[0], new string[0], string.Empty, string.Empty, originalCase);
            }
            if (directoryEntryModel != null && string.IsNullOrEmpty(to))
            {
                draftEmail.SetTo(directoryEntryModel.Email);
            }

            var dateCreated = DateTime.UtcNow;
            draftEmail.Id = draftId;
            draftEmail.Save(draftConversation.GetFilePath(employee.SiteRefId, dateCreated, string.Empty));

            draftConversation.UpdateProperty(PropertyName.SiteKey, employee.SiteRefId.ToString());
            draftConversation.UpdateProperty(PropertyName.DateCreated, dateCreated.ToElasticsearchDateFormat());
            draftConversation.UpdateProperty(PropertyName.MediaType, jaltaRen.Storage.Common.Models.MediaType.Email.ToString());
            draftConversation.UpdateProperty(PropertyName.Folder, FolderNames.Draft.ToString());
            draftConversation.UpdateProperty(PropertyName.HandlingEmployeeId, employee.ID.ToString());
            draftConversation.UpdateProperty(PropertyName.ActionType, actionType.ToString());
            draftConversation.UpdateProperty(PropertyName.Subject, draftEmail.MailMessage.Subject);
            draftConversation.UpdateProperty(PropertyName.DraftTo, AddressList(draftEmail.MailMessage.To));
            draftConversation.UpdateProperty(PropertyName.DraftCc, AddressList(draftEmail.MailMessage.CC));
            draftConversation.UpdateProperty(PropertyName.Body, draftEmail.MailMessage.BodyHtml);
            draftConversation.UpdateProperty(PropertyName.LastQueueId, lastQueueId);
            draftConversation.UpdateProperty(PropertyName.Case, emailCase);
            if (originalMessageConversation != null)
            {
                draftConversation.UpdateProperty(isForward ? PropertyName.OriginalMessageIdForwardingFrom : PropertyName.OriginalMessageIdReplyingTo,
                    originalMessageConversation.ConversationId);
            }
            draftConversation.Insert(draftEmail.MailMessage, false);

            if (originalMessageConversation != null)
            {
                originalMessageConversation.UpdateDraftAdd(draftId, originalMessageConversation.LoadProperty(PropertyName.DraftId));
                originalMessageConversation.Update();
            }
            Logger.Log(this, Level.Info, "Draft {0} ({1}) created for employee {2}", draftId, actionType, employee.ID);

            return new EmailUpdateModel
            {
                Id = draftId,
                To = AddressList(draftEmail.MailMessage.To),
                Cc = AddressList(draftEmail.MailMessage.CC),
                Bcc = string.Empty,
                Subject = draftEmail.MailMessage.Subject,
                EmailHtmlBody = draftEmail.MailMessage.BodyHtml,
                EmailPlainTextBody = draftEmail.MailMessage.BodyText
            };
        }

        /// <summary>
        /// Hands an existing draft to the employee (and agent) that takes its item again.
        /// </summary>
        private void UpdateExistingEmailDraft(Agent agent, Employee employee, ActionType actionType, MessageConversation originalConversation, MessageConversation draftConversation)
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
        /// (or a historical reply to all) its recipients and copies too.
        /// </summary>
        private void ResetToFields(RebexEmail originalEmail, string conversationId, ActionType actionType, MessageConversation originalConversation,
            MessageConversation draftConversation, bool update, string emailForwardType = null)
        {
            if (originalEmail.MailMessage.From.Count == 0)
            {
                originalEmail.Load(originalConversation.GetFilePath(), originalConversation.ConversationId);
            }
            var replyAll = actionType == ActionType.ReplyAll || StringUtil.EqualsIgnoreCase(emailForwardType, "HistoricalReplyAll");
            draftConversation.UpdateProperty(PropertyName.DraftTo, AddressList(originalEmail.MailMessage.From));
            draftConversation.UpdateProperty(PropertyName.DraftCc, replyAll
                ? string.Join(";", new[] { AddressList(originalEmail.MailMessage.To), AddressList(originalEmail.MailMessage.CC) }.Where(s => !string.IsNullOrWhiteSpace(s)))
                : string.Empty);
            if (update)
            {
                draftConversation.Update();
            }
            Logger.Log(this, Level.Debug, "Recipients of draft {0} reset from {1}", draftConversation.ConversationId, conversationId);
        }

        /// <summary>
        /// Records the employee's answer (no reply, junk) on the item, which is handled, and completes its work item.
        /// </summary>
        private void WriteReply(RebexEmail email, string conversationId, string employeeId)
        {
            var conversation = CreateMessageConversation(conversationId);
            var agent = Guid.TryParse(employeeId, out var employeeGuid)
                ? mConfiguration.GetAgentFromEmployeeIdByMedia(employeeGuid, NodeTypes.Email, ActionType.Completed) : null;
            conversation.UpdateProperty(PropertyName.Folder, FolderNames.Handled.ToString());
            conversation.UpdateProperty(PropertyName.HandlingEmployeeId, employeeId);
            conversation.UpdateProperty(PropertyName.LastAgentActionDate, DateTime.Now.ToElasticsearchDateFormat());
            if (agent != null)
            {
                conversation.UpdateProperty(PropertyName.LastAgentId, agent.ID.ToString());
                conversation.UpdateProperty(PropertyName.LastEmployeeName, agent.Name);
            }
            conversation.Update();

            mServiceBus.Publish(new WorkItemCompleteRequest(conversationId, WorkItemCompletedReason.CompletedByAgent, NodeTypes.Email, DateTimeOffset.Now)
            {
                AgentID = agent?.ID ?? Guid.Empty
            });
            Logger.Log(this, Level.Debug, "MT=> Published WorkItemCompleteRequest for Interaction Id: {0} ({1}), Employee Guid: {2}", conversationId, email.FilePath, employeeId);
        }

        /// <summary>
        /// Moves an item to the failed-route folder, with the reason given.
        /// </summary>
        private void MoveToFailedRouteFolder(MessageConversation conversation, string reason)
        {
            conversation.UpdateProperty(PropertyName.Folder, FolderNames.FailedRoute.ToString());
            conversation.UpdateProperty(PropertyName.FailedRouteReason, reason);
            conversation.UpdateProperty(PropertyName.LastAgentActionDate, DateTime.Now.ToElasticsearchDateFormat());
            conversation.Update();
            Logger.Log(this, Level.Info, "Conversation {0} moved to {1} ({2})", conversation.ConversationId, FolderNames.FailedRoute, reason);
        }

        /// <summary>
        /// Runs a read or write of the message store again while it fails, as the message files are.
        /// </summary>
        private void RetryReadWriteAction(Func<bool> action)
        {
            HelperCommon.RetryReadWriteAction(action);
        }

        private void SendDraft(string draftId, string emailHtmlBody, string emailPlainTextBody, string to, string cc, string bcc, string subject,
            string employeeId, ActionType actionType, bool transfer, bool isTransferExternally)
        {
            var mutexName = EmailUtilities.GetMutexNameByConversationId(draftId, mMessageIndexController, mConfiguration);
            if (!MutexUtil.AcquireAndAct(mutexName, () =>
            {
                var draftConversation = CreateMessageConversation(draftId);
                var props = draftConversation.LoadProperties(PropertyName.Folder, PropertyName.FailedRouteReason, PropertyName.LastQueueId, PropertyName.From,
                    PropertyName.SmtpId, PropertyName.Case, PropertyName.Subject, PropertyName.SiteKey, PropertyName.MailboxId,
                    PropertyName.OriginalMessageIdReplyingTo, PropertyName.OriginalMessageIdForwardingFrom);
                var folder = draftConversation.GetProperty(props, PropertyName.Folder);
                if (!CanSaveOrSend(draftId, folder, draftConversation.GetProperty(props, PropertyName.FailedRouteReason)))
                {
                    throw new InvalidOperationException($"Conversation {draftId} can't be saved or sent");
                }
                if (!HasValidQueue(folder, draftConversation.GetProperty(props, PropertyName.LastQueueId), employeeId, out var reason, out _))
                {
                    throw new ValidationException(reason);
                }
                ValidateEmailAddresses(to, cc, bcc);
                Guid.TryParse(draftConversation.GetProperty(props, PropertyName.SiteKey), out var siteKey);
                subject = GetValidatedDraftSubject(draftId, subject, draftConversation.GetProperty(props, PropertyName.Case),
                    draftConversation.GetProperty(props, PropertyName.Subject) ?? string.Empty, siteKey);

                var smtpServer = FindSmtpServer(draftConversation, props, out var fromAddress, string.Empty, isTransferExternally)
                                 ?? throw new ValidationException($"No SMTP server sends from the address of conversation {draftId}");
                SaveConversation(draftConversation, emailHtmlBody, emailPlainTextBody, to, cc, bcc, subject, false, true);
                var filePath = draftConversation.GetFilePath();
                if (File.Exists(filePath) && new FileInfo(filePath).Length > GetMaxMessageSize(smtpServer))
                {
                    throw new ValidationException($"Conversation {draftId} is larger than its SMTP server accepts");
                }

                draftConversation.UpdateProperty(PropertyName.SmtpId, smtpServer.ID.ToString());
                draftConversation.UpdateProperty(PropertyName.From, fromAddress);
                draftConversation.UpdateProperty(PropertyName.Folder, FolderNames.Outbox.ToString());
                draftConversation.UpdateProperty(PropertyName.HandlingEmployeeId, employeeId);
                draftConversation.UpdateProperty(PropertyName.DateDraftSent, DateTime.Now.ToElasticsearchDateFormat());
                draftConversation.Update();
                Logger.Log(this, Level.Info, "Draft {0} put in the outbox, from {1} through {2}", draftId, fromAddress, smtpServer.Name);

                var originalId = draftConversation.GetProperty(props, PropertyName.OriginalMessageIdReplyingTo);
                if (string.IsNullOrWhiteSpace(originalId))
                {
                    originalId = draftConversation.GetProperty(props, PropertyName.OriginalMessageIdForwardingFrom);
                }
                if (!string.IsNullOrWhiteSpace(originalId))
                {
                    CompleteOriginal(originalId, draftId, employeeId, actionType, transfer);
                }
            }, Settings.Default.EmailMutexTimeout))
            {
                Logger.Log(this, Level.Warning, "EmailService: Unable to aquire access to {0} for Send", mutexName);
                throw new Exception($"Unable to acquire mutex lock {mutexName}");
            }
        }

        /// <summary>
        /// The original of a sent draft: the draft leaves its drafts, it records the action, and a reply or a
        /// transferring forward handles it and completes its work item.
        /// </summary>
        private void CompleteOriginal(string originalId, string draftId, string employeeId, ActionType actionType, bool transfer)
        {
            var original = CreateMessageConversation(originalId);
            original.UpdateDraftRemove(draftId);
            original.UpdateProperty(PropertyName.LastAgentAction, actionType.ToString());
            original.UpdateProperty(PropertyName.LastAgentActionDate, DateTime.Now.ToElasticsearchDateFormat());
            original.UpdateProperty(PropertyName.HandlingEmployeeId, employeeId);
            var completes = actionType != ActionType.Forward;
            if (completes)
            {
                original.UpdateProperty(PropertyName.Folder, (transfer ? FolderNames.Transferred : FolderNames.Handled).ToString());
            }
            original.Update();
            if (completes)
            {
                var agent = Guid.TryParse(employeeId, out var employeeGuid)
                    ? mConfiguration.GetAgentFromEmployeeIdByMedia(employeeGuid, NodeTypes.Email, ActionType.Completed) : null;
                mServiceBus.Publish(new WorkItemCompleteRequest(originalId, transfer ? WorkItemCompletedReason.CompletedTransfer : WorkItemCompletedReason.CompletedByAgent,
                    NodeTypes.Email, DateTimeOffset.Now)
                {
                    AgentID = agent?.ID ?? Guid.Empty
                });
                Logger.Log(this, Level.Debug, "MT=> Published WorkItemCompleteRequest for Interaction Id: {0}, Employee Guid: {1}", originalId, employeeId);
            }
        }

        private EmailConversationModel LoadModel(MessageConversation conversation, DateTime? dateCreated, bool isDraft)
        {
            var props = conversation.LoadProperties(new List<PropertyName> { PropertyName.DateReceived, PropertyName.DateCreated }, dateCreated);
            var filePath = conversation.GetFilePath(dateCreated);
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException($"Conversation {conversation.ConversationId} has no message file", filePath);
            }
            var mail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
            mail.Load(filePath, conversation.ConversationId);
            var dateReceived = conversation.GetProperty(props, PropertyName.DateReceived);
            return new EmailConversationModel(mail, string.IsNullOrEmpty(dateReceived) ? DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss") : dateReceived,
                conversation.GetProperty(props, PropertyName.DateCreated), conversation, isDraft, isDraft);
        }

        private void ClearProperties(string conversationId, DateTime? approximateDateCreated, string what, params PropertyName[] names)
        {
            try
            {
                var conversation = CreateMessageConversation(conversationId);
                // The indexed creation date goes with the update, so it reaches the record already indexed.
                conversation.UpdateProperty(PropertyName.DateCreated, conversation.LoadProperty(PropertyName.DateCreated, approximateDateCreated));
                foreach (var name in names)
                {
                    conversation.UpdateProperty(name, string.Empty);
                }
                conversation.Update();
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error {0} for conversation id {1}: {2}", what, conversationId, e);
            }
        }

        /// <summary>
        /// A mail's addresses as the site's fields hold them: "a@x;b@y" (CreateMailAddressList reads them back).
        /// </summary>
        private static string AddressList(Rebex.Mime.Headers.MailAddressCollection addresses)
        {
            return string.Join(";", addresses.Select(a => a.Address));
        }

        private static IReadOnlyList<string> SplitList(string list)
        {
            return (list ?? string.Empty).Split(';').Where(s => !string.IsNullOrWhiteSpace(s)).ToList();
        }
    }
}
