/*
 * Exposes routing call variables over an authorized HTTP API under api/v1/routing/variables, with
 * listing under OData query options and a name search, plus create, read, update and delete. Each
 * single-item action resolves its variable through GetVariableForRequest, which accepts either a
 * Guid ID or an exact name and throws DeviceNotFoundException when nothing matches; the actions
 * turn that exception into 404. Create and update both go through SaveVariable, which copies
 * fields from the incoming model, validates and persists through the configuration service. List,
 * get and create responses carry a self link built from the GetVariableById route.
 */
using Csla;
using System;
using System.Linq;
using System.Net.Http;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;
using Microsoft.OData;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Framework.Common.Logging;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Properties;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Services;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using Elderix.Routing.Workflow.Common.Variable;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;

using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;

namespace Elderix.DralelioConfig.Controllers.Routing
{
    /// <summary>
    /// Provides access to routing variables
    /// </summary>
    [OpenApiTag("Variables", Description = "Provides access to routing variables")]
    [Authorize]
    [RoutePrefix("api/v1/routing/variables")]
    public class VariablesController : BaseConfigApiController
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public VariablesController(Services.IConfiguration configuration, Services.ISecurity security) : base(configuration, security)
        {
        }

        /// <summary>
        /// Gets variables based on query options:
        /// "/api/v1/routing/variables?$orderby=Name&$top=20"
        /// </summary>
        [Route("", Name = "GetVariables")]
        [ResponseType(typeof(ResourceCollection<VariableModel>))]
        public IHttpActionResult GetVariables()
        {
            try
            {
                // The delegate receives the request's OData query options and returns the full
                // list of models for ODataMyCollection to shape.
                var collection = ODataMyCollection<VariableModel>(new Func<ODataQueryOptions, IEnumerable<VariableModel>>((odata) =>
                {
                    // search is null when the request has no search clause, and in that case every
                    // variable is kept.
                    var search = odata.SearchQuery();
                    // Loads every call variable, keeps only CallVariable instances and filters by
                    // a case-insensitive substring match on Name; string.Format turns a null Name
                    // into an empty string so ToLowerInvariant never sees null. Example: search
                    // "ABC" matches a variable named "myAbcVar".
                    return new CallVariableCollection().Load().OfType<CallVariable>().ToList()
                        .Where((item) => search == null || string.Format("{0}", item.Name).ToLowerInvariant().Contains(search.SearchClause.ToLowerInvariant()))
                        .Select((item) =>
                        {
                            var model = item.ToModel();
                            // Each listed model gets a self link to GetVariableById for its own
                            // Id.
                            AddLinks(Request, model);
                            return model;
                        })
                        .ToList();
               }));
                // The read check passes no rule parameters, while create, update and delete ask
                // for Create or Delete rights.
                if(!CheckAccess("uuid://OPERATION/devicechangemanagment"))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                return Ok(collection);
            }
            catch (ODataException ex)
            {
                // Malformed OData query options arrive as ODataException and are reported as 400
                // with the exception message.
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
        /// Creates a variable. 
        /// If the id is not provided, it is assigned.
        /// If the id already exists in the database then the post will fail. 
        /// Instead provide a unique Id or use a Put to update the resource
        /// </summary>
        [Route("", Name = "PostVariable")]
        [ApiExplorerSettings(IgnoreApi = false)]
        [ResponseType(typeof(VariableModel))]
        public async Task<IHttpActionResult> PostVariable([FromBody] VariableModel value)
        {
            try
            {
                // Create rights are checked before the body is inspected, so a caller without them
                // gets 403 even when the body is empty.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters() { Create = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
                CallVariable device = null;
                // The Id is passed through IsCleanInput as a string before it is used in a lookup;
                // input that fails returns 400 without touching storage.
                var isClean = value.Id.ToString().IsCleanInput();
                if (isClean)
                {
                    device = Entity<CallVariable>.GetByID(value.Id);
                }
                else
                    return BadRequest("Potentially unsafe input detected");

                // An existing entity with the same Id makes the POST fail with 400, pointing the
                // caller to PUT.
                if (device != null)
                {
                    return BadRequest(string.Format("The id {0} already exists in the database. Specify a unique id or use a PUT to update this resource", value.Id));
                }
                // An empty Guid means no id was supplied, so CallVariable.New() assigns one;
                // otherwise the supplied id is kept. isClean is always true here because the
                // unclean case has already returned.
                device = value.Id != Guid.Empty && isClean ? CallVariable.New(value.Id) : CallVariable.New();
                var model = (await SaveVariable(value, device)).ToModel();
                // Embedded content from the request body is carried over to the response model.
                model.Embedded = value.Embedded;
                AddLinks(this.Request, model);
                // The Location returned with 201 Created points to GetVariableById for the new id.
                var location = UrlRouteManager.GetUrl(this.Request, "GetVariableById", new { id = model.Id.ToString() });
                return Created(location, model);
            }
            catch (ValidationException vex)
            {
                // A ValidationException thrown by ValidateAndThrow inside SaveVariable becomes 400
                // with the validation details.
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
        /// Gets a resource with the specified Id or Name
        /// </summary>
        [Route("{id}", Name = "GetVariableById")]
        [ResponseType(typeof(VariableModel))]
        public IHttpActionResult GetVariableById(string id)
        {
            try
            {
                // The lookup runs before the access check, so an unknown id yields 404 through
                // DeviceNotFoundException whatever the caller's permissions.
                var item = GetVariableForRequest(id);
                if(!CheckAccess("uuid://OPERATION/devicechangemanagment"))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                var model = item.ToModel();
                AddLinks(Request, model);
                return Ok(model);
            }
            catch (UnauthorizedAccessException ex)
            {
                // UnauthorizedAccessException becomes 401, unlike a failed CheckAccess, which
                // returns 403.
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
        /// Updates the existing resource.  If the resource does not exist a 404 is returned
        /// </summary>
        [Route("{id}", Name = "PutVariableById")]
        [ApiExplorerSettings(IgnoreApi = false)]
        [ResponseType(typeof(VariableModel))]
        public async Task<IHttpActionResult> PutVariableById(string id, [FromBody] VariableModel value)
        {
            try
            {
                // id may be a Guid or a name; the resolved entity is updated in place, so an Id in
                // the body is never applied.
                var item = GetVariableForRequest(id);
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters() { Create = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
                // PUT returns the saved model without adding a self link, unlike GET and POST.
                var model = (await SaveVariable(value, item)).ToModel();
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
        /// Deletes a variable only if it not used in any workflow
        /// If a variable is used in workflow, it will not be deleted
        /// </summary>
        [Route("{id}", Name = "DeleteVariableById")]
        [ApiExplorerSettings(IgnoreApi = false)]
        public async Task<IHttpActionResult> DeleteVariableById(string id)
        {
            try
            {
                var item = GetVariableForRequest(id);
                // Delete requires the Delete flag, whereas POST and PUT ask for Create.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters() { Delete = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                
                // The configuration service performs the deletion; a ValidationException raised
                // from it becomes 400.
                await ConfigurationService.DeleteEntity<CallVariableCollection, CallVariable>(item);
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
            // Reached only when deletion completed without throwing, because every catch block
            // returns its own result.
            return Ok();
        }

        /// <summary>
        /// Inject links into the item
        /// </summary>
        static private void AddLinks(HttpRequestMessage request, VariableModel model)
        {
            // Builds the self URL from the GetVariableById route so links stay consistent with the
            // Location header set by POST.
            var modelGetUrl = UrlRouteManager.GetUrl(request, "GetVariableById", new { id = model.Id.ToString() });
            model.AddLink("self", modelGetUrl);
        }

        /// <summary>
        /// Passes Name, DisplayName and Description through SetIfNotNull with the entity's current
        /// value as the second argument, while SendToScreenPop is always overwritten from
        /// SendToDesktop and CategoryType is forced to CustomSessionCache on every save. Example: a
        /// PUT body carrying only Name still sets SendToScreenPop to whatever SendToDesktop holds
        /// in that body.
        /// </summary>
        async Task<CallVariable> SaveVariable(VariableModel value, CallVariable item)
        {
            item.Name = SetIfNotNull(value.Name, item.Name);
            item.DisplayName = SetIfNotNull(value.DisplayName, item.DisplayName);
            item.Description = SetIfNotNull(value.Description, item.Description);
            item.SendToScreenPop = value.SendToDesktop;
            item.CategoryType = CategoryType.CustomSessionCache;
            // Validation runs before saving, so an invalid entity throws ValidationException and
            // never reaches the service.
            item.ValidateAndThrow();
            // The entity returned by SaveEntity, not the one passed in, is what callers convert
            // into the response model.
            return await ConfigurationService.SaveEntity(item);           
        }

        /// <exception cref="DeviceNotFoundException"></exception>
        private CallVariable GetVariableForRequest(string id)
        {
            // The collection starts with no criteria; criteria are added below before a single
            // Load.
            var devices = new CallVariableCollection();
            // Only an id that parses as a Guid adds an ID criterion; a plain name such as "Queue1"
            // gets just the Name criterion.
            if (Guid.TryParse(id, out var itemGuid))
            {
                devices.Where(CallVariable.Properties.ID, itemGuid, CriteriaOperator.Equals, CombinationOperator.Or);
            }
            CallVariable item = null;

            // When IsCleanInput rejects the id, no query runs at all and item stays null.
            if (id.IsCleanInput())
            {
                // Name matching is exact, OR-combined with the ID criterion added above when the
                // id parses as a Guid, so a value can match either by ID or by Name; the first
                // loaded match wins.
                item = devices.Where(CallVariable.Properties.Name, id, CriteriaOperator.Equals, CombinationOperator.Or).Load().FirstOrDefault();
            }
            // Covers both no match and input rejected by IsCleanInput, and callers turn either
            // case into 404.
            if (item == null)
                throw new DeviceNotFoundException(id);
            return item;
        }
    }
}
