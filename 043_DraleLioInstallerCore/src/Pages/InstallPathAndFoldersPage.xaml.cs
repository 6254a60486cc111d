/*
 * Wizard page that collects the install directory, optional reports, data, backup, logs and
 * multimedia storage folders, and a flag for choosing features. SetPageData fills the controls
 * from saved InstallPathAndFoldersData or from defaults. Checking the shared-folders box fills
 * each folder box from SettingsCommonWrapper or from a subfolder of the install path. GetPageData
 * reads the boxes back into a new data object and the static Common settings, then creates the
 * install directory. The multimedia path falls back from settings to a database value cached in a
 * static field, then to a default under the install path; the cache is cleared on every page load.
 */
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Properties;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.SQL;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using System;
using System.Data.SqlClient;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common = jaltaRen.BAL.Settings.Common;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.IO;
using jaltaRen.Framework.Common.DraleLioSetup;
using DraleLio.Installer.Core.UserControls;
using jaltaRen.DataAccess;

namespace DraleLio.Installer.Core.Pages
{
    /// <summary>
    /// Interaction logic for InstallPathAndFoldersPage.xaml
    /// </summary>
    public partial class InstallPathAndFoldersPage : BasePage, INotifyPropertyChanged
    {

        #region ' Fields '
        private bool mSpecifyFeaturesToEnable = false;
        private string mBackupPath;
        private string mDataPath;
        private string mInstallPath;
        private string mLogsPath;
        private string mReportsPath;
        private string mMultimediaStoragePath;
        /// <summary>
        /// Static, so it is shared by every instance of the page. Null means either not yet read or
        /// the query found nothing; both cases trigger a new database query on the next access.
        /// </summary>
        private static string mMultimediaStorageValueInDB;
        #endregion

        #region ' Properties '

        /// <summary>
        /// Lazily reads the value through GetMultimediaStoragePathFromDatabase and stores it.
        /// Because ?? only skips the query while the field is non-null, a null result is queried
        /// again on each later access.
        /// </summary>
        private static string MultimediaStorageValueInDB => mMultimediaStorageValueInDB ?? (mMultimediaStorageValueInDB = GetMultimediaStoragePathFromDatabase());

        #endregion
        /// <summary>
        /// Construct a new instance of this page
        /// </summary>
        public InstallPathAndFoldersPage()
        {
            InitializeComponent();

            SetToolTips();

            // Uses the runtime type name, so a derived page would get its own class name rather
            // than this one.
            Name = GetType().Name;

            // Regex.Replace removes every case-sensitive occurrence of "Repair " from the
            // deployment name, so a name such as "Repair X" is shown as "X".
            WhereToInstallText.Text = $@"Where do you want to install the {Regex.Replace(GlobalData.ConfigurationData.DeploymentName, "Repair ", string.Empty)}?";
        }

        #region ' Properties '

        /// <summary>
        /// Each path setter stores the value and raises PropertyChanged so bindings refresh.
        /// GetPageData reads the folder text boxes directly and uses only InstallPath from these
        /// properties.
        /// </summary>
        public string InstallPath
        {
            get => mInstallPath;

            set { mInstallPath = value; OnPropertyChanged(nameof(InstallPath)); }
        }

        public string DataPath
        {
            get => mDataPath;

            set { mDataPath = value; OnPropertyChanged(nameof(DataPath)); }
        }

        public string ReportsPath
        {
            get => mReportsPath;

            set { mReportsPath = value; OnPropertyChanged(nameof(ReportsPath)); }
        }

        public string LogsPath
        {
            get => mLogsPath;

            set { mLogsPath = value; OnPropertyChanged(nameof(LogsPath)); }
        }

        /// <summary>
        /// SetPageData sets this from saved data, or to true by default for a Standard deployment.
        /// GetPageData copies it into the page data.
        /// </summary>
        public bool SpecifyFeaturesToEnable
        {
            get => mSpecifyFeaturesToEnable;

            set
            {
                mSpecifyFeaturesToEnable = value;
                OnPropertyChanged(nameof(SpecifyFeaturesToEnable));
            }
        }

        public string BackupPath
        {
            get => mBackupPath;

            set { mBackupPath = value; OnPropertyChanged(nameof(BackupPath)); }
        }

