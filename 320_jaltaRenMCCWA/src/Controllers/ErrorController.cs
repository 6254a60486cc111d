/*
 * Answers error routes with short plain-text bodies, except for Index, which renders the shared
 * Error view, and FileSize, which ends the response with a 500 status. The zero-duration, NoStore
 * output cache keeps these responses from being cached.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Web.Mvc;

namespace jaltaRen.MCCWA.Controllers {
    [OutputCache(Duration = 0, VaryByParam = "none", NoStore = true)]
    public class ErrorController : Controller {
        public ActionResult Index() {
            // Lets this error page's body reach the client instead of IIS replacing it.
            Response.TrySkipIisCustomErrors = true;
            return View("Error");
        }

        public ActionResult General(Exception exception) {
            return Content("General failure", "text/plain");
        }

        public ActionResult Http404() {
            return Content("Not found", "text/plain");
        }

        public ActionResult FileSize() {
            Response.StatusCode = 500;
            Response.StatusDescription = Resources.Strings.MaximumFileSizeExceeded;
            // Response.End stops the request here, so the returned null is never rendered.
            Response.End();
            return null;
        }

        public ActionResult Http403() {
            return Content("Forbidden", "text/plain");
        }
    }
}
