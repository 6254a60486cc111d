using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.SIP;
using MediaServerBase = jaltaRen.Configuration.BusinessObjects.MediaServerBase;
using jaltaRen.Lookup;
using jaltaRen.Common;
using Elderix.DralelioConfig.Infrastructure;

namespace Elderix.DralelioConfig.Models
{
    // Methods kept apart from ModelExtensions.LicensesEnterpriseAndMediaTypes.cs because they call members of the kept-out ModelExtensions.ConversationsGreetingsAndAlarms.cs/.ElasticsearchHelpers.cs
    // (NodeTypes.ToMediaServerType, PopulateSupplementalDetails), with the media-server mappings that call AssignBaseMediaServerProperties.
    public static partial class ModelExtensions
    {
        public static MediaServerModel ToModel(this MediaServerBase item)
        {
            // Base properties come first and the type checks only add to them. A server matching
            // none of the checks gets only the base fields plus PortState.
            var result = new MediaServerModel();
            AssignBaseMediaServerProperties(result, item);

            if (item is EmailMediaServer emailMediaServer)
            {
                result.MailServers = emailMediaServer.ActiveMailServers;
            }

            if (item is ChatMediaServer chatMediaServer)
            {
                // Chat servers expose CloudlinkEnabled, but SMS servers do not, so SMS leaves it
                // at the model default.
                result.CloudlinkEnabled = item.CloudlinkEnabled;
                result.Username = item.Username;
                result.SessionIdleTimeout = chatMediaServer.SessionIdleTimer;
            }

            if (item is SmsMediaServer smsMediaServer)
            {
                result.Username = item.Username;
                result.SessionIdleTimeout = smsMediaServer.SessionIdleTimer;
            }

            // The voice server types each copy their own AgentGreetingWorkflow validation flag and
            // minimum digit count. Only SIP also sets ServerType.
            if (item is ICP3300MediaServer icpMediaServer)
            {
                result.IsAgentGreetingWorkflowValidated = icpMediaServer.AgentGreetingWorkflow.EnableValidationRule;
                result.MinDigitsDialed = icpMediaServer.MinDigitsDialed;
            }

            if (item is SIPMediaServer sipMediaServer)
            {
                result.IsAgentGreetingWorkflowValidated = sipMediaServer.AgentGreetingWorkflow.EnableValidationRule;
                result.MinDigitsDialed = sipMediaServer.MinDigitsDialed;
                result.ServerType = sipMediaServer.ServerType;
            }

            // Set for every server type after the type-specific blocks.
            result.PortState = item.MediaState;

            return result;
        }

        public static EmailMediaServerModel ToModel(this jaltaRen.Configuration.BusinessObjects.EmailMediaServer item)
        {
            var result = new EmailMediaServerModel();
            AssignBaseMediaServerProperties(result, item);
            
            // These fixed values overwrite the ones derived from the node type in
            // AssignBaseMediaServerProperties.
            result.MediaType = MediaType.Email;
            result.MediaServerType = MediaServerType.Email;
            result.MailServers = item.ActiveMailServers;
           
            return result;
        }

        public static ChatMediaServerModel ToModel(this jaltaRen.Configuration.BusinessObjects.ChatMediaServer item)
        {
            var result = new ChatMediaServerModel();
            AssignBaseMediaServerProperties(result, item);

            // Fixed chat values replace the derived ones. Unlike the general mapping, this one
            // does not copy the username or the idle timeout.
            result.MediaType = MediaType.Chat;
            result.MediaServerType = MediaServerType.Chat;
            
            return result;
        }

        public static VoiceMediaServerModel ToModel(this jaltaRen.Configuration.BusinessObjects.ICP3300MediaServer item)
        {
            var result = new VoiceMediaServerModel();
            AssignBaseMediaServerProperties(result, item);

            // The voice model also carries the address. MediaServerType is forced to Mcd
            // regardless of the derived value.
            result.IpAddressOrDnsName = item.IPAddress;
            result.MediaType = MediaType.Voice;
            result.MediaServerType = MediaServerType.Mcd;

            return result;
        }

