/*
 * Serves REST create, read, update and delete operations for voice routing prompts under
 * api/v1/routing/prompts. The list route loads every prompt, filters by the optional OData search
 * text against the name, and maps each prompt to a model with a self link. The single-item routes
 * first reject an id that fails IsCleanInput, then resolve it through GetForRequest, which accepts
 * either a GUID or a name. They then check the devicechangemanagment operation with a rule flag
 * matching the verb. POST and PUT share AddOrUpdate, and exceptions become status codes:
 * DeviceNotFoundException gives 404, ValidationException gives 400 and anything else gives 500.
 */
using Csla;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData.Query;
using Microsoft.OData.Edm;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Properties;
using Elderix.DralelioConfig.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;

namespace Elderix.DralelioConfig.Controllers.Routing
{
    /// <summary>
    /// Handles Routing Entity Prompt configuration changes
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/routing/prompts")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [OpenApiTag("Prompt", Description = "Experimental<br />Provides access to prompts for voice routing workflows")]
    public class PromptController : BaseConfigApiController
    {
        public PromptController(Services.IConfiguration configuration, ISecurity security) : base(configuration, security)
        {
        }

        /// <summary>
        /// Fetch a list of all prompts
        /// </summary>
        [Route("", Name = "GetPrompts")]
        [ResponseType(typeof(ResourceCollection<PromptModel>))]
        public IHttpActionResult GetPrompts()
        {
            try
            {
                // The delegate receives the OData options and builds the full model list, and the
                // result of ODataMyCollection is what gets returned.
                var models = ODataMyCollection(odata =>
                {
                    // A null search means no search text was given, so every prompt passes the
                    // filter.
                    var search = odata.SearchQuery();
                    // ToList materializes the whole collection before filtering, so the name match
                    // runs in memory. The interpolation turns a null Name into an empty string
                    // rather than throwing. For example, a search of "Main" matches both "main
                    // menu" and "MAIN" because both sides are lowercased.
                    return new PromptCollection().Load()
                        .OfType<Prompt>()
                        .ToList()
                        .Where(item =>
                            search == null ||
                            $"{item.Name}".ToLowerInvariant()
                                .Contains(search.SearchClause.ToLowerInvariant()))
                        .Select(item =>
                        {
                            // Each returned model carries a self link to the single-item GET
                            // route.
                            var newItem = item.ToModel();
                            AddLinks(Request, newItem);
                            return newItem;
                        })
                        .ToList();
                });
                // Read access is checked with no rule flags, unlike the write routes, which pass
                // Create, Edit or Delete.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment")) return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                return Ok(models);
            }
            catch (global::Microsoft.OData.ODataException ex)
            {
                // A malformed OData query surfaces as ODataException and is reported to the caller
                // as 400 rather than 500.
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
        /// Add a new prompt
        /// </summary>
        [Route("", Name = "PostPrompts")]
        [ApiExplorerSettings(IgnoreApi = false)]
        [ResponseType(typeof(PromptModel))]
        public async Task<IHttpActionResult> PostPrompts([FromBody] PromptModel value)
        {
            try
            {
                // Creation requires the Create flag on the same operation used by the read routes.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Create = true })) return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                // A body that fails to deserialize arrives here as null.
                if (value == null) return BadRequest($@"The body was incorrectly set resulting in a null object. Please inspect the value of the object");

                // Id is a Guid, so its string form is checked. If that check fails, the duplicate
                // lookup is skipped and the supplied id is not used for the new entity.
                var isCleanInput = value.Id.ToString().IsCleanInput();
                // Looks up the id first so that a POST cannot overwrite an existing prompt. An
                // existing match is rejected with 400, and the caller is pointed to PUT.
                var item = isCleanInput ? EntityMembership<Prompt, PromptMember, PromptMemberCollection>.GetByID(value.Id) : null;
                if (item != null)
                {
                    return BadRequest(
                        $"The id {value.Id} already exists in the database. Specify a unique id or use a PUT to update this resource");
                }

                // Both operands are evaluated because of the non-short-circuit &. With Id =
                // Guid.Empty the parameterless New is used, and otherwise the new prompt takes the
                // caller's id.
                item = value.Id != Guid.Empty & isCleanInput
                    ? Entity<Prompt>.New(value.Id)
                    : Entity<Prompt>.New();

                // AddOrUpdate validates and saves the prompt, and the saved entity is mapped back
                // to a model.
                var result = (await AddOrUpdate(value, item)).ToModel();
                // Embedded is copied from the request onto the returned model.
                result.Embedded = value.Embedded;
                AddLinks(Request, result);

                // The Location header is built from the GetPromptById route name, so it points at
                // the single-item GET for the saved id.
                var location = UrlRouteManager.GetUrl(Request, "GetPromptById", new
                {
                    id = result.Id.ToString()
                });

                return Created(location, result);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Gets a specific prompt by id
        /// </summary>
        [Route("{id}", Name = "GetPromptById")]
        [ResponseType(typeof(PromptModel))]
        public IHttpActionResult GetPromptById(string id)
        {
            try
            {
                // The id is screened before any lookup. The warning is written only when that log
                // level is enabled.
                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                    {
                        Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", id);
                    }
                    return BadRequest("Invalid input");
                }

                // The lookup runs before the access check, so an unknown id yields 404 from the
                // catch below whatever the caller's permissions.
                var item = GetForRequest(id);

                if (!CheckAccess("uuid://OPERATION/devicechangemanagment")) return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                var result = item.ToModel();

                AddLinks(Request, result);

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
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Updates a specific prompt by id or name
        /// </summary>
        [Route("{id}", Name = "PutPromptById")]
        [ApiExplorerSettings(IgnoreApi = false)]
        [ResponseType(typeof(PromptModel))]
        public async Task<IHttpActionResult> PutPromptById(string id, [FromBody] PromptModel value)
        {
            try
            {
                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                    {
                        Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", id);
                    }
                    return BadRequest("Invalid input");
                }

                var item = GetForRequest(id);

                // Updating requires the Edit flag.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Edit = true })) return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                // The null-body check comes after the lookup, so an unknown id with an empty body
                // still returns 404.
                if (value == null) return BadRequest($@"The body was incorrectly set resulting in a null object. Please inspect the value of the object");

                // The returned model gets no links and no Embedded value, unlike the POST
                // response.
                var result = (await AddOrUpdate(value, item)).ToModel();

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
                return BadRequest(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Deletes a specific prompt by id or name
        /// </summary>
        [Route("{id}", Name = "DeletePromptById")]
        [ApiExplorerSettings(IgnoreApi = false)]
        public async Task<IHttpActionResult> DeletePromptById(string id)
        {
            try
            {
                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                    {
                        Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", id);
                    }
                    return BadRequest("Invalid input");
                }

                var item = GetForRequest(id);

                // Deleting requires the Delete flag.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Delete = true })) return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                // Deletion goes through ConfigurationService with the resolved entity, not the raw
                // id.
                await ConfigurationService.DeleteEntity<PromptCollection, Prompt>(item);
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
                return BadRequest(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
            // Reached only when no exception was caught, and it returns 200 with no body.
            return Ok();
        }

        /// <summary>
        /// Adds the navigational links to a specified model
        /// </summary>
        /// <param name="request"></param>
        /// <param name="model"></param>
        private static void AddLinks(HttpRequestMessage request, PromptModel model)
        {
            // The self link uses the same route name as the POST Location header, keyed by the
            // model's Guid.
            var href = UrlRouteManager.GetUrl(request, "GetPromptById", new { id = model.Id.ToString() });
            model.AddLink("self", href, false);
        }

        /// <summary>
        /// Only Name is copied from the request. A null or empty name leaves the stored name
        /// unchanged, so a PUT body with no name still validates and saves the existing prompt.
        /// </summary>
        private async Task<Prompt> AddOrUpdate(PromptModel value, Prompt item)
        {
            if (!string.IsNullOrEmpty(value.Name))
            {
                item.Name = SetIfNotNull(value.Name, item.Name);
            }

            // ValidateAndThrow raises ValidationException, which POST and PUT turn into 400.
            // Nothing is saved in that case.
            item.ValidateAndThrow();
            // The saved entity returned by SaveEntity is what callers map to the response model.
            return await ConfigurationService.SaveEntity<Prompt>(item);
        }

        /// <summary>
        /// Gets a prompt based on the URL identifier provided
        /// </summary>
        /// <param name="id">This can be the name or the ID</param>
        /// <returns></returns>
        private Prompt GetForRequest(string id)
        {
            // Resolves the id as either a GUID or a name.
            var collection = new PromptCollection();
            Prompt model = null;

            // The ID criterion is applied only when the id parses as a GUID. A plain name such as
            // "Greeting" is looked up by name alone.
            if (Guid.TryParse(id, out var guid)) collection.Where(Prompt.Properties.ID, guid, CriteriaOperator.Equals, CombinationOperator.Or);
            // Both criteria are joined with Or, so a GUID-shaped id can match either the ID or a
            // name. FirstOrDefault returns the first match when the criteria hit several
            // prompts.
            if (id.IsCleanInput()) model = collection.Where(Prompt.Properties.Name, id, CriteriaOperator.Equals, CombinationOperator.Or).Load().FirstOrDefault();

            // The model stays null when nothing matches or the id fails IsCleanInput. The
            // exception thrown here is what the route handlers map to 404.
            if (model == null) throw new DeviceNotFoundException(id);

            return model;
        }
    }
}
