/*
 * Exposes queue, queue-group, queue-member, routing-workflow and queue-spectrum configuration as
 * REST endpoints under api/v1/queues. Most single-entity actions first resolve their target
 * through GetQueueForRequest or GetQueueGroupForRequest. Those helpers look an entity up by GUID,
 * name or reporting value and run a device-level access check. The action then maps the business
 * object to a model with ToModel and usually adds a self link. Writes go through UpsertQueue or
 * UpsertQueueGroup, which copy only the supplied, input-checked model values onto the entity,
 * validate it and persist it via ConfigurationService. Helpers signal failure by exception type,
 * and each action's catch blocks turn that type into the HTTP status the client sees.
 */
using Csla;
using Microsoft.OData;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Properties;
using Elderix.DralelioConfig.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using static jaltaRen.Configuration.BusinessObjects.IntelligentQueue.DefaultWorkflowProvider;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData.Query;
using System.Xml;

using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;

namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// Authorize requires an authenticated caller for every action. Attribute routing places all
    /// routes under api/v1/queues, and literal segments such as groups, period and spectrum win
    /// over the {id} parameter, so they are not read as queue ids. No verb attributes are used, so
    /// each public action's HTTP verb comes from its Get, Post, Put or Delete name prefix; renaming
    /// an action changes its verb.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/queues")]
   [OpenApiTag("Queue", Description = @"Provides access to queue related information. This API supports real-time data updates through the SignalR hub ""queueHub"".")]
    public class QueueController : BaseConfigApiController
    {
        #region Fields

        /// <summary>
        /// Operation identifier passed to CheckAccess as a coarse permission gate before listing
        /// queues and before creating queues, groups, members or spectrums, removing members and
        /// deleting queues. The RuleParameters flags say which kind of change is being asked for.
        /// </summary>
        private const string DeviceChangeManagementOperation = "uuid://OPERATION/devicechangemanagment";

        /// <summary>
        /// Configuration service used for per-employee lookups: the queues returned for an employee
        /// and the agent groups returned for an employee.
        /// </summary>
        private readonly Services.IConfiguration mConfiguration;
        private readonly IMessageIndexController mMessageIndexController;
        private readonly IVoiceIndexController mVoiceIndexController;
        private readonly IContactIndexController mContactIndexController;
        private readonly ISearch mSearch;
        #endregion

        #region Constructor(s)

        /// <summary>
        /// Configuration and security are handed to the base controller as well as being kept here;
        /// the index controllers and search service are stored in fields as given.
        /// </summary>
        public QueueController(Services.IConfiguration configuration, Services.ISecurity security, IMessageIndexController messageIndexController, IVoiceIndexController voiceIndexController, IContactIndexController contactIndexController, ISearch search) : base(configuration, security)
        {
            mConfiguration = configuration;
            mMessageIndexController = messageIndexController;
            mVoiceIndexController = voiceIndexController;
            mContactIndexController = contactIndexController;
            mSearch = search;
        }

        #endregion Constructor(s)

        #region Queues

        /// <summary>
        /// GET api/v1/queues. After the operation-level check, all filtering by caller, device
        /// access and search happens in GetQueueHelper. An ODataException raised while the query
        /// options are applied becomes 400; any other exception becomes 500.
        /// </summary>
        [Route("", Name = "GetQueue")]
        [ResponseType(typeof(ResourceCollection<QueueModel>))]
        public IHttpActionResult GetQueue()
        {
            try
            {
                // Null rule parameters ask about plain access to the operation, without a create,
                // edit or delete flag.
                if (!CheckAccess(DeviceChangeManagementOperation, null))
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                return Ok(GetQueueHelper());
            }
            catch (ODataException oDataException)
            {
                Logger.Log(this, oDataException);
                return BadRequest(oDataException.Message);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        /// <summary>
        /// POST api/v1/queues. Rejects a body whose Id already names a stored queue, builds a new
        /// entity of the kind selected by the model's Is…Queue flags, fills and saves it through
        /// UpsertQueue, and answers 201 with the GetQueueById URL. A ValidationException that
        /// carries broken rules returns their error message codes as the 400 body.
        /// </summary>
        [Route("", Name = "PostQueue")]
        [ResponseType(typeof(QueueModel))]
        [ApiExplorerSettings(IgnoreApi = false)]
        public async Task<IHttpActionResult> PostQueue([FromBody] QueueModel model)
        {
            try
            {
                // The Create flag asks whether the caller may add new entities under this
                // operation.
                if (!CheckAccess(DeviceChangeManagementOperation, new RuleParameters { Create = true }))
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                if (model == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
                QueueBase queue = null;
                // The existence lookup runs only when the Id's string form passes IsCleanInput;
                // otherwise queue stays null and creation continues without it.
                bool cleanId = model.Id.ToString().IsCleanInput();
                if (cleanId)
                {
                    queue = QueueBase.GetByID(model.Id);
                }
                if (queue != null)
                    return BadRequest($"The id {model.Id} already exists in the database. Specify a unique id or use a PUT to update this resource");

                // With an empty Id the type-specific New assigns the key; with a client-supplied
                // Id, QueueBase.New(model.Id) uses that value as the key.
                queue = CreateQueueByType(model);

                // UpsertQueue validates and saves, and the entity it returns is mapped, so the
                // response reflects what was persisted rather than the local object.
                var responseModel = (await UpsertQueue(model, queue)).ToModel();

                AddLinks(Request, responseModel);

                // The Location URL is built from the route name GetQueueById, so renaming that
                // route breaks this response as well as the self links.
                var url = UrlRouteManager.GetUrl(Request, "GetQueueById", new { id = responseModel.Id.ToString() });

                return Created(url, responseModel);
            }
            catch (ValidationException exception)
            {
                // Broken rules are returned as a list of error message codes; a
                // ValidationException without them is passed to BadRequest as is.
                if (exception.BrokenRules != null)
                    return Content(HttpStatusCode.BadRequest, exception.BrokenRules.Select(a => a.ErrorMessageCode));

                return BadRequest(exception);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        [Route("period", Name = "GetQueueByPeriod")]
        [ApiExplorerSettings(IgnoreApi = false)]
        public IHttpActionResult GetQueueByPeriod()
        {
            var queueBaseIds = (new QueueCollection().Load().OfType<QueueBase>().ToList()).Select(q => q.ID);
            var additionalDataInfo = new Dictionary<Guid, dynamic>();
            var random = new Random();
            queueBaseIds.ForEach(i =>
            {
                dynamic data = new ExpandoObject();
                data.ServiceLevel = new List<int> { random.Next(18, 40), random.Next(18, 40), random.Next(18, 40), random.Next(18, 40), random.Next(18, 40), random.Next(18, 40) };
                additionalDataInfo.Add(i, data);
            });

            return Ok(additionalDataInfo);
        }

        /// <summary>
        /// GET api/v1/queues/{id}, where id may be the queue's GUID, name or reporting value. A
        /// caller who lacks the may-see-all-queues flag or has no supervisor license only gets
        /// queues that GetQueuesForEmployee lists for them. When there is no calling employee this
        /// check is skipped. The model is then given its business schedule when one with the
        /// matching ID exists.
        /// </summary>
        [Route("{id}", Name = "GetQueueById")]
        [ResponseType(typeof(QueueModel))]
        public IHttpActionResult GetQueueById(string id)
        {
            try
            {
                var match = GetQueueForRequest(id);
                var caller = GetCallingEmployee();
                // Either condition alone restricts the caller. For example,
                // IsMaySeeAllQueuesEnabled true with SupervisorLicense None still triggers the
                // membership check.
                if (caller != null && (!caller.IsMaySeeAllQueuesEnabled || caller.SupervisorLicense == EmployeeSupervisorLicenseType.None))
                {
                    // The queue is allowed when its ID appears among the Ids of the queues
                    // returned for the caller; otherwise the answer is 403 without a message.
                    var queues = mConfiguration.GetQueuesForEmployee(caller.ID);
                    var allowed = queues.Any(q => q.Id == match.ID);
                    if (!allowed)
                        return new ForbiddenResult(Request);
                }

                var model = match.ToModel();

                // The schedule is looked up by the model's BusinessHoursRefId. When none matches,
                // BusinessSchedule is left as ToModel set it.
                var businessSchedule = new BusinessScheduleCollection().Where(BusinessSchedule.Properties.ID, model.BusinessHoursRefId).Load();

                if (businessSchedule.Count > 0)
                {
                    model.BusinessSchedule = businessSchedule.FirstOrDefault().ToModel();
                }

                AddLinks(Request, model);
                return Ok(model);
            }
            catch (InvalidOperationException exception)
            {
                // GetQueueForRequest throws InvalidOperationException when its device access check
                // fails, which is why this type maps to 403 rather than 500.
                Logger.Log(this, exception);
                return new ForbiddenResult(Request, exception.Message);
            }
            catch (UnauthorizedAccessException exception)
            {
                Logger.Log(this, exception);
                return Unauthorized();
            }
            catch (DeviceNotFoundException exception)
            {
                Logger.Log(this, exception);
                // DeviceNotFoundException comes from GetQueueForRequest when no queue matches the
                // id by GUID, name or reporting value.
                return NotFound();
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        /// <summary>
        /// PUT api/v1/queues/{id}. The target must pass a device access check with Edit rights.
        /// Only model values that UpdateValue accepts overwrite stored ones, so null fields keep
        /// their current values. The type-specific branch in UpsertQueue follows the stored
        /// entity's QueueType, not the body.
        /// </summary>
        [Route("{id}", Name = "PutQueueById")]
        [ResponseType(typeof(QueueModel))]
        [ApiExplorerSettings(IgnoreApi = false)]
        public async Task<IHttpActionResult> PutQueueById(string id, [FromBody] QueueModel value)
        {
            try
            {
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                var match = GetQueueForRequest(id, new RuleParameters { Edit = true });

                // The saved entity is returned directly rather than through ToModel and AddLinks.
                var queue = await UpsertQueue(value, match);

                return Ok(queue);
            }

            catch (UnauthorizedAccessException exception)
            {
                Logger.Log(this, exception);
                return Unauthorized();
            }
            catch (DeviceNotFoundException exception)
            {
                Logger.Log(this, exception);
                return NotFound();
            }
            catch (ValidationException exception)
            {
                if (exception.BrokenRules != null)
                    return Content(HttpStatusCode.BadRequest, exception.BrokenRules.Select(a => a.ErrorMessageCode));

                return BadRequest(exception);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        /// <summary>
        /// DELETE api/v1/queues/{id}. Needs both the operation-level permission and device access
        /// with Delete rights before ConfigurationService removes the entity. The success message
        /// echoes the id exactly as it was given in the route.
        /// </summary>
        [Route("{id}", Name = "DeleteQueueById")]
        public async Task<IHttpActionResult> DeleteQueueById(string id)
        {
            try
            {
                if (!CheckAccess(DeviceChangeManagementOperation, null))
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                // The Delete flag makes GetQueueForRequest check delete rights on this particular
                // queue. A failure arrives as InvalidOperationException and is returned as 403.
                var match = GetQueueForRequest(id, new RuleParameters { Delete = true });

                await ConfigurationService.DeleteEntity<QueueCollection, QueueBase>(match);
                return Ok($"Queue with 'ID'='{id}' has been deleted sucessfully.");
            }
            catch (InvalidOperationException exception)
            {
                Logger.Log(this, exception);
                return new ForbiddenResult(Request, exception.Message);
            }
            catch (UnauthorizedAccessException exception)
            {
                Logger.Log(this, exception);
                return Unauthorized();
            }
            catch (DeviceNotFoundException exception)
            {
                Logger.Log(this, exception);
                return NotFound();
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        #endregion Queues

        #region Members

        /// <summary>
        /// GET api/v1/queues/{id}/members. Returns each member of the resolved queue as a
        /// QueueMemberModel. The queue must pass the device access check inside GetQueueForRequest.
        /// </summary>
        [Route("{id}/members", Name = "GetQueueMembersById")]
        [ResponseType(typeof(ResourceCollection<AvailabilityModel>))]
        public IHttpActionResult GetAvailabilityByEmployee(string id)
        {
            try
            {
                var queue = GetQueueForRequest(id);
                // Members are loaded explicitly; queue.Members is read inside the callback below
                // and would not be populated without this call.
                queue.LoadMembers();
                // ODataMyCollection receives a callback that is given the OData options and
                // returns the item list. The options are not used here, and the whole member list
                // is returned.
                var response = ODataMyCollection<QueueMemberModel>(odata =>
                {
                    return queue.Members.ToArray().Select(item =>
                    {
                        var model = item.ToModel();
                        return model;
                    }).ToList();
                });

                return Ok(response);
            }
            catch (ODataException oDataException)
            {
                Logger.Log(this, oDataException);
                return BadRequest(oDataException.Message);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        /// <summary>
        /// POST api/v1/queues/{id}/member. Appends one queue member per agent group ID in the body,
        /// for voice and intelligent queues only, then saves the queue and returns the reloaded
        /// model. Members already on the queue are not removed.
        /// </summary>
        [Route("{id}/member", Name = "PostQueueMember")]
        [ResponseType(typeof(QueueModel))]
        public async Task<IHttpActionResult> PostQueueMember(string id, [FromBody] MemberUpdateModel value)
        {
            try
            {
                // ArgumentException is caught below and turned into a 400 carrying this message.
                if (value == null)
                    throw new ArgumentException("Body did not include an array");

                if (!CheckAccess(DeviceChangeManagementOperation, new RuleParameters { Create = true }))
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                var queue = GetQueueForRequest(id);
                // Other queue types are refused with 400 before any member is loaded or changed.
                if (queue.QueueType != QueueType.Voice && queue.QueueType != QueueType.IntelligentQueue)
                {
                    return BadRequest("Only Voice Queues can have their members edited using this endpoint! Use workflow editor to change members for other queue types.");
                }
                queue.LoadMembers();

                // Between one and four IDs are accepted. Each new member gets AnswerByPosition in
                // body order starting at 1, so a body of [A, B, C] yields positions 1, 2 and 3.
                // Numbering restarts at 1 on every call, whatever members are already present.
                if (value.Members != null && value.Members.Any() && value.Members.Count() < 5)
                {
                    int count = 1;
                    foreach (var groupId in value.Members)
                    {
                        // Each ID is resolved to its agent group. The member records both the
                        // queue's and the group's media server reference along with the two IDs.
                        var agentGroup = AgentGroup.GetByID(groupId);
                        var queueMember = QueueMember.New();

                        queueMember.QueueRefId = queue.ID;
                        queueMember.QueueMediaServerRefId = queue.MediaServerRefId;
                        queueMember.AnswerByPosition = count++;
                        queueMember.MemberRefId = agentGroup.ID;
                        queueMember.MemberMediaServerRefId = agentGroup.MediaServerRefId;

                        queue.AddToGroup(queueMember);
                    }
                }
                else if (value.Members.Count() >= 5)
                {
                    // ArgumentOutOfRangeException derives from ArgumentException, so it reaches
                    // the ArgumentException handler and becomes a 400 with its message.
                    throw new ArgumentOutOfRangeException("Too many Agent Groups in body");
                }

                // SaveEntity returns the saved queue. Its members are loaded again so the model
                // shows the stored membership, including the new positions.
                var response = await ConfigurationService.SaveEntity(queue);
                response.LoadMembers();
                var model = response.ToModel();
                return Ok(model);
            }
            catch (ArgumentException exception)
            {
                Logger.Log(this, exception);
                return BadRequest(exception.Message);
            }
            catch (ValidationException exception)
            {
                Logger.Log(this, exception);
                if (exception.BrokenRules != null)
                    return Content(HttpStatusCode.BadRequest, exception.BrokenRules.Select(a => a.ErrorMessageCode));

                return BadRequest(exception);
            }
            catch (UniqueConstraintException exception)
            {
                Logger.Log(this, exception);
                return BadRequest(exception.Message);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        /// <summary>
        /// DELETE api/v1/queues/{id}/member/{memberid}. memberid must be a GUID string. It is
        /// compared with the queue member's own ID, not with the agent group it refers to.
        /// </summary>
        [Route("{id}/member/{memberid}", Name = "DeleteQueueMember")]
        public async Task<IHttpActionResult> DeleteEmployeeAvailability(string id, string memberid)
        {
            try
            {
                // Uses the same Create-flagged operation check as adding a member.
                if (!CheckAccess(DeviceChangeManagementOperation, new RuleParameters { Create = true }))
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                var queue = GetQueueForRequest(id);
                if (queue.QueueType != QueueType.Voice && queue.QueueType != QueueType.IntelligentQueue)
                {
                    return BadRequest("Only Voice Queues can have their members edited using this endpoint! Use workflow editor to change members for other queue types.");
                }
                queue.LoadMembers();
                var memID = new Guid(memberid);
                // The match is searched in an array copy of Members, then removed from the live
                // collection.
                var match = queue.Members.ToArray().Where(a => a.ID == memID).FirstOrDefault();

                // Remove's result decides between 200 and 404; the queue is saved in both cases.
                bool success = queue.Members.Remove(match);

                await ConfigurationService.SaveEntity(queue);

                if (success)
                {
                    return Ok();
                }
                else
                {
                    return NotFound();
                }
            }
            catch (ArgumentException exception)
            {
                Logger.Log(this, exception);
                return BadRequest(exception.Message);
            }
            catch (ValidationException exception)
            {
                Logger.Log(this, exception);
                return BadRequest(exception);
            }
            catch (UniqueConstraintException exception)
            {
                Logger.Log(this, exception);
                return BadRequest(exception.Message);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        /// <summary>
        /// GET api/v1/queues/{id}/routing. Resolves the queue with the same GUID, name and
        /// reporting query as GetQueueForRequest, written inline. A missing queue, an empty routing
        /// workflow reference or a missing workflow each log an error and return 500, and a failed
        /// device check returns 403.
        /// </summary>
        [Route("{id}/routing")]
        [ResponseType(typeof(WorkflowModel))]
        [ApiExplorerSettings(IgnoreApi = false)]
        public IHttpActionResult GetRoutingWorkflowById(string id)
        {
            var queues = new QueueCollection();
            // Criteria accumulate on the same collection. The ID criterion is added only when id
            // parses as a GUID, and the name and reporting criteria are added in every case, with
            // the Or operator attached to the name criterion.
            if (Guid.TryParse(id, out var guidResult))
            {
                queues.Where(QueueBase.Properties.ID, guidResult);
            }

            var match = queues
                .Where(QueueBase.Properties.Name, id, CriteriaOperator.Equals, jaltaRen.Common.CombinationOperator.Or)
                .Where(QueueBase.Properties.Reporting, id, CriteriaOperator.Equals)
                .Load().FirstOrDefault();

            if (match == null)
            {
                Logger.Log(this, Level.Error, "Match was null");
                return InternalServerError();
            }

            if (!CheckDeviceAccess(match))
            {
                return new ForbiddenResult(Request, ErrorReason.Security.ToString());
            }

            // FKInQueueRoutingWorkflow holds the callflow ID. Guid.Empty is treated as no workflow
            // and answered with 500.
            var routingGuid = match.FKInQueueRoutingWorkflow;
            if (routingGuid == Guid.Empty)
            {
                Logger.Log(this, Level.Error, "Routing guid was empty");
                return InternalServerError();
            }
            var routingMatch = Callflow.GetByID(routingGuid);
            if (routingMatch == null)
            {
                Logger.Log(this, Level.Error, "Routing match was null");
                return InternalServerError();
            }
            // The callflow is returned as a WorkflowModel without links.
            return Ok(routingMatch.ToModel());
        }
        #endregion Members

        #region Groups

        /// <summary>
        /// GET api/v1/queues/groups. Lists the queue groups the caller may see, with an optional
        /// search clause taken from the OData options. Each group is mapped to a model with a self
        /// link. The collection also gets a templated link for building item URLs.
        /// </summary>
        [Route("groups", Name = "GetQueueGroup")]
        [ResponseType(typeof(ResourceCollection<QueueGroupModel>))]
        [ApiExplorerSettings(IgnoreApi = false)]
        public IHttpActionResult GetQueueGroup()
        {
            try
            {
                ODataQueryOptions options = null;
                var caller = GetCallingEmployee();
                IEnumerable<QueueBase> allowedQueues;
                // allowedQueues holds the queues reachable through the caller's agent groups. It
                // is left empty when there is no calling employee, or when the caller's Reporting,
                // LastName and FirstName all equal mServiceReportingId and mServiceName. Differing
                // in any one of the three loads the real list.
                if (caller != null && (caller.Reporting != mServiceReportingId || caller.LastName != mServiceName || caller.FirstName != mServiceName))
                {
                    allowedQueues = GetQueueBasesForEmployee(caller.ID);
                }
                else allowedQueues = new List<QueueBase>();


                var response = ODataMyCollection<QueueGroupModel>(
                    odata =>
                    {
                        options = odata;
                        SearchQueryOption search = odata.SearchQuery();
                        return new QueueGroupCollection().Load().OfType<QueueGroup>().ToList().Where(item =>
                        {
                            // A group is kept only if the caller has device access to the group
                            // itself.
                            if (!CheckDeviceAccess(item))
                                return false;

                            // Group MemberIds hold queue IDs, so this keeps the group's member
                            // queues that also appear in allowedQueues.
                            var queues = allowedQueues.Where(a => item.MemberIds.Any(m => m == a.ID)).ToList();

                            // A restricted caller (no may-see-all flag, or no supervisor license)
                            // sees a group only when every member queue is allowed. For example, a
                            // group of three queues of which two are allowed gives 2 against 3 and
                            // is dropped.
                            if (caller != null && (!caller.IsMaySeeAllQueuesEnabled || caller.SupervisorLicense == EmployeeSupervisorLicenseType.None))
                            {
                                if (queues.Count != item.MemberIds.Count)
                                    return false;
                            }

                            // Any allowed member queue that fails the caller's device check hides
                            // the whole group, even for unrestricted callers.
                            if (queues.Any(q => !CheckDeviceAccess(q)))
                                return false;

                            if (search != null)
                            {
                                // The search is a case-insensitive substring match on "Name
                                // Reporting". With Name "Sales" and Reporting "S01" the text is
                                // "sales s01", so a term such as "les s0" also matches.
                                var queue = $"{item.Name} {item.Reporting}";
                                return queue.ToLowerInvariant().Contains(search.SearchClause.ToLowerInvariant());
                            }

                            return true;
                        }).Select(item =>
                        {
                            var model = item.ToModel();

                            AddLinks(Request, model);

                            return model;
                        }).ToList();
                    });

                // The template link is the collection's self href plus "/{id}", so clients can
                // build item URLs from a group's Id.
                var url = response.Links.self.href + "/{id}";

                response.AddLink("queuegrouptemplate", url, true);

                var select = options.SelectExpand;

                return Ok(response);
            }
            catch (ODataException oDataException)
            {
                Logger.Log(this, oDataException);
                return BadRequest(oDataException.Message);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        /// <summary>
        /// POST api/v1/queues/groups. Rejects an Id that already exists, creates a new group, fills
        /// and saves it through UpsertQueueGroup, and answers 201 with the GetQueueGroupById URL.
        /// </summary>
        [Route("groups", Name = "PostQueueGroup")]
        [ResponseType(typeof(QueueGroupModel))]
        [ApiExplorerSettings(IgnoreApi = false)]
        public async Task<IHttpActionResult> PostQueueGroup([FromBody] QueueGroupModel value)
        {
            try
            {
                if (!CheckAccess(DeviceChangeManagementOperation, new RuleParameters { Create = true }))
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
                QueueGroup queueGroup = QueueGroup.GetByID(value.Id);
                if (queueGroup != null)
                    return BadRequest($"The id {value.Id} already exists in the database. Specify a unique id or use a PUT to update this resource");

                // CreateQueueGroupByType overwrites the null group passed in and returns a fresh,
                // unsaved group.
                queueGroup = CreateQueueGroupByType(value, queueGroup);

                // The group saved by UpsertQueueGroup is mapped, so the response shows the stored
                // name, reporting value and members.
                var responseModel = (await UpsertQueueGroup(value, queueGroup)).ToModel();

                AddLinks(Request, responseModel);

                var url = UrlRouteManager.GetUrl(Request, "GetQueueGroupById", new { id = responseModel.Id.ToString() });

                return Created(url, responseModel);
            }
            catch (ValidationException exception)
            {
                Logger.Log(this, exception);

                if (exception.BrokenRules != null)
                    return Content(HttpStatusCode.BadRequest, exception.BrokenRules.Select(a => a.ErrorMessageCode));

                return BadRequest(exception);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        [Route("groups/period", Name = "GetGroupPeriod")]
        [ApiExplorerSettings(IgnoreApi = false)]
        public IHttpActionResult GetGroupPeriod()
        {
            var queueGroupIds = (new QueueGroupCollection().Load().OfType<QueueGroup>().ToList()).Select(qg => qg.ID);
            var additionalDataInfo = new Dictionary<Guid, dynamic>();
            var random = new Random();
            queueGroupIds.ForEach(i =>
            {
                dynamic data = new ExpandoObject();
                data.ServiceLevel = new List<int> { random.Next(18, 40), random.Next(18, 40), random.Next(18, 40), random.Next(18, 40), random.Next(18, 40), random.Next(18, 40) };
                additionalDataInfo.Add(i, data);
            });

            return Ok(additionalDataInfo);
        }

        /// <summary>
        /// GET api/v1/queues/groups/{id}, where id is a group's GUID, name or reporting value.
        /// Unlike GetQueueById there is no per-employee queue check; only the device access check
        /// inside GetQueueGroupForRequest applies.
        /// </summary>
        [Route("groups/{id}", Name = "GetQueueGroupById")]
        [ResponseType(typeof(QueueGroupModel))]
        [ApiExplorerSettings(IgnoreApi = false)]
        public IHttpActionResult GetQueueGroupById(string id)
        {
            try
            {
                var match = GetQueueGroupForRequest(id);

                var model = match.ToModel();

                AddLinks(Request, model);
                return Ok(model);
            }
            catch (InvalidOperationException exception)
            {
                Logger.Log(this, exception);
                return new ForbiddenResult(Request, exception.Message);
            }
            catch (UnauthorizedAccessException exception)
            {
                Logger.Log(this, exception);
                return Unauthorized();
            }
            catch (DeviceNotFoundException exception)
            {
                Logger.Log(this, exception);
                return NotFound();
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        /// <summary>
        /// PUT api/v1/queues/groups/{id}. Requires device access with Edit rights. When the body
        /// carries MemberIds the group's membership is replaced wholesale; otherwise it is left as
        /// is.
        /// </summary>
        [Route("groups/{id}", Name = "PutQueueGroupById")]
        [ResponseType(typeof(QueueGroupModel))]
        [ApiExplorerSettings(IgnoreApi = false)]
        public async Task<IHttpActionResult> PutQueueGroupById(string id, [FromBody] QueueGroupModel value)
        {
            try
            {
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                var match = GetQueueGroupForRequest(id, new RuleParameters { Edit = true });

                var queueGroup = await UpsertQueueGroup(value, match);

                return Ok(queueGroup);
            }

            catch (UnauthorizedAccessException exception)
            {
                Logger.Log(this, exception);
                return Unauthorized();
            }
            catch (DeviceNotFoundException exception)
            {
                Logger.Log(this, exception);
                return NotFound();
            }
            catch (ValidationException exception)
            {
                Logger.Log(this, exception);

                if (exception.BrokenRules != null)
                    return Content(HttpStatusCode.BadRequest, exception.BrokenRules.Select(a => a.ErrorMessageCode));

                return BadRequest(exception);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        /// <summary>
        /// DELETE api/v1/queues/groups/{id}. Device access with Delete rights is checked by
        /// GetQueueGroupForRequest. Every exception path returns early, so the 200 is only reached
        /// after DeleteEntity completes.
        /// </summary>
        [Route("groups/{id}", Name = "DeleteQueueGroupById")]
        [ApiExplorerSettings(IgnoreApi = false)]
        public async Task<IHttpActionResult> DeleteQueueGroupById(string id)
        {
            try
            {
                var match = GetQueueGroupForRequest(id, new RuleParameters { Delete = true });

                await ConfigurationService.DeleteEntity<QueueGroupCollection, QueueGroup>(match);
            }
            catch (InvalidOperationException exception)
            {
                Logger.Log(this, exception);
                return new ForbiddenResult(Request, exception.Message);
            }
            catch (UnauthorizedAccessException exception)
            {
                Logger.Log(this, exception);
                return Unauthorized();
            }
            catch (DeviceNotFoundException exception)
            {
                Logger.Log(this, exception);
                return NotFound();
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
            return Ok();
        }

        #endregion Groups

        #region Spectrum

        /// <summary>
        /// GET api/v1/queues/spectrum/{id}. Returns the queue's spectrum entries. Only callers with
        /// no supervisor license are limited to queues from GetQueuesForEmployee; unlike
        /// GetQueueById, the may-see-all flag is not consulted.
        /// </summary>
        [Route("spectrum/{id}", Name = "GetQueueSpectrumById")]
        [ResponseType(typeof(QueueSpectrumModel))]
        public IHttpActionResult GetQueueSpectrumById(string id)
        {
            try
            {
                var match = GetQueueForRequest(id);
                var caller = GetCallingEmployee();
                if (caller != null && caller.SupervisorLicense == EmployeeSupervisorLicenseType.None)
                {
                    var queues = mConfiguration.GetQueuesForEmployee(caller.ID);
                    var allowed = queues.Any(q => q.Id == match.ID);
                    if (!allowed)
                        return new ForbiddenResult(Request);
                }

                // Spectrums must be loaded before SpectrumCollection is read.
                match.LoadQueueSpectrums();

                List<QueueSpectrumModel> model = match.SpectrumCollection.ToArray().Select(item => item.ToModel()).ToList();
                return Ok(model);
            }
            catch (UnauthorizedAccessException exception)
            {
                Logger.Log(this, exception);
                return Unauthorized();
            }
            catch (DeviceNotFoundException exception)
            {
                Logger.Log(this, exception);
                return NotFound();
            }
            catch (ValidationException exception)
            {
                Logger.Log(this, exception);
                return BadRequest(exception);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        /// <summary>
        /// POST api/v1/queues/spectrum/{id}. Updates thresholds on the queue's existing spectrum
        /// entries, matched by SpectrumTypeRefID. No entries are created. Each changed entry is
        /// validated and saved on its own rather than through the queue.
        /// </summary>
        [Route("spectrum/{id}", Name = "PostQueueSpectrum")]
        [ResponseType(typeof(QueueSpectrumModel))]
        [ApiExplorerSettings(IgnoreApi = false)]
        public IHttpActionResult PostQueueSpectrum(string id, [FromBody]IEnumerable<QueueSpectrumModel> value)
        {
            try
            {
                if (!CheckAccess(DeviceChangeManagementOperation, new RuleParameters { Create = true }))
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                var queue = GetQueueForRequest(id);
                queue.LoadQueueSpectrums();

                foreach (var item in value)
                {
                    // Only spectrum types 1 through 5 are processed; an item with type 0 or 6 and
                    // above is skipped without notice. For each accepted item, the first existing
                    // entry of the same type is updated.
                    if (item.SpectrumTypeRefID > 0 && item.SpectrumTypeRefID < 6)
                    {
                        var targetItem = queue.SpectrumCollection.Find(a => a.SpectrumTypeRefID == item.SpectrumTypeRefID);

                        // Each of the nine thresholds is reassigned from SetIfNotNull, given the
                        // incoming value and the entry's current one.
                        targetItem.ThreshHold1 = SetIfNotNull(item.ThreshHold1, targetItem.ThreshHold1).Value;
                        targetItem.ThreshHold2 = SetIfNotNull(item.ThreshHold2, targetItem.ThreshHold2).Value;
                        targetItem.ThreshHold3 = SetIfNotNull(item.ThreshHold3, targetItem.ThreshHold3).Value;
                        targetItem.ThreshHold4 = SetIfNotNull(item.ThreshHold4, targetItem.ThreshHold4).Value;
                        targetItem.ThreshHold5 = SetIfNotNull(item.ThreshHold5, targetItem.ThreshHold5).Value;
                        targetItem.ThreshHold6 = SetIfNotNull(item.ThreshHold6, targetItem.ThreshHold6).Value;
                        targetItem.ThreshHold7 = SetIfNotNull(item.ThreshHold7, targetItem.ThreshHold7).Value;
                        targetItem.ThreshHold8 = SetIfNotNull(item.ThreshHold8, targetItem.ThreshHold8).Value;
                        targetItem.ThreshHold9 = SetIfNotNull(item.ThreshHold9, targetItem.ThreshHold9).Value;

                        // ValidateAndThrow raises ValidationException on broken rules, and that
                        // becomes a 400. Entries already saved earlier in this loop stay saved.
                        targetItem.ValidateAndThrow();
                        targetItem.Save();
                    }
                }

                // The response lists every spectrum entry of the queue, including those the body
                // did not mention.
                var model = queue.SpectrumCollection.ToArray().Select(item => item.ToModel()).ToList();

                return Ok(model);
            }
            catch (ValidationException exception)
            {
                Logger.Log(this, exception);
                return BadRequest(exception);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        #endregion Spectrum

        #region Mutual Functions

        /// <summary>
        /// Adds a self link pointing at the GetQueueById route for the model's Id. The overload
        /// below does the same for groups through GetQueueGroupById.
        /// </summary>
        private static void AddLinks(HttpRequestMessage request, QueueModel model)
        {
            var url = UrlRouteManager.GetUrl(request, "GetQueueById", new { id = model.Id.ToString() });
            model.AddLink("self", url, false);
        }

        private static void AddLinks(HttpRequestMessage request, QueueGroupModel model)
        {
            var url = UrlRouteManager.GetUrl(request, "GetQueueGroupById", new { id = model.Id.ToString() });
            model.AddLink("self", url, false);
        }

        #endregion Mutual Functions

        #region Helpers

        /// <summary>
        /// Resolves a queue from a route id that may be its GUID, name or reporting value, and
        /// returns the first match. Throws DeviceNotFoundException when nothing matches, and
        /// InvalidOperationException with the Security reason when CheckDeviceAccess fails for the
        /// requested rights. The actions rely on these two exception types to answer 404 and 403.
        /// </summary>
        private QueueBase GetQueueForRequest(string id, RuleParameters accessRights = null)
        {
            var queues = new QueueCollection();
            if (Guid.TryParse(id, out var guidResult))
            {
                queues.Where(QueueBase.Properties.ID, guidResult);
            }

            var match = queues
                .Where(QueueBase.Properties.Name, id, CriteriaOperator.Equals, jaltaRen.Common.CombinationOperator.Or)
                .Where(QueueBase.Properties.Reporting, id, CriteriaOperator.Equals)
                .Load().FirstOrDefault();

            if (match == null)
                throw new DeviceNotFoundException(id);

            if (!CheckDeviceAccess(match, accessRights))
                throw new InvalidOperationException(ErrorReason.Security.ToString());

            return match;
        }

        /// <summary>
        /// Same lookup order and exception contract as GetQueueForRequest, applied to queue groups
        /// and their ID, name and reporting properties.
        /// </summary>
        private QueueGroup GetQueueGroupForRequest(string id, RuleParameters accessRights = null)
        {
            var queueGroups = new QueueGroupCollection();
            if (Guid.TryParse(id, out var guidResult))
            {
                queueGroups.Where(QueueGroup.Properties.ID, guidResult);
            }

            var match = queueGroups
                .Where(QueueGroup.Properties.Name, id, CriteriaOperator.Equals, jaltaRen.Common.CombinationOperator.Or)
                .Where(QueueGroup.Properties.Reporting, id, CriteriaOperator.Equals)
                .Load().FirstOrDefault();

            if (match == null)
                throw new DeviceNotFoundException(id);

            if (!CheckDeviceAccess(match, accessRights))
                throw new InvalidOperationException(ErrorReason.Security.ToString());

            return match;
        }

        /// <summary>
        /// Returns the queues that have at least one of the employee's agent groups among their
        /// MemberIds. For example, an employee in groups G1 and G2 gets queue Q listing [G2, G5].
        /// All queues are loaded once and filtered in memory, so the result is a subset of that
        /// single load.
        /// </summary>
        private IEnumerable<QueueBase> GetQueueBasesForEmployee(Guid employeeId)
        {
            var employee = Entity<Employee>.GetByID(employeeId);
            // Agent groups come from the configuration service; only their Ids are kept for the
            // membership test.
            var agentGroupIds = mConfiguration.GetAgentGroupsForEmployee(employee).Select(ag => ag.Id).ToList();

            var allQueueBases = new QueueCollection().Load();

            // Distinct removes repeated IDs before the final filter over the loaded queues.
            var queueIds = allQueueBases
                .OfType<QueueBase>()
                .ToList()
                .Where(queue => queue.MemberIds.Any(agentGroupIds.Contains))
                .Select(queue => queue.ID)
                .Distinct()
                .ToList();

            return allQueueBases.Where(queue => queueIds.Contains(queue.ID));
        }

        /// <summary>
        /// Finds the first detail whose Value.First is "AllCallIDs" and returns its Second with '|'
        /// turned into ',' and prefixed "Linked:", so "a|b|c" becomes "Linked:a,b,c". With no such
        /// detail, FirstOrDefault yields a default pair whose Value is null, and the empty string
        /// is returned.
        /// </summary>
        private static string GetAllLinkedCallIds(IEnumerable<KeyValuePair<string, MatchedPair<string>>> details)
        {
            var allCallIds = string.Empty;
            var pair = details.FirstOrDefault(detail => detail.Value.First == "AllCallIDs");
            if (pair.Value != null)
            {
                allCallIds = "Linked:" + pair.Value.Second.Replace('|', ',');
            }

            return allCallIds;
        }

        /// <summary>
        /// Copies the model onto a new or existing queue, saves it and returns the saved entity.
        /// The steps run in a fixed order: common fields, type-specific options chosen by the
        /// entity's QueueType, defaults for new queues, media server binding, members, then
        /// validation. Failures are logged as a joined property-and-description summary and
        /// rethrown with the broken rules, which callers turn into a 400 of error codes.
        /// </summary>
        private async Task<QueueBase> UpsertQueue(QueueModel item, QueueBase queue)
        {
            // UpdateValue skips null values and values whose string form fails IsCleanInput, so
            // omitted fields leave the entity unchanged. The nullable fields below are unwrapped
            // with .Value only inside the setter, which runs after that null check.
            UpdateValue(item.Name, value => queue.Name = value);
            UpdateValue(item.Reporting, value => queue.Reporting = value);
            UpdateValue(item.IsClassificationCodeEnabled, value => queue.IsClassificationCodeEnabled = value);
            UpdateValue(item.Dialable, value => queue.Dialable = value);
            UpdateValue(item.BusinessHoursRefId, value => queue.BusinessHoursRefId = value);
            UpdateValue(item.MediaServerRefId, value => queue.MediaServerRefId = value);
            UpdateValue(item.ServiceLevelGoalPercentage, value => queue.ServiceLevelGoalPercentage = value.Value);
            UpdateValue(item.Priority, value => queue.Priority = value.Value);
            UpdateValue(item.IsWorkTimerIncluded, value => queue.IsWorkTimerIncluded = value.Value);
            UpdateValue(item.ShortTalk, value => queue.ShortTalk = value.Value);
            UpdateValue(item.UseQueueWorkTimer, value => queue.IsWrapUpTimeEnabled = value.Value);
            UpdateValue(item.QueueWorkTimer, value => queue.WrapUpTimerValue = value.Value);
            UpdateValue(item.GenerateStatsDuringBusinessHoursOnly, value => queue.GenerateStatsDuringBusinessHoursOnly = value.Value);

            // The cast follows the entity's own QueueType, and only the properties for that type
            // are read from item.options. A null options object leaves every type-specific setting
            // untouched.
            switch (queue.QueueType)
            {
                case QueueType.Chat:
                    var chatQueue = (ChatQueue)queue;
                    var chatQueueAttributes = item.options;

                    if (chatQueueAttributes != null)
                    {
                        chatQueue.HoldRequeueTimeOut = SetIfNotNull(chatQueueAttributes.HoldRequeueTimeOut, chatQueue.HoldRequeueTimeOut).Value;
                        chatQueue.DeliverTranscript = SetIfNotNull(chatQueueAttributes.DeliverTranscript, chatQueue.DeliverTranscript).Value;
                        chatQueue.TranscriptAddress = SetIfNotNull(chatQueueAttributes.TranscriptAddress, chatQueue.TranscriptAddress);
                    }
                    break;
                case QueueType.Email:
                    // The Dialable already set above is copied into item.Email.
                    // InitializeQueueByType later checks item.Email and writes it back to
                    // Dialable, so the email queue's address passes through that check.
                    item.Email = queue.Dialable;
                    var emailQueue = (EmailQueue)queue;
                    var emailQueueAttributes = item.options;

                    if (emailQueueAttributes != null)
                    {
                        emailQueue.IsEmailSignEnabled = SetIfNotNull(emailQueueAttributes.IsEmailSignEnabled, emailQueue.IsEmailSignEnabled).Value;
                        emailQueue.EmailSignFilePath = SetIfNotNull(emailQueueAttributes.EmailSignFilePath, emailQueue.EmailSignFilePath);
                        emailQueue.RequeueOnLogout = SetIfNotNull(emailQueueAttributes.RequeueOnLogout, emailQueue.RequeueOnLogout).Value;
                        emailQueue.HoldRequeueTimeOut = SetIfNotNull(emailQueueAttributes.HoldRequeueTimeOut, emailQueue.HoldRequeueTimeOut).Value;
                        emailQueue.AllowPickFromAddress = SetIfNotNull(emailQueueAttributes.AllowPickFromAddress, emailQueue.AllowPickFromAddress).Value;
                    }
                    break;
                case QueueType.Sms:
                    var smsQueue = (SMSQueue)queue;
                    var smsQueueAttributes = item.options;
                    if (smsQueueAttributes != null)
                    {
                        smsQueue.HoldRequeueTimeOut = SetIfNotNull(smsQueueAttributes.HoldRequeueTimeOut, smsQueue.HoldRequeueTimeOut).Value;
                    }
                    break;
                case QueueType.Voice:
                    var voiceQueue = (VoiceQueue)queue;
                    var voiceQueueAttributes = item.options;
                    if (voiceQueueAttributes != null)
                    {
                        voiceQueue.UnavailableAnswerPointDirectoryNumber = SetIfNotNull(voiceQueueAttributes.UnavailableAnswerPointDirectoryNumber, voiceQueue.UnavailableAnswerPointDirectoryNumber);
                        voiceQueue.InterflowEnabled = SetIfNotNull(voiceQueueAttributes.InterflowEnabled, voiceQueue.InterflowEnabled).Value;
                        voiceQueue.InterflowTimer = SetIfNotNull(voiceQueueAttributes.InterflowTimer, voiceQueue.InterflowTimer).Value;
                        voiceQueue.InterflowDirectoryNumber = SetIfNotNull(voiceQueueAttributes.InterflowDirectoryNumber, voiceQueue.InterflowDirectoryNumber);
                        voiceQueue.AllowOverflowToInterflowBeforeTimeOut = SetIfNotNull(voiceQueueAttributes.AllowOverflowToInterflowBeforeTimeOut, voiceQueue.AllowOverflowToInterflowBeforeTimeOut).Value;
                        voiceQueue.InterflowToThisQueueUsesThisQueuesPriority = SetIfNotNull(voiceQueueAttributes.InterflowToThisQueueUsesThisQueuesPriority, voiceQueue.InterflowToThisQueueUsesThisQueuesPriority).Value;
                        voiceQueue.CallbackAbandonDestination = SetIfNotNull(voiceQueueAttributes.CallbackAbandonDestination, voiceQueue.CallbackAbandonDestination).Value;
                        voiceQueue.OutboundCallbackWorkflowAbandonId = SetIfNotNull(voiceQueueAttributes.OutboundCallbackWorkflowAbandonId, voiceQueue.OutboundCallbackWorkflowAbandonId).Value;
                        voiceQueue.RepeatRecordingEnabled = SetIfNotNull(voiceQueueAttributes.RepeatRecordingEnabled, voiceQueue.RepeatRecordingEnabled).Value;
                        voiceQueue.RepeatRecordingInterval = SetIfNotNull(voiceQueueAttributes.RepeatRecordingInterval, voiceQueue.RepeatRecordingInterval).Value;
                        voiceQueue.DtmfReceiverUnavailableAction = SetIfNotNull(voiceQueueAttributes.DtmfReceiverUnavailableAction, voiceQueue.DtmfReceiverUnavailableAction).Value;
                        voiceQueue.DtmfReceiverUnavailableAnswerPointDialable = SetIfNotNull(voiceQueueAttributes.DtmfReceiverUnavailableAnswerPointDialable, voiceQueue.DtmfReceiverUnavailableAnswerPointDialable);
                        voiceQueue.EnableQueueControl = SetIfNotNull(voiceQueueAttributes.EnableQueueControl, voiceQueue.EnableQueueControl).Value;
                        voiceQueue.BusinessHoursRefId = SetIfNotNull(voiceQueueAttributes.BusinessHoursRefId, voiceQueue.BusinessHoursRefId).Value;
                        voiceQueue.QueueControlScheduleRefId = SetIfNotNull(voiceQueueAttributes.QueueControlScheduleRefId, voiceQueue.QueueControlScheduleRefId).Value;
                        voiceQueue.QueueControlPlanRefId = SetIfNotNull(voiceQueueAttributes.QueueControlPlanRefId, voiceQueue.QueueControlPlanRefId).Value;
                        voiceQueue.IsClassificationCodeEnabled = SetIfNotNull(voiceQueueAttributes.IsClassificationCodeEnabled, voiceQueue.IsClassificationCodeEnabled).Value;
                        voiceQueue.IsWorkTimerCancelable = SetIfNotNull(voiceQueueAttributes.IsWorkTimerCancelable, voiceQueue.IsWorkTimerCancelable).Value;
                        voiceQueue.ShortAbandon = SetIfNotNull(voiceQueueAttributes.ShortAbandon, voiceQueue.ShortAbandon).Value;
                        voiceQueue.Recording1DialableNumber = SetIfNotNull(voiceQueueAttributes.Recording1Dialable, voiceQueue.Recording1DialableNumber);
                        voiceQueue.Recording1StartDelay = SetIfNotNull(voiceQueueAttributes.Recording1StartDelay, voiceQueue.Recording1StartDelay).Value;
                        voiceQueue.Recording1InterflowDialingList = SetIfNotNull(voiceQueueAttributes.Recording1InterflowDialingList, voiceQueue.Recording1InterflowDialingList).Value;
                        voiceQueue.Recording1ReleaseDigitReceiverAfterRecording = SetIfNotNull(voiceQueueAttributes.Recording1ReleaseDigitReceiverAfterRecording, voiceQueue.Recording1ReleaseDigitReceiverAfterRecording).Value;
                        voiceQueue.Recording1EmbeddedMusicSource = SetIfNotNull(voiceQueueAttributes.Recording1EmbeddedMusicSource, voiceQueue.Recording1EmbeddedMusicSource).Value;
                        voiceQueue.Recording1AlternativeDialable = SetIfNotNull(voiceQueueAttributes.Recording1AlternativeDialable, voiceQueue.Recording1AlternativeDialable);
                        voiceQueue.Recording2DialableNumber = SetIfNotNull(voiceQueueAttributes.Recording2Dialable, voiceQueue.Recording2DialableNumber);
                        voiceQueue.Recording2StartDelay = SetIfNotNull(voiceQueueAttributes.Recording2StartDelay, voiceQueue.Recording2StartDelay).Value;
                        voiceQueue.Recording2InterflowDialingList = SetIfNotNull(voiceQueueAttributes.Recording2InterflowDialingList, voiceQueue.Recording2InterflowDialingList).Value;
                        voiceQueue.Recording2ReleaseDigitReceiverAfterRecording = SetIfNotNull(voiceQueueAttributes.Recording2ReleaseDigitReceiverAfterRecording, voiceQueue.Recording2ReleaseDigitReceiverAfterRecording).Value;
                        voiceQueue.Recording2EmbeddedMusicSource = SetIfNotNull(voiceQueueAttributes.Recording2EmbeddedMusicSource, voiceQueue.Recording2EmbeddedMusicSource).Value;
                        voiceQueue.Recording2AlternativeDialable = SetIfNotNull(voiceQueueAttributes.Recording2AlternativeDialable, voiceQueue.Recording2AlternativeDialable);
                        voiceQueue.Recording3DialableNumber = SetIfNotNull(voiceQueueAttributes.Recording3Dialable, voiceQueue.Recording3DialableNumber);
                        voiceQueue.Recording3StartDelay = SetIfNotNull(voiceQueueAttributes.Recording3StartDelay, voiceQueue.Recording3StartDelay).Value;
                        voiceQueue.Recording3InterflowDialingList = SetIfNotNull(voiceQueueAttributes.Recording3InterflowDialingList, voiceQueue.Recording3InterflowDialingList).Value;
                        voiceQueue.Recording3ReleaseDigitReceiverAfterRecording = SetIfNotNull(voiceQueueAttributes.Recording3ReleaseDigitReceiverAfterRecording, voiceQueue.Recording3ReleaseDigitReceiverAfterRecording).Value;
                        voiceQueue.Recording3EmbeddedMusicSource = SetIfNotNull(voiceQueueAttributes.Recording3EmbeddedMusicSource, voiceQueue.Recording3EmbeddedMusicSource).Value;
                        voiceQueue.Recording3AlternativeDialable = SetIfNotNull(voiceQueueAttributes.Recording3AlternativeDialable, voiceQueue.Recording3AlternativeDialable);
                        voiceQueue.Recording4DialableNumber = SetIfNotNull(voiceQueueAttributes.Recording4Dialable, voiceQueue.Recording4DialableNumber);
                        voiceQueue.Recording4StartDelay = SetIfNotNull(voiceQueueAttributes.Recording4StartDelay, voiceQueue.Recording4StartDelay).Value;
                        voiceQueue.Recording4InterflowDialingList = SetIfNotNull(voiceQueueAttributes.Recording4InterflowDialingList, voiceQueue.Recording4InterflowDialingList).Value;
                        voiceQueue.Recording4ReleaseDigitReceiverAfterRecording = SetIfNotNull(voiceQueueAttributes.Recording4ReleaseDigitReceiverAfterRecording, voiceQueue.Recording4ReleaseDigitReceiverAfterRecording).Value;
                        voiceQueue.Recording4EmbeddedMusicSource = SetIfNotNull(voiceQueueAttributes.Recording4EmbeddedMusicSource, voiceQueue.Recording4EmbeddedMusicSource).Value;
                        voiceQueue.Recording4AlternativeDialable = SetIfNotNull(voiceQueueAttributes.Recording4AlternativeDialable, voiceQueue.Recording4AlternativeDialable);

                    }
                    break;
            }

            // New queues get the default spectrum set and are marked real-time; existing queues
            // keep their spectrums and real-time flag.
            if (queue.IsNew)
            {
                queue.SetDefaultQueueSpectrums();
                queue.IsRealTime = true;
            }
            // Binds the queue to a media server of the matching kind. This can throw
            // DeviceNotFoundException, ArgumentException or ValidationException before anything is
            // saved.
            InitializeQueueByType(item, queue);
            queue.BusinessHoursRefId = new BusinessScheduleCollection().Load().FirstOrDefault().ID;

            // Existing members are loaded first so AddToGroup appends to them. A null
            // AgentGroupIDs list leaves membership untouched. One to four IDs are added with
            // AnswerByPosition 1 to n in list order, and five or more throw
            // ArgumentOutOfRangeException.
            queue.LoadMembers();
            if (item.AgentGroupIDs != null)
            {
                if (item.AgentGroupIDs.Any() && item.AgentGroupIDs.Count() < 5)
                {
                    var count = 1;
                    foreach (var groupId in item.AgentGroupIDs)
                    {
                        // IDs arrive as strings here and are parsed with new Guid, which throws
                        // FormatException for a malformed value.
                        var agentGroup = AgentGroup.GetByID(new Guid(groupId));
                        var queueMember = QueueMember.New();

                        queueMember.QueueRefId = queue.ID;
                        queueMember.QueueMediaServerRefId = queue.MediaServerRefId;
                        queueMember.AnswerByPosition = count++;
                        queueMember.MemberRefId = agentGroup.ID;
                        queueMember.MemberMediaServerRefId = agentGroup.MediaServerRefId;


                        queue.AddToGroup(queueMember);
                    }
                }
                else if (item.AgentGroupIDs.Count() >= 5)
                {
                    throw new ArgumentOutOfRangeException("Too many Agent Groups in body");
                }
            }
            queue.Validate();
            if (!queue.IsValid)
            {
                // This exception only carries a readable summary for the log; the one thrown next
                // carries the broken rules the actions return to the client.
                var validationException = new ValidationException(String.Join(" ,", queue.BrokenRulesCollection.Select(r => r.Property + " : " + r.Description).ToArray()));
                Logger.Log(this, validationException);
                throw new ValidationException(queue.BrokenRulesCollection);
            }
            return await ConfigurationService.SaveEntity(queue);

        }

        /// <summary>
        /// Applies name and reporting when UpdateValue accepts them. When MemberIds is present,
        /// membership is replaced: all members are removed, then each ID that resolves to a queue
        /// is added, and IDs with no matching queue are skipped. An empty MemberIds list therefore
        /// clears the group, while a null one keeps it. Validation, logging and rethrow work as in
        /// UpsertQueue, before the save.
        /// </summary>
        private async Task<QueueGroup> UpsertQueueGroup(QueueGroupModel item, QueueGroup queueGroup)
        {
            UpdateValue(item.Name, value => queueGroup.Name = value);
            UpdateValue(item.Reporting, value => queueGroup.Reporting = value);
            if (item.MemberIds != null)
            {
                queueGroup.RemoveAllFromGroup();
                foreach (var memberId in item.MemberIds)
                {
                    var queue = QueueBase.GetByID(memberId);
                    if (queue != null)
                    {
                        queueGroup.AddToGroup(queue);
                    }
                }
            }
            queueGroup.Validate();
            if (!queueGroup.IsValid)
            {
                var validationException = new ValidationException(String.Join(" ,", queueGroup.BrokenRulesCollection.Select(r => r.Property + " : " + r.Description).ToArray()));
                Logger.Log(this, validationException);
                throw new ValidationException(queueGroup.BrokenRulesCollection);
            }
            return await ConfigurationService.SaveEntity(queueGroup);
        }

        /// <summary>
        /// Invokes the setter only when value is non-null and its ToString passes IsCleanInput. For
        /// a non-nullable value type the null test always passes and only the string check decides.
        /// For a Nullable&lt;T&gt; without a value the setter is never called, which keeps the
        /// .Value calls in UpsertQueue's lambdas from running on null.
        /// </summary>
        private static void UpdateValue<T>(T value, Action<T> setValueAction)
        {
            if (value != null && value.ToString().IsCleanInput())
            {
                setValueAction(value);
            }
        }

        /// <summary>
        /// Returns DefaultVoiceRouting for every queue; the queue argument is not read.
        /// </summary>
        private static DefaultWorkflow GetDefaultWorkflowType(QueueBase queue)
        {
            return DefaultWorkflow.DefaultVoiceRouting;
        }

        /// <summary>
        /// True only for the IntelligentQueue and Voice queue types, the same two types the member
        /// endpoints accept.
        /// </summary>
        private bool isElderixQueue(QueueBase queue)
        {
            bool retVal = false;
            switch (queue.QueueType)
            {
                case QueueType.IntelligentQueue:
                case QueueType.Voice:
                    retVal = true;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Serializes the document to a string with indentation and without the XML declaration.
        /// The writer is disposed before sb is read, which flushes all output into the
        /// StringBuilder.
        /// </summary>
        private string GetXML(XmlDocument source)
        {
            StringBuilder sb = new StringBuilder();
            using (var sw = new System.IO.StringWriter(sb))
            {
                using (var xw = XmlWriter.Create(sw, new XmlWriterSettings
                {
                    Indent = true,
                    OmitXmlDeclaration = true
                }))
                {
                    source.WriteTo(xw);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Picks a media server for the model's queue kind and binds the queue to it. Each branch
        /// uses the model's MediaServerRefId when it is non-empty and passes IsCleanInput, and
        /// otherwise takes the first server from the LookUpManager list for that kind. The server's
        /// type must then match the kind, or ArgumentException is thrown. Only the first true flag
        /// is handled, checked in the order voice, email, SMS, chat, open media; with no flag set
        /// nothing changes.
        /// </summary>
        private void InitializeQueueByType(QueueModel item, QueueBase queue)
        {
            var clean = item.MediaServerRefId.ToString().IsCleanInput();

            if (item.IsVoiceQueue)
            {
                MediaServerBase mediaServer;
                if (Guid.Empty.Equals(item.MediaServerRefId) == false && clean)
                {
                    mediaServer = MediaServerBase.GetByID(item.MediaServerRefId);
                }
                else
                {
                    mediaServer = LookUpManager.MediaServerVoiceOnly.First();
                }
                if (mediaServer == null)
                    throw new DeviceNotFoundException($"Cannot enable queue for voice because no voice media server exists. 'ID: {item.MediaServerRefId}'");

                // Voice queues accept either an intelligent-queue or a voice media server. Types
                // are compared by their string names.
                bool matchIntelligent = mediaServer.MediaServerType.ToString().Equals(NodeTypes.IntelligentQueueMediaServer.ToString());
                bool matchVoice = mediaServer.MediaServerType.ToString().Equals(NodeTypes.VoiceMediaServer.ToString());

                if (!matchIntelligent && !matchVoice)
                {
                    throw new ArgumentException("Wasn't Provided with a voice media server ID");
                }

                // Binding sets the server reference and marks the queue as existing on that
                // server; each branch ends the same way.
                queue.MediaServerRefId = mediaServer.ID;
                queue.ExistsOnMediaServer = true;
            }
            else if (item.IsEmailQueue)
            {
                MediaServerBase mediaServer;
                if (Guid.Empty.Equals(item.MediaServerRefId) == false && clean)
                {
                    mediaServer = MediaServerBase.GetByID(item.MediaServerRefId);
                }
                else
                {
                    mediaServer = LookUpManager.EmailMediaServerOnly.First();
                }

                if (mediaServer == null)
                    throw new DeviceNotFoundException($"Cannot enable queue for email because no email media server exists. 'ID: {item.MediaServerRefId}'");

                bool matchEmail = mediaServer.MediaServerType.ToString().Equals(NodeTypes.EmailMediaServer.ToString());

                if (!matchEmail)
                {
                    throw new ArgumentException("Wasn't Provided with an email media server ID");
                }

                // The email branch also requires item.Email to pass IsCleanInput, copies it to the
                // queue's Dialable and validates the email queue before binding the server.
                if (!item.Email.IsCleanInput())
                {
                    throw new ArgumentException("Potentially unsafe email string detected");
                }


                ((EmailQueue)queue).Dialable = item.Email;
                ((EmailQueue)queue).Validate();
                if (!((EmailQueue)queue).IsValid)
                {
                    throw new ValidationException(queue.BrokenRulesCollection);
                }

                queue.MediaServerRefId = mediaServer.ID;
                queue.ExistsOnMediaServer = true;
            }
            else if (item.IsSMSQueue)
            {
                MediaServerBase mediaServerTF = null;
                if (Guid.Empty.Equals(item.MediaServerRefId) == false && clean)
                {
                    mediaServerTF = MediaServerBase.GetByID(item.MediaServerRefId);
                }
                else
                {
                    mediaServerTF = LookUpManager.SmsMediaServerOnly.First();
                }
                if (mediaServerTF == null)
                    throw new DeviceNotFoundException($"Cannot enable queue for SMS because no SMS media server exists. 'ID: {item.MediaServerRefId}'");

                // SMS queues must sit on a third-party media server.
                bool matchTF = mediaServerTF.MediaServerType.ToString().Equals(NodeTypes.ThirdPartyMediaServer.ToString());

                if (!matchTF)
                {
                    throw new ArgumentException("Wasn't Provided with a voice media server ID");
                }

                queue.MediaServerRefId = mediaServerTF.ID;
                queue.ExistsOnMediaServer = true;
            }
            else if (item.IsChatQueue)
            {
                MediaServerBase mediaServer;
                if (Guid.Empty.Equals(item.MediaServerRefId) == false && clean)
                {
                    mediaServer = MediaServerBase.GetByID(item.MediaServerRefId);
                }
                else
                {
                    mediaServer = LookUpManager.ChatMediaServerOnly.First();
                }

                if (mediaServer == null)
                    throw new DeviceNotFoundException($"Cannot enable queue for Chat because no Chat media server exists. 'ID: {item.MediaServerRefId}'");

                // Chat queues must sit on a chat media server, and open media queues in the next
                // branch on an open media server.
                bool matchChat = mediaServer.MediaServerType.ToString().Equals(NodeTypes.ChatMediaServer.ToString());

                if (!matchChat)
                {
                    throw new ArgumentException("Wasn't Provided with a voice media server ID");
                }

                queue.MediaServerRefId = mediaServer.ID;
                queue.ExistsOnMediaServer = true;
            }
            else if (item.IsOpenMediaQueue)
            {
                MediaServerBase mediaServer;
                if (Guid.Empty.Equals(item.MediaServerRefId) == false && clean)
                {
                    mediaServer = MediaServerBase.GetByID(item.MediaServerRefId);
                }
                else
                {
                    mediaServer = LookUpManager.OpenMediaMediaServerOnly.First();
                }

                if (mediaServer == null)
                    throw new DeviceNotFoundException($"Cannot enable queue for Open Media because no Open Media server exists. 'ID: {item.MediaServerRefId}'");

                bool matchOM = mediaServer.MediaServerType.ToString().Equals(NodeTypes.OpenMediaMediaServer.ToString());

                if (!matchOM)
                {
                    throw new ArgumentException("Wasn't Provided with a voice media server ID");
                }

                queue.MediaServerRefId = mediaServer.ID;
                queue.ExistsOnMediaServer = true;
            }
        }

        /// <summary>
        /// Creates an unsaved queue for the first true Is…Queue flag, checked in the order voice,
        /// email, SMS, chat, open media. With an empty Id the type-specific New is used; with a
        /// supplied Id, QueueBase.New(model.Id) is called instead. With no flag set,
        /// ArgumentException is thrown, which PostQueue reports as 500.
        /// </summary>
        private QueueBase CreateQueueByType(QueueModel model)
        {
            if (model.IsVoiceQueue)
            {
                return model.Id == Guid.Empty ? (QueueBase)VoiceQueue.New() : (QueueBase)QueueBase.New(model.Id);
            }
            else if (model.IsEmailQueue)
            {
                return model.Id == Guid.Empty ? (QueueBase)EmailQueue.New() : (QueueBase)QueueBase.New(model.Id);
            }
            else if (model.IsSMSQueue)
            {
                return model.Id == Guid.Empty ? (QueueBase)SMSQueue.New() : (QueueBase)QueueBase.New(model.Id);
            }
            else if (model.IsChatQueue)
            {
                return model.Id == Guid.Empty ? (QueueBase)ChatQueue.New() : (QueueBase)QueueBase.New(model.Id);
            }
            else if (model.IsOpenMediaQueue)
            {
                return model.Id == Guid.Empty ? (QueueBase)OpenMediaQueue.New() : (QueueBase)QueueBase.New(model.Id);
            }
            else throw new ArgumentException("Could not resolve queue type!");
        }

        /// <summary>
        /// The group parameter is overwritten. The new group is keyed by model.Id unless it is
        /// Guid.Empty or its string form fails IsCleanInput, in which case New() assigns the key.
        /// </summary>
        private QueueGroup CreateQueueGroupByType(QueueGroupModel model, QueueGroup group)
        {
            group = (model.Id == Guid.Empty) || !model.Id.ToString().IsCleanInput() ? QueueGroup.New() : QueueGroup.New(model.Id);
            return group;
        }

        /// <summary>
        /// Saves each of the in-queue routing, agent and media workflows that is present and has a
        /// non-empty ID, calling MarkModifiedLast on it before Save.
        /// </summary>
        private void SaveRoutingWorkflows(QueueBase queue)
        {
            if (queue.InqueueRoutingWorkflowEntity != null && queue.InqueueRoutingWorkflowEntity.ID != Guid.Empty)
            {
                queue.InqueueRoutingWorkflowEntity.MarkModifiedLast();
                queue.InqueueRoutingWorkflowEntity.Save();
            }

            if (queue.AgentWorkflow != null && queue.AgentWorkflow.ID != Guid.Empty)
            {
                queue.AgentWorkflow.MarkModifiedLast();
                queue.AgentWorkflow.Save();
            }
            if (queue.MediaWorkflow != null && queue.MediaWorkflow.ID != Guid.Empty)
            {
                queue.MediaWorkflow.MarkModifiedLast();
                queue.MediaWorkflow.Save();
            }
        }

        /// <summary>
        /// Builds the queue list for GetQueue. Queues outside the caller's allowed list are dropped
        /// for callers lacking the may-see-all flag or a supervisor license. Every queue must also
        /// pass CheckDeviceAccess for the caller, and an optional search term filters by name,
        /// reporting value and dialable. Each remaining queue is mapped to a model with a self
        /// link.
        /// </summary>
        private ResourceCollection GetQueueHelper()
        {
            ODataQueryOptions options = null;
            var caller = GetCallingEmployee();
            List<Guid> allowedQueues;
            // Same rule as in GetQueueGroup: the allowed list stays empty when there is no calling
            // employee, or when Reporting, LastName and FirstName all equal the service values.
            // Otherwise it holds the Ids of the queues returned for the caller.
            if (caller != null && (caller.Reporting != mServiceReportingId || caller.LastName != mServiceName || caller.FirstName != mServiceName))
            {
                allowedQueues = mConfiguration.GetQueuesForEmployee(caller.ID).Select(q => q.Id).ToList();
            }
            else allowedQueues = new List<Guid>();

            var response = ODataMyCollection<QueueModel>(
                    odata =>
                    {
                        options = odata;
                        var search = odata.SearchQuery();
                        return new QueueCollection().Load().OfType<QueueBase>().ToList().Where(item =>
                        {
                            // With no calling employee this membership test is skipped, and only
                            // device access and search apply.
                            if (!allowedQueues.Contains(item.ID) && caller != null)
                            {
                                if (!caller.IsMaySeeAllQueuesEnabled || caller.SupervisorLicense == EmployeeSupervisorLicenseType.None)
                                    return false;
                            }

                            // This overload is given the caller explicitly, so the device check
                            // runs even when caller is null.
                            if (!CheckDeviceAccess(caller, item))
                                return false;

                            if (search != null)
                            {
                                //Evaluate each property of the model. This filtering is necessary prior to the Queryable selection otherwise we end up with a complex SQL
                                //statement that doesnt' translate that effectively with many of the Collection filtering options
                                var queue = $"{item.Name} {item.Reporting} {item.Dialable}";

                                // Plus signs in the search clause are read as spaces, so
                                // "sales+east" matches a queue named "Sales" with reporting value
                                // "East".
                                return queue.ToLowerInvariant().Contains(search.SearchClause.ToLowerInvariant().Replace("+", " "));
                            }

                            return true;
                        }).Select(item =>
                        {
                            // Links are added per item inside the query, so each model in the
                            // response already carries its GetQueueById self link.
                            var model = item.ToModel();

                            AddLinks(Request, model);

                            return model;
                        }).ToList();
                    });

            var select = options.SelectExpand;

            return response;
        }

        #endregion Helpers
    }
}
