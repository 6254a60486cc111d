/*
 * Renders two MVC views: Index adds the product and build versions read from a local-machine
 * registry key to the ViewBag, while Login only sets the page title.
 */
using System.Web.Http;
using System.Web.Mvc;

namespace Elderix.RenvoVik.Controllers
{
	/// <summary>
	/// The Home Controller.
	/// </summary>
	public class HomeController : Controller
    {
        public ActionResult Index()
        {
            ViewBag.Title = "MiContact Center Web SDK";
            using (var regkeyPFCommon = Microsoft.Win32.Registry.LocalMachine
                                             .OpenSubKey(@"SOFTWARE\Wow6432Node\jaltaRen Software Inc\ZENVAFEN\Common"))
            {
                ViewBag.ProductVersion = regkeyPFCommon != null ? regkeyPFCommon.GetValue("ProductVersion", "0.0.0.0") : "0.0.0.0";
                ViewBag.BuildVersion = regkeyPFCommon != null ? regkeyPFCommon.GetValue("ServerVersion", "0.0.0.0") : "0.0.0.0";
            }
            return View();
        }

        public ActionResult Login()
        {
            ViewBag.Title = "MiContact Center Web SDK";
            return View();
        }
    }
}
