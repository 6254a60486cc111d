/*
 * Uninstalls older products by product code. Codes come from productcode task parameters when any
 * parameters exist, and otherwise from one of two built-in lists picked by deployment type. Each
 * code whose 32-bit uninstall registry key is present is removed by running msiexec through the
 * injected command-line task. Errors from each removal are collected without stopping the loop.
 */
using Microsoft.Win32;
using DraleLio.Installer.Core.Data;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Installation;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.DraleLioSetup;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace DraleLio.Installer.Core.Actions
{
    public class RemoveDeprecatedDeploymentTask : BaseActionTask
    {
        /// <summary>
        /// This list is used only for Enterprise deployments that have no parameters.
        /// </summary>
        public static readonly List<string> cOldEnterpriseServers = new List<string>() {
            "{97BD4215-35EA-44BB-ACA6-622E28D44749}",
            "{E98205F9-1921-443B-9506-81FD3D35CD62}",
            "{44D16467-955A-4A6E-81D3-5FDAF549E0F7}",
            "{297ABAF0-816A-4586-8F86-57EDCF4D010F}"};
        
        /// <summary>
        /// This list is used only for Client deployments that have no parameters. It is not
        /// readonly, and it is assigned to productCodes as the same list instance.
        /// </summary>
        public static List<string> cOldClientComponentPacks = new List<string>() { "{B524D032-57A7-472B-80EB-90C427497DCE}" };
        private readonly IRegistryManager mRegistryManager;
        private readonly IBaseActionTask mCommandLineTask;

        public RemoveDeprecatedDeploymentTask( IRegistryManager aRegistryManager, IBaseActionTask aCommandLineTask )
        {
            mRegistryManager = aRegistryManager;
            mCommandLineTask = aCommandLineTask;
        }

        public RemoveDeprecatedDeploymentTask() : this(new RegistryManager(), new CommandLineTask())
        {
        }

        override public void Process()
        {
            ClearErrorDetail();
            Logger.Log(Level.Debug, "Started removing deprecated deployments");

            // This returns before the try, so ConfigureErrorDetail is not called during uninstall.
            if (GlobalData.ConfigurationData.UninstallMode)
                return;

            try
            {
                var lastScriptRun = string.Empty;
                var productCodes = new List<string>();

                // If Parameters holds entries but none has the key productcode, the list is empty
                // and nothing is removed. The built-in lists are used only when there are no
                // parameters at all.
                if (!Parameters.IsNullOrEmpty())
                {
                    productCodes = Parameters.Where(param => param.Key.Equals("productcode", StringComparison.CurrentCultureIgnoreCase))
                                .Select(param => param.Value).ToList();
                }
                else
                {
                    // Deployment types other than Client and Enterprise leave productCodes empty.
                    switch (GlobalData.ConfigurationData.DeploymentType)
                    {
                        case DeploymentType.Client:
                            productCodes = cOldClientComponentPacks;
                            break;

                        case DeploymentType.Enterprise:
                            productCodes = cOldEnterpriseServers;
                            // LastScriptRun is read once, before any uninstall, so it can be
                            // written back after each removal below.
                            lastScriptRun = SettingsServerWrapper.LastScriptRun;
                            break;
                    }
                }

                foreach (var productCode in productCodes)
                {
                    // Presence is judged by the uninstall key in the 32-bit registry view, built
                    // from UninstallRegLocation with the code inserted.
                    if (mRegistryManager.SubKeyExists32Bit(RegistryHive.LocalMachine, string.Format(ApplicationInstalledChecker.UninstallRegLocation, productCode)))
                    {
                        Logger.Log(Level.Debug, "Found deprecated deployment with product code {0}", productCode);

                        // The same command-line task is reused, with Parameters replaced on each
                        // pass. For a code X, the arguments become "/q /x X", run from the system
                        // folder.
                        mCommandLineTask.Parameters = new List<jaltaRen.Configuration.TaskManagement.TaskParameter>()
                        { 
                            new jaltaRen.Configuration.TaskManagement.TaskParameter("filename", "msiexec.exe"),
                            new jaltaRen.Configuration.TaskManagement.TaskParameter("arguments", string.Format("/q /x {0}",productCode)),
                            new jaltaRen.Configuration.TaskManagement.TaskParameter("workingdirectory", Environment.GetFolderPath( Environment.SpecialFolder.System )),
                            new jaltaRen.Configuration.TaskManagement.TaskParameter("waitforexit", "True"),
                            new jaltaRen.Configuration.TaskManagement.TaskParameter("timeout", "-1")
                        };
                        mCommandLineTask.Process();
                        if (mCommandLineTask.HasErrors)
                        {
                            // A failed uninstall adds its message, and the loop moves on to the
                            // next code.
                            mErrors.AppendLine(mCommandLineTask.ErrorDetail.Message);
                        }
                        if (!string.IsNullOrEmpty(lastScriptRun))
                        {
                            // This puts back the value read before the loop. It is skipped when
                            // that value was empty, which is always the case for Client
                            // deployments and for parameter-supplied codes.
                            SettingsServerWrapper.LastScriptRun = lastScriptRun;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to remove deprecated deployments: {0}", ex);
                mErrors.AppendLine("A problem was encountered while attempting to remove deprecated deployments. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail(ErrorSeverity.Warning, null);
            }

            Logger.Log( Level.Debug, "Finished removing deprecated deployments" );
        }
    }
}
