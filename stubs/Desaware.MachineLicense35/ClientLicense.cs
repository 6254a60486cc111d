// Stand-in for Desaware MachineLicense35's ClientLicense, the client of a licence server. It has
// no vendor key and no licence server, so it refuses: no licence verifies, no code or demo
// installs, and every status reads as unlicensed. Nothing here can make it pass.
using System;
using System.Collections;

namespace Desaware.MachineLicense35
{
    public enum ValidationStatus
    {
        Okay, Valid, ValidLicense, DeferredValid, Demo, DemoVersion, ValidPracticeLicense, ValidEducationLicense,
        LimitedCallCenterFeaturesLicensed, SubscriptionExpired, InvalidLicenseSignature, InvalidInstallMatch,
        InvalidInstallKey, InvalidFormat, InvalidApplication, InvalidApplicationName, DemoOnlineDateServerError,
        DemoLicenseExpired, LicenseFileNotFound
    }

    public enum InstallErrorResults
    {
        NoError, CodeReuseWarning, DeferServerError, AsyncRequestStarted, NoLicenseServers,
        DemoInstallOnPrevRegisteredSystem, InstallKeyDisabled, FatalError = 99, InvalidCode = 100, CodeReuseBlocked,
        InvalidCertificate, ServerError, NoSuchApplication, DemoInstallOnRegisteredSystem, DemoExpired, CertSaveError,
        NoOperationCalled, SubscriptionExpired, NetError, MachineDataProblem, InternetUnavailable,
        ActivationHostLookupFailure, OfflineLicenseDisallowed, DemoAlreadyUsed, PluginBlock = 10000,
        IER_Success = 20000, IER_DemoExpired, IER_InvalidSerial, IER_SerialAlreadyUsed, IER_InstallationFailed,
        IER_DemoAlreadyInstalled, IER_Duplicate, IER_OfflineRegistrationError, IER_OfflineRequestBegun,
        IER_LicenseFound, IER_Fatal, IER_InvalidCert, IER_ServerError, IER_NoSuchApp, IER_SaveError, IER_NoOpYet,
        success = 30000, Success, notOurMachine, newerVersionExists, licenseFileYearExpired
    }

    public enum InstallationModes { Regular, OnlineMode, ActiveConnection, OfflineMode, Offline, ManualDeferred, singleNode }

    public enum VerificationModes { Local, Online, DisableAllServerChecks, AllowAllServerChecks }

    public enum TimeServerOptions { DisableInternetServerCheck, EnableExternalServerCheck }

    public class ClientLicenseEventArgs : EventArgs
    {
        public ClientLicenseEventArgs(InstallErrorResults result) { Result = result; }
        public InstallErrorResults Result { get; private set; }
    }

    public class MachineLicenseException : Exception
    {
        public enum MachineLicenseExceptionTypes { ConnectionBusy, ServerUnavailable }

        public MachineLicenseException(MachineLicenseExceptionTypes type, string message) : base(message)
        {
            ExceptionType = type;
        }

        public MachineLicenseExceptionTypes ExceptionType { get; private set; }
    }

    public class ClientLicense
    {
        public delegate void DeferredInstallCompleteEventHandler(object sender, ClientLicenseEventArgs e);

        /// <summary>Never raised: no deferred install can complete without the licence server.</summary>
        public event DeferredInstallCompleteEventHandler DeferredInstallComplete;

        readonly string applicationName;
        string licenseFilePath;

        public ClientLicense(string applicationName)
        {
            this.applicationName = applicationName;
            ServerMetaData = new Hashtable();
        }

        /// <summary>Setting a folder names the licence file in it (application name + ".dlsc").</summary>
        public string LicenseFilePath
        {
            get { return licenseFilePath; }
            set
            {
                licenseFilePath = value != null && System.IO.Directory.Exists(value)
                    ? System.IO.Path.Combine(value, applicationName + ".dlsc")
                    : value;
            }
        }

        public TimeServerOptions TimerServerSettings { get; set; }
        public VerificationModes VerificationMode { get; set; }
        public int SubscriptionExpiration { get; set; }
        public IDictionary ServerMetaData { get; private set; }

        public bool Licensed { get { return false; } }
        public bool DemoVersion { get { return false; } }
        public bool DeferredLicense { get { return false; } }
        public int DemoDaysRemaining { get { return 0; } }
        public int SubscriptionDaysRemaining { get { return 0; } }
        public DateTime ExpirationDate { get { return DateTime.MinValue; } }
        public DateTime InstallationDate { get { return DateTime.MinValue; } }
        public string InstallationSerial { get { return string.Empty; } }

        /// <summary>No signature can be checked without the vendor's key: a missing file is reported
        /// as such, any other as an invalid signature.</summary>
        public ValidationStatus VerifyLicense(bool checkServer)
        {
            if (string.IsNullOrEmpty(licenseFilePath) || !System.IO.File.Exists(licenseFilePath))
                return ValidationStatus.LicenseFileNotFound;
            return ValidationStatus.InvalidLicenseSignature;
        }

        public InstallErrorResults InstallLicense(string installCode, InstallationModes mode)
        {
            return InstallErrorResults.InvalidCode;
        }

        public InstallErrorResults InstallDemo(InstallationModes mode)
        {
            return InstallErrorResults.NoLicenseServers;
        }

        public InstallErrorResults UpdateLicense(bool force)
        {
            return InstallErrorResults.NoLicenseServers;
        }

        public bool VerifyInstallationCode(string installCode)
        {
            return false;
        }

        public DateTime GetActivationServerTime(int waitTime)
        {
            throw new MachineLicenseException(MachineLicenseException.MachineLicenseExceptionTypes.ServerUnavailable,
                "No activation server is reachable.");
        }

        public string GetResultDescription(InstallErrorResults result)
        {
            return "Install result: " + result;
        }

        public string GetResultDescription(ValidationStatus status)
        {
            return "Validation status: " + status;
        }
    }
}
