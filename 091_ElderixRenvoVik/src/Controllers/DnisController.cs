/*
 * Serves DNIS devices from the entity cache over a REST API: a filtered list, lookup by id,
 * create, update and delete. The by-id actions resolve the entity through GetDnisForRequest, which
 * throws DeviceNotFoundException or UnauthorizedAccessException; each action's catch blocks turn
 * these into 404 and 401 results. Create and update share AddOrUpdate, which copies only non-empty
 * fields onto the entity, validates it and saves it through ConfigurationService. Models returned
 * by GET and POST get a self link from AddLinks, built on the GetDnisById route that POST also
 * uses for its Location header.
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
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using Microsoft.AspNet.OData.Query;
using Microsoft.OData;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;

namespace Elderix.RenvoVik.Controllers
{
    /// <summary>
    /// Provides access to dnis numbers
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/dnis")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [OpenApiTag("Dnis", Description = "Dialed Number Identification Service (DNIS) is a feature of toll-free lines that identifies the telephone number the caller dials. This assists agents who handle calls for more than one business or product line. Each business or product line has its own toll-free number. When a caller dials a toll-free number, the telephone system forwards information to the agent so the agent can identify who the caller dialed. For example, a caller dials a toll-free number for a cruise line. The telephone system sends a script to the agent along with the call. The agent then knows to answer \'Good morning. Thank you for calling Southern Cruises\', instead of the name of another cruise line serviced by the center. <br /> Also used for CLIP (Calling Line Identification Presentation) numbers  <br /> Provides access to dnis numbers")]
    public class DnisController : BaseConfigApiController
    {
        public DnisController(IConfiguration configuration, ISecurity security, IObservableEntityCache entityCache)
        : base(configuration, security, entityCache)
        {

        }

        /// <summary>
        /// Gets the collection of dnis numbers 
        /// </summary>
        /// <remarks>
        /// URI: /api/v1/dnis/ <br />
        /// URI (filter by owner) /api/v1/dnis/?owner={nativeId}<br />
        /// GET is available to all authenticated users.<br />
        /// </remarks>
        /// <returns></returns>
        [Route("", Name = "GetDnis")]
        [ResponseType(typeof(ResourceCollection<DnisModel>))]
        public IHttpActionResult GetDnis()
        {
            // An ODataException from parsing the query options becomes a 400 with its message, and
            // any other exception becomes a 500.
            try
            {
                // The caller is resolved once, outside the filter lambda, so the per-device access
                // check reuses it and does not look it up for every device.
                var caller = GetCallingEmployee();

                var result = ODataMyCollection(odata =>
                {
                    // When the request has no search clause, search is null and the filter lets
                    // through every device the caller can access.
                    var search = odata.SearchQuery();
                    // The access check comes first, and && short-circuits, so the search text is
                    // only tested on accessible devices. Name and Reporting are joined with a
                    // space and matched ignoring case. For example, Name "Sales" and Reporting
                    // "999" give "Sales 999", so the search "les 9" matches across both fields.
                    return EntityCache.GetDevices<DNIS>(item => (CheckDeviceAccess(caller, item) && (search == null || $"{item.Name} {item.Reporting}".Contains(search.SearchClause, StringComparison.InvariantCultureIgnoreCase))))
                    .Select(item =>
                    {
                        // Each projected model gets its self link before it is returned in the
                        // collection.
                        var model = item.ToModel();
                        AddLinks(Request, model);
                        return model;
                    });
                });

                return Ok(result);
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
        /// Gets a specific dnis entity 
        /// </summary>
        /// <remarks>
        /// URI: /api/v1/dnis/{id}<br />
        /// GET is available to administrator or specific reader of the respective dnis
        /// </remarks>
        [Route("{id}", Name = "GetDnisById")]
        [ResponseType(typeof(DnisModel))]
        public IHttpActionResult GetDnisById(string id)
        {
            try
            {
                // No access rights are passed here, so GetDnisForRequest calls CheckDeviceAccess
                // with null rule parameters, unlike PUT and DELETE, which ask for Edit and Delete.
                var model = GetDnisForRequest(id).ToModel();
                AddLinks(Request, model);
                return Ok(model);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                // An access failure is answered with 401 Unauthorized here, while PostDnis answers
                // a failed permission check with ForbiddenResult.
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
        /// Adds a Dnis
        /// </summary>
        /// <remarks>
        /// URI: /api/v1/dnis<br />
        /// POST is available to administrator or owner of the parent Server/Subscriber<br />
        /// POST body requires:<br />
        /// Type - Dnis<br />
        /// Example Body:
        /// <pre>
        /// {
        ///    "dnis": {
        ///        "accessCode": "vmamer",
        ///        "clip": null,
        ///        "did": "1021",
        ///        "id": "cb424e69-3bd0-4e64-5432-e9d0e6b22035",
        ///        "isDefaultMailBox": false,
        ///        "lockOutSchedule": [
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1,
        ///            1
        ///        ],
        ///        "mailBox": null,
        ///        "mailboxDescription": "Auto Attendant 1801",
        ///        "mailBoxName": "1001",
        ///        "mailboxPassword": "",
        ///        "mailBoxSecurityLevel": 0,
        ///        "passcode": "",
        ///        "reporting": "999",
        ///        "server": "PBX15B",
        ///        "title": "Auto Attendant 1801"
        ///    }
        ///}
        /// </pre>
        /// </remarks>
        [Route("", Name = "PostDnis")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(DnisModel))]
        public async Task<IHttpActionResult> PostDnis([FromBody]DnisModel value)
        {
            try
            {
                // Create permission is checked against this operation URI, not against a
                // particular device, and before the body is examined. A caller without the right
                // is therefore refused even when the body is null.
                string uri = "uuid://OPERATION/devicechangemanagment";
                if (!CheckAccess(uri, new RuleParameters() { Create = true }))
                {
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // Id uniqueness is checked against the entity cache only, and a clash is answered
                // with 400 and a hint to use PUT.
                var existing = EntityCache.GetDevice<DNIS>(value.Id);
                if (existing != null)
                {
                    return BadRequest(string.Format("The id {0} already exists in the database. Specify a unique id or use a PUT to update this resource", value.Id));
                }

                // A request id of Guid.Empty falls to the parameterless DNIS.New(), so the client
                // id is used only when one was supplied.
                var item = value.Id != Guid.Empty ? DNIS.New(value.Id) : DNIS.New();
                var model = (await AddOrUpdate(value, item)).ToModel();
                // Embedded is taken from the request body, not from the model built from the saved
                // entity.
                model.Embedded = value.Embedded;
                AddLinks(Request, model);
                // The Location header uses the same route and id as the self link, so both point
                // to the GetDnisById endpoint.
                var location = UrlRouteManager.GetUrl(Request, "GetDnisById", new { id = model.Id.ToString() });
                return Created(location, model);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                // Validation errors, such as those raised while AddOrUpdate checks the entity, are
                // returned as a ValidationFailedResult carrying the message.
                return new ValidationFailedResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Updates the specified dnis entity
        /// </summary>
        /// <remarks>
        /// URI: /api/v1/dnis/{id}<br />
        /// PUT is available to administrator or owner of the dnis 
        /// </remarks>
        [Route("{id}", Name = "PutDnisById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(DnisModel))]
        public async Task<IHttpActionResult> PutDnisById(string id, [FromBody]DnisModel value)
        {
            try
            {
                // The lookup and the Edit check run before the null-body check. An unknown id
                // therefore gives 404, and a caller without rights gives 401, even when the body
                // is missing.
                var item = GetDnisForRequest(id, new RuleParameters() { Edit = true });

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // The existing entity is updated in place through the same merge used for
                // creation, so fields left empty in the body keep their stored values.
                var model = (await AddOrUpdate(value, item)).ToModel();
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
        /// Deletes the dnis
        /// CORTX-19029: ApiExplorerSettings is a workarround not to show it doc types but allow startup in release for now
        /// </summary>
        /// <remarks>
        /// URI: /api/v1/dnis/{id}<br />
        /// DELETE is available to administrator or owner of the respective dnis<br />
        /// DELETE is not allowed if the Dnis is in use /api/v1/dnis/9<br />
        /// </remarks>
        [ApiExplorerSettings(IgnoreApi = true)]
        [Route("{id}", Name = "DeleteDnisById")]
        public async Task<IHttpActionResult> DeleteDnisById(string id)
        {
            try
            {
                // The entity must exist and the caller must hold Delete rights before the
                // configuration service is asked to remove it.
                var item = GetDnisForRequest(id, new RuleParameters() { Delete = true });

                await ConfigurationService.DeleteDnis(item);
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
                // A ValidationException raised during deletion is returned as a validation failure
                // rather than a server error.
                Logger.Log(this, ex);
                return new ValidationFailedResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }

            // Reached only when the try block finished without an exception, and returns 200 with
            // no body.
            return Ok();
        }

        /// <summary>
        /// Builds the self URL from the model's Guid id on the GetDnisById route and attaches it
        /// under the "self" relation.
        /// </summary>
        private static void AddLinks(HttpRequestMessage request, DnisModel model)
        {
            var selfUrl = UrlRouteManager.GetUrl(request, "GetDnisById", new { id = model.Id.ToString() });
            model.AddLink("self", selfUrl, false);
        }

        /// <summary>
        /// Shared lookup for the by-id actions. It throws DeviceNotFoundException when no cached
        /// DNIS matches and UnauthorizedAccessException when the access check fails. Existence is
        /// tested before access, so an unknown id yields 404 whatever the caller's rights.
        /// accessRights defaults to null for read access.
        /// </summary>
        private DNIS GetDnisForRequest(string id, RuleParameters accessRights = null)
        {
            // The id stays a string and is matched by IsFuzzyIdentifierMatch on each cached DNIS.
            // It is not parsed as a Guid here.
            var existing = EntityCache.GetDevice<DNIS>(item => item.IsFuzzyIdentifierMatch(id));
            if (existing == null)
            {
                throw new DeviceNotFoundException(id);
            }

            if (!CheckDeviceAccess(existing, accessRights))
            {
                throw new UnauthorizedAccessException(ErrorReason.Security.ToString());
            }

            return existing;
        }

        /// <summary>
        /// Merges the request into the entity as a partial update. Null or empty strings and a
        /// Guid.Empty media server id leave the current values alone, so a client cannot clear a
        /// field to empty. For example, the body {Name: "", Reporting: "999"} keeps the stored Name
        /// and sets Reporting to "999". The method returns the DNIS that SaveDnis hands back, which
        /// callers then map to a model.
        /// </summary>
        private async Task<DNIS> AddOrUpdate(DnisModel value, DNIS item)
        {
            if (!string.IsNullOrEmpty(value.Name))
            {
                item.Name = value.Name;
            }

            if (!string.IsNullOrEmpty(value.Reporting))
            {
                item.Reporting = value.Reporting;
            }

            if (!string.IsNullOrEmpty(value.PhoneNumber))
            {
                item.PhoneNumber = value.PhoneNumber;
            }

            if (value.MediaServerRefId != Guid.Empty)
            {
                item.MediaServerRefId = value.MediaServerRefId;
            }

            // Validation runs on the merged entity, so it checks the result of the update rather
            // than the request alone. If it throws, SaveDnis is never reached and nothing is
            // saved.
            item.ValidateAndThrow();

            return await ConfigurationService.SaveDnis(item);
        }
    }
}
