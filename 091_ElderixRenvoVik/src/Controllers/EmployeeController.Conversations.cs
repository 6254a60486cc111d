/*
 * Serves the employee-scoped conversation endpoints of a Web API controller. It lists
 * conversations by merging realtime ACD conversations from the statistics service with inbox
 * drafts and failed items. It also applies a batch of conversation updates concurrently, fetches
 * one conversation with short polling and an inbox fallback, and relays chat or SMS editor text by
 * POSTing to a path on the same host. Each public action resolves the employee through
 * GetEmployeeForRequest and turns exceptions into HTTP results through its catch blocks. Private
 * helpers read a creation date from tags, rewrite an email message's subject, build a voice
 * command string for outbound calls, and pick one inbox item by ID.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using DirectoryEntryType = Elderix.DralelioConfig.Models.DirectoryEntryType;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData.Query;

using Magnum.Extensions;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;

using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Application.Data.RealTime.Commands.DataTransferObjects;

namespace Elderix.RenvoVik.Controllers
{
    public partial class EmployeeController : BaseConfigApiController
    {
        /// <summary>
        /// Search for or retrieve the current conversations for the specified user.
        /// </summary>
        /// <param name="id">The ID of the employee whose conversations to retrieve.</param>
        /// <param name="type">
        /// The type of the conversation(s) that will be searched. Valid values are 
        ///    'active'  returns only conversations with state == "Active"
        ///    'drafts'  returns Conversations with state == "Draft"
        ///    'failed'  returns Conversations with state == "Failed"
        ///     or NULL to return all types
        /// </param>
        /// <param name="refreshMonitors">Whether to restart the conversation monitors of the employee's agents first.</param>
        /// <response code="200">Success</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="403">Forbidden</response>
        /// <response code="404">Not Found</response>
        /// <response code="500">Error</response>
        [Route("{id}/conversations", Name = "GetConversationsById")]
        [ResponseType(typeof(ResourceCollection<ConversationModel>))]
        public IHttpActionResult GetConversationsById(string id, string type = "", bool refreshMonitors = false)
        {
            try
            {
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Debug, "Getting conversations for id: {0}", id);

                // The same options object is passed to both inbox lookups below. The
                // ODataException catch at the end turns any OData error from this request into 400
                // Bad Request with the exception message.
                ODataQueryOptions OData = GetODataQueryOptions<ConversationModel>(Request);

                // Failures reported as UnauthorizedAccessException or DeviceNotFoundException
                // become 401 and 404 in the catches below.
                var employee = GetEmployeeForRequest(id);

                // Check for special conditions where we need to refresh our monitors before returning realtime conversation statistics
                //
                if (Properties.Settings.Default.RefreshMonitorsEnabled & refreshMonitors)
                {
                    // Reached only when the setting and the query flag are both true; the single &
                    // evaluates both booleans but gives the same result as &&.
                    Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Debug, "Refreshing inbox monitors for employee {0}", employee.ID);

                    // Get employees agents and restart their conversation monitors
                    //
                    EntityCache.GetAgentsByEmployeeId(employee.ID).ToList()
                        .ForEach((agent) =>
                        {
                            // Forcibly restart the talk path monitor
                            //
                            mProviderManager.GetMonitorManager().RemoveAcdConversationMontior(agent.ID);
                            // Remove and Add run per agent, one agent after another, and all of
                            // them finish before the type is validated or any conversation list is
                            // built. An invalid type therefore still restarts the monitors first.
                            mProviderManager.GetMonitorManager().AddAcdConversationMontior(agent.ID);
                        });
                }

                // Each source starts as an empty list so that a type that was not requested adds
                // nothing to the union below.
                IEnumerable<ConversationModel> activeConversations = new List<ConversationModel>();
                IEnumerable<ConversationModel> draftConversations = new List<ConversationModel>();
                IEnumerable<ConversationModel> failedConversations = new List<ConversationModel>();

                // The check ignores case through ToLower, and null, empty or whitespace means all
                // three types. For example, "Drafts" is accepted, while "draft" fails every
                // comparison and is rejected.
                if (!String.IsNullOrWhiteSpace(type)
                    && !type.ToLower().Equals("active")
                    && !type.ToLower().Equals("drafts")
                    && !type.ToLower().Equals("failed"))
                {
                    // An unknown type is answered with 403 Forbidden carrying the message, not
                    // 400.
                    return new ForbiddenResult(Request, $"Type {type} is invalid");
                }

                if (String.IsNullOrWhiteSpace(type) || type.ToLower().Equals("active"))
                {
                    // Select is lazy, so ToModel runs for each conversation only when the merged
                    // collection is enumerated. It does not run here.
                    activeConversations = mStatistics.GetEmployeeAcdConversations(employee.ID).Select(c => c.ToModel(true, mEntityCache, mMessageIndexController, mVoiceIndexController, Properties.Settings.Default.ActiveVoiceCallMaxMonthsToLookbackOnPeek));
                }

                if (String.IsNullOrWhiteSpace(type) || type.ToLower().Equals("drafts"))
                {
                    // Drafts come from the inbox helper with the OData options of this request.
                    draftConversations = GetInboxConversationsForUser(employee, OData);
                }

                if (String.IsNullOrWhiteSpace(type) || type.ToLower().Equals("failed"))
                {
                    // The third argument true asks the inbox helper for the failed set instead of
                    // drafts.
                    failedConversations = GetInboxConversationsForUser(employee, OData, true);
                }

                // Union keeps the order active, drafts, failed and drops any item equal to an
                // earlier one under ConversationModel's equality.
                var callItems = activeConversations.Union(draftConversations).Union(failedConversations);

                // The selector runs as the collection is enumerated, and AddLinks is applied to
                // every item before it is returned.
                var result = this.ODataMyCollection(odata => callItems.Select(c =>
                {
                    // returnVale is the same reference as c, so AddLinks changes the model object
                    // itself rather than a copy.
                    var returnVale = c;
                    AddLinks(Request, employee.ID, returnVale);

                    return returnVale;
                }));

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
            catch (Microsoft.OData.ODataException ex)
            {
                Logger.Log(this, ex);
                // OData errors are reported as 400 with the OData message, so the client can see
                // which query option failed.
                return BadRequest(ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                // Every InvalidOperationException, including those from the calls above, is
                // reported as 403 Forbidden with its message.
                return new ForbiddenResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                // Any other exception is logged and returned as 500 with the exception.
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Perform several non-voice interaction lifecycle commands (for example, reply to an e-mail).
        /// </summary>
        /// <param name="id">The ID of the employee that will own to interaction.</param>
        /// <param name="values">The conversation actions to take.</param>
        /// <response code="200">Success</response>
        /// <response code="400">Bad Request</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="403">Forbidden</response>
        /// <response code="404">Not Found</response>
        /// <response code="422">Validation Failed</response>
        /// <response code="500">Error</response>
        [Route("{id}/conversations", Name = "PutConversationsById")]
        public async Task<IHttpActionResult> PutConversationsById(string id, [FromBody] IEnumerable<ConversationUpdateModel> values)
        {
            try
            {
                // The contact-creation step runs only when more than one update is sent, and it
                // inspects only the first item. A single Forward update therefore creates no
                // contact.
                if (values.Count() > 1)
                {
                    var conversationUpdList = values.First();
                    // All three conditions must hold: a Forward action, a directory-entry
                    // destination type, and a non-empty actual destination type.
                    if (conversationUpdList.ConversationAction == ConversationActionType.Forward && conversationUpdList.TransferDestinationType == TransferDestinationType.DirectoryEntry && conversationUpdList.ActualTransferDestinationType.IsNotEmpty())
                    {
                        // The actual destination type is a string compared with the enum name of
                        // Dummy, so the match is case-sensitive.
                        if (conversationUpdList.ActualTransferDestinationType.Equals(DirectoryEntryType.Dummy.ToString()) && conversationUpdList.MediaType.IsNotEmpty())
                        {
                            // Only the field that matches the media type receives the destination.
                            // The others stay empty, and voicemail is never assigned before it is
                            // passed as name.
                            string phone = string.Empty;
                            string sms = string.Empty;
                            string email = string.Empty;
                            string voicemail = string.Empty;

                            // Email and Chat both fill email, Sms fills mobilePhone, and Voice
                            // fills phone. Any other media type leaves all four empty. For
                            // example, MediaType "Sms" with destination "x" yields mobilePhone
                            // "x".
                            if (conversationUpdList.MediaType == MediaType.Email.ToString())
                            {
                                email = conversationUpdList.TransferDestination;
                            }
                            else if (conversationUpdList.MediaType == MediaType.Sms.ToString())
                            {
                                sms = conversationUpdList.TransferDestination;
                            }
                            else if (conversationUpdList.MediaType == MediaType.Chat.ToString())
                            {
                                email = conversationUpdList.TransferDestination;
                            }
                            else if (conversationUpdList.MediaType == MediaType.Voice.ToString())
                            {
                                phone = conversationUpdList.TransferDestination;
                            }

                            // The Enterprise device supplies the multi-tenant and LDAP flags
                            // passed to the helper.
                            var ent = EntityCache.GetDevice<Enterprise>();

                            // GetEmployeeForRequest is called here again only to read the
                            // employee's site reference.
                            var contactCreationHelper = new OmniChannelHelper(
                                    conversationId: conversationUpdList.Id,
                                    siteKey: GetEmployeeForRequest(id).SiteRefId,
                                    //email address
                                    email: email,
                                    //voice contact
                                    phone: phone,
                                    mobilePhone: sms,
                                    name: voicemail,
                                    search: mSearch,
                                    contactIndexController: mContactIndexController,
                                    isMultiTenant: ent.UseSiteBasedSecurity,
                                    disableLdapSearching: ent.DisableLdapSearching);

                            // This call is made before any update below is started.
                            contactCreationHelper.CreateElasticsearchContact();
                        }
                    }
                }

                // Each update is dispatched to PutConversationByConversationId with its own Id,
                // and all of them run concurrently. If any of them faults, reading t.Result in the
                // continuation throws an AggregateException. That exception matches none of the
                // specific catches, so it ends as 500.
                return await Task.WhenAll(values.Select(item => PutConversationByConversationId(id, item.Id, item))).ContinueWith(t =>
                {
                    // Only the first Forbidden result is examined. For example, results [Ok,
                    // Forbidden "Dnd"] return that Forbidden. Results [Forbidden "Other",
                    // Forbidden "Offline"] return Ok, because the later Offline result is never
                    // checked.
                    var notReady = t.Result.FirstOrDefault(tsk => tsk is ForbiddenResult);
                    if (notReady != null)
                    {
                        ForbiddenResult fr = (ForbiddenResult)notReady;
                        // The reason is compared with the Offline and Dnd enum names, ignoring
                        // case; a Forbidden with any other reason is dropped.
                        if (fr.Reason.Equals(ErrorReason.Offline.ToString(), StringComparison.InvariantCultureIgnoreCase) ||
                            fr.Reason.Equals(ErrorReason.Dnd.ToString(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            return notReady;
                        }
                    }
                    // Ok is returned whenever no Offline or Dnd rejection was found, even if other
                    // updates were refused.
                    return Ok();
                });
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
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                // Every InvalidOperationException, whether from the contact step or from the
                // updates, is reported as 403 with its message.
                return new ForbiddenResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                // Any other exception, including one raised while the updates ran, is logged and
                // returned as 500.
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Gets a specific conversation.
        /// </summary>
        /// <param name="id">The ID of the employee that owns the conversation.</param>
        /// <param name="conversationId">The ID of the conversation to retrieve.</param>
        /// <param name="waitTimeMs">The amount of time to wait between retries if no interaction exists immediately. For test purposes only.</param>
        /// <param name="waitTimeForCallDetailsMs">The amount of time to wait for call detail updates.</param>
        /// <response code="200">Success</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="403">Forbidden</response>
        /// <response code="404">Not Found</response>
        /// <response code="500">Error</response>
        [Route("{id}/conversations/{conversationId}", Name = "GetConversationByConversationId")]
        [ResponseType(typeof(ConversationModel))]
        public async Task<IHttpActionResult> GetConversationByConversationId(string id, string conversationId, [FromUri] int waitTimeMs = 2000, [FromUri] int waitTimeForCallDetailsMs = 0)
        {
            try
            {
                // Mock conversations are returned empty, for testing.
                if (conversationId.Equals("mock", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The ID "mock" in any case returns an empty model before the employee is
                    // resolved or any lookup is made.
                    ConversationModel mockConversation1 = new ConversationModel();
                    return Ok(mockConversation1);
                }

                var employee = GetEmployeeForRequest(id);

                // The loop condition retryCount++ < 2 passes once (1 < 2) and then fails (2 < 2),
                // so there are at most two reads. The delay of waitTimeMs / 2 follows every null
                // read, including the second. With the default of 2000, up to 2 × 1000 ms pass
                // before the inbox fallback. Integer division makes a waitTimeMs of 1 a zero
                // delay. A negative value makes Task.Delay throw ArgumentOutOfRangeException,
                // which is reported as 500.
                var retryCount = 1;
                AcdConversation conversation;
                do
                {
                    conversation = mStatistics.GetAcdConversation(conversationId, employee.ID);

                    if (conversation == null)
                    {
                        // Decrease the amount of time the client must wait by providing a polling capability
                        //
                        await Task.Delay(TimeSpan.FromMilliseconds(waitTimeMs / 2));
                    }
                }
                while (conversation == null && retryCount++ < 2);

                ConversationModel inboxItem = null;
                if (conversation == null)
                {
                    // The fallback uses the helper's defaults, so it searches the drafts set and
                    // not the failed set.
                    inboxItem = GetInboxConversationForUser(employee, conversationId);
                    if (inboxItem == null)
                    {
                        return NotFound();
                    }
                }

                // The second wait and re-read happen only for realtime conversations, and only
                // when waitTimeForCallDetailsMs is positive. If that re-read returns null, the
                // conversation has ended and Not Found is returned.
                if (inboxItem == null && waitTimeForCallDetailsMs > 0)
                {
                    // The re-read replaces the first snapshot, so the recording state and the
                    // model below come from the later read.
                    await Task.Delay(waitTimeForCallDetailsMs); // grab the interaction after a short wait so we can get updated call details
                    conversation = mStatistics.GetAcdConversation(conversationId, employee.ID);
                    if (conversation == null)
                    {
                        return NotFound();
                    }
                }

                if (conversation != null)
                {
                    // The recording flags are set on the conversation object before it is
                    // converted to the model below.
                    var recordingState = GetRecordingState(conversation, employee);
                    conversation.SupportsRecording = recordingState.SupportsRecording;
                    conversation.CanRecord = recordingState.CanRecord;
                    conversation.IsRecording = recordingState.IsRecording;
                }

                // A realtime conversation takes precedence, and the inbox item is used only when
                // no realtime one was found.
                var returnValue = (conversation == null) ? inboxItem : conversation.ToModel(true, mEntityCache, mMessageIndexController, mVoiceIndexController, Properties.Settings.Default.ActiveVoiceCallMaxMonthsToLookbackOnPeek);

                var agentIds = GetAgentIdsByEmployee(employee.ID);
                // A null AgentId is replaced by Guid.Empty, so an item without an agent passes
                // only if Guid.Empty is among the employee's agent IDs. A mismatch is answered
                // with 400, not 403.
                if (!agentIds.Contains(returnValue.AgentId ?? Guid.Empty))
                {
                    return BadRequest("The requested conversation does not match the employee");
                }

                // Both supplemental values are null when the dictionary is null, empty or lacks
                // the key. They are used only in the log line below.
                var timeOfferedToAgent = (returnValue.SupplementalDetails != null && returnValue.SupplementalDetails.Any() && returnValue.SupplementalDetails.ContainsKey("TimeOfferedToAgent"))
                    ? returnValue.SupplementalDetails["TimeOfferedToAgent"]
                    : null;

                var globalCallID = (returnValue.SupplementalDetails != null && returnValue.SupplementalDetails.Any() && returnValue.SupplementalDetails.ContainsKey("GlobalCallIDs"))
                    ? returnValue.SupplementalDetails["GlobalCallIDs"]
                    : null;

                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "fromName - {0} - Assigned to - {1} - Conversation State - {2} - WorkTimer duration - {3} - Conversation Id - {4} - Call Offered Time to Agent - {5}, globalCallID - {6}",
                    returnValue.FromName,
                    returnValue.AgentReporting,
                    returnValue.ConversationState,
                    returnValue.WorkTimer,
                    returnValue.ConversationId,
                    timeOfferedToAgent,
                    globalCallID);
                return Ok(returnValue);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                return new ForbiddenResult(Request, ex.Message);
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
        }

        /// <summary>
        /// Send text back to the editor for a chat or sms conversation. THE API call that goes to the editor
        /// has None for its audience, meaning that editor API calls cannot be initiated by a user. This API call
        /// will be called by the javascript update code every time the textarea changes on a chat/sms ticket.
        /// </summary>
        /// <param name="id">The ID of the employee that owns the conversation.</param>
        /// <param name="conversationId">The ID of the conversation </param>
        /// <param name="value">The message sent from the javascript that is forwarded to the editor to set the textarea contents </param>
        /// <response code="200">Success</response>
        /// <response code="400">Bad Request</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="403">Forbidden</response>
        /// <response code="404">Not Found</response>
        /// <response code="500">Error</response>
        [HttpPut]
        [Route("{id}/conversations/updateeditor/{conversationId}", Name = "UpdateChatOrSmsContentEditor")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> UpdateChatOrSmsContentEditor(string id, string conversationId, [FromBody] StringModel value)
        {
            try
            {
                var employee = GetEmployeeForRequest(id);

                // The culture is set before the ownership check, from the employee resolved by the
                // route ID.
                mConfiguration.SetCulture(employee);

                // The caller must be the employee, compared as the string form of the employee's
                // ID, unless the caller is the system.
                if (employee.ID.ToString() != Caller.Id && !Caller.IsSystem)
                {
                    Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warning, "Rejecting attempt to control someone else's conversation - Conversation ID: [{0}] - Matching user: [{1}] - Calling user: [{2}]",
                                                                                          conversationId, employee.ID, Caller.Id);
                    return Unauthorized();
                }

                // The InvalidOperationExceptions thrown from here down to the content checks all
                // become 403 Forbidden with their message.
                var conversation = mStatistics.GetAcdConversation(conversationId, employee.ID);
                if (conversation == null || conversation.ConversationState != jaltaRen.Application.Data.RealTime.Statistics.ConversationState.Active)
                    throw new InvalidOperationException("No active interaction found for UpdateChatOrSmsContentEditor");

                // Only conversations on the chat media server or the SMS gateway are accepted.
                if (conversation.MediaServerType != NodeTypes.MitaiChatMediaServer &&
                    conversation.MediaServerType != NodeTypes.MitaiSmsGateway)
                    throw new InvalidOperationException("Only chat or SMS are valid interactions for UpdateChatOrSmsContentEditor");

                if (value == null)
                    throw new InvalidOperationException("Content was null");

                // IsNullOrEmpty rejects only null and empty text, so whitespace-only content is
                // still forwarded.
                if (string.IsNullOrEmpty(value.String))
                    throw new InvalidOperationException("Content not specified");

                // A new HttpClient is created and disposed for each call.
                using (HttpClient httpClient = new HttpClient())
                {
                    httpClient.BaseAddress = new Uri(Request.RequestUri.GetLeftPart(UriPartial.Authority));
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    // The body is a JSON object with one property named "string" that holds the
                    // text.
                    var newMessage = Newtonsoft.Json.JsonConvert.SerializeObject(new Dictionary<string, string>() { { "string", value.String } });

                    using (var content = new StringContent(newMessage, Encoding.UTF8, "application/json"))
                    {
                        string apiUrl = $"ccmwa/api/v1/chat/sendcontenttoeditor/{conversationId}";

                        Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "Calling POST API on Ccmwa: [{0}]", apiUrl);

                        var response = await httpClient.PostAsync(apiUrl, content);
                        // Only exactly 200 counts as success; 204 or any other status, even in the
                        // 2xx range, goes to the else branch.
                        if (response.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "POST API call on ccmwa successful: [{0}]", apiUrl);

                            return Ok();
                        }
                        else
                        {
                            // This plain Exception is caught by the general catch below and
                            // returned as 500.
                            throw new Exception($"HTTP status code {response.StatusCode.ToString()} was returned when trying to send message to Ccmwa");
                        }
                    }
                }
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
        /// Tag keys are matched ignoring case, and tags with empty values are skipped. A later
        /// matching tag overwrites an earlier one, so the last match wins. Null tags or no match
        /// yield null. A conversationcreatedon value is parsed as a DateTimeOffset and converted to
        /// UTC, so a value with an offset is shifted to UTC. An unparsable value makes
        /// DateTimeOffset.Parse throw, and the method does not catch it.
        /// </summary>
        private DateTime? GetApproximateDateCreated(IEnumerable<KeyValuePair<string, string>> tags)
        {
            DateTime? approximateDateCreated = null;
            if (tags != null)
            {
                jaltaRen.Framework.Common.Collections.CollectionUtil.ForEach(tags, tag =>
                {
                    if (!string.IsNullOrEmpty(tag.Value))
                    {
                        switch (tag.Key.ToLower())
                        {
                            case "conversationcreatedon":
                                approximateDateCreated = DateTimeOffset.Parse(tag.Value).UtcDateTime;
                                break;
                            case "monthyearcreated":
                                approximateDateCreated = EmailUtilities.GetDateCreatedFromMonthYearString(tag.Value);
                                break;
                        }
                    }
                });
            }

            return approximateDateCreated;
        }

        /// <summary>
        /// Any failure while rewriting the subject is logged at Error and swallowed, so the caller
        /// is never told whether the update happened. The update is stamped with local time from
        /// DateTime.Now.
        /// </summary>
        private void UpdateEmailInteractionMsg(string interactionId, string subject)
        {
            try
            {
                // Update the rebex email file with the appropriate subject
                RebexEmail rebex = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
                MessageConversation msgConversation = new MessageConversation(interactionId, mMessageIndexController, mConfiguration.StoragePath);
                rebex.Update(msgConversation, subject, DateTime.Now);

            }
            catch (Exception ex)
            {
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, "Cannot update the subject of the msg file for interaction Id {0}: {1}", interactionId, ex.Message);
            }
        }
        /// <summary>
        /// The result is four pipe-separated fields: the command prefix, the media server's node
        /// ID, the agent's Dialable value, and the literal callidplaceholder. For example, node 7
        /// and dialable 1234 give "MitaiVoiceCommand|7|1234|callidplaceholder". A null or non-voice
        /// agent, or any exception while building the string, yields an empty string.
        /// </summary>
        private string CreateMediaSpecificInfoForOutboundCall(jaltaRen.Configuration.BusinessObjects.MediaEntities.IMediaEntity agent)
        {
            try
            {
                if (agent is null || agent.MediaServerType != NodeTypes.MitaiVoiceMediaServer)
                    return string.Empty;

                string callSpecificData =
                    $"MitaiVoiceCommand|{agent.GetMediaServer().NodeID}|{agent.Dialable}|callidplaceholder";
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Info,
                    "Using media specific info for outbound conversation: [{0}]", callSpecificData);

                return callSpecificData;
            }
            catch (Exception ex)
            {
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error,
                    "Error while construction media specific info {0}", ex);
            }

            return string.Empty;
        }

        /// <summary>
        /// The OData options are read from the current Request, so this method needs the request
        /// context of an executing action.
        /// </summary>
        private ConversationModel GetInboxConversationForUser(Employee employee, string conversationId, bool getFailed = false, bool isSupervisor = false)
        {
            // we cannot return only active or draft conversations since the api caller can choose to do so and it cannot be part of the url (just like paging, order by, etc)
            // we will have to assume they may be looking reference an active or draft conversation
            var OData = GetODataQueryOptions<ConversationModel>(Request);

            // The ID comparison is case-sensitive, and the first match wins. The method returns
            // null when the filtered inbox set contains no such conversation.
            return GetInboxConversationsForUser(employee, OData, getFailed, isSupervisor)
                .FirstOrDefault(c => c.ConversationId.Equals(conversationId));
        }
    }
}
