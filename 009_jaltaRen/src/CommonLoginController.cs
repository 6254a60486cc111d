/*
 * Drives a web-form login against an authorization server and turns the result into session and
 * cookie state. The constructor wires a LoginService and LoginModel into a LoginViewModel. That
 * view model's StatusMessage is where FailedLogin puts any failure text. VerifyAuthTokenClaims is
 * the main path: it takes the token held in loginModel and has GetClaimsFromToken fetch the claim
 * dictionary from the account endpoint. SetUserCookiesAndSessionVars then copies the claims into
 * session and into the employeeId and securityRoleId fields, and role access and licenses are
 * checked before success is reported. SecurityServiceLogin, ChangePassword and HashString are
 * separate entry points that share only the view model's settings and status message.
 */
using DalvoRia;

using jaltaRen.CustomControls.CommonLogin;
using jaltaRen.CustomControls.CommonLogin.Services;
using jaltaRen.CustomControls.CommonLogin.Models;

using jaltaRen.Configuration.BusinessObjects.Login;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.WebClient;

using jaltaRen.Lookup;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;

using System.Net;
using System.IO;
using System.Web.Script.Serialization;

using System.Security.Cryptography;

/// <summary>
/// Intended to give us a means of controlling the WRC web-form login procedure as redirections 
/// from one web-form to another can get confusing.
/// </summary>
public class CommonLoginController
{
    /// <summary>
    /// Supplies CommonLoginModel, whose server address and SSL flag build every auth-server URL
    /// here, and CommonLoginHelper for SecurityServiceLogin. FailedLogin overwrites its
    /// StatusMessage, so only the last failure text remains.
    /// </summary>
    public LoginViewModel loginViewModel;
    /// <summary>
    /// This is the instance handed to the view model. VerifyAuthTokenClaims reads its
    /// AuthenticationToken and, when that is empty, its AuthServerResponse code.
    /// </summary>
    public LoginModel loginModel;
    public LoginService loginService;
    public bool ShowEnterpriseLoginPanel = false;

    /// <summary>
    /// Filled by SetUserCookiesAndSessionVars and read afterwards by VerifyAuthTokenClaims. Unlike
    /// securityRoleId it is not reset at the start of each claim pass, so on a reused controller it
    /// keeps an earlier value when the userid claim is absent.
    /// </summary>
    private Guid employeeId = Guid.Empty;
    private Guid securityRoleId = Guid.Empty;
    private string username = String.Empty;
    private Guid userKey = Guid.Empty;

    /// <summary>
    /// Prepare the login view model to check the user's creds.
    /// </summary>
	public CommonLoginController()
    {
        // The uploader and response objects go only to LoginService. The model and service must
        // exist before the view model, which receives both.
        WebClientUpload webClientUploader = new WebClientUpload();
        WebClientResponse webClientResponse = new WebClientResponse();

        var serverTokensModel = new jaltaRen.CustomControls.CommonLogin.Interfaces.AuthServerTokensModel();
        loginModel = new LoginModel();
        loginService = new LoginService(webClientUploader, webClientResponse);

        loginViewModel = new LoginViewModel(
            loginService, loginModel, // login service and data
            "ZENVAFENWeb", new BackgroundLogin(), // the name that shows in the WRC login layout packet "failed login destinations" string
            "ZENVAFENWeb", null, //the packet GUID
            "ZENVAFENWeb", null);// the screen GUID
    }

    /// <summary>
    /// Call this method whenever a login attempt fails.
    /// </summary>
    private void FailedLogin(string message)
    {
        // Only sets the text and does not end the login, so each caller returns its own failure
        // result right after calling it.
        loginViewModel.StatusMessage = message;
    }

