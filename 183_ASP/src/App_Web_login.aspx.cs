/*
 * Runs the login page of a web portal. On a first visit it either validates an existing portal
 * token cookie, or clears login state and sends the browser to the authorization server. On a
 * postback or a logout it resets the language and sends the browser to the authorization server as
 * well. Page_Load sets the enterprise address and the SSL flag first, because AuthenticateUser
 * copies both into the authentication parameters. AuthenticateUser either requests a new token
 * with the form's credentials or reuses the cookie token, then verifies the token's claims through
 * the login controller and ends in one of the two redirect helpers.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.SessionState;
    using System.Net;
    using System.Linq;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;
    using System.Diagnostics;
    using System.Web.Caching;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Resources;
    using DalvoRia;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.Threading;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
    using jaltaRen.Framework.Common.WebClient;
    using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
    using jaltaRen.CustomControls.CommonLogin.Models;
    using jaltaRen.Configuration.EnterpriseServices.Management;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
    using jaltaRen.Configuration.BusinessObjects.Login;
    using GalaSoft.MvvmLight.Threading;
    
    
    public class webforms_login : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        private readonly CommonLoginController mLoginController = new CommonLoginController();

        /// <summary>
        /// Filled from the persisted login settings on every load, before any authentication call
        /// reads it.
        /// </summary>
        public string EnterpriseAddress = string.Empty;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl titleForPage;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblErrorMessage;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtUsername;

        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtPassword;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnCopyright;

        /// <summary>
        /// True when the current request arrived over HTTPS; it is passed on as the UseSSL
        /// authentication parameter.
        /// </summary>
        public bool UseSSl;

        /// <summary>
        /// Holds the parameters of the most recent token request made by AuthenticateUser.
        /// </summary>
        private jaltaRen.CustomControls.CommonLogin.Models.AuthenticationCommandParametersModel mAuthParams;

        protected new global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
            this.SetPageTextValues();
            DispatcherHelper.Initialize();
            // The error label starts hidden on every request; only ShowStatus makes it visible
            // again.
            lblErrorMessage.InnerText = string.Empty;
            lblErrorMessage.Visible = false;
            //detects Enterprise Address IP
            EnterpriseAddress = DetermineEnterpriseIP();
            //Checks if SSL properties are true
            UseSSl = HttpContext.Current.Request.IsSecureConnection;

            // A first GET without a logout query either reuses the token cookie or starts a fresh
            // sign-in; every postback and every logout request falls to the else branch.
            if (Page.IsPostBack == false && Request.QueryString["logout"] == null)  // non-Login page post-back, i.e. a click-through, or another page redirecting onto this page i.e. Accessing any link when not logged in
            {
                mLoginController.loginModel.EnterpriseIP = EnterpriseAddress;
                // This only checks that the cookie exists; AuthenticateUser separately checks
                // whether it holds a value and requests a new token if it does not.
                if (CookiesCS.CookieExists("ZENVAFENWebEmployeePortalToken") && Request.QueryString["logout"] == null)
                {
                    AuthenticateUser();
                }
                else
                {
                    CookiesCS.InvalidateLoginCookies();      // make sure all associated cookies are invalidated.
                    // Abandoning the session discards its data once the request ends, so the
                    // return from the authorization server starts with a new session.
                    HttpContext.Current.Session.Abandon();
                    var getIdentityLogonUrl = "/authorizationserver?ReturnUrl=%2fccmweb%2f";
                    // Response.Redirect with one argument ends the response, so nothing after it
                    // in this request runs.
                    Response.Redirect(getIdentityLogonUrl);
                }            
            }
            else // Login Page Post-Back
            {
                // A logout clears the login cookies before the redirect to the authorization
                // server.
                if(Request.QueryString["logout"] != null)
                {
                    CookiesCS.InvalidateLoginCookies();
                }
                //get language cookie if there is one.
                string tzCookie = CookiesCS.GetCookieLanguageCodePreference();
                // The culture comes from the language cookie before SetPageTextValues runs, which
                // applies it again and reads the localized strings.
                UICulture = tzCookie;
                Culture = tzCookie;
                SetPageTextValues();
                
                var connectIdentityServerLogonUrl = "/authorizationserver?ReturnUrl=%2fccmweb%2f";
                Response.Redirect(connectIdentityServerLogonUrl);
            }        
        }

        private static string DetermineEnterpriseIP()
        {
            string serviceAddress;
            string fullServiceAddress = HttpContext.Current.Request.Url.Host;
            PersistedLoginSettings loginSettings = PersistedLoginSettings.Load();
            if (fullServiceAddress != loginSettings.EnterpriseAddress)
            {
                Logger.Log(Level.Warning, string.Format("The Persisted log settings {0} and the request URL are different {1}.", loginSettings.EnterpriseAddress, fullServiceAddress));
            }
            serviceAddress = loginSettings.EnterpriseAddress;

            return serviceAddress;
        }

        /// <summary>
        /// attempt authentication by making login request to enterprise
        /// </summary>
        private void AuthenticateUser()
        {
            Logger.Log(Level.Verbose, "Authenticating User");

            //Make LoginRequest
            if (!CookiesCS.CookieHasValue("ZENVAFENWebEmployeePortalToken"))
            {
                var authParams = new jaltaRen.CustomControls.CommonLogin.Models.AuthenticationCommandParametersModel
                {
                    WebClientUpload = new WebClientUpload(),
                    EnterpriseIp = EnterpriseAddress,
                    UseSSL = UseSSl,
                    IsWindowsAuth = mLoginController.loginViewModel.CommonLoginHelper.IsUsingIdentityLogin(),
                };

                authParams = SetUsernamePassword(authParams);
                
                // The version sent is the file version of the assembly that defines LoginRequest,
                // read from its location on disk.
                authParams.ProductVersion = FileVersionInfo.GetVersionInfo(Assembly.GetAssembly(typeof(LoginRequest)).Location).FileVersion;
                // The service identifier is derived from the username, so it has to be set after
                // SetUsernamePassword.
                authParams.Identifier = ServiceIdentifier.CreateUserServiceIdentifier(authParams.UsernameParameter);
                mAuthParams = authParams;

                Logger.Log(Level.Verbose, "No existing token. Requesting auth token for {0} ", authParams.UsernameParameter);

                // Blocks the request thread until the asynchronous authentication finishes;
                // TraceErrors is applied to the task before the wait.
                mLoginController.loginViewModel.AuthenticateUser(mAuthParams).TraceErrors().Wait();
            }
            else
            {
                Logger.Log(Level.Verbose, "Existing auth token, using it for authentication.");
                mLoginController.loginViewModel.CommonLoginModel.AuthenticationToken = CookiesCS.GetCookie("ZENVAFENWebEmployeePortalToken"); //Else get our token, of it exists.    
            }
            {
                //Verify that the token does indeed exist, and we have not received a 401 Authorization terminated error from validating the token.
                LoginResponseModelCS loginResponse = mLoginController.VerifyAuthTokenClaims();
                // Both branches end here: the claims of whatever token the controller now holds
                // are verified. The result decides between clearing the cookies with a return to
                // the authorization server, and the success redirect.
                if (!loginResponse.LoginSuccessful)
                {
                    Logger.Log(Level.Verbose, "Security Service Login failed. Verify that the MiContactCenter Configuration Manager Service is running.");
                    CookiesCS.InvalidateLoginCookies();
                    RedirectAfterLoginFailure();
                }
                else
                {
                    Logger.Log(Level.Verbose, "Login success, redirecting user");
                    if (loginResponse.MustChangePassword)
                    {
                        // The ChangePasswordRequired cookie is written on every successful login,
                        // as true or false, so a true value left by an earlier login is
                        // overwritten.
                        CookiesCS.SetCookie("ChangePasswordRequired", "true");
                        Logger.Log(Level.Warning, "_admin user must change default password, redirecting to change password page");                        
                    }
                    else
                    {
                        CookiesCS.SetCookie("ChangePasswordRequired", "false");
                    }
                    RedirectAfterLoginSuccess(loginResponse.MustChangePassword);                        
                }

            }

        }

        /// <summary>
        /// Copies the form's username and password into the given parameters and returns the same
        /// object it received. A field that is null, empty or whitespace becomes an empty string;
        /// for example, a username of three spaces is sent as an empty string.
        /// </summary>
        private jaltaRen.CustomControls.CommonLogin.Models.AuthenticationCommandParametersModel SetUsernamePassword(jaltaRen.CustomControls.CommonLogin.Models.AuthenticationCommandParametersModel authParameters)
        {
            var username = string.Empty;
            var password = string.Empty;
            if (!string.IsNullOrWhiteSpace(txtUsername.Value))
            {
                username = txtUsername.Value;
            }

            authParameters.UsernameParameter = username;
            
            
            if (!string.IsNullOrWhiteSpace(txtPassword.Value))
            {
                password = txtPassword.Value;
            }

            authParameters.PasswordParameter = password;
            
            
            return authParameters;
        }

        private void SetPageTextValues()
        {
            string tzCookie = CookiesCS.GetCookieLanguageCodePreference();
            UICulture = tzCookie;
            Culture = tzCookie;
            btnSubmit.Text = Resources.ZENVAFENWebstrings.LoginButtonText;
            txtPassword.Attributes["placeholder"] = Resources.ZENVAFENWebstrings.LoginHintTextPassword;
            txtUsername.Attributes["placeholder"] = Resources.ZENVAFENWebstrings.LoginHintTextUsername;
            spnCopyright.InnerHtml = mLoginController.loginViewModel.CopyrightText;
        }

        /// <summary>
        /// Shows the view model's current status message in the error label; callers set the
        /// message first.
        /// </summary>
        void ShowStatus()
        {
            lblErrorMessage.InnerText = mLoginController.loginViewModel.StatusMessage;
            lblErrorMessage.Visible = true;
        }

        /// <summary>
        /// Chooses the landing page and redirects without ending the response.
        /// </summary>
        private void RedirectAfterLoginSuccess(bool mustChangePassword)
        {
            // The license type is looked up for the employee key held in session; a type of None
            // steers the user away from the report inbox.
            var licenseType = LicenseHelperCS.GetSupervisorLicenseType(LoginHelperCS.GetSessionEmployeeKey());
            string redirectUrl = HttpUtility.UrlDecode(Request.QueryString["redirecturl"]);
            // A missing, relative or unresolvable redirecturl counts as outside and is dropped
            // here, so only absolute URLs whose host resolves to this machine are kept.
            if (IsOutsideSite(redirectUrl))
            {
                redirectUrl = null;
            }
            // Without a usable target, a pending password change wins. Otherwise users with a
            // supervisor license and reporting access get the report inbox, and everyone else gets
            // the preferences page.
            if (redirectUrl == null)
            {
                if (mustChangePassword)
                {
                    redirectUrl = "/authorizationserver/changepassword";
                }
                else if (licenseType != EmployeeSupervisorLicenseType.None && SecurityHelperCS.GetSecurityRolePropertiesFromSession().AccessReporting)
                {
                    redirectUrl = "~/webforms/reportinbox/inbox.aspx?mode=3&offset=0&ShowReportsMode=1&pageTitleKey=44&sectionTitleKey=4";
                }
                else
                {
                    redirectUrl = "~/webforms/myoptions/mypreferences.aspx?pageTitleKey=44&sectionTitleKey=13";
                }
            }
            else if (redirectUrl.IndexOf("start.aspx") > 0)
            {
                redirectUrl = licenseType != EmployeeSupervisorLicenseType.None ? "~/webforms/reportinbox/inbox.aspx?mode=3&offset=0&ShowReportsMode=1&pageTitleKey=44&sectionTitleKey=4" : "~/webforms/myoptions/mypreferences.aspx?pageTitleKey=44&sectionTitleKey=13";
            }
            // Passing false keeps the response running; any exception from the redirect is
            // discarded without logging.
            try
            {
                Response.Redirect(redirectUrl, false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Redirects to the authorization server and ends the response; a failure is logged at
        /// error level instead of thrown.
        /// </summary>
        private void RedirectAfterLoginFailure()
        {
            try
            {
                var getIdentityLogonUrl = "/authorizationserver?ReturnUrl=%2fccmweb%2f";
                Response.Redirect(getIdentityLogonUrl);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Failed to redirect to authorization server: [{0}].", e.Message);
            }
        }

        /// <summary>
        /// Check's if the redirect url is outside the woundup site, such as redirecting to phishing site.
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private static bool IsOutsideSite(string url)
        {
            Uri redirectUri;
            // Relative URLs and strings that do not parse, including null, are treated as outside.
            if (!Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out redirectUri) || !redirectUri.IsAbsoluteUri)
            {
                return true;
            }

            // The allowed set is every address this machine name resolves to, plus the IPv4 and
            // IPv6 loopback addresses.
            var externalHostAddresses = GetHostAddresses(Environment.MachineName).Concat(new[] { "127.0.0.1", "::1" });
            var internalHostAddress = GetHostAddresses(redirectUri.Host).FirstOrDefault();

            return !externalHostAddresses.Contains(internalHostAddress);
        }

        private static IEnumerable<string> GetHostAddresses(string hostNameOrAddress)
        {
            try
            {
                // Addresses become lowercased strings so IPv6 text compares consistently; any DNS
                // failure yields an empty sequence instead of an exception.
                return Dns.GetHostAddresses(hostNameOrAddress).Select(address => address.ToString().ToLower()).ToList();
            }
            catch (Exception)
            {
                return new string[] { };
            }
        }



        #region Login event handlers
        protected void SubmitClick(object sender, EventArgs e)
        {
            // BUG136621 if either username or password fields are blank, do not perform authentication as the textboxes default to empty string "".
            // basically authentication fails because login command gets sent with null parameters.
            if (!string.IsNullOrEmpty(txtPassword.Value) && !string.IsNullOrEmpty(txtUsername.Value))
            {
                AuthenticateUser();
            }
            else
            {
                mLoginController.loginViewModel.StatusMessage = Resources.ZENVAFENWebstrings.Login_AttemptFailureInvalidCredentialsMessage;
                ShowStatus();
            }
        }

        /// <summary>
        /// Returns the Base64 text of the SHA-1 digest of the UTF-8 bytes of the value. The digest
        /// is always 20 bytes, so the result is always 28 characters whatever the input length.
        /// </summary>
        private static string HashString(string value)
        {
            SHA1CryptoServiceProvider cryptoTransformSha1 =
                new SHA1CryptoServiceProvider();

            byte[] hashedValue = cryptoTransformSha1.ComputeHash(System.Text.Encoding.UTF8.GetBytes(value));
            // Clear releases the provider's resources once the digest has been computed.
            cryptoTransformSha1.Clear();

            return Convert.ToBase64String(hashedValue);
        }
        #endregion
    }
}
