/*
 * Lets the user create an offline license package in a chosen folder, or apply a license package
 * file, running either job on one BackgroundWorker so the UI stays responsive. A button handler
 * asks for a path, sets the busy flag and a Checking result, records the job in
 * mRegistrationAction, then starts the worker with the path. DoWork reads that field to call the
 * license utility. The completion handler reads it again to clear the busy flag, set the success
 * flag and test result, and raise the matching success or failure event. Property setters notify
 * the bindings on LayoutRoot.
 */
#region using directives

using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using jaltaRen.Framework.Common.Logging;
using Control = System.Windows.Controls.Control;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;

#endregion using directives

namespace DraleLio.Installer.Core.UserControls
{
    public partial class OfflineRegistrationControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Tells the shared worker's DoWork and completion handlers which job was started; only one
        /// value is held at a time, so it must be set before the worker starts.
        /// </summary>
        public enum RegistrationAction
        {
            Create,
            Apply
        }

        /// <summary>
        /// One worker serves both jobs, and a BackgroundWorker runs one job at a time, so a create
        /// and an apply cannot overlap on it.
        /// </summary>
        readonly BackgroundWorker mLicenseWorker = new BackgroundWorker();
        TestResult mApplyLicensePackageTestResult;
        TestResult mCreateLicensePackageTestResult;
        bool mLicenseIsCreated;
        bool mLicenseIsApplied;
        bool mIsProcessingApply;
        bool mIsProcessingCreate;
        ILicenseUtility mLisLicenseUtility;
        /// <summary>
        /// Written on the UI thread just before RunWorkerAsync and read by both worker handlers;
        /// changing it while a job runs would make the completion handler update the wrong set of
        /// properties.
        /// </summary>
        RegistrationAction mRegistrationAction;


        #region Events
        /// <summary>
        /// This event is fired when the user have applied a valid license package.
        /// </summary>
        public event EventHandler LicensePackageSuccessfullyApplied;

        /// <summary>
        /// This event is fired when applying a license package failed.
        /// </summary>
        public event EventHandler LicensePackageApplyFailed;

        /// <summary>
        /// This event is fired when the user have created a license package.
        /// </summary>
        public event EventHandler LicensePackageSuccessfullyCreated;


        /// <summary>
        /// This event is fired when creating a license package failed.
        /// </summary>
        public event EventHandler LicensePackageCreateFailed;

        /// <summary>
        /// This event is fired when the user have selected to change his license key.
        /// </summary>
        public event EventHandler ChangeLicenseKeyOptionSelected;

        #endregion Events

        #region Public Properties

        /// <summary>
        /// Raised when a bound property value changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Status Properties

        /// <summary>
        /// Each status setter raises PropertyChanged on every assignment, even when the value is
        /// unchanged, so bound elements refresh each time.
        /// </summary>
        public TestResult ApplyLicensePackageTestResult
        {
            get { return mApplyLicensePackageTestResult; }
            set
            {
                mApplyLicensePackageTestResult = value;
                OnPropertyChanged("ApplyLicensePackageTestResult");
            }
        }

        public TestResult CreateLicensePackageTestResult
        {
            get { return mCreateLicensePackageTestResult; }
            set
            {
                mCreateLicensePackageTestResult = value;
                OnPropertyChanged(nameof(CreateLicensePackageTestResult));
            }
        }

        public bool LicenseIsCreated
        {
            get { return mLicenseIsCreated; }
            set
            {
                mLicenseIsCreated = value;
                OnPropertyChanged(nameof(LicenseIsCreated));
            }
        }

        public bool LicenseIsApplied
        {
            get { return mLicenseIsApplied; }
            set
            {
                mLicenseIsApplied = value;
                OnPropertyChanged(nameof(LicenseIsApplied));
            }
        }

        public bool IsProcessingApply
        {
            get { return mIsProcessingApply; }
            set
            {
                mIsProcessingApply = value;
                OnPropertyChanged("IsProcessingApply");
            }
        }

