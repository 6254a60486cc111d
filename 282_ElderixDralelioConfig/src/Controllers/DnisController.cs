/*
 * Serves REST actions under api/v1/dnis for single DNIS entries and under api/v1/dnis/groups for
 * DNIS groups: listing with an optional search, reading by id, creating, updating and deleting.
 * Reads run a collection query, then a per-entry device access check either filters the results or
 * rejects the request. Writes first check an operation right, then load or create the entity, copy
 * model fields onto it, validate it and save it through ConfigurationService. The lookup helpers
 * signal missing or forbidden entries by throwing DeviceNotFoundException or
 * UnauthorizedAccessException, and each action logs and maps those to 404 or unauthorized replies.
 */
using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;
using Microsoft.OData;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using CslaCriteriaOperator = jaltaRen.Configuration.BusinessObjects.DataProviders.CriteriaOperator;

namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// The Dnis endpoint is used to query the available DNIS numbers and generate 
    /// new DNIS numbers 
    /// </summary>
    [Authorize, RoutePrefix("api/v1/dnis")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [OpenApiTag("Dnis", Description = "Dialed Number Identification Service (DNIS) is a feature of toll-free lines that identifies the telephone number the caller dials. This assists agents who handle calls for more than one business or product line. Each business or product line has its own toll - free number.When a caller dials a toll - free number, the telephone system forwards information to the agent so the agent can identify who the caller dialed. For example, a caller dials a toll - free number for a cruise line. The telephone system sends a script to the agent along with the call. The agent then knows to answer 'Good morning. Thank you for calling Southern Cruises', instead of the name of another cruise line serviced by the center.<br /> Also used for CLIP(Calling Line Identification Presentation) numbers<br />Provides access to dnis numbers")]
    public class DnisController : BaseConfigApiController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DnisController"/> class.
        /// </summary>
        public DnisController(IConfiguration configuration, ISecurity security) : base(configuration, security)
        {
        }
        /// <summary>
        /// Gets the current set of available DNIS in the system
        /// </summary>
        /// <response code="200">Success</response>
        /// <response code="403">Forbidden</response>
        /// <response code="500">Internal Server Error</response>
        /// <returns>The requested resource collection</returns>
        [Route("", Name = "GetDnis"), ResponseType(typeof(ResourceCollection<DnisModel>))]
        public IHttpActionResult GetDnis()
        {
            // An ODataException raised anywhere in this block counts as a client error and returns
            // 400 with its message. Any other exception is logged and returns 500 with the
            // exception attached.
            try
            {
                GetCallingEmployee();
                var coll = ODataMyCollection<DnisModel>((odata) =>
                {
                    // SearchQuery yields null when the request carries no search. In that case the
                    // else branch loads every DNIS with no criteria.
                    var searchOption = odata.SearchQuery();
                    DNISCollection all;
                    if (searchOption != null)
                    {
                        // cleanup the odd ways that OData represents a space in a querystring
                        var term = searchOption.SearchClause.ToLowerInvariant().Replace(@"+", @" ");
                        // Example: a search of "Sales+Desk" becomes the term "sales desk", and the
                        // collection is filtered by that term with the ILike operator on both Name
                        // and Reporting.
                        all = new DNISCollection()
                            .Where(DNIS.Properties.Name, term, CslaCriteriaOperator.ILike)
                            .Where(DNIS.Properties.Reporting, term, CslaCriteriaOperator.ILike)
                            .Load();
                    }
                    else
                    {
                        all = new DNISCollection().Load();
                    }
                    // The loaded collection is materialised into a list. Entries that fail
                    // CheckDeviceAccess for the caller are dropped, and each remaining entry is
                    // converted to a model carrying its self link. The resulting list is what the
                    // callback hands back to ODataMyCollection.
                    return all.OfType<DNIS>().ToList().Where((item) =>
                   {
                       if (!CheckDeviceAccess(item))
                           return false; // Exclude from list

                       return true; // Include in the list
                   }).Select(item =>
                   {
                       var model = item.ToModel();
                       AddLinks(Request, model);
                       return model;
                   }).ToList();
                });
                // The collection built by ODataMyCollection is returned as a 200 reply.
                return Ok(coll);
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
        /// Gets a specific Dnis for the requested Id
        /// </summary>
        /// <param name="id">Id of the Dnis to return</param>
        /// <response code="200">Success</response>
        /// <response code="403">Forbidden</response>
        /// <response code="404">Dnis not found</response>
        /// <response code="500">Internal Server Error</response>
        /// <returns>The Dnis</returns>
        [Route("{id}", Name = "GetDnisById"), ResponseType(typeof(DnisModel))]
        public IHttpActionResult GetDnisById(string id)
        {
            try
            {
                // GetDnisForRequest is called without rights here, so its access check receives
                // null. A missing id throws DeviceNotFoundException, which maps to 404 below.
                var model = GetDnisForRequest(id).ToModel();

                AddLinks(Request, model);
                return Ok(model);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                // Only an UnauthorizedAccessException reaches this branch, including a failed
                // per-entry check in the lookup.
                return base.Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                // A missing entry yields 404 rather than an error, and the exception is only
                // logged.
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
        /// Adds a new Dnis resource
        /// </summary>
        /// <param name="value">Dnis message body containining required parameters to create a new resource</param>
        /// <response code="201">Dnis Created</response>
        /// <response code="403">Forbidden</response>
        /// <response code="500">Internal Server Error</response>
        /// <returns>The newly created DNIS resource</returns>
        [Route("", Name = "PostDnis"), ApiExplorerSettings(IgnoreApi = false), ResponseType(typeof(DnisModel))]
        public async Task<IHttpActionResult> PostDnis([FromBody] DnisModel value)
        {
            try
            {
                // This operation right is checked with Create set in both create actions and both
                // update actions. A caller lacking it gets a forbidden reply before the body is
                // inspected, so a null body from such a caller yields 403, not 400.
                var accessRights = "uuid://OPERATION/devicechangemanagment";
                if (!CheckAccess(accessRights, new RuleParameters() { Create = true }))
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                if (value == null)
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");

                // Create a new instance
                var device = DNIS.GetByID(value.Id); // Couldn't do this earlier in authorization stage as we don't know what type of device
                // Posting an id that already exists is refused with 400, and the reply suggests
                // PUT for changing an existing entry.
                if (device != null)
                    return BadRequest(string.Format("The id {0} already exists in the database. Specify a unique id or use a PUT to update this resource", value.Id));

                // An empty Guid in the body falls back to the parameterless DNIS.New(). Any other
                // id is passed to New, so the client chooses the id of the new entry.
                device = value.Id != Guid.Empty ? DNIS.New(value.Id) : DNIS.New();

                // Add copies only non-null model values onto the fresh entity, so fields omitted
                // from the body keep whatever New gave them.
                device = Add(value, device);

                // Validation runs before the save, so a rejected entity never reaches SaveEntity.
                // Its ValidationException is turned into a 400 by the first catch.
                ModelExtensions.ValidateAndThrow(device);

                // The reply is built from the entity that SaveEntity returns, not from the local
                // instance.
                var result = (await ConfigurationService.SaveEntity<DNIS>(device)).ToModel();
                result.Embedded = result.Embedded;
                AddLinks(Request, result);

                // The Location of the 201 reply is the GetDnisById route filled with the saved id.
                var url = UrlRouteManager.GetUrl(Request, "GetDnisById", new { id = result.Id.ToString() });
                return Created(url, result);

            }
            catch (ValidationException ex)
            {
                // Validation failures are reported to the client as 400 with the exception as the
                // body.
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
        /// Updates a DNIS resource
        /// </summary>
        /// <param name="id">The Id of the DNIS to update</param>
        /// <param name="value">Dnis message body containining required parameters to create a new resource</param>
        /// <response code="200">Success</response>
        /// <response code="403">Forbidden</response>
        /// <response code="404">DNIS not found</response>
        /// <response code="500">Internal Server Error</response>
        /// <returns>The newly updated DNIS resource</returns>
        [Route("{id}", Name = "PutDnisById"), ApiExplorerSettings(IgnoreApi = false), ResponseType(typeof(DnisModel))]
        public async Task<IHttpActionResult> PutDnisById(string id, [FromBody] DnisModel value)
        {
            try
            {

                // The route id must parse as a Guid. A non-GUID id returns 400 before any lookup
                // is made, and the parsed value is passed on in its canonical string form.
                Guid guid;
                var accessRights = "uuid://OPERATION/devicechangemanagment";
                if (!CheckAccess(accessRights, new RuleParameters() { Create = true }))
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                if (value == null)
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");

                DNIS device;
                if (Guid.TryParse(id, out guid))
                {
                    device = GetDnisForRequest(guid.ToString(), new RuleParameters() { Edit = true }); // will throw if not found or authorized
                }
                else
                {
                    return BadRequest(string.Format("The specified 'id'='{0}' could not be parsed, use POST to create a new DNIS", id));
                }

                // Update merges the body into the stored entity field by field, so fields missing
                // from the body keep their stored values.
                device = Update(value, device);

                // Merged values are validated before saving, so a ValidationException here leaves
                // the stored entry unchanged by this request.
                ModelExtensions.ValidateAndThrow(device);

                // Save the results
                await ConfigurationService.SaveEntity<DNIS>(device);
                // The reply is built from the local entity after the await. Unlike create, no self
                // link is added here.
                var ret = device.ToModel();
                return Ok(ret);
            }
            catch (UnauthorizedAccessException ex)
            {
                // This is raised by GetDnisForRequest when the Edit check fails for this entry.
                Logger.Log(this, ex);
                return base.Unauthorized();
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
        }

        /// <summary>
        /// Deletes a DNIS resource based on the Id specified
        /// </summary>
        /// <param name="id">The Id of the DNIS to delete</param>
        /// <response code="200">Success</response>
        /// <response code="403">Forbidden</response>
        /// <response code="404">DNIS not found</response>
        /// <response code="500">Internal Server Error</response>
        /// <returns>No content on success</returns>
        [Route("{id}", Name = "DeleteDnisById"), ApiExplorerSettings(IgnoreApi = false)]
        public async Task<IHttpActionResult> DeleteDnisById(string id)
        {
            try
            {
                // Delete permission is checked per entry inside GetDnisForRequest; this action has
                // no separate operation-right check.
                var device = GetDnisForRequest(id, new RuleParameters() { Delete = true });

                // Control falls through to the Ok at the end only when the delete completes
                // without throwing, because every catch returns early.
                await ConfigurationService.DeleteEntity<DNISCollection, DNIS>(device);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return base.Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (ValidationException ex)
            {
                // Validation errors raised while deleting become 400 replies.
                Logger.Log(this, ex);
                return BadRequest(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
            return Ok();
        }

        /// <summary>
        /// Gets the current set of available DNIS Groups in the system
        /// </summary>
        /// <response code="200">Success</response>
        /// <response code="403">Forbidden</response>
        /// <response code="500">Internal Server Error</response>
        /// <returns>The requested resource collection</returns>
        [Route("groups", Name = "GetDnisGroups"), ResponseType(typeof(ResourceCollection<DnisGroupModel>))]
        public IHttpActionResult GetDnisGroups()
        {
            try
            {
                // Works like the DNIS list, but over DNISGroupCollection and DNISGroup, with the
                // same search cleanup and ILike criteria on Name and Reporting.
                var coll = ODataMyCollection<DnisGroupModel>((odata) =>
                {
                    var searchOption = odata.SearchQuery();
                    DNISGroupCollection all;
                    if (searchOption != null)
                    {
                        // cleanup the odd ways that OData represents a space in a querystring
                        var term = searchOption.SearchClause.ToLowerInvariant().Replace(@"+", @" ");
                        all = new DNISGroupCollection()
                            .Where(DNISGroup.Properties.Name, term, CslaCriteriaOperator.ILike)
                            .Where(DNISGroup.Properties.Reporting, term, CslaCriteriaOperator.ILike)
                            .Load();
                    }
                    else
                    {
                        all = new DNISGroupCollection().Load();
                    }

                    // Groups are filtered by CheckDeviceAccess before conversion, exactly as
                    // single entries are in the DNIS list.
                    return all.OfType<DNISGroup>().ToList().Where((item) =>
                    {
                        if (!CheckDeviceAccess(item))
                            return false; // Exclude from list

                        return true; // Include in the list
                    }).Select(item =>
                    {
                        // LoadMembers runs per group after the access filter, so members are
                        // loaded only for groups the caller may see, and before ToModel builds the
                        // reply.
                        item.LoadMembers();
                        var model = item.ToModel();
                        AddLinks(Request, model);
                        return model;
                    }).ToList();

                });
                return Ok(coll);
            }
            catch (ODataException ex)
            {
                Logger.Log(this, ex);
                // Malformed OData options produce 400 with the exception message, as in the DNIS
                // list.
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Gets a specific Dnis Group for the requested Id
        /// </summary>
        /// <param name="id">Id of the Dnis Group to return</param>
        /// <response code="200">Success</response>
        /// <response code="403">Forbidden</response>
        /// <response code="404">Dnis Grou not found</response>
        /// <response code="500">Internal Server Error</response>
        /// <returns>The Dnis Group</returns>
        [Route("groups/{id}", Name = "GetDnisGroupById"), ResponseType(typeof(DnisGroupModel))]
        public IHttpActionResult GetDnisGroupById(string id)
        {
            try
            {
                // The lookup throws for a missing or forbidden group, so LoadMembers only runs on
                // a group the caller may read.
                var device = GetDnisGroupForRequest(id);
                device.LoadMembers();
                var model = device.ToModel();

                AddLinks(Request, model);
                return Ok(model);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return base.Unauthorized();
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
        /// Adds a new Dnis resource
        /// </summary>
        /// <param name="value">Dnis message body containining required parameters to create a new resource</param>
        /// <response code="201">Dnis Created</response>
        /// <response code="403">Forbidden</response>
        /// <response code="500">Internal Server Error</response>
        /// <returns>The newly created DNIS Group resource</returns>
        [Route("groups", Name = "PostDnisGroup"), ApiExplorerSettings(IgnoreApi = false), ResponseType(typeof(DnisGroupModel))]
        public async Task<IHttpActionResult> PostDnisGroup([FromBody] DnisGroupModel value)
        {
            try
            {
                var accessRights = "uuid://OPERATION/devicechangemanagment";
                // Group creation needs the same operation right as DNIS creation.
                if (!CheckAccess(accessRights, new RuleParameters() { Create = true }))
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                if (value == null)
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");

                // Create a new instance
                var device = DNISGroup.GetByID(value.Id); // Couldn't do this earlier in authorization stage as we don't know what type of device
                // An existing group id is refused with 400, matching PostDnis.
                if (device != null)
                    return BadRequest(string.Format("The id {0} already exists in the database. Specify a unique id or use a PUT to update this resource", value.Id));

                // An empty Guid falls back to the parameterless DNISGroup.New(), and any other id
                // is kept.
                device = value.Id != Guid.Empty ? DNISGroup.New(value.Id) : DNISGroup.New();

                // UpdateOrAdd both copies fields and validates, throwing ValidationException on
                // broken rules or an unknown member id, so no separate ValidateAndThrow is made
                // before this save.
                device = UpdateOrAdd(value, device);

                // The reply is built from the entity SaveEntity returns and gets a self link to
                // GetDnisGroupById.
                var result = (await ConfigurationService.SaveEntity<DNISGroup>(device)).ToModel();
                result.Embedded = result.Embedded;
                AddLinks(Request, result);

                // The Location of the 201 reply points at the GetDnisGroupById route for the saved
                // id.
                var url = UrlRouteManager.GetUrl(Request, "GetDnisGroupById", new { id = result.Id.ToString() });
                return Created(url, result);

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
        /// Updates a DNIS resource
        /// </summary>
        /// <param name="id">The Id of the DNIS to update</param>
        /// <param name="value">Dnis message body containining required parameters to create a new resource</param>
        /// <response code="200">Success</response>
        /// <response code="403">Forbidden</response>
        /// <response code="404">DNIS not found</response>
        /// <response code="500">Internal Server Error</response>
        /// <returns>The newly updated DNIS resource</returns>
        [Route("groups/{id}", Name = "PutDnisGroupById"), ApiExplorerSettings(IgnoreApi = false), ResponseType(typeof(DnisGroupModel))]
        public async Task<IHttpActionResult> PutDnisGroupById(string id, [FromBody] DnisGroupModel value)
        {
            try
            {

                Guid guid;
                var accessRights = "uuid://OPERATION/devicechangemanagment";
                if (!CheckAccess(accessRights, new RuleParameters() { Create = true }))
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                if (value == null)
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");

                DNISGroup device;
                // A non-GUID route id returns 400 without any lookup; a parsed id goes on in
                // canonical form.
                if (Guid.TryParse(id, out guid))
                {
                    device = GetDnisGroupForRequest(guid.ToString(), new RuleParameters() { Edit = true }); // will throw if not found or authorized
                }
                else
                {
                    return BadRequest(string.Format("The specified 'id'='{0}' could not be parsed, use POST to create a new DNIS", id));
                }
                // Membership is replaced only when the body carries MemberIds; a null list keeps
                // the stored members.
                device = UpdateOrAdd(value, device);

                // UpdateOrAdd has already validated the group at this point, and this call checks
                // the entity again through ModelExtensions before the save.
                ModelExtensions.ValidateAndThrow(device);

                // Save the results
                await ConfigurationService.SaveEntity<DNISGroup>(device);
                // Members are loaded after the save and before ToModel builds the reply.
                device.LoadMembers();
                var ret = device.ToModel();
                return Ok(ret);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return base.Unauthorized();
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
        }

        /// <summary>
        /// Deletes a DNIS resource based on the Id specified
        /// </summary>
        /// <param name="id">The Id of the DNIS to delete</param>
        /// <response code="200">Success</response>
        /// <response code="403">Forbidden</response>
        /// <response code="404">DNIS not found</response>
        /// <response code="500">Internal Server Error</response>
        /// <returns>No content on success</returns>
        [Route("groups/{id}", Name = "DeleteDnisGroupById"), ApiExplorerSettings(IgnoreApi = false)]
        public async Task<IHttpActionResult> DeleteDnisGroupById(string id)
        {
            try
            {
                // The Delete rule is checked per group inside the lookup, and a failure throws
                // UnauthorizedAccessException.
                var device = GetDnisGroupForRequest(id, new RuleParameters() { Delete = true });

                // As with DNIS delete, success falls through to the Ok at the end while each catch
                // returns early.
                await ConfigurationService.DeleteEntity<DNISGroupCollection, DNISGroup>(device);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return base.Unauthorized();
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
            return Ok();
        }

        /// <summary>
        /// Adds a "self" link whose URL comes from the GetDnisById named route filled with the
        /// model id. The group overload below does the same with GetDnisGroupById.
        /// </summary>
        private static void AddLinks(System.Net.Http.HttpRequestMessage request, DnisModel model)
        {
            var routeUrl = UrlRouteManager.GetUrl(request, "GetDnisById", new { id = model.Id.ToString() });
            model.AddLink("self", routeUrl);
        }
        private static void AddLinks(System.Net.Http.HttpRequestMessage request, DnisGroupModel model)
        {
            var routeUrl = UrlRouteManager.GetUrl(request, "GetDnisGroupById", new { id = model.Id.ToString() });
            model.AddLink("self", routeUrl);
        }

        /// <summary>
        /// Builds one collection query from the id: an ID criterion from new Guid(id), plus ILike
        /// criteria on Name and Reporting using the raw id text. It then loads the query and takes
        /// the first DNIS. new Guid(id) throws FormatException for text that is not a GUID, before
        /// any query runs. Reads pass no rights, so accessRights stays null for CheckDeviceAccess.
        /// </summary>
        private DNIS GetDnisForRequest(string id, RuleParameters accessRights = null)
        {
            var device = new DNISCollection().Where(DNIS.Properties.ID, new Guid(id))
                                             .Where(DNIS.Properties.Name, id, CslaCriteriaOperator.ILike)
                                             .Where(DNIS.Properties.Reporting, id, CslaCriteriaOperator.ILike)
                                             .Load().OfType<DNIS>().FirstOrDefault();
            // No match throws DeviceNotFoundException with the id, which the actions map to 404.
            if (device == null)
                throw new DeviceNotFoundException(id);

            // A failed access check throws UnauthorizedAccessException, which callers map to an
            // unauthorized reply.
            if (!CheckDeviceAccess(device, accessRights))
                throw new UnauthorizedAccessException(ErrorReason.Security.ToString());

            return device;
        }

        /// <summary>
        /// Mirrors GetDnisForRequest for groups: the same ID and ILike criteria, the same
        /// FormatException for non-GUID text, and the same two exceptions for a missing or
        /// forbidden group.
        /// </summary>
        private DNISGroup GetDnisGroupForRequest(string id, RuleParameters accessRights = null)
        {
            var device = new DNISGroupCollection().Where(DNISGroup.Properties.ID, new Guid(id))
                                             .Where(DNISGroup.Properties.Name, id, CslaCriteriaOperator.ILike)
                                             .Where(DNISGroup.Properties.Reporting, id, CslaCriteriaOperator.ILike)
                                             .Load().OfType<DNISGroup>().FirstOrDefault();
            if (device == null)
                throw new DeviceNotFoundException(id);

            // As for a single DNIS, a failed check throws UnauthorizedAccessException, which callers
            // report as unauthorized.
            if (!CheckDeviceAccess(device, accessRights))
                throw new UnauthorizedAccessException(ErrorReason.Security.ToString());

            return device;
        }


        /// <summary>
        /// Copies each non-null model value onto a new DNIS through UpsertValue, leaving null
        /// fields as New set them. ShortAbandon and ServiceLevel are unwrapped with .Value inside
        /// the setter. That setter only runs when the model value is not null, so a body without
        /// ShortAbandon never reaches its .Value.
        /// </summary>
        private DNIS Add(DnisModel model, DNIS device)
        {
            UpsertValue(model.Name, (item) => device.Name = item);
            UpsertValue(model.Reporting, (item) => device.Reporting = item);
            UpsertValue(model.PhoneNumber, (item) => device.PhoneNumber = item);
            UpsertValue(model.MediaServerRefId, (item) => device.MediaServerRefId = item);
            UpsertValue(model.CarrierPlanRefId, (item) => device.CarrierPlanRefId = item);
            UpsertValue(model.ShortAbandon, (item) => device.ShortAbandon = item.Value);
            UpsertValue(model.ServiceLevel, (item) => device.ServiceLevel = item.Value);
            UpsertValue(model.CallTypeRefId, (item) => device.CallTypeRefId = item);
            UpsertValue(model.RateRefId, (item) => device.RateRefId = item);
            UpsertValue(model.SubscriberPlanCallTypeRefId, (item) => device.SubscriberPlanCallTypeRefId = item);
            UpsertValue(model.SubscriberPlanRefId, (item) => device.SubscriberPlanRefId = item);
            UpsertValue(model.SubscriberPlanRateRefId, (item) => device.SubscriberPlanRateRefId = item);
            return device;
        }

        /// <summary>
        /// Used for both creating and updating groups. Name and Reporting change only when they are
        /// non-null. MemberIds decides membership: null leaves it as it is, while a list first
        /// clears the group and then adds each id resolved with DNIS.GetByID. Example: MemberIds
        /// [A, B] where B does not exist clears the group, adds A, then throws a
        /// ValidationException naming B. The caller never reaches its save and replies 400.
        /// </summary>
        private DNISGroup UpdateOrAdd(DnisGroupModel model, DNISGroup device)
        {
            UpsertValue(model.Name, (item) => device.Name = item);
            UpsertValue(model.Reporting, (item) => device.Reporting = item);

            if (model.MemberIds != null)
            {
                device.RemoveAllFromGroup();
                model.MemberIds.ToList().ForEach(i =>
                {
                    var memDid = DNIS.GetByID(i);
                    if (memDid != null)
                        device.AddToGroup(memDid);
                    else
                        throw new ValidationException("No such DNIS with ID " + i.ToString());
                });
            }
            // Validation runs after members are set, so the group's rules see the new membership.
            device.Validate();
            if (!device.IsValid)
            {
                // Example: two broken rules join into "Name : required ,Reporting : too long".
                // This joined text is only logged; the exception actually thrown carries
                // BrokenRulesCollection itself.
                var validation = new ValidationException(string.Join(" ,", device.BrokenRulesCollection.Select(r => r.Property + " : " + r.Description).ToArray()));
                Logger.Log(this, validation);
                throw validation = new ValidationException(device.BrokenRulesCollection);
            }
           
            return device;
        }

        /// <summary>
        /// Merges the body into an existing DNIS. Name, Reporting and PhoneNumber are assigned only
        /// when the body value is non-null. The reference ids go through SetIfNotEmpty and the two
        /// numeric settings through SetIfNotNull, each with the stored value as the fallback
        /// argument; the SetIfNotNull results are unwrapped with .Value.
        /// </summary>
        private DNIS Update(DnisModel model, DNIS device)
        {
            UpsertValue(model.Name, (item) => device.Name = item ?? device.Name);
            UpsertValue(model.Reporting, (item) => device.Reporting = item ?? device.Reporting);
            UpsertValue(model.PhoneNumber, (item) => device.PhoneNumber = item ?? device.PhoneNumber);
            device.MediaServerRefId = SetIfNotEmpty(model.MediaServerRefId, device.MediaServerRefId);
            device.ShortAbandon = SetIfNotNull(model.ShortAbandon, device.ShortAbandon).Value;
            device.ServiceLevel = SetIfNotNull(model.ServiceLevel, device.ServiceLevel).Value;
            device.CallTypeRefId = SetIfNotEmpty(model.CallTypeRefId, device.CallTypeRefId);
            device.RateRefId = SetIfNotEmpty(model.RateRefId, device.RateRefId);
            device.SubscriberPlanCallTypeRefId = SetIfNotEmpty(model.SubscriberPlanCallTypeRefId, device.SubscriberPlanCallTypeRefId);
            device.SubscriberPlanRefId = SetIfNotEmpty(model.SubscriberPlanRefId, device.SubscriberPlanRefId);
            device.SubscriberPlanRateRefId = SetIfNotEmpty(model.SubscriberPlanRateRefId, device.SubscriberPlanRateRefId);
            return device;
        }

        /// <summary>
        /// Runs the setter only when value is not null, so a null leaves the target unchanged. For
        /// Nullable&lt;T&gt; the comparison tests HasValue. For a non-nullable value type the
        /// comparison is always true, so the setter always runs.
        /// </summary>
        static private void UpsertValue<T>(T value, Action<T> setValueAction)
        {
            if (value != null)
                setValueAction(value);
        }

    }


}
