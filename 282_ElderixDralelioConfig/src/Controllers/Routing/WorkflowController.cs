/*
 * Serves an authenticated HTTP API for reading, updating and deleting two kinds of routing
 * entities, callflows (workflows) and subroutines, both handled as IWorkflowEntity and returned as
 * WorkflowModel. Each single-item action first resolves the entity through GetForRequest by GUID
 * or name, then checks access against the same operation URI, adding Edit or Delete flags for
 * writes. List actions load every entity, filter by the OData search text in memory, and attach a
 * self link through AddLinks using the route name of the matching single-item action. Single reads
 * also load the entity's XAML as a DynamicActivity and store its serialized implementation on the
 * model. Updates go through AddOrUpdate, and exceptions are turned into status codes: not found
 * gives 404, unauthorized gives 401, validation gives 400 and anything else gives 500.
 */
using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;
using Csla;
using ValidationException = Elderix.DralelioConfig.Models.ValidationException;
using Elderix.DralelioConfig.Models;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Elderix.DralelioConfig.Services;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System.Activities;
using System.Activities.XamlIntegration;
using Newtonsoft.Json;
using Microsoft.AspNet.OData;
using Microsoft.OData;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Logging;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using Elderix.DralelioConfig.Services;
using Elderix.DralelioConfig.Infrastructure;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using Elderix.DralelioConfig.Properties;
using System.Web;
using jaltaRen.Framework.Common;


namespace Elderix.DralelioConfig.Controllers.Routing
{
    /// <summary>
    /// Authorize rejects anonymous callers, IgnoreApi keeps the controller out of the Web API
    /// explorer, and OpenApiTag groups its actions in the NSwag output.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/routing/workflows")]
    [ApiExplorerSettings(IgnoreApi = true)]
    [OpenApiTag("Workflow", Description = "Experimental<br />Provides access to routing workflows")]
    public class WorkflowController : BaseConfigApiController
    {

        /// <summary>
        /// Both dependencies are passed unchanged to BaseConfigApiController, and this class
        /// declares no fields of its own.
        /// </summary>
        public WorkflowController(IConfiguration configuration, ISecurity security)
            : base(configuration, security)
        {

        }


        #region Workflows

