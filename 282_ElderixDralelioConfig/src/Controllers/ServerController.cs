/*
 * Exposes REST endpoints under api/v1/servers that list, create, read, update and delete server
 * records held as computer business objects. Create, update and delete are gated by CheckAccess on
 * a device change management operation string. Single-resource actions resolve their route id
 * through GetComputerForRequest, whose exceptions each action maps to 401, 404 or 500. Create and
 * update share AddOrUpdate, which copies model fields onto the entity, validates it and saves it,
 * and validation failures become 400 responses.
 */
using Microsoft.OData;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Properties;
using Elderix.DralelioConfig.Services;
using Newtonsoft.Json;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData.Query;

using OriginalComputerCollection = jaltaRen.Configuration.BusinessObjects.ComputerCollection;
using OriginalComputer = jaltaRen.Configuration.BusinessObjects.Computer;

using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;

namespace Elderix.DralelioConfig.Controllers
{
    [Authorize]
    [RoutePrefix("api/v1/servers")]
    [OpenApiTag("Server", Description = "Provides access to information relating to servers. ")]
    public class ServerController : BaseConfigApiController
    {
        public ServerController(IConfiguration configuration, ISecurity security)
            : base(configuration, security)
        {
        }
        /// <summary>
        /// Gets one or more Server resources based on an optional OData filter.
        /// </summary>
        [Route("", Name = "GetServer")]
        [ResponseType(typeof(ResourceCollection<ServerModel>))]
        public IHttpActionResult GetServer()
        {
            try
            {
                var user = GetCallingEmployee();
                // The lambda loads every computer record, keeps the OriginalComputer instances and
                // maps each one to a ServerModel; it does not read its odata argument.
                var collection = ODataMyCollection<ServerModel>(odata =>
                {
                    return new OriginalComputerCollection().Load().OfType<OriginalComputer>().ToList().Select(item => item.ToModel()).ToList();
                });
                return Ok(collection);
            }
            catch (ODataException ex)
            {
                // A malformed OData query surfaces as an ODataException and becomes a 400 carrying
                // its message; any other failure becomes a 500.
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }
        [Route("", Name = "PostServer")]
        [ResponseType(typeof(ServerModel))]
        public async Task<IHttpActionResult> PostServer([FromBody] ServerModel value)
        {
            try
            {
                // Check if user has create right
                var accessString = "uuid://OPERATION/devicechangemanagment";
                // The create right is checked before the body is looked at, so an unauthorized
                // caller gets 403 even when the body is missing.
                if (!CheckAccess(accessString, new RuleParameters { Create = true }))
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // The id is checked in its string form; a rejected value is logged only when
                // warning level is enabled, and the response text stays generic.
                if (!ODataQueryOptionsExtensions.IsCleanInput(value.Id.ToString()))
                {
                    if (Logger.ShouldLog(Level.Warning))
                        Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", value.Id.ToString());

                    return BadRequest("Invalid input"); // Do not give away cues to hackers
                }

                // An id that already exists is refused with 400, so POST never overwrites an
                // existing record.
                OriginalComputer item = OriginalComputer.GetByID(value.Id);
                if (item != null)
                    return BadRequest($"The id {value.Id} already exists in the database. Specify a unique id or use a PUT to update this resource");
                // Guid.Empty means the client supplied no id, so New() is called without one; any
                // other Guid becomes the new record's id.
                item = value.Id != Guid.Empty ? OriginalComputer.New(value.Id) : OriginalComputer.New();

                var serverModel = (await AddOrUpdate(value, item)).ToModel();

                // Embedded from the request body is copied onto the returned model.
                serverModel.Embedded = value.Embedded;

                // For Create we return a the 201 response with the location URL in the Header and return the 201 model in the body
                var location = UrlRouteManager.GetUrl(Request, "GetServerById", new { id = serverModel.Id.ToString() });

                // Responds 201 with a Location header built from the GetServerById route for the
                // saved record's id.
                return Created(location, serverModel);
            }
            catch(ValidationException vex)
            {
                Logger.Log(this, vex);
                // ValidationException comes from ValidateAndThrow in AddOrUpdate, so the rejected
                // entity was not saved.
                return BadRequest(vex); // Let the user know they made invalid request
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }
        /// <summary>
        /// Gets the specified Server resource.
        /// </summary>
        [Route("{id}", Name = "GetServerById")]
        [ResponseType(typeof(ServerModel))]
        public IHttpActionResult GetServerById(string id)
        {
            try
            {
                // No access rights are passed here, so GetComputerForRequest skips CheckAccess and
                // only performs the lookup.
                var serverModel = GetComputerForRequest(id).ToModel();

                var options = GetODataQueryOptions<ServerModel>(Request);

                return Ok(serverModel);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                // Thrown by GetComputerForRequest only when access rights were passed, which is
                // never the case on this path.
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                // The lookup found no match, or the id failed the input check.
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }
        [Route("{id}", Name = "PutServerById")]
        [ResponseType(typeof(ServerModel))]
        public async Task<IHttpActionResult> PutServerById(string id, [FromBody] ServerModel value)
        {
            try
            {
                // The lookup and the Edit check run before the body null check, so a missing
                // server with an empty body answers 404 rather than 400.
                var existing = GetComputerForRequest(id, new RuleParameters { Edit = true });

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // Responds 200 with the model built from the entity returned by the save.
                var computerModel = (await AddOrUpdate(value, existing)).ToModel();
                return Ok(computerModel);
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
            catch (ValidationException vex)
            {
                Logger.Log(this, vex);
                return BadRequest(vex);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }
        /// <summary>
        /// deletes the specified Server resource.
        /// </summary>
        [Route("{id}", Name = "DeleteServerById")]
        public async Task<IHttpActionResult> DeleteServerById(string id)
        {
            try
            {
                // The Delete right is checked and the record resolved before anything is removed;
                // a missing record gives 404 and nothing is deleted.
                var toDelete = GetComputerForRequest(id, new RuleParameters { Delete = true });
                await ConfigurationService.DeleteEntity< OriginalComputerCollection, OriginalComputer> (toDelete);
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
            // Reached only when the delete completed without throwing.
            return Ok();
        }
        /// <summary>
        /// Each field is passed to SetIfNotNull together with the entity's current value, then the
        /// whole entity is validated and saved; the saved entity is returned for both POST and PUT.
        /// </summary>
        private async Task<OriginalComputer> AddOrUpdate(ServerModel value, OriginalComputer item)
        {
            item.Name = SetIfNotNull(value.Name, item.Name);
            item.AppTypeValue = SetIfNotNull(value.ServerType, item.AppTypeValue);
            item.Domain = SetIfNotNull(value.Domain, item.Domain);
            item.IPAddress = SetIfNotNull(value.IpAddressOrDnsName, item.IPAddress);
            item.FullName = SetIfNotNull(value.FQDN, item.FullName);
            item.MitaiBindingIP = SetIfNotNull(value.MitaiBindingIP, item.MitaiBindingIP);
            item.MaxAllowedConcurrentUpdateDownloaders = SetIfNotNull(value.MaxAllowedConcurrentUpdateDownloaders, item.MaxAllowedConcurrentUpdateDownloaders);
            // Validation runs before SaveEntity, so an invalid entity throws ValidationException
            // here and the save is never attempted.
            item.ValidateAndThrow();
            return await ConfigurationService.SaveEntity(item);
        }
        private OriginalComputer GetComputerForRequest(string id, RuleParameters accessRights = null)
        {
            // Rights are checked only when supplied, which lets GetServerById read without an
            // access check while PUT and DELETE pass Edit or Delete.
            if (accessRights != null && !CheckAccess("uuid://OPERATION/devicechangemanagment", accessRights))
                throw new UnauthorizedAccessException();

            var query = new OriginalComputerCollection();
            // An id such as a Guid string adds an ID criterion to the query, while an id like
            // "web01" does not parse and adds none.
            if (Guid.TryParse(id, out Guid guid))
            {
                query.Where(OriginalComputer.Properties.ID, guid, CriteriaOperator.Equals);
            }
            OriginalComputer computer;
            // A value that fails the input check is logged and treated as not found rather than
            // being put into the query.
            if (!ODataQueryOptionsExtensions.IsCleanInput(id))
            {
                if (Logger.ShouldLog(Level.Warning))
                    Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", id);

                computer = null;
            }
            else
                computer = query.Where(OriginalComputer.Properties.Name, id, CriteriaOperator.EqualIgnoreCase).Load().OfType<OriginalComputer>().FirstOrDefault();

            // Both a failed input check and an empty query result end here, so callers see the
            // same 404 for either case.
            if (computer == null)
            {
                throw new DeviceNotFoundException(id);
            }
            return computer;
        }

    }
}
