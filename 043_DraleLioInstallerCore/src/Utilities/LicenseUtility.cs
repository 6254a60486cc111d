using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using ICSharpCode.SharpZipLib.Zip;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Properties;
using jaltaRen.BAL;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.DraleLioSetup;
using Desaware.MachineLicense35;
using jaltaRen.Framework.Common;
using InstallErrorResults = Desaware.MachineLicense35.InstallErrorResults;

namespace DraleLio.Installer.Core.Utilities
{
    /// <summary>
    /// Reads, validates, backs up, restores and packages the CCMv5.dlsc file in the install
    /// directory. License data is held in static caches shared by every instance.
    /// </summary>
    public class LicenseUtility : ILicenseUtility
    {
        #region Member Fields
        /// <summary>
        /// This object holds all information we have been/will ever be able to retrieve about the license for the currently installed ZENVAFEN Enterprise
        /// </summary>
        private static LicenseInformation mLicenseInformation;

        /// <summary>
        /// Represents the ZENVAFEN v5 DLSC file name
        /// </summary>
        public const string cZenvafenV5DlscName = "CCMv5.dlsc";

        /// <summary>
        /// Represents the zipped ZENVAFEN v5 file (Licensing.zip)
        /// </summary>
        private const string cZippedZenvafenV5File = "Licensing.zip";

        /// <summary>
        /// Represents the .bak extension
        /// </summary>
        private const string cBak = ".bak";

        /// <summary>
        /// Represents the maximum number of license backups to have (10)
        /// </summary>
        private const int cMaxNumberOfLicenseBackups = 10;

        /// <summary>
        /// This is our local cache of what the ClientLicense is
        /// </summary>
        private static ClientLicense mClientLicense;
        #endregion

        #region Properties
        /// <summary>
        /// HUGELY IMPORTANT NOTE: Changing ApplicationName or InstallDirKey from their default values WILL cause a serious error within the Desaware dll.
        /// They are to remain at their default values of: ApplicationName = "CCMv5"; InstallDirKeyName = @"Software\jaltaRen Software\[ApplicationName]\InstallDir"
        /// </summary>
        public static ClientLicense ClientLicense
        {
            // Created on first use and then kept. The file path is fixed from Common.InstallDir at
            // that moment, so a later change to InstallDir or to the file is not seen until
            // ResetClientLicense is called.
            get { return mClientLicense ?? (mClientLicense = new ClientLicense("CCMv5") { LicenseFilePath = Path.Combine(Common.InstallDir, cZenvafenV5DlscName) }); }
        }

        /// <summary>
        /// Call this function if the unconnected license file has changed on disk, after it has already been loaded.
        /// </summary>
        public static void ResetClientLicense()
        {
            // The next ClientLicense access builds a new object that reads the file again.
            mClientLicense = null;
        }

        /// <summary>
        /// Returns the license info contained in the local DraleLio license info.
        /// CAUTION: This SHOULD NOT be used after the connection with the database. After the connection with the database is established, use the WCF License Services for now-updated uncached values.
        /// </summary>
        public static LicenseInformation LicenseInformation
        {
            get
            {
                if (mLicenseInformation != null)
                    return mLicenseInformation;

                // Errors are thrown before anything is cached, so a failed lookup leaves the cache
                // empty and the next access tries again.
                GetLicenseInformationResponse liResponse = new Facade().LicenseService.GetLicenseInformation(new GetLicenseInformationRequest());
                liResponse.CheckErrorsAndThrow();
                return mLicenseInformation = liResponse.License;
            }
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Reloads the cached license information from the license service.
        /// Errors are logged and not rethrown.
        /// </summary>
        internal static void ReCacheLicenseInformation()
        {
            try
            {
                Logger.Log(Level.Debug, "Recaching LicenseInformation");

                GetLicenseInformationResponse licenseInformationResponse;
                // A standalone deployment clears the memory cache first and calls LicenseService
                // directly, so the values are read fresh rather than from the cache.
                if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Standalone)
                {
                    Logger.Log(Level.Debug, "Clearing memory cache provider");
                    MemoryCacheProvider.Instance.ClearCache();
                    licenseInformationResponse = new LicenseService().GetLicenseInformation(new GetLicenseInformationRequest());
                }
                else
                {
                    licenseInformationResponse = new Facade().LicenseService.GetLicenseInformation(new GetLicenseInformationRequest());
                }
                licenseInformationResponse.CheckErrorsAndThrow();
                // On any failure the previous cached value stays in place, because the catch below
                // only logs.
                mLicenseInformation = licenseInformationResponse.License;

                Logger.Log(Level.Debug, "Recaching LicenseInformation SUCCESS");
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error occurred while attempting to recache the License Information. Exception caught: {0}", ex);
            }
        }

