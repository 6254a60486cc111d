/*
 * Sets IIS authentication for a named web application during installation, doing nothing in
 * uninstall mode. Process reads the application name from the task parameters, then passes it to
 * the web utility with a flag that is true only when the stored service credentials use Windows
 * authentication. Any exception is logged and not rethrown, and ConfigureErrorDetail runs
 * afterwards in every case.
 */
using System;
using jaltaRen.Common;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities.Web;

namespace DraleLio.Installer.Core.Actions.IISTasks
{
    public class SetAuthenticationOnIISApplicationTask : BaseActionTask
    {
        /// <summary>
        /// Set only by Initialize; stays null if no "name" parameter is present, and that null is
        /// passed on.
        /// </summary>
        private string mApplicationName;
        private readonly IWebUtility mWebUtility;

        public SetAuthenticationOnIISApplicationTask(IWebUtility webUtility)
        {
            this.mWebUtility = webUtility;
        }

        public SetAuthenticationOnIISApplicationTask() : this(new WebUtility())
        {
        }

        public override void Process()
        {
            try
            {
                if (!GlobalData.ConfigurationData.UninstallMode)
                {
                    // Must run before the call below so that mApplicationName holds the parameter
                    // value.
                    this.Initialize();
                    mWebUtility.SetZENVAFENWebAuthentication(mApplicationName, IsWindowsAuth());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error occurred while setting IIS authentication on {0}. Exception: {1}", this.mApplicationName, ex);
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }

        private void Initialize()
        {
            if (Parameters != null)
            {
                Parameters.ForEach(param =>
                {
                    // The key match ignores case, so "Name" or "NAME" also match; if several keys
                    // match, the last one wins.
                    if (param.Key.ToLower() == "name")
                    {
                        this.mApplicationName = param.Value;
                    }
                });
            }
        }

        public bool IsWindowsAuth()
        {
            ServiceCredsData creds = GlobalData.ConfigurationData.GetDataForType<ServiceCredsData>();

            // Missing credential data is treated as non-Windows authentication, so the flag is
            // false.
            if (null == creds)
            {
                Logger.Log(Level.Warning, "Couldn't fetch service credential data.  This warning can be disregarded if you are upgrading from a pre-7.0 version of our software suite.");
                return false;
            }

            return creds.AuthType == AuthenticationType.Windows;
        }
    }
}
