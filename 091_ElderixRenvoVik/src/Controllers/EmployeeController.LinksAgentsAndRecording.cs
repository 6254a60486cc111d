/*
 * Builds the hypermedia links and optional embedded resources for employee responses, and holds
 * the private helpers that employee actions use for conversation commands, agent and dialable
 * lookup, and call-recording state. AddLinks overloads attach route-based URLs to employee,
 * conversation, reason-code and account-code models. ExpandLinks reads the raw OData $expand text
 * and, for each matching name, calls the controller's own Get actions and embeds the items from
 * their OK results. Account and classification code commands resolve a single code through
 * ProcessEntityCommand before passing it to mConversationControl. Recording helpers combine the
 * entity cache, the conversation's flags and a live MIR recorder query into one MIRRecordingState.
 */
using Csla;
using MassTransit;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using Newtonsoft.Json;
using NSwag.Annotations;
using Polly;
using preFG = jaltaRen.Framework.Common;
using preFL = jaltaRen.Lookup;
using preFA = jaltaRen.Application.Data;
using preFC = jaltaRen.Configuration;
using preFCB = jaltaRen.Configuration.BusinessObjects;
using preFCN = jaltaRen.Configuration.BusinessObjects.Notifications;
using preFCR = jaltaRen.CallRecording;
using preFCSIP = jaltaRen.Configuration.BusinessObjects.SIP;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Results;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using System.Security.Claims;
using jaltaRen.Framework.Common.Collections;
using System.DirectoryServices.Linq;
namespace Elderix.RenvoVik.Controllers
{
    public partial class EmployeeController : BaseConfigApiController
    {
        /// <summary>
        /// Adds one link per related employee resource, each built from a named route with the
        /// employee id. The site link is the only optional one: it is added only when SiteRefId has
        /// a non-empty value.
        /// </summary>
        private static void AddLinks(HttpRequestMessage request, EmployeeModel model)
        {
            var selfUri = UrlRouteManager.GetUrl(request, "GetEmployeeById", new { id = model.Id.ToString() });
            model.AddLink("self", selfUri);

            // HasValueAndNotEmpty guards the .Value dereference on the next line, so an employee
            // without a site gets no "site" link at all.
            if (model.SiteRefId.HasValueAndNotEmpty())
            {
                var siteUri = UrlRouteManager.GetUrl(request, "GetSiteById", new { id = model.SiteRefId.Value.ToString() });
                model.AddLink("site", siteUri);
            }

            var selfUri2 = UrlRouteManager.GetUrl(request, "GetBusyReasonCodesById", new { id = model.Id.ToString() });
            model.AddLink("busyreasoncodes", selfUri2);

            var selfUri3 = UrlRouteManager.GetUrl(request, "GetAccountCodesById", new { id = model.Id.ToString() });
            model.AddLink("accountcodes", selfUri3);

            var selfUri4 = UrlRouteManager.GetUrl(request, "GetConversationsById", new { id = model.Id.ToString() });
            model.AddLink("conversations", selfUri4);

            // GetAgents takes no id route value, so the employee filter is added as a query string
            // instead. For an employee id of 1f0c…, the link becomes "<GetAgents
            // url>?$filter=employeeRefId eq 1f0c…", with the Guid written unquoted in its default
            // format.
            var selfUri5 = UrlRouteManager.GetUrl(request, "GetAgents", null);
            selfUri5 = $"{selfUri5}?$filter=employeeRefId eq {model.Id}"; // append OData $filter
            model.AddLink("agents", selfUri5);

            var selfUri6 = UrlRouteManager.GetUrl(request, "GetAgentGroupsByEmployeeId", new { id = model.Id.ToString() });
            model.AddLink("agentgroups", selfUri6);

            var selfUri7 = UrlRouteManager.GetUrl(request, "GetQueuesByEmployeeId", new { id = model.Id.ToString() });
            model.AddLink("queues", selfUri7);

            var selfUri8 = UrlRouteManager.GetUrl(request, "GetEmployeeStateById", new { id = model.Id.ToString() });
            model.AddLink("state", selfUri8);

            var selfUri9 = UrlRouteManager.GetUrl(request, "GetAgentGroupPresenceById", new { id = model.Id.ToString() });
            model.AddLink("agentgrouppresence", selfUri9);

            var selfUri10 = UrlRouteManager.GetUrl(request, "GetExtensionsByEmployeeId", new { id = model.Id.ToString() });
            model.AddLink("extensions", selfUri10);
        }