        public string MultimediaStoragePath
        {
            get => mMultimediaStoragePath;

            set { mMultimediaStoragePath = value; OnPropertyChanged(nameof(MultimediaStoragePath)); }
        }

        #endregion

        #region ' Methods '

        /// <summary>
        /// Set the tooltips to their defaults
        /// </summary>
        private void SetToolTips()
        {
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, "Started " + nameof(InstallPathAndFoldersPage) + "." + nameof(SetToolTips));

            // Only the install path grid gets a tooltip here. The Next panel's tooltip is set in
            // ProcessNextClickCanExecute.
            InstallPathGrid.ToolTip = Utility.CreateToolTip(Properties.Resources.InstallPathAndFolderPageInstallPathHeaderToolTip, Properties.Resources.InstallPathAndFolderPageInstallPathBodyToolTip);

            Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, "Finished " + nameof(InstallPathAndFoldersPage) + "." + nameof(SetToolTips));
        }

        /// <summary>
        /// Command query for the Next button. It allows Next only when InstallPathBox exists and
        /// none of the install, data, reporting, logs or backup boxes has a binding validation
        /// error. Each error message is collected into the Next tooltip.
        /// </summary>
        private void ProcessNextClickCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var sb = new StringBuilder();

            // If InstallPathBox is null, the command is disabled and the tooltip gets the header
            // with an empty body.
            if (InstallPathBox != null)
            {
                // Starts as allowed; each failing box clears it and adds a line. For example,
                // errors on both the data and backup boxes give a two-line tooltip.
                e.CanExecute = true;

                if (Validation.GetHasError(InstallPathBox))
                {
                    sb.AppendLine(@"resolve errors on the install path.");
                    e.CanExecute = false;
                }
                if (Validation.GetHasError(DataDirPathBox))
                {
                    sb.AppendLine(@"resolve errors on the data directory path.");
                    e.CanExecute = false;
                }
                if (Validation.GetHasError(ReportingPathBox))
                {
                    sb.AppendLine(@"resolve errors on the reporting directory path.");
                    e.CanExecute = false;
                }
                if (Validation.GetHasError(LogsFolderPath))
                {
                    sb.AppendLine(@"resolve errors on the logs directory path.");
                    e.CanExecute = false;
                }
                if (Validation.GetHasError(BackupPathBox))
                {
                    sb.AppendLine(@"resolve errors on the backup directory path.");
                    e.CanExecute = false;
                }
            }
            else
            {
                e.CanExecute = false;
            }

            if (e.CanExecute)
            {
                var tooltip = Utility.CreateToolTip(Properties.Resources.NextButtonSuccessHeaderToolTip, Properties.Resources.NextButtonSuccessToolTipContent);

                NextPanel.ToolTip = tooltip;
            }
            else
            {
                // TrimEnd drops the newline left by the last AppendLine.
                NextPanel.ToolTip = Utility.CreateToolTip(Properties.Resources.NextButtonHeaderToolTip, sb.ToString().TrimEnd());
            }

            // allow user to continue on the page with validation errors if Ctrl + Alt + Shift are left pressed at the same time
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt) && Keyboard.IsKeyDown(Key.LeftShift))
            {
                e.CanExecute = true;
            }
        }

        /// <summary>
        /// Collects the install path and the specified folder paths from the page and stores them in the settings
        /// </summary>
        /// <returns>Instance of <see cref="BaseData"/></returns>
        public override BaseData GetPageData()
        {
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, "Started " + nameof(InstallPathAndFoldersPage) + "." + nameof(GetPageData));

            // The chained assignment stores the same value in both the result and the static
            // Common.InstallDir. That value is InstallPath passed through AppendIfDoesNotEndWith
            // with a backslash.
            var result = new InstallPathAndFoldersData
            {
                InstallDir = Common.InstallDir = InstallPath.AppendIfDoesNotEndWith(@"\")
            };

            // An empty box leaves both the result field and the matching Common setting untouched,
            // so any earlier Common value stays in place.
            if (!string.IsNullOrEmpty(ReportingPathBox.Text))
            {
                result.ReportsDir = Common.ReportingDir = ReportingPathBox.Text;
            }
            if (!string.IsNullOrEmpty(DataDirPathBox.Text))
            {
                result.DataDir = Common.DataDir = DataDirPathBox.Text;
            }
            if (!string.IsNullOrEmpty(BackupPathBox.Text))
            {
                result.BackupDir = Common.BackupDir = BackupPathBox.Text;
            }
            if (!string.IsNullOrEmpty(LogsFolderPath.Text))
            {
                result.LogsDir = Common.LogsDir = LogsFolderPath.Text;
            }
            // Unlike the other folders, this one is always set. An empty box falls back to the
            // chain in GetMultimediaStoragePath.
            result.MultimediaStorageDir = Common.MultimediaStoragePath = string.IsNullOrEmpty(MultimediaStoragePathBox.Text)
                ? GetMultimediaStoragePath()
                : MultimediaStoragePathBox.Text;

            result.SpecifyFeaturesToEnable = SpecifyFeaturesToEnable;

            // Uses the InstallPath property, not the adjusted value stored above. Any exception
            // from CreateDirectory is not caught in this method.
            if (!Directory.Exists(InstallPath))
            {
                Directory.CreateDirectory(InstallPath);
            }

            Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, "Finished " + nameof(InstallPathAndFoldersPage) + "." + nameof(GetPageData));
            return result;
        }

        /// <summary>
        /// Set the screen with values existing in settings
        /// </summary>
        public override void SetPageData()
        {
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, "Started " + nameof(InstallPathAndFoldersPage) + "." + nameof(SetPageData));

            try
            {
                // Data saved on an earlier visit takes priority. Without it, only a Standard
                // deployment switches the checkbox on, and other types leave it false.
                if (GlobalData.ConfigurationData.GetDataForType<InstallPathAndFoldersData>() is InstallPathAndFoldersData data)
                {
                    InstallPath = data.InstallDir;

                    ReportingPathBox.Text = data.ReportsDir;
                    DataDirPathBox.Text = data.DataDir;
                    BackupPathBox.Text = data.BackupDir;
                    LogsFolderPath.Text = data.LogsDir;
                    MultimediaStoragePathBox.Text = data.MultimediaStorageDir;

                    SpecifyFeaturesToEnable = data.SpecifyFeaturesToEnable;
                }
                else if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Standard)
                {
                    // Turn the checkbox on by default for normal Standard install, AKA not upgrade
                    SpecifyFeaturesToEnable = true;
                }

                // For a ManagerRole deployment, the feature checkbox and the folder section are
                // hidden whatever data was restored.
                if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.ManagerRole)
                {
                    SpecifyFeaturesCheckBox.Visibility = Visibility.Collapsed;
                    SpecifyShredFolders.Visibility = Visibility.Collapsed;
                }

                // The box is filled from the static Common.InstallDir, which GetPageData updates,
                // rather than from data.InstallDir.
                InstallPathBox.Text = Common.InstallDir;
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so the page can be left partly filled.
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, "Exception caught while attempting to run " + nameof(InstallPathAndFoldersPage) + "." + nameof(SetPageData) + ": " + e);
            }

            Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, "Finished " + nameof(InstallPathAndFoldersPage) + "." + nameof(SetPageData));
        }

        private void SpecifySharedFoldersChecked(object sender, RoutedEventArgs e)
        {
            SpecifiedFolderViewer.Visibility = Visibility.Visible;

            // Each folder box takes the existing setting if one is present. Otherwise it uses a
            // subfolder of the current install box text; for example, "C:\App" gives
            // "C:\App\PersistedReports".
            ReportingPathBox.Text = string.IsNullOrEmpty(SettingsCommonWrapper.ReportingDir)
                ? Path.Combine(InstallPathBox.Text, "PersistedReports")
                : SettingsCommonWrapper.ReportingDir;

            DataDirPathBox.Text = string.IsNullOrEmpty(SettingsCommonWrapper.DataDir)
                ? Path.Combine(InstallPathBox.Text, "DataDirectory")
                : SettingsCommonWrapper.DataDir;

            BackupPathBox.Text = string.IsNullOrEmpty(SettingsCommonWrapper.BackupDir)
                ? Path.Combine(InstallPathBox.Text, "BackupFiles")
                : SettingsCommonWrapper.BackupDir;

            LogsFolderPath.Text = string.IsNullOrEmpty(SettingsCommonWrapper.LogsDir)
                ? Path.Combine(InstallPathBox.Text, "Logs")
                : SettingsCommonWrapper.LogsDir;

            // Unlike the boxes above, the multimedia path uses the settings, database and default
            // chain.
            MultimediaStoragePathBox.Text = GetMultimediaStoragePath();
        }

        private void SpecifySharedFoldersUnchecked(object sender, RoutedEventArgs e)
        {
            // Clearing the boxes makes GetPageData skip the four folder paths and use
            // GetMultimediaStoragePath for multimedia storage.
            SpecifiedFolderViewer.Visibility = Visibility.Collapsed;

            ReportingPathBox.Text = string.Empty;
            DataDirPathBox.Text = string.Empty;
            BackupPathBox.Text = string.Empty;
            LogsFolderPath.Text = string.Empty;
            MultimediaStoragePathBox.Text = string.Empty;
        }

        /// <summary>
        /// Data Binding Property Changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Event Raiser for Data Binding
        /// </summary>
        /// <param name="propertyName">Name of the Property changed</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Null-conditional invoke, so raising the event with no subscribers does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Three-step fallback: the value from SettingsCommonWrapper, then the cached database
        /// value, then DataDirectory\SearchStorage under the install box text. An empty string at
        /// any step counts as missing.
        /// </summary>
        private string GetMultimediaStoragePath()
        {
            var value = SettingsCommonWrapper.MultimediaStoragePath;

            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }

            value = MultimediaStorageValueInDB;

            if (string.IsNullOrEmpty(value))
            {
                return Path.Combine(InstallPathBox.Text, "DataDirectory", "SearchStorage");
            }

            return value;
        }

        /// <summary>
        /// Reads the multimedia storage path from the first row of the enterprise config table. It
        /// returns null when any precondition fails, the table or row is missing, the value is
        /// empty, or an exception occurs.
        /// </summary>
        private static string GetMultimediaStoragePathFromDatabase()
        {
            try
            {
                var connectionString = Server.ConnectionString;
                // Each check returns early to null without opening a connection, e.g. when the
                // connection string is empty or the ZENVAFEN data database does not exist.
                if (!string.IsNullOrEmpty(connectionString) &&
                    ConnectionUtilty.IsConnectionValid(connectionString) &&
                    ConnectionUtilty.DoesDBExist(Properties.Resources.ZENVAFENDataDatabaseName, connectionString))
                {
                    using (var connection = new SqlConnection(connectionString))
                    {
                        connection.Open();

                        // Check for table existence
                        var tableExists = new SqlUtility().DoesTableExist(connection, "tblEnterpriseConfig_Enterprise");

                        if (tableExists)
                        {
                            // Both the column and table names are fixed constants, and TOP 1
                            // limits the result to a single row.
                            var cmdStr = string.Format("SELECT TOP 1 {0} from {1}", "MultimediaStoragePath", "tblEnterpriseConfig_Enterprise");
                            var cmd = new SqlCommand(cmdStr, connection);
                            using (var sqlDataReader = cmd.ExecuteReader())
                            {
                                // The loop returns on the first row, so at most one row is read.
                                // An empty table falls through to return null.
                                while (sqlDataReader.Read())
                                {
                                    var value = sqlDataReader["MultimediaStoragePath"];
                                    // The as cast turns DBNull or a non-string value into null,
                                    // and an empty string also yields null.
                                    return !string.IsNullOrEmpty(value as string) ? value.ToString() : null;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only as a warning, after which the method falls through and returns null,
                // letting callers use the default path.
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, "Friendly warning: error occurred while attempting to get the Multimedia Storage Path. Exception: {0}", ex);
            }

            return null;
        }

        #endregion

        #region ' Event Handlers '

        public override void BasePage_Loaded(object sender, RoutedEventArgs e)
        {
            base.BasePage_Loaded(sender, e);

            // Clears the static cache so the next access queries the database again instead of
            // reusing a value from an earlier load.
            mMultimediaStorageValueInDB = null;
            ConfigureInstallPathsAbility();
        }

        private void ConfigureInstallPathsAbility()
        {
            // The install path and multimedia storage controls are editable only on a clean
            // install. The other folder boxes are not affected here.
            InstallPathBox.IsEnabled = Utility.IsCleanInstall;
            BrowseForInstallFolderButton.IsEnabled = Utility.IsCleanInstall;
            BrowseForMultimediaStoragePathButton.IsEnabled = Utility.IsCleanInstall;
            MultimediaStoragePathBox.IsEnabled = Utility.IsCleanInstall;
        }
        #endregion
    }
}
