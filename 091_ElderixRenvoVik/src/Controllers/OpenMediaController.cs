/*
 * Exposes a REST surface for generic open media interactions: it lists live ones, submits new ones
 * to a routing service over HTTP, reads one by id, completes or reroutes one, and lists open-media
 * queues. Reads draw on the real-time statistics service, which keeps conversations in three
 * collections (queued, ACD and IVR). Each kind is mapped to one common response model, which then
 * gets a self link. When the enterprise uses site-based security, each conversation read and
 * update first resolves the caller's site's open media server and hides conversations owned by
 * other servers. Posting validates and rewrites the request in place before serialising it for the
 * router.
 */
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
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Models.OpenMedia;
using Elderix.RenvoVik.Services;
using Newtonsoft.Json;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using ActionType = Elderix.DralelioConfig.Models.OpenMedia.ActionType;
using ConversationState = Elderix.RenvoVik.Models.ConversationState;

namespace Elderix.RenvoVik.Controllers
{
    [Authorize]
    [RoutePrefix("api/v1/openmedia")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [OpenApiTag("OpenMedia", Description = "A generic media type that can be used by third party systems integrators to route individual items not known natively to the contact center. " +
        "This generic media item could be used to route 'tasks' from a CRM system, video interactions from a kiosk, social media integrations, and much more. <br /> " +
        "A systems integrator will build middleware that will POST open media interactions to the contact center. " +
        "The contact center will then route these items to agents based on standard routing rules and workflows. <br /> " +
        "When an agent accepts the interaction a uri is launched from the agent desktop. " +
        "This agents workstation must understand how to deal with this uri. For example if it is a web page then this page will render in the agents browser. " +
        "If it is a link to a word document and / or executable then the item will be attempted to be launched. <br />" +
        "All of these calls require authentication. See <a href=\"http://localhost/RenvoVik/help/auth\">Authentication</a> for details on obtaining a token")]
    public class OpenMediaController : BaseConfigApiController
    {
        private readonly IHttpClientService mHttpClient;
        private readonly IStatistics mStatistics;
        private readonly IConversationControl mConversationControl;
        private readonly IRouteService mRouteService;
        private readonly IMessageIndexController mMessageIndexController;
        private readonly IObservableEntityCache mEntityCache;
        /// <summary>
        /// Read once in the constructor from the enterprise's UseSiteBasedSecurity. When true,
        /// conversation lookups are scoped to the open media server of the caller's site, and
        /// tenant validation also checks that the caller belongs to the site.
        /// </summary>
        private readonly bool mIsMultiTenant;

        public OpenMediaController(IStatistics statistics, IConfiguration configuration, ISecurity securityService, IObservableEntityCache entityCache,
            IHttpClientService httpClient, IConversationControl conversationControl, IRouteService routeService, IMessageIndexController messageIndexController)
            : base(configuration, securityService, entityCache)
        {
            mHttpClient = httpClient;
            mStatistics = statistics;
            mConversationControl = conversationControl;
            mRouteService = routeService;
            mMessageIndexController = messageIndexController;
            mEntityCache = entityCache;

            // A failure to read the enterprise setting is logged and rethrown, so the controller
            // cannot be built without it.
            try
            {
                mIsMultiTenant = this.EntityCache.GetDevice<Enterprise>().UseSiteBasedSecurity;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        /// <summary>
        /// Gathers open media conversations from the queued, ACD and IVR statistics collections.
        /// Each item is mapped through the matching ToModel overload and given a self link before
        /// the OData collection helper shapes the result.
        /// </summary>
        [Route("", Name = "GetOpenMedia")]
        [ResponseType(typeof(ResourceCollection<OpenMediaConversationModel>))]
        public IHttpActionResult GetOpenMedia()
        {
            try
            {
                var caller = this.GetCallingEmployee();

                var collection = this.ODataMyCollection(odata =>
                {
                    MediaServerBase openMediaServer = null;
                    // Outside multi-tenant mode openMediaServer stays null, and the
                    // `openMediaServer == null ||` clause in each filter then lets conversations
                    // from every open media server through.
                    if (mIsMultiTenant)
                    {
                        openMediaServer = EntityCache.GetDevice<MediaServerBase>(m => m.SiteRefId == caller.SiteRefId && m.MediaServerType == NodeTypes.OpenMedia);
                        // A tenant with no open media server gets an empty list, not an error.
                        if (openMediaServer == null)
                            return new List<OpenMediaConversationModel>();
                    }

                    var queued = mStatistics.GetQueuedConversations().Where(c => c.MediaServerType == NodeTypes.OpenMedia &&
                        (openMediaServer == null || c.MediaServerId == openMediaServer.ID)).Select(item =>
                    {
                        var model = ToModel(item);
                        AddLinks(this.Request, model);
                        return model;
                    });

                    var conversations = mStatistics.GetAcdConversations().Where(c => c.MediaServerType == NodeTypes.OpenMedia &&
                        (openMediaServer == null || c.MediaServerId == openMediaServer.ID)).Select(item =>
                    {
                        var model = ToModel(item);
                        AddLinks(this.Request, model);
                        return model;
                    });

                    var ivrConversations = mStatistics.GetIvrConversations().Where(c => c.MediaServerType == NodeTypes.OpenMedia &&
                        (openMediaServer == null || c.MediaServerId == openMediaServer.ID)).Select(item =>
                    {
                        var model = ToModel(item);
                        AddLinks(this.Request, model);
                        return model;
                    });

                    // The three sequences are deferred LINQ queries, so mapping and link building
                    // run only when the collection helper enumerates the combined result.
                    return queued.Union(conversations).Union(ivrConversations);
                });

                return Ok(collection);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

		/// <summary>
		/// Validates and normalises the body, posts it as JSON to the routing service and answers
		/// 201 Created for a 200 or 202 from the router. The returned model carries only the id and
		/// the current time. A 400 from the router becomes a BadRequest, and any other status
		/// throws and ends as a 500.
		/// </summary>
		[Route("", Name = "PostOpenMedia")]
		[ResponseType(typeof(OpenMediaConversationModel))]
		public async Task<IHttpActionResult> PostOpenMedia([FromBody]OpenMediaRequestModel body)
		{
            try
            {
                // Must run before the payload is built: it replaces Tenant and Queue with resolved
                // IDs and fills an empty Id, and all three values are sent below.
                ValidateRequestAndSetDefaults(body);

                // uri to contact center routing service:
                var siteConfig = EntityCache.GetDevice<Enterprise>(e => e != null);
                // The router host is the enterprise's configured server address.
                var siteId = siteConfig.ServerIPAddress;
                var url = $"http://{siteId}:5029/api/v1/routing";

                var extData = new List<KeyValuePair<string, string>>();

                // construct a query to start the load balanced workflow
                dynamic queryParams = new ExpandoObject();
                queryParams.mediaType = "OpenMedia";
                queryParams.conversationId = body.Id;
                queryParams.siteId = body.Tenant;
                queryParams.To = body.To;
                queryParams.From = body.From;
                queryParams.Subject = body.Subject;
                // queueId is added only when a queue was given, so the JSON omits it otherwise.
                // The same value is also passed in the variable data under
                // OpenMediaDestinationQueue.
                if (!String.IsNullOrEmpty(body.Queue))
                {
                    queryParams.queueId = body.Queue;
                    extData.Add(new KeyValuePair<string, string>("OpenMediaDestinationQueue", queryParams.queueId));
                }

                if (body.PreviewUrl != null)
                    extData.Add(new KeyValuePair<string, string>("PreviewUrl", body.PreviewUrl));
                if (body.TargetUri != null)
                    extData.Add(new KeyValuePair<string, string>("TargetUri", body.TargetUri));
                if (body.HistoryUrl != null)
                    extData.Add(new KeyValuePair<string, string>("HistoryUrl", body.HistoryUrl));

                // Unlike the optional URLs, TargetUriEmbedded is always sent, as its ToString
                // form.
                extData.Add(new KeyValuePair<string, string>("TargetUriEmbedded", body.TargetUriEmbedded.ToString()));

                // Caller variables are appended after the fixed keys. A list of pairs keeps every
                // entry, so a caller key equal to a fixed key is sent twice.
                if (body.VariableData != null)
                    extData.AddRange(body.VariableData.Select(item => new KeyValuePair<string, string>(item.Key, item.Value)));

                // Json.NET writes each KeyValuePair as an object with Key and Value properties, so
                // variableData goes out as an array of such objects.
                queryParams.variableData = extData.AsEnumerable();

                string jsonString = JsonConvert.SerializeObject(queryParams);
                StringContent content = new StringContent(jsonString, Encoding.UTF8, "application/json");

                var msg = new HttpRequestMessage(HttpMethod.Post, url)
                {
                    Content = content
                };

                var response = await mHttpClient.SendAsync(msg, new Uri(url));

                // Both 200 and 202 count as accepted by the router.
                if (response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.Accepted)
                {
                    Logger.Log(this, Level.INFO, "Posted Open Media interaction:{0} to router",
                        body.Id);
                }
                else if (response.StatusCode == HttpStatusCode.BadRequest)
                {
                    Logger.Log(this, Level.WARNING,
                        "Posted Open Media interaction:{0} to router and received a bad request. Please check input params",
                        body.Id);
                    // A 400 from the router is reported to the client as a BadRequest.
                    return BadRequest("Please validate that all the input variables specified match system variables in your routing configuration");
                }
                else
                {
                    // This exception is caught by the general handler below and becomes a 500 that
                    // carries the router's status and reason phrase.
                    throw new ApplicationException(string.Format(
                        "Failed to post Open Media interaction:{0} to router HttpStatusCode:{1} ResponsePhrase:{2}",
                        body.Id, response.StatusCode, response.ReasonPhrase));
                }

                // The Location header points at GetOpenMediaById for the posted, possibly
                // generated, id.
                var route = mRouteService.GetRoute(this, "GetOpenMediaById", new { id = body.Id });
                var model = new OpenMediaConversationModel
                {
                    Id = body.Id,
                    TimeOfferedToSystem = DateTimeOffset.Now
                };
                AddLinks(this.Request, model);
				return Created(route, model);
			}
            catch (ArgumentException e)
            {
                Logger.Log(this, e);
                return BadRequest(e.Message);
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return new ValidationFailedResult(this.Request, e.Message);
            }
            catch (Exception e)
			{
				Logger.Log(this, e);
				return InternalServerError(e);
			}
		}

        /// <summary>
        /// Finds the conversation in any of the three statistics collections and maps it by its
        /// runtime type. In multi-tenant mode a conversation owned by another open media server
        /// returns 404, the same as a missing one, so callers cannot tell the two cases apart.
        /// </summary>
        [Route("{id}", Name = "GetOpenMediaById")]
        [ResponseType(typeof(OpenMediaConversationModel))]
        public IHttpActionResult GetOpenMediaById(string id)
        {
            try
            {
                var caller = this.GetCallingEmployee();
                var conversation = this.GetOpenMediaConversation(id);

                if (mIsMultiTenant)
                {
                    var openMediaServer = EntityCache.GetDevice<MediaServerBase>(m => m.SiteRefId == caller.SiteRefId && m.MediaServerType == NodeTypes.OpenMedia);
                    if (openMediaServer == null)
                        return NotFound();

                    if (conversation != null && conversation.MediaServerId != openMediaServer.ID)
                    {
                        return NotFound();
                    }
                }

                if (conversation == null)
                {
                    return NotFound();
                }

                OpenMediaConversationModel model = null;
                // The checks pick the ToModel overload for the concrete type. ACD results carry
                // agent fields, queued results carry a queue position, and IVR results carry only
                // state, id and system time.
                if (conversation is AcdConversation)
                {
                    model = ToModel((AcdConversation) conversation);
                }
                else if (conversation is QueuedConversation)
                {
                    model = ToModel((QueuedConversation) conversation);
                }
                else if (conversation is IvrEndpointState)
                {
                    model = ToModel((IvrEndpointState) conversation);
                }
                AddLinks(this.Request, model);
                return Ok(model);
            }
            catch (ArgumentException e)
            {
                Logger.Log(this, e);
                return BadRequest(e.Message);
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return new ValidationFailedResult(this.Request, e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Applies a Complete or Reroute action to a conversation. Any other action value throws
        /// and becomes a validation failure.
        /// </summary>
        [Route("{id}", Name = "PutOpenMediaById")]
        public IHttpActionResult PutOpenMediaById(string id, [FromBody] OpenMediaUpdateRequestModel body)
        {
            try
            {
                var caller = this.GetCallingEmployee();
                // An unresolved caller is recorded as Guid.Empty when the conversation is ended or
                // rerouted.
                var callingEmployeeId = caller != null ? caller.ID : Guid.Empty;

                if (mIsMultiTenant)
                {
                    var openMediaServer = EntityCache.GetDevice<MediaServerBase>(m => m.SiteRefId == caller.SiteRefId && m.MediaServerType == NodeTypes.OpenMedia);
                    if (openMediaServer == null)
                        return NotFound();

                    // This site check rejects only a conversation found on another server. A
                    // conversation not found at all falls through to the action, which reports its
                    // own error.
                    var existing = this.GetOpenMediaConversation(id);
                    if (existing != null && existing.MediaServerId != openMediaServer.ID)
                    {
                        return NotFound();
                    }
                }

                switch (body.Action)
                {
                    case ActionType.Complete:
                    {
                        // Complete checks the queued collection first, then the ACD collection.
                        Conversation conversation = mStatistics.GetQueuedConversation(id);
                        if (conversation != null)
                        {
                            if (conversation.MediaServerType != NodeTypes.OpenMedia)
                                throw new ValidationException("The conversation specified is not an open media conversation");

                            // A queued conversation is ended as completed by agent with the
                            // caller's id. Its message index record is then moved to Removed with
                            // reason OpenMediaCompleted.
                            mConversationControl.End(conversation, callingEmployeeId, string.Empty, 
                                WorkItemCompletedReason.CompletedByAgent);

                            mMessageIndexController.UpdateAsync(new MsgRecord(conversation.ConversationId) {Folder = FolderNames.Removed.ToString(), 
                                FailedRouteReason = FailedRouteReason.OpenMediaCompleted.ToString()});
                        }
                        else
                        {
                            var acdConversation = mStatistics.GetAcdConversations(new [] {id}).FirstOrDefault();
                            if (acdConversation == null)
                                throw new ValidationException("The conversation did not exist in a Queue or ACD state.");

                            if (acdConversation.MediaServerType != NodeTypes.OpenMedia)
                                throw new ValidationException("The conversation specified is not an open media conversation");

                            // An ACD conversation still in the Offered state has not reached an
                            // agent. Like a queued one, it is filed as Removed and ended as
                            // completed by agent.
                            if (acdConversation.ConversationState == jaltaRen.Application.Data.RealTime.Statistics.ConversationState.Offered)
                            {
                                // conversation is not offered to agent yet, so we consider it a failed route attempt
                                mMessageIndexController.UpdateAsync(new MsgRecord(acdConversation.ConversationId)
                                {
                                    Folder = FolderNames.Removed.ToString(),
                                    FailedRouteReason = FailedRouteReason.OpenMediaCompleted.ToString()
                                });

                                mConversationControl.End(acdConversation, callingEmployeeId, string.Empty,
                                    WorkItemCompletedReason.CompletedByAgent);
                            }
                            else
                            {
                                // move it to 'Handled' state since it has been serviced
                                mMessageIndexController.UpdateAsync(new MsgRecord(acdConversation.ConversationId)
                                {
                                    Folder = FolderNames.Handled.ToString()
                                });

                                // A conversation past Offered has been serviced, so it is filed as
                                // Handled and ended with CompleteCaller and no employee id.
                                mConversationControl.End(acdConversation, Guid.Empty, string.Empty,
                                    WorkItemCompletedReason.CompleteCaller);
                            }
                        }

                        }
                        break;
                    case ActionType.Reroute:
                        // Reroute passes the raw id to conversation control and does no media-type
                        // check in this method.
                        mConversationControl.RerouteOpenMedia(id, callingEmployeeId);
                        break;
                    default:
                        throw new ValidationException("Action is invalid");
                }
				return Ok();
			}
			catch (ArgumentException e)
			{
				Logger.Log(this, e);
				return BadRequest(e.Message);
			}
			catch (ValidationException e)
			{
				Logger.Log(this, e);
				return new ValidationFailedResult(this.Request, e.Message);
			}
			catch (Exception e)
			{
				Logger.Log(this, e);
				return InternalServerError(e);
			}
		}

		/// <summary>
		/// Lists open media queues that the caller may access, each with self, state and
		/// conversations links. An optional OData search clause is matched case-insensitively
		/// against "Name Reporting Dialable". For example, a queue named Support with reporting
		/// 4001 and dialable 5001 gives "Support 4001 5001", which the search "port 40" matches
		/// across the name and the reporting number.
		/// </summary>
		[Route("queues", Name = "GetOpenMediaQueues")]
		[ResponseType(typeof(ResourceCollection<OpenMediaQueueModel>))]
		public IHttpActionResult GetOpenMediaQueues()
		{
			try
			{
				var caller = this.GetCallingEmployee();
				var collection = this.ODataMyCollection(odata =>
				{
					var search = odata.SearchQuery();
					var list = EntityCache.GetDevices<QueueBase>(item => item.MediaServerType == NodeTypes.OpenMedia 
						&& CheckDeviceAccess(caller, item) 
						&& (
							search == null || 
							string.Format("{0} {1} {2}", item.Name, item.Reporting, item.Dialable)
							.Contains(search.SearchClause, StringComparison.InvariantCultureIgnoreCase))
					).Select(item =>
					{
						var model = new OpenMediaQueueModel
						{
							Id = item.ID,
							Name = item.Name,
							Reporting = item.Reporting
						};
						AddLinks(this.Request, model);
						return model;
					});
					return list;
				});

				return Ok(collection);
			}
			catch (Microsoft.OData.ODataException ex)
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
        /// Flattens an ACD conversation, including agent details. The agent name is first and last
        /// name joined by one space, so missing parts leave stray spaces.
        /// </summary>
        private static OpenMediaConversationModel ToModel(AcdConversation conversation)
        {
            var data = conversation.ToModel(false);
            return new OpenMediaConversationModel
            {
                AgentId = data.AgentId,
                AgentName = data.AgentFirstName + " " + data.AgentLastName,
                AgentReporting = data.AgentReporting,
                ConversationState = data.ConversationState,
                Id = data.ConversationId,
                QueueId = data.QueueId,
                QueueReporting = data.QueueReporting,
                QueueName = data.QueueName,
                TimeOfferedToQueue = data.TimeOfferedToQueue,
                TimeOfferedToSystem = data.TimeOfferedToSystem,
                TimeOfferedToAgent = data.TimeOfferedToAgent
            };
        }

        /// <summary>
        /// Queued conversations have no agent yet, so only queue fields, times and position in
        /// queue are copied.
        /// </summary>
        private static OpenMediaConversationModel ToModel(QueuedConversation conversation)
        {
            var data = conversation.ToModel(false);
            return new OpenMediaConversationModel
            {
                ConversationState = data.ConversationState,
                Id = data.ConversationId,
                QueueId = data.QueueId,
                QueueReporting = data.QueueReporting,
                QueueName = data.QueueName,
                TimeOfferedToQueue = data.TimeOfferedToQueue,
                TimeOfferedToSystem = data.TimeOfferedToSystem,
                PositionInQueue = data.PositionInQueue
            };
        }

        /// <summary>
        /// IVR endpoints carry only state, id and the time offered to the system.
        /// </summary>
        private static OpenMediaConversationModel ToModel(IvrEndpointState conversation)
        {
            var data = conversation.ToModel();
            return new OpenMediaConversationModel()
            {
                ConversationState = data.ConversationState,
                Id = data.ConversationId,
                TimeOfferedToSystem = data.TimeOfferedToSystem
            };
        }

        /// <summary>
        /// Looks up an id in the queued, then ACD, then IVR collections and returns the first hit,
        /// or null if none match. Only the IVR lookup filters on the open media type; the first two
        /// return a conversation of any media type with that id.
        /// </summary>
        private Conversation GetOpenMediaConversation(string id)
        {
            Conversation conversation = mStatistics.GetQueuedConversation(id);
            if (conversation == null)
            {
                conversation = mStatistics.GetAcdConversations(new[] {id}).FirstOrDefault();
            }
            if (conversation == null)
            {
                conversation = mStatistics.GetIvrConversations().FirstOrDefault(c => c.MediaServerType == NodeTypes.OpenMedia &&
                    c.ConversationId == id);
            }
            return conversation;
        }

        /// <summary>
        /// Adds self, state and conversations links that point at the generic queue routes for the
        /// queue id.
        /// </summary>
        private static void AddLinks(HttpRequestMessage request, OpenMediaQueueModel model)
		{
			var route = UrlRouteManager.GetUrl(request, "GetQueueById", new
			{
				id = model.Id.ToString()
			});
			model.AddLink("self", route);

			var state = UrlRouteManager.GetUrl(request, "GetQueueStateById", new
			{
				id = model.Id.ToString()
			});
			model.AddLink("state", state);

			var conversations = UrlRouteManager.GetUrl(request, "GetQueueConversationsById", new
			{
				id = model.Id.ToString()
			});
			model.AddLink("conversations", conversations);
		}

		/// <summary>
		/// Adds a single self link that resolves through the route service to GetOpenMediaById.
		/// </summary>
		private void AddLinks(HttpRequestMessage request, OpenMediaConversationModel model)
		{
		    var route = mRouteService.GetRoute(this, "GetOpenMediaById", new {id = model.Id});
			model.AddLink("self", route);
		}

		/// <summary>
		/// Normalises a post body in place. Tenant becomes a site ID string, Queue becomes a queue
		/// ID string, and an empty Id is replaced by a new GUID. Any lookup that fails throws
		/// ValidationException, which PostOpenMedia turns into a validation-failed result.
		/// </summary>
		private void ValidateRequestAndSetDefaults(OpenMediaRequestModel value)
		{
			// A null body means model binding produced nothing, so the request is rejected before
			// any field is read.
			if (value == null)
			{
				throw new ValidationException(
					"Request came in as null. This likely means that the request was incorrectly formatted or there is an extra field specified that we do not know about.");
			}

		    // Tenant is resolved in multi-tenant mode even when it is empty, and in single-tenant
		    // mode only when one is given. Matching is fuzzy, by id or name, through
		    // IsFuzzyIdentifierMatch.
		    if (mIsMultiTenant || !String.IsNullOrEmpty(value.Tenant))
		    {
		        // always validate that the site is valid even if we are not in multitenant mode...
                // many things we route will depend on site id being correct downstream    
		        var site = this.EntityCache.GetDevice<Sites>(s => s.IsFuzzyIdentifierMatch(value.Tenant));
		        // In multi-tenant mode the site is discarded unless a caller is resolved and
		        // either the Caller.IsSystem check passes or the caller's SiteRefId equals the
		        // site ID. A discarded site fails validation just like an unknown tenant.
		        if (site != null && mIsMultiTenant)
		        {
		            var caller = this.GetCallingEmployee();
		            if (caller == null || (!Caller.IsSystem && caller.SiteRefId != site.ID))
		                site = null;
		        }
		        if (site == null)
		        {
		            throw new ValidationException("You must specify a tenant that is valid on this system. Please specify the tenantId or the tenant name");
		        }

		        // From here on Tenant holds the site ID string, which the queue lookup below and
		        // the router's siteId both rely on.
		        value.Tenant = site.ID.ToString();
		    }

            if (!String.IsNullOrEmpty(value.Queue))
		    {
		        QueueBase queue = null;
                // With a tenant, the queue must belong to that tenant's open media server. The
                // server is matched by comparing SiteRefId.ToString() with the site ID string
                // written above.
                if (mIsMultiTenant || !string.IsNullOrEmpty(value.Tenant))
		        {
		            var openMediaServer = this.EntityCache.GetDevice<MediaServerBase>(m => m.SiteRefId.ToString() == value.Tenant &&
		                m.MediaServerType == NodeTypes.OpenMedia);
                    // If the tenant has no open media server, this predicate is false for every
                    // queue and the request fails with the invalid queue message.
                    queue = this.EntityCache.GetDevice<QueueBase>(q => openMediaServer != null && q.MediaServerRefId == openMediaServer.ID &&
                        q.IsFuzzyIdentifierMatch(value.Queue) && q.MediaServerType == NodeTypes.OpenMedia);                    
                }
                else
                {
                    // Without a tenant, any open media queue on the system that fuzzy-matches can
                    // be chosen.
                    queue = this.EntityCache.GetDevice<QueueBase>(q => q.IsFuzzyIdentifierMatch(value.Queue) &&
                        q.MediaServerType == NodeTypes.OpenMedia);                    
                }

                if (queue == null)
                {
                    throw new ValidationException("the queue specified is invalid. please specify a valid queueId or unique name or reporting number");
                }

                value.Queue = queue.ID.ToString();
		    }

		    if (String.IsNullOrEmpty(value.Id))
		    {
		        // The "N" format gives 32 hex digits without hyphens, for example
		        // 3f2504e04f8941d39a0c0305e82c3301.
		        value.Id = Guid.NewGuid().ToString("N");
		    }
		}
	}
}
