/*
 * Helper members for the employee API controller. They find the requested employee and check
 * access to it, list inbox or failed-route conversations through the search service, and compare
 * the requested agent-group presence with the current presence so that only real changes are sent.
 * They also create one agent per enabled media type before saving the employee, and map employees
 * back to API models whose media flags come from those agents. GetAgentGroupPresenceStatus
 * produces the current per-group, per-agent presence that UpdateAgentGroupPresenceStatus compares
 * against, and it also attaches links to each group entry.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using AgentGroupPresenceState = Elderix.DralelioConfig.Models.AgentGroupPresenceState;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Csla;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Enums;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;

namespace Elderix.RenvoVik.Controllers
{
    public partial class EmployeeController : BaseConfigApiController
    {
        /// <summary>
        /// Runs one search for the caller's drafts, or, when getFailed is true, for failed-route
        /// conversations. Draft results are filtered further and failed results are returned as the
        /// search gave them.
        /// </summary>
        private IEnumerable<ConversationModel> GetInboxConversationsForUser(Employee employee, ODataQueryOptions options, bool getFailed = false, bool isSupervisor = false)
        {
            var results = new List<ConversationModel>();

            try
            {
                // When the OData options carry no $skip or $top, paging starts at 0 and returns at
                // most 100 conversations.
                var skip = options.Skip?.Value ?? 0;

                var top = options.Top?.Value ?? 100;


                // The default query starts with the literal draft marker and matches the NewDraft
                // or ForwardDraft folders owned by the caller. Clauses are separated by ';'.
                var query = $"***INCLUDE_DRAFTS*** folder:{FolderNames.NewDraft.ToString()} OR {FolderNames.ForwardDraft.ToString()};owner:{Caller.Id}";
                if (getFailed)
                {
                    // A failed-route search replaces the draft query completely. It matches the
                    // IDWR_Email or IDWR_OpenMedia reasons and only conversations handled by the
                    // caller.
                    query = $"folder:{FolderNames.FailedRoute.ToString()};{nameof(PropertyName.FailedRouteReason)}: {FailedRouteReason.IDWR_Email} OR {FailedRouteReason.IDWR_OpenMedia};{nameof(PropertyName.HandlingEmployeeId)}:{Caller.Id}";
                    // A supervisor gets the same failed-route query without the handler clause, so
                    // matches are not limited to the caller.
                    if (isSupervisor)
                    {
                        query = $"folder:{FolderNames.FailedRoute.ToString()};{nameof(PropertyName.FailedRouteReason)}: {FailedRouteReason.IDWR_Email} OR {FailedRouteReason.IDWR_OpenMedia}";
                    }
                }

                Logger.Log(this, Level.Info, $"Sending GetInboxConversationsForUser search with query: [{query}]");

                var conversations = mSearchService.IssueSearch(employee, query, employee.Language.GetLanguageCode(), TimeSpan.Zero, skip, top);

                // Failed-route results skip the forwarding filter below.
                if (getFailed)
                {
                    return conversations;
                }

                foreach (var conversation in conversations)
                {
                    // Only a draft forwarded from another message is checked. Its source message
                    // is loaded from storage, and the draft is dropped when that source failed
                    // routing with IDWR_OpenMedia. Drafts with no forwarding source are always
                    // kept.
                    if (!string.IsNullOrWhiteSpace(conversation.OriginalMessageIdForwardingFrom))
                    {
                        var msgConversation = new MessageConversation(conversation.OriginalMessageIdForwardingFrom,
                            mMessageIndexController, mConfiguration.StoragePath);
                        if ((string) msgConversation.LoadProperty(PropertyName.FailedRouteReason) ==
                            FailedRouteReason.IDWR_OpenMedia.ToString())
                            continue;
                    }

                    results.Add(conversation);
                }
            }
            catch (Exception exp)
            {
                // Any failure, including a bad query or a storage read, is logged and passed on
                // to the caller as an error.
                Logger.Log(this, exp);
                // A bare rethrow keeps the original stack trace after logging.
                throw;
            }

            return results;
        }

        /// <summary>
        /// Resolves an id to a cached employee, or throws when no employee matches or when the
        /// access check with the given rights fails.
        /// </summary>
        private Employee GetEmployeeForRequest(string id, RuleParameters accessRights = null)
        {
            if (HelloIsItMeYourLookingFor(id))
            {
                // When HelloIsItMeYourLookingFor accepts the id, the caller's own Id is used
                // instead. If the caller has none, the empty Guid string is used.
                id = !string.IsNullOrEmpty(Caller.Id) ? Caller.Id : Guid.Empty.ToString();
            }

            var employee = EntityCache.GetDevice<Employee>(
                employee1 => employee1.IsFuzzyIdentifierMatch(id.ToString()));

            if (employee == null)
            {
                Logger.Log(this, Level.Error, "GetEmployeeForRequest - Employee not found - Employee ID: [{0}]", id);
                // A missing employee raises DeviceNotFoundException, which is kept separate from
                // the security failure below.
                throw new DeviceNotFoundException(id);
            }

            if (!CheckDeviceAccess(employee, accessRights))
            {
                Logger.Log(this, Level.Error, "GetEmployeeForRequest - Device access check failed - Employee ID: [{0}]", id);
                throw new InvalidOperationException(ErrorReason.Security.ToString());
            }

            return employee;
        }

        private IEnumerable<AgentModel> GetAgentModelsForEmployee(Guid id)
        {
            return GetAgentsByEmployee(id).Select(a => a.ToModel()).ToList();
        }

        /// <summary>
        /// For each agent of the employee, joins the groups the model marks Present and leaves the
        /// groups it marks NotPresent. Any group whose current state already equals the request is
        /// skipped. An empty model changes nothing, and model statuses for ids that are not this
        /// employee's agents are ignored.
        /// </summary>
        private async Task UpdateAgentGroupPresenceStatus(Employee match, IEnumerable<EmployeeAgentGroupModel> model)
        {
            // A snapshot of presence is taken once, before any join or leave, so every comparison
            // below uses the state from before this update.
            var currentGroups = GetAgentGroupPresenceStatus(match).ToList();
            var agentIds = GetAgentIdsByEmployee(match.ID);
            var items = model.ToList();
            if (!items.IsNullOrEmpty())
            {
                foreach (var agentId in agentIds)
                {
                    //Join groups
                    var inGroups = items.Where(ws => ws.Statuses.Any(st => st.Id == agentId && st.Status == AgentGroupPresenceState.Present)).Select(ag => ag.Id).ToList();
                    var filteredJoinGroups = new List<Guid>();
                    inGroups.ForEach(id =>
                    {
                        var agStatuses = currentGroups.FirstOrDefault(ag => ag.Id == id)?.Statuses;
                        var agStatus = agStatuses?.FirstOrDefault(agi => agi.Id == agentId)?.Status;
                        // Example: agent A is asked to be Present in G1 and G2 and is currently
                        // Present only in G1, so only G2 is joined. A group or agent with no
                        // current entry gives a null status, which never equals the request, so it
                        // is always included.
                        if (agStatus != AgentGroupPresenceState.Present)
                        {
                            filteredJoinGroups.Add(id);
                        }
                    });
                    if (filteredJoinGroups.Any())
                    {
                        await mEmployeeControl.JoinAgentGroups(agentId, filteredJoinGroups);
                    }

                    //Leave groups
                    var outGroups = items.Where(ws => ws.Statuses.Any(st => st.Id == agentId && st.Status == AgentGroupPresenceState.NotPresent)).Select(ag => ag.Id).ToList();
                    var filteredLeaveGroups = new List<Guid>();
                    outGroups.ForEach(id =>
                    {
                        var agStatuses = currentGroups.FirstOrDefault(ag => ag.Id == id)?.Statuses;
                        var agStatus = agStatuses?.FirstOrDefault(agi => agi.Id == agentId)?.Status;
                        if (agStatus != AgentGroupPresenceState.NotPresent)
                        {
                            filteredLeaveGroups.Add(id);
                        }
                    });
                    if (filteredLeaveGroups.Any())
                    {
                        await mEmployeeControl.LeaveAgentGroups(agentId, filteredLeaveGroups);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one entry per agent group of the employee. Each entry lists a status for every
        /// agent state whose media type the group has enabled, marked Present when that state's
        /// PresentInAgentGroups holds the group id.
        /// </summary>
        private IEnumerable<EmployeeAgentGroupModel> GetAgentGroupPresenceStatus(Employee match)
        {
            // True only when the group has the state's own media type enabled. For example, a chat
            // agent state in an email-only group is left out of that group.
            bool MediaAligned(AgentGroupModel agentGroup, AgentStateModel agentState)
            {
                var chat = agentGroup.IsChatEnabled && agentState.MediaType == MediaType.Chat;
                var email = agentGroup.IsEmailEnabled && agentState.MediaType == MediaType.Email;
                var sms = agentGroup.IsSmsEnabled && agentState.MediaType == MediaType.Sms;
                var voice = agentGroup.IsVoiceEnabled && agentState.MediaType == MediaType.Voice;
                var openMedia = agentGroup.IsOpenMediaEnabled && agentState.MediaType == MediaType.OpenMedia;
                return chat || email || sms || voice || openMedia;
            }

            var presentAgentGroups = mConfiguration.GetAgentGroupsForEmployee(match.ID);
            // Agent states are materialized once so that each group's filter reuses the same list.
            var myAgentStates = mStatistics.GetAgentStatesForEmployee(match.ID).Select(a => a.ToModel(EntityCache)).ToList();
            return presentAgentGroups.Select(ag => new EmployeeAgentGroupModel
            {
                Id = ag.Id,
                Name = ag.Name,
                Reporting = ag.Reporting,
                Statuses = myAgentStates.Where(agentState => MediaAligned(ag, agentState)).Select(agentState => new EmployeeAgentGroupStatus
                {
                    Id = agentState.Id,
                    Type = agentState.MediaType,
                    Status = agentState.PresentInAgentGroups.Contains(ag.Id) ? AgentGroupPresenceState.Present : AgentGroupPresenceState.NotPresent
                }).ToList()
            }).Select(ag =>
            {
                // The projection is deferred, so links are added each time the result is
                // enumerated. UpdateAgentGroupPresenceStatus enumerates it once with ToList.
                AddLinks(Request, match, ag);
                return ag;
            });
        }

        /// <summary>
        /// Applies the update model to the employee, validates it and saves it through the
        /// configuration service. It returns the saved employee.
        /// </summary>
        private async Task<Employee> AddOrUpdateEmployee(EmployeeUpdateModel item, Employee employee)
        {
            // Language is changed only when the request supplies one. A null language leaves the
            // current value as it is.
            UpdateValue(item.Language, value => { employee.Language = item.Language.GetLanguageFromCode(); });

            //Assign default role for an SDK provisioned user
            if (employee.IsNew)
            {
                var enterpriseDevice = EntityCache.GetDevice<Enterprise>();
                // A new employee gets the enterprise's MisyncDefaultSecurityRoleId. An existing
                // employee keeps its role.
                employee.SecurityRoleRefId = enterpriseDevice.MisyncDefaultSecurityRoleId;
            }

            employee.Validate();

            if (!employee.IsValid)
            {
                // Broken rules are joined as "Property : Description" with " ," between them. For
                // example, two broken rules give "FirstName : required ,LastName : required".
                throw new ValidationException(string.Join(" ,",
                    employee.BrokenRulesCollection.Select(r => r.Property + " : " + r.Description).ToArray()));
            }

            return await ConfigurationService.SaveEmployee(employee);
        }

        /// <summary>
        /// The action runs only for a non-null value. For a non-nullable value type the check is
        /// always true, so the action always runs.
        /// </summary>
        private static void UpdateValue<T>(T value, Action<T> setValueAction)
        {
            if (value != null)
            {
                setValueAction(value);
            }
        }

        /// <summary>
        /// Creates one agent for each enabled media type, links the agents to the user and saves
        /// both. Every media server is looked up before anything is saved, so a missing server
        /// throws before any agent or user is saved.
        /// </summary>
        private async Task<Employee> EnableEmployeeForMediaTypes(EmployeeModel item, Employee user)
        {
            var agents = new List<Agent>();
            if (item.IsEnabledForVoice)
            {
                // The voice server is chosen by the id in the request. new Guid throws
                // FormatException when the text is not in a GUID format, and a lookup that finds
                // nothing throws below.
                var voiceMediaServerDevice = mEntityCache.GetDevice<MediaServerBase>(new Guid(item.VoiceMediaServerNameOrId));
                if (voiceMediaServerDevice == null)
                {
                    throw new Exception($"Voice media server with ID {item.VoiceMediaServerNameOrId} does not exist");
                }

                var agent = Agent.New();
                agent.IsOffboardVoice = voiceMediaServerDevice.IsOffboardAcdCapable;
                agent.MediaServerRefId = voiceMediaServerDevice.ID;

                agents.Add(agent);

                user.HasLicenseForVoice = true;
            }

            if (item.IsEnabledForChat)
            {
                // Chat, email, SMS and open media each use the first cached media server of the
                // matching node type instead of an id from the request.
                var chatMediaServerDevice = mEntityCache.GetDevice<MediaServerBase>(ms => ms.MediaServerType == NodeTypes.chatManagementServer);
                if (chatMediaServerDevice == null)
                {
                    throw new Exception("A chat media server does not exist");
                }

                var agent = Agent.New();
                agent.MediaServerRefId = chatMediaServerDevice.ID;

                agents.Add(agent);
            }

            if (item.IsEnabledForEmail)
            {
                var emailMediaServerDevice = mEntityCache.GetDevice<MediaServerBase>(ms => ms.MediaServerType == NodeTypes.emailManagementServer);
                if (emailMediaServerDevice == null)
                {
                    throw new Exception("An email media server does not exist");
                }

                var agent = Agent.New();
                agent.MediaServerRefId = emailMediaServerDevice.ID;

                agents.Add(agent);
            }

            if (item.IsEnabledForSMS)
            {
                var smsMediaServerDevice = mEntityCache.GetDevice<MediaServerBase>(ms => ms.MediaServerType == NodeTypes.smsManagementServer);
                if (smsMediaServerDevice == null)
                {
                    throw new Exception("An SMS media server does not exist");
                }

                var agent = Agent.New();
                agent.MediaServerRefId = smsMediaServerDevice.ID;

                agents.Add(agent);
            }

            if (item.IsEnabledForOpenMedia)
            {
                var openMediaMediaServerDevice = mEntityCache.GetDevice<MediaServerBase>(ms => ms.MediaServerType == NodeTypes.omniChannelServer);
                if (openMediaMediaServerDevice == null)
                {
                    throw new Exception("An open media server does not exist");
                }

                var agent = Agent.New();
                agent.MediaServerRefId = openMediaMediaServerDevice.ID;

                agents.Add(agent);
            }

            // The voice licence is set only for voice. Any of the four other media types sets the
            // MCC licence instead.
            if (item.IsEnabledForSMS || item.IsEnabledForChat || item.IsEnabledForEmail || item.IsEnabledForOpenMedia)
            {
                user.HasLicenseForMCC = true;
            }

            // Each agent takes the user's reporting flag, names and ID, and is saved before the
            // user's agent list is assigned and the user is saved.
            agents.ForEach(a =>
            {
                a.Reporting = user.Reporting;
                a.FirstName = user.FirstName;
                a.LastName = user.LastName;
                a.EmployeeRefId = user.ID;
                a.Save();
            });
            user.AssignAgents(agents.ToArray());
            user.Save();
            // All the work above is synchronous, and the task is already complete when it is
            // returned.
            return await Task.FromResult(user);
        }

        /// <summary>
        /// Maps an employee to its API model. Null email, username and CloudlinkId become empty
        /// strings, and the media flags are derived from the media server types of the employee's
        /// current agents.
        /// </summary>
        private EmployeeModel ToModel(Employee item)
        {
            var model = new EmployeeModel
            {
                Id = item.ID,

                FirstName = item.FirstName,
                LastName = item.LastName,
                Name = $"{item.FirstName} {item.LastName}",

                Email = item.EmailAddress ?? "",
                Reporting = item.Reporting,
                Username = item.Username ?? "",
                SupervisorLicenseType = item.SupervisorLicense,
                PhotoUrl = item.PhotoUrl,
                LineUri = item.LineURI,
                Language = item.Language.GetLanguageCode(),
                LastModified = item.LastModified,

                CloudlinkId = item.CloudlinkId ?? "",
                IsMaySeeAllQueuesEnabled = item.IsMaySeeAllQueuesEnabled,
                IsCloudlinkChat = item.CloudlinkChatEnabled,
                IsLicensedForWFS = item.IsScheduled
            };
            // An empty nickname and empty-Guid site or role references are not copied, so the
            // model keeps its own default values for them.
            if (!string.IsNullOrEmpty(item.NickName))
            {
                model.NickName = item.NickName;
            }

            if (item.SiteRefId != Guid.Empty)
            {
                model.SiteRefId = item.SiteRefId;
            }

            if (item.SecurityRoleRefId != Guid.Empty)
            {
                model.SecurityRoleRefId = item.SecurityRoleRefId;
            }

            if (string.IsNullOrEmpty(model.PhotoUrl))
            {
                // When no photo URL is stored, one is derived from the email address with
                // GetGravatarPhotoUrl.
                model.PhotoUrl = item.EmailAddress.GetGravatarPhotoUrl();
            }

            var agents = GetAgentsByEmployee(item.ID);
            // Voice counts as enabled when any agent is on either of the two voice-capable server
            // types. The other flags each test one server type.
            model.IsEnabledForVoice = agents.Any((a) => a.MediaServerType == NodeTypes.subscribedEventHandlingManagementServer || a.MediaServerType == NodeTypes.queueServer);
            model.IsEnabledForEmail = agents.Any((a) => a.MediaServerType == NodeTypes.emailManagementServer);
            model.IsEnabledForChat = agents.Any((a) => a.MediaServerType == NodeTypes.chatManagementServer);
            model.IsEnabledForSMS = agents.Any((a) => a.MediaServerType == NodeTypes.smsManagementServer);
            model.IsEnabledForOpenMedia = agents.Any((a) => a.MediaServerType == NodeTypes.omniChannelServer);
            model.IsRealTime = item.IsRealTime();

            return model;
        }

        /// <summary>
        /// Adds a "self" link to this employee's presence in the group and an "agentgroup" link to
        /// the group itself. Both are built from named routes.
        /// </summary>
        private static void AddLinks(HttpRequestMessage request, Employee employee, EmployeeAgentGroupModel model)
        {
            var selfLink = UrlRouteManager.GetUrl(request, "GetAgentGroupPresenceByGroupId",
                new
                {
                    employeeId = employee.ID.ToString(),
                    agentGroupId = model.Id.ToString()
                });
            model.AddLink("self", selfLink);

            //Include the HATEOAS link to the agent group
            var parentLink = UrlRouteManager.GetUrl(request, "GetAgentGroupById", new { agentGroupId = model.Id.ToString() });
            model.AddLink("agentgroup", parentLink);
        }

        /// <summary>
        /// Adds "self" and "employee" links, both built from the state model's Id, so that Id is
        /// used as the employee id.
        /// </summary>
        private static void AddLinks(HttpRequestMessage request, EmployeeStateModel model)
        {
            var attendantLink = UrlRouteManager.GetUrl(request, "GetEmployeeStateById", new { id = model.Id.ToString() });
            model.AddLink("self", attendantLink);

            //Include the HATEOAS link to the employee
            var parentLink = UrlRouteManager.GetUrl(request, "GetEmployeeById", new { id = model.Id.ToString() });
            model.AddLink("employee", parentLink);
        }
    }
}
