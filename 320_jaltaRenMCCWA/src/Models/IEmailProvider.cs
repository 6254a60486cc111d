using System.Collections.Generic;
using System.IO;
using jaltaRen.Application.Data;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common;
using jaltaRen.Storage.Common.Models;
using Rebex.Mail;
using System.Web.Mvc;

namespace jaltaRen.MCCWA.Models
{
    /// <summary>
    ///     Manages email conversations and UI use cases
    /// </summary>
    public interface IEmailProvider
    {
        /// <summary>
        /// Gets the original Id of an email 
        /// </summary>
        /// <param name="draftConversation">Conversation <see cref="MessageConversation"/> to get original Id from</param>
        /// <returns><see cref="string"/> Original Id</returns>
        string GetOriginalId(MessageConversation draftConversation);

        /// <summary>
        ///     Provides email content to the Preview page
        /// </summary>
        /// <param name="conversationId">ConversationId of email</param>
        /// <param name="isQueued">boolean on weather the email is queued</param>
        /// <param name="monthDateCreated">In the form of 2013-05 which is used to get to the correct database folder</param>
        /// <param name="isOriginalProcessed">Is the original already processed</param>
        /// <returns>ViewEmail populated with all the nessessary fields for the email preview page</returns>
        ViewEmail GetPreview(string conversationId, bool isQueued, string monthDateCreated, out bool isOriginalProcessed);

        /// <summary>
        /// Returns a ViewEmail that contains the content of the draft and original conversations if
        /// 
        /// there are exists drafts and original.
        /// Otherwise, the up to date content of an email is returned.  
        /// 
        /// This function is meant for WorkTimer in MCCAgent to get the content of the draft and original
        /// conversation.
        /// </summary>
        /// <param name="originalConversationId">Original without word Draft in False/Inboxx/40/original.xml</param>
        /// <param name="monthDateCreated">In the form of 2013-05 which is used to get to the correct database folder</param>
        /// <param name="isOriginalProcessed">Is the original already processed</param>
        /// <returns>ViewEmail populated with all the nessasary fields for the email preview page if no draft exists</returns>
        ViewEmail GetWorkTimerPreview(string originalConversationId, string monthDateCreated, out bool isOriginalProcessed);

        /// <summary>
        /// Gets the body of a conversation given a conversation id.
        /// This function is specifically used to honor the following scenario:
        /// 
        /// BodyFixup is true, and the case is closed or deleted.  
        /// Since the transaction is closed or deleted when the agent enters the "Send" state
        /// we try to get the body from the original conversation.
        /// </summary>
        /// <param name="conversationId">Conversation Id for the original conversation</param>
        /// <returns>Returns a String representing the Body of the conversation</returns>
        string GetBody(string conversationId);

        /// <summary>
        /// Gets a list of all the Queues that an email can be sent to.
        /// </summary>
        /// <param name="employeeId">Employee Id of the logged in Agent</param>
        /// <param name="conversationId">ConversationId for the draft conversation</param>
        /// <returns>List of <see cref="QueueInfo"/> email queues</returns>
        List<QueueInfo> GetEmailQueues(string employeeId, string conversationId);

        /// <summary>
        /// Gets a list of all the Queues that an email can be sent to after verifying on the mailservers
        /// </summary>
        /// <param name="employeeId">Employee Id of the logged in Agent</param>
        /// <param name="queues">List of queues to verify against the mail servers</param>
        /// <returns>list of <see cref="QueueInfo"/> email queues</returns>
        List<QueueInfo> VerifyQueueEmailsAgainstMailServers(string employeeId, List<QueueInfo> queues);
                
        /// <summary>
        /// Used to verify that the draft has a valid Queue to go to before sending
        /// or transferring.
        /// </summary>
        /// <param name="draftFolder">Folder name of the conversation draft</param>
        /// <param name="draftLastQueueId">LastQueueId of the conversation</param>
        /// <param name="employeeId">Employee Id of the logged in Agent</param>
        /// <returns><see cref="HttpStatusCodeResult"/> StatusCode.OK</returns>
        HttpStatusCodeResult HasValidQueue( string draftFolder, string draftLastQueueId, string employeeId);

