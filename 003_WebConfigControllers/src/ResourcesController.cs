/*
 * Renders the Index view with a JavaScript content type instead of HTML.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace WebConfig.Controllers
{
    public class ResourcesController : Controller
    {
        // GET: /Resources/

        public ActionResult Index()
        {
            Response.ContentType = "text/javascript";
            return View();
        }

    }
}
