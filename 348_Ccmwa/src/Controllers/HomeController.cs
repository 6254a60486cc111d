/*
 * Shows the default Index view for the home page, with no model.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace Ccmwa.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
