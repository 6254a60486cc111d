/*
 * Exposes endpoints under api/v1/routing/workflows that list, read, update and delete callflow
 * workflows and subroutines held in the entity cache. Each single-item action resolves its target
 * through GetForRequest. That method looks up a Callflow or a Subroutine by fuzzy identifier match
 * and checks the caller's access rights, throwing exceptions that each action maps to 404, 401,
 * validation failure or 500. List actions filter the cache by caller access and an optional OData
 * search clause. Single-item reads also load the stored XAML and return its implementation as
 * JSON, while updates go through AddOrUpdate, which validates before saving.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using Newtonsoft.Json;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.RenvoVik.Controllers.Routing
{
    /// <summary>
    /// Every action requires an authenticated caller. IgnoreApi keeps these routes out of
    /// ApiExplorer descriptions, so the ApiExplorer-based help page does not list them.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/routing/workflows")]
    [ApiExplorerSettings(IgnoreApi = true)]
    [NSwag.Annotations.OpenApiTag("Workflow", Description = "Experimental<br />Provides access to routing workflows")]
    public class WorkflowController : BaseConfigApiController
    {
        /// <summary>
        /// Class initializer
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="security"></param>
        /// <param name="entityCache"></param>
        public WorkflowController(IConfiguration configuration, ISecurity security, IObservableEntityCache entityCache) :
            base(configuration, security, entityCache)
        {
        }

        /// <summary>
        /// Get the workflows
        /// </summary>
        /// <returns></returns>
        [Route("", Name = "GetWorkflows")]
        [ResponseType(typeof(ResourceCollection<WorkflowModel>))]
        public IHttpActionResult GetWorkflows()
        {
            try
            {
                // The caller is resolved once, outside the OData callback, and captured so the
                // per-item access filter reuses it for every cached callflow.
                var caller = GetCallingEmployee();

                var result = this.ODataMyCollection<Models.WorkflowModel>(odata =>
                {
                    // The search query comes from the odata argument that ODataMyCollection passes
                    // in, and it is null when the request has no search.
                    var search = odata.SearchQuery();

                    // Access is checked first because && short-circuits, and a null search keeps
                    // every item the caller may see. Matching is a case-insensitive substring
                    // test: a search of "sales" keeps "Inbound Sales" and drops "Support". The
                    // interpolated name turns a null Name into an empty string, so Contains never
                    // receives null.
                    return EntityCache.GetDevices<Callflow>(item => CheckDeviceAccess(caller, item) &&
                                                                    (search == null || (search != null && $"{item.Name}".Contains(search.SearchClause, StringComparison.InvariantCultureIgnoreCase)))).Select(item =>
                        {
                            var model = item.ToModel();
                            // Each listed model gets a self link from the GetWorkflowById route
                            // name, so that name must match the route attribute on that action.
                            AddLinks(Request, model);
                            return model;
                        });
                });

                return Ok(result);
            }
            catch (Microsoft.OData.ODataException ex)
            {
                //OData query issue
                Logger.Log(this, ex);
                // A malformed OData query becomes a 400 carrying the parser message instead of a
                // 500.
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Get a workflow by unique identifier
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Route("{id}", Name = "GetWorkflowById")]
        [ResponseType(typeof(WorkflowModel))]
        public IHttpActionResult GetWorkflowById(string id)
        {
            try
            {
                // No accessRights are passed, so GetForRequest calls CheckDeviceAccess with null,
                // and that method decides the level needed to read.
                var item = GetForRequest(id);
                var result = item.ToModel();
                // The stored XAML is loaded as a DynamicActivity, and its Implementation delegate
                // is invoked to get the root activity, which Json.NET serialises to text. XAML
                // that is not a DynamicActivity fails the cast and ends in the 500 branch.
                var deserialisedJsonStatement = JsonConvert.SerializeObject(((System.Activities.DynamicActivity)System.Activities.XamlIntegration.ActivityXamlServices.Load(item.GetXamlFile())).Implementation());
                // The JSON is stored as a string on the model, so it appears as an escaped string
                // inside the response body.
                result.Implementation = deserialisedJsonStatement;
                AddLinks(Request, result);
                return Ok(result);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                // A caller lacking rights on this item gets 401 from Unauthorized().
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
        /// Update a workflow by id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [Route("{id}", Name = "PutWorkflowById")]
        [ResponseType(typeof(WorkflowModel))]
        public async Task<IHttpActionResult> PutWorkflowById(string id, [FromBody] WorkflowModel value)
        {
            try
            {
                // Requires edit rights. The lookup and access check run before the body check, so
                // a missing or forbidden item answers 404 or 401 even when the body is also null.
                var item = this.GetForRequest(id, accessRights: new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters { Edit = true });

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // AddOrUpdate changes the entity object obtained from the cache, then saves it
                // through the configuration service.
                var result = await AddOrUpdate(value, item);

                // The response is built from the entity the service returned. Unlike the GET
                // actions, it gets no self link and no Implementation JSON.
                var model = result.ToModel();
                return Ok(model);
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
                // Failures from ValidateAndThrow inside AddOrUpdate land here and are returned
                // with their message.
                return new ValidationFailedResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Delete a workflow
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Route("{id}", Name = "DeleteWorkflowById")]
        public async Task<IHttpActionResult> DeleteWorkflowById(string id)
        {
            try
            {
                // isSubroutine keeps its default of false, so only Callflow entities can be
                // matched and deleted here.
                var item = this.GetForRequest(id, accessRights: new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters { Delete = true });
                await ConfigurationService.DeleteWorkflow(item);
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
                return new ValidationFailedResult(Request, ex.Message);
            }

            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
            // Reached only when the delete completed without an exception, since every catch
            // branch returns earlier.
            return Ok();
        }
        #region Subroutine
        /// <summary>
        /// Get the subroutines
        /// </summary>
        /// <returns></returns>
        [Route("subroutines", Name = "GetSubroutine")]
        [ResponseType(typeof(ResourceCollection<WorkflowModel>))]
        public IHttpActionResult GetSubroutine()
        {
            try
            {
                var caller = GetCallingEmployee();

                var result = this.ODataMyCollection<Models.WorkflowModel>(odata =>
                {
                    var search = odata.SearchQuery();

                    // Same filter as GetWorkflows, but over Subroutine entities from the cache.
                    return EntityCache.GetDevices<Subroutine>(item => CheckDeviceAccess(caller, item) &&
                                                                      (search == null || (search != null && $"{item.Name}".Contains(search.SearchClause, StringComparison.InvariantCultureIgnoreCase)))).Select(item =>
                    {
                        var model = item.ToModel();
                        // Subroutine models link through the subroutine route, so self links point
                        // to subroutines/{id}.
                        AddSubroutineLinks(Request, model);
                        return model;
                    });
                });

                return Ok(result);
            }
            catch (Microsoft.OData.ODataException ex)
            {
                //OData query issue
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
        /// Get a subroutine by unique identifier
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Route("subroutines/{id}", Name = "GetSubroutineById")]
        [ResponseType(typeof(WorkflowModel))]
        public IHttpActionResult GetSubroutineById(string id)
        {
            try
            {
                // Passing true searches Subroutine entities only, so an id that matches only a
                // callflow gives 404 here.
                var item = GetForRequest(id, true);
                var result = item.ToModel();
                // Subroutines go through the same XAML load and JSON serialisation as workflows,
                // with the same 500 outcome when the cast fails.
                var deserialisedJsonStatement = JsonConvert.SerializeObject(((System.Activities.DynamicActivity)System.Activities.XamlIntegration.ActivityXamlServices.Load(item.GetXamlFile())).Implementation());
                result.Implementation = deserialisedJsonStatement;
                AddSubroutineLinks(Request, result);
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
        /// Update a subroutine by id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [Route("subroutines/{id}", Name = "PutSubroutineById")]
        [ResponseType(typeof(WorkflowModel))]
        public async Task<IHttpActionResult> PutSubroutineById(string id, [FromBody] WorkflowModel value)
        {
            try
            {
                // Requires edit rights on a Subroutine. An id that matches only a callflow is
                // reported as not found.
                var item = this.GetForRequest(id, true, accessRights: new RuleParameters { Edit = true });

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // AddOrUpdate accepts any IWorkflowEntity, so the same rename, validate and save
                // path serves subroutines.
                var result = await AddOrUpdate(value, item);

                var model = result.ToModel();
                return Ok(model);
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
                return new ValidationFailedResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Delete a subroutine
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Route("subroutines/{id}", Name = "DeleteSubroutineById")]
        public async Task<IHttpActionResult> DeleteSubroutineById(string id)
        {
            try
            {
                var item = this.GetForRequest(id, isSubroutine: true, accessRights: new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters { Delete = true });
                // The cast holds because isSubroutine makes GetForRequest search only Subroutine
                // entities.
                await ConfigurationService.DeleteSubroutine((Subroutine)item);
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
                return new ValidationFailedResult(Request, ex.Message);
            }

            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
            // Reached only after DeleteSubroutine finished without throwing.
            return Ok();
        }
        #endregion
        /// <summary>
        /// Adds the HATEOAS links to the model
        /// </summary>
        /// <param name="request"></param>
        /// <param name="model"></param>
        private static void AddLinks(HttpRequestMessage request, WorkflowModel model)
        {
            // The self link is built from the workflow route. Subroutine models use
            // AddSubroutineLinks.
            var link = UrlRouteManager.GetUrl(request, "GetWorkflowById", new { id = model.Id.ToString() });

            // Only a self link is added, and the id is converted to text to fill the {id} route
            // parameter.
            model.AddLink("self", link, false);
        }
        /// <summary>
        /// Adds the HATEOAS links to a subroutine model
        /// </summary>
        /// <param name="request"></param>
        /// <param name="model"></param>
        private static void AddSubroutineLinks(HttpRequestMessage request, WorkflowModel model)
        {
            // Uses the GetSubroutineById route name, so the link resolves under subroutines/{id}
            // rather than the workflow route.
            var link = UrlRouteManager.GetUrl(request, "GetSubroutineById", new { id = model.Id.ToString() });

            model.AddLink("self", link, false);
        }
        /// <summary>
        /// Updates the workflow entity
        /// </summary>
        /// <param name="value"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        private async Task<IWorkflowEntity> AddOrUpdate(WorkflowModel value, IWorkflowEntity item)
        {
            // A null or empty name leaves the stored name unchanged. A body with "name":""
            // therefore only revalidates and resaves the entity, and no other model fields are
            // copied.
            if (!string.IsNullOrEmpty(value.Name))
            {
                item.Name = value.Name;
            }
            
            // Validation runs after the change, so an invalid new name throws ValidationException
            // before anything is saved.
            item.ValidateAndThrow();

            // The entity returned by the service, not the input item, becomes the result that
            // callers turn into the response model.
            return await ConfigurationService.SaveWorkflowEntity(item);
        }
        /// <summary>
        /// Gets the workflow by id specified
        /// </summary>
        /// <param name="id">The id of the workflow to get</param>
        /// <param name="isSubroutine">Whether we are looking in the subroutines list</param>
        /// <param name="accessRights">The level of access required in the face of the caller</param>
        /// <returns></returns>
        private IWorkflowEntity GetForRequest(string id, bool isSubroutine = false, RuleParameters accessRights = null)
        {
            // Only one entity type is searched per call, chosen by isSubroutine, and the match
            // uses IsFuzzyIdentifierMatch against the id text.
            var item = !isSubroutine ? EntityCache.GetDevice<Callflow>(entity => entity.IsFuzzyIdentifierMatch(id)) as IWorkflowEntity
                : EntityCache.GetDevice<Subroutine>(entity => entity.IsFuzzyIdentifierMatch(id)) as IWorkflowEntity;

            if (item == null)
            {
                // Callers map this to 404.
                throw new DeviceNotFoundException(id);
            }

            // The access check follows the lookup, so an unknown id is reported as not found
            // before any rights are evaluated. accessRights is null for the read actions.
            if (!CheckDeviceAccess(item, accessRights))
            {
                // Callers map this to 401. The message is the name of the ErrorReason.Security
                // value.
                throw new UnauthorizedAccessException(ErrorReason.Security.ToString());
            }

            return item;
        }
    }
}