        public bool IsProcessingCreate
        {
            get { return mIsProcessingCreate; }
            set
            {
                mIsProcessingCreate = value;
                OnPropertyChanged("IsProcessingCreate");
            }
        }

        #endregion Status Properties

        public virtual void OnPropertyChanged(string propName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }


        #endregion Public Properties

        #region Constructor
        public OfflineRegistrationControl()
        {
            InitializeComponent();
            // Bindings inside LayoutRoot resolve against this control, so the status properties
            // drive the XAML directly.
            LayoutRoot.DataContext = this;

            mLisLicenseUtility = new LicenseUtility();

            // The handlers are attached once here, and each later RunWorkerAsync call reuses them.
            mLicenseWorker.DoWork += LicenseWorkerOnDoWork;
            mLicenseWorker.RunWorkerCompleted += LicenseWorkerOnRunWorkerCompleted;
        }
        #endregion Constructor
        #region Background Worker
        /// <summary>
        /// Exceptions thrown in DoWork arrive here as Error rather than being raised, so a null
        /// Error means the license call finished without throwing. Both branches clear the busy
        /// flag before the events fire.
        /// </summary>
        private void LicenseWorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            switch (mRegistrationAction)
            {
                case RegistrationAction.Create:
                    IsProcessingCreate = false;
                    if (runWorkerCompletedEventArgs.Error == null)
                    {
                        LicenseIsCreated = true;
                        CreateLicensePackageTestResult = TestResult.Success;
                        RaiseEvent(LicensePackageSuccessfullyCreated);
                    }
                    else
                    {
                        // The create path logs the whole exception, while the apply path below
                        // logs only its Message.
                        Logger.Log(Level.Error, "Exception caught during offline license package creation. {0}", runWorkerCompletedEventArgs.Error);
                        LicenseIsCreated = false;
                        CreateLicensePackageTestResult = TestResult.Failure;
                        RaiseEvent(LicensePackageCreateFailed);
                    }
                    break;

                case RegistrationAction.Apply:
                    IsProcessingApply = false;
                    if (runWorkerCompletedEventArgs.Error == null)
                    {
                        LicenseIsApplied = true;
                        ApplyLicensePackageTestResult = TestResult.Success;
                        RaiseEvent(LicensePackageSuccessfullyApplied);
                    }
                    else
                    {
                        Logger.Log(Level.Error, "Exception caught while applying license package. {0}", runWorkerCompletedEventArgs.Error.Message);
                        LicenseIsApplied = false;
                        ApplyLicensePackageTestResult = TestResult.Failure;
                        RaiseEvent(LicensePackageApplyFailed);
                    }

                    break;
            }
        }

        /// <summary>
        /// Runs off the UI thread; any exception from the license utility, including the invalid
        /// license one thrown by ApplyLicenseFile, ends the job and is passed to the completion
        /// handler.
        /// </summary>
        void LicenseWorkerOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // This is the folder for Create or the package file path for Apply, as passed to
            // RunWorkerAsync by the button handlers.
            var eventualFilePath = (String)doWorkEventArgs.Argument;

            switch (mRegistrationAction)
            {
                case RegistrationAction.Create:
                    doWorkEventArgs.Result = RegistrationAction.Create;
                    CreateLicensePackage(eventualFilePath);
                    break;

                case RegistrationAction.Apply:
                    doWorkEventArgs.Result = RegistrationAction.Apply;
                    ApplyLicenseFile(eventualFilePath);
                    break;
            }
        }
        #endregion Background Worker

        #region Events

        void ApplyLicensePackageButtonOnClick(object sender, RoutedEventArgs e)
        {
            var pathToLicensePackage = GetPathToLicensePackageFileFromUser();
            // An empty path means the dialog was not confirmed, so nothing starts and the status
            // stays untouched.
            if (string.IsNullOrEmpty(pathToLicensePackage)) return;

            IsProcessingApply = true;
            ApplyLicensePackageTestResult = TestResult.Checking;
            // The action must be stored before starting the worker because DoWork reads it on the
            // worker thread.
            mRegistrationAction = RegistrationAction.Apply;
            mLicenseWorker.RunWorkerAsync(pathToLicensePackage);
        }

        void CreateLicensePackageButtonOnClick(object sender, RoutedEventArgs e)
        {
            var directoryOfLicensePackage = GetPathToDirectoryOfLicensePackageFromUser();
            // A cancelled folder selection yields an empty path here, leaving the create state
            // untouched.
            if (string.IsNullOrEmpty(directoryOfLicensePackage)) return;

            IsProcessingCreate = true;
            CreateLicensePackageTestResult = TestResult.Checking;
            mRegistrationAction = RegistrationAction.Create;
            mLicenseWorker.RunWorkerAsync(directoryOfLicensePackage);
        }
        #endregion Events

        #region Public Methods

        static String GetPathToDirectoryOfLicensePackageFromUser(bool showNewFolderButton = true)
        {
            var folderBrowserDialog = new FolderBrowserDialog
            {
                ShowNewFolderButton = showNewFolderButton
            };
            // The caller sees cancellation as an empty SelectedPath, since a new dialog starts
            // with no folder selected.
            folderBrowserDialog.ShowDialog();
            return folderBrowserDialog.SelectedPath;
        }

        static String GetPathToLicensePackageFileFromUser()
        {
            var fileDialog = new OpenFileDialog();
            // Any result other than OK returns an empty string, which the click handler treats as
            // no selection.
            if (fileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK ||
                !fileDialog.CheckFileExists) return String.Empty;

            return fileDialog.FileName;
        }

        /// <summary>
        /// Clears the busy and success flags so the control can be reused; the two TestResult
        /// properties keep their last values.
        /// </summary>
        public void Reset()
        {
            IsProcessingCreate = false;
            IsProcessingApply = false;
            LicenseIsApplied = false;
            LicenseIsCreated = false;
        }

        #endregion Public Methods

        #region Private Methods
        #region License Methods

        /// <summary>
        /// Backs up the current license file before applying the new package, then validates it;
        /// the throw turns an applied but invalid license into a failed Apply in the completion
        /// handler. An empty path does nothing and so counts as success.
        /// </summary>
        void ApplyLicenseFile(String pathToLicensePackage)
        {
            if (!String.IsNullOrEmpty(pathToLicensePackage))
            {
                mLisLicenseUtility.BackupZenvafenLicenseFile();
                mLisLicenseUtility.ApplyLicenseFile(pathToLicensePackage);
                if (!mLisLicenseUtility.HasValidLicense())
                {
                    throw new Exception("Invalid License File");
                }
            }
        }

        /// <summary>
        /// An empty directory does nothing, which the completion handler then reports as a
        /// successful create.
        /// </summary>
        void CreateLicensePackage(String eventualDirectoryOfLicensePackage)
        {
            if (!String.IsNullOrEmpty(eventualDirectoryOfLicensePackage))
            {
                mLisLicenseUtility.CreateLicensePackageOffline(eventualDirectoryOfLicensePackage, false, true, true, true);
            }
        }

        #endregion License Methods

        #region Common Methods

        /// <summary>
        /// Takes the event's delegate as a parameter, so the null check and the call use the same
        /// snapshot even if subscribers change meanwhile.
        /// </summary>
        void RaiseEvent(EventHandler handler)
        {
            if (handler != null) handler(this, new EventArgs());
        }

        #endregion Common Methods
        #endregion Private Methods

        /// <summary>
        /// Only forwards the request; the subscriber decides how the license key is changed.
        /// </summary>
        void ChangeLicenseKeyButtonOnClick(object sender, RoutedEventArgs e)
        {
            RaiseEvent(ChangeLicenseKeyOptionSelected);
        }
    }
}
