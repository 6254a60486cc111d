using System;
using System.Text;
using System.Threading;
using System.Net;
using System.ServiceModel;
using System.Diagnostics;
using System.Management;
using System.Security.Principal;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using System.Configuration;
using System.Reflection;
using Microsoft.Win32;

using jaltaRen.EnterpriseServices.Management.Types;
using jaltaRen.EnterpriseServices.Management.Messages;
using jaltaRen.EnterpriseServices.Types;
using jaltaRen.EnterpriseServices.Communications.Types;
using jaltaRen.EnterpriseServices.Communications.Messages;
using jaltaRen.EnterpriseServices.Client.Communications;
using jaltaRen.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Security;
using jaltaRen.EnterpriseServices.SOAP;
using jaltaRen.EnterpriseServices.Management.Configuration;
using jaltaRen.EnterpriseServices.Management.Controllers;
using jaltaRen.EnterpriseServices.Security.SSL;

using Microsoft.Web.Services3.Messaging;
using Microsoft.Web.Services3.Addressing;


namespace jaltaRen.EnterpriseServices.Client
{
    /// <summary>
    /// Process-wide login state, kept as a single instance. It holds one identity, one server and
    /// one return address at a time, and a second login must match the current user.
    /// </summary>
    public class Authentication
    {
		private const string c_HTTP = "http";
		private const string c_SOAPTCPPREFIX = "soap.tcp://";
		/// <summary>
		/// Default number of ports to try for the SOAP receiver. The MaxSocketRetryAttempts app
		/// setting overrides it.
		/// </summary>
		private const int c_DEFAULTMAXRETRYATTEMPTS = 10;
        /// <summary>
        /// Default upper bound of the random receiver port. It is exclusive in Random.Next, so 5999
        /// itself is never chosen.
        /// </summary>
        private const int c_DEFAULTMAXPORTRANGE = 5999;
        private const int c_DEFAULTMINPORTRANGE = 5000;        
        private const string c_VERSION5_COMMON_SUBKEY = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
        private const string c_SSL = "SSL";

        private static readonly object syncObject = new object();

        private Identity                  m_currentIdentity;
        private bool                      m_isLoggedIn;        
        private string                    m_serverAddress;        
        private bool                      m_isRegisteredForRemoteMessages;
        private MessageReceiver           m_receiver;        
        private bool                      m_listening;
        private Uri                       m_receiveAddress;
        private string					  m_serverIPAddress;

        private ExtendedPrincipal m_CurrentPrincipal = null;

        /// <summary>
        /// These proxies are static, so they are shared by the whole process and recreated lazily
        /// after CloseProxies.
        /// </summary>
        private static MessagingService   m_messagingService = null;
        private static SecurityService    m_securityService = null;


        #region Singleton Implementation
        /// <summary>
        /// Marked volatile so that the double-checked lock below never publishes a half-built
        /// instance.
        /// </summary>
        private static volatile Authentication instance;

        private Authentication( ){}

