/*
 * Serves the api/v1/timeoff endpoints, which list, create, read, update and delete time-off
 * records and map failures to HTTP responses. Create, update and delete first require a Workforce
 * Scheduling license. Create checks the capability itself. Read, update and delete resolve the id
 * through GetTimeOffForRequest, which checks that capability only when access rights are passed,
 * and read passes none. Create and update share AddOrUpdate, which merges the incoming model onto
 * the entity, validates it and saves it through ConfigurationService.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Services;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using Elderix.DralelioConfig.Infrastructure;
using Microsoft.AspNet.OData.Query;
using jaltaRen.Common;
using Microsoft.AspNet.OData.Extensions;

using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;

namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// TimeOff APIs
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/timeoff")]
    [OpenApiTag("TimeOff", Description = "Provides access to information relating to TimeOff in the system")]
    public class TimeOffController : BaseConfigApiController
    {
        /// <summary>
        /// Initializes controller with common dependencies
        /// </summary>
        /// <param name="configuration">configuration service</param>
        /// <param name="security">security service</param>
        public TimeOffController(IConfiguration configuration, ISecurity security)
            : base(configuration, security)
        {
        }

        /// <summary>
        /// Get timeoff object collection (supports OData queries)
        /// </summary>
        /// <remarks>
        /// Allows a user to retrieve a collection of object representing a time off in the system.
        /// </remarks>
        /// <returns>a collection of TimeOff objects</returns>
        [Route("", Name = "GetTimeOff")]
        [ResponseType(typeof(ResourceCollection<TimeOffModel>))]
        public IHttpActionResult GetTimeOff()
        {
            try
            {
                // call base stuff to set errors and license tracking calling employee
                var _ = GetCallingEmployee();

                // get and return the collection
                var retVal = ODataMyCollection((odata) =>
                {
                    // A new collection is built on each call and loaded in full. The OData options
                    // passed to the delegate are not used inside it.
                    var collection = new TimeOffCollection();

                    // OfType drops any loaded item that is not a TimeOff before each one is
                    // converted to its API model.
                    return collection.Load().OfType<TimeOff>().ToList().Select(item =>
                        item.ToModel()).ToList();
                });

                return Ok(retVal);
            }
            catch (Microsoft.OData.ODataException oe)
            {
                // An ODataException means the request's query could not be handled, so it is
                // returned as 400 with its message. Any other failure becomes 500.
                Logger.Log(this, oe);
                return BadRequest(oe.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Create a new timeoff object
        /// </summary>
        /// <param name="value">TimeOff object model</param>
        /// <returns>CreatedAtRoute result of created item or error</returns>
        [Route("", Name = "PostTimeOff")]
        [ResponseType(typeof(TimeOffModel))]
        public async Task<IHttpActionResult> PostTimeOff([FromBody]TimeOffModel value)
        {
            try
            {
                // This is the same capability that GetTimeOffForRequest checks, here with Create
                // rights.
                const string CAPABILITY = "uuid://OPERATION/devicechangemanagment";

                // The permission check comes before the license check and the body check, so an
                // unauthorised caller gets 403 even with a null body.
                if (!CheckAccess(CAPABILITY, new RuleParameters { Create = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                if (!LicenseTracker.Get().GetLicenseInformation().IsLicensedForWorkforceScheduling)
                {
                    return new ForbiddenResult(Request, "You must be licensed for Workforce Scheduling!");
                }

                // A body that failed to bind arrives as null and is rejected before any of its
                // fields are read.
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. " +
                        "Please inspect the value of the object");
                }

                // The id is checked in its string form, since the same input check is used on raw
                // route ids elsewhere.
                if (!value.Id.ToString().IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                    {
                        Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", value.Id.ToString());
                    }
                    return BadRequest("Invalid input");
                }

                // A record that already has this id makes the POST fail with 400, and the client
                // is told to use PUT instead.
                var item = Entity<TimeOff>.GetByID(value.Id);

                if (item != null)
                {
                    return BadRequest(string.Format(
                        "The id {0} already exists in the database. Specify a unique id or use a PUT to update this resource",
                        value.Id));
                }

                // An empty id means none was supplied, so the entity is created without one.
                // Otherwise the caller's id is kept.
                item = value.Id != Guid.Empty ? Entity<TimeOff>.New(value.Id) : Entity<TimeOff>.New();

                // AddOrUpdate may throw ValidationException, which is caught below and returned as
                // 400.
                var result = (await AddOrUpdate(value, item)).ToModel();

                // Embedded is copied from the request onto the model built from the saved entity.
                result.Embedded = value.Embedded;

                // The Location URI points at the named GetTimeOffById route, using the id of the
                // saved record rather than the one in the request.
                var uri = UrlRouteManager.GetUrl(Request, "GetTimeOffById", new { id = result.Id.ToString() });

                return Created(uri, result);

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
        /// Get a specific timeoff object by ID
        /// </summary>
        /// <param name="id">the unique id of the timeoff object</param>
        /// <returns>a timeoff object if found, Not Found response if not found</returns>
        [Route("{id}", Name = "GetTimeOffById")]
        [ResponseType(typeof(TimeOffModel))]
        public IHttpActionResult GetTimeOffById(string id)
        {
            try
            {
                // The raw route id is checked before any lookup, so rejected input never reaches
                // the query.
                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                    {
                        Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", id);
                    }
                    return BadRequest("Invalid input");
                }

                // No access rights are passed, so only the lookup runs here. A missing record
                // throws DeviceNotFoundException, which is handled below.
                var item = GetTimeOffForRequest(id).ToModel();

                GetODataQueryOptions<TimeOffModel>(Request);

                return Ok(item);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                // GetTimeOffForRequest throws this when the capability check fails, and it is
                // reported as 401.
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                // The id matched no record by Guid or by name.
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Update a timeoff object (full object must be provided)
        /// </summary>
        /// <param name="id">the unique id of the timeoff object</param>
        /// <param name="value">the timeoff object to be updated</param>
        /// <returns>Ok or Bad Request response with verbose error message if failed</returns>
        [Route("{id}", Name = "PutTimeOffById")]
        [ResponseType(typeof(TimeOffModel))]
        public async Task<IHttpActionResult> PutTimeOffById(string id, [FromBody]TimeOffModel value)
        {
            try
            {
                // For update, the license check comes first and the capability check happens
                // later, inside GetTimeOffForRequest.
                if (!LicenseTracker.Get().GetLicenseInformation().IsLicensedForWorkforceScheduling)
                {
                    return new ForbiddenResult(Request, "You must be licensed for Workforce Scheduling!");
                }

                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                    {
                        Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", id);
                    }
                    return BadRequest("Invalid input");
                }

                // The lookup runs before the body check. A missing record therefore yields 404
                // even when the body is null.
                var item = GetTimeOffForRequest(id, new RuleParameters { Edit = true });

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. " +
                        "Please inspect the value of the object");
                }

                // The record is chosen by the route id. AddOrUpdate never assigns value.Id, so an
                // id in the body cannot move the update to another record.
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
            catch (ValidationException vex)
            {
                // Validation failures from AddOrUpdate are returned as 400 with the exception's
                // details.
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
        /// Delete a timeoff object by ID
        /// </summary>
        /// <param name="id">the unique id of the timeoff object to be deleted</param>
        /// <returns>HTTP 200, or error with verbose error message</returns>
        [Route("{id}", Name = "DeleteTimeOffById")]
        public async Task<IHttpActionResult> DeleteTimeOffById(string id)
        {
            try
            {
                if (!LicenseTracker.Get().GetLicenseInformation().IsLicensedForWorkforceScheduling)
                {
                    return new ForbiddenResult(Request, "You must be licensed for Workforce Scheduling!");
                }

                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                    {
                        Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", id);
                    }
                    return BadRequest("Invalid input");
                }

                // Delete rights are checked inside the lookup, and an unknown id becomes 404
                // before anything is deleted.
                var entity = GetTimeOffForRequest(id, new RuleParameters { Delete = true });

                // Removal goes through the configuration service, typed by both the collection and
                // the entity.
                await ConfigurationService.DeleteEntity<TimeOffCollection, TimeOff>(entity);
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

            // This is reached only when the try block completes without an exception.
            return Ok();
        }

        #region helpers

        /// <summary>
        /// Adds resource links to the TimeOff entry
        /// </summary>
        /// <param name="request">Request message the links are being added for</param>
        /// <param name="model">model to add links to</param>
        public static void AddLinks(HttpRequestMessage request, TimeOffModel model)
        {
            // The self link uses the same named route that POST uses for its Location header.
            var url = UrlRouteManager.GetUrl(request, "GetTimeOffById", new { id = model.Id.ToString() });

            model.AddLink("self", url);
        }

        /// <summary>
        /// Adds or updates a TimeOff
        /// </summary>
        private async Task<TimeOff> AddOrUpdate(TimeOffModel value, TimeOff item)
        {
            // Each field is passed through SetIfNotNull with the incoming value and the entity's
            // current value, so the same code serves a new entity and an existing one.
            item.Name = SetIfNotNull(value.Name, item.Name);
            // In multi-tenant mode the site always comes from the client context and the model's
            // SiteRefId is ignored. Otherwise .Value on a null result throws
            // InvalidOperationException, which callers report as 500.
            item.SiteRefId = IsMultiTenant
                ? ClientContext.AssociatedSite
                : SetIfNotNull(value.SiteRefId, item.SiteRefId).Value;
            // GetValueOrDefault turns a null result into the type's default, for example false for
            // a flag or 0 for a number.
            item.CanRequest = SetIfNotNull(value.CanRequest, item.CanRequest).GetValueOrDefault();
            item.Color = SetIfNotNull(value.Color, item.Color).GetValueOrDefault();
            item.PercentCarryOverAmount = SetIfNotNull(value.PercentCarryOverAmount, item.PercentCarryOverAmount).GetValueOrDefault();
            item.FixedCarryOverAmount = SetIfNotNull(value.FixedCarryOverAmount, item.FixedCarryOverAmount).GetValueOrDefault();
            item.IsFixedCarryOver = SetIfNotNull(value.IsFixedCarryOver, item.IsFixedCarryOver).GetValueOrDefault();
            item.WorkedHoursPercentAmount = SetIfNotNull(value.WorkedHoursPercentAmount, item.WorkedHoursPercentAmount).GetValueOrDefault();
            item.FixedAnnualAmountAccrualMethod = SetIfNotNull(value.FixedAnnualAmountAccrualMethod, item.FixedAnnualAmountAccrualMethod).GetValueOrDefault();
            item.IsFixedAnnualAmountAccrued = SetIfNotNull(value.IsFixedAnnualAmountAccrued, item.IsFixedAnnualAmountAccrued).GetValueOrDefault();
            item.FixedAnnualAmount = SetIfNotNull(value.FixedAnnualAmount, item.FixedAnnualAmount).GetValueOrDefault();
            item.IsFixedAnnualAmount = SetIfNotNull(value.IsFixedAnnualAmount, item.IsFixedAnnualAmount).GetValueOrDefault();
            item.IsScheduleableAmountLimited = SetIfNotNull(value.IsScheduleableAmountLimited, item.IsScheduleableAmountLimited).GetValueOrDefault();
            item.MaximumSeniorityToQualify = SetIfNotNull(value.MaximumSeniorityToQualify, item.MaximumSeniorityToQualify).GetValueOrDefault();
            item.MinimumSeniorityToQualify = SetIfNotNull(value.MinimumSeniorityToQualify, item.MinimumSeniorityToQualify).GetValueOrDefault();
            // Interval types and limits are set through the same path as the other fields. No rule
            // here ties a limit to its interval type or the minimum to the maximum.
            item.MaximumSchedulingLimitIntervalType = SetIfNotNull(value.MaximumSchedulingLimitIntervalType, item.MaximumSchedulingLimitIntervalType).GetValueOrDefault();
            item.MaximumSchedulingLimit = SetIfNotNull(value.MaximumSchedulingLimit, item.MaximumSchedulingLimit).GetValueOrDefault();
            item.MinimumSchedulingLimitIntervalType = SetIfNotNull(value.MinimumSchedulingLimitIntervalType, item.MinimumSchedulingLimitIntervalType).GetValueOrDefault();
            item.MinimumSchedulingLimit = SetIfNotNull(value.MinimumSchedulingLimit, item.MinimumSchedulingLimit).GetValueOrDefault();
            item.IsPaid = SetIfNotNull(value.IsPaid, item.IsPaid).GetValueOrDefault();

            // Validation runs after every field is set and before saving, so a failing entity is
            // not passed to SaveEntity.
            item.ValidateAndThrow();

            // The saved entity is returned, and callers convert it to a model for the response.
            return await ConfigurationService.SaveEntity(item);
        }


        /// <summary>
        /// Validates the expand options
        /// </summary>
        private void ExpandLinks(ODataQueryOptions options, TimeOffModel model)
        {
            // There is nothing to check when no options were given or the request had no
            // $select/$expand clause.
            if (options == null || options.SelectExpand == null)
            {
                return;
            }

            // The expand options are validated only when a select/expand clause exists.
            options.ValidateExpandOptions(null, 2);
        }

        /// <summary>
        /// Gets a time off based off a request
        /// </summary>
        private TimeOff GetTimeOffForRequest(string id, RuleParameters accessRights = null)
        {
            // This is the capability POST checks, here paired with whatever rights the caller
            // passes.
            const string CAPABILITY = "uuid://OPERATION/devicechangemanagment";

            // A null accessRights skips the check entirely. A failed check throws
            // UnauthorizedAccessException, which the endpoints map to 401.
            if (accessRights != null && !CheckAccess(CAPABILITY, accessRights))
            {
                throw new UnauthorizedAccessException();
            }

            var timeOffCollection = new TimeOffCollection();

            Guid timeOffId;
            TimeOff timeOff = null;

            // When the id parses as a Guid, the record is looked up by ID only; otherwise the
            // name filter below is used.
            if (Guid.TryParse(id, out timeOffId))
            {
                // Only the first record with a matching ID is taken.
                timeOff = timeOffCollection.Where(TimeOff.Properties.ID, timeOffId).Load().FirstOrDefault();
            }

            else if (id.IsCleanInput())
            {
                // A Like match on Name can hit several records, and only the first one loaded is
                // returned. For example, an id of "Vacation" is matched by name, while a Guid
                // string takes the branch above.
                timeOff = timeOffCollection.Where(TimeOff.Properties.Name, id, CriteriaOperator.Like).Load().FirstOrDefault();
            }

            // timeOff stays null when neither query found a record, and also when the id is
            // neither a Guid nor clean input.
            if (timeOff == null)
            {
                // The exception carries the requested id, and the endpoints turn it into 404.
                throw new DeviceNotFoundException(id);
            }

            return timeOff;
        }
        #endregion
    }
}