        /// <summary>
        /// Gets the new from address to use if sent from queue.
        /// This will use a mail server if > 1 are configured.
        /// </summary>
        /// <param name="conversationId">ConversationId of the email content</param>
        /// <param name="queueId">QueueId the email should be going to</param>
        /// <param name="email">email passed in from the current address on the mailserver</param>
        /// <returns><see cref="string"/> email account to send from</returns>
        NewFrom UpdateFrom(string conversationId, string queueId, string email);

        /// <summary>
        /// Used to save a draft email message
        /// </summary>
        /// <param name="draftConversation">Draft conversation to be updated</param>
        /// <param name="emailHtmlBody">Body of the email in HTML format</param>
        /// <param name="emailPlainTextBody">Body of the email in PlainText format</param>
        /// <param name="to">To address(es) of the email</param>
        /// <param name="cc">CC address(es) of the email</param>
        /// <param name="bcc">BCC address(es) of the email</param>
        /// <param name="subject">Subject line of the email</param>
        /// <param name="isRetryExitSave">boolean if this email is a retry from Send, to know whether or not to exit</param>
        /// <param name="externalTransferSave">boolean if this email is a external transfer, to know whether to calculate attachment hash</param>
        void SaveConversation(MessageConversation draftConversation, string emailHtmlBody, string emailPlainTextBody, string to,
            string cc, string bcc, string subject, bool isRetryExitSave, bool externalTransferSave = false);

        /// <summary>
        /// Used to send a draft email message to a queue
        /// </summary>
        /// <param name="draftConversation">Draft conversation to be sent</param>
        /// <param name="emailHtmlBody">Body of the email in HTML format</param>
        /// <param name="emailPlainTextBody">Body of the email in PlainText format</param>
        /// <param name="to">To address(es) of the email</param>
        /// <param name="cc">CC address(es) of the email</param>
        /// <param name="bcc">BCC address(es) of the email</param>
        /// <param name="subject">Subject line of the email</param>
        /// <param name="employeeId">Employee Id of the logged in Agent</param>
        void Send(MessageConversation draftConversation, string emailHtmlBody, string emailPlainTextBody, string to, string cc, string bcc, string subject, string employeeId);

        /// <summary>
        /// Used to transfer an email to an agent or queue.
        /// </summary>
        /// <param name="conversationId">Conversation Id of the conversation to transfer</param>
        /// <param name="invokingEmployeeId">Employee Id of the logged in Agent</param>
        /// <param name="destinationType">Enum to determine if we're transferring to an agent or a queue</param>
        /// <param name="destination">Destination Id of the agent or queue</param>
        void Transfer(string conversationId, string invokingEmployeeId, TransferDestinationType destinationType, string destination);

        /// <summary>
        /// Used to determine if the transcript email for the email chain is still valid.
        /// </summary>
        /// <param name="conversationId">Conversation Id of the email for which to verify </param>
        /// <returns>Returns a boolean of whether or not the transcript email is valid</returns>
        bool ValidateTranscriptEmail(string conversationId);

        /// <summary>
        /// bool for checking if a template file can be opened
        /// </summary>
        /// <param name="filePath">filepath for template file</param>
        /// <returns>true if file can be accessed</returns>
        bool CanReadTemplateFile(string filePath);

        /// <summary>
        /// bool for checking if a template file path can be opened
        /// </summary>
        /// <param name="fileDirectory">file path for template directory</param>
        /// <returns>true if a directory can be accessed</returns>
        bool CanReadTemplateDirectory(string fileDirectory);

