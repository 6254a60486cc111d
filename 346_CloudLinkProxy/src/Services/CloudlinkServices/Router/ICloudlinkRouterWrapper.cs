/*
 * Declares the router calls beneath the service; write calls return HttpResponse<object> and
 * GetConversations returns the model list directly. RemoveInteractionFromRouter takes skillgroup
 * id before conversation id, the reverse of DequeueConversation.
 */
using JalreNo;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.CloudlinkServices.Router
{
    public interface ICloudlinkRouterWrapper
    {
        Task<HttpResponse<object>> UpdateConversationPriority(string aSkillgroupId, string aConversationId, string priority);
        Task<HttpResponse<object>> RemoveInteractionFromRouter(string aSkillgroupId, string aConversationId);
        Task<HttpResponse<object>> PostConversationToRouter(string skillgroupId, string interactionId, string channelType, string priority);
        Task<List<Models.CloudlinkInteractionModel>> GetConversations(string aSkillgroupId);
    }
}