        /// <summary>
        /// A conversation's self link needs both ids, because the route nests the conversation
        /// under its employee.
        /// </summary>
        private static void AddLinks(HttpRequestMessage request, Guid employeeId, ConversationModel model)
        {
            var selfUri = UrlRouteManager.GetUrl(request, "GetConversationByConversationId", new { id = employeeId, conversationId = model.ConversationId });
            model.AddLink("self", selfUri);
        }

        private static void AddLinks(HttpRequestMessage request, ReasonCodeModel model)
        {
            var selfUri = UrlRouteManager.GetUrl(request, "GetReasonCodeById", new { id = model.Id.ToString() });
            model.AddLink("self", selfUri);
        }

        private static void AddLinks(HttpRequestMessage request, AccountCodeModel model)
        {
            var selfUri = UrlRouteManager.GetUrl(request, "GetAccountCodeById", new { id = model.Id.ToString() });
            model.AddLink("self", selfUri);
        }

        /// <summary>
        /// Each check below is a substring test on the raw $expand text, not a match on whole
        /// tokens. For example, "$expand=agentgroups" also satisfies the "agents" check, so both
        /// blocks run for that request. Nothing is embedded when options, SelectExpand or RawExpand
        /// is null.
        /// </summary>
        private void ExpandLinks(ODataQueryOptions options, EmployeeModel model)
        {
            if (options != null
                && options.SelectExpand != null && options.SelectExpand.RawExpand != null)
            {
                if (options.SelectExpand.RawExpand.Contains("site"))
                {
                    if (model.SiteRefId.HasValueAndNotEmpty())
                    {
                        // ToGuidOrDefault is safe to use here because the enclosing check has
                        // already ensured that SiteRefId holds a non-empty value.
                        var site = EntityCache.GetDevice<preFCB.Sites>(model.SiteRefId.ToGuidOrDefault());
                        model.AddEmbeddedResource("site", site.ToModel());
                    }
                }

                if (options.SelectExpand.RawExpand.Contains("busyreasoncodes"))
                {
                    // Reuses the public action on this controller so that the embedded data
                    // matches what the linked endpoint returns. CheckResult runs before the type
                    // test, and an embed happens only when the result is an OK ResourceCollection.
                    var result = this.GetBusyReasonCodesById(model.Id.ToString());

                    BaseApiController.CheckResult(result);

                    if (result is OkNegotiatedContentResult<ResourceCollection> okNegotiatedContentResultReasonCode
                        && okNegotiatedContentResultReasonCode != null)
                    {
                        var busyReasonCodes = okNegotiatedContentResultReasonCode.Content.GetItems<ReasonCodeModel>();

                        model.AddEmbeddedResource("busyreasoncodes", busyReasonCodes);
                    }
                }

                if (options.SelectExpand.RawExpand.Contains("accountcodes"))
                {
                    var result = this.GetAccountCodesById(model.Id.ToString());

                    BaseApiController.CheckResult(result);

                    if (result is OkNegotiatedContentResult<ResourceCollection> okNegotiatedContentResultAccountCode
                        && okNegotiatedContentResultAccountCode != null)
                    {
                        var accountCodes = okNegotiatedContentResultAccountCode.Content.GetItems<AccountCodeModel>();

                        model.AddEmbeddedResource("accountcodes", accountCodes);
                    }
                }

                if (options.SelectExpand.RawExpand.Contains("conversations"))
                {
                    // Passes an empty string and false as the extra arguments, so the embedded
                    // conversations come from the same call the action makes with those values.
                    var result = this.GetConversationsById(model.Id.ToString(), "", false);

                    BaseApiController.CheckResult(result);

                    if (result is OkNegotiatedContentResult<ResourceCollection> okNegotiatedContentResult
                        && okNegotiatedContentResult != null)
                    {
                        var conversations = okNegotiatedContentResult.Content.GetItems<ConversationModel>();

                        model.AddEmbeddedResource("conversations", conversations);
                    }
                }

                if (options.SelectExpand.RawExpand.Contains("agents"))
                {
                    // Agents are built directly rather than through an action. Each agent gets its
                    // own links from AgentController before it is embedded, and a null list skips
                    // the embed.
                    var agentModels = GetAgentModelsForEmployee(model.Id);
                    if (agentModels != null)
                    {
                        agentModels.ForEach(a => AgentController.AddLinks(Request, a));
                        model.AddEmbeddedResource("agents", agentModels);
                    }
                }

                if (options.SelectExpand.RawExpand.Contains("agentgroups"))
                {
                    var result = this.GetAgentGroupsByEmployeeId(model.Id.ToString());

                    BaseApiController.CheckResult(result);

                    if (result is OkNegotiatedContentResult<ResourceCollection> okNegotiatedContentResult
                        && okNegotiatedContentResult != null)
                    {
                        var agentgroups = okNegotiatedContentResult.Content.GetItems<AgentGroupModel>();

                        model.AddEmbeddedResource("agentgroups", agentgroups);
                    }
                }

                if (options.SelectExpand.RawExpand.Contains("queues"))
                {
                    var result = this.GetQueuesByEmployeeId(model.Id.ToString());

                    BaseApiController.CheckResult(result);

                    if (result is OkNegotiatedContentResult<ResourceCollection> okNegotiatedContentResult
                        && okNegotiatedContentResult != null)
                    {
                        var queues = okNegotiatedContentResult.Content.GetItems<QueueModel>();

                        model.AddEmbeddedResource("queues", queues);
                    }
                }

                if (options.SelectExpand.RawExpand.Contains("state"))
                {
                    // Unlike the other expansions, this result is not passed through CheckResult.
                    // It is embedded only when it is an OK result carrying an EmployeeStateModel.
                    var result = this.GetEmployeeStateById(model.Id.ToString());

                    if (result is OkNegotiatedContentResult<EmployeeStateModel> okNegotiatedContentResult
                        && okNegotiatedContentResult != null)
                    {
                        model.AddEmbeddedResource("state", okNegotiatedContentResult.Content);
                    }
                }

                if (options.SelectExpand.RawExpand.Contains("agentgrouppresence"))
                {
                    var result = this.GetAgentGroupPresenceById(model.Id.ToString());

                    BaseApiController.CheckResult(result);

                    if (result is OkNegotiatedContentResult<ResourceCollection> okNegotiatedContentResult
                        && okNegotiatedContentResult != null)
                    {
                        var agentGroupPresenceCollection = okNegotiatedContentResult.Content.GetItems<EmployeeAgentGroupModel>();

                        model.AddEmbeddedResource("agentgrouppresence", agentGroupPresenceCollection);
                    }
                }

                if (options.SelectExpand.RawExpand.Contains("extensions"))
                {
                    var result = this.GetExtensionsByEmployeeId(model.Id.ToString());

                    BaseApiController.CheckResult(result);

                    if (result is OkNegotiatedContentResult<ResourceCollection> okNegotiatedContentResult
                        && okNegotiatedContentResult != null)
                    {
                        var extensions = okNegotiatedContentResult.Content.GetItems<ExtensionModel>();

                        model.AddEmbeddedResource("extensions", extensions);
                    }
                }
            }
        }

