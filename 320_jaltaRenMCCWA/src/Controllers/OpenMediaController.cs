/*
 * Serves the pages for an open media conversation: a preview action that redirects to a local
 * preview address or renders the stored message, and a reply action that searches the
 * conversation's messages to find its date bounds before rendering the reply page or redirecting
 * to an embedded target. Both actions log the request and set the thread culture from the
 * employee's language before doing anything else. Any exception becomes an error view, with
 * FileNotFoundException mapped to 404 and everything else to 500. The injected services are held
 * in fields, and the helper is taken from the configuration provider rather than injected on its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web.Mvc;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCCWA.Models;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;
using MassTransit;
using jaltaRen.Application.Data.RealTime.Utils;

namespace jaltaRen.MCCWA.Controllers
{
    [OutputCache(NoStore = true, Duration = 0, VaryByParam = "none")]
    public partial class OpenMediaController : Controller
    {
        private readonly IConfigProvider mConfigProvider;
        private readonly IMessageIndexController mMessageIndexController;
        private readonly IHelper mHelper;
        private readonly ISearch mSearch;
        private readonly IServiceBus mServiceBus;

        public OpenMediaController(IConfigProvider configProvider, IMessageIndexController messageIndexController, ISearch search, IServiceBus serviceBus)
        {
            mConfigProvider = configProvider;
            mMessageIndexController = messageIndexController;
            // The helper comes from the configuration provider, so it depends on that provider's
            // configuration rather than being passed in separately.
            mHelper = configProvider.Helper;
            mSearch = search;
            mServiceBus = serviceBus;
        }

        public ActionResult Index()
        {
            // Nothing is rendered here; the usable pages are the named actions below.
            return new EmptyResult();
        }

        [ActionName("PreviewOpenMedia")]
        public ActionResult GetPreview(string conversationId, string employeeId, string monthDateReceived, string previewUrl)
        {
            try
            {
                mHelper.LogRequest(base.Request, "PreviewOpenMedia", conversationId, employeeId, null);

                SetCulture(employeeId);

                // A local preview URL is redirected to directly. A missing or non-local one is
                // ignored, and the message is loaded from the conversation instead, so the
                // redirect never leaves this site.
                if (string.IsNullOrEmpty(previewUrl) || !Url.IsLocalUrl(previewUrl))
                {
                    bool isArchive;
                    var archivedMessage = GetPreview(conversationId, monthDateReceived, string.Empty, out isArchive);
                    ViewBag.isArchive = isArchive;
                    // Archived messages go to their history page first. Failing that, the
                    // message's own preview URL is used, and only when neither URL is set is the
                    // message rendered in the default view.
                    if (isArchive && !string.IsNullOrEmpty(archivedMessage.HistoryUrl))
                        return Redirect(archivedMessage.HistoryUrl);

                    if (!string.IsNullOrEmpty(archivedMessage.PreviewUrl))
                        return Redirect(archivedMessage.PreviewUrl);

                    return View(archivedMessage);
                }

                return Redirect(previewUrl);
            }
            catch (FileNotFoundException fex)
            {
                Logger.Log(this, Level.Error, string.Format("Error getting preview for conversationId {0}: {1}", conversationId, fex));
                // Stops IIS from replacing this error view with its own custom error page for the
                // 404 or 500 status.
                Response.TrySkipIisCustomErrors = true;
                return View("Error", HttpStatus.GenerateStandardError(Response, 404));
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, string.Format("Error getting preview for conversationId {0}: {1}", conversationId, ex));
                Response.TrySkipIisCustomErrors = true;
                return View("Error", HttpStatus.GenerateStandardError(Response, 500));
            }
   
        }

        [ActionName("ReplyOpenMedia")]
        public ActionResult GetReply(string conversationId, string employeeId, string targetUri, string targetUriEmbedded)
        {
            mHelper.LogRequest(base.Request, "ReplyOpenMedia", conversationId, employeeId, null);
            try
            {
                SetCulture(employeeId);
                SetFont();
                DateTime currentDate;
                DateTime lastDate;
                string lastMonthStartDate;

                // Both query values arrive Base64-encoded and are decoded before any comparison or
                // use.
                targetUri = targetUri.Base64Decode();
                targetUriEmbedded = targetUriEmbedded.Base64Decode();

                currentDate = DateTime.Now;
                // The fallback dates are both the first day of the current month, marked as UTC.
                // They are kept when the search finds no messages for the conversation.
                lastDate = new DateTime(currentDate.Year, currentDate.Month, 1, 0, 0, 0, DateTimeKind.Utc);

                lastMonthStartDate = new DateTime(currentDate.Year, currentDate.Month, 1, 0, 0, 0, DateTimeKind.Utc).ToElasticsearchDateFormat();
                var result = mSearch.SearchMessage(conversationId, false);

                // The search result is materialized once, so the checks below do not enumerate it
                // again.
                var messages = result as IList<SearchResultsItem> ?? result.ToList();
                if (messages.Any())
                {
                    // The first search result supplies the created date, and its received date,
                    // converted to UTC, replaces the month start passed to the view.
                    lastDate = messages.ToList()[0].DateCreatedUtc;
                    var lastCommentDateReceived = messages.ToList()[0].DateReceived;
                    lastMonthStartDate = lastCommentDateReceived.ToUniversalTime().ToElasticsearchDateFormat();
                }

                var messageConversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);
                // With no target URI, the reply page is rendered with an empty target.
                if (string.IsNullOrEmpty(targetUri))
                {
                    var viewOpenMedia = new ViewOpenMedia(lastMonthStartDate, lastDate.ToElasticsearchDateFormat(), messageConversation, string.Empty, targetUri, targetUriEmbedded, string.Empty, ActionType.SubmitMedia);
                    return View("ReplyOpenMedia", viewOpenMedia);
                }

                // Check if the URI is made to be rendered embedded, if it is then render it so.
                if (!string.IsNullOrEmpty(targetUriEmbedded) && targetUriEmbedded.ToLowerInvariant().Equals("true")
                    && (Url.IsLocalUrl(targetUri) || messages.Any() && targetUri == GetVariable(messages[0], OpenMediaVariableConstants.TargetUri)))
                {
                    // An embedded target is followed only when the flag is "true" (in any case)
                    // and the URI is either local to this site or identical to the TargetUri
                    // variable stored on the first message. Any other URI is passed to the reply
                    // view instead of being redirected to.
                    return Redirect(targetUri);
                }

                var viewOpenMedi = new ViewOpenMedia(lastMonthStartDate, lastDate.ToElasticsearchDateFormat(), messageConversation, string.Empty, targetUri, targetUriEmbedded, string.Empty, ActionType.SubmitMedia);
                return View("ReplyOpenMedia", viewOpenMedi);
            }
            catch (FileNotFoundException fex)
            {
                Logger.Log(this, Level.Error, string.Format("Error getting reply for conversationId {0}: {1}", conversationId, fex));
                // get rid of the export button from comment frame
                ViewBag.RemoveItem = "true";
                Response.TrySkipIisCustomErrors = true;
                return View("Error", HttpStatus.GenerateStandardError(Response, 404));
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, string.Format("Error getting reply for conversationId {0}: {1}", conversationId, ex));
                // get rid of the export button from comment frame
                ViewBag.RemoveItem = "true";
                Response.TrySkipIisCustomErrors = true;
                return View("Error", HttpStatus.GenerateStandardError(Response, 500));
            }
        }

        private void SetFont()
        {
            // Defaults are set first, so each value the view reads exists even when its app
            // setting is missing or blank.
            ViewBag.FontSize = "default";
            ViewBag.FontType = "default";
            ViewBag.FontZoom = "1.00";
            ViewBag.HighlightQueueSignature = "false";

            // Each app setting overrides its default only when it has non-whitespace content.
            string fontSize = ConfigurationManager.AppSettings["FontSize"];
            if (!string.IsNullOrWhiteSpace(fontSize))
            {
                ViewBag.FontSize = fontSize;
            }
            string fontType = ConfigurationManager.AppSettings["FontType"];
            if (!string.IsNullOrWhiteSpace(fontType))
            {
                ViewBag.FontType = fontType;
            }
            string fontZoom = ConfigurationManager.AppSettings["FontZoom"];
            if (!string.IsNullOrWhiteSpace(fontZoom))
            {
                ViewBag.FontZoom = fontZoom;
            }
            string HighlightQueueSignature = ConfigurationManager.AppSettings["HighlightQueueSignature"];
            if (!string.IsNullOrWhiteSpace(HighlightQueueSignature))
            {
                ViewBag.HighlightQueueSignature = HighlightQueueSignature;
            }
        }

        /// <summary>
        /// Reads the first two characters as the month and the rest as the year, building the first
        /// day of that month in UTC. A missing or unparsable part takes the current month or year.
        /// For example, "05" has an empty year part, so it gives month 5 of the current year.
        /// </summary>
        private static DateTime GetDateCreatedFromMonthYearString(string monthYearDateCreated)
        {
            DateTime currentDateTime = DateTime.Now;

            int month;
            // Strings shorter than two characters skip parsing and use the current month.
            if (String.IsNullOrEmpty(monthYearDateCreated) || monthYearDateCreated.Length < 2 || !int.TryParse(monthYearDateCreated.Substring(0, 2), out month))
            {
                month = currentDateTime.Month;
            }

            int year;
            if (String.IsNullOrEmpty(monthYearDateCreated) || monthYearDateCreated.Length < 2 || !int.TryParse(monthYearDateCreated.Substring(2), out year))
            {
                year = currentDateTime.Year;
            }

            // A value that parses to month 1 and year 1, such as "011" or "0101", is treated like
            // no value and gives the current month and year.
            if (month == 1 && year == 1)
            {
                month = currentDateTime.Month;
                year = currentDateTime.Year;
            }

            return new DateTime(year, month, 1, 0, 0, 0, DateTimeKind.Utc);
        }

        private void SetCulture(string employeeId)
        {
            // Guid.Empty marks "no usable employee". A null, empty or malformed id leaves it
            // unchanged, so the culture falls back to en-US.
            var agentEmployeeID = Guid.Empty;
            try
            {
                if (!String.IsNullOrEmpty(employeeId))
                {
                    agentEmployeeID = new Guid(employeeId); // could throw an exception
                }
            }
            catch (Exception)
            {
                Logger.Log(this, Level.Warn, "Invalid GUID format for employee Id {0}", employeeId);
                // Ignore the exception, default language will be just '"en-US" used;
            }

            // defaults to en-US
            string cultureString = "en-US";
            // The workflow's own employee id is not looked up, so the workflow gets en-US as well.
            if (agentEmployeeID != Guid.Empty && agentEmployeeID != SystemVariableConstants.WorkflowEmployeeId)
            {
                var agentEmployee = Employee.GetByID(agentEmployeeID);
                if (agentEmployee != null)
                    cultureString = jaltaRen.Lookup.Utility.getLanguageCodeForID(agentEmployee.Language);
                else
                {
                    Logger.Log(this, Level.Warn, "Unable to find employee with GUID {0} to set language culture", agentEmployeeID);
                }
            }

            // Both the formatting culture and the UI resource culture are set on this request
            // thread, and the view gets the same name through ViewBag.Culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(cultureString);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureString);
            ViewBag.Culture = cultureString;
        }

        /// <summary>
        /// Resolves the open media agent linked to an employee. It returns null for the workflow
        /// employee id and whenever validation, lookup or any other step throws, so callers must
        /// handle null. The action type only changes the log text.
        /// </summary>
        private Agent GetAgentFromEmployeeId(string employeeId, ActionType actionType = ActionType.SubmitMedia)
        {
            if (employeeId != SystemVariableConstants.WorkflowEmployeeId.ToString())
            {
                try
                {
                    var employeeIdGuid = Util.ValidateEmployeeIdAsGuid(employeeId);
                    // The employee id is first turned into a GUID, then mapped to an agent id for
                    // the open media node type. The agent list is then searched for that id, and
                    // FirstOrDefault gives null when no agent matches.
                    var agentId = mConfigProvider.GetAgentIdFromEmployeeIdByMedia(employeeIdGuid, NodeTypes.MediaOpenMedia);
                    var agent = mConfigProvider.GetAgents().Query(q => q.FirstOrDefault(a => a.ID == agentId));
                    return agent;
                }
                catch (InvalidOperationException)
                {
                    Logger.Log(this, Level.Error, "GetAgentFromEmployeeId: Invalid employee id [{0}].{1}", employeeId,
                        actionType != ActionType.SubmitMedia ? " ActionType: " + actionType : string.Empty);
                }
                catch (MissingAgentException mex)
                {
                    Logger.Log(this, Level.Error, "GetAgentFromEmployeeId: Could not find an openmedia agent associated with the employee [{0}].",
                        mex.EmployeeId);
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                }
            }

            return null;
        }
    }
}
