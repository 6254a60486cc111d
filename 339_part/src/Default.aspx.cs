using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using jaltaRen.CustomControls.CommonLogin.Models;
using jaltaRen.CustomControls.CommonLogin.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using Resources;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;

// The employee portal's namespace keeps this page class apart from 105's global _Default in the same
// bin/: Mono's page compiler names a page's base class by its full name only (CS0433 on two of them).
namespace EmployeePortal;

/// <summary> Also known as "login" page. </summary>

public class _Default : Page, System.Web.SessionState.IRequiresSessionState
{
    #region Members

    protected HtmlGenericControl appTitle;
    protected HtmlGenericControl lblErrorMessage;
    protected HtmlAnchor lnkChangePassword;
    protected HtmlInputText txtUsername;
    protected HtmlInputPassword txtPassword;
    protected Button btnSubmit;
    protected HtmlGenericControl spnCopyright;

    private readonly CommonLoginController mLoginController = new CommonLoginController();
    public string enterpriseAddress = String.Empty;

    // Flag for if we should use SSL for the security service connection.
    public bool UseSSl;

    #endregion

    #region Events
    protected void Page_Load(object sender, EventArgs e)
    {
        // The texts are set on every load, including postbacks, before the error label and
        // change-password link are reset.
        SetPageTextValues();
        lblErrorMessage.InnerText = String.Empty;
        lblErrorMessage.Visible = false;
        lnkChangePassword.InnerText = String.Empty;
        lnkChangePassword.Visible = false;
        // The host name of the incoming request serves as the enterprise address for the login
        // model.
        this.enterpriseAddress = HttpContext.Current.Request.Url.Host;

        mLoginController.loginModel.EnterpriseIP = enterpriseAddress;

        // The security service connection uses SSL only when the current request arrived over
        // HTTPS.
        UseSSl = HttpContext.Current.Request.IsSecureConnection;

        // On first load of page, look for an existing token and use it for the login;
        // without one, the sign-in flow is restarted.
        if (Page.IsPostBack == false)
        {
            if (CookiesCS.CookieExists("ZENVAFENWebEmployeePortalToken"))
            {
                AuthenticateUser();
                return;
            }
            CookiesCS.InvalidateLoginCookies();
            String url = "/authorizationserver?ReturnUrl=%2femployeeportal%2f";
            // Response.Redirect without a second argument ends the request, so nothing after this
            // call runs on a first load without the token cookie.
            Response.Redirect(url);
        }

    }

    /// <summary>
    /// Sets text values based on selected language, which may not be possible to access until in the MasterPage Load event. 
    /// </summary>
    private void SetPageTextValues()
    {
        btnSubmit.Text = mLoginController.loginViewModel.LoginButtonText;
        txtPassword.Attributes["placeholder"] = mLoginController.loginViewModel.PasswordPlaceholderText;
        spnCopyright.InnerHtml = mLoginController.loginViewModel.CopyrightText;
        appTitle.InnerText = mLoginController.loginViewModel.AppDisplayName;
    }

    /// <summary>
    /// Display status message (that someone's not authenticated or not authorized, etc). 
    /// </summary>
    private void ShowStatus()
    {
        lblErrorMessage.InnerText = mLoginController.loginViewModel.StatusMessage;
        lblErrorMessage.Visible = true;

        lnkChangePassword.InnerText = mLoginController.loginViewModel.ChangePasswordLink;
        lnkChangePassword.HRef = mLoginController.loginViewModel.ChangePasswordUri;
        // The change-password page opens in a new window, so the login page stays open.
        lnkChangePassword.Target = "_blank";
        lnkChangePassword.Visible = true;
    }

