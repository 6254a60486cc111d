/*
 * Renders the configuration page with a standalone flag and a UI culture taken from the query
 * string, falling back to en-US. Index saves the thread's prior UI culture in a field before
 * switching it. OnResultExecuted puts that culture back after the result has run, so the two share
 * the field and restoring depends on Index having run first on the same instance.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Globalization;
using System.Threading;
using System.Web;
using System.Web.Mvc;

namespace WebConfig.Controllers
{
    public class MainController : Controller
    {
        private CultureInfo mThreadUICulture;

        public ActionResult Index()
        {
            try
            {
                CultureInfo usCultureInfo = new CultureInfo("en-US");
                // The request thread's UI culture is reset to en-US on each request because the
                // thread would otherwise keep the previous request's language; the thread's own
                // culture comes back once the view has rendered.
                mThreadUICulture = Thread.CurrentThread.CurrentUICulture;
                Thread.CurrentThread.CurrentUICulture = usCultureInfo;
                ViewBag.Title = "MiContact Center Web Configuration";
                ViewBag.RunStandalone = "true";
                // Only an explicit false turns standalone off, and a missing or empty value keeps
                // "true". A value Boolean.Parse cannot read, such as runStandalone=no, throws into
                // the catch and yields the Error view.
                if (!String.IsNullOrEmpty(Request.QueryString["runStandalone"]) && !Boolean.Parse(Request.QueryString["runStandalone"]))
                    ViewBag.RunStandalone = "false";
                // The literal text "null" counts as no code, leaving en-US. An unknown culture
                // name throws and ends in the Error view.
                if (!String.IsNullOrEmpty(Request.QueryString["languageCode"]) && Request.QueryString["languageCode"] != "null")
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Request.QueryString["languageCode"]) ?? usCultureInfo;
                Logger.Log(Level.Debug, "Loading standalone WebConfig: {0}, language: {1}", ViewBag.RunStandalone, Thread.CurrentThread.CurrentUICulture.Name);
                return View();
            }
            catch(Exception ex)
            {
                // The whole exception text, stack included, goes to the log, while the user sees
                // the shared Error view.
                Logger.Log(this, Level.Error, ex.ToString());
                return View("Error", new HandleErrorInfo(ex, "Main", "Index"));
            }
        }

        protected override void OnResultExecuted(ResultExecutedContext filterContext)
        {
            // A null field means Index never saved a culture, so there is nothing to restore.
            if (mThreadUICulture != null)
                Thread.CurrentThread.CurrentUICulture = mThreadUICulture;
            base.OnResultExecuted(filterContext);
        }
    }
}
