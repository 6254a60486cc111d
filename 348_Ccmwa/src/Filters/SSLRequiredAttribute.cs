using System;
using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace Ccmwa.Filters
{
    /// <summary>
    /// With required set, a Web API action answers 403 Forbidden to any request that did not come
    /// over HTTPS; SSLRequired(false) lets plain HTTP through.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public class SSLRequiredAttribute : ActionFilterAttribute
    {
        private readonly bool mRequired;

        public SSLRequiredAttribute(bool required)
        {
            mRequired = required;
        }

        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            if (mRequired && actionContext.Request.RequestUri.Scheme != Uri.UriSchemeHttps)
            {
                actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Forbidden, "HTTPS is required.");
                return;
            }
            base.OnActionExecuting(actionContext);
        }
    }
}
