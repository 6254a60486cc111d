/*
 * Declares the email contract, in which conversations are identified by strings and employees
 * mostly by string ids. The two CreateEmailDraft overloads take a Guid or an Employee instead, and
 * GetReusableCase takes a Guid. Queries return EmailConversationModel, EmailUpdateModel, strings
 * or lists, while most operations that change state return void, so callers see failures only
 * through exceptions. AddAttachments, InsertImages and UpdateAttachmentContent are the only
 * members that return tasks.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.MCC.Server.Common;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Elderix.DralelioConfig.Models;
using Rebex.Mail;

namespace Elderix.DralelioConfig.Services
{
    public interface IEmailService
    {
        /// <summary>
        /// getQueueDraft defaults to false, so calls with three arguments pass false without naming
        /// it.
        /// </summary>
        EmailConversationModel GetPreview(string conversationId, string employeeId, string monthYearReceived, bool getQueueDraft = false);

        EmailConversationModel GetWorkTimerPreview(string originalConversationId, string monthYearDateCreated);

        /// <summary>
        /// draftConversationId is optional and defaults to null, whereas GetDraftFromDraftId below
        /// has no such parameter and takes only the conversation, employee and action type.
        /// </summary>
        EmailConversationModel GetDraft(string conversationId, string employeeId, ActionType actionType, string draftConversationId = null);

        EmailConversationModel GetDraftFromDraftId(string conversationId, string employeeId, ActionType actionType);

        string PrepareEmail(string conversationId, string employeeId, string queueId, string queueReporting, string queueName, string emailAcceptType);

        EmailConversationModel GetReusableCase(string to, Guid employeeId);

        /// <summary>
        /// Every parameter after actionType is optional, with null defaults for the references and
        /// false for originalCase, so a call with only the employee Guid and the action type
        /// compiles; any argument given by position must still follow this exact order.
        /// </summary>
        EmailUpdateModel CreateEmailDraft(Guid employeeGuid, ActionType actionType, MessageConversation originalMessageConversation = null, string from = null, string to = null,
            string subject = null, string emailCase = null, DirectoryEntryModel directoryEntryModel = null, bool originalCase = false);

        /// <summary>
        /// Mirrors the Guid overload's optional list. Because Guid is a value type, a literal null
        /// first argument can bind only to this overload.
        /// </summary>
        EmailUpdateModel CreateEmailDraft(Employee employee, ActionType actionType, MessageConversation originalMessageConversation = null, string from = null, string to = null,
            string subject = null, string emailCase = null, DirectoryEntryModel directoryEntryModel = null, bool originalCase = false);

        /// <summary>
        /// All recipients arrive as single strings. Here the two bodies come before to, cc, bcc and
        /// subject, while SendForward puts the recipients and subject first, so positional string
        /// arguments are easy to swap between the two calls.
        /// </summary>
        void Send(string conversationId, string emailHtmlBody, string emailPlainTextBody, string to, string cc, string bcc, string subject, string employeeId);

        /// <summary>
        /// transfer is a required bool placed between the bodies and employeeId, so it cannot be
        /// left out.
        /// </summary>
        void SendForward(string conversationId, string to, string cc, string bcc, string subject, string emailHtmlBody, string emailPlainTextBody,
            bool transfer, string employeeId);

        void TransferExternally(string conversationId, string destination, string employeeId);

        List<string> TagFailedRouteFolder(string conversationId, string employeeId, string folder);

        void DiscardDraft(string draftId, string employeeId);

        void DiscardForwardDraft(string conversationId, string employeeId);

        void NoReply(string conversationId, string employeeId);

        void Junk(string conversationId, string employeeId);

        EmailAttachmentStream GetAttachmentStream(string conversationId, string fileName);

        /// <summary>
        /// Both results come back through out parameters, which C# requires the implementation to
        /// assign on every path that returns normally.
        /// </summary>
        void GetEmailResourceOrAttachment(string conversationId, string resourceId, out LinkedResource resource, out Attachment attachment);

        void SaveDraft(string conversationId, string employeeId, EmailUpdateModel model);

        List<QueueEmailInfo> GetQueueEmails(string conversationId, string employeeId);

        EmailFrom UpdateFrom(string conversationId, string queueId, string email);

        /// <summary>
        /// The HttpContent is processed asynchronously; the returned list is available only after
        /// the task is awaited.
        /// </summary>
        Task<List<EmailAttachmentResponse>> AddAttachments(string conversationId, HttpContent content, string employeeId);

        void DeleteAttachmentByFileName(string conversationId, string fileName);

        void DeleteAllAttachments(string conversationId);

        /// <summary>
        /// Like AddAttachments, this reads an HttpContent and returns a task, but its result is a
        /// plain list of strings.
        /// </summary>
        Task<List<string>> InsertImages(string conversationId, HttpContent content, string employeeId);

        /// <summary>
        /// Takes an array of StringModel and returns a List&lt;StringModel&gt;, unlike the other
        /// members, which take strings or HttpContent.
        /// </summary>
        List<StringModel> EmbedDataUris(string conversationId, StringModel[] dataUris, string employeeId);

        ReplyTemplateFolderModel GetReplyTemplateFolders(string employeeId);

        List<ReplyTemplateModel> GetReplyTemplates(string employeeId);

        List<ReplyTemplateFolderModel> GetPersonalReplyTemplateList(string employeeId);

        string GetPersonalReplyTemplate(string employeeId, string fileName);

        void DeletePersonalReplyTemplate(string employeeId, string fileName);

        void SavePersonalReplyTemplate(string employeeId, string fileName, string content);

        void CopyReplyTemplateImages(string conversationId, string replyTemplatePath);

        void CopyReplyTemplateImagesForPersonalReplyTemplate(string employeeId, string replyTemplatePath);

        Task UpdateAttachmentContent(string conversationId);

        /// <summary>
        /// Returns a bool for a file path rather than throwing, so callers can test a path before
        /// using it.
        /// </summary>
        bool CanReadTemplateFile(string filePath);
    }
}
