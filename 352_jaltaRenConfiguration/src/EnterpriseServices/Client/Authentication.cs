/*
 * Keeps one process-wide login session to a management server. The public Login* overloads build a
 * LoginRequest and all lead to the private Login. Login turns the server address into a URL and
 * picks a receive address for the current proxy transport. It then calls the security service and,
 * on success, registers the endpoint with the messaging service and stores the returned identity.
 * The session state lives on the instance, so a second login is refused until Logout clears it;
 * Logout always resets that state, raises LoggedOut and disposes the proxies.
 */
using System;
using System.Threading.Tasks;
using System.Diagnostics;
using Microsoft.Web.Services3.Messaging;
using Microsoft.Web.Services3.Addressing;
using Microsoft.Web.Services3.Xml;
using System.Net;
using System.Threading;
using System.Security.Principal;
using System.Text;
using Microsoft.Win32;
using System.Configuration;
using System.Reflection;
using Microsoft.Web.Services3.Design;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Security;

using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Configuration.EnterpriseServices.Compression;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using System.ServiceModel;

namespace jaltaRen.Configuration.EnterpriseServices.Client
{
    public class Authentication
    {
        /// <summary>
        /// Shared instance returned by Instance; volatile so a value written under the lock in
        /// SetInstance is seen by readers that check it without locking.
        /// </summary>
        private static volatile Authentication mInstance;
        private static readonly object mSyncObject = new object();

        /// <summary>
        /// HKLM subkey, read through the 32-bit registry view, whose SSL value decides between http
        /// and https in SetupAddress.
        /// </summary>
        private const string mCommonRegistrySubkey = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";

        /// <summary>
        /// Passing nulls makes both service proxies be created on first use from ServiceFactory.
        /// </summary>
        public Authentication() : this(null, null) { }

        /// <summary>
        /// Either service may be supplied, for example a test double; a null one is created lazily
        /// by the matching property. A supplied service that implements IDisposable is still
        /// disposed and dropped by CloseProxies, and is then replaced from ServiceFactory.
        /// </summary>
        public Authentication(ISecurityService securityService, IMessagingService messageService)
        {
            mSecurityService = securityService;
            mMessagingService = messageService;
        }

