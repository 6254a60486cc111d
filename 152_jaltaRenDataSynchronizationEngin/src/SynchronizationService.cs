/*
 * Runs synchronization jobs that read device data from media servers through plug-in engines,
 * merge it into a copy of the site configuration dataset, and optionally commit and validate the
 * result. Start sets up logging and enterprise services, closes any job left in progress, picks a
 * real or null progress updater, and loads the engine plugins into a map keyed by engine type.
 * ProcessJob runs the phases in a fixed order: initialize, read, synchronize, then commit and
 * validate. Its finally block ends and saves the job record when a PBX config was loaded, posts
 * the alarm state, clears each engine's media and reports completion. Engines stay loaded across
 * jobs until Stop disposes them and shuts down the other services.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.SyncMessages;
using jaltaRen.Configuration.BusinessObjects.Properties;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync;
using static jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync.Phase;
using jaltaRen.DataSynchronizationEngine.Progress;
using jaltaRen.DataSynchronizationEngine.Validation;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.PluginFramework;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using jaltaRen.Monitoring.Client.Alarms;

namespace jaltaRen.DataSynchronizationEngine
{
    public class SynchronizationService
    {
        /// <summary>
        /// Lets repeated Start calls set up standard logging only once per instance.
        /// </summary>
        private bool mLogginginitialized;
        private readonly SynchronizationJobManager mJobManager;
        /// <summary>
        /// Filled only by LoadPlugins. InitializeEngines indexes the Elderix and ActiveDirectory
        /// entries directly, so those engine types must be among the loaded plugins, or the indexer
        /// throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<EngineType, ISynchronizationEngine> mSyncEngineMap;
        /// <summary>
        /// InitializeEngines can switch this to true when too many media servers are selected;
        /// nothing sets it back, so later jobs on this instance also connect directly.
        /// </summary>
        private bool mDirectToPbx;
        /// <summary>
        /// When true, ProcessJob rethrows after logging, and its finally block still runs as the
        /// exception leaves the method.
        /// </summary>
        private readonly bool mRethrowTopException;
        private readonly string mPluginFile;
        /// <summary>
        /// Assigned in Start; ProcessJob and the phase helpers call it without a null check, so
        /// Start must run before any job is processed.
        /// </summary>
        private IProgressUpdater mProgressUpdater;
        /// <summary>
        /// Created only when Start auto-accepts jobs, which is why Stop checks it for null.
        /// </summary>
        private SyncScheduler mScheduler;
        /// <summary>
        /// Media servers with this address, or with the loopback address below, are rejected in
        /// InitializeEngines; rows with this address are also filtered out in
        /// GetMediaServersToSync.
        /// </summary>
        private const string mDefaultIPAddress = "0.0.0.0";
        private const string mLocalIpAddress = "127.0.0.1";

        /// <summary>
        /// Takes the direct-to-PBX mode from application settings, never rethrows job failures, and
        /// loads plugins from the executable's own configuration file.
        /// </summary>
        public SynchronizationService() : 
            this(Settings.Default.DirectToPbx, false,
                     ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath)
        {
        }

        /// <summary>
        /// The engine map starts empty; it has no entries until Start calls LoadPlugins.
        /// </summary>
        internal SynchronizationService(bool aDirectToPbx, bool aRethrowTopException, string aPluginFile)
        {
            mDirectToPbx = aDirectToPbx;
            mRethrowTopException = aRethrowTopException;
            mPluginFile = aPluginFile;
            mJobManager = new SynchronizationJobManager();
            mSyncEngineMap = new Dictionary<EngineType, ISynchronizationEngine>();
        }

        /// <summary>
        /// Raised at the very start of ProcessJob, before any configuration is loaded.
        /// </summary>
        public event Action ProcessingJob;

        public event Action FinishedAllJobs;

        /// <summary>
        /// The public entry point always auto-accepts jobs, so it creates the real progress
        /// updater, the scheduler and the job-manager subscription.
        /// </summary>
        public void Start()
        {
            Start(true);
        }

        public void CancelAllJobs()
        {
            // Does nothing before Start has chosen an updater.
            if (mProgressUpdater != null)
            {
                mProgressUpdater.CancelJob(true);
            }
        }

        public void Stop()
        {
            // Engines are disposed first; the job manager, MiXML server, scheduler and sync
            // utilities are then shut down in that order.
            mSyncEngineMap.Values.ForEach(aEngine => aEngine.Dispose());
            
            StopJobManager();

            MixmlServer.Shutdown();

            if (mScheduler != null)
            {
                mScheduler.Dispose();
            }

            SyncUtil.Shutdown();
        }

        internal void Start(bool aAutoAcceptJobs)
        {
            InitializeLogging();

            SyncUtil.InitializeEnterpriseServices();

            // Runs before any new job is accepted, so a job record left open by an earlier run is
            // closed first.
            EndOutstandingSyncJobs();

            if (aAutoAcceptJobs)
            {
                mProgressUpdater = new ProgressUpdater();

                InitializeSyncScheduler();

                InitializeJobManager();
            }
            else
            {
                // Without auto-accept there is no scheduler and no job-manager subscription; jobs
                // then run only when ProcessJob is called directly.
                mProgressUpdater = new NullUpdater();
            }

            // Must follow the updater choice above, because each loaded engine is handed
            // mProgressUpdater.
            LoadPlugins();
            
            if (mJobManager != null)
            {
                // Started last, after the handler is attached and the plugins are loaded.
                mJobManager.Start();
            }
        }

        internal void ProcessJob(MisyncMessage aMisyncMessage)
        {
            PbxConfig lPbxConfig = null;
            DeviceSyncEngine lDeviceSyncEngine = null;
            Exception lPrimaryException = null;
            bool lHasError = false;
            string lErrorMessage = null;

            try
            {
                FireProcessingJob();

                lPbxConfig = SyncUtil.GetPbxConfig();

                // Works on a DataSet copy, so the dataset held by SyncUtil.GetConfig is not
                // altered while the job merges media-server data into it.
                DSYourSite lZenvafenDataset = (DSYourSite)SyncUtil.GetConfig().Copy();

                LicenseInformation lLicenseInformation;
                lDeviceSyncEngine = InitializeJob(aMisyncMessage, lPbxConfig, lZenvafenDataset, out lLicenseInformation);
                
                // Fills lPbxConfig from the media servers only when the message asks to run the
                // engines; otherwise synchronization uses the PBX data already stored.
                ReadMediaServerData(aMisyncMessage, lPbxConfig, lZenvafenDataset);

                SynchonrizeWithZenvafen(lDeviceSyncEngine, lPbxConfig);

                // When CommitChanges is false, the merged dataset is still passed to
                // SendFinishedJob but is neither written to the database nor validated.
                if (aMisyncMessage.CommitChanges)
                {
                    CommitChanges(lDeviceSyncEngine);

                    ValidateZenvafenConfig(lZenvafenDataset);
                }
            }
            catch (Exception lX)
            {
                // The exception is kept for SendFinishedJob, and its message is kept for the alarm
                // posted in the finally block.
                lPrimaryException = lX;
                Logger.Log(this, Level.Error, "Synchronization failed - " + lPrimaryException);
                lHasError = true;
                lErrorMessage = lPrimaryException.Message;

                if (mRethrowTopException)
                {
                    throw;
                }
            }
            finally
            {
                // Null only when the failure came before GetPbxConfig returned; otherwise the job
                // record is ended and saved even after a failure, so the next Start finds no job
                // in progress.
                if (lPbxConfig != null)
                {
                    lPbxConfig.JobHistory.EndCurrentJob();

                    SyncUtil.SavePbxConfig(lPbxConfig);

                    lPbxConfig.Dispose();
                }

                // Posted after every job, with the error flag false and the message null when the
                // job succeeded.
                AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.MediaServerSyncFailure, null, lHasError, lErrorMessage);

                // Engines stay loaded between jobs; only their media are cleared, so the next
                // InitializeEngines adds media to empty engines.
                mSyncEngineMap.Values.ForEach(aEngine => aEngine.ClearMedias());

                Logger.Log(this, Level.Info, "Synchronization complete.");

                // The dataset is null when InitializeJob failed before it created the
                // DeviceSyncEngine.
                mProgressUpdater.SendFinishedJob(lDeviceSyncEngine != null ? lDeviceSyncEngine.ZenvafenDataset : null, lPrimaryException);
            }
        }

        private void ValidateZenvafenConfig(DSYourSite aZenvafenConfig)
        {
            using (var lStopWatch = new DebugStopWatch("Validating ZENVAFEN config took"))
            {
                mProgressUpdater.SendProgressUpdate(PhaseStep.ValidatingZenvafenConfig);

                // Set before the validator runs, so the flag is recorded even if Validate throws.
                jaltaRen.BAL.Settings.Server.SetHasExecutedFullSyncForCurrentVersion();

                // Violations are passed to a LoggingViolationHandler.
                VirtualQueueGroupValidator lValidator = new VirtualQueueGroupValidator(new LoggingViolationHandler());

                lValidator.Validate(aZenvafenConfig);
            }
        }

        private void InitializeLogging()
        {
            if (!mLogginginitialized)
            {
                Logger.Detailed.SetupStandardLogging(jaltaRen.BAL.Settings.Common.LogsDir, Level.Debug);

                mLogginginitialized = true;
            }
        }

        private void InitializeJobManager()
        {
            // Every job status change from the manager runs a full ProcessJob with the delivered
            // message.
            mJobManager.JobStatusChanged += ProcessJob;
        }

        private void OnFinishedAllJobs()
        {
            // The null check lets this run when no handler is subscribed.
            if (FinishedAllJobs != null)
            {
                FinishedAllJobs();
            }
        }

        private void StopJobManager()
        {
            if (mJobManager != null)
            {
                mJobManager.Stop();
            }
        }

        /// <summary>
        /// Builds this job's media for each engine from the requested media-server rows; a problem
        /// with one row skips only that row, and the method fails only when no engine ends up with
        /// media.
        /// </summary>
        private void InitializeEngines(DSYourSite aConfiguration, MisyncMessage aMisyncMessage, SynchronizationOptions aOptions)
        {
            List<DSYourSite.tblEnterpriseConfig_NodeRow> lRows = GetMediaServersToSync(aConfiguration, aMisyncMessage.MediaServerIds);

            // For example, with MisyncMaxServiceIcpConnections at 10 and 12 selected servers, the
            // job switches to direct connections instead of going through the shared service.
            if (lRows.Count > Settings.Default.MisyncMaxServiceIcpConnections && !mDirectToPbx)
            {
                Logger.Log(this, Level.Info, "Forcing Direct to PBX because media server count {0} is greater than max connections {1}.", 
                           lRows.Count, Settings.Default.MisyncMaxServiceIcpConnections);

                mDirectToPbx = true;
            }

            if (mDirectToPbx)
            {
                Logger.Log(this, Level.Info, "Connection method - Direct to PBX");                
            }
            else
            {
                Logger.Log(this, Level.Info, "Connection method - Elderix MiXML service");

                // In service mode the Elderix engine gets a single server with an empty Guid at
                // the local service address; in direct mode each media server gets its own server
                // further down.
                mSyncEngineMap[EngineType.Elderix].CreateServer(Guid.Empty, MixmlUtility.LocalServiceAddress());
            }

            // The ActiveDirectory media is created for every job that gets this far, before and
            // independently of the media-server rows.
            mSyncEngineMap[EngineType.ActiveDirectory].CreateMedia(new MediaConnectionInfo
                                                                     {
                                                                         SyncPaths = aConfiguration.Enterprise.GetActiveDirectorySyncPaths(),
                                                                         SynchronizationOptions = aOptions
                                                                     });

            foreach (DSYourSite.tblEnterpriseConfig_NodeRow lRow in lRows)
            {
                try
                {
                    // Address comes from SyncUtil.GetMediaServerIp, and ClusterName is empty when
                    // the row has no cluster-name row.
                    MediaConnectionInfo lConnectionInfo = new MediaConnectionInfo
                                                            {
                                                                MediaServerId = lRow.Pkey,
                                                                MediaServerName = lRow.Name,
                                                                SiteId = lRow.FKSite,
                                                                Address = SyncUtil.GetMediaServerIp(lRow),
                                                                ClusterName = lRow.tblEnterprise_ClusterNameRow != null 
                                                                              ? lRow.tblEnterprise_ClusterNameRow.Name 
                                                                              : String.Empty,
                                                                SynchronizationOptions = aOptions
                                                            };

                    // Returns null for any node type other than 16, and such rows are skipped
                    // without a log entry. It may also fill Address from the data-collection
                    // setting, which is why the address checks come after this call.
                    ISynchronizationEngine lEngine = GetSyncEngineFor(lRow, lConnectionInfo);

                    if (lEngine != null)
                    {
                        if (String.IsNullOrEmpty(lConnectionInfo.Address))
                        {
                            throw new SynchronizationException(string.Format("The IP address for media server {0} is blank.  " +
                                "In the YSE,\r\n                                navigate to this media server and repair all the errors.", lRow.Name));
                        }

                        if (mDefaultIPAddress.Equals(lConnectionInfo.Address) || mLocalIpAddress.Equals(lConnectionInfo.Address))
                        {
                            throw new SynchronizationException(string.Format("The IP address for media server {0} is {1}. " +
                                "In the YSE,\r\n                                navigate to this media server and repair all the errors.", lRow.Name, lConnectionInfo.Address));
                        }

                        // Both credentials must be present; the stored password is decrypted with
                        // the row's primary key.
                        if (!lRow.IsUserNameNull() && !lRow.IsPasswordNull())
                        {
                            lConnectionInfo.Username = lRow.UserName;

                            lConnectionInfo.Password = MediaServerBase.DecryptPassword(lRow.Pkey, lRow.Password);
                        }
                        else
                        {
                            throw new SynchronizationException(string.Format("The username and/or password for media server {0} is null.\r\n                                In the YSE, navigate to this media server and repair all the errors.", lRow.Name));
                        }

                        if (mDirectToPbx)
                        {
                            // Each media server gets its own server entry, keyed by its Pkey and
                            // addressed by its IP.
                            lEngine.CreateServer(lRow.Pkey, MixmlUtility.ServerAddressFor(lConnectionInfo.Address));
                        }

                        lEngine.CreateMedia(lConnectionInfo);

                        Logger.Log(this, Level.Info, "Loaded {0} media - Address:{1}", lEngine.GetType().Name, lConnectionInfo.Address);
                    }
                }
                catch (Exception lX)
                {
                    // Catches the validation exceptions thrown above as well as engine failures,
                    // so one bad server is logged by NodeID and the loop moves on to the next one.
                    Logger.Log(this, Level.Warning, String.Format("Media server {0} skipped - {1}", lRow.NodeID, lX));
                }
            }

            // Runs after every row has been tried; throwing here fails the whole job.
            VerifyMediaCount();
        }
        
        /// <summary>
        /// Sums media across all engines. For example, Elderix with 0 and ActiveDirectory with 1
        /// gives a total of 1, which passes; only a total of 0 throws.
        /// </summary>
        private void VerifyMediaCount()
        {
            int lMediaCount = 0;

            foreach (KeyValuePair<EngineType, ISynchronizationEngine> lPair in mSyncEngineMap)
            {
                lMediaCount += lPair.Value.MediaCount;

                if (lPair.Value.MediaCount > 0)
                {
                    Logger.Log(this, Level.Info, "{0} Synchronization Engine Initialized - Media count:[{1}]", lPair.Key, lPair.Value.MediaCount);
                }
            }

            if (lMediaCount == 0)
            {
                throw new SynchronizationException("Cannot perform synchronization, no media servers loaded.");
            }
        }

        /// <summary>
        /// Only node type 16 maps to an engine, the Elderix one. Cluster ID and a fallback address
        /// are read from the first MiTAI attribute row, if there is one.
        /// </summary>
        private ISynchronizationEngine GetSyncEngineFor(DSYourSite.tblEnterpriseConfig_NodeRow aNodeRow, MediaConnectionInfo aConnectionInfo)
        {
            ISynchronizationEngine lResult = null;

            if (aNodeRow.FKNodeType == 16)
            {
                lResult = mSyncEngineMap[EngineType.Elderix];

                DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[] lAttributeRows =
                    aNodeRow.GettblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRows();

                if (lAttributeRows != null && lAttributeRows.Length > 0)
                {
                    if (!lAttributeRows[0].IsClusterIDNull())
                    {
                        aConnectionInfo.ClusterElementId = lAttributeRows[0].ClusterID;
                    }

                    if (String.IsNullOrEmpty(aConnectionInfo.Address))
                    {
                        // Used only when the node's IP lookup gave nothing; the node's IPAddress
                        // column is passed as the fallback for FTP settings.
                        ExtractConnectionInfo(lAttributeRows[0].SMDRComportSettings, aNodeRow.IPAddress, aConnectionInfo);
                    }
                }
            }

            return lResult;
        }

        /// <summary>
        /// Checks for duplicate IPs across all syncable nodes, not only the requested ones, so a
        /// clash anywhere fails the job. Unknown ids and rows marked skip, historical or with the
        /// default address are logged and left out, in that order of checks.
        /// </summary>
        private List<DSYourSite.tblEnterpriseConfig_NodeRow> GetMediaServersToSync(DSYourSite aConfiguration,
                                                                                   IEnumerable<Guid> aNodeIds)
        {
            VerifyUniqueIps(aConfiguration);

            List<DSYourSite.tblEnterpriseConfig_NodeRow> lResult = new List<DSYourSite.tblEnterpriseConfig_NodeRow>();

            // No de-duplication happens here, so a Guid listed twice adds its row twice.
            foreach (Guid lNodeId in aNodeIds)
            {
                DSYourSite.tblEnterpriseConfig_NodeRow lNodeRow =
                    aConfiguration.tblEnterpriseConfig_Node.FindByPkey(lNodeId);
                
                if (lNodeRow == null)
                {
                    Logger.Log(this, Level.Warning, "Could not load media server with Pkey - " + lNodeId);
                }
                else
                {
                    if (lNodeRow.MisyncSkipSync)
                    {
                        String lSkipErrorMessage = String.Format("Media server {0} [{1}] is set to {2} so will not be synced",
                                                lNodeRow.Name, lNodeRow.Pkey, "skip synchronizing");
                        Logger.Log(this, Level.Warning, lSkipErrorMessage);
                    }
                    else if (lNodeRow.IsHistorical)
                    {
                        string lHistoricalErrorMessage = String.Format("Media server {0} [{1}] is set to {2} so will not be synced",
                                                lNodeRow.Name, lNodeRow.Pkey, "historical");
                        Logger.Log(this, Level.Warning, lHistoricalErrorMessage);
                    }
                    else
                        if (lNodeRow.IPAddress.Equals(mDefaultIPAddress))
                        {
                            string lDefaultErrorMessage = String.Format("Media server {0} [{1}] is set to {2} so will not be synced",
                                                    lNodeRow.Name, lNodeRow.Pkey, "ip address of 0.0.0.0");
                            Logger.Log(this, Level.Warning, lDefaultErrorMessage);
                        }
                        else
                        {
                            lResult.Add(lNodeRow);
                        }
                }
            }

            // Sorted by name, so media are created in a stable order regardless of the order of
            // the requested ids.
            return lResult.OrderBy(aRow => aRow.Name).ToList();
        }

        private static void VerifyUniqueIps(DSYourSite aConfiguration)
        {
            (from lRow in
                 aConfiguration.tblEnterpriseConfig_Node.AsEnumerable().Where(SyncUtil.IsSyncAble)
             select lRow).ForEach(aMediaServerRow =>
             {
                 string lCurrentIp = SyncUtil.GetMediaServerIp(aMediaServerRow);

                 if (!string.IsNullOrEmpty(lCurrentIp))
                 {
                     List<DSYourSite.tblEnterpriseConfig_NodeRow> lMatchingNodes =
                         (from lRow in aConfiguration.tblEnterpriseConfig_Node.AsEnumerable().Where(SyncUtil.IsSyncAble)
                          where lCurrentIp == SyncUtil.GetMediaServerIp(lRow)
                          select lRow).ToList();

                     if (lMatchingNodes.Count > 1)
                     {
                         StringBuilder lErrorMessage = new StringBuilder();

                         lMatchingNodes.ForEach(aRow => lErrorMessage.AppendFormat("{0}, ", aRow.Name));

                         throw new SynchronizationException(string.Format("The following media servers have the same IP {0}:  {1}", lCurrentIp, lErrorMessage));
                     }
                 }
             });
        }

        private static void ExtractConnectionInfo(string aConnectionString, string aAlternateIp, MediaConnectionInfo aConnectionInfo)
        {
            string[] lPairs = aConnectionString.Split(';');

            if (string.Compare(lPairs[0], "TCP", true) == 0)
            {
                string[] lIpPort = lPairs[1].Split(':');

                aConnectionInfo.Address = lIpPort[0];

                // uint.Parse throws for a missing or non-numeric port; that exception is also
                // caught per row by InitializeEngines.
                aConnectionInfo.Port = uint.Parse(lIpPort[1]);

            }
            else
                if (string.Compare(lPairs[0], "FTP", true) == 0)
                {
                    aConnectionInfo.Address = aAlternateIp;
                }
                else
                {
                    throw new ArgumentException(string.Format("Could not parse data collection setting - {0}", aConnectionString));
                }
        }

        /// <summary>
        /// Copies the enterprise-level sync flags and fills each null default with the first
        /// matching row: the first Resource security role, the first site or the first schedule.
        /// First throws when the table has no such row, and that error is logged and rethrown,
        /// which fails the job.
        /// </summary>
        private SynchronizationOptions LoadSynchronizationOptions(DSYourSite configuration, MisyncMessage misyncMessage)
        {
            SynchronizationOptions lOptions = new SynchronizationOptions {SyncDevices = misyncMessage.SyncDevices};

            try
            {
                // Assumes the enterprise table has at least one row; only the first row is read.
                DSYourSite.tblEnterpriseConfig_EnterpriseRow lEnterprise = configuration.tblEnterpriseConfig_Enterprise[0];

                lOptions.CreateEmployeesForAgents = lEnterprise.IsEmployeeIDAssociatedWithNewAgents;
                lOptions.CreateEmployeesForExtensions = lEnterprise.IsEmployeeIDAssociatedWithExtensions;

                lOptions.UpdateDeviceNames = lEnterprise.MisyncUpdateDeviceNames;
                
                lOptions.DefaultSecurityRoleId = lEnterprise.IsMisyncFKDefaultSecurityRoleNull()
                                                     ? configuration.tblSecurity_Role.AsEnumerable().Where(aRow => aRow.GetRoleType() == SecurityRoleType.Resource).First().Pkey
                                                     : lEnterprise.MisyncFKDefaultSecurityRole;

                lOptions.DefaultSiteId = lEnterprise.IsMisyncFKDefaultSiteNull()
                                                     ? configuration.tblEnterpriseConfig_Site.AsEnumerable().First().Pkey
                                                     : lEnterprise.MisyncFKDefaultSite;
                
                lOptions.DefaultScheduleId = lEnterprise.IsMisyncFKDefaultScheduleNull()
                                                     ? configuration.tblConfig_Schedule.AsEnumerable().First().Pkey
                                                     : lEnterprise.MisyncFKDefaultSchedule;

                // An empty media-server id list means the job only synchronizes ActiveDirectory
                // devices.
                lOptions.OnlySynchronizeActiveDirectoryDevices = !misyncMessage.MediaServerIds.Any();

                // Prefers the workload flagged as default, then falls back to the first workload;
                // with no workloads, DefaultWorkloadId is left unset.
                DSYourSite.tblConfig_WorkLoadRow lDefaultWorkload =
                    configuration.tblConfig_WorkLoad.AsEnumerable().FirstOrDefault(row => row.IsDefault);

                if (lDefaultWorkload == null)
                {
                    lDefaultWorkload = configuration.tblConfig_WorkLoad.AsEnumerable().FirstOrDefault();
                }
                
                if (lDefaultWorkload != null)
                {
                    lOptions.DefaultWorkloadId = lDefaultWorkload.Pkey;
                }
            }
            catch (Exception lX)
            {
                Logger.Log(this, Level.Error, lX.ToString());
                throw;
            }

            if (!lOptions.SyncDevices)
            {
                Logger.Log(this, Level.Debug, "Skipping devices during sync");
            }

            return lOptions;
        }

        /// <summary>
        /// Records the job in the PBX config history with the message as XML and saves it before
        /// any engine work. If the process stops mid-job, the next Start can find the job in
        /// progress and end it. Then it loads options and the license, builds the engine media, and
        /// creates the DeviceSyncEngine over the dataset copy.
        /// </summary>
        private DeviceSyncEngine InitializeJob(MisyncMessage aMisyncMessage, PbxConfig aPbxConfig, 
                                               DSYourSite aZenvafenDataset, out LicenseInformation aLicenseInformation)
        {
            DeviceSyncEngine lResult;

            using (new DebugStopWatch("Job initialization took"))
            {
                aPbxConfig.JobHistory.StartNewJob(aMisyncMessage.ToXml());

                Logger.Log(this, Level.Info, "Starting job {0} - {1}", aPbxConfig.JobHistory.GetCurrentJob().Id, aMisyncMessage);

                // Clears any cancel request left from an earlier job before the new job reports
                // progress.
                mProgressUpdater.ResetCancels();

                SyncUtil.SavePbxConfig(aPbxConfig);

                mProgressUpdater.SendProgressUpdate(PhaseStep.Initialize);

                SynchronizationOptions lOptions = LoadSynchronizationOptions(aZenvafenDataset, aMisyncMessage);

                aLicenseInformation = SyncUtil.GetLicense();
                
                InitializeEngines(aZenvafenDataset, aMisyncMessage, lOptions);

                Logger.Log(this, Level.Info, "Synchronization started");

                lResult = new DeviceSyncEngine(aZenvafenDataset, lOptions, aLicenseInformation);
            }

            return lResult;
        }


        /// <summary>
        /// Does nothing unless RunSyncEngines is set. Otherwise it reports the read phase with an
        /// estimate, lets each engine that has media write into the PBX config, and saves the
        /// config once after all engines have finished.
        /// </summary>
        private void ReadMediaServerData(MisyncMessage message, PbxConfig pbxConfig, DSYourSite zenvafenConfig)
        {
            if (message.RunSyncEngines)
            {
                using (new DebugStopWatch("Populating PBX config took"))
                {
                    mProgressUpdater.SendProgressUpdate(PhaseStep.Read, message.MediaServerIds,
                                                        EstimateDurationFor(message.MediaServerIds, pbxConfig, zenvafenConfig));

                    foreach (KeyValuePair<EngineType, ISynchronizationEngine> lPair in mSyncEngineMap)
                    {
                        ISynchronizationEngine lEngine = lPair.Value;

                        if (lEngine.MediaCount > 0)
                        {
                            using (
                                new DebugStopWatch(string.Format("Synchronizing {0} devices took", lPair.Key)))
                            {
                                lEngine.PopulatePbxConfig(pbxConfig);
                            }
                        }
                    }

                    SyncUtil.SavePbxConfig(pbxConfig);
                }
            }
        }
        
        /// <summary>
        /// Matches the requested servers to PBX media-server rows by IP and returns the longest
        /// LastSyncDuration. For example, rows with 2 and 5 minutes give 5 minutes; when no row
        /// matches, the result is TimeSpan.Zero.
        /// </summary>
        private static TimeSpan EstimateDurationFor(ICollection<Guid> aMediaServerIds, PbxConfig aPbxConfig, DSYourSite aZenvafenConfig)
        {
            IEnumerable<string> lMediaServerIps =
                aZenvafenConfig.tblEnterpriseConfig_Node.AsEnumerable().Where(aRow => aMediaServerIds.Contains(aRow.Pkey)).Select(
                    aRow => SyncUtil.GetMediaServerIp(aRow));

            IEnumerable<TimeSpan>
                lRowsToDetermineDuration =

                    aPbxConfig.MediaServer.Cast<PbxConfig.MediaServerRow>().Where(aRow => lMediaServerIps.Contains(aRow.IPAddress))
                        .Select(aRow => aRow.LastSyncDuration);

            return !lRowsToDetermineDuration.Any() ? TimeSpan.Zero : lRowsToDetermineDuration.Max();
        }

        /// <summary>
        /// Reports the synchronize phase, then merges the PBX data into the dataset held by the
        /// DeviceSyncEngine.
        /// </summary>
        private void SynchonrizeWithZenvafen(DeviceSyncEngine aDeviceSyncEngine, PbxConfig aPbxConfig)
        {
            using (new DebugStopWatch("Synchronizing devices took"))
            {
                mProgressUpdater.SendProgressUpdate(PhaseStep.Synchronize);

                aDeviceSyncEngine.SynchronizeZenvafenWith(aPbxConfig);
            }
        }

        /// <summary>
        /// Writes the merged dataset to the database; ProcessJob calls this only when the message
        /// asks for committed changes.
        /// </summary>
        private void CommitChanges(DeviceSyncEngine aDeviceSyncEngine)
        {
            using (new DebugStopWatch("Commiting changes took"))
            {
                mProgressUpdater.SendProgressUpdate(PhaseStep.Commit);

                aDeviceSyncEngine.CommitToZenvafenDatabase();
            }
        }

        /// <summary>
        /// Each plugin gets the current progress updater and is keyed by its own EngineType.
        /// Dictionary.Add throws if two plugins report the same type.
        /// </summary>
        private void LoadPlugins()
        {
            new PluginLoader(mPluginFile).LoadPlugins<ISynchronizationEngine>()
                .ForEach(aEngine =>
                             {
                                 aEngine.SetProgressUpdater(mProgressUpdater);
                                 mSyncEngineMap.Add(aEngine.EngineType, aEngine);
                                 Logger.Log(Level.Debug, "Loaded {0}", aEngine.GetType().FullName);
                             });
        }
        
        private void InitializeSyncScheduler()
        {
            // The frequency is read once, from the enterprise configuration at Start time.
            mScheduler = new SyncScheduler(SyncUtil.GetConfig().Enterprise.GetScheduleSyncFrequency());
        }

        private void FireProcessingJob()
        {
            if (ProcessingJob != null)
            {
                ProcessingJob();
            }
        }

        /// <summary>
        /// Errors are logged rather than thrown, so a failure to read or save the PBX config does
        /// not stop Start.
        /// </summary>
        private void EndOutstandingSyncJobs()
        {
            try
            {
                PbxConfig lPbxConfig = SyncUtil.GetPbxConfig();

                if (lPbxConfig.JobHistory.IsJobInProgress())
                {
                    Logger.Log(Level.Info, "Ending outstanding job with id {0}", lPbxConfig.JobHistory.GetCurrentJob().Id);
                    lPbxConfig.JobHistory.EndCurrentJob();
                    lPbxConfig.Save();
                }
            }
            catch (Exception lX)
            {
                Logger.Log(this, Level.Error, "Ending the outstanding sync job failed - " + lX);
            }
        }
        
    }
}
