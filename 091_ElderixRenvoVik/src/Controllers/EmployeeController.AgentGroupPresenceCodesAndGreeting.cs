/*
 * Exposes Web API actions under an employee route for reading and changing that employee's
 * presence in agent groups, for listing the busy reason codes and account codes the employee may
 * use, and for reading, requesting and updating the employee's greetings. Each action resolves the
 * target through GetEmployeeForRequest, then reads from EntityCache or passes the change to
 * UpdateAgentGroupPresenceStatus or mEmployeeControl. Presence writes check permissions before the
 * employee is resolved, and greeting writes are refused unless HelloIsItMeYourLookingFor accepts
 * the route id. Every action turns InvalidOperationException into 403 carrying the exception
 * message and any unhandled exception into 500, with extra handlers varying per action.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using Newtonsoft.Json;
using jaltaRen.Configuration;

using EmployeeGreetingModel = AgentControlExtension.Models.EmployeeGreetingModel;
using EmployeeGreetingRequestModel = jaltaRen.Framework.ContactCenterManagement.DataTransferObjects.EmployeeGreetingRequestModel;

namespace Elderix.RenvoVik.Controllers
{
    public partial class EmployeeController : BaseConfigApiController
    {
        [Route("{id}/agentgrouppresence", Name = "GetAgentGroupPresenceById")]
        [ResponseType(typeof(ResourceCollection<EmployeeAgentGroupModel>))]
        public IHttpActionResult GetAgentGroupPresenceById(String id)
        {
            try
            {
                var caller = GetEmployeeForRequest(id);
                // The selector ignores its query-options argument and returns the caller's full
                // presence list, unlike the code listings below, which read the search clause from
                // it.
                var items = ODataMyCollection(odata => GetAgentGroupPresenceStatus(caller));
                return Ok(items);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                // Any InvalidOperationException raised while resolving the employee or building
                // the list becomes a 403 whose body is the exception message.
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

        [Route("{id}/agentgrouppresence", Name = "PutAgentGroupPresenceById")]
        public async Task<IHttpActionResult> PutAgentGroupPresenceById(String id, [FromBody] ResourceCollection value)
        {
            try
            {
                // When the route id refers to the caller, id is replaced with Caller.Id, so the
                // resolution below works on the authenticated caller's own id.
                if (HelloIsItMeYourLookingFor(id))
                {
                    id = Caller.Id;
                    // Changing your own presence needs only the self-presence operation right.
                    if (!CheckAccess("uuid://OPERATION/CanControlSelfPresence", new RuleParameters { Execute = true }))
                    {
                        return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                    }
                }
                else
                {
                    // Changing someone else's presence needs two grants: the general
                    // others-presence right here and a per-employee right checked next.
                    if (!CheckAccess("uuid://OPERATION/CanControlOthersPresence", new RuleParameters { Execute = true }))
                    {
                        return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                    }
                    String operation = "uuid://Presence/" + id;
                    if (!CheckAccess(operation, new RuleParameters { Execute = true }))
                    {
                        return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                    }
                }

                // The employee is resolved only after every permission check has passed, so a
                // denied request never loads the employee.
                var caller = GetEmployeeForRequest(id);
                // Every item in the body is passed to the update in one call, in body order.
                var agentgroups = value.GetItems<EmployeeAgentGroupModel>();
                await UpdateAgentGroupPresenceStatus(caller, agentgroups);
                // Returns 200 with no body once the update has completed.
                return Ok();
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

        [Route("{id}/agentgrouppresence/{groupid}", Name = "GetAgentGroupPresenceByGroupId")]
        [ResponseType(typeof(ResourceCollection<EmployeeAgentGroupModel>))]
        public IHttpActionResult GetAgentGroupPresenceByGroupId(String id, String groupid)
        {
            try
            {
                var caller = GetEmployeeForRequest(id);
                // The group is matched fuzzily on the route value. An unknown group ends with 404
                // before the caller's presence list is read.
                var group = EntityCache.GetDevice<AgentGroup>(ag => ag.IsFuzzyIdentifierMatch(groupid));
                if (group == null)
                {
                    return NotFound();
                }
                // If the caller has no presence entry for an existing group, item is null and the
                // response is 200 with a null body rather than 404.
                var item = GetAgentGroupPresenceStatus(caller).FirstOrDefault(ag => ag.Id.Equals(group.ID));
                return Ok(item);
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

        [Route("{id}/agentgrouppresence/{groupid}", Name = "PutAgentGroupPresenceByGroupId")]
        public async Task<IHttpActionResult> PutAgentGroupPresenceById(String id, String groupid, [FromBody] EmployeeAgentGroupModel value)
        {
            try
            {
                // These permission checks match the collection PUT step for step: self needs one
                // right, anyone else needs the general right plus the per-employee one.
                if (HelloIsItMeYourLookingFor(id))
                {
                    id = Caller.Id;
                    if (!CheckAccess("uuid://OPERATION/CanControlSelfPresence", new RuleParameters { Execute = true }))
                    {
                        return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                    }
                }
                else
                {
                    if (!CheckAccess("uuid://OPERATION/CanControlOthersPresence", new RuleParameters { Execute = true }))
                    {
                        return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                    }
                    String operation = "uuid://Presence/" + id;
                    if (!CheckAccess(operation, new RuleParameters { Execute = true }))
                    {
                        return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                    }
                }

                var caller = GetEmployeeForRequest(id);
                // The group lookup decides between 404 and going on. The {groupid} from the route
                // picks the group that gets updated, whatever Id the body carries.
                var group = EntityCache.GetDevice<AgentGroup>(ag => ag.IsFuzzyIdentifierMatch(groupid));
                if (group == null)
                {
                    return NotFound();
                }
                value.Id = group.ID;
                // Wrapping the single model in an array sends it through the same update path as
                // the collection PUT.
                await UpdateAgentGroupPresenceStatus(caller, new[] { value });
                return Ok();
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

        [Route("{id}/busyreasoncodes", Name = "GetBusyReasonCodesById")]
        [ResponseType(typeof(ResourceCollection<ReasonCodeModel>))]
        public IHttpActionResult GetBusyReasonCodesById(String id)
        {
            try
            {
                var caller = GetEmployeeForRequest(id);
                var items =
                    ODataMyCollection(odata =>
                    {
                        // The search clause is read once per request. A null result means no
                        // search was given, so every accessible code passes the name filter.
                        var _search = odata.SearchQuery();

                        return EntityCache
                            .GetBusyReasonCodes()
                            .Where(item => 
                            {
                                // Codes whose Reporting value starts with "-" are always hidden.
                                // The rest must also pass the caller's device access check.
                                var retval = !item.Reporting.StartsWith("-") && CheckDeviceAccess(caller, item);

                                if (retval && _search != null)
                                {
                                    // Name and Reporting are joined with a space and matched
                                    // case-insensitively. For example, Name "Lunch" and Reporting
                                    // "LN" give "Lunch LN", which matches a search for "h ln" that
                                    // spans both fields.
                                    retval = $"{item.Name} {item.Reporting}".Contains(_search.SearchClause, StringComparison.InvariantCultureIgnoreCase);
                                }

                                return retval;
                                })
                            .Select(code =>
                            {
                                // Links are added to the code object exactly as the cache returns
                                // it, with no model conversion, unlike account codes below.
                                AddLinks(Request, code);
                                return code;
                            });
                    });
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
            catch (Microsoft.OData.ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            } 
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                return new ForbiddenResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("{id}/accountcodes", Name = "GetAccountCodesById")]
        [ResponseType(typeof(ResourceCollection<AccountCodeModel>))]
        public IHttpActionResult GetAccountCodesById(String id)
        {
            try
            {
                var caller = GetEmployeeForRequest(id);
                var items =
                    ODataMyCollection(odata =>
                    {
                        var _search = odata.SearchQuery();

                        return EntityCache.GetDevices<AccountCode>(item =>
                        {
                            // In multi-tenant mode, codes from another site are dropped before any
                            // access check runs.
                            if (mIsMultiTenant && (item.SiteRefId != caller.SiteRefId)) { return false; }

                            // Only codes not bound to an employee (EmployeeRefId empty) are
                            // listed, so employee-specific account codes never appear here, not
                            // even the caller's own.
                            var retval = (item.EmployeeRefId == Guid.Empty) && CheckDeviceAccess(caller, item);

                            if (retval && _search != null)
                            {
                                retval = $"{item.Name} {item.Reporting}".Contains(_search.SearchClause, StringComparison.InvariantCultureIgnoreCase);
                            }

                            return retval;
                        })
                        .Select(a =>
                        {
                            // Each cache entry is converted with ToModel, and links are attached
                            // to the converted model.
                            var model = a.ToModel();
                            AddLinks(Request, model);
                            return model;
                        });
                    });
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
            catch (Microsoft.OData.ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                return new ForbiddenResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("{id}/greeting", Name = "GetGreetingById")]
        [ResponseType(typeof(EmployeeGreetingModel))]
        public IHttpActionResult GetGreetingById(String id)
        {
            try
            {
                var caller = GetEmployeeForRequest(id);
                EmployeeGreetingModel ret = new EmployeeGreetingModel();
                // Every PreAnnounce entry for the employee is fetched once, then split three ways
                // below.
                var preannounce = EntityCache.GetDevices<PreAnnounce>(g => g.EmployeeId == caller.ID);
                // If several entries are flagged default, the first one wins. If none is,
                // DefaultGreeting keeps whatever value the new model starts with.
                var defaultPreannounce = preannounce.FirstOrDefault(g => g.IsDefault);
                if (defaultPreannounce != null)
                {
                    ret.DefaultGreeting = defaultPreannounce.Name;
                }
                // Entries tied to a queue (non-empty QueueId) are reported with their queue id in
                // QueueGreetings.
                preannounce.Where(g => g.QueueId != Guid.Empty)
                    .ForEach(g =>
                    {
                        ret.QueueGreetings.Add(new AgentControlExtension.Models.QueueGreetingModel
                        {
                            Name = g.Name,
                            QueueRefId = g.QueueId
                        });
                    });
                // Entries with no queue are listed by name, so a default greeting without a queue
                // appears both here and as DefaultGreeting.
                preannounce.Where(g => g.QueueId == Guid.Empty).ForEach(g => ret.Greetings.Add(g.Name));
                return Ok(ret);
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
            catch (Microsoft.OData.ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                return new ForbiddenResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("{id}/greeting", Name = "PostGreetingById")]
        public async Task<IHttpActionResult> PostGreetingById(String id, [FromBody] EmployeeGreetingRequestModel request)
        {
            try
            {
                // Only the employee named by the route may create a greeting. Anyone else gets 401
                // before the body is examined.
                if (!HelloIsItMeYourLookingFor(id))
                {
                    return Unauthorized();
                }

                // The recording name is validated before any employee or agent lookup, so an
                // invalid name costs no further work.
                if (!PreAnnounce.IsAgentGreetingNameValid(request.RecordingName))
                {
                    return BadRequest("Invalid agent greeting name.");
                }

                var caller = GetEmployeeForRequest(id);
                // Of the employee's agents, only those whose media server type is in
                // mVoiceNodeTypes are candidates for recording.
                var voiceAgents = GetAgentsByEmployee(caller.ID).ToList().Where(a => mVoiceNodeTypes.Contains(a.MediaServerType));
                var agent = GetActiveVoiceAgent(voiceAgents);
                if (agent == null)
                {
                    // This exception is caught below and returned as 403, with a message that
                    // names the employee.
                    throw new InvalidOperationException($"No active voice agent exists for {caller.Name}");
                }

                Logger.Log(this, Level.Debug, "Employee [{0} {1}] is requesting a {2}greeting with filename [{3}]", caller.Name, caller.ID, 
                    request.IsDefault ? "*default* " : string.Empty, request.RecordingName);

                // The configuration name joins the route id as given with the recording name, for
                // example "42" and "hello.wav" give "42_hello.wav". Note that it uses the route
                // id, not caller.ID.
                var options = new AgentGreetingConfiguration(string.Format("{0}_{1}", id, request.RecordingName))
                {
                    Action = AgentGreetingAction.Create,
                    AgentGreetingID = Guid.NewGuid(),
                    EmployeeID = caller.ID,
                    AgentID = agent.ID,
                    QueueID = Guid.Empty,
                    RecordingFileName = request.RecordingName,
                    IsDefault = request.IsDefault
                };

                // This action has no UnauthorizedAccessException or DeviceNotFoundException
                // handler, so such exceptions from the lookups or this call end as 500.
                await mEmployeeControl.RequestAgentGreeting(caller.ID, options);

                // Returns 202 once the request has been handed over. No greeting id or location is
                // returned to the client.
                return this.Accepted();
            }
            catch (Microsoft.OData.ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                return new ForbiddenResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("{id}/greeting/{actionName}/{fileToDelete?}", Name = "PutGreetingById")]
        public IHttpActionResult PutGreetingById(String id, String actionName, [FromBody] EmployeeGreetingModel request, String fileToDelete = "")
        {
            try
            {
                // As with creation, only the employee named in the route may change greetings, and
                // anyone else gets 401.
                if(! HelloIsItMeYourLookingFor(id))
                {
                    return Unauthorized();
                }
                var caller = GetEmployeeForRequest(id);
                // actionName and fileToDelete come straight from the route and are passed on
                // unchecked. fileToDelete is an empty string when that segment is absent. The call
                // is not awaited and its result is not inspected.
                mEmployeeControl.UpdateAgentGreeting(caller.ID, request, actionName, fileToDelete);                
                // Reports 202 as soon as UpdateAgentGreeting returns without throwing.
                return this.Accepted();
            }
            catch (Microsoft.OData.ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                return new ForbiddenResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }
    }
}