    public void SetUserCookiesAndSessionVars(Dictionary<string, string> claims)
    {
        // Reset so that a role from an earlier call cannot pass the empty-role check in
        // VerifyAuthTokenClaims. siteId is local because only the session keeps it.
        securityRoleId = Guid.Empty;
        Guid siteId = Guid.Empty;

        // Claims are matched by exact key, so unknown keys are ignored, and each match writes its
        // session value as soon as it is seen.
        foreach (KeyValuePair<string, string> item in claims)
        {
            // get user id
            if (item.Key == "http://schemas.elderix.com/ws/2014/10/identity/claims/userid")
            {
                string strEmployeeId = item.Value;
                // Guid.TryParse writes Guid.Empty on failure. An unparseable userid therefore
                // leaves employeeId empty, and VerifyAuthTokenClaims then denies the login.
                if (Guid.TryParse(strEmployeeId, out employeeId))
                {
                    LoginHelperCS.SetSessionEmployeeKey(employeeId);                   
                }
            }

            if (item.Key == "http://schemas.elderix.com/ws/2014/10/identity/claims/username")
            {
                // Stored as sent, with no parsing, both in the field and in session.
                username = item.Value;
                LoginHelperCS.SetSessionUserName(username);
            }

            // get security role id
            if (item.Key == "http://schemas.elderix.com/ws/2014/10/identity/claims/securityroleid")
            {
                // On success the role's properties are loaded into session here, before
                // VerifyAuthTokenClaims checks whether the role may use the site.
                if (Guid.TryParse(item.Value, out securityRoleId))
                {
                    LoginHelperCS.SetSessionSecurityRolePropertiesToSession(DalvoRia.SecurityHelperCS.GetRolePropertiesForRole(securityRoleId));
                }
            }

            if (item.Key == "http://schemas.elderix.com/ws/2014/10/identity/claims/language")
            {
                // TryParse overwrites the 1 either way, but langCode is used only when parsing
                // succeeds. It is cast straight to Languages, so "3" becomes (Languages)3 for both
                // the session and the cookie.
                int langCode = 1;

                if (int.TryParse(item.Value, out langCode))
                {
                    LoginHelperCS.SetSessionLanguageCode(langCode);
                    DalvoRia.CookiesCS.SetCookieLanguageCodePreference((Languages)langCode);
                }
            }

            if (item.Key == "http://schemas.elderix.com/ws/2014/10/identity/claims/siteid")
            {
                if (Guid.TryParse(item.Value, out siteId))
                {
                    // The site is parsed for every user but stored only when site-based security
                    // is on.
                    if (LoginHelperCS.IsUsingSiteBasedSecurity())
                    {
                        LoginHelperCS.SetSessionSiteId(siteId);
                    }
                }
            }

            // Get userId
            if (item.Key == "userAttributeId")
            {
                // This key is a bare name, not a claim URI like the others.
                if (Guid.TryParse(item.Value, out userKey))
                {
                    LoginHelperCS.SetSessionUserKey(userKey);
                }
            }

            if (item.Key == "http://schemas.elderix.com/ws/2014/10/identity/claims/mustchangepassword")
            {
                // Presence alone sets the flag and the claim's value is never read, so even a
                // value of "false" requires a change.
                LoginHelperCS.SetSessionChangePasswordRequired(true);
            }


        }
    }

    /// <summary>
    /// Logs the user held by the login helper (its settings and auth token, set by the caller) into
    /// the security service. Returns the user's identity, or null when the login does not succeed.
    /// </summary>
    public UserIdentity SecurityServiceLogin()
    {
        // Settings and AuthenticationToken must already be on the helper; this method only reads
        // them.
        var helper = loginViewModel.CommonLoginHelper;
        Tuple<LoginStatus, UserIdentity> login = Authentication.Instance.LoginZENVAFENWebUser(
            helper.Settings.GetEnterpriseUrl(), helper.Settings.UserName, helper.Settings.Password,
            false, "ZENVAFENWeb", helper.AuthenticationToken);

        // The status is stored before the check, so callers can inspect it whether or not the
        // login succeeded.
        helper.LoginStatus = login.Item1;
        if (login.Item1 != LoginStatus.Success)
        {
            Logger.Log(Level.Warning, "Security service login failed for user {0}: {1}", new object[] { helper.Settings.UserName, login.Item1 });
            // ServerUnavailable gets the server-failure text; every other non-success status gets
            // the generic detailed failure text.
            FailedLogin(login.Item1 == LoginStatus.ServerUnavailable
                ? Resources.ZENVAFENWebstrings.Login_ServerFailure
                : Resources.ZENVAFENWebstrings.Login_DetailedFailureMessage);
            return null;
        }
        return login.Item2;
    }