        /// <summary>
        /// Used to determine whether a certain type of package should be processed based on the current license
        /// </summary>
        /// <param name="type">The type to check and see if a process should occur</param>
        /// <returns>True - it's okay to process that type, False it's NOT okay to process or we are missing information</returns>
        public bool ShouldProcessByLicense(Utility.LicenseType type)
        {
            // Every type except Elderix is always allowed. Elderix is allowed only when the
            // license has the Elderix flag.
            return type != Utility.LicenseType.Elderix || ValidateLicenseConditionString("elderix");
        }

        bool ILicenseUtility.IsDeveloperLicense(LicenseInformation givenLicense)
        {
            return IsDeveloperLicense(givenLicense);
        }

        /// <summary>
        /// Registers software with the Elderix license registration service. 
        /// Elderix offers the ability to register a software for usage statistics and product tracking purposes.
        /// </summary>
        /// <param name="productVersion"></param>
        /// <param name="serverVersion"></param>
        /// <returns>True if the registration was successful and false otherwise.</returns>
        public bool RegisterSoftware(string productVersion, string serverVersion = null)
        {
            // Set before the try so the catch can log it even when building it fails.
            var url = string.Empty;

            try
            {
                // Site key and company name come from the license file on disk, not from the
                // license service.
                var ccmv5 = GetLicenseInformationFromCCMv5();

                // With no server version given, the product version is sent for both fields.
                if (string.IsNullOrEmpty(serverVersion))
                    serverVersion = productVersion;

                url = string.Format("{0}/site/{1}/name/{2}/buildVersion/{3}/productVersion/{4}", 
                    Settings.Default.LicenseRegistrationServiceUrl.TrimEnd(new[] {'/'}),
                    ccmv5.SiteKey, 
                    Utility.RemoveSpecialCharacters(ccmv5.CompanyName),
                    serverVersion,
                    productVersion);

                Logger.Log(Level.Info, "Attempting to register software using the following url: {0}", url);

                using (var client = new WebClient())
                {
                    var result = client.UploadString(url, ""); //We send a blank string for the registration.

                    Logger.Log(Level.Info, "Registration response: {0}", result);

                    if (result.Contains("Invalid request")) //When an error occurs, Elderix returns a 200 OK response with the body 'Invalid request'
                        throw new Exception(result);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Unable to register software with Elderix using the following url {0}. Error: {1}", url, ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns whether the file exists within [InstallDirectory].
        /// </summary>
        /// <returns></returns>
        public bool HasLicenseFile()
        {
            return File.Exists(Path.Combine(Common.InstallDir, cZenvafenV5DlscName));
        }

        /// <summary>
        /// This is a method that will return whether we have a valid license or not (based off our license file as well.)
        /// </summary>
        /// <returns>True - the license file is valid, False the license file is invalid</returns>
        public bool HasValidLicense()
        {
            var retValue = false;

            // Without this check VerifyLicense throws, so a missing file returns false without
            // logging a warning.
            if (HasLicenseFile()) //Let us check their file validity. Validation code will assert their directory contains a license file, otherwise an exception will be sent.
            {
                try
                {
                    ValidationStatus validationResult = ClientLicense.VerifyLicense(false);
                    // Only the practice and education statuses count as valid. Every other status,
                    // and any exception, gives false.
                    retValue = validationResult == ValidationStatus.ValidPracticeLicense ||
                                validationResult == ValidationStatus.ValidEducationLicense;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Warning, "Exception occurred while checking for valid license: {0}", ex);
                }
            }

            return retValue;
        }

        /// <summary>
        /// This will return whether the platform type is Voice or SIPCC depending on licensing information.
        /// It returns SIPCC only when licensed for SIPCC without any voice media server licenses; otherwise Voice.
        /// </summary>
        /// <param name="givenLicense">This gives us a chance to backtrack and pass in a license information and get the platform based off of the license provided.
        /// This should be the only way to counteract the caching abilities of the license.</param>
        /// <returns>The type of platform that is valid for that license</returns>
        public static DraleLioPlatform GetDraleLioPlatformType(LicenseInformation givenLicense = null)
        {
            DraleLioPlatform retValue = DraleLioPlatform.MiVB;
            // With no license passed in, the cached service value is used, and reading it may call
            // the license service.
            givenLicense = givenLicense ?? LicenseInformation;

            if (givenLicense.IsLicensedForSIPCC)
                retValue = DraleLioPlatform.SIP;

            // Checked after SIPCC so voice wins. For example, SIPCC licensed with 2 voice media
            // servers gives Voice; SIPCC with 0 gives SIPCC.
            if (givenLicense.TotalVoiceMediaServerLicenses > 0)
                retValue = DraleLioPlatform.MiVB;

            return retValue;
        }

        /// <summary>
        /// True only when the license enables both SIPCC and at least one voice media server.
        /// </summary>
        public static bool IsDeveloperLicense(LicenseInformation givenLicense = null)
        {
            givenLicense = givenLicense ?? LicenseInformation;

            int platformCounter = 0;
            if (givenLicense.IsLicensedForSIPCC) platformCounter++;
            if (givenLicense.TotalVoiceMediaServerLicenses > 0) platformCounter++;

            //Furthermore, they might have BOTH Voice AND SIPCC...
            // This is a backdoor supported ONLY by the developers to run either VoiceSim or SIPCC for testing on the same machine
            // A practice MUST be alone on their machine without any second platform usages.
            return platformCounter > 1;
        }

        /// <summary>
        /// This function adds support for carriers to check if a license has been set as Elderix.
        /// </summary>
        /// <param name="licenseCondition">string representing the condition to check for. Valid strings include:
        ///     "isbusinessreporteronly"
        ///     "isenterpriseedition"
        ///     "islicensedformcc"
        ///     "islicensedforivr"
        ///     "islicensedforsipcc"
        ///     "islicensedforwfmc"
        ///     "islicensedforworkforcescheduling"
        ///     "elderix"
        /// </param>
        /// <param name="givenLicense">This gives us a chance to backtrack and pass in a license information and get whether it is licensed for MCC based off of the license provided.
        /// This should be the only way to counteract the caching abilities of the license.</param>
        /// <returns>Whether the given condition is met.</returns>
        public bool ValidateLicenseConditionString(string licenseCondition, LicenseInformation givenLicense = null)
        {
            // This runs before the empty check, so a null license triggers the cached lookup even
            // for an empty condition.
            givenLicense = givenLicense ?? LicenseInformation;

            if (string.IsNullOrEmpty(licenseCondition))
                return false;

            // Matching ignores case. Besides the listed names, "ttsorasr" and "notbrorcaonly" are
            // also accepted. Any other string gives false.
            switch (licenseCondition.ToLower())
            {
                case "isbusinessreporteronly":
                    return givenLicense.IsBusinessReporterOnly;
                case "isenterpriseedition":
                    return givenLicense.IsEnterpriseEdition;
                case "islicensedformcc":
                    return givenLicense.IsLicensedForMCC;
                case "islicensedforivr":
                    return givenLicense.IsLicensedForIVR;
                case "islicensedforsipcc":
                    return givenLicense.IsLicensedForSIPCC;
                case "elderix":
                    return givenLicense.IsLicensedForElderixCC;
                case "islicensedforwfmc":
                    return givenLicense.IsLicensedForWorkforceManagementConnector;
                //We don't need a CC equivalent because all CC users are WFM certified at this point. Need this case for WFM-only installs.
                case "islicensedforworkforcescheduling":
                    return givenLicense.IsLicensedForWorkforceScheduling;
                case "ttsorasr":
                    return givenLicense.IsLicensedForASR || givenLicense.IsLicensedForTTS;
                case "notbrorcaonly":
                    return !givenLicense.IsBusinessReporterAndOrCallAccountingOnly;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Installs a demo license offline, zips it as Licensing.zip into the target folder, then
        /// puts the site's own license back. Steps must run in this order.
        /// </summary>
        public void CreateLicensePackageOffline(string eventualLocationOfPackage,
            bool launchExplorerAfterward = false, bool andBackupLicenseFile = true, bool andDeleteResultLicenseFile = true, bool restoreLatestBackedupLicenseFile = true)
        {
            Logger.Log(Level.Info, "Generating demo CCMv5.dlsc file");

            // The backup must come first, because InstallDemo writes over the installed
            // CCMv5.dlsc.
            if (andBackupLicenseFile)
                BackupZenvafenLicenseFile();

            // The result is only logged. Packaging continues whatever it returns.
            var registerResult = ClientLicense.InstallDemo(InstallationModes.Offline);
            Logger.Log(Level.Info, "Installing demo offline result: {0}", GetMessageFromInstallErrorResult(registerResult));

            Logger.Log(Level.Info, "demo CCMv5.dlsc file generated successfully");

            var tempPath = Path.GetTempPath();
            // The file is copied to %TEMP%\Licensing\, and that whole folder is zipped
            // recursively. Anything else left in that folder goes into the package too.
            var path = CopyZenvafenLicenseFileTo(Path.Combine(tempPath, "Licensing\\"), true);
            Logger.Log(Level.Info, "Copied files from " + Common.InstallDir + " to " + path + " for temporary storage");

            var finalPath = Path.Combine(eventualLocationOfPackage, cZippedZenvafenV5File);
            new FastZip().CreateZip(finalPath, Path.GetDirectoryName(path), true, null);
            Logger.Log(Level.Info, "Created licensing.zip to " + eventualLocationOfPackage);

            // The delete must happen before the restore: File.Move throws if CCMv5.dlsc is still
            // there.
            if (andDeleteResultLicenseFile)
                DeleteDraleLioLicenseFile();

            // The backup is moved, not copied, so it is used up by the restore.
            if (restoreLatestBackedupLicenseFile)
                RestoreLatestBackedUpLicenseFile();

            if(launchExplorerAfterward)
                Process.Start("explorer", "/select, " + Utility.SurroundWithChar(finalPath, '\"'));
        }

        /// <summary>
        /// Backs up the ZENVAFEN license file
        /// </summary>
        /// <returns>Whether it was successful or not</returns>
        public bool BackupZenvafenLicenseFile()
        {
            try
            {
                if (Directory.Exists(Common.InstallDir))
                {
                    var path = Path.Combine(Common.InstallDir, cZenvafenV5DlscName);
                    if (File.Exists(path))
                    {
                        // The first backup is CCMv5.dlsc.bak. Later ones take the lowest free
                        // .bak.N for N from 1 to 10.
                        if (File.Exists(path + cBak))
                        {
                            for (int bakNumber = 1; bakNumber <= cMaxNumberOfLicenseBackups; bakNumber++)
                            {
                                if (File.Exists(path + cBak + "." + bakNumber))
                                    continue;

                                Logger.Log(Level.Info, "Backing up license file to {0}", Path.Combine(path, (path + cBak + "." + bakNumber)));
                                File.Copy(path, path + cBak + "." + bakNumber, true);
                                return true;
                            }
                            // When .bak.1 to .bak.10 all exist, .bak.10 is overwritten each time,
                            // so there are never more than 11 backups.
                            Logger.Log(Level.Info, "Backing up license file to {0}", Path.Combine(path, (path + cBak + "." + cMaxNumberOfLicenseBackups)));
                            File.Copy(path, path + cBak + "." + cMaxNumberOfLicenseBackups, true);
                            return true;
                        }

                        Logger.Log(Level.Info, "Backing up license file to {0}", Path.Combine(path, (path + cBak)));
                        File.Copy(path, path + cBak, true);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "There was an error attempting to backup the current license file in location: {0} - Exception: {1}", Path.Combine(Common.InstallDir, cZenvafenV5DlscName), ex);
            }
            // Also returned when the install directory or the license file is missing. Errors are
            // logged, not thrown.
            return false;
        }

        public string GetLatestBackedUpZenvafenLicenseFile(bool includeOriginalZenvafenFile = false)
        {
            if (Directory.Exists(Common.InstallDir))
            {
                // Matches .bak and every .bak.N. The file returned is whichever match
                // Directory.GetFiles lists last.
                if (Directory.GetFiles(Common.InstallDir, "CCMv5.dlsc.bak*", SearchOption.TopDirectoryOnly).Any())
                {
                    return Directory.GetFiles(Common.InstallDir, "CCMv5.dlsc.bak*", SearchOption.TopDirectoryOnly).Last();
                }
                else if (includeOriginalZenvafenFile)
                {
                    if (File.Exists(Path.Combine(Common.InstallDir, cZenvafenV5DlscName)))
                        return Path.Combine(Common.InstallDir, cZenvafenV5DlscName);
                    else //No .bak files and even the required CCMv5.dlsc doesn't exist in the install directory!
                        return null;
                }
                return null;
            }

            return null;
        }

        /// <summary>
        /// Creates the target folder if needed. With overwrite false, File.Copy throws when the
        /// copy already exists.
        /// </summary>
        public string CopyZenvafenLicenseFileTo(string path, bool overwrite)
        {
            Logger.Log(Level.Debug, "Licensing.zip needs to be created at " + path);
            if (!Directory.Exists(path))
            {
                Logger.Log(Level.Debug, "Creating directory {0}", path);
                Directory.CreateDirectory(path);
            }

            var fullCCMv5DlscPath = Path.Combine(Common.InstallDir, cZenvafenV5DlscName);
            var copyPath = Path.Combine(path, cZenvafenV5DlscName);
            File.Copy(fullCCMv5DlscPath, copyPath, overwrite);

            Logger.Log(Level.Debug, "Copied {0} to {1}", fullCCMv5DlscPath, copyPath);
            return Path.Combine(path, cZenvafenV5DlscName);
        }

        public void ApplyLicenseFile(string pathToLicenseFile)
        {
            try
            {
                // A null or empty path does nothing. Otherwise the installed file is always
                // overwritten, and errors are only logged.
                if (!string.IsNullOrEmpty(pathToLicenseFile))
                {
                    Logger.Log(Level.Debug, "Copied {0} to {1}", pathToLicenseFile, Common.InstallDir);
                    // The cached ClientLicense still holds the old file; ResetClientLicense exists
                    // for that case.
                    File.Copy(pathToLicenseFile, Path.Combine(Common.InstallDir, cZenvafenV5DlscName), true);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Exception caught while attempting to copy {0} to {1} - Exception: {2}", pathToLicenseFile, Path.Combine(Common.InstallDir, cZenvafenV5DlscName), ex);
            }
        }

        public string GetMessageFromValidationStatus(ValidationStatus validationStatus)
        {
            switch (validationStatus)
            {
                case ValidationStatus.DemoLicenseExpired:
                    return "The demo license has expired.";
                case ValidationStatus.DemoOnlineDateServerError:
                    return "An internet connection is required to verify the current date for this demo certificate but a connection could not be established with an internet date server.";
                case ValidationStatus.InvalidInstallMatch:
                    return "The license certificate is not valid because the system identifers in the certificate do not pass an installation match check against the system identifiers embedded in the certificate.";
                case ValidationStatus.InvalidInstallKey:
                    return "The installation code has been disabled.";
                case ValidationStatus.InvalidFormat:
                    return "The format of the license certificate is invalid or the certificate is missing.";
                case ValidationStatus.InvalidApplication:
                    return "The Install key is missing on an application that does not support demonstration licenses.";
                case ValidationStatus.InvalidApplicationName:
                    return "The certificate is missing the application element, or it does not match the application name specified for this ClientLicense component.";
                case ValidationStatus.InvalidLicenseSignature:
                    return "The digitally signed certificate is invalid or has been modified.";
                case ValidationStatus.SubscriptionExpired:
                    return "Subscription has expired.";
                case ValidationStatus.ValidPracticeLicense:
                // Both statuses that HasValidLicense accepts map to the same success text.
                case ValidationStatus.ValidEducationLicense:
                    return "Success!";
                default:
                    return "Unknown validation result!";
            }
        }

        public string GetMessageFromInstallErrorResult(InstallErrorResults errorResults)
        {
            switch (errorResults)
            {
                case InstallErrorResults.IER_DemoExpired:
                    return "The demo license has expired.";
                case InstallErrorResults.IER_InvalidSerial:
                    return "Invalid serial number.";
                case InstallErrorResults.IER_SerialAlreadyUsed:
                    return "Serial number has exceeded maximum usages.";
                case InstallErrorResults.IER_InstallationFailed:
                    return "There are no licensing servers available to register your product.";
                case InstallErrorResults.IER_DemoAlreadyInstalled:
                    return "Attempting to install a demo on a registered system!";
                case InstallErrorResults.IER_Success:
                    return "Registration was successful!";
                case InstallErrorResults.IER_Duplicate:
                    return "This serial number has been used already.";
                case InstallErrorResults.IER_OfflineRegistrationError:
                    return "There was an error while doing an offline registration.";
                case InstallErrorResults.IER_OfflineRequestBegun:
                    return "An offline registration request has been started.";
                case InstallErrorResults.IER_LicenseFound:
                    return "A demo license was previously installed on this system.";
                case InstallErrorResults.IER_Fatal:
                    return "A fatal error has occurred while registering the software.";
                case InstallErrorResults.IER_InvalidCert:
                    return "An invalid certificate has been detected.";
                case InstallErrorResults.IER_ServerError:
                    return "An error occurred on the server while registering the software.";
                case InstallErrorResults.IER_NoSuchApp:
                    return "No such application exists.";
                case InstallErrorResults.IER_SaveError:
                    return "Certificate save error.";
                case InstallErrorResults.IER_NoOpYet:
                    return "No operation called.";

            }
            return "Unknown error code.";
        }

        /// <summary>
        /// Maps each service result to the Desaware IER_ value that means the same. Any value
        /// without a case becomes IER_Fatal.
        /// </summary>
        public InstallErrorResults ToDesawareInstallErrorResult(jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults errorResults)
        {
            switch (errorResults)
            {
                case jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.DemoExpired:
                    return InstallErrorResults.IER_DemoExpired;
                case jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.InvalidCode:
                    return InstallErrorResults.IER_InvalidSerial;
                case jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.CodeReuseBlocked:
                    return InstallErrorResults.IER_SerialAlreadyUsed;
                // case jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.IER_InstallationFailed: the service has no such result
                //     return InstallErrorResults.IER_InstallationFailed;
                case jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.DemoInstallOnRegisteredSystem:
                    return InstallErrorResults.IER_DemoAlreadyInstalled;
                case jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.NoError:
                    return InstallErrorResults.IER_Success;
                // case jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.IER_Duplicate: the service has no such result
                //     return InstallErrorResults.IER_Duplicate;
                // case jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.IER_OfflineRegistrationError: the service has no such result
                //     return InstallErrorResults.IER_OfflineRegistrationError;
                case jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.AsyncRequestStarted:
                    return InstallErrorResults.IER_OfflineRequestBegun;
                // case jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.IER_LicenseFound: the service has no such result
                //     return InstallErrorResults.IER_LicenseFound;
                case jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.FatalError:
                    return InstallErrorResults.IER_Fatal;
                case jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.InvalidCertificate:
                    return InstallErrorResults.IER_InvalidCert;
                case jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.ServerError:
                    return InstallErrorResults.IER_ServerError;
                case jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.NoSuchApplication:
                    return InstallErrorResults.IER_NoSuchApp;
                case jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.CertSaveError:
                    return InstallErrorResults.IER_SaveError;
                case jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.NoOperationCalled:
                    return InstallErrorResults.IER_NoOpYet;
                default:
                    return Desaware.MachineLicense35.InstallErrorResults.IER_Fatal;
            }
        }
        #endregion

        #region Private Methods

        private void RestoreLatestBackedUpLicenseFile()
        {
            if (!string.IsNullOrEmpty(GetLatestBackedUpZenvafenLicenseFile()))
                File.Move(GetLatestBackedUpZenvafenLicenseFile(), Path.Combine(Common.InstallDir, cZenvafenV5DlscName));
        }

        private static LicenseInformation GetLicenseInformationFromCCMv5()
        {
            var retVal = new LicenseInformation();
            // Given the directory, while ClientLicense is given the full file path.
            var license = new DesawareManager { LicenseFilePath = Common.InstallDir };

            // Validation runs first so that ServerMetaData is filled before it is read.
            license.ValidateLicense();
            // Only DictionaryEntry items are passed to the importer. Any other items are dropped.
            var collection = license.ServerMetaData.OfType<System.Collections.DictionaryEntry>().ToList();
            retVal = LicenseInfoFactory.ImportLicenseInfoFromDictionaryEntries(ref retVal, collection);

            return retVal;
        }

        /// <summary>
        /// Deletes the CCMv5.dlsc file
        /// </summary>
        private static void DeleteDraleLioLicenseFile()
        {
            try
            {
                if (File.Exists(Path.Combine(Common.InstallDir, cZenvafenV5DlscName)))
                {
                    Logger.Log(Level.Info, "Deleting .dlsc file in {0}", Common.InstallDir);
                    File.Delete(Path.Combine(Common.InstallDir, cZenvafenV5DlscName));
                }
            }
            catch (Exception ex)
            {
                // Failure is logged, not thrown, so the file may still exist when the restore runs
                // afterward.
                Logger.Log(Level.Warning, "The file {0} needs to be deleted. Unable to delete DraleLio License file in path {0}. Exception caught: {1}", Path.Combine(Common.InstallDir, cZenvafenV5DlscName), ex);
            }
        }
        #endregion
    }
}
