/*
 * Turns HTTP actions into service-bus messages. Login and Logout parse the employee id as a Guid,
 * publish an ACD login request or a logout message through the injected MassTransit bus, and
 * report success as 200 with a status description. Any failure, including a malformed id, is
 * logged and returned as a 500 carrying the exception message. ServerTimeZoneId reports the
 * server's current local time zone id with a 202 status.
 */
using System;
using System.Net;
using System.Web.Mvc;
using MassTransit;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;

namespace jaltaRen.MCCWA.Controllers {
    [OutputCache(Duration = 0, VaryByParam = "none", NoStore = true)]
    public class MediaController : Controller {
        private readonly IServiceBus mServiceBus;

        public MediaController(IServiceBus serviceBus) {
            mServiceBus = serviceBus;
            // The bus is required, so a null one is logged and rejected at construction, and the
            // actions can then publish without a null check.
            if (mServiceBus == null) {
                Logger.Log(this, Level.Error, "MediaController was passed a null serviceBus");
                throw new ArgumentNullException("MediaController was passed a null serviceBus");
            }
        }

        [ActionName("Login")]
        public ActionResult PostLogin(string employeeId) {
            try {
                // Guid.Parse throws on a null or malformed id, and both cases fall into the catch
                // below and become a 500.
                var message = new EmployeeAcdLoginRequest {
                    EmployeeId = Guid.Parse(employeeId)
                };
                mServiceBus.Publish(message);
                Logger.Log(this, Level.Debug, "MT=> Published EmployeeAcdLoginRequest for EmployeeId: {0}", employeeId);
                return new HttpStatusCodeResult(HttpStatusCode.OK,
                            String.Format("EmployeeId {0} EmployeeAcdLoginRequest sent.", employeeId));
            }
            catch(Exception e) {
                Logger.Log(this, e);
                return new HttpStatusCodeResult(HttpStatusCode.InternalServerError, e.Message);
            }
        }

        [ActionName("Logout")]
        public ActionResult PostLogout(string employeeId) {
            try {
                var message = new EmployeeAcdLogout {
                    EmployeeId = Guid.Parse(employeeId)
                };
                mServiceBus.Publish(message);
                Logger.Log(this, Level.Debug, "MT=> Published EmployeeAcdLogout for EmployeeId: {0}", employeeId);
                return new HttpStatusCodeResult(HttpStatusCode.OK,
                    String.Format("EmployeeId {0} EmployeeAcdLogout sent.", employeeId));
            }
            catch(Exception e) {
                Logger.Log(this, e);
                return new HttpStatusCodeResult(HttpStatusCode.InternalServerError, e.Message);
            }
        }

        [ActionName("ServerTimeZoneId")]
        public ActionResult PostServerTimeZoneId() {
            try {
                // Clears cached zone data first, so a change to the server's time zone after
                // startup shows up in TimeZoneInfo.Local.
                System.TimeZoneInfo.ClearCachedData();
                return new HttpStatusCodeResult(HttpStatusCode.Accepted, System.TimeZoneInfo.Local.Id);
            }
            catch(Exception e) {
                Logger.Log(this, Level.Error, string.Format("Error getting the timeZoneId of the server."));
                return new HttpStatusCodeResult(HttpStatusCode.InternalServerError, e.Message);
            }
        }
    }
}
