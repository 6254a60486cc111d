/*
 * Exposes a Web API for user alarms and for three kinds of per-alarm records: config items (what
 * the alarm watches), sharing rows (which employees see it and whether they have read it) and
 * status rows. Each action turns its string id into an Alarm through GetAlarm, works on business
 * objects loaded through collection queries, and saves or deletes them through
 * ConfigurationService. The action then maps the results to models and adds hypermedia links built
 * from the named routes. Creating an alarm has a required order: validate the limits and the name,
 * save the alarm, then add a status row and a sharing row for its owner. Errors are logged and
 * mapped to 400, 404 or 500 inside each action.
 */
using Csla;
using jaltaRen.Configuration.BusinessObjects.UserAlarm;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;

using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;

namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// All routes sit under api/v1 and need an authenticated caller. Actions with no verb attribute
    /// get their HTTP verb from Web API's method-name convention: Get… maps to GET and Delete… to
    /// DELETE, while Add… matches no prefix and falls back to POST. Renaming an action can
    /// therefore change the verb it answers to.
    /// </summary>
    [System.Web.Http.Authorize]
    [System.Web.Http.RoutePrefix("api/v1")]
    [OpenApiTag("Alarm", Description = "Provides access to user alarms")]
    public class AlarmController : BaseConfigApiController
    {
        /// <summary>
        /// Hands configuration and security to the base controller, which supplies the helpers used
        /// below, such as ODataMyCollection and SetIfNotNull.
        /// </summary>
        public AlarmController(IConfiguration configuration, ISecurity security)
            : base(configuration, security)
        {
        }

        /// <summary>
        /// Gets the alarms.
        /// </summary>
        /// <returns></returns>
        [System.Web.Http.Route("alarms", Name = "GetAlarms")]
        [ResponseType(typeof(ResourceCollection<AlarmModel>))]
        public IHttpActionResult GetAlarms()
        {
            try
            {
                // Loads every alarm, with no filter by caller or owner, and maps each one to a
                // model that carries its four links. The callback gives ODataMyCollection the
                // whole list.
                var result = this.ODataMyCollection(odata =>
                {
                    return new AlarmCollection().Load().AsEnumerable<Alarm>().Select(item =>
                    {
                        AlarmModel model = item.ToModel();
                        AddLinks(base.Request, model);
                        return model;
                    }).ToList();
                });
                return this.Ok(result);
            }
            catch (Microsoft.OData.ODataException oe)
            {
                // An ODataException is treated as a bad query from the client, so its message goes
                // back with 400 and not 500.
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
        /// Adds an alarm
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [System.Web.Http.Route("alarms", Name = "AddAlarm")]
        [ResponseType(typeof(AlarmModel))]
        public async Task<IHttpActionResult> AddAlarm([FromBody] AlarmModel value)
        {
            try
            {
                // A missing or unparseable body binds to null. This is rejected before any lookup
                // runs.
                if (value == null)
                    return this.BadRequest("null_request_received");

                // Check to see if we already have this alarm
                Alarm item = Alarm.GetByID(value.Id);
                if (item != null)
                    return this.BadRequest("alarm_id_exists");

                // Only the first enterprise record is used. Its MaxAlarmsPerSystem and
                // MaxAlarmsPerSupervisor settings bound the checks below.
                Enterprise enterprise = new EnterpriseCollection().Load().FirstOrDefault();
                if (enterprise == null)
                    return this.BadRequest("unknown_enterprise");
                
                // The limit test uses >= on the count before insertion. For example, with
                // MaxAlarmsPerSystem 10 and 10 stored alarms, the eleventh add is rejected.
                List<Alarm> currentAlarms = new AlarmCollection().Load().OfType<Alarm>().ToList();
                if (currentAlarms.Count >= enterprise.MaxAlarmsPerSystem)
                    throw new ValidationException("max_alarms_per_system_exceeded");

                // The per-supervisor limit and the name check both look only at alarms whose
                // FKEmployeeID equals the employee in the request body.
                var supervisorAlarms = currentAlarms.Where(alarm => alarm.FKEmployeeID == value.EmployeeId).ToList();
                if (supervisorAlarms.Count >= enterprise.MaxAlarmsPerSupervisor)
                    throw new ValidationException("max_alarms_per_supervisor_exceeded");

                // Names are compared case-insensitively and only among this employee's alarms. For
                // example, "Queue Load" clashes with an existing "queue load" for the same
                // employee, but not with one that another employee owns.
                if (supervisorAlarms.FirstOrDefault(alarm => alarm.Name.Equals(value.Name, StringComparison.InvariantCultureIgnoreCase)) != null)
                    throw new ValidationException("alarm_name_in_use");

                // Create a new item
                if (value.Id != Guid.Empty)
                    item = Alarm.New(value.Id);
                else
                    item = Alarm.New();

                // Save the item
                Alarm saved = await AddOrUpdateAlarm(value, item);

                // build the url
                AlarmModel model = saved.ToModel();
                // ToModel on the saved alarm does not carry the request's Embedded data, so it is
                // copied back from the incoming value.
                model.Embedded = value.Embedded;
                AddLinks(base.Request, model);

                //Add the creator as the first alarm status and..
                await AddAlarmStatus(saved.ID, saved.FKEmployeeID);

                //..make sure the creator has access to the alarm
                await AddAlarmSharing(saved.ID, saved.FKEmployeeID);

                // The Location header points at the GetAlarmById route for the new id. It is built
                // after the status and sharing rows are saved, so a failure in those steps yields
                // 500 and no Created response.
                var url = UrlRouteManager.GetUrl(base.Request, "GetAlarmById", new { id = model.Id.ToString() });

                // return the result
                return this.Created(url, model);
            }
            catch (ValidationException hve)
            {
                Logger.Log(this, hve);
                return this.BadRequest(hve);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Gets an alarm
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [System.Web.Http.Route("alarms/{id}", Name = "GetAlarmById")]
        [ResponseType(typeof(AlarmModel))]
        public IHttpActionResult GetAlarmById(string id)
        {
            try
            {
                // GetAlarm returns null both for an unparseable id and for an unknown one, so both
                // cases become 404 here.
                Alarm item = this.GetAlarm(id);

                if (item == null)
                    throw new DeviceNotFoundException("unknown_alarm_id");

                AlarmModel model = item.ToModel();
                AddLinks(base.Request, model);

                return this.Ok(model);
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, dnfe);
                return Content(HttpStatusCode.NotFound, dnfe.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Updates an alarm
        /// </summary>
        /// <param name="id"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [System.Web.Http.HttpPut]
        [System.Web.Http.Route("alarms/{id}", Name = "UpdateAlarmById")]
        [ResponseType(typeof(AlarmModel))]
        public async Task<IHttpActionResult> UpdateAlarmById(string id, [FromBody] AlarmModel value)
        {
            try
            {
                // Only the fields the body supplies replace stored values; AddOrUpdateAlarm
                // decides field by field.
                if (value == null)
                    return this.BadRequest("null_request_received");

                // Get the item
                Alarm item = this.GetAlarm(id);
                if (item == null)
                    throw new DeviceNotFoundException("unknown_alarm_id");

                // Looks for alarms of the stored owner (item.FKEmployeeID, not the body's
                // EmployeeId) that have the requested name. A match with the alarm's own id
                // passes, so a PUT that keeps the name is allowed. Only the first match is
                // checked.
                var existingNames = new AlarmCollection()
                    .Where(Alarm.Properties.FKEmployeeID, item.FKEmployeeID)
                    .Where(Alarm.Properties.Name, value.Name)
                    .Load().OfType<Alarm>()
                    .ToList();
                if (existingNames.Count > 0 && existingNames[0].ID != item.ID)
                    throw new ValidationException("alarm_name_in_use");

                //Save the item
                AlarmModel model = (await AddOrUpdateAlarm(value, item)).ToModel();
                AddLinks(base.Request, model);

                // Return 
                return this.Ok(model);
            }
            catch (ValidationException hve)
            {
                Logger.Log(this, hve);
                return this.BadRequest(hve);
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, dnfe);
                return Content(HttpStatusCode.NotFound, dnfe.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Deletes an alarm
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [System.Web.Http.Route("alarms/{id}", Name = "DeleteAlarmById")]
        public async Task<IHttpActionResult> DeleteAlarmById(string id)
        {
            try
            {
                // A malformed id is rejected here with 400, before GetAlarm would turn it into a
                // 404.
                Guid guid;
                if (!Guid.TryParse(id, out guid))
                    return this.BadRequest("invalid_alarm_id");

                Alarm item = this.GetAlarm(id);
                if (item == null)
                    throw new DeviceNotFoundException("unknown_alarm_id");
                
                // Only the alarm entity is passed to DeleteEntity.
                await ConfigurationService.DeleteEntity<AlarmCollection, Alarm>(item);

                return this.Ok();
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, dnfe);
                return Content(HttpStatusCode.NotFound, dnfe.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Gets the list of AlarmConfigItems that describe what the Alarm is looking for
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [System.Web.Http.Route("alarmConfigItems/{id}", Name = "GetAlarmConfigItems")]
        [ResponseType(typeof(AlarmConfigModel))]
        public IHttpActionResult GetAlarmConfigItems(string id)
        {
            try
            {
                var result = this.ODataMyCollection(odata =>
                {
                    // The alarm lookup runs inside the callback. A missing alarm throws
                    // DeviceNotFoundException there, which the handler below maps to 404 when the
                    // exception reaches it.
                    Alarm alarm = GetAlarm(id);

                    if (alarm == null)
                        throw new DeviceNotFoundException("unknown_alarm_id");

                    // Returns every config item whose FKAlarmID is this alarm, each mapped to its
                    // own model with no links.
                    return new AlarmConfigItemCollection().Where(AlarmConfigItem.Properties.FKAlarmID, alarm.ID).Load().AsEnumerable<AlarmConfigItem>().Select(item =>
                    {
                        return item.ToModel();
                    }).ToList();
                });
                return this.Ok(result);
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, dnfe);
                return Content(HttpStatusCode.NotFound, dnfe.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }

        }

        /// <summary>
        /// Adds an AlarmConfigItem
        /// </summary>
        /// <param name="id"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [System.Web.Http.Route("alarmConfigItems/{id}", Name = "AddAlarmConfigItem")]
        [ResponseType(typeof(AlarmConfigModel))]
        public async Task<IHttpActionResult> AddAlarmConfigItem(string id, [FromBody] AlarmConfigModel value)
        {
            try
            {
                if (value == null)
                    return this.BadRequest("null_request_received");

                Alarm item = GetAlarm(id);

                if (item == null)
                    throw new DeviceNotFoundException("unknown_alarm_id");

                // A config item counts as a duplicate when its alarm id, device id and device type
                // all match. For an "any" request with an empty DeviceId, this check therefore
                // only looks for an earlier "any" row, not for the individual rows the bulk path
                // creates.
                var keys = new List<WhereInfo>() {
                    new WhereInfo(AlarmConfigItem.Properties.FKAlarmID, item.ID),
                    new WhereInfo(AlarmConfigItem.Properties.DeviceID, value.DeviceId),
                    new WhereInfo(AlarmConfigItem.Properties.DeviceType, value.DeviceType)
                };
                var exists = new AlarmConfigItemCollection().Where(keys).Load().OfType<AlarmConfigItem>().ToList();
                if (exists.Count > 0)
                {
                    throw new ValidationException("alarm_config_already_exists");
                }

                // Counts AlarmDevice rows registered for the requested device type. Zero rows is
                // an error only when a specific DeviceId is given, so an empty DeviceId skips this
                // check.
                var allowedDeviceTypes = new AlarmDeviceCollection().Where(AlarmDevice.Properties.DeviceTypeID, value.DeviceType).Load().Count;
                if (allowedDeviceTypes < 1 && value.DeviceId != Guid.Empty)
                    throw new ValidationException("invalid_device_type");

                AlarmConfigItemCollection collection = new AlarmConfigItemCollection();
                AlarmConfigItem newItem;
                AlarmConfigModel model;
                // The numeric DeviceType is cast to AlarmDeviceType. Values other than Employee,
                // QueueGroup and Queue skip the switch and go straight to the single-item path
                // below.
                switch ((AlarmDeviceType)value.DeviceType)
                {
                    // An empty DeviceId expands to one config item per employee currently loaded.
                    // All of them are saved together and the method returns Created with an empty
                    // location and an empty model, so the single-item path after the switch does
                    // not run.
                    case AlarmDeviceType.Employee:
                        if (value.DeviceId == Guid.Empty)
                        {
                            // A nil Guid for a type indicates "Any [type]"
                            foreach (var employee in new EmployeeCollection().Load())
                            {
                                Logger.Log(Level.Debug, "Adding Employee {0} to Config Item", employee.Name);
                                AlarmConfigItem bulkItem = AlarmConfigItem.New();
                                bulkItem.FKAlarmID = item.ID;
                                bulkItem.DeviceID = employee.ID;
                                bulkItem.DeviceType = value.DeviceType;
                                collection.Add(bulkItem);
                            }
                            // Save all
                            await ConfigurationService.SaveCollection<AlarmConfigItemCollection, AlarmConfigItem>(collection);
                            return this.Created("", new AlarmConfigModel());
                        }
                        else
                        {
                            // Make sure the Employee exists
                            if (Employee.GetByID(value.DeviceId) == null)
                                throw new ValidationException("unknown_employee_id");
                            // A config item for one specific employee is accepted only when the
                            // alarm already has at least one media server id.
                            if (item.MediaServerIds == null || !item.MediaServerIds.Any())
                                throw new ValidationException("alarm_config_employee_requires_mediaserver");
                        }
                        break;
                    // Same expansion as the employee case, over all queue groups. A specific id
                    // must resolve through QueueGroup.GetByID.
                    case AlarmDeviceType.QueueGroup:
                        if (value.DeviceId == Guid.Empty)
                        {
                            // A nil Guid for a type indicates "Any [type]"
                            foreach (var queueGroup in new QueueGroupCollection().Load())
                            {
                                Logger.Log(Level.Debug, "Adding Queue Group {0} to Config Item", queueGroup.Name);
                                AlarmConfigItem bulkItem = AlarmConfigItem.New();
                                bulkItem.FKAlarmID = item.ID;
                                bulkItem.DeviceID = queueGroup.ID;
                                bulkItem.DeviceType = value.DeviceType;
                                collection.Add(bulkItem);
                            }
                            // Save all
                            await ConfigurationService.SaveCollection<AlarmConfigItemCollection, AlarmConfigItem>(collection);
                            return this.Created("", new AlarmConfigModel());
                        }
                        else
                        {
                            // Make sure the QueueGroup exists
                            if (QueueGroup.GetByID(value.DeviceId) == null)
                                throw new ValidationException("unknown_queue_group_id");
                        }
                        break;
                    // Same expansion over all queues. A specific id is looked up through
                    // QueueBase.GetByID.
                    case AlarmDeviceType.Queue:
                        if (value.DeviceId == Guid.Empty)
                        {
                            // A nil Guid for a type indicates "Any [type]"
                            foreach (var queue in new QueueCollection().Load())
                            {
                                Logger.Log(Level.Debug, "Adding Queue {0} to Config Item", queue.Name);
                                AlarmConfigItem bulkItem = AlarmConfigItem.New();
                                bulkItem.FKAlarmID = item.ID;
                                bulkItem.DeviceID = queue.ID;
                                bulkItem.DeviceType = value.DeviceType;
                                collection.Add(bulkItem);
                            }
                            // Save all
                            await ConfigurationService.SaveCollection<AlarmConfigItemCollection, AlarmConfigItem>(collection);
                            return this.Created("", new AlarmConfigModel());
                        }
                        else
                        {
                            // Make sure the Queue exists
                            if (QueueBase.GetByID(value.DeviceId) == null)
                                throw new ValidationException("unknown_queue_id");
                        }
                        break;
                }
                // Reached for a specific device id of a known type, or for any type the switch
                // does not list. ValidateAndThrow runs the business-object rules before the save.
                newItem = AlarmConfigItem.New();
                newItem.FKAlarmID = item.ID;
                newItem.DeviceID = value.DeviceId;
                newItem.DeviceType = value.DeviceType;
                newItem.ValidateAndThrow();

                //Save the item
                model = (await ConfigurationService.SaveEntity<AlarmConfigItem>(newItem)).ToModel();

                // build the url
                var url = UrlRouteManager.GetUrl(base.Request, "GetAlarmConfigItems", new { id = model.AlarmId.ToString() });

                // return the result
                return this.Created(url, model);
            }
            catch (ValidationException vex)
            {
                Logger.Log(this, vex);
                return this.BadRequest(vex);
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, dnfe);
                return Content(HttpStatusCode.NotFound, dnfe.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Deletes an AlarmConfigItem
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [System.Web.Http.Route("alarmConfigItems/{id}", Name = "DeleteAlarmConfigItemById")]
        public async Task<IHttpActionResult> DeleteAlarmConfigItemById(string id)
        {
            try
            {
                // If the id does not parse, item stays null and guid keeps the default Guid.Empty
                // that TryParse writes. The 404 message then shows the all-zero GUID, not the text
                // the caller sent.
                AlarmConfigItem item = null;
                Guid guid;
                if (Guid.TryParse(id, out guid))
                    item = AlarmConfigItem.GetByID(guid);

                if (item == null)
                    throw new DeviceNotFoundException($"Unknown alarmConfigItemId {guid}");

                await ConfigurationService.DeleteEntity<AlarmConfigItemCollection, AlarmConfigItem>(item);

                return this.Ok();
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, dnfe);
                return Content(HttpStatusCode.NotFound, dnfe.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Gets the list of AlarmSharing items for a given Alarm
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [System.Web.Http.Route("alarmSharing/{id}", Name = "GetAlarmSharing")]
        [ResponseType(typeof(AlarmSharingModel))]
        public IHttpActionResult GetAlarmSharing(string id)
        {
            try
            {
                var result = this.ODataMyCollection(odata =>
                {
                    Alarm alarm = GetAlarm(id);

                    if (alarm == null)
                        throw new DeviceNotFoundException("unknown_alarm_id");

                    // Each sharing row is enriched with the employee's name. If the employee no
                    // longer resolves, user?.Name passes null to ToModel.
                    return new AlarmSharingCollection().Where(AlarmSharing.Properties.FKAlarmID, alarm.ID).Load().AsEnumerable<AlarmSharing>().Select(item =>
                    {
                        Employee user = Employee.GetByID(item.FKEmployeeID);

                        return item.ToModel(user?.Name);
                    }).ToList();
                });
                return this.Ok(result);
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, dnfe);
                return Content(HttpStatusCode.NotFound, dnfe.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Adds an alarmSharing item
        /// </summary>
        /// <param name="id"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [System.Web.Http.Route("alarmSharing/{id}", Name = "AddAlarmSharing")]
        [ResponseType(typeof(AlarmSharingModel))]
        public async Task<IHttpActionResult> AddAlarmSharing(string id, [FromBody] AlarmSharingModel value)
        {
            try
            {
                if (value == null)
                    return this.BadRequest("null_request_received");

                Alarm alarm = GetAlarm(id);

                if (alarm == null)
                    throw new DeviceNotFoundException("unknown_alarm_id");

                // The new share always starts unread. The employee comes from the body and the
                // alarm from the route id.
                AlarmSharing item = AlarmSharing.New();
                item.FKAlarmID = alarm.ID;
                item.FKEmployeeID = value.EmployeeId;
                item.IsRead = false;
                item.ValidateAndThrow();

                AlarmSharing saved = await ConfigurationService.SaveEntity<AlarmSharing>(item);

                // The name lookup happens after the save, only to fill the response model.
                Employee user = Employee.GetByID(item.FKEmployeeID);

                var model = saved.ToModel(user?.Name);

                var url = UrlRouteManager.GetUrl(base.Request, "GetAlarmSharing", new { id = model.AlarmId.ToString() });

                return this.Created(url, model);
            }
            catch (ValidationException vex)
            {
                Logger.Log(this, vex);
                return this.BadRequest(vex);
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, dnfe);
                return Content(HttpStatusCode.NotFound, dnfe.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Deletes an AlarmSharing item
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [System.Web.Http.Route("alarmSharing/{id}", Name = "DeleteAlarmSharingById")]
        public async Task<IHttpActionResult> DeleteAlarmSharing(string id)
        {
            try
            {
                // Same parse-then-lookup pattern as deleting a config item. An unparseable id
                // gives 404 with an all-zero GUID in the message.
                AlarmSharing item = null;
                Guid guid;
                if (Guid.TryParse(id, out guid))
                    item = AlarmSharing.GetByID(guid);

                if (item == null)
                    throw new DeviceNotFoundException($"Unknown alarmSharingId {guid}");

                await ConfigurationService.DeleteEntity<AlarmSharingCollection, AlarmSharing>(item);

                return this.Ok();
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, dnfe);
                return Content(HttpStatusCode.NotFound, dnfe.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Gets the list of AlarmStatus items for a given Alarm
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [System.Web.Http.Route("alarmStatus/{id}", Name = "GetAlarmStatus")]
        [ResponseType(typeof(AlarmStatusModel))]
        public IHttpActionResult GetAlarmStatus(string id)
        {
            try
            {
                var result = this.ODataMyCollection(odata =>
                {
                    Alarm alarm = GetAlarm(id);

                    if (alarm == null)
                        throw new DeviceNotFoundException("unknown_alarm_id");

                    // The creator is looked up once, before the status rows are mapped. If the
                    // creator is unknown, an empty name is used rather than null.
                    Employee creator = Employee.GetByID(alarm.FKEmployeeID);

                    return new AlarmStatusCollection().Where(AlarmStatus.Properties.FKAlarmID, alarm.ID).Load().AsEnumerable<AlarmStatus>().Select(item =>
                    {
                        // Runs one sharing query per status row, filtered by this alarm and the
                        // status row's employee.
                        AlarmSharingCollection alarmSharingCollection = new AlarmSharingCollection().Where(AlarmSharing.Properties.FKAlarmID, alarm.ID).Where(AlarmSharing.Properties.FKEmployeeID, item.FKEmployeeID).Load();
                        // If no sharing row exists, one is created synchronously: Task.Run plus
                        // GetResult blocks inside the Select. That new row is unread, so isRead
                        // stays false. Otherwise the first row's IsRead is used.
                        bool isRead = false;
                        // Share Alarms with its creator when they are missing.
                        if (alarmSharingCollection.Count == 0)
                            Task.Run(() => AddAlarmSharing(alarm.ID, item.FKEmployeeID)).GetAwaiter().GetResult();
                        else
                            // Get isRead
                            isRead = alarmSharingCollection[0].IsRead;

                        // The status model combines the status row with the alarm's name and
                        // threshold, the creator's name and the read flag found above.
                        AlarmStatusModel model = item.ToModel(alarm.Name, creator?.Name ?? string.Empty, alarm.Threshold, isRead);
                        AddLinks(base.Request, model);
                        return model;
                    }).ToList();
                });
                return this.Ok(result);
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, dnfe);
                return Content(HttpStatusCode.NotFound, dnfe.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Gets the list of Alarm states for agents
        /// </summary>
        /// <returns></returns>
        [System.Web.Http.Route("agentAlarmStates", Name = "GetAgentAlarmStates")]
        [ResponseType(typeof(ResourceCollection<string>))]
        public IHttpActionResult GetAgentAlarmStates()
        {
            try
            {
                // Wraps the fixed agent state names in a ResourceCollection. The try only guards
                // against failures while building the response.
                ResourceCollection result = new ResourceCollection();
                result.AddItems(AgentAlarmStates);
                return this.Ok(result);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Gets the list of Alarm states for interactions
        /// </summary>
        /// <returns></returns>
        [System.Web.Http.Route("interactionAlarmStates", Name = "GetInteractionAlarmStates")]
        [ResponseType(typeof(ResourceCollection<string>))]
        public IHttpActionResult GetInteractionAlarmStates()
        {
            try
            {
                // Returns the fixed list of interaction state names in the same ResourceCollection
                // shape.
                ResourceCollection result = new ResourceCollection();
                result.AddItems(InteractionAlarmStates);
                return this.Ok(result);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Gets the Alarm
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private Alarm GetAlarm(string id)
        {
            // Turns a route string into an Alarm. Text that is not a GUID yields null without a
            // database lookup, so callers cannot tell "malformed" from "not found" unless they
            // parse first, as DeleteAlarmById does.
            Alarm item = null;
            Guid guid;
            if (Guid.TryParse(id, out guid))
                item = Alarm.GetByID(guid);
            return item;
        }

        /// <summary>
        /// Gets the list of which states of Agent are acceptable alarms
        /// </summary>
        public static List<string> AgentAlarmStates = new List<string>()
        {
            "Acd",
            "AcdHold",
            "NonAcd",
            "NonAcdHold",
            "Outbound",
            "OutboundHold",
            "DoNotDisturb",
            "WorkTimer",
            "MakeBusy",
            "LoggedInNotPresent"
        };

        /// <summary>
        /// Gets the list of which states of Interaction are acceptable alarms
        /// </summary>
        public static List<string> InteractionAlarmStates = new List<string>()
        {
            "Acd",
            "AcdHold",
            "NonAcd",
            "NonAcdHold",
            "Outbound",
            "OutboundHold"
        };
        
        /// <summary>
        /// Updates the alarm links
        /// </summary>
        /// <param name="request"></param>
        /// <param name="model"></param>
        private static void AddLinks(HttpRequestMessage request, AlarmModel model)
        {
            // publish the GetAlarmById link
            string selfUrl = UrlRouteManager.GetUrl(request, "GetAlarmById", new { id = model.Id });
            // The "self" link uses the same route name that AddAlarm uses for its Location header.
            model.AddLink("self", selfUrl);

            // publish the GetAlarmConfigItems link
            var alarmCongratsUrl = UrlRouteManager.GetUrl(request, "GetAlarmConfigItems", new { id = model.Id });
            // The config-items, sharing and status links all use the alarm id as their route
            // value, matching the {id} segment of those routes.
            model.AddLink("alarmConfigItems", alarmCongratsUrl);

            // publish the GetAlarmSharing link
            var alarmSharingUrl = UrlRouteManager.GetUrl(request, "GetAlarmSharing", new { id = model.Id });
            model.AddLink("alarmSharing", alarmSharingUrl);

            // publish the GetAlarmStatus link
            var alarmLastTriggeredUrl = UrlRouteManager.GetUrl(request, "GetAlarmStatus", new { id = model.Id });
            model.AddLink("alarmStatus", alarmLastTriggeredUrl);
        }

        /// <summary>
        /// Status models get only the config-items link. It is keyed by AlarmId because the status
        /// row's own id is not a route parameter anywhere here.
        /// </summary>
        private static void AddLinks(HttpRequestMessage request, AlarmStatusModel model)
        {
            // publish the GetAlarmConfigItems link
            var alarmCongratsUrl = UrlRouteManager.GetUrl(request, "GetAlarmConfigItems", new { id = model.AlarmId });
            model.AddLink("alarmConfigItems", alarmCongratsUrl);
        }


        /// <summary>
        /// Shared by AddAlarm, which passes a fresh Alarm, and UpdateAlarmById, which passes the
        /// stored one. Every field except Threshold goes through a SetIfNotNull or SetIfNotEmpty
        /// helper, with the current value as the second argument. Threshold is always taken from
        /// the body.
        /// </summary>
        private async Task<Alarm> AddOrUpdateAlarm(AlarmModel value, Alarm item)
        {
            item.Name = this.SetIfNotNull(value.Name, item.Name);
            item.FKEmployeeID = SetIfNotEmpty(value.EmployeeId, item.FKEmployeeID);
            item.Expression = this.SetIfNotNull(value.Expression, item.Expression);
            item.IsSoundEnabled = this.SetIfNotNull(value.IsSoundEnabled, item.IsSoundEnabled);
            item.IsToasterEnabled = this.SetIfNotNull(value.IsToasterEnabled, item.IsToasterEnabled);
            item.NotifyHttpURL = this.SetIfNotEmpty(value.NotifyHttpUrl, item.NotifyHttpURL);
            item.IsEnabled = this.SetIfNotNull(value.IsEnabled, item.IsEnabled);
            item.IsAlarmingPerInteractionEnabled = this.SetIfNotNull(value.IsAlarmingPerInteractionEnabled, item.IsAlarmingPerInteractionEnabled);
            item.IsBusinessHoursEnabled = this.SetIfNotNull(value.IsBusinessHoursEnabled, item.IsBusinessHoursEnabled);
            // Media server ids are first reduced by GetMediasThatExist to a comma-joined string of
            // ids found in the database. A null result falls into the same SetIfNotNull handling
            // as the other fields.
            item.MediaServerIds = this.SetIfNotNull(GetMediasThatExist(value.MediaServerIds), item.MediaServerIds);
            item.Threshold = value.Threshold;
            // Validation runs after all fields are set and before the save. The saved instance
            // returned by ConfigurationService is what callers map to models.
            item.ValidateAndThrow();

            //Save the item
            Alarm saved = await ConfigurationService.SaveEntity<Alarm>(item);
            return saved;
        }

        /// <summary>
        /// A null list short-circuits to null, so no media server query runs.
        /// </summary>
        private string GetMediasThatExist(List<Guid> mediaServerIds)
        {
            if (mediaServerIds == null)
                return null;
            
            // Loads only the media servers whose ids were requested and keeps their ids. The
            // returned string is built from this list.
            List<Guid> results = new MediaServerCollection()
                .WhereByIDs(mediaServerIds)
                .Load().Select(item => item.ID).ToList();

            // Logs a warning for each requested id that the query did not return. For example, a
            // request of [A, B] where only A exists logs B.
            mediaServerIds.FindAll((Guid f) =>
            {
                if (!results.Contains(f))
                {
                    Logger.Log(Level.Warning, "{0} is not a valid Media Server Id, exlcuding it from the alarm object", f);
                    return false;
                }
                return true;
            });

            // If none of the requested ids exist, the result is null instead of an empty string.
            // Otherwise the ids are joined with commas: [A, B] with only A present yields "A".
            if (!results.Any())
                return null;
            
            return string.Join(",", results);
        }

        /// <summary>
        /// Writes the initial status row for an alarm and employee with IsAlarming false. AddAlarm
        /// calls it right after the alarm is saved, so the alarm id already exists.
        /// </summary>
        private async Task<AlarmStatus> AddAlarmStatus(Guid alarmId, Guid employeeId)
        {
            AlarmStatus item = AlarmStatus.New();
            item.FKAlarmID = alarmId;
            item.FKEmployeeID = employeeId;
            item.IsAlarming = false;
            return await ConfigurationService.SaveEntity<AlarmStatus>(item);
        }

        /// <summary>
        /// Private overload taking ids, distinct from the public action with the same name.
        /// AddAlarm uses it to give the creator access, and GetAlarmStatus uses it to backfill a
        /// missing share, always as unread.
        /// </summary>
        private async Task<AlarmSharing> AddAlarmSharing(Guid alarmId, Guid employeeId)
        {
            AlarmSharing item = AlarmSharing.New();
            item.FKAlarmID = alarmId;
            item.FKEmployeeID = employeeId;
            item.IsRead = false;
            return await ConfigurationService.SaveEntity<AlarmSharing>(item);
        }
    }
}