        /// <summary>
        /// Shared by every media server mapping and must run before any type-specific assignments.
        /// The typed overloads overwrite MediaType and MediaServerType after this call.
        /// </summary>
        public static void AssignBaseMediaServerProperties(MediaServerModel model, MediaServerBase item)
        {
            model.Id = item.ID;
            model.Name = item.Name;
            model.SiteRefId = item.SiteRefId;
            model.MediaType = item.MediaServerType.ToMediaType();
            model.MediaServerType = item.MediaServerType.ToMediaServerType();
            model.IsHistorical = item.IsHistorical;

            // Guid.Empty means no computer is linked. In that case ServerRefId keeps whatever the
            // model already holds, which is its default for a new model.
            if (item.ComputerRefID != Guid.Empty)
            {
                model.ServerRefId = item.ComputerRefID;
            }

            // Only workflow-capable servers get routing references and flags. For other servers
            // the Enabled flags keep their model defaults.
            if (item is jaltaRen.Configuration.BusinessObjects.MediaServers.IWorkFlowMediaServer workFlowMediaServer)
            {
                // Guid.Empty is treated as "no workflow". The reference is left unset so the
                // HasValue checks below read it as disabled.
                if (workFlowMediaServer.InboundRoutingWorkflowRefID != Guid.Empty)
                {
                    model.InboundRoutingWorkflowRefId = workFlowMediaServer.InboundRoutingWorkflowRefID;
                }
                if (workFlowMediaServer.OutboundRoutingWorkflowRefID != Guid.Empty)
                {
                    model.OutboundRoutingWorkflowRefId = workFlowMediaServer.OutboundRoutingWorkflowRefID;
                }
                if (workFlowMediaServer.ResponseRoutingWorkflowRefID != Guid.Empty)
                {
                    model.ResponseRoutingWorkflowRefId = workFlowMediaServer.ResponseRoutingWorkflowRefID;
                }

                // These flags must be computed after the three assignments above. A server whose
                // inbound reference is Guid.Empty ends with InboundRoutingEnabled false.
                model.InboundRoutingEnabled = model.InboundRoutingWorkflowRefId.HasValue;
                model.OutboundRoutingEnabled = model.OutboundRoutingWorkflowRefId.HasValue;
                model.ResponseRoutingEnabled = model.ResponseRoutingWorkflowRefId.HasValue;
            }
        }

        public static ConversationModel ToModel(this IvrEndpointState state)
        {
            // A null SupplementalDetails becomes an empty dictionary, so the key lookups below
            // never dereference null.
            var convertedSupplementalDetails = state.SupplementalDetails == null ? new Dictionary<string, IDictionary<string, string>>() : PopulateSupplementalDetails(state.SupplementalDetails);
            var result = new ConversationModel
            {
                ConversationId = state.ConversationId,
                FromAddress = state.FromAddress,
                FromName = state.FromName,
                Subject = state.Subject,
                ToAddress = state.ToAddress,
                ToName = state.ToName,
                CollectedInfo = state.CollectedInfo,
                Direction = state.Direction,
                MediaServerId = state.MediaServerId,
                TransferCount = state.TransferCount,

                SupplementalDetails = convertedSupplementalDetails.ContainsKey(mSupplementalDetailsValue) ?
                                      convertedSupplementalDetails[mSupplementalDetailsValue] : new Dictionary<string, string>(),
                SupplementalDetailsDisplayName = convertedSupplementalDetails.ContainsKey(mSupplementalDetailsDisplayName) ?
                                                 convertedSupplementalDetails[mSupplementalDetailsDisplayName] : new Dictionary<string, string>(),
                TimeOfferedToSystem = state.TimeOfferedToSystem
            };

            return result;
        }
    }
}
