using System;
using System.Configuration;
using System.IO;
using System.Reflection;

using System.Runtime.InteropServices;

using jaltaRen.Common.WaveLib;
using jaltaRen.Configuration.BusinessObjects.Login;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Reflection;

namespace LorraVia
{
    public delegate void LoginStatusDelegate(bool isLoggedIn, int reasonCode, string strReason);

    [Guid("A16E78B0-8A06-4DD1-966B-3EEC3C1C74CE")]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(_SingleSignOnExtensionEvents))]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("SingleSignOnExtension.SingleSignOnExtension")]
    public class SingleSignOnExtension : _SingleSignOnExtension
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SingleSignOnExtension() : base()
	    {
            jaltaRen.Framework.Common.Reflection.TypeUtil.ConfigureConfigurationSettingsHandler();
            //Make sure CSLA can find Wave library.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);

            // Force CSLA client to log in using windows authentication.
            ConfigurationManager.AppSettings["CslaAuthentication"] = "Windows";
            // Specify remote proxy if necessary
            ConfigurationManager.AppSettings["CslaDataPortalProxy"] = "jaltaRen.Configuration.BusinessObjects.ZENVAFENProxy, jaltaRen.Configuration.BusinessObjects";
            //Disable edit level tracking
            ConfigurationManager.AppSettings["CslaAutoCloneOnUpdate"] = "False";
            //Use .NET Remoting as the transport
            ProxyHelper.SetProxyTransport(ProxyTransport.Remoting);
            //Set up logging in User log folder.
            Logger.Detailed.SetupStandardLogging(Logger.Detailed.LoggingDirectory, "MccOutlookPlugin.log");

            Logger.Detailed.LoggingLevel = Level.Normal;


            //Create login/logout helper.
            mBackgroundLogin = new BackgroundLogin();
            //Load persisted settings.
            mSettings = PersistedLoginSettings.Load();
            //Register for login completed event.
            mBackgroundLogin.LoginCompleted += BackgroundLogin_LoginCompleted;
	    }
        
        #region _SingleSignOnExtension Members

        public event LoginStatusDelegate LoginCompleteEvent;
        
        /// <summary>
        /// Returns a value indicating if credentials are persisted.
        /// </summary>
        /// <returns>True if credentials are remembered</returns>
        public bool isRememberCredentials()
        {
            return mSettings != null && mSettings.RememberCredentials;
        }

        /// <summary>
        /// When called, automatically run single sign on if the credentials are available in settings.
        /// </summary>
        public void Login()
        {
            if (isRememberCredentials())
            {
                LoggerUtil.LogComment(cMethodName, "Trying to Automatically Login using Single Sign On...");
                RunAsync();
            }
        }

        /// <summary>
        /// Returns a value indicating if the domainuserlogin is true
        /// </summary>
        /// <returns>True if login is windows login</returns>
        public bool isSingleSignOn()
        {
            bool lResults = false;

            try
            {
                lResults = CreateLoginHelper().IsUsingIdentityLogin();

                Logger.Log(this, Level.Normal, "Logging in using {0} authentication", (lResults ? "windows" : "ZENVAFEN"));
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return lResults;
        }

        /// <summary>
        /// Attempt to login using the provided credentials.
        /// </summary>
        /// <param name="user">user name</param>
        /// <param name="pass">password</param>
        public void LoginAuth(string user, string pass)
        {
            mSettings.UserName = user;
            mSettings.Password = pass;
            //If logging in manually, always persist the user's name and password.
            RememberCredentials(true);
            LoggerUtil.LogComment(cMethodName, "Trying to manually Login to Single Sign On...");
            RunAsync();
        }

        /// <summary>
        /// Returns the name of the logged in user.
        /// </summary>
        /// <returns></returns>
        public string GetUserName()
        {
            if (Authentication.Instance.IsLoggedIn) {
                return Authentication.Instance.CurrentIdentity.Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the employee ID of the logged in user.
        /// </summary>
        /// <returns></returns>
        public string GetEmployeeID()
        {
            if (Authentication.Instance.IsLoggedIn) {
                return ((jaltaRen.Configuration.EnterpriseServices.Management.Types.UserIdentity)Authentication.Instance.CurrentIdentity).EmployeeID.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the persisted password.
        /// </summary>
        /// <returns></returns>
        public string GetPassword()
        {
            return mSettings.Password;
        }

        /// <summary>
        /// Logout user.
        /// </summary>
        public void Logout()
        {
            if (Authentication.Instance.IsLoggedIn)
            {
                RememberCredentials(false);
                Authentication.Instance.Logout();
            }
        }

        /// <summary>
        /// Set whether or not to persist credentials to disk.
        /// </summary>
        /// <param name="isRemember"></param>
        public void RememberCredentials(bool isRemember)
        {
            mSettings.RememberCredentials = isRemember;
            mSettings.Save(true);
        }

        #endregion

        #region Event Handlers


        /// <summary>
        /// Fired when background login completes.
        /// </summary>
        /// <param name="aHelper"></param>
        private void BackgroundLogin_LoginCompleted(LoginHelper aHelper)
        {
            
            try
            {
                int lCode;
                bool lLoggedIn = aHelper.LoginStatus == jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.Success;

                if (lLoggedIn)
                {
                    RememberCredentials(true);
                    lCode = 1;
                    LoggerUtil.LogComment(cMethodName, "BackgroundLogin LoginCompleted - Login Success");
                }
                else
                {
                    if (aHelper.LoginStatus == jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.AccessDenied)
                    {
                        lCode = 2;
                        LoggerUtil.LogComment(cMethodName, "BackgroundLogin LoginCompleted - AccessDenied");
                    }
                    else if (aHelper.LoginStatus == jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.InvalidCredentials)
                    {
                        lCode = 2;
                        LoggerUtil.LogComment(cMethodName, "BackgroundLogin LoginCompleted - InvalidCredentials");
                    }
                    else
                    {
                        lCode = 3;
                        LoggerUtil.LogComment(cMethodName, "BackgroundLogin LoginCompleted - " + aHelper.LoginStatus);
                    }

                    Authentication.Instance.Logout();
                }

                //fire event
                if (LoginCompleteEvent != null)
                {
                    LoginCompleteEvent(lLoggedIn, lCode, aHelper.Error != null ? aHelper.Error.ToString() : aHelper.LoginStatus.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Loads the requested assembly from this assembly's folder if it exists there.
        /// </summary>
        /// <param name="aSender"></param>
        /// <param name="aArgs"></param>
        /// <returns></returns>
        private Assembly CurrentDomain_AssemblyResolve(object aSender, ResolveEventArgs aArgs)
        {
            string lName = aArgs.Name.ToLowerInvariant();
            if (lName.Contains("jaltaren") || lName.Contains("csla"))
            {
                string lValue = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Replace("file:\\", string.Empty), aArgs.Name.Substring(0, aArgs.Name.IndexOf(','))) + ".dll";
                if (File.Exists(lValue))
                {
                    Logger.Log(this, Level.Normal, "Forcing assembly load of {0}", lValue);
                    return Assembly.LoadFrom(lValue);
                }
                else if (!lValue.Contains(".resources.dll") && !lValue.Contains(".XmlSerializers.dll"))
                {
                    Logger.Log(this, Level.Normal, "Unable to find assembly to load {0}", lValue);
                }
            }
            return null;
        }

        /// <summary>
        /// Asynchronously invoke the background login object, if it has been created.
        /// </summary>
        private void RunAsync()
        {
            try
            {
                if (mBackgroundLogin != null)
                {
                    mBackgroundLogin.RunAsync(CreateLoginHelper());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Create the LoginHelper object used to automatically log in to Wave.
        /// </summary>
        /// <returns></returns>
        private LoginHelper CreateLoginHelper()
        {
            LoginHelper lHelper;

            //Ensure project settings exist by "touching" a property on them.
            try
            {
                jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.SQLDateTimeFormatString.ToString();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            lHelper = new LoginHelper(null);
            lHelper.Settings = mSettings;

            return lHelper;
        }

        #endregion

        #region Private Fields and Constants

        private const string cMethodName = "SingleSignOn";

        private readonly BackgroundLogin mBackgroundLogin;

        private readonly PersistedLoginSettings mSettings;

        #endregion

    }
}