        private IEnumerable<preFCB.MediaEntities.Agent> GetAgentsByEmployee(preFCB.Employee employee)
        {
            return GetAgentsByEmployee(employee.ID);
        }

        private IEnumerable<preFCB.MediaEntities.Agent> GetAgentsByEmployee(Guid employeeId)
        {
            return EntityCache.GetAgentsByEmployeeId(employeeId);
        }

        /// <summary>
        /// ToList materializes the ids at once, so later use does not enumerate the cache result
        /// again.
        /// </summary>
        private IEnumerable<Guid> GetAgentIdsByEmployee(Guid employeeId)
        {
            var agentCollection = GetAgentsByEmployee(employeeId);
            return agentCollection.Select(agent => agent.ID).ToList();
        }

        /// <summary>
        /// Delegates to the conversation control. A false result becomes a 400 with the fixed
        /// message "markProcessed failed", and success becomes an empty 200.
        /// </summary>
        private async Task<IHttpActionResult> MarkConversationProcessed(preFA.RealTime.Commands.DataTransferObjects.ConversationUpdateModel value, preFA.RealTime.Statistics.AcdConversation conversation, Guid callingEmployeeId)
        {
            var success = await mConversationControl.MarkConversationProcessed(conversation, callingEmployeeId);
            if (!success)
            {
                return BadRequest("markProcessed failed");
            }

            return Ok();
        }