        /// <summary>
        /// Lazily creates a default instance on first read. Two threads can both build one, but
        /// SetInstance keeps only the first, so both return the same object.
        /// </summary>
        public static Authentication Instance
        {
            get
            {
                if (mInstance == null)
                {
                    SetInstance(new Authentication());
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Has no effect once an instance exists: the first call, or the first Instance read,
        /// decides the singleton, so a custom instance must be set before anything reads Instance.
        /// </summary>
        public static void SetInstance(Authentication authentication)
        {
            lock (mSyncObject)
            {
                if (mInstance == null)
                {
                    mInstance = authentication;
                }
            }
        }

        public bool IsLoggedIn { get; private set; }

        public String ServerAddress { get; private set; }

        private String mServerIpAddress;
        public String ServerIPAddress
        {
            get
            {
                if (mServerIpAddress != null && mServerIpAddress.Contains("/"))
                {
                    mServerIpAddress = mServerIpAddress.Replace("/", "");
                }
                return mServerIpAddress;
            }
        }

        public jaltaRen.Configuration.EnterpriseServices.Management.Types.Identity CurrentIdentity { get; private set; }

        private ExtendedPrincipal mCurrentPrincipal;
        /// <summary>
        /// Built from CurrentIdentity on first read and cached; Login and Logout reset the cache so
        /// the next read reflects the new identity. A read before login caches a principal over a
        /// null identity until that reset.
        /// </summary>
        public ExtendedPrincipal CurrentPrincipal
        {
            get
            {
                if (mCurrentPrincipal == null)
                {
                    mCurrentPrincipal = new ExtendedPrincipal(CurrentIdentity);
                }
                return mCurrentPrincipal;
            }
        }

        public bool IsRegisteredForRemoteMessages { get; private set; }

        public bool IsListening { get; private set; }

        /// <summary>
        /// Evaluated on every read from the current Windows account, not from the logged-in
        /// identity.
        /// </summary>
        public bool IsAdministrator { get { return NTAccountManager.IsCurrentUserAdmin(); } }

        public bool IsUserIdentity { get { return (CurrentIdentity is jaltaRen.Configuration.EnterpriseServices.Management.Types.UserIdentity); } }

        public bool IsProcessIdentity { get { return (CurrentIdentity is jaltaRen.Configuration.EnterpriseServices.Management.Types.ProcessIdentity); } }

        public event EventHandler LoggedIn;

        public event EventHandler LoggedOut;

        public LoginStatus LoginUser(string serverAddress, string username, string password)
        {
            return LoginUser(serverAddress, username, password, false);
        }

        public LoginStatus LoginUser(string serverAddress, string username, string password, bool registerRemoteMessages)
        {
            return LoginUser(serverAddress, username, password, registerRemoteMessages, null);
        }

        /// <summary>
        /// Sets UserNameMatchesCurrentUser by an exact, case-sensitive comparison of username with
        /// the current Windows user name.
        /// </summary>
        public LoginStatus LoginUser(string serverAddress, string username, string password, bool registerRemoteMessages, string aApplicationName, string authorizationToken = null, string refreshToken = null)
        {
            var matchesUser = username == NTAccountManager.GetCurrentUser();
            return LoginUser(serverAddress, username, password, registerRemoteMessages, aApplicationName, matchesUser, authorizationToken, refreshToken).Item1;
        }

        /// <summary>
        /// The match flag compares against the given WindowsIdentity instead of the process
        /// account, and no application name is sent.
        /// </summary>
        public LoginStatus LoginWindowsAuthWebUser(string serverAddress, string username, string password, bool registerRemoteMessages, WindowsIdentity userIdentity, string authorizationToken = null)
        {
            var matches = username == userIdentity.Name;
            return LoginUser(serverAddress, username, password, registerRemoteMessages, null, matches, authorizationToken).Item1;
        }

        /// <summary>
        /// Unlike the other overloads, this returns the UserIdentity along with the status; it is
        /// null unless a user identity is logged in.
        /// </summary>
        public Tuple<LoginStatus, UserIdentity> LoginZENVAFENWebUser(string serverAddress, string username, string password, bool registerRemoteMessages, string applicationName, string authenticationToken = null)
        {
            var matchesUser = username == NTAccountManager.GetCurrentUser();
            return LoginUser(serverAddress, username, password, registerRemoteMessages, applicationName, matchesUser, authenticationToken);
        }

        /// <summary>
        /// Builds the user login request; null tokens become empty strings, and a null, empty or
        /// whitespace password is not put into the request at all.
        /// </summary>
        private Tuple<LoginStatus, UserIdentity> LoginUser(string serverAddress, string username, string password, bool registerRemoteMessages, string aApplicationName, bool userNameMatchesCurrentUser, string authToken = null, string refreshToken = null)
        {
            var loginRequest = new LoginRequest()
            {
                IsUserLogin = true,
                Username = username,
                SendLoginEvent = true,
                ApplicationName = aApplicationName,
                UserNameMatchesCurrentUser = userNameMatchesCurrentUser,
                AuthBearerToken = authToken ?? string.Empty,
                AuthRefreshToken = refreshToken ?? string.Empty
            };

            if (!string.IsNullOrWhiteSpace(password))
            {
                SecurityUtils.EncryptPassword(loginRequest, password);
            }

            return Login(loginRequest, serverAddress, registerRemoteMessages);
        }

        public LoginStatus LoginCurrentIdentity(string aServerAddress, bool aRegisterRemoteMessages, string aApplicationName)
        {
            // Logs in as the current Windows user with no password; the null tokens select the
            // public seven-argument overload, which compares the name with the current user, so
            // the match flag comes out true.
            return LoginUser(aServerAddress, NTAccountManager.GetCurrentUser(), null, aRegisterRemoteMessages, aApplicationName, null, null);
        }

        public LoginStatus LoginCurrentIdentity(string serverAddress)
        {
            string appName = ConfigurationManager.AppSettings["AppName"];

            if (string.IsNullOrEmpty(appName))
            {
                // Falls back to the entry assembly name. GetEntryAssembly can return null when the
                // code is hosted from unmanaged code, and then this assembly's name is used.
                appName = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Name;
            }

            // This overload always registers for remote messages.
            return LoginCurrentIdentity(serverAddress, true, appName);
        }
        public LoginStatus LoginProcess(string serverAddress)
        {
            return LoginProcess(serverAddress, false, null, null);
        }

        /// <summary>
        /// Process login: the request comes from AuthenticationUtil with the optional client
        /// credentials, and only the status is returned.
        /// </summary>
        public LoginStatus LoginProcess(string serverAddress, bool registerRemoteMessages, string clientId = null, string clientSecret = null)
        {
            var loginRequest = AuthenticationUtil.CreateProcessLoginRequest(clientId, clientSecret);

            return Login(loginRequest, serverAddress, registerRemoteMessages).Item1;
        }

        public LoginStatus LoginProcess(string serverAddress, int retryAttempts, TimeSpan waitBetweenAttempts)
        {
            return LoginProcess(serverAddress, true, retryAttempts, waitBetweenAttempts, null, null);
        }

        /// <summary>
        /// Makes up to retryAttempts + 1 calls, because tryNumber is incremented before the loop
        /// test. With retryAttempts = 2 the calls are numbered 1, 2 and 3, and the loop stops after
        /// the third failure; 0 or less gives exactly one attempt. Each failure logs and then
        /// sleeps for waitBetweenAttempts on the calling thread.
        /// </summary>
        public LoginStatus LoginProcess(string serverAddress, bool registerRemoteMessages, int retryAttempts, TimeSpan waitBetweenAttempts, string clientId = null, string clientSecret = null)
        {
            LoginStatus loginStatus;

            int tryNumber = 0;

            Logger.Log(Level.Info, "LoginProcess - Attempt {0} to {1}", tryNumber, serverAddress);

            do
            {
                loginStatus = LoginProcess(serverAddress, registerRemoteMessages, clientId, clientSecret);
                tryNumber++;

                if (loginStatus != LoginStatus.Success)
                {
                    Logger.Log(Level.Warning, "LoginProcess - Failed with status {0} waiting for {1}", loginStatus, waitBetweenAttempts);
                    Thread.Sleep(waitBetweenAttempts);
                }
                else
                {
                    Logger.Log(Level.Info, "LoginProcess succeeded");
                }
            } while (loginStatus != LoginStatus.Success && tryNumber <= retryAttempts);

            return loginStatus;
        }

        /// <summary>
        /// Passes Int32.MaxValue as the retry count; any int is &lt;= Int32.MaxValue, so only
        /// success ends the loop, and the task completes only after a successful login. The wait
        /// between attempts comes from the LoginRetryWait setting.
        /// </summary>
        public Task<LoginStatus> LoginProcessAsync(string serverAddress, string clientId = null, string clientSecret = null)
        {
            return Task.Factory.StartNew<LoginStatus>(() =>
            {
                return LoginProcess(serverAddress, true, Int32.MaxValue, jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.LoginRetryWait, clientId, clientSecret);
            });
        }

        public void Logout()
        {
            Logout(false);
        }

        /// <summary>
        /// Does nothing when not logged in. Errors from the service are logged, not thrown, and the
        /// local session is cleared in either case.
        /// </summary>
        public void Logout(bool async)
        {
            if (IsLoggedIn)
            {
                Logger.Log(this, Level.Info, "Logging out.");

                var request = new LogoutRequest()
                {
                    Identity = CurrentIdentity,
                    SendLogoutEvent = true
                };

                try
                {
                    if (async)
                    {
                        // The async path takes the current proxy and clears the field, so the
                        // callback owns and disposes this proxy. CloseProxies in the finally block
                        // and any later login then use a fresh proxy.
                        var service = SecurityService;
                        mSecurityService = null;
                        delLogout d = service.Logout;
                        AsyncCallback callcack = (result) =>
                        {
                            // Completes the call, logs any exception, then releases the proxy
                            // and the wait handle.
                            try
                            {
                                d.EndInvoke(result);
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(this, ex);
                            }
                            finally
                            {
                                IDisposable serviceDisposable = service as IDisposable;
                                if (serviceDisposable != null)
                                {
                                    serviceDisposable.Dispose();
                                }
                                result.AsyncWaitHandle.Close();
                            }
                        };
                        // Returns at once; the server call may still be running when the finally
                        // block below clears the state and raises LoggedOut.
                        d.BeginInvoke(request, callcack, null);
                    }
                    else
                    {
                        SecurityService.Logout(request);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                }
                finally
                {
                    // Runs whether or not the server call succeeded, so after Logout the instance
                    // is ready for a new Login.
                    CurrentIdentity = null;
                    mCurrentPrincipal = null;

                    IsLoggedIn = false;
                    IsRegisteredForRemoteMessages = false;
                    IsListening = false;
                    mReceiveAddress = null;
                    mReceiver = null;
                    ServerAddress = null;
                    mServerIpAddress = null;

                    // Raised synchronously on the calling thread, before the proxies are closed,
                    // unlike LoggedIn.
                    OnLoggedOut(this, null);

                    CloseProxies();
                }
            }
        }

        /// <summary>
        /// Created on demand. Login disposes and clears it after each successful login, so each
        /// later login or synchronous logout may create a new proxy.
        /// </summary>
        private ISecurityService SecurityService
        {
            get
            {
                if (mSecurityService == null)
                {
                    mSecurityService = ServiceFactory.Management.CreateSecurityService();
                }

                return mSecurityService;
            }
        }

        /// <summary>
        /// Signature used to call ISecurityService.Logout asynchronously through BeginInvoke and
        /// EndInvoke.
        /// </summary>
        private delegate LogoutResponse delLogout(LogoutRequest request);

        private ISecurityService mSecurityService = null;

        /// <summary>
        /// Created on demand and kept after a successful login; only CloseProxies disposes it.
        /// </summary>
        private IMessagingService MessagingService
        {
            get
            {
                if (mMessagingService == null)
                {
                    mMessagingService = ServiceFactory.Communications.CreateMessagingService();
                }

                return mMessagingService;
            }
        }

        private IMessagingService mMessagingService = null;

        /// <summary>
        /// Receive URI sent as the endpoint's ListeningUri when registering for remote messages;
        /// set by InitializeReceiveAddress.
        /// </summary>
        private Uri mReceiveAddress;

        /// <summary>
        /// Receiver for the web-service transport. It is created on first use after each logout and
        /// re-added to SoapReceivers under each new receive address.
        /// </summary>
        private MessageReceiver mReceiver;

        /// <summary>
        /// Read from app settings on every access; a missing or empty value gives 10, and a
        /// non-numeric one makes int.Parse throw.
        /// </summary>
        private static int MaxRetryAttempts
        {
            get
            {
                int retries = 10;

                if (ConfigurationManager.AppSettings.HasKeys())
                {
                    string retryVal = ConfigurationManager.AppSettings.Get("MaxSocketRetryAttempts");

                    if (!string.IsNullOrEmpty(retryVal))
                    {
                        retries = int.Parse(retryVal);
                    }
                }

                return retries;
            }
        }

        /// <summary>
        /// Lower bound of the random receive port, 5000 by default, read and parsed on each access
        /// in the same way as MaxRetryAttempts.
        /// </summary>
        private static int PortRangeStart
        {
            get
            {
                int portRangeMin = 5000;

                if (ConfigurationManager.AppSettings.HasKeys())
                {
                    string minPortSetting = ConfigurationManager.AppSettings.Get("PortRangeMin");

                    if (!string.IsNullOrEmpty(minPortSetting))
                    {
                        portRangeMin = int.Parse(minPortSetting);
                    }
                }

                return portRangeMin;
            }
        }

        /// <summary>
        /// Passed to Random.Next as its exclusive upper limit, so the default 5999 is never chosen
        /// and the highest port is 5998.
        /// </summary>
        private static int PortRangeEnd
        {
            get
            {
                int portRangeMax = 5999;

                if (ConfigurationManager.AppSettings.HasKeys())
                {
                    string maxPortSetting = ConfigurationManager.AppSettings.Get("PortRangeMax");

                    if (!string.IsNullOrEmpty(maxPortSetting))
                    {
                        portRangeMax = int.Parse(maxPortSetting);
                    }
                }

                return portRangeMax;
            }
        }

        /// <summary>
        /// Raises LoggedIn on a thread-pool task so handlers do not block Login, and hands the task
        /// to TraceErrors instead of letting handler errors reach the caller. The handler is copied
        /// to a local first so an unsubscribe between the check and the call cannot cause a null
        /// reference.
        /// </summary>
        private void OnLoggedIn(object sender, EventArgs args)
        {
            TaskParallelLibraryUtils.TraceErrors(Task.Factory.StartNew(() =>
            {
                EventHandler loggedIn = LoggedIn;
                if (loggedIn != null)
                {
                    loggedIn(sender, args);
                }
            }));
        }

        private void OnLoggedOut(object sender, EventArgs e)
        {
            EventHandler loggedOut = LoggedOut;
            if (loggedOut != null)
            {
                loggedOut(sender, e);
            }
        }

        /// <summary>
        /// Contacts the server only when not already logged in. A repeat login under the same user
        /// name returns Success, and a different name throws. Returns the status together with the
        /// identity as UserIdentity, which is null for a process login or when no identity is held.
        /// </summary>
        private Tuple<LoginStatus, UserIdentity> Login(LoginRequest loginRequest, string serverAddress, bool registerRemoteMessages)
        {
            var loginSucceded = LoginStatus.FailedUnknown;
            LoginResponse response = null;
            Logger.Log(this, Level.Debug, "Logged in status : " + IsLoggedIn);

            if (!IsLoggedIn)
            {
                // SetupAddress runs before the try block, so a null address throws to the caller
                // instead of becoming ServerUnavailable.
                ServerAddress = SetupAddress(serverAddress);
                Logger.Log(this, Level.Debug, "Server Address: " + ServerAddress);
                try
                {
                    var id = loginRequest.IsUserLogin
                        ? ServiceIdentifier.CreateUserServiceIdentifier(loginRequest.Username)
                        : ServiceIdentifier.CreateProcessServiceIdentifier(loginRequest.Username);

                    IsRegisteredForRemoteMessages = registerRemoteMessages;
                    // The receive address must exist before the endpoint is built, because a
                    // registering login sends it as ListeningUri.
                    InitializeReceiveAddress();

                    loginRequest.EndPoint = new jaltaRen.Configuration.EnterpriseServices.Communications.Types.EndPoint(id);
                    if (IsRegisteredForRemoteMessages)
                    {
                        loginRequest.EndPoint.ListeningUri = mReceiveAddress.ToString();
                    }

                    loginRequest.PerformRegisterEndPointOnSecurityService = false;

                    response = SecurityService.Login(loginRequest);
                    // An error in the response is rethrown so that it reaches the catch below and
                    // ends as ServerUnavailable, not as the response's own status.
                    if (response.HasErrors)
                    {
                        throw ESException.FromESException(response.Error);
                    }
                    // A non-success status without errors is returned as it is, and the finally
                    // block then closes the proxies.
                    loginSucceded = response.Status;
                    if (loginSucceded == LoginStatus.Success)
                    {
                        var request = new RegisterServiceRequest()
                        {
                            EndPoint = loginRequest.EndPoint
                        };

                        // If this registration fails after the server accepted the login, the
                        // exception also lands in the catch, so the result is ServerUnavailable
                        // and IsLoggedIn stays false.
                        MessagingService.RegisterService(request).CheckErrorsAndThrow();

                        CurrentIdentity = response.Identity;
                        // Clears the cached principal so that CurrentPrincipal is rebuilt over the
                        // new identity.
                        mCurrentPrincipal = null;
                        ConfigureCurrentIdentity();
                        IsLoggedIn = true;
                        loginSucceded = response.Status;
                        OnLoggedIn(this, null);
                    }
                }
                catch (Exception e)
                {
                    StringBuilder builder = new StringBuilder("Login error!  Reached the following endpoints:");
                    if (response != null)
                    {
                        response.ReachedEndpoints.ForEach(aUri => builder.AppendLine(aUri));
                    }
                    builder.AppendLine("and received this exception: " + e.ToString());

                    Logger.Log(this, Level.Error, builder.ToString());
                    // Every exception, including a rethrown server error, is reported as
                    // ServerUnavailable.
                    loginSucceded = LoginStatus.ServerUnavailable;
                }
                finally
                {
                    // On failure all proxies and receivers are closed. On success only the
                    // security proxy is dropped, and the messaging proxy and the registered
                    // receiver are kept.
                    if (loginSucceded != LoginStatus.Success)
                    {
                        CloseProxies();
                        IsListening = false;
                    }
                    else
                    {
                        IDisposable disposable = mSecurityService as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                            mSecurityService = null;
                        }
                    }
                }
            }
            else if (CurrentIdentity.Name.Equals(loginRequest.Username))
            {
                // The user is already logged in under the same name (exact, case-sensitive match),
                // so the result is Success without contacting the server.
                loginSucceded = LoginStatus.Success;
            }
            else
            {
                // A different user name is refused with an exception thrown outside the try block,
                // so it reaches the caller.
                throw new Exception(string.Format("User {0} must log out before user {1} can be authenticated.", CurrentIdentity.Name, loginRequest.Username));
            }
            return new Tuple<LoginStatus, UserIdentity>(loginSucceded, CurrentIdentity as UserIdentity);
        }

        /// <summary>
        /// Disposes and clears each proxy only if it implements IDisposable, so a non-disposable
        /// injected service is kept. Also removes every SOAP receiver that InitializeReceiveAddress
        /// registered.
        /// </summary>
        private void CloseProxies()
        {
            IDisposable disposable = mMessagingService as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
                mMessagingService = null;
            }

            IDisposable securityDisposable = mSecurityService as IDisposable;
            if (securityDisposable != null)
            {
                securityDisposable.Dispose();
                mSecurityService = null;
            }

            SoapReceivers.Clear();
        }

        private string SetupAddress(string serverAddress)
        {
            string address;

            if (!serverAddress.StartsWith("http"))
            {
                mServerIpAddress = serverAddress;
                StringBuilder builder = new StringBuilder();
                builder.Append("http");

                using (var commonKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, mCommonRegistrySubkey, false))
                {
                    // A missing key or a missing SSL value, which defaults to 0, leaves plain
                    // http.
                    if (commonKey != null
                        && (int)commonKey.GetValue("SSL", 0) == 1)
                    {
                        builder.Append(@"s");
                    }
                }

                builder.Append(@"://");
                builder.Append(serverAddress);

                address = builder.ToString();
            }
            else
            {
                address = serverAddress;
                mServerIpAddress = serverAddress.Substring(serverAddress.IndexOf("//") + 2);
            }

            return address;
        }

        /// <summary>
        /// Chooses the address where this client can be reached, based on the transport. The
        /// web-service transport opens a SOAP listener on a random port, while the WCF transports
        /// only compute a fixed URI from the host name.
        /// </summary>
        private void InitializeReceiveAddress()
        {
            var transport = ProxyHelper.GetCurrentTransport();

            if (transport == ProxyTransport.Webservice)
            {
                if (mReceiver == null)
                {
                    mReceiver = new MessageReceiver();
                    mReceiver.SetPolicy(new CompressionPolicy());
                }
                SoapReceivers.Clear();
            }

            string hostName = Dns.GetHostName();

            if (transport == ProxyTransport.Webservice)
            {
                // MaxRetryAttempts is re-read from configuration on each loop test. A port that
                // throws is logged and retried after 500 ms, which also gives the next Random a
                // different tick seed. If no attempt succeeds, IsListening is not set here.
                for (int i = 0; i < MaxRetryAttempts; i++)
                {
                    int receivePort = getRandomPort();

                    try
                    {
                        mReceiveAddress = new Uri(string.Format("soap.tcp://{0}:{1}/MessageReceiver", hostName, receivePort));
                        SoapReceivers.Add(new EndpointReference(mReceiveAddress), mReceiver);
                        IsListening = true;
                        break;
                    }
                    catch (Exception)
                    {
                        Logger.Log(Level.Warning, "{0} port in use. Trying next", receivePort);
                        Thread.Sleep(500);
                    }
                }
                return;
            }

            // net.tcp with the configured WCF port is the default, replaced by a named-pipe or
            // dual-HTTP URI for those transports.
            mReceiveAddress = new Uri(string.Format("net.tcp://{0}:{1}/MessagingService", hostName, ProxyHelper.GetWCFTcpTransportPort()));
            if (transport == ProxyTransport.WCFNamedPipe)
            {
                mReceiveAddress = new Uri("net.pipe://" + hostName + "/MessagingService");
            }
            else if (transport == ProxyTransport.WCFDualHttp)
            {
                mReceiveAddress = new Uri("http://" + hostName + "/MessagingService");
            }
        }

        /// <summary>
        /// Picks a port in [PortRangeStart, PortRangeEnd), seeded from the low 32 bits of the
        /// current tick count; Next throws if the start is greater than the end.
        /// </summary>
        private static int getRandomPort()
        {
            //Do not need crypto random number generator to create port, so added warning suppression
            int receivePort = new Random((int)DateTime.Now.Ticks).Next(PortRangeStart, PortRangeEnd); //NOSONAR
            return receivePort;
        }

        /// <summary>
        /// Adjusts the identity after login: a port of 0 becomes 5024. The real-time address is
        /// replaced by the host used to log in, with a warning if the identity carried a different
        /// non-empty address.
        /// </summary>
        private void ConfigureCurrentIdentity()
        {
            if (CurrentIdentity != null)
            {
                if (CurrentIdentity.RealTimePort == 0)
                {
                    CurrentIdentity.RealTimePort = 5024;
                }

                if (!(string.IsNullOrEmpty(CurrentIdentity.RealTimeIPAddress)) && (CurrentIdentity.RealTimeIPAddress != ServerIPAddress))
                {
                    Logger.Log(Level.Warning, "The address configured in YourSite {0} is different than the one used to login. {1}", CurrentIdentity.RealTimeIPAddress, ServerIPAddress);
                }
                CurrentIdentity.RealTimeIPAddress = ServerIPAddress;
            }
        }
    }
}
