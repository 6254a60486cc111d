/*
 * Serves the REST endpoints under api/v1/agents for agents, their live states, agent groups and
 * group membership, reading entities from the shared entity cache and live states from the
 * statistics service. Most handlers resolve an entity, either by identifier through
 * GetAgentForRequest or GetAgentGroupForRequest or by filtering the cache with a per-device access
 * check, then convert it to a model, attach hypermedia links by route name, and embed related
 * resources named in the OData $expand option. Errors are mapped to HTTP results by exception
 * type: not found becomes 404, access failures 401 or 403, OData errors 400, and anything uncaught
 * 500. Writes to agent groups go through AddOrUpdateAgentGroup and AddMemberToGroup and are
 * persisted with ConfigurationService.SaveAgentGroup. The mExpandingState field is per-instance
 * state shared by the ExpandLinks overloads, which call back into this controller's own endpoints.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using AgentGroupPresenceState = Elderix.DralelioConfig.Models.AgentGroupPresenceState;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Csla.Core;
using Microsoft.OData;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;

namespace Elderix.RenvoVik.Controllers
{
    /// <summary>
    /// Every action requires an authenticated caller. Finer checks are made per device through
    /// CheckDeviceAccess, or per operation through CheckAccess when a group is created.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/agents")]
    [NSwag.Annotations.OpenApiTag("Agents", Description = "Provides access to agent related information.")]
    public class AgentController : BaseConfigApiController
    {
        /// <summary>
        /// Supplies live agent states and concurrent-login figures. A null from GetAgentState is
        /// treated as "no live state", and the state listings use that as a filter.
        /// </summary>
        private readonly IStatistics mStatistics;
        /// <summary>
        /// The same instance is also passed to the base constructor. AddOrUpdateAgentGroup reads
        /// through this field, while the other members use the base EntityCache property.
        /// </summary>
        private readonly IObservableEntityCache mEntityCache;
        /// <summary>
        /// This and the other index controllers and the search service are not used directly here.
        /// They are handed to the EmployeeController that is built when an agent's employee link is
        /// expanded.
        /// </summary>
        private readonly IMessageIndexController mMessageIndexController;
        private readonly IVoiceIndexController mVoiceIndexController;
        private readonly ICaseIndexController mCaseIndexController;
        private readonly IContactIndexController mContactIndexController;
        private readonly ISearch mSearch;
        /// <summary>
        /// Set while ExpandLinks(AgentModel) embeds the agent's state. It stops the
        /// agent-to-state-to-agent expansion from recursing when $expand names both "state" and
        /// "agent". Because it is an instance field, it only guards calls on this controller
        /// instance.
        /// </summary>
        private bool mExpandingState;

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentController"/> class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="security">The security.</param>
        public AgentController(IConfiguration configuration, IStatistics statistics, ISecurity security, IObservableEntityCache entityCache,
            IMessageIndexController messageIndexController,
            IVoiceIndexController voiceIndexController,
            ICaseIndexController caseIndexController,
            IContactIndexController contactIndexController,
            ISearch search)
            : base(configuration, security, entityCache)
        {
            mStatistics = statistics;
            mEntityCache = entityCache;
            mMessageIndexController = messageIndexController;
            mVoiceIndexController = voiceIndexController;
            mCaseIndexController = caseIndexController;
            mContactIndexController = contactIndexController;
            mSearch = search;
        }

        /// <summary>
        /// Lists the agents the caller may see. The list can be narrowed by the OData $search text.
        /// ODataMyCollection hands the parsed query options to the lambda as odata and wraps the
        /// projected models in a resource collection.
        /// </summary>
        [Route("", Name = "GetAgents")]
        [ResponseType(typeof(ResourceCollection<AgentModel>))]
        public IHttpActionResult GetAgents()
        {
            Employee caller;

            try
            {
                // The caller is resolved once per request and captured by the filter lambda, so
                // the per-agent access check reuses it instead of looking it up for every agent.
                caller = GetCallingEmployee();
                var items =
                    ODataMyCollection(odata => ((IEnumerable<Agent>)EntityCache.GetDevices<Agent>(item =>
                    {
                        // Access is tested before the search text, so an agent the caller cannot
                        // see is dropped whatever the search says.
                        if (!CheckDeviceAccess(caller, item))
                        {
                            return false;
                        }

                        var search = odata.SearchQuery();
                        // The search is a case-insensitive substring test over first name, last
                        // name, reporting number and ID joined by spaces. For an agent Ann Smith
                        // with reporting 4711, "smith", "ann smith" and "4711" all match.
                        return search == null || $"{item.FirstName} {item.LastName} {item.Reporting} {item.ID}".Contains(search.SearchClause, StringComparison.InvariantCultureIgnoreCase);
                    })).Select(item =>
                    {
                        // Links are added before ExpandLinks because the employee and mediaserver
                        // expansions read their URLs back from model.Links.
                        var model = item.ToModel();
                        AddLinks(Request, model);
                        ExpandLinks(odata, model);
                        return model;
                    }));

                return Ok(items);
            }
            catch (ODataException ex)
            {
                // A malformed OData query surfaces as ODataException and is returned as 400 with
                // its message. Any other failure is logged and returned as 500.
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Lists the live states of the agents the caller may see. Agents the statistics service
        /// has no state for are left out entirely.
        /// </summary>
        [Route("states", Name = "GetAgentStates")]
        [ResponseType(typeof(ResourceCollection<AgentStateModel>))]
        public IHttpActionResult GetAgentStates()
        {
            Employee caller;

            try
            {
                caller = GetCallingEmployee();

                var items =
                    ODataMyCollection(odata => ((IEnumerable<Agent>)EntityCache.GetDevices<Agent>(item =>
                               {
                                   if (!CheckDeviceAccess(caller, item))
                                   {
                                       return false;
                                   }

                                   var search = odata.SearchQuery();
                                   // When a search is given, agents match on name or reporting
                                   // number and must also have a live state.
                                   if (search != null)
                                   {
                                       // Unlike GetAgents, the agent ID is not part of the
                                       // searched text, so a search for an agent's GUID finds
                                       // nothing here.
                                       return mStatistics.GetAgentState(item.ID) != null && $"{item.FirstName} {item.LastName} {item.Reporting}".Contains(search.SearchClause, StringComparison.InvariantCultureIgnoreCase);
                                   }

                                   // With no search, an agent is listed only when a live state
                                   // exists for it.
                                   if (mStatistics.GetAgentState(item.ID) == null)
                                   {
                                       return false;
                                   }

                                   return true;
                               })).Select(item =>
                               {
                                   // GetAgentState is called again here rather than reused from
                                   // the filter. The model comes from the statistics state, while
                                   // the photo URL comes from the agent's employee email address.
                                   var model = mStatistics.GetAgentState(item.ID).ToModel(EntityCache);
                                   model.PhotoUrl = item.GetEmployee().EmailAddress.GetGravatarPhotoUrl();
                                   AddLinks(Request, model);
                                   ExpandLinks(odata, model);
                                   return model;
                               }));
                return Ok(items);
            }
            catch (ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("{id}", Name = "GetAgentById")]
        [ResponseType(typeof(AgentModel))]
        public IHttpActionResult GetAgentById(string id)
        {
            try
            {
                // GetAgentForRequest throws DeviceNotFoundException when nothing matches and
                // InvalidOperationException when device access is denied. The catches below turn
                // these into 404 and a ForbiddenResult.
                var match = GetAgentForRequest(id);
                var model = match.ToModel();
                AddLinks(Request, model);
                // Single-item routes read the query options from the request themselves, whereas
                // listings receive them through ODataMyCollection.
                var options = GetODataQueryOptions<AgentModel>(Request);
                ExpandLinks(options, model);
                return Ok(model);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                return new ForbiddenResult(Request, ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("{id}/state", Name = "GetAgentStateById")]
        [ResponseType(typeof(AgentStateModel))]
        public IHttpActionResult GetAgentStateById(string id)
        {
            try
            {
                var match = GetAgentForRequest(id);
                // The agent is resolved and access-checked first. The live state is then looked up
                // by the resolved agent's ID, not by the raw id text, so any identifier form that
                // GetAgentForRequest accepts works here too.
                var model = mStatistics.GetAgentState(match.ID).ToModel(EntityCache);
                AddLinks(Request, model);
                var options = GetODataQueryOptions<AgentStateModel>(Request);
                // When this runs from ExpandLinks(AgentModel), Request is still the original
                // request, so its $expand is read again. With "$expand=state,agent" this would
                // call back into GetAgentById, which is why mExpandingState exists.
                ExpandLinks(options, model);
                return Ok(model);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                return new ForbiddenResult(Request, ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Lists the agent groups the caller may see. $search is matched case-insensitively against
        /// the name and reporting number joined by a space.
        /// </summary>
        [Route("groups", Name = "GetAgentGroups")]
        [ResponseType(typeof(ResourceCollection<AgentGroupModel>))]
        public IHttpActionResult GetAgentGroups()
        {
            Employee caller;

            try
            {
                caller = GetCallingEmployee();
                var items =
                    ODataMyCollection(odata => ((IEnumerable<AgentGroup>)EntityCache.GetDevices<AgentGroup>(item =>
                              {
                                  return CheckDeviceAccess(caller, item) && (odata.SearchQuery() == null || $"{item.Name} {item.Reporting}".Contains(odata.SearchQuery().SearchClause, StringComparison.InvariantCultureIgnoreCase));
                              })).Select(item =>
                              {
                                  var model = item.ToModel();
                                  AddLinks(Request, model);
                                  // The group entity is passed along so that a "members" expansion
                                  // can load members from it without another cache lookup.
                                  ExpandLinks(odata, model, item);
                                  return model;
                              }));

                // Adds a templated link built from the collection's own URL. For a self href
                // ending in /api/v1/agents/groups, the template ends in
                // /api/v1/agents/groups/{id}.
                items.AddLink("agentgrouptemplate", items.Links.self.href + "/{id}", true);
                return Ok(items);
            }
            catch (ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Creates an agent group from the posted model. It is hidden from the generated API
        /// description.
        /// </summary>
        [Route("groups", Name = "PostAgentGroup")]
        [ResponseType(typeof(AgentGroupModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async System.Threading.Tasks.Task<IHttpActionResult> PostAgentGroup([FromBody] AgentGroupModel model)
        {
            try
            {
                // The create right on the device-change-management operation is checked before the
                // body is looked at, so a caller without it gets a ForbiddenResult even when the
                // body is missing.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment",
                    new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters() { Create = true }))
                {
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }

                if (null == model)
                {
                    return this.BadRequest("The body was incorrectly set");
                }

                // An ID that is already in the cache is rejected with 400 instead of being
                // updated; changes to an existing group go through PUT. When the body carries no
                // ID, model.Id is Guid.Empty.
                var item = EntityCache.GetDevice<AgentGroup>(model.Id);
                if (item != null)
                {
                    return this.BadRequest($"An agent group with ID {model.Id} already exists");
                }

                // A caller-supplied ID is kept. Guid.Empty means no ID was sent, so
                // AgentGroup.New() is used without one.
                item = model.Id != Guid.Empty ? AgentGroup.New(model.Id) : AgentGroup.New();

                // Name, media flags and members are applied and saved by the same routine that PUT
                // uses. The response is built from the saved group that routine returns.
                var result = await AddOrUpdateAgentGroup(model, item);
                return Ok(result.ToModel());
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return new ValidationFailedResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("groups/{id}", Name = "GetAgentGroupById")]
        [ResponseType(typeof(AgentGroupModel))]
        public IHttpActionResult GetAgentGroupById(string id)
        {
            try
            {
                // No access rights are passed, so CheckDeviceAccess receives null. PUT and DELETE
                // pass Edit and Delete rights instead.
                var match = GetAgentGroupForRequest(id);
                var model = match.ToModel();
                AddLinks(Request, model);

                var options = GetODataQueryOptions<AgentGroupModel>(Request);
                ExpandLinks(options, model, match);

                return Ok(model);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("groups/{id}", Name = "PutAgentGroupById")]
        [ResponseType(typeof(AgentGroupModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async System.Threading.Tasks.Task<IHttpActionResult> PutAgentGroupById(string id, [FromBody] AgentGroupModel value)
        {
            try
            {
                // The group must be visible with edit rights before the body is applied. An
                // unknown id gives 404 before the body is touched.
                var match = GetAgentGroupForRequest(id, new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters() { Edit = true });
                // Goes through the same update path as creation, including the media-server checks
                // and member additions from the embedded "members" resources.
                var result = (await AddOrUpdateAgentGroup(value, match)).ToModel();
                return Ok(result);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return new ValidationFailedResult(Request, ex.Message);
            }
            catch (UniqueConstraintException ex)
            {
                // A UniqueConstraintException from saving is reported as 400 with its message.
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("groups/{id}", Name = "DeleteAgentGroupById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async System.Threading.Tasks.Task<IHttpActionResult> DeleteAgentGroupById(string id)
        {
            try
            {
                // Delete rights are checked on the resolved group before the configuration service
                // is asked to delete it.
                var match = GetAgentGroupForRequest(id, new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters() { Delete = true });
                await ConfigurationService.DeleteAgentGroup(match);
                return Ok();
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("groups/{id}/states", Name = "GetAgentGroupAgentStates")]
        [ResponseType(typeof(ResourceCollection<AgentStateModel>))]
        public IHttpActionResult GetAgentGroupAgentStatesById(string id)
        {
            try
            {
                var match = GetAgentGroupForRequest(id);
                // The member states come from the statistics service for the group's MemberIds.
                // Unlike the agent-state endpoints, no ExpandLinks step is applied to these
                // models.
                var items = ODataMyCollection(odata => mStatistics.GetAgentStates(match.MemberIds)
                    .Select(c =>
                    {
                        var model = c.ToModel(EntityCache);
                        AddLinks(Request, model);
                        return model;
                    }));
                return Ok(items);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("logins", Name = "GetConcurrentAgents")]
        [ResponseType(typeof(ConcurrentAgentsModel))]
        public IHttpActionResult GetConcurrentAgents()
        {
            try
            {
                // Returns the statistics service's concurrent-login figures as they are. No device
                // lookup or device access check takes place here.
                var model = mStatistics.GetConcurrentAgentState().ToModel();
                return Ok(model);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("groups/{id}/members", Name = "GetAgentGroupMembersById")]
        [ResponseType(typeof(ResourceCollection<AgentGroupMemberModel>))]
        public IHttpActionResult GetAgentGroupMembersById(string id)
        {
            AgentGroup match;
            try
            {
                match = GetAgentGroupForRequest(id);

                // Members are grouped per employee by GetAgentGroupMembers, so an employee with
                // several agents in the group appears once.
                var items = ODataMyCollection(odata => GetAgentGroupMembers(match));

                return Ok(items);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("groups/{id}/members", Name = "PostAgentGroupMembersById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async System.Threading.Tasks.Task<IHttpActionResult> PostAgentGroupMembersById(string id, [FromBody] AgentGroupMemberModel value)
        {
            try
            {
                // Edit rights are required. The group is reloaded and its members loaded before
                // the new member is added and the group is saved.
                var match = GetAgentGroupForRequest(id, new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters() { Edit = true });
                match.Reload();
                match.LoadMembers();
                // The employee is looked up by exact ID here, whereas the delete route matches its
                // member identifier with IsFuzzyIdentifierMatch.
                var employee = EntityCache.GetDevice<Employee>(value.Id) as Employee;
                if (employee == null)
                {
                    return this.BadRequest("The member ID parameter must be an existing employee ID");
                }

                // Only the employee's agents that run on one of the group's media servers are
                // added. An employee with no such agent adds nothing, yet the group is still saved
                // and 200 is returned.
                AddMemberToGroup(match, employee);

                await ConfigurationService.SaveAgentGroup(match);

                return Ok();
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("groups/{id}/members/{mid}", Name = "PutAgentGroupMembersById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult PutAgentGroupMembersById(string id, string mid)
        {
            try
            {
                GetAgentGroupForRequest(id, new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters() { Edit = true });
                throw new NotImplementedException("Update a group members, skill, presence, etc...");
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("groups/{id}/members/{mid}", Name = "DeleteAgentGroupMembersById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async System.Threading.Tasks.Task<IHttpActionResult> DeleteAgentGroupMembersById(string id, string mid)
        {
            try
            {
                // Removes every membership tied to one employee. That covers both members recorded
                // with the employee's ID and members for any agent currently assigned to that
                // employee.
                var match = GetAgentGroupForRequest(id, new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters() { Edit = true });
                match.Reload();
                match.LoadMembers();
                // mid is matched with IsFuzzyIdentifierMatch, so any identifier form that method
                // accepts can name the employee.
                var employee = EntityCache.GetDevice<Employee>(e => e.IsFuzzyIdentifierMatch(mid.ToString())) as Employee;
                if (employee == null)
                {
                    return this.BadRequest("The member ID parameter must be an existing employee ID");
                }
                employee.LoadAssignedAgents();

                // The IDs of the employee's assigned agents are collected once and used both for
                // the bulk removal and for the per-member test below.
                var assignedAgentIds = employee.AssignedAgents.Select<Agent, Guid>(a => a.ID).ToList();

                // The bulk removal by agent IDs runs first. The loop then also catches members
                // whose EmployeeRefID matches but whose agent is no longer assigned to the
                // employee.
                match.RemoveFromGroup(assignedAgentIds);
                // The loop walks a copied list, so calling RemoveFromGroup does not change the
                // sequence being enumerated.
                foreach (var member in match.Members.Cast<AgentGroupMember>().ToList())
                {
                    if (member.EmployeeRefID.Equals(employee.ID))
                    {
                        match.RemoveFromGroup(member);
                    }
                    else if (assignedAgentIds.Contains(member.AgentRefID))
                    {
                        match.RemoveFromGroup(member);
                    }
                }
                // A single save persists every removal made above.
                await ConfigurationService.SaveAgentGroup(match);
                return Ok();
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Adds one group member for each real-time agent assigned to the employee whose media
        /// server belongs to the group. Agents on other media servers are skipped. Nothing is saved
        /// here; callers persist the group.
        /// </summary>
        private static void AddMemberToGroup(AgentGroup match, Employee employee)
        {
            employee.LoadAssignedAgents();
            // Loads only the agents whose IDs are among the employee's assigned agents and that
            // are flagged as real-time.
            var possibleAgents =
                new AgentCollection()
                    .WhereIn(Agent.Properties.ID, employee.AssignedAgents.Select<Agent, Guid>(agent => agent.ID).ToList())
                    .Where(Agent.Properties.IsRealTime, true)
                    .Load();

            foreach (Agent item in possibleAgents)
            {
                // MediaServerIds() is evaluated once per candidate agent. An agent on a media
                // server outside the group's set is not added.
                if (match.MediaServerIds().Contains(item.MediaServerRefId))
                {
                    // The member entity takes the agent's ID as its own, and also records the
                    // group, agent, employee, media server and reporting number.
                    var member = Entity<AgentGroupMember>.New(item.ID);
                    member.AgentGroupRefID = match.ID;
                    member.AgentRefID = item.ID;
                    member.EmployeeRefID = employee.ID;
                    member.MediaServerRefId = item.MediaServerRefId;
                    // New members always start as Present. GetAgentGroupMembers later reports this
                    // as the per-media default presence.
                    member.Presence = EnumAgentPresence.Present;
                    member.Reporting = item.Reporting;
                    match.AddToGroup(member);
                }
            }
        }

        /// <summary>
        /// Both links are keyed by model.Id, which is the agent's ID: the state resource is reached
        /// through the agent's own identifier.
        /// </summary>
        private static void AddLinks(System.Net.Http.HttpRequestMessage request, AgentStateModel model)
        {
            var self = UrlRouteManager.GetUrl(request, "GetAgentStateById", new { id = model.Id.ToString() });
            model.AddLink("self", self);
            var agent = UrlRouteManager.GetUrl(request, "GetAgentById", new { id = model.Id.ToString() });
            model.AddLink("agent", agent);
        }

        private static void AddLinks(System.Net.Http.HttpRequestMessage request, AgentGroupModel model)
        {
            var self = UrlRouteManager.GetUrl(request, "GetAgentGroupById", new { id = model.Id.ToString() });
            model.AddLink("self", self);
        }

        /// <summary>
        /// Internal rather than private. Adds self, employee, mediaserver and state links by route
        /// name, and ExpandLinks(AgentModel) later reads the employee and mediaserver hrefs back.
        /// The state link is added even when no live state exists.
        /// </summary>
        internal static void AddLinks(System.Net.Http.HttpRequestMessage request, AgentModel model)
        {
            var self = UrlRouteManager.GetUrl(request, "GetAgentById", new { id = model.Id.ToString() });
            model.AddLink("self", self);
            var employee = UrlRouteManager.GetUrl(request, "GetEmployeeById", new { id = model.EmployeeRefId.ToString() });
            model.AddLink("employee", employee);
            var ms = UrlRouteManager.GetUrl(request, "GetMediaServerById", new { id = model.MediaServerRefId.ToString() });
            model.AddLink("mediaserver", ms);
            var state = UrlRouteManager.GetUrl(request, "GetAgentStateById", new { id = model.Id.ToString() });
            model.AddLink("state", state);
        }

        /// <summary>
        /// Embeds the employee, media server or live state of an agent when $expand asks for them.
        /// Each one is fetched by calling the owning endpoint and keeping its content only when it
        /// returns an OK result.
        /// </summary>
        private void ExpandLinks(Microsoft.AspNet.OData.Query.ODataQueryOptions options, AgentModel model)
        {
            // Without a $expand option there is nothing to embed, so the model is returned as
            // linked.
            if (options == null || options.SelectExpand == null || options.SelectExpand.RawExpand == null)
            {
                return;
            }

            options.ValidateExpandOptions();

            // The test is a substring match on the raw $expand text, so "$expand=employee,state"
            // triggers both the employee and the state branches.
            if (options.SelectExpand.RawExpand.Contains("employee"))
            {
                var url = (string)model.Links.employee.href;
                url = ToAbsoluteUri(url).ToString();
                var request = CreateRequestMessage(System.Net.Http.HttpMethod.Get, url);
                // An EmployeeController is built by hand, sharing this request context and given a
                // GET request for the employee link's absolute URL, so its own links resolve
                // against that URL. Services it is not given are passed as null.
                var result = new EmployeeController(mStatistics, ConfigurationService, null, null, null, EntityCache, null, mMessageIndexController, mVoiceIndexController, null, mCaseIndexController, null, mContactIndexController, mSearch) { RequestContext = this.RequestContext, Request = request }.GetEmployeeById(model.EmployeeRefId.ToString());
                // The result goes to CheckResult before the cast. Only an
                // OkNegotiatedContentResult carrying an EmployeeModel is embedded.
                CheckResult(result);
                var ok = result as System.Web.Http.Results.OkNegotiatedContentResult<EmployeeModel>;
                if (ok != null)
                {
                    model.AddEmbeddedResource("employee", ok.Content);
                }
            }

            if (options.SelectExpand.RawExpand.Contains("mediaserver"))
            {
                var url = (string)model.Links.mediaserver.href;
                url = ToAbsoluteUri(url).ToString();
                var request = CreateRequestMessage(System.Net.Http.HttpMethod.Get, url);
                // Same pattern for the media server: a new MediaServerController is given a GET
                // request for the mediaserver link's absolute URL.
                var result = new MediaServerController(ConfigurationService, null, SecurityService, EntityCache) { RequestContext = this.RequestContext, Request = request }.GetMediaServerById(model.MediaServerRefId.ToString());
                CheckResult(result);
                var ok = result as System.Web.Http.Results.OkNegotiatedContentResult<MediaServerModel>;
                if (ok != null)
                {
                    model.AddEmbeddedResource("mediaserver", ok.Content);
                }
            }
            
            // The flag is set before GetAgentStateById runs. If that call expands "agent", the
            // nested ExpandLinks(AgentModel) sees the flag and skips "state", which ends the
            // recursion after one level.
            if (!mExpandingState && options.SelectExpand.RawExpand.Contains("state"))
            {
                mExpandingState = true;
                try
                {
                    var result = GetAgentStateById(model.Id.ToString());
                    CheckResult(result);
                    var ok = result as System.Web.Http.Results.OkNegotiatedContentResult<AgentStateModel>;
                    if (ok != null)
                    {
                        model.AddEmbeddedResource("state", ok.Content);
                    }
                }
                finally
                {
                    // The flag is cleared in finally, so an exception during the state lookup
                    // cannot leave state expansion switched off for later calls on this instance.
                    mExpandingState = false;
                }
            }
        }

        private void ExpandLinks(Microsoft.AspNet.OData.Query.ODataQueryOptions options, AgentStateModel model)
        {
            if (options == null || options.SelectExpand == null || options.SelectExpand.RawExpand == null)
            {
                return;
            }

            options.ValidateExpandOptions();

            // Expanding "agent" calls GetAgentById with the same request. Its ExpandLinks may in
            // turn expand employee, mediaserver or state, with state held back by mExpandingState.
            if (options.SelectExpand.RawExpand.Contains("agent"))
            {
                var result = GetAgentById(model.Id.ToString());
                CheckResult(result);
                var ok = result as System.Web.Http.Results.OkNegotiatedContentResult<AgentModel>;
                if (ok != null)
                {
                    model.AddEmbeddedResource("agent", ok.Content);
                }
            }
        }

        /// <summary>
        /// Embeds the group's members when $expand contains "members", building them from the group
        /// entity that was passed in.
        /// </summary>
        private void ExpandLinks(Microsoft.AspNet.OData.Query.ODataQueryOptions options, AgentGroupModel model, AgentGroup item)
        {
            if (options == null || options.SelectExpand == null || options.SelectExpand.RawExpand == null)
            {
                return;
            }

            options.ValidateExpandOptions();

            if (options.SelectExpand.RawExpand.Contains("members"))
            {
                var members = GetAgentGroupMembers(item);

                model.AddEmbeddedResource("members", members);
            }
        }

        private IEnumerable<AgentGroupMemberModel> GetAgentGroupMembers(AgentGroup item)
        {
            // Loads every member of the group before grouping them by employee.
            item.LoadAllMembers();
            var dict = new Dictionary<Guid, AgentGroupMemberModel>();
            foreach (AgentGroupMember m in item.Members)
            {
                var agentId = m.AgentRefID;
                var agent = EntityCache.GetDevice<Agent>(agentId);
                // Each member's agent is looked up in the cache by AgentRefID, and its employee
                // becomes the grouping key.
                var employee = agent.GetEmployee();
                AgentGroupMemberModel model;
                // Several agents of one employee, one per media type, collapse into one model. An
                // employee with an email agent and a voice agent yields one entry with both
                // EmailAgentRefId and VoiceAgentRefId set.
                if (!dict.ContainsKey(employee.ID))
                {
                    // SkillLevel is taken from whichever of the employee's members is seen first;
                    // later members do not change it.
                    model = new AgentGroupMemberModel() { Id = employee.ID, Name = employee.Name, SkillLevel = m.SkillLevel };
                    dict.Add(employee.ID, model);
                }
                else
                {
                    model = dict[employee.ID];
                }

                // The agent's media server type chooses which reference and default presence to
                // fill. Types not listed leave only Id, Name and SkillLevel set.
                switch (agent.MediaServerType)
                {
                    case NodeTypes.EmailServer:
                        model.EmailAgentRefId = agent.ID;
                        model.EmailPresenceStateDefault = GetAgentGroupPresenceStateFromEnumAgentPresence(m.Presence);
                        break;

                    case NodeTypes.ChatServer:
                        model.ChatAgentRefId = agent.ID;
                        model.ChatPresenceStateDefault = GetAgentGroupPresenceStateFromEnumAgentPresence(m.Presence);
                        break;

                    case NodeTypes.OpenMedia:
                        model.OpenMediaAgentRefId = agent.ID;
                        model.OpenMediaPresenceStateDefault = GetAgentGroupPresenceStateFromEnumAgentPresence(m.Presence);
                        break;
                    case NodeTypes.SMSServer:
                        model.SmsAgentRefId = agent.ID;
                        model.SmsPresenceStateDefault = GetAgentGroupPresenceStateFromEnumAgentPresence(m.Presence);
                        break;

                    // Both voice platform types fill the same voice fields, so the last voice
                    // member seen for an employee wins.
                    case NodeTypes.MiVoiceBusiness:
                    case NodeTypes.MiVoice5000:
                        model.VoiceAgentRefId = agent.ID;
                        model.VoicePresenceStateDefault = GetAgentGroupPresenceStateFromEnumAgentPresence(m.Presence);
                        break;
                }
            }

            return dict.Values.AsEnumerable();
        }

        private AgentGroupPresenceState GetAgentGroupPresenceStateFromEnumAgentPresence(EnumAgentPresence value)
        {
            // Present is the starting value, so any EnumAgentPresence value without a case below
            // maps to Present.
            var result = AgentGroupPresenceState.Present;
            switch (value)
            {
                case EnumAgentPresence.Absent:
                    result = AgentGroupPresenceState.NotPresent;
                    break;

                case EnumAgentPresence.Present:
                    result = AgentGroupPresenceState.Present;
                    break;

                case EnumAgentPresence.NotApplicable:
                    result = AgentGroupPresenceState.NotApplicable;
                    break;

                case EnumAgentPresence.LastKnown:
                    result = AgentGroupPresenceState.LastKnown;
                    break;
            }

            return result;
        }

        /// <exception cref="DeviceNotFoundException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        private Agent GetAgentForRequest(string id, jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters accessRights = null)
        {
            // Matches with IsFuzzyIdentifierMatch over the cached agents. A missing match becomes
            // DeviceNotFoundException, which callers map to 404.
            var match = EntityCache.GetDevice<Agent>(item => item.IsFuzzyIdentifierMatch(id));
            if (null == match)
            {
                throw new DeviceNotFoundException(id);
            }

            // A failed device access check throws InvalidOperationException with the security
            // reason. Endpoints that catch it return a ForbiddenResult carrying that text.
            if (!CheckDeviceAccess(match, accessRights))
            {
                throw new InvalidOperationException(ErrorReason.Security.ToString());
            }

            return match as Agent;
        }

        /// <summary>
        /// Group counterpart of GetAgentForRequest. accessRights carries the Edit or Delete right
        /// for write routes and is null for reads.
        /// </summary>
        private AgentGroup GetAgentGroupForRequest(string id, jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters accessRights = null)
        {
            var match = EntityCache.GetDevice<AgentGroup>(item => item.IsFuzzyIdentifierMatch(id));
            if (null == match)
            {
                throw new DeviceNotFoundException(id);
            }

            if (!CheckDeviceAccess(match, accessRights))
            {
                throw new InvalidOperationException(ErrorReason.Security.ToString());
            }

            return match as AgentGroup;
        }

        /// <summary>
        /// Copies the model onto the group, resolves its media servers, saves it, then adds the
        /// employees listed in the embedded "members" resources. The result of the last save is
        /// returned.
        /// </summary>
        private async System.Threading.Tasks.Task<AgentGroup> AddOrUpdateAgentGroup(AgentGroupModel model, AgentGroup group)
        {
            group.Name = model.Name;
            group.Reporting = model.Reporting;
            // Dialable is set from the model's Reporting value, so both fields end up equal.
            group.Dialable = model.Reporting;
            // When voice is not requested, IsEnabledForVoice and MediaServerRefId are left as they
            // were on the group.
            if (model.IsVoiceEnabled)
            {
                MediaServerBase voice;
                if (!string.IsNullOrEmpty(model.VoiceMediaServerRefId))
                {
                    voice = mEntityCache.GetDevice<MediaServerBase>(item => item.IsFuzzyIdentifierMatch(model.VoiceMediaServerRefId)) as MediaServerBase;
                }
                else
                {
                    // With no explicit voice server reference, a voice-family media server at the
                    // caller's site is used.
                    voice = mEntityCache.GetDevice<MediaServerBase>(m => m.SiteRefId == Caller.SiteRefId && m.MediaServerFamilyType == NodeFamilies.Voice) as MediaServerBase;
                }

                if (voice == null)
                {
                    // This plain Exception is not one of the types callers catch by name, so it
                    // surfaces as 500.
                    throw new Exception($"Cannot enable agent group for voice because no voice media server exist. {model.VoiceMediaServerRefId}");
                }
                group.IsEnabledForVoice = model.IsVoiceEnabled;
                group.MediaServerRefId = voice.ID;

            }

            // Each non-voice medium is enabled only when requested and when a media server of that
            // type exists at the caller's site. A request for SMS at a site with no SMS server
            // saves IsEnabledForSMS as false.
            group.IsEnabledForSMS = model.IsSmsEnabled && mEntityCache.Any<MediaServerBase>(m => (m.SiteRefId == Caller.SiteRefId) && m.MediaServerType == NodeTypes.SMSServer);
            group.IsEnabledForChat = model.IsChatEnabled && mEntityCache.Any<MediaServerBase>(m => (m.SiteRefId == Caller.SiteRefId) && m.MediaServerType == NodeTypes.ChatServer);
            group.IsEnabledForEmail = model.IsEmailEnabled && mEntityCache.Any<MediaServerBase>(m => (m.SiteRefId == Caller.SiteRefId) && m.MediaServerType == NodeTypes.EmailServer);
            group.IsEnabledForOpenMedia = model.IsOpenMediaEnabled && mEntityCache.Any<MediaServerBase>(m => (m.SiteRefId == Caller.SiteRefId) && m.MediaServerType == NodeTypes.OpenMedia);
            // The group is saved before members are added. A second save below happens only if
            // adding members left the group dirty.
            var result = await ConfigurationService.SaveAgentGroup(group);

            // Embedded member entries whose ID is not a cached employee are skipped silently.
            var members = model.GetEmbeddedResources<AgentGroupMemberModel>("members");
            if (members != null)
            {
                foreach (var x in members)
                {
                    var employee = mEntityCache.GetDevice<Employee>(x.Id) as Employee;
                    if (employee != null)
                    {
                        AddMemberToGroup(group, employee);
                    }
                }
            }

            if (group.IsDirty)
            {
                result = await ConfigurationService.SaveAgentGroup(group);
            }

            return result;
        }

        /// <summary>
        /// Returns the integrated softphone model for an agent, but only when that agent is
        /// assigned to the calling employee.
        /// </summary>
        [Route("{id}/integratedsoftphone", Name = "GetIntegratedSoftphoneById")]
        [ResponseType(typeof(IntegratedSoftphoneModel))]
        public IHttpActionResult GetIntegratedSoftphoneById(string id)
        {
            try
            {
                // An empty or null id is reported as 404 rather than 400.
                if (id.IsNullOrEmpty())
                {
                    throw new DeviceNotFoundException(id);
                }

                // When HelloIsItMeYourLookingFor accepts the id, it is replaced by the reporting
                // number of the caller's first active real-time voice agent. If the caller has no
                // such agent, the id is kept.
                if (HelloIsItMeYourLookingFor(id))
                {
                    var agents = EntityCache.GetAgentsByEmployeeId(new Guid(Caller.Id))
                        .Where(a => a.IsActive && a.IsRealTime && a.MediaServerType.ToMediaType() == MediaType.Voice);
                    id = agents.Any() ? agents.First().Reporting : id;
                }
                // GetAgentForRequest throws on no match, so the 404 and 403 mapping below still
                // applies.
                var agent = GetAgentForRequest(id) ?? throw new DeviceNotFoundException(id);

                //safety first
                var employee = GetCallingEmployee();
                // The assigned agents are loaded so that the resolved id can be checked against
                // them.
                employee.LoadAssignedAgents();
                Guid guidId;
                // A non-GUID id leaves guidId as Guid.Empty, so only the reporting-number
                // comparison can succeed. For id "4711", a match needs an assigned agent whose
                // Reporting is "4711".
                Guid.TryParse(id, out guidId);
                if (!employee.AssignedAgents.Where<Agent>(a => a.ID == guidId || a.Reporting == id).Any())
                {
                    // Throwing UnauthorizedAccessException makes the catch below return 401
                    // without exposing the message, which is only logged.
                    throw new UnauthorizedAccessException(
                        $"Caller [{employee.Reporting} - {employee.Name}] is not authorized to access Integrated Softphone for Agent Id [{id}]");
                }
                var model = agent.ToModel(EntityCache);
                return Ok(model);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                return new ForbiddenResult(Request, ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }
    }
}