        /// <summary>
        /// Returns null for a null or empty identifier. ProcessEntityCommand treats that null the
        /// same as an empty list, so an empty identifier produces "not found" rather than matching
        /// every code. Otherwise the result is every cached account code whose
        /// IsFuzzyIdentifierMatch accepts the identifier, so one identifier can match several
        /// codes.
        /// </summary>
        private IList<preFCB.AccountCode> FindMatchingAccountCodes(string identifier)
        {
            return string.IsNullOrEmpty(identifier)
                ? null
                : EntityCache.GetDevices<preFCB.AccountCode>(
                    code => code.IsFuzzyIdentifierMatch(identifier))
                    .ToList();
        }

        /// <summary>
        /// Reads conversation.MediaSpecificInfo without a null check, so this path requires a
        /// non-null conversation. Lookup and ambiguity errors come back as 400 responses from
        /// ProcessEntityCommand before the control is called.
        /// </summary>
        private async Task<IHttpActionResult> EnterAccountCode(preFA.RealTime.Commands.DataTransferObjects.ConversationUpdateModel value, preFA.RealTime.Statistics.AcdConversation conversation, Guid callingEmployeeId)
        {
            return await this.ProcessEntityCommand(value.AccountCodeId, FindMatchingAccountCodes, async accountCode =>
            {
                await mConversationControl.EnterAccountCode(conversation, accountCode, callingEmployeeId, conversation.MediaSpecificInfo);
                return this.Ok();
            });
        }

        /// <summary>
        /// Resolves an identifier to exactly one entity and then runs processEntity on it. The
        /// outcomes are: a null or empty lookup returns 400 "not found", more than one match
        /// returns 400 "identifier is ambiguous", and exactly one match runs processEntity.
        /// Messages use typeof(T), so they show the full type name, for example
        /// "jaltaRen.Configuration.BusinessObjects.AccountCode [X] not found".
        /// </summary>
        private async Task<IHttpActionResult> ProcessEntityCommand<T>(string identifier, Func<string, IList<T>> entityLookup, Func<T, Task<IHttpActionResult>> processEntity)
           where T : preFCB.IEntity
        {
            var entityCollection = entityLookup(identifier);

            if (entityCollection.IsNullOrEmpty())
            {
                return BadRequest($"{typeof(T)} [{identifier}] not found");
            }

            if (entityCollection.Count > 1)
            {
                return BadRequest($"{typeof(T)} [{identifier}] identifier is ambiguous");
            }


            // At this point Count is exactly 1, so First returns the single match.
            return await processEntity(entityCollection.First());
        }

        /// <summary>
        /// Uses the same account-code lookup as EnterAccountCode but adds a check that the code is
        /// classification-enabled. It also accepts a null conversation: it passes the separate
        /// conversationId string to the control and uses an empty media-specific info in that case.
        /// </summary>
        private async Task<IHttpActionResult> EnterClassificationCode(string conversationId, preFA.RealTime.Commands.DataTransferObjects.ConversationUpdateModel value, preFA.RealTime.Statistics.AcdConversation conversation, Guid callingEmployeeId)
        {
            return await ProcessEntityCommand(value.AccountCodeId, FindMatchingAccountCodes, async accountCode =>
            {
                // The check runs after the lookup, so an identifier that matches one
                // non-classification code returns this message rather than "not found".
                if (!accountCode.IsClassificationCodeEnabled)
                {
                    return BadRequest($"Requested ID [{value.AccountCodeId}] is not a classification code");
                }

                var mediaSpecificInfo = conversation == null ? String.Empty : conversation.MediaSpecificInfo;

                await mConversationControl.EnterClassificationCode(conversationId, accountCode, callingEmployeeId, mediaSpecificInfo);
                return Ok();

            });
        }

