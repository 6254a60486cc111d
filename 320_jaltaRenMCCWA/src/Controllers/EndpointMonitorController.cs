/*
 * Renders the default Index view with no model or other server-side work.
 */
using System.Web.Mvc;

namespace jaltaRen.MCCWA.Controllers {
    public class EndpointMonitorController : Controller {
        public ActionResult Index() {
            return View();
        }
    }
}
