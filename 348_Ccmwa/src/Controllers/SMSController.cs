/*
 * Declares an MVC controller for SMS that has no actions.
 */
using System.Web;
using System.Web.Mvc;

namespace Ccmwa.Controllers
{
    public class SMSController : Controller
    {
    }
}
