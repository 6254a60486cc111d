using System;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Exceptions;
using DraleLio.Installer.Core.Utilities.SystemCheck;
using DraleLio.Installer.Core.Utilities.Web;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.TaskManagement;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions.IISTasks
{
    /// <summary>
    /// Creates or updates an IIS application pool from task parameters and, when requirements fail,
    /// reconfigures it for removal on rollback.
    /// </summary>
    public class ConfigureIISApplicationPoolTask : BaseActionTask
    {
        private readonly IWebUtility mWebUtility;
        private readonly ILicenseUtility mLicenseUtility;
        private readonly IOperatingSystemUtility mOperatingSystemUtility;

        private string mAppPoolName;
        private string mIdentityType;
        private string mSqlWinAuthIdentityType;
        private bool mAutoStart;
        private string mPipelineMode;
        private int? mPeriodicRestartTime;
        private bool mForceUninstall;
        private string mStartMode;
        private string mAssociatedFeatureName;
        private bool mEnable32BitAppOnWin64;

        public ConfigureIISApplicationPoolTask(IWebUtility webUtility, IOperatingSystemUtility operatingSystemUtility, ILicenseUtility licenseUtility)
        {
            mWebUtility = webUtility;
            mOperatingSystemUtility = operatingSystemUtility;
            mLicenseUtility = licenseUtility;
        }

        public ConfigureIISApplicationPoolTask()
            : this(new WebUtility(), new OperatingSystemUtility(), new LicenseUtility())
        {
        }

        public override void Process()
        {
            ClearErrorDetail();
            try
            {
                Initialize();
                CheckRequirementsAndThrow(mOperatingSystemUtility, mLicenseUtility);
                // Must run after Initialize so a configured SQL Windows-auth identity can override
                // the identitytype parameter.
                SetIdentityTypeBasedOnSqlAuthenticationMode();
                //If the associated feature was named but the feature was not selected the 'ForceUninstall' flag is set
                //and during the uninstall process the app pool will be removed
                if (!string.IsNullOrEmpty(mAssociatedFeatureName) &&
                    !GlobalData.ConfigurationData.IsFeatureSelected(mAssociatedFeatureName))
                {
                    mForceUninstall = true;
                }
                // 1740 is used when no periodicrestart parameter is given; the same default
                // applies in the rollback path.
                if (mPeriodicRestartTime != null)
                {
                    mWebUtility.ConfigureAppPools(mAppPoolName,
                        Utility.ConvertToEnum<Microsoft.Web.Administration.ProcessModelIdentityType>(mIdentityType, true),
                        Utility.ConvertToEnum<Microsoft.Web.Administration.ManagedPipelineMode>(mPipelineMode, true),
                        mAutoStart,
                        (int)mPeriodicRestartTime,
                        mForceUninstall,
                        mStartMode, mEnable32BitAppOnWin64);
                }
                else
                {
                    mWebUtility.ConfigureAppPools(mAppPoolName,
                        Utility.ConvertToEnum<Microsoft.Web.Administration.ProcessModelIdentityType>(mIdentityType, true),
                        Utility.ConvertToEnum<Microsoft.Web.Administration.ManagedPipelineMode>(mPipelineMode, true),
                        mAutoStart,
                        1740,
                        mForceUninstall,
                        mStartMode, mEnable32BitAppOnWin64);
                }
                // Pause after configuring before the next IIS task runs.
                mWebUtility.Sleep();
            }
            catch (RequirementsWereNotMetException reqEx)
            {
                //If the files were placed onto the system before the requirements were discovered to fail it is necessary to set
                //the mForceUninstall flag so the rollback will remove this app pool
                mForceUninstall = true;
                // Runs with mForceUninstall set, so this call marks the pool for removal instead
                // of keeping it.
                mWebUtility.ConfigureAppPools(mAppPoolName,
                        Utility.ConvertToEnum<Microsoft.Web.Administration.ProcessModelIdentityType>(mIdentityType, true),
                        Utility.ConvertToEnum<Microsoft.Web.Administration.ManagedPipelineMode>(mPipelineMode, true),
                        mAutoStart,
                        mPeriodicRestartTime ?? 1740,
                        mForceUninstall,
                        mStartMode, mEnable32BitAppOnWin64);

                // Mobility Agent app pool is also shared by Email Agent.
                // Therefore when a Email Agent is installed on a server already having MA, the above ConfigureAppPools call will remove the Mobility Agent app pool
                // But the Mobility Agent keys will not be removed and MA website will crash since the required CloudLink keys will not be accessible by the app pool
                // Therefore during this rollback we need to remove those keys.
                if (mAppPoolName.Equals("CloudlinkProxy"))
                {
                    using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                        @"SOFTWARE\WOW6432Node\jaltaRen Software Inc\ZENVAFEN\Enterprise", true))
                    {
                        // Each value is deleted only if present, since DeleteValue throws for a
                        // missing value; a missing key yields null and nothing is deleted.
                        if (registryKey?.GetValue("CloudlinkClientId") != null)
                        {
                            registryKey.DeleteValue("CloudlinkClientId");
                        }

                        if (registryKey?.GetValue("CloudlinkClientSecret") != null)
                        {
                            registryKey.DeleteValue("CloudlinkClientSecret");
                        }
                    }
                }

                // The requirements failure is only logged, not added to mErrors, so it does not
                // surface as a task error.
                Utility.LogRequirementsWereNotMetException(reqEx);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught during {0} IIS Application Pool configuration. Exception -- {1}",mAppPoolName, ex);
                mErrors.AppendLine(string.Format("Error occurred while configuring IIS Application Pool: {0}. Please click Retry, and if the problem persists check the log for more details.", mAppPoolName));
            }finally{
                ConfigureErrorDetail();
            }
        }
        /// <summary>
        /// When the Sql authentication mode for the selected sql server instance is windows 
        /// authentication mode the identity type can switch to a more specific identity, i.e. local service
        /// so we aren't granting indintiy access to users that arent required to have it
        /// 
        /// Authentication mode meaning [SrteServerProperty("LoginMode")]
        /// </summary>
        private void SetIdentityTypeBasedOnSqlAuthenticationMode()
        {
            // Without a sqlwinauthidentitytype parameter the identitytype parameter always stands.
            if (!string.IsNullOrEmpty(mSqlWinAuthIdentityType))
            {
                var sqlInfo = GlobalData.ConfigurationData.GetDataForType<SqlInfoData>();

                if (sqlInfo != null && sqlInfo.Authentication == SqlAuthenticationMode.WindowsAuthentication)
                {
                    mIdentityType = mSqlWinAuthIdentityType;
                }
            }
        }

        /// <summary>
        /// Keys match ignoring case; autostart and forceuninstall are set by presence alone,
        /// regardless of value.
        /// </summary>
        private void Initialize()
        {
            if (Parameters != null)
            {
                Parameters.ForEach(param =>
                {
                    switch (param.Key.ToLower())
                    {
                        case "apppoolname":
                            mAppPoolName = param.Value;
                            break;

                        case "identitytype":
                            mIdentityType = param.Value;
                            break;

                        case "autostart":
                            mAutoStart = true;
                            break;

                        case "pipelinemode":
                            mPipelineMode = param.Value;
                            break;

                        case "startmode":
                            mStartMode = param.Value;
                            break;

                        case "periodicrestart":
                            // A non-numeric value throws here and is reported as a configuration
                            // error.
                            mPeriodicRestartTime = Convert.ToInt32(param.Value);
                            break;

                        case "forceuninstall":
                            mForceUninstall = true;
                            break;

                        case "associatedfeature":
                            mAssociatedFeatureName = param.Value;
                            break;
                        
                        case "sqlwinauthidentitytype":
                            mSqlWinAuthIdentityType = param.Value;
                            break;

                        case "enable32bitapponwin64":
                            // Accepts only "true"/"false" in any case; other text throws.
                            mEnable32BitAppOnWin64 = Convert.ToBoolean(param.Value);
                            break;
                    }
                });
            }
        }
    }
}
