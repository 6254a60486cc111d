/*
 * Declares the email operations behind a conversation: previewing messages and drafts, creating,
 * saving and sending replies and forwards, managing attachments and embedded images, and marking
 * mail as junk or as needing no reply. Conversations and employees are identified by strings here.
 * The exceptions are Warn, GetReusableCase and one CreateEmailDraft overload, which take a Guid.
 * Draft work spans CreateEmailDraft or GetDraft, edits through SaveDraft, UpdateFrom and the
 * attachment calls, and then Send, SendForward or a discard call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;
using Elderix.RenvoVik.Models;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.MCC.Server.Common;
using jaltaRen.Storage.Common.Models;
using Rebex.Mail;

namespace Elderix.RenvoVik.Services
{
    public interface IEmailService
    {
        /// <summary>
        /// getQueueDraft defaults to false, so a queue draft is not requested unless asked for.
        /// </summary>
        EmailConversationModel GetPreview(string conversationId, string employeeId, string monthYearReceived, bool getQueueDraft = false);
        EmailConversationModel GetWorkTimerPreview(string originalConversationId, string monthYearDateCreated);
        /// <summary>
        /// draftConversationId defaults to null. GetDraftFromDraftId takes the same leading
        /// arguments without it.
        /// </summary>
        EmailConversationModel GetDraft(string conversationId, string employeeId, ActionType actionType, string draftConversationId = null);
        EmailConversationModel GetDraftFromDraftId(string conversationId, string employeeId, ActionType actionType);
        /// <summary>
        /// Returns a string and takes the queue's details as separate strings. emailForwardType
        /// defaults to null, so accepts that are not forwards can omit it.
        /// </summary>
        string PrepareEmail(string conversationId, string employeeId, string queueId, string queueReporting, string queueName, string emailAcceptType, string emailForwardType = null);
        void Like(string conversationId, DateTime? approximateDateCreated);
        void UndoLike(string conversationId, DateTime? approximateDateCreated);
        void Reuse(string conversationId, DateTime? approximateDateCreated);
        void Dislike(string conversationId, DateTime? approximateDateCreated);
        void Warn(string conversationId, Guid employeeId, string warningReason, DateTime? approximateDateCreated);
        void RemoveWarning(string conversationId, DateTime? approximateDateCreated);
        void LinkToTemplate(string conversationId, string templateId, DateTime? approximateDateCreated);
        void UnlinkTemplate(string conversationId, DateTime? approximateDateCreated);
        EmailConversationModel GetReusableCase(string to, Guid employeeId);
        /// <summary>
        /// The two overloads identify the employee by Guid or by Employee object. Every parameter
        /// after actionType is optional, and only the Employee overload accepts emailForwardType.
        /// </summary>
        EmailUpdateModel CreateEmailDraft(Guid employeeGuid, ActionType actionType, MessageConversation originalMessageConversation = null, string from = null, string to = null, string subject = null, string emailCase = null, DirectoryEntryModel directoryEntryModel = null, bool originalCase = false);
        EmailUpdateModel CreateEmailDraft(Employee employee, ActionType actionType, MessageConversation originalMessageConversation = null, string from = null, string to = null, string subject = null, string emailCase = null, DirectoryEntryModel directoryEntryModel = null, bool originalCase = false, string emailForwardType = null);
        void Send(string conversationId, string emailHtmlBody, string emailPlainTextBody, string to, string cc, string bcc, string subject, string employeeId);
        /// <summary>
        /// transfer is required, while isTransferExternally defaults to false. The body, recipients
        /// and subject come in a different order than in Send.
        /// </summary>
        void SendForward(
            string conversationId,
            string to,
            string cc,
            string bcc,
            string subject,
            string emailHtmlBody,
            string emailPlainTextBody,
            bool transfer,
            string employeeId,
            bool isTransferExternally = false);
        void TransferExternally(string conversationId, string destination, string employeeId);
        List<string> TagFailedRouteFolder(string conversationId, string employeeId, string folder);
        /// <summary>
        /// DiscardDraft is keyed by the draft's id, and DiscardForwardDraft by the conversation id.
        /// </summary>
        void DiscardDraft(string draftId, string employeeId);
        void DiscardForwardDraft(string conversationId, string employeeId);
        void NoReply(string conversationId, string employeeId);
        void Junk(string conversationId, string employeeId);
        EmailAttachmentStream GetAttachmentStream(string conversationId, string fileName);
        /// <summary>
        /// Both results come back through out parameters, so an implementation must assign each one
        /// before returning, even when only one applies.
        /// </summary>
        void GetEmailResourceOrAttachment(string conversationId, string resourceId, out LinkedResource resource, out Attachment attachment);
        void SaveDraft(string conversationId, string employeeId, EmailUpdateModel model);
        List<QueueEmailInfo> GetQueueEmails(string conversationId, string employeeId);
        EmailFrom UpdateFrom(string conversationId, string queueId, string email);
        /// <summary>
        /// AddAttachments and InsertImages read raw HttpContent asynchronously. EmbedDataUris takes
        /// data URIs already received as StringModel values and runs synchronously.
        /// </summary>
        Task<List<EmailAttachmentResponse>> AddAttachments(string conversationId, System.Net.Http.HttpContent content, string employeeId);
        void DeleteAttachmentByFileName(string conversationId, string fileName);
        void DeleteAllAttachments(string conversationId);
        Task<List<string>> InsertImages(string conversationId, System.Net.Http.HttpContent content, string employeeId);
        List<StringModel> EmbedDataUris(string conversationId, StringModel[] dataUris, string employeeId);
        Task UpdateAttachmentContent(string conversationId);
        void CopyReplyTemplateImages(string conversationId, string replyTemplatePath);
        void CopyReplyTemplateImagesForPersonalReplyTemplate(string employeeId, string replyTemplatePath);
        System.Guid GetSiteForConversation(string conversationId);
    }
}
