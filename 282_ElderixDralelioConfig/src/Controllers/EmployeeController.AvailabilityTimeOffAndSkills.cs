/*
 * Exposes HTTP endpoints on the employee controller for reading an employee's weekly availability,
 * time-off assignments and skills, and for adding, changing and removing availability and time-off
 * entries. Every handler parses the route id with new Guid and loads the employee through
 * Employee.GetByID. Reads build their result lists inside ODataMyCollection. Writes first pass an
 * access check on one operation URI, then require the employee to be scheduled and the server to
 * be licensed for workforce scheduling. Only then do they change the employee's child collection
 * and save the whole employee through ConfigurationService.SaveEntity. Errors are mapped by
 * exception type: argument, validation and unique-constraint failures (and OData failures on
 * reads) become 400, and anything else becomes 500.
 */
using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;
using Csla;
using Elderix.DralelioConfig.Controllers;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Properties;
using Elderix.DralelioConfig.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.OData;

namespace Elderix.DralelioConfig.Controllers
{
    public partial class EmployeeController : BaseConfigApiController
    {
        /// <summary>
        /// Returns every availability entry assigned to the employee as models. A non-Guid id
        /// raises FormatException, which is not an ODataException, so it reaches the general catch
        /// and yields 500 rather than 400.
        /// </summary>
        [Route("{id}/availability", Name = "GetAvailabilityByEmployee")]
        [ResponseType(typeof(ResourceCollection<AvailabilityModel>))]
        public IHttpActionResult GetAvailabilityByEmployee(String id)
        {
            try
            {
                var entity = Employee.GetByID(new Guid(id));
                // The odata argument is not used by this lambda. It snapshots the assigned
                // availability with ToArray and then projects each entry to its model.
                var model = ODataMyCollection(
                    (odata) =>
                    {
                        return entity.AssignedAvailability.ToArray().Select(item => item.ToModel()).ToList();
                    });
                return Ok(model);
            }
            catch (ODataException ex)
            {
                // OData errors are logged and reported as 400 with only the exception message,
                // while any other failure below becomes 500.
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
        /// Adds availability for the employee. The posted model and the loaded employee are handed
        /// to ProccessAvailability, and the Availability it returns is what the response body
        /// shows.
        /// </summary>
        [Route("{id}/availability", Name = "PostEmployeeAvailability")]
        [ResponseType(typeof(AvailabilityModel))]
        public async Task<IHttpActionResult> PostEmployeeAvailability(string id, [FromBody] AvailabilityModel value)
        {
            try
            {
                // Permission is checked before the employee is loaded, so a caller without the
                // Create right gets 403 even when the id is bad. The other writes use the same
                // operation URI with the Delete or Edit flag instead.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters() {Create = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                Employee employee = Employee.GetByID(new Guid(id));
                //Verify if the user is licensed
                if (!employee.IsScheduled || !LicenseTracker.Get().GetLicenseInformation().IsLicensedForWorkforceScheduling)
                {
                    // The 403 text is the same whether the employee is not scheduled or the server
                    // lacks the workforce scheduling license.
                    return new ForbiddenResult(Request, "Employee and server must be licensed for Workforce Scheduling!");
                }

                Availability availability = await ProccessAvailability(value, employee);
                var model = availability.ToModel();
                return Ok(model);
            }
            catch (ArgumentException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                // Unlike the other 400 branches, this one passes the exception object itself to
                // BadRequest rather than just its message.
                return BadRequest(ex);
            }
            catch (UniqueConstraintException ex)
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
        /// Deletes one availability entry, chosen by weekday and start time. Because day and start
        /// are not in the route template, Web API binds them from the query string.
        /// </summary>
        [Route("{id}/availability/", Name = "DeleteEmployeeAvailability")]
        public async Task<IHttpActionResult> DeleteEmployeeAvailability(string id, DayOfWeek day, TimeSpan start)
        {
            try
            {
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters() { Delete = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                Employee employee = Employee.GetByID(new Guid(id));
                //Verify if the user is licensed
                if (!employee.IsScheduled || !LicenseTracker.Get().GetLicenseInformation().IsLicensedForWorkforceScheduling)
                {
                    return new ForbiddenResult(Request, "Employee and server must be licensed for Workforce Scheduling!");
                }

                // When several entries share the weekday and start time, only the first match is
                // taken. When none match, availability is null and the Remove below reports false.
                Availability availability = employee.AssignedAvailability.Where(a => a.DayOfWeek == day && a.StartTimeOfDay == start).FirstOrDefault(); 
                
                bool success = employee.AssignedAvailability.Remove(availability);
                // The change notification is raised and the employee is saved whether or not
                // anything was removed. Only the response code, 200 or 404, depends on success.
                employee.FireAvailabilityChanged();
                await ConfigurationService.SaveEntity(employee);

                if (success)
                {
                    return Ok();
                }
                return NotFound();
            }
            catch (ArgumentException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex);
            }
            catch (UniqueConstraintException ex)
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
        /// Returns the employee's time-off entries. Each one gets a "timeofftype" link to the
        /// GetTimeOffById route, built from its TimeOffTypeID.
        /// </summary>
        [Route("{id}/timeoff", Name = "GetTimeOffByEmployee")]
        [ResponseType(typeof(ResourceCollection<TimeOffModel>))]
        public IHttpActionResult GetTimeOffByEmployee(String id)
        {
            try
            {
                var entity = Employee.GetByID(new Guid(id));
                var model = ODataMyCollection(
                    (odata) =>
                    {
                        return entity.AssignedTimeOff.ToArray().Select(
                            item =>
                            {
                                var toReturn = item.ToModel();
                                // The URL is resolved from the current Request, so the link
                                // follows the host and route the client actually called.
                                string timeOffTypeUrl = UrlRouteManager.GetUrl(Request, "GetTimeOffById", new { id = toReturn.TimeOffTypeID.ToString() });
                                toReturn.AddLink("timeofftype", timeOffTypeUrl, false);
                                return toReturn;
                            }).ToList();
                    });
                return Ok(model);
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
        /// Assigns a time-off type to the employee. At most one entry per type is accepted here; a
        /// second one must go through PUT.
        /// </summary>
        [Route("{id}/timeoff", Name = "PostEmployeeTimeOff")]
        [ResponseType(typeof(EmployeeTimeOffModel))]
        public async Task<IHttpActionResult> PostEmployeeTimeOff(string id, [FromBody] EmployeeTimeOffModel value)
        {
            try
            {
                // The empty-body check runs before the permission check, so a missing body gets
                // 400 even for a caller who would be refused.
                if (value == null)
                {
                    throw new ArgumentException("Body did not include any data");
                }
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters() {Create = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                Employee employee = Employee.GetByID(new Guid(id));
                //Verify if the user is licensed
                if (!employee.IsScheduled || !LicenseTracker.Get().GetLicenseInformation().IsLicensedForWorkforceScheduling)
                {
                    return new ForbiddenResult(Request, "Employee and server must be licensed for Workforce Scheduling!");
                }

                //Verify if TimeOff already exists
                if (employee.AssignedTimeOff.Find(employeeTimeOff => employeeTimeOff.TimeOffTypeID == value.TimeOffTypeID) == null)
                {
                    // Loads the time-off type whose ID equals the posted TimeOffTypeID. If the id
                    // is unknown, timeOff is null, the property reads below throw, and the general
                    // catch returns 500.
                    TimeOff timeOff = new TimeOffCollection().Where(TimeOff.Properties.ID, value.TimeOffTypeID.Value, CriteriaOperator.Equals,
                        jaltaRen.Common.CombinationOperator.And).Load().FirstOrDefault();

                    //Create employeeTimeOff
                    EmployeeTimeOff newTimeOff = EmployeeTimeOff.New();
                    newTimeOff.EmployeeID = employee.ID;
                    newTimeOff.TimeOffTypeID = timeOff.ID;
                    // The entry's Name is copied from the time-off type, so any name sent in the
                    // body is not used.
                    newTimeOff.Name = timeOff.Name;
                    // An override left out of the body falls back to zero. For example, a body
                    // carrying only PercentAccrualAmountOverride 5 stores 5 percent, with fixed
                    // accrual and carry-over both set to TimeSpan.Zero.
                    newTimeOff.FixedAnnualAccrualAmountOverride = value.FixedAnnualAccrualAmountOverride ?? TimeSpan.Zero;
                    newTimeOff.PercentAccrualAmountOverride = value.PercentAccrualAmountOverride ?? 0;
                    newTimeOff.CarryOverAmountOverride = value.CarryOverAmountOverride ?? TimeSpan.Zero;


                    // The new entry is added to the parent's collection and then flagged as a
                    // child and as changed, so that saving the employee includes it.
                    employee.AssignedTimeOff.Add(newTimeOff);
                    newTimeOff.MarkAsChild();
                    newTimeOff.MarkDirty();
                    employee.FireTimeOffChanged();
                    // The response is read from the employee returned by SaveEntity after
                    // reloading its time-off collection. That way the model shows the stored
                    // values rather than the in-memory ones.
                    Employee updatedEmployee = await ConfigurationService.SaveEntity(employee);
                    updatedEmployee.AssignedTimeOff.Load();

                    EmployeeTimeOffModel updatedTimeOff = updatedEmployee.AssignedTimeOff.Where(a => a.TimeOffTypeID == newTimeOff.TimeOffTypeID).FirstOrDefault().ToModel();
                    string timeOffTypeUrl = UrlRouteManager.GetUrl(Request, "GetTimeOffById", new { id = updatedTimeOff.TimeOffTypeID.ToString() });
                    updatedTimeOff.AddLink("timeofftype", timeOffTypeUrl, false);
                    return Ok(updatedTimeOff);
                }

                // Reached only when the type is already assigned. The ValidationException is
                // caught below and returned as 400.
                throw new ValidationException("Time off already assigned! Assign a different resource or use PUT to update this one.");
            }
            catch (ArgumentException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex);
            }
            catch (UniqueConstraintException ex)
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
        /// Updates the override amounts of an existing assignment. timeoffId is the time-off type
        /// id, not an id of the employee's entry.
        /// </summary>
        [Route("{id}/timeoff/{timeoffId}", Name = "PutEmployeeTimeOff")]
        [ResponseType(typeof(EmployeeTimeOffModel))]
        public async Task<IHttpActionResult> PutEmployeeTimeOff(string id, string timeoffId, [FromBody] EmployeeTimeOffModel value)
        {
            try
            {
                if (value == null)
                {
                    throw new ArgumentException("Body did not include data");
                }
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters() { Edit = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                Employee employee = Employee.GetByID(new Guid(id));
                //Verify if the user is licensed
                if (!employee.IsScheduled || !LicenseTracker.Get().GetLicenseInformation().IsLicensedForWorkforceScheduling)
                {
                    return new ForbiddenResult(Request, "Employee and server must be licensed for Workforce Scheduling!");
                }

                //Verify if the time off exists
                Guid timeID = new Guid(timeoffId);
                // Matching uses TimeOffTypeID, in the same way that POST detects duplicates and
                // DELETE picks its target.
                EmployeeTimeOff timeoff = employee.AssignedTimeOff.Find(employeeTimeOff => employeeTimeOff.TimeOffTypeID == timeID);

                if (timeoff != null)
                {
                    timeoff.EmployeeID = employee.ID;
                    timeoff.TimeOffTypeID = timeoff.TimeOffTypeID;
                    timeoff.Name = timeoff.Name;
                    // All three overrides are replaced, not merged. An override left out of the
                    // body resets the stored value to zero instead of keeping it; for example,
                    // sending only CarryOverAmountOverride of 8 hours zeroes both accrual
                    // overrides.
                    timeoff.FixedAnnualAccrualAmountOverride = value.FixedAnnualAccrualAmountOverride ?? TimeSpan.Zero;
                    timeoff.PercentAccrualAmountOverride = value.PercentAccrualAmountOverride ?? 0;
                    timeoff.CarryOverAmountOverride = value.CarryOverAmountOverride ?? TimeSpan.Zero;

                    //Update employeeTimeOff
                    timeoff.MarkAsChild();
                    // The existing entry must be flagged as changed for the parent save to write
                    // it.
                    timeoff.MarkDirty();
                    employee.FireTimeOffChanged();
                    Employee updatedEmployee = await ConfigurationService.SaveEntity(employee);
                    updatedEmployee.AssignedTimeOff.Load();

                    // As in POST, the returned model comes from the reloaded collection of the
                    // saved employee, looked up by type id.
                    EmployeeTimeOffModel updatedTimeOff = updatedEmployee.AssignedTimeOff.Where(a => a.TimeOffTypeID == timeoff.TimeOffTypeID).FirstOrDefault().ToModel();
                    string timeOffTypeUrl = UrlRouteManager.GetUrl(Request, "GetTimeOffById", new { id = updatedTimeOff.TimeOffTypeID.ToString() });
                    updatedTimeOff.AddLink("timeofftype", timeOffTypeUrl, false);

                    return Ok(updatedTimeOff);
                }
                // A missing assignment is reported as 400, not 404, and the message points the
                // caller to POST.
                throw new ValidationException("Time off does not exist! Assign a different resource or use POST to create one.");
            }
            catch (ArgumentException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex);
            }
            catch (UniqueConstraintException ex)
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
        /// Removes the employee's time-off entry for the given type id. The employee is saved even
        /// when nothing matched; only the response then becomes 404 instead of 200.
        /// </summary>
        [Route("{id}/timeoff/{timeoffId}", Name = "DeleteEmployeeTimeOff")]
        public async Task<IHttpActionResult> DeleteEmployeeTimeOff(string id, string timeoffId)
        {
            try
            {
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters() { Delete = true}))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                Employee employee = Employee.GetByID(new Guid(id));
                //Verify if the user is licensed
                if(!employee.IsScheduled || !LicenseTracker.Get().GetLicenseInformation().IsLicensedForWorkforceScheduling)
                {
                    return new ForbiddenResult(Request, "Employee and server must be licensed for Workforce Scheduling!");
                }

                Guid timeOff = new Guid(timeoffId);
                EmployeeTimeOff timeOffTypeToBeDeleted = employee.AssignedTimeOff.Where(a => a.TimeOffTypeID == timeOff).FirstOrDefault();
                
                // When no entry matches, FirstOrDefault yields null and Remove returns false,
                // which drives the NotFound result.
                var success = employee.AssignedTimeOff.Remove(timeOffTypeToBeDeleted);
                employee.FireTimeOffChanged();
                await ConfigurationService.SaveEntity(employee);

                if (success)
                {
                    return Ok();
                }
                return NotFound();
            }
            catch (ArgumentException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex);
            }
            catch (UniqueConstraintException ex)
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
        /// Returns the employee's assigned skills. Each one carries a "skilltype" link to the
        /// GetSkillById route, built from its SkillTypeID.
        /// </summary>
        [Route("{id}/skills", Name = "GetSkillsByEmployee")]
        [ResponseType(typeof(ResourceCollection<TimeOffModel>))]
        public IHttpActionResult GetSkillsByEmployee(String id)
        {
            try
            {
                var entity = Employee.GetByID(new Guid(id));
                var model = ODataMyCollection(
                    (odata) =>
                    {
                        // This mirrors the time-off read: it snapshots the collection with
                        // ToArray, ignores the odata argument and builds one link per item from
                        // the current Request.
                        return entity.AssignedSkill.ToArray().Select(
                            item =>
                            {
                                var toReturn = item.ToModel();
                                string timeOffTypeUrl = UrlRouteManager.GetUrl(Request, "GetSkillById", new { id = toReturn.SkillTypeID.ToString() });
                                toReturn.AddLink("skilltype", timeOffTypeUrl, false);
                                return toReturn;
                            }).ToList();
                    });
                return Ok(model);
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
    }
}