    public bool ChangePassword(string token, string oldPassword, string newPassword, string username)
    {
        string authServerUrl = loginViewModel.CommonLoginModel.EnterpriseIP;
        string url = String.Format("http{0}://{1}/AuthorizationServer/api/account/changepassword",
            loginViewModel.CommonLoginModel.UseSSL ? "s" : string.Empty, authServerUrl);

        var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
        httpWebRequest.Accept = "application/json";
        httpWebRequest.Method = "PUT";
        // The caller supplies the bearer token. The username parameter is used only in the log
        // lines below.
        httpWebRequest.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + token);

        ChangePasswordModel model = new ChangePasswordModel();
        model.newPassword = newPassword;
        model.oldPassword = oldPassword;

        JavaScriptSerializer serializer = new JavaScriptSerializer();
        // JavaScriptSerializer writes the property names as declared, so the body carries
        // lower-case oldPassword and newPassword fields.
        string jsonModel = serializer.Serialize(model);

        Byte[] byteRequest = System.Text.Encoding.UTF8.GetBytes(jsonModel);

        httpWebRequest.ContentType = "application/json";
        // ContentLength is the UTF-8 byte count, not the character count, and must be set before
        // the request stream is opened. For example, an é in a password adds two bytes for one
        // character.
        httpWebRequest.ContentLength = byteRequest.Length;

        using (var stream = httpWebRequest.GetRequestStream())
        {
            stream.Write(byteRequest, 0, byteRequest.Length);
        }

        // GetResponse throws WebException for error statuses such as 401 or 500, and nothing here
        // catches it. Only responses that do not throw reach the switch, where anything but 200
        // returns false.
        using (var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
        {
            switch (httpResponse.StatusCode)
            {
                case HttpStatusCode.OK:
                    Logger.Log(Level.Info, "Password change successful for user: {0}", new object[] { username });
                    return true;
                default:
                    Logger.Log(Level.Info, "Password change was not successful for user: {0}", new object[] { username });
                    return false;
            }
        }
    }

