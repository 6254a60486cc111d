/*
 * Serves voice pages. Index renders its default view, Preview renders the "Voice" view, and output
 * caching is disabled for both.
 */
using System.Web.Mvc;
using System.Net;
using System;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.MCCWA.Controllers
{
    [OutputCache(NoStore = true, Duration = 0, VaryByParam = "none")]
    public class VoiceController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        [ActionName("Preview")]
        public ActionResult GetPreview()
        {
            // Only exceptions raised while building the view result are caught here, because the
            // view renders after the action returns.
            try
            {
                return View("Voice");
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return new HttpStatusCodeResult(HttpStatusCode.InternalServerError, ex.Message);
            }
        }
    }
}
