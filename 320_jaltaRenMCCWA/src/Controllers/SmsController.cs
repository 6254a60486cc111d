/*
 * Receives a posted outbound SMS, finds the sending employee among the configured employees, and
 * records the message as a new conversation in the message index, placed in the Outbox folder with
 * SMS media. Before the lookup, the thread culture is set from that employee's language, with
 * en-US as the fallback. Any failure during the request is logged and answered with a 500 status
 * whose description is the exception message. Success answers 200 with an empty description.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;
using ConfigEmployee = jaltaRen.Configuration.BusinessObjects.Employee;

namespace jaltaRen.MCCWA.Controllers
{
    /// <summary>
    /// Output caching is disabled, so every request reaches the action instead of a cached
    /// response.
    /// </summary>
    [OutputCache(NoStore = true, Duration = 0, VaryByParam = "none")]
    public class SmsController : Controller
    {
        private readonly IConfigProvider mConfigProvider;
        private readonly IMessageIndexController mMessageIndexController;
        /// <summary>
        /// Taken from the config provider at construction and used here only to log incoming
        /// requests.
        /// </summary>
        private readonly IHelper mHelper;

        public SmsController(IConfigProvider configProvider, IMessageIndexController messageIndexController)
        {
            this.mConfigProvider = configProvider;
            this.mMessageIndexController = messageIndexController;
            this.mHelper = configProvider.Helper;
        }

        public ActionResult Index()
        {
            return new EmptyResult();
        }

        [ActionName("CreateOutbound")]
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult PostCreateOutbound(string employeeId, string fromNumber, string toNumber, string body)
        {
            try
            {
                mHelper.LogRequest(Request, "CreateOutbound", employeeId);
                // An unparsable id does not stop the request here; it only logs a warning and
                // leaves the culture at en-US.
                SetCulture(employeeId);

                Guid parsedEmployeeId;
                // Guid.ToString gives the lowercase hyphenated form, so an id sent in braces or
                // uppercase can still match. Ids that are not GUIDs are compared exactly as sent.
                string normalizedEmployeeId = Guid.TryParse(employeeId, out parsedEmployeeId) ? parsedEmployeeId.ToString() : employeeId;
                // The first employee whose ID string equals either the raw or the normalized id is
                // used.
                var employee = mConfigProvider.GetEmployees().Query(e => e.FirstOrDefault(emp => emp.ID.ToString() == employeeId || emp.ID.ToString() == normalizedEmployeeId));
                if (employee == null)
                {
                    // This is caught below, so a missing employee becomes a 500 response carrying
                    // this message.
                    throw new Exception(String.Format("Employee is null for employee id {0}!", employeeId));
                }

                // One 8-character code serves as both the conversation key and its Id property.
                String mccConversationID = TicketHelper.GetUniqueCode(8);
                MessageConversation conv = new MessageConversation(mccConversationID, mMessageIndexController, mConfigProvider);
                conv.UpdateProperty(PropertyName.Id, mccConversationID);
                conv.UpdateProperty(PropertyName.SiteKey, employee.SiteRefId.ToString());
                conv.UpdateProperty(PropertyName.Body, body);
                conv.UpdateProperty(PropertyName.BodyText, body);
                conv.UpdateProperty(PropertyName.Subject, "Outbound Sms");
                conv.UpdateProperty(PropertyName.ToNames, toNumber);
                conv.UpdateProperty(PropertyName.To, toNumber);
                conv.UpdateProperty(PropertyName.FromName, fromNumber);
                conv.UpdateProperty(PropertyName.From, fromNumber);
                conv.UpdateProperty(PropertyName.Folder, FolderNames.Outbox.ToString());
                conv.UpdateProperty(PropertyName.Media, MediaType.SMS.ToString());
                conv.UpdateProperty(PropertyName.HandlingEmployeeId, employeeId);
                conv.UpdateProperty(PropertyName.LastEmployeeName, employee.Name);
                conv.UpdateProperty(PropertyName.HandlingState, FolderNames.Outbox.ToString());
                // The creation time is taken in UTC and formatted for Elasticsearch.
                conv.UpdateProperty(PropertyName.DateCreated, DateTime.UtcNow.ToElasticsearchDateFormat());
                // Insert is called only after every property is set.
                conv.Insert(true);

                return new HttpStatusCodeResult(HttpStatusCode.OK, string.Empty);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.ERROR, String.Format("Error creating outbound sms employee {0}: {1}", employeeId, ex));
                // The exception message goes back to the caller as the status description.
                return new HttpStatusCodeResult(HttpStatusCode.InternalServerError, ex.Message);
            }
        }

        /// <summary>
        /// Parses the id strictly as a GUID. An empty id, a parse failure, the workflow system
        /// employee or an unknown employee all leave the language at en-US. Otherwise the code
        /// comes from the employee's language id. It sets both CurrentCulture and CurrentUICulture
        /// and exposes the code through ViewBag.Culture.
        /// </summary>
        private void SetCulture(string employeeId)
        {
            Guid employeeIdGuid = Guid.Empty;
            try
            {
                if (!String.IsNullOrEmpty(employeeId))
                {
                    // The Guid constructor throws on a bad format. The catch below then leaves the
                    // value at Guid.Empty.
                    employeeIdGuid = new Guid(employeeId);
                }
            }
            catch (Exception)
            {
                Logger.Log(this, Level.WARNING, "Invalid GUID format for employee Id {0}", employeeId);
            }

            string languageCode = "en-US";
            if (employeeIdGuid != Guid.Empty &&
                employeeIdGuid != SystemVariableConstants.WorkflowEmployeeId)
            {
                var employee = ConfigEmployee.GetByID(employeeIdGuid);
                if (employee == null)
                {
                    Logger.Log(this, Level.WARNING, "Unable to find employee with GUID {0} to set language culture", employeeIdGuid);
                }
                else
                {
                    languageCode = jaltaRen.Lookup.Utility.getLanguageCodeForID(employee.Language);
                }
            }

            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(languageCode);
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(languageCode);
            ViewBag.Culture = languageCode;
        }
    }
}