    /// <summary>
    /// Takes the auth token held by the login model, then checks user authentication
    /// rights against the ZENVAFEN database with it. NOTE: directly
    /// sets session variables _and_ cookie data to set user credentials, along with some 
    /// enterprise data.
    /// </summary>
    /// <returns>A response telling whether the login succeeded and whether the
    /// user must change the password.</returns>
    public LoginResponseModelCS VerifyAuthTokenClaims()
    {
        // Starts as a failure, so every early return reports no success unless the success branch
        // below changes it.
        LoginResponseModelCS loginResponse = new LoginResponseModelCS()
        {
            LoginSuccessful = false,
            MustChangePassword = false
        };

        Dictionary<string, string> claims = null;
        // With no token the claims request is skipped, which sends control to the failure branch
        // further down.
        if (!String.IsNullOrEmpty(loginModel.AuthenticationToken))
        {
            claims = GetClaimsFromToken(loginModel.AuthenticationToken);
        }

        if (claims != null)
        {
            // Must run before the checks below, which read the employeeId and securityRoleId
            // fields it fills. It writes session and cookie values even when the login is later
            // denied.
            SetUserCookiesAndSessionVars(claims);

            if (employeeId != Guid.Empty)
            {
                try
                {
                   
                    // A missing or unparseable role claim ends the login here, before any database
                    // lookup.
                    if(securityRoleId == Guid.Empty)
                    {
                        FailedLogin(Resources.ZENVAFENWebstrings.Login_DetailedFailureMessage);
                        return loginResponse;
                    }
                    // get the role permissions
                    SecurityRole csr = SecurityRole.GetByID(securityRoleId);

                    Logger.Log(Level.Debug, "Security role associated with logged in user is = {0}.", new object[] { securityRoleId.ToString() });
					Logger.Log(Level.Debug, "CanAccessZENVAFENWeb is set to: {0}.", new object[] { csr.CanAccessZENVAFENWeb.ToString() });

					if (csr.CanAccessZENVAFENWeb)
					{
						Logger.Log(Level.Debug, "SecurityRole CanAccessZENVAFENWeb = true");

						// All three license checks are made and logged before the decision, so
						// each result shows in the debug log.
						EmployeeSupervisorLicenseType licType = LicenseHelperCS.GetSupervisorLicenseType(employeeId);

						Logger.Log(Level.Debug, "Supervisor License Type = {0}", new object[] { licType.ToString() });

                        //Get employee attributes from employee ID
                        bool hasEmployeeLicense = LicenseHelperCS.HasEmployeeLicense(employeeId);

                        Logger.Log(Level.Debug, "Has Employee license = {0}", new object[] { hasEmployeeLicense.ToString() });

                        bool isLicensedForIntegratedClient = LicenseHelperCS.IsEmployeeLicensedForIntegratedClient(employeeId);

                        Logger.Log(Level.Debug, "Licensed for IntegratedClient = {0}", new object[] { isLicensedForIntegratedClient.ToString() });

						// The login is refused only when all three are missing, so any one license
						// is enough.
						if (!(hasEmployeeLicense) & (licType == EmployeeSupervisorLicenseType.None) & !(isLicensedForIntegratedClient))
						{
							Logger.Log(Level.Warning, "Login denied. User does not have an employee or supervisor license, and is not an ACD Integrated Client user.");
							FailedLogin(Resources.ZENVAFENWebstrings.Login_DetailedFailureMessage);
							return loginResponse;
						}
                    
                        // A supervisor license wins in session. Otherwise the employee flag is set
                        // to true, even for a user let in only by the integrated-client check.
                        if (licType != EmployeeSupervisorLicenseType.None)
						{
							LicenseHelperCS.SetSessionSupervisorLicenseType(licType);
						}
						else
						{
							LicenseHelperCS.SetSessionEmployeeLicenseType(true);
						}

						loginResponse.LoginSuccessful = true;
						// Same rule as the session flag: the presence of the claim key decides,
						// not its value.
						if (claims.ContainsKey("http://schemas.elderix.com/ws/2014/10/identity/claims/mustchangepassword"))
						{
							loginResponse.MustChangePassword = true;
						}
					}
					else
					{
						Logger.Log(Level.Warning, "User's security role does not permit access to ZENVAFENWeb.");
						FailedLogin(Resources.ZENVAFENWebstrings.Login_DetailedFailureMessage);
					}
				}
				catch (Exception ex)
				{
                    Logger.Log(Level.Warning, "Login failed - error caught while evaluating user's auth claims.");
                    // The exception message is appended in brackets after the standard failure
                    // text shown to the user.
                    FailedLogin(Resources.ZENVAFENWebstrings.Login_DetailedFailureMessage + "("+ex.Message+")");
					loginResponse.LoginSuccessful = false;
					return loginResponse;
				}
			}
			else
			{
				Logger.Log(Level.Error, "Unable to obtain an employee id from the authentication token. Access to ZenvafenWeb is therefore denied.");
				FailedLogin(Resources.ZENVAFENWebstrings.Login_AttemptFailureInvalidCredentialsMessage);
				loginResponse.LoginSuccessful = false;

				return loginResponse;
			}
		}
		else
		{
			// log in failed.

			if (String.IsNullOrEmpty(loginModel.AuthenticationToken))
			{
                // A missing token means the token request itself failed. Only a response code
                // containing 503 or 400 changes the status message; any other code leaves whatever
                // text was already there.
                Logger.Log(Level.Error, "Authentication failed, unable to obtain an authentication token. Make sure the AuthorizationServer web site is running and the user's credentials are valid");
                if (loginModel.AuthServerResponse.ResponseCode.Contains("503"))
                {
                    FailedLogin(Resources.ZENVAFENWebstrings.Login_ServerFailure);
                }
                else if (loginModel.AuthServerResponse.ResponseCode.Contains("400"))
                {
                    FailedLogin(Resources.ZENVAFENWebstrings.Login_AttemptFailureInvalidCredentialsMessage);
                }
                
            }
			else
			{
                // Here the token existed but GetClaimsFromToken returned null, and the text its
                // own FailedLogin call set is left in place.
                Logger.Log(Level.Error, "Authentication failed, unable to obtain a claim using an existing authentication token. The most likely scenario is caused by expiry of access token.");
            }

			// kill the login cookies
			CookiesCS.InvalidateLoginCookies();

			// Reached only when no claims were obtained, after the login cookies have been
			// invalidated; the denial paths above leave cookies alone.
			loginResponse.LoginSuccessful = false;
			return loginResponse;
		}

        // Reached after the success branch, or after a role that may not use the site, in which
        // case LoginSuccessful is still false.
        return loginResponse;
    }

