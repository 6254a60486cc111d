/*
 * Wraps one ClientLicense from the Desaware.MachineLicense35 library, which works on the
 * CCMv5.dlsc file in the server install directory. The wrapper exposes the license state and the
 * install, update and verify actions. Property getters validate lazily: the first read on an
 * instance runs a full validation with server checks, and a flag stops later reads from repeating
 * it. Demo installs go online or offline according to a ping made once, in the static constructor.
 * An offline demo install also records a start date and an install type in the registry, and uses
 * them to report later offline installs as OfflineLicenseDisallowed. Results are converted between
 * the library enum and Types.InstallErrorResults by member name.
 */
using System;
using System.Net.NetworkInformation;
using Desaware.MachineLicense35;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using Microsoft.Win32;

namespace jaltaRen.Configuration.EnterpriseServices.Management
{
    public class DesawareManager
    {
        private readonly ClientLicense mCcmlic;
        /// <summary>
        /// Static, so one ping result is shared by all instances. It is set only when the type is
        /// initialized and is never refreshed afterwards.
        /// </summary>
        private static Boolean mActiveConnection;
        /// <summary>
        /// Set to true in the finally block of ValidateLicense, even when validation throws, so the
        /// getters try lazy validation at most once per instance. The public ValidateLicense() does
        /// not check this flag and runs again on every call.
        /// </summary>
        private Boolean mVerifiedLicense;
        private const String cRESOURCEFILENAME = "CCMv5";

        public DesawareManager()
        {
            mCcmlic = new ClientLicense(cRESOURCEFILENAME);
            mCcmlic.TimerServerSettings = jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.LicensingInternetTimeServerCheckEnabled ? TimeServerOptions.EnableExternalServerCheck : TimeServerOptions.DisableInternetServerCheck;
            // When a deferred install finishes, this handler re-verifies the license locally, with
            // all server checks turned off.
            mCcmlic.DeferredInstallComplete += new ClientLicense.DeferredInstallCompleteEventHandler(mCcmlic_DeferredInstallComplete);
            // Goes through the LicenseFilePath setter, which appends CCMv5.dlsc to the install
            // directory.
            this.LicenseFilePath = jaltaRen.BAL.Settings.Server.InstallDir;
        }

        /// <summary>
        /// Runs once, before the type is first used. Whichever code touches DesawareManager first
        /// therefore waits for the ping to finish or time out.
        /// </summary>
        static DesawareManager()
        {
            checkActiveConnection();
        }

        public Boolean Licensed
        {
            get
            {
                // This is the same guard used in every getter below. The first read validates with
                // server checks; later reads use the state already held by mCcmlic.
                if (!mVerifiedLicense)
                {
                    this.ValidateLicense();
                }

                // A demo or deferred license counts as licensed here. Telling a full license apart
                // takes DemoLicense and DeferredLicense as well.
                return (mCcmlic.DemoVersion || mCcmlic.DeferredLicense || mCcmlic.Licensed);
            }
        }
        
        public Boolean DemoLicense
        {
            get
            {
                if (!mVerifiedLicense)
                {
                    this.ValidateLicense();
                }

                return mCcmlic.DemoVersion;
            }
        }

        public Int32 DemoDaysRemaining
        {
            get
            {
                if (!mVerifiedLicense)
                {
                    this.ValidateLicense();
                }

                return mCcmlic.DemoDaysRemaining;
            }
        }
        
        public DateTime DemoExpires
        {
            get
            {
                if (!mVerifiedLicense)
                {
                    this.ValidateLicense();
                }

                return mCcmlic.ExpirationDate;
            }
        }

        public Boolean DemoExpired
        {
            get
            {
                if (!mVerifiedLicense)
                {
                    this.ValidateLicense();
                }

                // Each getter called here repeats the guard, but by then the flag is set, so no
                // further validation runs. Licensed is already false whenever DemoLicense is false
                // and there is no license of any kind, so this amounts to "no license of any kind,
                // and zero demo days left".
                return (!this.Licensed && !this.DemoLicense && this.DemoDaysRemaining == 0);
            }
        }

