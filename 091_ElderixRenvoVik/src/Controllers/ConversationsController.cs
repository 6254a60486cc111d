/*
 * Serves the conversations REST endpoints. It lists live queued, ACD and IVR conversations from
 * real-time statistics, finds one stored conversation through search, and writes message or voice
 * records into the message and voice index controllers. Writes map a ConversationModel onto a
 * VoiceRecord or MsgRecord through UpdateMediaRecordBase plus a media-specific helper. Their
 * forPost flag chooses between storing values as sent on create and storing HTML-stripped values
 * on update. Reads run the other way, turning search results or index property dictionaries back
 * into models. When site-based security is on, the two reading endpoints limit non-system callers
 * to conversations whose media server, queue or agent belongs to the caller's site.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using DirectoryEntryType = Elderix.DralelioConfig.Models.DirectoryEntryType;
namespace Elderix.RenvoVik.Controllers
{
    using Infrastructure;
    using Microsoft.OData;
    using Microsoft.OData.Edm;
    using Models;
    using MassTransit;
    using NSwag.Annotations;
    using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
    using jaltaRen.Application.Data.RealTime.Commands;
    using jaltaRen.Application.Data.RealTime.Statistics;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.Notifications;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.BaseServices;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.Utils;
    using jaltaRen.MCC.Server.Common;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
    using jaltaRen.MCC.Server.Common.Models;
    using jaltaRen.Server.Messaging;
    using jaltaRen.Storage.Common.Models;
    using Rebex.Mime.Headers;
    using Rebex.Net;
    using Services;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Web.Http;
    using System.Web.Http.Description;
    using System.Web.Http.Results;
    using Microsoft.AspNet.OData.Query;
    using MediaType = Elderix.DralelioConfig.Models.MediaType;
    using MediaFolder = Elderix.DralelioConfig.Models.MediaFolder;
    using ConversationState = Elderix.RenvoVik.Models.ConversationState;
    using ConversationType = Elderix.DralelioConfig.Models.ConversationType;

    [Authorize]
    [RoutePrefix("api/v1/conversations")]
    [OpenApiTag("Conversations", Description = "Provides access to conversations.")]
    public class ConversationsController : BaseApiController
    {
        /// <summary>
        /// The lazy pattern matches the shortest span from a '&lt;' to the next '&gt;', so
        /// replacing its matches with nothing drops tag-like text: "&lt;b&gt;Hi&lt;/b&gt; there"
        /// becomes "Hi there". It is static and compiled, and every stripHTML lambda in the class
        /// shares it.
        /// </summary>
        private static readonly Regex mHtmlRegex = new Regex("<.*?>", RegexOptions.Compiled);
        private readonly IStatistics mStatistics;
        private readonly IObservableEntityCache mEntityCache;
        private readonly IMessageIndexController mMessageIndexController;
        private readonly IVoiceIndexController mVoiceIndexController;
        private readonly ISearch mSearch;
        /// <summary>
        /// Read once per controller instance from the Enterprise device's UseSiteBasedSecurity
        /// flag. It switches on the per-site filtering in GetConversations and the forbidden check
        /// in GetConversationById.
        /// </summary>
        private readonly bool mIsMultiTenant;
        private readonly ICommandController mCommands;
        private readonly IServiceBus mServiceBus;

        /// <summary>
        /// Only stores the injected services, then decides multi-tenant mode from the entity cache.
        /// That read happens during construction, so a cache that cannot supply the Enterprise
        /// device stops the controller from being created at all.
        /// </summary>
        public ConversationsController(IStatistics statistics, IObservableEntityCache entityCache, ISearch search, IMessageIndexController messageIndexController, IVoiceIndexController voiceIndexController, ICommandController cmdController, IServiceBus serviceBus)
        {
            this.mStatistics = statistics;
            this.mEntityCache = entityCache;
            this.mSearch = search;
            this.mMessageIndexController = messageIndexController;
            this.mVoiceIndexController = voiceIndexController;
            this.mCommands = cmdController;
            this.mServiceBus = serviceBus;

            try
            {
                this.mIsMultiTenant = entityCache.GetDevice<Enterprise>().UseSiteBasedSecurity;
            }
            catch (Exception ex)
            {
                // The failure is logged at Alert level and rethrown rather than defaulting the
                // flag. Guessing false here would turn off the site filtering for every request.
                Logger.Log(this, Level.Alert, "Failed to determine if multi-tenant mode", ex);
                throw;
            }
        }

        [Route("", Name = nameof(GetConversations))]
        [ResponseType(typeof(ResourceCollection<ConversationModel>))]
        public async Task<IHttpActionResult> GetConversations()
        {
            try
            {                
                // The lambda builds the full live list, and ODataMyCollection turns it into the
                // response collection. The per-item Elasticsearch update below runs only over the
                // items that end up in result.Embedded.items.
                var result = ODataMyCollection(odata =>
                {
                    // Queued and ACD items are mapped with the index controllers and the peek
                    // look-back setting; the boolean differs between the two calls. IVR items use
                    // the parameterless mapping. Each model is then stamped with the
                    // ConversationType of the list it came from.
                    var queued = mStatistics.GetQueuedConversations().Select(item => { 
                        var model = item.ToModel(false, mEntityCache,
                            mMessageIndexController, mVoiceIndexController, Properties.Settings.Default.ActiveVoiceCallMaxMonthsToLookbackOnPeek);
                        model.Type = ConversationType.Queued;                        
                        return model;
                    });
                    var acd = mStatistics.GetAcdConversations().Select(item => {
                        var model = item.ToModel(true, mEntityCache,
                               mMessageIndexController, mVoiceIndexController, Properties.Settings.Default.ActiveVoiceCallMaxMonthsToLookbackOnPeek);
                        model.Type = ConversationType.Acd;
                        return model;
                    });
                    var ivr = mStatistics.GetIvrConversations().Select(item =>
                    {
                        var model = item.ToModel();
                        model.Type = ConversationType.Ivr;
                        return model;
                    });
                    // LINQ Union keeps the order queued, then ACD, then IVR, and drops any item
                    // that compares equal to one already yielded under the model's default
                    // equality.
                    var totalCollection = queued.Union(acd).Union(ivr);
                    // A non-system caller in multi-tenant mode keeps a conversation if any one of
                    // its media server, queue or agent is a cached device with the caller's
                    // SiteRefId. For example, a conversation whose queue is on the caller's site
                    // stays visible even when its agent is on another site.
                    if (this.mIsMultiTenant && !Caller.IsSystem)
                    {
                        return totalCollection.Where(c => mEntityCache.GetDevice<MediaServerBase>(ms => ms.ID == c.MediaServerId && ms.SiteRefId == Caller.SiteRefId) != null
                            || mEntityCache.GetDevice<QueueBase>(q => q.ID == c.QueueId && q.SiteRefId == Caller.SiteRefId) != null
                            || mEntityCache.GetDevice<Agent>(a => a.ID == c.AgentId && a.SiteRefId == Caller.SiteRefId) != null);
                    }

                    return totalCollection;
                });
                // Awaiting an already completed task, so the method keeps running synchronously.
                await Task.FromResult(0);

                // Elasticsearch-backed properties are filled only after paging and filtering, so
                // the index controllers are queried once per returned item rather than once per
                // live conversation.
                foreach (ConversationModel item in result.Embedded.items)
                {
                    item.UpdateElasticProperties(this.mMessageIndexController, this.mVoiceIndexController);
                }
                return Ok(result);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Looks the id up through search. It answers 404 when nothing matches, 403 when a
        /// non-system multi-tenant caller has no site link to the conversation, and 400 on OData
        /// errors.
        /// </summary>
        [Route("{id}", Name = nameof(GetConversationById))]
        [ResponseType(typeof(ConversationModel))]
        public async Task<IHttpActionResult> GetConversationById(string id)
        {
            try
            {
                // RunSearchAsync yields an empty ConversationModel unless exactly one hit comes
                // back, so an empty ConversationId is the not-found signal here.
                var result = await RunSearchAsync(id);

                if (string.IsNullOrEmpty(result.ConversationId))
                {
                    return NotFound();
                }

                var url = new StringBuilder();
                // The self link is rebuilt from the route using the id that was found, not the raw
                // request id. The request's query string is URL-decoded and appended unchanged.
                url.Append(UrlRouteManager.GetUrl(Request, nameof(GetConversationById), new { id = result.ConversationId }));

                if (this.Request.RequestUri.Query != string.Empty)
                {
                    url.Append(WebUtility.UrlDecode(this.Request.RequestUri.Query));
                }

                result.AddLink("self", url.ToString());

                // do fine-grained security checks in multi-tenant scenarios
                if (this.mIsMultiTenant && !Caller.IsSystem)
                {
                    // This is the inverse of the filter in GetConversations: access is refused
                    // only when all three lookups find nothing on the caller's site. The security
                    // check runs after the search, so a missing id gives 404 before any 403.
                    if (mEntityCache.GetDevice<MediaServerBase>(ms => ms.ID == result.MediaServerId && ms.SiteRefId == Caller.SiteRefId) == null
                        && mEntityCache.GetDevice<QueueBase>(q => q.ID == result.QueueId && q.SiteRefId == Caller.SiteRefId) == null
                        && mEntityCache.GetDevice<Agent>(a => a.ID == result.AgentId && a.SiteRefId == Caller.SiteRefId) == null)
                    {
                        return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                    }
                }

                return Ok(result);
            }
            catch (ODataException oEx)
            {
                Logger.Log(this, oEx);
                return BadRequest(oEx.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("{id}/voicepeek", Name = nameof(PeekVoiceConversationById))]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(bool))]
        [HttpGet]
        public async Task<IHttpActionResult> PeekVoiceConversationById(string id)
        {
            try
            {
                // The index peek runs on a thread-pool task. Any exception inside it is logged and
                // counted as false, so a failed peek answers 404 rather than 500.
                if (await Task<bool>.Factory.StartNew(() =>
                {
                    try
                    {
                        // Asks whether the voice record has a From value. The search may roll back
                        // through earlier periods, up to the configured number of months set by
                        // ActiveVoiceCallMaxMonthsToLookbackOnPeek. The value read through the out
                        // parameter is not used.
                        return mVoiceIndexController.Peek(id, VoicePropertyName.From, out string value, roll: true, maxTimesToRoll: Properties.Settings.Default.ActiveVoiceCallMaxMonthsToLookbackOnPeek);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                        return false;
                    }
                }))
                {
                    return Ok(true);
                }

                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Creates a stored conversation and answers 201 with a Location header. The model's
        /// MediaType decides between a voice record and a message record.
        /// </summary>
        [Route("", Name = nameof(PostConversation))]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(ConversationModel))]
        public async Task<IHttpActionResult> PostConversation([FromBody] ConversationModel conversationModel)
        {
            try
            {
                // A body that could not be bound arrives as null. It is rejected before any record
                // is built.
                if (conversationModel == null)
                {
                    return BadRequest("Invalid model format");
                }

                ConversationModel conversationModelReadFromElastic;
                if (conversationModel.MediaType == MediaType.Voice)
                {
                    // The record id is the model's ConversationId when one is given; otherwise it
                    // is a fresh code from TicketHelper.GetUniqueCode(6).
                    var voiceRecord = new VoiceRecord(GetIdFromConversation(conversationModel));

                    // UpdateMediaRecordBase must run first. In post mode it sets DateReceived from
                    // DateCreated, and UpdateVoiceRecord then falls back to UtcNow only when that
                    // value is null or MinValue.
                    UpdateMediaRecordBase(voiceRecord, conversationModel);
                    UpdateVoiceRecord(voiceRecord, conversationModel);

                    await mVoiceIndexController.InsertAsync(voiceRecord, true);

                    // The response model is mapped from the in-memory record that was just
                    // inserted. It is not read back from the index.
                    conversationModelReadFromElastic = voiceRecord.ToModel();

                    Logger.Log(Level.Trace, "ElasticUpdate - PostConversation inserted - ID: [{0}] - Folder: [{1}]", voiceRecord.Id, voiceRecord.Folder?.ToString() ?? string.Empty);
                }
                else
                {
                    var messageRecord = new MsgRecord(GetIdFromConversation(conversationModel));

                    UpdateMediaRecordBase(messageRecord, conversationModel);
                    UpdateMediaRecord(messageRecord, conversationModel);

                    await mMessageIndexController.InsertAsync(messageRecord, true);

                    conversationModelReadFromElastic = messageRecord.ToModel();
                }

                // GetConversationModelLocation returns an empty string if building the route URL
                // fails. In that case both the self link and the Created location are empty rather
                // than the request failing.
                var location = GetConversationModelLocation(conversationModelReadFromElastic.ConversationId);
                conversationModelReadFromElastic.AddLink("self", location);

                return Created(location, conversationModelReadFromElastic);
            }
            catch (BadRequestException bEx)
            {
                Logger.Log(this, bEx);
                return BadRequest(bEx.Message);
            }
            catch (ArgumentException aEx)
            {
                Logger.Log(this, aEx);
                return BadRequest(aEx.Message);
            }
            catch (ValidationException vEx)
            {
                Logger.Log(this, vEx);
                return new ValidationFailedResult(Request, vEx.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Overwrites a stored conversation identified by the route id, then answers with the
        /// record as read back from the index. With deleteContactsIfEmpty set, sending no contacts
        /// also clears the stored ones.
        /// </summary>
        [Route("{id}", Name = nameof(PutConversationById))]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(ConversationModel))]
        public async Task<IHttpActionResult> PutConversationById([FromBody] ConversationModel conversationModel, string id, [FromUri] bool deleteContactsIfEmpty = false)
        {
            try
            {
                if (conversationModel == null)
                {
                    return BadRequest("Invalid model format");
                }

                ConversationModel conversationModelReadFromElastic;

                if (conversationModel.MediaType == MediaType.Voice)
                {
                    // The record holds only the id. The update helpers run with forPost false, so
                    // text fields are HTML-stripped, and blank ones become null instead of being
                    // copied.
                    var voiceRecord = new VoiceRecord(id);

                    UpdateMediaRecordBase(voiceRecord, conversationModel, false);
                    UpdateVoiceRecord(voiceRecord, conversationModel, false);

                    await mVoiceIndexController.UpdateAsync(voiceRecord);

                    Logger.Log(Level.Trace, "ElasticUpdate - PutConversationById - ID: [{0}] - Folder: [{1}]", id, voiceRecord.Folder?.ToString() ?? string.Empty);

                    // These removals run after UpdateAsync and use the DateCreated set by
                    // UpdateMediaRecordBase to address the record. An empty Temporary value
                    // therefore deletes the stored Temporary property rather than leaving it as it
                    // was.
                    if (CollectionUtil.IsNullOrEmpty(voiceRecord.Temporary))
                    {
                        mVoiceIndexController.Remove(voiceRecord.Id, VoicePropertyName.Temporary, voiceRecord.DateCreated);                       
                    }

                    // Contacts are removed only when the caller asked for it and the record ended
                    // up with no contacts: the request's Contacts list was null or empty.
                    if (deleteContactsIfEmpty)
                    {
                        if ((voiceRecord.Contacts == null) || !voiceRecord.Contacts.Any())
                        {
                            mVoiceIndexController.RemoveContacts(voiceRecord.Id, voiceRecord.DateCreated);
                        }
                    }

                    // The reply comes from a fresh index read using the record's DateCreated. It
                    // does not come from the request body, so it reflects what the update actually
                    // stored.
                    conversationModelReadFromElastic = GetUpdatedVoiceConversationModelFromElasticsearch(id, voiceRecord.DateCreated);
                }
                else
                {
                    var messageRecord = new MsgRecord(id);

                    UpdateMediaRecordBase(messageRecord, conversationModel, false);
                    UpdateMediaRecord(messageRecord, conversationModel, false);

                    await mMessageIndexController.UpdateAsync(messageRecord);

                    // Same order as the voice branch, using message property names: update first,
                    // then clear Temporary and, if asked, empty contacts.
                    if (CollectionUtil.IsNullOrEmpty(messageRecord.Temporary))
                    {
                        mMessageIndexController.Remove(messageRecord.Id, PropertyName.Temporary, messageRecord.DateCreated);
                    }

                    if (deleteContactsIfEmpty)
                    {
                        if ((messageRecord.Contacts == null) || !messageRecord.Contacts.Any())
                        {
                            mMessageIndexController.RemoveContacts(messageRecord.Id, messageRecord.DateCreated);
                        }
                    }

                    conversationModelReadFromElastic = GetUpdatedMultimediaConversationModelFromElasticsearch(id, messageRecord.DateCreated);
                }
                var location = GetConversationModelLocation(id);
                conversationModelReadFromElastic.AddLink("self", location);

                return Ok(conversationModelReadFromElastic);
            }
            catch (BadRequestException bEx)
            {
                Logger.Log(this, bEx);
                return BadRequest(bEx.Message);
            }
            catch (TimeoutException tEx)
            {
                Logger.Log(this, tEx);
                return this.RequestTimeout(tEx.Message);
            }
            catch (ArgumentException aEx)
            {
                Logger.Log(this, aEx);
                return BadRequest();
            }
            catch (UnauthorizedAccessException uaEx)
            {
                Logger.Log(this, uaEx);
                return Unauthorized();
            }
            catch (MissingRecordException mEx)
            {
                Logger.Log(this, mEx);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Updates only the contacts, directory and, if asked, the Temporary field of a stored
        /// conversation. It answers with the request model after the stored entries have been
        /// merged into it, not with a re-read record.
        /// </summary>
        [Route("{id}/contacts", Name = nameof(PutConversationContactsById))]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(ConversationModel))]
        public async Task<IHttpActionResult> PutConversationContactsById([FromBody] ConversationModel conversationModel, string id, [FromUri] bool updateTemporaryField = false)
        {
            try
            {
                if (conversationModel == null)
                {
                    return BadRequest("Invalid model format");
                }

                if (conversationModel.MediaType == MediaType.Voice)
                {
                    var voiceRecord = new VoiceRecord(id);

                    // The merge and copy steps run only when the body carries contacts or
                    // directory entries. A body with neither leaves both untouched in the index.
                    if ((conversationModel.Contacts != null) || (conversationModel.Directory != null))
                    {
                        // Stored entries whose Id is missing from the request are appended to the
                        // request's lists before they are copied onto the record. Entries can
                        // therefore be added or replaced through this endpoint, but never removed.
                        UpdateConversationModelContacts(conversationModel, id, true);
                        UpdateConversationModelDirectory(conversationModel, id, true);
                        ApplyContactsAndDirectoryToRecord(voiceRecord, conversationModel);
                    }

                    // Temporary is copied only when the query flag is true. That includes a null
                    // value, which is then written along with everything else.
                    if (updateTemporaryField)
                    {
                        voiceRecord.Temporary = conversationModel.Temporary;
                    }

                    // Unlike PutConversationById, this calls UpdateAsync with true as the second
                    // argument and does not re-read the record afterwards.
                    await mVoiceIndexController.UpdateAsync(voiceRecord, true);

                    Logger.Log(Level.Trace, "ElasticUpdate - PutConversationContactsById - ID: [{0}] - Folder: [{1}]", id, voiceRecord.Folder?.ToString() ?? string.Empty);
                }
                else
                {
                    var messageRecord = new MsgRecord(id);

                    if ((conversationModel.Contacts != null) || (conversationModel.Directory != null))
                    {                        
                        UpdateConversationModelContacts(conversationModel, id, false);
                        UpdateConversationModelDirectory(conversationModel, id, false);
                        ApplyContactsAndDirectoryToRecord(messageRecord, conversationModel);
                    }

                    if (updateTemporaryField)
                    {
                        messageRecord.Temporary = conversationModel.Temporary;
                    }

                    await mMessageIndexController.UpdateAsync(messageRecord, true);
                }

                return Ok<ConversationModel>(conversationModel);
            }
            catch (TimeoutException tEx)
            {
                Logger.Log(this, tEx);
                return this.RequestTimeout(tEx.Message);
            }
            catch (ArgumentException aEx)
            {
                Logger.Log(this, aEx);
                return BadRequest();
            }
            catch (UnauthorizedAccessException uaEx)
            {
                Logger.Log(this, uaEx);
                return Unauthorized();
            }
            catch (MissingRecordException mEx)
            {
                Logger.Log(this, mEx);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Adds call-detail variables to a live conversation. It finds the conversation in the
        /// current live list, substitutes &lt;&lt;name&gt;&gt; tokens from its supplemental
        /// details, sends each variable as a conversation-detail command, and then asks the bus to
        /// refresh inboxes.
        /// </summary>
        [Route("{id}/addCallDetailsData", Name = nameof(AddCallDetailsData))]
        [ResponseType(typeof(CallDetailsDataModel))]
        public async Task<IHttpActionResult> AddCallDetailsData([FromBody] CallDetailsDataModel value, string id)
        {
            try
            {
                var refreshConvId = new List<string>();
                if (Logger.ShouldLog(Level.Trace))
                {                    
                    Logger.Log(this, Level.Trace, "Posted Call Details Data ConversationId:{0} Variables:{1}", id, value.ToString());
                }

                ConversationModel conversation = null;
                // The lookup reuses GetConversations, so the same multi-tenant filter applies. A
                // conversation the caller cannot see, or one that is no longer live, answers 404.
                var result = await GetConversations();

                if (result != null)
                {
                    // Matching works only when the listing came back as an OK result carrying a
                    // ResourceCollection; any other result answers 500. A null result skips
                    // everything and returns 200 with the input unchanged.
                    if (result is OkNegotiatedContentResult<ResourceCollection> contentResult)
                    {
                        conversation = contentResult.Content.GetItems<ConversationModel>().FirstOrDefault(c => c.ConversationId == id);
                        if (conversation == null)
                        {
                            return NotFound();
                        }
                        else
                        {
                            foreach (var item in value.Variables.ToList())
                            {
                                //Substitute variables
                                var varValue = item.Value;
                                if (conversation.SupplementalDetails != null)
                                {

                                    // Each pass replaces the first complete <<...>> token with the
                                    // value of the supplemental detail whose key matches,
                                    // case-insensitively, once << and >> are stripped. A token
                                    // with no match is removed. With SupplementalDetails
                                    // {"<<AccountNo>>": "42"}, "Acct <<AccountNo>> for
                                    // <<Missing>>" becomes "Acct 42 for ".
                                    while (varValue.Contains("<<") && varValue.IndexOf(">>", varValue.IndexOf("<<")) >= 0) //Substitution needed
                                    {
                                        var isMatched = false;
                                        // The substring runs from the first "<<" through the first
                                        // ">>" after it, plus 2 to include the closing marker.
                                        // string.Replace then swaps every occurrence of that exact
                                        // token, not just the first.
                                        var subVariable = varValue.Substring(varValue.IndexOf("<<"), varValue.IndexOf(">>", varValue.IndexOf("<<")) - varValue.IndexOf("<<") + 2);
                                        var targetVar = GetVariableNameWithoutVariableIdentifier(subVariable);
                                        // Match with supplementary
                                        foreach (KeyValuePair<string, string> supKeyValue in conversation.SupplementalDetails)
                                        {
                                            var supVar = GetVariableNameWithoutVariableIdentifier(supKeyValue.Key);
                                            if (targetVar.ToLower() == supVar.ToLower())
                                            {
                                                varValue = varValue.Replace(subVariable, supKeyValue.Value);
                                                if (Logger.ShouldLog(Level.Trace))
                                                {
                                                    Logger.Log(this, Level.Trace, "Match variable with supplementary, expression is {0}", varValue);
                                                }
                                                isMatched = true;
                                                break;
                                            }
                                        }
                                        if (!isMatched)
                                        {
                                            varValue = varValue.Replace(subVariable, string.Empty);
                                        }
                                    }
                                }

                                // Send conversation detail to Call Story
                                refreshConvId.Add(id);
                                if (Logger.ShouldLog(Level.Trace))
                                {
                                    Logger.Log(this, Level.Trace, "Sending Variable Data: MS:{0} Destination:{1} ConvId:{2}, VarName:{3} VarValue:{4}",
                                        conversation.MediaServerId, conversation.ToAddress, id, item.Key, varValue);
                                }
                                // The detail is sent with the local time, the conversation's media
                                // server and its ToAddress as the destination.
                                await mCommands.AddConversationDetails(System.DateTime.Now, conversation.MediaServerId, conversation.ToAddress,
                                        id, item.Key, varValue);

                                // If there is a GlobalCallId, add another conversation detail for that
                                if (conversation.SupplementalDetails != null && conversation.SupplementalDetails.ContainsKey("TicketId"))
                                {
                                    var globalCallId = conversation.SupplementalDetails["TicketId"];
                                    if (Logger.ShouldLog(Level.Trace))
                                    {
                                        Logger.Log(this, Level.Trace, "Sending Variable Data for GlobalCallId: MS:{0} Destination:{1} ConvId:{2}, VarName:{3} VarValue:{4}",
                                            conversation.MediaServerId, conversation.ToAddress, globalCallId, item.Key, varValue);
                                    }

                                    await mCommands.AddConversationDetails(System.DateTime.Now, conversation.MediaServerId, conversation.ToAddress,
                                        globalCallId, item.Key, varValue);
                                    refreshConvId.Add(globalCallId);
                                }
                            }

                            // Blocks the request thread for 250 ms between sending the details and
                            // publishing the refresh requests.
                            Thread.Sleep(250);

                            //publish message to refresh all employees with having the interaction that was published 
                            refreshConvId.ForEach(f =>
                            {
                                if (Logger.ShouldLog(Level.Trace))
                                {
                                    Logger.Log(this, Level.Trace, "Publishing a request to refresh employees for ConversationId inbox:{0} ", f);
                                }
                                mServiceBus.Publish(new RefreshEmployeeInbox(f));
                            });
                        }
                    }
                    else
                    {
                        return InternalServerError();
                    }
                }

                return Ok(value);
            }
            catch (ArgumentException aEx)
            {
                Logger.Log(this, aEx);
                return BadRequest(aEx.Message);
            }
            catch (ValidationException vEx)
            {
                Logger.Log(this, vEx);
                return new ValidationFailedResult(Request, vEx.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Merges contacts already stored on the conversation into the request's list by Id.
        /// Entries sent in the request win over stored ones with the same Id. For example, request
        /// [A] and stored [A, B] give [A from the request, B from the index].
        /// </summary>
        private void UpdateConversationModelContacts(ConversationModel conversationModel, string id, bool isVoice)
        { 
            if (conversationModel.Contacts != null)
            {
                var contactProps = new List<NestedContactPropertyName>()
                    { NestedContactPropertyName.Id, NestedContactPropertyName.Name, NestedContactPropertyName.Email,
                        NestedContactPropertyName.Phone, NestedContactPropertyName.MobilePhone, NestedContactPropertyName.Extension };
                // isVoice picks which index holds the record. Only the listed contact fields are
                // read, so merged contacts carry just those values.
                var existingNestedContacts = Util.GetNestedContactRecords(isVoice ?
                    mVoiceIndexController.Read(id, contactProps) :
                    mMessageIndexController.Read(id, contactProps));

                if (existingNestedContacts.Any())
                {
                    foreach (var readNestedContactRecord in existingNestedContacts)
                    {
                        var alreadyExists = conversationModel.Contacts.Any(c => c.Id == readNestedContactRecord.Id);
                        if (!alreadyExists)
                        {
                            conversationModel.Contacts.Add(readNestedContactRecord.ToModel());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like UpdateConversationModelContacts, but for directory entries, whose stored
        /// fields include Type instead of Extension. Nothing is read when the request has no
        /// directory list.
        /// </summary>
        private void UpdateConversationModelDirectory(ConversationModel conversationModel, string id, bool isVoice)
        {
            if (conversationModel.Directory != null)
            {
                var dirProps = new List<NestedDirectoryPropertyName>()
                    { NestedDirectoryPropertyName.Id, NestedDirectoryPropertyName.Name, NestedDirectoryPropertyName.Email,
                        NestedDirectoryPropertyName.Phone, NestedDirectoryPropertyName.MobilePhone, NestedDirectoryPropertyName.Type };
                var existingNestedDirectory = Util.GetNestedDirectoryRecords(isVoice ?
                    mVoiceIndexController.Read(id, dirProps) :
                    mMessageIndexController.Read(id, dirProps));

                if (existingNestedDirectory.Any())
                {
                    foreach (var readNestedDirectoryRecord in existingNestedDirectory)
                    {
                        var alreadyExists = conversationModel.Directory.Any(c => c.Id == readNestedDirectoryRecord.Id);
                        if (!alreadyExists)
                        {
                            conversationModel.Directory.Add(readNestedDirectoryRecord.ToModel());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the SiteRefId of the cached media server. An empty id, or an id with no cached
        /// server (which is also logged at Alert level), throws BadRequestException, so a post
        /// without a known MediaServerId answers 400.
        /// </summary>
        private Guid? GetSiteIdFromMediaServerId(Guid mediaServerId)
        {
            if (mediaServerId != Guid.Empty)
            {
                var server = mEntityCache.GetDevice<MediaServerBase>(mediaServerId);
                if (server == null)
                {
                    Logger.Log(Level.Alert, "A media server wasn't found for id {0} so no attempt will be made to find the site Id", mediaServerId);
                }
                else
                {
                    return server.SiteRefId;
                }
            }

            throw new BadRequestException("MediaServerId must be specified in the model so we can determine the SiteId (multi-tenant is enabled)");
        }

        /// <summary>
        /// An explicit Folder string wins. Otherwise MediaFolder is mapped if it is set, and only
        /// as a last resort ConversationState. For example, Folder null, MediaFolder null and state
        /// Ended give "Handled".
        /// </summary>
        private static string GetFolderFromConversation(ConversationModel conversationModel)
        {
            if (string.IsNullOrEmpty(conversationModel.Folder))
            {
                return conversationModel.MediaFolder.HasValue
                    ? GetFolderFromMediaFolder(conversationModel.MediaFolder.Value)
                    : GetFolderFromConversationState(conversationModel.ConversationState);
            }

            return conversationModel.Folder;
        }
        
        /// <summary>
        /// Several media folders share one folder name; for example, Inbound and SystemInbox both
        /// become SystemInbox. Any value not listed falls to All, so this path never yields an
        /// empty string.
        /// </summary>
        private static string GetFolderFromMediaFolder(MediaFolder mediaFolder)
        {
            switch (mediaFolder)
            {
                case MediaFolder.SystemInbox:
                case MediaFolder.Inbound:
                    return FolderNames.SystemInbox.ToString();
                case MediaFolder.Handled:
                case MediaFolder.Sent:
                    return FolderNames.Handled.ToString();
                case MediaFolder.Queued:
                    return FolderNames.Queued.ToString();
                case MediaFolder.Outbox:
                    return FolderNames.Outbox.ToString();
                case MediaFolder.FailedRoute:
                case MediaFolder.Failed:
                    return FolderNames.Failed.ToString();
                case MediaFolder.Inbox:
                    return FolderNames.Inbox.ToString();
                case MediaFolder.NoReply:
                    return FolderNames.NoReply.ToString();
                case MediaFolder.Junk:
                    return FolderNames.Junk.ToString();
                default:
                    return FolderNames.All.ToString();
            }
        }

        /// <summary>
        /// States not listed map to an empty string. UpdateMediaRecordBase treats that as no
        /// folder: a post fails with 400, while an update leaves Folder unset.
        /// </summary>
        private static string GetFolderFromConversationState(ConversationState conversationState)
        {
            switch (conversationState)
            {
                case ConversationState.Offered:
                case ConversationState.WaitingResponse:
                    return FolderNames.SystemInbox.ToString();
                case ConversationState.Ended:
                    return FolderNames.Handled.ToString();
                case ConversationState.Queued:
                    return FolderNames.Queued.ToString();
                case ConversationState.Draft:
                    return FolderNames.Draft.ToString();
                case ConversationState.InboxFailed:
                case ConversationState.InboxFailedReply:
                    return FolderNames.Failed.ToString();
                case ConversationState.Acd:
                case ConversationState.NonAcd:
                case ConversationState.WorkTimer:
                    return FolderNames.Inbox.ToString();
                case ConversationState.Abandoned:
                case ConversationState.ExitedQueue:
                    return FolderNames.NoReply.ToString();
                default:
                    return string.Empty;
            }
        }

        private static string GetIdFromConversation(ConversationModel conversationModel)
        {
            return !string.IsNullOrEmpty(conversationModel.ConversationId) ? conversationModel.ConversationId : TicketHelper.GetUniqueCode(6);
        }

        /// <summary>
        /// Copies the common model fields onto a message or voice record. forPost selects create
        /// behaviour, which takes the site from the media server, sets dates and the ticket, and
        /// stores values as sent, or update behaviour, which leaves the site alone and HTML-strips
        /// text. Callers run the media-specific helper afterwards.
        /// </summary>
        private void UpdateMediaRecordBase<TPropertyName>(MediaRecordBase<TPropertyName> mediaRecord, ConversationModel conversationModel, bool forPost = true) where TPropertyName : struct, IConvertible
        {
            if (forPost)
            {
                // The site key is looked up on every post, whatever the tenant mode, so a post
                // with no resolvable MediaServerId is rejected.
                mediaRecord.SiteKey = GetSiteIdFromMediaServerId(conversationModel.MediaServerId);
                // A missing TimeOfferedToSystem, or one whose date part equals
                // DateTimeOffset.MinValue's date, leaves DateCreated null. A real value is stored
                // as UTC: 10:00 at +02:00 becomes 08:00 UTC. DateModified and DateReceived copy
                // the result.
                mediaRecord.DateCreated = ((conversationModel.TimeOfferedToSystem == null) || (conversationModel.TimeOfferedToSystem.Value.Date == DateTimeOffset.MinValue.Date))
                    ? (DateTime?)null
                    : conversationModel.TimeOfferedToSystem.Value.UtcDateTime;
                mediaRecord.DateModified = mediaRecord.DateCreated;
                mediaRecord.Media = conversationModel.MediaType.ToString();
                // On create the ticket is the record's own id, so a generated id also serves as
                // the ticket.
                mediaRecord.Ticket = mediaRecord.Id;
                mediaRecord.DateReceived = mediaRecord.DateCreated;
            }
            else
            {
                // On update, TimeOfferedToSystem, converted to UTC, is used only when the record
                // has no DateCreated yet and the model carries a real offered time. Every other
                // case stores the current UTC time.
                mediaRecord.DateCreated = ((mediaRecord.DateCreated == null) || (mediaRecord.DateCreated == DateTime.MinValue))
                    && ((conversationModel.TimeOfferedToSystem != null) && (conversationModel.TimeOfferedToSystem.Value.Date != DateTimeOffset.MinValue.Date))
                        ? conversationModel.TimeOfferedToSystem.Value.UtcDateTime
                        : DateTime.UtcNow;

                if ((mediaRecord.DateModified == null) || (mediaRecord.DateModified == DateTime.MinValue))
                {
                    mediaRecord.DateModified = DateTime.UtcNow;
                }
            }

            var folder = GetFolderFromConversation(conversationModel);

            // An empty folder stops a post but not an update, and on update it leaves Folder
            // unset. FailedRouteReason is written only when the folder is Failed.
            if (folder == string.Empty)
            {
                if (forPost)
                {
                    throw new BadRequestException("Could not identify a valid folder in the model");
                }                
            }
            else
            {
                mediaRecord.Folder = folder;

                if (folder == FolderNames.Failed.ToString())
                {
                    mediaRecord.FailedRouteReason = conversationModel.FailedRouteReason.ToString();
                }
            }

            // A non-blank Case is preferred; otherwise a non-empty CaseId is used; if both are
            // absent, Case is left as it was.
            if (!string.IsNullOrWhiteSpace(conversationModel.Case))
            {
                mediaRecord.Case = conversationModel.Case;
            }
            else if (!string.IsNullOrEmpty(conversationModel.CaseId))
            {
                mediaRecord.Case = conversationModel.CaseId;
            }

            // Turns null or whitespace-only input into null, and otherwise removes tag-like spans
            // using mHtmlRegex. Only update mode uses it, so on create the same fields keep any
            // markup they were sent with.
            Func<string, string> stripHTML = value => !string.IsNullOrWhiteSpace(value) ? mHtmlRegex.Replace(value, string.Empty) : null;

            // On create an empty subject becomes null through GetSubject. On update a blank
            // subject becomes null through stripHTML.
            mediaRecord.Subject = forPost ? GetSubject(conversationModel) : stripHTML(conversationModel.Subject);
            mediaRecord.To = forPost ? conversationModel.ToAddress : stripHTML(conversationModel.ToAddress);
            mediaRecord.ToNames = forPost ? conversationModel.ToName : stripHTML(conversationModel.ToName);
            mediaRecord.From = forPost ? conversationModel.FromAddress : stripHTML(conversationModel.FromAddress);
            mediaRecord.FromName = forPost ? conversationModel.FromName : stripHTML(conversationModel.FromName);
            mediaRecord.LastQueueId = conversationModel.QueueId;
            mediaRecord.LastQueueReporting = forPost ? conversationModel.QueueReporting : stripHTML(conversationModel.QueueReporting);
            mediaRecord.LastQueueName = forPost ? conversationModel.QueueName : stripHTML(conversationModel.QueueName);
            mediaRecord.LastAgentId = conversationModel.AgentId;
            mediaRecord.LastAgentReporting = forPost ? conversationModel.AgentReporting : stripHTML(conversationModel.AgentReporting);
            mediaRecord.Temporary = forPost ? conversationModel.Temporary : stripHTML(conversationModel.Temporary);

            // ActionType.None leaves the stored action, handling state and action date alone. Any
            // other action is written as its enum name to both LastAgentAction and HandlingState.
            if (conversationModel.LastAgentAction != ActionType.None)
            {
                mediaRecord.LastAgentAction = conversationModel.LastAgentAction.ToString();
                mediaRecord.HandlingState = mediaRecord.LastAgentAction;

                if ((conversationModel.LastAgentActionDate != null) && (conversationModel.LastAgentActionDate.Value.Date != DateTimeOffset.MinValue.Date))
                {
                    mediaRecord.LastAgentActionDate = conversationModel.LastAgentActionDate.Value.UtcDateTime;
                }
            }

            // The response time lands in DateAnswered for Accept, Connected and Answered, and in
            // DateCompleted for Disconnected, Reassigned, Transferred and Completed. Any other
            // action ignores it. GetUpdatedVoiceConversationModelFromElasticsearch reads the two
            // dates back using the same grouping.
            if ((conversationModel.TimeOfLastAgentResponse != null) && (conversationModel.TimeOfLastAgentResponse.Value.Date != DateTimeOffset.MinValue.Date))
            {
                switch (conversationModel.LastAgentAction)
                {
                    case ActionType.Accept:
                    case ActionType.Connected:
                    case ActionType.Answered:
                        mediaRecord.DateAnswered = conversationModel.TimeOfLastAgentResponse.Value.UtcDateTime;
                        break;
                    case ActionType.Disconnected:
                    case ActionType.Reassigned:
                    case ActionType.Transferred:
                    case ActionType.Completed:
                        mediaRecord.DateCompleted = conversationModel.TimeOfLastAgentResponse.Value.UtcDateTime;
                        break;
                }
            }
            
            // The employee comes from the agent in the cache. With no agent id, or an agent that
            // cannot be found, the handling employee fields stay unset.
            var employee = GetEmployeeFromAgentId(conversationModel.AgentId);

            if (employee != null)
            {
                mediaRecord.HandlingEmployeeId = employee.ID;
                mediaRecord.LastEmployeeName = forPost ? employee.Name : stripHTML(employee.Name);
            }

            // A non-null contact list replaces the record's contacts as a whole. Null leaves them
            // as they were.
            if (conversationModel.Contacts != null)
            {
                mediaRecord.Contacts = conversationModel.Contacts.Select(c => new NestedContactRecord(c.Id, c.Name, c.Email, c.Phone, c.MobilePhone, c.Extension)).ToList();
            }

            // Supplemental keys are stored without their << and >> markers, and a later key that
            // strips to the same name overwrites the earlier value. For example, "<<Acct>>"=1 then
            // "Acct"=2 stores Acct=2.
            if (conversationModel.SupplementalDetails != null)
            {
                foreach (var kvp in conversationModel.SupplementalDetails)
                {
                    if (mediaRecord.Variables == null)
                    {
                        mediaRecord.Variables = new Dictionary<ImplicitlyLowerCasedKey, object>();
                    }

                    var strippedKey = GetVariableNameWithoutVariableIdentifier(kvp.Key);

                    if (!mediaRecord.Variables.ContainsKey(strippedKey))
                    {
                        mediaRecord.Variables.Add(strippedKey, kvp.Value);
                    }
                    else
                    {
                        mediaRecord.Variables[strippedKey] = kvp.Value;
                    }
                }
            }
        }
        /// <summary>
        /// An empty subject becomes null, so an empty string is never stored on create.
        /// </summary>
        private static string GetSubject(ConversationModel conversationModel)
        {
            return string.IsNullOrEmpty(conversationModel.Subject) ? null : conversationModel.Subject;
        }
        private Employee GetEmployeeFromAgentId(Guid? agentId)
        {
            if ((agentId == null) || (agentId == Guid.Empty))
            {
                return null;
            }

            var agent = mEntityCache.GetDevice<Agent>(agentId.Value);

            if (agent == null)
            {
                Logger.Log(Level.Alert, "An agent wasn't found for id {0} so no attempt will be made to find the employee", agentId);
                return null;
            }

            return agent.GetEmployee();
        }

        /// <summary>
        /// Removes every "&lt;&lt;" and "&gt;&gt;" wherever it occurs, not only at the ends:
        /// "&lt;&lt;Acct&gt;&gt;" gives "Acct" and "a&lt;&lt;b" gives "ab". A null name throws.
        /// </summary>
        private static string GetVariableNameWithoutVariableIdentifier(string variableName)
        {
            return variableName.Replace("<<", string.Empty).Replace(">>", string.Empty);
        }

        /// <summary>
        /// Each name becomes an attachment record with an empty second value and 0. The Where
        /// clause is evaluated lazily during the foreach, so each candidate is checked against the
        /// ones already added, and repeats, as judged by the record's equality, are skipped.
        /// </summary>
        private static List<NestedAttachmentRecord> GetAttachments(IEnumerable<string> attachmentNames)
        {
            var result = new List<NestedAttachmentRecord>();

            // ReSharper disable once StringLiteralTypo
            foreach (var attachment in attachmentNames.Select(attachmentName => new NestedAttachmentRecord(attachmentName, "", 0)).Where(attachment => !result.Contains(attachment)))
            {
                result.Add(attachment);
            }

            return result;
        }

        /// <summary>
        /// Sets the recording URL, stripped on update. DateReceived falls back to the current UTC
        /// time when it is still null or MinValue, which on create happens when the model had no
        /// usable TimeOfferedToSystem.
        /// </summary>
        private static void UpdateVoiceRecord(VoiceRecord voiceRecord, ConversationModel conversationModel, bool forPost = true)
        {
            Func<string, string> stripHTML = value => !string.IsNullOrWhiteSpace(value) ? mHtmlRegex.Replace(value, string.Empty) : null;

            voiceRecord.CallRecording = forPost ? conversationModel.CallRecordingUrl : stripHTML(conversationModel.CallRecordingUrl);

            if ((voiceRecord.DateReceived == null) || (voiceRecord.DateReceived == DateTime.MinValue))
            {
                voiceRecord.DateReceived = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Message-only fields. The body is stored as sent on create; on update a blank body
        /// becomes null, but HTML is not stripped from it. Cc and Bcc are parsed only when they are
        /// non-blank, and attachments are set only when the list is non-null.
        /// </summary>
        private static void UpdateMediaRecord(MsgRecord msgRecord, ConversationModel conversationModel, bool forPost = true)
        {
            Func<string, string> stripHTML = value => !string.IsNullOrWhiteSpace(value) ? mHtmlRegex.Replace(value, string.Empty) : null;

            msgRecord.Body = forPost
                ? conversationModel.Body
                : (string.IsNullOrWhiteSpace(conversationModel.Body) ? null : conversationModel.Body);

            if (!string.IsNullOrWhiteSpace(conversationModel.Cc))
            {
                GetRecipientNamesAndAddresses(conversationModel.Cc, out var ccNames, out var ccAddresses);
                msgRecord.CcNames = forPost ? ccNames : stripHTML(ccNames);
                msgRecord.CcAddresses = forPost ? ccAddresses : stripHTML(ccAddresses);
            }

            if (!string.IsNullOrWhiteSpace(conversationModel.Bcc))
            {
                GetRecipientNamesAndAddresses(conversationModel.Bcc, out var bccNames, out var bccAddresses);
                msgRecord.BccNames = forPost ? bccNames : stripHTML(bccNames);
                msgRecord.BccAddresses = forPost ? bccAddresses : stripHTML(bccAddresses);
            }

            msgRecord.SmtpId = conversationModel.OriginSmtpRefId;

            if (conversationModel.Attachments != null)
            {
                msgRecord.Attachments = GetAttachments(conversationModel.Attachments);
            }

            msgRecord.OriginalMessageIdForwardingFrom = forPost ? conversationModel.OriginalMessageIdForwardingFrom : stripHTML(conversationModel.OriginalMessageIdForwardingFrom);
        }

        private static void GetRecipientNamesAndAddresses(string recipients, out string names, out string addresses)
        {
            var sbNames = new StringBuilder();
            var sbAddresses = new StringBuilder();

            // semicolon-delimited list
            foreach (var recipient in recipients.Split(';'))
            {
                if (string.IsNullOrWhiteSpace(recipient))
                {
                    continue;
                }

                var name = string.Empty;
                var address = string.Empty;

                // matches `Name <name@address.com>`
                var match = Regex.Match(recipient, @"(\w+\s*\w+)\s*<\s*(\w.+@\w+\.\w+)>", RegexOptions.IgnoreCase);

                if (match.Success)
                {
                    name = match.Groups[1].Value;
                    address = match.Groups[2].Value.TrimEnd();
                }
                else
                {
                    // matches `name@address.com`
                    match = Regex.Match(recipient, @"(\w.+@\w+\.\w+)", RegexOptions.IgnoreCase);

                    if (match.Success)
                    {
                        address = match.Groups[1].Value.TrimEnd();
                    }
                    else
                    {
                        // The entry is kept untrimmed, leading spaces included, and its address
                        // slot stays empty.
                        name = recipient; // couldn't find an address - assume it's just a name
                    }
                }

                sbNames.Append(name);
                sbNames.Append(";");
                sbAddresses.Append(address);
                sbAddresses.Append(";");
            }

            StringUtil.RemoveLast(sbNames);
            StringUtil.RemoveLast(sbAddresses);

            names = sbNames.ToString();
            addresses = sbAddresses.ToString();
        }

        /// <summary>
        /// Builds the GetConversationById URL for the id. A failure is logged and yields an empty
        /// string instead of throwing.
        /// </summary>
        private string GetConversationModelLocation(string id)
        {
            var locationBuilder = new StringBuilder();

            try
            {
                locationBuilder.Append(UrlRouteManager.GetUrl(this.Request, nameof(GetConversationById), new { id }));
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return locationBuilder.ToString();
        }

        /// <summary>
        /// The message conversation as stored after an update (the multimedia sibling of the voice read below): the
        /// message record read back from its roll and mapped as message records are; an empty model when none is found.
        /// </summary>
        private ConversationModel GetUpdatedMultimediaConversationModelFromElasticsearch(string id, DateTime? dateCreated = null)
        {
            try
            {
                var messageRecord = mMessageIndexController.Read(id, dateCreated);
                if (messageRecord != null)
                {
                    return messageRecord.ToModel();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            // Also reached when the read throws; the exception is logged and swallowed.
            return new ConversationModel();
        }

        /// <summary>
        /// Rebuilds a voice conversation from individual index properties. Any exception, including
        /// a malformed Guid string, is logged and the partly filled model is returned, so callers
        /// never see an error from here.
        /// </summary>
        private ConversationModel GetUpdatedVoiceConversationModelFromElasticsearch(string id, DateTime? dateCreated = null)
        {
            var conversation = new ConversationModel();

            try
            {
                var voicePropertyList = new List<VoicePropertyName>() {
                    VoicePropertyName.DateReceived, VoicePropertyName.Subject, VoicePropertyName.Case, VoicePropertyName.Media,
                    VoicePropertyName.From, VoicePropertyName.FromName, VoicePropertyName.To, VoicePropertyName.ToNames,
                    VoicePropertyName.Folder, VoicePropertyName.FailedRouteReason, VoicePropertyName.LastAgentAction, VoicePropertyName.ActionType,
                    VoicePropertyName.LastQueueId, VoicePropertyName.LastQueueReporting, VoicePropertyName.LastQueueName, VoicePropertyName.LastAgentId,
                    VoicePropertyName.LastAgentReporting, VoicePropertyName.LastAgentActionDate, VoicePropertyName.DateAnswered, VoicePropertyName.DateCompleted,
                    VoicePropertyName.CallRecording, VoicePropertyName.Temporary };
                var conversationImageDictionary = mVoiceIndexController.Read(id, voicePropertyList, dateCreated);
                DateTime? dateReceived = null;

                // DateReceived is parsed using the current culture and converted to UTC for the
                // later reads. If it is missing or unparsable, the dateCreated argument is used
                // instead.
                if (!string.IsNullOrEmpty(conversationImageDictionary[VoicePropertyName.DateReceived])
                    && DateTime.TryParse(conversationImageDictionary[VoicePropertyName.DateReceived], CultureInfo.CurrentCulture, DateTimeStyles.None, out var dateTime))
                {
                    dateReceived = dateTime.ToUniversalTime();
                    conversation.TimeOfferedToSystem = dateTime.ToDateTimeOffset();
                }

                if (dateReceived == null)
                {
                    dateReceived = dateCreated;
                }

                conversation.Subject = conversationImageDictionary[VoicePropertyName.Subject];
                conversation.Case = conversationImageDictionary[VoicePropertyName.Case];
                conversation.CaseId = conversation.Case;
                conversation.MediaType = MediaType.Voice;
                conversation.FromAddress = conversationImageDictionary[VoicePropertyName.From];
                conversation.FromName = conversationImageDictionary[VoicePropertyName.FromName];
                conversation.ToAddress = conversationImageDictionary[VoicePropertyName.To];
                conversation.ToName = conversationImageDictionary[VoicePropertyName.ToNames];
                conversation.Folder = conversationImageDictionary[VoicePropertyName.Folder];

                if (conversationImageDictionary[VoicePropertyName.Folder] == FolderNames.Failed.ToString())
                {
                    conversation.FailedRouteReason = Enum.TryParse(conversationImageDictionary[VoicePropertyName.FailedRouteReason], true, out FailedRouteReason failedRouteReason)
                        ? failedRouteReason
                        : FailedRouteReason.None;
                }

                if (!string.IsNullOrEmpty(conversationImageDictionary[VoicePropertyName.LastAgentAction])
                    || !string.IsNullOrEmpty(conversationImageDictionary[VoicePropertyName.ActionType]))
                {
                    // The LastAgentAction property is tried first, then ActionType, both
                    // case-insensitively; if neither parses, the result is None.
                    conversation.LastAgentAction = Enum.TryParse(conversationImageDictionary[VoicePropertyName.LastAgentAction], true, out ActionType actionType)
                        ? actionType : Enum.TryParse(conversationImageDictionary[VoicePropertyName.ActionType], true, out actionType) ? actionType : ActionType.None;

                    // TimeOfLastAgentResponse comes from DateAnswered for answer-type actions and
                    // from DateCompleted for completion-type actions. Other actions leave it
                    // unset.
                    if (!string.IsNullOrEmpty(conversationImageDictionary[VoicePropertyName.DateAnswered])
                        && DateTime.TryParse(conversationImageDictionary[VoicePropertyName.DateAnswered], CultureInfo.CurrentCulture, DateTimeStyles.None, out var dateAnsweredValue))
                    {
                        if (conversation.LastAgentAction == ActionType.Answered
                            || conversation.LastAgentAction == ActionType.Accept
                            || conversation.LastAgentAction == ActionType.Connected)
                        {
                            conversation.TimeOfLastAgentResponse = dateAnsweredValue.ToDateTimeOffset();
                        }
                    }

                    if (!string.IsNullOrEmpty(conversationImageDictionary[VoicePropertyName.DateCompleted])
                        && DateTime.TryParse(conversationImageDictionary[VoicePropertyName.DateCompleted], CultureInfo.CurrentCulture, DateTimeStyles.None, out var dateCompletedValue))
                    {
                        if (conversation.LastAgentAction == ActionType.Completed
                            || conversation.LastAgentAction == ActionType.Reassigned
                            || conversation.LastAgentAction == ActionType.Disconnected
                            || conversation.LastAgentAction == ActionType.Transferred)
                        {
                            conversation.TimeOfLastAgentResponse = dateCompletedValue.ToDateTimeOffset();
                        }
                    }
                }

                if (!string.IsNullOrEmpty(conversationImageDictionary[VoicePropertyName.LastQueueId]))
                {
                    // new Guid throws on a value that is not a Guid. The outer catch then ends the
                    // mapping with the fields set so far.
                    conversation.QueueId = new Guid(conversationImageDictionary[VoicePropertyName.LastQueueId]);
                }

                conversation.QueueReporting = conversationImageDictionary[VoicePropertyName.LastQueueReporting];
                conversation.QueueName = conversationImageDictionary[VoicePropertyName.LastQueueName];

                if (!string.IsNullOrEmpty(conversationImageDictionary[VoicePropertyName.LastAgentId]))
                {
                    conversation.AgentId = new Guid(conversationImageDictionary[VoicePropertyName.LastAgentId]);

                    var agent = mEntityCache.GetDevice<Agent>(conversation.AgentId.Value);

                    if (agent == null)
                    {
                        Logger.Log(Level.Warning, "An agent wasn't found for id {0} so no attempt will be made to set the conversation agent name", conversation.AgentId.Value);
                    }
                    else
                    {
                        conversation.AgentFirstName = agent.FirstName;
                        conversation.AgentLastName = agent.LastName;
                        conversation.AgentName = agent.Name;
                    }
                }

                conversation.AgentReporting = conversationImageDictionary[VoicePropertyName.LastAgentReporting];                

                if (!string.IsNullOrEmpty(conversationImageDictionary[VoicePropertyName.LastAgentActionDate])
                    && DateTime.TryParse(conversationImageDictionary[VoicePropertyName.LastAgentActionDate], CultureInfo.CurrentCulture, DateTimeStyles.None, out var lastActionDate))
                {
                    conversation.LastAgentActionDate = lastActionDate == DateTime.MinValue ? (DateTimeOffset?)null : lastActionDate.ToDateTimeOffset();
                }

                conversation.CallRecordingUrl = conversationImageDictionary[VoicePropertyName.CallRecording];

                // Variables, contacts and directory entries are read with dateReceived, not with
                // the caller's dateCreated, unless dateReceived fell back to it.
                var supplementalDetailsDictionary = mVoiceIndexController.ReadVariables(id, dateReceived);

                if (supplementalDetailsDictionary != null)
                {
                    conversation.SupplementalDetails = supplementalDetailsDictionary.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.ToString());
                }

                var contactProps = new List<NestedContactPropertyName>()
                    { NestedContactPropertyName.Id, NestedContactPropertyName.Name, NestedContactPropertyName.Email,
                        NestedContactPropertyName.Phone, NestedContactPropertyName.MobilePhone, NestedContactPropertyName.Extension };
                var nestedContactRecords = Util.GetNestedContactRecords(this.mVoiceIndexController.Read(id, contactProps, dateReceived));
                conversation.Contacts = nestedContactRecords.Select(c => c.ToModel()).ToList();

                var directoryProps = new List<NestedDirectoryPropertyName>()
                    { NestedDirectoryPropertyName.Id, NestedDirectoryPropertyName.Name, NestedDirectoryPropertyName.Email,
                        NestedDirectoryPropertyName.Phone, NestedDirectoryPropertyName.MobilePhone, NestedDirectoryPropertyName.Type };
                var nestedDirectoryRecords = Util.GetNestedDirectoryRecords(this.mVoiceIndexController.Read(id, directoryProps, dateReceived));
                conversation.Directory = nestedDirectoryRecords.Select(c => c.ToModel()).ToList();
                if (!string.IsNullOrEmpty(conversationImageDictionary[VoicePropertyName.Temporary]))
                {
                    conversation.Temporary = conversationImageDictionary[VoicePropertyName.Temporary];
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return conversation;
        }

        /// <summary>
        /// Turns each "!fwdslash!" back into "/" and searches for exactly one hit on that id:
        /// "a!fwdslash!b" queries "id:a/b". Zero hits, or more than one, yield an empty model.
        /// </summary>
        private Task<ConversationModel> RunSearchAsync(string id)
        {
            // ReSharper disable once StringLiteralTypo
            id = id.Replace("!fwdslash!", "/");

            return RunSearchAsync(string.Format("id:{0}", id), Guid.Empty, 0, 1, 0)
                .ContinueWith(task => task.Result.Count == 1 ? task.Result.ToList()[0] : new ConversationModel());
        }

        /// <summary>
        /// Searches both messages and voice calls for the query and maps every hit except the
        /// search's placeholder row, whose subject is MoreItemsString.
        /// </summary>
        private Task<List<ConversationModel>> RunSearchAsync(string searchClause, Guid siteKey, int skip, int top, int timeoutInMilliseconds)
        {
            return mSearch.SearchQueryAsync(searchClause, siteKey, skip, top, SearchType.MessagesAndVoiceCalls, false, timeoutInMilliseconds, null, null)
                .ContinueWith(task =>
                {
                    // A faulted search is logged at Alert level and its base exception is rethrown
                    // inside the continuation. The returned task then faults with that exception,
                    // and awaiting callers see it.
                    if (task.Exception != null)
                    {
                        Logger.Log(this, Level.Alert, "An error was encountered when searching for conversations in the system... {0}", task.Exception);
                        throw task.Exception.GetBaseException();
                    }

                    var results = task.Result as IList<SearchResultsItem> ?? task.Result.ToList();

                    return results.Where(r =>
                        r.Subject != SearchResultsItem.MoreItemsString).Select(item =>
                            GetConversationModelFromSearchResultItem(item)).ToList();
                });
        }

        private ConversationModel GetConversationModelFromSearchResultItem(SearchResultsItem searchResultsItem)
        {
            List<CallVariable> variables = new List<CallVariable>();

            // Do not set the variable list up until it's needed
            Func<string, string> getVariableDisplayName = ((rawName) => 
            {
                if (string.IsNullOrWhiteSpace(rawName))
                {
                    return string.Empty;
                }

                // Cache variables locally in this case, but normally we just access the cache directly
                if (variables == null || !variables.Any())
                {
                    variables = mEntityCache.GetDevices<CallVariable>().ToList();
                }

                if (!rawName.StartsWith("<<"))
                {
                    rawName = "<<" + rawName;
                }

                if (!rawName.EndsWith(">>"))
                {
                    rawName = rawName + ">>";
                }

                // Look up the friendly display name for the variable name
                var match = variables.FirstOrDefault(v => v.Name.ToLowerInvariant() == rawName.ToLowerInvariant());
                if (match != null)
                {
                    return match.ScreenPopDisplayName;
                }

                return string.Empty;
            });

            // Search contacts are always typed ElasticContact and directory entries ADUser. Empty
            // or missing collections become empty lists and dictionaries, not null.
            var model = new ConversationModel
            {
                ConversationId = searchResultsItem.Id,
                TimeOfferedToSystem = searchResultsItem.DateCreatedUtc.ToDateTimeOffset(),
                Subject = searchResultsItem.Subject,
                Case = searchResultsItem.CaseId,
                CaseId = searchResultsItem.CaseId,
                MediaType = GetMediaType(searchResultsItem.Media),
                FromAddress = Util.GetAddressesFromMailAddressCollection(searchResultsItem.From),
                FromName = Util.GetNamesFromMailAddressCollection(searchResultsItem.From),
                ToAddress = Util.GetAddressesFromMailAddressCollection(searchResultsItem.To),
                ToName = Util.GetNamesFromMailAddressCollection(searchResultsItem.To),
                Folder = searchResultsItem.Folder,
                FailedRouteReason = searchResultsItem.FailedRouteReason,
                SupplementalDetails = searchResultsItem.Variables == null || searchResultsItem.Variables.Count == 0
                    ? new Dictionary<string, string>()
                    : searchResultsItem.Variables.ToDictionary(k => k.Key, k => k.Value.ToString()),
                SupplementalDetailsDisplayName = searchResultsItem.Variables == null || (!searchResultsItem.Variables.Any())
                    ? new Dictionary<string, string>()
                    : searchResultsItem.Variables.ToDictionary(x => x.Key, x => getVariableDisplayName(x.Key)),
                Contacts = searchResultsItem.Contacts == null || searchResultsItem.Contacts.Count == 0
                    ? new List<DirectoryEntryModel>()
                    : searchResultsItem.Contacts.Select(contact => new DirectoryEntryModel
                    {
                        Id = contact.Id,
                        Name = contact.Name,
                        Phone = contact.Phone,
                        MobilePhone = contact.MobilePhone,
                        Email = contact.Email,
                        Extension = contact.Extension,
                        Type = DirectoryEntryType.ElasticContact
                    }).ToList(),
                Directory = searchResultsItem.Directory == null || searchResultsItem.Directory.Count == 0
                    ? new List<DirectoryEntryModel>()
                    : searchResultsItem.Directory.Select(directoryEntry => new DirectoryEntryModel
                    {
                        Id = directoryEntry.Id,
                        Name = directoryEntry.Name,
                        Phone = directoryEntry.Phone,
                        MobilePhone = directoryEntry.MobilePhone,
                        Email = directoryEntry.Email,
                        Type = DirectoryEntryType.ADUser
                    }).ToList(),
                Temporary = searchResultsItem.Temporary
            };

            // MinValue marks an absent date in search results, so the agent offer time and last
            // action date are set only when they hold a real value.
            if (searchResultsItem.DateReceived != DateTime.MinValue)
            {
                model.TimeOfferedToAgent = searchResultsItem.DateReceived.ToDateTimeOffset();
            }

            // The queue fields are copied only when a queue id is present. The agent names come
            // from the cache and are skipped with a warning if the agent is not found.
            if (searchResultsItem.LastQueueId != Guid.Empty)
            {
                model.QueueId = searchResultsItem.LastQueueId;
                model.QueueReporting = searchResultsItem.LastQueueReporting;
                model.QueueName = searchResultsItem.LastQueueName;
            }

            if (searchResultsItem.LastAgentId != Guid.Empty)
            {
                model.AgentId = searchResultsItem.LastAgentId;

                var agent = mEntityCache.GetDevice<Agent>(searchResultsItem.LastAgentId);

                if (agent == null)
                {
                    Logger.Log(Level.Warning, "An agent wasn't found for id {0} so no attempt will be made to set the conversation agent name", searchResultsItem.LastAgentId);
                }
                else
                {
                    model.AgentFirstName = agent.FirstName;
                    model.AgentLastName = agent.LastName;
                    model.AgentName = agent.Name;
                }

                model.AgentReporting = searchResultsItem.LastAgentReporting;
            }
                        
            if (searchResultsItem.LastAgentActionDate != DateTime.MinValue)
            {
                model.LastAgentActionDate = searchResultsItem.LastAgentActionDate == DateTime.MinValue
                    ? (DateTimeOffset?)null : searchResultsItem.LastAgentActionDate.ToDateTimeOffset();
            }
            if (!string.IsNullOrEmpty(searchResultsItem.CallRecording))
            {
                model.CallRecordingUrl = searchResultsItem.CallRecording;
            }
            return model;
        }

        /// <summary>
        /// Maps the storage media type to the API one. Chat, Email, Sms and OpenMedia map directly,
        /// and every other value, Voice included, becomes Voice.
        /// </summary>
        private static MediaType GetMediaType(jaltaRen.Storage.Common.Models.MediaType mediaType)
        {
            switch (mediaType)
            {
                case jaltaRen.Storage.Common.Models.MediaType.Chat:
                    return MediaType.Chat;
                case jaltaRen.Storage.Common.Models.MediaType.Email:
                    return MediaType.Email;
                case jaltaRen.Storage.Common.Models.MediaType.Sms:
                    return MediaType.Sms;
                case jaltaRen.Storage.Common.Models.MediaType.OpenMedia:
                    return MediaType.OpenMedia;
                default:
                    return MediaType.Voice;
            }
        }

        /// <summary>
        /// Replaces the record's contacts and directory with the model's lists when they are
        /// non-null. Directory Type is stored as its enum name.
        /// </summary>
        private static void ApplyContactsAndDirectoryToRecord<TPropertyName>(MediaRecordBase<TPropertyName> record, ConversationModel conversationModel) where TPropertyName : struct, IConvertible
        {
            if (conversationModel.Contacts != null)
            {
                record.Contacts = conversationModel.Contacts.Select(c => new NestedContactRecord(c.Id, c.Name, c.Email, c.Phone, c.MobilePhone, c.Extension)).ToList();
            }
            if (conversationModel.Directory != null)
            {
                record.Directory = conversationModel.Directory.Select(d => new NestedDirectoryRecord(d.Id, d.Name, d.Email, d.Phone, d.MobilePhone, d.Type.ToString())).ToList();
            }
        }
    }
}
