/*
 * Exposes email operations over HTTP under api/v1/email. Each request becomes calls on an email
 * service, a reply-template service, search-index readers for message and case records, and a
 * security checker. Read endpoints return conversations, drafts, embedded images, attachments and
 * reply templates. Write endpoints save drafts, change the sender, add or remove attachments and
 * images, and send or forward mail. The guarded handlers read the message record and its case
 * record, ask the security service for permission, and in multi-tenant mode also compare the
 * caller's site with the conversation's site. Each handler maps exception types to HTTP results,
 * so a service picks the status code by the type of exception it throws.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using GetEmailType = Elderix.DralelioConfig.Models.GetEmailType;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using Rebex.Mail;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;

namespace Elderix.RenvoVik.Controllers
{
    /// <summary>
    /// The class-level [Authorize] applies to every action, so Web API rejects unauthenticated
    /// requests before any handler runs. Caller, used throughout for identity, site and permission
    /// checks, is inherited from the base class.
    /// </summary>
    [Authorize]
    [OpenApiTag("Email", Description = "Provides access to multimedia Email functions.")]
    [RoutePrefix("api/v1/email")]
    public class EmailController : BaseApiController
    {
        /// <summary>
        /// Handles loading, saving, sending and attachment or image work for conversations and
        /// drafts. Most handlers pass Caller.Id along so the service can act for that user.
        /// </summary>
        private readonly IEmailService mEmailService;
        /// <summary>
        /// Serves personal and shared reply templates. Every call here passes
        /// ReplyTemplateMediaType.Email, so only email templates are touched through this
        /// controller.
        /// </summary>
        private readonly IReplyTemplateService mReplyTemplateService;
        /// <summary>
        /// True when the Enterprise device uses site-based security. It is set once in the
        /// constructor and never refreshed, so a configuration change only affects controller
        /// instances constructed afterwards.
        /// </summary>
        private readonly bool mIsMultiTenant;
        private readonly IObservableEntityCache mEntityCache;
        /// <summary>
        /// Reads message index records by id. The record's Case value is what the handlers use to
        /// look up the case for access checks.
        /// </summary>
        private readonly IMessageIndexController mMessageIndexController;
        /// <summary>
        /// Reads case index records. GetEmail tolerates a MissingRecordException from it, while
        /// GetReusableCase, PostSend and PostSendFoward let any exception reach their catch blocks.
        /// </summary>
        private readonly ICaseIndexController mCaseIndexController;
        /// <summary>
        /// Decides case and email access for the current Caller. A false answer makes the handler
        /// log a warning and return a 403 with ErrorReason.Security as the reason.
        /// </summary>
        private readonly ISecurity mSecurityService;

        /// <summary>
        /// Stores the injected services, then resolves the tenant mode from the cached Enterprise
        /// device. The cache is used only here, through the parameter.
        /// </summary>
        public EmailController(IEmailService emailService, IReplyTemplateService replyTemplateService, IObservableEntityCache entityCache, IMessageIndexController messageIndexController, ICaseIndexController caseIndexController, ISecurity securityService)
        {
            mEmailService = emailService;
            mReplyTemplateService = replyTemplateService;
            mEntityCache = entityCache;
            mMessageIndexController = messageIndexController;
            mCaseIndexController = caseIndexController;
            mSecurityService = securityService;

            // A failure reading the Enterprise device is logged and rethrown. This stops the
            // controller from being created with mIsMultiTenant left at its default of false,
            // which would switch off the site checks.
            try
            {
                mIsMultiTenant = entityCache.GetDevice<Enterprise>().UseSiteBasedSecurity;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Failed to determine if multi-tenant mode", ex);
                throw;
            }
        }

        /// <summary>
        /// Asks the email service for a case that mail to the given address can reuse for the
        /// caller, then confirms the caller may read that case before returning it. Caller.Id must
        /// parse as a Guid; a malformed id throws FormatException, which the general catch turns
        /// into 500.
        /// </summary>
        [Route("reusablecase", Name = "GetReusableCase"), ResponseType(typeof(ResourceCollection<EmailConversationModel>))]
        public IHttpActionResult GetReusableCase(string to)
        {
            try
            {
                var results = mEmailService.GetReusableCase(to, Guid.Parse(Caller.Id));

                // The case is read only when the service found something. A null result skips both
                // the lookup and the access check, so the client gets 200 with a null body.
                var caseRecord = results != null ? mCaseIndexController.Read(results.Case) : null;
                if (results != null && !mSecurityService.CheckCaseAccess(caseRecord, Caller))
                {
                    Logger.Log(this, Level.Warn, "Caller [{0} - {1}] does not have permission to read case Id: [{2}]", Caller.Reporting, Caller.Name, results.Case);
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }

                return Ok(results);
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// monthYearCreated is an optional trailing route segment. When it is absent, the
        /// empty-string default is passed unchanged to the preview and work-timer calls.
        /// </summary>
        [Route("{conversationId}/{getEmailType}/{monthYearCreated?}", Name = "GetEmail"), ResponseType(typeof(ResourceCollection<EmailConversationModel>))]
        public IHttpActionResult GetEmail(string conversationId, string getEmailType = "Preview", string monthYearCreated = "")
        {
            try
            {
                EmailConversationModel mailData;

                // Enum.Parse is case-sensitive in this overload, so "preview" throws
                // ArgumentException and ends in 500. A numeric string such as "99" parses to an
                // undefined value, reaches the default branch and also ends in 500.
                GetEmailType type = (GetEmailType)Enum.Parse(typeof(GetEmailType), getEmailType);
                // Each type picks one service call. Preview and PreviewQueueDraft differ only in
                // the last flag. Worktimer is the only branch that does not pass the caller id.
                switch (type)
                {
                    case GetEmailType.Preview:
                        mailData = mEmailService.GetPreview(conversationId, Caller.Id, monthYearCreated, false);
                        break;

                    case GetEmailType.BounceDetectedDraft:
                        mailData = mEmailService.GetDraft(conversationId, Caller.Id, ActionType.Bounce, null);
                        break;

                    case GetEmailType.FailedSendDraft:
                        mailData = mEmailService.GetDraft(conversationId, Caller.Id, ActionType.FailedSend, null);
                        break;

                    // For this type the conversationId segment is handed to GetDraftFromDraftId,
                    // so it is used as a draft id rather than a conversation id.
                    case GetEmailType.ForwardDraft:
                        mailData = mEmailService.GetDraftFromDraftId(conversationId, Caller.Id, ActionType.Bounce);
                        break;

                    case GetEmailType.NewDraft:
                        mailData = mEmailService.GetDraft(conversationId, Caller.Id, ActionType.NewDraft, null);
                        break;

                    case GetEmailType.ReplyDraft:
                        mailData = mEmailService.GetDraft(conversationId, Caller.Id, ActionType.Reply, null);
                        break;

                    case GetEmailType.Worktimer:
                        mailData = mEmailService.GetWorkTimerPreview(conversationId, monthYearCreated);
                        break;

                    case GetEmailType.PreviewQueueDraft:
                        mailData = mEmailService.GetPreview(conversationId, Caller.Id, monthYearCreated, true);
                        break;

                    default:
                        throw new Exception($"Invalid {nameof(GetEmailType)}: {type}");
                }

                // A null model becomes a generic exception, so the client gets 500 instead of 200
                // with an empty body.
                if (mailData == null)
                {
                    throw new Exception("Unable to find email, EmailConversationModel is null");
                }

                // The message record found by the model's Id is used twice: its Case field drives
                // the case lookup, and the record itself goes to CheckEmailAccess.
                var messageRecord = mailData != null ? mMessageIndexController.Read(mailData.Id) : null;

                CaseRecord caseRecord = null;
                // A missing case record is tolerated: caseRecord stays null and the access check
                // below runs without a case. NewDraft never looks up a case at all.
                try
                {
                    caseRecord = type != GetEmailType.NewDraft && messageRecord != null ? mCaseIndexController.Read(messageRecord.Case) : null;
                }
                catch (MissingRecordException)
                {
                }

                // && binds tighter than ||. Access is refused when the site test fails
                // (multi-tenant mode, non-system caller, and mailData.Site differs from
                // Caller.SiteRefId) or when CheckEmailAccess rejects the message and case.
                // Example: multi-tenant, caller on site A, email on site B, not system gives 403
                // before the security service is asked. System callers and single-tenant mode
                // still go through CheckEmailAccess. Unlike GetImage, there is no exemption for a
                // Guid.Empty site here.
                if (mIsMultiTenant && !Caller.IsSystem && mailData.Site != Caller.SiteRefId || !mSecurityService.CheckEmailAccess(messageRecord, caseRecord, Caller))
                {
                    Logger.Log(this, Level.Warn, "Caller [{0} - {1}] doesn't have permission to access email message Id: [{2}]", Caller.Reporting, Caller.Name, mailData.Id);
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }

                return Ok(mailData);
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Serves the bytes of a conversation's linked resource, or else an attachment, found by
        /// resource id. It returns HttpResponseMessage so it can set the content type from the item
        /// itself.
        /// </summary>
        [Route("image/{conversationId}/{resourceId}", Name = "GetImage")]
        public HttpResponseMessage GetImage(string conversationId, string resourceId)
        {
            try
            {
                // The service reports matches through two out parameters. When both are set, the
                // linked resource wins here and at the content-type step below.
                mEmailService.GetEmailResourceOrAttachment(conversationId, resourceId, out LinkedResource resource, out Attachment attachment);
                if (resource != null || attachment != null)
                {
                    // The site comparison runs only in multi-tenant mode, for non-system callers,
                    // and only when the caller's SiteRefId is not Guid.Empty. A mismatch gives 403
                    // with no body.
                    if (mIsMultiTenant && !Caller.IsSystem)
                    {
                        if (Caller.SiteRefId != Guid.Empty && Caller.SiteRefId != mEmailService.GetSiteForConversation(conversationId))
                        {
                            return Request.CreateResponse(HttpStatusCode.Forbidden);
                        }
                    }

                    // The content is copied into a MemoryStream and the source stream is disposed
                    // right away, so the response does not rely on the library's stream after this
                    // method returns.
                    var memoryStream = new MemoryStream();
                    var readStream = resource != null ? resource.GetContentStream() : attachment.GetContentStream();
                    readStream.CopyTo(memoryStream);
                    readStream.Dispose();
                    // CopyTo leaves the position at the end. StreamContent sends from the current
                    // position, so without this reset the body would be empty.
                    memoryStream.Position = 0;

                    var result = new HttpResponseMessage(HttpStatusCode.OK)
                    {
                        Content = new StreamContent(memoryStream)
                    };
                    // Uses the media type of whichever source was copied, keeping the header
                    // consistent with the bytes.
                    result.Content.Headers.ContentType = new MediaTypeHeaderValue(resource != null ? resource.MediaType : attachment.MediaType);

                    return result;
                }
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return Request.CreateResponse(HttpStatusCode.Forbidden);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Request.CreateResponse(HttpStatusCode.Unauthorized);
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return Request.CreateResponse(HttpStatusCode.InternalServerError);
            }

            // Reached only when the service found neither a resource nor an attachment. This path
            // answers 500, not 404.
            return Request.CreateResponse(HttpStatusCode.InternalServerError);
        }

        /// <summary>
        /// fileName is not in the route, so Web API binds it from the query string, as in
        /// attachment/abc?fileName=report.pdf.
        /// </summary>
        [Route("attachment/{conversationId}", Name = "GetAttachment")]
        public HttpResponseMessage GetAttachment(string conversationId, string fileName)
        {
            try
            {
                // An empty id or file name throws ArgumentException. None of the specific catches
                // match it, so the client gets 500.
                if (String.IsNullOrEmpty(conversationId) || String.IsNullOrEmpty(fileName))
                {
                    throw new ArgumentException("Empty id or file name");
                }

                var attachment = mEmailService.GetAttachmentStream(conversationId, fileName);
                // A null result is turned into FileNotFoundException so the shared catch answers
                // 404.
                if (attachment == null)
                {
                    throw new FileNotFoundException("No attachment found");
                }

                // Same site rule as GetImage, applied only after the attachment has been found.
                if (mIsMultiTenant && !Caller.IsSystem)
                {
                    if (Caller.SiteRefId != Guid.Empty && Caller.SiteRefId != mEmailService.GetSiteForConversation(conversationId))
                    {
                        return Request.CreateResponse(HttpStatusCode.Forbidden);
                    }
                }

                // The service's stream is handed to StreamContent as it is. StreamContent sends
                // from the stream's current position, so that position must already be at the
                // start of the data.
                var result = new HttpResponseMessage(HttpStatusCode.OK)
                {
                    Content = new StreamContent(attachment.AttachmentMemoryStream)
                };
                // A Content-Disposition of attachment, carrying the requested name, asks the
                // client to save the file rather than display it.
                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment")
                {
                    FileName = fileName
                };
                result.Content.Headers.ContentType = new MediaTypeHeaderValue(attachment.MimeType);

                return result;
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return Request.CreateResponse(HttpStatusCode.Forbidden);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Request.CreateResponse(HttpStatusCode.Unauthorized);
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return Request.CreateResponse(HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Passes the caller id and conversation id to the service and returns its list as it is,
        /// including an empty list.
        /// </summary>
        [Route("queueemails/{conversationId}", Name = "GetQueueEmails"), ResponseType(typeof(ResourceCollection<List<QueueEmailInfo>>))]
        public IHttpActionResult GetQueueEmails(string conversationId)
        {
            try
            {
                List<QueueEmailInfo> emails = mEmailService.GetQueueEmails(Caller.Id, conversationId);

                return Ok(emails);
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// The reply-template read endpoints from here on scope each call to Caller.Id and the
        /// Email media type, and return the service's result unchanged.
        /// </summary>
        [Route("replytemplatefolders", Name = "GetEmailReplyTemplateFolders"), ResponseType(typeof(ReplyTemplateFolderModel))]
        public IHttpActionResult GetReplyTemplateFolders()
        {
            try
            {
                var templates = mReplyTemplateService.GetPersonalReplyTemplateFolders(Caller.Id, ReplyTemplateMediaType.Email);

                return Ok(templates);
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("replytemplates", Name = "GetEmailReplyTemplates"), ResponseType(typeof(List<ReplyTemplateModel>))]
        public IHttpActionResult GetReplyTemplates()
        {
            try
            {
                var templates = mReplyTemplateService.GetPersonalReplyTemplates(Caller.Id, ReplyTemplateMediaType.Email);

                return Ok(templates);
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Returns the template directory the service resolves for the caller, as a string body.
        /// </summary>
        [Route("replytemplatesbasedirectory", Name = "GetEmailReplyTemplatesBaseDirectory"), ResponseType(typeof(string))]
        public IHttpActionResult GetReplyTemplatesBaseDirectory()
        {
            try
            {
                var templates = mReplyTemplateService.GetTemplateDir(Caller.Id, ReplyTemplateMediaType.Email);

                return Ok(templates);
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// filePath binds from the query string and is passed with the caller id, so the service
        /// can resolve it against the caller's template locations.
        /// </summary>
        [Route("replytemplate", Name = "GetEmailReplyTemplate"), ResponseType(typeof(ReplyTemplateModel))]
        public IHttpActionResult GetReplyTemplate(string filePath)
        {
            try
            {
                var template = mReplyTemplateService.GetReplyTemplate(Caller.Id, filePath, ReplyTemplateMediaType.Email);
                return Ok(template);
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Returns 200 or 404, with no body, depending on the service's answer. A
        /// FileNotFoundException from the check also gives 404, so the client cannot tell the two
        /// apart.
        /// </summary>
        [Route("checkreplytemplatefileaccess", Name = "GetCheckEmailReplyTemplateFileAccess")]
        public IHttpActionResult GetCheckReplyTemplateFileAccess(string filePath)
        {
            try
            {
                return mReplyTemplateService.CanReadTemplateFile(filePath) ? Ok() : NotFound();
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Same pattern as the file check, but the path is tested as a directory. The parameter
        /// keeps the name filePath.
        /// </summary>
        [Route("checkreplytemplatedirectoryaccess", Name = "GetCheckEmailReplyTemplateDirectoryAccess")]
        public IHttpActionResult GetCheckReplyTemplateDirectoryAccess(string filePath)
        {
            try
            {
                return mReplyTemplateService.CanReadTemplateDirectory(filePath) ? Ok() : NotFound();
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Unlike its siblings, an UnauthorizedAccessException here becomes 403 carrying the
        /// exception message, not a bare 401.
        /// </summary>
        [Route("personalreplytemplatelist", Name = "GetPersonalEmailReplyTemplateList"), ResponseType(typeof(List<ReplyTemplateFolderModel>))]
        public IHttpActionResult GetPersonalReplyTemplateList()
        {
            try
            {
                var templates = mReplyTemplateService.GetPersonalReplyTemplateList(Caller.Id, ReplyTemplateMediaType.Email);

                return Ok(templates);
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return new ForbiddenResult(Request, uae.Message);
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// The template text is wrapped in StringModel, so the body is an object with a String
        /// property rather than a bare string.
        /// </summary>
        [Route("personalreplytemplate", Name = "GetPersonalEmailReplyTemplate"), ResponseType(typeof(StringModel))]
        public IHttpActionResult GetPersonalReplyTemplate(string fileName)
        {
            try
            {
                var template = mReplyTemplateService.GetPersonalReplyTemplate(Caller.Id, fileName, ReplyTemplateMediaType.Email);

                return Ok(new StringModel { String = template });
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Saves the draft identified by the model's Id for the caller.
        /// ApiExplorerSettings(IgnoreApi = true) keeps this and the other write endpoints out of
        /// the generated API description.
        /// </summary>
        [Route("draft", Name = "PutDraft"), ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult PutDraft([FromBody]EmailUpdateModel emailUpdateModel)
        {
            try
            {
                mEmailService.SaveDraft(emailUpdateModel.Id, Caller.Id, emailUpdateModel);

                return Ok();
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (ValidationException ve)
            {
                Logger.Log(this, ve);
                return new ValidationFailedResult(Request, ve.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Checks email access against the message record alone, passing null for the case. It then
        /// asks the service to change the sending queue and address, and returns the service's
        /// result.
        /// </summary>
        [Route("from/{conversationId}", Name = "PutFrom"), ApiExplorerSettings(IgnoreApi = true), ResponseType(typeof(ResourceCollection<List<EmailFrom>>))]
        public IHttpActionResult PutFrom(string conversationId, [FromBody]EmailFrom value)
        {
            try
            {
                // A null conversationId gives a null record, which leaves the decision for that
                // case to CheckEmailAccess.
                var messageRecord = conversationId != null ? mMessageIndexController.Read(conversationId) : null;

                if (!mSecurityService.CheckEmailAccess(messageRecord, null, Caller))
                {
                    Logger.Log(this, Level.Warn, "Caller [{0} - {1}] doesn't have permission to update from for email message Id: [{2}]", Caller.Reporting, Caller.Name, conversationId);
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }

                var result = mEmailService.UpdateFrom(conversationId, value.QueueId, value.Email);

                return Ok(result);
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (ValidationException ve)
            {
                Logger.Log(this, ve);
                return new ValidationFailedResult(Request, ve.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// The raw request content goes to the service, which reads the uploaded files
        /// asynchronously. The action neither buffers nor parses the body itself.
        /// </summary>
        [Route("attachments/{conversationId}", Name = "PutAttachments"), ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(ResourceCollection<List<EmailAttachmentResponse>>))]
        public async Task<IHttpActionResult> PutAttachments(string conversationId)
        {
            try
            {
                var attachments = await mEmailService.AddAttachments(conversationId, Request.Content, Caller.Id);

                return Ok(attachments);
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (ValidationException ve)
            {
                Logger.Log(this, ve);
                return new ValidationFailedResult(Request, ve.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("removeattachments/{conversationId}", Name = "PutRemoveAttachments"), ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult PutRemoveAttachments(string conversationId, [FromBody]StringModel fileName)
        {
            try
            {
                // A null body, or {"String": ""}, removes every attachment of the conversation.
                // {"String": "a.pdf"} removes only the file with that name.
                if (fileName == null || string.IsNullOrEmpty(fileName.String))
                {
                    mEmailService.DeleteAllAttachments(conversationId);
                }
                else
                {
                    mEmailService.DeleteAttachmentByFileName(conversationId, fileName.String);
                }

                return Ok();
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (ValidationException ve)
            {
                Logger.Log(this, ve);
                return new ValidationFailedResult(Request, ve.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Like PutAttachments, this passes the raw request content to the service and returns the
        /// list of URLs it produces for the inserted images.
        /// </summary>
        [Route("images/{conversationId}", Name = "PutImages"), ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(ResourceCollection<List<string>>))]
        public async Task<IHttpActionResult> PutImages(string conversationId)
        {
            try
            {
                var urls = await mEmailService.InsertImages(conversationId, Request.Content, Caller.Id);

                return Ok(urls);
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (ValidationException ve)
            {
                Logger.Log(this, ve);
                return new ValidationFailedResult(Request, ve.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// The data URIs arrive as an array in the body. The service embeds them in the
        /// conversation for the caller and returns the resulting URLs.
        /// </summary>
        [Route("datauris/{conversationId}", Name = "PutDataUris"), ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(List<StringModel>))]
        public IHttpActionResult PutDataUris(string conversationId, [FromBody]StringModel[] dataUris)
        {
            try
            {
                var urls = mEmailService.EmbedDataUris(conversationId, dataUris, Caller.Id);

                return Ok(urls);
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (ValidationException ve)
            {
                Logger.Log(this, ve);
                return new ValidationFailedResult(Request, ve.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("copyreplytemplateimages/{conversationId}", Name = "PutCopyEmailReplyTemplateImages"), ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult PutCopyReplyTemplateImages(string conversationId, [FromBody]StringModel replyTemplatePath)
        {
            try
            {
                // The literal id "PersonalReplyTemplate" switches to the personal-template path,
                // which is keyed by the caller rather than a conversation. Any other value is
                // treated as a conversation id.
                if (conversationId == "PersonalReplyTemplate")
                {
                    mEmailService.CopyReplyTemplateImagesForPersonalReplyTemplate(Caller.Id, replyTemplatePath.String);
                }
                else
                {
                    mEmailService.CopyReplyTemplateImages(conversationId, replyTemplatePath.String);
                }

                return Ok();
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (ValidationException ve)
            {
                Logger.Log(this, ve);
                return new ValidationFailedResult(Request, ve.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Awaits the service's refresh of the conversation's attachment content. No caller id is
        /// passed, unlike PutAttachments.
        /// </summary>
        [Route("updateattachmentcontent/{conversationId}", Name = "PutUpdateAttachmentContent"), ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> PutUpdateAttachmentContent(string conversationId)
        {
            try
            {
                await mEmailService.UpdateAttachmentContent(conversationId);

                return Ok();
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (ValidationException ve)
            {
                Logger.Log(this, ve);
                return new ValidationFailedResult(Request, ve.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Resolves the message and its case, refuses the send when CheckEmailAccess fails, then
        /// hands the bodies, recipients and subject to the service along with the caller id. A
        /// MissingRecordException from the case lookup is not caught separately here, unlike in
        /// GetEmail.
        /// </summary>
        [Route("send", Name = "PostSend"), ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult PostSend([FromBody]EmailUpdateModel emailUpdateModel)
        {
            try
            {
                var messageRecord = emailUpdateModel != null ? mMessageIndexController.Read(emailUpdateModel.Id) : null;

                var caseRecord = messageRecord != null ? mCaseIndexController.Read(messageRecord.Case) : null;

                if (!mSecurityService.CheckEmailAccess(messageRecord, caseRecord, Caller))
                {
                    Logger.Log(this, Level.Warn, "Caller [{0} - {1}] doesn't have permission to send email message Id: [{2}]", Caller.Reporting, Caller.Name, emailUpdateModel.Id);
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }

                mEmailService.Send(emailUpdateModel.Id, emailUpdateModel.EmailHtmlBody, emailUpdateModel.EmailPlainTextBody, emailUpdateModel.To, emailUpdateModel.Cc, emailUpdateModel.Bcc, emailUpdateModel.Subject, Caller.Id);

                return Ok();
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (ValidationException ve)
            {
                Logger.Log(this, ve);
                return new ValidationFailedResult(Request, ve.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Same access steps as PostSend before calling SendForward with a fixed false argument.
        /// With no UnauthorizedAccessException catch, that exception reaches the general catch and
        /// becomes 500.
        /// </summary>
        [Route("sendforward", Name = "PostSendForward"), ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult PostSendFoward([FromBody]EmailUpdateModel emailUpdateModel)
        {
            try
            {
                var messageRecord = emailUpdateModel != null ? mMessageIndexController.Read(emailUpdateModel.Id) : null;

                var caseRecord = messageRecord != null ? mCaseIndexController.Read(messageRecord.Case) : null;

                if (!mSecurityService.CheckEmailAccess(messageRecord, caseRecord, Caller))
                {
                    // emailUpdateModel?.Id keeps the log call from throwing when the body was
                    // null.
                    Logger.Log(this, Level.Warn, "Caller [{0} - {1}] doesn't have permission to forward email message Id: [{2}]", Caller.Reporting, Caller.Name, emailUpdateModel?.Id);
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }

                mEmailService.SendForward(emailUpdateModel.Id, emailUpdateModel.To, emailUpdateModel.Cc, emailUpdateModel.Bcc, emailUpdateModel.Subject, emailUpdateModel.EmailHtmlBody, emailUpdateModel.EmailPlainTextBody, false, Caller.Id);

                return Ok();
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (ValidationException ve)
            {
                Logger.Log(this, ve);
                return new ValidationFailedResult(Request, ve.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Only the model's Id and HTML body are passed to the template store. The plain-text body,
        /// recipients and subject are not used.
        /// </summary>
        [Route("personalreplytemplate", Name = "PostPersonalEmailReplyTemplate"), ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult PostPersonalReplyTemplate([FromBody]EmailUpdateModel emailUpdateModel)
        {
            try
            {
                mReplyTemplateService.SavePersonalReplyTemplate(Caller.Id, emailUpdateModel.Id, emailUpdateModel.EmailHtmlBody, ReplyTemplateMediaType.Email);

                return Ok();
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (ValidationException ve)
            {
                Logger.Log(this, ve);
                return new ValidationFailedResult(Request, ve.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Deletes the caller's personal email template named in the body. There is no
        /// ValidationException catch here, so such an error becomes 500.
        /// </summary>
        [Route("deletepersonalreplytemplate", Name = "PostDeletePersonalEmailReplyTemplate"), ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult PostDeletePersonalReplyTemplate([FromBody]StringModel fileName)
        {
            try
            {
                mReplyTemplateService.DeletePersonalReplyTemplate(Caller.Id, fileName.String, ReplyTemplateMediaType.Email);

                return Ok();
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (FileNotFoundException fnf)
            {
                Logger.Log(this, fnf);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }
    }
}
