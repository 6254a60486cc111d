using System;
using System.IO;
using System.Net;
using System.Web.Mvc;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCCWA.Models;
using jaltaRen.Storage.Common.Models;

namespace jaltaRen.MCCWA.Controllers
{
    /// <summary>
    /// The editor step that the Reply, Forward, Retry, NewDraft, InboxDraft and ForwardDraft actions share.
    /// </summary>
    public partial class EmailController
    {
        /// <summary>
        /// Opens the employee's draft of an item in the editor: the draft given, else the one the provider prepares for
        /// the action (a reply, a forward, a retry of a sent item; a new draft is the item itself). A missing item is
        /// the Error view's 404, an item another employee edits a 409, any other failure a 500, as the preview does.
        /// </summary>
        private ActionResult GetEmail(string conversationId, string employeeId, ActionType actionType, string draftId = null)
        {
            try
            {
                SetCulture(GetEmployeeGuid(employeeId));

                if (string.IsNullOrEmpty(draftId))
                {
                    draftId = actionType == ActionType.Draft
                        ? conversationId
                        : mEmailProvider.PrepareEmail(conversationId, employeeId, string.Empty, string.Empty, string.Empty,
                            (actionType == ActionType.Retry ? ActionType.AcceptRetry : actionType).ToString());
                }
                if (string.IsNullOrEmpty(draftId))
                {
                    draftId = conversationId;
                }

                ViewEmail email = mEmailProvider.GetPreview(draftId, false, DateTime.UtcNow.ToString("MMyyyy"), out bool isOriginalProcessed);
                ViewBag.isArchive = isOriginalProcessed;
                ViewBag.hideHeader = ShouldHideHeader();
                ViewBag.actionType = actionType.ToString();
                return View("Email", email);
            }
            catch (FileNotFoundException ex)
            {
                Logger.Log(this, Level.Error, string.Format("Error opening {0} for conversationId {1}: {2}", actionType, conversationId, ex));
                ConversationDoesNotExist(conversationId, employeeId);
                Response.TrySkipIisCustomErrors = true;
                return View("Error", HttpStatus.GenerateStandardError(Response, (int)HttpStatusCode.NotFound));
            }
            catch (AccessViolationException ex)
            {
                Logger.Log(this, Level.Warning, string.Format("Conversation {0} is being edited: {1}", conversationId, ex.Message));
                return new HttpStatusCodeResult(HttpStatusCode.Conflict, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, string.Format("Error opening {0} for conversationId {1}: {2}", actionType, conversationId, ex));
                Response.TrySkipIisCustomErrors = true;
                return View("Error", HttpStatus.GenerateStandardError(Response, (int)HttpStatusCode.InternalServerError));
            }
        }
    }
}