    /// <summary>
    /// Authenticates the user using the existing auth token
    /// </summary>
    private void AuthenticateUser()
    {
        AuthenticationCommandParametersModel authenticationParameters = new AuthenticationCommandParametersModel();

        Logger.Log(Level.Info, "Existing auth token, using it for authentication.");

        mLoginController.loginViewModel.CommonLoginModel.AuthenticationToken = CookiesCS.GetCookie("ZENVAFENWebEmployeePortalToken");

        // Blocks until the asynchronous authentication finishes, because the claims check on the
        // next line reads the state it leaves in the view model.
        TaskParallelLibraryUtils.TraceErrors(mLoginController.loginViewModel.AuthenticateUser(authenticationParameters)).Wait();

        LoginResponseModelCS loginResponse = mLoginController.VerifyAuthTokenClaims();

        if (loginResponse.LoginSuccessful )
        {
            // On the first load txtUsername is empty, so this switch check only matters when a
            // username was submitted with the form.
            if(!string.IsNullOrEmpty(txtUsername.Value) && txtUsername.Value != mLoginController.loginViewModel.Username)
                //signed-in user does not match supplied username, handle account switch by dropping sign-in cookies and restarting flow
            {
                CookiesCS.InvalidateLoginCookies();
                String url = "/authorizationserver?ReturnUrl=%2femployeeportal%2f";
                Response.Redirect(url);
            }

            // Both the helper settings and the login model take the username from the cookie, not
            // from the form field.
            mLoginController.loginViewModel.CommonLoginHelper.Settings.UserName = CookiesCS.getCookieUserName();
            mLoginController.loginViewModel.CommonLoginModel.AuthenticatedUserName = CookiesCS.getCookieUserName();
            mLoginController.loginViewModel.CommonLoginHelper.Settings.UseSsl = mLoginController.loginViewModel.CommonLoginModel.UseSSL;

            mLoginController.loginViewModel.CommonLoginHelper.AuthenticationToken = mLoginController.loginModel.AuthenticationToken;

            // Returns null when the security service does not resolve an identity for the token.
            UserIdentity userIdentity = mLoginController.SecurityServiceLogin();

            if (userIdentity != null)
            {
                Logger.Log(this, Level.Info, "Login: Performing Security Service login for: {0}",
                           mLoginController.loginModel.AuthenticatedUserName);
                PerformLoginSuccessTasks(userIdentity);
                Logger.Log(Level.Info, "Login success, redirecting user");
                if (loginResponse.MustChangePassword)
                {
                    // The flag cookie is written on both paths so that no value left from an
                    // earlier sign-in survives.
                    CookiesCS.SetCookie("ChangePasswordRequired", "true");
                    Logger.Log(Level.Warning, "_admin user must change default password, redirecting to change password page");
                }
                else
                {
                    CookiesCS.SetCookie("ChangePasswordRequired", "false");
                }
                RedirectAfterLoginSuccess(loginResponse.MustChangePassword);
            }
            else
            {
                // The identity could not be resolved, so the cookies are dropped and the page
                // shows the status message instead of redirecting.
                CookiesCS.InvalidateLoginCookies();
                txtUsername.Value = mLoginController.loginViewModel.Username;
                ShowStatus();
            }
        }
        else
        {
            
            // A token whose claims do not verify sends the user back to the authorization server
            // to sign in again.
            String url = "/authorizationserver?ReturnUrl=%2femployeeportal%2f";
            Response.Redirect(url);
            
        }
    }

    private void RedirectAfterLoginSuccess(bool mustChangePassword)
    {
        // The return address comes from the query string and is decoded here, so it is checked by
        // IsOutsideSite before any redirect uses it.
        String url = System.Web.HttpUtility.UrlDecode(Request.QueryString["redirecturl"]);

        if (IsOutsideSite(url))
        {
            // close the open redirect hole, disregard urls outside the site
            url = null;
        }
        if (url == null)
        {
            if (mustChangePassword == true)
            {
                // default page to the change password page for first login.
                url = "/authorizationserver/changepassword";
            } else
            {
                // default page if no auth redirect url....
                url = "/EmployeePortal/StartPage.aspx";
            }
        } else if (url.IndexOf("StartPage.aspx") > 0)
        {
            // intercept start page login redirect from either Main and Default pages in Schedules Portal, and send straight to StartPage.aspx
            url = "/EmployeePortal/StartPage.aspx";
        }
        try
        {
            // Passing false lets the request finish normally instead of ending it through a thread
            // abort, so the session values and cookies set beforehand are kept.
            Response.Redirect(url, false);
        }
        catch (Exception e)
        {
            Logger.Log(this, Level.Severe, "Error in RedirectAfterLoginSuccess. {0}", e);
        }
    }
    #endregion