        /// <summary>
        /// Returns the first agent, in enumeration order, whose real-time state is neither
        /// LoggedOut nor Undefined. When nodeTypes is given, the agent's MediaServerType must also
        /// match it. Returns null when no agent qualifies, including when the sequence is empty.
        /// </summary>
        private preFCB.MediaEntities.Agent GetActiveVoiceAgent(IEnumerable<preFCB.MediaEntities.Agent> voiceAgents, preFL.NodeTypes nodeTypes = preFL.NodeTypes.Undefined)
        {
            foreach (var agent in voiceAgents)
            {
                var currentState = mStatistics.GetAgentState(agent.ID).CurrentState;

                if (currentState != preFA.RealTime.Statistics.CurrentState.LoggedOut
                    && currentState != preFA.RealTime.Statistics.CurrentState.Undefined)
                {
                    if (nodeTypes == preFL.NodeTypes.Undefined // any type should be okay
                        || agent.MediaServerType == nodeTypes) // specific type should also match
                    {
                        return agent; // found one!
                    }
                }
            }

            // None found :(
            return null;
        }

        /// <summary>
        /// Starts from the agent's Reporting value and replaces it with the ExtensionDialable seen
        /// in real-time state when that value is non-empty. If reading the state throws, the
        /// exception is logged and the Reporting value is returned.
        /// </summary>
        private string GetExtensionDialableForActiveAgent(preFCB.MediaEntities.Agent voiceAgent)
        {
            string dn = voiceAgent.Reporting;
            try
            {
                // for Traditional Agents, use the .Dialable string as observed via State Notifications
                var traditionalAgentState = mStatistics.GetAgentState(voiceAgent.ID);
                if (traditionalAgentState != null
                    && !string.IsNullOrEmpty(traditionalAgentState.ExtensionDialable))

                {
                    dn = traditionalAgentState.ExtensionDialable;
                    preFG.Logging.Logger.Log(this, preFG.Logging.Level.Trace, "{0} - DN [{1}] is a Traditional Agent with BaseDN: [{2}]",
                        this, voiceAgent.Dialable, dn);
                }
            }
            catch (Exception ex)
            {
                preFG.Logging.Logger.Log(ex);
            }

            return dn;
        }

