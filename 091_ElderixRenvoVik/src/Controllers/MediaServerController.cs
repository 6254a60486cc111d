/*
 * Exposes media server configuration over HTTP: it lists, creates, reads, updates and deletes
 * media server devices held in the entity cache, and returns per-server service level timers. The
 * constructor reads the enterprise's site-based security flag once into mIsMultiTenant, and every
 * action uses it to keep non-system callers on their own site. Create and update both pass the
 * incoming model through AddOrUpdate, which copies the standard, workflow, email, SIP and MCD
 * settings in that order, then call ValidateAndThrow and SaveMediaServer. Lookups by id go through
 * GetMediaServerForRequest, whose DeviceNotFoundException and UnauthorizedAccessException each
 * action turns into 404 and 401.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Microsoft.OData;

using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using MediaServerType = Elderix.DralelioConfig.Models.MediaServerType;

namespace Elderix.RenvoVik.Controllers
{
    [Authorize]
    [RoutePrefix("api/v1/mediaservers")]
    [OpenApiTag("MediaServer", Description = "Provides access to media servers")]
    public class MediaServerController : BaseConfigApiController
    {
        #region Constructor

        /// <summary>
        /// Takes the statistics source for the timers endpoint and passes configuration, security
        /// and cache to the base controller, which supplies EntityCache, Caller and CheckAccess.
        /// </summary>
        public MediaServerController(IConfiguration configuration, IStatistics statistics, ISecurity security, IObservableEntityCache entityCache)
            : base(configuration, security, entityCache)
        {
            mStatistics = statistics;
            // The multi-tenant flag is read once here and kept for the controller's lifetime; a
            // failure to read the enterprise entity is logged and rethrown, so the controller is
            // never built with an unset flag.
            try
            {
                // Passing null as the filter takes the enterprise device from the cache, whose
                // UseSiteBasedSecurity decides whether site isolation applies.
                var ent = EntityCache.GetDevice<Enterprise>(null);
                mIsMultiTenant = ent.UseSiteBasedSecurity;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        #endregion


        #region Public Members

        /// <summary>
        /// Gets all available media servers
        /// </summary>
        [Route("", Name = "GetMediaServer")]
        [ResponseType(typeof(ResourceCollection<MediaServerModel>))]
        public IHttpActionResult GetMediaServer()
        {
            // Returns an OData-shaped collection; an ODataException, such as one from a bad query
            // option, maps to 400 and any other failure to 500.
            try
            {
                //default get for non-system user
                Employee caller = GetCallingEmployee();

                // The lambda builds the full filtered and projected sequence, and
                // ODataMyCollection applies the request's OData options to it.
                var results = this.ODataMyCollection(_odata =>
                {
                    var result = EntityCache.GetDevices<MediaServerBase>().Where(ms =>
                   {
                       // System callers see every server. Other callers never see voice mail
                       // servers and, when site-based security is on, see only servers whose
                       // SiteRefId equals their own employee record's site.
                       if (!Caller.IsSystem)
                       {
                           // Hide Voice Mail server
                           if (ms.MediaServerType == jaltaRen.Lookup.NodeTypes.VoiceMailServer)
                           {
                               return false;
                           }

                           // For MediaServers, set default site filter in multi-tenant environments to caller's site, if caller is not System
                           if (mIsMultiTenant && ms.SiteRefId != caller.SiteRefId)
                           {
                               return false;
                           }
                       }

                       return true;
                   }).Select((item) =>
                   {
                       // Each server is converted to its API model and given a self link that
                       // points at the GetMediaServerById route, the same link AddLinks builds.
                       var model = item.ToModel(EntityCache);
                       string uri = UrlRouteManager.GetUrl(this.Request, "GetMediaServerById", new { id = model.Id.ToString() });
                       model.AddLink("self", uri);
                       return model;
                   });

                    return result;
                    
                });

                return Ok(results);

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
        /// Create a new media server. The id is optional. If supplied, it must be unique.
        /// </summary>
        [Route("", Name = "PostMediaServer")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(MediaServerModel))]
        public async Task<IHttpActionResult> PostMediaServer([FromBody]MediaServerModel value)
        {
            // The caller's create right on the device change operation is checked before the body
            // is examined, so an unauthorised caller gets 403 even when the body is null.
            try
            {
                var accessRights = new RuleParameters();
                accessRights.Create = true;
                if (!this.CheckAccess("uuid://OPERATION/devicechangemanagment", accessRights))
                {
                    return new ForbiddenResult(this.Request, ErrorReason.Security.ToString());
                }

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // Exit if the id already exists in the database; Duplicates are not allowed
                var matchingItem = EntityCache.GetDevice<MediaServerBase>(value.Id);
                if (matchingItem != null)
                {
                    return BadRequest($"The id {value.Id} already exists in the database. Specify a unique id or use a PUT to update this resource");
                }
               
                MediaServerBase server = null;

                // Each supported type is built with the caller's id when one is given, otherwise
                // with a new one. It is filled by AddOrUpdate, and the business-object node type
                // is set afterwards. An unrecognised enum value returns 400.
                switch (value.MediaServerType)
                {
                    case MediaServerType.Mcd: // ICP 3300 Media Server  PBX
                        server = value.Id != Guid.Empty ? ICP3300MediaServer.New(value.Id) : ICP3300MediaServer.New();
                        server = await AddOrUpdate(value, server);
                        //set this separately because it also (misleadingly) has a NodeType property that determines
                        //what kind of device it is. 3300 = 024, 16 = NodeType.ElderixMedia...confusing
                        server.MediaServerType = jaltaRen.Lookup.NodeTypes.ElderixMedia; 
                        break;
                    // The Sip case throws, and the general catch below turns this into a 500
                    // response, not a 400.
                    case MediaServerType.Sip:
                        throw new NotSupportedException();
                    case MediaServerType.Email:   // Email Media Server
                        server = value.Id != Guid.Empty ? (EmailMediaServer)EmailMediaServer.New(value.Id) : EmailMediaServer.New();
                        server = await AddOrUpdate(value, server);
                        server.MediaServerType = jaltaRen.Lookup.NodeTypes.EmailServer; 
                        break;
                    case MediaServerType.Chat:
                        server = value.Id != Guid.Empty ? ChatMediaServer.New(value.Id) : ChatMediaServer.New();
                        server = await AddOrUpdate(value, server);
                        server.MediaServerType = jaltaRen.Lookup.NodeTypes.ChatServer; 
                        break;
                    case MediaServerType.Sms:
                        server = value.Id != Guid.Empty ? SmsMediaServer.New(value.Id) : SmsMediaServer.New();
                        server = await AddOrUpdate(value, server);
                        server.MediaServerType = jaltaRen.Lookup.NodeTypes.SMSServer;
                        break;
                    case MediaServerType.OpenMedia:
                        server = value.Id != Guid.Empty ? jaltaRen.Configuration.BusinessObjects.OpenMediaMediaServer.New(value.Id) : jaltaRen.Configuration.BusinessObjects.OpenMediaMediaServer.New();
                        server = await AddOrUpdate(value, server);
                        server.MediaServerType = jaltaRen.Lookup.NodeTypes.OpenMedia;
                        break;
                    default:
                        return BadRequest($"The media server type {value.MediaServerType} is not supported");
                }

                // Validation runs only after all properties are set; a ValidationException is
                // caught below and returned through ValidationFailedResult without saving.
                server.ValidateAndThrow();

                await ConfigurationService.SaveMediaServer(server);

                // The Location header uses the same GetMediaServerById route as the self links,
                // and the body is the saved server converted back to a model.
                var uri = UrlRouteManager.GetUrl(this.Request, "GetMediaServerById", new { id = (server == null ? string.Empty : server.ID.ToString()) });
                var created = server.ToModel(EntityCache);

                return Created(uri, created);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);

                return new ValidationFailedResult(this.Request, ex.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);

                return Unauthorized();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);

                return InternalServerError(ex);
            }

        }

        /// <summary>
        /// Get a media server by ID
        /// </summary>
        [Route("{id}", Name = "GetMediaServerById")]
        [ResponseType(typeof(MediaServerModel))]
        public IHttpActionResult GetMediaServerById(string id)
        {
            // Fetches with no access rights, so GetMediaServerForRequest only checks that the
            // server exists; the site check below is the only authorisation applied to this read.
            try
            {
                // An unknown id raises DeviceNotFoundException inside the lookup, which the catch
                // below maps to 404.
                var result = GetMediaServerForRequest(id).ToModel(EntityCache);
                string uri = UrlRouteManager.GetUrl(this.Request, "GetMediaServerById", new { id = result.Id.ToString() });
                result.AddLink("self", uri);

                // For MediaServers in multi-tenant environments, check whether caller is authorized for the server's site/tenant
                if (mIsMultiTenant && !Caller.IsSystem && result.SiteRefId != Caller.SiteRefId)
                {
                    var reason = ErrorReason.Security;
                    return new ForbiddenResult(this.Request, reason.ToString());
                }

                return Ok(result);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);

                return Unauthorized();
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, dnfe);

                return NotFound();
            }
            catch (System.Exception ex)
            {
                Logger.Log(this, ex);

                return InternalServerError(ex);
            }


        }

        /// <summary>
        /// Update a media server entity
        /// </summary>
        [Route("{id}", Name = "PutMediaServerById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(MediaServerModel))]
        public async Task<IHttpActionResult> PutMediaServerById(string id, [FromBody]MediaServerModel value)
        {

            // Updates an existing server only; an unknown id gives 404, and there is no fallback
            // to create it.
            try
            {
                // Edit rights and the site match are checked during the lookup, before the null
                // body check, so a caller without rights gets 401 whatever the body holds.
                MediaServerBase server = GetMediaServerForRequest(id, new RuleParameters() { Edit = true });
                
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // Fields left null or empty in the model keep their stored values; Name and
                // AllowAgentPreview are always overwritten, so a partial body clears them.
                server = await AddOrUpdate(value, server);

                server.ValidateAndThrow();

                await ConfigurationService.SaveMediaServer(server);

                var result = server.ToModel(EntityCache);

                return Ok(result);

            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);

                return Unauthorized();
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, dnfe);

                return NotFound();
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);

                return new ValidationFailedResult(this.Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);

                return InternalServerError(ex);
            }

        }

        /// <summary>
        /// Delete a media server with the specific identifier.
        /// </summary>
        [Route("{id}", Name = "DeleteMediaServerById")]
        [HttpDelete]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> DeleteMediaServerById(string id)
        {
            // The lookup enforces delete rights and the site match before anything is removed. Ok
            // is returned only after DeleteMediaServer completes without throwing.
            try
            {
                MediaServerBase server = GetMediaServerForRequest(id, new RuleParameters() { Delete = true });

                await ConfigurationService.DeleteMediaServer(server);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);

                return Unauthorized();
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, dnfe);

                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);

                return InternalServerError(ex);
            }

            return Ok();
        }

        /// <summary>
        /// Gets the media server timers
        /// </summary>
        [Route("times", Name = "GetMediaServerTimes")]
        [ResponseType(typeof(System.Collections.Generic.IDictionary<Guid, DateTime>))]
        public IHttpActionResult GetMediaServerTimes()
        {
            // Non-system callers in a multi-tenant setup get timers filtered by their site id,
            // while everyone else gets the unfiltered map of server id to time.
            try
            {
                // For MediaServer Service Level timer in multi-tenant environments, default to caller's site/tenant as filter, if not System
                if (mIsMultiTenant && !Caller.IsSystem)
                {
                    return Ok(mStatistics.GetMediaServerTimes(Caller.SiteRefId));
                }
                else
                {
                    return Ok(mStatistics.GetMediaServerTimes());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);

                return InternalServerError(ex);
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Adds the same self link that the list and get actions build, so other code can decorate
        /// a media server model in the same way.
        /// </summary>
        public static void AddLinks(HttpRequestMessage request, MediaServerModel model)
        {
            string uri = UrlRouteManager.GetUrl(request, "GetMediaServerById", new { id = model.Id.ToString() });
            model.AddLink("self", uri);
        }

        /// <summary>
        /// Returns indicator of whether agent's assigned telco node is a hot desking telco or traditional
        /// </summary>
        /// <param name="voiceAgent">The agent for which to check media server/telco hot desking indicator</param>
        /// <param name="entityCache">The entity cache to retrieve media server from</param>
        /// <returns>Returns "true" if hot desking telco node is enabled for agent's assigned node/media server; returns false otherwise;</returns>
        public static bool isHotDeskingMediaServer(jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent voiceAgent, IObservableEntityCache entityCache)
        {
            // Defaults to true, so an agent whose server is not found, is not an ICP 3300 server,
            // or whose lookup throws is treated as hot desking.
            bool hotDeskingMediaServer = true;
            
            try
            {
                // Finds the cached server whose ID matches the agent's media server; any exception
                // here, including from GetMediaServer, is logged and swallowed.
                MediaServerBase agentMediaServer = entityCache.GetDevice<MediaServerBase>(
                        m => m.ID == voiceAgent.GetMediaServer().ID);

                if (agentMediaServer != null
                    && agentMediaServer is ICP3300MediaServer)
                {
                    // Only ICP 3300 servers can be traditional, and their HasACDHotDesking flag
                    // decides the result; a false result is logged at debug level with the agent's
                    // dialable number and node name.
                    hotDeskingMediaServer = ((ICP3300MediaServer)(agentMediaServer as MediaServerBase)).HasACDHotDesking;
                    if(!hotDeskingMediaServer)
                    {
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, "isHotDeskingMediaServer - Agent [{0}] is Traditional - Node: [{1}]", voiceAgent.Dialable, agentMediaServer.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return hotDeskingMediaServer;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Resolves a path id to a cached server with IsFuzzyIdentifierMatch, and optionally
        /// enforces rights. Existence is checked first, so an unknown id gives
        /// DeviceNotFoundException even for a caller who has no rights.
        /// </summary>
        private MediaServerBase GetMediaServerForRequest(string id, RuleParameters accessRights = null)
        {
            //try and get the media server with this id
            var item = EntityCache.GetDevice<MediaServerBase>(m => m.IsFuzzyIdentifierMatch(id));

            //If the id does not exist, we have a problem
            if (item == null)
            {
                throw new DeviceNotFoundException(id);
            }

            // With null rights, as from GetMediaServerById, no access or site check happens here;
            // edit and delete pass rights and get both checks.
            if (accessRights != null)
            {
                if (!this.CheckAccess("uuid://OPERATION/devicechangemanagment", accessRights))
                {
                    throw new UnauthorizedAccessException();
                }

                // For MediaServers in multi-tenant environments, check whether caller is authorized for the server's site/tenant
                if (mIsMultiTenant && !Caller.IsSystem && item.SiteRefId != Caller.SiteRefId)
                {
                    throw new UnauthorizedAccessException();
                }
            }

            return item;
        }

        /// <summary>
        /// Works on the passed object and returns it. Each setter leaves the item alone when it
        /// does not implement the matching type or interface, so one sequence serves every server
        /// kind.
        /// </summary>
        private async Task<MediaServerBase> AddOrUpdate(MediaServerModel value, MediaServerBase item)
        {
            // set simple properties
            SetStandardMediaServerProperties(value, item);
            
            // set workflow properties
            await SetWorkflowMediaServerProperties(value, item);

            // set email stuff
            SetEmailMediaServerProperties(value, item);

            // sip stuff
            SetSipMediaServerProperties(value, item);

            // mcd stuff
            SetMcdMediaServerProperties(item);
            
            // On each create and update through this path, MCC servers have their handled service
            // level and handling start time reset to empty strings.
            if (item is MCCMediaServer wrm)
            {
                wrm.MediaHandledServiceLevel = string.Empty;
                wrm.MediaHandlingStartTime = string.Empty;
            }

            return item;
        }

        private static void SetSipMediaServerProperties(MediaServerModel value, MediaServerBase item)
        {
            // Only SIP servers are touched; each nullable model field is copied only when present,
            // so omitted fields keep their stored values.
            if (item is SIPMediaServer sip == false)
            {
                return;
            }

            if (value.IsDirectMediaEnabled.HasValue)
            {
                sip.IsDirectMediaEnabled = value.IsDirectMediaEnabled.Value;
            }

            if (value.ServerType.HasValue)
            {
                sip.ServerType = value.ServerType.Value;
            }

            if (value.CTIServer != null)
            {
                sip.CTIServer = value.CTIServer;
            }
        }

        private void SetEmailMediaServerProperties(MediaServerModel value, MediaServerBase item)
        {
            // Applies only to mail-enabled servers with a non-empty MailServers list; a null or
            // empty list leaves ActiveMailServers unchanged.
            if (item is IMailEnabledMediaServer mailEnabledMediaServer
                && value.MailServers != null
                && value.MailServers.Any())
            {
                // Only the first entry decides the format: if it parses as a Guid, the whole list
                // is stored as given, with no check on the later entries.
                var first = value.MailServers.First();
                if (Guid.TryParse(first, out var result))
                {
                    mailEnabledMediaServer.ActiveMailServers = value.MailServers.ToList();
                    return;
                }

                // Otherwise each entry is matched case-insensitively against an SMTP server's Name
                // or OutgoingServerName and replaced by its ID. Unmatched names are dropped, so
                // ["smtp1", "unknown"] stores only smtp1's id and an all-unmatched list stores an
                // empty list.
                var mailServerRefs = value.MailServers.Select(m =>
                {
                    var node = this.EntityCache.GetDevice<SMTPServer>(s =>
                        s.Name.Equals(m, StringComparison.InvariantCultureIgnoreCase)
                        || s.OutgoingServerName.Equals(m, StringComparison.InvariantCultureIgnoreCase));
                    return (node != null) ? node.ID.ToString() : string.Empty;
                }).Where(s => string.IsNullOrEmpty(s) == false).ToList();
                mailEnabledMediaServer.ActiveMailServers = mailServerRefs;
            }
        }


        /// <summary>
        /// Explicit workflow ids in the model are applied first, so a default workflow is created
        /// only for a direction that is enabled and still has no id after that step.
        /// </summary>
        private async Task SetWorkflowMediaServerProperties(MediaServerModel value, MediaServerBase item)
        {
            //workflow stuff
            if (item is IWorkFlowMediaServer wfServer)
            {
                // Each id is copied only when present, so an update that omits it keeps the stored
                // reference.
                if (value.InboundRoutingWorkflowRefId != null)
                {
                    wfServer.InboundRoutingWorkflowRefID = value.InboundRoutingWorkflowRefId.Value;
                }

                if (value.OutboundRoutingWorkflowRefId != null)
                {
                    wfServer.OutboundRoutingWorkflowRefID = value.OutboundRoutingWorkflowRefId.Value;
                }

                if (value.ResponseRoutingWorkflowRefId != null)
                {
                    wfServer.ResponseRoutingWorkflowRefID = value.ResponseRoutingWorkflowRefId.Value;
                }

                // Workflow creation
                // if workflow routing is enabled and the wf id is not set we need to create a default workflow
                if (value.InboundRoutingEnabled && wfServer.InboundRoutingWorkflowRefID == Guid.Empty)
                {
                    // Creates and saves a new default workflow of the type for this server kind
                    // and links it. Because the created workflow's ID is stored, a later update
                    // with the flag still set does not create another.
                    var wfType = GetInboundWorkflowTypeForMediaServer(value);
                    var inboundWf = await CreateWorkflow(item, wfType);
                    wfServer.InboundRoutingWorkflowRefID = inboundWf.ID;
                }

                if (value.OutboundRoutingEnabled && wfServer.OutboundRoutingWorkflowRefID == Guid.Empty)
                {
                    var wfType = GetOutboundWorkflowTypeForMediaServer(value);
                    var outboundWf = await CreateWorkflow(item, wfType);
                    wfServer.OutboundRoutingWorkflowRefID = outboundWf.ID;
                }

                if (value.ResponseRoutingEnabled && wfServer.ResponseRoutingWorkflowRefID == Guid.Empty)
                {
                    var wfType = GetResponseWorkflowTypeForMediaServer(value);
                    var responseWf = await CreateWorkflow(item, wfType);
                    wfServer.ResponseRoutingWorkflowRefID = responseWf.ID;
                }
            }
        }

        /// <summary>
        /// Name and AllowAgentPreview are always copied. Username, password and address are copied
        /// only when non-empty, and the site and server references only when they have a value.
        /// </summary>
        private void SetStandardMediaServerProperties(MediaServerModel value, MediaServerBase item)
        {
            item.Name = value.Name;
            item.AllowAgentPreview = value.AllowAgentPreview;
            
            // These properties should only be set if they are non-null, so that PUT can support PATCH behavior.
            if (!String.IsNullOrEmpty(value.Username))
            {
                item.Username = value.Username;
            }
            // Password and ConfirmPassword get the same value, so the pair always matches after an
            // update through this path.
            if (!String.IsNullOrEmpty(value.Password))
            {
                item.Password = value.Password;
                item.ConfirmPassword = value.Password;
            }
            if (!String.IsNullOrEmpty(value.IpAddressOrDnsName))
            {
                item.IPAddress = value.IpAddressOrDnsName;
            }
            if (value.SiteRefId.HasValue)
            {
                // In multi-tenant environments, a non-System caller may only assign its own site/tenant
                if (mIsMultiTenant && !Caller.IsSystem && value.SiteRefId.Value != Caller.SiteRefId)
                {
                    throw new UnauthorizedAccessException();
                }
                item.SiteRefId = value.SiteRefId.Value;
            }
            // A server still without a site after the model is applied gets the first Sites entity
            // from the cache; if none exists, SiteRefId stays empty.
            if (item.SiteRefId == Guid.Empty)
            {
                Sites ste = this.EntityCache.GetDevice<Sites>(null); //This returns the first (and we hope only) site.
                if (ste != null)
                {
                    item.SiteRefId = ste.ID;
                }
            }
            // ServerRefId in the model is stored as ComputerRefID; SetMcdMediaServerProperties
            // later fills it for ICP 3300 servers that still lack one.
            if (value.ServerRefId.HasValue)
            {
                item.ComputerRefID = value.ServerRefId.Value;
            }
        }

        private async Task<Callflow> CreateWorkflow(MediaServerBase item, WorkflowType wfType)
        {
            // The name joins the server name, the workflow type and the local time in 24-hour
            // form, so a server named Sales creating an email inbound workflow at 9:05:07 gets
            // "Sales EmailInbound 9:05:07".
            string name = $"{item.Name} {wfType} {DateTime.Now.ToString("H:mm:ss")}";

            // Wf Builder service create default workflow
            Callflow wf = ConfigurationService.CreateDefaultWorkflow(name, wfType);
            
            // Wf builder service save workflow
            #pragma warning disable CS0618 // SaveWorkflowEntity is deprecated for IQ workflows. Keeping this way for now, because we'd like to change it to the Callflow API later, anyway.
            await ConfigurationService.SaveWorkflowEntity(wf);
            #pragma warning restore CS0618

            // The workflow is saved before it is returned, so its ID is stored on the server
            // before the server itself is saved.
            return wf;
        }

        
        /// <summary>
        /// Runs only for ICP 3300 servers, on both create and update, and ends with Fix on the
        /// server.
        /// </summary>
        private void SetMcdMediaServerProperties(MediaServerBase item)
        {
            ICP3300MediaServer mcd = item as ICP3300MediaServer;
            if (mcd == null)
            {
                return;
            }
            
            // A server with no computer reference is tied to the first Computer entity in the
            // cache.
            if(mcd.ComputerRefID == Guid.Empty)
            {
                Computer device = this.EntityCache.GetDevice<Computer>(null);
                mcd.ComputerRefID = device.ID;
            }

            // A null or empty COR collection is replaced by 75 entries named "1" to "75", each
            // keyed to this server's ID; a non-empty one is left unchanged.
            CORCollection cor = mcd.GetCorOptionsCollection();
            if (cor == null || cor.Count == 0)
            {
                var corCol = new CORCollection();
                for (int i = 1; i <= 75; i++)
                {
                    COR newCOR = COR.New();
                    newCOR.Name = i.ToString();
                    newCOR.FKNode = mcd.ID;
                    newCOR.Fix();
                    corCol.Add(newCOR);
                }

                mcd.SetCorCollection(corCol);
                corCol.FixAll();
            }

            // The same is done for COS with 110 entries named "1" to "110"; existing entries are
            // never added to or renamed.
            COSCollection cos = mcd.GetCosOptionsCollection();
            if (cos == null || cos.Count == 0)
            {
                var cosCol = new COSCollection();
                for (int i = 1; i <= 110; i++)
                {
                    COS newCOS = COS.New();
                    newCOS.Name = i.ToString();
                    newCOS.FKNode = mcd.ID;
                    newCOS.Fix();
                    cosCol.Add(newCOS);
                }

                mcd.SetCosCollection(cosCol);
                cosCol.FixAll();
            }

            // MaxMitaiMonitors is set on every pass, overwriting any stored value, whatever the
            // model holds.
            mcd.MaxMitaiMonitors = 800;
            mcd.GetSmdrOptions().Fix();   //to create the SMDR table on the Comstar

            mcd.Fix();
        }

        /// <summary>
        /// Maps the model's media server type to the default inbound workflow type. Mcd and Sip
        /// share the voice type, and any other type stays WorkflowType.None.
        /// </summary>
        private static WorkflowType GetInboundWorkflowTypeForMediaServer(MediaServerModel item)
        {
            WorkflowType wfType = WorkflowType.None;

            switch (item.MediaServerType)
            {
                case MediaServerType.Mcd:
                case MediaServerType.Sip:
                    wfType = WorkflowType.IQVoice;
                    break;
                case MediaServerType.Email:
                    wfType = WorkflowType.EmailInbound;
                    break;
                case MediaServerType.Chat:
                    wfType = WorkflowType.ChatInbound;
                    break;
                case MediaServerType.Sms:
                    wfType = WorkflowType.SMSInbound;
                    break;
                case MediaServerType.OpenMedia:
                    wfType = WorkflowType.OpenMediaInbound;
                    break;
            }
            return wfType;
        }

        /// <summary>
        /// Maps the type to the default leave-message response workflow; Mcd and Sip share the
        /// voice type, and unlisted types give None.
        /// </summary>
        private static WorkflowType GetResponseWorkflowTypeForMediaServer(MediaServerModel item)
        {
            WorkflowType wfType = WorkflowType.None;

            switch (item.MediaServerType)
            {
                case MediaServerType.Mcd:
                case MediaServerType.Sip:
                    wfType = WorkflowType.VoiceLeaveMessage;
                    break;
                case MediaServerType.Email:
                    wfType = WorkflowType.EmailLeaveMessageResponse;
                    break;
                case MediaServerType.Chat:
                    wfType = WorkflowType.ChatLeaveMessageResponse;
                    break;
                case MediaServerType.Sms:
                    wfType = WorkflowType.SmsLeaveMessageResponse;
                    break;
                case MediaServerType.OpenMedia:
                    wfType = WorkflowType.OpenMediaLeaveMessageResponse;
                    break;
            }
            return wfType;
        }

        /// <summary>
        /// Only Mcd, Sip, Email and Sms have an outbound type. Chat and OpenMedia give
        /// WorkflowType.None, which is passed to CreateWorkflow unchanged when outbound routing is
        /// enabled.
        /// </summary>
        private static WorkflowType GetOutboundWorkflowTypeForMediaServer(MediaServerModel item)
        {
            WorkflowType wfType = WorkflowType.None;

            switch (item.MediaServerType)
            {
                case MediaServerType.Mcd:
                case MediaServerType.Sip:
                    wfType = WorkflowType.IQVoiceOutbound;
                    break;
                case MediaServerType.Email:
                    wfType = WorkflowType.EmailOutbound;
                    break;
                case MediaServerType.Sms:
                    wfType = WorkflowType.SMSOutbound;
                    break;
            }
            return wfType;
        }

        #endregion



        #region Private Members

        /// <summary>
        /// Supplies the service level timers returned by GetMediaServerTimes.
        /// </summary>
        private readonly IStatistics mStatistics;
        /// <summary>
        /// Copied from the enterprise's UseSiteBasedSecurity in the constructor. When true,
        /// non-system callers are limited to their own SiteRefId in listing, reading, changing,
        /// site assignment and timers.
        /// </summary>
        private readonly bool mIsMultiTenant;

        #endregion


    }
}
