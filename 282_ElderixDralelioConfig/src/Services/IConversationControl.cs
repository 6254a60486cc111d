/*
 * Contract for controlling live conversations on behalf of an employee. It covers accepting,
 * declining, holding, transferring, picking, ending, tagging and coding conversations, voice
 * conference and DTMF actions, and starting new voice, SMS or email conversations. Most members
 * take the acting employee's id. Some take a full AcdConversation or base Conversation, while
 * others take only a conversation or draft id as a string. Mixed sync and async members mean
 * callers must await the Task-returning ones to see their failures.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Elderix.DralelioConfig.Models;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.RTStream;
using jaltaRen.RTStream.Softphone;
using jaltaRen.Server.Messaging;

using MediaEntities = jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace Elderix.DralelioConfig.Services
{
    public interface IConversationControl
    {
        /// <summary>
        /// emailAcceptType defaults to an empty string when a caller does not give it.
        /// </summary>
        ConversationResponseModel Accept(AcdConversation conversation, Guid callingEmployeeId, string mediaSpecificInfo, 
            string emailAcceptType = "");

        /// <summary>
        /// Forward, Retry, Reroute, DiscardDraft and JunkFailedEmail act on ids, not conversation
        /// objects, and run synchronously.
        /// </summary>
        string Forward(string conversationId, Guid callingEmployeeId);
        void Retry(string conversationId, Guid callingEmployeeId);
        Dictionary<string, string> Reroute(string conversationId, Guid callingEmployeeId);
        Task Decline(AcdConversation conversation, Guid callingEmployeeId);
        Task Hold(AcdConversation conversation, Guid callingEmployeeId, string mediaSpecificInfo);
        Task RemoveHold(AcdConversation conversation, Guid callingEmployeeId, string mediaSpecificInfo);
        /// <summary>
        /// Junk, NoReplyNeeded, End, Transfer and Pick take the base Conversation type, not only
        /// ACD conversations.
        /// </summary>
        Task Junk(Conversation conversation, Guid callingEmployeeId);
        Task NoReplyNeeded(Conversation conversation, Guid callingEmployeeId);
        /// <summary>
        /// End reports ConversationEnded as the completed reason unless another is given.
        /// </summary>
        Task End(Conversation conversation, Guid callingEmployeeId, string mediaSpecificInfo,
            WorkItemCompletedReason workItemCompletedReason = WorkItemCompletedReason.ConversationEnded);

        void DiscardDraft(string draftId, Guid callingEmployeeId, bool isForwardDiscard);
        Task EnterAccountCode(AcdConversation conversation, AccountCode accountCode, Guid callingEmployeeId, string mediaSpecificInfo);
        Task EnterClassificationCode(string conversationID, AccountCode classificationCode, Guid callingEmployeeId, string mediaSpecificInfo);
        /// <summary>
        /// If omitted, the transfer type is a consultation call and baseUrl is an empty string.
        /// </summary>
        Task Transfer(Conversation conversation, Guid from, string to, 
            TransferDestinationType transferType, string mediaSpecificInfo,
            ConversationActionType conversationActionType = ConversationActionType.ConsultationCall,
            string baseUrl = "");
        /// <summary>
        /// mediaSpecificInfo is optional here and defaults to an empty string.
        /// </summary>
        Task Pick(Conversation conversation, Guid targetAgentId, Guid callingEmployeeId, string mediaSpecificInfo = "");

        Task TagConversation(AcdConversation conversation, Guid callingEmployeeId, IEnumerable<KeyValuePair<string, string>> tags);

        void JunkFailedEmail(string conversationId, Guid callingEmployeeId);

        /// <summary>
        /// join defaults to false; the task returns an OriginateResponseReason, not a conversation.
        /// </summary>
        Task<OriginateResponseReason> Invite(AcdConversation conversation, Guid callingEmployeeId, List<string> dialablesToInvite, bool join = false);

        Task PerformConferenceAction(AcdConversation conversation, Guid callingEmployeeId, ConferenceActionType action, string conferenceMember);

        Task Dtmf(AcdConversation conversation, Guid callingEmployeeId, string dtmfDigit);
        Task Cancel(AcdConversation conversation, Guid callingEmployeeId, TransferringState transferringState);
        Task SwapHold(AcdConversation conversation, Guid callingEmployeeId);
        Task ConsultationCall(AcdConversation conversation, Guid callingEmployeeId, Guid targetAgentId,  string mediaSpecificInfo);
        /// <summary>
        /// directoryEntryModel defaults to null and controlMessageType defaults to Invite.
        /// </summary>
        Task<ConversationResponseModel> OriginateVoice(ConversationRequestType type, Guid employeeId,
            string to, Guid toAgent, string from, string subject, string relatedConversationId,
            string mediaSpecificInfo, DirectoryEntryModel directoryEntryModel=null, ControlMessageType controlMessageType = ControlMessageType.Invite);
        /// <summary>
        /// Unlike the other originate methods, this one takes the resolved Employee and agent
        /// objects instead of an employee id.
        /// </summary>
        Task<OriginateResponseReason> OriginateSms(Employee employee, MediaEntities.Agent agent, ConversationRequestModel model);
        string OriginateEmail(Guid employeeId, ConversationRequestModel conversationRequest);
        /// <summary>
        /// checkIfAgent defaults to true; the method returns nothing, so it reports a failed check
        /// by some means other than a return value.
        /// </summary>
        void CheckNotDndOrOffline(string destination, bool checkIfAgent = true);
    }
}
