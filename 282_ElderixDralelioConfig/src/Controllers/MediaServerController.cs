/*
 * Exposes REST endpoints under api/v1/mediaservers to list, fetch, create, replace and delete
 * media server configuration records. Incoming MediaServerModel bodies go through
 * AddOrUpdateMediaServer, which picks the concrete server class from MediaServerType, copies
 * filtered fields through UpsertMediaServer and a per-type setter, and returns the entity. The
 * calling action then validates it and saves it through ConfigurationService, cast to the matching
 * type. Single-record actions locate the record with GetMediaServerForRequest, which checks
 * device-change-management rights when rights are passed and matches by ID or name. Creation also
 * wires routing workflows, creating and saving default ones where routing is enabled but no
 * workflow id is given. Each action logs the exceptions it catches and turns them into HTTP
 * results: 400, 401, 404 or 500.
 */
using Csla;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.OData;
using Microsoft.Owin.Security.OAuth;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Properties;
using Elderix.DralelioConfig.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Http.ExceptionHandling;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Results;
using Formatting = Newtonsoft.Json.Formatting;

using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;

namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// MediaServer Api Controller
    /// </summary>
    [Authorize]
    [RoutePrefix ( "api/v1/mediaservers" )]
    [OpenApiTag ( "MediaServer" , Description = "Provides access to media servers" )]
    public class MediaServerController : BaseConfigApiController
    {
        /// <summary>
        /// Keeps the configuration service given to the constructor; the same instance is also
        /// handed to the base controller.
        /// </summary>
        Elderix.DralelioConfig.Services.IConfiguration mConfig;
        /// <summary>
        /// These strings are compared with value.MediaServerType.ToString() in the POST and PUT
        /// switches, so each must spell the enum member name exactly or no save branch runs.
        /// </summary>
        private const string cMCD = "Mcd";
        private const string cSIP = "Sip";
        private const string cEmail = "Email";
        private const string cChat = "Chat";
        private const string cSms = "Sms";
        private const string cOpenMedia = "OpenMedia";

        /// <summary>
        /// Initializes a new instance of MediaServerController
        /// </summary>
        /// <param name="configuration">IConfiguration</param>
        /// <param name="security">ISecurity</param>
        public MediaServerController (
            Elderix.DralelioConfig.Services.IConfiguration configuration , Elderix.DralelioConfig.Services.ISecurity security )
            : base ( configuration , security )
        {
            mConfig = configuration;
        }


        #region IRestService Members

        /// <summary>
        /// Get MediaServer
        /// </summary>
        /// <returns>MediaServerModel</returns>
        [Route ( "" , Name = "GetMediaServer" )]
        [ResponseType ( typeof ( ResourceCollection<MediaServerModel> ) )]
        public IHttpActionResult GetMediaServer()
        {
            // An ODataException means the client's OData query could not be applied and becomes
            // 400. Any other failure becomes 500 with the exception attached.
            try
            {
                return Ok( GetMediaServers() );
            }
            catch (ODataException e)
            {
                Logger.Log(this, e);
                return BadRequest(e.Message);
            }
            catch (System.Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Post MediaServer
        /// </summary>
        /// <param name="value">The MediaServers</param>
        /// <returns>MediaServerModel</returns>
        [Route("", Name = "PostMediaServer")]
        [ResponseType ( typeof ( MediaServerModel ) )]
        public async Task<IHttpActionResult> PostMediaServer( [FromBody] MediaServerModel value )
        {
            try
            {
                // The Create right on the device change management operation is checked before the
                // body is inspected. A caller without that right gets 403 even when the body is
                // null.
                var hasAccess = CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Create = true });
                if (!hasAccess)
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                if ( value == null )
                {
                    return BadRequest ( "The body was incorrectly set resulting in a null object. Please inspect the value of the object" );
                }
                // The duplicate check runs only when the id's string form passes IsCleanInput. A
                // match means the id is taken and gives 400. If the check fails, the lookup is
                // skipped and creation goes on.
                if ( ( value.Id.ToString().IsCleanInput()
                    ? MediaServerBase.GetByID ( value.Id ) : null ) != null )
                {
                    return BadRequest ( $"The id {value.Id} already exists in the database. Specify a unique id or use a PUT to update this resource" );
                }
                // Starts from the shared empty instance; with toBeUpdated left false,
                // AddOrUpdateMediaServer replaces it with a new instance of the requested type.
                var server = MediaServerBase.EmptyMediaServerBase;
                server = AddOrUpdateMediaServer ( value , server );
                // Workflow references are set before validation, so ids of newly created default
                // workflows are present when ValidateAndThrow runs. CreateWorkflow saves each new
                // workflow at once, before the server itself is validated or saved.
                await SetWorkflowMediaServerProperties ( value , server );
                // Throws ValidationException on rule failures, which the handler below turns into
                // 400.
                server.ValidateAndThrow();

                // The cast must match the instance AddOrUpdateMediaServer built. A Sip body never
                // reaches this point, because AddOrUpdateMediaServer throws
                // NotImplementedException for it, and that surfaces as 500.
                switch ( ( value.MediaServerType.ToString() ) )
                {
                    case cMCD:
                        await ConfigurationService.SaveEntity<MediaServerBase> ( ( ICP3300MediaServer )server );
                        break;
                    case cEmail:
                        await ConfigurationService.SaveEntity<MediaServerBase> ( ( EmailMediaServer ) server );
                        break;
                    case cChat:
                        await ConfigurationService.SaveEntity<MediaServerBase> ( ( ChatMediaServer ) server );
                        break;
                    case cSms:
                        await ConfigurationService.SaveEntity<MediaServerBase> ( ( SmsMediaServer ) server );
                        break;
                    case cOpenMedia:
                        await ConfigurationService.SaveEntity<MediaServerBase> ( ( OpenMediaMediaServer ) server );
                        break;
                }

                // The model is built after the save, so its Id is the one the entity now carries,
                // whether taken from the body or generated.
                var model = server.ToModel();
                AddLinks( Request , model );

                // Create response and add location header
                var url = UrlRouteManager.GetUrl(Request, "GetMediaServerById", new { id = model.Id + "" });

                // Returns 201 with a Location header pointing at the GetMediaServerById route for
                // the new id.
                return Created(url, model);
                
            }
            catch (ValidationException vx)
            {
                Logger.Log(this, vx);
                // The validation exception itself is passed to BadRequest, so its details reach
                // the response body.
                return BadRequest( vx );
            }
            catch (ODataException e)
            {
                Logger.Log(this, e);
                return BadRequest(e.Message);
            }
            catch (System.Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }
        /// <summary>
        /// The id may be a GUID or a name, as resolved by GetMediaServerForRequest. No rights are
        /// passed, so reading needs only the controller-level Authorize. An unknown id gives 404.
        /// </summary>
        [Route("{id}", Name = "GetMediaServerById")]
        [ResponseType ( typeof ( MediaServerModel ) )]
        public IHttpActionResult GetMediaServerById(string id)
        {
            try
            {
                var server = GetMediaServerForRequest ( id );
                var model = server.ToModel();

                var url = UrlRouteManager.GetUrl(Request, "GetMediaServerById", new
                {
                    id = model.Id.ToString()
                });

                // Adds the same self link that AddLinks produces, pointing back at this route.
                model.AddLink ( "self" , url );
                return Ok(model);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch ( DeviceNotFoundException e )
            {
                Logger.Log ( this , e );
                return NotFound ();
            }
            catch (System.Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        [Route("{id}", Name = "PutMediaServerById")]
        [ResponseType ( typeof ( MediaServerModel ) )]
        public async Task<IHttpActionResult> PutMediaServerById ( string id , [FromBody] MediaServerModel value )
        {
            try
            {
                // The Edit right is checked inside the lookup, before the body is examined. A
                // caller lacking it gets 401 and an unknown id gets 404, both even when the body
                // is null.
                var server = GetMediaServerForRequest(id, new RuleParameters { Edit = true });
                if (value == null)
                {
                    return BadRequest( "The body was incorrectly set resulting in a null object. Please inspect the value of the object" );
                }
                // With toBeUpdated set to true, the loaded instance is kept, and its stored type
                // overrides the type in the body, so PUT cannot change a server's type. The switch
                // below then reads the corrected type from value.
                server = AddOrUpdateMediaServer ( value , server , true );
                server.ValidateAndThrow();

                // PUT does not call SetWorkflowMediaServerProperties, so workflow references
                // present in the body are not applied on update.
                switch ( ( value.MediaServerType.ToString() ) )
                {
                    case cMCD:
                        await ConfigurationService.SaveEntity<MediaServerBase> ( ( ICP3300MediaServer )server );
                        break;
                    // For Email, the two media-handling fields are cleared to empty strings on
                    // every update before saving.
                    case cEmail:
                        (( EmailMediaServer )server).MediaHandledServiceLevel = "";
                        (( EmailMediaServer )server).MediaHandlingStartTime = "";
                        await ConfigurationService.SaveEntity<MediaServerBase> (( EmailMediaServer ) server);
                        break;
                    case cChat:
                        await ConfigurationService.SaveEntity<MediaServerBase> (( ChatMediaServer ) server);
                        break;
                    case cSms:
                        await ConfigurationService.SaveEntity<MediaServerBase> (( SmsMediaServer ) server);
                        break;
                    case cOpenMedia:
                        await ConfigurationService.SaveEntity<MediaServerBase> (( OpenMediaMediaServer ) server);
                        break;
                }

                // Returns 200 with the saved state converted to a model; unlike the GET and POST
                // actions, no self link is added.
                return Ok(server.ToModel());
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
            catch (ValidationException x)
            {
                Logger.Log ( this , x );
                return BadRequest(x);
            }
            catch (System.Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }


        /// <summary>
        /// Requires the Delete right, which is checked in the lookup. The entity is removed through
        /// ConfigurationService using the collection type and base type as generic arguments.
        /// </summary>
        [Route ( "{id}" , Name = "DeleteMediaServerById" )]
        [HttpDelete]
        public async Task<IHttpActionResult> DeleteMediaServerById(string id)
        {
            try
            {
                var server = GetMediaServerForRequest(id, new RuleParameters { Delete = true });
                await ConfigurationService.DeleteEntity<MediaServerCollection , MediaServerBase> ( server );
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
            catch (System.Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }

            // Reached only when the lookup and delete both succeeded; returns 200 with no body.
            return Ok();
        }

        #endregion

        #region HATEOAS

        /// <summary>
        /// Public and static, so any code holding the request and a model can add the canonical
        /// self link built from the GetMediaServerById route.
        /// </summary>
        public static void AddLinks(HttpRequestMessage request, MediaServerModel model)
        {


            string mediaserverUrl = UrlRouteManager.GetUrl(request, "GetMediaServerById", new
            {
                id = model.Id.ToString()
            });

            model.AddLink("self", mediaserverUrl);

        }

        #endregion

        #region Private Methods


        /// <summary>
        /// When accessRights is null the permission check is skipped, as the GET action relies on;
        /// otherwise a failed check throws UnauthorizedAccessException. An id that fails
        /// IsCleanInput leaves server null and ends in DeviceNotFoundException. An id that parses
        /// as a GUID adds an ID-equals criterion OR'd with a name Like criterion, so
        /// "3f2504e0-4f89-11d3-9a0c-0305e82c3301" can match by ID or name, while "Main" is matched
        /// by name only. When several records match, the first one loaded wins.
        /// </summary>
        private MediaServerBase GetMediaServerForRequest ( string id , RuleParameters accessRights = null )
        {
            if ( accessRights != null && ! CheckAccess ( "uuid://OPERATION/devicechangemanagment" , accessRights ) )
            {
                throw new UnauthorizedAccessException ( Properties.Resources.InsufficientPermissions );
            }
            var mscollection = new MediaServerCollection ();
            MediaServerBase server = null;

            if ( id.IsCleanInput() )
            {
                if ( Guid.TryParse ( id , out var guid ) )
                {
                    mscollection.Where ( MediaServerBase.Properties.ID , guid , CriteriaOperator.Equals , CombinationOperator.Or );
                }

                mscollection.Where ( MediaServerBase.Properties.Name , id , CriteriaOperator.Like , CombinationOperator.Or );
                server = mscollection.Load () .OfType<MediaServerBase> () .FirstOrDefault();
            }

            if ( server is null )
            {
                throw new DeviceNotFoundException ( id );
            }
            return server;
        }

        /// <summary>
        /// When a stored server is supplied and its type differs from the model's, the model's type
        /// is rewritten to the stored one before the branch is chosen. Each branch creates a fresh
        /// typed instance unless updating, using model.Id when it is not Guid.Empty and otherwise
        /// letting New generate one. It then applies the shared fields and the type-specific
        /// fields, stamps the matching NodeTypes value and sets IsHistorical to false.
        /// </summary>
        private MediaServerBase AddOrUpdateMediaServer(MediaServerModel model, MediaServerBase serverBase, bool toBeUpdated = false)
        {
            if ( ( serverBase != null ) && ( model.MediaServerType !=
                serverBase.MediaServerType.ToMediaServerType() ) )
            {
                model.MediaServerType = serverBase.MediaServerType.ToMediaServerType();
            }

          if (model.MediaServerType.Equals(MediaServerType.Mcd))
          {
                // If not an update, create a new record
                if (!toBeUpdated)
                {
                    serverBase = (model.Id != Guid.Empty)
                        ? ICP3300MediaServer.New(model.Id)
                        : ICP3300MediaServer.New();
                }
                UpsertMediaServer(model, serverBase);
                // The cast holds because this branch either just created an ICP3300MediaServer or
                // was given a stored server whose type mapped to Mcd.
                SetVoiceMediaServerProperties(model, (ICP3300MediaServer)serverBase);
                serverBase.MediaServerType = NodeTypes.PBX;
                const bool isHistorical = false;
                serverBase.IsHistorical = isHistorical;

                return serverBase;
            }
            // An id whose string form fails IsCleanInput is reset to Guid.Empty for email servers,
            // so a new id is generated instead of using the supplied one.
            if (model.MediaServerType.Equals(MediaServerType.Email))
            {
                //  a patch to sortout email configuration issue.
                if (!model.Id.ToString().IsCleanInput()) model.Id = Guid.Empty;
                // If not an update, create a new record
                if (!toBeUpdated) serverBase = (model.Id != Guid.Empty)
                    ? EmailMediaServer.New(model.Id)
                    : EmailMediaServer.New();
                UpsertMediaServer(model, serverBase);
                SetEmailMediaServerProperties(model, (EmailMediaServer)serverBase);
                serverBase.MediaServerType = NodeTypes.EmailMediaServer;
                const bool isHistorical = false;
                serverBase.IsHistorical = isHistorical;

                return serverBase;
            }
            if (model.MediaServerType.Equals(MediaServerType.Chat))
            {
                // If not an update, create a new record
                if ( ! toBeUpdated ) serverBase = ( model.Id != Guid.Empty )
                    ? ChatMediaServer.New ( model.Id )
                    : ChatMediaServer.New ();
                UpsertMediaServer(model, serverBase);
                // The Chat setter reads ComputerRefId.Value and CloudlinkEnabled.Value, so the
                // body must supply both. A missing one makes Nullable.Value throw
                // InvalidOperationException, which the actions report as 500.
                SetChatMediaServerProperties ( model , serverBase );
                serverBase.MediaServerType = NodeTypes.ChatMediaServer;
                const bool isHistorical = false;
                serverBase.IsHistorical = isHistorical;
                return serverBase;
            }
            if (model.MediaServerType.Equals(MediaServerType.Sms))
            {
              // If not an update, create a new record
              if ( ! toBeUpdated ) serverBase = ( model.Id != Guid.Empty )
                  ? SmsMediaServer.New ( model.Id )
                  : SmsMediaServer.New ();
              UpsertMediaServer(model, serverBase);
              // Requires ComputerRefId in the body for the same reason as the Chat branch.
              SetSMSMediaServerProperties ( model , serverBase );
              serverBase.MediaServerType = NodeTypes.SMSMediaServer;
              const bool isHistorical = false;
              serverBase.IsHistorical = isHistorical;
              return serverBase;
            }
            if (model.MediaServerType.Equals(MediaServerType.OpenMedia))
            {
              // If not an update, create a new record
              if ( ! toBeUpdated ) serverBase = ( model.Id != Guid.Empty )
                  ? OpenMediaMediaServer.New ( model.Id )
                  : OpenMediaMediaServer.New ();
              UpsertMediaServer(model, serverBase);
              // Requires ComputerRefId in the body for the same reason as the Chat branch.
              SetOpenMediaServerProperties ( model , serverBase );
              serverBase.MediaServerType = NodeTypes.OpenMediaMediaServer;
              const bool isHistorical = false;
              serverBase.IsHistorical = isHistorical;
              return serverBase;
            }
            // Sip is recognised but not handled; any other type falls through to the
            // message-bearing NotImplementedException. Both reach the actions' general handler and
            // give 500.
            if ( model.MediaServerType . Equals ( MediaServerType . Sip ) )
            {
                throw new NotImplementedException();
            }
            throw new NotImplementedException("Media Server type has not yet been configured");
        }

        /// <summary>
        /// Each field goes through UpdateValue, so a null value or one that fails IsCleanInput
        /// leaves the entity's current value untouched; this lets PUT send partial bodies. The one
        /// password is written to both Password and ConfirmPassword. In multi-tenant mode the site
        /// always comes from the caller's ClientContext, ignoring SiteRefId from the body.
        /// </summary>
        private void UpsertMediaServer(MediaServerModel model, MediaServerBase serverBase)
        {
            UpdateValue(model.Name, value => serverBase.Name = value);
            UpdateValue(model.Password, value => serverBase.Password = value);
            UpdateValue(model.Password, value => serverBase.ConfirmPassword = value);
            UpdateValue(model.Username, value => serverBase.Username = value);
            // If this is a multi-tenant site, Associate to the site for the logged in employee
            UpdateValue( IsMultiTenant ? ClientContext.AssociatedSite: model.SiteRefId , value => serverBase.SiteRefId = value.Value);

            UpdateValue(model.IpAddressOrDnsName, value => serverBase.IPAddress = value);
            UpdateValue(model.MinDigitsDialed, value => serverBase.MinDigitsDialed = value);

            UpdateValue(model.ComputerRefId, value => serverBase.ComputerRefID = value.Value);

            // PortState passes through SetIfNotEmpty with the current MediaState as the fallback
            // value.
            serverBase.MediaState = SetIfNotEmpty(model.PortState, serverBase.MediaState);
            serverBase.MisyncSkipSynchronization = true;


        }
        /// <summary>
        /// Country and area code ids are written only when the fuzzy match succeeds; otherwise the
        /// existing ids stay. The default voice input workflow becomes the agent greeting workflow
        /// on every create and update.
        /// </summary>
        private void SetVoiceMediaServerProperties(MediaServerModel model, MediaServerBase serverBase)
        {
            Country country = Entity<Country>.Empty;
            AreaCityCode areaCode = Entity<AreaCityCode>.Empty;
            if (ModelExtensions.IsFuzzyIdentifierMatch(model.Country, model.AreaCode, out country, out areaCode))
            {
                ( ( ICP3300MediaServer )serverBase ) .AreaCodeID = areaCode.ID;
                ( ( ICP3300MediaServer )serverBase ) .CountryRefID = country.ID;
            }

            ( ( ICP3300MediaServer )serverBase ) .MediaServerType = NodeTypes.PBX;

            // Runs only when the instance is also an MCCMediaServer; it clears both media-handling
            // fields, as the Email update path does.
            if ( serverBase is MCCMediaServer mServer )
            {
                mServer.MediaHandledServiceLevel = string.Empty;
                mServer.MediaHandlingStartTime = string.Empty;
            }

            var wfVoice = DefaultWorkflowProvider.GetDefaultWorkFlow ( DefaultWorkflowProvider.DefaultWorkflow.VoiceInputWorkflow , "" );

            CORCollection cors = new CORCollection();
            COSCollection coss = new COSCollection();

            serverBase.AgentGreetingWorkflow = wfVoice;
            var existingCors = ( ( ICP3300MediaServer )serverBase ) .GetCorOptionsCollection();
            // An empty collection is attached only when none exists, so existing entries survive
            // an update. These are empty sets, unlike the 75 and 110 defaults
            // SetMcdMediaServerProperties builds.
            if ( existingCors is null || existingCors.Count == 0 )
                ( ( ICP3300MediaServer )serverBase ) .SetCorCollection(cors);
            var existingCoss = ( ( ICP3300MediaServer )serverBase ) .GetCosOptionsCollection();
            if ( existingCoss is null || existingCoss.Count == 0 )
                ( ( ICP3300MediaServer )serverBase ) .SetCosCollection(coss);
        }

        /// <summary>
        /// Overwrites ComputerRefID even though UpsertMediaServer may have set it already. Unlike
        /// UpsertMediaServer, it throws when ComputerRefId is null instead of skipping it.
        /// </summary>
        private void SetChatMediaServerProperties ( MediaServerModel model , MediaServerBase serverBase )
        {
            ( ( ChatMediaServer )serverBase ) .ComputerRefID = model.ComputerRefId.Value;
            ( ( ChatMediaServer )serverBase ) .CloudlinkEnabled = model.CloudlinkEnabled.Value;
        }
        /// <summary>
        /// Same ComputerRefId requirement as the Chat setter.
        /// </summary>
        private void SetOpenMediaServerProperties ( MediaServerModel model , MediaServerBase serverBase )
        {
            ( ( OpenMediaMediaServer )serverBase ) .ComputerRefID = model.ComputerRefId.Value;
        }
        /// <summary>
        /// Same ComputerRefId requirement as the Chat setter.
        /// </summary>
        private void SetSMSMediaServerProperties ( MediaServerModel model , MediaServerBase serverBase )
        {
            ( ( SmsMediaServer )serverBase ) .ComputerRefID = model.ComputerRefId.Value;
        }
        /// <summary>
        /// Acts only on SIPMediaServer instances and copies only the values the body actually
        /// supplies, so omitted fields keep their stored values. CTIServer must also pass
        /// IsCleanInput.
        /// </summary>
        private static void SetSipMediaServerProperties ( MediaServerModel value , MediaServerBase item )
        {
            // The as-then-null test is equivalent to the pattern "item is SIPMediaServer mse".
            if ( ( item as SIPMediaServer ) is var mse && null != mse )
            {
                if ( value.IsDirectMediaEnabled.HasValue )
                {
                    mse.IsDirectMediaEnabled = value.IsDirectMediaEnabled.Value;
                }

                if ( value.ServerType.HasValue )
                {
                    mse.ServerType = value.ServerType.Value;
                }

                if ( null != value.CTIServer && value.CTIServer.IsCleanInput() )
                {
                    mse.CTIServer = value.CTIServer;
                }

            }
        }
        /// <summary>
        /// Acts only on IMailEnabledMediaServer instances and leaves the active list untouched when
        /// MailServers is null or empty. The first entry decides how the whole list is read: as
        /// GUID ids or as names.
        /// </summary>
        private void SetEmailMediaServerProperties(MediaServerModel value, MediaServerBase item)
        {
            if ( ( item as IMailEnabledMediaServer ) is var MailServers && MailServers != null )
            {
                // We must have Mail Servers
                if(!(( value.MailServers is null) || ! value.MailServers.Any()))
                {
                    Guid serverId;
                    // Id mode clears the list and keeps each entry that parses as a GUID, dropping
                    // the rest. For example, ["<guid>", "Main"] keeps only the GUID.
                    if (Guid.TryParse(value.MailServers.First(), out serverId))
                    {
                        MailServers.ActiveMailServers.Clear();
                        foreach ( var mailserver in value.MailServers.ToList() )
                        {
                            Guid mailServerId;
                            if (Guid.TryParse ( mailserver, out mailServerId))
                                MailServers.ActiveMailServers.Add(mailserver);
                        }
                    }
                    else
                    {
                        // Name mode matches each entry, case-insensitively, against SMTP server
                        // Name or OutgoingServerName and stores the matched server's ID; unmatched
                        // names are dropped. For example, ["Main", "Backup"] where only Main
                        // exists yields one ID. The SMTP collection is loaded again for each entry
                        // when ToList enumerates.
                        var mstemp = value.MailServers.Select( m =>
                            {
                                var smtpserver = new SMTPServerCollection ().Load ()
                                .OfType<SMTPServer>()
                                .Where(s =>s.Name.Equals (m, StringComparison.InvariantCultureIgnoreCase) || s.OutgoingServerName.Equals(m, StringComparison.InvariantCultureIgnoreCase) )
                                .FirstOrDefault ();
                                return smtpserver is null ? string.Empty : smtpserver.ID . ToString();
                            }) .Where(s => ! string.IsNullOrEmpty(s));
                        MailServers.ActiveMailServers = mstemp.ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on IWorkFlowMediaServer instances. Explicit workflow ids from the body are
        /// applied first, so auto-creation fills only the directions still at Guid.Empty. Inbound
        /// auto-creation also requires the name to pass IsCleanInput.
        /// </summary>
        private async Task SetWorkflowMediaServerProperties(MediaServerModel value, MediaServerBase item)
        {
            if(item is IWorkFlowMediaServer wfServer)
            {
                if ( value.InboundRoutingWorkflowRefId.HasValue && value.InboundRoutingWorkflowRefId.Value.ToString().IsCleanInput())
                {
                    wfServer.InboundRoutingWorkflowRefID = (Guid)value.InboundRoutingWorkflowRefId;
                }
             if(value.OutboundRoutingWorkflowRefId.HasValue && value.OutboundRoutingWorkflowRefId.Value.ToString().IsCleanInput())
                {
                    wfServer.OutboundRoutingWorkflowRefID = (Guid)value.OutboundRoutingWorkflowRefId;
                }
                if (value.ResponseRoutingWorkflowRefId.HasValue && value.ResponseRoutingWorkflowRefId.Value.ToString().IsCleanInput())
                {
                    wfServer.ResponseRoutingWorkflowRefID = (Guid)value.ResponseRoutingWorkflowRefId;
                }

               if ( value.InboundRoutingEnabled && wfServer.InboundRoutingWorkflowRefID == Guid.Empty && value.Name.ToString().IsCleanInput() )
               {
                    // For example, an Email server with inbound routing enabled and no inbound id
                    // gets a new EmailInbound workflow, whose ID is stored here.
                    var wftype = GetInboundWorkflowTypeForMediaServer(value);
                    var wf = await CreateWorkflow(item, wftype);
                    wfServer.InboundRoutingWorkflowRefID = wf.ID;
                }
                if ( value.OutboundRoutingEnabled && wfServer.OutboundRoutingWorkflowRefID == Guid.Empty )
               {
                    // Chat and OpenMedia have no outbound mapping, so enabling outbound routing
                    // for them creates a workflow of type Unknown.
                    var wftype = GetOutboundWorkflowTypeForMediaServer(value);
                    var wf = await CreateWorkflow(item, wftype);
                    wfServer.OutboundRoutingWorkflowRefID = wf.ID;
                }
                if ( value.ResponseRoutingEnabled && wfServer.ResponseRoutingWorkflowRefID == Guid.Empty )
               {
                    var wftype = GetResponseWorkflowTypeForMediaServer(value);
                    var wf = await CreateWorkflow(item, wftype);
                    wfServer.ResponseRoutingWorkflowRefID = wf.ID;
                }
            }
        }

        /// <summary>
        /// Copies the common fields with different rules from UpsertMediaServer. Name is always
        /// overwritten, even with null. Username, password and address are copied only when
        /// non-empty and clean. ServerRefId rather than ComputerRefId feeds ComputerRefID.
        /// </summary>
        private void SetStandardMediaServerProperties(MediaServerModel value, MediaServerBase item)
        {
            item.Name = value.Name;
            if (!string.IsNullOrEmpty(value.Username) && value.Username.IsCleanInput())
            {
                item.Username = value.Username;
            }
            if (!string.IsNullOrEmpty(value.Password) && value.Password.IsCleanInput())
            {
                item.Password = value.Password;
                item.ConfirmPassword = value.Password;
            }
            if (!string.IsNullOrEmpty(value.IpAddressOrDnsName) && value.IpAddressOrDnsName.IsCleanInput())
            {
                item.IPAddress = value.IpAddressOrDnsName;
            }

            // In multi-tenant mode the caller's associated site wins; otherwise SiteRefId from the
            // body is used when present, falling back to the current value.
            item.SiteRefId = IsMultiTenant ? ClientContext.AssociatedSite : SetIfNotNull(value.SiteRefId, item.SiteRefId).Value;

            if (value.ServerRefId.HasValue)
            {
                if (value.ServerRefId.ToString().IsCleanInput())
                {
                    item.ComputerRefID = value.ServerRefId.Value;
                }
            }
        }
        
        /// <summary>
        /// The name joins the server name, the workflow type and the local time in 24-hour H:mm:ss
        /// form, for example "Main ChatInbound 9:05:07". The workflow is saved before it is
        /// returned, so the caller can store its ID straight away.
        /// </summary>
        private async Task<Callflow> CreateWorkflow(MediaServerBase item, WorkflowType wfType)
        {
            var newWfName = $"{item.Name} {wfType} {DateTime.Now.ToString("H:mm:ss")}";

            var wf = ConfigurationService.CreateDefaultWorkflow(newWfName, wfType);
            await ConfigurationService.SaveWorkflowEntity(wf);

            return wf;
        }

        /// <summary>
        /// Returns at once unless the instance is an ICP3300MediaServer. An unset ComputerRefID
        /// takes the first loaded computer, so at least one computer must exist. COR and COS
        /// defaults are built only when none exist: 75 CORs named "1" to "75" and 110 COSs named
        /// "1" to "110", each tied to the server through FKNode. MaxMitaiMonitors is set to 800 on
        /// every call.
        /// </summary>
        private void SetMcdMediaServerProperties(MediaServerBase item)
        {
            if ( ! ( item is ICP3300MediaServer ms ) )
            {
                return;
            }

            if ( ms.ComputerRefID == Guid.Empty )
            {
                var result = new ComputerCollection().Load().FirstOrDefault();
                ms.ComputerRefID = result.ID;
            }

            // Add Default CORs and COSs to MCD. The UI will put this in a nice list for user,
            var cors = ms.GetCorOptionsCollection();
            if ( cors is null || cors.Count == 0 )
            {
                var newCors = new CORCollection();
                for ( var i = 1 ; i <= 75 ; i++ )
                {
                    var c = COR.New ();
                    c.Name = i.ToString();
                    c.FKNode = ms.ID;
                    c.Fix();
                    newCors.Add(c);
                }
                ms.SetCorCollection(newCors);
                newCors.FixAll();
            }
            var coss = ms.GetCosOptionsCollection();
            if (coss is null || coss.Count == 0)
            {
                var newCoss = new COSCollection();
                for ( var i = 1 ; i <= 110 ; i++ )
                {
                    var s = COS.New();
                    s.Name = i.ToString();
                    s.FKNode = ms.ID;
                    s.Fix();
                    newCoss.Add(s);
                }
                ms.SetCosCollection(newCoss);
                newCoss.FixAll();
            }
            ms.MaxMitaiMonitors = 800;
            ms.GetSmdrOptions().Fix();
            ms.Fix();
        }

        /// <summary>
        /// A plain holder pairing a server entity with a childType string; it has no behaviour of
        /// its own.
        /// </summary>
        public class SavableMediaServer
        {
            public string childType { get; set; }
            public MediaServerBase mediaServer { get; set; }

            public SavableMediaServer(MediaServerBase mediaServer, string childType)
            {
                this.mediaServer = mediaServer;
                this.childType = childType;
            }
        }

        // Assign WF and Routing Type Based on MS Type 
        private static WorkflowType GetInboundWorkflowTypeForMediaServer( Models.MediaServerModel item )
        {
            // Mcd and Sip share the Voice inbound type. Any type without a case yields Unknown.
            var wftype = WorkflowType.Unknown;
            switch ( item.MediaServerType )
            {
                case MediaServerType.Mcd:
                case MediaServerType.Sip:
                    wftype = WorkflowType.Voice;
                    break;
                case MediaServerType.Email:
                    wftype = WorkflowType.EmailInbound;
                    break;
                case MediaServerType.Chat:
                    wftype = WorkflowType.ChatInbound;
                    break;
                case MediaServerType.Sms:
                    wftype = WorkflowType.SMSInbound;
                    break;
                case MediaServerType.OpenMedia:
                    wftype = WorkflowType.OpenMediaInbound;
                    break;
            }

            return wftype;
        }

        private static WorkflowType GetResponseWorkflowTypeForMediaServer( Models.MediaServerModel item )
        {
            // Mcd and Sip map to Agent for response routing. Unmatched types yield Unknown.
            var wftype = WorkflowType.Unknown;
            switch ( item.MediaServerType )
            {
                case MediaServerType.Mcd:
                case MediaServerType.Sip:
                    wftype = WorkflowType.Agent;
                    break;
                case MediaServerType.Chat:
                    wftype = WorkflowType.ChatResponse;
                    break;
                case MediaServerType.Email:
                    wftype = WorkflowType.EmailResponse;
                    break;
                case MediaServerType.Sms:
                    wftype = WorkflowType.SMSResponse;
                    break;
                case MediaServerType.OpenMedia:
                    wftype = WorkflowType.OpenMediaResponse;
                    break;
            }

            return wftype;
        }
        private static WorkflowType GetOutboundWorkflowTypeForMediaServer( Models.MediaServerModel item )
        {
            // Only Mcd, Sip, Email and Sms have outbound types; Chat and OpenMedia yield Unknown.
            var wftype = WorkflowType.Unknown;
            switch ( item.MediaServerType )
            {
                case MediaServerType.Mcd:
                case MediaServerType.Sip:
                    wftype = WorkflowType.OutboundWorkflow;
                    break;
                case MediaServerType.Email:
                    wftype = WorkflowType.EmailOutbound;
                    break;
                case MediaServerType.Sms:
                    wftype = WorkflowType.SMSOutbound;
                    break;
            }

            return wftype;
        }

        /// <summary>
        /// The setter runs only when the value is non-null and its ToString form passes
        /// IsCleanInput. For a nullable Guid with no value the setter is skipped, so the .Value
        /// inside callers' lambdas is read only when a value exists.
        /// </summary>
        private static void UpdateValue<T>(T value, Action<T> setValueAction)
        {
            var isValidString = value != null && value.ToString().IsCleanInput();
            if (isValidString)
            {
                setValueAction.Invoke(value);
            }
        }

        // This function issues OData query to the backed and work on the returned result set
        // Please use this as an example of how to Leverage OData service from within
        // the Controller.
        private ResourceCollection GetMediaServers()
        {
            GetCallingEmployee();

            // The lambda loads every media server, materialises the list, converts each to a model
            // and adds its self link; ODataMyCollection receives that full list and builds the
            // returned resource collection.
            var mediaServerList = ODataMyCollection<MediaServerModel>((odata) =>
            {
                var results = new MediaServerCollection().Load() .OfType<MediaServerBase>() . ToList() . Select(item =>
                {
                    var model = item.ToModel();
                    var url = UrlRouteManager.GetUrl(Request, "GetMediaServerById", new
                    {
                        id = model.Id.ToString()
                    });
                    model.AddLink("self", url);
                    return model;
                }).ToList();
                return results;
            });
            return mediaServerList;
        }

        #endregion
    }
}
