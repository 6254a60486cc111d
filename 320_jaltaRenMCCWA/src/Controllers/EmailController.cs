/*
 * Serves the web endpoints for an agent's email work items: previews, message bodies, replies and
 * forwards, draft creation and saving, accept, transfer, hold, junk, no-reply, discard and inline
 * image retrieval. Most actions log the request through mHelper and then hand the real work to
 * mEmailProvider, which the constructor builds from the same injected config, bus, mail converter,
 * index and search objects. Each conversation is addressed by its conversationId and resolved to a
 * stored message file through MessageConversation. Failures become HTTP results instead of
 * propagating. A FileNotFoundException usually yields 404 and also publishes a
 * WorkItemCompleteRequest with reason FileNotFound on the service bus, while other exceptions
 * yield 500 or 400 carrying the exception message. Actions that render views or prepare mail set
 * the thread culture from the employee first, so output follows that employee's language.
 */
using MassTransit;
using jaltaRen.Application.Data;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCCWA.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;
using Rebex.Mail;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.Threading;
using System.Web.Mvc;

namespace jaltaRen.MCCWA.Controllers
{
	[OutputCache(NoStore = true, Duration = 0, VaryByParam = "none")]
	public partial class EmailController : Controller
	{
		/// <summary>
		/// Helper taken from the config provider; in this class it is used only for LogRequest,
		/// which records each incoming action with its ids.
		/// </summary>
		private readonly IHelper mHelper;
		/// <summary>
		/// Mail converter injected by the container. GetImage loads stored message files into it
		/// and searches its MailMessage resources and attachments.
		/// </summary>
		private readonly IEmail mMail;
		private readonly IServiceBus mServiceBus;
		/// <summary>
		/// Passed into every MessageConversation built here and used to map an employee id to an
		/// agent id before completion requests are published.
		/// </summary>
		private readonly IConfigProvider mConfigProvider;
		/// <summary>
		/// Created in the constructor rather than injected, so the provider works on the same
		/// config, bus, converter, index and search instances this controller holds.
		/// </summary>
		private readonly IEmailProvider mEmailProvider;
		/// <summary>
		/// Index controller handed to each MessageConversation so it can locate a conversation's
		/// file and properties.
		/// </summary>
		private readonly IMessageIndexController mMessageIndexController;
		private readonly ISearch mSearch;
		/// <summary>
		/// Request context wrapper; only PostCreateDraft uses it, to read the query string.
		/// </summary>
		private readonly IHttpCustomContext mHttpCustomContext;

		/// <summary>
		/// Copies the injected dependencies into fields, builds the email provider from them and
		/// takes the helper from the config provider. It ends by throwing ArgumentNullException
		/// when serviceBus is null, after logging an error.
		/// </summary>
		public EmailController(IConfigProvider configProvider, IServiceBus serviceBus, IEmail emailConverter, IMessageIndexController messageIndexController, ISearch search, IHttpCustomContext httpCustomContext)
		{
			this.mConfigProvider = configProvider;
			this.mEmailProvider = new EmailProvider(configProvider, serviceBus, emailConverter, messageIndexController, search);
			this.mHelper = configProvider.Helper;
			this.mMail = emailConverter;
			// Tells the mail parser to skip headers it can't parse, so loading a stored message
			// with a malformed header doesn't fail the whole load when GetImage reads it.
			this.mMail.MailMessage.Settings.IgnoreUnparsableHeaders = true;
			this.mMessageIndexController = messageIndexController;
			this.mSearch = search;
			this.mHttpCustomContext = httpCustomContext;
			this.mServiceBus = serviceBus;

			// The bus is required because the not-found and already-handled paths publish
			// completion requests on it.
			if (mServiceBus == null)
			{
				Logger.Log(this, Level.Error, "EmailController was passed a null serviceBus");
				throw new ArgumentNullException("EmailController was passed a null serviceBus");
			}
		}

		/// <summary>
		/// A bare request to the controller gets an empty response body and no view.
		/// </summary>
		public ActionResult Index()
		{
			return new EmptyResult();
		}

		#region Get Actions

		/// <summary>
		/// Renders the preview view for a conversation. The queued flag comes from route data, the
		/// archive flag comes back from the provider, and the header can be hidden through the
		/// query string.
		/// </summary>
		[ActionName("Preview")]
		public ActionResult GetPreview(string conversationId, string employeeId, string monthDateReceived)
		{
			try
			{
				this.mHelper.LogRequest(Request, "Preview", conversationId, employeeId, monthDateReceived);

				SetCulture(GetEmployeeGuid(employeeId));

				// Casting a missing route value gives null. Only the exact text "queued" sets
				// isQueued, so null or any other value means not queued.
				var queued = (string)RouteData.Values["queued"];
				bool isQueued = queued == "queued";
				bool isArchived;

				// monthDateReceived is passed through unchanged; the provider reports through
				// isArchived whether the preview came from the archive, and the view reads that
				// from ViewBag.isArchive.
				ViewEmail preview = mEmailProvider.GetPreview(conversationId, isQueued, monthDateReceived, out isArchived);

				ViewBag.isArchive = isArchived;
				ViewBag.hideHeader = ShouldHideHeader();

				return View(preview);
			}
			catch (FileNotFoundException ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error getting preview for conversationId {0}: {1}", conversationId, ex));
				// Called without an employee id, so the published completion request carries
				// Guid.Empty as its agent.
				ConversationDoesNotExist(conversationId);
				// Asks IIS not to replace this error response with its own custom error page, so
				// the client receives the rendered Error view and its status code.
				Response.TrySkipIisCustomErrors = true;
				return View("Error", HttpStatus.GenerateStandardError(Response, (int)HttpStatusCode.NotFound));
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error getting preview for conversationId {0}: {1}", conversationId, ex));
				Response.TrySkipIisCustomErrors = true;
				return View("Error", HttpStatus.GenerateStandardError(Response, (int)HttpStatusCode.InternalServerError));
			}//end try catch
		}

