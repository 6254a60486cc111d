/*
 * Provides create, read, update and delete over HTTP for voice-routing prompts, using the entity
 * cache and the configuration service from the base controller. Actions that take an id resolve it
 * through GetForRequest. GetForRequest finds the prompt by fuzzy identifier match and checks
 * device access with the requested rights. It throws DeviceNotFoundException or
 * UnauthorizedAccessException, which the actions map to 404 and 401. Create and update both go
 * through AddOrUpdate, which copies the name, validates the prompt and saves it through the
 * configuration service. Returned models get a "self" link to the GetPromptById route.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using Microsoft.OData;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData.Query;

namespace Elderix.RenvoVik.Controllers.Routing
{
    [Authorize]
    [RoutePrefix("api/v1/routing/prompts")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [OpenApiTag("Prompt", Description = "Experimental<br />Provides access to prompts for voice routing workflows")]
    public class PromptController : BaseConfigApiController
    {
        public PromptController(IConfiguration configuration, ISecurity security, IObservableEntityCache entityCache) : base(configuration, security, entityCache)
        {

        }

        [Route("", Name = "GetPrompts")]
        [ResponseType(typeof(ResourceCollection<PromptModel>))]
        public IHttpActionResult GetPrompts()
        {
            try
            {
                // The calling employee is resolved once, outside the delegate, and reused in the
                // access check for each prompt.
                Employee callingEmployee = this.GetCallingEmployee();


                ResourceCollection collection = this.ODataMyCollection(delegate (ODataQueryOptions odata)
                {
                    // With no search clause, only the access check applies. With one, the prompt's
                    // Name must contain it, ignoring case. Example: "welc" matches "Welcome
                    // Greeting". Interpolating the name turns a null Name into an empty string, so
                    // a null name does not throw.
                    var search = odata.SearchQuery();
                    return EntityCache.GetDevices<Prompt>(item => this.CheckDeviceAccess(callingEmployee, item) && (search == null || $"{item.Name}".Contains(search.SearchClause, StringComparison.InvariantCultureIgnoreCase))).Select(item =>
                    {
                        var model = item.ToModel();
                        AddLinks(this.Request, model);
                        return model;
                    });
                });

                return Ok(collection);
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


        [Route("", Name = "PostPrompts")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(PromptModel))]
        public async Task<IHttpActionResult> PostPrompts([FromBody] PromptModel value)
        {
            try
            {
                // The Create right on this operation rule is checked before the body is inspected,
                // so an unauthorized caller gets 403 even when the body is null.
                string accessrule = "uuid://OPERATION/devicechangemanagment";
                if (!this.CheckAccess(accessrule, new RuleParameters() { Create = true }))
                    return new ForbiddenResult(this.Request, ErrorReason.Security.ToString());

                if (value == null)
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");

                // A prompt already stored under the given id is rejected with 400; updates must
                // use PUT.
                var device = this.EntityCache.GetDevice<Prompt>(value.Id);
                if (device != null)
                    return BadRequest($"The id {value.Id} already exists in the database. Specify a unique id or use a PUT to update this resource");


                // An empty Id lets Prompt.New() create the identity; any other Id sent by the
                // client is kept.
                device = value.Id == Guid.Empty ? Prompt.New() : Prompt.New(value.Id);

                var newdevice = await AddOrUpdate(value, device);

                var newmodel = newdevice.ToModel();

                // The response echoes the request's embedded resources rather than only what the
                // saved prompt's model carries.
                newmodel.Embedded = value.Embedded;

                AddLinks(Request, newmodel);
                var _url = UrlRouteManager.GetUrl(Request, "GetPromptById", new { id = newmodel.Id.ToString() });
                // Responds with 201, with the Location set to the GetPromptById URL of the new
                // prompt.
                return Created(_url, newmodel);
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


        [Route("{id}", Name = "GetPromptById")]
        [ResponseType(typeof(PromptModel))]
        public IHttpActionResult GetPromptById(string id)
        {
            try
            {
                var device = this.GetForRequest(id);
                var model = device.ToModel();

                AddLinks(Request, model);

                return Ok(model);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return this.Unauthorized();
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



        [Route("{id}", Name = "PutPromptById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(PromptModel))]
        public async Task<IHttpActionResult> PutPromptById(string id, [FromBody] PromptModel value)
        {
            try
            {
                // Existence and the Edit right are checked before the body. A missing prompt
                // therefore gives 404 even with a null body, and PUT never creates a prompt.
                var entity = this.GetForRequest(id, new RuleParameters() { Edit = true });

                if (value == null)
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");

                var newentity = await AddOrUpdate(value, entity);

                var model = newentity.ToModel();

                return Ok(model);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return this.Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (ValidationException ex)
            {
                return new ValidationFailedResult(this.Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }

        }

        [Route("{id}", Name = "DeletePromptById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> DeletePromptById(string id)
        {
            try
            {
                // The Delete right is required. Not-found and access failures are thrown here,
                // before the configuration service is called.
                var device = this.GetForRequest(id, new RuleParameters() { Delete = true }) as Prompt;

                await this.ConfigurationService.DeletePrompt(device);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return this.Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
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

            return Ok();
        }


        /// <summary>
        /// Adds LINKs to a prompt
        /// </summary>
        /// <param name="request"></param>
        /// <param name="model"></param>
        private static void AddLinks(System.Net.Http.HttpRequestMessage request, PromptModel model)
        {
            var _url = UrlRouteManager.GetUrl(request, "GetPromptById", new { id = $"{model.Id}" });
            model.AddLink("self", _url);
        }

        /// <summary>
        /// Helper to perform a single put or post of a prompt object
        /// </summary>
        private async Task<Prompt> AddOrUpdate(PromptModel value, Prompt item)
        {
            // Name is the only field copied from the model, and a null or empty Name keeps the
            // current one. Example: a PUT with Name "" leaves the stored name unchanged.
            if (!string.IsNullOrEmpty(value.Name))
                item.Name = value.Name;


            // Validation runs before the save so an invalid prompt is not stored. The calling
            // actions map a ValidationException to a validation-failed result.
            item.ValidateAndThrow();

            return await this.ConfigurationService.SavePrompt(item);

        }

        private Prompt GetForRequest(string id, RuleParameters accessRights = null)
        {
            // The id string is matched through IsFuzzyIdentifierMatch rather than by strict Guid
            // equality.
            var device = this.EntityCache.GetDevice<Prompt>(item => item.IsFuzzyIdentifierMatch(id));
            if (device == null)
                throw new DeviceNotFoundException(id);

            // accessRights is null for plain reads; PUT and DELETE pass Edit or Delete rights.
            if (!this.CheckDeviceAccess(device, accessRights))
                throw new UnauthorizedAccessException(ErrorReason.Security.ToString());

            return device;
        }
    }
}