        /// <summary>
        /// Used to send a draft email message to a queue. Existing attachments and embedded images are not touched.
        /// Used for the following use cases: Forward, Transfer
        /// </summary>
        /// <param name="draftConversation">Conversation to transfer</param>
        /// <param name="to">To address(es) of the email</param>
        /// <param name="cc">CC address(es) of the email</param>
        /// <param name="bcc">BCC address(es) of the email</param>
        /// <param name="subject">Subject line of the email</param>
        /// <param name="emailHtmlBody">Body of the email in HTML format</param>
        /// <param name="emailPlainTextBody">Body of the email in PlainText format</param>
        /// <param name="transfer">boolean that is true if using the transfer use case</param>
        /// <param name="invokingEmployeeGuid">Employee Guid of the logged in Agent</param>
        void SendForward(MessageConversation draftConversation, string to, string cc, string bcc, string subject,
            string emailHtmlBody, string emailPlainTextBody, bool transfer, System.Guid invokingEmployeeGuid);

        /// <summary>
        /// Used to mark draft with No Reply function.
        /// </summary>
        /// <param name="conversationId">Conversation Id of the conversation to mark with No Reply</param>
        /// <param name="employeeId">Employee Id of the logged in Agent</param>
        /// <param name="noteType"><see cref="NodeTypes"/> of agent performing the NoReply, likely will be only <see cref="NodeTypes.User"/></param>
        void NoReply(string conversationId, string employeeId, NodeTypes noteType);

        /// <summary>
        /// Used to mark draft with Junk function.
        /// </summary>
        /// <param name="conversationId">Conversation Id of the conversation to mark with Junk</param>
        /// <param name="employeeId">Employee Id of the logged in Agent</param>
        /// <param name="noteType"><see cref="NodeTypes"/> of agent performing the Junk, likely will be only <see cref="NodeTypes.User"/></param>
        void Junk(string conversationId, string employeeId, NodeTypes noteType);

        /// <summary>
        /// Discards a draft used in the New Action and Reply Action cases
        /// </summary>
        /// <param name="draftId">Draft Id of the email to discard</param>
        /// <param name="employeeId">Employee Id of the logged in Agent</param>
        /// <param name="noteType"><see cref="NodeTypes"/> of agent performing the discard, likely will be only <see cref="NodeTypes.User"/></param>
        void DiscardDraft(string draftId, string employeeId, NodeTypes noteType);

        /// <summary>
        /// Discards a forward/external transfer draft
        /// </summary>
        /// <param name="conversationId">Conversation Id of the draft to discard</param>
        /// <param name="employeeId">Employee Id of the logged in Agent</param>
        /// <param name="noteType"><see cref="NodeTypes"/> of agent performing the discard, likely will be only <see cref="NodeTypes.User"/></param>
        void DiscardForwardDraft(string conversationId, string employeeId, NodeTypes noteType);

        /// <summary>
        /// Maintains the Decline flow marking an email to no longer show 
        /// in the Queue in your MCCAgent screen and your MCCWA application.
        /// </summary>
        /// <param name="conversationId">ConversationId of the conversation to be declinded</param>
        /// <param name="employeeId">Employee Id of the local logged in agent</param>
        /// <param name="noteType">the note node type</param>
        /// <param name="queueId">QueueId representing the queue of the email to be declined</param>
        void Decline(string conversationId, string employeeId, NodeTypes noteType, string queueId);

        /// <summary>
        /// Puts the conversation on a Hold which follows the Hold flow achieving 
        /// the user story.
        /// 
        /// When an agent has an email put on hold it will be added to the TransferEmailQueue
        /// where our background task "EmailHoldTransaction" will determine when 
        /// it is time to pop it back into the agent pool.
        /// </summary>
        /// <param name="conversationId">ConversationId of the conversation to place on Hold</param>
        /// <param name="employeeId">Employee Id of the local logged in agent</param>
        /// <param name="noteType">the note node type</param>
        void Hold(string conversationId, string employeeId, NodeTypes noteType);