		/// <summary>
		/// Same flow as Preview, except there is no queued flag and the provider's work timer
		/// variant builds the model; it reuses the Preview view by name.
		/// </summary>
		[ActionName("WorkTimerPreview")]
		public ActionResult GetWorkTimerPreview(string conversationId, string employeeId, string monthDateReceived)
		{
			try
			{
				this.mHelper.LogRequest(Request, "WorkTimerPreview", conversationId, employeeId, monthDateReceived);

				SetCulture(GetEmployeeGuid(employeeId));

				bool isArchived;

				ViewEmail preview = mEmailProvider.GetWorkTimerPreview(conversationId, monthDateReceived, out isArchived);

				ViewBag.isArchive = isArchived;
				ViewBag.hideHeader = ShouldHideHeader();

				return View("Preview", preview);
			}
			catch (FileNotFoundException ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error getting work timer preview for conversationId {0}: {1}", conversationId, ex));
				ConversationDoesNotExist(conversationId);
				Response.TrySkipIisCustomErrors = true;
				return View("Error", HttpStatus.GenerateStandardError(Response, (int)HttpStatusCode.NotFound));
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error getting work timer preview for conversationId {0}: {1}", conversationId, ex));
				Response.TrySkipIisCustomErrors = true;
				return View("Error", HttpStatus.GenerateStandardError(Response, (int)HttpStatusCode.InternalServerError));
			}//end try catch
		}

		/// <summary>
		/// Returns the provider's body string as raw content. It neither logs the request nor sets
		/// a culture, and a missing file still completes the work item as FileNotFound.
		/// </summary>
		[ActionName("Body")]
		public ActionResult GetBody(string conversationId)
		{
			try
			{
				string body = mEmailProvider.GetBody(conversationId);
				return Content(body);
			}
			catch (FileNotFoundException ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error getting body for conversationId {0}: {1}", conversationId, ex));
				ConversationDoesNotExist(conversationId);
				Response.TrySkipIisCustomErrors = true;
				return View("Error", HttpStatus.GenerateStandardError(Response, (int)HttpStatusCode.NotFound));
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error getting body for conversationId {0}: {1}", conversationId, ex));
				Response.TrySkipIisCustomErrors = true;
				return View("Error", HttpStatus.GenerateStandardError(Response, (int)HttpStatusCode.InternalServerError));
			}//end try catch
		}

		/// <summary>
		/// Saves the draft's current edit. Input validation is off because the bodies carry HTML.
		/// The draft's folder is checked before the file's existence, and that check comes before
		/// any write, so a draft that has left the editable folders is refused before anything is
		/// touched.
		/// </summary>
		[ActionName("Save")]
		[HttpPost]
		[ValidateInput(false)]
		public ActionResult PostSave(string conversationId, string emailHtmlBody, string emailPlainTextBody, string to, string cc, string bcc,
									 string subject, string employeeId, string isRetryExitSave, string originalId = "")
		{
			try
			{
				var messageConversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);

				// Both properties are read in one load; CurrentFolder feeds the folder rules and
				// Id is passed as the third argument of CanSaveOrSend.
				var props = messageConversation.LoadProperties(PropertyName.CurrentFolder, PropertyName.Id);
				string currentContainer = messageConversation.GetProperty(props, PropertyName.CurrentFolder);
				string draftId = messageConversation.GetProperty(props, PropertyName.Id);

				// A refused draft raises a plain Exception, which the general catch below turns
				// into a 500 whose description contains this message.
				if (!CanSaveOrSend(conversationId, currentContainer, draftId))
				{
					throw new Exception(string.Format("Can't save draft conversation {0}, not an active draft", conversationId));
				}

                // A draft whose file is already gone answers 200 with a "no save" description. No
                // completion request is published on this path, unlike the FileNotFoundException
                // branch.
                if (!System.IO.File.Exists(messageConversation.GetFilePath()))
                {
                    this.mHelper.LogRequest(Request, "NoSave", conversationId, employeeId);
                    return new HttpStatusCodeResult(HttpStatusCode.OK, string.Format("ID: {0} has been deleted, no save!", conversationId));
                }

				this.mHelper.LogRequest(Request, "Save", messageConversation.ConversationId, employeeId);
				// Convert.ToBoolean maps null to false and accepts "true" or "false" in any letter
				// case; any other text throws FormatException and ends as a 500.
				bool isRetryExitSaveFlag = Convert.ToBoolean(isRetryExitSave);

				// The last argument tells the provider whether a plain text body was supplied. For
				// example, emailPlainTextBody "Hi" passes "Hi" and true, while null or "" passes
				// string.Empty and false.
				if (!string.IsNullOrEmpty(emailPlainTextBody))
				{
					mEmailProvider.SaveConversation(messageConversation, emailHtmlBody, emailPlainTextBody, to, cc, bcc, subject, isRetryExitSaveFlag, true);
				}
				else
				{
					mEmailProvider.SaveConversation(messageConversation, emailHtmlBody, string.Empty, to, cc, bcc, subject, isRetryExitSaveFlag, false);
				}

				return new HttpStatusCodeResult(HttpStatusCode.OK, string.Format("ID: {0} saved successfully!", messageConversation.ConversationId));
			}
			catch (FileNotFoundException ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error saving for conversationId {0}: {1}", conversationId, ex));
				// Unlike the view actions, this passes employeeId, so the completion request is
				// tied to that employee's email agent.
				ConversationDoesNotExist(conversationId, employeeId);
				return new HttpStatusCodeResult(HttpStatusCode.NotFound, string.Format("[{0}] file not found", conversationId));
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error saving for conversationId {0}: {1}", conversationId, ex));
				return new HttpStatusCodeResult(HttpStatusCode.InternalServerError, string.Format("[{0}] {1}", conversationId, ex.Message));
			}//end try catch
		}

