/*
 * Serves the alarm manager's active alarms as JSON on GET api/alarms, logging any exception and
 * answering it with a 500 response.
 */
using System;
using System.Web.Http;
using Sms.Common.Alarms;
using jaltaRen.Framework.Common.Logging;

namespace Sms.Gateway.Controllers
{
    [RoutePrefix("api/alarms")]
    public class AlarmsController : ApiController
    {
        private readonly IAlarmManager mAlarmManager;

        public AlarmsController()
        {}

        public AlarmsController(IAlarmManager alarmManager)
        {
            mAlarmManager = alarmManager;
        }

        [Route("", Name = "GetAlarms")]
        public IHttpActionResult GetAlarms()
        {
            try
            {
                return Json(mAlarmManager.ActiveAlarms());
            }
            catch (Exception e)
            {
                // The failure is logged before the 500 result is built, and that result carries
                // the exception itself.
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }
    }
}