        /// <summary>
        /// Removes the conversation from the state of Hold which will then take 
        /// the conversation out of the TransferEmailQueue that is monitored by 
        /// the background task - "EmailHoldTransaction"
        /// </summary>
        /// <param name="conversationId">ConversationId of the conversation that was placed on Hold</param>
        /// <param name="employeeId">Employee Id of the local logged in agent</param>
        /// <param name="noteType">the note node type</param>
        void RemoveHold(string conversationId, string employeeId, NodeTypes noteType);

        /// <summary>
        /// Function to create an email draft from User specific use cases:
        ///     New Action
        ///     Reply Action
        ///     Reply All
        /// </summary>
        /// <param name="employeeGuid">EmployeeGuid of the local logged in agent</param>
        /// <param name="actionType">ActionType of the email creation such as NewAction, Reply, Reply All, or Forward</param>
        /// <param name="originalConversation">Nullable copy of the orignal email to be copied to the draft</param>
        /// <param name="from">Nullable <see cref="string"/> address to be set to the From address of the email instead of the deafault</param>
        /// <param name="to">If provided is used to set the To field as in the New Action use case from MCCAgent</param>
        /// <param name="subject">Nullable string from the subject line of the email</param>
        /// <param name="emailCase">Nullable Case number</param>
        HttpStatusCodeResult CreateEmailDraft(System.Guid employeeGuid, ActionType actionType, MessageConversation originalConversation = null, string from = null, string to = null, string subject = null, string emailCase = null);

        /// <summary>
        /// Tag emails from a specific use case such as a forward that must be copied over to the draft following
        /// the flow of CreateDraft
        /// </summary>
        /// <param name="conversation">Conversation of one of the post original process conversations</param>
        /// <param name="employeeId">Employee Id of the local logged in agent</param>
        /// <param name="folder">Folder in which you wish to tag the conversation</param>
        /// <returns>HttpStatus OK if tagged successfully</returns>
        HttpStatusCodeResult TagFolder(MessageConversation conversation, string employeeId, string folder);

        /// <summary>
        /// Deletes all attachments on a draft
        /// </summary>
        /// <param name="draftId">Conversation Id of the draft to be deleted</param>
        /// <returns>boolean true if deleted successfully, otherwise false</returns>
        bool DeleteAllAttachments(string draftId);

        /// <summary>
        /// Delete attachment on draft by filename
        /// </summary>
        /// <param name="draftId">Conversation Id of the draft conversation</param>
        /// <param name="fileName">FileName of the attachment to be deleted</param>
        /// <returns>boolean indicating success</returns>
        bool DeleteAttachmentByFileName(string draftId, string fileName);

        /// <summary>
        /// Used to queue up a file to be attached to the draft conversation
        /// </summary>
        /// <param name="conversationId">Conversation Id of the draft conversation</param>
        /// <param name="fileStream">FileStream in memory of the file being copied</param>
        /// <param name="fileName">Name of the file you wish to save on the draft conversation</param>
        void QueueFileToAttach(string conversationId, Stream fileStream, string fileName);

        /// <summary>
        /// Used to queue up a file to be embedded onto the draft conversation
        /// </summary>
        /// <param name="draftId">Conversation Id of the draft conversation</param>
        /// <param name="webPath">URL path name for the file</param>
        /// <param name="fileStream">FileStream in memory of the file being copied</param>
        /// <param name="mimetype">MimeType of the file to be copied such as "image/png"</param>
        /// <param name="cid">The name of the file to help the Rebex Mail hash the file on the email</param>
        void QueueFileToEmbed(string draftId, string webPath, Stream fileStream, string mimetype, string cid);

