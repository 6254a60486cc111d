/*
 * Passes queue operations for skill-group conversations to a router wrapper resolved from the
 * Ninject kernel, and keeps any exception from reaching the caller. Each method awaits the wrapper
 * inside a try block and logs any exception. GetConversations returns an empty list when the
 * wrapper throws.
 */
using JalreNo;
using CloudLinkProxy.Models;
using Ninject;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.CloudlinkServices.Router
{
	public class CloudlinkRouterService : ICloudlinkRouterService
	{
		private readonly ICloudlinkRouterWrapper mRouterWrapper;

		public CloudlinkRouterService(IKernel kernel)
		{
			// The wrapper is resolved once here and shared by every call on this instance.
			this.mRouterWrapper = kernel.Get<ICloudlinkRouterWrapper>();
		}

		public async Task<List<CloudlinkInteractionModel>> GetConversations(string aSkillgroupId)
		{
			try
			{
				return await mRouterWrapper.GetConversations(aSkillgroupId);
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, "CloudlinkRouterService - An error occurred getting interactions from the Cloudlink Router");
				Logger.Log(this, ex);
			}
			// Reached only after a failure, so callers cannot tell an error from a skill group
			// with no conversations.
			return new List<CloudlinkInteractionModel>();
		}

		public async Task QueueConversation(string skillgroupId, string interactionId, string channelType, string priority)
		{
			try
			{
				var response =  await mRouterWrapper.PostConversationToRouter(skillgroupId, interactionId, channelType, priority);
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, "CloudlinkRouterService - An error occurred Queueing Conversation {0}", interactionId);
				Logger.Log(this, ex);
			}
		}

		/// <summary>
		/// Takes the conversation id first, but passes the skill group id first to the wrapper.
		/// </summary>
		public async Task DequeueConversation(string aConversationId, string aSkillgroupId)
		{
			try
			{
				var response = await mRouterWrapper.RemoveInteractionFromRouter(aSkillgroupId, aConversationId);
			}
			catch (Exception ex)
			{
				var apiEx = ex as ApiException;
				// A 404 ApiException returns without logging, so dequeueing a conversation the
				// router reports as not found counts as success.
				if (apiEx != null && apiEx.ErrorCode == 404) return;

				Logger.Log(this, Level.Error, "CloudlinkRouterService - An error occurred Dequeueing Conversation {0}", aConversationId);
				Logger.Log(this, ex);
			}
		}

		public async Task UpdateConversationPriority(string aSkillgroupId, string aConversationId, string priority)
		{
			try
			{
				var response = await mRouterWrapper.UpdateConversationPriority(aSkillgroupId, aConversationId, priority);
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, "CloudlinkRouterService - An error occurred Updating Conversation {0}", aConversationId);
				Logger.Log(this, ex);
			}
		}
	}
}
