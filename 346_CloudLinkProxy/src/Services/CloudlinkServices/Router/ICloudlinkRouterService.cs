/*
 * Declares routing operations by skillgroup: listing conversations as CloudlinkInteractionModel
 * items, queueing, dequeueing and changing a conversation's priority. Ids and priority are plain
 * strings.
 */
using JalreNo;
using CloudLinkProxy.Models;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.CloudlinkServices.Router
{
    /// <summary>
    /// A wrapper for methods within the Router channel.
    /// </summary>
    public interface ICloudlinkRouterService
    {
        Task<List<CloudlinkInteractionModel>> GetConversations(string aSkillgroupId);
        Task QueueConversation(string skillgroupId, string interactionId, string channelType, string priority);
        /// <summary>
        /// DequeueConversation takes the conversation id first, while UpdateConversationPriority
        /// takes the skillgroup id first.
        /// </summary>
        Task DequeueConversation(string aConversationId, string aSkillgroupId);
        Task UpdateConversationPriority(string aSkillgroupId, string aConversationId, string priority);
    }
}