        /// <summary>
        /// Returns all Workflows
        /// </summary>
        /// <returns>200-OK, 500-InternalServerError</returns>
        [Route("", Name = "GetWorkflows")]
        [ResponseType(typeof(ResourceCollection<WorkflowModel>))]
        public IHttpActionResult GetWorkflows()
        {
            // A malformed OData query surfaces as ODataException and becomes 400 with its message,
            // while any other failure is logged and returned as 500.
            try
            {
                // The delegate receives the request's OData options and returns the complete
                // filtered list of models.
                var oModels = ODataMyCollection<WorkflowModel>(odata =>
                {
                    // A null search means no $search was given, so every callflow passes the
                    // filter below.
                    var search = odata.SearchQuery();
                    // All callflows are loaded and materialized before filtering, so the search
                    // runs in memory as a case-insensitive substring test; interpolating item.Name
                    // turns a null name into an empty string so ToLowerInvariant cannot throw. For
                    // example, a search of "main" keeps a callflow named "MainFlow".
                    return new CallflowCollection().Load().OfType<Callflow>().ToList().Where(item => search == null || $"{item.Name}".ToLowerInvariant().Contains(search.SearchClause.ToLowerInvariant())).Select(item =>
                    {
                        var r = item.ToModel();
                        // No route name is passed, so the self link uses the default
                        // GetWorkflowById route.
                        AddLinks(Request, r);
                        return r;
                    }).ToList();
                });


                // The access check runs after the collection has been built, so a caller without
                // rights still triggers the full load, and an OData error from it yields 400
                // rather than 403.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment"))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                return Ok(oModels);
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
        /// Get's a workflow by it's Id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Route("{id}", Name = "GetWorkflowById")]
        [ResponseType(typeof(WorkflowModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult GetWorkflowById(string id)
        {
            try
            {

                // GetForRequest throws DeviceNotFoundException when nothing matches, and because
                // this comes before CheckAccess an unknown id answers 404 whatever the caller's
                // rights.
                var item = GetForRequest(id);
                var model = item.ToModel();

                if (!CheckAccess("uuid://OPERATION/devicechangemanagment"))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                // The XAML root is cast to DynamicActivity and its Implementation factory is
                // invoked to build the activity tree that gets serialized; any failure here,
                // including a root that is not a DynamicActivity, is not caught locally and makes
                // the request return 500.
                var variable = ActivityXamlServices.Load(item.GetXamlFile());
                var dynamicActivity = (DynamicActivity)variable;
                var i = dynamicActivity.Implementation.Invoke();

                var implementation = JsonConvert.SerializeObject(i);

                // Implementation carries the activity tree as a JSON string, not as a nested
                // object.
                model.Implementation = implementation;

                //Attach the links
                AddLinks(Request, model);

                return Ok(model);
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
        /// Updates a Workflow by Id
        /// </summary>
        /// <param name="id">The id of the resource</param>
        /// <param name="value">The model</param>
        /// <returns>200-OK, 403-Forbidden, 404-NotFound, 500-InternalServerError</returns>
        [Route("{id}", Name = "PutWorkflowById")]
        [ResponseType(typeof(WorkflowModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> PutWorkflowById(string id, [FromBody] WorkflowModel value)
        {
            try
            {
                // The checks run in this order: lookup (404), then permission (403), then the
                // null-body check (400), so a missing entity is reported even when the body is
                // also null.
                var item = GetForRequest(id);

                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Edit = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                // A body that cannot be bound to WorkflowModel arrives as null and is rejected
                // only after the entity and the caller's rights have been confirmed.
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // AddOrUpdate changes the loaded entity in place and saves it, and the saved
                // entity is mapped back to a model; unlike the GET actions, no self link is
                // attached to this response.
                var model = (await AddOrUpdate(value, item)).ToModel();
                return Ok(model);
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
                return BadRequest(e);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Deletes a Workflow.
        /// </summary>
        /// <param name="id">The id of the resource to delete</param>
        /// <returns>200-Ok, 403-NotFound, 404-BadRequest, 500-InternalServerError</returns>
        [Route("{id}", Name = "DeleteWorkflowById")]
        public async Task<IHttpActionResult> DeleteWorkflowById(string id)
        {
            try
            {
                var item = GetForRequest(id);

                // The Delete flag asks the access rule for delete rights rather than the plain
                // read rights used by the GET actions.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Delete = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                // The cast to Callflow holds because GetForRequest without isSubroutine only
                // yields items filtered with OfType<Callflow>.
                await ConfigurationService.DeleteEntity<CallflowCollection, Callflow>((Callflow)item);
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
                return BadRequest(e);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
            // Reached only when the try block finishes without returning, so a successful delete
            // answers 200 with no body.
            return Ok();
        }

        #endregion

        #region Subroutines
        /// <summary>
        /// Returns all Subroutines
        /// </summary>
        /// <returns>200-OK, 500-InternalServerError</returns>
        [Route("subroutines", Name = "GetSubroutine")]
        [ResponseType(typeof(ResourceCollection<WorkflowModel>))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult GetSubroutine()
        {
            try
            {
                // Same in-memory listing and search as GetWorkflows, but run over subroutines.
                var oModels = ODataMyCollection<WorkflowModel>(odata =>
                {
                    var search = odata.SearchQuery();
                    return new SubroutineCollection().Load().OfType<Subroutine>().ToList().Where(item => search == null || $"{item.Name}".ToLowerInvariant().Contains(search.SearchClause.ToLowerInvariant())).Select(item =>
                    {
                        var r = item.ToModel();
                        // Passing GetSubroutineById makes the self link resolve to the
                        // subroutines/{id} template instead of the workflow route.
                        AddLinks(Request, r, "GetSubroutineById");
                        return r;
                    }).ToList();
                });


                if (!CheckAccess("uuid://OPERATION/devicechangemanagment"))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                return Ok(oModels);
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
        /// Get's a workflow by it's Id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Route("subroutines/{id}", Name = "GetSubroutineById")]
        [ResponseType(typeof(WorkflowModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult GetSubroutineById(string id)
        {
            try
            {
                // isSubroutine switches the lookup to SubroutineCollection, so a callflow id or
                // name is not found here.
                var item = GetForRequest(id, isSubroutine: true);
                var operation = "uuid://OPERATION/devicechangemanagment";
                // Unlike GetWorkflowById, access is checked before the entity is mapped to a
                // model.
                if (!CheckAccess(operation))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                var model = item.ToModel();

                // XAML failures are logged and swallowed here, so a subroutine whose XAML cannot
                // be loaded is still returned with 200 and without an Implementation value.
                try
                {
                    var variable = ActivityXamlServices.Load(item.GetXamlFile());
                    var dynamicActivity = (DynamicActivity)variable;
                    var i = dynamicActivity.Implementation.Invoke();
                    var implementation = JsonConvert.SerializeObject(i);

                    model.Implementation = implementation;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "Could not load xaml {0}", ex);
                }

                //Attach the links
                AddLinks(Request, model, "GetSubroutineById");

                return Ok(model);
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
        /// Updates a Subroutines by Id
        /// </summary>
        /// <param name="id">The id of the resource</param>
        /// <param name="value">The model</param>
        /// <returns>200-OK, 403-Forbidden, 404-NotFound, 500-InternalServerError</returns>
        [Route("subroutines/{id}", Name = "PutSubroutineById")]
        [ResponseType(typeof(WorkflowModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> PutSubroutineById(string id, [FromBody] WorkflowModel value)
        {
            try
            {
                // The lookup runs before the permission and body checks, so the 404, 403 and 400
                // outcomes follow the same order as in PutWorkflowById.
                var item = GetForRequest(id, isSubroutine: true);

                var operation = "uuid://OPERATION/devicechangemanagment";
                if (!CheckAccess(operation, new RuleParameters { Edit = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                var model = (await AddOrUpdate(value, item)).ToModel();
                return Ok(model);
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
                // Validation failures on this action return 400 without being logged, unlike the
                // other handlers.
                return BadRequest(e);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Deletes a Subroutine.
        /// </summary>
        /// <param name="id">The id of the resource to delete</param>
        /// <returns>200-Ok, 403-NotFound, 404-BadRequest, 500-InternalServerError</returns>
        [Route("subroutines/{id}", Name = "DeleteSubroutineById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> DeleteSubroutineById(string id)
        {
            try
            {
                var item = GetForRequest(id, isSubroutine: true);

                var operation = "uuid://OPERATION/devicechangemanagment";
                if (!CheckAccess(operation, new RuleParameters { Delete = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                // The cast to Subroutine matches the OfType<Subroutine> filter GetForRequest
                // applies when isSubroutine is true.
                await ConfigurationService.DeleteEntity<SubroutineCollection, Subroutine>((Subroutine)item);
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
                return BadRequest(e);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
            // A successful delete answers 200 with no body.
            return Ok();
        }


        #endregion 

        /// <summary>
        /// Builds the self URL from the named route with model.Id as the id value. The default
        /// routeName points at the workflow route, so subroutine callers must pass
        /// GetSubroutineById or their links would resolve to the workflow path.
        /// </summary>
        private static void AddLinks(System.Net.Http.HttpRequestMessage request, WorkflowModel model, string routeName = "GetWorkflowById")
        {
            //Attach the links
            string selfLink = UrlRouteManager.GetUrl(request, routeName, new { id = model.Id.ToString() });
            model.AddLink("self", selfLink);
        }

        /// <summary>
        /// Only Name is copied from the request, and only when it is non-empty; a null or empty
        /// name keeps the stored one, and every other field of the model, including Implementation,
        /// is ignored. Validation runs before the save, so a validation failure stops
        /// SaveWorkflowEntity from being called.
        /// </summary>
        private async Task<IWorkflowEntity> AddOrUpdate(WorkflowModel value, IWorkflowEntity item)
        {
            if (!string.IsNullOrEmpty(value.Name))
            {
                item.Name = value.Name;
            }

            item.ValidateAndThrow();
            return await ConfigurationService.SaveWorkflowEntity(item);
        }

        /// <summary>
        /// Resolves an id that may be either a GUID or a name into a single callflow or subroutine,
        /// and throws DeviceNotFoundException when nothing matches.
        /// </summary>
        private IWorkflowEntity GetForRequest(string id, bool isSubroutine = false)
        {
            IWorkflowEntity item;
            if (!isSubroutine)
            {
                var collection = new CallflowCollection();
                // An ID criterion is added only when the id parses as a GUID; the name criterion
                // below is joined to it with Or, so a GUID-shaped name can also match.
                if (Guid.TryParse(id, out var guid))
                {
                //This is the id
                collection.Where(Callflow.Properties.ID, guid);
                }
                // When id is a GUID the first loaded row is accepted as returned by the query;
                // otherwise the Like criterion can return near matches, so the row must also equal
                // id ignoring case. For example, an id of "Main" accepts a row named "main" but
                // skips one named "MainFlow".
                item = collection.Where(Callflow.Properties.Name, id, CriteriaOperator.Like, CombinationOperator.Or).Load().OfType<Callflow>().FirstOrDefault(c => Guid.TryParse(id, out _) || string.Equals(c.Name, id, StringComparison.OrdinalIgnoreCase));
            }
            else
            {
                var collection = new SubroutineCollection();
                if (Guid.TryParse(id, out var guid))
                {
                //This is the id
                collection.Where(Subroutine.Properties.ID, guid);
                }
                item = collection.Where(Subroutine.Properties.Name, id, CriteriaOperator.Like, CombinationOperator.Or).Load().OfType<Subroutine>().FirstOrDefault(s => Guid.TryParse(id, out _) || string.Equals(s.Name, id, StringComparison.OrdinalIgnoreCase));
            }
            // Both branches end here, so a miss from either collection reaches the callers' 404
            // handlers.
            if (item == null) throw new DeviceNotFoundException(id);
            return item;
        }


    }

}
