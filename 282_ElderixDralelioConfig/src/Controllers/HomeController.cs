/*
 * Serves two MVC pages and sets each page's title. For the index page it also reads the product
 * and server version strings from the 32-bit view of the local-machine registry into ViewBag.
 */
using Microsoft.Win32;
using System.Web.Http;
using System.Web.Mvc;

namespace Elderix.DralelioConfig.Controllers
{
    public class HomeController : Controller
    {

        public ActionResult Index()
        {
            ViewBag.Title = "MiContact Center Configuration Web SDK";

            RegistryKey regkeyPFCommon = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\jaltaRen Software Inc\\ZENVAFEN\\Common");
            var appVersion = regkeyPFCommon != null ? regkeyPFCommon.GetValue("ProductVersion", "0.0.0.0") : "0.0.0.0";
            if (regkeyPFCommon != null) regkeyPFCommon.Dispose();
            ViewBag.ProductVersion = appVersion;

            regkeyPFCommon = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\jaltaRen Software Inc\\ZENVAFEN\\Common");
            var serverVersion = regkeyPFCommon != null ? regkeyPFCommon.GetValue("ServerVersion", "0.0.0.0") : "0.0.0.0";
            if (regkeyPFCommon != null) regkeyPFCommon.Dispose();
            ViewBag.BuildVersion = serverVersion;

            return View();
        }

        public ActionResult Login()
        {
            ViewBag.Title = "MiContact Center Configuration Web SDK";

            return View();
        }
    }
}
