/*
 * Serves REST endpoints under an employee resource that add, change and remove the employee's
 * skill assignments and list their agent groups, queues, extensions and alarms. The three skill
 * endpoints follow the same order: a permission check carrying a Create, Edit or Delete rule flag,
 * then parsing the route id as a Guid and loading the employee. Next comes a gate that needs both
 * a scheduled employee and a server licensed for workforce scheduling. Only then is the
 * AssignedSkill collection changed, FireSkillChanged raised and the employee saved through
 * ConfigurationService. The list endpoints resolve the employee with GetEmployeeForRequest and
 * hand a query delegate to ODataMyCollection. Every endpoint logs a caught exception before
 * mapping it to an HTTP status.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Magnum.Extensions;
using Microsoft.OData;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.UserAlarm;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using WebActivatorEx;

using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;

namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// API methods related to employees and scheduling.
    /// </summary>
    public partial class EmployeeController : BaseConfigApiController
    {
        #region Methods (7)

        // Public Methods (7) 
        /// <summary>
        /// Create a new employee skill.
        /// </summary>
        /// <param name="id">Resource ID</param>
        /// <param name="value">Resource representation.</param>
        /// <returns>Single resource.</returns>
        /// <response code="200">Success - Resource representation in response message body.</response>
        [Route("{id}/skills", Name = "PostEmployeeSkill")]
        [ResponseType(typeof(EmployeeSkillModel))]
        public async Task<IHttpActionResult> PostEmployeeSkill(string id, [FromBody]EmployeeSkillModel value)
        {
            // Exceptions map to responses as follows: ArgumentException (including a null id
            // reaching the Guid constructor) and UniqueConstraintException give 400 with the
            // message. ValidationException gives 400 carrying the exception itself. Anything else
            // gives 500.
            try
            {
                // Only create rights on the device change management operation are requested here;
                // without them the request ends with 403 before any employee is loaded.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment",
                            new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters
                            {
                                Create = true
                            }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                // The route id must parse as a Guid before the employee can be looked up by key.
                var employeeId = new Guid(id);
                var employee = jaltaRen.Configuration.BusinessObjects.Employee.GetByID(employeeId);

                // Check employee and license for scheduling
                var license = LicenseTracker.Get().GetLicenseInformation();
                // Both conditions must hold, so a scheduled employee on an unlicensed server and
                // an unscheduled employee on a licensed server are both refused with 403.
                if (!employee.IsScheduled || !license.IsLicensedForWorkforceScheduling)
                {
                    return new ForbiddenResult(Request, "Employee and server must be licensed for Workforce Scheduling!");
                }

                // Assignments are matched by SkillTypeID, so this endpoint adds at most one
                // assignment per skill type; an existing match skips straight to the
                // ValidationException below.
                var skill = employee.AssignedSkill.Find(employeeSkill => employeeSkill.SkillTypeID == value.SkillTypeID);
                if (skill == null)
                {
                    // Find and assign skill
                    var result = new jaltaRen.Configuration.BusinessObjects.CCS.SkillCollection().Where(jaltaRen.Configuration.BusinessObjects.CCS.Skill.Properties.ID, value.SkillTypeID.Value).Load();
                    var skillType = result.First();
                    // The new assignment takes its ID and Name from the loaded skill definition,
                    // not from the request body; only the level comes from the caller.
                    var newSkill = jaltaRen.Configuration.BusinessObjects.CCS.EmployeeSkill.New();
                    newSkill.EmployeeID = employee.ID;
                    newSkill.SkillTypeID = skillType.ID;
                    newSkill.Name = skillType.Name;
                    // An omitted SkillLevel becomes the default value of its type rather than
                    // failing.
                    newSkill.SkillLevel = value.SkillLevel.GetValueOrDefault();

                    // Csla's MarkAsChild and MarkDirty flag the added object as a child of the
                    // employee and as changed, so saving the employee root also persists this
                    // assignment.
                    employee.AssignedSkill.Add(newSkill);
                    newSkill.MarkAsChild();
                    newSkill.MarkDirty();

                    // Notify schedule manager
                    employee.FireSkillChanged();
                    // SaveEntity returns the saved employee; everything after this reads from that
                    // returned object rather than the one that was edited.
                    var ret = await ConfigurationService.SaveEntity(employee);
                    // Loads the AssignedTimeOff collection on the saved employee.
                    ret.AssignedTimeOff.Load();

                    // Create model entity to return
                    var item = ret.AssignedSkill.Where(a => a.SkillTypeID == newSkill.SkillTypeID).FirstOrDefault().ToModel();

                    // Points the model at the skill type resource through the GetSkillById route,
                    // keyed by the skill type Guid rather than by the employee.
                    var selfUrl = UrlRouteManager.GetUrl(Request, "GetSkillById", new { id = item.SkillTypeID.ToString() });
                    item.AddLink("skilltype", selfUrl, false);

                    return Ok(item);
                }

                // Reached only when the employee already holds this skill type. The
                // ValidationException is caught below and returned as 400, so POST never changes
                // an existing assignment; PUT does that.
                throw new ValidationException("Time off already assigned! Assign a different resource or use PUT to update this one.");
            }
            catch (ArgumentException ex)
            {
                // Logs the failure, then returns 400 with the exception message.
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                // Unlike the other 400 branches, this one passes the exception object itself to
                // BadRequest.
                return BadRequest(ex);
            }
            catch (jaltaRen.Configuration.BusinessObjects.UniqueConstraintException ex)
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
        /// Update an existing employee skill.
        /// </summary>
        /// <param name="id">Resource ID</param>
        /// <param name="skillId">Unique identifier of skill type.</param>
        /// <param name="value">Resource representation.</param>
        /// <returns>Resource instance.</returns>
        /// <response code="200">Ok - Skill updated.</response>
        [Route("{id}/skills/{skillId}", Name = "PutEmployeeSkill")]
        [ResponseType(typeof(EmployeeSkillModel))]
        public async Task<IHttpActionResult> PutEmployeeSkill(string id, string skillId, [FromBody]EmployeeSkillModel value)
        {
            // Exceptions map to responses the same way as in PostEmployeeSkill.
            try
            {
                // Only edit rights are requested here, the counterpart of the Create flag in POST.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment",
                            new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters
                            {
                                Edit = true
                            }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                var employeeId = new Guid(id);
                var employee = jaltaRen.Configuration.BusinessObjects.Employee.GetByID(employeeId);

                // Check employee and license for scheduling
                var license = LicenseTracker.Get().GetLicenseInformation();
                if (!employee.IsScheduled || !license.IsLicensedForWorkforceScheduling)
                {
                    return new ForbiddenResult(Request, "Employee and server must be licensed for Workforce Scheduling!");
                }

                // skillId is the skill type's Guid; assignments are looked up by type, not by an
                // id of their own.
                var skillType = new Guid(skillId);
                var skill = employee.AssignedSkill.Find(employeeSkill => employeeSkill.SkillTypeID == skillType);

                // With no assignment of that type the request returns 404 and nothing is saved.
                if (skill != null)
                {
                    // SkillLevel is required here. If it is null, .Value throws
                    // InvalidOperationException, which only the final catch handles, giving a 500.
                    skill.SkillLevel = value.SkillLevel.Value;
                    // The existing child is flagged as a child and as changed again so that saving
                    // the parent employee writes the new level.
                    skill.MarkAsChild();
                    skill.MarkDirty();

                    // Notify schedule manger
                    employee.FireSkillChanged();
                    // The notification is raised before the save, and the response is again built
                    // from the saved copy that SaveEntity returns.
                    var ret = await ConfigurationService.SaveEntity(employee);
                    ret.AssignedTimeOff.Load();

                    // Create model entity to return
                    var item = ret.AssignedSkill.Where(a => a.SkillTypeID == skill.SkillTypeID).FirstOrDefault().ToModel();

                    var selfUrl = UrlRouteManager.GetUrl(Request, "GetSkillById", new { id = item.SkillTypeID.ToString() });
                    item.AddLink("skilltype", selfUrl, false);

                    return Ok(item);
                }

                // Reached only when the employee has no assignment for the given skill type.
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
            catch (jaltaRen.Configuration.BusinessObjects.UniqueConstraintException ex)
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
        /// Delete an existing skill assignment.
        /// </summary>
        /// <param name="id">Resource ID</param>
        /// <param name="skillId">Skill type unique identifier.</param>
        /// <returns>No value</returns>
        /// <response code="200">Ok - Skill deleted.</response>

        [Route("{id}/skills/{skillId}", Name = "DeleteEmployeeSkill")]
        public async Task<IHttpActionResult> DeleteEmployeeSkill(string id, string skillId)
        {
            // Exceptions map to responses the same way as in PostEmployeeSkill.
            try
            {
                // Only delete rights are requested for this endpoint.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment",
                            new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters
                            {
                                Delete = true
                            }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                var employeeId = new Guid(id);
                var employee = jaltaRen.Configuration.BusinessObjects.Employee.GetByID(employeeId);

                // Check employee and license for scheduling
                var license = LicenseTracker.Get().GetLicenseInformation();
                if (!employee.IsScheduled || !license.IsLicensedForWorkforceScheduling)
                {
                    return new ForbiddenResult(Request, "Employee and server must be licensed for Workforce Scheduling!");
                }

                // As in PUT, the route value is a skill type Guid, not an assignment id.
                var skill = new Guid(skillId);

                // Calls Stringify on every assigned skill, iterating a ToArray copy rather than
                // the live collection.
                employee.AssignedSkill.ToArray().ForEach(action => action.Stringify());

                // toRemove is null when the employee holds no assignment of this skill type.
                var toRemove = employee.AssignedSkill.Where(a => a.SkillTypeID == skill).FirstOrDefault();

                // success holds whatever Remove reports and decides between 200 and 404 further
                // down.
                var success = employee.AssignedSkill.Remove(toRemove);

                // Notify schedule manager
                employee.FireSkillChanged();
                // The notification and the save run before success is checked, so they also happen
                // on the path that returns 404.
                await ConfigurationService.SaveEntity(employee);

                if (success)
                {
                    return Ok();
                }

                // Returned when Remove reported that nothing was removed.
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
            catch (jaltaRen.Configuration.BusinessObjects.UniqueConstraintException ex)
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
        /// Retrieves all agent groups assigned to the employee.
        /// </summary>
        /// <param name="id">Resource ID. Use the keyword "me" for the authenticated employee's ID.</param>
        /// <returns>Resource instances.</returns>
        /// <response code="200">Success - Resource representation in response message body.</response>
        [Route("{id}/agentgroups", Name = "GetAgentGroupsByEmployeeId")]
        [ResponseType(typeof(ResourceCollection<AgentGroupModel>))]
        public IHttpActionResult GetAgentGroupsByEmployeeId(string id)
        {
            // Declared outside the try block; it is assigned only inside it.
            jaltaRen.Configuration.BusinessObjects.Employee employee;

            try
            {
                // The employee is resolved before the permission check. Lookup failures
                // (UnauthorizedAccessException → 401, DeviceNotFoundException → 404) are therefore
                // reported ahead of any 403.
                employee = GetEmployeeForRequest(id);

                // Check access
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment"))
                {
                    // Denials are logged at Verbose level with the raw id from the route, not a
                    // resolved Guid.
                    Logger.Log(this, Level.Verbose, "GetAgentGroupsByEmployeeId - Device access check failed - Employee ID: [{0}]", id);
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                // ODataMyCollection receives a delegate that supplies the source collection; this
                // delegate ignores its odata argument. Agent groups are fetched with the employee
                // object, while queues and extensions below use only employee.ID.
                var ret = ODataMyCollection(odata =>
                {
                    return mConfiguration.GetAgentGroupsForEmployee(employee);
                });

                return Ok(ret);
            }
            catch (UnauthorizedAccessException ex)
            {
                // UnauthorizedAccessException gives 401, DeviceNotFoundException gives 404 and
                // ODataException gives 400 with its message. InvalidOperationException gives 403
                // with its message. Anything else gives 500.
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                return new ForbiddenResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Retrieves all queue assigned to the employee.
        /// </summary>
        /// <param name="id">Resource ID. Use the keyword "me" for the authenticated employee's ID.</param>
        /// <returns>Resource instances.</returns>
        /// <response code="200">Success - Resource representation in response message body.</response>
        [Route("{id}/queues", Name = "GetQueuesByEmployeeId")]
        [ResponseType(typeof(ResourceCollection<QueueModel>))]
        public IHttpActionResult GetQueuesByEmployeeId(string id)
        {
            jaltaRen.Configuration.BusinessObjects.Employee employee;

            try
            {
                // As in GetAgentGroupsByEmployeeId, the employee lookup runs before the permission
                // check.
                employee = GetEmployeeForRequest(id);

                // Check access
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment"))
                {
                    Logger.Log(this, Level.Verbose, "GetQueuesByEmployeeId - Device access check failed - Employee ID: [{0}]", id);
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                // The queue lookup is keyed by the employee's ID alone.
                var ret = ODataMyCollection(odata =>
                {
                    return mConfiguration.GetQueuesForEmployee(employee.ID);
                });

                return Ok(ret);
            }
            catch (UnauthorizedAccessException ex)
            {
                // Exceptions map to the same statuses as in GetAgentGroupsByEmployeeId.
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                return new ForbiddenResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Retrieves all extensions associated with the given employee.
        /// </summary>
        /// <param name="id">Resource ID. Use the keyword "me" for the authenticated employee's ID.</param>
        /// <returns>Resource instances.</returns>
        /// <response code="200">Success - Resource representation in response message body.</response>
        [Route("{id}/extensions", Name = "GetExtensionsByEmployeeId")]
        [ResponseType(typeof(ResourceCollection<ExtensionModel>))]
        public IHttpActionResult GetExtensionsByEmployeeId(string id)
        {
            jaltaRen.Configuration.BusinessObjects.Employee employee;

            try
            {
                // As in GetAgentGroupsByEmployeeId, the employee lookup runs before the permission
                // check.
                employee = GetEmployeeForRequest(id);

                // Check access
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment"))
                {
                    Logger.Log(this, Level.Verbose, "GetExtensionsByEmployeeId - Device access check failed - Employee ID: [{0}]", id);
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                // The extension lookup is keyed by the employee's ID alone.
                var ret = ODataMyCollection(odata =>
                {
                    return mConfiguration.GetExtensionsForEmployee(employee.ID);
                });

                return Ok(ret);
            }
            catch (UnauthorizedAccessException ex)
            {
                // Exceptions map to the same statuses as in GetAgentGroupsByEmployeeId.
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                return new ForbiddenResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Retrieves all Alarms for an employee.
        /// </summary>
        /// <param name="id">Resource ID. Use the keyword "me" for the authenticated employee's ID.</param>
        /// <returns>Resource representation.</returns>
        /// <response code="200">Success - Resource representation in response message body.</response>
        [Route("{id}/alarms", Name = "GetAlarmsByEmployeeId")]
        [ResponseType(typeof(ResourceCollection<AlarmModel>))]
        public IHttpActionResult GetAlarmsByEmployeeId(string id)
        {
            try
            {
                // Unlike the three list endpoints above, this one makes no CheckAccess call before
                // reading.
                jaltaRen.Configuration.BusinessObjects.Employee employee = GetEmployeeForRequest(id);

                // A null result is turned into DeviceNotFoundException so that it ends in the 404
                // branch below.
                if (employee == null)
                {
                    throw new DeviceNotFoundException("Unknown employee " + id);
                }

                var ret = ODataMyCollection(odata =>
                {
                    // Loads the alarms whose FKEmployeeID equals the employee's ID, converts each
                    // one to a model and adds its links. ToList builds the whole list inside the
                    // delegate before ODataMyCollection receives it.
                    return new AlarmCollection().Where(Alarm.Properties.FKEmployeeID, employee.ID).Load().AsEnumerable<Alarm>()
                            .Select(item =>
                            {
                                var model = item.ToModel();
                                // AddLinks is called with the current Request and attaches links
                                // to each model one at a time.
                                AddLinks(Request, model);
                                return model;
                            }).ToList();
                });

                return Ok(ret);
            }
            catch (DeviceNotFoundException ex)
            {
                // This endpoint has no UnauthorizedAccessException branch. That exception ends in
                // the final catch with a 500, where the other list endpoints return 401.
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                // InvalidOperationException is still answered with 403 carrying the exception
                // message, the same as in the other list endpoints.
                Logger.Log(this, ex);
                return new ForbiddenResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        #endregion Methods
    }
}
