/*
 * Serves HTTP endpoints for an employee's alarm sharing records and alarm statuses, updates an
 * alarm's read flag, and validates employee payloads. It also holds private helpers for resolving
 * the requested employee, building outbound-call media info and adding availability windows. Every
 * alarm action first resolves the employee through GetEmployeeForRequest, then queries Csla
 * collections with Where/OrderBy/Load and maps the rows to models. Errors are translated the same
 * way each time: DeviceNotFoundException becomes 404, ODataException becomes 400,
 * InvalidOperationException becomes 403 and anything else becomes 500, each logged first.
 */
using Csla;
using Elderix.DralelioConfig.Models;
using System;
using System.Collections.Generic;
using System.Web.Http;
using jaltaRen.Framework.Common.Logging;
using System.Net;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common.Collections;
using System.Web.Http.Description;
using jaltaRen.Framework.Common.Threading;
using System.Threading.Tasks;
using jaltaRen.Configuration.BusinessObjects;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.CCS;
using Elderix.DralelioConfig.Infrastructure;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.UserAlarm;
using jaltaRen.Common;
using System.ComponentModel;

namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// Controller for Employee resources
    /// </summary>
    public partial class EmployeeController : BaseConfigApiController
    {
        /// <summary>
        /// Lists every AlarmSharing row whose FKEmployeeID is the resolved employee, mapping each
        /// with that employee's name.
        /// </summary>
        [Route("{id}/alarmSharing", Name = "GetSharedAlarmsByEmployeeId")]
        [ResponseType(typeof(Models.ResourceCollection<Models.AlarmSharingModel>))]
        public IHttpActionResult GetSharedAlarmsByEmployeeId(string id)
        {
            try
            {
                // GetEmployeeForRequest resolves the self keyword and throws
                // DeviceNotFoundException for unparsable or unknown ids, which the first catch
                // turns into 404.
                var employee = this.GetEmployeeForRequest(id);

                if (employee == null)
                {
                    throw new Infrastructure.DeviceNotFoundException("Unknown employee " + id);
                }

                // The delegate never reads its odata argument; ToList forces the load to run
                // inside the delegate, so the collection is fully materialized before
                // ODataMyCollection gets it.
                var sharedAlarm = ODataMyCollection<AlarmSharingModel>((odata) =>
                {
                    return new AlarmSharingCollection()
                        .Where(AlarmSharing.Properties.FKEmployeeID, employee.ID)
                        .Load()
                        .AsEnumerable<AlarmSharing>()
                        .Select(item => item.ToModel(employee.Name))
                        .ToList();
                });

                return Ok(sharedAlarm);
            }
            catch (Infrastructure.DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (Microsoft.OData.ODataException ex)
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
        /// For each alarm shared with the employee, returns the newest status row that has a
        /// trigger or clear time, with the alarm owner's name and the per-employee read flag.
        /// </summary>
        [Route("{id}/alarmStatus", Name = "GetAlarmStatusByEmployeeId")]
        [ResponseType(typeof(Models.ResourceCollection<Models.AlarmStatusModel>))]
        public IHttpActionResult GetAlarmStatusByEmployeeId(string id)
        {
            Models.ResourceCollection Resp;

            try
            {
                var employee = this.GetEmployeeForRequest(id);

                if (employee == null)
                {
                    throw new Infrastructure.DeviceNotFoundException("Unknown employee " + id);
                }

                Resp = ODataMyCollection<AlarmStatusModel>((odata) =>
                {
                    var result = new AlarmSharingCollection()
                       .Where(AlarmSharing.Properties.FKEmployeeID, employee.ID)
                       .Load().AsEnumerable<AlarmSharing>();

                    List<AlarmStatusModel> asmCol = new List<AlarmStatusModel>();
                    result.ForEach(item =>
                   {
                       // The filter is FKAlarmID equal AND (LastTimeAlarmTriggered not null OR
                       // LastTimeClearTriggered not null), sorted by LastModified descending.
                       // Index 0 is therefore the most recently modified status that has ever
                       // fired or cleared. Status rows with neither time set are excluded.
                       var alarmStatus = new AlarmStatusCollection().Where(AlarmStatus.Properties.FKAlarmID, item.FKAlarmID, CombinationOperator.And).OrderBy(AlarmStatus.Properties.LastModified, System.ComponentModel.ListSortDirection.Descending).BeginWhereGroup().WhereIsNotNull(AlarmStatus.Properties.LastTimeAlarmTriggered, CombinationOperator.Or).WhereIsNotNull(AlarmStatus.Properties.LastTimeClearTriggered).EndWhereGroup().Load();
                       // An alarm with no qualifying status row adds nothing to the result rather
                       // than an empty model.
                       if (alarmStatus.Count > 0)
                       {
                           var parentAlarm = Alarm.GetByID(item.FKAlarmID);
                           if (parentAlarm == null)
                           {
                               // Returning here leaves only this lambda call, so a sharing row
                               // whose alarm no longer exists is skipped while the remaining rows
                               // are still processed.
                               return;
                           }
                           // The name comes from the alarm's owner (FKEmployeeID on the alarm),
                           // not from the requesting employee, and becomes an empty string when
                           // the owner is not found. IsRead comes from the sharing row, so the
                           // read state is per recipient.
                           var qEmployee = Employee.GetByID(parentAlarm.FKEmployeeID);
                           var asm = alarmStatus[0].ToModel(parentAlarm != null ? parentAlarm.Name : string.Empty, qEmployee != null ? qEmployee.Name : string.Empty, parentAlarm.Threshold, item.IsRead);
                           // Links are built from the current request before the model is added to
                           // the list.
                           AddLinks(this.Request, asm);
                           asmCol.Add(asm);
                       }
                   });
                    return asmCol;
                });

                return Ok(Resp);
            }
            catch (Infrastructure.DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (Microsoft.OData.ODataException ex)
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
        /// Sets IsRead on the single sharing row that links this alarm to this employee, saves it,
        /// and returns the alarm's newest status as a model.
        /// </summary>
        [Route("{id}/alarmStatus/{alarmId}", Name = "UpdateAlarmStatusByEmployeeId")]
        [ResponseType(typeof(Models.ResourceCollection<Models.AlarmStatusModel>))]
        [HttpPut]
        public async Task<IHttpActionResult> UpdateAlarmStatusByEmployeeId(string id, string alarmId, [FromBody] AlarmStatusModel value)
        {
            try
            {
                // A missing body is rejected with 400 before any lookup is made.
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                var employee = this.GetEmployeeForRequest(id);

                if (employee == null)
                {
                    throw new Infrastructure.DeviceNotFoundException("Unknown employee " + id);
                }

                Guid gAlarmId;
                Alarm alarm = null;

                // An alarmId that is not a GUID leaves alarm null, so it yields the same 404 as a
                // well-formed id with no matching alarm.
                if (Guid.TryParse(alarmId, out gAlarmId))
                {
                    alarm = Alarm.GetByID(gAlarmId);
                }

                if (alarm == null)
                {
                    throw new Infrastructure.DeviceNotFoundException("Unknown alarmId " + alarmId);
                }

                var whereInfo = new List<WhereInfo>()
                {
                     new WhereInfo(AlarmStatus.Properties.FKAlarmID, alarm.ID),
                     new WhereInfo(AlarmStatus.Properties.FKEmployeeID, employee.ID)
                };

                // The sharing collection is filtered on both the alarm id and the employee id.
                var col = new AlarmSharingCollection().Where(whereInfo).Load().ToList<AlarmSharing>();
                // Zero matches and duplicate matches both give 404, so a row is only updated when
                // exactly one matches.
                if (col.Count != 1)
                {
                    throw new Infrastructure.DeviceNotFoundException("Unknown alarmId " + alarmId + " for employeeId " + id);
                }

                var item = col[0];
                item.IsRead = value.IsRead;

                // The read flag is saved before the status lookup, so it stays persisted even if
                // the lookup below finds no status and the request ends in 404.
                await this.ConfigurationService.SaveEntity(item);

                // Switches to the alarm's owner so that the returned model carries the owner's
                // name, as GetAlarmStatusByEmployeeId does.
                if (employee.ID != alarm.FKEmployeeID)
                {
                    employee = Employee.GetByID(alarm.FKEmployeeID);
                }

                var alarmCol = new AlarmStatusCollection();
                // Unlike the GET action, this query has no trigger/clear filter, so the newest
                // status by LastModified is used whatever its timestamps are.
                alarmCol = alarmCol.Where(AlarmStatus.Properties.FKAlarmID, item.FKAlarmID).OrderBy(AlarmStatus.Properties.LastModified, System.ComponentModel.ListSortDirection.Descending).Load();
                if (alarmCol.Count > 0)
                {
                    var model = alarmCol[0].ToModel(alarm?.Name, employee != null ? employee.Name : string.Empty, alarm.Threshold, item.IsRead);
                    return Ok(model);
                }
                throw new Infrastructure.DeviceNotFoundException("Unknown alarmId " + alarmId + " for employeeId " + id);
            }
            catch (Infrastructure.DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (Microsoft.OData.ODataException ex)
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
        /// Validates an employee from the MCC
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [Route("validate", Name = "ValidateEmployee")]
        [ResponseType(typeof(List<BrokenRuleCollection>))]
        public IHttpActionResult ValidateEmployee([FromBody] Models.EmployeeUpdateModel value)
        {
            try
            {
                if (value == null)
                {
                    throw new ArgumentException("Body did not include an employee");
                }

                // The action never calls a save itself; it only builds or loads an Employee and
                // runs the update logic on it.
                Employee employee = null;

                //Load from config service or create a new one.                        
                employee = jaltaRen.Configuration.BusinessObjects.Employee.GetByID(value.Id);
                if (employee == null)
                {
                    // An unknown non-empty Id gets a new Employee carrying that Id; Guid.Empty
                    // falls back to the parameterless New().
                    employee = value.Id != Guid.Empty ? jaltaRen.Configuration.BusinessObjects.Employee.New(value.Id) : jaltaRen.Configuration.BusinessObjects.Employee.New();
                }

                // Validation failures from applying the values are expected as
                // Models.ValidationException, which the catch below handles.
                this.UpdateEmployeeValues(value, employee, EnableEmployeeForMediaTypes);

                // Success is an empty 200 with no body.
                return Ok();

            }
            catch (Models.ValidationException ex)
            {
                Logger.Log(this, ex);

                // Broken rules are returned as a 200 body, so callers tell valid from invalid by
                // the content, not the status; without rules the result is 400.
                if (ex.BrokenRules != null)
                {
                    return Content(HttpStatusCode.OK, ex.BrokenRules);
                }
                else
                {
                    return BadRequest(ex);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        #region Private methods

        /// <summary>
        /// Builds a four-field, pipe-separated command string only for agents on a MitaiVoice media
        /// server. For example, node ID N and dialable 1234 give
        /// "MitaiVoiceCommand|N|1234|callidplaceholder". A null agent or another server type
        /// returns an empty string, and so does any exception after it is logged.
        /// </summary>
        private string CreateMediaSpecificInfoForOutboundCall(IMediaEntity agent)
        {
            try
            {
                if (agent == null || agent.MediaServerType != NodeTypes.MitaiVoice)
                    return string.Empty;

                var mediaSpecificInfo = string.Format("{0}|{1}|{2}|{3}",
                     "MitaiVoiceCommand", agent.GetMediaServer().NodeID, agent.Dialable, "callidplaceholder");

                Logger.Log(this, Level.Debug, "Using media specific info for outbound conversation: [{0}]", mediaSpecificInfo);
                return mediaSpecificInfo;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error while construction media specific info {0}", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Either gets an employee with the supplied id with the special exception that the keyword "me" will look up the user associated with the requesting JWT.
        /// </summary>
        /// <param name="id">A valid employeeId or the keyword "me"</param>
        /// <returns></returns>
        private Employee GetEmployeeForRequest(string id)
        {
            // HelloIsItMeYourLookingFor decides whether the id is the self keyword rather than a
            // literal employee id.
            if (HelloIsItMeYourLookingFor(id))
            {
                // System callers get an in-memory Employee that is neither loaded nor saved here.
                // It is a supervisor with no supervisor license, random GUID username and
                // password, the first loaded site, a fixed security role GUID and the service's
                // reporting id.
                if (Caller.IsSystem)
                {
                    var systemEmployee = Employee.New();
                    systemEmployee.SupervisorLicense = EmployeeSupervisorLicenseType.None;
                    systemEmployee.Language = Languages.English_UnitedStates;
                    systemEmployee.IsSupervisor = true;
                    systemEmployee.LastName = mServiceName;
                    systemEmployee.FirstName = mServiceName;
                    systemEmployee.Username = Guid.NewGuid().ToString();
                    systemEmployee.Password = Guid.NewGuid().ToString();
                    systemEmployee.SiteRefId = new SiteCollection().Load().FirstOrDefault().ID;
                    systemEmployee.SecurityRoleRefId = new Guid("A555AA3B-71DB-4BEE-93BD-871A45322D36");
                    systemEmployee.Reporting = mServiceReportingId;
                    return systemEmployee;
                }
                // Other callers fall back to their own Caller.Id, or to the empty-GUID string when
                // it is absent, and then go through the normal lookup below.
                id = !string.IsNullOrEmpty(Caller.Id) ? Caller.Id : Guid.Empty.ToString();
            }

            Employee employee = null;
            Guid employeeId;
            if (Guid.TryParse(id, out employeeId))
            {
                employee = Employee.GetByID(employeeId);
            }

            // Unparsable and unknown ids are handled alike: logged and thrown as
            // DeviceNotFoundException, so this method never returns null.
            if (employee == null)
            {
                Logger.Log(this, Level.Error, "GetEmployeeForRequest - Employee not found - Employee ID: [{0}]", id);
                throw new Infrastructure.DeviceNotFoundException(id);
            }

            return employee;
        }

        /// <summary>
        /// Rejects a window whose start is after its end, then rejects any overlap with the
        /// employee's windows on the same day. Otherwise it saves a new Availability, attaches it
        /// to the employee and raises the availability-changed notification.
        /// </summary>
        private async Task<Availability> ProccessAvailability(Models.AvailabilityModel model, Employee employee)
        {
            // Both times must be set, because .Value on a null nullable throws
            // InvalidOperationException. Equal start and end pass this check.
            if (model.StartTimeOfDay.Value > model.EndTimeOfDay.Value)
            {
                throw new Models.ValidationException("Time travelled backwards! Ensure that availabilities past midnight get their own on a new day.");
            }
            //Prevent overlapping availabilities for the given interval.
            employee.AssignedAvailability.ToArray().ForEach(i =>
            {
                // Only windows on the same DayOfWeek are compared. ToArray snapshots the list, so
                // the loop works on a copy taken before anything is added.
                if (i.DayOfWeek == model.DayOfWeek)
                {
                    // The existing window fully contains the new one.
                    if (i.StartTimeOfDay <= model.StartTimeOfDay.Value && i.EndTimeOfDay >= model.EndTimeOfDay.Value)
                    {
                        throw new Models.ValidationException("Availability overlaps an existing one! Remove that one before adding a new one.");
                    }
                    // The new window fully contains the existing one.
                    if (i.StartTimeOfDay >= model.StartTimeOfDay.Value)
                    {
                        if (i.EndTimeOfDay <= model.EndTimeOfDay.Value)
                        {
                            throw new Models.ValidationException("Availability overlaps an existing one! Remove that one before adding a new one.");
                        }
                    }
                    // This is the general strict-overlap test, and windows that only touch are
                    // allowed. For example, existing 08:00–12:00 against new 12:00–16:00 gives
                    // 08<16 true and 12>12 false, so no exception is thrown.
                    if (i.StartTimeOfDay < model.EndTimeOfDay.Value && i.EndTimeOfDay > model.StartTimeOfDay.Value)
                    {
                        throw new Models.ValidationException("Availability overlaps an existing one! Remove that one before adding a new one.");
                    }
                }
            });

            // A fresh Availability is always created, so this path adds a window and never edits
            // an existing one.
            var availability = Availability.New();

            availability.EmployeeID = employee.ID;

            var updatedAva = await this.AddOrUpdateAvailability(model, availability);
            employee.AssignedAvailability.Add(updatedAva);

            // The notification is raised only after the saved window is in AssignedAvailability.
            employee.FireAvailabilityChanged();

            return updatedAva;
        }

        private IEnumerable<Models.AgentModel> GetAgentModelsForEmployee(Guid id)
        {
            // ToList materializes the mapped agents, so callers enumerate a fixed list rather than
            // re-running GetAgentsByEmployee.
            IEnumerable<Models.AgentModel> all = this.GetAgentsByEmployee(id).Select(a => a.ToModel());
            return all.ToList();
        }

        /// <summary>
        /// Copies the model's fields onto the entity through SetIfNotNull, validates it and saves
        /// it through ConfigurationService. It returns the same instance it was given.
        /// </summary>
        private async Task<Availability> AddOrUpdateAvailability(AvailabilityModel value, Availability newOrModifiedItem)
        {
            newOrModifiedItem.Name = this.SetIfNotNull(value.Name, newOrModifiedItem.Name);
            // In multi-tenant mode the site is forced to ClientContext.AssociatedSite and any
            // SiteRefId in the request is ignored.
            newOrModifiedItem.SiteRefId = IsMultiTenant ? ClientContext.AssociatedSite : this.SetIfNotNull(value.SiteRefId, newOrModifiedItem.SiteRefId).Value;
            // GetValueOrDefault turns a result that is still null into the type's default, so the
            // day and both times always receive a value.
            newOrModifiedItem.DayOfWeek = this.SetIfNotNull(value.DayOfWeek, newOrModifiedItem.DayOfWeek).GetValueOrDefault();
            newOrModifiedItem.StartTimeOfDay = this.SetIfNotNull(value.StartTimeOfDay, newOrModifiedItem.StartTimeOfDay).GetValueOrDefault();
            newOrModifiedItem.EndTimeOfDay = this.SetIfNotNull(value.EndTimeOfDay, newOrModifiedItem.EndTimeOfDay).GetValueOrDefault(); ;

            // ValidateAndThrow runs before SaveEntity, so an entity that breaks its rules is never
            // sent to the configuration service.
            newOrModifiedItem.ValidateAndThrow();
            await this.ConfigurationService.SaveEntity(newOrModifiedItem);
            return newOrModifiedItem;
        }

        #endregion
    }
}