    /// <summary>
    /// Borrowed from the Security Service.  Helps prevent an open redirect vulnerability. 
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    private static bool IsOutsideSite(String url)
    {
        Uri uri;
        if (Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out uri) == false || uri.IsAbsoluteUri == false)
        {
            // the url is not a valid URI, or it is a relative path,
            // either way it is treated as outside this site
            return true;
        }

        // build a list of possible addresses for the current site
        IEnumerable<String> siteAddresses =
            GetHostAddresses(Environment.MachineName)
                .Concat(new[] { "127.0.0.1", "::1" });
        
        // Only the first address the URL's host resolves to is compared, so a host whose first DNS
        // answer is not one of this machine's addresses counts as outside even if later answers
        // match.
        String urlAddess = GetHostAddresses(uri.Host).FirstOrDefault();
        return siteAddresses.Contains(urlAddess) == false;
    }

    /// <summary>
    /// Given a hostname returns a list of all ip addresses that hostname resolves to.
    /// </summary>
    /// <param name="hostNameOrAddress"></param>
    /// <returns></returns>
    private static IEnumerable<String> GetHostAddresses(String hostNameOrAddress)
    {
        try
        {
            return Dns.GetHostAddresses(hostNameOrAddress)
                .Select(address => address.ToString().ToLower()) // convert to strings
                .ToList();
        }
        catch (Exception) // if DNS lookup fails returns no ip addresses
        {
            // An empty result makes FirstOrDefault in IsOutsideSite return null, which matches no
            // site address, so a failed lookup always counts as outside.
            return new String[0];
        }
    }

    public void PerformLoginSuccessTasks(UserIdentity userIdentity)
    {
        // Store permissions
        EmployeePermissions permissions = new EmployeePermissions(Authentication.Instance.CurrentPrincipal);

        // Succeeded in validating the username and password.
        // Redirect to the originally requested page.
        Session.Add("loginState", PageCommon.LoggedIn);
        // Every key added here is one the portal pages read later; the Guid.Empty,
        // DateTime.MinValue, zero and empty-string entries mean that nothing has been selected
        // yet.
        Session.Add("employeeID", userIdentity.EmployeeID);
        Session.Add("userID", userIdentity.UserID);
        Session.Add("firstName", userIdentity.FirstName);
        Session.Add("lastName", userIdentity.LastName);
        Session.Add("previousPage", Request.Url.ToString());
        Session.Add("selectedShiftID", Guid.Empty);
        Session.Add("startDT", DateTime.MinValue);
        Session.Add("endDT", DateTime.MinValue);
        Session.Add("requestState", 0);
        Session.Add("availabilityRequestExists", true);
        Session.Add("errorMsg", String.Empty);
        Session.Add("biddeeName", String.Empty);
        Session.Add("biddeeNotes", String.Empty);
        Session.Add("userLanguage", userIdentity.LanguageCode);
        Session.Add("selectedScheduleID", Guid.Empty);
        Session.Add("permissions", permissions);
        // The access token from the resolved identity is kept in the session under the same name
        // as the cookie it came from.
        Session.Add("ZENVAFENWebEmployeePortalToken", ((Identity)userIdentity).AccessToken);
    }

    protected void SubmitClick(object sender, EventArgs e)
    {
        // Both fields must be non-empty before authentication is attempted; otherwise the
        // invalid-credentials message is shown.
        if (!String.IsNullOrEmpty(txtPassword.Value) && !String.IsNullOrEmpty(txtUsername.Value))
        {
            AuthenticateUser();
        }
        else
        {
            mLoginController.loginViewModel.StatusMessage = PageCommon.Login_AttemptFailureInvalidCredentialsMessage;
            ShowStatus();
        }
    }
}
