using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using DirectoryEntryType = Elderix.DralelioConfig.Models.DirectoryEntryType;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Extensions;
using Microsoft.OData;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using Microsoft.AspNet.OData.Query;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Application.Data.RealTime.Commands.DataTransferObjects;
using Elderix.Routing.Workflow.Common.Variable;

namespace Elderix.RenvoVik.Controllers
{
#region QueueController
    /// <summary>
    /// Provides access to queue related information.
    /// This API supports real-time data updates through a websocket channel "queueHub".
    /// </summary>
    /// <example>
    /// The sample code below demonstrates how to connect to the queueHub and receive queue state updates:
    /// <code language="cs">
    /// var connection = new HubConnectionBuilder().WithUrl("{{BaseUri}}queueHub?access_token={{AccessToken}}").WithAutomaticReconnect().Build();
    /// connection.On("WriteQueueState", (state) => {
    ///     Console.WriteLine("Received queue state:" + System.Text.Json.JsonSerializer.Serialize(state));
    /// });
    /// await connection.StartAsync();
    /// var result = await connection.InvokeAsync("SubscribeAllForCaller");
    /// Console.WriteLine("Finished subscribing for all queue states. Wait for payloads from the hub...");
    /// Console.WriteLine("Press any key to exit once finished");
    /// Console.Read();
    /// await connection.StopAsync();
    /// </code>
    /// The sample below requests a sequence of heartbeats for all queue states every 30 seconds.
    /// <code language="cs">
    /// var connection = new HubConnectionBuilder().WithUrl("{{BaseUri}}queueHub?access_token={{AccessToken}}").WithAutomaticReconnect().Build();
    /// connection.On("WriteQueueState", (state) => {
    ///     Console.WriteLine("Received queue heartbeat:" + System.Text.Json.JsonSerializer.Serialize(state));
    /// });
    /// await connection.StartAsync();
    /// var result = await connection.InvokeAsync("RequestHeartbeatForAll", 30000);
    /// Console.WriteLine("Finished requesting queue state heartbeats. Wait for payloads from the hub...");
    /// Console.WriteLine("Press any key to exit once finished");
    /// Console.Read();
    /// await connection.StopAsync();
    /// </code>
    /// The sample below requests queue heartbeats for a specific set of queues every 30 seconds and stops after a 20 minute period.
    /// <code language="cs">
    /// string[] queueIds = new string[] { "943a14ce-4390-4677-9d5c-c08f27bf91e2", "eccd151c-41f0-4eff-b110-c3ec9cc036c6" };
    /// int interval = 30000;
    /// int duration = 20 * 60 * 1000;
    /// var connection = new HubConnectionBuilder().WithUrl("{{BaseUri}}queueHub?access_token={{AccessToken}}").WithAutomaticReconnect().Build();
    /// connection.On("WriteQueueState", (state) => {
    ///     Console.WriteLine("Received queue heartbeat:" + System.Text.Json.JsonSerializer.Serialize(state));
    /// });
    /// await connection.StartAsync();
    /// var result = await connection.InvokeAsync("RequestHeartbeat", queueIds, interval, duration);
    /// Console.WriteLine("Finished requesting queue state heartbeats for queueIds "  + System.Text.Json.JsonSerializer.Serialize(queueIds) + ". Wait for payloads from the hub...");
    /// Console.WriteLine("Press any key to exit once finished");
    /// Console.Read();
    /// await connection.StopAsync();
    /// </code>
    /// The sample below requests queue state changes on all queues for a maximum period of 1 hour.
    /// <code language="cs">
    /// int duration = 60 * 60 * 1000;
    /// var connection = new HubConnectionBuilder().WithUrl("{{BaseUri}}queueHub?access_token={{AccessToken}}").WithAutomaticReconnect().Build();
    /// connection.On("WriteQueueState", (state) => {
    ///     Console.WriteLine("Received queue heartbeat:" + System.Text.Json.JsonSerializer.Serialize(state));
    /// });
    /// await connection.StartAsync();
    /// var result = await connection.InvokeAsync("Subscribe", queueIds, duration);
    /// Console.WriteLine("Finished subscribing for queue state changes for all queues...");
    /// Console.WriteLine("Press any key to exit once finished");
    /// Console.Read();
    /// await connection.StopAsync();
    /// </code>
    /// The sample below requests queue state changes on all queues until you unsubscribe.
    /// <code language="cs">
    /// var connection = new HubConnectionBuilder().WithUrl("{{BaseUri}}queueHub?access_token={{AccessToken}}").WithAutomaticReconnect().Build();
    /// connection.On("WriteQueueState", (state) => {
    ///     Console.WriteLine("Received queue heartbeat:" + System.Text.Json.JsonSerializer.Serialize(state));
    /// });
    /// await connection.StartAsync();
    /// var result = await connection.InvokeAsync("SubscribeForCaller");
    /// Console.WriteLine("Finished subscribing for queue state changes for all queues...");
    /// Console.WriteLine("Press any key to exit once finished");
    /// Console.Read();
    /// await connection.StopAsync();
    /// </code>
    /// </example>
    [Authorize]
    [RoutePrefix("api/v1/queues")]
    [OpenApiTag("Queue", Description = "Provides access to queue related information. This API supports real-time data updates through the SignalR hub \"queueHub\".")]
    public class QueueController : BaseConfigApiController
    {
        #region Enums / Constants / Fields
        private readonly IStatistics mStatistics;
        private readonly IConfiguration mConfiguration;
        private readonly IConversationControl mConversationControl;
        private readonly ISearchService mSearchService;
        private readonly IMessageIndexController mMessageIndexController;
        private readonly IVoiceIndexController mVoiceIndexController;
        private readonly IContactIndexController mContactIndexController;
        private readonly ISearch mSearch;
        #endregion

