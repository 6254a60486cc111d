/*
 * Authorizes MVC requests. OnAuthorization first authenticates the caller: it takes the
 * WebSecurity user when someone is already signed in, and otherwise checks credentials read from
 * the request header through the injected authentication service. It then checks authorization,
 * and any failure leaves a 401 result on the context so the action does not run.
 */
using System;
using System.Net;
using System.Web.Mvc;

using Ccmwa.Services;

namespace Ccmwa.Infrastructure
{
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
  public class MvcAuthorizeAttribute : AuthorizeAttribute
  {
    #region [ Fields ]

    private IAuthenticationService mAuthenticationService;

    #endregion [ Fields ]

    #region [ ctor ]

    public MvcAuthorizeAttribute(IAuthenticationService authenticationService)
    {
        this.mAuthenticationService = authenticationService;
    }

    #endregion [ ctor ]

    #region [ Methods ]

    /// <summary>
    /// Returns true with the current user name when WebSecurity has a signed-in user. Otherwise it
    /// parses the username or token, password and auth type from the header and validates them with
    /// the service. If no usable header exists, it sets a 400 result and returns false.
    /// </summary>
    private bool Authenticate(AuthorizationContext actionContext, out string usernameOrToken)
    {
      var authenticated = false;
      usernameOrToken = String.Empty;

      if (WebMatrix.WebData.WebSecurity.IsAuthenticated)
      {
        authenticated = true;
        usernameOrToken = WebMatrix.WebData.WebSecurity.CurrentUserName;
      } else
      {
        string password;
        AuthType authType;

        if (AuthenticationUtils.GetAuthenticationParametersFromHeader(actionContext, out usernameOrToken, out password, out authType))
        {
          authenticated = AuthenticationUtils.Authenticate(usernameOrToken, password, authType, mAuthenticationService);
        }
        else
        {
          actionContext.Result = new HttpStatusCodeResult(HttpStatusCode.BadRequest);
        }
      }

      return authenticated;
    }

    private bool IsAuthorized(string username)
    {
      bool authorized = true; // For now, all users are treated as valid

      return authorized;
    }

    /// <summary>
    /// Leaving Result null lets the request continue; a non-null result set here ends it with that
    /// status code.
    /// </summary>
    public override void OnAuthorization(AuthorizationContext filterContext)
    {
      // Authenticate the requesting user
      string usernameOrToken;
      if (Authenticate(filterContext, out usernameOrToken))
      {
        if (!IsAuthorized(usernameOrToken))
        {
          filterContext.Result = new HttpStatusCodeResult(HttpStatusCode.Unauthorized);
        }
      }
      else
      {
        filterContext.Result = new HttpStatusCodeResult(HttpStatusCode.Unauthorized);
      }
    }

    #endregion [ Methods ]

  }
}