        /// <summary>
        /// Used to embed a file onto the draft conversation
        /// </summary>
        /// <param name="draftId">Conversation Id of the draft conversation</param>
        /// <param name="webPath">URL path name for the file</param>
        /// <param name="fileStream">FileStream in memory of the file being copied</param>
        /// <param name="mimetype">MimeType of the file to be copied such as "image/png"</param>
        /// <param name="cid">The name of the file to help the Rebex Mail hash the file on the email</param>
        void EmbedFile(string draftId, string webPath, Stream fileStream, string mimetype, string cid);

        /// <summary>
        /// Used to save the queued files and attach them to the draft conversation
        /// </summary>
        /// <param name="conversationId">Conversation Id of the draft conversation</param>
        void AttachFiles(string conversationId);

        /// <summary>
        /// Used to save the queued files and embed them to the draft conversation
        /// </summary>
        /// <param name="conversationId">Conversation Id of the draft conversation</param>
        void EmbedFiles(string conversationId);

        /// <summary>
        /// Clears the cache of queued files meant to attach to the conversation
        /// </summary>
        void ClearFilesToAttach();

        /// <summary>
        /// Clears the cache of queued files meant to be embedded on the conversation
        /// </summary>
        void ClearFilesToEmbed();

        /// <summary>
        /// This function takes the original and draft conversation, and the possible html for a FAQ,
        /// and a list of file paths.
        /// 
        /// It takes any embedded images or attachments from both draft and original conversation,
        /// and places them on the draft conversation body and attaches them appropriately. 
        /// 
        /// Conversations are also shifted around if needed because the conversation send over IPC in the Agent is out 
        /// of sync if multiple emails are in the pool.
        /// 
        /// Works in the following scenarios: FAQ, Forward, Reply, Reply All, External Transfer
        /// </summary>
        /// <param name="draftConversation">The draft conversation to which the original conversation and FAQ will be copied</param>
        /// <param name="originalConversation">The original conversation from which resources will be copied</param>
        /// <param name="faqHtml">The string for the FAQ content that is either the original content or the edited content</param>
        /// <param name="filePaths">The string of file paths from the user calling this API with the contents
        /// of the attachemnts or embedded images seperated by `</param>
        void CopyResources(MessageConversation draftConversation, MessageConversation originalConversation,
            string faqHtml, string filePaths);

        /// <summary>
        /// Used to read a resource from a FAQ file
        /// 
        /// Only usage is from old API functionality.
        /// </summary>
        /// <param name="faqId">The FAQ Id for which to look up the content webpath in Templates/html/contents/faqId</param>
        /// <param name="employeeId">The employeeId to determine HTML version</param>
        LinkedResource GetFAQResource(string faqId, string employeeId);

        /// <summary>
        /// Determines whether the conversation is an original or non-original process email
        /// </summary>
        /// <param name="conversation">Original with transaction name of "Processed Original"</param>
        /// <returns>Returns a boolean determining that the conversation is indeed the original email</returns>
        bool IsProcessedOriginal(MessageConversation conversation);

        /// <summary>
        /// Determines if a conversation is still in the inbox
        /// </summary>
        /// <param name="conversationId">Conversation Id of the conversation</param>
        /// <returns>Returns a boolean determining whether or not the conversation is still in the inbox</returns>
        bool IsInbox(string conversationId);

        /// <summary>
        /// Used to tag an email in the INBOX
        /// 
        /// This is done often to keep the duration of the transactions between these states:
        /// Email Selected -> Preview -> Interrupted/Completed
        /// as state at a minimum
        /// 
        /// This helps with those cases where the agent quickly selects an email then transfers and declines it to
        /// pull more emails in.
        /// </summary>
        /// <param name="conversationId">Id of the conversation to be placed in the inbox</param>
        void TagInbox(string conversationId);

        /// <summary>
        /// Used to delete a draft when a processed Inboxx exists.
        /// </summary>
        /// <param name="originalId">Original email Id without the word Draft from
        /// False/Inboxx/40/original.xml</param>
        /// <returns><see cref="bool"/>Returns true if draft exists and is deleted, false if it didnt exist</returns>
        bool DeleteInboxDraftsFromOriginal(string originalId);

