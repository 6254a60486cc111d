/*
 * Drives an installer wizard page that checks a legacy Elasticsearch service and cluster, lets the
 * user choose how old indexes and snapshots are handled during migration, and tests whether the
 * install and data drives have room for it. RefreshCalculatedData first runs ElasticIsHealthy,
 * which hides the page content. If the service is stopped, the client is disconnected or the
 * cluster is red, it starts a background wait that re-runs the refresh once the condition clears;
 * otherwise it reads index, document and snapshot totals into fields. UpdateDiskSpaceTotals turns
 * those fields and the chosen option into required-space figures, pass/fail results and UI text,
 * and ProcessNextClickCanExecute gates the Next command on health and those results. A shared
 * CancellationTokenSource, replaced under a lock, ties the background waits to the page, and UI
 * updates go through the Dispatcher because the waits run off the UI thread.
 */
using jaltaRen.BAL.Settings;
using jaltaRen.ZENVAFEN;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Properties;
using DraleLio.Installer.Core.UserControls;
using DraleLio.Installer.Core.Utilities;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace DraleLio.Installer.Core.Pages
{
    public partial class ElasticsearchMigrationPage : BasePage, INotifyPropertyChanged, IComponentConnector
    {
        #region Private Members

        //Common
        private LegacyElasticsearchUtil mLegacyClient;
        /// <summary>
        /// Pass/fail outcomes of the install-drive and data-drive space checks, assigned by
        /// UpdateDiskSpaceTotals and exposed through properties that raise change notification.
        /// </summary>
        private TestResult mStorageCheckResult;
        private TestResult mDataCheckResult;

        /// <summary>
        /// Index path read from the old Elasticsearch configuration; its first character becomes
        /// mDataDriveLetter.
        /// </summary>
        private string mIndexLocationPath;
        /// <summary>
        /// Snapshot path is the SearchStorage folder under Common.BackupDir and is used only in the
        /// displayed path text.
        /// </summary>
        private string mSnapshotLocationPath;
        /// <summary>
        /// Selects which branch of the two requirement formulas applies and which indexes count
        /// toward reclaimed space.
        /// </summary>
        private MigrationOption mMigrationOption;
        private bool mKeepOldSnapshots;

        //Install space requirements
        private string mInstallDriveLetter;
        /// <summary>
        /// Drive letters are the uppercased first character of the install directory and of the
        /// index path, so d:\Data gives D.
        /// </summary>
        private string mDataDriveLetter;
        private System.IO.DriveInfo mInstallDrive;
        private System.IO.DriveInfo mDataDrive;
        /// <summary>
        /// True when the install and index paths share a drive letter; then a single combined
        /// storage check replaces separate storage and data checks.
        /// </summary>
        private bool mSameDrive;
        private bool mHasEnoughDataDiskSpace;
        private bool mHasEnoughStorageDiskSpace;
        /// <summary>
        /// Bytes at the high disk watermark for the install drive, derived from its total size; it
        /// feeds only the data-drive requirement.
        /// </summary>
        private double mHighDiskWatermarkInstallDriveSize;
        /// <summary>
        /// Set equal to the total index size in RefreshCalculatedData, so the new cluster's
        /// snapshot is counted as large as all current indexes together.
        /// </summary>
        private double mNewClusterSnapshotSize;
        private double mTotalIndexSize;
        private double mLargestIndexSize;
        private long mTotalDocuments;
        private double mTotalOldSnapshotsSize;
        /// <summary>
        /// Output of GetMinimumRequiredStorageDiskSpace rather than an input; it is only displayed
        /// in the reclaimed-space text.
        /// </summary>
        private double mReclaimedDiskSpace;
        private string mEstimatedMigrationTime;
        /// <summary>
        /// True when Common.BackupDir begins with the install drive letter, meaning snapshots land
        /// on the install drive rather than elsewhere.
        /// </summary>
        private bool mSnapshotsOnSameDrive;

        /// <summary>
        /// Math.Pow(1024, 3) is 1,073,741,824, which fits an int, so this is 40 GiB (42,949,672,960
        /// bytes), the base of every storage-drive requirement.
        /// </summary>
        private readonly double mCriticalFreeSpaceRequired = 40.0d * (int)Math.Pow(1024, 3);
        /// <summary>
        /// 10 GiB (10,737,418,240 bytes) added to every data-drive requirement.
        /// </summary>
        private readonly double mDataDriveBuffer = 10.0d * (int)Math.Pow(1024, 3);

        /// <summary>
        /// Shared by the three background waits; ElasticIsHealthy and GetPageData cancel it and
        /// swap in a fresh source under cancelTokenLock.
        /// </summary>
        private CancellationTokenSource cancelToken = new CancellationTokenSource();
        private readonly object cancelTokenLock = new object();
        #endregion

        #region Public Properties

        public LegacyElasticsearchUtil LegacyClient
        {
            get { return mLegacyClient; }
            set { mLegacyClient = value; }
        }

        /// <summary>
        /// The setter goes through OnPropertyChanged, which also recomputes disk totals, so
        /// choosing an option refreshes requirements, results and texts.
        /// </summary>
        public MigrationOption MigrationOption 
        {
            get { return mMigrationOption; }
            set
            {
                mMigrationOption = value;
                OnPropertyChanged("MigrationOption");
            }
        }
        public string IndexDataPath { get; }

        /// <summary>
        /// Like MigrationOption, assigning this recomputes disk totals before raising the change.
        /// </summary>
        public bool KeepOldSnapshots
        {
            get { return mKeepOldSnapshots; }
            set
            {
                mKeepOldSnapshots = value;
                OnPropertyChanged("KeepOldSnapshots");
            }
        }
        /// <summary>
        /// These raise change notification without recomputing disk totals, unlike the properties
        /// that use OnPropertyChanged.
        /// </summary>
        public TestResult StorageCheckResult
        {
            get { return mStorageCheckResult; }
            set { mStorageCheckResult = value; NotifyPropertyChanged("StorageCheckResult"); }
        }
        public TestResult DataCheckResult
        {
            get { return mDataCheckResult; }
            set { mDataCheckResult = value; NotifyPropertyChanged("DataCheckResult"); }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Tool tips are set after InitializeComponent because they attach to controls it creates.
        /// The initial refresh runs only if the legacy service is installed; otherwise the drive
        /// fields stay null and UpdateDiskSpaceTotals skips its UI work until a later refresh
        /// succeeds.
        /// </summary>
        public ElasticsearchMigrationPage()
        {
            InitializeComponent();
            SetToolTips();

            // Client for a local endpoint; all health, size and migration queries on this page go
            // through it.
            mLegacyClient = new LegacyElasticsearchUtil("http://localhost:9200", 0, false);

            if (mLegacyClient.ServiceInstalled())
            {
                RefreshCalculatedData();
            }

            // required to access keyboard shortcuts at this level
            this.Name = this.GetType().Name;
        }
        #endregion

        #region Public Methods
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged directly with no disk-space recalculation, in contrast to
        /// OnPropertyChanged.
        /// </summary>
        public void NotifyPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        /// <summary>
        /// Healthy means a non-null, connected client whose cluster health exists and is not Red,
        /// so Yellow and Green both pass. The conditions short-circuit in that order, and any
        /// exception is logged and reported as unhealthy.
        /// </summary>
        public bool ClusterIsHealthy()
        {
            try
            {
                return LegacyClient != null
                       && LegacyClient.Connected
                       && LegacyClient.GetClusterHealth() != null
                       && (LegacyClient.GetClusterHealth().status != Elasticsearch.Net.Health.Red);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to check cluster state. {0}", e);
            }

            return false;
        }

        /// <summary>
        /// Shows a warning, which hides the Recheck button, then blocks in CheckService on a
        /// background task started with the current token. If the service has started afterwards,
        /// it refreshes data and totals, which re-runs ElasticIsHealthy; any exception from the
        /// check replaces the warning with an error that shows Recheck.
        /// </summary>
        public void WaitForServiceStart()
        {
            DisplayError(String.Format(Properties.Resources.ElasticsearchServiceNotStartedWaiting, "5 minutes"), true);

            Task.Factory.StartNew(() =>
            {
                try
                {
                    LegacyClient.CheckService(cancelToken.Token);
                    if (LegacyClient.ServiceStarted()) { RefreshCalculatedData(); UpdateDiskSpaceTotals(); }
                }
                catch
                {
                    DisplayError(Properties.Resources.ElasticsearchServiceNotStarted);
                }
            }, cancelToken.Token);
        }

        /// <summary>
        /// Same pattern as WaitForServiceStart, applied to the client connection; the error text
        /// includes the Elasticsearch logs directory.
        /// </summary>
        public void WaitForClientConnect()
        {
            DisplayError(String.Format(Properties.Resources.ElasticsearchNotConnectedWaiting, "5 minutes"), true);
            Task.Factory.StartNew(() =>
            {
                try
                {
                    LegacyClient.CheckConnection(cancelToken.Token);
                    if (LegacyClient != null && LegacyClient.Connected)
                    {
                        RefreshCalculatedData();
                        UpdateDiskSpaceTotals();
                    }
                }
                catch
                {
                    DisplayError(String.Format(Properties.Resources.ElasticsearchNotConnected, Common.ElasticLogsDir));
                }
            }, cancelToken.Token);
        }

        /// <summary>
        /// Same pattern for a red cluster; success is judged by ClusterIsHealthy after CheckCluster
        /// returns.
        /// </summary>
        public void WaitForClusterHealthy()
        {
            DisplayError(String.Format(Properties.Resources.ElasticsearchClusterRedTextWaiting, "5 minutes"), true);
            Task.Factory.StartNew(() =>
            {
                try
                {
                    LegacyClient.CheckCluster(cancelToken.Token);
                    if (ClusterIsHealthy()) { RefreshCalculatedData(); UpdateDiskSpaceTotals(); }
                }
                catch
                {
                    DisplayError(Properties.Resources.ElasticsearchClusterRedText);
                }
            }, cancelToken.Token);
        }

        /// <summary>
        /// Marshals to the UI thread with Dispatcher.Invoke so background waits can call it. A
        /// warning shows the warning icon and hides Recheck and the error icon because a wait is
        /// still running; an error does the reverse. The text is logged at the matching level.
        /// </summary>
        public void DisplayError(string errorText, bool isWarning = false)
        {
            this.Dispatcher.Invoke(() =>
            {
                ElasticErrorText.Text = errorText;
                ClusterWarningPanel.Visibility = Visibility.Visible;
                RecheckButton.Visibility = isWarning ? Visibility.Collapsed : Visibility.Visible;
                ErrorImage.Visibility = isWarning ? Visibility.Collapsed : Visibility.Visible;
                WarningImage.Visibility = isWarning ? Visibility.Visible : Visibility.Collapsed;

                Logger.Log(this, isWarning ? Level.Warning : Level.Error, ElasticErrorText.Text);
            });
        }

        /// <summary>
        /// Cancels any pending background wait before the page hands over its data, so a late wait
        /// won't refresh a page that has been left. Only the option and keep-snapshots flag are
        /// returned.
        /// </summary>
        public override BaseData GetPageData()
        {
            Logger.Log(this, Level.Debug, "Started GetPageData");

            lock (cancelTokenLock)
            {
                cancelToken.Cancel();
                cancelToken = new CancellationTokenSource();
            }

            var data = new ElasticsearchData();
            data.MigrationOption = MigrationOption;
            data.KeepOldSnapshots = KeepOldSnapshots;

            Logger.Log(this, Level.Debug, "Finished GetPageData");
            return data;
        }

        /// <summary>
        /// Restores choices from earlier configuration data when present, otherwise from saved
        /// settings defaults. It mirrors them onto the radio buttons and checkbox, then refreshes
        /// and recomputes. Exceptions are logged, not rethrown.
        /// </summary>
        public override void SetPageData()
        {
            Logger.Log(this, Level.Trace, "Started SetPageData");
            try
            {
                //Check if data exists from other pages. Most probably comes from test mode.
                var data = GlobalData.ConfigurationData.GetDataForType<ElasticsearchData>();
                // When prior data exists, the properties are assigned, and each assignment
                // recomputes totals; in the defaults branch only the controls below reflect the
                // values.
                if (data != null)
                {
                    MigrationOption = data.MigrationOption;
                    KeepOldSnapshots = data.KeepOldSnapshots;
                }
                else
                {
                    //Get default settings values.
                    data = new ElasticsearchData()
                    {
                        MigrationOption = Settings.Default.ElasticsearchMigrationOption,
                        KeepOldSnapshots = Settings.Default.ElasticsearchKeepOldSnapshots
                    };
                }

                //Update UI
                MigrationOption0.IsChecked = (data.MigrationOption == MigrationOption.DeleteIndexesAsMigrated);
                MigrationOption1.IsChecked = (data.MigrationOption == MigrationOption.DeleteIndexesAfterMigration);
                MigrationOption2.IsChecked = (data.MigrationOption == MigrationOption.KeepOldIndexes);
                SpecifyKeepOldSnapshots.IsChecked = data.KeepOldSnapshots;

                // The refresh must run before the totals, because UpdateDiskSpaceTotals reads the
                // drive and size fields that it fills.
                RefreshCalculatedData();
                UpdateDiskSpaceTotals();
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Exception caught while attempting to run SetPageData: {0}", e);
            }
            Logger.Log(this, Level.Trace, "Finished SetPageData");
        }

        /// <summary>
        /// The page is skipped in uninstall or silent mode, or when the legacy client reports that
        /// no migration is needed; only that last reason is logged. MigrationRequired is queried
        /// first, even in modes that skip anyway.
        /// </summary>
        public override Boolean ShouldSkip
        {
            get
            {
                var requiresMigration = LegacyClient.MigrationRequired();
                if (GlobalData.ConfigurationData.UninstallMode || GlobalData.ConfigurationData.SilentMode || !requiresMigration)
                {
                    if (!requiresMigration)
                    {
                        Logger.Log(this, Level.Info, "Skipping page because index migration is not required.");
                    }

                    return true;
                }
                return false;
            }

        }

        public override void BasePage_Loaded(object sender, RoutedEventArgs e)
        {
            base.BasePage_Loaded(sender, e);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Hides every content control and the warning panel and cancels the previous token, then
        /// checks in order: service started, client connected, cluster not red. The first failing
        /// check starts its wait and returns false, leaving the content hidden. Only when all pass
        /// are the controls shown and true returned; exceptions are logged by message only and give
        /// false.
        /// </summary>
        private bool ElasticIsHealthy()
        {
            this.Dispatcher.Invoke(() =>
            {
                SpecifyKeepOldSnapshots.Visibility = Visibility.Collapsed;
                ElasticsearchIndexPathText.Visibility = Visibility.Collapsed;
                ElasticsearchSnapshotPathText.Visibility = Visibility.Collapsed;
                MigrationOption0.Visibility = Visibility.Collapsed;
                MigrationOption1.Visibility = Visibility.Collapsed;
                MigrationOption2.Visibility = Visibility.Collapsed;
                KeepOldSnapshotsText.Visibility = Visibility.Collapsed;
                StorageRequirementsText.Visibility = Visibility.Collapsed;
                DataRequirementsText.Visibility = Visibility.Collapsed;
                ElasticsearchNoteText.Visibility = Visibility.Collapsed;
                StorageCheckControl.Visibility = Visibility.Collapsed;
                DataCheckControl.Visibility = Visibility.Collapsed;
                ReclaimedText.Visibility = Visibility.Collapsed;

                ClusterWarningPanel.Visibility = Visibility.Collapsed;
            });

            // The source is replaced before the checks, so a wait started below uses the fresh
            // token while earlier waits see cancellation.
            lock (cancelTokenLock)
            {
                cancelToken.Cancel();
                cancelToken = new CancellationTokenSource();
            }
            try
            {
                cancelToken.Token.ThrowIfCancellationRequested();

                if (!LegacyClient.ServiceStarted())
                {
                    WaitForServiceStart();

                    return false;
                }

                if (LegacyClient != null && !LegacyClient.Connected)
                {
                    WaitForClientConnect();

                    return false;
                }

                if (!ClusterIsHealthy())
                {
                    WaitForClusterHealthy();

                    return false;
                }

                this.Dispatcher.Invoke(() =>
                {
                    SpecifyKeepOldSnapshots.Visibility = Visibility.Visible;
                    ElasticsearchIndexPathText.Visibility = Visibility.Visible;
                    ElasticsearchSnapshotPathText.Visibility = Visibility.Visible;
                    MigrationOption0.Visibility = Visibility.Visible;
                    MigrationOption1.Visibility = Visibility.Visible;
                    MigrationOption2.Visibility = Visibility.Visible;
                    KeepOldSnapshotsText.Visibility = Visibility.Visible;
                    StorageRequirementsText.Visibility = Visibility.Visible;
                    DataRequirementsText.Visibility = Visibility.Visible;
                    ElasticsearchNoteText.Visibility = Visibility.Visible;
                    StorageCheckControl.Visibility = Visibility.Visible;
                    DataCheckControl.Visibility = Visibility.Visible;
                    ReclaimedText.Visibility = Visibility.Visible;
                    RecheckButton.Visibility = Visibility.Visible;

                    ClusterWarningPanel.Visibility = Visibility.Collapsed;
                    ErrorImage.Visibility = Visibility.Collapsed;
                    WarningImage.Visibility = Visibility.Collapsed;
                });

                return true;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to check Elasticsearch health. {0}", e.Message);
            }

            return false;
        }

        #region Button Commands

        /// <summary>
        /// Recheck command handler: reruns the health check, data reads and disk totals.
        /// </summary>
        private void ElasticRecheckButtonExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            RefreshCalculatedData();
            UpdateDiskSpaceTotals();
        }

        #endregion

        /// <summary>
        /// Gathers all inputs for the space formulas, but only after ElasticIsHealthy passes;
        /// otherwise the fields keep their prior values. Exceptions are logged and swallowed, so a
        /// failed refresh leaves earlier figures in place.
        /// </summary>
        private void RefreshCalculatedData()
        {
            Logger.Log(this, Level.Trace, "Started RefreshCalculatedData");
            try
            {
                if (ElasticIsHealthy())
                {
                    // The index path must be set first, because the data drive letter below is
                    // taken from it.
                    SetIndexLocationPath();
                    mSnapshotLocationPath = System.IO.Path.Combine(Common.BackupDir, "SearchStorage");

                    mInstallDriveLetter = SettingsCommonWrapper.InstallDir.Substring(0, 1).ToUpper();
                    mDataDriveLetter = mIndexLocationPath.Substring(0, 1).ToUpper();
                    mInstallDrive = new System.IO.DriveInfo(mInstallDriveLetter);
                    mDataDrive = new System.IO.DriveInfo(mDataDriveLetter);
                    // Example: an install on C with the index on D gives mSameDrive false, so
                    // UpdateDiskSpaceTotals also checks drive D.
                    mSameDrive = mInstallDriveLetter.Equals(mDataDriveLetter);
                    mSnapshotsOnSameDrive = Common.BackupDir.StartsWith(mInstallDriveLetter, StringComparison.OrdinalIgnoreCase);

                    mHighDiskWatermarkInstallDriveSize = ElasticsearchUtil.GetHighDiskWatermarkBytes(mInstallDrive.TotalSize);

                    var elasticInformation = LegacyClient.GetElasticInformation();
                    mTotalIndexSize = elasticInformation.totalIndexSize;
                    mLargestIndexSize = elasticInformation.largestIndexSize;
                    mNewClusterSnapshotSize = elasticInformation.totalIndexSize;
                    mTotalDocuments = elasticInformation.totalDocuments;
                    // Old snapshot size counts toward reclaimed space whenever snapshots are not
                    // kept.
                    mTotalOldSnapshotsSize = LegacyClient.GetSearchStorageSize();
                    mEstimatedMigrationTime = LegacyClient.GetEstimatedMigrationTime(mTotalDocuments);

                    Logger.Log(this, Level.Info, "Critical free space size [{0}]", mCriticalFreeSpaceRequired.FormatSize());
                    Logger.Log(this, Level.Info, "Elasticsearch high disk watermark space size [{0}]", mHighDiskWatermarkInstallDriveSize.FormatSize());
                    Logger.Log(this, Level.Info, "New cluster snapshot size [{0}]", mNewClusterSnapshotSize.FormatSize());
                    Logger.Log(this, Level.Info, "Total indexes: [{0}], total documents: [{1}]", elasticInformation.totalIndexes, mTotalDocuments);
                    Logger.Log(this, Level.Info, "Total indexes size [{0}]", mTotalIndexSize.FormatSize());
                    Logger.Log(this, Level.Info, "Largest index size [{0}]", mLargestIndexSize.FormatSize());
                    Logger.Log(this, Level.Info, "Total old snapshots size [{0}]", mTotalOldSnapshotsSize.FormatSize());
                    Logger.Log(this, Level.Info, "Estimated migration time [{0}]", mEstimatedMigrationTime);

                    // UI text is set through the Dispatcher because a background wait can reach
                    // this method.
                    this.Dispatcher.Invoke(() =>
                    {
                        ElasticsearchNoteText.Text = String.Format(Properties.Resources.ElasticsearchNoteText, mEstimatedMigrationTime);
                        KeepOldSnapshotsText.Text = String.Format(Properties.Resources.KeepOldElasticSnapshots, mTotalOldSnapshotsSize.FormatSize());
                        ElasticsearchIndexPathText.Text = string.Format(Properties.Resources.ElasticsearchIndexPathText, mIndexLocationPath);
                        ElasticsearchSnapshotPathText.Text = string.Format(Properties.Resources.ElasticsearchSnapshotPathText, mSnapshotLocationPath);
                    });
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Exception caught while attempting to run RefreshCalculatedData: {0}", e);
            }
            Logger.Log(this, Level.Trace, "Finished RefreshCalculatedData");
        }

        /// <summary>
        /// Returns the bytes needed free on the install drive and, as a side effect, sets
        /// mReclaimedDiskSpace; the checkbox is read on the UI thread. Each option starts from 40
        /// GiB. On the same drive it adds the indexes held during migration (the largest index when
        /// deleting as migrated, all indexes otherwise) plus the new snapshot; on separate drives
        /// it adds the snapshot only when snapshots live on the install drive.
        /// </summary>
        private double GetMinimumRequiredStorageDiskSpace()
        {
            try
            {
                var keepOldSnapshots = false;
                this.Dispatcher.Invoke(() =>
                {
                    keepOldSnapshots = SpecifyKeepOldSnapshots.IsChecked.Value;
                });

                switch (mMigrationOption)
                {
                    case MigrationOption.DeleteIndexesAsMigrated:
                        // Example: largest index 5 GiB, old snapshots 3 GiB not kept, new snapshot
                        // 20 GiB, same drive: reclaimed is 5 + 3 = 8 GiB and required is 40 + 5 +
                        // 20 = 65 GiB.
                        mReclaimedDiskSpace = mLargestIndexSize + (keepOldSnapshots ? 0 : mTotalOldSnapshotsSize);
                        return mSameDrive
                            ? mCriticalFreeSpaceRequired + mLargestIndexSize + mNewClusterSnapshotSize
                            : mSnapshotsOnSameDrive
                                ? mCriticalFreeSpaceRequired + mNewClusterSnapshotSize
                                : mCriticalFreeSpaceRequired;
                    case MigrationOption.DeleteIndexesAfterMigration:
                        mReclaimedDiskSpace = mTotalIndexSize + (keepOldSnapshots ? 0 : mTotalOldSnapshotsSize);
                        return mSameDrive
                            ? mCriticalFreeSpaceRequired + mTotalIndexSize + mNewClusterSnapshotSize
                            : mSnapshotsOnSameDrive
                                ? mCriticalFreeSpaceRequired + mNewClusterSnapshotSize
                                : mCriticalFreeSpaceRequired;
                    case MigrationOption.KeepOldIndexes:
                        // Keeping old indexes reclaims only the old snapshots, and nothing when
                        // those are kept too.
                        mReclaimedDiskSpace = keepOldSnapshots ? 0 : mTotalOldSnapshotsSize;
                        return mSameDrive
                            ? mCriticalFreeSpaceRequired + mTotalIndexSize + mNewClusterSnapshotSize
                            : mSnapshotsOnSameDrive
                                ? mCriticalFreeSpaceRequired + mNewClusterSnapshotSize
                                : mCriticalFreeSpaceRequired;
                    // An unknown option throws; the catch below logs it and rethrows, so the
                    // caller's handler sees it.
                    default:
                        throw new Exception("Invalid migration option");
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to GetMinimumRequiredStorageDiskSpace. {0}", e);
                throw e;
            }
        }

        /// <summary>
        /// Returns the bytes needed free on the index drive: the indexes copied (the largest one or
        /// all), the install drive's high-watermark bytes and the 10 GiB buffer, plus the new
        /// snapshot when snapshots are not on the install drive. Example: total indexes 20 GiB,
        /// watermark 15 GiB, snapshots elsewhere: 20 + 15 + 10 + 20 = 65 GiB.
        /// </summary>
        private double GetMinimumRequiredDataDiskSpace()
        {
            try
            {
                switch (mMigrationOption)
                {
                    case MigrationOption.DeleteIndexesAsMigrated:
                        return mSnapshotsOnSameDrive
                            ? mLargestIndexSize + mHighDiskWatermarkInstallDriveSize + mDataDriveBuffer
                            : mLargestIndexSize + mHighDiskWatermarkInstallDriveSize + mDataDriveBuffer + mNewClusterSnapshotSize;
                    case MigrationOption.DeleteIndexesAfterMigration:
                        return mSnapshotsOnSameDrive
                            ? mTotalIndexSize + mHighDiskWatermarkInstallDriveSize + mDataDriveBuffer
                            : mTotalIndexSize + mHighDiskWatermarkInstallDriveSize + mDataDriveBuffer + mNewClusterSnapshotSize;
                    case MigrationOption.KeepOldIndexes:
                        return mSnapshotsOnSameDrive
                            ? mTotalIndexSize + mHighDiskWatermarkInstallDriveSize + mDataDriveBuffer
                            : mTotalIndexSize + mHighDiskWatermarkInstallDriveSize + mDataDriveBuffer + mNewClusterSnapshotSize;
                    default:
                        throw new Exception("Invalid migration option");
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to GetMinimumRequiredDataDiskSpace. {0}", e);
                throw e;
            }
        }


        /// <summary>
        /// Reads the data path from the old Elasticsearch configuration; failures are logged and
        /// rethrown, so RefreshCalculatedData stops before it computes drive letters.
        /// </summary>
        private void SetIndexLocationPath()
        {
            try
            {
                mIndexLocationPath = ElasticsearchUtil.GetDataPathFromYml(ElasticsearchUtil.Version.Old);

                Logger.Log(this, Level.Info, "mIndexLocationPath set to [{0}]", mIndexLocationPath);

            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error occurred while attempting to set the index data path. Exception: {0}", e);
                throw;
            }
        }

        /// <summary>
        /// Recomputes because the checkbox changes reclaimed space;
        /// GetMinimumRequiredStorageDiskSpace reads the checkbox state itself.
        /// </summary>
        private void KeepSnapshots_Clicked(object sender, RoutedEventArgs e)
        {
            UpdateDiskSpaceTotals();
        }

        /// <summary>
        /// Maps the checked radio button to an option by control name, and the property setter then
        /// recomputes totals. Other senders and names are ignored.
        /// </summary>
        private void MigrationOption_Checked(Object sender, RoutedEventArgs e)
        {
            var radioButton = sender as RadioButton;
            if (radioButton != null)
            {
                if (radioButton.Name.Equals("MigrationOption0"))
                {
                    MigrationOption = MigrationOption.DeleteIndexesAsMigrated;
                }
                else if (radioButton.Name.Equals("MigrationOption1"))
                {
                    MigrationOption = MigrationOption.DeleteIndexesAfterMigration;
                }
                else if (radioButton.Name.Equals("MigrationOption2"))
                {
                    MigrationOption = MigrationOption.KeepOldIndexes;
                }
            }
        }

        /// <summary>
        /// Runs the storage check first, which also sets mReclaimedDiskSpace for the text at the
        /// end; the data check runs only for different drives and otherwise leaves its flag
        /// unchanged. If either drive is null because no refresh has succeeded, only the flags
        /// change and no text or results are set.
        /// </summary>
        private void UpdateDiskSpaceTotals()
        {
            SetHasEnoughStorageDiskSpace();
            //Second disk only matters if target and source locations are different.
            if (!mSameDrive)
            {
                SetHasEnoughDataDiskSpace();
            }

            if (mInstallDrive != null && mDataDrive != null)
            {
                if (mSameDrive)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        // One resource format serves both drives: requirement, drive letter, free
                        // space and total size.
                        StorageRequirementsText.Text = string.Format(Properties.Resources.StorageRequirementsText,
                            GetMinimumRequiredStorageDiskSpace().FormatSize(), mInstallDriveLetter,
                            mInstallDrive.TotalFreeSpace.FormatSize(), mInstallDrive.TotalSize.FormatSize());
                        DataDrivePanel.Visibility = Visibility.Collapsed;
                    });

                    // In the same-drive case DataCheckResult is left untouched and the data panel
                    // is hidden.
                    StorageCheckResult = mHasEnoughStorageDiskSpace ? TestResult.Success : TestResult.Failure;
                }
                else //Storage and data drives are different.
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        DataRequirementsText.Text = string.Format(Properties.Resources.StorageRequirementsText,
                            GetMinimumRequiredDataDiskSpace().FormatSize(), mDataDriveLetter,
                            mDataDrive.TotalFreeSpace.FormatSize(), mDataDrive.TotalSize.FormatSize());
                        StorageRequirementsText.Text = string.Format(Properties.Resources.StorageRequirementsText,
                            GetMinimumRequiredStorageDiskSpace().FormatSize(), mInstallDriveLetter,
                            mInstallDrive.TotalFreeSpace.FormatSize(), mInstallDrive.TotalSize.FormatSize());
                        DataDrivePanel.Visibility = Visibility.Visible;
                    });

                    StorageCheckResult = mHasEnoughStorageDiskSpace ? TestResult.Success : TestResult.Failure;
                    DataCheckResult = mHasEnoughDataDiskSpace ? TestResult.Success : TestResult.Failure;
                }

                this.Dispatcher.Invoke(() =>
                {
                    ElasticsearchNoteText.Text = string.Format(Properties.Resources.ElasticsearchNoteText, mEstimatedMigrationTime);
                    KeepOldSnapshotsText.Text = string.Format(Properties.Resources.KeepOldElasticSnapshots, mTotalOldSnapshotsSize.FormatSize());
                    ReclaimedText.Text = string.Format(Properties.Resources.ElasticsearchReclaimedSpaceText, mReclaimedDiskSpace.FormatSize());
                });
            }
        }


        /// <summary>
        /// Next is enabled only when the service is installed, the cluster is healthy and the
        /// relevant space checks passed; evaluation is skipped while the two text controls are
        /// still null. When Next is disabled, the tool tip names what to fix.
        /// </summary>
        private void ProcessNextClickCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var toolTipSubContent = new StringBuilder();
            if (ElasticsearchNoteText != null && KeepOldSnapshotsText != null && LegacyClient.ServiceInstalled())
            {
                if (!ClusterIsHealthy())
                {
                    e.CanExecute = false;

                    // Only the first failing reason is listed, in the same order that
                    // ElasticIsHealthy checks them.
                    if (!LegacyClient.ServiceStarted()) toolTipSubContent.AppendLine("Start Legacy Elasticsearch service.");
                    else if (!LegacyClient.Connected) toolTipSubContent.AppendLine("Connect Elasticsearch client.");
                    else if (LegacyClient.GetClusterHealth() == null || LegacyClient.GetClusterHealth() != null && LegacyClient.GetClusterHealth().status == Elasticsearch.Net.Health.Red)
                        toolTipSubContent.AppendLine("Fix Elasticsearch cluster state.");
                }
                else if (mSameDrive)
                {
                    if (mHasEnoughStorageDiskSpace)
                    {
                        e.CanExecute = true;
                    }
                    else
                    {
                        e.CanExecute = false;
                        toolTipSubContent.AppendLine("Free up disk space.");
                    }
                }
                else
                {
                    if (mHasEnoughDataDiskSpace && mHasEnoughStorageDiskSpace)
                    {
                        e.CanExecute = true;
                    }
                    else
                    {
                        e.CanExecute = false;
                        toolTipSubContent.AppendLine("Free up disk space.");
                    }
                }
            }
            else
            {
                e.CanExecute = false;
            }

            // The tool tip reflects the computed state; the key override below can still enable
            // Next.
            if (e.CanExecute)
            {
                var toolTip = Utility.CreateToolTip(Properties.Resources.NextButtonSuccessHeaderToolTip, Properties.Resources.NextButtonSuccessToolTipContent);
                NextPanel.ToolTip = toolTip;
            }
            else
            {
                var toolTip = Utility.CreateToolTip(Properties.Resources.NextButtonHeaderToolTip, toolTipSubContent.ToString().TrimEnd());
                NextPanel.ToolTip = toolTip;
            }

            // Allow the ctrl-alt-shift combination to work as expected.
            // This not only let's you see the page behind, but also lets you proceed to the next page.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt) && Keyboard.IsKeyDown(Key.LeftShift))
            {
                e.CanExecute = true;
            }
        }

        /// <summary>
        /// Each radio button gets the resource pair numbered one above its control name, so
        /// MigrationOption0 uses the Option1 header and body.
        /// </summary>
        private void SetToolTips()
        {
            Logger.Log(this, Level.Debug, "Started SetToolTips");
            MigrationOption0.ToolTip = Utility.CreateToolTip(Properties.Resources.MigrationOption1TooltipHeader,
                Properties.Resources.MigrationOption1TooltipBody);
            MigrationOption1.ToolTip = Utility.CreateToolTip(Properties.Resources.MigrationOption2TooltipHeader,
                Properties.Resources.MigrationOption2TooltipBody);
            MigrationOption2.ToolTip = Utility.CreateToolTip(Properties.Resources.MigrationOption3TooltipHeader,
                Properties.Resources.MigrationOption3TooltipBody);
            SpecifyKeepOldSnapshots.ToolTip = Utility.CreateToolTip(Properties.Resources.KeepOldSnapshotsHeaderToolTip,
                Properties.Resources.KeepOldSnapshotsBodyToolTip);
            Logger.Log(this, Level.Debug, "Finished SetToolTips");

        }

        /// <summary>
        /// Starts from false, so a missing drive or a thrown error leaves the check failed. The
        /// comparison is inclusive: 65 GiB free against 65 GiB required passes. Errors are logged
        /// and rethrown.
        /// </summary>
        private void SetHasEnoughStorageDiskSpace()
        {
            mHasEnoughStorageDiskSpace = false;
            if (mInstallDrive != null)
            {
                try
                {
                    var installDriveFreeDiskSpace = mInstallDrive.TotalFreeSpace;
                    var minimumDiskSpaceRequired = GetMinimumRequiredStorageDiskSpace();
                    if (installDriveFreeDiskSpace >= minimumDiskSpaceRequired)
                    {
                        mHasEnoughStorageDiskSpace = true;
                    }
                    Logger.Log(this, Level.Info, "There is currently {0} free disk space on '{1}' and the minimum required for Elasticsearch migration is greater than {2}. mHasEnoughStorageDiskSpace={3}"
                        , installDriveFreeDiskSpace.FormatSize(), mInstallDriveLetter, minimumDiskSpaceRequired.FormatSize(), mHasEnoughStorageDiskSpace);
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Failed to SetHasEnoughStorageDiskSpace(). {0}", e);
                    throw e;
                }

            }
        }

        /// <summary>
        /// Mirror of SetHasEnoughStorageDiskSpace for the index drive, using
        /// GetMinimumRequiredDataDiskSpace.
        /// </summary>
        private void SetHasEnoughDataDiskSpace()
        {
            mHasEnoughDataDiskSpace = false;
            if (mDataDrive != null)
            {
                try
                {
                    var dataDriveFreeDiskSpace = mDataDrive.TotalFreeSpace;
                    var minimumDiskSpaceRequired = GetMinimumRequiredDataDiskSpace();
                    if (dataDriveFreeDiskSpace >= minimumDiskSpaceRequired)
                    {
                        mHasEnoughDataDiskSpace = true;
                    }

                    Logger.Log(this, Level.Info, "There is currently {0} free disk space on '{1}' and the minimum required for Elasticsearch migration is greater than {2}. mHasEnoughDataDiskSpace={3}"
                        , dataDriveFreeDiskSpace.FormatSize(), mDataDriveLetter, minimumDiskSpaceRequired.FormatSize(), mHasEnoughDataDiskSpace);
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Failed to SetHasEnoughDataDiskSpace(). {0}", e);
                    throw e;
                }

            }
        }

        /// <summary>
        /// Recomputes disk totals and raises the event only when something is subscribed; with no
        /// subscribers, changing MigrationOption or KeepOldSnapshots updates nothing else.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                UpdateDiskSpaceTotals();

                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