        #region Constructors
        public QueueController(
            IStatistics statistics,
            IConfiguration configuration,
            IConversationControl conversationControl,
            ISecurity security,
            IObservableEntityCache entityCache,
            ISearchService searchService,
            IMessageIndexController messageIndexController,
            IVoiceIndexController voiceIndexController,
            IContactIndexController contactIndexController,
            ISearch search
        ) : base(configuration, security, entityCache)
        {
            this.mStatistics = statistics;
            this.mConfiguration = configuration;
            this.mConversationControl = conversationControl;
            this.mSearchService = searchService;
            this.mMessageIndexController = messageIndexController;
            this.mVoiceIndexController = voiceIndexController;
            this.mContactIndexController = contactIndexController;
            this.mSearch = search;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gets all queue entities in the system
        /// </summary>
        /// <returns>All queue resources in the system</returns>
        /// <remarks>
        /// The search filter is case insensitive, matches for queues with a name, directory number, or reporting attribute that contains the search term specified.
        /// For example, specifying Query=ABC will match a queue whose name is "xxABCxx" or whose directory number is "123ABCxxxx", or whose reporting attribute is "xxxABCxxx".
        /// .
        /// $orderby supports a pseudo field "Relevance" which orders from most relevant match to the least. Since relevance is a calculated value based on recency of calls and
        /// other performance factors, the sort result will not guarantee a consistent sort order even if executed in rapid succession. Please note, if "Relevance" is specified as orderby field,
        /// if no $filter Search query is specified, an internal default will be specified to use a 6 month history for the query navigation/paging size.
        /// .
        /// $filter expression navigation must be used in conjunction with $orderby; only 1 query/page of up to the maximum page size (currently set to {{MaximumSearchPageSize}} objects per query) is available to ensure search performance.
        /// It is not recommended to disable the search limit currently ({{EnableSearchLimit}}) unless subsequent queries afterwards do not depend on consistency of results returned due to new entities potentially being created/updated since the first query.
        /// .
        /// $filter expression navigation supports recency limit constraints for relevancy searched documents when using the Search Query (SignalR clients should consider setting "XQuery-SessionId" property to track queued conversation lifecycle.
        /// Constraints can be applied using a token substitution (only on conversation field within IConversation) for search clauses containing the folder "inqueue" or "active" as {{the RecencySearchTokenName value}}:(value in number of months).
        /// e.g. search clause "activeid:*;folder:active;{{RecencySearchTokenName}}:12" will search for the last 12 months of active calls, whilst removing any modifications to the result documents not updated in the last 12 months.
        /// </remarks>
        [Route("", Name = "GetQueue")]
        [ResponseType(typeof(ResourceCollection<QueueModel>))]
        public IHttpActionResult GetQueue()
        {
            ODataQueryOptions options = null;

            try
            {
                // Get caller and filter list based on caller's permissions
                var caller = GetCallingEmployee();

                List<Guid> allowedQueues;
                if (caller != null && (caller.Reporting != mServiceReportingId || caller.LastName != mServiceName || caller.FirstName != mServiceName))
                {
                    // if the caller is not the service employee - get the full set of queues from the db for the caller
                    allowedQueues = mConfiguration.GetQueuesForEmployee(caller.ID).Select(q => q.ID).ToList();
                }
                else
                {
                    allowedQueues = new List<Guid>();
                }

                var collection = this.ODataMyCollection<QueueModel>(odata =>
                {
                    options = odata;
                    var search = odata.SearchQuery();

                    return EntityCache.GetDevices<QueueBase>(item =>
                    {
                        if (allowedQueues.Contains(item.ID) == false)
                        {
                            if (caller != null)
                            {
                                if ((!caller.IsMaySeeAllQueuesEnabled && caller.SupervisorLicense != EmployeeSupervisorLicenseType.None)
                                    || (caller.SupervisorLicense == EmployeeSupervisorLicenseType.None))
                                {
                                    return false;
                                }
                            }
                        }

                        if (!CheckDeviceAccess(caller, item))
                        {
                            return false;
                        }

                        return search == null || string.Format("{0} {1} {2}", item.Name, item.Reporting, item.Dialable).Contains(search.SearchClause.Replace("+", " "), StringComparison.InvariantCultureIgnoreCase);
                    }).Select(item =>
                    {
                        var model = item.ToModel(EntityCache);
                        AddLinks(Request, model);
                        ExpandLinks(odata, model, item);
                        return model;
                    });
                });

                return Ok(collection);
            }
            catch (ODataException e)
            {
                Logger.Log(this, e);
                return BadRequest(e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Creates a new queue based on the specified queue instance.
        /// </summary>
        /// <param name="value">A non-null queue instance to create.</param>
        /// <returns>Created queue resource representing the instance in the system.</returns>
        [Route("", Name = "PostQueue")]
        [ResponseType(typeof(QueueModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> PostQueue([FromBody] QueueModel value)
        {
            try
            {
                var access = CheckAccess("uuid://OPERATION/devicechangemanagment", new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters { Create = true });
                if (!access)
                {
                    return Unauthorized();
                }

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                var match = EntityCache.GetDevice<QueueBase>(value.Id);
                if (match != null)
                {
                    return BadRequest(string.Format("The id {0} already exists in the database. Specify a unique id or use a PUT to update this resource", value.Id));
                }

                await Task.FromResult(0);
                return InternalServerError(new NotImplementedException());
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return new ValidationFailedResult(Request, e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Gets all queue states in the system
        /// </summary>
        /// <returns>All state representations for the queue resources in the system</returns>
        /// <remarks>
        /// The search filter is case insensitive, matches for queues with a queue name, directory number, or a reporting attribute that contains the search term specified.
        /// For example, specifying Query=ABC will match a queue whose name is "xxABCxx" or whose directory number is "123ABCxxxx", or whose reporting attribute is "xxABCx".
        /// The search query also supports one or more queue ids that contain GUID strings. For multiple queue ids, a pipe "|" operator must be used to separate each queue id in the Query string.
        /// For example, specifying Query=a06047d5-6b59-4116-95a9-b328167dd3ee|de1293b7-6d5a-458e-9757-9e88cdf63ca1 will return the state of queue with those queue ids.
        /// </remarks>
        [Route("state", Name = "GetQueueState")]
        [ResponseType(typeof(ResourceCollection<QueueStateModel>))]
        public IHttpActionResult GetQueueState()
        {
            try
            {
                string[] queueIds = null;
                 // Get caller and filter list based on caller's permissions
                var caller = GetCallingEmployee();

                var collection = this.ODataMyCollection<QueueStateModel>(odata =>
                {
                    var search = odata.SearchQuery();
                    if (search != null && !search.SearchClause.IsNullOrEmpty())
                    {
                        Guid g;
                        if (search.SearchClause.Contains("|") || Guid.TryParse(search.SearchClause, out g))
                        {
                            queueIds = search.SearchClause.Split(new[] { '|' });
                        }
                    }

                    var allowedQueues = caller != null  ? EntityCache.GetDevices<QueueBase>(item => CheckDeviceAccess(caller, item)).ToList().Select(q => q.ID) : new List<Guid>();
                    if (queueIds != null)
                    {
                        allowedQueues = allowedQueues.Where(x => queueIds.Any(y => y.Equals(x.ToString())));
                    }

                    return mStatistics.GetQueueStates(allowedQueues).Where(item => search == null || !queueIds.IsNullOrEmpty() || string.Format("{0} {1}", item.QueueName, item.QueueReporting).Contains(search.SearchClause, StringComparison.InvariantCultureIgnoreCase)).Select(item =>
                    {
                        var model = item.ToModel(EntityCache);
                        AddLinks(Request, model, false);
                        return model;
                    });
                });

                return Ok(collection);
            }
            catch (ODataException e)
            {
                Logger.Log(this, e);
                return BadRequest(e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Resolves the Media Server for the queue with the specified id.
        /// </summary>
        /// <param name="id">Queue id/reporting attribute/directory number</param>
        /// <returns>Redirects to the media server for the queue.</returns>
        [Route("{id}/mediaserver", Name = "GetQueueMediaServer")]
        [ResponseType(typeof(MediaServerModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult GetQueueMediaServer(string id)
        {
            try
            {
                var queueMatch = GetQueueForRequest(id);
                if (queueMatch == null)
                {
                    throw new DeviceNotFoundException("Queue with id " + id);
                }

                var mediaServerMatch = EntityCache.GetDevice<MediaServerBase>(item => item.IsFuzzyIdentifierMatch(queueMatch.MediaServerRefId.ToString()));
                if (mediaServerMatch == null)
                {
                    throw new DeviceNotFoundException("Media Server with id " + queueMatch.MediaServerRefId);
                }

                var model = mediaServerMatch.ToModel(EntityCache);
                model.AddLink("self", UrlRouteManager.GetUrl(Request, "GetQueueMediaServer", new { id = model.Id.ToString() }));
                return Ok(model);
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Provides performance data for each configured queue in the contact center. Each performance record is representative of the last configured period.
        /// The 'ContainsStatisticsDataRecords' property is used indicate whether the performance data is representative of the last period. If it is false,
        /// the performance data contained within that record is of the previous period. Check the 'DataRecordCollectionPeriod' to determine how long the statistical collection period lasts.
        /// </summary>
        /// <returns>Collection containing key/value pairs of queue performance data indexed by queue id</returns>
        [Route("period", Name = "GetQueueByPeriod")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult GetQueueByPeriod()
        {
            var ids = EntityCache.GetDevices<QueueBase>().Select(q => q.ID);
            var ret = new Dictionary<Guid, dynamic>();
            var r = new Random();
            ids.ForEach(i =>
            {
                dynamic expando = new ExpandoObject();
                expando.ServiceLevel = new List<int> { r.Next(18, 40), r.Next(18, 40), r.Next(18, 40), r.Next(18, 40), r.Next(18, 40), r.Next(18, 40) };
                ret.Add(i, expando);
            });

            return Ok(ret);
        }

        /// <summary>
        /// Gets a queue entity in the system identified by a specific id.
        /// </summary>
        /// <param name="id">Queue id/reporting attribute/directory number</param>
        /// <returns>Queue resource matching the specified identification.</returns>
        [Route("{id}", Name = "GetQueueById")]
        [ResponseType(typeof(QueueModel))]
        public IHttpActionResult GetQueueById(string id)
        {
            try
            {
                var match = GetQueueForRequest(id);

                var caller = GetCallingEmployee();
                if (caller != null)
                {
                    if ((!caller.IsMaySeeAllQueuesEnabled && caller.SupervisorLicense != EmployeeSupervisorLicenseType.None)
                        || (caller.SupervisorLicense == EmployeeSupervisorLicenseType.None))
                    {
                        if (!mConfiguration.GetQueuesForEmployee(caller.ID).Any(q => q.ID == match.ID))
                        {
                            Logger.Log(this, Level.Trace, "Caller [{0} - {1}] does not have permission to access queue: [{2}]", Caller.Reporting, Caller.Name, id);
                            return new ForbiddenResult(Request);
                        }
                    }
                }

                var model = match.ToModel(EntityCache);
                model.BusinessSchedule = EntityCache.GetDevice<BusinessSchedule>(delegate(BusinessSchedule b)
                {
                    return b.ID == model.BusinessHoursRefId;
                }).ToModel();
                AddLinks(Request, model);
                var odata = GetODataQueryOptions<AgentGroupModel>(Request);
                ExpandLinks(odata, model, match);

                return Ok(model);
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Updates the queue with the specified identifier.
        /// </summary>
        /// <param name="id">A non-null, existing, reporting identifier</param>
        /// <param name="value">A non-null queue entity to update</param>
        /// <returns>Ok status response</returns>
        [Route("{id}", Name = "PutQueueById")]
        [ResponseType(typeof(QueueModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> PutQueueById(string id, [FromBody] QueueModel value)
        {
            try
            {
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                await Task.FromResult(0);
                return InternalServerError(new NotImplementedException());
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (ValidationException e)
            {
                return new ValidationFailedResult(Request, e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Deletes the queue with the specified id.
        /// </summary>
        /// <param name="id">Queue id/reporting attribute/directory number</param>
        /// <returns>Ok status response</returns>
        [Route("{id}", Name = "DeleteQueueById")]
        public async Task<IHttpActionResult> DeleteQueueById(string id)
        {
            try
            {
                var match = GetQueueForRequest(id, new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters { Delete = true });
                await ConfigurationService.DeleteQueue(match);
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }

            return Ok();
        }

        /// <summary>
        /// Gets the queue members of the queue with the specified identifier.
        /// </summary>
        /// <param name="id">Queue id/reporting attribute/directory number</param>
        /// <returns>Queue member resources matching the queue identifier specified.</returns>
        [Route("{id}/members", Name = "GetQueueMembersById")]
        [ResponseType(typeof(ResourceCollection<QueueMemberModel>))]
        [EnableQuery(AllowedQueryOptions = Microsoft.AspNet.OData.Query.AllowedQueryOptions.Filter | Microsoft.AspNet.OData.Query.AllowedQueryOptions.Expand
                     | Microsoft.AspNet.OData.Query.AllowedQueryOptions.OrderBy | Microsoft.AspNet.OData.Query.AllowedQueryOptions.Top | Microsoft.AspNet.OData.Query.AllowedQueryOptions.Skip
                     | Microsoft.AspNet.OData.Query.AllowedQueryOptions.Count | Microsoft.AspNet.OData.Query.AllowedQueryOptions.Format)]
        public IHttpActionResult GetQueueMembersById(string id)
        {
            try
            {
                var match = GetQueueForRequest(id);

                var caller = GetCallingEmployee();
                if (caller != null)
                {
                    if (caller.SupervisorLicense == EmployeeSupervisorLicenseType.None)
                    {
                        if (!mConfiguration.GetQueuesForEmployee(caller.ID).Any(q => q.ID == match.ID))
                        {
                            return new ForbiddenResult(Request);
                        }
                    }
                }

                var collection = this.ODataMyCollection<QueueMemberModel>(odata =>
                {
                    return GetQueueMembers(match);
                });

                return Ok(collection);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Gets the queue state of the queue with the specified identifier.
        /// </summary>
        /// <param name="id">Queue id/reporting attribute/directory number</param>
        /// <returns>Queue state resources matching the queue identifier specified.</returns>
        [Route("{id}/state", Name = "GetQueueStateById")]
        [ResponseType(typeof(QueueStateModel))]
        public IHttpActionResult GetQueueStateById(string id)
        {
            try
            {
                var match = GetQueueForRequest(id);
                var caller = GetCallingEmployee();

                if (!CheckDeviceAccess(caller, match, null))
                {
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }

                if (caller != null)
                {
                    if ((!caller.IsMaySeeAllQueuesEnabled && caller.SupervisorLicense != EmployeeSupervisorLicenseType.None)
                        || (caller.SupervisorLicense == EmployeeSupervisorLicenseType.None))
                    {
                        if (!mConfiguration.GetQueuesForEmployee(caller.ID).Any(q => q.ID == match.ID))
                        {
                            return new ForbiddenResult(Request);
                        }
                    }
                }

                return Ok(mStatistics.GetQueueState(match.ID).ToModel(EntityCache));
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Gets all conversations anchored at a queue id in the system.
        /// </summary>
        /// <param name="id">Queue id/reporting attribute/directory number</param>
        /// <param name="offset">Offset of queue's timezone relative to search index's configured timezone</param>
        /// <returns>All conversations resources matching the specified queue ID.</returns>
        /// <remarks>
        /// The search term is either the queue ID, reporting identifier, or number (Name) of the queue.
        /// $orderby supports a pseudo field "Relevance" which orders from most relevant match to the least. Since relevance is a calculated value based on recency of calls and
        /// other performance factors, the sort result will not guarantee a consistent sort order even if executed in rapid succession. Please note, if "Relevance" is specified as orderby field,
        /// if no $filter Search query is specified, an internal default will be specified to use a 6 month history for the query navigation/paging size.
        ///
        /// $filter expression navigation must be used in conjunction with $orderby; only 1 query/page of up to the maximum page size (currently set to {{MaximumSearchPageSize}} objects per query) is available to ensure search performance.
        /// It is not recommended to disable the search limit currently ({{EnableSearchLimit}}) unless subsequent queries afterwards do not depend on consistency of results returned due to new entities potentially being created/updated since the first query.
        ///
        /// $filter expression navigation supports recency limit constraints for relevancy searched documents when using the Search Query (SignalR clients should consider setting "XQuery-SessionId" property to track queued conversation lifecycle.
        /// Constraints can be applied using a token substitution (only on conversation field within IConversation) for search clauses containing the folder "inqueue" or "active" as {{the RecencySearchTokenName value}}:(value in number of months).
        /// e.g. search clause "activeid:*;folder:active;{{RecencySearchTokenName}}:12" will search for the last 12 months of active calls, whilst removing any modifications to the result documents not updated in the last 12 months.
        /// </remarks>
        [Route("{id}/conversations", Name = "GetQueueConversationsById")]
        [ResponseType(typeof(ResourceCollection<ConversationModel>))]
        public IHttpActionResult GetQueueConversationsById(string id, [FromUri] int offset = Int32.MinValue)
        {
            try
            {
                var caller = GetCallingEmployee();
                var odata = GetODataQueryOptions<ConversationModel>(Request);
                var search = odata.SearchQuery();
                var searchString = string.Empty;
                if (search != null)
                {
                    searchString = search.SearchClause.Trim();
                }

                int timezoneOffsetFromServerInMinutes = 0;
                TimeSpan searchIndexTimezoneOffset = new TimeSpan();
                List<ConversationModel> conversations = new List<ConversationModel>();
                if (caller != null && searchString != String.Empty)
                {
                    if (offset == Int32.MinValue)
                    {
                        searchIndexTimezoneOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow);
                        timezoneOffsetFromServerInMinutes = (-(int)searchIndexTimezoneOffset.TotalMinutes);
                    }
                    else
                    {
                        timezoneOffsetFromServerInMinutes = offset;
                    }

                    searchIndexTimezoneOffset = new TimeSpan(0, timezoneOffsetFromServerInMinutes, 0);

                    searchString = mSearchService.EncodeSearchTerm(searchString);
                    searchString += ";folder:inqueue;LastQueueId:" + id;

                    int start = 0;
                    int count = Settings.Default.DefaultSearchPageSize;
                    conversations = mSearchService.IssueSearch(caller, searchString, caller.Language.GetLanguageCode(), searchIndexTimezoneOffset, start, count, odata.OrderBy != null ? odata.OrderBy.RawValue : string.Empty);
                }

                var match = GetQueueForRequest(id);

                if (caller != null)
                {
                    if ((!caller.IsMaySeeAllQueuesEnabled && caller.SupervisorLicense != EmployeeSupervisorLicenseType.None)
                        || (caller.SupervisorLicense == EmployeeSupervisorLicenseType.None))
                    {
                        if (!mConfiguration.GetQueuesForEmployee(caller.ID).Any(q => q.ID == match.ID))
                        {
                            return new ForbiddenResult(Request);
                        }
                    }
                }

                var collection = this.ODataMyCollection<ConversationModel>(odata =>
                {
                    if (searchString == String.Empty)
                    {
                        return mStatistics.GetQueuedConversations(match.ID).Select(item => item.ToModel(false, EntityCache, mMessageIndexController, mVoiceIndexController, new int?(Settings.Default.ActiveVoiceCallMaxMonthsToLookbackOnPeek)));
                    }
                    else
                    {
                        var conversationIds = conversations.Select(c => c.ConversationId).ToList();
                        return mStatistics.GetQueuedConversations(match.ID).Where(c => conversationIds.Contains(c.ConversationId)).Select(item => item.ToModel(false, EntityCache, mMessageIndexController, mVoiceIndexController, new int?(Settings.Default.ActiveVoiceCallMaxMonthsToLookbackOnPeek)));
                    }
                });

                foreach (ConversationModel result in collection.Embedded.items)
                {
                    result.UpdateElasticProperties(mMessageIndexController, mVoiceIndexController);
                }

                return Ok(collection);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Updates the queued conversations within a single queue, including an implicit action for the agent picking or updating the attribute(s) in IConversation.
        /// </summary>
        /// <param name="id">A queue ID / Reporting ID to search / update one or more queued conversations in (queue ID is the fastest search lookup)</param>
        /// <param name="values">A non-null array of queued conversation action request payloads</param>
        /// <returns>Ok status response</returns>
        [Route("{id}/conversation", Name = "PutQueuedConversationsByQueueId")]
        public async Task<IHttpActionResult> PutQueuedConversationsByQueueId(string id, [FromBody] ICollection<ConversationUpdateModel> values)
        {
            try
            {
                if (values.Count > 1)
                {
                    var value = values.First();
                    if (value.ConversationAction == ConversationActionType.Transfer && value.TransferDestinationType == TransferDestinationType.Email)
                    {
                        if (!String.IsNullOrEmpty(value.ActualTransferDestinationType) && (value.ActualTransferDestinationType.Equals(DirectoryEntryType.Dummy.ToString())))
                        {
                            // this is a dummy number i.e. the transfer is to an external
                            if (!string.IsNullOrEmpty(value.MediaType))
                            {
                                string OutboundNbr = string.Empty;
                                string SmsNbr = string.Empty;
                                string ToEmail = string.Empty;

                                var ProviderEmail = string.Empty;

                                if (value.MediaType == MediaType.Email.ToString())
                                {
                                    // this is an outbound email..destination is ToEmail
                                    ToEmail = value.TransferDestination;
                                }
                                else if (value.MediaType == MediaType.Sms.ToString())
                                {
                                    // this is an outbound sms..destination is SmsNbr
                                    SmsNbr = value.TransferDestination;
                                }
                                else if (value.MediaType == MediaType.Chat.ToString())
                                {
                                    // this is a chat..destination is ToEmail
                                    ToEmail = value.TransferDestination;
                                }
                                else if (value.MediaType == MediaType.Voice.ToString())
                                {
                                    // this is an outbound call..destination is OutboundNbr
                                    OutboundNbr = value.TransferDestination;
                                }

                                var enterprise = EntityCache.GetDevice<Enterprise>();

                                var helper = new OmniChannelHelper(value.Id, GetQueueForRequest(id).SiteRefId, ToEmail, OutboundNbr, SmsNbr, ProviderEmail, mSearch, mContactIndexController, enterprise.UseSiteBasedSecurity, enterprise.DisableLdapSearching);
                                helper.CreateElasticsearchContact();
                            }
                        }
                    }
                }

                var tasks = new List<Task<IHttpActionResult>>();
                foreach (var value in values)
                {
                    Thread.Sleep(Settings.Default.DefaultDelayBetweenMultipleOperations);
                    tasks.Add(PutQueuedConversationByQueueIdAndConversationId(id, value.Id, value));
                }
                await Task.WhenAll(tasks);
                return Ok();
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Gets a conversation entity in the system identified by a specific queue and conversation id.
        /// </summary>
        /// <param name="qid">Queue id</param>
        /// <param name="cid">Conversation id</param>
        /// <returns>Conversation resource identified by queue and conversation id.</returns>
        [Route("{qid}/conversations/{cid}", Name = "GetQueueConversationById")]
        [ResponseType(typeof(ConversationModel))]
        public IHttpActionResult GetQueueConversationById(string qid, string cid)
        {
            try
            {
                var caller = GetCallingEmployee();
                var queue = GetQueueForRequest(qid);

                if (caller != null)
                {
                    if ((!caller.IsMaySeeAllQueuesEnabled && caller.SupervisorLicense != EmployeeSupervisorLicenseType.None)
                        || (caller.SupervisorLicense == EmployeeSupervisorLicenseType.None))
                    {
                        if (!mConfiguration.GetQueuesForEmployee(caller.ID).Any(q => q.ID.ToString() == qid))
                        {
                            return new ForbiddenResult(Request);
                        }
                    }
                }

                var match = mStatistics.GetQueuedConversation(cid);

                if (match == null || match.QueueId != queue.ID)
                {
                    return NotFound();
                }

                var conversation = match.ToModel(true, EntityCache, mMessageIndexController, mVoiceIndexController, new int?(Settings.Default.ActiveVoiceCallMaxMonthsToLookbackOnPeek));

                return Ok(conversation);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Updates a queued conversation within a queue, including an implicit action for the agent picking or updating the attribute(s) in IConversation.
        /// </summary>
        /// <param name="id">A queue ID / Reporting ID to search / update a queued conversation in (queue ID is the fastest search lookup)</param>
        /// <param name="conversationId">A queued conversation ID or other generic IMcc.Conversation attribute(s) e.g. "OpenMediaId", "conversationId"</param>
        /// <param name="value">A non-null queued conversation action request payload</param>
        /// <returns>Ok status response</returns>
        [Route("{id}/conversations/{conversationId}", Name = "PutQueuedConversationByQueueIdAndConversationId")]
        public async Task<IHttpActionResult> PutQueuedConversationByQueueIdAndConversationId(string id, string conversationId, [FromBody] ConversationUpdateModel value)
        {
            try
            {
                QueuedConversation conversation;

                //check if the conversation can be found using the queued conversation id
                conversation = mStatistics.GetQueuedConversation(conversationId);

                if(conversation == null)
                {
                    //if we couldn't find the conversation AND the media type was not chat, then check if we can find the conversation using the globalcallid
                    if((value.MediaType != MediaType.Chat.ToString() && Guid.TryParse(conversationId, out var guid)))
                    {
                        Dictionary<string, dynamic> veriableDictionary = mVoiceIndexController.ReadVariables(conversationId);
                        if (veriableDictionary.ContainsKey("oldestglobalcallid"))
                        {
                            var oldestGlobalCallId = veriableDictionary["oldestglobalcallid"].ToString();

                            conversation = mStatistics.GetQueuedConversation(oldestGlobalCallId);
                            if (conversation != null)
                            {
                                conversationId = oldestGlobalCallId;
                            }
                        }
                    }
                    //otherwise, if the media type was not chat, then check if we can find the conversation using the SecondaryGlobalCallId
                    else if ((value.MediaType != MediaType.Chat.ToString() && conversationId.Length > 8))
                    {
                        Dictionary<string, dynamic> veriableDictionary = mVoiceIndexController.ReadVariables(conversationId);
                        if (veriableDictionary.ContainsKey("secondaryglobalcallid"))
                        {
                            var secondaryGlobalCallId = veriableDictionary["secondaryglobalcallid"].ToString();


                            conversation = mStatistics.GetQueuedConversation(secondaryGlobalCallId);
                            if (conversation != null)
                            {
                                conversationId = secondaryGlobalCallId;
                            }
                        }
                    }
                }

                if (conversation == null)
                {
                    Logger.Log(this, Level.Debug, "PutQueuedConversationByQueueIdAndConversationId - Conversation not found [{0}]", conversationId);
                    return NotFound();
                }

                var employeeId = Guid.Parse(Caller.Id);
                if (Caller.IsSystem)
                {
                    employeeId = SystemVariableConstants.WorkflowEmployeeId;
                }
                var employee = EntityCache.GetDevice<Employee>(e => e.IsFuzzyIdentifierMatch(Caller.Id));
                if (employee == null && !Caller.IsSystem)
                {
                    Logger.Log(this, Level.Debug, "PutQueuedConversationByQueueIdAndConversationId - Employee not found [{0}]", employeeId);
                    throw new DeviceNotFoundException(Caller.Id);
                }

                Logger.Log(this, Level.Info, "Updating queued conversation [{0}] with action [{1}] in queue [{2}]", conversationId, value.ConversationAction, id);

                switch (value.ConversationAction)
                {
                    case ConversationActionType.Pick:
                        var checkPickReplyAccess = "uuid://OPERATION/maypickandreplycontacts";
                        if (!CheckAccess(checkPickReplyAccess, new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters(true)))
                        {
                            return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                        }

                        var agent = GetActiveAgentIfAvailable(EntityCache.GetAgentsByEmployeeId(employee.ID).ToList(), conversation.MediaServerType);
                        Guid agentId = Guid.Empty;
                        if (agent != null)
                        {
                            agentId = agent.ID;
                        }
                        if (agentId == Guid.Empty)
                        {
                            Logger.Log(this, Level.Debug, "PutQueuedConversationByQueueIdAndConversationId - No agent ID for media type. Unable to pick. Verify employee [{0}] is enabled for this media type", employeeId);
                            throw new InvalidOperationException(String.Format("No agent ID for media type. Unable to pick. Verify employee [{0}] is enabled for this media type", employeeId));
                        }

                        var groupIds = mConfiguration.GetAgentGroupsForEmployee(employeeId).Select(ag => ag.Id).ToList();
                        if (!EntityCache.GetDevice<QueueBase>(q => q.ID == conversation.QueueId).MemberIds.Any(groupIds.Contains))
                        {
                            return new ForbiddenResult(Request, ErrorReason.AgentGroup.ToString());
                        }

                        // check if this agent is currently in DND state
                        var agentState = mStatistics.GetAgentState(agentId);
                        if (agentState.CurrentState == CurrentState.DoNotDisturb)
                        {
                            // if the agent is in DND state, then reject
                            return new ForbiddenResult(Request, ErrorReason.Dnd.ToString());
                        }

                        if (agentState.CurrentState == CurrentState.OFFLINE
                            || agentState.CurrentState == CurrentState.LoggedOut)
                        {
                            // if the agent is offline, then reject
                            return new ForbiddenResult(Request, ErrorReason.Offline.ToString());
                        }

                        await mConversationControl.Pick(conversation, agentId, employeeId, conversation.MediaSpecificInfo);
                        break;
                    case ConversationActionType.Junk:
                        var checkJunkAccess = "uuid://OPERATION/mayjunkcontacts";
                        if (!CheckAccess(checkJunkAccess, new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters(true)))
                        {
                            return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                        }

                        if (employee != null)
                        {
                            var agents = EntityCache.GetAgentsByEmployeeId(employee.ID).Where(a => a.MediaServerType == conversation.MediaServerType).Select(a => a.ID);
                            agentId = agents.FirstOrDefault();

                            // check if this agent is currently offline
                            agentState = mStatistics.GetAgentState(agentId);

                            if (employee.SupervisorLicense == EmployeeSupervisorLicenseType.None)
                            {
                                if (agentState.CurrentState == CurrentState.OFFLINE
                                    || agentState.CurrentState == CurrentState.LoggedOut)
                                {
                                    // if the agent is offline, then reject
                                    return new ForbiddenResult(Request, ErrorReason.Offline.ToString());
                                }
                            }
                        }

                         await mConversationControl.Junk(conversation, employeeId);
                        break;
                    case ConversationActionType.NoReply:
                        if (employee != null)
                        {
                            var agents = EntityCache.GetAgentsByEmployeeId(employee.ID).Where(a => a.MediaServerType == conversation.MediaServerType).Select(a => a.ID);
                            agentId = agents.FirstOrDefault();

                            // check if this agent is currently offline
                            agentState = mStatistics.GetAgentState(agentId);

                            if (employee.SupervisorLicense == EmployeeSupervisorLicenseType.None)
                            {
                                if (agentState.CurrentState == CurrentState.OFFLINE
                                    || agentState.CurrentState == CurrentState.LoggedOut)
                                {
                                    // if the agent is offline, then reject
                                    return new ForbiddenResult(Request, ErrorReason.Offline.ToString());
                                }
                            }
                        }

                        await mConversationControl.NoReplyNeeded(conversation, employeeId);
                        break;
                    case ConversationActionType.Transfer:
                        var checkTransferAccess = "uuid://OPERATION/maytransfercontacts";
                        if (!CheckAccess(checkTransferAccess, new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters(true)))
                        {
                            return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                        }

                        if (employee != null)
                        {
                            agent = GetActiveAgentIfAvailable(EntityCache.GetAgentsByEmployeeId(employee.ID).ToList(), conversation.MediaServerType);
                            agentId = Guid.Empty;
                            if (agent != null)
                            {
                                agentId = agent.ID;
                            }

                            // check if this agent is currently offline
                            agentState = mStatistics.GetAgentState(agentId);

                            if (employee.SupervisorLicense == EmployeeSupervisorLicenseType.None)
                            {
                                if (agentState.CurrentState == CurrentState.OFFLINE
                                    || agentState.CurrentState == CurrentState.LoggedOut)
                                {
                                    // if the agent is offline, then reject
                                    return new ForbiddenResult(Request, ErrorReason.Offline.ToString());
                                }
                            }
                        }

                        // Check for transfer to self
                        if (value.TransferDestinationType == TransferDestinationType.Queue)
                        {
                            if (conversation.QueueId.ToString() == value.TransferDestination)
                            {
                                return new ForbiddenResult(Request);
                            }
                        }

                        Guid i;
                        var destination = value.TransferDestination;
                        if (!String.IsNullOrEmpty(value.TransferDestination) && !Guid.TryParse(value.TransferDestination, out i)) {
                            if (conversation.MediaServerType == NodeTypes.TES || conversation.MediaServerType == NodeTypes.XmpP) {
                                // we only need to transform the destination number for a voice call
                                destination = FormatPhoneNumberForOutboundCall(value.TransferDestination, conversation.MediaServerId);
                            }
                        }

                        // Get the last caller's IP address - this is passed into the transfer
                        HttpContextWrapper httpContext = null;
                        string lastIpAddress = string.Empty;
                        if(Request.Properties.Keys.Contains("MS_HttpContext"))
                        {
                            httpContext =  Request.Properties["MS_HttpContext"] as HttpContextWrapper;
                        }

                        if(httpContext != null)
                        {
                            lastIpAddress = httpContext.Request.UserHostAddress;
                        }
                        
                        await mConversationControl.Transfer(conversation, employeeId, destination, value.TransferDestinationType, conversation.MediaSpecificInfo, ConversationActionType.Transfer, "", Caller.Name, lastIpAddress);
                        break;
                    case ConversationActionType.End:
                        break;
                    case ConversationActionType.Preview:
                        if (!CheckAccess("uuid://OPERATION/maypickandreplycontacts", new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters(true)))
                        {
                            return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                        }

                        // Send the preview command
                        await mConversationControl.Preview(conversation, employeeId);
                        break;
                    default:
                        Logger.Log(this, Level.Debug, "PutQueuedConversationByQueueIdAndConversationId - Unsupported conversation action [{0}]", value.ConversationAction);
                        return BadRequest();
                }

                return Ok();

            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch(System.TimeoutException e)
            {
                //we got a timeout - set the HTTP response as 'request timeout'
                Logger.Log(this, e);
                return this.RequestTimeout(e.Message);
            }
            catch (ValidationException e)
            {
                //set the HTTP response as 'bad request'
                Logger.Log(this, e);
                return new ValidationFailedResult(Request, e.Message);
            }
            catch(InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Gets the workflow of the queue with the specified id.
        /// </summary>
        /// <param name="id">Queue id/reporting attribute/directory number</param>
        /// <returns>Workflow identified by the provided queue identification</returns>
        [Route("{id}/routing")]
        [ResponseType(typeof(WorkflowModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult GetRoutingWorkflowById(string id)
        {
            var queue = EntityCache.GetDevice<QueueBase>(q => q.IsFuzzyIdentifierMatch(id));
            if (queue == null)
            {
                Logger.Log(this, Level.Debug, "Match was null");
                return InternalServerError();
            }

            if (!CheckDeviceAccess(queue))
            {
                return new ForbiddenResult(Request, ErrorReason.Security.ToString());
            }

            Guid routingGuid = queue.FKInQueueRoutingWorkflow;
            if (routingGuid == Guid.Empty)
            {
                Logger.Log(this, Level.Debug, "Routing guid was empty");
                return InternalServerError();
            }

            var match = EntityCache.GetDevice<Callflow>(routingGuid);
            if (match == null)
            {
                Logger.Log(this, Level.Debug, "Routing match was null");
                return InternalServerError();
            }

            return Ok(match.ToModel());
        }

        /// <summary>
        /// Gets all queue group entities in the system
        /// </summary>
        /// <returns>All queue group resources in the system</returns>
        /// <remarks>
        /// The search filter is case insensitive, matches for queue groups with a name, directory number, or reporting attribute that contains the search term specified.
        /// For example, specifying Query=ABC will match a queue group whose name is "xxABCxx" or whose directory number is "123ABCxxxx", or whose reporting attribute is "xxxABCxxx".
        /// </remarks>
        [Route("groups", Name = "GetQueueGroup")]
        [ResponseType(typeof(ResourceCollection<QueueGroupModel>))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult GetQueueGroup()
        {
            ODataQueryOptions options = null;

            try
            {
                var caller = GetCallingEmployee();

                IEnumerable<QueueBase> allowedQueues;
                if (caller != null && (caller.Reporting != mServiceReportingId || caller.LastName != mServiceName || caller.FirstName != mServiceName))
                {
                    allowedQueues = GetQueueBasesForEmployee(caller.ID);
                }
                else
                {
                    allowedQueues = new List<QueueBase>();
                }

                var collection = this.ODataMyCollection<QueueGroupModel>(odata =>
                {
                    options = odata;
                    var search = odata.SearchQuery();

                    return EntityCache.GetDevices<QueueGroup>(item =>
                    {
                        if (!CheckDeviceAccess(caller, item))
                        {
                            return false;
                        }

                        var memberMatch = allowedQueues.Where(a => item.MemberIds.Any(m => m == a.ID)).ToList();

                        if (caller != null)
                        {
                            if ((!caller.IsMaySeeAllQueuesEnabled && caller.SupervisorLicense != EmployeeSupervisorLicenseType.None)
                                || (caller.SupervisorLicense == EmployeeSupervisorLicenseType.None))
                            {
                                if (memberMatch.Count != item.MemberIds.Count)
                                {
                                    return false;
                                }
                            }
                        }

                        if (memberMatch.Any(q => !CheckDeviceAccess(caller, q)))
                        {
                            return false;
                        }

                        return search == null || string.Format("{0} {1}", item.Name, item.Reporting).Contains(search.SearchClause, StringComparison.InvariantCultureIgnoreCase);
                    }).Select(item =>
                    {
                        var model = item.ToModel(EntityCache);
                        AddLinks(Request, model);
                        return model;
                    }).ToList();
                });

                collection.AddLink("queuegrouptemplate", collection.Links.self.href + "/{id}", true);
                
                return Ok(collection);
            }
            catch (ODataException e)
            {
                Logger.Log(this, e);
                return BadRequest(e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Creates a new queue group based on the specified queue group model.
        /// </summary>
        /// <param name="value">A non-null queue group model instance to create.</param>
        /// <returns>Created queue group resource representing the new instance.</returns>
        [Route("groups", Name = "PostQueueGroup")]
        [ResponseType(typeof(QueueGroupModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> PostQueueGroup([FromBody] QueueGroupModel value)
        {
            try
            {
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters { Create = true }))
                {
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                var match = EntityCache.GetDevice<QueueGroup>(value.Id);
                if (match != null)
                {
                    return BadRequest(string.Format("The id {0} already exists in the database. Specify a unique id or use a PUT to update this resource", value.Id));
                }

                await Task.FromResult(0);
                return InternalServerError(new NotImplementedException());
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return new ValidationFailedResult(Request, e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Gets all queue state group entities in the system
        /// </summary>
        /// <returns>All queue state group resources in the system</returns>
        /// <remarks>
        /// The search filter is case insensitive, matches for queues with a name, directory number, or reporting attribute that contains the search term specified.
        /// For example, specifying Query=ABC will match a queue whose name is "xxABCxx" or whose directory number is "123ABCxxxx", or whose reporting attribute is "xxxABCxxx".
        /// </remarks>
        [Route("groups/states", Name = "GetGroupStates")]
        [ResponseType(typeof(ResourceCollection<QueueStateModel>))]
        public IHttpActionResult GetGroupStates()
        {
            try
            {
                 // Get caller and filter list based on caller's permissions
                var caller = GetCallingEmployee();
                string[] queueIds = null;

                var collection = this.ODataMyCollection<QueueStateModel>(odata =>
                {
                    var search = odata.SearchQuery();
                    if (search != null && !search.SearchClause.IsNullOrEmpty())
                    {
                        Guid g;
                        if (search.SearchClause.Contains("|") || Guid.TryParse(search.SearchClause, out g))
                        {
                            queueIds = search.SearchClause.Split(new[] { '|' });
                        }
                    }

                    var allowedQueueGroups = caller != null ? EntityCache.GetDevices<QueueGroup>(item => CheckDeviceAccess(caller, item)).ToList().Select(q => q.ID) : new List<Guid>();
                    if (queueIds != null)
                    {
                        allowedQueueGroups = allowedQueueGroups.Where(x => queueIds.Any(y => y.Equals(x.ToString())));
                    }

                    return mStatistics.GetQueueGroupStates(allowedQueueGroups).Where(item => search == null || !queueIds.IsNullOrEmpty() || string.Format("{0} {1}", item.QueueGroupName, item.QueueGroupReporting).Contains(search.SearchClause, StringComparison.InvariantCultureIgnoreCase)).Select(item =>
                    {
                        var model = item.ToModel();
                        AddLinks(Request, model, true);
                        return model;
                    });
                });

                return Ok(collection);
            }
            catch (ODataException e)
            {
                Logger.Log(this, e);
                return BadRequest(e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Returns all available queue groups in the system with the period they were created
        /// </summary>
        /// <returns>Collection containing key/value pairs of queue group and period for which that queue group represents</returns>
        [Route("groups/period", Name = "GetGroupPeriod")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult GetGroupPeriod()
        {
            var ids = EntityCache.GetDevices<QueueGroup>().Select(qg => qg.ID);
            var ret = new Dictionary<Guid, dynamic>();
            var r = new Random();
            ids.ForEach(i =>
            {
                dynamic expando = new ExpandoObject();
                expando.ServiceLevel = new List<int> { r.Next(18, 40), r.Next(18, 40), r.Next(18, 40), r.Next(18, 40), r.Next(18, 40), r.Next(18, 40) };
                ret.Add(i, expando);
            });

            return Ok(ret);
        }

        /// <summary>
        /// Gets a queue group entity in the system identified by a specific id.
        /// </summary>
        /// <param name="id">Queue id/reporting attribute/directory number</param>
        /// <returns>Queue group resource matching the specified identification.</returns>
        [Route("groups/{id}", Name = "GetQueueGroupById")]
        [ResponseType(typeof(QueueGroupModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult GetQueueGroupById(string id)
        {
            try
            {
                var match = GetQueueGroupForRequest(id);

                var caller = GetCallingEmployee();

                if (caller != null)
                {
                    if ((!caller.IsMaySeeAllQueuesEnabled && caller.SupervisorLicense != EmployeeSupervisorLicenseType.None)
                        || (caller.SupervisorLicense == EmployeeSupervisorLicenseType.None))
                    {
                        if (!mConfiguration.GetQueuesForEmployee(caller.ID).Any(q => q.ID == match.ID))
                        {
                            Logger.Log(this, Level.Trace, "Caller [{0} - {1}] does not have permission to access queue group: [{2}]", Caller.Reporting, Caller.Name, id);
                            return new ForbiddenResult(Request);
                        }
                    }
                }

                var model = match.ToModel(EntityCache);
                AddLinks(Request, model);
                return Ok(model);
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Updates the queue group with the specified identifier.
        /// </summary>
        /// <param name="id">A non-null, existing, reporting identifier</param>
        /// <param name="value">A non-null queue group entity to update</param>
        /// <returns>Ok status response</returns>
        [Route("groups/{id}", Name = "PutQueueGroupById")]
        [ResponseType(typeof(QueueGroupModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> PutQueueGroupById(string id, [FromBody] QueueGroupModel value)
        {
            try
            {
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                await Task.FromResult(0);
                return InternalServerError(new NotImplementedException());
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return new ValidationFailedResult(Request, e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Deletes the queue group with the specified id.
        /// </summary>
        /// <param name="id">Queue group id/reporting attribute/directory number</param>
        /// <returns>Ok status response</returns>
        [Route("groups/{id}", Name = "DeleteQueueGroupById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> DeleteQueueGroupById(string id)
        {
            try
            {
                var match = GetQueueGroupForRequest(id, new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters { Delete = true });
                await ConfigurationService.DeleteQueueGroup(match);
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }

            return Ok();
        }

        /// <summary>
        /// Gets the queue state of the queue group with the specified identifier.
        /// </summary>
        /// <param name="id">Queue id/reporting attribute/directory number</param>
        /// <returns>Queue group state resources matching the queue group identifier specified.</returns>
        [Route("groups/{id}/state", Name = "GetQueueGroupStateById")]
        [ResponseType(typeof(QueueStateModel))]
        public IHttpActionResult GetQueueGroupStateById(string id)
        {
            try
            {
                var match = GetQueueGroupForRequest(id);
                var state = mStatistics.GetQueueGroupState(match.ID);

                if (state == null)
                {
                    return InternalServerError();
                }

                return Ok(state.ToModel());
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Gets a list of conversation contexts in the system anchored to a specific queue group id
        /// </summary>
        /// <param name="id">Queue id/reporting attribute/directory number</param>
        /// <param name="offset">Offset of queue group's timezone relative to search index's configured timezone</param>
        /// <returns>Collection containing a list of conversation contexts for the queue with the specified queue group id</returns>
        /// <remarks>
        /// The search term is either the queue ID, reporting identifier, or number (Name) of the queue.
        /// $orderby supports a pseudo field "Relevance" which orders from most relevant match to the least. Since relevance is a calculated value based on recency of calls and
        /// other performance factors, the sort result will not guarantee a consistent sort order even if executed in rapid succession. Please note, if "Relevance" is specified as orderby field,
        /// if no $filter Search query is specified, an internal default will be specified to use a 6 month history for the query navigation/paging size.
        ///
        /// $filter expression navigation must be used in conjunction with $orderby; only 1 query/page of up to the maximum page size (currently set to {{MaximumSearchPageSize}} objects per query) is available to ensure search performance.
        /// It is not recommended to disable the search limit currently ({{EnableSearchLimit}}) unless subsequent queries afterwards do not depend on consistency of results returned due to new entities potentially being created/updated since the first query.
        ///
        /// $filter expression navigation supports recency limit constraints for relevancy searched documents when using the Search Query (SignalR clients should consider setting "XQuery-SessionId" property to track queued conversation lifecycle.
        /// Constraints can be applied using a token substitution (only on conversation field within IConversation) for search clauses containing the folder "inqueue" or "active" as {{the RecencySearchTokenName value}}:(value in number of months).
        /// e.g. search clause "activeid:*;folder:active;{{RecencySearchTokenName}}:12" will search for the last 12 months of active calls, whilst removing any modifications to the result documents not updated in the last 12 months.
        /// </remarks>
        [Route("groups/{id}/conversations", Name = "GetQueueGroupConversationsById")]
        [ResponseType(typeof(ResourceCollection<ConversationModel>))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult GetQueueGroupConversationsById(string id, [FromUri]int? offset = null)
        {
            try
            {
                var caller = GetCallingEmployee();
                var match = GetQueueGroupForRequest(id);

                var queues = caller != null && (caller.Reporting != mServiceReportingId || caller.LastName != mServiceName || caller.FirstName != mServiceName)
                    ? GetQueueBasesForEmployee(caller.ID).Where(a => match.MemberIds.Any(m => m == a.ID)).ToList()
                    : new List<QueueBase>();

                if (caller != null)
                {
                    if ((!caller.IsMaySeeAllQueuesEnabled && caller.SupervisorLicense != EmployeeSupervisorLicenseType.None)
                        || (caller.SupervisorLicense == EmployeeSupervisorLicenseType.None))
                    {
                        if (queues.Count != match.MemberIds.Count)
                        {
                            return new ForbiddenResult(Request);
                        }
                    }
                }

                if (queues.Any(q => !CheckDeviceAccess(caller, q)))
                {
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }

                var odata = GetODataQueryOptions<ConversationModel>(Request);
                var search = odata.SearchQuery();
                var searchString = string.Empty;
                if (search != null)
                {
                    searchString = search.SearchClause.Trim();
                }

                var queueIds = match.MemberIds;

                List<ConversationModel> conversations = new List<ConversationModel>();
                if (caller != null && searchString != String.Empty)
                {
                    searchString = mSearchService.EncodeSearchTerm(searchString);
                    searchString += ";folder:inqueue";
                    searchString += ";LastQueueId:" + String.Join(" OR ", queueIds);

                    int start = 0;
                    int count = Settings.Default.DefaultSearchPageSize;
                    conversations = mSearchService.IssueSearch(caller, searchString, caller.Language.GetLanguageCode(), new TimeSpan(0, offset.HasValue ? -offset.Value : 0, 0), start, count, odata.OrderBy != null ? odata.OrderBy.RawValue : string.Empty);
                }

                var collection = this.ODataMyCollection<ConversationModel>(odata =>
                {
                    if (searchString == String.Empty)
                    {
                        return mStatistics.GetQueuedConversations(match.MemberIds).Select(item => item.ToModel(false, EntityCache));
                    }
                    else
                    {
                        var conversationIds = conversations.Select(c => c.ConversationId).ToList();
                        return mStatistics.GetQueuedConversations(match.MemberIds).Where(c => conversationIds.Contains(c.ConversationId)).Select(item => item.ToModel(false, EntityCache, mMessageIndexController, mVoiceIndexController, new int?(Settings.Default.ActiveVoiceCallMaxMonthsToLookbackOnPeek)));
                    }
                });

                foreach (ConversationModel result in collection.Embedded.items)
                {
                    result.UpdateElasticProperties(mMessageIndexController, mVoiceIndexController);
                }

                return Ok(collection);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (ODataException e)
            {
                Logger.Log(this, e);
                return BadRequest(e.Message);
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Gets a queue group client queued conversation entity in the system identified by a specific queue and conversation id.
        /// </summary>
        /// <param name="qid">Queue group id</param>
        /// <param name="cid">Conversation id</param>
        /// <returns>Conversation resource identified by queue and conversation id.</returns>
        [Route("groups/{qid}/conversations/{cid}", Name = "GetQueueGroupConversationByConversationId")]
        [ResponseType(typeof(ConversationModel))]
        public IHttpActionResult GetQueueGroupConversationByConversationId(string qid, string cid)
        {
            try
            {
                var caller = GetCallingEmployee();
                var match = GetQueueGroupForRequest(qid);

                var queueIds = (caller != null && (caller.Reporting != mServiceReportingId || caller.LastName != mServiceName || caller.FirstName != mServiceName))
                    ? GetQueueBasesForEmployee(caller.ID).Where(a => match.MemberIds.Any(m => m == a.ID)).ToList()
                    : new List<QueueBase>();

                if (caller != null)
                {
                    if ((!caller.IsMaySeeAllQueuesEnabled && caller.SupervisorLicense != EmployeeSupervisorLicenseType.None)
                        || (caller.SupervisorLicense == EmployeeSupervisorLicenseType.None))
                    {
                        if (queueIds.Count != match.MemberIds.Count)
                        {
                            return new ForbiddenResult(Request);
                        }
                    }
                }

                if (queueIds.Any(q => !CheckDeviceAccess(caller, q)))
                {
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }

                var queuedConversation = mStatistics.GetQueuedConversation(cid);

                if (queuedConversation == null || !match.MemberIds.Contains(queuedConversation.QueueId))
                {
                    return NotFound();
                }

                var conversation = queuedConversation.ToModel(true, EntityCache, mMessageIndexController, mVoiceIndexController, new int?(Settings.Default.ActiveVoiceCallMaxMonthsToLookbackOnPeek));

                return Ok(conversation);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }
        #endregion

        #region Private methods
        private static void AddLinks(HttpRequestMessage request, QueueModel model)
        {
            var self = UrlRouteManager.GetUrl(request, "GetQueueById", new { id = model.Id.ToString() });
            model.AddLink("self", self);

            var state = UrlRouteManager.GetUrl(request, "GetQueueStateById", new { id = model.Id.ToString() });
            model.AddLink("state", state);

            var conversations = UrlRouteManager.GetUrl(request, "GetQueueConversationsById", new { id = model.Id.ToString() });
            model.AddLink("conversations", conversations);

            var members = UrlRouteManager.GetUrl(request, "GetQueueMembersById", new { id = model.Id.ToString() });
            model.AddLink("members", members);
        }

        private static void AddLinks(HttpRequestMessage request, QueueGroupModel model)
        {
            var self = UrlRouteManager.GetUrl(request, "GetQueueGroupById", new { id = model.Id.ToString() });
            model.AddLink("self", self);

            var state = UrlRouteManager.GetUrl(request, "GetQueueGroupStateById", new { id = model.Id.ToString() });
            model.AddLink("state", state);

            var conversations = UrlRouteManager.GetUrl(request, "GetQueueGroupConversationsById", new { id = model.Id.ToString() });
            model.AddLink("conversations", conversations);
        }

        private static void AddLinks(HttpRequestMessage request, QueueStateModel model, bool isGroup)
        {
            var self = UrlRouteManager.GetUrl(request, "GetQueueStateById", new { id = model.Id.ToString() });
            model.AddLink("self", self);

            var queue = UrlRouteManager.GetUrl(request, !isGroup ? "GetQueueById" : "GetQueueGroupById", new { id = model.Id.ToString() });
            model.AddLink("queue", queue);
        }

        /// <summary>
        /// Performs the expand operation.
        /// </summary>
        /// <param name="options">The options.</param>
        /// <param name="model">The model.</param>
        /// <param name="item">The item.</param>
        private void ExpandLinks(ODataQueryOptions options, QueueModel model, QueueBase item)
        {
            if (options == null || options.SelectExpand == null || options.SelectExpand.RawExpand == null)
            {
                return;
            }

            options.ValidateExpandOptions(null, 2);

            if (options.SelectExpand.RawExpand.Contains("members"))
            {
                var members = GetQueueMembers(item);
                model.AddEmbeddedResource("members", members);
            }
        }

        private IEnumerable<QueueMemberModel> GetQueueMembers(QueueBase item)
        {
            return item.MemberIds.Select(i => EntityCache.GetDevice<QueueMember>(q => q.MemberRefId == i && item.ID == q.QueueRefId)).Where(qm => qm != null).Select(qmm => qmm.ToModel(EntityCache)).ToList();
        }

        /// <summary>
        /// Gets the queue for the specified query string parameter.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="accessRights">The access rights.</param>
        /// <returns>
        /// QueueBase
        /// </returns>
        /// <exception cref="DeviceNotFoundException">id</exception>
        /// <exception cref="InvalidOperationException">Security</exception>
        private QueueBase GetQueueForRequest(string id, jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters accessRights = null)
        {
            var match = EntityCache.GetDevice<QueueBase>(item => item.IsFuzzyIdentifierMatch(id));

            if (match == null)
            {
                throw new DeviceNotFoundException(id);
            }

            if (!CheckDeviceAccess(match, accessRights))
            {
                throw new InvalidOperationException(ErrorReason.Security.ToString());
            }

            return match;
        }

        /// <summary>
        /// Gets the queue group for the specified query string parameter.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="accessRights">The access rights.</param>
        /// <returns>
        /// QueueGroup
        /// </returns>
        /// <exception cref="DeviceNotFoundException">id</exception>
        /// <exception cref="InvalidOperationException">Security</exception>
        private QueueGroup GetQueueGroupForRequest(string id, jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters accessRights = null)
        {
            var match = EntityCache.GetDevice<QueueGroup>(item => item.IsFuzzyIdentifierMatch(id));

            if (match == null)
            {
                throw new DeviceNotFoundException(id);
            }

            if (!CheckDeviceAccess(match, accessRights))
            {
                throw new InvalidOperationException(ErrorReason.Security.ToString());
            }

            return match;
        }

        /// <summary>
        /// Obtain all queues assigned to each agent's agent group
        /// </summary>
        /// <param name="employeeId"></param>
        /// <returns></returns>
        private IEnumerable<QueueBase> GetQueueBasesForEmployee(Guid employeeId)
        {
            var agentGroups = mConfiguration.GetAgentGroupsForEmployee(employeeId);
            var agentGroupIds = agentGroups.Select(ag => ag.Id).ToList();

            List<Guid> queueIds = EntityCache.GetDevices<QueueBase>(queue => queue.MemberIds.Any(agentGroupIds.Contains)).Select(queue => queue.ID).Distinct().ToList();

            return EntityCache.GetDevices<QueueBase>(queue => queueIds.Contains(queue.ID));
        }

        /// <summary>
        /// For chat agents, they may be signedin with multiple open medias (e.g. web chat, fb, twitter, sms) - however, if they are logged in on more than 1 chat agent, we need to return the one they are actively using
        /// </summary>
        /// <param name="agents"></param>
        /// <param name="nodeType"></param>
        /// <returns></returns>
        private Agent GetActiveAgentIfAvailable(List<Agent> agents, NodeTypes nodeType)
        {
            var agentsForMedia = agents.Where(a => a.MediaServerType == nodeType).ToList();
            if (agentsForMedia.Count == 1)
            {
                return agentsForMedia[0];
            }
            else if (agentsForMedia.Count > 1)
            {
                //it is possible for the webchat to login multiple times using the same employee id using different web chat agents e.g. website1 & website2
                //For this scenario, get only the server with a non-offline state
                foreach (var agent in agentsForMedia)
                {
                    var currentState = mStatistics.GetAgentState(agent.ID).CurrentState;
                    if (currentState != CurrentState.OFFLINE && currentState != CurrentState.LoggedOut)
                    {
                        return agent;
                    }
                }
            }

            return null;
        }
        #endregion  
    }
#endregion
}
