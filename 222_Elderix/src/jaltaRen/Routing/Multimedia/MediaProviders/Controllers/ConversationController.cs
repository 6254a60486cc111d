/*
 * Exposes an HTTP GET at api/v1/conversation that returns the conversation router diagnostics
 * count as JSON. The diagnostics service is resolved from the global Ninject kernel when the
 * controller is constructed.
 */
using System;
using System.Web.Http;
using Ninject;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common.WorkflowExtensions;

namespace jaltaRen.Routing.Multimedia.MediaProviders.Controllers
{
    [RoutePrefix("api/v1/conversation")]
    public class ConversationController : ApiController
    {
        private readonly IConversationRouterDiagnostics mConversationRouterDiagnostics;

        public ConversationController()
        {
            mConversationRouterDiagnostics = GlobalKernelAccess.Kernel.Get<IConversationRouterDiagnostics>();
        }

        [Route("", Name = "GetCount")]
        public IHttpActionResult GetCount()
        {
            try
            {
                var response = mConversationRouterDiagnostics.ConversationCount(false, true);
                return Json(response);
            }
            catch (Exception ex)
            {
                // A failure is logged and then sent back as a 500 response that carries the
                // exception.
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }
    }
}
