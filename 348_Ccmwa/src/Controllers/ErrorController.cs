/*
 * Index shows the Error view, and the other actions return short plain-text bodies for general
 * failure, not found and forbidden.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace Ccmwa.Controllers
{
    public class ErrorController : Controller
    {
        // GET: Error
        public ActionResult Index()
        {
            return View("Error");
        }

        public ActionResult General( Exception exception )
        {
            return Content("General failure", "text/plain");

        }

        public ActionResult Http404()
        {
            return Content("Not found", "text/plain");
        }

        public ActionResult Http403()
        {
            return Content("Forbidden", "text/plain");
        }
    }
}
