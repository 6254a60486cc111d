/*
 * Checks, as an installer step, that the Enterprise Server's hostname resolves through DNS. It
 * skips on uninstall, logs in to the Enterprise address, configures the client context for it,
 * looks up the Enterprise Server computer and resolves that computer's name. Failures become error
 * text rather than escaping, and the reported severity is Warning unless the IVR services feature
 * is selected, when it is Error. The five dependencies are injected; the parameterless constructor
 * supplies the default implementations.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities.BusinessObjects;
using DraleLio.Installer.Core.Utilities.Network;
using DraleLio.Installer.Core.Utilities.Security;
using DraleLio.Installer.Core.Utilities.SystemConfiguration;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.BAL.Settings;
using jaltaRen.ZENVAFEN;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Actions
{
    public class CheckResolveEnterpriseHostnameTask : BaseActionTask
    {
        #region Private Data Members

        private readonly IAuthenticationUtility mAuthenticationUtility;
        private readonly IClientContextUtility mClientContextUtility;
        private readonly IDnsWrapper mDnsWrapper;
        private readonly IComputerCollectionWrapper mComputerCollectionWrapper;
        private readonly IConfigurationManagerWrapper mConfigurationManagerWrapper;

        #endregion

        #region Constructors

        public CheckResolveEnterpriseHostnameTask(
            IAuthenticationUtility authenticationUtility,
            IClientContextUtility clientContextUtility,
            IDnsWrapper dnsWrapper,
            IComputerCollectionWrapper computerCollectionWrapper,
            IConfigurationManagerWrapper configurationManagerWrapper)
        {
            mAuthenticationUtility = authenticationUtility;
            mClientContextUtility = clientContextUtility;
            mDnsWrapper = dnsWrapper;
            mComputerCollectionWrapper = computerCollectionWrapper;
            mConfigurationManagerWrapper = configurationManagerWrapper;
        }

        public CheckResolveEnterpriseHostnameTask()
            : this(new AuthenticationUtility(),
                   new ClientContextUtility(),
                   new DnsWrapper(),
                   new ComputerCollectionWrapper(),
                   new ConfigurationManagerWrapper()) { }

        #endregion

        public override void Process()
        {
            ClearErrorDetail();
            // Starts at Warning and is raised to Error only when the IVR services feature is
            // selected; the finally block reads it, so a failure after that point is still
            // reported as Error.
            var errorSeverity = ErrorSeverity.Warning;
            try
            {
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.Info,
                        "Skipping resolving Enterprise Server hostname, since this is an uninstall.");
                    // The return still passes through finally, which configures the detail with no
                    // error text.
                    return;
                }

                var lEnableFeatureData = GlobalData.ConfigurationData.GetDataForType<EnableFeatureData>();

                // Missing feature data throws into the outer catch, which reports at Warning
                // because the feature selection was never examined.
                if (lEnableFeatureData == null || lEnableFeatureData.SelectorData == null)
                {
                    throw new Exception("Couldn't fetch any feature selection data!");
                }

                if (lEnableFeatureData.SelectorData.ItemDetails.Any(
                    item => item.Identifier == DraleLioFeature.IVRServices && item.Selected)
                )
                {
                    errorSeverity = ErrorSeverity.Error;
                }

                // Called before the login attempt; an exception from it lands in the outer catch
                // with the generic message.
                SetCslaRemoteAccessSettings(mConfigurationManagerWrapper);

                LoginStatus lLoginStatus = mAuthenticationUtility.LoginProcess(SettingsCommonWrapper.EnterpriseIPAddress);
                Logger.Log(Level.Info, "Trying to resolve Enterprise Server hostname.");
                
                if (lLoginStatus == LoginStatus.Success)
                {
                    // The client context is configured only after a successful login, and before
                    // the computer lookup that follows.
                    mClientContextUtility.Configure(SettingsCommonWrapper.EnterpriseIPAddress);
                    var enterpriseServerComputerWrapper = mComputerCollectionWrapper.GetEnterpriseServerComputer();
                    // A null result throws, so the user gets the generic message rather than the
                    // DNS one.
                    if (enterpriseServerComputerWrapper == null)
                    {
                        throw new Exception("Could not find enterprise server computer.");
                    }
                    try
                    {
                        // The returned host entry is discarded; only whether the lookup throws
                        // matters.
                        mDnsWrapper.GetHostEntry(enterpriseServerComputerWrapper.Name);
                        Logger.Log(Level.Info, "Enterprise Server hostname was resolved successfully.");
                    }
                    catch (SocketException e)
                    {
                        // Only a SocketException is handled here, giving a DNS-specific message;
                        // any other exception from the lookup falls through to the outer catch and
                        // its generic message.
                        Logger.Log(Level.Error,
                            "DNS resolve of the Enterprise Server hostname failed. Hostname: {0} Exception: {1}",
                            enterpriseServerComputerWrapper.Name, e);
                        mErrors.AppendLine(
                            "Installer wasn't been able to resolve Enterprise Server hostname. This may cause issues with IVR services.");
                    }                    
                }
                else
                {
                    // Any status other than Success becomes an exception whose text, including the
                    // status, is logged; the user sees only the generic message.
                    throw new Exception(string.Format("Could not connect to enterprise: {0}", lLoginStatus));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex);
                mErrors.AppendLine("There was an error while attempting to resolve Enterprise Server hostname. Please check logs for more details.");
            }
            finally
            {
                ConfigureErrorDetail(errorSeverity);
            }
        }
    }
}