    public Dictionary<string, string> GetClaimsFromToken(string token)
    {
        Dictionary<string, string> claims = null;

        // Built the same way as the ChangePassword URL, without the changepassword segment.
        string authServerUrl = loginViewModel.CommonLoginModel.EnterpriseIP;
        string url = String.Format("http{0}://{1}/AuthorizationServer/api/account",
            loginViewModel.CommonLoginModel.UseSSL ? "s" : string.Empty, authServerUrl);

        try
        {
            using (var webClient = new WebClient())
            {
                webClient.Headers.Add("Authorization", "Bearer " + token);

                // anticipated return value is a JSON-serialized dictionary
                string responsePayload = webClient.DownloadString(url);

                // An empty body leaves claims null, which the caller treats like a failed request,
                // though no status message is set for it.
                if (!String.IsNullOrEmpty(responsePayload))
                {
                    // The JSON must be a flat object whose values convert to strings. A parse
                    // error is not a WebException, so this catch does not handle it.
                    claims = JsonConvert.DeserializeObject<Dictionary<string, string>>(responsePayload.ToString());
                }
            }
        }
        catch (WebException ex)
        {
            HttpWebResponse errorResponse = ex.Response as HttpWebResponse;
            // No response object means no HTTP reply at all, such as a refused connection or a
            // timeout, and that is shown as a server failure.
            if (errorResponse == null)
            {
                Logger.Log(Level.Warning, "Unable to get claims from auth token. Auth server did not respond.");
                FailedLogin(Resources.ZENVAFENWebstrings.Login_ServerFailure);
                return claims;
            }

            HttpStatusCode responseCode = errorResponse.StatusCode;

            Logger.Log(Level.Warning, "Unable to get claims from auth token. Auth server responded with: {0}", new object[] { responseCode.ToString() });
            // 400, 500 and 503 are shown as server failures. Any other status, for example 401 for
            // a rejected token, is shown as invalid credentials. claims stays null in every case.
            switch (responseCode)
            {
                case HttpStatusCode.BadRequest:
                case HttpStatusCode.InternalServerError:
                case HttpStatusCode.ServiceUnavailable:
                    FailedLogin(Resources.ZENVAFENWebstrings.Login_ServerFailure);
                    break;
                default:
                    FailedLogin(Resources.ZENVAFENWebstrings.Login_AttemptFailureInvalidCredentialsMessage);
                    break;
            }
        }
        return claims;
    }

    public string HashString(string value)
    {
        byte[] bytInput = null;
        byte[] bytResult = null;

        // The input is UTF-8 encoded and hashed with SHA-1, so equal text always gives an equal
        // result. The 20 hash bytes become a 28-character Base64 string ending in one '='.
        var sha1 = new SHA1CryptoServiceProvider();

        bytInput = System.Text.Encoding.UTF8.GetBytes(value);
        bytResult = sha1.ComputeHash(bytInput);

        sha1.Clear();
        return Convert.ToBase64String(bytResult);
    }

    /// <summary>
    /// Only shapes the JSON body in ChangePassword; its property names are the field names sent to
    /// the server.
    /// </summary>
    private class ChangePasswordModel
    {
        public string oldPassword { get; set; }
        public string newPassword { get; set; }
    }
}
