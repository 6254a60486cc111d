using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Reflection;
using System.ServiceModel;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Lookup;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.DataAccess.Commands.Management;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Security;
using jaltaRen.Security.Business;
using ExtendedPrincipal = jaltaRen.Configuration.EnterpriseServices.Client.Management.ExtendedPrincipal;
using System.Net.Http;
using Newtonsoft.Json;
using Identity = jaltaRen.Configuration.EnterpriseServices.Management.Types.Identity;
using EndPoint = jaltaRen.Configuration.EnterpriseServices.Communications.Types.EndPoint;

namespace jaltaRen.Configuration.EnterpriseServices.Management
{
    /// <summary>
    /// PerCall makes WCF create a new SecurityService for each call, so the cached mRole, mLicense
    /// and mMessagingSvc last only for the request being served.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class SecurityService : ISecurityService
    {
        /// <summary>
        /// Application names that LoginUser refuses with SiteBasedSecurityRestricted when the
        /// enterprise uses site-based security. Contains compares the strings exactly and
        /// case-sensitively, so "flex" would not match "FLEX".
        /// </summary>
        private readonly string[] mSiteBasedSecurityRestrictedApps = new[] { "WS", "EmployeePortal", "FLEX" };

        /// <summary>
        /// Filled on first read of the License property and reused afterwards, so every
        /// authorization helper running in one request sees the same license data.
        /// </summary>
        private LicenseInformation mLicense;
        private Role mRole;
        /// <summary>
        /// Backing field for MessagingSvc; null until the first register, unregister or event call
        /// needs the messaging service.
        /// </summary>
        private MessagingService mMessagingSvc;

        /// <summary>
        /// Entry point for every login. It routes the request, appends endpoint and version details
        /// to the trace, posts a client-version alarm, fills connection and realtime defaults on
        /// success, and turns any exception into FailedUnknown. The finally block always logs the
        /// trace.
        /// </summary>
        public LoginResponse Login(LoginRequest request)
        {
            var response = new LoginResponse();

            var stopwatch = new Stopwatch();
            stopwatch.Start();

            var loginMessage = new StringBuilder(string.Empty);
            try
            {
                loginMessage.AppendLine();
                loginMessage.AppendLine("=========== LoginRequest Begin ===========");

                // Both application names go through LoginNoAuthServer, which does its own tracing,
                // alarm and logging. Control then skips the rest of this try, but the finally
                // block below still logs this method's own short trace.
                if (request.ApplicationName == AuthorizationConsts.c_APPLICATIONSALESFORCE
                    || request.ApplicationName == AuthorizationConsts.c_APPLICATIONCTITOOLKIT)
                {
                    response = LoginNoAuthServer(request);
                }
                else
                {
                    if (request.IsUserLogin)
                    {
                        // The enterprise comes from LookUpManager. A null value throws, the catch
                        // below turns the exception into FailedUnknown, and the message explains
                        // the usual cause.
                        var yourEnterprise = GetEnterprise();
                        if (yourEnterprise == null)
                        {
                            throw new ArgumentException("The enterprise device is null which typically means the database cannot be loaded correctly from configuration");
                        }
                        // With Windows authentication the line reads "Login type: User identity
                        // login "; with any other authentication type it reads "Login type: User
                        // login ".
                        loginMessage.AppendLine(
                            $"Login type: User{(yourEnterprise.AuthenticationType == AuthenticationType.Windows ? " identity" : string.Empty)} login ");
                        LoginUser(request, response, loginMessage);
                    }
                    else
                    {
                        loginMessage.AppendLine("Login type: Process login ");
                        LoginProcess(request, response, loginMessage);
                    }

                    
                    loginMessage.AppendLine();
                    // The identifier text feeds the log and also supplies the alarm source picked
                    // out a few lines below. A missing endpoint or identifier leaves just the
                    // "Identifier: " prefix.
                    var identifierMessage = "Identifier: " + (request.EndPoint != null && request.EndPoint.Identifier != null
                                                     ? request.EndPoint.Identifier.ToString()
                                                     : string.Empty);

                    loginMessage.AppendLine(identifierMessage);

                    // An empty version becomes "Unknown". That text never starts with a
                    // "Major.Minor" prefix, so the alarm below always flags it as a mismatch.
                    var version = string.IsNullOrEmpty(request.Version) ? "Unknown" : request.Version;
                    loginMessage.AppendFormat("Version: {0}", version);
                    loginMessage.AppendLine();

                    // Example: "Identifier: abc/host/x" splits on '/' into "Identifier: abc",
                    // "host" and "x", and the alarm source becomes "host". With no '/' there is
                    // only one part, so the whole identifier message is used.
                    var identifierParts = identifierMessage.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                    var currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
                    // The third argument is true when the client version does not begin with this
                    // assembly's "Major.Minor". With an assembly at 7.2, a client sending "7.1.5"
                    // gives true and "7.2.0" gives false.
                    AsyncAlarmClient.PostGeneralAlarm(
                        AlarmIdentifiers.ClientVersion,
                        identifierParts.Length > 1 ? identifierParts[1] : identifierMessage,
                        !version.StartsWith(string.Format("{0}.{1}", currentVersion.Major, currentVersion.Minor)));

                    // The post-login fixes apply only on success, so failed logins never receive a
                    // connection string.
                    if (response.Status == LoginStatus.Success)
                    {
                        // The database connection string is handed back inside the identity, so a
                        // client that logged in successfully receives it.
                        response.Identity.DBConnectionString = DataAccess.ConnectionUtilty.GetConnectionString();

                        // Fallbacks for clients whose identity has no realtime endpoint. An empty
                        // address becomes this server's machine name, and a port of 0 becomes
                        // 5024. Values read from the database are kept.
                        if (string.IsNullOrEmpty(response.Identity.RealTimeIPAddress))
                        {
                            response.Identity.RealTimeIPAddress = Environment.MachineName;
                        }
                        if (response.Identity.RealTimePort == 0)
                        {
                            response.Identity.RealTimePort = 5024;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends up here, including the one ValidateIdentityCreds rethrows and
                // failures to register an endpoint. FailedUnknown makes the finally block log at
                // Error level.
                loginMessage.AppendLine();
                loginMessage.Append("Failed login - " + ex);
                response.HasErrors = true;
                response.Error = global::jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromException(ex);
                response.Status = LoginStatus.FailedUnknown;
            }
            finally
            {
                // Runs after both success and exception, so the recorded duration covers the whole
                // login attempt, including database and auth-server calls.
                stopwatch.Stop();
                loginMessage.AppendLine();
                loginMessage.AppendLine("Duration : " + stopwatch.Elapsed);
                loginMessage.AppendLine("=========== LoginRequest End =============");

                // Success and SiteBasedSecurityRestricted log at Info, and FailedUnknown logs at
                // Error with "Login error " inserted at the front of the trace. Every other
                // status, such as InvalidCredentials, AccessDenied or DemoExpired, logs at Warn.
                if (response.Status == LoginStatus.Success)
                    AuthenticationLogger.LogLoginRequest(Level.Info, loginMessage.ToString());
                else if(response.Status == LoginStatus.SiteBasedSecurityRestricted)
                    AuthenticationLogger.LogLoginRequest(Level.Info, loginMessage.ToString());
                else if (response.Status == LoginStatus.FailedUnknown)
                    AuthenticationLogger.LogLoginRequest(Level.Error, loginMessage.Insert(0, "Login error ").ToString());
                else
                    AuthenticationLogger.LogLoginRequest(Level.Warn, loginMessage.ToString());
            }

            return response;
        }

        /// <summary>
        /// Login path that checks credentials locally against site data synced from the enterprise
        /// configuration service, without an auth-server token. It repeats Login's tracing, version
        /// alarm and success defaults, and as a public method it can also be called directly.
        /// </summary>
        public LoginResponse LoginNoAuthServer(LoginRequest request)
        {
            var response = new LoginResponse();

            var stopwatch = new Stopwatch();
            stopwatch.Start();

            var loginMessage = new StringBuilder(string.Empty);
            try
            {
                loginMessage.AppendLine();
                loginMessage.AppendLine("=========== LoginRequest Begin ===========");

                // SyncYourSite returns a DSYourSite dataset. Its Enterprise row stores
                // AuthenticationType as a number, which is why the checks below compare it with
                // (int)AuthenticationType.Windows.
                var yourSite = ConfigurationServiceFactory.Instance.CreateEnterpriseConfigService().SyncYourSite().Data;
                if (yourSite.Enterprise == null)
                {
                    throw new ArgumentException("The enterprise device is null which typically means the database cannot be loaded correctly from configuration");
                }
                loginMessage.AppendLine($"Login type: User{(yourSite.Enterprise.AuthenticationType.Equals((int)AuthenticationType.Windows) ? " identity" : string.Empty)} login ");
                // LoginUserLegacy sets the status, and on success the identity, on the shared
                // response. It appends its own result line to the trace.
                LoginUserLegacy(request, response, loginMessage, yourSite);

                loginMessage.AppendLine();
                var identifierMessage = "Identifier: " + (request.EndPoint != null && request.EndPoint.Identifier != null
                                                 ? request.EndPoint.Identifier.ToString()
                                                 : string.Empty);

                loginMessage.AppendLine(identifierMessage);

                var version = string.IsNullOrEmpty(request.Version) ? "Unknown" : request.Version;
                loginMessage.AppendFormat("Version: {0}", version);
                loginMessage.AppendLine();

                var identifierParts = identifierMessage.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                var currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
                AsyncAlarmClient.PostGeneralAlarm(
                    AlarmIdentifiers.ClientVersion,
                    identifierParts.Length > 1 ? identifierParts[1] : identifierMessage,
                    !version.StartsWith(string.Format("{0}.{1}", currentVersion.Major, currentVersion.Minor)));

                // Same success-only defaults as in Login: connection string, machine-name address
                // and port 5024 when the identity has none.
                if (response.Status == LoginStatus.Success)
                {
                    response.Identity.DBConnectionString = DataAccess.ConnectionUtilty.GetConnectionString();

                    if (string.IsNullOrEmpty(response.Identity.RealTimeIPAddress))
                    {
                        response.Identity.RealTimeIPAddress = Environment.MachineName;
                    }
                    if (response.Identity.RealTimePort == 0)
                    {
                        response.Identity.RealTimePort = 5024;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the site sync, LoginUserLegacy or the alarm post all end as
                // FailedUnknown with the error attached.
                loginMessage.AppendLine();
                loginMessage.Append("Failed login - " + ex);
                response.HasErrors = true;
                response.Error = global::jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromException(ex);
                response.Status = LoginStatus.FailedUnknown;
            }

            // This method has no finally block; it logs once here. FailedUnknown logs at Error and
            // every other status, including InvalidCredentials, logs at Info.
            AuthenticationLogger.LogLoginRequest(response.Status == LoginStatus.FailedUnknown ? Level.Error : Level.Info, loginMessage.ToString());
            return response;
        }

        /// <summary>
        /// Ends a session. It unregisters the caller's messaging endpoint, logs the logout when an
        /// identifier exists, and for user identities can fire the logged-out event. Failures come
        /// back as HasErrors rather than thrown exceptions.
        /// </summary>
        public LogoutResponse Logout(LogoutRequest request)
        {
            var response = new LogoutResponse();

            try
            {

                if (request.Identity != null && request.Identity.EndPoint != null)
                {
                    // UnregisterServiceEndPoint throws when messaging reports an error. The throw
                    // skips the logout log and the event, and the catch below sets HasErrors.
                    UnregisterServiceEndPoint(request.Identity.EndPoint);

                    if (request.Identity.EndPoint.Identifier != null)
                    {

                        AuthenticationLogger.LogLogoutRequest(request);
                    }
                }

                // Process identities never fire the event. A UserIdentity fires it only when
                // SendLogoutEvent is set and the endpoint identifier is known, and the message is
                // keyed by that identifier's text.
                if (request.Identity is UserIdentity && request.SendLogoutEvent)
                {
                    if (request.Identity.EndPoint != null && request.Identity.EndPoint.Identifier != null)
                    {
                        var args = new ReceivedEventArgs(new Message(request.Identity.EndPoint.Identifier.ToString()));
                        OnUserLoggedOut(this, args);
                    }
                }

                // LogoutTime is set only when no exception occurred, and it uses the server's
                // local clock.
                response.LogoutTime = DateTime.Now;
            }
            catch (Exception ex)
            {
                // The exception is logged here and also returned to the caller through
                // response.Error.
                Logger.Log(this, Level.Error, "Failed Logout {0}", ex);
                response.HasErrors = true;
                response.Error = global::jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromException(ex);
            }

            return response;
        }

        /// <summary>
        /// Builds authorization data for a security role without a user identity. Passing null for
        /// the user makes the realtime helpers emit "self" device entries and makes some View flags
        /// follow CreateRealTimeMonitors.
        /// </summary>
        public GetAuthorizationDataResponse GetAuthorizationData(GetAuthorizationDataRequest request)
        {
            var response = new GetAuthorizationDataResponse();

            try
            {
                // clear cached role
                mRole = null;

                // The default of 2 is the one value HasPremiumSupervisorLicense accepts, so a
                // request without an employee is evaluated as if the caller holds the premium
                // supervisor license.
                int empLicense = 2;
                if (request.EmployeeId != Guid.Empty)
                {
                    // When an employee is given, their SupervisorLicense value replaces the
                    // default. It is cast to int because every license helper works on that int.
                    var employee = Employee.GetByID(request.EmployeeId);
                    empLicense = (int)employee.SupervisorLicense;
                }

                // The employee-license and integrated-client flags are passed as true, so every
                // gate that depends on them passes for a role-only request; only the supervisor
                // license and the role flags restrict the result.
                response.Data = GetAuthorizationDataForUser(
                    request.SecurityRoleId,
                    null,
                    true,
                    empLicense,
                    true);
            }
            catch (Exception ex)
            {
                // Only exceptions thrown outside GetAuthorizationDataForUser's own catch reach
                // here, such as a failed Employee.GetByID.
                response.HasErrors = true;
                response.Error = global::jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromException(ex);
            }

            return response;
        }

        /// <summary>
        /// Registers the caller's endpoint with the messaging service. An error response becomes a
        /// plain Exception carrying the error text, which the login catch blocks turn into
        /// FailedUnknown.
        /// </summary>
        private void RegisterServiceEndPoint(EndPoint endTo)
        {
            var request = new RegisterServiceRequest();
            request.EndPoint = endTo;

            var response = MessagingSvc.RegisterService(request);
            if (response.HasErrors)
            {
                throw new Exception(response.Error.ToString());
            }
        }

        /// <summary>
        /// Counterpart of RegisterServiceEndPoint used by Logout. An error response throws in the
        /// same way and aborts the rest of the logout.
        /// </summary>
        private void UnregisterServiceEndPoint(EndPoint endTo)
        {
            var request = new UnRegisterServiceRequest();
            request.EndPoint = endTo;

            var response = MessagingSvc.UnRegisterService(request);
            if (response.HasErrors)
            {
                throw new Exception(response.Error.ToString());
            }
        }

        #region Properties

        /// <summary>
        /// Created on first use through ServiceFactory and then shared by registration,
        /// unregistration and FireEvent for the rest of this per-call instance.
        /// </summary>
        public MessagingService MessagingSvc
        {
            get
            {
                return mMessagingSvc ?? (mMessagingSvc = ServiceFactory.Communications.CreateMessagingService());
            }
        }

        /// <summary>
        /// Fetches license data once through the licensing service created by ServiceFactory,
        /// without allocation information. CheckErrorsAndThrow throws before mLicense is assigned,
        /// so a failed fetch leaves the field null and the next read tries again.
        /// </summary>
        protected LicenseInformation License
        {
            get
            {
                if (mLicense == null)
                {
                    var request = new GetLicenseInformationRequest { IncludeAllocationInformation = false };
                    var response = ServiceFactory.Management.CreateLicensingService().GetLicenseInformation(request);
                    response.CheckErrorsAndThrow();

                    mLicense = response.License;
                }

                return mLicense;
            }
        }

        #endregion

        #region Event sinks

        /// <summary>
        /// Raises the logged-in event. An exception thrown while the event is being queued is only
        /// logged, so it never fails the login.
        /// </summary>
        protected void OnUserLoggedIn(object sender, ReceivedEventArgs e)
        {
            // Fire the user logged in event

            try
            {
                // Send the message asynchronously so that we don't create a circular service call
                FireEvent("http://www.jaltaren.com/events/userloggedin.evt", e.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "OnUserLoggedIn Event Failed {0}", ex);
            }
        }

        /// <summary>
        /// Raises the logged-out event the same way. Any exception is logged and swallowed, so the
        /// logout response is unaffected.
        /// </summary>
        protected void OnUserLoggedOut(object sender, ReceivedEventArgs e)
        {
            // Fire the user logged out event

            try
            {
                // Send the message asynchronously so that we don't create a circular service call
                FireEvent("http://www.jaltaren.com/events/userloggedout.evt", e.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "OnUserLoggedOut Event Failed {0}", ex);
            }
        }

        #endregion

        #region Private worker methods

        /// <summary>
        /// Authenticates a service process. It checks the decrypted password, optionally registers
        /// the endpoint, reads realtime server settings straight from the enterprise table, marks
        /// the login successful, and then tries to obtain an OAuth2 token when client credentials
        /// were supplied.
        /// </summary>
        private void LoginProcess(LoginRequest request, LoginResponse response, StringBuilder loginMessage)
        {
            string username = request.Username;

            loginMessage.AppendFormat("Process: {0}", username);
            loginMessage.AppendLine();

            // A process login carries the fixed process password that AuthenticationUtil.CreateProcessLoginRequest sets.
            if (SecurityUtils.DecryptPassword(request) != "PublicKeyTokenHash")
            {
                // A wrong password returns before any identity is created, so response.Identity
                // stays unset and Login's success-only steps are skipped.
                response.Status = LoginStatus.InvalidCredentials;
                loginMessage.Append("Status: FAILED Invalid Credentials");
                return;
            }

            var processIdentity = new ProcessIdentity { Name = username };

            // The endpoint is optional. It is registered only when the request asks for that here,
            // and a registration failure throws out to Login's catch as FailedUnknown.
            if (request.EndPoint != null)
            {
                if (request.PerformRegisterEndPointOnSecurityService)
                {
                    RegisterServiceEndPoint(request.EndPoint);
                }

                processIdentity.EndPoint = request.EndPoint;
            }

            processIdentity.IsAuthenticated = true;

            // The settings are read only when a server connection string is configured. Without
            // one, the address and port stay empty and Login falls back to the machine name and
            // port 5024.
            if (!string.IsNullOrEmpty(jaltaRen.BAL.Settings.Server.ConnectionString))
            {
                using (SqlConnection conn = new SqlConnection(jaltaRen.BAL.Settings.Server.ConnectionString))
                {
                    conn.Open();
                    using (SqlCommand command = new SqlCommand("select ServerIPAddress, SuperAdvisorPort, SuperAuditorPort, MiTAIProxyServerPort, SyncStamp from tblEnterpriseConfig_Enterprise",conn))
                    {
                        // Each row overwrites the previous values, so with several rows the last
                        // one wins and with none the defaults stay. The direct casts need non-null
                        // columns; a DBNull throws InvalidCastException and the login fails as
                        // FailedUnknown.
                        SqlDataReader dr = command.ExecuteReader();

                        while (dr.Read())
                        {
                            processIdentity.RealTimeIPAddress = (string)dr["ServerIPAddress"];
                            processIdentity.RealTimePort = (int)dr["SuperAdvisorPort"];
                            processIdentity.AuditorPort = (int)dr["SuperAuditorPort"];
                            processIdentity.MitaiProxyPort = (int)dr["MiTAIProxyServerPort"];
                            processIdentity.SyncStamp = (Guid)dr["SyncStamp"];
                        }
                    }
                }
            }

            // Status is set to Success before the token step, so the check just below is always
            // true when control gets here.
            response.Identity = processIdentity;
            response.Status = LoginStatus.Success;

            // get OAuth2 access token
            if (response.Status == LoginStatus.Success)
            {
                // The token step is skipped only when both client ID and secret are empty. If
                // either one is present, the token request is attempted.
                if (string.IsNullOrEmpty(request.ClientId) && string.IsNullOrEmpty(request.ClientSecret))
                {
                    loginMessage.AppendLine("OAuth2 client ID or client secret not provided.")
                        .Append("Status: Success");
                    return;
                }

                try
                {
                    // assign client id
                    var processIdentity1 = response.Identity as ProcessIdentity;
                    // The as-cast is null only when the identity is not a ProcessIdentity. In that
                    // case ClientId is not set and the token check below skips its log line.
                    if (processIdentity1 != null)
                    {
                        processIdentity1.ClientId = request.ClientId;
                    }

                    // get OAuth2 access token
                    AuthenticationUtil.SetAccessToken(response.Identity, request).GetAwaiter().GetResult();
                    
                    // The client ID is logged only when an access token actually came back.
                    if(processIdentity1 != null && processIdentity1.AccessToken != null)
                    {
                        loginMessage.AppendFormat("OAuth2 Client ID:  {0}", request.ClientId)
                            .AppendLine();
                    }

                    loginMessage.Append("Status: Success");
                }
                catch (WebException ex)
                {
                    // A WebException carrying an HTTP response is mapped by status: 400 gives
                    // InvalidCredentials, 503 gives AuthServerUnavailable, and anything else gives
                    // FailedUnknown. With no response, as on a connection failure, it is
                    // FailedUnknown. The identity stays on the response either way.
                    response.Status = ex.Response != null ?
                        GetLoginStatusFromHttpWebResponse((HttpWebResponse)ex.Response) :
                        LoginStatus.FailedUnknown;

                    loginMessage
                        .AppendFormat("Failed to retrieve OAuth2 access token:  {0}", ex.Message)
                        .AppendLine()
                        .AppendFormat("Status: Failed - {0}", response.Status);
                }
                catch (Exception ex)
                {
                    // Any other failure while getting the token turns the earlier Success into
                    // FailedUnknown.
                    response.Status = LoginStatus.FailedUnknown;
                    loginMessage
                        .AppendFormat("Failed to retrieve OAuth2 access token:  {0}", ex.Message)
                        .AppendLine()
                        .Append("Status: Failed");
                }
            }
        }

        /// <summary>
        /// User login with a bearer token. The checks run in this order: missing token or username,
        /// site-based app restriction, Ignite media-server denial, token validation (which may
        /// rewrite the username), database lookup, demo expiry, the IgniteMCC admin rule, and
        /// finally per-application access.
        /// </summary>
        private void LoginUser(LoginRequest request, LoginResponse response, StringBuilder loginMessage)
        {
            // Either value missing gives AccessDenied without contacting the auth server or the
            // database.
            if (string.IsNullOrEmpty(request.AuthBearerToken) || string.IsNullOrEmpty(request.Username))
            {
                response.Status = LoginStatus.AccessDenied;
                Logger.Log(this, Level.Warn,
                    "Status: Access denied.  Authentication Token and/or Username were not supplied.");
                loginMessage.Append(Properties.Resources.SecurityStatusAccessDenied);
                return;
            }

            // site based security cannot use FLEX
            if (UseSiteBasedSecurity() && IsSiteBasedSecurityRestrictedApp(request.ApplicationName))
            {
                // No status text is added to the trace here. Login logs this status at Info level.
                response.Status = LoginStatus.SiteBasedSecurityRestricted;
                return;
            }

            // Ignite is denied when any offboard-voice-only media server exists or cloudlink chat
            // is configured, whatever the user's role.
            if(request.ApplicationName == AuthorizationConsts.c_APPLICATIONIGNITE)
            {
                if (UsingOffboardVoice() || UsingCloudlinkChat())
                {
                    response.Status = LoginStatus.DesktopIgniteDenied;
                    loginMessage.Append("Status: FAILED Access to Ignite is denied due to the current media server configuration.");
                    return;
                }
            }

            string username;
            username = request.Username;
            // On a match, the username is replaced by the name from the token's claims. On a
            // mismatch it becomes null. A failed HTTP call or unreadable reply throws, and Login
            // reports FailedUnknown.
            ValidateIdentityCreds(ref username, loginMessage, request.AuthBearerToken);


            // A null or empty name means the token did not belong to the given user, so the login
            // is denied.
            if (string.IsNullOrEmpty(username))
            {
                response.Status = LoginStatus.AccessDenied;
                return;
            }
            loginMessage.AppendFormat("Username: {0}", username).AppendLine();

            // The stored procedure runs with the validated username. CreateUserIdentity reads its
            // result sets as follows: table 0 holds the user row, table 1 the agent IDs and table
            // 2 the server settings.
            var cmd = new Cmd_proc_LoginUser();
            cmd.PIn_sUsername = new SqlString(username);
            var loginData = cmd.ExecuteDataSet();

            // Demo expiry is checked after the database call but before its result is looked at,
            // so an expired demo reports DemoExpired even for an unknown user.
            if (GetLicense().IsDemoExpired)
            {
                response.Status = LoginStatus.DemoExpired;
                loginMessage.Append("Status: FAILED Demo expired");
            }
            else if (loginData == null || loginData.Tables.Count == 0 || loginData.Tables[0].Rows.Count == 0)
            {
                response.Status = LoginStatus.InvalidCredentials;
                loginMessage.Append("Status: FAILED Invalid Credentials - unable to retrieve security info for user");
            }
            else if (IsEntAdminInMultiTenant(loginData.Tables[0].Rows[0]) &&
                     request.ApplicationName == "IgniteMCC")
            {
                // Applies only when the application name is exactly "IgniteMCC" and
                // IsEntAdminInMultiTenant is true for the first user row.
                response.Status = LoginStatus.SiteBasedAdminIgniteAccessDenied;
                loginMessage.Append("Status: FAILED Access denied for Enterprise Admin when using Site Based Security.");
            }
            else
            {
                // The identity, including its authorization data, is placed on the response before
                // the access check, so it stays attached even when access is denied.
                var identity = response.Identity = CreateUserIdentity(loginData, username, request);
                var principal = new ExtendedPrincipal(identity);

                // A null ApplicationName skips the per-application check, so any user found in the
                // database succeeds.
                if (request.ApplicationName == null || principal.CheckApplicationAccess(request.ApplicationName))
                {
                    response.Status = LoginStatus.Success;
                    // CreateUserIdentity already stored the tokens with an empty-string fallback.
                    // These lines overwrite them with the raw request values and add the
                    // expiration time.
                    response.Identity.AccessToken = request.AuthBearerToken;
                    response.Identity.RefreshToken = request.AuthRefreshToken;
                    response.Identity.AccessTokenExpiration = request.AuthTokenExpiration;
                    identity.IsAuthenticated = true;

                    var ep = identity.EndPoint;
                    // The login event needs SendLoginEvent, an identifier and a listening URI.
                    // Registration sits inside that test, so an endpoint without a listening URI
                    // is never registered on this path.
                    if (request.SendLoginEvent && ep != null && ep.Identifier != null &&
                        !string.IsNullOrEmpty(ep.ListeningUri))
                    {
                        if (request.PerformRegisterEndPointOnSecurityService)
                        {
                            RegisterServiceEndPoint(ep);
                        }

                        // The message is keyed by the endpoint identifier and carries the endpoint
                        // object, so event listeners can reach the client.
                        var msg = new Message(ep.Identifier.ToString());
                        msg.SetObject(ep);
                        var args = new ReceivedEventArgs(msg);
                        OnUserLoggedIn(this, args);
                    }

                    loginMessage.Append("Status: SUCCESS");
                }
                else
                {
                    response.Status = LoginStatus.AccessDenied;
                    loginMessage.Append("Status: FAILED Access denied");
                }
            }
        }

        /// <summary>
        /// Reads FKSecurityRole from the user row, using Guid.Empty when it is NULL, and compares
        /// it with the fixed role GUID that AddIgniteAuthorization also checks. The result is true
        /// only when that matches and site-based security is on. A malformed value makes Guid.Parse
        /// throw.
        /// </summary>
        private static bool IsEntAdminInMultiTenant(DataRow userRow)
        {
            var securityRoleRefId = Guid.Empty;
            if (userRow["FKSecurityRole"] != DBNull.Value)
            {
                securityRoleRefId = Guid.Parse(userRow["FKSecurityRole"].ToString());
            }

            var isEntAdmin = securityRoleRefId == new Guid("A555AA3B-71DB-4BEE-93BD-871A45322D36");
            return UseSiteBasedSecurity() && isEntAdmin;
        }

        /// <summary>
        /// Legacy credential check against DSYourSite. The Windows path validates the account and
        /// maps its SID to a database user. The other path compares a hash of the password with the
        /// stored Password. Either way, the same stored procedure then supplies the user data.
        /// </summary>
        private void LoginUserLegacy(LoginRequest request, LoginResponse response, StringBuilder loginMessage, DSYourSite yourSite)
        {
            string username = request.Username;
            var password = SecurityUtils.DecryptPassword(request);
            var loginSuccess = false;

            DataSet loginData;

            if (yourSite.Enterprise.AuthenticationType.Equals((int)AuthenticationType.Windows))
            {
                var encryptedPassword = password;
                // The Windows helper replaces username with the database login name mapped from
                // the account's SID, or sets it to null on failure. Success therefore means only
                // that a name came back.
                ValidateIdentityCreds(ref username, ref encryptedPassword, yourSite, loginMessage, request.UserNameMatchesCurrentUser);
                loginSuccess = username != null;
            }
            else
            {
                try
                {
                    // Finds the user by LoginUserName in the synced table and compares
                    // Employee.CreateHash of the employee key and password with the stored
                    // Password. Any exception is logged and counts as a failed check.
                    var dtEmp = yourSite.tblConfig_Attributes_User_Employee;
                    var row = (DSYourSite.tblConfig_Attributes_User_EmployeeRow)
                        DataSetUtil.SelectByColumn(
                        dtEmp, dtEmp.LoginUserNameColumn, username).Cast<DSYourSite.tblConfig_Attributes_User_EmployeeRow>().FirstOrDefault();
                    if (row != null)
                    {
                        if (Employee.CreateHash(row.FKEmployee, password) == row.Password)
                        {
                            loginSuccess = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                }

            }

            loginMessage.AppendFormat("Username: {0}", username).AppendLine();

            // The stored procedure runs even when the credential check failed. That result only
            // takes effect in the condition below.
            var cmd = new Cmd_proc_LoginUser();
            cmd.PIn_sUsername = new SqlString(username);
            loginData = cmd.ExecuteDataSet();

            // Demo expiry takes priority, so even wrong credentials report DemoExpired while the
            // demo is expired.
            if (GetLicense().IsDemoExpired)
            {
                response.Status = LoginStatus.DemoExpired;
                loginMessage.Append("Status: FAILED Demo expired");
            }
            else if(loginData != null && loginData.Tables.Count > 0 && loginData.Tables[0].Rows.Count > 0 &&
                loginSuccess)
            {
                // Unlike LoginUser, this path does not copy tokens or their expiration afterwards.
                // The identity keeps the empty-string defaults CreateUserIdentity took from the
                // request.
                var identity = response.Identity = CreateUserIdentity(loginData, username, request);
                var principal = new ExtendedPrincipal(identity);

                if(request.ApplicationName == null || principal.CheckApplicationAccess(request.ApplicationName))
                {
                    response.Status = LoginStatus.Success;
                    identity.IsAuthenticated = true;

                    var ep = identity.EndPoint;
                    if(request.SendLoginEvent && ep != null && ep.Identifier != null && !string.IsNullOrEmpty(ep.ListeningUri))
                    {
                        if (request.PerformRegisterEndPointOnSecurityService)
                        {
                            RegisterServiceEndPoint(ep);
                        }

                        var msg = new Message(ep.Identifier.ToString());
                        msg.SetObject(ep);
                        var args = new ReceivedEventArgs(msg);
                        OnUserLoggedIn(this, args);
                    }

                    loginMessage.Append("Status: SUCCESS");
                }
                else
                {
                    response.Status = LoginStatus.AccessDenied;
                    loginMessage.Append("Status: FAILED Access denied");
                }
            }
            else
            {
                // One status covers a wrong password, a user missing from the database and a
                // failed Windows check, so the log line does not tell them apart.
                response.Status = LoginStatus.InvalidCredentials;
                loginMessage.Append("Status: FAILED Invalid Credentials");
            }
        }

        /// <summary>
        /// Maps an auth-server HTTP failure to a login status. Only 400 and 503 have their own
        /// statuses; any other code gives FailedUnknown.
        /// </summary>
        private static LoginStatus GetLoginStatusFromHttpWebResponse(HttpWebResponse response)
        {
            switch(response.StatusCode)
            {
                case HttpStatusCode.BadRequest:
                    return LoginStatus.InvalidCredentials;
                case HttpStatusCode.ServiceUnavailable:
                    return LoginStatus.AuthServerUnavailable;
                default:
                    return LoginStatus.FailedUnknown;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against mSiteBasedSecurityRestrictedApps. A null name
        /// matches nothing.
        /// </summary>
        private bool IsSiteBasedSecurityRestrictedApp(string applicationName)
        {
            return mSiteBasedSecurityRestrictedApps.Contains(applicationName);
        }

        /// <summary>
        /// Token validation for LoginUser. It sends a GET with the bearer header to the auth
        /// server's "/api/account", reads the body as a flat string-to-string JSON object, and
        /// checks the claims against the given user. The calls block on .Result.
        /// </summary>
        private void ValidateIdentityCreds(ref string userName, StringBuilder loginMessage, string bearerToken)
        {
            // RelativeOrAbsolute accepts almost any text. Only a base URI that cannot form a URI
            // at all takes this branch, which logs at Debug and appends the failure text.
            if (!Uri.TryCreate(
                AuthenticationUtil.AuthServerServerBaseUri + "/api/account",
                UriKind.RelativeOrAbsolute,
                out var validationUri))
            {
                Logger.Log(this, Level.Debug, "Login Failed: Invalid AuthorizationServer Uri.");
                loginMessage.Append(Properties.Resources.SecurityStatusFailed);
                return;
            }
            // A new HttpClient is created and disposed for each validation.
            using (var httpClient = new HttpClient())
            {
                try
                {
                    httpClient.DefaultRequestHeaders.Add("Authorization", $"Bearer {bearerToken}");

                    // The status code is only logged, not checked. An error reply is still parsed,
                    // and a body that is not a flat JSON object of strings makes DeserializeObject
                    // throw, which is handled in the catch below.
                    var response = httpClient.GetAsync(validationUri).Result;
                    Logger.Log(this, Level.Debug,
                        "Auth server response for requested claims for user [{0}] had status code [{1}]", userName,
                        response.StatusCode);

                    if (ValidateTokenIsForUser(
                        JsonConvert.DeserializeObject<Dictionary<string, string>>(
                            response.Content.ReadAsStringAsync().Result),
                        userName, out var authUserName))
                    {
                        Logger.Log(this, Level.Verbose, "Validated bearer token for user [{0}].", userName);
                        // for dependency on local user info after this method
                        userName = authUserName;
                    }
                    else
                    {
                        Logger.Log(this, Level.Debug, "Bearer token could not be matched to username [{0}]",
                            userName);
                        // Null is the signal LoginUser tests for, and it answers with
                        // AccessDenied.
                        userName = null;
                        loginMessage.Append(Properties.Resources.SecurityStatusFailed);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "Error occurred validating auth token for username [{0}]:  {1}", userName, ex);
                    loginMessage.AppendFormat(Properties.Resources.SecurityStatusFailed);
                    // The exception is rethrown after logging, so Login's catch reports
                    // FailedUnknown.
                    throw;
                }
            }
        }

        /// <summary>
        /// The out value is always set to the username claim, or whatever GetClaim returns when
        /// that claim is missing. Without Windows authentication the username claim must match the
        /// given name. With Windows authentication the SID claim must match the SID resolved for
        /// the given name instead.
        /// </summary>
        private static bool ValidateTokenIsForUser(IDictionary<string, string> claims, string givenUserName, out string authenticatedUsername)
        {
            authenticatedUsername = ClaimTypesElderix.GetClaim(claims, "http://schemas.elderix.com/ws/2014/10/identity/claims/username");

            if (GetEnterprise().AuthenticationType != AuthenticationType.Windows)
            {
                return ClaimTypesElderix.ClaimMatches(claims, "http://schemas.elderix.com/ws/2014/10/identity/claims/username", givenUserName);
            }
            else
            {
                return ClaimTypesElderix.ClaimMatches(claims, "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/sid",
                    NTAccountManager.GetSid(givenUserName).ToString());
            }
        }

        /// <summary>
        /// Windows check for the legacy path. When the client reports that the user is logged in
        /// locally, password validation is skipped and only the SID lookup runs. On any failure
        /// both ref values become null. On success both are replaced by the login name and stored
        /// password from the site data.
        /// </summary>
        private static void ValidateIdentityCreds(ref string userName, ref string password, DSYourSite yourSite, StringBuilder loginMessage, bool userLoggedInLocallyOnClient)
        {
            if(!userLoggedInLocallyOnClient && !NTAccountManager.AreCredentialsValid(userName, password))
            {
                loginMessage.AppendFormat("Windows authentication failed for user {0}", userName).AppendLine();
                userName = password = null;
            }
            else
            {
                // Resolves the account's SID through NTAccountManager. That SID is the key for
                // finding the employee in the synced site data.
                var sid = NTAccountManager.GetSid(userName).ToString();

                var pair = GetUserCredsForIdentity(sid, yourSite);

                if(pair == null)
                {
                    loginMessage.AppendFormat("Unable to find user {0} with SID {1} in the database", userName, sid).AppendLine();
                    userName = password = null;
                }
                else
                {
                    userName = pair.First;
                    password = pair.Second;
                }
            }
        }

        /// <summary>
        /// Builds a UserIdentity from the first row of table 0. NULL columns fall back to default
        /// values through GetValue. When the user has a security role, the authorization dataset is
        /// attached as well.
        /// </summary>
        private UserIdentity CreateUserIdentity(DataSet loginData, string userName, LoginRequest request)
        {
            // The encrypted password is copied unchanged from the request, so the identity carries
            // whatever form the client sent.
            var identity = new UserIdentity { Name = userName, 
                EncryptedPassword = request.EncryptedPassword };

            var u = loginData.Tables[0].Rows[0];
            identity.EmployeeID = GetValue<Guid>(u, "EmployeeKey");
            identity.UserID = GetValue<Guid>(u, "UserKey");
            identity.Email = GetValue<string>(u, "EmailAddress");
            identity.ReportingNumber = GetValue<string>(u, "Reporting");
            identity.FirstName = GetValue<string>(u, "FirstName");
            identity.LastName = GetValue<string>(u, "LastName");
            identity.MiddleName = GetValue<string>(u, "MiddleName");
            identity.IsRealTime = GetValue<bool>(u, "isRealTime");
            identity.IsCCSEnabled = GetValue<bool>(u, "IsScheduled");
            identity.LanguageID = GetValue<int>(u, "LanguageID");
            identity.RealTimeSite = GetValue<Guid>(u, "FKRealTimeSite");
            identity.PrintLocally = GetValue<bool>(u, "PrintLocally");
            identity.PreferredPrinter = GetValue<string>(u, "PreferredPrinter");
            identity.UseEmpEmailForReportDistribution = GetValue<int>(u, "UseEmpEmailForReportDistribution");
            identity.ExchangePublicFolderName = GetValue<string>(u, "BackOfficeURL");
            identity.HasLicenseForVoice = GetValue<bool>(u, "HasLicenseForVoice");
            identity.HasLicenseForMCC = GetValue<bool>(u, "HasLicenseForMCC");
            identity.EmployeeSupervisorLicense = GetValue<int>(u, "SupervisorLicenseType");
            identity.EmployeeHasIntegratedClientLicense = GetValue<bool>(u, "HasLicenseForScreenPop");

            // With no role, SecurityRoleIDs stays unset and the authorization step below is
            // skipped, so the identity carries no authorization data.
            var roleId = GetValue<Guid>(u, "FKSecurityRole");
            if (roleId != Guid.Empty)
            {
                identity.SecurityRoleIDs = new[] { roleId };
            }

            // A NULL value means chat is enabled, and only an explicit false disables it.
            // CreateChatScope combines this flag with the role's chat permission.
            if (u["EnableCCCChat"] == DBNull.Value)
            {
                identity.IsChatEnabled = true;
            }
            else
            {
                identity.IsChatEnabled = (bool)u["EnableCCCChat"];
            }

            // Each row of table 1 adds one AgentID. Both the presence and realtime device helpers
            // turn these IDs into device operation names.
            if (loginData.Tables.Count > 1)
            {
                if (loginData.Tables[1].Rows.Count > 0)
                {
                    var ids = new Guid[loginData.Tables[1].Rows.Count];
                    for (int i = 0; i < loginData.Tables[1].Rows.Count; i++)
                    {
                        ids[i] = ((Guid)loginData.Tables[1].Rows[i]["AgentID"]);
                    }

                    identity.AgentIDs = ids;
                }
            }

            // Server settings come from the first row of table 2 when present. The direct casts
            // need those columns to be non-NULL.
            if (loginData.Tables.Count > 2 && loginData.Tables[2].Rows.Count > 0)
            {
                var row = loginData.Tables[2].Rows[0];
                //server settings ->
                identity.RealTimeIPAddress = (string)row["ServerIPAddress"];
                identity.RealTimePort = (int)row["SuperAdvisorPort"];
                identity.AuditorPort = (int)row["SuperAuditorPort"];
                identity.MitaiProxyPort = (int)row["MiTAIProxyServerPort"];
                identity.SyncStamp = (Guid)row["SyncStamp"];
            }

            // SMTP settings
            identity.SMTPServer = CreateSmtpServerFrom(u);

            // LanguageID is cast to the Languages enum. A NULL column gives 0, which is then
            // looked up like any other value.
            identity.LanguageCode = jaltaRen.Lookup.Utility.getLanguageCodeForID((Languages)identity.LanguageID);
            identity.SharedFlexFolder = GetSharedFlexFolder();
            identity.EndPoint = request.EndPoint;

            // The authorization data uses identity.DefaultSecurityRole. The employee license
            // counts as present when either the voice or the MCC license is set.
            if (!CollectionUtil.IsNullOrEmpty(identity.SecurityRoleIDs))
            {
                identity.AuthorizationData = GetAuthorizationDataForUser(
                    identity.DefaultSecurityRole,
                    identity,
                    HasEmployeeLicense(
                        identity.HasLicenseForVoice,
                        identity.HasLicenseForMCC),
                    identity.EmployeeSupervisorLicense,
                    identity.EmployeeHasIntegratedClientLicense);
            }

            // Null tokens become empty strings. LoginUser overwrites these afterwards, and
            // LoginUserLegacy keeps them.
            identity.AccessToken = request.AuthBearerToken ?? string.Empty;
            identity.RefreshToken = request.AuthRefreshToken ?? string.Empty;

            return identity;
        }

        /// <summary>
        /// Returns default(T) for a NULL column: Guid.Empty, 0, false or null. Otherwise it unboxes
        /// directly, so the column must hold exactly T; a smallint column read as int would throw
        /// InvalidCastException.
        /// </summary>
        private static T GetValue<T>(DataRow userRow, string columnName)
        {
            return (!userRow.IsNull(columnName)) ? (T)userRow[columnName] : default(T);
        }

        /// <summary>
        /// Builds SMTP settings from the SMTP_* columns of the user row. Missing values become 0,
        /// false, null or Guid.Empty.
        /// </summary>
        private static Types.SMTPServer CreateSmtpServerFrom(DataRow userRow)
        {
            return new Types.SMTPServer
            {
                SMTPKey = GetValue<Guid>(userRow, "SMTP_PKEY"),
                SMTPPort = GetValue<int>(userRow, "SMTP_PORT"),
                SMTPServerName = GetValue<string>(userRow, "SMTP_SERVER"),
                SMTPEnableSSL = GetValue<bool>(userRow, "SMTP_SSL_ENABLED"),
                SMTPUsername = GetValue<string>(userRow, "SMTP_USER"),
                SMTPPassword = GetValue<string>(userRow, "SMTP_PASSWORD"),
                SMTPIsDefault = GetValue<bool>(userRow, "SMTP_IS_DEFAULT")
            };
        }

        /// <summary>
        /// Unlike the License property, this creates a LicensingService directly and fetches
        /// license data on every call, including allocation information by default. Errors are
        /// thrown through CheckErrorsAndThrow.
        /// </summary>
        private static LicenseInformation GetLicense()
        {
            var getLicenseRsp= new LicensingService().GetLicenseInformation(new GetLicenseInformationRequest());
            getLicenseRsp.CheckErrorsAndThrow();

            return getLicenseRsp.License;
        }

        /// <summary>
        /// Queues the event with throttling disabled. BeginInvoke starts the messaging call on
        /// another thread and returns at once; with no callback, nothing here waits for or reads
        /// the result.
        /// </summary>
        private void FireEvent(string aEventName, Message aMessage)
        {
            var fireMessageRequest = new FireEventRequest();
            fireMessageRequest.EventName = aEventName;
            fireMessageRequest.Message = aMessage;
            fireMessageRequest.DisableThrottle = true;

            var s = new ServiceCall<FireEventRequest, FireEventResponse>(MessagingSvc.FireEvent);
            s.BeginInvoke(fireMessageRequest, null, null);
        }

        /// <summary>
        /// Builds one DSAuthorization. It loads the role once, then each Add* helper adds exactly
        /// one application row and, where allowed, scopes and operations. Any exception is logged
        /// and the partly filled dataset is still returned, so a caller gets whatever rows were
        /// added before the failure.
        /// </summary>
        internal DSAuthorization GetAuthorizationDataForUser(Guid securityRoleRefId, UserIdentity aUser, bool aEmployeeIsLicensed, int aSupervisorLicense, bool aHasIntegratedClientLicense)
        {
            var authorizationData = new DSAuthorization();
            // Constraints stay off while the helpers add rows in their own order, and
            // DataSetUtil.EnforceConstraints turns them back on once everything is in.
            authorizationData.EnforceConstraints = false;

            try
            {
                // Records the role id on the dataset, so consumers and the debug XML dump can tell
                // which role produced it.
                authorizationData.ExtendedProperties["SECURITYROLE"] = securityRoleRefId.ToString();
                // Loaded only when empty. A role cached earlier on this instance is reused even if
                // a different role id is passed, which is why GetAuthorizationData clears the
                // field first.
                if (mRole == null)
                {
                    mRole = new Role(DataAccess.ConnectionUtilty.GetConnectionString(), securityRoleRefId);
                }

                // The call order matters. Scope rows such as "Profile" are created inside
                // AddCccAuthorization before operations that refer to them, and each later helper
                // reads the same mRole and License.
                AddCccAuthorization(authorizationData, aUser, aEmployeeIsLicensed, aSupervisorLicense, aHasIntegratedClientLicense);
                AddSalesforceAuthorization(authorizationData, aEmployeeIsLicensed, aHasIntegratedClientLicense);
                AddCTIToolkitAuthorization(authorizationData, aEmployeeIsLicensed, aHasIntegratedClientLicense);
                AddFlexAuthorization(authorizationData, aSupervisorLicense);
                AddIgniteAuthorization(securityRoleRefId, authorizationData, aEmployeeIsLicensed, aSupervisorLicense);
                AddYseAuthorization(authorizationData, aSupervisorLicense);
                AddWorkforceSchedulingAuthorization(authorizationData, aSupervisorLicense);
                AddEmployeePortalAuthorization(authorizationData);
                AddVwmAuthorization(authorizationData, aSupervisorLicense);
                AddForecastingAuthorization(authorizationData, aSupervisorLicense);
                AddDataInspectorsAuthorization(authorizationData, aSupervisorLicense);

                // Dumps the dataset to disk before constraints are enforced, and only when the
                // DebugSecurityRoles setting is true.
                LogAuthorizationData(authorizationData, securityRoleRefId);

                DataSetUtil.EnforceConstraints(authorizationData);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error in LoadAuthorizationData: {0}", ex);
            }

            return authorizationData;
        }

        /// <summary>
        /// Access requires all of the following: no site-based security, no SIPCC license, a
        /// supervisor license, and either inspector flag. Example: ACD on and SMDR off gives
        /// access, an ACD scope with access and an SMDR scope without.
        /// </summary>
        private void AddDataInspectorsAuthorization(DSAuthorization aAuthorizationData, int aSupervisorLicense)
        {
            var app = aAuthorizationData.tblApplications.NewtblApplicationsRow();
            app.Name = AuthorizationConsts.cDataInspectorsApplication;
            app.HasAccess = (
                !UseSiteBasedSecurity() &&
                !License.IsLicensedForSIPCC &&
                HasSupervisorLicense(aSupervisorLicense) &&
                (mRole.PropertyBag.AccessSMDRInspector || mRole.PropertyBag.AccessACDInspector)
            );

            aAuthorizationData.tblApplications.Rows.Add(app);
            if (app.HasAccess)
            {
                var acd = aAuthorizationData.tblSecurityScopes.NewtblSecurityScopesRow();
                acd.FKApplication = AuthorizationConsts.cDataInspectorsApplication;
                acd.Name = AuthorizationConsts.cAcdInspectorScope;
                acd.HasAccess = mRole.PropertyBag.AccessACDInspector;
                aAuthorizationData.tblSecurityScopes.Rows.Add(acd);

                var smdr = aAuthorizationData.tblSecurityScopes.NewtblSecurityScopesRow();
                smdr.FKApplication = AuthorizationConsts.cDataInspectorsApplication;
                smdr.Name = AuthorizationConsts.cSmdrInspectorScope;
                smdr.HasAccess = mRole.PropertyBag.AccessSMDRInspector;
                aAuthorizationData.tblSecurityScopes.Rows.Add(smdr);
            }
        }
        
        /// <summary>
        /// Delegates to the int extension HasSupervisorLicense. Callers use it as the basic
        /// supervisor gate, while HasPremiumSupervisorLicense is the stricter value-2 test.
        /// </summary>
        private static bool HasSupervisorLicense(int aSupervisorLicense)
        {
            return aSupervisorLicense.HasSupervisorLicense();
        }
        
        /// <summary>
        /// Forecasting needs a supervisor license, a license that is neither
        /// business-reporter/call-accounting only nor SIPCC, and the ManageForecasting role flag.
        /// </summary>
        private void AddForecastingAuthorization(DSAuthorization aAuthorizationData, int aSupervisorLicense)
        {
            var app = aAuthorizationData.tblApplications.NewtblApplicationsRow();
            app.Name = AuthorizationConsts.cForecastingApplication;
            app.HasAccess = HasSupervisorLicense(aSupervisorLicense) &&
                            !License.IsBusinessReporterAndOrCallAccountingOnly &&
                            !License.IsLicensedForSIPCC &&
                            mRole.PropertyBag.ManageForecasting;

            aAuthorizationData.tblApplications.Rows.Add(app);
        }

        /// <summary>
        /// Decides the YSE application row and always adds two permission rows, DeviceConfiguration
        /// and EnterpriseConfiguration, whether or not the application is granted.
        /// </summary>
        private void AddYseAuthorization(DSAuthorization aAuthorizationData, int aSupervisorLicense)
        {
            var deviceConfigPermission = (SecurityPermission)mRole.PropertyBag.DeviceConfigPermission;
            var enterpriseConfigPermission = (SecurityPermission)mRole.PropertyBag.EnterpriseConfigPermission;

            var vwmDeviceConfigPermission = (SecurityPermission)mRole.PropertyBag.VWMDeviceConfigPermission;
            var vwmPortCallflowDeviceConfigPermission = (SecurityPermission)mRole.PropertyBag.VWMCallflowPortDeviceConfigPermission;
            var vwmPromptDeviceConfigPermission = (SecurityPermission)mRole.PropertyBag.VWMPromptDeviceConfigPermission;

            var canManageEnterpriseConfiguration = mRole.PropertyBag.ManageEnterpriseConfiguration;
            var canManageSystemUsers = mRole.PropertyBag.ManageSecurity;
            var canManage6110Logins = mRole.PropertyBag.Manage6110Logins;

            var app = aAuthorizationData.tblApplications.NewtblApplicationsRow();
            app.Name = AuthorizationConsts.c_APPLICATIONYSE;

            // Access requires a supervisor license plus at least one of: a non-None device or
            // enterprise permission, a non-None VWM permission (counted only with the IVR
            // license), or one of the three manage flags.
            app.HasAccess = (deviceConfigPermission != SecurityPermission.None
                            || enterpriseConfigPermission != SecurityPermission.None
                            || (License.IsLicensedForIVR &&
                                (vwmDeviceConfigPermission != SecurityPermission.None
                                || vwmPortCallflowDeviceConfigPermission != SecurityPermission.None
                                || vwmPromptDeviceConfigPermission != SecurityPermission.None))
                            ||
                            canManageEnterpriseConfiguration
                            || canManageSystemUsers
                            || canManage6110Logins)
                            && HasSupervisorLicense(aSupervisorLicense);

            aAuthorizationData.tblApplications.Rows.Add(app);
            if (app.HasAccess)
            {
                CreateYseScope(aAuthorizationData, aSupervisorLicense);
            }

            var permissionData = aAuthorizationData.tblApplicationPermissions.NewtblApplicationPermissionsRow();
            permissionData.Application = AuthorizationConsts.c_APPLICATIONYSE;
            permissionData.SubSection = "DeviceConfiguration";
            // Without the premium license (value 2) the DeviceConfiguration permission is written
            // as 0. With it, the role's raw value is used.
            permissionData.Permission = (HasPremiumSupervisorLicense(aSupervisorLicense)
                ? (short)mRole.PropertyBag.DeviceConfigPermission
                : (short)0);

            aAuthorizationData.tblApplicationPermissions.Rows.Add(permissionData);

            permissionData = aAuthorizationData.tblApplicationPermissions.NewtblApplicationPermissionsRow();
            permissionData.Application = AuthorizationConsts.c_APPLICATIONYSE;
            permissionData.SubSection = "EnterpriseConfiguration";
            var ypc = (short)mRole.PropertyBag.EnterpriseConfigPermission;

            // The EnterpriseConfiguration permission goes through LimitYseDevicePermission, so
            // without the premium license it is capped at SecurityPermission.Read.
            permissionData.Permission = (short)LimitYseDevicePermission(aSupervisorLicense, ypc);

            aAuthorizationData.tblApplicationPermissions.Rows.Add(permissionData);
        }

        /// <summary>
        /// Without the premium license, returns the smaller of the permission and
        /// SecurityPermission.Read, so any value numerically above Read drops to Read. With the
        /// premium license the value passes through unchanged.
        /// </summary>
        private static int LimitYseDevicePermission(int aSupervisorLicense, int aPermission)
        {
            if (!HasPremiumSupervisorLicense(aSupervisorLicense))
            {
                return System.Math.Min(aPermission, (int)SecurityPermission.Read);
            }

            return aPermission;
        }

        /// <summary>
        /// VWM device permission becomes None without any supervisor license and passes through
        /// otherwise.
        /// </summary>
        private static int LimitVwmDevicePermission(int aSupervisorLicense, int aPermission)
        {
            if (!HasSupervisorLicense(aSupervisorLicense))
            {
                return (int)SecurityPermission.None;
            }

            return aPermission;
        }

        /// <summary>
        /// Port and callflow permission is stricter than the other two VWM permissions: it needs
        /// the premium license (value 2), otherwise it becomes None.
        /// </summary>
        private static int LimitVwmPortCallflowDevicePermission(int aSupervisorLicense, int aPermission)
        {
            if (!HasPremiumSupervisorLicense(aSupervisorLicense))
            {
                return (int)SecurityPermission.None;
            }

            return aPermission;
        }

        /// <summary>
        /// Prompt permission needs only a supervisor license, the same rule as
        /// LimitVwmDevicePermission.
        /// </summary>
        private static int LimitVwmPromptDevicePermission(int aSupervisorLicense, int aPermission)
        {
            if (!HasSupervisorLicense(aSupervisorLicense))
            {
                return (int)SecurityPermission.None;
            }

            return aPermission;
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the license test reads as premium, or starter
        /// pack with any supervisor license. The role must also be system or allow reporting, and
        /// site-based security must be off.
        /// </summary>
        private void AddFlexAuthorization(DSAuthorization aAuthorizationData, int aSupervisorLicense)
        {
            var app = aAuthorizationData.tblApplications.NewtblApplicationsRow();
            app.Name = AuthorizationConsts.c_APPLICATIONFLEX;

            app.HasAccess = (mRole.PropertyBag.IsSystem || mRole.PropertyBag.AccessReporting)
                && (HasPremiumSupervisorLicense(aSupervisorLicense) || License.HasCCStarterPack && HasSupervisorLicense(aSupervisorLicense))
                && !UseSiteBasedSecurity();

            aAuthorizationData.tblApplications.Rows.Add(app);
        }

        /// <summary>
        /// Reads the enterprise from LookUpManager. Login checks for null before the user path, and
        /// the site-security and token helpers then read it again.
        /// </summary>
        private static BusinessObjects.Enterprise GetEnterprise()
        {
            return LookUpManager.Enterprise;
        }

        /// <summary>
        /// The fixed role GUID is blocked only under site-based security. Otherwise access comes
        /// from a supervisor license on a license that is not business-reporter/call-accounting
        /// only, or from an employee license with the starter pack. The single &amp; evaluates both
        /// operands.
        /// </summary>
        private void AddIgniteAuthorization(Guid securityRoleRefId, DSAuthorization aAuthorizationData, bool aHasEmployeeLicense, int aSupervisorLicense)
        {
            var app = aAuthorizationData.tblApplications.NewtblApplicationsRow();
            app.Name = AuthorizationConsts.c_APPLICATIONIGNITE;

            var noCallAccountingOrBusinessReporter = License.IsBusinessReporterAndOrCallAccountingOnly;
            var employeeIsLicensed = License.HasCCStarterPack & aHasEmployeeLicense;
            var hasAccessToLicense = !UseSiteBasedSecurity() || securityRoleRefId != new Guid("A555AA3B-71DB-4BEE-93BD-871A45322D36");
            app.HasAccess = hasAccessToLicense && ((!noCallAccountingOrBusinessReporter && HasSupervisorLicense(aSupervisorLicense)) || employeeIsLicensed);

            aAuthorizationData.tblApplications.Rows.Add(app);

            // The Actions scope and silent-monitor rows are added only when Ignite access is
            // granted.
            if (app.HasAccess)
            {
                CreateIgniteScope(aAuthorizationData);
                CreateSilentMonitorDeviceLists(aAuthorizationData);
            }
        }

        /// <summary>
        /// An empty SilentMonitorDevices key grants one unrestricted row. Otherwise each selected
        /// member device adds a row named after its Pkey.
        /// </summary>
        private void CreateSilentMonitorDeviceLists(DSAuthorization authData)
        {
            Guid fullyAuthorizedUser = mRole.PropertyBag.SilentMonitorDevices.Key;

            if (fullyAuthorizedUser == Guid.Empty)
            {
                var r = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
                r.Name = "uuid://SilentMonitor/unrestricted";
                r.FKScope = AuthorizationConsts.c_SCOPEIGNITEACTIONS;
                r.View = r.Edit = r.Create = r.Del = r.Execute = true;
                authData.tblSecurityOperations.Rows.Add(r);
            }
            else
            {
                var list = new DeviceList(fullyAuthorizedUser, DataAccess.ConnectionUtilty.GetConnectionString());
                list.LoadAllPossibleMembers();
                list.LoadMembers();

                foreach (DataRow row in list.MemberItems.DataTable_Items.Rows)
                {
                    if (Convert.ToBoolean(row["IsSelected"]))
                    {
                        var r = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
                        r.Name = "uuid://SilentMonitor/" + row["Pkey"]?.ToString();
                        r.FKScope = AuthorizationConsts.c_SCOPEIGNITEACTIONS;
                        r.View = r.Edit = r.Create = r.Del = r.Execute = true;
                        // LoadDataRow with OverwriteChanges updates the row that has the same key
                        // (Name, per FindByName) instead of adding a duplicate.
                        authData.tblSecurityOperations.LoadDataRow(r.ItemArray,LoadOption.OverwriteChanges);
                    }
                }
            }
        }


        /// <summary>
        /// VWM access needs a system role or any positive VWM permission, plus a supervisor
        /// license. The three permission rows are added only when access is granted, each capped by
        /// its own Limit* rule.
        /// </summary>
        private void AddVwmAuthorization(DSAuthorization aAuthorizationData, int aSupervisorLicense)
        {
            var app = aAuthorizationData.tblApplications.NewtblApplicationsRow();
            app.Name = AuthorizationConsts.c_APPLICATIONVWM;

            app.HasAccess = (mRole.PropertyBag.IsSystem
                             || mRole.PropertyBag.VWMDeviceConfigPermission > 0
                             || mRole.PropertyBag.VWMCallflowPortDeviceConfigPermission > 0
                             || mRole.PropertyBag.VWMPromptDeviceConfigPermission > 0)
                            && HasSupervisorLicense(aSupervisorLicense);

            aAuthorizationData.tblApplications.Rows.Add(app);

            if (app.HasAccess)
            {
                var permissionData = aAuthorizationData.tblApplicationPermissions.NewtblApplicationPermissionsRow();
                permissionData.Application = AuthorizationConsts.c_APPLICATIONVWM;
                permissionData.SubSection = "VWMDeviceConfiguration";
                permissionData.Permission = (short)LimitVwmDevicePermission(aSupervisorLicense, mRole.PropertyBag.VWMDeviceConfigPermission);

                aAuthorizationData.tblApplicationPermissions.Rows.Add(permissionData);

                permissionData = aAuthorizationData.tblApplicationPermissions.NewtblApplicationPermissionsRow();
                permissionData.Application = AuthorizationConsts.c_APPLICATIONVWM;
                permissionData.SubSection = "VWMPortCallflowDeviceConfiguration";
                permissionData.Permission = (short)LimitVwmPortCallflowDevicePermission(aSupervisorLicense, mRole.PropertyBag.VWMCallflowPortDeviceConfigPermission);

                aAuthorizationData.tblApplicationPermissions.Rows.Add(permissionData);

                permissionData = aAuthorizationData.tblApplicationPermissions.NewtblApplicationPermissionsRow();
                permissionData.Application = AuthorizationConsts.c_APPLICATIONVWM;
                permissionData.SubSection = "VWMPromptDeviceConfiguration";
                permissionData.Permission = (short)LimitVwmPromptDevicePermission(aSupervisorLicense, mRole.PropertyBag.VWMPromptDeviceConfigPermission);

                aAuthorizationData.tblApplicationPermissions.Rows.Add(permissionData);
            }
        }

        /// <summary>
        /// CCC access needs a system role or AccessCCC, plus at least one of a supervisor,
        /// integrated-client or employee license. The single | evaluates all three operands. The
        /// scopes are created only when access is granted, in the order shown.
        /// </summary>
        private void AddCccAuthorization(DSAuthorization aAuthorizationData, UserIdentity aUser, bool aHasEmployeeLicense, int aSupervisorLicense, bool aHasIntegratedClientLicense)
        {
            var app = aAuthorizationData.tblApplications.NewtblApplicationsRow();
            app.Name = AuthorizationConsts.c_APPLICATIONCCC;

            var accessRoleIsSystemOrCCC = mRole.PropertyBag.IsSystem || mRole.PropertyBag.AccessCCC;
            var roleHasVoiceOrIntegratedClient = HasSupervisorLicense(aSupervisorLicense) | aHasIntegratedClientLicense | aHasEmployeeLicense;
            app.HasAccess = accessRoleIsSystemOrCCC && roleHasVoiceOrIntegratedClient;

            aAuthorizationData.tblApplications.Rows.Add(app);

            if (app.HasAccess)
            {
                CreateProfileScope(aAuthorizationData);
                CreateRealTimeScope(aAuthorizationData, aUser, aHasEmployeeLicense, aSupervisorLicense);
                CreateAdministrationScope(aAuthorizationData, aSupervisorLicense);
                CreateChatScope(aAuthorizationData, aUser);
                // Softphone access is gated by the same combined license flag that decided CCC
                // access.
                CreateSoftphoneScope(aAuthorizationData, roleHasVoiceOrIntegratedClient);
                CreateAuditorScope(aAuthorizationData, aSupervisorLicense);
            }
        }

        /// <summary>
        /// Needs the connector license on the system and either an integrated-client or an employee
        /// license. No role flag is consulted.
        /// </summary>
        private void AddSalesforceAuthorization(DSAuthorization aAuthorizationData, bool aHasEmployeeLicense, bool aHasIntegratedClientLicense)
        {
            var app = aAuthorizationData.tblApplications.NewtblApplicationsRow();
            app.Name = AuthorizationConsts.c_APPLICATIONSALESFORCE;

            var hasSalesforceLicense = License.IsLicensedForSalesForceConnector;

            var isLicensed = hasSalesforceLicense && (aHasIntegratedClientLicense | aHasEmployeeLicense);

            app.HasAccess = isLicensed;

            aAuthorizationData.tblApplications.Rows.Add(app);
        }

        /// <summary>
        /// Decided only by the employee or integrated-client license. No role flag or system
        /// license is checked.
        /// </summary>
        private static void AddCTIToolkitAuthorization(DSAuthorization aAuthorizationData, bool aHasEmployeeLicense, bool aHasIntegratedClientLicense)
        {
            var app = aAuthorizationData.tblApplications.NewtblApplicationsRow();
            app.Name = AuthorizationConsts.c_APPLICATIONCTITOOLKIT;

            var isLicensed = aHasEmployeeLicense | aHasIntegratedClientLicense;

            app.HasAccess = isLicensed;

            aAuthorizationData.tblApplications.Rows.Add(app);
        }

        /// <summary>
        /// Adds the Enterprise and Device scopes. In the Enterprise operation, View needs any
        /// supervisor license and a non-zero permission, Create and Delete need the premium license
        /// and FullControl, and Edit needs the premium license with ReadWrite, or FullControl with
        /// any license.
        /// </summary>
        private void CreateYseScope(DSAuthorization aAuthorizationData, int aSupervisorLicense)
        {
            var scope = aAuthorizationData.tblSecurityScopes.NewtblSecurityScopesRow();
            scope.Name = "Enterprise";
            scope.FKApplication = AuthorizationConsts.c_APPLICATIONYSE;
            var hasPremiumSupervisorLicense = HasSupervisorLicense(aSupervisorLicense);
            scope.HasAccess = mRole.PropertyBag.EnterpriseConfigPermission != (int)SecurityPermission.None
                              && hasPremiumSupervisorLicense;

            aAuthorizationData.tblSecurityScopes.Rows.Add(scope);
            if (scope.HasAccess)
            {
                var hasPremiumLicense = HasPremiumSupervisorLicense(aSupervisorLicense);
                var operation = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
                operation.Name = "uuid://OPERATION/enterprisechangemanagment";
                operation.FKScope = scope.Name;
                operation.View = hasPremiumSupervisorLicense && mRole.PropertyBag.EnterpriseConfigPermission != 0;
                operation.Edit = (hasPremiumLicense && mRole.PropertyBag.EnterpriseConfigPermission == (int)SecurityPermission.ReadWrite)
                                || (mRole.PropertyBag.EnterpriseConfigPermission == (int)SecurityPermission.FullControl);
                operation.Create = hasPremiumLicense && mRole.PropertyBag.EnterpriseConfigPermission == (int)SecurityPermission.FullControl;
                operation.Del = hasPremiumLicense && mRole.PropertyBag.EnterpriseConfigPermission == (int)SecurityPermission.FullControl;

                aAuthorizationData.tblSecurityOperations.Rows.Add(operation);
            }

            // The Device scope reuses the same supervisor-license test as the Enterprise scope but
            // checks DeviceConfigPermission.
            scope = aAuthorizationData.tblSecurityScopes.NewtblSecurityScopesRow();
            scope.Name = "Device";
            scope.FKApplication = AuthorizationConsts.c_APPLICATIONYSE;
            scope.HasAccess = mRole.PropertyBag.DeviceConfigPermission != (int)SecurityPermission.None
                              && hasPremiumSupervisorLicense;

            aAuthorizationData.tblSecurityScopes.Rows.Add(scope);
            if (scope.HasAccess)
            {
                var fullOperation = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
                fullOperation.Name = "uuid://OPERATION/devicechangemanagment";
                fullOperation.FKScope = "Device";
                // The permission is first capped by LimitYseDevicePermission. View is then granted
                // for anything but None, and Edit, Create and Delete only for ReadWrite or
                // FullControl.
                var deviceConfigPermisssion = (SecurityPermission)LimitYseDevicePermission(aSupervisorLicense, mRole.PropertyBag.DeviceConfigPermission);

                fullOperation.View = deviceConfigPermisssion != SecurityPermission.None;
                var allowEdit = new List<SecurityPermission> { SecurityPermission.ReadWrite, SecurityPermission.FullControl }
                                    .Contains(deviceConfigPermisssion);
                fullOperation.Edit = allowEdit;
                fullOperation.Create = allowEdit;
                fullOperation.Del = allowEdit;

                aAuthorizationData.tblSecurityOperations.Rows.Add(fullOperation);

                var atOperation = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
                // The logins operation only ever grants View, which follows Manage6110Logins; its
                // other flags are fixed false.
                atOperation.Name = "uuid://OPERATION/maymanagelogins";
                atOperation.FKScope = "Device";
                atOperation.View = mRole.PropertyBag.Manage6110Logins;
                atOperation.Edit = false;
                atOperation.Create = false;
                atOperation.Del = false;

                aAuthorizationData.tblSecurityOperations.Rows.Add(atOperation);

                var wfsOperation = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
                wfsOperation.Name = "uuid://OPERATION/maymanagewfs";
                wfsOperation.FKScope = "Device";
                // Uses the role's device permission only when CanManageWfs holds, a supervisor
                // license exists and site-based security is off; otherwise None. Even View needs
                // ReadWrite or FullControl here.
                var wfsPermission = (SecurityPermission)(CanManageWfs(mRole) && HasSupervisorLicense(aSupervisorLicense)
                    && !UseSiteBasedSecurity() ? mRole.PropertyBag.DeviceConfigPermission : (int)SecurityPermission.None);

                allowEdit = new List<SecurityPermission> { SecurityPermission.ReadWrite, SecurityPermission.FullControl }
                                    .Contains(wfsPermission);

                wfsOperation.View = allowEdit;
                wfsOperation.Edit = allowEdit;
                wfsOperation.Create = allowEdit;
                wfsOperation.Del = allowEdit;
                aAuthorizationData.tblSecurityOperations.Rows.Add(wfsOperation);
            }
        }

        /// <summary>
        /// The Actions scope is always granted, so the block below always runs. Each operation
        /// follows one role flag, except import, which needs both MayImportContacts and
        /// MayEditContacts.
        /// </summary>
        private void CreateIgniteScope(DSAuthorization aAuthorizationData)
        {
            var scope = aAuthorizationData.tblSecurityScopes.NewtblSecurityScopesRow();
            scope.Name = "Actions";
            scope.FKApplication = AuthorizationConsts.c_APPLICATIONIGNITE;

            scope.HasAccess = true;

            aAuthorizationData.tblSecurityScopes.Rows.Add(scope);
            if (scope.HasAccess)
            {
                var canPlayResponse = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
                canPlayResponse.Name = "uuid://OPERATION/maypickandreplycontacts";
                canPlayResponse.FKScope = "Actions";
                canPlayResponse.View = mRole.PropertyBag.MayPickAndReplyContacts;
                canPlayResponse.Edit = false;
                canPlayResponse.Create = false;
                canPlayResponse.Del = false;

                aAuthorizationData.tblSecurityOperations.Rows.Add(canPlayResponse);

                var canTransferInteractions = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
                canTransferInteractions.Name = "uuid://OPERATION/maytransfercontacts";
                canTransferInteractions.FKScope = "Actions";
                canTransferInteractions.View = mRole.PropertyBag.MayTransferContacts;
                canTransferInteractions.Edit = false;
                canTransferInteractions.Create = false;
                canTransferInteractions.Del = false;

                aAuthorizationData.tblSecurityOperations.Rows.Add(canTransferInteractions);

                var canJunkInteractions = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
                canJunkInteractions.Name = "uuid://OPERATION/mayjunkcontacts";
                canJunkInteractions.FKScope = "Actions";
                canJunkInteractions.View = mRole.PropertyBag.MayJunkContacts;
                canJunkInteractions.Edit = false;
                canJunkInteractions.Create = false;
                canJunkInteractions.Del = false;

                aAuthorizationData.tblSecurityOperations.Rows.Add(canJunkInteractions);

                var canEdit = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
                canEdit.Name = "uuid://OPERATION/mayeditcontacts";
                canEdit.FKScope = "Actions";
                canEdit.View = mRole.PropertyBag.MayEditContacts;
                canEdit.Edit = mRole.PropertyBag.MayEditContacts;
                canEdit.Create = mRole.PropertyBag.MayEditContacts;
                canEdit.Del = mRole.PropertyBag.MayEditContacts;

                aAuthorizationData.tblSecurityOperations.Rows.Add(canEdit);

                var canDelete = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
                canDelete.Name = "uuid://OPERATION/maydeletecontacts";
                canDelete.FKScope = "Actions";
                canDelete.View = mRole.PropertyBag.MayDeleteContacts;
                canDelete.Edit = mRole.PropertyBag.MayDeleteContacts;
                canDelete.Create = mRole.PropertyBag.MayDeleteContacts;
                canDelete.Del = mRole.PropertyBag.MayDeleteContacts;

                aAuthorizationData.tblSecurityOperations.Rows.Add(canDelete);

                var canManageDnis = mRole.PropertyBag.MayImportContacts && mRole.PropertyBag.MayEditContacts;
                var canImportInteractions = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
                canImportInteractions.Name = "uuid://OPERATION/mayimportcontacts";
                canImportInteractions.FKScope = "Actions";
                canImportInteractions.View = canManageDnis;
                canImportInteractions.Edit = canManageDnis;
                canImportInteractions.Create = canManageDnis;
                canImportInteractions.Del = canManageDnis;

                aAuthorizationData.tblSecurityOperations.Rows.Add(canImportInteractions);
            }
        }

        /// <summary>
        /// Workforce scheduling needs CanManageWfs, which already excludes site-based security,
        /// plus a supervisor license and the contact-centre scheduling license.
        /// </summary>
        private void AddWorkforceSchedulingAuthorization(DSAuthorization authData, int aSupervisorLicense)
        {
            var app = authData.tblApplications.NewtblApplicationsRow();
            app.Name = AuthorizationConsts.c_APPLICATIONWS;

            app.HasAccess = CanManageWfs(mRole)
                && HasSupervisorLicense(aSupervisorLicense)
                && License.IsLicensedForContactCentreScheduling;

            authData.tblApplications.Rows.Add(app);
        }

        /// <summary>
        /// Site-based security blocks only the application row. The four scope rows are added and
        /// follow their role flags even when the portal itself is denied.
        /// </summary>
        private void AddEmployeePortalAuthorization(DSAuthorization authData)
        {
            var app = authData.tblApplications.NewtblApplicationsRow();
            app.Name = AuthorizationConsts.c_APPLICATIONEP;
            app.HasAccess = mRole.PropertyBag.AccessEmployeePortal && !UseSiteBasedSecurity();
            authData.tblApplications.Rows.Add(app);

            var scope = authData.tblSecurityScopes.NewtblSecurityScopesRow();
            scope.Name = AuthorizationConsts.c_SCOPE_MAY_VIEW_OTHER_EMPLOYEES_OF_SCHEDULE;
            scope.FKApplication = AuthorizationConsts.c_APPLICATIONEP;
            scope.HasAccess = mRole.PropertyBag.MayViewOtherEmployessInSchedule;
            authData.tblSecurityScopes.Rows.Add(scope);

            scope = authData.tblSecurityScopes.NewtblSecurityScopesRow();
            scope.Name = AuthorizationConsts.c_SCOPE_MAY_TRADE_SHIFTS;
            scope.FKApplication = AuthorizationConsts.c_APPLICATIONEP;
            scope.HasAccess = mRole.PropertyBag.MayTradeShifts;
            authData.tblSecurityScopes.Rows.Add(scope);

            scope = authData.tblSecurityScopes.NewtblSecurityScopesRow();
            scope.Name = "MayRequestAvailabilityChanges";
            scope.FKApplication = AuthorizationConsts.c_APPLICATIONEP;
            scope.HasAccess = mRole.PropertyBag.MayRequestChangesToAvailability;
            authData.tblSecurityScopes.Rows.Add(scope);

            scope = authData.tblSecurityScopes.NewtblSecurityScopesRow();
            scope.Name = "MayRequestTimeoff";
            scope.FKApplication = AuthorizationConsts.c_APPLICATIONEP;
            scope.HasAccess = mRole.PropertyBag.MayRequestTimeOff;
            authData.tblSecurityScopes.Rows.Add(scope);
        }

        /// <summary>
        /// Softphone access needs the role flag, the phoneset license and the caller's combined CCC
        /// license flag.
        /// </summary>
        private void CreateSoftphoneScope(DSAuthorization aAuthorizationData, bool aHasAccessToPsm)
        {
            var softphoneHasAccess = mRole.PropertyBag.AccessSoftPhone && License.IsLicensedForContactCentrePhoneset && aHasAccessToPsm;

            var scope = aAuthorizationData.tblSecurityScopes.NewtblSecurityScopesRow();
            scope.Name = AuthorizationConsts.c_SCOPESOFTPHONE;
            scope.FKApplication = AuthorizationConsts.c_APPLICATIONCCC;
            scope.HasAccess = softphoneHasAccess;

            aAuthorizationData.tblSecurityScopes.Rows.Add(scope);
        }

        /// <summary>
        /// Changing one's own presence needs the role flag and either an employee license or
        /// premium plus starter pack. Changing others' presence accepts any supervisor license with
        /// the starter pack. With an identity, its employee and agents become presence devices;
        /// without one, "self" placeholders are added.
        /// </summary>
        private void CreatePresenceSecurityOptions(DSAuthorization aAuthorization, UserIdentity aIdentity, bool aHasEmployeeLicense, int aSupervisorLicense)
        {
            var changeOwnPresence = mRole.PropertyBag.MayChangePresenceOfOwnAgent &&
                (aHasEmployeeLicense ||
                  (HasPremiumSupervisorLicense(aSupervisorLicense) && License.HasCCStarterPack));
            AddRealTimeOperation(aAuthorization, "uuid://OPERATION/CanControlSelfPresence", changeOwnPresence);

            var changeOthersPresence = mRole.PropertyBag.MayChangePresenceOfOtherAgents &&
                (aHasEmployeeLicense ||
                  (HasSupervisorLicense(aSupervisorLicense) && License.HasCCStarterPack));
            AddRealTimeOperation(aAuthorization, "uuid://OPERATION/CanControlOthersPresence", changeOthersPresence);

            if (aIdentity != null && changeOwnPresence)
            {
                AddPresenceDevice(aAuthorization, DeviceTypes.Employee, aIdentity.EmployeeID);

                if (aIdentity.AgentIDs != null)
                {
                    aIdentity.AgentIDs.ForEach(aAgentId => AddPresenceDevice(aAuthorization, DeviceTypes.Agent, aAgentId));
                }
            }
            else if (aIdentity == null && changeOwnPresence)
            {
                AddPresenceDevice(aAuthorization, (int)DeviceTypes.Employee, "self");
                AddPresenceDevice(aAuthorization, (int)DeviceTypes.Agent, "self");
            }

            // An empty AgentGroupPresenceDevices key grants unrestricted presence control.
            // Otherwise selected devices from both the possible and the member lists are added.
            if (changeOthersPresence)
            {
                var fullyAuthorizedUser = mRole.PropertyBag.AgentGroupPresenceDevices.Key;
                if (fullyAuthorizedUser == Guid.Empty)
                {
                    AddRealTimeOperation(
                     aAuthorization,
                     "uuid://Presence/unrestricted",
                     true);
                }
                else
                {
                    var list = new DeviceList(fullyAuthorizedUser, DataAccess.ConnectionUtilty.GetConnectionString());
                    list.LoadAllPossibleMembers();
                    list.LoadMembers();

                    // AddOperation skips names it already has, so a device present in both lists
                    // gets only one row. Every row here is fully allowed, so the order does not
                    // change the outcome.
                    CreatePresenceDeviceAccessFor(aAuthorization, list.AllPossibleItems);
                    CreatePresenceDeviceAccessFor(aAuthorization, list.MemberItems);
                }
            }
        }

        /// <summary>
        /// Adds a presence device for every row whose IsSelected converts to true, using that row's
        /// device type and Pkey.
        /// </summary>
        private static void CreatePresenceDeviceAccessFor(DSAuthorization aAuthorization, BaseListItems aItems)
        {
            aItems.DataTable_Items.AsEnumerable()
                .Where(aRow => Convert.ToBoolean(aRow["IsSelected"]))
                .ForEach(aRow =>
                {
                    AddPresenceDevice(
                        aAuthorization,
                        aRow["FKDeviceType"],
                        aRow["Pkey"]);
                });
        }

        private static string CreatePresenceAccess(object aDeviceType, object aDeviceId)
        {
            return CreateDeviceAccess("uuid://Presence/", aDeviceType, aDeviceId);
        }

        /// <summary>
        /// Builds "{operation}{type}/{id}". For example, operation "P/", type 1 and id "self" give
        /// "P/1/self".
        /// </summary>
        private static string CreateDeviceAccess(string aOperation, object aDeviceType, object aDeviceId)
        {
            return string.Format("{0}{1}/{2}", aOperation, aDeviceType, aDeviceId);
        }

        /// <summary>
        /// Presence devices go into the realtime scope with all five flags true.
        /// </summary>
        private static void AddPresenceDevice(DSAuthorization aAuthorization, object aDeviceType, object aDeviceId)
        {
            AddOperation(
                aAuthorization,
                AuthorizationConsts.c_SCOPEREALTIME,
                CreatePresenceAccess(aDeviceType, aDeviceId),
                true);
        }

        /// <summary>
        /// Casts the enum to int, so operation names contain the numeric device type rather than
        /// the enum name.
        /// </summary>
        private static void AddPresenceDevice(DSAuthorization aAuthorization, DeviceTypes aDeviceType, Guid aDeviceId)
        {
            AddPresenceDevice(aAuthorization, (int)aDeviceType, aDeviceId);
        }

        private static void AddRealTimeOperation(DSAuthorization aAuthorization, string aOperation, bool aAllowed)
        {
            AddOperation(aAuthorization, AuthorizationConsts.c_SCOPEREALTIME, aOperation, aAllowed);
        }

        /// <summary>
        /// Adds an operation only when no row with that Name exists yet. The first caller wins, and
        /// a later call with a different allowed value is ignored. All five flags, including
        /// Execute, take the same value.
        /// </summary>
        private static void AddOperation(DSAuthorization aAuthorization, string scope, string operation, bool allowed)
        {
            var operations = aAuthorization.tblSecurityOperations;
            if (operations.FindByName(operation) == null)
            {
                var op = operations.NewtblSecurityOperationsRow();
                op.Name = operation;
                op.FKScope = scope;
                op.View = allowed;
                op.Edit = allowed;
                op.Create = allowed;
                op.Del = allowed;
                op.Execute = allowed;

                operations.Rows.Add(op);
            }
        }

        /// <summary>
        /// Always adds the current-user device-control row. The general device-control row and one
        /// row for each selected monitor are added only when the role may create realtime monitors.
        /// </summary>
        private void CreateRealTimeMonitors(DSAuthorization aAuthorizationData, bool aHasEmployeeLicense, int aSupervisorLicense)
        {
            var o = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
            o.Name = "uuid://OPERATION/devicecontrolcurrentuser";
            o.FKScope = AuthorizationConsts.c_SCOPEREALTIME;
            var canManageLoggedInUserInRealTimeInteractive = CanManageLoggedInUserInRealTimeInteractive(aHasEmployeeLicense, aSupervisorLicense);
            o.View = o.Edit = o.Create = o.Del = o.Execute = canManageLoggedInUserInRealTimeInteractive;

            aAuthorizationData.tblSecurityOperations.Rows.Add(o);

            if (mRole.PropertyBag.CreateRealTimeMonitors)
            {
                o = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
                var canManageDevicesInRealTimeInteractive = CanManageDevicesInRealTimeInteractive(aHasEmployeeLicense, aSupervisorLicense);
                o.Name = "uuid://OPERATION/devicecontrol";
                o.FKScope = AuthorizationConsts.c_SCOPEREALTIME;
                o.View = mRole.PropertyBag.ManageRealTimeInteractive;
                // View follows ManageRealTimeInteractive alone, while Edit, Create, Delete and
                // Execute also need the license checks in CanManageDevicesInRealTimeInteractive.
                o.Edit = o.Create = o.Del = o.Execute = canManageDevicesInRealTimeInteractive;

                aAuthorizationData.tblSecurityOperations.Rows.Add(o);

                var list = new RealTimeMonitorList(mRole.PropertyBag.List_RealTimeMonitorList.Key, DataAccess.ConnectionUtilty.GetConnectionString());
                list.LoadAllPossibleMembers();

                foreach (var row in list.AllPossibleItems.DataTable_Items.AsEnumerable().Where(aRow => Convert.ToBoolean(aRow["IsSelected"])))
                {
                    var r = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
                    var monitorName = row["MonitorName"].ToString();
                    r.Name = "uuid://MONITOR/" + monitorName;
                    r.FKScope = AuthorizationConsts.c_SCOPEREALTIME;
                    // Each selected monitor is checked against the license by name, and Execute is
                    // left at the column default.
                    var licensedForMonitor = License.IsLicensedForMonitor(aHasEmployeeLicense, aSupervisorLicense, monitorName);
                    r.View = r.Edit = r.Create = r.Del = licensedForMonitor;
                    aAuthorizationData.tblSecurityOperations.Rows.Add(r);
                }
            }
        }

        /// <summary>
        /// Either the voice or the MCC license counts as an employee license. The single |
        /// evaluates both.
        /// </summary>
        private static bool HasEmployeeLicense(bool hasVoiceLicense, bool hasMccLicense)
        {
            return hasVoiceLicense | hasMccLicense;
        }

        /// <summary>
        /// Only the value 2 counts as premium. GetAuthorizationData uses the same value as its
        /// default.
        /// </summary>
        private static bool HasPremiumSupervisorLicense(int aSupervisorLicense)
        {
            return aSupervisorLicense == 2;
        }

        /// <summary>
        /// Realtime device rows. If both list keys are empty, it adds one unrestricted row and
        /// returns. Otherwise it adds the user's own devices, then each selected possible device,
        /// then member devices, which overwrite same-named rows, with interactive rights taken from
        /// the interactive list.
        /// </summary>
        private void CreateRealTimeDeviceLists(DSAuthorization authData, UserIdentity user, bool aHasEmployeeLicense, int aSupervisorLicense)
        {
            Guid realtimeResourceId = mRole.PropertyBag.List_RealTimeDeviceList.Key;

            Guid realTimeInteractiveResourceId = mRole.PropertyBag.List_RealTimeInteractiveDeviceList.Key;

            var canControlLoggedInUserInRealTime =
                CanManageLoggedInUserInRealTimeInteractive(aHasEmployeeLicense, aSupervisorLicense);

            // Holds the names of the user's own device operations. It stays null when the user may
            // not control their own devices.
            List<string> userDeviceOperations = null;
            if (user != null && canControlLoggedInUserInRealTime)
            {
                userDeviceOperations = new List<string>();
                userDeviceOperations.Add("uuid://DEVICE/" + (int)DeviceTypes.Employee + "/" + user.EmployeeID);

                if (user.AgentIDs != null)
                {
                    userDeviceOperations.AddRange(
                        user.AgentIDs.Select(agentID => String.Format("{0}{1}/{2}", "uuid://DEVICE/", (int)DeviceTypes.Agent, agentID)));
                }
            }
            else if (user == null && canControlLoggedInUserInRealTime)
            {
                userDeviceOperations = new List<string>();
                userDeviceOperations.Add("uuid://DEVICE/" + (int)DeviceTypes.Employee + "/self");
                userDeviceOperations.Add("uuid://DEVICE/" + (int)DeviceTypes.Agent + "/self");
            }

            if (realtimeResourceId == Guid.Empty && realTimeInteractiveResourceId == Guid.Empty)
            {
                var r = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
                r.Name = "uuid://DEVICE/unrestricted";
                r.FKScope = AuthorizationConsts.c_SCOPEREALTIME;
                // A real user always gets View, while a role-only request gets View only with
                // CreateRealTimeMonitors. The control flags are set true regardless of license.
                r.View = user == null ? mRole.PropertyBag.CreateRealTimeMonitors : true;
                r.Edit = r.Create = r.Del = r.Execute = true;

                authData.tblSecurityOperations.Rows.Add(r);
                return;
            }

            var realTimeList = new DeviceList(realtimeResourceId, DataAccess.ConnectionUtilty.GetConnectionString());
            realTimeList.LoadAllPossibleMembers();
            realTimeList.LoadMembers();

            var realTimeInteractiveList = new DeviceList(realTimeInteractiveResourceId, DataAccess.ConnectionUtilty.GetConnectionString());
            realTimeInteractiveList.LoadAllPossibleMembers();
            realTimeInteractiveList.LoadMembers();

            var canManageDevicesInRealTimeInteractive = CanManageDevicesInRealTimeInteractive(aHasEmployeeLicense, aSupervisorLicense);

            // These own-device rows use Rows.Add. Same-named rows loaded later with LoadDataRow
            // overwrite them.
            if (user != null && canControlLoggedInUserInRealTime)
            {
                foreach (var deviceKey in userDeviceOperations)
                {
                    var r = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
                    r.Name = deviceKey;
                    r.FKScope = AuthorizationConsts.c_SCOPEREALTIME;
                    r.View = user == null ? mRole.PropertyBag.CreateRealTimeMonitors : true;
                    r.Edit = canManageDevicesInRealTimeInteractive;
                    r.Create = canManageDevicesInRealTimeInteractive;
                    r.Del = canManageDevicesInRealTimeInteractive;
                    r.Execute = canManageDevicesInRealTimeInteractive;
                    authData.tblSecurityOperations.Rows.Add(r);
                }
            }

            foreach (DataRow row in realTimeList.AllPossibleItems.DataTable_Items.Rows)
            {
                // When the realtime list key is empty but the interactive key is not, every
                // possible device is included, selected or not.
                if ((realtimeResourceId == Guid.Empty) || Convert.ToBoolean(row["IsSelected"]))
                {
                    var r = authData.tblSecurityOperations.NewtblSecurityOperationsRow();

                    var uriName = "uuid://DEVICE/" + row["FKDeviceType"]?.ToString() + "/" + row["Pkey"]?.ToString();
                    r.Name = uriName;
                    r.FKScope = AuthorizationConsts.c_SCOPEREALTIME;
                    r.View = user == null ? mRole.PropertyBag.CreateRealTimeMonitors : true;

                    if (realTimeInteractiveResourceId == Guid.Empty)
                    {
                        r.Edit = r.Create = r.Del = r.Execute = canManageDevicesInRealTimeInteractive;
                    }
                    else
                    {
                        // A device gets interactive rights only when its Pkey also appears in the
                        // interactive possible list and the role has ManageRealTimeInteractive.
                        // Otherwise those flags stay at the column defaults.
                        if (realTimeInteractiveList.AllPossibleItems.DataTable_Items.Select("Pkey = '" + row["Pkey"]?.ToString() + "'").Length > 0
                            && mRole.PropertyBag.ManageRealTimeInteractive)
                        {
                            r.Edit = r.Create = r.Del = r.Execute = canManageDevicesInRealTimeInteractive;
                        }
                    }

                    // LoadDataRow with OverwriteChanges replaces an existing row with the same
                    // Name instead of adding a second one.
                    authData.tblSecurityOperations.LoadDataRow(r.ItemArray, LoadOption.OverwriteChanges);
                }
            }

            // Overwrite the possible item changes if the item exists in the member list.
            // Member items need to be set to FullAccess as this is the default state for a user when they are brought into memebership of the role.
            // Later they can have these rights changed. Membership is ultimately the overriding factor.
            foreach (DataRow row in realTimeList.MemberItems.DataTable_Items.Rows)
            {
                if (Convert.ToBoolean(row["IsSelected"]))
                {
                    var r = authData.tblSecurityOperations.NewtblSecurityOperationsRow();

                    var uriName = "uuid://DEVICE/" + row["FKDeviceType"]?.ToString() + "/" + row["Pkey"]?.ToString();
                    r.Name = uriName;
                    r.FKScope = AuthorizationConsts.c_SCOPEREALTIME;
                    r.View = user == null ? mRole.PropertyBag.CreateRealTimeMonitors : true;

                    if (realTimeInteractiveResourceId == Guid.Empty)
                    {
                        r.Edit = r.Create = r.Del = r.Execute = canManageDevicesInRealTimeInteractive;
                    }
                    else
                    {
                        if (realTimeInteractiveList.MemberItems.DataTable_Items.Select("Pkey = '" + row["Pkey"]?.ToString() + "'").Length > 0
                            && mRole.PropertyBag.ManageRealTimeInteractive)
                        {
                            r.Edit = r.Create = r.Del = r.Execute = canManageDevicesInRealTimeInteractive;
                        }
                    }
                    // The user's own devices get interactive rights back when they are members,
                    // even if they are missing from the interactive member list.
                    if (canControlLoggedInUserInRealTime && userDeviceOperations.Contains(r.Name))
                    {
                        r.Edit = r.Create = r.Del = r.Execute = canManageDevicesInRealTimeInteractive;
                    }

                    authData.tblSecurityOperations.LoadDataRow(r.ItemArray, LoadOption.OverwriteChanges);
                }
            }
        }

        /// <summary>
        /// WFS management needs a system role or Manage6120CCS, and site-based security must be
        /// off.
        /// </summary>
        private static bool CanManageWfs(Role aRole)
        {
            return (aRole.PropertyBag.IsSystem || aRole.PropertyBag.Manage6120CCS) && !UseSiteBasedSecurity();
        }

        private static bool UseSiteBasedSecurity()
        {
            // Reads the flag from the current enterprise. Many gates above combine it with other
            // conditions.
            return GetEnterprise().UseSiteBasedSecurity;
        }

        private static bool UsingOffboardVoice()
        {
            // True when at least one offboard-voice-only media server exists.
            return LookUpManager.MediaServerOffboardVoiceOnly
                .Cast<SIPMediaServer>()
                .Any();
        }

        private static bool UsingCloudlinkChat()
        {
            // True when cloudlink is configured for the enterprise or enabled on any media server.
            return jaltaRen.Configuration.BusinessObjects.Enterprise.CloudlinkConfigured() ||
                LookUpManager.MediaServersAll.Any<MediaServerBase>(m => m.CloudlinkEnabled);
        }

        private bool CanManageDevicesInRealTimeInteractive(bool aHasEmployeeLicense, int aSupervisorLicense)
        {
            // Because && binds tighter than ||, this reads ManageRealTimeInteractive and (an
            // employee license, or a supervisor license with the starter pack).
            return mRole.PropertyBag.ManageRealTimeInteractive
                   && (aHasEmployeeLicense ||
                       HasSupervisorLicense(aSupervisorLicense) && License.HasCCStarterPack);
        }

        private bool CanManageLoggedInUserInRealTimeInteractive(bool aHasEmployeeLicense, int aSupervisorLicense)
        {
            // Same license rule as CanManageDevicesInRealTimeInteractive, but keyed on the role's
            // logged-in-user flag.
            return mRole.PropertyBag.ManageLoogedInUserInRealTimeInteractive
                   && (aHasEmployeeLicense ||
                       HasSupervisorLicense(aSupervisorLicense) && License.HasCCStarterPack);
        }

        /// <summary>
        /// The realtime scope's access follows CreateRealTimeMonitors, and card designs are added
        /// only when that is set. Monitors, presence, device lists and employee filtering are
        /// always evaluated.
        /// </summary>
        private void CreateRealTimeScope(DSAuthorization aAuthorizationData, UserIdentity aUser, bool aHasEmployeeLicense, int aSupervisorLicense)
        {
            var scope = aAuthorizationData.tblSecurityScopes.NewtblSecurityScopesRow();
            scope.Name = AuthorizationConsts.c_SCOPEREALTIME;
            scope.FKApplication = AuthorizationConsts.c_APPLICATIONCCC;
            scope.HasAccess = mRole.PropertyBag.CreateRealTimeMonitors;

            aAuthorizationData.tblSecurityScopes.Rows.Add(scope);
            if (scope.HasAccess)
            {
                CreateCardDesign(aAuthorizationData);
            }

            CreateRealTimeMonitors(aAuthorizationData, aHasEmployeeLicense, aSupervisorLicense);

            CreatePresenceSecurityOptions(aAuthorizationData, aUser, aHasEmployeeLicense, aSupervisorLicense);

            CreateRealTimeDeviceLists(aAuthorizationData, aUser, aHasEmployeeLicense, aSupervisorLicense);

            CreateEmployeeBasedFilteringScope(aAuthorizationData);
        }

        /// <summary>
        /// HasAccess is true only when a realtime list is set and any of its member rows has
        /// FKDeviceType 8. The (int) cast needs an int column. With no list, HasAccess keeps its
        /// default.
        /// </summary>
        private void CreateEmployeeBasedFilteringScope(DSAuthorization aAuthorizationData)
        {
            var scope = aAuthorizationData.tblSecurityScopes.NewtblSecurityScopesRow();
            scope.Name = AuthorizationConsts.cScopeEmployeeBasedFiltering;
            scope.FKApplication = AuthorizationConsts.c_APPLICATIONCCC;

            Guid realtimeResourceId = mRole.PropertyBag.List_RealTimeDeviceList.Key;

            if (realtimeResourceId != Guid.Empty)
            {
                var realTimeList = new DeviceList(realtimeResourceId, DataAccess.ConnectionUtilty.GetConnectionString());
                realTimeList.LoadMembers();

                var membershipTable = realTimeList.MemberItems.DataTable_Items;

                scope.HasAccess = membershipTable.AsEnumerable().Any(aRow => ((int)aRow["FKDeviceType"] == 8));
            }

            aAuthorizationData.tblSecurityScopes.AddtblSecurityScopesRow(scope);
        }

        /// <summary>
        /// Adds the personal and global card-designer operations, then either one row per selected
        /// card design or a single unrestricted row. These rows refer to the "Profile" scope, which
        /// CreateProfileScope adds earlier.
        /// </summary>
        private void CreateCardDesign(DSAuthorization aAuthorization)
        {
            var localCardDesigner = aAuthorization.tblSecurityOperations.NewtblSecurityOperationsRow();
            localCardDesigner.Name = "uuid://OPERATION/ManagePersonalCardDesigns";
            localCardDesigner.FKScope = AuthorizationConsts.c_SCOPEREALTIME;
            localCardDesigner.View = mRole.PropertyBag.ManageLocalCardDesigner;
            localCardDesigner.Edit = mRole.PropertyBag.ManageLocalCardDesigner;
            localCardDesigner.Create = mRole.PropertyBag.ManageLocalCardDesigner;
            localCardDesigner.Del = mRole.PropertyBag.ManageLocalCardDesigner;

            aAuthorization.tblSecurityOperations.Rows.Add(localCardDesigner);

            var globalCardDesigner = aAuthorization.tblSecurityOperations.NewtblSecurityOperationsRow();
            globalCardDesigner.Name = "uuid://OPERATION/managecarddesigns";
            globalCardDesigner.FKScope = AuthorizationConsts.c_SCOPEREALTIME;
            globalCardDesigner.View = mRole.PropertyBag.ManageGlobalCardDesigner;
            globalCardDesigner.Edit = mRole.PropertyBag.ManageGlobalCardDesigner;
            globalCardDesigner.Create = mRole.PropertyBag.ManageGlobalCardDesigner;
            globalCardDesigner.Del = mRole.PropertyBag.ManageGlobalCardDesigner;

            aAuthorization.tblSecurityOperations.Rows.Add(globalCardDesigner);

            var cardDesignResource = mRole.PropertyBag.List_CardDesignList.Key;

            if (cardDesignResource != Guid.Empty)
            {
                var list = new CardDesignList(cardDesignResource, DataAccess.ConnectionUtilty.GetConnectionString());
                list.LoadAllPossibleMembers();

                foreach (DataRow row in list.AllPossibleItems.DataTable_Items.Rows)
                {
                    if (Convert.ToBoolean(row["IsSelected"]))
                    {
                        var r = aAuthorization.tblSecurityOperations.NewtblSecurityOperationsRow();
                        r.Name = "uuid://CardDesign/" + row["Pkey"]?.ToString();
                        r.FKScope = "Profile";
                        r.View = true;
                        r.Edit = mRole.PropertyBag.ManageGlobalCardDesigner;
                        r.Create = mRole.PropertyBag.ManageGlobalCardDesigner;
                        r.Del = mRole.PropertyBag.ManageGlobalCardDesigner;

                        aAuthorization.tblSecurityOperations.Rows.Add(r);
                    }
                }
            }
            else
            {
                var fullyAuthorized = aAuthorization.tblSecurityOperations.NewtblSecurityOperationsRow();
                fullyAuthorized.Name = "uuid://CardDesign/unrestricted";
                fullyAuthorized.FKScope = "Profile";
                fullyAuthorized.View = fullyAuthorized.Edit = fullyAuthorized.Create = fullyAuthorized.Del = true;

                aAuthorization.tblSecurityOperations.Rows.Add(fullyAuthorized);
            }
        }

        /// <summary>
        /// The Profile scope is always granted. Personal and global profile operations always allow
        /// View, and their changes follow the role flags. Selected global profiles are named by
        /// their Name column; with no list, one unrestricted row is added instead.
        /// </summary>
        private void CreateProfileScope(DSAuthorization authData)
        {
            var profileScope = authData.tblSecurityScopes.NewtblSecurityScopesRow();
            profileScope.Name = "Profile";
            profileScope.FKApplication = AuthorizationConsts.c_APPLICATIONCCC;
            profileScope.HasAccess = true;

            authData.tblSecurityScopes.Rows.Add(profileScope);

            var localProfiles = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
            localProfiles.Name = "uuid://OPERATION/managepersonalprofile";
            localProfiles.FKScope = "Profile";
            localProfiles.View = true;
            localProfiles.Edit = mRole.PropertyBag.CreatePersonalRealTimeProfiles;
            localProfiles.Create = mRole.PropertyBag.CreatePersonalRealTimeProfiles;
            localProfiles.Del = mRole.PropertyBag.CreatePersonalRealTimeProfiles;

            authData.tblSecurityOperations.Rows.Add(localProfiles);

            var globalProfiles = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
            globalProfiles.Name = "uuid://OPERATION/manageglobalprofile";
            globalProfiles.FKScope = "Profile";
            globalProfiles.View = true;
            globalProfiles.Edit = mRole.PropertyBag.MarkRealTimeProfilesGlobal;
            globalProfiles.Create = mRole.PropertyBag.MarkRealTimeProfilesGlobal;
            globalProfiles.Del = mRole.PropertyBag.MarkRealTimeProfilesGlobal;

            authData.tblSecurityOperations.Rows.Add(globalProfiles);

            Guid globalResource = mRole.PropertyBag.List_RealTimeGlobalProfileList.Key;
            if (globalResource != Guid.Empty)
            {
                var list = new RealTimeGlobalProfileList(globalResource, DataAccess.ConnectionUtilty.GetConnectionString());
                list.LoadAllPossibleMembers();

                foreach (DataRow row in list.AllPossibleItems.DataTable_Items.Rows)
                {
                    if (Convert.ToBoolean(row["IsSelected"]))
                    {
                        var r = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
                        r.Name = "uuid://PROFILE/" + row["Name"]?.ToString();
                        r.FKScope = "Profile";
                        r.View = true;
                        r.Edit = mRole.PropertyBag.MarkRealTimeProfilesGlobal;
                        r.Create = mRole.PropertyBag.MarkRealTimeProfilesGlobal;
                        r.Del = mRole.PropertyBag.MarkRealTimeProfilesGlobal;

                        authData.tblSecurityOperations.Rows.Add(r);
                    }
                }
            }
            else
            {
                var oGlobalProfiles = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
                oGlobalProfiles.Name = "uuid://PROFILE/unrestricted";
                oGlobalProfiles.FKScope = "Profile";
                oGlobalProfiles.View = true;
                oGlobalProfiles.Edit = oGlobalProfiles.Create = oGlobalProfiles.Del = true;

                authData.tblSecurityOperations.Rows.Add(oGlobalProfiles);
            }
        }

        /// <summary>
        /// The scope is granted for management-console access or enterprise management. The
        /// management-console operation also needs the premium license, while the network monitor
        /// needs only ManageEnterpriseConfiguration.
        /// </summary>
        private void CreateAdministrationScope(DSAuthorization aAuthorizationData, int aSupervisorLicense)
        {
            var scope = aAuthorizationData.tblSecurityScopes.NewtblSecurityScopesRow();
            scope.Name = AuthorizationConsts.c_SCOPEADMINISTRATION;
            scope.FKApplication = AuthorizationConsts.c_APPLICATIONCCC;
            scope.HasAccess = mRole.PropertyBag.AccessManagementConsole || mRole.PropertyBag.ManageEnterpriseConfiguration;

            aAuthorizationData.tblSecurityScopes.Rows.Add(scope);

            var mc = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
            mc.Name = "uuid://MANAGEMENTCONSOLE/";
            mc.FKScope = AuthorizationConsts.c_SCOPEADMINISTRATION;
            mc.View = mRole.PropertyBag.AccessManagementConsole
                      && HasPremiumSupervisorLicense(aSupervisorLicense);

            aAuthorizationData.tblSecurityOperations.Rows.Add(mc);

            var nm = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
            nm.Name = "uuid://NETWORKMONITOR/";
            nm.FKScope = AuthorizationConsts.c_SCOPEADMINISTRATION;
            nm.View = mRole.PropertyBag.ManageEnterpriseConfiguration;

            aAuthorizationData.tblSecurityOperations.Rows.Add(nm);
        }

        /// <summary>
        /// Chat access is the role flag, further restricted by IsChatEnabled when an identity is
        /// given. The per-user operation rows are added even when the scope is denied.
        /// </summary>
        private void CreateChatScope(DSAuthorization authData, UserIdentity aUserIdentity)
        {
            var chatHasAccess = mRole.PropertyBag.AccessRealTimeChat;

            if (aUserIdentity != null)
            {
                chatHasAccess = chatHasAccess && aUserIdentity.IsChatEnabled;
            }

            var scope = authData.tblSecurityScopes.NewtblSecurityScopesRow();
            scope.Name = AuthorizationConsts.c_SCOPECHAT;
            scope.FKApplication = AuthorizationConsts.c_APPLICATIONCCC;
            scope.HasAccess = chatHasAccess;

            authData.tblSecurityScopes.Rows.Add(scope);

            Guid resourceId = mRole.PropertyBag.List_RealTimeChatUserList.Key;

            if (resourceId != Guid.Empty)
            {
                var list = new UserList(resourceId, DataAccess.ConnectionUtilty.GetConnectionString());
                list.LoadAllPossibleMembers();

                foreach (DataRow row in list.AllPossibleItems.DataTable_Items.Rows)
                {
                    // Unlike the other lists, IsSelected is unboxed as an int and compared with 1,
                    // so this column must hold an int.
                    if ((int)row["IsSelected"] == 1)
                    {
                        var r = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
                        r.Name = "uuid://CHAT/" + row["LoginUserName"]?.ToString();
                        r.FKScope = AuthorizationConsts.c_SCOPECHAT;
                        r.View = true;
                        r.Edit = true;
                        r.Create = true;
                        r.Del = true;

                        authData.tblSecurityOperations.Rows.Add(r);
                    }
                }
            }
            else
            {
                var unrestrictedAccess = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
                unrestrictedAccess.Name = "uuid://CHAT/unrestricted";
                unrestrictedAccess.FKScope = AuthorizationConsts.c_SCOPECHAT;
                unrestrictedAccess.View = true;
                unrestrictedAccess.Edit = true;
                unrestrictedAccess.Create = true;
                unrestrictedAccess.Del = true;

                authData.tblSecurityOperations.Rows.Add(unrestrictedAccess);
            }
        }

        /// <summary>
        /// The auditor scope needs AccessSuperAuditor and a supervisor license.
        /// </summary>
        private void CreateAuditorScope(DSAuthorization aAuthorizationData, int aSupervisorLicense)
        {
            var scope = aAuthorizationData.tblSecurityScopes.NewtblSecurityScopesRow();
            scope.Name = AuthorizationConsts.c_SCOPEAUDITOR;
            scope.FKApplication = AuthorizationConsts.c_APPLICATIONCCC;
            scope.HasAccess = mRole.PropertyBag.AccessSuperAuditor && HasSupervisorLicense(aSupervisorLicense);

            aAuthorizationData.tblSecurityScopes.Rows.Add(scope);
        }

        /// <summary>
        /// Only when the DebugSecurityRoles app setting parses as true, writes the dataset as XML
        /// to a SecurityRoleData folder under common application data. One file per role id is
        /// overwritten each time. Failures are logged and never thrown.
        /// </summary>
        private void LogAuthorizationData(DataSet aAuthorizationData, System.Guid aSecurityRoleId)
        {
            bool logData;
            if ((bool.TryParse(ConfigurationManager.AppSettings["DebugSecurityRoles"], out logData)) && logData)
            {
                Logger.Log(this, Level.Warn, "Security Role Data Logging is turned on. This is only recommended for debugging. Turn this off in the web.config file.");

                string logFileDir = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // Makes sure the folder path ends with a separator before the subfolder name is
                // appended.
                if (!logFileDir.EndsWith("\\"))
                {
                    logFileDir = logFileDir + "\\";
                }
                logFileDir = logFileDir + "SecurityRoleData";

                if (!System.IO.Directory.Exists(logFileDir))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(logFileDir);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Error, "logAuthData::Failed to create directory: {0} {1}", logFileDir, ex);
                        return;
                    }
                }

                // The file name contains only the role id, so building data for the same role
                // again replaces the earlier dump.
                string fileName = logFileDir + @"\RoleData_" + aSecurityRoleId.ToString() + ".xml";
                try
                {
                    aAuthorizationData.WriteXml(fileName);
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "logAuthData::Create security role data file: {0} {1}", fileName, ex);
                }
            }
        }

        /// <summary>
        /// Returns the configured shared folder for flexible report definitions. CreateUserIdentity
        /// stores it on the identity.
        /// </summary>
        private static string GetSharedFlexFolder()
        {
            return jaltaRen.BAL.Settings.Common.FlexibleReportsRDLDir;
        }

        /// <summary>
        /// Finds employees whose AssociatedIdentity equals the SID, then takes the first related
        /// user-credential row. It returns that row's LoginUserName and stored Password, or null
        /// when no employee or credential matches.
        /// </summary>
        private static MatchedPair<string> GetUserCredsForIdentity(string aUserSid, DSYourSite aYourSite)
        {
            var dtEmp = aYourSite.tblConfig_Employee;

            var cred = (from row in DataSetUtil.SelectByColumn(dtEmp, dtEmp.AssociatedIdentityColumn, aUserSid).Cast<DSYourSite.tblConfig_EmployeeRow>()
                        from credRow in row.GettblConfig_Attributes_User_EmployeeRows()
                        select credRow).FirstOrDefault();

            if (cred != null)
            {
                return new MatchedPair<string>(cred.LoginUserName, cred.Password);
            }

            return null;
        }

        #endregion


    }
}
