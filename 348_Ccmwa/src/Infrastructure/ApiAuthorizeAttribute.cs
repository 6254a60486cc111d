/*
 * Web API authorization filter that admits a request when WebSecurity already has a signed-in
 * user, or when the Authorization header parses and AuthenticationUtils validates it through the
 * injected service. OnAuthorization runs Authenticate first and then the role check, which never
 * rejects. Any failure ends with a 401 response.
 */
using Ccmwa.Services;
using System;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;

namespace Ccmwa.Infrastructure
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public class ApiAuthorizeAttribute : AuthorizeAttribute
    {
        private IAuthenticationService mAuthenticationService;

        public ApiAuthorizeAttribute(IAuthenticationService authenticationService)
        {
            mAuthenticationService = authenticationService;
        }

        /// <summary>
        /// A signed-in WebSecurity user skips header parsing entirely. Otherwise the header's
        /// scheme decides how AuthenticationUtils validates the extracted values.
        /// </summary>
        private bool Authenticate(HttpActionContext actionContext, out string usernameOrToken)
        {
            bool isAuthenticated = false;
            usernameOrToken = string.Empty;

            if (WebMatrix.WebData.WebSecurity.IsAuthenticated)
            {
                isAuthenticated = true;
                usernameOrToken = WebMatrix.WebData.WebSecurity.CurrentUserName;
            }
            else
            {
                string password = string.Empty;
                AuthType authType;
                if (AuthenticationUtils.GetAuthenticationParametersFromHeader(actionContext, out usernameOrToken, out password, out authType))
                {
                    isAuthenticated = AuthenticationUtils.Authenticate(usernameOrToken, password, authType, mAuthenticationService);
                }
                else
                {
                    // This 400 does not reach the client. Authenticate still returns false here,
                    // so OnAuthorization replaces the response with 401.
                    actionContext.Response = new HttpResponseMessage(HttpStatusCode.BadRequest);
                }
            }

            return isAuthenticated;
        }

        private bool IsAuthorized(string username)
        {
            // roles are not checked, so every authenticated user is authorized
            bool isAuthorized = true;

            return isAuthorized;
        }
        public override void OnAuthorization(HttpActionContext actionContext)
        {
            string usernameOrToken;
            // In Web API, setting a non-null Response short-circuits the action. Leaving Response
            // null lets the request continue to the controller.
            if (Authenticate(actionContext, out usernameOrToken))
            {
                if (!IsAuthorized(usernameOrToken))
                {
                    actionContext.Response = new HttpResponseMessage(HttpStatusCode.Forbidden);
                }
            }
            else
            {
                actionContext.Response = new HttpResponseMessage(HttpStatusCode.Unauthorized);
            }
        }
    }
}