        /// <summary>
        /// The method takes in the draft dir, and the originalId from which one wants to
        /// delete.
        /// It then attempts to delete the directory and all of its contents.
        /// If it fails due to io exceptions, then it moves the directory to a ToDelete
        /// directory to be cleaned up later by a cleaning service.
        /// The attempt is to avoid the agent being stopped due to an IOException when
        /// deleting draft conversations, because an IOException which occurs on this path
        /// would case the state machine would stop.
        /// </summary>
        /// <param name="draftId">The draftId to delete</param>
        /// <param name="originalId">The original Id of the email this draft is for</param>
        void DeleteInboxDraft(string draftId, string originalId);

        /// <summary>
        /// Marks an email in the INBOX folder for processing and removes it from re-serving to agents
        /// </summary>
        /// <param name="conversationId">Conversation Id of the conversation to be marked</param>
        /// <param name="employeeId">Employee Id of the agent attempting to process</param>
        /// <returns>Returns a HttpContext with void so it can be sent back from the method and
        /// eventually back to the MCCAgent State Machine. For return code of 404 see definition </returns>
        HttpStatusCodeResult Pick(string conversationId, string employeeId);

        /// <summary>
        /// Retrieves the attachment stream for a draft email converation to be delivered to the agent when viewing the draft
        /// </summary>
        /// <param name="conversationId">Conversation Id of the draft converation</param>
        /// <param name="fileName">filename that the attachment is to save to</param>
        /// <returns><see cref="EmailProvider.EmailAttachmentStream"/> containing the content and mimetype</returns>
        EmailProvider.EmailAttachmentStream GetAttachmentStreamByFileName(string conversationId, string fileName);

        /// <summary>
        /// Changes a conversation property and handles which location to place the original properly when case has been created.
        /// </summary>
        /// <param name="conversationId">Conversation Id of the conversation to change</param>
        /// <param name="employeeId">Employee Id of the logged in agent</param>
        /// <param name="propertyName">property name as a string to change</param>
        /// <param name="propertyValue">property value as a string to change to</param>
        /// <param name="actionType">ActionType as a string of the current action type method</param>
        /// <returns><see cref="HttpStatusCodeResult"/> HttpStatus OK if successful</returns>
        HttpStatusCodeResult ChangeProperty(string conversationId, string employeeId, string propertyName, string propertyValue, string actionType);

        /// <summary>
        /// Used to maintain Epic 4 prepare flow.
        /// Uses the Old Message Handler to load and prepare the email based
        /// on the next set of rules, and the new Media Handlers to do the same
        /// thing for an email in a queue that is sheduled to be sent using the
        /// timer service.
        /// Allows for a single place to prepare al emails in a single way
        /// whether the request came from the timer, the MCCAgent UI or State Machine.
        /// </summary>
        /// <param name="conversationId">Conversation Id of the Email</param>
        /// <param name="employeeId">Employee Id of the logged in Agent</param>
        /// <param name="queueId">Queueue Id from which to load eligible email</param>
        /// <param name="queueReporting">Queue Reporting to apply to the email being prepared</param>
        /// <param name="queueName">Queue Name to apply to the email being prepared</param>
        /// <param name="emailAcceptType">Email Accept Type to be applied to the email being prepared</param>
        /// <returns>Returns an xml serialized call result </returns>
        string PrepareEmail(string conversationId, string employeeId, string queueId, string queueReporting, string queueName, string emailAcceptType);

        /// <summary>
        /// Used when a draft is created but no agent interactions occur.
        /// When the server noes the email was not interacted with in the MCCAgent screen
        /// then this is the function that will be called to mark a draft email for deletion.
        /// </summary>
        /// <param name="draftConversation">The draft conversation to be deleted</param>
        void DeleteEmail(MessageConversation draftConversation);
    }
}
