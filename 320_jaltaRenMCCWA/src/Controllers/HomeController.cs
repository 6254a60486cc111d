/*
 * Renders the default Index view for the home route, passing no model.
 */
using System.Web.Mvc;
using System.Web.Mvc;

namespace jaltaRen.MCCWA.Controllers {
    public class HomeController : Controller {
        public ActionResult Index() {
            return View();
        }
    }
}