        public DateTime InstallationDate
        {
            get
            {
                if (!mVerifiedLicense)
                {
                    this.ValidateLicense();
                }

                return mCcmlic.InstallationDate;
            }
        }
        
        public String InstallationID
        {
            get
            {
                if (!mVerifiedLicense)
                {
                    this.ValidateLicense();
                }

                return mCcmlic.InstallationSerial;
            }
        }

        public Boolean DeferredLicense
        {
            get
            {
                if (!mVerifiedLicense)
                {
                    this.ValidateLicense();
                }

                return mCcmlic.DeferredLicense;
            }
        }

        public String LicenseFilePath
        {
            get
            {
                return mCcmlic.LicenseFilePath;
            }
            set
            {
                // A null value throws at EndsWith. No separator is inserted, so a directory must
                // end with a backslash: "C:\App\" becomes "C:\App\CCMv5.dlsc", while "C:\App"
                // becomes "C:\AppCCMv5.dlsc". A path that already ends in CCMv5.dlsc is kept as it
                // is.
                String lLicFilePath = value;
                
                if (!lLicFilePath.EndsWith(cRESOURCEFILENAME + ".dlsc"))
                {
                    lLicFilePath += cRESOURCEFILENAME + ".dlsc";
                }

                mCcmlic.LicenseFilePath = lLicFilePath;
            }
        }

        public System.Collections.IDictionary ServerMetaData
        {
            get
            {
                if (!mVerifiedLicense)
                {
                    this.ValidateLicense();
                }

                return mCcmlic.ServerMetaData;
            }
        }

        public Int32 SubscriptionExpiration
        {
            get
            {
                if (!mVerifiedLicense)
                {
                    this.ValidateLicense();
                }

                return mCcmlic.SubscriptionExpiration;
            }

            set
            {
                // The value is passed straight to the library; setting it does not trigger
                // validation.
                mCcmlic.SubscriptionExpiration = value;
            }
        }

        public Int32 SubscriptionDaysRemaining
        {
            get
            {
                if (!mVerifiedLicense)
                {
                    this.ValidateLicense();
                }

                return mCcmlic.SubscriptionDaysRemaining;
            }
        }

        public String GetInstallErrorDescription(jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults aInstallError)
        {
            // The conversion matches member names, ignoring case, so the two enums must share
            // names. A name missing from the target enum makes Enum.Parse throw ArgumentException.
            Desaware.MachineLicense35.InstallErrorResults DesawareError = (InstallErrorResults)(Enum.Parse(typeof(InstallErrorResults), aInstallError.ToString(),true));
            return mCcmlic.GetResultDescription(DesawareError);
        }

        public Types.InstallErrorResults InstallLicense(String installCode)
        {
            Logger.Log(Level.Verbose, "InstallLicense called. Requires Active Connection");

            Desaware.MachineLicense35.InstallErrorResults lInstallResult;

            // Always uses online mode, whatever the cached ping result says; only InstallDemo()
            // consults that result.
            lInstallResult = mCcmlic.InstallLicense(installCode, InstallationModes.OnlineMode);            
            String lInstallResultDescription = mCcmlic.GetResultDescription(lInstallResult);
            Logger.Log(Level.Verbose, "InstallLicense results. {0} DSLC path - {1}",lInstallResultDescription, mCcmlic.LicenseFilePath);
            return (Types.InstallErrorResults)(Enum.Parse(typeof(Types.InstallErrorResults), lInstallResult.ToString(), true));
        }

        public Types.InstallErrorResults InstallDemo()
        {
            // Chooses online or offline mode from the ping made when the type was initialized.
            return InstallDemo(mActiveConnection);
        }

