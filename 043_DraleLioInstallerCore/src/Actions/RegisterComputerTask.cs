/*
 * Creates or updates this machine's computer record on the enterprise. Outside uninstall mode,
 * Process applies the CSLA remote access settings and logs in. On success it configures the client
 * context, looks up the record by computer name, fills in the IPv4 address and, for a
 * master-database deployment, the app type, and then saves the record. A failed login or a missing
 * IPv4 address throws. The catch logs the exception and adds a Retry message, and the errors are
 * then reported with Warning severity.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities.BusinessObjects;
using DraleLio.Installer.Core.Utilities.Network;
using DraleLio.Installer.Core.Utilities.Security;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Utilities.SystemConfiguration;
using jaltaRen.Framework.Common.DraleLioSetup;

namespace DraleLio.Installer.Core.Actions
{
    ///<summary>
    /// Runs the tasks to connect to the Enterprise and validate that this computer doesn't already exists and
    ///  attempts to add it.
    ///</summary>
    public class RegisterComputerTask : BaseActionTask
    {
        private readonly IAuthenticationUtility mAuthenticationUtility;
        private readonly IClientContextUtility mClientContextUtility;
        private readonly IDnsWrapper mDnsWrapper;
        private readonly IComputerCollectionWrapper mComputerCollectionWrapper;
        private readonly IConfigurationManagerWrapper mConfigurationManager;

        /// <summary>
        /// All five collaborators are injected; the parameterless constructor builds the default
        /// implementations.
        /// </summary>
        public RegisterComputerTask(IAuthenticationUtility authenticationUtility, IClientContextUtility clientContextUtility, IDnsWrapper dnsWrapper, IComputerCollectionWrapper computerCollectionWrapper, IConfigurationManagerWrapper configurationManagerWrapper)
        {
            mAuthenticationUtility = authenticationUtility;
            mClientContextUtility = clientContextUtility;
            mDnsWrapper = dnsWrapper;
            mComputerCollectionWrapper = computerCollectionWrapper;
            mConfigurationManager = configurationManagerWrapper;
        }

        public RegisterComputerTask() : this(new AuthenticationUtility(), new ClientContextUtility(), new DnsWrapper(), new ComputerCollectionWrapper(), new ConfigurationManagerWrapper())
        {
        }

        #region Overrides of BaseActionTask

        /// <summary>
        /// Process the tasks functionality.
        /// </summary>
        public override void Process()
        {
            ClearErrorDetail();
            try
            {
                // Returning inside the try still runs the finally block, which calls
                // ConfigureErrorDetail.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.Info, "Skipping registering this computer with the enterprise since this is an uninstall.");
                    return;   
                }

                // Set CSLA Remote Access Settings to match previous install execution
                SetCslaRemoteAccessSettings(mConfigurationManager);
                // Any status other than Success goes to the else branch, which throws with the
                // status in the message, so the catch reports it like any other failure.
                var loginStatus = mAuthenticationUtility.LoginProcess(SettingsCommonWrapper.EnterpriseIPAddress);
                Logger.Log(Level.Info, "Registering computer with the Enterprise Server");
                if (loginStatus == LoginStatus.Success)
                {
                    mClientContextUtility.Configure(SettingsCommonWrapper.EnterpriseIPAddress);
                    //check to se if a computer record exists
                    var computer = mComputerCollectionWrapper.GetComputer(SettingsCommonWrapper.ComputerName);
                    var ipAddress = GetLocalIPAddress();
                    // GetLocalIPAddress returns an empty string when the host has no IPv4 address.
                    if (string.IsNullOrEmpty(ipAddress))
                    {
                        throw new Exception("Unable to retrieve IP address of this machine.");
                    }
                    var appType = GetComputerType();
                    if (computer != null)
                    {
                        // An existing record gets only a new IPAddress and, if one applies, an app
                        // type; its Name, FullName and MitaiBindingIP are left as they are.
                        computer.IPAddress = ipAddress;
                        if (appType.HasValue)
                            computer.AppTypeValue = appType.Value;
                    }
                    else
                    {
                        // A new record uses the computer name as both Name and FullName, and the
                        // same IPv4 address for IPAddress and MitaiBindingIP.
                        computer = mComputerCollectionWrapper.NewComputer();
                        computer.Name = SettingsCommonWrapper.ComputerName;
                        computer.IPAddress = ipAddress;
                        computer.FullName = SettingsCommonWrapper.ComputerName;
                        computer.MitaiBindingIP = ipAddress;
                        if (appType.HasValue)
                            computer.AppTypeValue = appType.Value;
                    }
                    // One Save covers both the update and the create paths.
                    computer.Save();
                }
                else
                {
                    throw new Exception(string.Format("Could not connect to enterprise: {0}", loginStatus));
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, exception);
                mErrors.AppendLine("There was an error while attempting to register your computer. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                // Registration failures are reported as warnings, not errors.
                ConfigureErrorDetail(ErrorSeverity.Warning);
            }
        }

        #endregion

        /// <summary>
        /// MasterDatabase deployments map to SecondaryServer. Every other deployment type gives
        /// null, and callers then leave AppTypeValue unchanged.
        /// </summary>
        private static AppType? GetComputerType()
        {
            if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.MasterDatabase)
                return AppType.SecondaryServer;
            return null;
        }

        private string GetLocalIPAddress()
        {
            string host = mDnsWrapper.GetHostName();
            IPHostEntry hostEntry = mDnsWrapper.GetHostEntry(host);
            var address = string.Empty;
            foreach (var ipaddr in hostEntry.AddressList.Where(ipaddr => ipaddr.AddressFamily == AddressFamily.InterNetwork))
            {
                address = ipaddr.ToString();
            }
            return address;
        }
    }
}
