using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Csla;
using FastMember;
using Microsoft.AspNet.Identity;
using Elderix.RenvoVik.Infrastructure;
using CallbackRequestModel = Elderix.DralelioConfig.Models.CallbackRequestModel;
using MediaServerType = Elderix.DralelioConfig.Models.MediaServerType;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;

namespace Elderix.RenvoVik.Models
{
    // Mappings of ModelExtensions.FuzzyMatchUsersAndSites.cs that name members written for them (docs/NOTES.md), in a file of their own.
	public static partial class ModelExtensions
	{
		/// <summary>
		/// Fills the shared base properties, then adds fields per concrete server kind. The type
		/// checks are independent, so a server matching several kinds gets each block applied in
		/// order, and later blocks overwrite Username, SessionIdleTimeout and MinDigitsDialed.
		/// </summary>
		public static MediaServerModel ToModel(this MediaServerBase item, IObservableEntityCache entityCache)
		{
				var mediaServer = new MediaServerModel();
				mediaServer.AssignBaseMediaServerProperties(item);
				if (item is EmailMediaServer)
				{
						mediaServer.MailServers = (item as EmailMediaServer).ActiveMailServers;
				}
				if (item is ChatMediaServer)
				{
						mediaServer.CloudlinkEnabled = item.CloudlinkEnabled;
						mediaServer.Username = (item as ChatMediaServer).Username;
						mediaServer.SessionIdleTimeout = (item as ChatMediaServer).SessionIdleTimer;
						mediaServer.UseAgentNickname = (item as ChatMediaServer).UseAgentNickname;
				}
				if (item is SmsMediaServer)
				{
						mediaServer.Username = (item as SmsMediaServer).Username;
						mediaServer.SessionIdleTimeout = (item as SmsMediaServer).SessionIdleTimer;
				}
				var elderixServer = item as ICP3300MediaServer;
				// Workflow validation, digit count and address are filled only when a greeting
				// workflow is assigned; without one these fields keep their defaults even on voice
				// servers.
				if (elderixServer != null && elderixServer.AgentGreetingWorkflow != null)
				{
						// The workflow is looked up in the entity cache by ID; if it is not
						// cached, the greeting workflow reports as not validated.
						var workflow = entityCache.GetDevice<Callflow>(c => c.ID == elderixServer.AgentGreetingWorkflow.ID);
						mediaServer.IsAgentGreetingWorkflowValidated = elderixServer.AgentGreetingWorkflow != null && workflow != null && workflow.EnableValidationRule;
						mediaServer.MinDigitsDialed = item.MinDigitsDialed;
						mediaServer.IpAddressOrDnsName = item.IPAddress;
				}
				var sipServer = item as SIPMediaServer;
				if (sipServer != null && sipServer.AgentGreetingWorkflow != null)
				{
						var workflow = entityCache.GetDevice<Callflow>(c => c.ID == sipServer.AgentGreetingWorkflow.ID);
						mediaServer.IsAgentGreetingWorkflowValidated = sipServer.AgentGreetingWorkflow != null && workflow != null && workflow.EnableValidationRule;
						mediaServer.MinDigitsDialed = sipServer.MinDigitsDialed;
						mediaServer.ServerType = sipServer.ServerType;
						mediaServer.IpAddressOrDnsName = item.IPAddress;
				}
				return mediaServer;
		}

		public static EmailMediaServerModel ToModel(this EmailMediaServer item)
		{
				var emailMediaServer = new EmailMediaServerModel();
				emailMediaServer.AssignBaseMediaServerProperties(item);
				emailMediaServer.MediaType = MediaType.Email;
				emailMediaServer.MediaServerType = MediaServerType.Email;
				emailMediaServer.MailServers = item.ActiveMailServers;
				return emailMediaServer;
		}

		public static ChatMediaServerModel ToModel(this ChatMediaServer item)
		{
				var chatMediaServer = new ChatMediaServerModel();
				chatMediaServer.AssignBaseMediaServerProperties(item);
				chatMediaServer.MediaType = MediaType.Chat;
				chatMediaServer.MediaServerType = MediaServerType.Chat;
				chatMediaServer.Username = item.Username;
				chatMediaServer.SessionIdleTimeout = item.SessionIdleTimer;
				return chatMediaServer;
		}

		public static VoiceMediaServerModel ToModel(this ICP3300MediaServer item)
		{
				var voiceMediaServer = new VoiceMediaServerModel();
				voiceMediaServer.AssignBaseMediaServerProperties(item);
				voiceMediaServer.IpAddressOrDnsName = item.IPAddress;
				voiceMediaServer.MediaType = MediaType.Voice;
				voiceMediaServer.MediaServerType = MediaServerType.Mcd;
				return voiceMediaServer;
		}
	}
}
