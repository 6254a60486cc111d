/*
 * Signs users in through the web API by checking credentials with the injected authentication
 * service and then issuing a forms-authentication cookie. WinLogin and Post both go through
 * SingleSignOn. When no model or no user name is sent, the caller's current Windows identity is
 * used instead. A valid login gets 200 with true and the cookie, and a rejected one gets 401 with
 * false. The generic base class below gives derived controllers a SignalR hub context for THub.
 */
using Ccmwa.Services;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using System.Web.Security;
using jaltaRen.Ccmwa.Models;

namespace Ccmwa.Controllers.Api
{
    public class AccountController : ApiController
    {
        /// <summary>
        /// Supplied through the constructor and used only by SingleSignOn.
        /// </summary>
        private IAuthenticationService mAuthService;


        public AccountController(IAuthenticationService authService)
        {
            mAuthService = authService;
        }

        /// <summary>
        /// Reports the name of the authenticated caller, or a fixed fallback string when the
        /// request is anonymous.
        /// </summary>
        public string Get()
        {
            return User.Identity.IsAuthenticated ? User.Identity.Name : "Anonomous";
        }

        [AllowAnonymous]
        [HttpPost]
        [ActionName("WinLogin")]
        public HttpResponseMessage WinLogin()
        {
            return SingleSignOn(null);
        }

        // POST api/<controller>
        public HttpResponseMessage Post(LoginModel model)
        {
            return SingleSignOn(model);
        }

        private HttpResponseMessage SingleSignOn(LoginModel model)
        {
            if(model == null) model = new LoginModel();

            // An empty or missing user name falls back to the identity the request already
            // carries.
            var userName = String.IsNullOrEmpty(model.UserName) ? User.Identity.Name : model.UserName;
            var passWord = model.Password;
            // Tells the service the caller already authenticated as this name. For example,
            // Windows user "a" posting an empty name gives true, but posting "b" gives false.
            var windows = User.Identity.IsAuthenticated && String.Equals(userName, User.Identity.Name, StringComparison.Ordinal);
            HttpCookie cookie = null;

            // The only success test is a non-null result from ValidateUser.
            if(mAuthService.ValidateUser(userName, passWord, windows) != null)
            {
                FormsAuthentication.SetAuthCookie(userName, true);
                // Both calls use persistent cookies, and the cookie's name and value are copied
                // into the response header below.
                cookie = FormsAuthentication.GetAuthCookie(userName, true);
               
            } 
            else
            {
                return Request.CreateResponse(HttpStatusCode.Unauthorized, false);
            }

            var response = Request.CreateResponse(HttpStatusCode.OK, true);
            response.Headers.AddCookies(new CookieHeaderValue[] { new CookieHeaderValue(cookie.Name, cookie.Value) });
            return response;
        }


    }

    /// <summary>
    /// An Api Conroller that has built in support for SignalR
    /// </summary>
    /// <typeparam name="THub">A type that implements Microsoft.AspNet.SignalR.IHub</typeparam>
    public abstract class ApiControllerWithHub<THub> : ApiController where THub : Microsoft.AspNet.SignalR.Hubs.IHub
    {
        /// <summary>
        /// Resolved on the first read of Hub and then reused for the life of this controller
        /// instance.
        /// </summary>
        Lazy<Microsoft.AspNet.SignalR.IHubContext> hub = new Lazy<Microsoft.AspNet.SignalR.IHubContext>(
            () => Microsoft.AspNet.SignalR.GlobalHost.ConnectionManager.GetHubContext<THub>()
        );

        /// <summary>
        /// Hub Proxy specific for type of given SignalR Hub
        /// </summary>
        protected Microsoft.AspNet.SignalR.IHubContext Hub
        {
            get { return hub.Value; }
        }
    }


}
