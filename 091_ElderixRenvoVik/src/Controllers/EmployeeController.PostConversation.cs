/*
 * Starts a new outbound conversation (email, SMS, voice or supervisor monitoring) on behalf of an
 * employee and answers with the origination result. After the caller is checked and the employee
 * resolved, a first switch on the request type picks the agent device that will own the
 * conversation and, for monitoring, rewrites the destination to the supervisor's own dialable. The
 * agent's most recent ACD conversation from mStatistics then supplies media info and, for
 * monitoring, the related conversation. A second switch originates through mConversationControl,
 * recording voice calls in the shared StatisticsService.OutboundCalls map first. The origination
 * reason becomes the HTTP status, and the exception handlers at the end turn failures into status
 * codes.
 */
using ConversationResponseModel = Elderix.DralelioConfig.Models.ConversationResponseModel;
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using Elderix.DralelioConfig.AuthorizationPolicies;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using jaltaRen.Application.Data.RealTime.Commands.DataTransferObjects;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;
using jaltaRen.RTStream.Softphone;
using Elderix.Routing.Workflow.Common.Telephony;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Data;
using System.Web.Hosting;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Extensions;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;
using NSwag.Annotations;
using jaltaRen.Framework.ContactCenterManagement;
using System.Threading;
using ikvm.extensions;

