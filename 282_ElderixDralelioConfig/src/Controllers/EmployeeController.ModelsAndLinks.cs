/*
 * Helpers for the employee controller that turn Employee business objects into EmployeeModel view
 * models and decorate these and related models with hypermedia links built from named routes
 * through UrlRouteManager. ToModel derives per-media enablement flags and the line URI from the
 * agents found by GetAgentsByEmployee, whose lookup path depends on whether the Caller is a system
 * caller. ExpandLinks reads the raw OData $expand text and embeds related collections by calling
 * this controller's own actions or agent helpers and unwrapping their OK results. The remaining
 * helpers resolve account codes by fuzzy identifier, run a command only when exactly one entity
 * matches, and map a device identifier to a dialable string.
 */
using static Elderix.RenvoVik.Infrastructure.StandardExtensions;
using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Services;
using Newtonsoft.Json.Linq;
using NSwag.Annotations;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Lookup;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Results;
using Microsoft.AspNet.OData.Extensions;
using Microsoft.AspNet.OData.Query;

namespace Elderix.DralelioConfig.Controllers
{
    public partial class EmployeeController : BaseConfigApiController
    {
        /// <summary>
        /// determines whether a given employee identifier refers to the calling user
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool HelloIsItMeYourLookingFor(string id)
        {
            // The comparison ignores case, so "me", "ME" or the caller's own id in any letter case
            // all count as the calling user.
            return id.Equals("me", StringComparison.InvariantCultureIgnoreCase) || id.Equals(Caller.Id, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// converts an employee business object to an employee view model
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private EmployeeModel ToModel(Employee item)
        {
            // Null email and username become empty strings so clients always get a string for
            // them, while the other fields are copied as they are and date fields pass through
            // ToDateTimeOffset.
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
                Language = item.Language,
                WorkLoadRefId = item.WorkLoadID,
                PreferredPrinter = item.PreferredPrinter,
                PrintLocally = item.PrintLocally,
                UseEmployeeEmailUseEmployeeEmailForReportDistribution = item.UseEmployeeEmailForReportDistribution,
                PhoneTypeLicense = item.TelephonyEndPoint,
                Schedulable = item.IsScheduled,
                HasLicenseForMCC = item.HasLicenseForMCC,
                HasLicenseForVoice = item.HasLicenseForVoice,

                // Detail
                MiddleName = item.MiddleName,
                Suffix = item.Suffix,
                NickName = item.NickName,
                BirthDate = item.BirthDate.ToDateTimeOffset(),
                HireDate = item.HiredDate.ToDateTimeOffset(),
                BusinessPhone = item.BusinessPhone,
                Pager = item.Pager,
                StreetAddress = item.StreetAddress,
                City = item.City,
                StateProvince = item.StateProvince,
                Country = item.Country,
                ZipPostal = item.ZipPostal,
                HomePhone = item.Phone,
                ECName = item.ECName,
                ECRelationship = item.ECRelationship,
                ECPhone = item.ECPhone,
                ActiveDate = item.ActiveDate.ToDateTimeOffset(),
                SupervisorID = item.SupervisorID,
                MaximumDailyWorkTime = item.MaximumDailyWorkTime,
                MinimumDailyWorkTime = item.MinimumDailyWorkTime,
                MaximumWeeklyWorkTime = item.MaximumWeeklyWorkTime,
                MinimumWeeklyWorkTime = item.MinimumWeeklyWorkTime,
                MaximumMonthlyWorkTime = item.MaximumMonthlyWorkTime,
                MinimumMonthlyWorkTime = item.MinimumMonthlyWorkTime,
                MaximumYearlyWorkTime = item.MaximumYearlyWorkTime,
                MinimumYearlyWorkTime = item.MinimumYearlyWorkTime,
                MinimumTimeBetweenShifts = item.MinimumTimeBetweenShifts,
                IsFullTime = item.IsFullTime,
                IsPartTime = item.IsPartTime,
                IsHourlySalary = item.IsHourlySalary,
                HourlySalary = item.HourlySalary,
                IsYearlySalary = item.IsYearlySalary,
                YearlySalary = item.YearlySalary,
                TypicalWeeklyHours = item.TypicalWeeklyHours,
                HasAvailability = item.HasAvailability,
                IsFixedCarryOverDate = item.IsFixedCarryOverDate,
                FixedCarryOverDate = item.FixedCarryOverDate.ToDateTimeOffset(),
                LastModified = DateTime.SpecifyKind(item.LastModified, DateTimeKind.Utc).ToDateTimeOffset(),
                IsMaySeeAllQueuesEnabled = item.IsMaySeeAllQueuesEnabled,
                IsActive = item.IsActive
            };
            // An empty Guid on the business object means no site is assigned; in that case
            // SiteRefId on the model keeps its default, and AddLinks and ExpandLinks skip the site
            // because they test HasValue and non-empty.
            if (item.SiteRefId != Guid.Empty)
            {
                model.SiteRefId = item.SiteRefId;
            }
            // Same rule as the site: an empty security role Guid is not copied, so the model's
            // property keeps its default.
            if (item.SecurityRoleRefId != Guid.Empty)
            {
                model.SecurityRoleRefId = item.SecurityRoleRefId;
            }
            // The check runs on the model's PhotoUrl, which already holds the business object's
            // value, so the fallback built from the email address applies only when no photo URL
            // is stored.
            if (String.IsNullOrEmpty(model.PhotoUrl))
            {
                model.PhotoUrl = item.EmailAddress.GetGravatarPhotoUrl();
            }
            // Agents are loaded once here and reused for all the media flags and the voice line
            // lookup below, so only one agent query runs per mapped employee.
            var agents = GetAgentsByEmployee(item.ID);

            // Each media flag needs at least one agent of that media type that is both active and
            // real-time; voice accepts either OmniPCX or MiCloudBusiness agents, the other media
            // accept only their single node type.
            model.IsEnabledForVoice = agents.Any(a => (a.MediaServerType == NodeTypes.OmniPCX || a.MediaServerType == NodeTypes.MiCloudBusiness) && a.IsActive && a.IsRealTime);
            model.IsEnabledForEmail = agents.Any(a => a.MediaServerType == NodeTypes.OmniEmail && a.IsActive && a.IsRealTime);
            model.IsEnabledForChat = agents.Any(a => a.MediaServerType == NodeTypes.OmniChat && a.IsActive && a.IsRealTime);
            model.IsEnabledForSMS = agents.Any(a => a.MediaServerType == NodeTypes.OmniSMS && a.IsActive && a.IsRealTime);
            model.IsEnabledForOpenMedia = agents.Any(a => a.MediaServerType == NodeTypes.OmniOpenMedia && a.IsActive && a.IsRealTime);

            // IsRealTime is computed by a method on the employee rather than copied from a
            // property, unlike most fields above.
            model.IsRealTime = item.IsRealTime();
            model.CloudlinkId = item.CloudlinkId ?? "";
            model.CloudlinkChatEnabled = item.CloudlinkChatEnabled;

            // Only an OmniPCX agent is looked for here, with no active or real-time check, and the
            // first one found wins; its Reporting value replaces the LineUri copied from the
            // employee, e.g. an employee LineURI "2000" with a PCX agent whose Reporting is "4001"
            // gives LineUri "4001".
            Agent voiceAgent = agents.FirstOrDefault(a => a.MediaServerType == NodeTypes.OmniPCX);
            if (voiceAgent != null) { model.LineUri = voiceAgent.Reporting; }

            return model;
        }

        /// <summary>
        /// add HATEOAS links onto an employee agent group model
        /// </summary>
        /// <param name="request"></param>
        /// <param name="employee"></param>
        /// <param name="model"></param>
        private static void AddLinks(HttpRequestMessage request, Employee employee, EmployeeAgentGroupModel model)
        {
            // self
            var url = UrlRouteManager.GetUrl(request, "GetAgentGroupPresenceByGroupId", new { id = employee.ID.ToString(), groupId = model.Id.ToString() });
            // The self link points at the employee's presence in this group, so both the employee
            // id and the group id are needed as route values.
            model.AddLink("self", url);

            // agent group
            url = UrlRouteManager.GetUrl(request, "GetAgentGroupById", new { id = model.Id.ToString() });
            // A second link points at the agent group resource itself, keyed only by the group id.
            model.AddLink("agentgroup", url);
        }

        /// <summary>
        /// add HATEOAS links onto an employee model
        /// </summary>
        /// <param name="request"></param>
        /// <param name="model"></param>
        private static void AddLinks(HttpRequestMessage request, EmployeeModel model)
        {
            // self
            var url = UrlRouteManager.GetUrl(request, "GetEmployeeById", new { id = model.Id.ToString() });
            // Every employee model gets the self link, while the site link below depends on a
            // non-empty site reference.
            model.AddLink("self", url);

            // site
            if (model.SiteRefId.HasValue && model.SiteRefId.Value != Guid.Empty)
            {
                url = UrlRouteManager.GetUrl(request, "GetSiteById", new { id = model.SiteRefId.Value.ToString() });
                model.AddLink("site", url);
            }

            // agents
            url = UrlRouteManager.GetUrl(request, "GetAgents");
            // The agents link is the general agents collection narrowed by an OData $filter on
            // employeeRefId, with the Guid in its default hyphenated text form, instead of a
            // per-employee route like the links that follow.
            url += $"?$filter=employeeRefId eq {model.Id}";
            model.AddLink("agents", url);

            // agent groups
            url = UrlRouteManager.GetUrl(request, "GetAgentGroupsByEmployeeId", new { id = model.Id.ToString() });
            // The agent group, queue, extension and alarm links each use a route keyed by the
            // employee id, so a client can follow them without building query strings.
            model.AddLink("agentgroups", url);

            // queues
            url = UrlRouteManager.GetUrl(request, "GetQueuesByEmployeeId", new { id = model.Id.ToString() });
            model.AddLink("queues", url);

            // extensions
            url = UrlRouteManager.GetUrl(request, "GetExtensionsByEmployeeId", new { id = model.Id.ToString() });
            model.AddLink("extensions", url);

            // alarms
            url = UrlRouteManager.GetUrl(request, "GetAlarmsByEmployeeId", new { id = model.Id.ToString() });
            model.AddLink("alarms", url);

            // shared alarms
            url = UrlRouteManager.GetUrl(request, "GetSharedAlarmsByEmployeeId", new { id = model.Id.ToString() });
            model.AddLink("sharedAlarms", url);

            // alarm status
            url = UrlRouteManager.GetUrl(request, "GetAlarmStatusByEmployeeId", new { id = model.Id.ToString() });
            model.AddLink("alarmStatus", url);
        }

        /// <summary>
        /// add HATEOAS links to a conversation model
        /// </summary>
        /// <param name="request"></param>
        /// <param name="employeeId"></param>
        /// <param name="model"></param>
        private static void AddLinks(HttpRequestMessage request, Guid employeeId, ConversationModel model)
        {
            // self
            var url = UrlRouteManager.GetUrl(request, "GetConversationByConversationId", new { id = employeeId, conversationId = model.ConversationId });
            // The route values are passed as the employee Guid and the model's conversation id
            // without converting to strings, unlike most other link builders here.
            model.AddLink("self", url);
        }

        /// <summary>
        /// add HATEOAS links onto a reason code model
        /// </summary>
        /// <param name="request"></param>
        /// <param name="model"></param>
        private static void AddLinks(HttpRequestMessage request, ReasonCodeModel model)
        {
            // self
            var url = UrlRouteManager.GetUrl(request, "GetReasonCodeById", new { id = model.Id.ToString() });
            // Reason codes and account codes get only a self link.
            model.AddLink("self", url);
        }

        /// <summary>
        /// add HATEOAS links onto an account code model
        /// </summary>
        /// <param name="request"></param>
        /// <param name="model"></param>
        private static void AddLinks(HttpRequestMessage request, AccountCodeModel model)
        {
            // self
            var url = UrlRouteManager.GetUrl(request, "GetAccountCodeById", new { id = model.Id.ToString() });
            model.AddLink("self", url);
        }

        /// <summary>
        /// add HATEOAS links onto an alarm model
        /// </summary>
        /// <param name="request"></param>
        /// <param name="model"></param>
        private static void AddLinks(HttpRequestMessage request, AlarmModel model)
        {
            // self
            var url = UrlRouteManager.GetUrl(request, "GetAlarmById", new { id = model.Id });
            // The alarm id is passed as is; the self, config item, sharing and status links all
            // reuse that same id with different route names.
            model.AddLink("self", url);

            // config items
            url = UrlRouteManager.GetUrl(request, "GetAlarmConfigItems", new { id = model.Id });
            model.AddLink("alarmConfigItems", url);

            // sharing
            url = UrlRouteManager.GetUrl(request, "GetAlarmSharing", new { id = model.Id });
            model.AddLink("alarmSharing", url);

            // status
            url = UrlRouteManager.GetUrl(request, "GetAlarmStatus", new { id = model.Id });
            model.AddLink("alarmStatus", url);
        }

        /// <summary>
        /// add HATEOAS links onto an alarm status model
        /// </summary>
        /// <param name="request"></param>
        /// <param name="model"></param>
        private static void AddLinks(HttpRequestMessage request, AlarmStatusModel model)
        {
            // config items
            var url = UrlRouteManager.GetUrl(request, "GetAlarmConfigItems", new { id = model.AlarmId });
            // An alarm status model gets no self link; it links to the config items of its parent
            // alarm through AlarmId.
            model.AddLink("alarmConfigItems", url);
        }

        /// <summary>
        /// use OData query options to expand related collections onto an employee resource as embedded resources
        /// </summary>
        /// <param name="options"></param>
        /// <param name="model"></param>
        private void ExpandLinks(ODataQueryOptions options, EmployeeModel model)
        {
            // The null-conditional chain leaves the model untouched when no options are given or
            // the request has no $expand.
            if (options?.SelectExpand?.RawExpand != null)
            {
                // site
                if (options.SelectExpand.RawExpand.Contains("site"))
                {
                    if (model.SiteRefId.HasValue && model.SiteRefId.Value != Guid.Empty)
                    {
                        // The variable holds the Sites entity whose SiteRefId equals the model's
                        // site reference, taking the first match when loading returns several.
                        var employee = new SiteCollection()
                            .Where(Sites.Properties.SiteRefId, model.SiteRefId.Value)
                            .Load().OfType<Sites>().FirstOrDefault();
                        model.AddEmbeddedResource("site", employee.ToModel());
                    }
                }
                // agents
                if (options.SelectExpand.RawExpand.Contains("agents"))
                {
                    // Each embedded agent model is given its own links through AgentController
                    // before being attached, so embedded agents look the same as those served by
                    // the agent endpoints.
                    var agents = GetAgentModelsForEmployee(model.Id);
                    if (agents != null)
                    {
                        agents.ForEach(a => AgentController.AddLinks(this.Request, a));
                        model.AddEmbeddedResource("agents", agents);
                    }
                }

                // agentgroups
                if (options.SelectExpand.RawExpand.Contains("agentgroups"))
                {
                    // The controller's own agent groups action is reused so the embedded data
                    // matches that endpoint; its result goes through CheckResult first.
                    IHttpActionResult result = GetAgentGroupsByEmployeeId(model.Id.ToString());
                    CheckResult(result);
                    // Only an OK negotiated result carrying a ResourceCollection is embedded; any
                    // other result type leaves the model without agent groups.
                    var content = result as OkNegotiatedContentResult<ResourceCollection>;
                    if (content != null)
                    {
                        var agentGroups = content.Content.GetItems<AgentGroupModel>();
                        model.AddEmbeddedResource("agentgroups", agentGroups);
                    }
                }

                // queues
                if (options.SelectExpand.RawExpand.Contains("queues"))
                {
                    // Queues follow the same pattern as agent groups: call the action, pass the
                    // result to CheckResult, then embed only an OK ResourceCollection.
                    IHttpActionResult result = GetQueuesByEmployeeId(model.Id.ToString());
                    CheckResult(result);
                    var content = result as OkNegotiatedContentResult<ResourceCollection>;
                    if (content != null)
                    {
                        var queues = content.Content.GetItems<QueueModel>();
                        model.AddEmbeddedResource("queues", queues);
                    }
                }

                // extensions
                if (options.SelectExpand.RawExpand.Contains("extensions"))
                {
                    // Extensions follow the same call, check and embed pattern, with items read as
                    // ExtensionModel.
                    IHttpActionResult result = GetExtensionsByEmployeeId(model.Id.ToString());
                    CheckResult(result);
                    var content = result as OkNegotiatedContentResult<ResourceCollection>;
                    if (content != null)
                    {
                        var extensions = content.Content.GetItems<ExtensionModel>();
                        model.AddEmbeddedResource("extensions", extensions);
                    }
                }
            }
        }

        /// <summary>
        /// returns agents associated with a given employee, if not system optimized for WebUX (caller is WebUX user)
        /// </summary>
        /// <param name="employee"></param>
        /// <returns></returns>
        private IEnumerable<Agent> GetAgentsByEmployee(Employee employee)
        {
            // This overload only forwards the employee's ID, so both overloads share one lookup
            // path.
            return GetAgentsByEmployee(employee.ID);
        }

        /// <summary>
        /// returns agents associated with a given employee, if not system optimized for WebUX (caller is WebUX user)
        /// </summary>
        /// <param name="employeeId"></param>
        /// <returns></returns>
        private IEnumerable<Agent> GetAgentsByEmployee(Guid employeeId)
        {
            // this is to resolve the inability in ConfigurationAdapter to retrieve all agents if no filter is specified
            // webux does not require this so it is only applied for non-web exposed calls such as from system processes

            if (Caller.IsSystem)
            {
                // For system callers the employee is loaded first and the object overload of the
                // configuration lookup is used; an unknown id gives an empty list instead of
                // calling the lookup.
                var employee = Employee.GetByID(employeeId);
                return employee == null ? new List<Agent>() : mConfiguration.GetAgentsByEmployee(employee);
            }
            // Non-system callers go straight to the Guid overload of the configuration lookup.
            return mConfiguration.GetAgentsByEmployee(employeeId);
        }

        /// <summary>
        /// returns a collection of agent identifiers associated with a given user
        /// </summary>
        /// <param name="employeeId"></param>
        /// <returns></returns>
        private IEnumerable<Guid> GetAgentIdsByEmployee(Guid employeeId)
        {
            // ToList materializes the ids at once, so the agent lookup runs here rather than each
            // time the result is enumerated.
            return GetAgentsByEmployee(employeeId).Select(agent => agent.ID).ToList();
        }

        /// <summary>
        /// locates account code(s) matching a given identifier
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns></returns>
        private IList<AccountCode> FindMatchingAccountCodes(string identifier)
        {
            // A null or empty identifier returns null, which ProcessEntityCommand reports as not
            // found; otherwise every account code is loaded and filtered in memory with
            // IsFuzzyIdentifierMatch, so one identifier can match several codes.
            return string.IsNullOrEmpty(identifier) ? null : new AccountCodeCollection().Load().OfType<AccountCode>().Where(code => code.IsFuzzyIdentifierMatch(identifier)).ToList();
        }

        /// <summary>
        /// method to facilitate command execution, processes/invokes a given entity lookup and command logic
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="entityLookup"></param>
        /// <param name="processEntity"></param>
        /// <returns></returns>
        private async Task<IHttpActionResult> ProcessEntityCommand<T>(
            string identifier,
            Func<string, IList<T>> entityLookup,
            Func<T, Task<IHttpActionResult>> processEntity) where T : IEntity
        {
            // The lookup result decides the outcome: null or empty gives a not-found BadRequest,
            // more than one gives an ambiguity BadRequest, and only exactly one entity reaches
            // processEntity.
            var entities = entityLookup(identifier);
            if (CollectionUtil.IsNullOrEmpty(entities))
            {
                // The message uses the full type name of T, so an unknown account code reports the
                // AccountCode type name followed by the identifier in brackets.
                return BadRequest($"{typeof(T)} [{identifier}] not found");
            }
            if (entities.Count > 1)
            {
                // For example, an identifier that fuzzily matches two account codes stops here and
                // processEntity is never called.
                return BadRequest($"{typeof(T)} [{identifier}] identifier is ambiguous");
            }

            return await processEntity(entities.First());
        }

        /// <summary>
        /// returns the dialable for a given agent, queue, extension or employee identifier
        /// </summary>
        /// <param name="deviceID"></param>
        /// <returns></returns>
        private string GetDialableByDeviceID(string deviceID)
        {
            // The input itself is the default result, so a value that is not a Guid or matches no
            // entity is returned unchanged.
            var dialable = deviceID;
            try
            {
                // Lookups run in a fixed order of agent, queue, extension and then employee, and
                // the first type that finds the id supplies the dialable.
                if (Guid.TryParse(deviceID, out Guid id))
                {
                    var agent = Agent.GetByID(id);
                    if (agent != null)
                    {
                        dialable = agent.Dialable;
                        // For an offboard voice agent the owning employee's LineURI replaces the
                        // agent's dialable, but only when that employee is found; otherwise the
                        // agent's own dialable is kept.
                        if (agent.IsOffboardVoice)
                        {
                            var employee = agent.GetEmployee();
                            if (employee != null)
                            {
                                dialable = employee.LineURI;
                            }
                        }
                    }
                    else
                    {
                        var queue = QueueBase.GetByID(id);
                        if (queue != null)
                        {
                            dialable = queue.Dialable;
                        }
                        else
                        {
                            var extension = Extension.GetByID(id);
                            if (extension != null)
                            {
                                dialable = extension.Dialable;
                            }
                            else
                            {
                                // Employees are looked up through the configuration service
                                // instead of a static GetByID, and their LineURI is used as the
                                // dialable.
                                var employee = mConfiguration.GetEmployeeById(id);
                                if (employee != null)
                                {
                                    dialable = employee.LineURI;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure during any lookup is logged and swallowed, so the method returns
                // whatever dialable was set before the exception, at worst the input.
                Logger.Log(ex);
            }

            // Each call logs the input and the final dialable at debug level, including calls
            // where the value came back unchanged.
            Logger.Log(this, Level.Debug, "{0} - GetDialableByDeviceID [{1}] - dialable: [{2}]", this, deviceID, dialable);
            return dialable;
        }
    }
}