        public Types.InstallErrorResults InstallDemo(Boolean requiresActiveConnection)
        {
            Types.InstallErrorResults cInstallResult;
            Desaware.MachineLicense35.InstallErrorResults lInstallResult;

            if (requiresActiveConnection)
            {
                Logger.Log(Level.Verbose, "InstallDemo called. Requires Active Connection");

                lInstallResult = mCcmlic.InstallDemo(InstallationModes.OnlineMode);
                var lInstallResultDescription = mCcmlic.GetResultDescription(lInstallResult);
                Logger.Log(Level.Verbose, "InstallDemo results. " + lInstallResultDescription + " DLSC path - " + mCcmlic.LicenseFilePath);

                cInstallResult = (Types.InstallErrorResults)(Enum.Parse(typeof(Types.InstallErrorResults), lInstallResult.ToString(), true));

                // Only these two connection failures fall back to offline mode. The recursive call
                // with false performs an offline install, and its result replaces the online one.
                // Any other online failure is returned unchanged.
                if (lInstallResult == InstallErrorResults.ActivationHostLookupFailure || lInstallResult == InstallErrorResults.InternetUnavailable)
                {
                    Logger.Log(Level.Error, "InstallDemo Failure there is a problem with the license server. Trying a deferred license");
                    cInstallResult = this.InstallDemo(false);
                }
            }
            else
            {
                Logger.Log(Level.Verbose, "InstallDemo called. NO Active Connection");
                
                // The library's offline install runs first. The registry checks below can only
                // change the result reported to the caller; they cannot undo that install.
                lInstallResult = mCcmlic.InstallDemo(InstallationModes.OfflineMode);
                var lInstallResultDescription = mCcmlic.GetResultDescription(lInstallResult);
                Logger.Log(Level.Verbose, "InstallDemo results. " + lInstallResultDescription + " DLSC path - " + mCcmlic.LicenseFilePath);


                // make registry entries about demo start, the type of install and if there is an install
                String lRegHive = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Internet Explorer\pf";
                RegistryKeyEx.CreateSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, @"SOFTWARE\Microsoft\Internet Explorer\pf");
                // Registry.GetValue returns null, not the supplied default, when the key itself
                // does not exist. The defaults "Empty", 0 and false apply only when the key exists
                // but the value is missing.
                Object lDemoStartDate = Microsoft.Win32.Registry.GetValue(lRegHive, "InstallDate", "Empty");
                Object lDemoType = Microsoft.Win32.Registry.GetValue(lRegHive, "InstallType", 0);
                Object lHasInstall = Microsoft.Win32.Registry.GetValue(lRegHive, "HasInstall", false);
                // On the first offline install, no date is stored yet, so the else branch records
                // type 1. A later call within 30 days of a type 1 record is allowed once more: the
                // date is moved forward and the record becomes type 2 with HasInstall true. After
                // that, or once 30 days have passed, the result is OfflineLicenseDisallowed.
                // Example: day 0 writes type 1; day 10 rewrites the date to day 10 and sets type
                // 2; a third call is refused.
                if (lDemoStartDate.ToString() != "Empty")
                {
                    try
                    {
                        var demoStartDate = Convert.ToDateTime(lDemoStartDate.ToString());
                        // The 30 days count from the stored date, and the type 1 branch moves that
                        // date forward to the second install's day.
                        if (DateTime.Now > demoStartDate.AddDays(30))
                        {
                            lInstallResult = InstallErrorResults.OfflineLicenseDisallowed;
                        }
                        else
                        {
                            if(Convert.ToInt32(lDemoType)==1)
                            {
                                Microsoft.Win32.Registry.SetValue(lRegHive, "InstallDate", DateTime.Now.Date.ToString());
                                Microsoft.Win32.Registry.SetValue(lRegHive, "InstallType", 2);
                                Microsoft.Win32.Registry.SetValue(lRegHive, "HasInstall", true);
                            }
                            else
                            {
                                // Reached for any stored type other than 1. Type 2, or a
                                // HasInstall value of true, gives a refusal. Any other type with
                                // HasInstall false, such as type 0 when InstallType is missing,
                                // leaves the library result unchanged.
                                var hasInstall = Convert.ToBoolean(lHasInstall);
                                if (hasInstall == true || Convert.ToInt32(lDemoType) == 2)
                                {
                                    lInstallResult = InstallErrorResults.OfflineLicenseDisallowed;
                                }
                            }                            
                        }
                    }
                    catch
                    {
                        // Any parse or conversion failure is treated as a refusal. One case is a
                        // date string written under a culture different from the current one.
                        lInstallResult = InstallErrorResults.OfflineLicenseDisallowed;
                    }
                }
                else
                {
                    // The date is written in the current culture's default format, and
                    // Convert.ToDateTime above reads it back under the current culture.
                    Microsoft.Win32.Registry.SetValue(lRegHive, "InstallDate", DateTime.Now.Date.ToString());
                    Microsoft.Win32.Registry.SetValue(lRegHive, "InstallType", 1);
                    Microsoft.Win32.Registry.SetValue(lRegHive, "HasInstall", false);
                }

                // The library result is converted by member name, as elsewhere, so a result with
                // no matching Types member throws here.
                cInstallResult = (Types.InstallErrorResults)(Enum.Parse(typeof(Types.InstallErrorResults), lInstallResult.ToString(), true));
            }
            
