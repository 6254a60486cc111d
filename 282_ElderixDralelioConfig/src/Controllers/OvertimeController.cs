/*
 * Exposes the stored overtime rules as a REST resource under api/v1/overtime, with actions to
 * list, create, read, replace and delete them. Single-item actions resolve their target through
 * GetOvertimeForRequest, which matches the id either as a GUID or as a name. Create and replace
 * both go through AddOrUpdate, which merges the body onto the business object, validates it and
 * saves it through ConfigurationService. Each action turns its exceptions into HTTP results:
 * access failures become 401, no match becomes 404, validation or OData errors become 400, and
 * anything else becomes 500. Create, replace and delete also require the Workforce Scheduling
 * license, but the two read actions do not.
 */
using Csla;
using Microsoft.OData;
using Microsoft.OData.Edm;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Elderix.DralelioConfig.Properties;
using System.Web;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;

using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;

namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// Every action needs an authenticated caller. Per-action permission checks through CheckAccess
    /// are made only by the create, replace and delete paths.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/overtime")]
    [OpenApiTag("Overtime", Description = "Provides access to information relating to overtime in the system")]
    public class OvertimeController : BaseConfigApiController
    {
        /// <summary>
        /// Passes the configuration and security services to the base controller, which supplies
        /// CheckAccess, IsMultiTenant and the other helpers used below.
        /// </summary>
        public OvertimeController(IConfiguration configuration, ISecurity security) : base(configuration, security)
        {
        }

        [Route("", Name = "GetOvertime")]
        [ResponseType(typeof(ResourceCollection<OvertimeModel>))]
        public IHttpActionResult GetOvertime()
        {
            // Lists every overtime record with no permission or license check.
            try
            {
                // Runs before the load, so any exception it throws ends in the general catch as a
                // 500 and no data is returned.
                GetCallingEmployee();

                // The delegate loads the whole overtime collection, keeps only the Overtime
                // instances through OfType, and converts each one to an OvertimeModel.
                ResourceCollection resourceCollection = ODataMyCollection<OvertimeModel>(odata =>
                    new jaltaRen.Configuration.BusinessObjects.CCS.OvertimeCollection().Load().OfType<jaltaRen.Configuration.BusinessObjects.CCS.Overtime>().ToList().Select(item => item.ToModel()).ToList());

                return Ok(resourceCollection);
            }
            catch (ODataException exception)
            {
                Logger.Log(this, exception);
                // OData errors are returned as 400 with the exception message, so malformed query
                // options are reported back to the caller.
                return BadRequest(exception.Message);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        [Route("", Name = "PostOvertime")]
        [ResponseType(typeof(OvertimeModel))]
        public async Task<IHttpActionResult> PostOvertime([FromBody] OvertimeModel value)
        {
            // Checks run in a fixed order: create permission, license, null body, id text,
            // duplicate id. Only then is a new object built and saved.
            try
            {
                const string resource = "uuid://OPERATION/devicechangemanagment";
                // The permission check comes first, so a caller without create rights gets the
                // permissions message even when unlicensed or when the body is empty.
                if (!CheckAccess(resource, new RuleParameters { Create = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                if (!LicenseTracker.Get().GetLicenseInformation().IsLicensedForWorkforceScheduling)
                {
                    return new ForbiddenResult(Request, "You must be licensed for Workforce Scheduling!");
                }

                if (value == null)
                {
                    return BadRequest(@"The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // The id text is checked before it is used in the database lookup below. Rejected
                // ids are logged only when warning logging is enabled.
                if(!value.Id.ToString().IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                        Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", value.Id.ToString());
                    return BadRequest("Invalid input");
                }

                // Rejects an id that already exists, pointing the caller to PUT, so POST never
                // overwrites an existing record.
                var duplicate = jaltaRen.Configuration.BusinessObjects.CCS.Overtime.GetByID(value.Id);
                if (duplicate != null)
                {
                    return BadRequest(string.Format("The id {0} already exists in the database. Specify a unique id or use a PUT to update this resource", value.Id));
                }
                // A supplied non-empty id is kept on the new object. With an empty id, New() is
                // called without one.
                var item = value.Id != Guid.Empty ? jaltaRen.Configuration.BusinessObjects.CCS.Overtime.New(value.Id) : jaltaRen.Configuration.BusinessObjects.CCS.Overtime.New();
                // AddOrUpdate validates and saves the object. The saved object it returns, not
                // item, is what gets mapped into the response.
                var result = await AddOrUpdate(value, item);

                var model = result.ToModel();
                // Embedded is copied from the request body onto the response model instead of
                // being taken from the saved object.
                model.Embedded = value.Embedded;

                // The Location URL is built from the GetOvertimeById route using the saved id, so
                // it points at the record just created.
                var uri = UrlRouteManager.GetUrl(Request, "GetOvertimeById", new { id = model.Id.ToString() });
                return Created(uri, model);
            }
            catch (ValidationException exception)
            {
                Logger.Log(this, exception);
                return BadRequest(exception);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        [Route("{id}", Name = "GetOvertimeById")]
        [ResponseType(typeof(OvertimeModel))]
        public IHttpActionResult GetOvertimeById(string id)
        {
            // No permission or license check is made here, because GetOvertimeForRequest is called
            // without access rights.
            try
            {
                // The id text is checked before any lookup, and rejected ids return 400 without
                // touching the store.
                if(!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                        Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", id);
                    return BadRequest("Invalid input");
                }

                // Throws DeviceNotFoundException when neither a GUID match nor a name match
                // exists, and that exception maps to 404 below.
                OvertimeModel model = GetOvertimeForRequest(id).ToModel();

                GetODataQueryOptions<OvertimeModel>(Request);

                return Ok(model);
            }
            catch (UnauthorizedAccessException exception)
            {
                Logger.Log(this, exception);
                return Unauthorized();
            }
            catch (DeviceNotFoundException exception)
            {
                Logger.Log(this, exception);
                return NotFound();
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        [Route("{id}", Name="PutOvertimeById")]
        [ResponseType(typeof(OvertimeModel))]
        public async Task<IHttpActionResult> PutOvertimeById(string id, [FromBody] OvertimeModel value)
        {
            // The license check comes before the id check, so an unlicensed caller gets 403
            // whatever id is sent.
            try
            {
                if (!LicenseTracker.Get().GetLicenseInformation().IsLicensedForWorkforceScheduling)
                {
                    return new ForbiddenResult(Request, "You must be licensed for Workforce Scheduling!");
                }

                if(!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                        Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", id);
                    return BadRequest("Invalid input");
                }

                // Loads the record and checks edit rights before the null-body check. A missing
                // record or missing rights therefore yields 404 or 401 even when the body is null.
                var item = GetOvertimeForRequest(id, new RuleParameters { Edit = true });
                if (value == null)
                {
                    return BadRequest(@"The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
                // Only the fields the body supplies are merged onto the existing record, then it
                // is validated and saved.
                OvertimeModel model = (await AddOrUpdate(value, item)).ToModel();
                return Ok(model);
            }
            catch (UnauthorizedAccessException exception)
            {
                Logger.Log(this, exception);
                return Unauthorized();
            }
            catch (DeviceNotFoundException exception)
            {
                Logger.Log(this, exception);
                return NotFound();
            }
            catch (ValidationException exception)
            {
                Logger.Log(this, exception);
                return BadRequest(exception);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
        }

        [Route("{id}", Name = "DeleteOvertimeById")]
        public async Task<IHttpActionResult> DeleteOvertimeById(string id)
        {
            // A ValidationException raised while deleting has no dedicated catch, so it reaches
            // the general handler and becomes a 500.
            try
            {
                if (!LicenseTracker.Get().GetLicenseInformation().IsLicensedForWorkforceScheduling)
                {
                    return new ForbiddenResult(Request, "You must be licensed for Workforce Scheduling!");
                }

                if(!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                        Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", id);
                    return BadRequest("Invalid input");
                }

                // Needs delete rights on the same resource string used for create and edit, and
                // resolves the id the same way as the read action.
                jaltaRen.Configuration.BusinessObjects.CCS.Overtime item =
                    GetOvertimeForRequest(id, new RuleParameters { Delete = true });

                // The collection type and the item type are both passed so the service can delete
                // the item in the context of its collection.
                await ConfigurationService.DeleteEntity<jaltaRen.Configuration.BusinessObjects.CCS.OvertimeCollection, jaltaRen.Configuration.BusinessObjects.CCS.Overtime>(item);
            }
            catch (UnauthorizedAccessException exception)
            {
                Logger.Log(this, exception);
                return Unauthorized();
            }
            catch (DeviceNotFoundException exception)
            {
                Logger.Log(this, exception);
                return NotFound();
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return InternalServerError(exception);
            }
            // Reached only after a successful delete. Every failure path returns from inside a
            // catch, and a success returns 200 with no body.
            return Ok();
        }

        /// <summary>
        /// Adds a "self" link to the model. The request is needed because the URL is built from the
        /// GetOvertimeById route relative to that request.
        /// </summary>
        public static void AddLinks(HttpRequestMessage request, OvertimeModel model)
        {
            string url = UrlRouteManager.GetUrl(request, "GetOvertimeById", new { id = model.Id.ToString() });
            model.AddLink("self", url);
        }

        /// <summary>
        /// Each property is passed through SetIfNotNull together with the item's current value. The
        /// result is unwrapped with GetValueOrDefault, so a null result becomes false, zero,
        /// Guid.Empty or a zero TimeSpan.
        /// </summary>
        private async Task<jaltaRen.Configuration.BusinessObjects.CCS.Overtime> AddOrUpdate(OvertimeModel value, jaltaRen.Configuration.BusinessObjects.CCS.Overtime item)
        {
            item.Name = SetIfNotNull(value.Name, item.Name);

            // In multi-tenant mode the site always comes from ClientContext.AssociatedSite,
            // ignoring the body. Otherwise .Value is read, which throws InvalidOperationException
            // if the merged value is null.
            item.SiteRefId = IsMultiTenant ? ClientContext.AssociatedSite : SetIfNotNull<Guid?>(value.SiteRefId, item.SiteRefId).Value;

            item.HolidayID = SetIfNotNull<Guid?>(value.HolidayID, item.HolidayID).GetValueOrDefault();
            item.IsHolidayTriggered = SetIfNotNull<bool?>(value.IsHolidayTriggered, item.IsHolidayTriggered).GetValueOrDefault();

            // The stored value is converted to DateTimeOffset for the merge and stored back as
            // UTC. For example, 10:00 at +02:00 is saved as 08:00 UTC, and a null result becomes
            // the default DateTimeOffset, whose UtcDateTime is DateTime.MinValue.
            item.DayOfYear = SetIfNotNull<DateTimeOffset?>(value.DayOfYear, (DateTimeOffset)item.DayOfYear).GetValueOrDefault().UtcDateTime;
            item.IsDayOfYearTriggered = SetIfNotNull<bool?>(value.IsDayOfYearTriggered, item.IsDayOfYearTriggered).GetValueOrDefault();

            // The day flags and IsDayOfWeekTriggered are merged independently, so a body can
            // change a single day without resending the rest.
            item.Sunday = SetIfNotNull<bool?>(value.Sunday, item.Sunday).GetValueOrDefault();
            item.Saturday = SetIfNotNull<bool?>(value.Saturday, item.Saturday).GetValueOrDefault();
            item.Friday = SetIfNotNull<bool?>(value.Friday, item.Friday).GetValueOrDefault();
            item.Thursday = SetIfNotNull<bool?>(value.Thursday, item.Thursday).GetValueOrDefault();
            item.Wednesday = SetIfNotNull<bool?>(value.Wednesday, item.Wednesday).GetValueOrDefault();
            item.Tuesday = SetIfNotNull<bool?>(value.Tuesday, item.Tuesday).GetValueOrDefault();
            item.Monday = SetIfNotNull<bool?>(value.Monday, item.Monday).GetValueOrDefault();
            item.IsDayOfWeekTriggered = SetIfNotNull<bool?>(value.IsDayOfWeekTriggered, item.IsDayOfWeekTriggered).GetValueOrDefault();

            item.WeeklyTimeWorked = SetIfNotNull<TimeSpan?>(value.WeeklyTimeWorked, item.WeeklyTimeWorked).GetValueOrDefault();
            item.DailyTimeWorked = SetIfNotNull<TimeSpan?>(value.DailyTimeWorked, item.DailyTimeWorked).GetValueOrDefault();
            item.IsTimeWorkedTriggered = SetIfNotNull<bool?>(value.IsTimeWorkedTriggered, item.IsTimeWorkedTriggered).GetValueOrDefault();

            item.Color = SetIfNotNull<int?>(value.Color, item.Color).GetValueOrDefault();
            item.RateMultiplier = SetIfNotNull<float?>(value.RateMultiplier, item.RateMultiplier).GetValueOrDefault();


            // Validation runs before saving, so an invalid object throws ValidationException,
            // which POST and PUT turn into 400, and is never persisted.
            item.ValidateAndThrow();

            // Callers use this returned instance rather than the item that was passed in.
            jaltaRen.Configuration.BusinessObjects.CCS.Overtime savedItem = await ConfigurationService.SaveEntity(item);
            
            return savedItem;
        }

        private void ExpandLinks(ODataQueryOptions options, OvertimeModel model)
        {
            // Returns at once when there are no query options or no $select/$expand, so validation
            // runs only when an expand was requested.
            if (options == null || options.SelectExpand == null)
            {
                return;
            }

            options.ValidateExpandOptions(null);
        }

        /// <summary>
        /// Access is checked only when accessRights is given; the read action passes none. A failed
        /// check throws UnauthorizedAccessException, which callers map to 401.
        /// </summary>
        private jaltaRen.Configuration.BusinessObjects.CCS.Overtime GetOvertimeForRequest(string id, RuleParameters accessRights = null)
        {
            const string resource = "uuid://OPERATION/devicechangemanagment";
            if (accessRights != null && !CheckAccess(resource, accessRights))
            {
                throw new UnauthorizedAccessException(Properties.Resources.InsufficientPermissions);
            }

            jaltaRen.Configuration.BusinessObjects.CCS.OvertimeCollection resources = new jaltaRen.Configuration.BusinessObjects.CCS.OvertimeCollection();
            Guid guid;

            jaltaRen.Configuration.BusinessObjects.CCS.Overtime item = null;

            // A GUID-shaped id is matched exactly against ID, and the first loaded record is
            // taken.
            if (Guid.TryParse(id, out guid))
            {
                item = resources.Where(jaltaRen.Configuration.BusinessObjects.CCS.Overtime.Properties.ID, guid).Load().FirstOrDefault();
            }
            else if (id.IsCleanInput())
            {
                // Any other clean id is matched against Name with the Like operator, and the first
                // loaded record is returned. For example, "Weekend" is looked up by name because
                // it does not parse as a GUID.
                item = resources.Where(jaltaRen.Configuration.BusinessObjects.CCS.Overtime.Properties.Name, id, CriteriaOperator.Like).Load().FirstOrDefault();
            }

            // Both no match and an id that fails the cleanliness check leave item null, and both
            // throw DeviceNotFoundException, which callers map to 404.
            if (item == null)
            {
                throw new DeviceNotFoundException(id);
            }

            return item;
        }
    }
}