namespace Elderix.RenvoVik.Controllers
{
    /// <summary>
    /// Exposes endpoints in relation to the configuration settings associated with employees.
    /// </summary>
    /// <remarks>
    /// Using the keyword "me" instead of an ID will return data in the context of the calling user.
    /// This API supports real-time data updates through the signalR hub "employeeHub". 
    /// </remarks>
    public partial class EmployeeController : BaseConfigApiController
    {
        /// <summary>
        /// Create an ACD conversation for an employee
        /// </summary>
        /// <remarks>
        /// There are several types of conversations: Call, Create, Email, Sms<br/>
        /// The 'from' and 'to' data will be used with the appropriate routing strategy.<br/>
        /// If using 'me' instead of an ID for accessing data, also be sure to check out '/api/v1/me'<br/>
        /// This API supports real-time data updates through the hub 'statisticsHub'.<br/>
        /// <br/>
        /// Security/authorization level: Employee<br/>
        /// </remarks>
        [Route("{id}/conversations"), AuthorizeRoleHelper(Role.Employee)]
        public async Task<IHttpActionResult> PostConversation(string id, [FromBody, Required]ConversationRequestModel model)
        {
            // Every outcome comes from this block: explicit returns for validation failures, the
            // reason-to-status mapping for completed originations, and the catch clauses below for
            // thrown exceptions.
            try
            {
                // The check runs before any lookup, so a rejected caller gets 401 without the
                // employee being resolved; system callers skip the identity check.
                if (!HelloIsItMeYourLookingFor(id) && !Caller.IsSystem)
                    return Unauthorized();
                // If the lookup throws DeviceNotFoundException, the handler below turns it into
                // 404.
                var employee = GetEmployeeForRequest(id);
                Logger.Log(this, Level.Debug, "Creating new conversation by employee [{0}]. To: {1}, From: {2}, Subject: {3}, Type: {4}", employee.ID, model.To, model.From, model.Subject, model.Type);

                // agent stays null unless a type branch assigns it, and a null agent later ends
                // the request with 400. mediaSpecificInfo may be set by a voice branch and then
                // replaced by the agent's current conversation.
                Agent agent = null;
                var mediaSpecificInfo = string.Empty;
                //The fact that I'm allowed to call this method doesn't mean I'm an agent. If the calling employee isn't an agent, it won't find one. This is okay, just keep going.
                var agents = GetAgentsByEmployee(employee.ID).ToList();
                // Lazily filters the materialized list to agents whose media server type is in
                // mVoiceNodeTypes; it is re-evaluated by each GetActiveVoiceAgent call.
                var voiceAgents = agents.Where(a => mVoiceNodeTypes.Contains(a.MediaServerType));
                // Set only by the monitoring branch; it makes the related conversation id come
                // from the monitored agent's current conversation instead of the request.
                bool silentMonitorIsConference = false;
                bool silentMonitorIncludeAgents = false;
                // Expecting
                // Preview/CALLBACK   : agentId, dialAsIs false => Agent OSV, Destination Dialable
                // Click-to-call/CALL : agentId, destination dialable, dialAsIs false => Agent OSV, Destination Dialable
                // Outbound/CALLBACK  : agentId, destination dialable, dialAsIs false => Agent OSV, Destination Dialable
                // Outbound/CALL      : agentId, destination dialable, dialAsIs true  => Agent CTI, Destination as Is
                var queryData = Request.GetQueryNameValuePairs().SingleOrDefault(m => m.Key == "dialAsIs");
                // A missing key yields a default pair with a null value, so TryParse fails and
                // dialAsIs stays false; only "true"/"false" in any casing parse. A repeated key
                // makes SingleOrDefault throw InvalidOperationException, which the handler below
                // answers with 403.
                if (bool.TryParse(queryData.Value, out bool dialAsIs))
                {
                    silentMonitorIncludeAgents = dialAsIs;
                }
                // Chooses which agent device owns the conversation; types not listed here keep
                // agent null.
                switch (model.Type)
                {
                    case ConversationRequestType.Voice:
                        // No active voice agent leaves agent null, which becomes 400 below.
                        var voiceAgent = GetActiveVoiceAgent(voiceAgents);
                        if (voiceAgent != null)
                        {
                            // Only CSTA agents that are not on a hot-desking media server get
                            // their extension dialable looked up and stored on the device before
                            // it is used as the OutboundCalls key.
                            if (voiceAgent.MediaServerType == NodeTypes.ElderixSipCsta &&
                                !MediaServerController.isHotDeskingMediaServer(voiceAgent, mEntityCache))
                            {

                                var dialable = GetExtensionDialableForActiveAgent(voiceAgent);
                                // Hold down the dialable so that each part of this code can reference it without worry.
                                voiceAgent.Dialable = dialable;
                            }

                            // Hold on to this so it can be persisted with the call events later.
                            agent = voiceAgent;

                            // Insert media specific info with the GUID for the agent
                            mediaSpecificInfo = CreateMediaSpecificInfoForOutboundCall(voiceAgent);
                        }
                        break;

                    // All four monitoring levels share validation; they differ only in the
                    // MiVoiceBusiness state rules further down.
                    case ConversationRequestType.VoiceSilent:
                    case ConversationRequestType.VoiceBarge:
                    case ConversationRequestType.Escalate:
                    case ConversationRequestType.VoiceWhisper:

                        // Access is checked against the employee behind the agent ID in To, before
                        // To is validated as a GUID.
                        if (!CheckSilentMonitorAccess(employee, GetEmployeeByAgentId(model.To)))
                        {
                            Logger.Log(this, Level.Warning, "403 - Employee [{0} - {1}] is trying to silent monitor [{2} - {3}] - this is not allowed based on the calling user's security role", Caller.Id, Caller.Name, employee.ID, employee.Name);
                            return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                        }

                        silentMonitorIsConference = true;

                        // Destination needs to be an Agent            
                        // OVERWRITE the destination with with the dereferenced Dialable Number
                        if (!Guid.TryParse(model.To, out Guid agentId))
                        {
                            var msg = "Expected 'To' field to contain an agent ID for conversation type [{0}]. Instead, it contains [{1}]";
                            msg = string.Format(msg, model.Type, model.To);
                            Logger.Log(this, Level.Error, msg);
                            return BadRequest(msg);
                        }

                        // From here on agent is the monitored agent, not the caller, so the
                        // conversation lookup and OutboundCalls entry below use that agent's ID
                        // and dialable.
                        agent = EntityCache.GetDevice<Agent>(agentId);
                        // The supervisor must have a logged-in voice agent on the same media
                        // server type as the monitored agent, otherwise the request gets 403.
                        var from = GetActiveVoiceAgent(voiceAgents, agent.MediaServerType);
                        if (from == null)
                        {
                            Logger.Log(this, Level.Warning, "PostConversationsById() - Voice agent [{0}] must be logged in before initiating silent monitor.", agentId);
                            return new ForbiddenResult(Request, ErrorReason.SilentMonitorAgentNotLoggedIn.toString());
                        }

                        // Media server types other than CSTA and MiVoiceBusiness fall through with
                        // To still holding the monitored agent's GUID and no media info built
                        // here.
                        if (from.MediaServerType == NodeTypes.ElderixSipCsta)
                        {
                            // A missing media server record skips this check; only a server that
                            // exists with an empty silent monitor code is rejected.
                            var m = EntityCache.GetMediaServerById(agent.MediaServerRefId);
                            if (m != null && string.IsNullOrEmpty(m.SilentMonitor))
                            {
                                Logger.Log(this, Level.Warning, "PostConversationsById() - Silent monitor feature access code on media server [{0}] is NULL.", agent.MediaServerRefId);
                                return new ForbiddenResult(Request, ErrorReason.SilentMonitorFeatureAccessCodeNotConfigured.toString());
                            }
                            if (!MediaServerController.isHotDeskingMediaServer(from, mEntityCache))
                            {
                                var dialable = GetExtensionDialableForActiveAgent(from);
                                from.Dialable = dialable;
                            }

                            // To now holds the supervisor's own dialable, so the voice origination
                            // below dials the supervisor, and the monitored agent is known only
                            // through agent.
                            model.To = from.Dialable;

                            // Insert media specific info with the GUID for the agent
                            mediaSpecificInfo = CreateMediaSpecificInfoForOutboundCall(from);
                        }
                        else if (from.MediaServerType == NodeTypes.MiVoiceBusiness)
                        {
                            // Sip-based silent monitor (always dial-as-is)
                            // No feature access code is necessary

                            var currentState = mStatistics.GetAgentState(agent.ID) == null ? CurrentState.LoggedOut : mStatistics.GetAgentState(agent.ID).CurrentState;
                            var agentState = mStatistics.GetAgentState(from.ID) == null ? CurrentState.LoggedOut : mStatistics.GetAgentState(from.ID).CurrentState;

                            // While the monitored agent is ringing or holding, only Escalate and
                            // VoiceWhisper are refused; VoiceSilent and VoiceBarge pass this
                            // check.
                            if (currentState == CurrentState.Ringing || currentState == CurrentState.Holding)
                            {
                                if (model.Type == ConversationRequestType.Escalate || model.Type == ConversationRequestType.VoiceWhisper)
                                {
                                    Logger.Log(this, Level.Warning, "PostConversationsById() - Supervisor agent [{0}] cannot escalate to [{1}] while agent [{2}] has call on hold.", from.Reporting, model.Type, agent.Reporting);
                                    return new ForbiddenResult(Request, ErrorReason.SipSilentMonitorEscalationWhileOnHold.toString());
                                }
                            }

                            // For example, VoiceBarge with the supervisor in Acd enrolls, Escalate
                            // with the supervisor Idle dials warm, and VoiceSilent sets neither
                            // flag, so on this media server it always ends in 403.
                            bool enrollAgent = model.Type == ConversationRequestType.VoiceBarge && (agentState == CurrentState.Acd || agentState == CurrentState.NonAcd); //_Sv=ABCD
                            bool dialAgentWarm = ((model.Type == ConversationRequestType.Escalate || model.Type == ConversationRequestType.VoiceWhisper) && agentState == CurrentState.Idle); // dial _Ag=ABCD
                            Logger.Log(this, Level.Debug, "PostConversationsById() - Sip voice agent [{0} - {1}] in current state [{2}] requested silent monitor level [{3}]", from.Reporting, from.Name, agentState, model.Type.toString());

                            if (enrollAgent || dialAgentWarm)
                            {
                                model.To = from.GetDialable();
                            }
                            else
                            {
                                Logger.Log(this, Level.Warning, "PostConversationsById() - Voice agent [{0}] must be Idle before initiating silent monitor or Outbound for whisper/barge.", from.ID);
                                return new ForbiddenResult(Request, ErrorReason.SipSilentMonitorAgentNotIdle.toString());
                            }
                        }
                        break;

                    case ConversationRequestType.SmsPull:
                        // SMS Pull needs this
                        agent = GetActiveVoiceAgent(voiceAgents);
                        break;

                    case ConversationRequestType.Sms:
                        // Takes the first agent on the Twilio service; if the employee has
                        // several, list order decides.
                        agent = agents.FirstOrDefault(a => a.MediaServerType == NodeTypes.TwilioService);
                        break;

                    case ConversationRequestType.Email:
                        // Takes the first Exchange-service agent in list order.
                        agent = agents.FirstOrDefault(a => a.MediaServerType == NodeTypes.ExchangeService);
                        break;

                    case ConversationRequestType.Create:
                        // NotSupportedException is not caught specifically, so the general handler
                        // answers with 500.
                        throw new NotSupportedException();
                }

                // Reached for every type whose branch found no agent, such as an employee with no
                // agents at all.
                if (agent == null)
                {
                    var msg = string.Format("Could not find an agent for employee [{0}] to create a new [{1}] conversation", employee.ID, model.Type);
                    Logger.Log(this, Level.Error, msg);
                    return BadRequest(msg);
                }

                var relatedConversationId = model.RelatedConversationId;


                // With several ACD conversations for the agent, the one most recently offered to
                // the system wins and a warning is logged.
                var conversations = mStatistics.GetAcdConversations().Where(c => c.AgentId == agent.ID).ToList();
                var conversation = conversations.OrderByDescending(c => c.TimeOfferedToSystem).FirstOrDefault();
                if (conversation != null && conversations.Count > 1)
                {
                    Logger.Log(this, Level.Warning, "More than one voice conversation was found for employee [{0}] - picking the most recent with conversation ID [{1}]", employee.ID, conversation.ConversationId);
                }
                if (conversation != null)
                {
                    // The current conversation's media info replaces whatever the voice branch
                    // built for the call.
                    mediaSpecificInfo = conversation.MediaSpecificInfo;
                    if (silentMonitorIsConference)
                        relatedConversationId = conversation.ConversationId;
                }


                // Unknown maps to 500, so any path that leaves the reason unset, such as an email
                // that never appears, reports a server error.
                ConversationResponseModel response = new ConversationResponseModel() { Reason = OriginateResponseReason.Unknown };
                switch (model.Type)
                {
                    case ConversationRequestType.Email:
                        var acdConversationId = mConversationControl.OriginateEmail(employee.ID, model);
                        // The loop polls up to 21 times: each miss increments the counter and
                        // sleeps 250 ms, and it stops once the counter reaches 21, so a missing
                        // conversation blocks the request thread for about 5.25 seconds.
                        int countLoops = 0;
                        ConversationModel acdConv;
                        do
                        {
                            acdConv = GetInboxConversationForUser(employee, acdConversationId);
                            if (acdConv == null)
                            {
                                countLoops++;
                                Thread.Sleep(250);
                            }
                        } while (acdConv == null && countLoops <= 20);

                        if (acdConv != null)
                        {
                            // The offer time is stamped on the fetched model just before it is
                            // published.
                            acdConv.TimeOfferedToAgent = DateTimeOffset.Now;
                            // The caller's id is passed only when the route used "me"; other
                            // requests publish with null.
                            mStatistics.PublishConversationUpdates(new[] { acdConv }, id == "me" ? Caller.Id : null);

                            response.NewConversationId = acdConversationId;
                            response.Reason = OriginateResponseReason.Success;
                        }

                        break;

                    case ConversationRequestType.Sms:

                        // Both numbers are trimmed before comparison, so " 555" and "555" count as
                        // equal; the resulting ArgumentException is answered with 400 and the
                        // resource message.
                        if (model.To.Trim() == model.From.Trim())
                        {
                            throw new ArgumentException(Services.ConfigurationService.GetNotificationString(Properties.Resources.CantSendSMSToTheFromPhoneNumber));
                        }

                        // Only the reason comes back for SMS, so NewConversationId stays unset in
                        // the response.
                        response.Reason = await mConversationControl.OriginateSms(employee, agent, model);
                        break;

                    // Covers Voice, the monitoring types and SmsPull; for monitoring, To is the
                    // supervisor's dialable set above.
                    default:
                        var dialable = GetDialableByDeviceID(model.To);

                        // dialAsIs comes from the query string and is applied against the agent's
                        // media server.
                        var formattedCallTo = FormatPhoneNumberForOutboundCall(dialable, agent.MediaServerRefId, dialAsIs);

                        // A null contact list stays null, so null is passed as the contact to
                        // OriginateVoice.
                        var lightDirectoryEntryModels = model.LightDirectoryEntryModels?.Select(ldem => new DirectoryEntryModel()
                        {
                            Id = ldem.Id,
                            Name = ldem.Name,
                            Email = ldem.Email,
                            Phone = ldem.Phone,
                            MobilePhone = ldem.MobilePhone
                        }).ToList();

                        // OutboundCalls keeps one pending entry per agent dialable; any earlier
                        // entry for the same dialable is discarded and a new one without a
                        // conversation id is stored.
                        if (StatisticsService.OutboundCalls.ContainsKey(agent.Dialable))
                        {
                            StatisticsService.OutboundCalls.TryRemove(agent.Dialable, out OutboundCallInfo _);
                        }

                        StatisticsService.OutboundCalls[agent.Dialable] = new OutboundCallInfo()
                        {
                            To = model.To,
                            CaseId = model.Case,
                            Agent = agent,
                            Employee = employee,
                            ConversationId = null,
                            Contacts = model.LightDirectoryEntryModels?.ToList()
                        };

                        // The target agent id comes from the first contact's AgentId, else from To
                        // parsed as a GUID, else Guid.Empty; for monitoring To was replaced by a
                        // dialable, so only contacts can supply it.
                        Guid.TryParse(model.LightDirectoryEntryModels?.FirstOrDefault()?.AgentId, out Guid agentIdFromModel);
                        if (agentIdFromModel == Guid.Empty)
                        {
                            Guid.TryParse(model.To, out agentIdFromModel);
                        }
                        // The whole response from the voice origination replaces the default,
                        // including its reason and new conversation id.
                        response = await mConversationControl.OriginateVoice(model.Type, agent.ID, formattedCallTo, agentIdFromModel, model.From, model.Subject, relatedConversationId, mediaSpecificInfo, lightDirectoryEntryModels?.FirstOrDefault());
                        break;
                }

                var reason = response.Reason;
                HttpStatusCode httpStatus;
                // Success gives 201, Timeout 408, the four routing or destination errors 400, and
                // every other reason, including Unknown, 500.
                switch (reason)
                {
                    case OriginateResponseReason.Success:
                        httpStatus = HttpStatusCode.Created;
                        break;
                    case OriginateResponseReason.Timeout:
                        httpStatus = HttpStatusCode.RequestTimeout;
                        break;
                    case OriginateResponseReason.ExecutionCompletedWithError:
                    case OriginateResponseReason.InvalidMessageDestination:
                    case OriginateResponseReason.WorkflowNotFound:
                    case OriginateResponseReason.WorkflowSessionFound:
                        httpStatus = HttpStatusCode.BadRequest;
                        break;
                    default:
                        httpStatus = HttpStatusCode.InternalServerError;
                        break;
                }

                // The response model is returned as the body whatever the status.
                return ResponseMessage(Request.CreateResponse(httpStatus, response));
            }
            catch (ArgumentException ae)
            {
                Logger.Log(this, ae);
                // Includes the SMS same-number rejection thrown above.
                return BadRequest(ae.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                // Access failures thrown by the lookups become 401, like the explicit identity
                // check.
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                // Device lookups that throw this exception answer 404 instead of 500.
                return NotFound();
            }
            catch (Microsoft.OData.ODataException e)
            {
                Logger.Log(this, e);
                // OData errors are treated as client input problems and answered with 400.
                return BadRequest(e.Message);
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                // Includes a repeated dialAsIs query key, which makes SingleOrDefault throw.
                return new ForbiddenResult(Request, e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                // Everything else, including the Create type, ends as 500 with the exception.
                return InternalServerError(e);
            }
        }
    }
}
