/*
 * Reads and changes an employee's presence over the "{id}/state" routes. The GET builds a state
 * model from mStatistics and hides the presence channels of agents the caller may not access. The
 * PUT works out whether callers are changing their own state or someone else's and checks the
 * matching security operation. It then works out whether voice or multimedia agents need logging
 * in and sends the requested availability, busy, do-not-disturb, leave-all or offline change to
 * mEmployeeControl. Both methods turn known exception types into HTTP results, with the PUT adding
 * timeout, argument and logout cases.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using Elderix.RenvoVik.Services;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Lookup;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaSync;

namespace Elderix.RenvoVik.Controllers
{
    public partial class EmployeeController : BaseConfigApiController
    {
        /// <summary>
        /// Returns the employee's state with presence per media channel. The catch blocks below are
        /// ordered from specific to general, so each listed exception type gets its own status and
        /// anything else becomes a 500.
        /// </summary>
        [Route("{id}/state", Name = "GetEmployeeStateById")]
        [ResponseType(typeof(EmployeeStateModel))]
        public IHttpActionResult GetEmployeeStateById(string id)
        {
            try
            {
                var employee = GetEmployeeForRequest(id);
                // The state model comes from the statistics snapshot resolved against
                // mEntityCache, and its Presence is then replaced by the separate presence lookup
                // on the next line.
                var state = mStatistics.GetEmployeeState(employee.ID).ToModel(mEntityCache);
                state.Presence = mStatistics.GetPresenceForEmployee(employee.ID);
                // For each of the employee's agents the caller has no device access to, the
                // presence channel of that agent's media type is set to null, so it is left out of
                // the response. Voice is matched with IsVoice and the other types by exact node
                // type. An agent of any other type leaves presence unchanged.
                foreach (var agent in GetAgentsByEmployee(employee))
                {
                    if (!CheckDeviceAccess(agent))
                    {
                        if (agent.MediaServerType.IsVoice())
                        {
                                state.Presence.Voice = null;
                        }
                        else if (agent.MediaServerType == NodeTypes.EmailServer)
                        {
                                state.Presence.Email = null;
                        }
                        else if (agent.MediaServerType == NodeTypes.ChatServer)
                        {
                                state.Presence.Chat = null;
                        }
                        else if (agent.MediaServerType == NodeTypes.SMSServer)
                        {
                                state.Presence.Sms = null;
                        }
                        else if (agent.MediaServerType == NodeTypes.OpenMedia)
                        {
                                state.Presence.OpenMedia = null;
                        }
                    }
                }

                //Set default PhotoUrt in case there is none
                if (string.IsNullOrEmpty(state.PhotoUrl)) state.PhotoUrl = employee.EmailAddress.GetGravatarPhotoUrl();

                // Links are added to the finished model, after the photo fallback, so the returned
                // body is complete.
                AddLinks(Request, state);
                return Ok(state);
            }
            catch (InvalidOperationException ioe)
            {
                // An InvalidOperationException is returned as 403 with its message as the reason.
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException ue)
            {
                Logger.Log(this, ue);
                return Unauthorized();
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, dnfe);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        [Route("{id}/state", Name = "PutEmployeeStateById")]
        public async Task<IHttpActionResult> PutEmployeeStateById(string id, [FromBody] PresenceStateUpdateModel value)
        {
            try
            {
                // A missing body throws ArgumentException, which the catch below turns into 400.
                if (value == null)
                {
                    throw new ArgumentException("Missing body");
                }

                var isSecondPartyDeviceControl = false;
                // When HelloIsItMeYourLookingFor accepts id, the request is treated as the caller
                // acting on themselves and id becomes Caller.Id. Any other id is a second-party
                // request and gets the stricter checks further down.
                if (HelloIsItMeYourLookingFor(id))
                {
                    id = Caller.Id;
                }
                else
                {
                    isSecondPartyDeviceControl = true;
                }

                var employee = GetEmployeeForRequest(id);
                // An unresolved employee is logged and answered with 404 before any statistics are
                // read.
                if (employee == null)
                {
                    Logger.Log(this, Level.Warning, "404 - Failed to update employee's state because the employee cannot be found [{0}]", id);

                    return NotFound();
                }

                var employeeState = mStatistics.GetEmployeeState(employee.ID);
                // Agent states for all of the employee's agents, with nulls dropped and the result
                // made into a list, because it is enumerated several times below.
                var agentStates = mStatistics.GetAgentStates(GetAgentsByEmployee(employee).Select(agent => agent.ID)).Where(agentState => agentState != null).ToList();

                Logger.Log(this, Level.Debug, "PutEmployeeStateById: [{0}] - CurrentState: [{1}] - IsSecondPartyDeviceControl: [{2}{3}] - Model: [{4}]", employee.ID, employeeState.CurrentState, isSecondPartyDeviceControl, isSecondPartyDeviceControl ? " - " + Caller.Id : string.Empty, value.ToString());

                // True when Available is requested and either the employee is logged out or
                // unknown, or the reason is Login. Example: an Available employee sending
                // Available with reason Login still yields true.
                var isLoginCommandAndEmployeeLoggedOut =
                    value.State == PresenceAvailability.Available &&
                    (employeeState.CurrentState == CurrentState.LoggedOut ||
                     employeeState.CurrentState == CurrentState.Unknown ||
                     value.AvailableReason == AvailableReason.Login);

                // Agents are split by IsVoice so that voice and multimedia logins can be decided
                // separately.
                var multimediaAgents = agentStates.Where(a => !a.AgentMediaServerType.IsVoice()).ToList();
                var voiceAgents = agentStates.Where(a => a.AgentMediaServerType.IsVoice()).ToList();

                // The Any and Count guards matter because All is true on an empty list. Example:
                // one chat agent LoggedOut and one email agent Available gives loginMultimedia
                // false. An employee with no voice agents gives loginVoice false.
                var loginMultimedia = multimediaAgents.Any() && multimediaAgents.All(a => a.CurrentState == CurrentState.LoggedOut || a.CurrentState == CurrentState.Unknown);
                var loginVoice = voiceAgents.Count > 0 && voiceAgents.All(a => a.CurrentState == CurrentState.LoggedOut || a.CurrentState == CurrentState.Unknown);

                // Applies only when some cloudlink-enabled chat server exists. If the body
                // explicitly says not cloudlink-authenticated and a chat agent is logged out or
                // unknown, the flag is reset to null before it reaches the Login calls below.
                if (mEntityCache.GetDevices<MediaServerBase>(item => item.MediaServerType == NodeTypes.ChatServer && item.CloudlinkEnabled).Any())
                {
                    if (value.IsCloudlinkAuthenticated.HasValue && value.IsCloudlinkAuthenticated.Value == false)
                    {
                        if (multimediaAgents.Any(ma => ma.AgentMediaServerType == NodeTypes.ChatServer && (ma.CurrentState == CurrentState.LoggedOut || ma.CurrentState == CurrentState.Unknown)))
                        {
                            value.IsCloudlinkAuthenticated = null;
                        }
                    }
                }

                // Changing another employee's state needs both the devicecontrol operation right
                // and device access to that employee, each with Execute. Missing either gives 403
                // with the security reason.
                if (isSecondPartyDeviceControl)
                {
                    if (!CheckAccess("uuid://OPERATION/devicecontrol", new RuleParameters() { Execute = true }) || !CheckDeviceAccess(employee, new RuleParameters() { Execute = true }))
                    {
                        Logger.Log(this, Level.Debug,
                            "403 - Employee [{0} - {1}] is trying to update [{2} - {3}]'s state - this is not allowed based on the calling user's security role", Caller.Id, Caller.Name, employee.ID, employee.Name);

                        return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                    }
                }
                else if (!CheckAccess("uuid://OPERATION/devicecontrolcurrentuser", new RuleParameters() { Execute = true }) && value.State != PresenceAvailability.Offline && !isLoginCommandAndEmployeeLoggedOut && !loginMultimedia)
                {
                    // Reached only when callers lack the devicecontrolcurrentuser right. Even so
                    // they may still go Offline, log in from a logged-out state, or log in their
                    // multimedia agents. Any other change to their own state is refused here.
                    Logger.Log(this, Level.Debug, "403 - Employee [{0} - {1}] is trying to update own state - this is not allowed based on the calling user's security role", Caller.Id, Caller.Name);

                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }

                switch (value.State)
                {
                    // Each clear reason below does only its one action and skips the login logic.
                    case PresenceAvailability.Available:
                        Logger.Log(this, Level.Info, "Attempting to make employee [{0} - {1}] available. Employee state is [{2}] and agent states are {3}", employee.Reporting, employee.Name, employeeState.CurrentState,
                            string.Join(";", agentStates.Select(state => $"[{state.AgentMediaServerType}]-[{state.AgentReporting}]-[{state.CurrentState}]")));

                        switch (value.AvailableReason)
                        {
                            case AvailableReason.ClearWorkTimer:
                                Logger.Log(this, Level.Debug, "Clearing work timer for [{0} - {1}]", employee.Reporting, employee.Name);
                                await mEmployeeControl.CancelWorkTimer(employee.ID);
                                break;
                            case AvailableReason.ClearBusy:
                                Logger.Log(this, Level.Debug, "Clearing MKB for [{0} - {1}], caller:{2}", employee.Reporting, employee.Name, Caller.UserName);
                                await mEmployeeControl.RemoveBusy(employee.ID, Caller.UserName);
                                break;
                            case AvailableReason.ClearDoNotDisturb:
                                Logger.Log(this, Level.Debug, "Clearing DND for [{0} - {1}], caller:{2}", employee.Reporting, employee.Name, Caller.UserName);
                                await mEmployeeControl.RemoveDoNotDisturb(employee.ID, Caller.UserName);
                                break;
                            default:
                                // Multimedia login needs loginMultimedia and, for a second-party
                                // request, the AllowThirdPartyLogin setting. Voice login is not
                                // gated by that setting.
                                var allowLoginUnderStructuredCommand = loginMultimedia && (!isSecondPartyDeviceControl || Settings.Default.AllowThirdPartyLogin);
                                Logger.Log(this, Level.Info, "Employee: [{0}], loginVoice: [{1}], loginMultimedia: [{2}]", employee.Name, loginVoice, allowLoginUnderStructuredCommand);
                                if (loginVoice || allowLoginUnderStructuredCommand)
                                {
                                    Logger.Log(this, Level.Debug, "Logging in employee [{0} - {1}]. Current state is [{2} {3}].", employee.Reporting, employee.Name, employeeState.CurrentState, employeeState.EnteredStateOn);
                                    // Both login flags are passed, so one call can log in voice,
                                    // multimedia or both. A DisplayError result stops the request
                                    // with 403 and the error reason.
                                    var loginResult = await mEmployeeControl.Login(employee.ID, isSecondPartyDeviceControl, value.HotDeskBaseExtension, value.IsHotDeskExternal, value.HotDeskAgentReporting, value.HotDeskPin,
                                        value.IsCloudlinkAuthenticated, loginVoice, allowLoginUnderStructuredCommand);
                                    if (loginResult.DisplayError)
                                    {
                                        Logger.Log(this, Level.Error, "Cannot login employee [{0} - {1}] due to [{2}].", employee.Reporting, employee.Name, loginResult.GetErrorReason);
                                        return new ForbiddenResult(Request, loginResult.GetErrorReason);
                                    }
                                }

                                // Skipped when the request was a login from a logged-out state, so
                                // a first login does not also clear busy, DND or the work timer.
                                // Otherwise the four commands run concurrently, with Login passed
                                // false for both login flags. What is awaited is the ContinueWith
                                // task, which completes once all four finish, faulted or not, so
                                // their exceptions are not rethrown here.
                                if (!isLoginCommandAndEmployeeLoggedOut)
                                {
                                    Logger.Log(this, Level.Debug, "Setting [{0} - {1}] to Available and clearing busy, DND, and work timer, caller:{2}", employee.Reporting, employee.Name, Caller.UserName);
                                    // If the clearing of the various employee states fails do not throw an exception here.
                                    // The employee login was successful at this point. Failing to remove a state is not critical to the command
                                    await Task.WhenAll(
                                            mEmployeeControl.Login(employee.ID, isSecondPartyDeviceControl, value.HotDeskBaseExtension, value.IsHotDeskExternal, value.HotDeskAgentReporting, value.HotDeskPin,
                                                value.IsCloudlinkAuthenticated,
                                                false, false),
                                            mEmployeeControl.RemoveBusy(employee.ID, Caller.UserName),
                                            mEmployeeControl.RemoveDoNotDisturb(employee.ID, Caller.UserName),
                                            mEmployeeControl.CancelWorkTimer(employee.ID))
                                        .ContinueWith(_ => Logger.Log(this, Level.Debug, "Availability commands finished for [{0} - {1}]", employee.Reporting, employee.Name));
                                }
                                break;
                        }
                        break;
                    case PresenceAvailability.Busy:
                        // value.Reason may be a GUID or a reporting number. A GUID unknown to the
                        // cache becomes Guid.Empty. Otherwise the first reason with that reporting
                        // value is used. A failed TryParse leaves busyReasonId as Guid.Empty
                        // through the out parameter.
                        Guid busyReasonId;
                        if (Guid.TryParse(value.Reason, out busyReasonId))
                        {
                            var busyReason = EntityCache.GetDevice<MakeBusyReason>(busyReasonId);
                            busyReasonId = busyReason != null ? busyReason.ID : Guid.Empty;
                        }
                        else
                        {
                            var busyReason = EntityCache.GetDevicesByReporting<MakeBusyReason>(value.Reason).FirstOrDefault();
                            if (busyReason != null) busyReasonId = busyReason.ID;
                        }

                        // With no match, the reason with reporting "0" is used. If that is missing
                        // too, SetBusy receives Guid.Empty.
                        if (busyReasonId == Guid.Empty)
                        {
                            var busyReason = EntityCache.GetDevicesByReporting<MakeBusyReason>("0").FirstOrDefault();
                            if (busyReason != null) busyReasonId = busyReason.ID;
                        }
                        Logger.Log(this, Level.Debug, "Setting [{0} - {1}] to Busy with reason of [{2}], caller:{3}", employee.Reporting, employee.Name, busyReasonId, Caller.UserName);
                        await mEmployeeControl.SetBusy(employee.ID, busyReasonId, Caller.UserName);
                        break;
                    case PresenceAvailability.DoNotDisturb:
                        // Same resolution as for busy, but for DND reason codes.
                        Guid dndReasonId;
                        if (Guid.TryParse(value.Reason, out dndReasonId))
                        {
                            var dndReason = EntityCache.GetDevice<DNDReasonCode>(dndReasonId);
                            dndReasonId = dndReason != null ? dndReason.ID : Guid.Empty;
                        }
                        else
                        {
                            var dndReason = EntityCache.GetDevicesByReporting<DNDReasonCode>(value.Reason).FirstOrDefault();
                            if (dndReason != null) dndReasonId = dndReason.ID;
                        }

                        // With no match, the DND reason with reporting "1" is used. If that is
                        // missing too, Guid.Empty is sent.
                        if (dndReasonId == Guid.Empty)
                        {
                            var dndReason = EntityCache.GetDevicesByReporting<DNDReasonCode>("1").FirstOrDefault();
                            if (dndReason != null) dndReasonId = dndReason.ID;
                        }

                        Logger.Log(this, Level.Debug, "Setting [{0} - {1}] to DND with reason of {2}, caller:{3}", employee.Reporting, employee.Name, dndReasonId, Caller.UserName);
                        await mEmployeeControl.SetDoNotDisturb(employee.ID, dndReasonId, "", Caller.UserName);
                        break;
                    case PresenceAvailability.LeaveAll:
                        Logger.Log(this, Level.Debug, "Removing [{0} - {1}] from all agent groups", employee.Reporting, employee.Name);
                        // Takes the employee out of every agent group without changing login or
                        // availability here.
                        await mEmployeeControl.LeaveAllAgentGroups(employee.ID);
                        break;
                    case PresenceAvailability.Offline:
                        Logger.Log(this, Level.Debug, "Logging out employee [{0} - {1}]", employee.Reporting, employee.Name);
                        // A LogoutException thrown here is caught below and returned as 403.
                        await mEmployeeControl.Logout(employee.ID);
                        break;
                    default:
                        Logger.Log(this, Level.Error, "Unsupported state change to [{0}] for employee [{1} - {2}]", value.State, employee.Reporting, employee.Name);
                        // Any state not handled above is rejected with 400 after logging.
                        return BadRequest();
                }
                // Success returns 200 with no body. The new state is read back through the GET
                // route.
                return Ok();
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (LogoutException le)
            {
                Logger.Log(this, Level.Warning, "Error logging out employee: [{0}]", le.Message);
                // Logout failures are returned as 403 with the exception message, not as a server
                // error.
                return new ForbiddenResult(Request, le.Message);
            }
            catch (TimeoutException te)
            {
                Logger.Log(this, Level.Warning, "408 - Error updating employee state: [{0}]", te.Message);
                // Timeouts are returned as a request-timeout result that carries the message.
                return this.RequestTimeout(te.Message);
            }
            catch (ArgumentException ae)
            {
                Logger.Log(this, Level.Warning, "400 - Error updating employee state: [{0}]", ae.Message);
                // Covers the missing-body check above and any other ArgumentException, including
                // derived types, all returned as 400 without details.
                return BadRequest();
            }
            catch (UnauthorizedAccessException ue)
            {
                Logger.Log(this, Level.Warning, "401 - Error updating employee state: [{0}[", ue.Message);
                return Unauthorized();
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, Level.Warning, "404 - Error updating employee state: [{0}]", dnfe.Message);
                // A DeviceNotFoundException from any lookup becomes 404, the same as an unresolved
                // employee.
                return NotFound();
            }
            catch (Exception e)
            {
                // The summary is logged as a warning and the full exception is logged as well
                // before the 500 is returned.
                Logger.Log(this, Level.Warning, "500 - Error updating employee state: [{0}]", e.Message);
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }
    }
}