        /// <summary>
        /// Resolves a device id to something dialable. Input that is not a Guid is returned
        /// unchanged. For a Guid, the cache is searched in a fixed order: agent, then queue, then
        /// extension, then employee. The first hit wins, and an unknown Guid falls back to the
        /// input string. Exceptions are logged, and the value reached so far is returned.
        /// </summary>
        private string GetDialableByDeviceID(string deviceID)
        {
            string dialable = deviceID;
            try
            {
                Guid agentID;
                if (Guid.TryParse(deviceID, out agentID))
                {
                    var dev = mEntityCache.GetDevice<preFCB.MediaEntities.Agent>(a => a.ID == agentID);
                    if (dev != null)
                    {
                        dialable = dev.Dialable;
                        // For an offboard voice agent, the employee's LineURI replaces the agent's
                        // Dialable. If that agent has no employee, the agent's own Dialable is
                        // kept.
                        if (dev.IsOffboardVoice)
                        {
                            var emp = dev.GetEmployee();
                            if (emp != null)
                            {
                                dialable = emp.LineURI;
                            }
                        }
                    }
                    else
                    {
                        var grp = mEntityCache.GetDevice<preFCB.MediaEntities.QueueBase>(q => q.ID == agentID);
                        if (grp != null)
                        {
                            dialable = grp.Dialable;
                        }
                        else
                        {
                            var ext = mEntityCache.GetDevice<preFCB.Extension>(e => e.ID == agentID);
                            if (ext != null)
                            {
                                dialable = ext.Dialable;
                            }
                            else
                            {
                                // An employee Guid resolves to its LineURI, the same value used
                                // for offboard agents.
                                var emp = mEntityCache.GetDevice<preFCB.Employee>(e => e.ID == agentID);
                                if (emp != null)
                                {
                                    dialable = emp.LineURI;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                preFG.Logging.Logger.Log(ex);
            }
            preFG.Logging.Logger.Log(this, preFG.Logging.Level.Debug, "{0} - GetDialableByDeviceID [{1}] - dialable: [{2}]", this, deviceID, dialable);
            return dialable;
        }

        /// <summary>
        /// Starts with all three flags false. It then fills CanRecord and IsRecording from the
        /// conversation, and keeps SupportsRecording only when IsRecordingSupported and the media
        /// server have connection info. For an active conversation, it replaces both flags with the
        /// live MIR state when that query succeeds. A null conversation returns all three flags
        /// false.
        /// </summary>
        private MIRRecordingState GetRecordingState(preFA.RealTime.Statistics.AcdConversation conversation, preFCB.Employee currentEmployee)
        {
            var response = new MIRRecordingState
            {
                SupportsRecording = false,
                CanRecord = false,
                IsRecording = false
            };

            if (conversation != null && conversation.SupportsRecording)
            {
                response.CanRecord = conversation.CanRecord;
                response.IsRecording = conversation.IsRecording;
            }

            // The short-circuit matters: IsRecordingSupported dereferences the conversation, so it
            // must not be called with null.
            response.SupportsRecording = conversation != null && IsRecordingSupported(conversation);

            if (response.SupportsRecording == true)
            {
                preFCB.MediaServerBase mediaServer = this.mEntityCache.GetDevice<preFCB.MediaServerBase>(conversation.MediaServerId);
                // When this returns early, CanRecord and IsRecording may still hold the
                // conversation's own values set above, while SupportsRecording is false.
                if (mediaServer == null || mediaServer.CallRecorderConnectionInfo == null)
                {
                    response.SupportsRecording = false;
                    return response;
                }

                // The device id depends on the server type, as described in GetMIRDeviceID. If
                // currentEmployee is null, the id is an empty string and is still sent to the
                // recorder.
                string mirDeviceId = GetMIRDeviceID(conversation, mediaServer, currentEmployee);

                var recorder = new preFCR.MIR.MIRRecorder(mediaServer.CallRecorderConnectionInfo, Properties.Settings.Default.MIRApiCallHttpTimeOutInSeconds);
                if (recorder != null)
                {
                    // Only active conversations query the recorder. Any other conversation state
                    // clears both flags in the else branch.
                    if (conversation.ConversationState == preFA.RealTime.Statistics.ConversationState.Active)
                    {
                        response.CanRecord = conversation.CanRecord;
                        response.IsRecording = conversation.IsRecording;
                        preFCR.MIR.LiveCall currentConversation = null;

                        try
                        {
                            // Failures from the recorder library are logged at Warn level and
                            // treated as "no live state". The flags then keep the conversation's
                            // own CanRecord and IsRecording values.
                            currentConversation = recorder.GetState(mirDeviceId);
                        }
                        catch (Exception e)
                        {
                            preFG.Logging.Logger.Log(preFG.Logging.Level.Warn, "GetRecordingState Exception thrown by CallRecording.MIR.dll. Conversation state unaffected. [{0}]", e.ToString());
                            currentConversation = null;
                        }

                        if (currentConversation != null)
                        {
                            // Maps the MIR state string to flags. INITIALIZED can record but is
                            // not recording. RECORDING can record and is recording. NO_CALL and
                            // ONHOLD clear both flags. Any other string leaves the conversation's
                            // values and only logs the details at Debug level.
                            switch (currentConversation.currentState)
                            {
                                case "INITIALIZED":
                                    response.CanRecord = true;
                                    response.IsRecording = false;
                                    break;
                                case "RECORDING":
                                    response.CanRecord = true;
                                    response.IsRecording = true;
                                    break;
                                case "NO_CALL":
                                    response.CanRecord = false;
                                    response.IsRecording = false;
                                    break;
                                case "ONHOLD":
                                    response.CanRecord = false;
                                    response.IsRecording = false;
                                    break;
                                default:
                                    preFG.Logging.Logger.Log(preFG.Logging.Level.Debug, "GetRecordingState Unhandled conversationState. conversation.AgentReporting = [{0}], conversation.ConversationState = [{1}], currentConversation.currentState = [{2}], currentConversation.errorCode = [{3}], currentConversation.errorMessage = [{4}], currentConversation.DraleLioState [{5}], currentConversation.hasCall = [{6}], currentConversation.hasRecording = [{7}]",
                                        mirDeviceId, conversation.ConversationState, currentConversation.currentState, currentConversation.errorCode, currentConversation.errorMessage, currentConversation.DraleLioState, currentConversation.hasCall, currentConversation.hasRecording);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        response.IsRecording = false;
                        response.CanRecord = false;
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Support needs two things. First, the conversation is on a CUCM_CM node, or its server is
        /// a SIP media server whose ServerType is CUCM, CUSE, UCM or UCMR. Second, when
        /// CallRecorderType is set, it must be the MIR recorder type by full name and must have
        /// connection info. When CallRecorderType is null, the platform check alone decides.
        /// </summary>
        private bool IsRecordingSupported(preFA.RealTime.Statistics.AcdConversation conversation)
        {
            bool response = false;

            preFCB.MediaServerBase mediaServer = this.mEntityCache.GetDevice<preFCB.MediaServerBase>(conversation.MediaServerId);
            if (mediaServer != null)
            {
                // The as-cast only runs for SIP media servers, so sipTrunk is null for every other
                // server type and the PBX type checks are skipped.
                var sipTrunk = mediaServer.MediaServerType == preFL.NodeTypes.SIPMediaServer ? mediaServer as preFCSIP.SIPMediaServer : null;

                if ((conversation.MediaServerType == preFL.NodeTypes.CUCM_CM) || (sipTrunk != null && (sipTrunk.ServerType == preFCSIP.PbxType.CUCM || sipTrunk.ServerType == preFCSIP.PbxType.CUSE || sipTrunk.ServerType == preFCSIP.PbxType.UCM || sipTrunk.ServerType == preFCSIP.PbxType.UCMR)))
                {
                    response = true;
                }

                if (mediaServer.CallRecorderType != null)
                {
                    // A recorder type other than MIR forces false here, even when the platform
                    // check passed.
                    if (response == true && mediaServer.CallRecorderType.FullName == "jaltaRen.CallRecording.MIR.MIRRecorder")
                    {
                        response = true;

                        if (mediaServer.CallRecorderConnectionInfo == null)
                        {
                            response = false;
                        }
                    }
                    else
                    {
                        response = false;
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// The MIR recorder is queried by the employee's LineURI on SIP media servers and by the
        /// conversation's AgentReporting on every other type. Any null argument yields an empty
        /// string.
        /// </summary>
        private string GetMIRDeviceID(preFA.RealTime.Statistics.AcdConversation conversation, preFCB.MediaServerBase mediaServer, preFCB.Employee employee)
        {
            if (conversation == null || mediaServer == null || employee == null)
            {
                return string.Empty;
            }

            if (mediaServer.MediaServerType == preFL.NodeTypes.SIPMediaServer)
            {
                return employee.LineURI;
            }

            return conversation.AgentReporting;
        }

        /// <summary>
        /// Maps an agent id string to its employee. It throws DeviceNotFoundException at each
        /// failed step: an empty id reports Guid.Empty, a missing agent reports the given id, and a
        /// missing employee reports the agent's EmployeeRefId.
        /// </summary>
        private preFCB.Employee GetEmployeeByAgentId(string agentId)
        {
            if (string.IsNullOrEmpty(agentId))
            {
                preFG.Logging.Logger.Log(this, preFG.Logging.Level.Warn, "GetEmployeeByAgentId() - agentId is empty");
                throw new DeviceNotFoundException(Guid.Empty.ToString());
            }

            // The match compares against Guid.ToString(), which uses the lowercase hyphenated
            // format. An id given in uppercase or wrapped in braces therefore finds no agent and
            // throws.
            var agent = EntityCache.GetDevice<preFCB.MediaEntities.Agent>(
                agnt => agnt.ID.ToString() == agentId);

            if (agent == null)
            {
                preFG.Logging.Logger.Log(this, preFG.Logging.Level.Warn, "GetEmployeeByAgentId - Employee not found with agent ID: [{0}]", agentId);
                throw new DeviceNotFoundException(agentId);
            }

            var employee = EntityCache.GetDevice<preFCB.Employee>(
                emp => emp.ID == agent.EmployeeRefId);

            if (employee == null)
            {
                preFG.Logging.Logger.Log(this, preFG.Logging.Level.Warn, "GetEmployeeByAgentId - Employee not found with ID: [{0}]", agent.EmployeeRefId);
                throw new DeviceNotFoundException(agent.EmployeeRefId.ToString());
            }

            return employee;
        }
    }
}
