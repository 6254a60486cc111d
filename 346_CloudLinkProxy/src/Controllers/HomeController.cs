/*
 * Serves the site's MVC pages: each action renders the view that matches its own name through one
 * shared helper, which first fills the view bag with the page title and version values.
 */
using System.Web.Mvc;

using jaltaRen.BAL.Settings;

namespace CloudLinkProxy.Controllers
{
    public class HomeController : Controller
    {
        #region Attributes

        private const string mCLP = "MiContact Center Cloudlink Proxy";

        #endregion

        #region Actions

        public ActionResult Index()
        {
            return GetViewBag();
        }

        public ActionResult Login()
        {
            return GetViewBag();
        }

        public ActionResult ClientCreation()
        {
            return GetViewBag();
        }

        public ActionResult ClientRemoval()
        {
            return GetViewBag();
        }

        public ActionResult DaemonCreation()
        {
            return GetViewBag();
        }

        public ActionResult DaemonRemoval()
        {
            return GetViewBag();
        }

        public ActionResult Alarms()
        {
            return GetViewBag();
        }

        /// <summary>
        /// Sets the fixed title and the product and build versions from Common before calling
        /// View(), so every page gets the same header data; View() with no name picks the view from
        /// the calling action's name.
        /// </summary>
        private ViewResult GetViewBag()
        {
            this.ViewBag.Title = mCLP;
            this.ViewBag.ProductVersion = Common.ProductVersion;
            this.ViewBag.BuildVersion = Common.ServerVersion;
            return View();
        }

        #endregion
    }
}
