/*
 * Creates or removes one IIS virtual directory as an installer step, driven by key/value task
 * parameters. Process clears earlier errors, loads parameters through Initialize, checks OS and
 * license requirements, decides whether the directory must be force-uninstalled, and passes
 * everything to the web utility's ConfigureVirtualDirectory before pausing with Sleep. If
 * requirements fail, the same call is repeated with the force-uninstall flag on, and
 * ConfigureErrorDetail runs last on every path.
 */
using System;
using System.Diagnostics;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Exceptions;
using DraleLio.Installer.Core.Utilities.SystemCheck;
using DraleLio.Installer.Core.Utilities.Web;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.TaskManagement;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions.IISTasks
{
    public class ConfigureIISVirtualDirectoryTask : BaseActionTask
    {
        private readonly IWebUtility mWebUtility;
        private readonly IOperatingSystemUtility mOperatingSystemUtility;
        private readonly ILicenseUtility mLicenseUtility;

        private string mVirtualDirectoryName;
        private string mAppPoolName;
        /// <summary>
        /// Nullable, so it stays null when no "preloadenabled" parameter is given, and that null is
        /// passed unchanged to ConfigureVirtualDirectory.
        /// </summary>
        private bool? mPreloadEnabled;
        private bool mForceUninstall;
        private string mAssociatedFeatureName;
        private string mCustomVirtualDirectoryPath;

        public ConfigureIISVirtualDirectoryTask(IWebUtility webUtility, IOperatingSystemUtility operatingSystemUtility, ILicenseUtility licenseUtility)
        {
            mWebUtility = webUtility;
            mOperatingSystemUtility = operatingSystemUtility;
            mLicenseUtility = licenseUtility;
        }

        /// <summary>
        /// Builds the concrete web, OS and license utilities; the other constructor accepts
        /// substitutes for them.
        /// </summary>
        public ConfigureIISVirtualDirectoryTask()
            : this(new WebUtility(), new OperatingSystemUtility(), new LicenseUtility())
        {
        }

        public override void Process()
        {
            ClearErrorDetail();
            try
            {
                Initialize();
                // Throws RequirementsWereNotMetException when the OS or license check fails, so
                // control skips the normal configure call and goes to the rollback branch below.
                CheckRequirementsAndThrow(mOperatingSystemUtility, mLicenseUtility);
                //If the associated feature was named but the feature was not selected the 'ForceUninstall' flag is set
                //and during the uninstall process the app pool will be removed
                if (!string.IsNullOrEmpty(mAssociatedFeatureName) && 
                   !GlobalData.ConfigurationData.IsFeatureSelected(mAssociatedFeatureName))
                {
                    mForceUninstall = true;
                }
                mWebUtility.ConfigureVirtualDirectory(mVirtualDirectoryName, mAppPoolName, mPreloadEnabled, mForceUninstall, mCustomVirtualDirectoryPath);
                mWebUtility.Sleep();
            }
            catch (RequirementsWereNotMetException reqEx)
            {
                // Forced to true even if no parameter or feature rule set it, so the repeated call
                // runs in its uninstall form.
                mForceUninstall = true;
                mWebUtility.ConfigureVirtualDirectory(mVirtualDirectoryName, mAppPoolName, mPreloadEnabled, mForceUninstall, mCustomVirtualDirectoryPath);
                Utility.LogRequirementsWereNotMetException(reqEx);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught in ConfigureIISTask: " + ex);
                mErrors.AppendLine(ex.Message);
                mErrors.AppendLine("Please click Retry, and if the problem persists check the log for more details.");
            }finally{
                ConfigureErrorDetail();
            }
        }

        /// <summary>
        /// Fields are only assigned, never cleared, so a second Process on the same instance keeps
        /// earlier values, and mForceUninstall stays true once set.
        /// </summary>
        private void Initialize()
        {
            if (Parameters != null)
            {
                Parameters.ForEach(param =>
                {
                    // Keys are lower-cased first, so "PreloadEnabled" and "preloadenabled" match
                    // alike; unknown keys are ignored, and a repeated key keeps its last value.
                    switch (param.Key.ToLower())
                    {
                        case "virtualdirectoryname":
                            mVirtualDirectoryName = param.Value;
                            break;

                        case "apppoolname":
                            mAppPoolName = param.Value;
                            break;

                        // Presence alone turns preload on; the value is not read, so "false" also
                        // yields true. The same holds for "forceuninstall" below.
                        case "preloadenabled":
                            mPreloadEnabled = true;
                            break;

                        case "forceuninstall":
                            mForceUninstall = true;
                            break;

                        case "associatedfeature":
                            mAssociatedFeatureName = param.Value;
                            break;
                        
                        case "customvirtualdirectorypath":
                            mCustomVirtualDirectoryPath = param.Value;
                            break;
                        
                    }
                });
            }
        }
    }
}
