/*
 * Exposes an authorized Web API under api/v1/sms that lists the caller's readable SMS queues and
 * lets the caller browse, read, save and delete SMS reply templates. Every action passes Caller.Id
 * to a service, and every template call also passes ReplyTemplateMediaType.Sms, so the services
 * decide what the caller may see while the controller only shapes the result. Each action wraps
 * one service call in the same try/catch ladder, which logs the exception and then turns its type
 * into an HTTP result. With no verb attributes, Web API picks the HTTP method from the Get, Post
 * or Delete prefix of each action name, which lets two actions share the personalreplytemplate
 * route.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using Elderix.RenvoVik.Infrastructure;

namespace Elderix.RenvoVik.Controllers
{
    /// <summary>
    /// Provides access to multimedia SMS (MMS) functions.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/sms")]
    [OpenApiTag("Sms", Description = "Provides access to multimedia SMS functions.")]
    public class SmsController : BaseApiController
    {
        /// <summary>
        /// Source of the queue list; its items are turned into models with mEntityCache in
        /// GetSmsQueues.
        /// </summary>
        private readonly ISmsService mSmsService;
        /// <summary>
        /// Configuration cache handed to each queue's ToModel call; no other action reads it.
        /// </summary>
        private readonly IObservableEntityCache mEntityCache;
        /// <summary>
        /// Backs every reply template action; each call is scoped to the caller and to the SMS
        /// media type.
        /// </summary>
        private readonly IReplyTemplateService mReplyTemplateService;

        /// <summary>
        /// Dependency injected constructor.
        /// </summary>
        /// <param name="smsService">The implemented ISmsService to use</param>
        /// <param name="entityCache">The configuration cache to use</param>
        /// <param name="replyTemplateService">The ReplyTemplateService to use</param>
        public SmsController(ISmsService smsService, IObservableEntityCache entityCache, IReplyTemplateService replyTemplateService)
        {
            // The dependencies are stored as given with no null checks, so a missing one only
            // shows up at first use, as an exception that the general catch turns into a 500.
            mSmsService = smsService;
            mEntityCache = entityCache;
            mReplyTemplateService = replyTemplateService;
        }

        /// <summary>
        /// Gets a list of permitted for reading SMS Queues that are configured in the system.
        /// </summary>
        /// <returns>A list of Queue Models containing the id, name and description of the queue</returns>
        [Route("queues", Name = "GetSmsQueues")]
        [ResponseType(typeof(ResourceCollection<QueueModel>))]
        public IHttpActionResult GetSmsQueues()
        {
            // The catch clauses run from specific to general, and C# rejects a catch for a base
            // type placed above one for a derived type, so any new handler must go above the final
            // catch (Exception). Unlike the template actions, this one has no
            // FileNotFoundException clause, so that exception ends in the 500 branch.
            try
            {
                // ToList forces the Select to run inside the try block; a lazy query would
                // otherwise be enumerated during serialization after the return, where exceptions
                // from GetQueues or ToModel would bypass these handlers.
                var queues = mSmsService.GetQueues(Caller.Id).Select(item => item.ToModel(mEntityCache)).ToList();
                return Ok(queues);
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                // An InvalidOperationException is treated as a permission refusal: its message
                // goes back to the client inside a ForbiddenResult, so service messages end up
                // visible to callers.
                return new ForbiddenResult(Request, e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                // Unauthorized() builds the standard 401 result; the exception's message is logged
                // but not returned.
                return Unauthorized();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                // Anything not matched above is logged and returned through InternalServerError,
                // which carries the exception object itself.
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Get all reply template folders
        /// </summary>
        /// <remarks>Get all reply template folders</remarks>
        /// <returns>The reply template folders</returns>
        [Route("replytemplatefolders", Name = "GetSmsReplyTemplateFolders")]
        [ResponseType(typeof(ReplyTemplateFolderModel))]
        public IHttpActionResult GetReplyTemplateFolders()
        {
            try
            {
                // The caller's personal SMS folders are returned exactly as the service builds
                // them, with no model conversion in the controller.
                var folderModel = mReplyTemplateService.GetPersonalReplyTemplateFolders(Caller.Id, ReplyTemplateMediaType.Sms);
                return Ok(folderModel);
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (FileNotFoundException e)
            {
                Logger.Log(this, e);
                // A FileNotFoundException from the template store maps to a plain 404 with no
                // body, here and in the other template actions.
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Get all reply templates
        /// </summary>
        /// <remarks>Get all reply templates</remarks>
        /// <returns>The reply templates</returns>
        [Route("replytemplates", Name = "GetSmsReplyTemplates")]
        [ResponseType(typeof(List<ReplyTemplateModel>))]
        public IHttpActionResult GetReplyTemplates()
        {
            try
            {
                // Same shape as the folders action, but the response is documented as a flat list
                // of ReplyTemplateModel.
                var folderModel = mReplyTemplateService.GetPersonalReplyTemplates(Caller.Id, ReplyTemplateMediaType.Sms);
                return Ok(folderModel);
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (FileNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Get templates base directory
        /// </summary>
        /// <remarks>Get templates base directory</remarks>
        /// <returns>Base directory to templates</returns>
        [Route("replytemplatesbasedirectory", Name = "GetSmsReplyTemplatesBaseDirectory")]
        [ResponseType(typeof(string))]
        public IHttpActionResult GetReplyTemplatesBaseDirectory()
        {
            try
            {
                // The result is the base directory string for the caller's SMS templates, handed
                // to Ok and serialized by the configured formatter.
                var folderModel = mReplyTemplateService.GetTemplateDir(Caller.Id, ReplyTemplateMediaType.Sms);
                return Ok(folderModel);
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (FileNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Get a specific reply template
        /// </summary>
        /// <remarks>Get a specific reply template</remarks>
        /// <returns>An SMS html body for success</returns>
        [Route("replytemplate", Name = "GetSmsReplyTemplate")]
        [ResponseType(typeof(ReplyTemplateModel))]
        public IHttpActionResult GetReplyTemplate(string filePath)
        {
            try
            {
                // filePath is a simple-typed parameter, so Web API binds it from the URI by
                // default; it is passed to the service unchanged together with the SMS media type.
                var replyTemplateModel = mReplyTemplateService.GetReplyTemplate(Caller.Id, filePath, ReplyTemplateMediaType.Sms);
                return Ok(replyTemplateModel);
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (FileNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// GetList retrieves your SMS reply template list
        /// </summary>
        /// <remarks>Get your SMS reply template list</remarks>
        /// <returns>A ReplyTemplateFolderModel List</returns>
        [Route("personalreplytemplatelist", Name = "GetPersonalSmsReplyTemplateList")]
        [ResponseType(typeof(List<ReplyTemplateFolderModel>))]
        public IHttpActionResult GetPersonalReplyTemplateList()
        {
            try
            {
                // The caller's personal SMS template list comes back typed as a list of
                // ReplyTemplateFolderModel and is passed to Ok unchanged.
                List<ReplyTemplateFolderModel> replyTemplateModelList = mReplyTemplateService.GetPersonalReplyTemplateList(Caller.Id, ReplyTemplateMediaType.Sms);
                return Ok(replyTemplateModelList);
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (FileNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Gets your SMS reply template.
        /// </summary>
        /// <remarks>Gets your SMS reply template</remarks>
        /// <returns>A reply template containing the html body</returns>
        [Route("personalreplytemplate", Name = "GetPersonalSmsReplyTemplate")]
        [ResponseType(typeof(StringModel))]
        public IHttpActionResult GetPersonalReplyTemplate(string fileName)
        {
            try
            {
                var htmlBody = mReplyTemplateService.GetPersonalReplyTemplate(Caller.Id, fileName, ReplyTemplateMediaType.Sms);
                // The service returns the template body as a string; wrapping it in StringModel
                // sends an object with a String property instead of a bare JSON string, matching
                // the declared response type.
                return Ok(new StringModel(){String =  htmlBody});
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (FileNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        ///  Save your SMS reply template
        /// </summary>
        /// <remarks>Save your SMS reply template</remarks>
        /// <returns>An empty response for success</returns>
        [Route("personalreplytemplate", Name = "PostPersonalSmsReplyTemplate")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult PostPersonalReplyTemplate([FromBody] EmailUpdateModel emailUpdateModel)
        {
            try
            {
                // The SMS body travels in EmailUpdateModel.EmailHtmlBody, and Id names the
                // template; both go to the service with the SMS media type. This action shares the
                // personalreplytemplate route with GetPersonalReplyTemplate and is chosen for POST
                // requests, while ApiExplorerSettings keeps it out of the generated API
                // description.
                mReplyTemplateService.SavePersonalReplyTemplate(Caller.Id, emailUpdateModel.Id, emailUpdateModel.EmailHtmlBody, ReplyTemplateMediaType.Sms);
                return Ok();
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (FileNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                // Only the save action catches ValidationException, returning a
                // ValidationFailedResult with the message; in the other actions the same exception
                // would fall through to the 500 branch.
                return new ValidationFailedResult(Request, e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Deletes your SMS reply template
        /// </summary>
        /// <remarks>Delete your SMS reply template</remarks>
        /// <returns>An empty response for success</returns>
        [Route("deletepersonalreplytemplate", Name = "DeletePersonalSmsReplyTemplate")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult DeletePersonalReplyTemplate(string fileName)
        {
            try
            {
                // fileName is bound from the URI, and this action answers DELETE requests on its
                // own route; success returns an empty 200 via Ok().
                mReplyTemplateService.DeletePersonalReplyTemplate(Caller.Id, fileName, ReplyTemplateMediaType.Sms);
                return Ok();
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (FileNotFoundException e)
            {
                Logger.Log(this, e);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                // Deletion failures of any type not mapped above surface as a 500 with the
                // exception attached, after being logged like the rest.
                return InternalServerError(e);
            }
        }
    }
}