		/// <summary>
		/// Opens a reply to the given conversation; the shared GetEmail does the loading and
		/// rendering.
		/// </summary>
		[ActionName("Reply")]
		public ActionResult GetReply(string conversationId, string employeeId)
		{
			this.mHelper.LogRequest(Request, "Reply", conversationId, employeeId);
			return GetEmail(conversationId, employeeId, ActionType.Reply);
		}

		/// <summary>
		/// Opens a forward of the given conversation through GetEmail.
		/// </summary>
		[ActionName("Forward")]
		public ActionResult GetForward(string conversationId, string employeeId)
		{
			this.mHelper.LogRequest(Request, "Forward", conversationId, employeeId);
			return GetEmail(conversationId, employeeId, ActionType.Forward);
		}

		/// <summary>
		/// Reopens the conversation for a retry through GetEmail.
		/// </summary>
		[ActionName("Retry")]
		public ActionResult GetRetry(string conversationId, string employeeId)
		{
			this.mHelper.LogRequest(Request, "Retry", conversationId, employeeId);
			return GetEmail(conversationId, employeeId, ActionType.Retry);
		}

		/// <summary>
		/// Opens the conversation as a new draft through GetEmail.
		/// </summary>
		[ActionName("NewDraft")]
		public ActionResult GetNewDraft(string conversationId, string employeeId)
		{
			this.mHelper.LogRequest(Request, "NewDraft", conversationId, employeeId);
			return GetEmail(conversationId, employeeId, ActionType.Draft);
		}

		/// <summary>
		/// Reopens a saved reply draft. The draft stores the id of the message it answers, and the
		/// reply view is built from that original message while the draft id travels along as the
		/// last GetEmail argument. Exceptions raised while building or reading the conversation
		/// here are not caught in this method.
		/// </summary>
		[ActionName("InboxDraft")]
		public ActionResult GetInboxDraft(string conversationId, string employeeId)
		{
			this.mHelper.LogRequest(Request, "InboxDraft", conversationId, employeeId);
			var messageConversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);

			// The "as string" cast yields null when the property is absent or not a string, and
			// that takes the delete path below.
			string originalId = messageConversation.LoadProperty(PropertyName.OriginalMessageIdReplyingTo) as string;

