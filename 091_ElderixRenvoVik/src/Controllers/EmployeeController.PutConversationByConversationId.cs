/*
 * Carries out one requested action on an employee's conversation through an HTTP PUT and maps the
 * outcome to an HTTP result. The request first resolves the target employee and checks who may
 * act. A caller other than that employee, unless it is the system, may only transfer. Then it
 * works out the acting employee id and finds the live ACD conversation, retrying briefly for
 * accepts, or falls back to the user's inbox copy. A switch on the action then calls the
 * conversation control, the recorder, statistics publishing or case-update helpers, and exceptions
 * are turned into status codes at the end.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.CallRecording.MIR;
using jaltaRen.CallRecording.Requests;
using jaltaRen.CallRecording.Responses;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.RTStream.Softphone;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using Elderix.RenvoVik.Services;
using Elderix.Routing.Workflow.Common.Telephony;
using ikvm.extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Results;
using IMS = jaltaRen.Configuration.BusinessObjects.MediaSync;


namespace Elderix.RenvoVik.Controllers
{
    public partial class EmployeeController : BaseConfigApiController
    {
        [Route("{id}/conversations/{conversationId}")]
        public async Task<IHttpActionResult> PutConversationByConversationId(string id, string conversationId, [FromBody] jaltaRen.Application.Data.RealTime.Commands.DataTransferObjects.ConversationUpdateModel value)
        {
            // Everything below runs inside this try, so exceptions from lookups, parsing or the
            // conversation control end in the catch blocks at the bottom. Unauthorized access
            // gives 401, a missing device 404, validation a validation result,
            // InvalidOperationException 403 with its message, and anything else 500.
            try
            {
                // The route id is resolved to the employee whose conversation is being changed;
                // this may differ from the caller.
                Employee employee = GetEmployeeForRequest(id);

                // The culture is set from the target employee before any other work in this
                // request.
                mConfiguration.SetCulture(employee);

                // The ownership test compares strings ordinally, so Caller.Id only counts as the
                // same user when it equals the Guid's default lowercase, hyphenated text. System
                // callers skip the whole block.
                if (!employee.ID.ToString().Equals(this.Caller.Id) && !this.Caller.IsSystem)
                {
                    // Transfer is the only action another user may perform on this employee's
                    // conversation; every other action is logged and refused with 401.
                    if (value.ConversationAction != ConversationActionType.Transfer)
                    {
                        Logger.Log(this, Level.Warning, "Rejecting attempt to control someone else's conversation - Action: [{0}] - Conversation ID: [{1}] - Matching user: [{2}] - Calling user: [{3}]", value.ConversationAction, conversationId, employee.ID, this.Caller.Id);
                        return Unauthorized();
                    }

                    // A foreign caller doing a transfer must itself be an employee known to the
                    // entity cache, otherwise 401.
                    if (EntityCache.GetDevice<Employee>(e => e.ID.ToString().Equals(this.Caller.Id)) == null)
                    {
                        return Unauthorized();
                    }
                }

                // The body id is optional, but when present it must equal the route's
                // conversationId exactly (case-sensitive), otherwise 400.
                if (value != null && !string.IsNullOrEmpty(value.Id) && !conversationId.Equals(value.Id))
                {
                    Logger.Log(this, Level.Warning, "Rejecting attempt to control someone else's conversation. Conversation id in request body must match conversationId parameter - Action: [{0}] - Conversation ID parameter: [{1}] - Conversation Id from request body [{2}]", value.ConversationAction, conversationId, value.Id);
                    return BadRequest();
                }

                // The acting employee id: a system caller acting on another employee acts as that
                // employee, and every other caller acts as itself. For example, a system caller
                // with id S targeting employee E gives E. If Caller.Id is not a Guid, the Guid
                // constructor throws and the request ends as 500.
                var callerEmployee = this.Caller.IsSystem && !employee.ID.ToString().Equals(this.Caller.Id)
                                        ? employee.ID
                                        : new Guid(Caller.Id);

                // Stays null when no live conversation is found; later checks decide per action
                // whether that is acceptable.
                var conversation = default(jaltaRen.Application.Data.RealTime.Statistics.AcdConversation);

                // Retry budget for the lookup below. Up to 3 retries after the first try, with
                // delays of 100, 200 and 300 ms: four lookups and 600 ms of waiting at most.
                var attempts = 0;
                var retries = 3;

                do
                {
                    // Lookups are always keyed by the target employee, not the caller.
                    conversation = mStatistics.GetAcdConversation(conversationId, employee.ID);

                    // Only Accept and AcceptAck wait for the conversation to appear. Any other
                    // action takes the first result, even null, and the cases below deal with it.
                    if (conversation != null || (value.ConversationAction != ConversationActionType.Accept && value.ConversationAction != ConversationActionType.AcceptAck))
                        break;

                    attempts++;
                    // Trace with the conversation never found: the misses raise attempts to 1, 2,
                    // 3, each followed by a delay. The fourth miss raises it to 4, which exceeds
                    // retries and leaves the loop without a further delay.
                    if (attempts > retries)
                        break;

                    await Task.Delay(TimeSpan.FromMilliseconds(100 * attempts));

                    Logger.Log(this, Level.Warning, "PutConversationByConversationId Action: [{0}] - Could not find conversation [{1}] for employee [{2} - {3}] - Retrying Attempt [{4}] ", value.ConversationAction, conversationId, employee.Name, employee.ID, attempts);

                } while (conversation == null && attempts > 0 && attempts <= retries);

                // Classification codes are handled before the inbox fallback and the 404 checks,
                // so the helper is reached even when conversation is null.
                if (value.ConversationAction == ConversationActionType.EnterClassificationCode)
                {
                    return await EnterClassificationCode(conversationId, value, conversation, callerEmployee);
                }

                // A supervisor may preview a conversation that is not in their own statistics. The
                // owner's mailbox id is read from the message index and the lookup is repeated
                // under that id. If the stored value is not a Guid, the constructor throws and the
                // request ends as 500.
                if (conversation == null && value.ConversationAction == ConversationActionType.Preview && employee.SupervisorLicense != EmployeeSupervisorLicenseType.None)
                {
                    var agentId = mMessageIndexController.Read(conversationId, PropertyName.MailboxId);
                    var id2 = new Guid(agentId);
                    conversation = mStatistics.GetAcdConversation(conversationId, id2);
                }

                var dialAsIs = false;
                // Optional query flag used when Invite and EnhancedTransfer format phone numbers.
                // SingleOrDefault throws InvalidOperationException if the parameter appears twice,
                // which ends as 403. When it is absent, the default pair has a null value,
                // TryParse fails and dialAsIs stays false.
                var dialAsIsParameter = Request.GetQueryNameValuePairs().SingleOrDefault(m => m.Key == "dialAsIs");
                if (bool.TryParse(dialAsIsParameter.Value, out bool parsedDialAsIs))
                {
                    dialAsIs = parsedDialAsIs;
                }

                // Holds the user's stored (inbox) copy of the conversation; only the inbox lookups
                // below fill it.
                ConversationModel inboxConversation = null;
                // The listed actions work on the stored conversation by its id and never need a
                // live conversation, so they skip this lookup. Every other action without a live
                // conversation must be found in the user's inbox or it gets 404. DiscardDraft is
                // exempt here because it gets a second lookup below.
                if (conversation == null &&
                    value.ConversationAction != ConversationActionType.ForwardHistorical &&
                    value.ConversationAction != ConversationActionType.JunkFailed &&
                    value.ConversationAction != ConversationActionType.Retry &&
                    value.ConversationAction != ConversationActionType.Reroute &&
                    value.ConversationAction != ConversationActionType.ChangeCase &&
                    value.ConversationAction != ConversationActionType.Like &&
                    value.ConversationAction != ConversationActionType.UndoLike &&
                    value.ConversationAction != ConversationActionType.Reuse &&
                    value.ConversationAction != ConversationActionType.Dislike &&
                    value.ConversationAction != ConversationActionType.Warn &&
                    value.ConversationAction != ConversationActionType.RemoveWarning &&
                    value.ConversationAction != ConversationActionType.LinkToTemplate &&
                    value.ConversationAction != ConversationActionType.UnlinkTemplate)
                {
                    inboxConversation = GetInboxConversationForUser(employee, conversationId, false, false);
                    if (inboxConversation == null && value.ConversationAction != ConversationActionType.DiscardDraft)
                    {
                        Logger.Log(this, Level.Exception, "PutConversationByConversationId Action: [{0}] - Could not find conversation [{1}] for employee [{2} - {3}] - 404", value.ConversationAction, conversationId, employee.Name, employee.ID);
                        return NotFound();
                    }
                }

                // ForwardHistorical and DiscardDraft get a second inbox lookup with different
                // flags, the last one depending on whether the employee holds any supervisor
                // license. ForwardHistorical continues even if nothing is found, because Forward
                // works from the id; DiscardDraft still needs a hit or returns 404.
                if (conversation == null && inboxConversation == null)
                {
                    if (value.ConversationAction == ConversationActionType.ForwardHistorical || value.ConversationAction == ConversationActionType.DiscardDraft)
                    {
                        inboxConversation = GetInboxConversationForUser(employee, conversationId, true, employee.SupervisorLicense != EmployeeSupervisorLicenseType.None);
                        if (inboxConversation == null && value.ConversationAction == ConversationActionType.DiscardDraft)
                        {
                            Logger.Log(this, Level.Exception, "PutConversationByConversationId Action: [{0}] - Could not find conversation [{1}] for employee [{2} - {3}] - 404", value.ConversationAction, conversationId, employee.Name, employee.ID);
                            return NotFound();
                        }
                    }
                }

                // DTMF requests arrive once per key press, so they are kept out of the info log.
                if (!value.ConversationAction.Equals(ConversationActionType.Dtmf))
                {
                    Logger.Log(this, Level.Info, "Updating conversation [{0}] with action [{1}] for employee [{2}]", conversationId, value.ConversationAction, employee.Name);
                }

                // Cases that break fall through to the 200 at the end, including cases whose
                // preconditions fail and are only logged. Cases that return pick their own status.
                switch (value.ConversationAction)
                {
                    case ConversationActionType.StopRecord:
                        // When recording is not supported for this conversation, the request does
                        // nothing and still returns 200.
                        if (!IsRecordingSupported(conversation))
                            break;

                        // The recorder is reached through the media server that carries the
                        // conversation, and the device to stop is worked out from the
                        // conversation, that server and the employee.
                        var recorderInfo = mEntityCache.GetDevice<MediaServerBase>(conversation.MediaServerId);

                        var MIRrecorder = new MIRRecorder(recorderInfo.CallRecorderConnectionInfo, Settings.Default.MIRApiCallHttpTimeOutInSeconds);
                        var extension = GetMIRDeviceID(conversation, recorderInfo, employee);
                        var stopRecordingRequest = new StopRecordingRequest { Extension = extension };

                        var stopResponse = MIRrecorder.Stop(stopRecordingRequest);
                        // The recorder's state is copied onto the conversation before the outcome
                        // is checked, so it is updated even when one of the error results below is
                        // returned.
                        conversation.IsRecording = stopResponse.IsRecording;

                        // Nothing was recording for this extension: 409 Conflict, and nothing is
                        // published.
                        if (!stopResponse.WasRecording)
                        {
                            if (Logger.ShouldLog(Level.Debug))
                            {
                                Logger.Log(Level.Debug, "PutConversationByConversation StopRecord No recording to stop for [{0}].", extension);
                            }
                            return new ConflictResult(new HttpRequestMessage());
                        }

                        // The recording couldn't be stopped?
                        if (!stopResponse.RecordingStopped)
                        {
                            // Recording was active but the recorder reports it did not stop: 403
                            // with the resource message.
                            return new ForbiddenResult(new HttpRequestMessage(), Properties.Resources.FailedToStopRecorder);
                        }

                        // Only a successful stop publishes the changed recording flag.
                        mConversationControl.UpdateConversation(conversation, WorkItemUpdatedReason.ConversationActionType);

                        break;

                    case ConversationActionType.StartRecord:
                        // Same as for StopRecord: unsupported recording makes this a no-op with
                        // 200.
                        if (!IsRecordingSupported(conversation))
                            break;

                        var recorder = mEntityCache.GetDevice<MediaServerBase>(conversation.MediaServerId);
                        var MIR = new MIRRecorder(recorder.CallRecorderConnectionInfo, Settings.Default.MIRApiCallHttpTimeOutInSeconds);
                        var startResponse = new StartRecordingResponse();
                        var MIRDeviceID = GetMIRDeviceID(conversation, recorder, employee);
                        var startRecordingRequest = new StartRecordingRequest { Extension = MIRDeviceID };

                        startResponse = MIR.Start(startRecordingRequest);

                        Logger.Log(Level.Exception, "startResponse.IsRecording [{0}], startResponse.WasRecording [{1}], startResponse.ErrorMessage [{2}]", startResponse.IsRecording, startResponse.WasRecording, startResponse.ErrorMessage);
                        conversation.IsRecording = startResponse.IsRecording;

                        // The checks run in this order. Already recording (IsRecording and
                        // WasRecording both true) gives 409. Not recording afterwards gives 403. A
                        // non-empty error message gives 403 with that message even though
                        // recording is on. Only a clean start reaches the update.
                        if (startResponse.IsRecording && startResponse.WasRecording)
                        {
                            return new ConflictResult(new HttpRequestMessage());
                        }
                        // couldn't be started
                        if (!startResponse.IsRecording)
                        {
                            return new ForbiddenResult(new HttpRequestMessage(), Properties.Resources.FailedToStopRecorder);
                        }
                        if (!string.IsNullOrEmpty(startResponse.ErrorMessage))
                        {
                            return new ForbiddenResult(new HttpRequestMessage(), startResponse.ErrorMessage);
                        }
                        // IsRecording was set above in every branch, but the update is published
                        // only here.
                        mConversationControl.UpdateConversation(conversation, WorkItemUpdatedReason.ConversationActionType);

                        break;

                    case ConversationActionType.Preview:
                        await mConversationControl.Preview(conversation, callerEmployee);

                        break;

                    case ConversationActionType.Accept:

                        var emailAcceptType = string.Empty;
                        // Tags may be null. When several tags use the key, the last one wins; with
                        // none, an empty accept type is passed.
                        value.Tags?.ForEach(p =>
                        {
                            if (p.Key.Equals("emailAcceptType"))
                            {
                                emailAcceptType = p.Value;
                            }
                        });
                        // The accept type is passed on together with the conversation's
                        // media-specific info.
                        mConversationControl.Accept(conversation, callerEmployee, conversation.MediaSpecificInfo, emailAcceptType);

                        break;

                    // Same tag handling as Accept, with one extra condition before the accept is
                    // sent.
                    case ConversationActionType.AcceptAck:
                        var acceptEmailAcceptType = string.Empty;
                        value.Tags?.ForEach(p =>
                        {
                            if (p.Key.Equals("emailAcceptType"))
                            {
                                acceptEmailAcceptType = p.Value;
                            }
                        });
                        var state = mStatistics.GetEmployeeState(callerEmployee);

                        conversation.MediaServerType.ToMediaType();

                        // Looks up the conversation's queue in the entity cache; null when the
                        // cache does not hold it.
                        var queue = mEntityCache.GetDevice<QueueBase>(q => q.ID == conversation.QueueId);

                        // For the media server type named here, the accept is not sent when the
                        // employee is not in the RoutingUntilFirstReject state, the conversation's
                        // queue is not in the cache and the conversation is still Offered. The
                        // skip is logged and still returns 200.
                        if (conversation.MediaServerType == NodeTypes.GenesysPureConnect &&
                            state.CurrentState != CurrentState.RoutingUntilFirstReject &&
                            queue == null && conversation.ConversationState == jaltaRen.Application.Data.RealTime.Statistics.ConversationState.Offered)
                        {
                            Logger.Log(this, Level.Info, "Conversation [{0}] with action [{1}] for employee [{2}] did not publish | Employee current state: [{3}] | Queue is [{4}]", conversationId, value.ConversationAction, employee.Name, state.CurrentState, queue == null ? "NULL" : queue.Name);
                            break;
                        }

                        mConversationControl.Accept(conversation, callerEmployee, conversation.MediaSpecificInfo, acceptEmailAcceptType);

                        break;

                    case ConversationActionType.Decline:
                        await mConversationControl.Decline(conversation, callerEmployee);

                        break;

                    case ConversationActionType.Hold:
                        await mConversationControl.Hold(conversation, callerEmployee, conversation.MediaSpecificInfo);

                        break;

                    case ConversationActionType.RemoveHold:
                        await mConversationControl.RemoveHold(conversation, callerEmployee, conversation.MediaSpecificInfo);

                        break;

                    case ConversationActionType.Junk:
                        var permissionId = "uuid://OPERATION/mayjunkcontacts";
                        // Junking needs this operation permission; without it the result is 403
                        // with the security reason.
                        if (!CheckAccess(permissionId, new RuleParameters(true, false, false, false)))
                        {
                            return new ForbiddenResult(this.Request, ErrorReason.Security.ToString());
                        }
                        await mConversationControl.Junk(conversation, callerEmployee);

                        break;

                    case ConversationActionType.NoReply:
                        await mConversationControl.NoReplyNeeded(conversation, callerEmployee);

                        break;

                    // The three end actions share one path and differ only in the completion
                    // reason: End gives Success, EndSuccess gives SuccessCloud and
                    // EndSuccessWithStatus gives SuccessWithOutcomeCloud.
                    case ConversationActionType.End:
                    case ConversationActionType.EndSuccess:
                    case ConversationActionType.EndSuccessWithStatus:

                        var closeReason = WorkItemCompletedReason.Success;

                        if (value.ConversationAction == ConversationActionType.EndSuccess) closeReason = WorkItemCompletedReason.SuccessCloud;
                        else if (value.ConversationAction == ConversationActionType.EndSuccessWithStatus) closeReason = WorkItemCompletedReason.SuccessWithOutcomeCloud;

                        // Conversations on the media server type named here whose ConversationId
                        // is a Guid are closed through the chat-session end call. All others,
                        // including ones on that type with a non-Guid id, use the general End.
                        if (conversation.MediaServerType == NodeTypes.Dialogic_PowerCloud_CMP && Guid.TryParse(conversation.ConversationId, out Guid comMsgId))
                        {
                            await mConversationControl.EndCloudLinkChatSession(conversation, callerEmployee, conversation.MediaSpecificInfo, closeReason);
                        }
                        else
                        {
                            await mConversationControl.End(conversation, callerEmployee, conversation.MediaSpecificInfo, closeReason);
                        }
                        break;

                    case ConversationActionType.EnterAccountCode:
                        // The helper's result is returned as is, skipping the final Ok.
                        return await EnterAccountCode(value, conversation, callerEmployee);

                    case ConversationActionType.Tag:
                        // The whole tag list is handed over as sent.
                        await mConversationControl.TagConversation(conversation, callerEmployee, value.Tags);
                        break;

                    case ConversationActionType.Invite:
                        // Invitees that are not Guids are taken as phone numbers and rewritten in
                        // place with the outbound format for the conversation's media server,
                        // honoring dialAsIs. The Invite call therefore receives the formatted
                        // values. Every invitee, Guid or number, is checked for
                        // do-not-disturb/offline before anything is sent.
                        for (var i = 0; i < value.Invitees.Count; i++)
                        {
                            if (!Guid.TryParse(value.Invitees[i], out Guid inviteeId))
                            {
                                value.Invitees[i] = FormatPhoneNumberForOutboundCall(value.Invitees[i], conversation.MediaServerId, dialAsIs: dialAsIs);
                            }

                            mConversationControl.CheckNotDndOrOffline(value.Invitees[i]);
                        }

                        var join = false;

                        // Only the first tag is looked at, and only when its key is "join". A
                        // value that Convert.ToBoolean cannot read throws FormatException and ends
                        // as 500.
                        if (value.Tags != null)
                        {
                            var tag = value.Tags.FirstOrDefault();
                            if (tag.Key == "join")
                            {
                                tag = value.Tags.FirstOrDefault();
                                join = Convert.ToBoolean(tag.Value);
                            }
                        }

                        var response = await mConversationControl.Invite(conversation, callerEmployee, value.Invitees, join);

                        // Any reason other than WorkflowRequestAccepted is reported as a failed
                        // request carrying the reason name. Success returns 202 Accepted rather
                        // than 200.
                        if (response != OriginateResponseReason.WorkflowRequestAccepted)
                        {
                            return this.RequestFailed(string.Concat("Invite failed with reason ", response.ToString()), response.ToString());
                        }
                        return this.Accepted();

                    case ConversationActionType.ConferenceAction:
                        await mConversationControl.PerformConferenceAction(conversation, callerEmployee, value.ConferenceAction, value.ConferenceMember);

                        break;

                    case ConversationActionType.Dtmf:

                        // The digit is queued with the press time and the method returns 200
                        // without waiting for it to be sent.
                        mConversationControl.DtmfQueue().Enqueue(new DtmfHandler(conversation.ConversationId, callerEmployee, value.LastTimeDigitPressed, value.DtmfDigit));
                        break;

                    case ConversationActionType.EnhancedTransfer:
                        var to = default(string);

                        var enhancedTransferdest = default(Guid);
                        // For employee and queue-for-existing-conversation destinations,
                        // availability is checked first. The check is skipped only when the body
                        // says media type "Voice" and media server type None. The second argument
                        // tells whether the destination parsed as a Guid.
                        if (value.TransferDestinationType == TransferDestinationType.Employee || value.TransferDestinationType == TransferDestinationType.QueueForExistingConversation)
                        {
                            if (value.MediaType != "Voice" || value.MediaServerType != NodeTypes.None)
                            {
                                mConversationControl.CheckNotDndOrOffline(value.TransferDestination, Guid.TryParse(value.TransferDestination, out enhancedTransferdest));
                            }
                        }

                        // This runs after the destination check. A missing or non-voice
                        // conversation throws InvalidOperationException, which the catch turns
                        // into 403 with this message.
                        if (conversation == null || !IMS.MediaSyncUtil.IsVoice(conversation.MediaServerType))
                            throw new InvalidOperationException("Enhanced transfer only applies to voice");

                        var permissionId2 = "uuid://OPERATION/maytransfercontacts";
                        if (!CheckAccess(permissionId2, new RuleParameters(true, false, false, false)))
                        {
                            return new ForbiddenResult(this.Request, ErrorReason.Security.ToString());
                        }

                        // The destination device id is turned into its dialable string. For a
                        // non-Guid destination this is replaced below by the formatted number.
                        to = GetDialableByDeviceID(value.TransferDestination);

                        // A queue in do-not-disturb is looked up by that dialable string. Because
                        // && binds tighter than ||, the queue may still be used when it exists and
                        // either has the first type with an unavailable answer point number set,
                        // or has the second type. Otherwise the transfer fails with the DND
                        // reason.
                        if (value.TransferDestinationType == TransferDestinationType.Queue && mConversationControl.IsQueueDND(value.TransferDestination))
                        {
                            var destQueue = mEntityCache.GetDevice<QueueBase>(e => e.Dialable.Equals(to));

                            if (destQueue != null && (destQueue.MediaServerType == NodeTypes.GenesysPureConnect && destQueue.UnavailableAnswerPointDirectoryNumber != null ||
                                                      destQueue.MediaServerType == NodeTypes.Dialogic_PowerCloud_CIC))
                            {
                                Logger.Log(this, Level.Info, "Queue {0} is in DND, redirecting the call to Path Unavailable Answer Point Directory Number {1}", destQueue.Dialable, destQueue.UnavailableAnswerPointDirectoryNumber);
                            }
                            else
                            {
                                Logger.Log(this, Level.Exception, "Employee: [{0} - {1}] cannot transfer call: [{2}] to Queue: [{3} - {4}] - Cause: [{5}]. No PUAP configured.", employee.Name, employee.Reporting, conversationId, to, value.TransferDestination, OriginateResponseReason.DoNotDisturb.toString());
                                return this.RequestFailed(Properties.Resources.DestinationInDND, OriginateResponseReason.DoNotDisturb.toString());
                            }
                        }

                        Guid transferTargetEmployeeId;
                        // A destination that is not a Guid is treated as a phone number and
                        // formatted for the conversation's media server.
                        if (!Guid.TryParse(value.TransferDestination, out transferTargetEmployeeId))
                        {
                            to = FormatPhoneNumberForOutboundCall(value.TransferDestination, conversation.MediaServerId, dialAsIs: dialAsIs);
                        }
                        // Without an AgentCallLegId entry the leg id passed on is an empty string;
                        // with one, the pair's second element is used.
                        var fromMediaKeyInfoAgentCallLegId = @"";
                        if (conversation.SupplementalDetails.ContainsKey("AgentCallLegId"))
                        {
                            fromMediaKeyInfoAgentCallLegId = conversation.SupplementalDetails["AgentCallLegId"].Second;
                        }

                        // Always sent as a blind-transfer request. The control message is
                        // BlindTransfer only when the body's transfer type is VoiceBlindTransfer,
                        // and MaintainTransferring otherwise.
                        var response2 = await mConversationControl.OriginateVoice(ConversationRequestType.BlindTransfer, callerEmployee, to, Guid.Empty, callerEmployee.ToString(), "", value.Id, conversation.MediaSpecificInfo, null, value.TransferType.Equals(ConversationTransferType.VoiceBlindTransfer) ? ControlMessageType.BlindTransfer : ControlMessageType.MaintainTransferring, fromMediaKeyInfoAgentCallLegId);
                        // A non-accepted reason becomes a failed request naming that reason.
                        if (response2.Reason != OriginateResponseReason.WorkflowRequestAccepted)
                        {
                            return this.RequestFailed(string.Concat("Transfer failed with reason ", response2.Reason.ToString()), response2.Reason.ToString());
                        }

                        break;

                    case ConversationActionType.Transfer:
                        var permissionId3 = "uuid://OPERATION/maytransfercontacts";
                        // Transfer has its own permission check, even for the conversation's
                        // owner.
                        if (!CheckAccess(permissionId3, new RuleParameters(true, false, false, false)))
                        {
                            return new ForbiddenResult(this.Request, ErrorReason.Security.ToString());
                        }
                        switch (value.TransferDestinationType)
                        {
                            case TransferDestinationType.Queue:
                                // A queue destination that is not a Guid does nothing and still
                                // returns 200. A Guid that is not a cached queue gives 400.
                                if (!Guid.TryParse(value.TransferDestination, out Guid transferDestination))
                                    break;

                                if (EntityCache.GetDevice<QueueBase>(q => q.ID.Equals(transferDestination)) == null)
                                {
                                    return BadRequest("The transfer destination is not a queue guid");
                                }

                                // The last argument is the scheme, host and port of this request's
                                // URI, which is not passed for external services.
                                await mConversationControl.Transfer(conversation, callerEmployee, transferDestination.ToString(), TransferDestinationType.Queue, conversation.MediaSpecificInfo, value.ConversationAction, Request.RequestUri.GetLeftPart(UriPartial.Authority));

                                break;

                            case TransferDestinationType.Employee:
                            case TransferDestinationType.QueueForExistingConversation:
                                // Employee and queue-for-existing-conversation destinations must
                                // be Guids; otherwise the request is a no-op with 200. The
                                // destination type is passed through unchanged.
                                if (!Guid.TryParse(value.TransferDestination, out Guid transferDestinationUser))
                                    break;

                                await mConversationControl.Transfer(conversation, callerEmployee, transferDestinationUser.ToString(), value.TransferDestinationType == TransferDestinationType.QueueForExistingConversation ? TransferDestinationType.QueueForExistingConversation : TransferDestinationType.Employee, conversation.MediaSpecificInfo, value.ConversationAction, Request.RequestUri.GetLeftPart(UriPartial.Authority));
                                break;

                            case TransferDestinationType.ExternalService:
                                // External-service destinations are passed as raw strings without
                                // Guid validation.
                                await mConversationControl.Transfer(conversation, callerEmployee, value.TransferDestination, TransferDestinationType.ExternalService, conversation.MediaSpecificInfo, value.ConversationAction, "");
                                break;

                            default:
                                // The error lists every destination type name except "Unknown",
                                // compared case-insensitively through ToUpper.
                                var list = Enum.GetNames(typeof(TransferDestinationType)).Where(item => !item.ToUpper().Equals("UNKNOWN")).ToArray();
                                var transferDestinationTypes = string.Join(", ", list);
                                return BadRequest("Unsupported TransferDestinationType action [" + value.TransferDestinationType + "]. 'transferDestinationType' must be one of the following values: " + transferDestinationTypes);
                        }

                        break;

                    case ConversationActionType.Cancel:

                        var transferringState = TransferringState.Undefined;
                        // Only the first tag is read, and only when its key is
                        // "transferringState". Enum.Parse is case-sensitive but also accepts
                        // numeric strings. An unknown name throws, is logged and leaves the state
                        // Undefined, so the cancel still goes ahead.
                        if (value.Tags != null)
                        {
                            var tag = value.Tags.FirstOrDefault();
                            if (tag.Key == "transferringState")
                            {
                                try
                                {
                                    Type type = typeof(TransferringState);
                                    tag = value.Tags.FirstOrDefault();
                                    transferringState = (TransferringState)Enum.Parse(type, tag.Value);
                                }
                                catch
                                {
                                    Logger.Log(this, Level.Exception, "Invalid TransferringState enum for cancel: {0}", value.Tags.FirstOrDefault().Value);
                                }
                            }
                        }

                        await mConversationControl.Cancel(conversation, callerEmployee, transferringState);

                        break;

                    case ConversationActionType.SwapHold:
                        await mConversationControl.SwapHold(conversation, callerEmployee);

                        break;

                    case ConversationActionType.DiscardDraft:

                        // Validation is skipped only for a draft found in the inbox whose
                        // failed-route reason is Unknown; every other discard is validated.
                        var skipValidation = inboxConversation != null &&
                                            inboxConversation.Folder == FolderNames.Draft.ToString() && inboxConversation.FailedRouteReason == FailedRouteReason.Unknown;
                        mConversationControl.DiscardDraft(conversationId, callerEmployee, skipValidation);

                        // The removal is published under the caller's agent of the media server
                        // type named here, or with a null agent id when the caller has none. It is
                        // published whether or not such an agent exists.
                        var agent = GetAgentsByEmployee(callerEmployee).FirstOrDefault(a => a.MediaServerType == NodeTypes.Dialogic_PureCloud_CIC);

                        string agentId = null;

                        if (agent != null)
                        {
                            agentId = agent.ID.ToString();
                        }

                        mStatistics.PublishConversationRemoved(agentId, new[] { conversationId }, callerEmployee.ToString());

                        break;

                    case ConversationActionType.ConsultationCall:
                        // A consultation call needs an employee Guid as destination; anything else
                        // is 400.
                        if (!Guid.TryParse(value.TransferDestination, out Guid employeeId))
                            return BadRequest("Unsupported transfer destination");

                        await mConversationControl.ConsultationCall(conversation, callerEmployee, employeeId, conversation.MediaSpecificInfo);

                        break;

                    case ConversationActionType.ForwardHistorical:
                        var forwardTemplateType = "";
                        // The forward template type comes from the last "emailForwardType" tag,
                        // defaulting to an empty string.
                        value.Tags?.ForEach(p =>
                        {
                            if (p.Key == "emailForwardType")
                            {
                                forwardTemplateType = p.Value;
                            }
                        });
                        // Forward creates a new conversation and returns its id. A blank id skips
                        // the polling and falls through to the log line.
                        var newConversationId = mConversationControl.Forward(conversationId, callerEmployee, forwardTemplateType);
                        if (!string.IsNullOrWhiteSpace(newConversationId))
                        {
                            // Polling happens when there was no inbox copy, or when that copy is a
                            // draft with a known failed-route reason. A draft with reason Unknown,
                            // or a non-draft, goes straight to the log line.
                            if (null == inboxConversation || (inboxConversation.Folder == FolderNames.Draft.ToString() && inboxConversation.FailedRouteReason != FailedRouteReason.Unknown))
                            {
                                var attemptsForward = 0;
                                // Polls the inbox for the new conversation, sleeping one second
                                // after each miss. Misses raise attemptsForward 1 through 6, and
                                // the loop stops when it reaches 6: at most six lookups and six
                                // seconds.
                                do
                                {
                                    inboxConversation = GetInboxConversationForUser(employee, newConversationId, false, false);
                                    if (null == inboxConversation)
                                    {
                                        attemptsForward += 1;
                                        System.Threading.Thread.Sleep(1000);
                                    }
                                } while (null == inboxConversation && attemptsForward <= 5);

                                // If the new conversation never shows up, the case ends quietly
                                // with 200 and nothing is published.
                                if (null == inboxConversation)
                                {
                                    break;
                                }
                                inboxConversation.TimeOfferedToAgent = DateTimeOffset.Now;
                                // The update is published with the caller id as its last argument
                                // only when the route used "me"; otherwise that argument is null.
                                mStatistics.PublishConversationUpdates(new[] { inboxConversation }, id == "me" ? Caller.Id : null);
                                break;
                            }
                        }

                        // Reached only when Forward returned no id or the inbox copy did not meet
                        // the condition above.
                        Logger.Log(this, Level.Exception, "Forwarding historical item {0}", conversationId);

                        break;

                    case ConversationActionType.JunkFailed:
                        mConversationControl.JunkFailedEmail(conversationId, callerEmployee);

                        break;

                    case ConversationActionType.Retry:
                        mConversationControl.Retry(conversationId, callerEmployee);

                        break;

                    case ConversationActionType.Reroute:
                        // The media type is read from the stored message properties. Only "Email"
                        // and "OpenMedia" are rerouted; any other value does nothing and returns
                        // 200.
                        var mediaType = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath).LoadProperty(PropertyName.MediaType);
                        if (mediaType.Equals("Email"))
                        {
                            foreach (var item in mConversationControl.RerouteEmail(conversationId, callerEmployee))
                            {
                                // Each returned pair is published as a removal, with the Value
                                // passed as the agent id and the Key as the conversation id.
                                mStatistics.PublishConversationRemoved(item.Value, new[] { item.Key }, id == "me" ? Caller.Id : null);
                            }
                        }
                        else if (mediaType.Equals("OpenMedia"))
                        {
                            mConversationControl.RerouteOpenMedia(conversationId, callerEmployee);
                        }

                        break;

                    case ConversationActionType.Like:
                        // Like, UndoLike, Reuse and Dislike pass only the id and an approximate
                        // creation date derived from the tags, not the acting employee.
                        mConversationControl.Like(conversationId, GetApproximateDateCreated(value.Tags));

                        break;

                    case ConversationActionType.UndoLike:
                        mConversationControl.UndoLike(conversationId, GetApproximateDateCreated(value.Tags));

                        break;

                    case ConversationActionType.Reuse:
                        mConversationControl.Reuse(conversationId, GetApproximateDateCreated(value.Tags));

                        break;

                    case ConversationActionType.Dislike:
                        mConversationControl.Dislike(conversationId, GetApproximateDateCreated(value.Tags));

                        break;

                    case ConversationActionType.Warn:
                        string warningReason = null;
                        // The last "warningReason" tag is used. If it is missing or empty, the
                        // warning is only logged and the request still returns 200.
                        value.Tags?.ForEach(p =>
                        {
                            if (p.Key == "warningReason")
                            {
                                warningReason = p.Value;
                            }
                        });
                        if (string.IsNullOrEmpty(warningReason))
                        {
                            Logger.Log(this, Level.Warning, "Warning cannot be added to Interaction Id {0}: warning reason not provided...", conversationId);
                            break;
                        }
                        mConversationControl.Warn(conversationId, callerEmployee, warningReason, GetApproximateDateCreated(value.Tags));

                        break;

                    case ConversationActionType.RemoveWarning:
                        mConversationControl.RemoveWarning(conversationId, GetApproximateDateCreated(value.Tags));

                        break;

                    case ConversationActionType.LinkToTemplate:
                        string templateId = null;
                        // The last "templateId" tag is used. If it is missing or empty, the link
                        // is only logged and the request still returns 200.
                        value.Tags?.ForEach(p =>
                        {
                            if (p.Key == "templateId")
                            {
                                templateId = p.Value;
                            }
                        });
                        if (string.IsNullOrEmpty(templateId))
                        {
                            Logger.Log(this, Level.Warning, "Interaction  Id {0} cannot be linked to template: template Id not provided...", conversationId);
                            break;
                        }
                        mConversationControl.LinkToTemplate(conversationId, templateId, GetApproximateDateCreated(value.Tags));

                        break;

                    case ConversationActionType.UnlinkTemplate:
                        mConversationControl.UnlinkTemplate(conversationId, GetApproximateDateCreated(value.Tags));

                        break;

                    case ConversationActionType.ChangeCase:
                        string mediaType2 = null;
                        string newCaseId = string.Empty;
                        bool waitTillChangeIsCommitted = false;
                        // The dates start as the current UTC time, which is what an absent tag
                        // leaves. A tag that fails DateTime.TryParse, which uses the current
                        // culture, overwrites the date with DateTime.MinValue instead. A boolean
                        // that fails to parse becomes false.
                        DateTime oldCaseCreatedOn = DateTime.UtcNow;
                        DateTime newCaseCreatedOn = DateTime.UtcNow;
                        DateTime interactionCreatedOn = DateTime.UtcNow;
                        value.Tags?.ForEach(p =>
                        {
                            switch (p.Key)
                            {
                                case "newCaseId":
                                    newCaseId = p.Value;
                                    break;
                                case "mediaType":
                                    mediaType2 = p.Value;
                                    break;
                                case "waitTillChangeIsCommitted":
                                    bool.TryParse(p.Value, out waitTillChangeIsCommitted);
                                    break;
                                case "oldCaseCreatedOn":
                                    DateTime.TryParse(p.Value, out oldCaseCreatedOn);
                                    break;
                                case "newCaseCreatedOn":
                                    DateTime.TryParse(p.Value, out newCaseCreatedOn);
                                    break;
                                case "interactionCreatedOn":
                                    DateTime.TryParse(p.Value, out interactionCreatedOn);
                                    break;
                            }
                        });
                        // A new case id and a media type are both required. Without either, the
                        // change is only logged and the request still returns 200.
                        if (string.IsNullOrEmpty(newCaseId))
                        {
                            Logger.Log(this, Level.Warning, "Case cannot be changed for interaction Id {0}: new case Id not provided...", conversationId);
                            break;
                        }
                        if (mediaType2 == null)
                        {
                            Logger.Log(this, Level.Warning, "Case cannot be changed to {0} for interaction Id {1}: media type not provided...", newCaseId, conversationId);
                            break;
                        }
                        // Only the exact string "Voice" picks the voice path; any other media type
                        // is passed to the multimedia update.
                        if (mediaType2 == "Voice")
                        {
                            UpdateCaseForVoiceInteraction(employee, conversationId, newCaseId, waitTillChangeIsCommitted, oldCaseCreatedOn, newCaseCreatedOn, interactionCreatedOn);
                            break;
                        }
                        UpdateCaseForMultimediaInteraction(employee, conversationId, newCaseId, waitTillChangeIsCommitted, mediaType2, oldCaseCreatedOn, newCaseCreatedOn, interactionCreatedOn);
                        break;

                    default:
                        // Unhandled actions get 400 listing every action name except "Unknown",
                        // compared case-insensitively.
                        var supportedActions = Enum.GetNames(typeof(ConversationActionType))
                                .Where(item => !item.ToUpper().Equals("UNKNOWN")).ToArray();
                        var validActions = string.Join(", ", supportedActions);
                        return BadRequest("Unsupported conversation action [" + value.ConversationAction + "]. 'conversationAction' must be with one of the following values: " + validActions);
                }

                return Ok();
            }
            catch (UnauthorizedAccessException e)
            {
                // Unauthorized access raised anywhere in the handler ends as 401.
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (DeviceNotFoundException e)
            {
                Logger.Log(this, e);
                // A device missing from the cache or configuration ends as 404.
                return NotFound();
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return new ValidationFailedResult(Request, e.Message);
            }
            catch (InvalidOperationException e)
            {
                // This also catches the enhanced-transfer voice check and the SingleOrDefault
                // failure on a duplicated dialAsIs parameter, both of which give 403 with the
                // exception message.
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                // Any other failure, such as a Guid or boolean format error, ends as 500 carrying
                // the exception.
                return InternalServerError(e);
            }
        }
    }
}
