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
    [OutputCache(NoStore = true, Duration = 0, VaryByParam = "none")]
    public class SmsController : Controller
    {
        private readonly IConfigProvider mConfigProvider;
        private readonly IMessageIndexController mMessageIndexController;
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
                SetCulture(employeeId);

                var employee = mConfigProvider.GetEmployees().Query(e => e.FirstOrDefault(emp => emp.ID.ToString() == employeeId));
                if (employee == null)
                {
                    throw new Exception(String.Format("Employee is null for employee id {0}!", employeeId));
                }

                String mccConversationID = TicketHelper.GetUniqueCode(8);
                MessageConversation conv = new MessageConversation(mccConversationID, mMessageIndexController, mConfigProvider);
                conv.UpdateProperty(PropertyName.EXTERNAL_ID, mccConversationID);
                conv.UpdateProperty(PropertyName.SITE_ID, employee.SiteRefId.ToString());
                conv.UpdateProperty(PropertyName.MESSAGE, body);
                conv.UpdateProperty(PropertyName.MESSAGE_CONTENT, body);
                conv.UpdateProperty(PropertyName.SUBJECT, "Outbound Sms");
                conv.UpdateProperty(PropertyName.TO_DISPLAY_NAME, toNumber);
                conv.UpdateProperty(PropertyName.TO_ADDRESS, toNumber);
                conv.UpdateProperty(PropertyName.FROM_DISPLAY_NAME, fromNumber);
                conv.UpdateProperty(PropertyName.FROM_ADDRESS, fromNumber);
                conv.UpdateProperty(PropertyName.FOLDER_NAME, FolderNames.Outbox.ToString());
                conv.UpdateProperty(PropertyName.MEDIA_TYPE, MediaType.SMS.ToString());
                conv.UpdateProperty(PropertyName.AGENT_ID, employeeId);
                conv.UpdateProperty(PropertyName.AGENT_NAME, employee.Name);
                conv.UpdateProperty(PropertyName.MSG_RECORD_STATE, FolderNames.Outbox.ToString());
                conv.UpdateProperty(PropertyName.CREATION_TIME, DateTime.UtcNow.ToElasticsearchDateFormat());
                conv.Insert(true);

                return new HttpStatusCodeResult(HttpStatusCode.OK, string.Empty);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.ERROR, String.Format("Error creating outbound sms employee {0}: {1}", employeeId, ex));
                return new HttpStatusCodeResult(HttpStatusCode.InternalServerError, ex.Message);
            }
        }

        private void SetCulture(string employeeId)
        {
            Guid employeeIdGuid = Guid.Empty;
            try
            {
                if (!String.IsNullOrEmpty(employeeId))
                {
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
                    languageCode = Utility.getLanguageCodeForID(employee.Language);
                }
            }

            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(languageCode);
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(languageCode);
            ViewBag.Culture = languageCode;
        }
    }
}
