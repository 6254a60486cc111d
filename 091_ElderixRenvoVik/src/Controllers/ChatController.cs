/*
 * Exposes an authorized Web API under api/v1/chat for chat reply templates, Cloudlink transcript
 * and tag lookups, and the recording of incoming chat text. The template endpoints pass the work
 * to the reply template service, mostly scoped to the caller's Id and the Chat media type. The
 * Cloudlink endpoints each build their own proxy with a 10 second timeout and turn the remote
 * status code into a local result. SignalCloudlinkChatResponse reads the indexed transcript, drops
 * a customer line repeated within two seconds, appends the line otherwise, and then publishes a
 * ConversationReponse on the service bus. Most endpoints map InvalidOperationException to 403,
 * UnauthorizedAccessException to 401, FileNotFoundException to 404 and anything else to 500, with
 * a few differences noted at those catch blocks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using MassTransit;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using Newtonsoft.Json.Linq;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;

namespace Elderix.RenvoVik.Controllers
{
    /// <summary>
    /// Every action needs an authenticated caller, because the template actions read Caller.Id to
    /// choose whose personal templates they touch.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/chat")]
    [OpenApiTag("Chat", Description = "Provides access to multimedia Chat functions.")]
    public class ChatController : BaseConfigApiController
    {
        /// <summary>
        /// Handles reply template lookup, file and directory access checks, and saving and deleting
        /// personal templates. Every call passes ReplyTemplateMediaType.Chat where the service asks
        /// for a media type.
        /// </summary>
        private readonly IReplyTemplateService mReplyTemplateService;
        /// <summary>
        /// Used only by SignalCloudlinkChatResponse, to announce a conversation response once the
        /// customer text has been handled.
        /// </summary>
        private readonly IServiceBus mServiceBus;
        /// <summary>
        /// Stores the per-interaction transcript, keyed by the interaction id as a string.
        /// SignalCloudlinkChatResponse reads and updates it, and GetCustomerTextInTranscript peeks
        /// at it and reads from it.
        /// </summary>
        private readonly IMessageIndexController mMessageIndexController;

        /// <summary>
        /// Configuration, security and the entity cache go to the base controller, which supplies
        /// Caller and EntityCache to the actions below.
        /// </summary>
        public ChatController(IReplyTemplateService replyTemplateService, IServiceBus serviceBus, IMessageIndexController messageIndexController, IConfiguration configuration, ISecurity securityService, IObservableEntityCache entityCache) : base(configuration, securityService, entityCache)
        {
            mReplyTemplateService = replyTemplateService;
            mServiceBus = serviceBus;
            mMessageIndexController = messageIndexController;
        }

        /// <summary>
        /// Returns the caller's personal chat template folders exactly as the service builds them.
        /// </summary>
        [Route("replytemplatefolders", Name = "GetChatReplyTemplateFolders")]
        [ResponseType(typeof(ReplyTemplateFolderModel))]
        public IHttpActionResult GetReplyTemplateFolders()
        {
            try
            {
                var systemReplyTemplateFolders = mReplyTemplateService.GetPersonalReplyTemplateFolders(Caller.Id,
                    ReplyTemplateMediaType.Chat);
                return Ok(systemReplyTemplateFolders);
            }
            catch (InvalidOperationException excep)
            {
                // The order of these catch blocks sets the status code. A service denial raised as
                // InvalidOperationException becomes a 403 carrying the exception message, while a
                // missing template file becomes a 404.
                Logger.Log(this, excep);
                return new ForbiddenResult(Request, excep.Message);
            }
            catch (UnauthorizedAccessException excep)
            {
                Logger.Log(this, excep);
                return Unauthorized();
            }
            catch (System.IO.FileNotFoundException excep)
            {
                Logger.Log(this, excep);
                return NotFound();
            }
            catch (Exception excep)
            {
                Logger.Log(this, excep);
                return InternalServerError(excep);
            }
        }

        /// <summary>
        /// Returns the caller's personal chat reply templates. The service decides their content
        /// and order.
        /// </summary>
        [Route("replytemplates", Name = "GetChatReplyTemplates")]
        [ResponseType(typeof(List<ReplyTemplateModel>))]
        public IHttpActionResult GetReplyTemplates()
        {
            try
            {
                var templates = mReplyTemplateService.GetPersonalReplyTemplates(Caller.Id,
                    ReplyTemplateMediaType.Chat);
                return Ok(templates);
            }
            catch (InvalidOperationException excep)
            {
                Logger.Log(this, excep);
                return new ForbiddenResult(Request, excep.Message);
            }
            catch (UnauthorizedAccessException excep)
            {
                Logger.Log(this, excep);
                return Unauthorized();
            }
            catch (System.IO.FileNotFoundException excep)
            {
                Logger.Log(this, excep);
                return NotFound();
            }
            catch (Exception excep)
            {
                Logger.Log(this, excep);
                return InternalServerError(excep);
            }
        }

        /// <summary>
        /// Returns the template directory path that the service resolves for this caller and media
        /// type, serialized as a plain string.
        /// </summary>
        [Route("replytemplatesbasedirectory", Name = "GetChatReplyTemplatesBaseDirectory")]
        [ResponseType(typeof(string))]
        public IHttpActionResult GetReplyTemplatesBaseDirectory()
        {
            try
            {
                var systemReplyTemplateDir =
                    mReplyTemplateService.GetTemplateDir(Caller.Id, ReplyTemplateMediaType.Chat);

                return Ok(systemReplyTemplateDir);
            }
            catch (InvalidOperationException excep)
            {
                Logger.Log(this, excep);
                return new ForbiddenResult(Request, excep.Message);
            }
            catch (UnauthorizedAccessException excep)
            {
                Logger.Log(this, excep);
                return Unauthorized();
            }
            catch (System.IO.FileNotFoundException excep)
            {
                Logger.Log(this, excep);
                return NotFound();
            }
            catch (Exception excep)
            {
                Logger.Log(this, excep);
                return InternalServerError(excep);
            }
        }

        /// <summary>
        /// Loads one template by the filePath query value for this caller. Whatever the service
        /// returns is passed straight to Ok.
        /// </summary>
        [Route("replytemplate", Name = "GetChatReplyTemplate")]
        [ResponseType(typeof(ReplyTemplateModel))]
        public IHttpActionResult GetReplyTemplate(string filePath)
        {
            try
            {
                var html = mReplyTemplateService.GetReplyTemplate(Caller.Id, filePath, ReplyTemplateMediaType.Chat);

                return Ok(html);
            }
            catch (InvalidOperationException excep)
            {
                Logger.Log(this, excep);
                return new ForbiddenResult(Request, excep.Message);
            }
            catch (UnauthorizedAccessException excep)
            {
                Logger.Log(this, excep);
                return Unauthorized();
            }
            catch (System.IO.FileNotFoundException excep)
            {
                Logger.Log(this, excep);
                return NotFound();
            }
            catch (Exception excep)
            {
                Logger.Log(this, excep);
                return InternalServerError(excep);
            }
        }

        /// <summary>
        /// Unlike the other template actions, this check passes only the path and no caller Id. A
        /// true result gives an empty 200 and a false result gives a 404.
        /// </summary>
        [Route("checkreplytemplatefileaccess", Name = "GetCheckChatReplyTemplateFileAccess")]
        public IHttpActionResult GetCheckReplyTemplateFileAccess(string filePath)
        {
            try
            {
                return mReplyTemplateService.CanReadTemplateFile(filePath) ? (IHttpActionResult)Ok() : NotFound();
            }
            catch (InvalidOperationException excep)
            {
                Logger.Log(this, excep);
                return new ForbiddenResult(Request, excep.Message);
            }
            catch (UnauthorizedAccessException excep)
            {
                Logger.Log(this, excep);
                return Unauthorized();
            }
            catch (System.IO.FileNotFoundException excep)
            {
                Logger.Log(this, excep);
                return NotFound();
            }
            catch (Exception excep)
            {
                Logger.Log(this, excep);
                return InternalServerError(excep);
            }
        }

        /// <summary>
        /// Checks directory access the same way, even though the parameter is named filePath. A
        /// false result is reported as 404, not 403.
        /// </summary>
        [Route("checkreplytemplatedirectoryaccess", Name = "GetCheckChatReplyTemplateDirectoryAccess")]
        public IHttpActionResult GetCheckReplyTemplateDirectoryAccess(string filePath)
        {
            try
            {
                return mReplyTemplateService.CanReadTemplateDirectory(filePath) ? (IHttpActionResult)Ok() : NotFound();
            }
            catch (InvalidOperationException excep)
            {
                Logger.Log(this, excep);
                return new ForbiddenResult(Request, excep.Message);
            }
            catch (UnauthorizedAccessException excep)
            {
                Logger.Log(this, excep);
                return Unauthorized();
            }
            catch (System.IO.FileNotFoundException excep)
            {
                Logger.Log(this, excep);
                return NotFound();
            }
            catch (Exception excep)
            {
                Logger.Log(this, excep);
                return InternalServerError(excep);
            }
        }

        /// <summary>
        /// Returns the list of personal template folders for this caller.
        /// </summary>
        [Route("personalreplytemplatelist", Name = "GetPersonalChatReplyTemplateList")]
        [ResponseType(typeof(List<ReplyTemplateFolderModel>))]
        public IHttpActionResult GetPersonalReplyTemplateList()
        {
            try
            {
                var list = mReplyTemplateService.GetPersonalReplyTemplateList(Caller.Id,
                    ReplyTemplateMediaType.Chat);

                return Ok(list);
            }
            catch (InvalidOperationException excep)
            {
                Logger.Log(this, excep);
                return new ForbiddenResult(Request, excep.Message);
            }
            catch (UnauthorizedAccessException excep)
            {
                Logger.Log(this, excep);
                // This action alone answers an UnauthorizedAccessException with 403 and the
                // exception message instead of a bare 401.
                return new ForbiddenResult(Request, excep.Message);
            }
            catch (System.IO.FileNotFoundException excep)
            {
                Logger.Log(this, excep);
                return NotFound();
            }
            catch (Exception excep)
            {
                Logger.Log(this, excep);
                return InternalServerError(excep);
            }
        }


        /// <summary>
        /// Reads one personal template by file name for this caller.
        /// </summary>
        [Route("personalreplytemplate", Name = "GetPersonalChatReplyTemplate")]
        [ResponseType(typeof(StringModel))]
        public IHttpActionResult GetPersonalReplyTemplate(string fileName)
        {
            try
            {
                var html = mReplyTemplateService.GetPersonalReplyTemplate(Caller.Id, fileName,
                    ReplyTemplateMediaType.Chat);

                // The HTML is wrapped in a StringModel, so the client gets a JSON object with a
                // String property instead of a bare JSON string.
                return Ok(new StringModel { String = html });
            }
            catch (InvalidOperationException excep)
            {
                Logger.Log(this, excep);
                return new ForbiddenResult(Request, excep.Message);
            }
            catch (UnauthorizedAccessException excep)
            {
                Logger.Log(this, excep);
                return Unauthorized();
            }
            catch (System.IO.FileNotFoundException excep)
            {
                Logger.Log(this, excep);
                return NotFound();
            }
            catch (Exception excep)
            {
                Logger.Log(this, excep);
                return InternalServerError(excep);
            }
        }

        /// <summary>
        /// Saves a personal chat template. It reuses EmailUpdateModel: Id names the template and
        /// EmailHtmlBody holds its content. ApiExplorerSettings keeps the action out of generated
        /// API descriptions.
        /// </summary>
        [Route("personalreplytemplate", Name = "PostPersonalChatReplyTemplate")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult PostPersonalReplyTemplate([FromBody] EmailUpdateModel emailUpdateModel)
        {
            try
            {
                // If the request has no body, emailUpdateModel is null, and reading its members
                // throws NullReferenceException, which the final catch turns into a 500.
                mReplyTemplateService.SavePersonalReplyTemplate(Caller.Id, emailUpdateModel.Id,
                    emailUpdateModel.EmailHtmlBody,
                    ReplyTemplateMediaType.Chat);

                return Ok();
            }
            catch (InvalidOperationException excep)
            {
                Logger.Log(this, excep);
                return new ForbiddenResult(Request, excep.Message);
            }
            catch (UnauthorizedAccessException excep)
            {
                Logger.Log(this, excep);
                return Unauthorized();
            }
            catch (System.IO.FileNotFoundException excep)
            {
                Logger.Log(this, excep);
                return NotFound();
            }
            catch (ValidationException excep)
            {
                // Only this action maps ValidationException, to a ValidationFailedResult with the
                // message. This catch has to stay above the general Exception catch, or the
                // compiler rejects it as unreachable.
                Logger.Log(this, excep);
                return new ValidationFailedResult(Request, excep.Message);
            }
            catch (Exception excep)
            {
                Logger.Log(this, excep);
                return InternalServerError(excep);
            }
        }


        /// <summary>
        /// Deletes a personal template. The file name comes in the body as StringModel.String.
        /// </summary>
        [Route("deletepersonalreplytemplate", Name = "PostDeletePersonalChatReplyTemplate")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult PostDeletePersonalReplyTemplate([FromBody] StringModel fileName)
        {
            try
            {
                // A missing body leaves fileName null, so this line throws and the request ends as
                // a 500.
                mReplyTemplateService.DeletePersonalReplyTemplate(Caller.Id, fileName.String,
                    ReplyTemplateMediaType.Chat);

                return Ok();
            }
            catch (InvalidOperationException excep)
            {
                Logger.Log(this, excep);
                return new ForbiddenResult(Request, excep.Message);
            }
            catch (UnauthorizedAccessException excep)
            {
                Logger.Log(this, excep);
                return Unauthorized();
            }
            catch (System.IO.FileNotFoundException excep)
            {
                Logger.Log(this, excep);
                return NotFound();
            }
            catch (Exception excep)
            {
                Logger.Log(this, excep);
                return InternalServerError(excep);
            }
        }


        /// <summary>
        /// Asks Cloudlink whether the transcript for an interaction can be fetched yet, so a client
        /// can poll this before calling the transcript endpoint.
        /// </summary>
        [Route("{interactionId}/peektranscript", Name = "PeekInteractionTranscript")]
        [HttpGet]
        [ResponseType(typeof(bool))]
        public async Task<IHttpActionResult> PeekInteractionTranscript(Guid interactionId)
        {
            try
            {
                // Each request makes its own proxy. The 10 second timeout limits how long a slow
                // Cloudlink can hold this request; a timeout surfaces as an exception and becomes
                // a 500.
                var proxy = new CloudlinkProxy { HttpClientTimeout = TimeSpan.FromSeconds(10) };

                Logger.Log(this, Level.Trace, $"Peeking transcript for interactionId {interactionId}");

                var result = await proxy.GetAsync($"interaction/{interactionId}/peektranscript");
                // Cloudlink 200 means the transcript is ready and returns true, and 404 means it
                // is not ready yet. Any other status, for example 503, gives a 500 with no log
                // entry and no exception detail.
                switch (result.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                        Logger.Log(this, Level.Trace, $"Transcript ready for interactionId {interactionId}");
                        return Ok(true);
                    case System.Net.HttpStatusCode.NotFound:
                        Logger.Log(this, Level.Trace, $"Transcript not ready for interactionId {interactionId}");
                        return NotFound();
                    default:
                        return InternalServerError();
                }
            }
            catch (InvalidOperationException excep)
            {
                Logger.Log(this, excep);
                return new ForbiddenResult(Request, excep.Message);
            }
            catch (UnauthorizedAccessException excep)
            {
                Logger.Log(this, excep);
                return Unauthorized();
            }
            catch (Exception excep)
            {
                Logger.Log(this, excep);
                return InternalServerError(excep);
            }
        }

        /// <summary>
        /// Fetches one tag of an interaction from Cloudlink and passes its JSON through unchanged.
        /// </summary>
        [Route("{interactionId}/tags/{tagId}", Name = "GetInteractionTag")]
        [HttpGet]
        [ResponseType(typeof(bool))]
        public async Task<IHttpActionResult> GetInteractionTag(Guid interactionId, string tagId)
        {
            try
            {
                var proxy = new CloudlinkProxy {HttpClientTimeout = TimeSpan.FromSeconds(10)};

                Logger.Log(this, Level.Trace, "Getting tag {0} for interactionId {1}", tagId, interactionId);

                var resultHttpResponseMessage = await proxy.GetAsync($"interaction/{interactionId}/tags/{tagId}");

                if (resultHttpResponseMessage.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // The body is read as object, so the tag's shape is never checked against a
                    // model and goes back to the caller as Cloudlink sent it.
                    var tag = await resultHttpResponseMessage.Content.ReadAsAsync<object>();
                    return Ok(tag);
                }

                // Every status other than 200, server errors included, is logged and reported to
                // the client as 404.
                Logger.Log(this, Level.Error, "{0} - TagId: [{1}] - InteractionId: [{2}] - HTTP status code {3} was returned when trying to get tag for chat from CloudLink", this, tagId, interactionId, resultHttpResponseMessage.StatusCode);
                return NotFound();
            }
            catch (InvalidOperationException excep)
            {
                Logger.Log(this, excep);
                return new ForbiddenResult(Request, excep.Message);
            }
            catch (UnauthorizedAccessException excep)
            {
                Logger.Log(this, excep);
                return Unauthorized();
            }
            catch (Exception excep)
            {
                Logger.Log(this, excep);
                return InternalServerError(excep);
            }
        }

        /// <summary>
        /// Fetches the HTML transcript of an interaction from Cloudlink as seen by one employee.
        /// </summary>
        [Route("{interactionId}/transcript/{employeeId}", Name = "GetCloudlinkChatTranscript")]
        [ResponseType(typeof(ChatTranscriptModel))]
        public async Task<IHttpActionResult> GetCloudlinkChatTranscript(Guid interactionId, Guid employeeId)
        {
            try
            {
                var proxy = new CloudlinkProxy {HttpClientTimeout = TimeSpan.FromSeconds(10)};

                Logger.Log(this, Level.Trace, $"Getting transcript for interactionId {interactionId}");

                // The employeeId goes to Cloudlink as the deviceId query parameter.
                var resultHttpResponseMessage = await proxy.GetAsync($"interaction/{interactionId}/transcript?deviceId={employeeId}");

                if (resultHttpResponseMessage.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // The whole body is read as a string first, so an empty response can be told
                    // apart from one that is not JSON.
                    var jsonResult = resultHttpResponseMessage.Content.ReadAsStringAsync().Result;
                    // An empty body is logged, and control then falls through to the NotFound at
                    // the end of the method.
                    if (string.IsNullOrEmpty(jsonResult))
                    {
                        Logger.Log(this, Level.Error,
                            "{0} - EmployeeId: [{1}] - InteractionId: [{2}] - Response is empty when trying to get the chat transcript from CloudLink by calling {3}",
                            this, employeeId, interactionId, resultHttpResponseMessage.RequestMessage.RequestUri);
                    }

                    else if (resultHttpResponseMessage.Content.Headers.ContentType.MediaType.Contains("json"))
                    {
                        Logger.Log(this, Level.Trace, $"Found transcript for interactionId {interactionId}");

                        // Only the htmlTranscript property is kept. If it is missing, the cast
                        // gives null and the model goes back with a null Body and status 200.
                        return Ok(new ChatTranscriptModel
                        {
                            Body = (string)JObject.Parse(jsonResult)["htmlTranscript"]
                        });
                    }

                }

                else
                {
                    // A status other than 200 is logged with the employee and interaction ids, and
                    // the method then returns 404.
                    Logger.Log(this, Level.Error,
                        "{0} - EmployeeId: [{1}] - InteractionId: [{2}] - HTTP status code {3} was returned when trying to get the chat transcript from CloudLink",
                        this, employeeId, interactionId, resultHttpResponseMessage.StatusCode);
                }

                // Shared exit for an empty body, a body that is not JSON, and a failed status.
                return NotFound();
            }
            catch (InvalidOperationException excep)
            {
                Logger.Log(this, excep);
                return new ForbiddenResult(Request, excep.Message);
            }
            catch (UnauthorizedAccessException excep)
            {
                Logger.Log(this, excep);
                return Unauthorized();
            }
            catch (Exception excep)
            {
                Logger.Log(this, excep);
                return InternalServerError(excep);
            }
        }

        /// <summary>
        /// Cloudlink calls this for each chat message. Customer text is appended to the indexed
        /// transcript unless it is a quick repeat, and a response event is then published. Agent
        /// actions skip the transcript part.
        /// </summary>
        [Route("{interactionId}/agents/{agentId}", Name = "SignalCloudlinkChatResponse")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [HttpPut]
        public IHttpActionResult SignalCloudlinkChatResponse(Guid interactionId, Guid agentId, [FromBody] ChatMessageModel chatMessageModel)
        {
            try
            {
                // Agent actions go straight to publishing. Only customer and queue text is checked
                // against the transcript.
                if (!chatMessageModel.IsAgentAction)
                {
                    // If the sender id matches a queue device, the text came from the queue. The
                    // action then returns early, so nothing is recorded and no event is published.
                    var queues = EntityCache.GetDevices((jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase q) => q.ID == chatMessageModel.CreatedBy);

                    if (queues != null && queues.Any())
                    {
                        Logger.Log(this, Level.Debug, "Received incoming text created by the queue ({0})", chatMessageModel.Body);
                        return Ok();
                    }

                    Logger.Log(this, Level.Debug, "Received incoming customer text ({0})", chatMessageModel.Body);

                    //Prevent writing if the provided chat text is the existing chat transcript row

                    var chatTranscript = mMessageIndexController.Read(interactionId.ToString(), new[] { PropertyName.ChatTranscript, PropertyName.ChatTranscriptDateModified });
                    // Both the transcript and its last-modified time come from one read, because
                    // the duplicate test below needs the two together.
                    string transcript = chatTranscript[PropertyName.ChatTranscript];

                    // Only an empty string counts as no history. In that case the new text becomes
                    // the whole transcript and no duplicate test is made.
                    if (transcript != string.Empty)
                    {
                        string dateModifiedString = chatTranscript[PropertyName.ChatTranscriptDateModified];

                        DateTime? dateModifiedDateTime = null;
                        // The date is parsed with the server's current culture. If parsing fails,
                        // the date stays null, and the two-second duplicate window can never
                        // apply.
                        if (!string.IsNullOrEmpty(dateModifiedString) && DateTime.TryParse(dateModifiedString, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime dm))
                        {
                            dateModifiedDateTime = dm;
                        }

                        // The transcript holds one line per message, joined by '\n', so the last
                        // element is the most recently recorded text.
                        var splitHistory = transcript.Split('\n');
                        var lastText = splitHistory[splitHistory.Length - 1];
                        // A repeat counts as a duplicate only if the text matches and the record
                        // changed less than 2 seconds ago. Example: transcript "Hi\nNeed help",
                        // incoming "Need help", modified 1.2 s ago gives a duplicate that is
                        // ignored; at 3 s it is appended again.
                        if (lastText == chatMessageModel.Body && dateModifiedDateTime.HasValue)
                        {
                            // DateTime.Now is local time, so the stored date must parse as local
                            // time for the difference to be correct. A stored time in the future
                            // gives a negative difference, which also counts as a duplicate.
                            if (DateTime.Now.Subtract(dateModifiedDateTime.Value).TotalSeconds < 2)
                            {
                                Logger.Log(this, Level.Debug, "text was already found ({0}) and date modified was recent ({1}) so it's considered a dupe message", chatMessageModel.Body, dateModifiedDateTime.Value.ToString());
                                // A dropped duplicate also skips the service bus publish below, so
                                // Cloudlink's repeated delivery does not raise a second event.
                                return Ok();
                            }
                        }

                        // Logging only: the text matches but the record is too old, so it is
                        // appended again as a new message.
                        if (lastText == chatMessageModel.Body)
                        {
                            Logger.Log(this, Level.Debug, "text was already found ({0}) but date modified was too old ({1}) so it's not considered a dupe message", chatMessageModel.Body, dateModifiedDateTime.ToString());
                        }
                        else
                        {
                            Logger.Log(this, Level.Debug, "The incoming customer text ({0}) will be added to the interaction because the previous recorded text was different ({1})", chatMessageModel.Body, lastText);
                        }
                    }
                    else
                    {
                        Logger.Log(this, Level.Debug, "The incoming customer text ({0}) will be added to the interaction because no previous text was detected", chatMessageModel.Body);
                    }

                    // The whole transcript is written back with the new line appended. Example:
                    // "Hi" plus "Need help" gives "Hi\nNeed help", which keeps the last-line test
                    // above working for the next message.
                    var msg = new MsgRecord(interactionId.ToString())
                    {
                        CustomerText = transcript == string.Empty ? chatMessageModel.Body : transcript + "\n" + chatMessageModel.Body
                    };

                    mMessageIndexController.Update(msg);
                }

                // Reached by agent actions and by recorded customer text, but not by queue text or
                // dropped duplicates. The event carries the interaction id as a string, the agent,
                // the action flag and the current time.
                mServiceBus.Publish(new ConversationReponse(interactionId.ToString(), agentId, chatMessageModel.IsAgentAction, DateTimeOffset.Now));

                return Ok();
            }
            catch (UnauthorizedAccessException excep)
            {
                Logger.Log(this, excep);
                return Unauthorized();
            }
            catch (Exception excep)
            {
                Logger.Log(this, excep);
                return InternalServerError(excep);
            }
        }

        /// <summary>
        /// Returns the stored chat transcript for an interaction. The optional month-year segment
        /// lets the index find the record within its period.
        /// </summary>
        [Route("{interactionId}/transcript/customertext/{monthYearCreated?}", Name = "GetCustomerTextInTranscript")]
        [ResponseType(typeof(StringModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult GetCustomerTextInTranscript(string interactionId, string monthYearCreated = "")
        {
            try
            {
                // When monthYearCreated is omitted, it defaults to an empty string, and
                // EmailUtilities decides what date that gives.
                var dateCreated = EmailUtilities.GetDateCreatedFromMonthYearString(monthYearCreated);

                // Both steps must succeed: the chat message date must exist in the record and must
                // parse. Parsing uses the current culture and AdjustToUniversal, and the resulting
                // date is passed to Read so the record can be found.
                if (mMessageIndexController.Peek(interactionId, PropertyName.ChatMessageDate, out var dateCreatedString, dateCreated) &&
                    DateTime.TryParse(dateCreatedString, CultureInfo.CurrentCulture, DateTimeStyles.AdjustToUniversal, out var dc))
                {
                    // Only the ChatTranscript property is read. It is returned as a StringModel
                    // even though the variable is named email.
                    var email = mMessageIndexController.Read(interactionId, PropertyName.ChatTranscript, dc);
                    return Ok(new StringModel { String = email });
                }

                // Either a missing date or a date that cannot be parsed ends here, logged as not
                // found, and gives a 404.
                Logger.Log(this, Level.Error, $"Chat {interactionId} not found: it cannot be read");
                return NotFound();
            }
            catch (InvalidOperationException excep)
            {
                Logger.Log(this, excep);
                return new ForbiddenResult(Request, excep.Message);
            }
            catch (UnauthorizedAccessException excep)
            {
                Logger.Log(this, excep);
                return Unauthorized();
            }
            catch (Exception excep)
            {
                Logger.Log(this, excep);
                return InternalServerError(excep);
            }
        }
    }
}
