/*
 * Serves the site root by redirecting to the Main controller's Index action, and renders the login
 * view; both set the page title.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace WebConfig.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            ViewBag.Title = "MiContact Center Web Configuration";
            return RedirectToAction("Index", "Main");
        }
        public ActionResult Login()
        {
            ViewBag.Title = "MiContact Center Web Configuration";
            return View();
        }
    }
}