        public static Authentication Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncObject)
                    {
                        if (instance == null)
                        {
                            instance = new Authentication();
                        }                        
                    }
                }
                return instance;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// This event occurs when the login method successfully completes.
        /// </summary>
        public event EventHandler LoggedIn;

        /// <summary>
        /// This events occurrs when the user logsout of the system.        
        /// </summary>
        public event EventHandler LoggedOut;
        #endregion

        #region Public Properties

        /// <summary>
        /// Checks if the machine has been logged in to a cms.
        /// </summary>
        public bool IsLoggedIn
        {
            get { return m_isLoggedIn; }
        }

        /// <summary>
        /// The cms's Address that the user is currently logged into.
        /// Returns null if not logged in.
        /// </summary>
        public string ServerAddress
        {
            get { return m_serverAddress; }
        }

		public string ServerIPAddress
		{
			get 
			{ 
				// Strips slashes left over when the address came from a full URL, for example
				// "host/" becomes "host". The cleaned value is written back.
				if (m_serverIPAddress != null && m_serverIPAddress.Contains("/"))
					m_serverIPAddress = m_serverIPAddress.Replace("/", "");
				return m_serverIPAddress; 
			}
		}

        /// <summary>
        /// Identity of the user that is logged into the system.  
        /// Returns null if not logged in.
        /// </summary>
        public Identity CurrentIdentity
        {
            get { return m_currentIdentity; }
        }

        public ExtendedPrincipal CurrentPrincipal
        {
            get
            {
                // Built lazily from the identity. Logout clears it, so the next login gets a fresh
                // principal.
                return m_CurrentPrincipal ?? (m_CurrentPrincipal = new ExtendedPrincipal(m_currentIdentity));
            }
        }

        /// <summary>
        /// Returns true when they user has chosen to register for remote messages and
        /// we have successfully started listening for them.
        /// </summary>
        public bool IsRegisteredForRemoteMessages
        {
            get { return m_isRegisteredForRemoteMessages; }
        }

        /// <summary>
        /// Returns true if we are listening for response messages from the server.
        /// </summary>
        public bool IsListening
        {
            get { return m_listening; }
        }

        /// <summary>
        /// This method checks to see if the current user level is an Administrator.  
        /// </summary>
        /// <returns>Boolean value, true if the user is an Administrator, false if the user is not.</returns>
        public bool IsAdministrator
        {
            // Checks the local Windows account, not the server login.
            get
            {
                // Find the current windows identity and see whether it is an admin
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());                
                bool isUserIdentity = principal.IsInRole(WindowsBuiltInRole.Administrator);
                return isUserIdentity;
            }
        }

        /// <summary>
        /// Returns true if the current identity is a UserIdentity
        /// </summary>        
        public bool IsUserIdentity
        {
            get
            {
                return m_currentIdentity != null && m_currentIdentity is UserIdentity;
            }
        }

        /// <summary>
        /// Return true if the current identity is a ProcessIdentity
        /// </summary>        
        public bool IsProcessIdentity
        {
            get
            {
                return m_currentIdentity != null && m_currentIdentity is ProcessIdentity;
            }
        }

        #endregion

        #region Login/Logout Methods

        /// <summary>
		/// Login by user name and password.
		/// </summary>
		/// <param name="serverAddress">The ip address or name of a CMS</param>
		/// <param name="username">The username in plain text</param>
		/// <param name="password">The password, passed as hashed value (SPServiceHashter.HashPassword)</param>
		/// <returns></returns>        
        public LoginStatus LoginUser(string serverAddress, string username, string password)
        {
            return LoginUser(serverAddress, username, password, false);
        }

        /// <summary>
        /// Login by user name and password.        
        /// </summary>
        /// <param name="serverAddress">The ip address or name of a CMS</param>
        /// <param name="username">The username in plain text</param>
        /// <param name="password">The password, passed as hashed value (SPServiceHashter.HashPassword)</param>
        /// <param name="registerRemoteMessages">Specifies if this object should listen with a WebService
        /// for incomming messages.</param>
        /// <returns></returns>        
        public LoginStatus LoginUser(string serverAddress, string username, string password, bool registerRemoteMessages)
        {
            return LoginUser(serverAddress, username, password, registerRemoteMessages, null);
        }

        /// <summary>
        /// Login by user name and password.
        /// </summary>
        /// <param name="serverAddress">The ip address or name of a CMS</param>
        /// <param name="username">The username in plain text</param>
        /// <param name="password">The password, passed as hashed value (SPServiceHashter.HashPassword)</param>
        /// <param name="registerRemoteMessages">Specifies if this object should listen with a WebService
        /// for incomming messages.</param>
        /// <param name="aApplicationName">OPTIONAL: The name of the application (suite) used to log into the server.  This is sent as part of the login event.  No validation is perfomed on this field.</param>        
        /// <returns></returns>        
        public LoginStatus LoginUser(string serverAddress, string username, string password, bool registerRemoteMessages, string aApplicationName)
        {            
            var loginRequest = new LoginRequest { IsUserLogin = true, Username = username, PasswordHash = password, SendLoginEvent = true, ApplicationName = aApplicationName };
            return Login(loginRequest, serverAddress, registerRemoteMessages);
        }

        public LoginStatus LoginIdentity(string aServerAddress, bool aRegisterRemoteMessages, string aApplicationName)
        {
            // Logs in with the SID of the Windows user instead of a name and password.
            var loginRequest = new LoginRequest { IsUserLogin = true, IsIdentityLogin = true, Username = SidTranslator.GetSidForCurrentUser(),                                                   SendLoginEvent = true, ApplicationName = aApplicationName };
            return Login(loginRequest, aServerAddress, aRegisterRemoteMessages);
        }

		/// <summary>
		/// Login by process, no username or password required.
		/// </summary>
		/// <param name="serverAddress">The ip address or name of a CMS</param>
		/// <returns></returns>
        public LoginStatus LoginProcess(string serverAddress)
        {
            return LoginProcess(serverAddress, false);
        }

		/// <summary>
		/// Login by process, no username or password required with optional registration of remotes.
		/// </summary>
		/// <param name="serverAddress">The ip address or name of a CMS</param>
		/// <param name="registerRemoteMessages">Specifies if this object should listen with a WebService
		/// for incomming messages.</param>        
		/// <returns></returns>
        public LoginStatus LoginProcess(string serverAddress, bool registerRemoteMessages)
        {            
            // Process logins use the process name as the user name. The server checks the fixed
            // password text as given.
            var loginRequest = new LoginRequest { Username = getCurrentProcessName(), PasswordHash = "PublicKeyTokenHash", IsUserLogin = false};
            return Login(loginRequest, serverAddress, registerRemoteMessages);
        }

        public LoginStatus LoginProcess(string serverAddress, int retryAttempts, TimeSpan waitBetweenAttempts)
        {
            return LoginProcess(serverAddress, true, retryAttempts, waitBetweenAttempts);
        }

        /// <summary>
        /// Because attempts is counted before the test, retryAttempts = 3 allows up to 4 calls. It
        /// sleeps after each failure, including the last one.
        /// </summary>
        public LoginStatus LoginProcess(string serverAddress, bool registerRemoteMessages, int retryAttempts, TimeSpan waitBetweenAttempts)
        {
			LoginStatus retVal;

			int attempts = 0;
			Logger.Log(Level.Everything, "LoginProcess Attempt {0} @{1}", attempts, serverAddress);
			do
			{
				retVal = LoginProcess(serverAddress, registerRemoteMessages);

				attempts++;
				if (retVal != LoginStatus.Success)
				{					
					Logger.Log(Level.Exception, "LoginProcess failed with status {0} waiting for {1}", retVal, waitBetweenAttempts);
					Thread.Sleep((int)waitBetweenAttempts.TotalMilliseconds);
				}
				else
					Logger.Log(Level.Everything, "LoginProcess = Success");

			} while ( ( retVal != LoginStatus.Success )  && ( attempts <= retryAttempts ) );

			return retVal;
        }

        public void Logout()
        {
            Logout(false);
        }

        /// <summary>
        /// In async mode the result and any server error are discarded. Local state is cleared at
        /// once either way.
        /// </summary>
        public void Logout(bool async)
        {
            if (m_isLoggedIn)
            {
                LogoutRequest request = new LogoutRequest();
                request.Identity = m_currentIdentity;

                LogoutResponse response;

                request.SendLogoutEvent = true;

                try
                {
                    if (async)
                    {
                        // The proxy is taken out of the shared field so that CloseProxies below
                        // leaves it open until the call completes.
                        var service = SecurityService;
                        m_securityService = null;

                        // Closes the wait handle so that each fire-and-forget BeginInvoke does not
                        // leak it, then releases the proxy.
                        AsyncCallback callback = delegate(IAsyncResult result)
                                                     {
                                                         result.AsyncWaitHandle.Close();
                                                         service.Dispose();
                                                     };

                        LogoutDel function = service.Logout;
                        function.BeginInvoke(request, callback, null);
                    }
                    else
                    {
                        response = SecurityService.Logout(request);
                    }
                }
                catch (Exception)
                {
                }
                finally
                {                    
                    m_currentIdentity = null;
                    m_CurrentPrincipal = null;
                    m_isLoggedIn = false;
                    m_isRegisteredForRemoteMessages = false;
                    m_listening = false;
                    m_receiveAddress = null;
                    m_receiver = null;
                    m_serverAddress = null;
					m_serverIPAddress = null;

                    OnLoggedOut(this, null);

                    // Runs after the event, so handlers of LoggedOut can still reach the proxies.
                    CloseProxies();
                }          
            }
        }

        protected virtual void OnLoggedIn(object sender, EventArgs e)
        {
            if (LoggedIn != null)
            {
                LoggedIn(sender, e);
            }
        }

        protected virtual void OnLoggedOut(object sender, EventArgs e)
        {
            if (LoggedOut != null)
            {
                LoggedOut(sender, e);
            }
        }
        #endregion
        #region Private Properties

        private static SecurityService SecurityService
        {
            get
            {
                return m_securityService ?? ( m_securityService = ServiceFactory.Management.CreateSecurityService() );
            }
        }

        private static MessagingService MessagingService
        {
            get
            {
                return m_messagingService ?? ( m_messagingService = ServiceFactory.Communications.CreateMessagingService() );
            }
        }

        private static int MaxRetryAttempts
        {
            get
            {
                int maxRetryAttempts = c_DEFAULTMAXRETRYATTEMPTS;
                // With no keys in appSettings the default is kept. A non-numeric value throws
                // FormatException through int.Parse.
                if (ConfigurationManager.AppSettings.HasKeys())
                {
                    string maxRetryAttemptsSetting = ConfigurationManager.AppSettings.Get("MaxSocketRetryAttempts");
                    if (!string.IsNullOrEmpty(maxRetryAttemptsSetting))
                        maxRetryAttempts = int.Parse(maxRetryAttemptsSetting);
                }

                return maxRetryAttempts;
            }
        }

        private static int PortRangeStart
        {
            get
            {
                int portRangeStart = c_DEFAULTMINPORTRANGE;
                if (ConfigurationManager.AppSettings.HasKeys())
                {
                    // Same parsing rules as MaxSocketRetryAttempts. Min must stay below Max, or
                    // Random.Next throws.
                    string portRangeStartSetting = ConfigurationManager.AppSettings.Get("PortRangeMin");
                    if (!string.IsNullOrEmpty(portRangeStartSetting))
                        portRangeStart = int.Parse(portRangeStartSetting);
                }

                return portRangeStart;
            }
        }

        private static int PortRangeEnd
        {
            get
            {
                int portRangeEnd = c_DEFAULTMAXPORTRANGE;
                if (ConfigurationManager.AppSettings.HasKeys())
                {
                    string portRangeEndSetting = ConfigurationManager.AppSettings.Get("PortRangeMax");
                    if (!string.IsNullOrEmpty(portRangeEndSetting))
                        portRangeEnd = int.Parse(portRangeEndSetting);
                }

                return portRangeEnd;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A low level method that handles parts of the login that are shared between
        /// user login and process login.  No parameters are validated.
        /// </summary>
		private LoginStatus Login(LoginRequest aLoginRequest, string aServerAddress, bool aRegisterRemoteMessages)
        {
            // This value survives only if something throws before a status is read.
            LoginStatus retVal = LoginStatus.FailedUnknown;
			LoginResponse response = null;

            if (!m_isLoggedIn)
            {                
                // Sets the member variable m_serverAddress;
                m_serverAddress = SetupAddress(aServerAddress); 

				try
				{
					//
					// Retrieve the file version to send as part of AddUser
					//
					try
					{
                        // The version is optional. Failure is logged and the login continues
                        // without it.
                        aLoginRequest.Version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
					}
					catch (Exception e)
					{
                        Logger.Log(this, Level.Error, "Authentication - Login - It is safe to ignore this error.  There was an error trying to retrieve version information on login request: {0}", e);
					}

					ServiceIdentifier serviceIdentifier = ServiceIdentifier.CreateUserServiceIdentifier(aLoginRequest.Username);
					if (!aLoginRequest.IsUserLogin)
					{
						serviceIdentifier = ServiceIdentifier.CreateProcessServiceIdentifier(aLoginRequest.Username);
					}

					// Registers the endpoint as listening or not listening
					m_isRegisteredForRemoteMessages = aRegisterRemoteMessages;

					// Sets the member variable m_receiveAddress
					InitializeReceiveAddress();
                    				
					aLoginRequest.EndPoint = new EndPoint(serviceIdentifier);
					if (m_isRegisteredForRemoteMessages)
					{
						// For the Webservice transport, if every port attempt failed,
						// m_receiveAddress still holds the last tried port and m_listening stays
						// false.
						aLoginRequest.EndPoint.ListeningUri = m_receiveAddress.ToString();
					}

					// Disabling the registration of the endpoint within the security service as we no longer need this information
					aLoginRequest.PerformRegisterEndPointOnSecurityService = false;

					// Login
					response = SecurityService.Login(aLoginRequest);
					if (response.HasErrors)
					{
						// Server errors become exceptions and are reported as ServerUnavailable in
						// the catch below.
						throw ESException.FromESException(response.Error);
					}

					retVal = response.Status;

					if (retVal == LoginStatus.Success)
					{
						RegisterServiceRequest regRequest = new RegisterServiceRequest();
						regRequest.EndPoint = aLoginRequest.EndPoint;
						// Registration failure throws into the catch, so the login is reported as
						// ServerUnavailable and m_isLoggedIn stays false.
						RegisterServiceResponse regResponse = MessagingService.RegisterService(regRequest);
						regResponse.CheckErrorsAndThrow();

						m_currentIdentity = response.Identity;
						m_CurrentPrincipal = null;

						// Must follow the identity assignment, because it fills in realtime
						// defaults on that object.
						configureCurrentIdentity();

						// Login was successful...
						m_isLoggedIn = true;
						retVal = response.Status;						

						OnLoggedIn(this, null);
					}
				}
				catch (Exception e)
				{
				    var sb = new StringBuilder("Login error!  Reached the following endpoints:");
                    // Logs the endpoints the server reported, if a response arrived before the
                    // failure.
                    response?.ReachedEndpoints.ForEach(aUri => sb.AppendLine(aUri));
					sb.AppendLine("and received this exception: " + e);
                    Logger.Log(this, Level.Error, sb.ToString());
					retVal = LoginStatus.ServerUnavailable;
				}
				finally
				{
					// On failure every proxy and receiver is closed. On success only the security
					// proxy is released, and messaging stays open for later use.
					if ( retVal != LoginStatus.Success)
					{
						CloseProxies();
						m_listening = false;
					}
                    else if (m_securityService != null)
                    {
                        m_securityService.Dispose();
                        m_securityService = null;
                    }
				}
            }
			else
			{
                //
                // Check Identity
                //
				if (m_currentIdentity.Name.Equals(aLoginRequest.Username))
				{
					// We are already logged in as the expected user
					retVal = LoginStatus.Success;
				}
				else
				{					
					throw new Exception(string.Format("User {0} must log out before user {1} can be authenticated.", m_currentIdentity.Name, aLoginRequest.Username));
				}
			}

            return retVal;
        }
        /// <summary>
        /// Closes and disposes of all communications channels with server
        /// </summary>
        private static void CloseProxies()
        {
            if (m_messagingService != null)
            {
                m_messagingService.Dispose();
                m_messagingService = null;
            }

            if (m_securityService != null)
            {
                m_securityService.Dispose();
                m_securityService = null;
            }

			// Also stops any SOAP listener started by InitializeReceiveAddress.
			SoapReceivers.Clear();
        }

        /// <summary>
        /// Returns a url path from the specified address.  
        /// </summary>
        /// <param name="serverAddress"></param>
        /// <returns></returns>
        private string SetupAddress(string serverAddress)
        {
            string directory;

            // This is in the case that only the ip/hostname is given
            if (!serverAddress.StartsWith(c_HTTP))
            {
			    m_serverIPAddress = serverAddress;
                StringBuilder serverAddressBuilder = new StringBuilder();
                serverAddressBuilder.Append(c_HTTP);

                using (var registrySubKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, c_VERSION5_COMMON_SUBKEY, false))
                {
                    if ((registrySubKey != null) && (int)registrySubKey.GetValue(c_SSL, 0) == 1)
                        serverAddressBuilder.Append("s");
                }

                serverAddressBuilder.Append("://");
                serverAddressBuilder.Append(serverAddress);

                directory = serverAddressBuilder.ToString();                
            }
            else
            {
                directory = serverAddress;
				m_serverIPAddress = serverAddress.Substring(serverAddress.IndexOf("//") + 2);                
            }

            return directory;
        }


        /*
         * Info from Microsoft:
         * If the executable name is more than 14 characters, then the process name will be the
         * first 14 characters of the name.  With this in mind we first try to get the process name
         * straight from the process, but on failure switch to calling get entry assembly name.
         * A blog post advises: "Try to avoid using the Process object to get the name for your current process
         * in v1.1 (and in any earlier version for that matter) if the your assembly image name is longer than
         * 14 characters, because that object only queries the NT style image name, where real image name is
         * truncated on 14th character and all that follows ignored."
         */
        private static string getCurrentProcessName()
        {
            string processName = string.Empty;

            try
            {
                processName = Process.GetCurrentProcess().ProcessName;
            }
            catch( Exception ) {}
            
            if (string.IsNullOrEmpty(processName))
            {
                try
                {
                    processName = Assembly.GetEntryAssembly().GetName().Name;
                }
                catch (Exception ) { }
            }

            // Process login always sends a non-empty user name.
            if (string.IsNullOrEmpty(processName))
            {
                processName = "UNKNOWN";
            }

            return processName;
        }

        /// <summary>
        /// Computes, and stores in a m_receiveAddress a Uri where
        /// we can recieve messages from outside of the firewall.
        /// 
        /// For the web service transport up to MaxRetryAttempts random ports on the
        /// local machine are tried to listen for updates.
        /// </summary>
        private void InitializeReceiveAddress()
        {            
            var transport = ProxyHelper.GetCurrentTransport();

            if (transport == ProxyTransport.Webservice)
            {
                if (m_receiver == null)
                {
                    m_receiver = new MessageReceiver();
                    m_receiver.SetPolicy(new WSCompression.CompressionPolicy());
                }

                // Removes earlier receivers so that a new port can be registered cleanly.
                SoapReceivers.Clear();
            }

            string hostname = System.Net.Dns.GetHostName();

            if (transport == ProxyTransport.Webservice)
            {
                // Each try picks a random port. A failed Add is treated as a busy port, with a 500
                // ms pause before the next try.
                for (int i = 0; i < MaxRetryAttempts; i++)
                {
                    int port = getRandomPort();

                    try
                    {
                        m_receiveAddress = new System.Uri(c_SOAPTCPPREFIX + hostname +
                            ":" + port + "/MessageReceiver");
                        EndpointReference er =
                            new EndpointReference(m_receiveAddress);

                        SoapReceivers.Add(er, m_receiver);
                        m_listening = true;

                        break;
                    }
                    catch (Exception)
                    {
                        // The port is in use.  We want to try to open the connection
                        // more than once so we do not do anything here.                    
                        Logger.Log(Level.Exception, "{0} port in use. Trying next", port);
                        Thread.Sleep(500);
                        continue;
                    }
                }
            }
            else
            {
                // The TCP address is the default. Named-pipe and dual-HTTP transports replace it,
                // and those paths do not set m_listening.
                m_receiveAddress = new Uri(
                    string.Format("net.tcp://{0}:{1}/MessagingService",
                        hostname,
                        ProxyHelper.GetWCFTcpTransportPort())
                    );

                if (transport == ProxyTransport.WCFNamedPipe)
                {
                    m_receiveAddress = new Uri("net.pipe://" + hostname + "/MessagingService");
                }
                else if (transport == ProxyTransport.WCFDualHttp)
                {
                    m_receiveAddress = new Uri("http://" + hostname + "/MessagingService");
                }
            }
        }

        private static int getRandomPort()
        {
            // The generator is seeded from the clock on each call. Calls within the same tick give
            // the same port, which the 500 ms pause between retries avoids.
            Random random = new Random((int)DateTime.Now.Ticks);
            int port = random.Next(PortRangeStart, PortRangeEnd);
            return port;
        }

        private void configureCurrentIdentity()
        {
            if (m_currentIdentity != null)
            {
                // A zero port is treated as unset and replaced with the fixed default.
                if (m_currentIdentity.RealTimePort == 0)
                    m_currentIdentity.RealTimePort = 5024;

                if (!string.IsNullOrEmpty(m_currentIdentity.RealTimeIPAddress))
                {
                    if (m_currentIdentity.RealTimeIPAddress != this.ServerIPAddress)
                        Logger.Log(Level.Exception, "The address configured in YourSite {0} is different than the one used to login. {1}",
                            m_currentIdentity.RealTimeIPAddress, this.ServerIPAddress);
                }

                // The login address always overrides the configured realtime address. A mismatch
                // is only logged.
                m_currentIdentity.RealTimeIPAddress = this.ServerIPAddress;
            }
        }
        #endregion

        #region Nested Delegates
        private delegate LogoutResponse LogoutDel(LogoutRequest request);
        #endregion
    }        
}
