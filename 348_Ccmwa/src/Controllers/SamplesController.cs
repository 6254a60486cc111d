/*
 * Serves sample pages only to signed-in users, because Authorize applies to every action. Most
 * actions return their view with no model.
 */
using Ccmwa.Common.Enums;
using Ccmwa.Infrastructure;
using Ccmwa.Models;
using Ccmwa.Services;
using jaltaRen;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Ccmwa.Controllers
{
    [Authorize]
    public class SamplesController : Controller
    {
        private readonly Services.IDeviceConfiguration mConfig;

        public SamplesController(Services.IDeviceConfiguration config)
        {
            mConfig = config;
        }

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Queues()
        {
            return View();
        }

        public ActionResult Test()
        {
            return View();
        }

        public ActionResult ChatRequest()
        {
            // ChatRequest loads only the queues of type ChatServer and gives the same list both as
            // the view model and, in ViewBag.Queues, as a SelectList with ID values and Name
            // labels.
            var chatQueues = mConfig.GetChatAndSmsQueues()
                            .Query( queues => queues.Where( q => q.MediaServerType == jaltaRen.Lookup.NodeTypes.ChatServer )
                                                    .ToList() );

            ViewBag.Queues = new SelectList( chatQueues, "ID", "Name" );

            return View( chatQueues );
        }

        public ActionResult ChatRequestBasic()
        {
            return View();
        }

        public ActionResult ContactBasic()
        {
            return View();
        }
    }
}
