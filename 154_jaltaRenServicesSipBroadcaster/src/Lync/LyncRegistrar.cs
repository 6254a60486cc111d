/*
 * Registers this host as a Lync server application through a ServerApplication object and watches
 * the application's configuration for changes. The constructor derives an instance name from the
 * local FQDN, builds the manifest and names the application. It then fetches the configuration and
 * subscribes OnApplicationChanged. Register runs the registration and reports the outcome from the
 * Registered flag. Unregister and Close only drop the change subscription and log.
 */
using System;

using Microsoft.Rtc.Sip;
using jaltaRen.Services.SipBroadcaster.Listener;
using jaltaRen.UC.PowerShellWrapper.Lync;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.SipBroadcaster.Lync
{
    internal class LyncRegistrar : IRegistrar
    {
      
        private const string ServiceName = "Elderix-";
        private readonly ApplicationConfigHelper mConfigHelper = new ApplicationConfigHelper();
        private readonly ServerApplication mPowerShellRegister;

        public LyncRegistrar()
        {
            
            var serverFqdn = ServiceUtility.GetLocalFqdn();
         
            // Only the first label of the FQDN is kept: "app01.corp.local" gives "app01". That
            // label names the manifest and is appended to the application name after the
            // ServiceName prefix.
            var serviceInstance = serverFqdn.Split('.')[0];
            Manifest = new FileManifest(serviceInstance);
            mPowerShellRegister = new ServerApplication(serverFqdn);
            mPowerShellRegister.Name = mPowerShellRegister.Name + ServiceName + serviceInstance;
            mPowerShellRegister.Uri = Manifest.OCSAppURI;
            mConfigHelper.GetApplicationConfiguration(Manifest.OCSAppName);
            this.mConfigHelper.RegisterChangeNotification(Manifest.OCSAppName, this.OnApplicationChanged);

        }
        public FileManifest Manifest { get; set; }

        public bool IsRegistered()
        {
            var registered = false;

            if (mPowerShellRegister.Registered)
                registered = true;

            return registered;
        }
        public bool Register()
        {
            // Success is read back from the Registered flag after this call. The configuration is
            // fetched again after subscribing.
            mPowerShellRegister.Register();
            this.mConfigHelper.RegisterChangeNotification(Manifest.OCSAppName, this.OnApplicationChanged);
            mConfigHelper.GetApplicationConfiguration(Manifest.OCSAppName);


            if (!mPowerShellRegister.Registered)
            {
                Logger.Log(Level.Info, $"LyncRegistrar: Application [{Manifest.OCSAppURI}] failed to register.");
                return false;
            }
            else
            {
                Logger.Log(Level.Verbose, $"LyncRegistrar: Application [{Manifest.OCSAppURI}] successfully registered.");
            }
            return true;
        }
        public bool Unregister()
        {
            Logger.Log(Level.Verbose, $"Deregistered ChangeNotification.");
            // Only the change subscription is removed here, and the result is always true.
            this.mConfigHelper.DeRegisterChangeNotification(Manifest.OCSAppURI);
            return true;
        }

        public void Close()
        {
            Logger.Log(Level.Verbose, $"Deregistered ChangeNotification.");
            this.mConfigHelper.DeRegisterChangeNotification(Manifest.OCSAppURI);
        }

        /// <summary>
        /// Only logs whether this was the initial notification and changes no state.
        /// </summary>
        private void OnApplicationChanged(object sender, ApplicationConfigChangedEventArgs ace)
        {
            Logger.Log(Level.Verbose, $"LyncApplication Changed: InitialNotification: [{ace.InitialNotification.ToString()}].");
        }
    }
}