			if (string.IsNullOrWhiteSpace(originalId))
			{
				Logger.Log(this, Level.Error, "No original message id replying to found for {0}, deleting it.", conversationId);
				mEmailProvider.DeleteEmail(messageConversation);
				// Flag read by the Error view; it is the string "true", not a bool.
				ViewBag.RemoveItem = "true";
				this.Response.TrySkipIisCustomErrors = true;
				return View("Error", HttpStatus.GenerateStandardError(Response, (int)HttpStatusCode.InternalServerError));
			}
			return GetEmail(originalId, employeeId, ActionType.Reply, conversationId);
		}

		/// <summary>
		/// Same as InboxDraft for forward drafts, reading the id of the message being forwarded and
		/// opening it with ActionType.Forward.
		/// </summary>
		[ActionName("ForwardDraft")]
		public ActionResult GetForwardDraft(string conversationId, string employeeId)
		{
			this.mHelper.LogRequest(Request, "ForwardDraft", conversationId, employeeId);
			var messageConversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);

			string originalId = messageConversation.LoadProperty(PropertyName.OriginalMessageIdForwardingFrom) as string;

			if (string.IsNullOrWhiteSpace(originalId))
			{
				Logger.Log(this, Level.Error, "No original message id forwarding from found for {0}, deleting it.", conversationId);
				mEmailProvider.DeleteEmail(messageConversation);
				ViewBag.RemoveItem = "true";
				this.Response.TrySkipIisCustomErrors = true;
				return View("Error", HttpStatus.GenerateStandardError(Response, (int)HttpStatusCode.InternalServerError));
			}
			return GetEmail(originalId, employeeId, ActionType.Forward, conversationId);
		}

		/// <summary>
		/// Probes a reply template file and answers with a status code only. A false result and
		/// FileNotFoundException give 404, InvalidOperationException gives 403,
		/// UnauthorizedAccessException gives 401 and anything else gives 500. The specific catches
		/// must stay above the general one, or they would never be reached.
		/// </summary>
		[ActionName("checkreplytemplatefileaccess")]
		public ActionResult GetCheckReplyTemplateFileAccess(string filePath)
		{
			try
			{
				return mEmailProvider.CanReadTemplateFile(filePath)
					? new HttpStatusCodeResult(HttpStatusCode.OK)
					: new HttpStatusCodeResult(HttpStatusCode.NotFound);
			}
			catch (InvalidOperationException)
			{
				return new HttpStatusCodeResult(HttpStatusCode.Forbidden);
			}
			catch (UnauthorizedAccessException)
			{
				return new HttpStatusCodeResult(HttpStatusCode.Unauthorized);
			}
			catch (FileNotFoundException)
			{
				return new HttpStatusCodeResult(HttpStatusCode.NotFound);
			}
			catch (Exception)
			{
				return new HttpStatusCodeResult(HttpStatusCode.InternalServerError);
			}//end try catch
		}

		/// <summary>
		/// The same status mapping as the file check, applied to a template directory probe.
		/// </summary>
		[ActionName("checkreplytemplatedirectoryaccess")]
		public ActionResult GetCheckReplyTemplateDirectoryAccess(string filePath)
		{
			try
			{
				return mEmailProvider.CanReadTemplateDirectory(filePath)
						   ? new HttpStatusCodeResult(HttpStatusCode.OK)
						   : new HttpStatusCodeResult(HttpStatusCode.NotFound);
			}
			catch (InvalidOperationException)
			{
				return new HttpStatusCodeResult(HttpStatusCode.Forbidden);
			}
			catch (UnauthorizedAccessException)
			{
				return new HttpStatusCodeResult(HttpStatusCode.Unauthorized);
			}
			catch (FileNotFoundException)
			{
				return new HttpStatusCodeResult(HttpStatusCode.NotFound);
			}
			catch (Exception)
			{
				return new HttpStatusCodeResult(HttpStatusCode.InternalServerError);
			}//end try catch
		}

		/// <summary>
		/// Accepts an email for an agent. The provider returns the new draft id, which is sent back
		/// inside the status description. No verb attribute is set, so any HTTP method reaches this
		/// action.
		/// </summary>
		[ActionName("EmailAccept")]
		public ActionResult PostEmailAccept(string conversationId, string employeeId, string queueId, string queueReporting, string queueName, string emailAcceptType)
		{
			try
			{
				this.mHelper.LogRequest(Request, string.Format("EmailAccept: {0}", emailAcceptType), conversationId, employeeId);
				SetCulture(GetEmployeeGuid(employeeId));

				string draftId = mEmailProvider.PrepareEmail(conversationId, employeeId, queueId, queueReporting, queueName, emailAcceptType);
				// The draft id is wrapped in << and >> inside the description, for example
				// "EmailAccept for X success! Draft id:<<Y>>".
				return new HttpStatusCodeResult(HttpStatusCode.OK, string.Format("EmailAccept for {0} success! Draft id:<<{1}>>", conversationId, draftId));
			}
			catch (AccessViolationException ex)
			{
				// An AccessViolationException from PrepareEmail is logged at Info level, not
				// Error, and maps to 417 with its message.
				Logger.Log(this, Level.Info, ex.Message);
				return new HttpStatusCodeResult(HttpStatusCode.ExpectationFailed, string.Format("{0}", ex.Message));
			}
			catch (UpdateException ex)
			{
				// An UpdateException from PrepareEmail is also logged at Info and maps to 410
				// Gone.
				Logger.Log(this, Level.Info, ex.Message);
				return new HttpStatusCodeResult(HttpStatusCode.Gone, string.Format("{0}", ex.Message));
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error on EmailAccept for conversationId {0}: {1}", conversationId, ex));
				return new HttpStatusCodeResult(HttpStatusCode.InternalServerError, string.Format("[{0}] {1}", conversationId, ex.Message));
			}//end try catch
		}

		/// <summary>
		/// Creates a fresh draft for the employee. Optional to, from, subject and case values come
		/// from the query string, and the provider's ActionResult is returned as is.
		/// </summary>
		[ActionName("CreateDraft")]
		[HttpPost]
		[ValidateInput(false)]
		public ActionResult PostCreateDraft(string employeeId)
		{
			try
			{
				this.mHelper.LogRequest(Request, "CreateDraft", employeeId);
				var guid = GetEmployeeGuid(employeeId);
				SetCulture(guid);

				string emailAddressTo = null;
				string emailAddressFrom = null;
				string subject = null;
				string caseValue = null;

				var urlParams = mHttpCustomContext.QueryString();

				// HasKeys is false for an empty query string, and also when the only entries have
				// no key name; in both cases all four values stay null. For "?subject=Hi&case=42"
				// only subject and caseValue are set, and Get returns null for the absent keys.
				if (urlParams.HasKeys() == true)
				{
					emailAddressTo = urlParams.Get("to");
					emailAddressFrom = urlParams.Get("from");
					subject = urlParams.Get("subject");
					caseValue = urlParams.Get("case");
				}

				return mEmailProvider.CreateEmailDraft(guid, ActionType.Draft, null, emailAddressFrom, emailAddressTo, subject, caseValue);
			} 
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error creating draft for employee {0}: {1}", employeeId, ex));
				return new HttpStatusCodeResult(HttpStatusCode.InternalServerError, ex.Message);
			}//end try catch
		}

		#endregion

		#region Post Actions

		/// <summary>
		/// Moves the conversation to another destination. destinationType is bound from the request
		/// by model binding, and a missing file also completes the work item as FileNotFound for
		/// the invoking employee's agent.
		/// </summary>
		[ActionName("Transfer")]
		[HttpPost]
		[ValidateInput(false)]
		public ActionResult PostTransfer(string conversationId, string invokingEmployeeId,
														TransferDestinationType destinationType, string destination)
		{
			try
			{
				string LoggingRequest = string.Format("Transfer. Type:{0} Destination:{1}", destinationType, destination);
				this.mHelper.LogRequest(Request, LoggingRequest, conversationId, invokingEmployeeId);
				mEmailProvider.Transfer(conversationId, invokingEmployeeId, destinationType, destination);
                return new HttpStatusCodeResult(HttpStatusCode.OK,
                                string.Format("Item {0} Transfered to {1} -> {2}!", conversationId, destinationType, destination));
			}
			catch (FileNotFoundException ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error transferring for conversationId {0}: {1}", conversationId, ex));
				ConversationDoesNotExist(conversationId, invokingEmployeeId);
				return new HttpStatusCodeResult(HttpStatusCode.NotFound, string.Format("Error transferring for conversationId {0}: {1}",
											  conversationId, ex.Message));
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error transferring for conversationId {0}: {1}",
											 conversationId, ex));
				return new HttpStatusCodeResult(HttpStatusCode.InternalServerError,
								string.Format("Error transferring for conversationId {0}: {1}", conversationId, ex.Message));
			}//end try catch
		}

		/// <summary>
		/// Marks the conversation as needing no reply; the folder enum's name doubles as the logged
		/// action name.
		/// </summary>
		[ActionName("NoReply")]
		[HttpPost]
		[ValidateInput(false)]
		public ActionResult PostNoReply(string conversationId, string employeeId)
		{
			try
			{
				this.mHelper.LogRequest(Request, FolderNames.NoReply.ToString(), conversationId, employeeId);
				mEmailProvider.NoReply(conversationId, employeeId, NodeTypes.Email);
                return new HttpStatusCodeResult(HttpStatusCode.OK, string.Format("Item {0} is updated with NoReply!", conversationId));
			}
			catch (FileNotFoundException ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error noreplying for conversationId {0}: {1}", conversationId, ex));
				ConversationDoesNotExist(conversationId, employeeId);
				return new HttpStatusCodeResult(HttpStatusCode.NotFound, string.Format("Error noreplying for conversationId {0}: {1}",
											  conversationId, ex.Message));
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error noreplying for conversationId {0}: {1}", conversationId, ex));
				return new HttpStatusCodeResult(HttpStatusCode.InternalServerError,
												 string.Format("Error noreplying for conversationId {0}: {1}", conversationId, ex.Message));
			}//end try catch
		}

		/// <summary>
		/// Marks the conversation as junk, with the same log, not-found and error handling as
		/// NoReply.
		/// </summary>
		[ActionName("Junk")]
		[HttpPost]
		[ValidateInput(false)]
		public ActionResult PostJunk(string conversationId, string employeeId)
		{
			try
			{
				this.mHelper.LogRequest(Request, FolderNames.Junk.ToString(), conversationId, employeeId);
				mEmailProvider.Junk(conversationId, employeeId, NodeTypes.Email);
                return new HttpStatusCodeResult(HttpStatusCode.OK, string.Format("Item {0} is updated with Junk!", conversationId));
			}
			catch (FileNotFoundException ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error junking for conversationId {0}: {1}", conversationId, ex));
				ConversationDoesNotExist(conversationId, employeeId);
				return new HttpStatusCodeResult(HttpStatusCode.NotFound, string.Format("Error junking for conversationId {0}: {1}",
											  conversationId, ex.Message));
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error junking for conversationId {0}: {1}", conversationId, ex));
				return new HttpStatusCodeResult(HttpStatusCode.InternalServerError,
						 string.Format("Error junking for conversationId {0}: {1}", conversationId, ex.Message));
			}//end try catch
		}

		/// <summary>
		/// Discards the agent's draft; a missing file completes the work item as FileNotFound for
		/// this employee.
		/// </summary>
		[ActionName("DiscardDraft")]
		[HttpPost]
		[ValidateInput(false)]
		public ActionResult PostDiscardDraft(string conversationId, string employeeId)
		{
			try
			{
				this.mHelper.LogRequest(Request, "Discard Draft", conversationId, employeeId);
				mEmailProvider.DiscardDraft(conversationId, employeeId, NodeTypes.Email);
                return new HttpStatusCodeResult(HttpStatusCode.OK, string.Format("Item {0} has been discarded!", conversationId));
			}
			catch (FileNotFoundException ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error discarding draft {0}: {1}", conversationId, ex));
				ConversationDoesNotExist(conversationId, employeeId);
				return new HttpStatusCodeResult(HttpStatusCode.NotFound, string.Format("Error discarding draft {0}: {1}",
											conversationId, ex.Message));
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error discarding draft {0}: {1}", conversationId, ex));
				return new HttpStatusCodeResult(HttpStatusCode.InternalServerError,
						 string.Format("Error discarding draft {0}: {1}", conversationId, ex.Message));
			}//end try catch
		}

		/// <summary>
		/// Discards a forward draft for the conversation, with the same handling as DiscardDraft.
		/// </summary>
		[ActionName("DiscardForwardDraft")]
		[HttpPost]
		[ValidateInput(false)]
		public ActionResult PostDiscardForwardDraft(string conversationId, string employeeId)
		{
			try
			{
				this.mHelper.LogRequest(Request, "Discard Forward Draft", conversationId, employeeId);
				mEmailProvider.DiscardForwardDraft(conversationId, employeeId, NodeTypes.Email);
				return new HttpStatusCodeResult(HttpStatusCode.OK, string.Format("Forward draft for {0} has been discarded!", conversationId));
			}
			catch (FileNotFoundException ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error discarding forward draft for conversationId {0}: {1}", conversationId, ex));
				ConversationDoesNotExist(conversationId, employeeId);
				return new HttpStatusCodeResult(HttpStatusCode.NotFound, string.Format("Error discarding forward draft for conversationId {0}: {1}",
											  conversationId, ex.Message));
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error discarding forward draft for conversationId {0}: {1}", conversationId, ex));
				return new HttpStatusCodeResult(HttpStatusCode.InternalServerError,
						 string.Format("Error discarding forward draft for conversationId {0}: {1}", conversationId, ex.Message));
			}//end try catch
		}

		/// <summary>
		/// Declines the conversation for the given queue. There is no FileNotFoundException branch
		/// here, so a missing file gives a 500 and publishes nothing.
		/// </summary>
		[ActionName("Decline")]
		[HttpPost]
		[ValidateInput(false)]
		public ActionResult PostDecline(string conversationId, string employeeId, string queueId)
		{
			try
			{
				this.mHelper.LogRequest(Request, "Decline", conversationId, employeeId);
				mEmailProvider.Decline(conversationId, employeeId, NodeTypes.Email, queueId);
                return new HttpStatusCodeResult(HttpStatusCode.OK, string.Format("Item {0} is Declined!", conversationId));
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error declining for conversationId {0}: {1}", conversationId, ex));
				return new HttpStatusCodeResult(HttpStatusCode.InternalServerError,
						 string.Format("Error declining for conversationId {0}: {1}", conversationId, ex.Message));
			}//end try catch
		}

		/// <summary>
		/// Puts the conversation on hold; every failure, including a missing file, gives a 500.
		/// </summary>
		[ActionName("Hold")]
		[HttpPost]
		[ValidateInput(false)]
		public ActionResult PostHold(string conversationId, string employeeId)
		{
			try
			{
				this.mHelper.LogRequest(Request, "Hold", conversationId, employeeId);
				mEmailProvider.Hold(conversationId, employeeId, NodeTypes.Email);
				return new HttpStatusCodeResult(HttpStatusCode.OK, string.Format("Item {0} is placed on Hold!", conversationId));
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error holding for conversationId {0}: {1}", conversationId, ex));
				return new HttpStatusCodeResult(HttpStatusCode.InternalServerError,
						 string.Format("Error holding for conversationId {0}: {1}", conversationId, ex.Message));
			}//end try catch
		}

		/// <summary>
		/// Takes the conversation off hold, with the same all-500 error handling as Hold.
		/// </summary>
		[ActionName("RemoveHold")]
		[HttpPost]
		[ValidateInput(false)]
		public ActionResult PostRemoveHold(string conversationId, string employeeId)
		{
			try
			{
				this.mHelper.LogRequest(Request, "RemoveHold", conversationId, employeeId);
				mEmailProvider.RemoveHold(conversationId, employeeId, NodeTypes.Email);
				return new HttpStatusCodeResult(HttpStatusCode.OK, string.Format("Item {0} is removed from Hold!", conversationId));
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error remove holding for conversationId {0}: {1}", conversationId, ex));
				return new HttpStatusCodeResult(HttpStatusCode.InternalServerError,
						 string.Format("Error remove holding for conversationId {0}: {1}", conversationId, ex.Message));
			}//end try catch
		}

		/// <summary>
		/// Lets an agent pick the conversation; the provider builds the success result itself.
		/// </summary>
		[ActionName("Pick")]
		[HttpPost]
		[ValidateInput(false)]
		public ActionResult PostPick(string conversationId, string employeeId)
		{
			try
			{
				this.mHelper.LogRequest(Request, "Pick", conversationId, employeeId);
				return mEmailProvider.Pick(conversationId, employeeId);
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error picking for conversationId {0}: {1}", conversationId, ex));
				return new HttpStatusCodeResult(HttpStatusCode.InternalServerError,
						 string.Format("Error picking for conversationId {0}: {1}", conversationId, ex.Message));
			}//end try catch
		}

		/// <summary>
		/// Tags the conversation with a category folder through the provider, which returns the
		/// result. Other failures give 400 instead of 500, and the not-found path publishes without
		/// an employee, so the agent is Guid.Empty.
		/// </summary>
		[ActionName("TagCategory")]
		[HttpPost]
		[ValidateInput(false)]
		public ActionResult PostTagCategory(string conversationId, string employeeId, string category)
		{
			try
			{
				this.mHelper.LogRequest(Request, string.Format("Tag Category: {0}", category), conversationId, employeeId);
				MessageConversation messageConversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);
				return mEmailProvider.TagFolder(messageConversation, employeeId, category);
			}
			catch (FileNotFoundException ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error tagging folder for conversationId {0}: {1}", conversationId, ex));
				ConversationDoesNotExist(conversationId);
				return new HttpStatusCodeResult(HttpStatusCode.NotFound, string.Format("Error tagging folder for conversationId {0}: {1}",
											conversationId, ex.Message));
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error tagging folder for conversationId {0}: {1}", conversationId, ex));
				return new HttpStatusCodeResult(HttpStatusCode.BadRequest,
						 string.Format("Item {0} tagged with {1} fail: {2}!", conversationId, category, ex.Message));
			}//end try catch
		}

		/// <summary>
		/// Changes one named property on the conversation; the provider interprets propertyName,
		/// propertyValue and actionType. Every failure, including a missing file, gives 400 and
		/// publishes nothing.
		/// </summary>
		[ActionName("ChangeProperty")]
		[HttpPost]
		[ValidateInput(false)]
		public ActionResult PostChangeProperty(string conversationId, string employeeId, string propertyName, string propertyValue, string actionType)
		{
			try
			{
				this.mHelper.LogRequest(Request, string.Format("Change Property: {0} - {1}", propertyName, propertyValue), conversationId, employeeId);
				return mEmailProvider.ChangeProperty(conversationId, employeeId, propertyName, propertyValue, actionType);
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error changing property for conversationId {0}: {1}", conversationId, ex));
				return new HttpStatusCodeResult(HttpStatusCode.BadRequest,
						 string.Format("Item {0} changing property {1} to value {2} fail: {3}!", conversationId, propertyName, propertyValue, ex.Message));
			}//end try catch
		}

		#endregion


		#region Gets

		/// <summary>
		/// Copies FAQ resources referenced by faqHtml and filePaths from this conversation to the
		/// conversation whose id the provider reports as its original. The source path is validated
		/// before the original id is looked up, and a FileNotFoundException from any step gives 404
		/// plus a FileNotFound completion.
		/// </summary>
		[ActionName("CheckFAQResource")]
		[HttpPost]
		[ValidateInput(false)]
		public ActionResult PostCheckFAQResource(string conversationId, string faqHtml, string filePaths)
		{
			try
			{
				Logger.Log(this, Level.Debug, "Checking FAQ Resource for {0}", conversationId);
				var sourceConversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);

				sourceConversation.ValidateFilePath();

				var originalId = mEmailProvider.GetOriginalId(sourceConversation);
				var destinationConversation = new MessageConversation(originalId, mMessageIndexController, mConfigProvider);

				mEmailProvider.CopyResources(sourceConversation, destinationConversation, faqHtml, filePaths);
				return new HttpStatusCodeResult(HttpStatusCode.OK, string.Format("Item {0} checked for FAQ resources!", conversationId));
			}
			catch (FileNotFoundException ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error checking FAQ resource for conversationId {0}: {1}", conversationId, ex));
				ConversationDoesNotExist(conversationId);
				return new HttpStatusCodeResult(HttpStatusCode.NotFound, string.Format("[{0}] file not found", conversationId));
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error checking FAQ resource for conversationId {0}: {1}", conversationId, ex));
				return new HttpStatusCodeResult(HttpStatusCode.InternalServerError, string.Format("[{0}] {1}", conversationId, ex.Message));
			}//end try catch

		}

		/// <summary>
		/// Gets the queues available to the employee for this conversation, filters them through
		/// the provider's check against the mail servers, and returns the result as JSON.
		/// </summary>
		[ActionName("EmailQueues")]
		public ActionResult GetEmailQueues(string conversationId, string employeeId)
        {
            try
			{
                var queueInfos = mEmailProvider.VerifyQueueEmailsAgainstMailServers(employeeId, mEmailProvider.GetEmailQueues(employeeId, conversationId));
                // AllowGet is needed because MVC refuses to return JSON to a GET request without
                // it.
                return Json(queueInfos, JsonRequestBehavior.AllowGet);
            }
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, string.Format("Error getting email queues for conversationId {0}: {1}", conversationId, ex));
				return new HttpStatusCodeResult(HttpStatusCode.InternalServerError, ex.Message);
			}//end try catch
		}

        /// <summary>
        /// Changes the From address for the conversation in the given queue. The address is read
        /// straight from the "email" query value, which is null when absent, and the provider's
        /// result is returned as JSON.
        /// </summary>
        [ActionName("UpdateFrom")]
        public ActionResult UpdateFrom(string conversationId, string queueId)
        {
            try
            {
                var email = Request.QueryString["email"];
                var updatedFrom = mEmailProvider.UpdateFrom(conversationId, queueId, email);
                return Json(updatedFrom, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, $"Error updating FROM email address in queue {queueId} for conversationId {conversationId}: {ex}");
                return new HttpStatusCodeResult(HttpStatusCode.InternalServerError, ex.Message);
            }
        }

        /// <summary>
        /// Route for FAQ images; it only reorders arguments, because GetImage takes resourceId
        /// before employeeId.
        /// </summary>
        public ActionResult GetFaqImage(string conversationId, string employeeId, string resourceId)
        {
            return GetImage(conversationId, resourceId, employeeId);
        }


        /// <summary>
        /// Returns an embedded image's bytes with its media type. Every miss or failure returns
        /// null, which MVC turns into an empty response rather than an error status.
        /// </summary>
        public ActionResult GetImage(string conversationId, string resourceId, string employeeId)
		{
			try
			{
				if (resourceId == null)
				{
					return null;
				}

                LinkedResource linkedResource = null;
                Attachment inlineAttachment = null;

                // The literal "faq" selects the FAQ resource store instead of a conversation file,
                // and employeeId is used only on this branch.
                if (conversationId == "faq")
                {
                    linkedResource = mEmailProvider.GetFAQResource(resourceId, employeeId);
                }
                else
                {
                    // Resolves the conversation's file and loads it into the shared mail
                    // converter, so the searches below run against that message.
                    String conversationFilepath = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider).GetFilePath();

                    mMail.FilePath = conversationFilepath;
                    mMail.Load(conversationFilepath, conversationId);

                    // A resource matches on its Content-ID or on its URL-decoded Content-Location.
                    // For example, a Content-Location of "logo%20a.png" matches resourceId "logo
                    // a.png"; a null location decodes to null and never matches.
                    linkedResource = mMail.MailMessage.Resources.FirstOrDefault(image =>
                    {
                        if (image.ContentId != null && image.ContentId.Id == resourceId)
                        {
                            return true;
                        }
                        if (WebUtility.UrlDecode(image.ContentLocation) == resourceId)
                        {
                            return true;
                        }
                        return false;
                    });

                    // Attachments are searched only when no linked resource matched, using the
                    // same two matching rules.
                    if (linkedResource == null)
                    {
                        inlineAttachment = mMail.MailMessage.Attachments.FirstOrDefault(image =>
                        {
                            if (image.ContentId != null && image.ContentId.Id == resourceId)
                            {
                                return true;
                            }
                            if (WebUtility.UrlDecode(image.ContentLocation) == resourceId)
                            {
                                return true;
                            }
                            return false;
                        });
                    }
                }

                if (linkedResource != null || inlineAttachment != null)
                {
                    // The content is copied into memory so it can be returned as a byte array; a
                    // zero-length stream returns null instead of an empty file.
                    using (MemoryStream readStream = new MemoryStream())
                    {
                        using (Stream resource = linkedResource != null ? linkedResource.GetContentStream() : inlineAttachment.GetContentStream())
                        {
                            resource.CopyTo(readStream);
                            // The media type comes from whichever object matched, so the linked
                            // resource wins when both could apply.
                            return readStream.Length > 0 ? File(readStream.ToArray(), linkedResource != null ? linkedResource.MediaType : inlineAttachment.MediaType) : null;
                        }
                    }
                }
            }
			catch (Exception ex)
			{
				// Errors are logged and swallowed, and control falls through to the null result
				// below.
				Logger.Log(Level.Error, "Error getting images for conversation {0}: {1}", conversationId, ex);
			}

			return null;
		}

		#endregion

		#region Utility Methods

		/// <summary>
		/// Returns the parsed GUID, or Guid.Empty when employeeId is null or not a GUID, since
		/// TryParse leaves its output at the default. A warning is logged in that case, and callers
		/// go on with the empty value.
		/// </summary>
		private Guid GetEmployeeGuid(string employeeId)
		{
			Guid guid;
			if (!Guid.TryParse(employeeId, out guid))
			{
				Logger.Log(this, Level.Warning, "Invalid GUID format for employee Id {0}", employeeId);
			}
			return guid;
		}

		/// <summary>
		/// Sets the request thread's culture and UI culture and ViewBag.Culture from the employee's
		/// language. It keeps "en-US" for Guid.Empty, for the workflow employee id constant, and
		/// when no employee record is found. An unknown language code makes the CultureInfo
		/// constructor throw, which the calling action's catch handles.
		/// </summary>
		private void SetCulture(Guid employeeGuid)
		{
			string culture = "en-US";
			if (employeeGuid != Guid.Empty && employeeGuid != global::Elderix.Routing.Workflow.Common.Variable.SystemVariableConstants.WorkflowEmployeeId)
			{
				var anEmployee = Entity<Employee>.GetByID(employeeGuid);
				if (anEmployee != null)
				{
					culture = jaltaRen.Lookup.Utility.getLanguageCodeForID(anEmployee.Language);
				}
				else
				{
					Logger.Log(this, Level.Warning, "Unable to find employee with GUID {0} to set language culture", employeeGuid);
				}
			}
			Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
			ViewBag.Culture = culture;
		}

		/// <summary>
		/// Publishes a WorkItemCompleteRequest with reason FileNotFound, timestamped now, so the
		/// work item for a vanished file is closed. With no employee id the agent stays Guid.Empty;
		/// otherwise the id is mapped to the employee's email agent.
		/// </summary>
		private void ConversationDoesNotExist(string conversationId, string employeeId = "")
		{
			Guid agentId = Guid.Empty;

			if (string.IsNullOrWhiteSpace(employeeId))
			{
				Logger.Log(this, Level.Warning, "ConversationDoesNotExist -> empty employeeId");
			}
			else
			{
				agentId = mConfigProvider.GetAgentIdFromEmployeeIdByMedia(employeeId, NodeTypes.Email);
			}

            Logger.Log(this, Level.Error, "The file [{0}] does not exist on the file system!", conversationId);
            var request = new WorkItemCompleteRequest(conversationId, WorkItemCompletedReason.FileNotFound, NodeTypes.Email, DateTimeOffset.Now)
			{
				AgentID = agentId
			};
			mServiceBus.Publish(request);
			Logger.Log(this, Level.Debug, "MT=> Published WorkItemCompleteRequest with Reason '{0}' for Interaction Id: {1}, Agent Guid: {2} (Employee Guid: {3})", WorkItemCompletedReason.FileNotFound.ToString(), conversationId, agentId, employeeId);
		}

		/// <summary>
		/// Publishes a completion request with reason Handled for a conversation already in the
		/// archive. Unlike ConversationDoesNotExist, it always maps the employee id, with no check
		/// for an empty value.
		/// </summary>
		private void ConversationAlreadyHandled(string conversationId, string employeeId)
		{
			Guid agentId = mConfigProvider.GetAgentIdFromEmployeeIdByMedia(employeeId, NodeTypes.Email);

            Logger.Log(this, Level.Error, "The file [{0}] is in the archive and has already been handled!", conversationId);
            var request = new WorkItemCompleteRequest(conversationId, WorkItemCompletedReason.Handled, NodeTypes.Email, DateTimeOffset.Now)
            {
                AgentID = agentId
            };
            mServiceBus.Publish(request);
            Logger.Log(this, Level.Debug, "MT=> Published WorkItemCompleteRequest with Reason '{0}' for Interaction Id: {1}, Agent Guid: {2} (Employee Guid: {3})", WorkItemCompletedReason.Handled.ToString(), conversationId, agentId, employeeId);
		}

		/// <summary>
		/// Decides whether a draft may still be saved or sent by its folder name. DeletedEmail,
		/// Sent, NoReply, Junk and Archive refuse. FailedRoute is allowed only when the third
		/// argument equals the FailedSend name, and any other folder, Inbox for example, is
		/// allowed. The comparisons are exact, case-sensitive matches against the enum names.
		/// </summary>
		private bool CanSaveOrSend(string draftId, string draftFolder, string failedRouteReason)
		{
			if (draftFolder == FolderNames.DeletedEmail.ToString() ||
				draftFolder == FolderNames.Sent.ToString() ||
				draftFolder == FolderNames.NoReply.ToString() ||
				draftFolder == FolderNames.Junk.ToString() ||
				draftFolder == FolderNames.Archive.ToString())
			{
				Logger.Log(this, Level.Error, "Conversation {0} is {1}, can't send/save", draftId, draftFolder);
				return false;
			}

			if (draftFolder == FolderNames.FailedRoute.ToString())
			{
				if (failedRouteReason != FailedRouteReason.FailedSend.ToString())
				{
					Logger.Log(this, Level.Error, "Conversation {0} is FailedRoute, but the FailedRouteReason is not FailedSend, so we can't save or send it", draftId);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Fills ViewBag font settings with defaults, then overrides each one with its AppSettings
		/// value when that value is not blank, so an empty setting keeps the default.
		/// </summary>
		private void SetFont()
		{
            ViewBag.FontSize = "default";
            ViewBag.FontType = "default";
            ViewBag.FontZoom = "1.00";
            ViewBag.HighlightQueueSignature = "false";

            string fontSize = ConfigurationManager.AppSettings["FontSize"];
            if (!string.IsNullOrWhiteSpace(fontSize)) ViewBag.FontSize = fontSize;

            string fontType = ConfigurationManager.AppSettings["FontType"];
            if (!string.IsNullOrWhiteSpace(fontType)) ViewBag.FontType = fontType;

            string fontZoom = ConfigurationManager.AppSettings["FontZoom"];
            if (!string.IsNullOrWhiteSpace(fontZoom)) ViewBag.FontZoom = fontZoom;

            string highlightQueueSignature = ConfigurationManager.AppSettings["HighlightQueueSignature"];
            if (!string.IsNullOrWhiteSpace(highlightQueueSignature)) ViewBag.HighlightQueueSignature = highlightQueueSignature;
        }

		/// <summary>
		/// A null or blank id and any well-formed GUID pass, and only non-blank text that fails
		/// GUID parsing is rejected.
		/// </summary>
		private static bool CheckValidEmployeeId(string employeeId)
		{
			Guid workflowId;

			// Keep Workflow ID support
			if (!string.IsNullOrWhiteSpace(employeeId) && !Guid.TryParse(employeeId, out workflowId))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// True only when the query string has the key "hideHeader" with the exact value "true".
		/// "True" gives false, and so does "HideHeader=true", because the Contains check on AllKeys
		/// is case-sensitive. Any exception is logged and treated as false.
		/// </summary>
		private bool ShouldHideHeader()
        {
            try
            {
                if (Request.QueryString.AllKeys.Contains("hideHeader") && Request.QueryString["hideHeader"] == "true")
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Failed to process hideHeader from Request.QueryString - {0}", ex);
            }

            return false;
        }
		#endregion

	}
}
