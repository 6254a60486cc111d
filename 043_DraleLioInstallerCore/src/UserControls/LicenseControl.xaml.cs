/*
 * Runs the installer's license step. On load it resets the key entry and, on a background task,
 * verifies the installed license and tries to update it online. It then checks that the license
 * file records software version 8.0 or later, and migrates older licenses through a registration
 * call. TryInstallNewLicense installs a full license from the entered key, or a demo one when the
 * key is empty, and restores a backed-up license file if the step ends in Failure. Outcomes reach
 * the view through bindable properties that raise PropertyChanged. Methods that touch visual
 * elements check thread access and re-invoke themselves through the Dispatcher, so the background
 * tasks can call them.
 */
using Desaware.MachineLicense35;
using InstallErrorResults = Desaware.MachineLicense35.InstallErrorResults;
using DraleLio.Installer.Core.Utilities;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.UserControls
{
    /// <summary>
    /// Interaction logic for LicenseControl.xaml
    /// </summary>
    public partial class LicenseControl : INotifyPropertyChanged
    {
        #region Private Fields

        /// <summary>
        /// Backing fields for the bindable properties below. Each of these is written only through
        /// its property setter, so every change raises PropertyChanged.
        /// </summary>
        private string mWarningText;
        private string mErrorText;
        private string mProgressText;
        private bool mDesawareCheckComplete;
        private bool mHasOldVersionDesawareLicense;
        private bool mRegistrationCallSuccess;
        private bool mHideCheckingControl;
        private TestResult mLicenseVerificationTestResult;
        /// <summary>
        /// Version parsed from the license file on disk by CheckDesawareSoftwareVersion and re-read
        /// by UpdateLicense after an update. It is shown in UpdateLicense's progress message.
        /// </summary>
        private Version CurrentLicenseVersion;
        private static readonly Version version8 = new Version(8, 0, 0, 0);

        /// <summary>
        /// Placeholder written into the key box by Reset. IsEmptyLicense treats it the same as a
        /// null or empty key, which selects demo registration.
        /// </summary>
        private const string EmptyLicenseString = "-----";

        private readonly ILicenseUtility mLicenseUtility = new LicenseUtility();
        /// <summary>
        /// Set to true by ConfigureOfflineRegistrationControls. While it is true,
        /// VerifyAndUpdateLicense skips the online update and only checks the on-disk version.
        /// Reset and ConfigureOnlineRegistrationControls leave it as it is.
        /// </summary>
        private bool IsOfflineRegistration = false;

        #endregion

        #region Public Properties
        /// <summary>
        /// Outcome of the latest check or install. It holds Checking while work runs, then Success,
        /// Warning or Failure. Later steps can overwrite an earlier value, for example a warranty
        /// Failure after a version Success, so the last assignment is what the view shows.
        /// </summary>
        public TestResult LicenseVerificationTestResult
        {
            get
            {
                return mLicenseVerificationTestResult;
            }
            set
            {
                mLicenseVerificationTestResult = value;
                OnPropertyChanged("LicenseVerificationTestResult");
            }
        }

        public string ProgressText
        {
            get
            {
                return mProgressText;
            }
            set
            {
                mProgressText = value;
                OnPropertyChanged("ProgressText");
            }
        }

        public string ErrorText
        {
            get
            {
                return mErrorText;
            }
            set
            {
                mErrorText = value;
                OnPropertyChanged("ErrorText");
            }
        }

        public string WarningText
        {
            get
            {
                return mWarningText;
            }
            set
            {
                mWarningText = value;
                OnPropertyChanged("WarningText");
            }
        }

        public bool DesawareCheckComplete
        {
            get
            {
                return mDesawareCheckComplete;
            }

            set
            {
                mDesawareCheckComplete = value;
                OnPropertyChanged("DesawareCheckComplete");
            }
        }


        public bool HasOldVersionDesawareLicense
        {
            get
            {
                return mHasOldVersionDesawareLicense;
            }
            set
            {
                mHasOldVersionDesawareLicense = value;
                OnPropertyChanged("HasOldVersionDesawareLicense");
            }
        }

        public bool RegistrationCallSuccess
        {
            get
            {
                return mRegistrationCallSuccess;
            }

            set
            {
                mRegistrationCallSuccess = value;
                OnPropertyChanged("RegistrationCallSuccess");
            }
        }

        /// <summary>
        /// Reads the key from the key-entry control. Off the UI thread it calls itself again
        /// through Dispatcher.Invoke at Background priority, so the worker tasks get the value
        /// synchronously.
        /// </summary>
        public string License
        {
            get
            {
                if (!LicenseKeyControl.CheckAccess())
                {
                    return Dispatcher.Invoke(() => License, System.Windows.Threading.DispatcherPriority.Background);
                }
                return LicenseKeyControl.License;
            }
        }

        /// <summary>
        /// Evaluated on every read rather than cached, which is why VerifyAndUpdateLicense asks it
        /// again after a failed update.
        /// </summary>
        public bool HasValidLicense
        {
            get { return mLicenseUtility.HasValidLicense(); }
        }

        /// <summary>
        /// Set on load to hide the checking control when no license file exists.
        /// TryInstallNewLicense shows it again before registering.
        /// </summary>
        public bool HideCheckingControl
        {
            get
            {
                return mHideCheckingControl;
            }
            set
            {
                mHideCheckingControl = value;
                OnPropertyChanged("HideCheckingControl");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised only at the end of VerifyAndUpdateLicense, on the thread that ran it, and also
        /// after the exception path.
        /// </summary>
        public event EventHandler LicenseCheckComplete;        

        /// <summary>
        /// Asks a fresh LicenseUtility instance on each read instead of the shared mLicenseUtility.
        /// </summary>
        public bool HasLicenseFile
        {
            get
            {
                return new LicenseUtility().HasLicenseFile();
            }
        }

        #endregion

        #region Constructors

        public LicenseControl()
        {
            InitializeComponent();
        }

        #endregion



        #region Methods

        /// <summary>
        /// Classifies the installed license. A demo license ends as Warning with its days left. In
        /// offline mode only the on-disk version is checked. Otherwise an online update is tried:
        /// on success the version and warranty are checked, and on failure a still-valid license at
        /// 8.0 or later is kept as Warning. Any exception becomes Failure with a generic message.
        /// The callers in this class start it with Task.Factory.StartNew, so its property writes
        /// raise PropertyChanged off the UI thread.
        /// </summary>
        public void VerifyAndUpdateLicense()
        {
            // Reset before the check so the view shows progress and a DesawareCheckComplete value
            // from an earlier run is not taken as current.
            LicenseVerificationTestResult = TestResult.Checking;          
            DesawareCheckComplete = false;

            SetLicenseProgressMessageAndLog("Verifying license...", Level.Information);

            try
            {
                if (HasValidLicense)
                {
                    if (LicenseUtility.ClientLicense.DemoVersion)
                    {
                        SetLicenseWarningMessageAndLog(string.Format("You have {0} demo days remaining.", LicenseUtility.ClientLicense.DemoDaysRemaining));
                        LicenseVerificationTestResult = TestResult.Warning;
                    }
                    else if (IsOfflineRegistration)
                    {
                        // In offline mode the update is not attempted; only the version recorded
                        // in the license file decides between Success and Failure.
                        if (new Version(GetVersionFromDlsc()) < version8)
                        {
                            LicenseVerificationTestResult = TestResult.Failure;
                            // Both flags are set so the view can tell that the version check has
                            // finished and found an old license; no migration call is made on this
                            // path.
                            HasOldVersionDesawareLicense = DesawareCheckComplete = true;
                            SetLicenseErrorMessageAndLog("The current license is for a previous version of MiContact Center and will need to be updated by Elderix.");
                        }
                        else
                        {
                            LicenseVerificationTestResult = TestResult.Success;
                        }
                    }
                    else
                    {
                        SetLicenseProgressMessageAndLog("Found valid license, attempting to update...", Level.Information);

                        // Starts as a non-success value. When a debugger is attached the update
                        // call is skipped, so this value routes the run into the update-failed
                        // branch.
                        var result = InstallErrorResults.notOurMachine;

                        if (!Debugger.IsAttached)
                        {
                            result = LicenseUtility.ClientLicense.UpdateLicense(false);
                        }

                        if (result == InstallErrorResults.success)
                        {
                            Logger.Log(Level.Debug, "License update result: {0}", mLicenseUtility.GetMessageFromInstallErrorResult(result));
                            // The cache is refreshed before the version and warranty checks so
                            // they read the updated license rather than earlier cached values.
                            LicenseUtility.ReCacheLicenseInformation();
                            // Either sets Success for a license at 8.0 or later, or runs the
                            // migration in UpdateLicense, which may leave Failure.
                            CheckDesawareSoftwareVersion();

                            // The warranty only matters for upgrades that raise the major or minor
                            // number, and only when the license is not still old-version. Here it
                            // replaces the Success set just above with Failure.
                            if (!HasOldVersionDesawareLicense && IsMajorOrMinorUpgrade() && LicenseUtility.LicenseInformation.IsWarrantyExpired)
                            {
                                SetLicenseErrorMessageAndLog($"Your warranty has expired. The warranty expiration date is: {LicenseUtility.LicenseInformation.WarrantyExpiresDate}");
                                LicenseVerificationTestResult = TestResult.Failure;
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Warning, "License update result: {0}", mLicenseUtility.GetMessageFromInstallErrorResult(result));
                            Logger.Log(Level.Debug, "Demo is: {0}", LicenseUtility.ClientLicense.DemoVersion);

                            // Asked again after the failed update, because a license that is still
                            // valid is kept rather than failed, unless its version is below 8.0.
                            if (HasValidLicense)
                            {
                                if (new Version(GetVersionFromDlsc()) < version8)
                                {
                                    LicenseVerificationTestResult = TestResult.Failure;
                                    HasOldVersionDesawareLicense = DesawareCheckComplete = true;
                                    SetLicenseErrorMessageAndLog("The current license is for a previous version and could not be updated.");
                                }
                                else
                                {
                                    SetLicenseWarningMessageAndLog("The current license is valid but could not be updated.");
                                    LicenseVerificationTestResult = TestResult.Warning;
                                }
                            }
                            else
                            {
                                // The status returned by VerifyLicense is turned into the reason
                                // shown to the user.
                                SetLicenseErrorMessageAndLog(mLicenseUtility.GetMessageFromValidationStatus(LicenseUtility.ClientLicense.VerifyLicense(false)));
                                LicenseVerificationTestResult = TestResult.Failure;
                            }
                        }
                    }

                }
                else
                {
                    SetLicenseErrorMessageAndLog(mLicenseUtility.GetMessageFromValidationStatus(LicenseUtility.ClientLicense.VerifyLicense(false)));
                    LicenseVerificationTestResult = TestResult.Failure;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception occurred during verification and update of license. Exception: {0}", ex);
                SetLicenseErrorMessageAndLog("An unknown error occurred during license registration. Please view logs or try again.");
                LicenseVerificationTestResult = TestResult.Failure;
            }
            RaiseEvent(LicenseCheckComplete);
        }

        /// <summary>
        /// Installs a license from the entered key, or a demo license when the key is empty or the
        /// placeholder. The current license file is backed up first. If the final result is Failure
        /// and that backup reported success, the latest backup is applied again. A failed full
        /// install, other than an expired license file, switches the page to offline registration.
        /// </summary>
        public void TryInstallNewLicense()
        {
            HideCheckingControl = false;
            // Becomes true only when BackupZenvafenLicenseFile reports success; the restore at the
            // end depends on it.
            bool latestBackedUpZenvafenLicenseFileCopiedToLicenseFiles = false;

            // was an empty key in user data or did user enter a key?
            RegistrationType registrationType = IsEmptyLicense ? RegistrationType.Demo : RegistrationType.Full;

            SetLicenseProgressMessageAndLog(registrationType == RegistrationType.Demo ? "Installing demo..." : "Registering...", Level.Debug);
            LicenseVerificationTestResult = TestResult.Checking;

            try
            {
                if (registrationType == RegistrationType.Demo)
                {
                    latestBackedUpZenvafenLicenseFileCopiedToLicenseFiles = mLicenseUtility.BackupZenvafenLicenseFile();
                    // Registers a demo through the license service rather than through the
                    // licensing library directly.
                    InstallErrorResults result = InstallDemo();

                    if (result == InstallErrorResults.success)
                    {
                        // re-cache license information
                        LicenseUtility.ReCacheLicenseInformation();
                        // Its returned status is not used; it is called before DemoDaysRemaining
                        // is read.
                        LicenseUtility.ClientLicense.VerifyLicense(false);

                        SetLicenseWarningMessageAndLog(string.Format("You have {0} demo days remaining.", LicenseUtility.ClientLicense.DemoDaysRemaining));
                        LicenseVerificationTestResult = TestResult.Warning;
                    }
                    else if (result == InstallErrorResults.newerVersionExists)
                    {
                        SetLicenseErrorMessageAndLog(mLicenseUtility.GetMessageFromInstallErrorResult(InstallErrorResults.newerVersionExists));
                        LicenseVerificationTestResult = TestResult.Failure;
                    }
                    else if (HasValidLicense)
                    {
                        // Reached when the demo install failed for some reason other than a newer
                        // version existing, but an existing license is still valid. The step ends
                        // as Warning rather than Failure, so the backup is not restored.
                        if (LicenseUtility.ClientLicense.DemoVersion)
                        {
                            SetLicenseWarningMessageAndLog(string.Format("You have {0} demo days remaining.", LicenseUtility.ClientLicense.DemoDaysRemaining));
                        }
                        else
                        {
                            SetLicenseWarningMessageAndLog("The current license is valid but a new one could not be installed. Enter your license key to perform offline registration.");
                        }

                        LicenseVerificationTestResult = TestResult.Warning;
                    }
                    else
                    {
                        SetLicenseErrorMessageAndLog(mLicenseUtility.GetMessageFromInstallErrorResult(result));
                        LicenseVerificationTestResult = TestResult.Failure;
                    }
                }
                else if (registrationType == RegistrationType.Full)
                {
                    latestBackedUpZenvafenLicenseFileCopiedToLicenseFiles = mLicenseUtility.BackupZenvafenLicenseFile();
                    // If InstallLicense throws, the exception is only logged. This non-success
                    // value then leads to the generic failure branch, which opens offline
                    // registration.
                    var result = InstallErrorResults.notOurMachine;

                    try
                    {
                        // License is read through the Dispatcher here, because this method runs
                        // off the UI thread when started from a task.
                        result = LicenseUtility.ClientLicense.InstallLicense(License, InstallationModes.singleNode);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, "Install license result -: {0}", ex);
                    }


                    if (result == InstallErrorResults.success)
                    {
                        //re-cache license information
                        LicenseUtility.ReCacheLicenseInformation();
                        CheckDesawareSoftwareVersion();

                        // Same warranty rule as in VerifyAndUpdateLicense; it can turn the Success
                        // set by CheckDesawareSoftwareVersion into Failure.
                        if (!HasOldVersionDesawareLicense && IsMajorOrMinorUpgrade() && LicenseUtility.LicenseInformation.IsWarrantyExpired)
                        {

                            SetLicenseErrorMessageAndLog($"Your warranty has expired. The warranty expiration date is: {LicenseUtility.LicenseInformation.WarrantyExpiresDate}");
                            LicenseVerificationTestResult = TestResult.Failure;

                        }
                    }
                    else if (result == InstallErrorResults.licenseFileYearExpired)
                    {
                        // An expired license file fails without switching to offline registration
                        // controls.
                        Logger.Log(Level.Error, "Install license result: {0}", mLicenseUtility.GetMessageFromInstallErrorResult(result));
                        SetLicenseErrorMessageAndLog(mLicenseUtility.GetMessageFromInstallErrorResult(result));
                        LicenseVerificationTestResult = TestResult.Failure;
                    }
                    else
                    {
                        Logger.Log(Level.Error, "Install license result: {0}", mLicenseUtility.GetMessageFromInstallErrorResult(result));
                        Logger.Log(Level.Debug, "Configuring offline license registration controls");
                        SetLicenseErrorMessageAndLog($"{mLicenseUtility.GetMessageFromInstallErrorResult(result)} The steps required to create and register an offline package are outlined in your software's Installation Guide, available through Elderix Online. Alternatively, you can apply a registered license package that you’ve received from Elderix. Press Next to try again.");
                        LicenseVerificationTestResult = TestResult.Failure;
                        // Besides swapping the panels, this sets IsOfflineRegistration, so the
                        // next VerifyAndUpdateLicense run takes the offline branch.
                        ConfigureOfflineRegistrationControls();
                    }
                }
            }

            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception occurred during verification and update of license. Exception: {0}", ex);
                SetLicenseErrorMessageAndLog("An unknown error occurred during license registration. Please view logs or try again.");
                LicenseVerificationTestResult = TestResult.Failure;
            }

            // Failure set anywhere above, including in the catch block, triggers the restore when
            // a backup was made.
            if (LicenseVerificationTestResult == TestResult.Failure && latestBackedUpZenvafenLicenseFileCopiedToLicenseFiles)
            {
                mLicenseUtility.ApplyLicenseFile(mLicenseUtility.GetLatestBackedUpZenvafenLicenseFile());
            }
        }

        /// <summary>
        /// Returns false for a fresh install. For example, upgrading server 8.1 to target 8.2 gives
        /// Minor 2 &gt; 1, so it returns true; upgrading 8.2 to 8.2.5 has equal majors and minors,
        /// so it returns false. Both strings go through the Version constructor, which needs at
        /// least major and minor parts.
        /// </summary>
        private static bool IsMajorOrMinorUpgrade()
        {
            if (!GlobalData.ConfigurationData.IsUpgrade)
            {
                return false;
            }

            Version upgradeTargetVersion = new Version(GlobalData.ConfigurationData.Version);
            Version currentServerVersion = new Version(SettingsCommonWrapper.ServerVersion);
            return upgradeTargetVersion.Major > currentServerVersion.Major || upgradeTargetVersion.Minor > currentServerVersion.Minor;
        }

        /// <summary>
        /// Must change visibility on the UI thread. From any other thread it re-invokes itself
        /// synchronously through the Dispatcher.
        /// </summary>
        public void ConfigureOfflineRegistrationControls()
        {
            if (OnlineLicenseConfigurationControls.CheckAccess())
            {
                OnlineLicenseConfigurationControls.Visibility = Visibility.Collapsed;
                mOfflineRegistrationControl.Visibility = Visibility.Visible;
                IsOfflineRegistration = true;
                return;
            }
            Dispatcher.Invoke(ConfigureOfflineRegistrationControls);
        }

        public void ConfigureOnlineRegistrationControls()
        {
            if (OnlineLicenseConfigurationControls.CheckAccess())
            {
                OnlineLicenseConfigurationControls.Visibility = Visibility.Visible;
                mOfflineRegistrationControl.Visibility = Visibility.Collapsed;
                return;
            }
            Dispatcher.Invoke(ConfigureOnlineRegistrationControls);
        }

        /// <summary>
        /// Returns the page to online key entry with the placeholder key and cleared warning and
        /// error text. Progress text and the test result are left unchanged. When asked, it starts
        /// a new verification on a separate task after these UI changes, so that task does not
        /// block the Dispatcher call that may be running Reset.
        /// </summary>
        public void Reset(bool andVerifyAndUpdateLicense)
        {
            if (mOfflineRegistrationControl.CheckAccess())
            {
                mOfflineRegistrationControl.Reset();
                ConfigureOnlineRegistrationControls();

                // Writing the placeholder makes IsEmptyLicense true. Until the user types a key,
                // TryInstallNewLicense will take the demo path.
                this.LicenseKeyControl.License = EmptyLicenseString;

                ErrorText = string.Empty;
                WarningText = string.Empty;

                if (andVerifyAndUpdateLicense)
                {
                    Task.Factory.StartNew(VerifyAndUpdateLicense);
                }
            }
            else
            {
                Dispatcher.Invoke(() => Reset(andVerifyAndUpdateLicense));
            }
        }

        /// <summary>
        /// Each read of License may go through the Dispatcher, and this getter can read it twice.
        /// </summary>
        public bool IsEmptyLicense
        {
            get
            {
                return string.IsNullOrEmpty(License) || License == EmptyLicenseString;
            }
        }

        #region Event Handlers

        /// <summary>
        /// Shows the cached license information in a modal debug form. Any exception is only
        /// logged, so the command never fails the page.
        /// </summary>
        public void DisplayLicenseInformationCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                var form = new LicenseInformationDebugForm();
                form.DebugObject = LicenseUtility.LicenseInformation;
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error occurred while attempting to display license information debug form: {0}", ex);
            }
        }
        #endregion

        /// <summary>
        /// Sets the installed registry value first, then asks the license service to register the
        /// software as Demo. The service's result is converted to the licensing library's
        /// InstallErrorResults so callers compare a single enum type.
        /// </summary>
        InstallErrorResults InstallDemo()
        {
            Utility.SetInstalledRegistryValue();
            RegisterSoftwareRequest request = new RegisterSoftwareRequest() { RegisterSoftwareAs = RegistrationType.Demo };
            RegisterSoftwareResponse response = new Facade().LicenseService.RegisterSoftware(request);
            return mLicenseUtility.ToDesawareInstallErrorResult(response.InstallErrorResults);
        }

        #endregion

        /// <summary>
        /// The cached client license is reset before HasLicenseFile and the verification read it.
        /// Reset(true) runs on a task, marshals back to the UI thread, and from there starts
        /// VerifyAndUpdateLicense on another task.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            LicenseUtility.ResetClientLicense();
            HideCheckingControl = !HasLicenseFile;
            Task.Factory.StartNew(() => Reset(true));
        }

        private void SetLicenseProgressMessageAndLog(string msg, Level logLevel)
        {
            ProgressText = msg;
            Logger.Log(logLevel, msg);
        }

        /// <summary>
        /// Error and warning text are set independently and neither clears the other, so a warning
        /// from an earlier step can stay visible next to a later error until Reset clears both.
        /// </summary>
        public void SetLicenseErrorMessageAndLog(string message)
        {
            ErrorText = message;
            Logger.Log(Level.Error, "license registration error message: {0}", message);
        }

        private void SetLicenseWarningMessageAndLog(string message)
        {
            WarningText = message;
            Logger.Log(Level.Warning, "license registration warning message: {0}", message);
        }

        /// <summary>
        /// Copies the delegate to a local before the null check, so a handler removed on another
        /// thread between the check and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns to key entry without starting a verification, so the user can type a different
        /// key.
        /// </summary>
        private void ChangeKeyRequested(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() => Reset(false));
        }

        private void StartNewCheckLicense(object sender, EventArgs e)
        {
            Task.Factory.StartNew(VerifyAndUpdateLicense);
        }

        /// <summary>
        /// Takes the event's delegate as a parameter; it is null when nothing has subscribed.
        /// </summary>
        private void RaiseEvent(EventHandler licenseCheckComplete)
        {
            if (licenseCheckComplete != null)
            {
                licenseCheckComplete(this, new EventArgs());
            }
        }

        private void CheckDesawareSoftwareVersion()
        {
            CurrentLicenseVersion = new Version(GetVersionFromDlsc());

            DesawareCheckComplete = true;

            if (CurrentLicenseVersion < version8)
            {
                HasOldVersionDesawareLicense = true;
                UpdateLicense();
            }
            else
            {
                LicenseVerificationTestResult = TestResult.Success;                
                HasOldVersionDesawareLicense = false;
            }
        }

        /// <summary>
        /// Migrates a pre-8.0 license. It registers the software for the target version, pulls the
        /// updated license, and re-reads the on-disk version. RegistrationCallSuccess ends true
        /// only if registration succeeded, the update returned success and the new version is 8.0
        /// or later; otherwise the step ends in Failure with a retry message. On success
        /// HasOldVersionDesawareLicense is cleared, which lets callers go on to the warranty check.
        /// </summary>
        private void UpdateLicense()
        {
            SetLicenseProgressMessageAndLog($"Found version {CurrentLicenseVersion} in dlsc. Contacting Elderix for license migration.", Level.Information);
            RegistrationCallSuccess = new LicenseUtility().RegisterSoftware(GlobalData.ConfigurationData.Version);

            if (RegistrationCallSuccess)
            {
                var result = InstallErrorResults.notOurMachine;

                // With a debugger attached the update is skipped, so result stays non-success and
                // the migration is reported as failed.
                if (!Debugger.IsAttached)
                {
                    result = LicenseUtility.ClientLicense.UpdateLicense(false);
                }

                if (result == InstallErrorResults.success)
                {
                    // ReCache Licese Information
                    LicenseUtility.ReCacheLicenseInformation();
                    CurrentLicenseVersion = new Version(GetVersionFromDlsc());

                    if (CurrentLicenseVersion < version8)
                    {
                        // The update succeeded but the license still records a version below 8.0,
                        // so the migration is treated as failed.
                        RegistrationCallSuccess = false;
                    }
                    else
                    {
                        LicenseVerificationTestResult = TestResult.Success;                        
                        HasOldVersionDesawareLicense = false;
                    }
                }
                else
                {
                    RegistrationCallSuccess = false;
                }
            }

            if (!RegistrationCallSuccess)
            {
                SetLicenseErrorMessageAndLog("A license for a previous version was found & Elderix's registration service could not be contacted to migrate the license to the current version. Click Retry to attempt another update or contact Elderix to have your license upgraded manually.");
                LicenseVerificationTestResult = TestResult.Failure;
            }
        }

        /// <summary>
        /// Validates the license file under Common.InstallDir and builds a LicenseInformation from
        /// its server metadata, returning the SoftwareVersion string. Callers pass it to the
        /// Version constructor, which throws on a null or non-version string; the catch blocks in
        /// VerifyAndUpdateLicense and TryInstallNewLicense turn that into Failure.
        /// </summary>
        private static string GetVersionFromDlsc()
        {
            Logger.Log(Level.Debug, "Checking version on disk.");
            DesawareManager dlsManager =
                new DesawareManager
                {
                    LicenseFilePath = Common.InstallDir
                };

            dlsManager.ValidateLicense();

            // OfType keeps only the DictionaryEntry items of the metadata collection.
            List<DictionaryEntry> entries = dlsManager.ServerMetaData.OfType<DictionaryEntry>().ToList();

            LicenseInformation _licenseInformation = new LicenseInformation();
            _licenseInformation = LicenseInfoFactory.ImportLicenseInfoFromDictionaryEntries(ref _licenseInformation, entries);
            Logger.Log(Level.Debug, "Desaware dlsc version is: {0}", _licenseInformation.SoftwareVersion);
            return _licenseInformation.SoftwareVersion;
        }

        /// <summary>
        /// Raised by the offline registration panel. It sets Failure without raising
        /// LicenseCheckComplete.
        /// </summary>
        private void LicensePackageApplyFailed(object sender, EventArgs e)
        {
            SetLicenseErrorMessageAndLog("There was an error applying the selected file. You can retry or contact Elderix for further assistance.");
            LicenseVerificationTestResult = TestResult.Failure;
        }

        private void LicensePackageCreateFailed(object sender, EventArgs e)
        {
            SetLicenseErrorMessageAndLog("There was an error creating the license package. You can retry or contact Elderix for further assistance.");
            LicenseVerificationTestResult = TestResult.Failure;
        }
    }
}