            return cInstallResult;
        }

        public Boolean VerifyInstallCode(String installCode)
        {
            return mCcmlic.VerifyInstallationCode(installCode);
        }

        public void ValidateLicense()
        {
            // Runs a full validation with all server checks. Unlike the getters' guard, it runs on
            // every call.
            this.ValidateLicense(false);
        }

        public Types.InstallErrorResults UpdateLicense()
        {
            Desaware.MachineLicense35.InstallErrorResults lUpdateResult;

            lUpdateResult = mCcmlic.UpdateLicense(false);

            return (Types.InstallErrorResults)(Enum.Parse(typeof(Types.InstallErrorResults), lUpdateResult.ToString(),true));
        }

        public DateTime GetActivationServerTime(Int32 aWaitTime)
        {
            return mCcmlic.GetActivationServerTime(aWaitTime);
        }
        #region private methods

        private void ValidateLicense(Boolean LocalValidationOnly)
        {
            var lResult = ValidationStatus.Okay;

            try
            {
                // Local mode turns off every server check and calls VerifyLicense(false); the
                // other branch allows all server checks and passes true.
                if (LocalValidationOnly)
                {
                    mCcmlic.VerificationMode = Desaware.MachineLicense35.VerificationModes.DisableAllServerChecks;
                    lResult = mCcmlic.VerifyLicense(false);
                }
                else
                {
                    mCcmlic.VerificationMode = Desaware.MachineLicense35.VerificationModes.AllowAllServerChecks;
                    lResult = mCcmlic.VerifyLicense(true);
                }

                // LimitedCallCenterFeaturesLicensed is treated like Okay and is not logged. Any
                // other status is logged as an error, but nothing is returned or thrown, so
                // callers learn the outcome only from mCcmlic's properties.
                if (lResult != ValidationStatus.Okay && lResult != ValidationStatus.LimitedCallCenterFeaturesLicensed)
                {
                    Logger.Log(Level.Error, "ValidateLicense Failed {0}", mCcmlic.GetResultDescription(lResult));
                }
            }
            catch (MachineLicenseException mle)
            {
                // ConnectionBusy gets a short log line, and other MachineLicenseException types
                // are logged with the full exception. Exceptions of any other type propagate once
                // the finally block has run.
                if (mle.ExceptionType == MachineLicenseException.MachineLicenseExceptionTypes.ConnectionBusy)
                {
                    Logger.Log(Level.Error, "Background operation in progress");
                }
                else
                {
                    Logger.Log(Level.Error, "Exception occurred during ValidateLicense: {0}", mle);
                }
            }
            finally
            {
                mVerifiedLicense = true;
            }
        }
        
        private static void checkActiveConnection()
        {
            try
            {
                // Any exception from creating or sending the ping, for example when the host name
                // cannot be resolved, is caught below and treated as no connection.
                var lpingSender = new Ping();
                
                // Only a Success status counts as connected; a timeout or an unreachable reply
                // leaves the flag false.
                mActiveConnection = (lpingSender.Send("www.vendor.example").Status == IPStatus.Success);
            }
            catch (Exception eX)
            {
                Logger.Log(Level.Warning, "Could not contact www.vendor.example, {0}", eX);
                mActiveConnection = false;
            }
        }

        #endregion

        #region event callbacks

        private void mCcmlic_DeferredInstallComplete(Object Sender, ClientLicenseEventArgs e)
        {
            // Validates locally only, so this event handler makes no server calls.
            this.ValidateLicense(true);
        }

        #endregion
    }
}
