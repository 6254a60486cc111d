/*
 * Declares the actions taken on a conversation: accepting, holding, transferring, conferencing,
 * ending and coding it, originating voice, SMS and email, and rating or linking email content.
 * Many actions take the calling employee's Guid alongside the conversation. Depending on the
 * method, the conversation is given as a Conversation, an AcdConversation or a string id.
 * Media-dependent detail travels as a mediaSpecificInfo string instead of typed parameters. Most
 * actions are asynchronous, but several are synchronous, among them Accept, Forward, the reroutes,
 * Dtmf and the rating calls.
 */
using ConversationResponseModel = Elderix.DralelioConfig.Models.ConversationResponseModel;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.RTStream.Softphone;
using jaltaRen.Server.Messaging;

namespace Elderix.RenvoVik.Services
{
    public interface IConversationControl
    {
        /// <summary>
        /// Preview and MarkConversationProcessed report their outcome as a bool, while the other
        /// asynchronous actions complete with no result.
        /// </summary>
        Task<bool> Preview(Conversation conversation, Guid callingEmployeeId);
        Task<bool> MarkConversationProcessed(Conversation conversation, Guid callingEmployeeId);
        /// <summary>
        /// Runs synchronously. emailAcceptType defaults to an empty string, so accepts that are not
        /// email can leave it out.
        /// </summary>
        ConversationResponseModel Accept(AcdConversation conversation, Guid callingEmployeeId, string mediaSpecificInfo, string emailAcceptType = "");
        string Forward(string conversationId, Guid callingEmployeeId, string emailForwardType);
        void Retry(string conversationId, Guid callingEmployeeId);
        /// <summary>
        /// Rerouting an email returns a string-to-string dictionary, while RerouteOpenMedia returns
        /// nothing.
        /// </summary>
        Dictionary<string, string> RerouteEmail(string conversationId, Guid callingEmployeeId);
        void RerouteOpenMedia(string conversationId, Guid callingEmployeeId);
        Task Decline(AcdConversation conversation, Guid callingEmployeeId);
        Task Hold(AcdConversation conversation, Guid callingEmployeeId, string mediaSpecificInfo);
        Task RemoveHold(AcdConversation conversation, Guid callingEmployeeId, string mediaSpecificInfo);
        Task Junk(Conversation conversation, Guid callingEmployeeId);
        Task NoReplyNeeded(Conversation conversation, Guid callingEmployeeId);
        /// <summary>
        /// workItemCompletedReason defaults to Handled, so leaving it out means Handled.
        /// EndCloudLinkChatSession takes the same parameters and default.
        /// </summary>
        Task End(Conversation conversation, Guid callingEmployeeId,string mediaSpecificInfo, WorkItemCompletedReason workItemCompletedReason = WorkItemCompletedReason.Handled);
        Task EndCloudLinkChatSession(Conversation conversation, Guid callingEmployeeId, string mediaSpecificInfo, WorkItemCompletedReason workItemCompletedReason = WorkItemCompletedReason.Handled);
        void DiscardDraft(string draftId, Guid callingEmployeeId, bool isForwardDiscard);
        Task EnterAccountCode(AcdConversation conversation, AccountCode accountCode, Guid callingEmployeeId, string mediaSpecificInfo);
        Task EnterClassificationCode(string conversationID, AccountCode classificationCode, Guid callingEmployeeId, string mediaSpecificInfo);
        /// <summary>
        /// Only conversation, from, to, transferType and mediaSpecificInfo are required. The action
        /// defaults to TransferExternally, baseUrl and userName default to empty strings, and
        /// userIpAddress defaults to the text localhost.
        /// </summary>
        Task Transfer(Conversation conversation, Guid from, string to, TransferDestinationType transferType, string mediaSpecificInfo, ConversationActionType conversationActionType = ConversationActionType.TransferExternally, string baseUrl = "", string userName = "", string userIpAddress = "localhost");
        Task Pick(Conversation conversation, Guid targetAgentId, Guid callingEmployeeId, string mediaSpecificInfo = "");
        Task TagConversation(AcdConversation conversation, Guid callingEmployeeId, IEnumerable<KeyValuePair<string, string>> tags);
        void JunkFailedEmail(string conversationId, Guid callingEmployeeId);
        /// <summary>
        /// join defaults to false. The result is an OriginateResponseReason, the same result type
        /// that OriginateSms uses.
        /// </summary>
        Task<OriginateResponseReason> Invite(AcdConversation conversation, Guid callingEmployeeId, List<string> dialablesToInvite, bool join = false);
        Task PerformConferenceAction(AcdConversation conversation, Guid callingEmployeeId, ConferenceActionType action, string conferenceMember);
        /// <summary>
        /// Dtmf is synchronous and carries the time the digit was pressed. DtmfQueue exposes a
        /// ConcurrentQueue of DtmfHandler, a collection that several threads can enqueue to and
        /// dequeue from at once.
        /// </summary>
        void Dtmf(AcdConversation conversation, Guid callingEmployeeId, string dtmfDigit, DateTime lastTimeDigitPressed);
        ConcurrentQueue<DtmfHandler> DtmfQueue();
        /// <summary>
        /// The caller must pass the current TransferringState along with the conversation being
        /// cancelled.
        /// </summary>
        Task Cancel(AcdConversation conversation, Guid callingEmployeeId, TransferringState transferringState);
        Task SwapHold(AcdConversation conversation, Guid callingEmployeeId);
        Task ConsultationCall(AcdConversation conversation, Guid callingEmployeeId, Guid targetAgentId, string mediaSpecificInfo);
        /// <summary>
        /// Only the first eight parameters are required. directoryEntryModel defaults to null,
        /// controlMessageType to RingIn, and agentCallLegId to an empty string.
        /// </summary>
        Task<ConversationResponseModel> OriginateVoice(ConversationRequestType type, Guid employeeId, string to, Guid toAgent, string from, string subject, string relatedConversationId, string mediaSpecificInfo, DirectoryEntryModel directoryEntryModel = null, ControlMessageType controlMessageType = ControlMessageType.RingIn, string agentCallLegId = "");
        Task<OriginateResponseReason> OriginateSms(Employee employee, jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent agent, ConversationRequestModel model);
        /// <summary>
        /// Email origination is synchronous and returns a string, while the voice and SMS forms are
        /// asynchronous.
        /// </summary>
        string OriginateEmail(Guid employeeId, ConversationRequestModel conversationRequest);
        /// <summary>
        /// checkIfAgent defaults to true. This call returns nothing, whereas IsQueueDND reports a
        /// queue's state as a bool.
        /// </summary>
        void CheckNotDndOrOffline(string destination, bool checkIfAgent = true);
        /// <summary>
        /// The rating and template calls take no employee id, except Warn. The creation date is
        /// nullable, so callers may pass null when it is unknown.
        /// </summary>
        void Like(string conversationId, DateTime? approximateDateCreated);
        void UndoLike(string conversationId, DateTime? approximateDateCreated);
        void Reuse(string conversationId, DateTime? approximateDateCreated);
        void Dislike(string conversationId, DateTime? approximateDateCreated);
        void Warn(string conversationId, Guid callingEmployeeId, string warningReason, DateTime? approximateDateCreated);
        void RemoveWarning(string conversationId, DateTime? approximateDateCreated);
        void LinkToTemplate(string conversationId, string templateId, DateTime? approximateDateCreated);
        void UnlinkTemplate(string conversationId, DateTime? approximateDateCreated);
        bool IsQueueDND(string destination);
        /// <summary>
        /// Takes a WorkItemUpdatedReason with the conversation, so each update carries the reason
        /// it was made.
        /// </summary>
        void UpdateConversation(AcdConversation conversation, WorkItemUpdatedReason updateReason);
    }
}
