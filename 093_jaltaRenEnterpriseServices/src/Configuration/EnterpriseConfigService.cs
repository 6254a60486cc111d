/*
 * Serves configuration requests as a per-call WCF service. Typed DataSets for each configuration
 * area are read through DataSetExecution and written back in serializable transactions. Most reads
 * are guarded by a shared lock and served from ConfigCacheManager until a static dirty flag forces
 * a reload; most writes set that flag again. Writes, restores and quick configuration post an
 * EntityDataChange message to a local MSMQ queue so listeners learn that configuration changed.
 * Backup and restore run an external BackupRestorer process whose command line is built by
 * reflecting over the request, while Upgrade chains restore, data directory copy, data migration
 * and summarization and reports progress through TaskEstimate-based status events.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.ServiceModel;
using System.IO;
using System.Data;
using jaltaRen.BAL.Settings;
using jaltaRen.EnterpriseServices.Configuration.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.Settings.Types;
using System.Data.SqlClient;
using jaltaRen.DataAccess;
using Microsoft.Win32;
using System.Net;
using jaltaRen.Framework.Common.Data;
using jaltaRen.EnterpriseServices.Settings;
using jaltaRen.Framework.Common.Collections;
using System.Messaging;
using System.ComponentModel;
using System.Xml.Schema;
using ICSharpCode.SharpZipLib.Zip;
using jaltaRen.EnterpriseServices.Client;
using System.Threading;
using jaltaRen.EnterpriseServices.QueryEngine.Analyzer;
using jaltaRen.EnterpriseServices.Common;
using jaltaRen.BAL;
using jaltaRen.EnterpriseServices.Client.Management;
using jaltaRen.EnterpriseServices.Client.Communications;
using jaltaRen.EnterpriseServices.SyncServices;
using jaltaRen.EnterpriseServices.Provisioning.Types;
using jaltaRen.EnterpriseServices.Configuration.QuickConfiguration;
using jaltaRen.EnterpriseServices.Configuration.Upgrade;
using jaltaRen.EnterpriseServices.Diagnostics;
using System.Net.Sockets;
using System.Timers;
using jaltaRen.Configuration.TaskManagement;
using System.Diagnostics;
using System.Text;
using jaltaRen.EnterpriseServices.Configuration.QuickConfiguration.ExtensionProcessing;
using jaltaRen.EnterpriseServices.Common.Provisioning;
using jaltaRen.EnterpriseServices.Reporting.Data;
using System.IO.Compression;
using jaltaRen.EnterpriseServices.Reporting.Data.Messages;
using jaltaRen.EnterpriseServices.Configuration.QuickConfiguration.ExtensionProcessing.Adds;
using jaltaRen.Framework.Common.Registry;
namespace jaltaRen.EnterpriseServices.Configuration 
{
    /// <summary>
    /// PerCall gives every service operation a fresh instance, so instance fields such as the
    /// lazily created services, m_taskEstimates and the events live only for one call, while the
    /// static fields (dirty flag, locks, copy counter, backup paths) are shared by all concurrent
    /// calls.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class EnterpriseConfigService : IEnterpriseConfigService
    {
        /// <summary>
        /// Registry value name that Upgrade writes under c_UPGRADEHIVE, with the current local time
        /// as text, only after every upgrade step has succeeded.
        /// </summary>
        private const string c_UPGRADECOMPLETE = "UpgradeComplete";
        /// <summary>
        /// Subkey of HKEY_LOCAL_MACHINE opened through RegistryKeyEx.CreateSubKey32Bit, which
        /// creates the key if it is not there yet.
        /// </summary>
        private const string c_UPGRADEHIVE = "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Upgrade";
        /// <summary>
        /// Local private MSMQ queue that receives every EntityDataChange notification sent by
        /// OnConfigurationDataChanged and SetSyncStamp; SetupQueue creates it when it does not
        /// exist.
        /// </summary>
        private const string DeviceChangedQueueName = ".\\Private$\\DeviceChangedQueue_new";

        /// <summary>
        /// Running count of files copied during an Upgrade data-directory copy. Upgrade resets it
        /// to zero before the copy and copyDirectory increments it across its recursion; because it
        /// is static, two upgrades running at once would share one count.
        /// </summary>
        private static int totalFilesCopied;
        private WorkItemService m_workItemSvc;
        private MessagingService m_messagingSvc;
        private LicensingService m_licenseSvc;
        /// <summary>
        /// Estimates of the upgrade steps requested, created fresh at the start of Upgrade.
        /// OnUpgradeStatus sums them to fill in the remaining time, so status events raised before
        /// Upgrade sets this list fail inside OnUpgradeStatus's try and are only logged.
        /// </summary>
        private List<TaskEstimate> m_taskEstimates;

        /// <summary>
        /// Single cache flag shared by all cached Get methods. It starts true so the first read of
        /// any data set goes to the database; a reload clears it, and a failed read or an Update
        /// sets it again. Because one flag covers every data set, whichever Get reloads first after
        /// an update clears it for the others.
        /// </summary>
        private static bool m_isCacheDirty = true;
        /// <summary>
        /// Serialises GetWallboardData calls only; wallboard reads never touch the cache or the
        /// shared lock.
        /// </summary>
        private static readonly object syncWallboardData = new object();
        /// <summary>
        /// Serialises the cached Get methods and GetIQData, and is held for the whole database read
        /// so two callers never reload the same data at once. Update methods do not take it.
        /// </summary>
        private static readonly object syncOldDataSets = new object();
        /// <summary>
        /// Folder under the common application data directory where GetArgStringValue writes
        /// restore bytes received from a client before BackupRestorer is launched.
        /// </summary>
        private static readonly string cRestoreTempDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\RestoreTemp";
        public static readonly string c_BACKUPFILESFOLDER = "BackupFiles\\";
        public static readonly string c_BACKUPFILENAMEPREFIX = "BACKUP_";
        /// <summary>
        /// Evaluates to the prefix followed by FAILURE, giving a fixed name distinct from the
        /// date-based names that GetBackupFileName produces.
        /// </summary>
        public static readonly string c_FAILEDBACKUPFILENAME = c_BACKUPFILENAMEPREFIX + "FAILURE";
        /// <summary>
        /// Resolved once when the type is initialised; GetBackupFilesDirectory may create the
        /// folder or fall back to the common application data folder at that moment.
        /// </summary>
        public static string m_BackupFilesDirectory = GetBackupFilesDirectory();
        /// <summary>
        /// Read once from the settings singleton at type initialisation, so later settings changes
        /// are not seen until the process restarts.
        /// </summary>
        public static string m_BackupConfigurationFileLocation = SettingsManager.Instance.GetSettings().ESConfigurationSettings.BackupConfigurationFileLocation;
        public static string m_MccSchemaXSDLocation = SettingsManager.Instance.GetSettings().ESConfigurationSettings.MccSchemaXSDLocation;

        public event EventHandler<RestoreStartedEventArgs> RestoreStarted;
        public event EventHandler<RestoreCompleteEventArgs> RestoreComplete;
        public event EventHandler<BackupStartedEventArgs> BackupStarted;
        public event EventHandler<BackupCompleteEventArgs> BackupComplete;
        public event EventHandler<ServerAddressChangedEventArgs> ServerAddressChanged;
        public event EventHandler<UpgradeStatusEventArgs> UpdateStatus;

        #region Properties

        /// <summary>
        /// Each accessor creates its service through ServiceFactory on first use and keeps it in
        /// the matching field; with per-call instancing this means at most one creation per call.
        /// </summary>
        public WorkItemService WorkItemSvc
        {
            get { return m_workItemSvc ?? (m_workItemSvc = ServiceFactory.Communications.CreateWorkItemService()); }
        }

        public MessagingService MessagingSvc
        {
            get { return m_messagingSvc ?? (m_messagingSvc = ServiceFactory.Communications.CreateMessagingService()); }
        }

        public LicensingService LicenseSvc
        {
            get { return m_licenseSvc ?? (m_licenseSvc = ServiceFactory.Management.CreateLicensingService()); }
        }

        public string BackupFilesDirectory
        {
            get { return m_BackupFilesDirectory; }
        }

        /// <summary>
        /// Read from settings on every access, unlike the backup paths, which are captured once in
        /// static fields.
        /// </summary>
        public int NumberOfDailyBackups
        {
            get { return SettingsManager.Instance.GetSettings().ESConfigurationSettings.NumberOfDailyBackups; }
        }

        public string MccSchemaXSDLocation
        {
            get { return m_MccSchemaXSDLocation; }
        }

        public string BackupConfigurationFileLocation
        {
            get { return m_BackupConfigurationFileLocation; }
        }

        public MemoryCacheProvider Cache
        {
            get { return MemoryCacheProvider.Instance; }
        }

        /// <summary>
        /// Builds the licence path from the install directory, adding a separator only when needed:
        /// an install directory X or X\ both give X\PFLicense.lis.
        /// </summary>
        public string LicenseFile
        {
            get
            {
                string lLicenseFile = jaltaRen.BAL.Settings.Server.InstallDir;
                if (!lLicenseFile.EndsWith("\\"))
                    lLicenseFile += "\\";
                lLicenseFile += "PFLicense.lis";
                return lLicenseFile;
            }
        }

        #endregion

        #region Get / Update Your Site Data

        /// <summary>
        /// Returns the YourSite data set, from cache when possible. Under syncOldDataSets it first
        /// looks up a cached response; only when none exists or the shared dirty flag is set does
        /// it read from the database, then it either caches the new result or, on failure, fills
        /// the response from the cached data set.
        /// </summary>
        public GetYourSiteDataResponse GetYourSiteData(GetYourSiteDataRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest"); 

            GetYourSiteDataResponse lResponse;
            DSYourSite lDataSet = null;
            DataSetExecution lExecutorDataSetExecution;
            string lMessage;

            lock (syncOldDataSets)
            {
                // The cast yields null both when nothing is cached and when the cached object is
                // of another response type, and either case forces a reload.
                lResponse = ConfigCacheManager.LoadDataResponseFromCache(aRequest) as GetYourSiteDataResponse;

                if (m_isCacheDirty || lResponse == null)
                {

                    // Cleared before the read so that an Update finishing during the read, which
                    // sets the flag again without taking the lock, can be detected in the finally
                    // block.
                    m_isCacheDirty = false;
                    lResponse = new GetYourSiteDataResponse();
                    try
                    {
                        lDataSet = new DSYourSite();
                        lExecutorDataSetExecution = new DataSetExecution(lDataSet, jaltaRen.DataAccess.Mode.Read, aRequest.ExcludedTables);
                        lExecutorDataSetExecution.Execute();
                        // Accepting changes leaves every loaded row Unchanged, so a client that
                        // edits the returned set and sends back GetChanges only sends its own
                        // edits.
                        lDataSet.AcceptChanges();

                        lResponse.Data = lDataSet;

                    }
                    catch (Exception ex)
                    {
                        // Marks the cache dirty again so the next call retries the database
                        // instead of trusting a partial load.
                        m_isCacheDirty = true;
                        lMessage = string.Empty;
                        if (lDataSet != null)
                            lMessage += jaltaRen.Framework.Common.Data.DataSetUtil.GetDataSetErrors(lDataSet);

                        Logger.Log(Level.Error, "GetYourSiteData Failed {0} {1}", lMessage, ex);

                        lResponse.HasErrors = true;
                        lResponse.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lMessage, ex));
                    }
                    finally
                    {

                        // On failure the response still carries the error but LoadDataSetFromCache
                        // puts the last cached data set into it, so callers can keep working with
                        // older data; on success the result is cached only if no Update set the
                        // flag meanwhile.
                        if (lResponse.HasErrors)
                        {
                            ConfigCacheManager.LoadDataSetFromCache(aRequest, lResponse);
                        }
                        else
                        {
                            if (!m_isCacheDirty)
                                ConfigCacheManager.CacheDataResponse(aRequest, lResponse, false, false);
                        }
                    }
                }
            }
            return lResponse;
        }

        /// <summary>
        /// Writes the client's change set for YourSite in one serializable transaction. Whatever
        /// the outcome, the finally block marks the read cache dirty and sends a
        /// configuration-changed notification, so listeners are told even when the write failed.
        /// </summary>
        public UpdateYourSiteDataResponse UpdateYourSiteData(UpdateYourSiteDataRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");

            UpdateYourSiteDataResponse lResponse = new UpdateYourSiteDataResponse();

            Logger.Log(Level.Debug, "UpdateYourSiteData Request Received");
            try
            {
                DataSetExecution lExecutor;

                // Thrown inside the try so a missing change set is reported through the response
                // error rather than escaping to the WCF caller.
                if (aRequest.DataChangeSet == null)
                    throw new ArgumentException("aRequest.DataChangeSet is null");

                lExecutor = new DataSetExecution(aRequest.DataChangeSet, jaltaRen.DataAccess.Mode.Write);


                lExecutor.Execute(true, IsolationLevel.Serializable);
            }
            catch (Exception ex)
            {
                // Collects the row errors of the rejected change set for the log before it is
                // saved to disk.
                string lMessage = jaltaRen.Framework.Common.Data.DataSetUtil.GetDataSetErrors((DataSet)aRequest.DataChangeSet);
                Logger.Log(Level.Error, "Request Failed {0} {1}", lMessage, ex);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(ex);

                try
                {
                    // Saves the rejected change set for later inspection as FailedUpdate_ plus the
                    // data set name plus a yyMMdd_HHmmss stamp and .xml in the logs directory.
                    // DiffGram mode keeps both original and current row values so the attempted
                    // edits can be seen.
                    string lFilename = Path.Combine(jaltaRen.BAL.Settings.Common.LogsDir, "FailedUpdate_" + aRequest.DataChangeSet.DataSetName);
                    lFilename += DateTime.Now.ToString("yyMMdd_HHmmss") + ".xml";
                    aRequest.DataChangeSet.WriteXml(lFilename, XmlWriteMode.DiffGram);
                }
                catch (Exception ex2)
                {
                    // Failure to save the diagnostic copy is only logged at debug level so the
                    // original update error stays the one returned.
                    Logger.Log(Level.Debug, "Error saving request changeset to disk:  {0}", ex2);
                }
            }
            finally
            {
                m_isCacheDirty = true;
                OnConfigurationDataChanged("UpdateYourSiteData");
            }
            return lResponse;
        }
        #endregion

        #region Get / Update Enterprise Data
        /// <summary>
        /// Same cached-read pattern as GetYourSiteData, with one extra step: after loading, the
        /// Name of the first enterprise row is replaced by the company name from the licence, when
        /// one is available, before changes are accepted.
        /// </summary>
        public GetEnterpriseDataResponse GetEnterpriseData(GetEnterpriseDataRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");

            GetEnterpriseDataResponse lResponse;
            DSEnterprise lDataSet = null;
            DataSetExecution lExecutorDataSetExecution;
            string lMessage;
       
            lock (syncOldDataSets)
            {
                lResponse = ConfigCacheManager.LoadDataResponseFromCache(aRequest) as GetEnterpriseDataResponse;

                if (m_isCacheDirty || lResponse == null)
                {

                    m_isCacheDirty = false;
                    lResponse = new GetEnterpriseDataResponse();
                    try
                    {
                        lDataSet = new DSEnterprise();
                        lExecutorDataSetExecution = new DataSetExecution(lDataSet, jaltaRen.DataAccess.Mode.Read, aRequest.ExcludedTables);
                        lExecutorDataSetExecution.Execute();
                        // getEnterpriseName returns an empty string on any licence error, in which
                        // case the database value of Name is kept.
                        string lEnterpriseName = getEnterpriseName();
                        if (!string.IsNullOrEmpty(lEnterpriseName) && lDataSet.tblEnterpriseConfig_Enterprise.Rows.Count > 0)
                        {
                            DSEnterprise.tblEnterpriseConfig_EnterpriseRow lEnterPriseRow = (DSEnterprise.tblEnterpriseConfig_EnterpriseRow)lDataSet.tblEnterpriseConfig_Enterprise.Rows[0];
                            lEnterPriseRow.Name = lEnterpriseName;
                        }
                        // Accepting after the rename makes the licence name look like the stored
                        // value, so it is never sent back as a pending change.
                        lDataSet.AcceptChanges();

                        lResponse.Data = lDataSet;

                    }
                    catch (Exception ex)
                    {
                        m_isCacheDirty = true;
                        lMessage = string.Empty;
                        if (lDataSet != null)
                            lMessage += jaltaRen.Framework.Common.Data.DataSetUtil.GetDataSetErrors(lDataSet);

                        Logger.Log(Level.Error, "GetEnterpriseData Failed {0} {1}", lMessage, ex);

                        lResponse.HasErrors = true;
                        lResponse.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lMessage, ex));
                    }
                    finally
                    {

                        if (lResponse.HasErrors)
                        {
                            ConfigCacheManager.LoadDataSetFromCache(aRequest, lResponse);
                        }
                        else
                        {
                            if (!m_isCacheDirty)
                                ConfigCacheManager.CacheDataResponse(aRequest, lResponse, true, false);
                        }
                    }
                }
            }

            return lResponse;
        }

        /// <summary>
        /// Writes the enterprise change set in a serializable transaction; like the other updates
        /// it marks the cache dirty and notifies listeners in finally, even after an error.
        /// </summary>
        public UpdateEnterpriseDataResponse UpdateEnterpriseData(UpdateEnterpriseDataRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");

            UpdateEnterpriseDataResponse lResponse = new UpdateEnterpriseDataResponse();

            Logger.Log(Level.Debug, "UpdateEnterpriseData Request Received");
            try
            {
                DataSetExecution lExecutor;

                if (aRequest.DataChangeSet == null)
                    throw new ArgumentException("aRequest.DataChangeSet is null");

                lExecutor = new DataSetExecution(aRequest.DataChangeSet, jaltaRen.DataAccess.Mode.Write);


                lExecutor.Execute(true, IsolationLevel.Serializable);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Request Failed {0}", ex);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(ex);
                
            }
            finally
            {
                m_isCacheDirty = true;
                OnConfigurationDataChanged("UpdateEnterpriseData");
            }
            return lResponse;
        }

        #endregion

        #region Get / Update Wallboard Data
        /// <summary>
        /// Reads the wallboard data set from the database on every call under its own lock; results
        /// are neither looked up in nor stored to the cache, and the dirty flag is not touched.
        /// </summary>
        public GetWallboardDataResponse GetWallboardData(GetWallboardDataRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");
            
            GetWallboardDataResponse lResponse;
            DSWallboard lDataSet = null;
            DataSetExecution lExecutorDataSetExecution;
            string lMessage;

            lock (syncWallboardData)
            {
                lResponse = new GetWallboardDataResponse();
                try
                {
                    lDataSet = new DSWallboard();
                    lExecutorDataSetExecution = new DataSetExecution(lDataSet, Mode.Read, aRequest.ExcludedTables);
                    
                    lExecutorDataSetExecution.Execute();
                    lDataSet.AcceptChanges();

                    lResponse.Data = lDataSet;

                }
                catch (Exception ex)
                {
                    lMessage = string.Empty;
                    if (lDataSet != null)
                        lMessage += jaltaRen.Framework.Common.Data.DataSetUtil.GetDataSetErrors(lDataSet);

                    Logger.Log(Level.Error, "GetWallboardData Failed {0} {1}", lMessage, ex);

                    lResponse.HasErrors = true;
                    lResponse.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lMessage, ex));
                }
            }

            return lResponse;
        }

        /// <summary>
        /// Writes wallboard changes after AcceptChangesOnWBConfig has discarded pending changes on
        /// every table but four, so only those four tables are written. Unlike the other update
        /// methods it neither sets the dirty flag nor sends a configuration-changed notification.
        /// </summary>
        public UpdateWallboardDataResponse UpdateWallboardData(UpdateWallboardDataRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");            

            UpdateWallboardDataResponse lResponse = new UpdateWallboardDataResponse();

            Logger.Log(Level.Debug, "UpdateWallboardData Request Received");
            try
            {
                if (aRequest.DataChangeSet == null)
                    throw new ArgumentException("aRequest.DataChangeSet is null");

                DSWallboard lWallBoardConfig = AcceptChangesOnWBConfig(aRequest.DataChangeSet);
                DataSetExecution lExecutor = new DataSetExecution(lWallBoardConfig, Mode.Write);
                lExecutor.Execute(true, IsolationLevel.Serializable);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Request Failed {0}", ex);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(ex);
            }

            return lResponse;
        }
        #endregion

        #region Get / Update Agent Data
 
        /// <summary>
        /// Cached read of the agent data set following the GetYourSiteData pattern, except that
        /// SetStandardExclusions adds a fixed list of tables to the request's exclusions before the
        /// read.
        /// </summary>
        public GetAgentDataResponse GetAgentData(GetAgentDataRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");
           
            GetAgentDataResponse lResponse;
            DSAgent lDataSet = null;
            DataSetExecution lExecutorDataSetExecution;
            string lMessage;

            lock (syncOldDataSets)
            {
                lResponse = ConfigCacheManager.LoadDataResponseFromCache(aRequest) as GetAgentDataResponse;

                if (m_isCacheDirty || lResponse == null)
                {

                    m_isCacheDirty = false;
                    lResponse = new GetAgentDataResponse();
                    try
                    {
                        lDataSet = new DSAgent();
                        // Appends to the request's own ExcludedTables list after the cache lookup
                        // has used the request, so the lookup sees the caller's original
                        // exclusions.
                        SetStandardExclusions(aRequest);
                        lExecutorDataSetExecution = new DataSetExecution(lDataSet, jaltaRen.DataAccess.Mode.Read, aRequest.ExcludedTables);
                        lExecutorDataSetExecution.Execute();
                        lDataSet.AcceptChanges();

                        lResponse.Data = lDataSet;

                    }
                    catch (Exception ex)
                    {
                        m_isCacheDirty = true;
                        lMessage = string.Empty;
                        if (lDataSet != null)
                            lMessage += jaltaRen.Framework.Common.Data.DataSetUtil.GetDataSetErrors(lDataSet);

                        Logger.Log(Level.Error, "GetAgentData Failed {0} {1}", lMessage, ex);

                        lResponse.HasErrors = true;
                        lResponse.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lMessage, ex));
                    }
                    finally
                    {

                        if (lResponse.HasErrors)
                        {
                            ConfigCacheManager.LoadDataSetFromCache(aRequest, lResponse);
                        }
                        else
                        {
                            if (!m_isCacheDirty)
                                ConfigCacheManager.CacheDataResponse(aRequest, lResponse, true, false);
                        }
                    }
                }
            }

            return lResponse;

        }

        /// <summary>
        /// Writes agent changes in a serializable transaction; the finally block marks the cache
        /// dirty and notifies listeners whatever the result.
        /// </summary>
        public UpdateAgentDataResponse UpdateAgentData(UpdateAgentDataRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");

            UpdateAgentDataResponse lResponse = new UpdateAgentDataResponse();

            Logger.Log(Level.Debug, "UpdateAgentData Request Received");
            try
            {
                DataSetExecution lExecutor;

                if (aRequest.DataChangeSet == null)
                    throw new ArgumentException("aRequest.DataChangeSet is null");

                lExecutor = new DataSetExecution(aRequest.DataChangeSet, jaltaRen.DataAccess.Mode.Write);
                lExecutor.Execute(true, IsolationLevel.Serializable);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Request Failed {0}", ex);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(ex);
            }
            finally
            {
                m_isCacheDirty = true;
                OnConfigurationDataChanged("UpdateAgentData");
            }
            return lResponse;
        }
        #endregion

        #region Get / Update Queue Data
       
        /// <summary>
        /// Cached read of the queue data set; standard exclusions are added before the database
        /// read just as in GetAgentData.
        /// </summary>
        public GetQueueDataResponse GetQueueData(GetQueueDataRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");
            
            GetQueueDataResponse lResponse;
            DSQueue lDataSet = null;
            DataSetExecution lExecutorDataSetExecution;
            string lMessage;

            lock (syncOldDataSets)
            {
                lResponse = ConfigCacheManager.LoadDataResponseFromCache(aRequest) as GetQueueDataResponse;

                if (m_isCacheDirty || lResponse == null)
                {

                    m_isCacheDirty = false;
                    lResponse = new GetQueueDataResponse();
                    try
                    {
                        lDataSet = new DSQueue();
                        SetStandardExclusions(aRequest);
                        lExecutorDataSetExecution = new DataSetExecution(lDataSet, jaltaRen.DataAccess.Mode.Read, aRequest.ExcludedTables);
                            lExecutorDataSetExecution.Execute();
                        lDataSet.AcceptChanges();

                        lResponse.Data = lDataSet;

                    }
                    catch (Exception ex)
                    {
                        m_isCacheDirty = true;
                        lMessage = string.Empty;
                        if (lDataSet != null)
                            lMessage += jaltaRen.Framework.Common.Data.DataSetUtil.GetDataSetErrors(lDataSet);

                        Logger.Log(Level.Error, "GetQueueData Failed {0} {1}", lMessage, ex);

                        lResponse.HasErrors = true;
                        lResponse.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lMessage, ex));
                    }
                    finally
                    {

                        if (lResponse.HasErrors)
                        {
                            ConfigCacheManager.LoadDataSetFromCache(aRequest, lResponse);
                        }
                        else
                        {
                            if (!m_isCacheDirty)
                                ConfigCacheManager.CacheDataResponse(aRequest, lResponse, true, false);
                        }
                    }
                }
            }
            return lResponse;

        }

        /// <summary>
        /// Writes queue changes in a serializable transaction, then marks the cache dirty and
        /// notifies listeners in finally.
        /// </summary>
        public UpdateQueueDataResponse UpdateQueueData(UpdateQueueDataRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");
            
            UpdateQueueDataResponse lResponse = new UpdateQueueDataResponse();

            Logger.Log(Level.Debug, "UpdateQueueData Request Received");
            try
            {
                DataSetExecution lExecutor;

                if (aRequest.DataChangeSet == null)
                    throw new ArgumentException("aRequest.DataChangeSet is null");

                lExecutor = new DataSetExecution(aRequest.DataChangeSet, jaltaRen.DataAccess.Mode.Write);
                lExecutor.Execute(true, IsolationLevel.Serializable);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Request Failed {0}", ex);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(ex);
            }
            finally
            {
                m_isCacheDirty = true;
                OnConfigurationDataChanged("UpdateQueueData");
            }
            return lResponse;
        }
        #endregion

        #region Get / Update Employee Data

        /// <summary>
        /// Cached read of the employee data set with the standard table exclusions added before the
        /// read.
        /// </summary>
        public GetEmployeeDataResponse GetEmployeeData(GetEmployeeDataRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");
            
            GetEmployeeDataResponse lResponse;
            DSEmployee lDataSet = null;
            DataSetExecution lExecutorDataSetExecution;
            string lMessage;

            lock (syncOldDataSets)
            {
                lResponse = ConfigCacheManager.LoadDataResponseFromCache(aRequest) as GetEmployeeDataResponse;

                if (m_isCacheDirty || lResponse == null)
                {

                    m_isCacheDirty = false;
                    lResponse = new GetEmployeeDataResponse();
                    try
                    {
                        lDataSet = new DSEmployee();
                        SetStandardExclusions(aRequest);
                        lExecutorDataSetExecution = new DataSetExecution(lDataSet, jaltaRen.DataAccess.Mode.Read, aRequest.ExcludedTables);
                        lExecutorDataSetExecution.Execute();
                        lDataSet.AcceptChanges();

                        lResponse.Data = lDataSet;

                    }
                    catch (Exception ex)
                    {
                        m_isCacheDirty = true;
                        lMessage = string.Empty;
                        if (lDataSet != null)
                            lMessage += jaltaRen.Framework.Common.Data.DataSetUtil.GetDataSetErrors(lDataSet);

                        Logger.Log(Level.Error, "GetEmployeeData Failed {0} {1}", lMessage, ex);

                        lResponse.HasErrors = true;
                        lResponse.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lMessage, ex));
                    }
                    finally
                    {

                        if (lResponse.HasErrors)
                        {
                            ConfigCacheManager.LoadDataSetFromCache(aRequest, lResponse);
                        }
                        else
                        {
                            if (!m_isCacheDirty)
                                ConfigCacheManager.CacheDataResponse(aRequest, lResponse, true, false);
                        }
                    }
                }
            }
            return lResponse;
        }

        /// <summary>
        /// Writes employee changes in a serializable transaction; the cache is marked dirty and
        /// listeners notified even when the write throws.
        /// </summary>
        public UpdateEmployeeDataResponse UpdateEmployeeData(UpdateEmployeeDataRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");

            UpdateEmployeeDataResponse lResponse = new UpdateEmployeeDataResponse();

            Logger.Log(Level.Debug, "UpdateEmployeeData Request Received");
            try
            {
                DataSetExecution lExecutor;

                if (aRequest.DataChangeSet == null)
                    throw new ArgumentException("aRequest.DataChangeSet is null");

                lExecutor = new DataSetExecution(aRequest.DataChangeSet, jaltaRen.DataAccess.Mode.Write);
                lExecutor.Execute(true, IsolationLevel.Serializable);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Request Failed {0}", ex);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(ex);
            }
            finally
            {
                m_isCacheDirty = true;
                OnConfigurationDataChanged("UpdateEmployeeData");
            }
            return lResponse;
        }
        #endregion

        #region Get / Update Extension Data
       
        /// <summary>
        /// Cached read of the extension data set with the standard table exclusions added before
        /// the read.
        /// </summary>
        public GetExtensionDataResponse GetExtensionData(GetExtensionDataRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");
            
            GetExtensionDataResponse lResponse;
            DSExtension lDataSet = null;
            DataSetExecution lExecutorDataSetExecution;
            string lMessage;

            lock (syncOldDataSets)
            {
                lResponse = ConfigCacheManager.LoadDataResponseFromCache(aRequest) as GetExtensionDataResponse;

                if (m_isCacheDirty || lResponse == null)
                {

                    m_isCacheDirty = false;
                    lResponse = new GetExtensionDataResponse();
                    try
                    {
                        lDataSet = new DSExtension();
                        SetStandardExclusions(aRequest);
                        lExecutorDataSetExecution = new DataSetExecution(lDataSet, jaltaRen.DataAccess.Mode.Read, aRequest.ExcludedTables);
                            lExecutorDataSetExecution.Execute();
                        lDataSet.AcceptChanges();

                        lResponse.Data = lDataSet;

                    }
                    catch (Exception ex)
                    {
                        m_isCacheDirty = true;
                        lMessage = string.Empty;
                        if (lDataSet != null)
                            lMessage += jaltaRen.Framework.Common.Data.DataSetUtil.GetDataSetErrors(lDataSet);

                        Logger.Log(Level.Error, "GetExtensionData Failed {0} {1}", lMessage, ex);

                        lResponse.HasErrors = true;
                        lResponse.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lMessage, ex));
                    }
                    finally
                    {

                        if (lResponse.HasErrors)
                        {
                            ConfigCacheManager.LoadDataSetFromCache(aRequest, lResponse);
                        }
                        else
                        {
                            if (!m_isCacheDirty)
                                ConfigCacheManager.CacheDataResponse(aRequest, lResponse, true, false);
                        }
                    }
                }
            }

            return lResponse;

        }

        /// <summary>
        /// Writes extension changes only when the set actually has pending changes; an empty change
        /// set skips the database but still marks the cache dirty and sends a notification.
        /// </summary>
        public UpdateExtensionDataResponse UpdateExtensionData(UpdateExtensionDataRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");           
            UpdateExtensionDataResponse lResponse = new UpdateExtensionDataResponse();

            Logger.Log(Level.Debug, "UpdateExtensionData Request Received");
            try
            {
                DataSetExecution lExecutor;

                if (aRequest.DataChangeSet == null)
                    throw new ArgumentException("aRequest.DataChangeSet is null");

                if (aRequest.DataChangeSet.HasChanges())
                {  
                    lExecutor = new DataSetExecution(aRequest.DataChangeSet, jaltaRen.DataAccess.Mode.Write);
                    lExecutor.Execute(true, IsolationLevel.Serializable);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Request Failed {0}", ex);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(ex);
            }
            finally
            {
                m_isCacheDirty = true;
                OnConfigurationDataChanged("UpdateExtensionData");
            }
            return lResponse;

        }
        #endregion
        #region Get / Update IQ Data

        /// <summary>
        /// Reads the IQ data set from the database on every call under syncOldDataSets without
        /// first consulting the cache, then caches the result only when the shared dirty flag is
        /// clear, or loads the cached set into the response on failure.
        /// </summary>
        public GetIQDataResponse GetIQData(GetIQDataRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");
            
            GetIQDataResponse lResponse;
            DSIQ lDataSet = null;
            DataSetExecution lExecutorDataSetExecution;
            string lMessage;

            lock (syncOldDataSets)
            {
                lResponse = new GetIQDataResponse();
                try
                {
                    lDataSet = new DSIQ();
                    lExecutorDataSetExecution = new DataSetExecution(lDataSet, jaltaRen.DataAccess.Mode.Read, aRequest.ExcludedTables);
                    lExecutorDataSetExecution.Execute();
                    lDataSet.AcceptChanges();

                    lResponse.Data = lDataSet;

                }
                catch (Exception ex)
                {
                    // A failed IQ read sets the shared flag, so the next call to any cached Get
                    // reloads from the database.
                    m_isCacheDirty = true;
                    lMessage = string.Empty;
                    if (lDataSet != null)
                        lMessage += jaltaRen.Framework.Common.Data.DataSetUtil.GetDataSetErrors(lDataSet);

                    Logger.Log(Level.Error, "GetIQData Failed {0} {1}", lMessage, ex);

                    lResponse.HasErrors = true;
                    lResponse.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lMessage, ex));
                }
                finally
                {

                    if (lResponse.HasErrors)
                    {
                        ConfigCacheManager.LoadDataSetFromCache(aRequest, lResponse);
                    }
                    else
                    {
                        if (!m_isCacheDirty)
                            ConfigCacheManager.CacheDataResponse(aRequest, lResponse, true, false);
                    }
                }
            }

            return lResponse;

        }

        /// <summary>
        /// Writes IQ changes only when there are pending changes and notifies listeners in finally;
        /// it does not set the dirty flag.
        /// </summary>
        public UpdateIQDataResponse UpdateIQData(UpdateIQDataRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");           
            
            UpdateIQDataResponse lResponse = new UpdateIQDataResponse();

            Logger.Log(Level.Debug, "UpdateIQData  Request Received");
            try
            {
                DataSetExecution lExecutor;

                if (aRequest.DataChangeSet == null)
                    throw new ArgumentException("aRequest.DataChangeSet is null");
                if (aRequest.DataChangeSet.HasChanges())
                {
                   
                    lExecutor = new DataSetExecution(aRequest.DataChangeSet, jaltaRen.DataAccess.Mode.Write);
                    lExecutor.Execute(true, IsolationLevel.Serializable);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Request Failed {0}", ex);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(ex);
            }
            finally
            {
               OnConfigurationDataChanged("UpdateIQData");
            }
            return lResponse;
        }
        #endregion

        #region Get/Update  E-Mail  Contact Data
        /// <summary>
        /// Returns any cached contacts response straight away without checking the dirty flag and
        /// without taking a lock; only on a cache miss does it read the database, clear the shared
        /// flag, and cache or fall back as the other Get methods do.
        /// </summary>
        public GetEmailContactsDataResponse GetEmailContactsData(GetEmailContactsDataRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");
            GetEmailContactsDataResponse lResponse = ConfigCacheManager.LoadDataResponseFromCache(aRequest) as GetEmailContactsDataResponse;
            if (lResponse != null)
                return lResponse;

            lResponse = new GetEmailContactsDataResponse();
            DSContacts lDataSet = null;
            try
            {
                // Clearing the shared flag here also affects every other cached Get, which will
                // then serve its cached response until the next update.
                m_isCacheDirty = false;
                lDataSet = new DSContacts();
                DataSetExecution lExecutor = new DataSetExecution(lDataSet, jaltaRen.DataAccess.Mode.Read, aRequest.ExcludedTables);
                lExecutor.Execute();
                lDataSet.AcceptChanges();

                lResponse.Data = lDataSet;
            }
            catch (Exception ex)
            {
                string lMessage = string.Empty;

                if (lDataSet != null)
                    lMessage += jaltaRen.Framework.Common.Data.DataSetUtil.GetDataSetErrors(lDataSet);

                Logger.Log(Level.Error, "GetEmailContactsData Failed {0} {1}", lMessage, ex);

                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lMessage, ex));
            }
            finally
            {
                if (lResponse.HasErrors)
                {
                    ConfigCacheManager.LoadDataSetFromCache(aRequest, lResponse);
                }
                else
                {
                    if (!m_isCacheDirty)
                        ConfigCacheManager.CacheDataResponse(aRequest, lResponse, true, false);
                }
            }

            return lResponse;

        }
        #endregion

        #region Schedule
        /// <summary>
        /// Same cache-first read as GetEmailContactsData for the schedule data set: a cached
        /// response is returned as is, otherwise the database is read without a lock and the result
        /// cached.
        /// </summary>
        public GetScheduleDataResponse GetScheduleData(GetScheduleDataRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            GetScheduleDataResponse lResponse = ConfigCacheManager.LoadDataResponseFromCache(request) as GetScheduleDataResponse;
            if (lResponse != null)
                return lResponse;

            lResponse = new GetScheduleDataResponse();
            DSSchedule lDataSet = null;
            try
            {
                m_isCacheDirty = false;
                lDataSet = new DSSchedule();
                DataSetExecution lExecutor = new DataSetExecution(lDataSet, jaltaRen.DataAccess.Mode.Read, request.ExcludedTables);
                lExecutor.Execute();
                lDataSet.AcceptChanges();

                lResponse.Data = lDataSet;
            }
            catch (Exception ex)
            {
                string lMessage = string.Empty;

                if (lDataSet != null)
                    lMessage += DataSetUtil.GetDataSetErrors(lDataSet);

                Logger.Log(Level.Error, "GetScheduleData Failed {0} {1}", lMessage, ex);

                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lMessage, ex));
            }
            finally
            {
                if (lResponse.HasErrors)
                {
                    ConfigCacheManager.LoadDataSetFromCache(request, lResponse);
                }
                else
                {
                    if (!m_isCacheDirty)
                        ConfigCacheManager.CacheDataResponse(request, lResponse, true, false);
                }
            }

            return lResponse;

        }

        #endregion Schedule

        #region Computer registration / server address

        /// <summary>
        /// Registers a computer through the stored procedure proc_RegisterEnterpriseComputer. The
        /// procedure runs only when both name and IP differ from the empty string; otherwise, and
        /// on any database error, the exception is turned into an error response. A null request
        /// also ends in the catch, because its properties are first read inside the try.
        /// </summary>
        public RegisterEnterpriseComputerResponse RegisterEnterpriseComputer(RegisterEnterpriseComputerRequest aRequest)
        {
            RegisterEnterpriseComputerResponse lResponse = new RegisterEnterpriseComputerResponse();
            try
            {
                using (SqlConnection lConnection = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    lConnection.Open();
                    using (SqlCommand lCommand = new SqlCommand("proc_RegisterEnterpriseComputer", lConnection))
                    {
                        lCommand.CommandType = CommandType.StoredProcedure;
                        lCommand.Parameters.Add("@ComputerName", SqlDbType.NVarChar).Value = aRequest.ComputerName;
                        lCommand.Parameters.Add("@ComputerIP", SqlDbType.NVarChar).Value = aRequest.ComputerIP;
                        if (aRequest.ComputerName != string.Empty && aRequest.ComputerIP != string.Empty)
                            lCommand.ExecuteNonQuery();
                        else
                            throw new Exception("An error has occured while registering your computer with the server, please check your IP Address or Computer Name and run the wizard again.");
                    }
                }
            }
            catch (Exception ex)
            {
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(ex);
            }
            return lResponse;
        }

        /// <summary>
        /// Returns without doing anything; neither the cache nor the dirty flag is touched.
        /// </summary>
        public void ClearCache(ClearCacheRequest aRequest)
        {
        }

        /// <summary>
        /// Changes the server address and optionally the SQL Server connection. It records the
        /// current address and connection values, fills in a default address, rewrites settings and
        /// then the enterprise tables, and on any failure writes the recorded settings back before
        /// returning the error. The table changes themselves are not rolled back by this method.
        /// </summary>
        public UpdateServerAddressResponse UpdateServerAddress(UpdateServerAddressRequest updateAddressRequest)
        {
            SqlConnectionStringBuilder lCSBuilder = GetConnectionStringBuilder();
            string lOldEnterpriseAddress = jaltaRen.BAL.Settings.Common.EnterpriseIPAddress;
            string lOldSqlServerName = lCSBuilder.DataSource;
            string lOldUserName = lCSBuilder.UserID;
            string lOldPassword = lCSBuilder.Password;
            bool lOldIntegratedSecurity = lCSBuilder.IntegratedSecurity;
            UpdateServerAddressResponse lResponse = new UpdateServerAddressResponse();

            // When the request has no new address this picks the first IPv4 address of the
            // machine, or the machine name if none is found.
            checkAndSetDefault(updateAddressRequest);
            // An address that is not loopback, localhost, the machine name or one of the machine's
            // own addresses is replaced by the first address DNS returns for the machine, which
            // may be IPv6.
            if (!validateNewEnterpriseAddress(updateAddressRequest.NewEnterpriseAddress))
                updateAddressRequest.NewEnterpriseAddress = Dns.GetHostAddresses(Environment.MachineName).GetValue(0).ToString();

            try
            {
                updateRegistryValue(updateAddressRequest.NewEnterpriseAddress, updateAddressRequest.NewSQLServerName, updateAddressRequest.UserName, updateAddressRequest.Password, updateAddressRequest.IntefratedSecurity, updateAddressRequest.Default);
                updateTables(updateAddressRequest);
                OnServerAddressChanged(updateAddressRequest.NewEnterpriseAddress);
            }
            catch (Exception ex)
            {
                try
                {
                    // Rollback uses the request's Default flag, so the connection string is
                    // restored only when it was changed in the first place.
                    updateRegistryValue(lOldEnterpriseAddress, lOldSqlServerName, lOldUserName, lOldPassword, lOldIntegratedSecurity, updateAddressRequest.Default);
                }
                catch (Exception rollbackEx)
                {
                    Logger.Log(Level.Error, "Restoring previous address settings failed {0}", rollbackEx);
                }
                Logger.Log(Level.Info, "Update Address Request Failed");
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(ex);
            }

            // SQL Server names are reported only when the connection string was part of the
            // change; both addresses are reported even when the update failed.
            if (!updateAddressRequest.Default)
            {
                lResponse.OldSQLServerName = lOldSqlServerName;
                lResponse.NewSqlServerName = updateAddressRequest.NewSQLServerName;
            }
            lResponse.OldEnterpriseAddress = lOldEnterpriseAddress;
            lResponse.NewEnterpriseAddress = updateAddressRequest.NewEnterpriseAddress;
            return lResponse;
        }

        #endregion

        #region Upgrade

        /// <summary>
        /// Runs an upgrade in a fixed order: estimate all requested steps, restore the supplied
        /// backup, optionally copy the old data directory, optionally migrate data from the version
        /// 4 database, optionally summarize from the install date to today, and finally record
        /// completion in the registry. Any step that throws stops the rest and is reported through
        /// the response, while elapsed time and collected warnings are always filled in.
        /// </summary>
        public UpgradeResponse Upgrade(UpgradeRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            UpgradeResponse lResponse = new UpgradeResponse();
            List<string> lWarnings = new List<string>();
            Logger.Log(Level.Info, "Upgrade Request Received");
            m_taskEstimates = new List<TaskEstimate>();
            Stopwatch lStopwatch = new Stopwatch();
            try
            {
                lStopwatch.Start();
                DataMigration lDataMigration = null;
                string lVersion4ConnectionString = request.Version4ConnectionString;
                string lConnectionString = ConnectionUtilty.GetConnectionString();

                Logger.Log(Level.Info, "Calculating estimated upgrade time");
                TaskEstimate lCopyDataDirTask = new TaskEstimate();
                TaskEstimate lSummarizeTask = new TaskEstimate();

                // The restore is mandatory: both the backup bytes and the file name are required
                // even when only migration or copying is wanted.
                if (request.RestoreData == null || string.IsNullOrEmpty(request.RestoreFileName))
                    throw new ArgumentException("Restore failed because no file data was provided or the name is missing");

                // The restore is estimated as a single item with a fixed per-item figure, since
                // its real size is not known in advance.
                TaskEstimate lRestoreTask = new TaskEstimate(1, 0.00476, "RestoreTask");
                m_taskEstimates.Add(lRestoreTask);
                Logger.Log(Level.Info, "Restore task = {0}", lRestoreTask.TimeRemaining);

                int lFilesToCopy = 0;
                if (request.CopyDataDir)
                {
                    if (!validateDataDir(request.DataDirPath))
                        throw new ArgumentException("The data directory given appears to be wrong or is inaccessible. Please choose a valid data directory or do not select this option");

                    // Counting every file in all subdirectories gives the item count for the copy
                    // estimate, one unit per file.
                    lFilesToCopy = Directory.GetFiles(request.DataDirPath, "*", SearchOption.AllDirectories).Length;
                    lCopyDataDirTask = new TaskEstimate(lFilesToCopy, 1d, "Copy DataDir Task");
                    m_taskEstimates.Add(lCopyDataDirTask);
                    Logger.Log(Level.Info, "Copy Data Dir task = {0}", lCopyDataDirTask.TimeRemaining);
                }

                if (request.MigrateData)
                {
                    // The old database is checked only by opening a connection to it; any failure
                    // to open aborts the upgrade before anything is restored.
                    if (!checkConnectionString(lVersion4ConnectionString))
                        throw new ArgumentException("The connection information for the version 4 database does not appear to be correct");

                    // Created here so its own TaskEstimate can join the total; the same instance
                    // is reused for the migration step later.
                    lDataMigration = new DataMigration(lVersion4ConnectionString, lConnectionString);
                    m_taskEstimates.Add(lDataMigration.TaskEstimate);
                    Logger.Log(Level.Info, "Data Migration task = {0}", lDataMigration.TaskEstimate.TimeRemaining);
                }

                if (request.SummarizeAfterUpgrade)
                {
                    // The install date is taken from the creation time of the install directory
                    // and compared by whole days, so an install made earlier today needs no
                    // summarizing.
                    DateTime lInstallDate = new DirectoryInfo(jaltaRen.BAL.Settings.Server.InstallDir).CreationTime;
                    TimeSpan lDaysSinceInstall = DateTime.Now.Date - lInstallDate.Date;
                    if (lDaysSinceInstall.TotalDays >= 1d)
                    {
                        int lNumberOfDays = (int)lDaysSinceInstall.TotalDays;
                        double lSecondsPerDay = 0.033;
                        GetEnterpriseDataResponse lEnterpriseData = GetEnterpriseData(new GetEnterpriseDataRequest());
                        if (!lEnterpriseData.HasErrors && lEnterpriseData.Data != null)
                            lSecondsPerDay = lEnterpriseData.Data.tblEnterpriseConfig_Node.Rows.Count * 0.033;

                        lSummarizeTask = new TaskEstimate(lNumberOfDays, lSecondsPerDay, "SummarizeTask");
                        m_taskEstimates.Add(lSummarizeTask);
                        Logger.Log(Level.Info, "Summarize Task : # of days {0} - # days per second {1} - Estimated Time For Summarize {2}", lNumberOfDays, lSecondsPerDay, lSummarizeTask.TimeRemaining);
                    }
                }

                OnUpgradeStatus(new UpgradeStatusEventArgs("Upgrade is starting"));
                lRestoreTask.Start();
                OnUpgradeStatus(new UpgradeStatusEventArgs("Starting restore"));

                // IsLocal false and UpdateIPAddressAfterRestore true are passed to the restorer;
                // note that GetArgStringValue always turns IsLocal into True on the command line.
                RestoreRequest lRestoreRequest = new RestoreRequest
                {
                    FileName = request.RestoreFileName,
                    RestoreData = request.RestoreData,
                    UpdateIPAddressAfterRestore = true,
                    IsLocal = false
                };
                RestoreResponse lRestoreResponse = Restore(lRestoreRequest);
                // Restore errors abort the upgrade, while its warnings are kept and returned with
                // the final response.
                lRestoreResponse.CheckErrorsAndThrow();
                if (lRestoreResponse.Warnings != null && lRestoreResponse.Warnings.Length > 0)
                    lWarnings.AddRange(lRestoreResponse.Warnings);

                lRestoreTask.TaskItemsProcessed = 1;
                lRestoreTask.Complete();
                OnUpgradeStatus(new UpgradeStatusEventArgs("Finished restore"));

                if (request.CopyDataDir)
                {
                    Logger.Log(Level.Info, "Copying data directory. " + request.DataDirPath);
                    lCopyDataDirTask.Start();
                    totalFilesCopied = 0;
                    string lTargetDataDir = jaltaRen.BAL.Settings.Common.DataDir;
                    Logger.Log(Level.Info, "Copying data directory. " + lFilesToCopy + " files to copy");
                    // Copies recursively into the current data directory, overwriting existing
                    // files and updating the copy estimate as directories finish.
                    copyDirectory(request.DataDirPath, lTargetDataDir, lCopyDataDirTask);
                    lResponse.CopyDataDirectoryCompleted = true;
                    Logger.Log(Level.Info, "Copying data directory. complete" + totalFilesCopied + " total files copied");
                    lCopyDataDirTask.Complete();
                }

                if (request.MigrateData)
                {
                    if (lDataMigration == null)
                        lDataMigration = new DataMigration(lVersion4ConnectionString, lConnectionString);

                    // Migration status events are forwarded as upgrade status events only while
                    // the migration runs, then unsubscribed.
                    lDataMigration.DataMigrationStatus += datamigration_DataMigrationStatus;
                    lDataMigration.StartDataMigration();
                    lResponse.DataMigrationCompleted = true;
                    lDataMigration.DataMigrationStatus -= datamigration_DataMigrationStatus;
                }

                if (request.SummarizeAfterUpgrade)
                {
                    Logger.Log(Level.Info, "User wants to Summarize after upgrade.");
                    DateTime lInstallDate = new DirectoryInfo(jaltaRen.BAL.Settings.Server.InstallDir).CreationTime;
                    DataService lDataService = new DataService();
                    TimeSpan lDaysSinceInstall = DateTime.Now.Date - lInstallDate.Date;
                    if (lDaysSinceInstall.TotalDays >= 1d)
                    {
                        Logger.Log(Level.Info, "Summarizing after upgrade. From " + lInstallDate.Date.ToShortDateString() + " to " + DateTime.Now.Date.ToShortDateString());
                        lSummarizeTask.Start();
                        OnUpgradeStatus("Starting summarize");

                        // Summarizes whole days from the install date to today through
                        // DataService, which returns a ticket used to poll progress.
                        StartSummarizeRequest lStartRequest = new StartSummarizeRequest { StartDate = lInstallDate.Date, EndDate = DateTime.Now.Date };
                        StartSummarizeResponse lStartResponse = lDataService.StartSummarize(lStartRequest);
                        lStartResponse.CheckErrorsAndThrow();
                        Guid lTicket = lStartResponse.Ticket;
                        Logger.Log(Level.Info, "Ticket id {0}", lTicket);

                        int lFailedChecks = 0;
                        bool lSummarizing = true;
                        // Polls every 10 seconds until the work item reports Complete. A
                        // successful check resets the failure count, so the loop ends early only
                        // after six checks fail in a row; there is no other time limit.
                        while (lSummarizing && lFailedChecks <= 5)
                        {
                            Thread.Sleep(10000);
                            try
                            {
                                OnUpgradeStatus("Checking summarize status");
                                CheckSummarizeStatusRequest lStatusRequest = new CheckSummarizeStatusRequest { Ticket = lTicket };
                                CheckSummarizeStatusResponse lStatusResponse = lDataService.CheckSummarizeStatus(lStatusRequest);
                                lStatusResponse.CheckErrorsAndThrow();
                                lFailedChecks = 0;
                                if (lStatusResponse.ItemStatus == WorkItemStatus.Complete)
                                {
                                    Logger.Log(Level.Info, "Summarize status complete");
                                    lSummarizing = false;
                                }
                                else
                                {
                                    DateTime lCurrentTime = lStatusResponse.CurrentTime;
                                    // Progress is the number of whole days between the install
                                    // date and the day the summarizer is currently working on:
                                    // install date D and current time D plus 4 days gives 4
                                    // processed days.
                                    if (lCurrentTime >= lInstallDate.Date)
                                    {
                                        TimeSpan lProcessed = lCurrentTime.Date - lInstallDate.Date;
                                        lSummarizeTask.TaskItemsProcessed = (int)lProcessed.TotalDays;
                                        OnUpgradeStatus(string.Format("Processed {0} number of days at {1}", lSummarizeTask.TaskItemsProcessed, lStatusResponse.CurrentTime));
                                    }
                                    else
                                    {
                                        Logger.Log(Level.Warn, "WARNING: Current data is less than install date ???? Current Summarize time is " + lCurrentTime + " : InstallDate is " + lInstallDate.Date);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(Level.Error, "Check status failure. {0}", ex);
                                lFailedChecks++;
                            }
                        }
                        lSummarizeTask.Complete();
                        OnUpgradeStatus("Summarize complete");
                    }
                    else
                    {
                        Logger.Log(Level.Info, "User wants to Summarize after upgrade. But a summarize is not required. Upgrade date is today.");
                    }
                }
                else
                {
                    Logger.Log(Level.Info, "Not requested to summarize..");
                }

                // Written only when every requested step succeeded, since any exception jumps past
                // this line to the catch.
                using (var lRegKey = RegistryKeyEx.CreateSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, c_UPGRADEHIVE))
                    lRegKey.SetValue(c_UPGRADECOMPLETE, DateTime.Now.ToString());
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error during upgrade : {0}", ex);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(ex);
            }
            finally
            {
                // Runs even after a failure, so the caller always gets elapsed time and warnings
                // and listeners always see the final status.
                lStopwatch.Stop();
                lResponse.ElapsedTime = lStopwatch.Elapsed;
                lResponse.Warnings = lWarnings.ToArray();
                Logger.Log(Level.Info, "Total Elapsed time = {0}", lStopwatch.Elapsed);
                OnUpgradeStatus("Upgrade complete");
                Logger.Log(Level.Info, "Upgrade Completed.");
            }
            return lResponse;
        }

        #endregion

        #region Backup / Restore

        /// <summary>
        /// Performs an mcc-mode backup synchronously through BackupRestorer. It picks a file name
        /// that does not yet exist in the backup directory, passes it to the restorer, and reports
        /// the backup directory as both the default and the backed-up path when the restorer exits
        /// with code 0.
        /// </summary>
        public BackupResponse MccBackup(MccBackupRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");

            OnBackupStarted();
            BackupResponse lResponse = new BackupResponse { IsLocal = aRequest.IsLocal };
            Logger.Log(Level.Info, "Backup Request Received");

            string lBaseFileName = string.IsNullOrEmpty(aRequest.FileName) ? GetBackupFileName() : aRequest.FileName;
            string lFileName;
            string lFullPath;
            int lIndex = 0;
            // Finds a free name by appending an index: if BACKUP_yyyyMMdd.zip exists it tries
            // BACKUP_yyyyMMdd.1.zip, then .2.zip, and so on. A base name already ending in .zip
            // gets no second extension.
            do
            {
                lFileName = lBaseFileName;
                if (lIndex > 0)
                    lFileName = lFileName + "." + lIndex;
                lIndex++;
                lFullPath = Path.Combine(BackupFilesDirectory, lFileName);
                if (!lFullPath.EndsWith(".zip"))
                    lFullPath += ".zip";
            } while (File.Exists(lFullPath));

            // The chosen name, without any .zip added above, is written back into the request so
            // CreateArgsFrom passes it to the restorer.
            aRequest.FileName = lFileName;
            int lExitCode = LaunchBackupRestorer(CreateArgsFrom("mccbackup", aRequest));
            try
            {
                if (lExitCode != 0)
                {
                    lResponse.HasErrors = true;
                    lResponse.Error = new ESException { ExceptionType = "FailedBackup", Message = "Error! The backup could not be performed successfully. Check logs for more details." };
                }
                else
                {
                    lResponse.DefaultServerBackupPath = new FileInfo(lFullPath).DirectoryName;
                    lResponse.BackedupFilePath = lResponse.DefaultServerBackupPath;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Info, "Error: {0}", ex.Message);
            }

            Logger.Log(Level.Info, "Finished Backup");
            OnBackupComplete(lResponse);
            return lResponse;
        }

        /// <summary>
        /// Queues Backup on the thread pool and returns at once; the outcome is only visible
        /// through the BackupComplete event and the remote backup-complete event fired by Backup.
        /// </summary>
        public void BeginBackup(BackupRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");

            ThreadPool.QueueUserWorkItem(aState => Backup(aState as BackupRequest), aRequest);
        }

        /// <summary>
        /// Same unique-name search and restorer launch as MccBackup but in backup mode; on success
        /// the response also carries a download link built from the server address, file name and
        /// backup folder, and the file name with .zip.
        /// </summary>
        public BackupResponse Backup(BackupRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");

            OnBackupStarted();
            BackupResponse lResponse = new BackupResponse { IsLocal = aRequest.IsLocal };
            Logger.Log(Level.Info, "Backup Request Received");

            string lBaseFileName = string.IsNullOrEmpty(aRequest.FileName) ? GetBackupFileName() : aRequest.FileName;
            string lFileName;
            string lFullPath;
            int lIndex = 0;
            do
            {
                lFileName = lBaseFileName;
                if (lIndex > 0)
                    lFileName = lFileName + "." + lIndex;
                lIndex++;
                lFullPath = Path.Combine(BackupFilesDirectory, lFileName);
                if (!lFullPath.EndsWith(".zip"))
                    lFullPath += ".zip";
            } while (File.Exists(lFullPath));

            aRequest.FileName = lFileName;
            int lExitCode = LaunchBackupRestorer(CreateArgsFrom("backup", aRequest));
            if (lExitCode != 0)
            {
                lResponse.HasErrors = true;
                lResponse.Error = new ESException { ExceptionType = "FailedBackup", Message = "Error! The backup could not be performed successfully. Check logs for more details." };
            }
            else
            {
                lResponse.DefaultServerBackupPath = new FileInfo(lFullPath).DirectoryName;
                // The link points at the web file downloader, passing the file and folder as query
                // parameters; the folder is the server-side backup directory.
                lResponse.BackedupFilePath = string.Format("{0}/ZENVAFENWeb/filedownloader.ashx?FILE={1}.zip&FOLDER={2}", jaltaRen.EnterpriseServices.Client.Authentication.Instance.ServerAddress, lFileName, lResponse.DefaultServerBackupPath);
                lResponse.BackedupFileFullName = lFileName + ".zip";
            }

            Logger.Log(Level.Info, "Finished Backup");
            OnBackupComplete(lResponse);
            return lResponse;
        }

        /// <summary>
        /// Queues Restore on the thread pool and returns immediately; results are delivered only
        /// through the restore-complete events.
        /// </summary>
        public void BeginRestore(RestoreRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");

            ThreadPool.QueueUserWorkItem(aState => Restore(aState as RestoreRequest), aRequest);
        }

        /// <summary>
        /// Restores synchronously through BackupRestorer in restore mode. CreateArgsFrom rewrites
        /// the request on the way: any uploaded bytes are saved to a temp file whose path replaces
        /// FileName, and RestoreData is cleared. Start and complete events fire around the run, and
        /// completion also sends a configuration-changed notification.
        /// </summary>
        public RestoreResponse Restore(RestoreRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");

            LogRestoreWarning(aRequest);
            OnRestoreStarted(aRequest);
            RestoreResponse lResponse = new RestoreResponse();
            int lExitCode = LaunchBackupRestorer(CreateArgsFrom("restore", aRequest));
            // Only the restorer's exit code is inspected; a non-zero code gives a generic failure
            // and the details are in the restorer's own logs.
            if (lExitCode != 0)
            {
                lResponse.HasErrors = true;
                lResponse.Error = new ESException { ExceptionType = "FailedRestore", Message = "Error! The restore could not be performed successfully. Check logs for more details." };
            }
            OnRestoreComplete(lResponse, aRequest);
            return lResponse;
        }

        /// <summary>
        /// Lists files in the backup directory matching the optional search pattern; BackupFiles is
        /// null rather than empty when no file matches.
        /// </summary>
        public GetBackupFileListResponse GetBackupFileList(GetBackupFileListRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            GetBackupFileListResponse lResponse = new GetBackupFileListResponse();
            Logger.Log(Level.Info, "GetBackupFileList request received");
            try
            {
                BackupFileCollection lBackupFiles = GetServerBackupFiles(request.SearchPattern);
                lResponse.BackupFiles = lBackupFiles;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "GetBackupFileList Failed {0}", ex);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(ex);
            }
            Logger.Log(Level.Info, "Finished GetBackupFileList");
            return lResponse;
        }

        #endregion

        #region Quick Configuration

        /// <summary>
        /// Applies a quick-configuration archive: the uploaded zip is written to a temp folder,
        /// extracted, read by QCManager, and its devices and optional employee relations are
        /// committed to the database. Both temp folders are fixed paths under common application
        /// data and are deleted in finally, so concurrent calls would share and remove each other's
        /// files.
        /// </summary>
        public ProcessQuickConfigurationResponse ProcessQuickConfiguration(ProcessQuickConfigurationRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentException("aRequest is null");

            ProcessQuickConfigurationResponse lResponse = new ProcessQuickConfigurationResponse();
            string lTempDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\QCTemp";
            string lExtractDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\QuickConfigTemp";
            try
            {
                createRestoreTempDir(lTempDir);
                writeDataToFile(lTempDir, "QuickConfigData.zip", aRequest.Data);

                string lZipFile = lTempDir + "\\QuickConfigData.zip";
                string lDataDir = lExtractDir + "\\QuickConfigData";
                if (Directory.Exists(lDataDir))
                    Directory.Delete(lDataDir, true);
                // Extraction rejects any entry whose resolved path leaves the target folder, which
                // aborts the whole configuration with an error response.
                extractZipToDirectory(lZipFile, lDataDir);

                QCManager lManager = new QCManager(ConnectionUtilty.GetConnectionString())
                {
                    Directory = lDataDir,
                    FKMediaServer = aRequest.MediaServerID,
                    IsCosted = aRequest.QuickConfig.ExtensionsAreCosted ? 1 : 0
                };
                // If both device-type options are set, the extension setting is applied last and
                // wins.
                if (aRequest.QuickConfig.CreateAgentsForEachDevice)
                    lManager.TelDirDeviceType = CFormReader.eDeviceType.Agent;
                if (aRequest.QuickConfig.CreateExtensionForEachDevice)
                    lManager.TelDirDeviceType = CFormReader.eDeviceType.Extension;
                // The media server name is set on a static QCManager member, and only when exactly
                // one media server is available; a null list of names throws and ends in the error
                // response.
                if (aRequest.AvailableMediaServersNames.Length == 1)
                    QCManager.MeidaServerName = aRequest.AvailableMediaServersNames[0];

                lManager.ProcessDirectory();
                // A mismatch between telephone directory media servers and available ones is only
                // logged; processing continues.
                compareTelDirMediaServerwithAvailableMediaServers(lManager.FormsData.TelDir, aRequest.AvailableMediaServersNames);
                lManager.CommitAllDevices();
                if (aRequest.QuickConfig.CreateEmpoyeeForEachExtensions)
                    lManager.CommitEmployeeRelations(CFormReader.eDeviceType.Extension);
                if (aRequest.QuickConfig.CreateEmployeeForEachAgents)
                    lManager.CommitEmployeeRelations(CFormReader.eDeviceType.Agent);

                lResponse.QcStatus = lManager.GetDeviceStatus();
                // Notification is sent only on success here; the catch does not notify.
                OnConfigurationDataChanged("Quick configuration");
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "ProcessQuickConfiguration Failed {0}", ex);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(ex);
            }
            finally
            {
                CleanDir(lExtractDir);
                CleanDir(lTempDir);
            }
            return lResponse;
        }

        /// <summary>
        /// Reads a quick-configuration archive without committing anything: it extracts it, runs
        /// QCManager over it to find telephone directory media servers not in the available list,
        /// then counts forms by type with PreprocessFormReader. The same fixed temp folders as
        /// ProcessQuickConfiguration are used and removed in finally.
        /// </summary>
        public PreprocessQuickConfigurationResponse PreProcessQuickConfiguration(PreprocessQuickConfigurationRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentException("aRequest is null");

            PreprocessQuickConfigurationResponse lResponse = new PreprocessQuickConfigurationResponse();
            string lTempDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\QCTemp";
            string lExtractDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\QuickConfigTemp";
            try
            {
                createRestoreTempDir(lTempDir);
                writeDataToFile(lTempDir, "QuickConfigData.zip", aRequest.Data);

                string lZipFile = lTempDir + "\\QuickConfigData.zip";
                string lDataDir = lExtractDir + "\\QuickConfigData";
                if (Directory.Exists(lDataDir))
                    Directory.Delete(lDataDir, true);
                extractZipToDirectory(lZipFile, lDataDir);

                QCManager lManager = new QCManager(ConnectionUtilty.GetConnectionString())
                {
                    Directory = lDataDir,
                    FKMediaServer = aRequest.MediaServerID
                };
                // Costing is derived from the employee options instead of the request's costing
                // flag: agents gives 0, otherwise extensions gives 1, and neither leaves
                // QCManager's default.
                if (aRequest.QuickConfig.CreateEmployeeForEachAgents)
                    lManager.IsCosted = 0;
                else if (aRequest.QuickConfig.CreateEmpoyeeForEachExtensions)
                    lManager.IsCosted = 1;
                if (aRequest.QuickConfig.CreateAgentsForEachDevice)
                    lManager.TelDirDeviceType = CFormReader.eDeviceType.Agent;
                if (aRequest.QuickConfig.CreateExtensionForEachDevice)
                    lManager.TelDirDeviceType = CFormReader.eDeviceType.Extension;
                if (aRequest.AvailableMediaServersNames.Length == 1)
                    QCManager.MeidaServerName = aRequest.AvailableMediaServersNames[0];

                lManager.ProcessDirectory();
                lResponse.MediaServersatTelDirForm = getMediaServersatTelDirifdifferentfromYourSite(lManager.FormsData.TelDir, aRequest.AvailableMediaServersNames);

                PreprocessFormReader lFormReader = new PreprocessFormReader(PreprocessFormReader.eSelectionType.Directory, lDataDir);
                lFormReader.PreprocessSelection();
                lResponse.NumberofAgentGroupForms = lFormReader.FormStats.NumberAgentGroupForms;
                lResponse.NumberofQueueForms = lFormReader.FormStats.NumberQueueForms;
                lResponse.NumberofExtensionForms = lFormReader.FormStats.NumberExtensionForms;
                lResponse.NumberofTrunkForms = lFormReader.FormStats.NumberTrunkForms;
                lResponse.NumberofTrunkGroupForms = lFormReader.FormStats.NumberTrunkGroupForms;
                lResponse.NumberofTelDirForms = lFormReader.FormStats.NumberTelDirForms;
                lResponse.NumberofOpsManTelDirForms = lFormReader.FormStats.NumberOpsManTelDirForms;
                lResponse.NumberofUnknownForm = lFormReader.FormStats.NumberUnknownForms;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "PreprocessingProcessQuickConfiguration Failed {0}", ex);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(ex);
            }
            finally
            {
                CleanDir(lExtractDir);
                CleanDir(lTempDir);
            }
            return lResponse;
        }

        #endregion

        #region Sync

        /// <summary>
        /// Reads the single SyncStamp value from the enterprise table. ExecuteScalar returns the
        /// first column of the first row; no rows makes the Guid unboxing throw, and that failure,
        /// like any database error, is returned as an error response.
        /// </summary>
        public GetSyncStampResponse GetSyncStamp(GetSyncStampRequest aRequest)
        {
            try
            {
                using (SqlConnection lConnection = ConnectionUtilty.CreateConnection())
                {
                    lConnection.Open();
                    using (IDbCommand lCommand = lConnection.CreateCommand())
                    {
                        lCommand.CommandText = "SELECT [SyncStamp] FROM [tblEnterpriseConfig_Enterprise]";
                        return new GetSyncStampResponse((Guid)lCommand.ExecuteScalar());
                    }
                }
            }
            catch (Exception ex)
            {
                return new GetSyncStampResponse { HasErrors = true, Error = ESException.FromException(ex) };
            }
        }

        /// <summary>
        /// Resynchronises the current version, then reads the new stamp and broadcasts it as an
        /// EntityDataChange so listeners know to refetch. Failures of the resync are counted and
        /// rethrown to the caller rather than turned into an error response.
        /// </summary>
        public SetSyncStampResponse SetSyncStamp(SetSyncStampRequest aRequest)
        {
            try
            {
                VersionUtil.ResyncCurrentVersion();
            }
            catch
            {
                if (EnterpriseConfigServicePerformanceCounters.Instance.CreatedSuccessfully)
                {
                    EnterpriseConfigServicePerformanceCounters.Instance.TotalFailedSyncStampOps.Increment();
                    // Both "since last stamp" counters are reset on failure as well as on success,
                    // so they always count from the latest attempt.
                    EnterpriseConfigServicePerformanceCounters.Instance.NumberOfSuccessfulGetFullConfigDataOpsSinceLastSyncStampSet.RawValue = 0L;
                    EnterpriseConfigServicePerformanceCounters.Instance.NumberOfSyncGetChangesRequestsSinceLastSyncStampSet.RawValue = 0L;
                }
                throw;
            }

            GetSyncStampResponse lSyncStampResponse = GetSyncStamp(new GetSyncStampRequest());
            Guid lSyncStamp = lSyncStampResponse.SyncStamp;

            // The message lists SyncStamp as its only changed property and carries the process
            // command line as its last argument.
            EntityDataChange lMessageToSend =
              new EntityDataChange(Guid.Empty, "SyncStamp", EntityDataChangeType.Edit, "jaltaRen.BusinessObjects.Enterprise", "SyncStamp", DateTime.Now, "SyncStamp", "SyncStamp", 0, Environment.CommandLine)
              {
                  ChangedProperties = new List<string> { "SyncStamp" }
              };
            using (MessageQueue lMQ = SetupQueue(DeviceChangedQueueName))
                lMQ.Send(lMessageToSend);

            if (EnterpriseConfigServicePerformanceCounters.Instance.CreatedSuccessfully)
            {
                EnterpriseConfigServicePerformanceCounters.Instance.TotalSyncStampSetOps.Increment();
                EnterpriseConfigServicePerformanceCounters.Instance.NumberOfSuccessfulGetFullConfigDataOpsSinceLastSyncStampSet.RawValue = 0L;
                EnterpriseConfigServicePerformanceCounters.Instance.NumberOfSyncGetChangesRequestsSinceLastSyncStampSet.RawValue = 0L;
            }
            return new SetSyncStampResponse(lSyncStamp);
        }

        /// <summary>
        /// Returns the full YourSite data set in compressed form with the current UTC time,
        /// counting successful and failed full fetches; exceptions propagate to the caller after
        /// the failure counter is bumped.
        /// </summary>
        public SyncYourSiteResponse SyncYourSite(SyncYourSiteRequest aRequest)
        {
            SyncYourSiteResponse lResponse;
            try
            {
                lResponse = new SyncYourSiteResponse(DataSetSyncFactory.GetInstance().GetCompressedDataSet<DSYourSite>(), DateTime.UtcNow);
            }
            catch
            {
                if (EnterpriseConfigServicePerformanceCounters.Instance.CreatedSuccessfully)
                    EnterpriseConfigServicePerformanceCounters.Instance.TotalFailedGetFullConfigDataOps.Increment();
                throw;
            }

            if (EnterpriseConfigServicePerformanceCounters.Instance.CreatedSuccessfully)
            {
                EnterpriseConfigServicePerformanceCounters.Instance.NumberOfSuccessfulGetFullConfigDataOpsSinceLastSyncStampSet.Increment();
                EnterpriseConfigServicePerformanceCounters.Instance.TotalSuccessfulGetFullConfigDataOps.Increment();
            }
            return lResponse;
        }

        /// <summary>
        /// Deletes delete-tracking rows older than the requested number of days, measured from now
        /// in UTC, then resyncs the YourSite data set against the current stamp. For example 30
        /// removes rows last modified more than 30 days ago.
        /// </summary>
        public DeleteTrackingCleanupResponse DeleteTrackingCleanup(DeleteTrackingCleanupRequest aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");

            using (SqlConnection lConnection = ConnectionUtilty.CreateConnection())
            {
                lConnection.Open();
                using (SqlCommand lCommand = lConnection.CreateCommand())
                {
                    // Fifteen minutes gives 900 seconds, allowing a long-running delete on a large
                    // tracking table.
                    lCommand.CommandTimeout = (int)TimeSpan.FromMinutes(15d).TotalSeconds;
                    lCommand.CommandText = "delete from tblConfig_DeleteTracking where ModifiedOn < @ModifiedOn";
                    lCommand.Parameters.AddWithValue("@ModifiedOn", DateTime.UtcNow.Subtract(TimeSpan.FromDays(aRequest.NumberOfDaysToDelete)));
                    lCommand.ExecuteNonQuery();
                }
            }
            // If the stamp cannot be read, GetSyncStamp() passes Guid.Empty to the sync.
            DataSetSyncFactory.GetInstance().SyncDataSet<DSYourSite>(GetSyncStamp());
            return new DeleteTrackingCleanupResponse();
        }

        /// <summary>
        /// Convenience wrapper that turns any error reading the stamp into Guid.Empty instead of an
        /// error response.
        /// </summary>
        public Guid GetSyncStamp()
        {
            GetSyncStampResponse lResponse = GetSyncStamp(new GetSyncStampRequest());
            if (lResponse.HasErrors)
                return Guid.Empty;
            return lResponse.SyncStamp;
        }

        #endregion

        /// <summary>
        /// Loads a DataSet from a compressed file by extracting the archive beside itself, reading
        /// the first listed entry as XML and deleting that extracted file. An archive with no
        /// entries throws on the index, and only the first entry is read even if there are more.
        /// </summary>
        public static DataSet LoadCompresedDataSet(string fileName)
        {
            string lDirectory = Path.GetDirectoryName(fileName);
            string[] lContents = CompressionManager.GetCompressedFileContents(fileName);
            CompressionManager.UnCompress(fileName, lDirectory);
            DataSet lDataSet = new DataSet();
            string lXmlFile = Path.Combine(lDirectory, lContents[0]);
            lDataSet.ReadXml(lXmlFile);
            try
            {
                File.Delete(lXmlFile);
            }
            catch (Exception ex)
            {
                // Failure to delete the extracted XML is only logged; the loaded data set is still
                // returned.
                Logger.Log(Level.Debug, "Could not temp uncompressed file {0}: {1}", lXmlFile, ex);
            }
            return lDataSet;
        }

        #region BackupRestorer arguments

        /// <summary>
        /// Builds the BackupRestorer command line from any request object: /mode and /silent first,
        /// then one /Name:"value" pair for every public property with a non-null value. For a
        /// backup request this gives something like /mode:backup /silent:True
        /// /FileName:"BACKUP_yyyyMMdd" followed by the other properties. Double quotes inside
        /// values are removed so they cannot break the quoting.
        /// </summary>
        private static string CreateArgsFrom(string aMode, jaltaRen.EnterpriseServices.Messages.Request aRequest)
        {
            // Clearing the identity both keeps it off the command line and leaves the caller's
            // request without it afterwards.
            aRequest.RequestIdentity = null;
            StringBuilder lBuilder = new StringBuilder();
            lBuilder.AppendFormat("/{0}:{1} ", "mode", aMode);
            lBuilder.AppendFormat("/{0}:{1} ", "silent", true);
            aRequest.GetType().GetProperties().ForEach(aInfo =>
            {
                object lValue = aInfo.GetValue(aRequest, null);
                if (lValue != null)
                {
                    string lArgValue = GetArgStringValue(aInfo.Name, lValue, aRequest);
                    if (lArgValue != null)
                        lBuilder.AppendFormat("/{0}:\"{1}\" ", aInfo.Name, lArgValue.Replace("\"", string.Empty));
                }
            });
            return lBuilder.ToString();
        }

        /// <summary>
        /// Converts one property value to its argument text. Most values use ToString; a few names
        /// get special handling: IsLocal, Tables lists, DataSetExecutionConfig objects and, for
        /// restore requests carrying bytes, FileName.
        /// </summary>
        private static string GetArgStringValue(string aPropertyName, object aArgObject, jaltaRen.EnterpriseServices.Messages.Request aRequest)
        {
            string lValue = aArgObject.ToString();
            if (aPropertyName.Equals("IsLocal", StringComparison.InvariantCultureIgnoreCase))
            {
                // The restorer always receives True for IsLocal, whatever the request held.
                lValue = bool.TrueString;
            }
            else if (aPropertyName.Equals("Tables", StringComparison.InvariantCultureIgnoreCase) && aArgObject is IList)
            {
                // Joins list items with commas and no trailing separator: Tables holding a and b
                // gives a,b, and an empty list gives an empty string.
                IList lTables = (IList)aArgObject;
                StringBuilder lBuilder = new StringBuilder();
                for (int lIndex = 0; lIndex < lTables.Count; lIndex++)
                    lBuilder.AppendFormat("{0}{1}", lTables[lIndex], lIndex + 1 < lTables.Count ? "," : string.Empty);
                lValue = lBuilder.ToString();
            }
            else if (aPropertyName.Equals("DataSetExecutionConfig", StringComparison.InvariantCultureIgnoreCase) && aArgObject is DataSetExecutionConfig)
            {
                DataSetExecutionConfig lConfig = aArgObject as DataSetExecutionConfig;
                string lBackupDir = GetBackupFilesDirectory();
                // The config is passed to the restorer as a file path rather than inline text,
                // written as XML into the backup directory.
                string lConfigFile = Path.Combine(lBackupDir, "DataSetExecutionConfig.xml");
                if (aArgObject != null)
                {
                    if (File.Exists(lConfigFile))
                    {
                        try
                        {
                            File.Delete(lConfigFile);
                        }
                        catch
                        {
                            // If an old config file cannot be deleted, the first free numbered
                            // name is used instead, such as DataSetExecutionConfig.1.xml, then
                            // .2.xml.
                            int lIndex = 0;
                            do
                            {
                                lIndex++;
                                lConfigFile = Path.Combine(lBackupDir, string.Format("DataSetExecutionConfig.{0}.xml", lIndex));
                            } while (File.Exists(lConfigFile));
                        }
                    }
                    lConfig.WriteXML(lConfigFile);
                    lValue = lConfigFile;
                }
            }
            else if (aPropertyName.Equals("FileName", StringComparison.InvariantCultureIgnoreCase))
            {
                RestoreRequest lRestoreRequest = aRequest as RestoreRequest;
                if (lRestoreRequest != null && lRestoreRequest.RestoreData != null)
                {
                    string lRestoreFile = string.Empty;
                    if (!Directory.Exists(cRestoreTempDir))
                        Directory.CreateDirectory(cRestoreTempDir);

                    Logger.Log(Level.Info, "Restoring from backup data received from client. {0}", lRestoreRequest.FileName);
                    // A new GUID names each uploaded restore file so concurrent restores do not
                    // overwrite each other; the extension follows the original name.
                    string lTempFile = Path.Combine(cRestoreTempDir, Guid.NewGuid().ToString());
                    if (lRestoreRequest.FileName.ToLower().EndsWith(".xml"))
                    {
                        lRestoreFile = lTempFile + ".xml";
                        File.WriteAllBytes(lRestoreFile, lRestoreRequest.RestoreData);
                    }
                    else if (lRestoreRequest.FileName.ToLower().EndsWith(".zip"))
                    {
                        File.WriteAllBytes(lTempFile + ".zip", lRestoreRequest.RestoreData);
                        lRestoreFile = lTempFile + ".zip";
                    }
                    // A name ending neither in .xml nor .zip writes nothing and leaves FileName as
                    // an empty string. Clearing RestoreData afterwards keeps the bytes from being
                    // held in the request and from being converted to an argument after this
                    // point.
                    lValue = lRestoreRequest.FileName = lRestoreFile;
                    lRestoreRequest.RestoreData = null;
                }
            }
            return lValue;
        }

        /// <summary>
        /// Chooses the backup folder: the configured BackupDir, else BackupFiles under the install
        /// directory, always ending in a backslash. If it cannot be created, BackupFiles under
        /// common application data is tried, and if that also fails the bare common application
        /// data folder is used, which is the one case returned without a trailing backslash.
        /// </summary>
        private static string GetBackupFilesDirectory()
        {
            string lBackupDir = jaltaRen.BAL.Settings.Common.BackupDir;
            if (string.IsNullOrEmpty(lBackupDir))
                lBackupDir = Path.Combine(jaltaRen.BAL.Settings.Server.InstallDir, "BackupFiles\\");
            if (!lBackupDir.EndsWith("\\"))
                lBackupDir += "\\";

            if (!Directory.Exists(lBackupDir))
            {
                try
                {
                    Directory.CreateDirectory(lBackupDir);
                }
                catch (Exception ex)
                {
                    string lFallbackDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    if (!lFallbackDir.EndsWith("\\"))
                        lFallbackDir += "\\";
                    lFallbackDir += c_BACKUPFILESFOLDER;

                    if (!Directory.Exists(lFallbackDir))
                    {
                        try
                        {
                            Directory.CreateDirectory(lFallbackDir);
                        }
                        catch (Exception ex2)
                        {
                            StringBuilder lCreateErrorText = new StringBuilder();
                            Logger.Log(Level.Error, "{0} {1}", ex2, lCreateErrorText);
                            Logger.Log(Level.Warn, "Could not create temp direcotry {0}. ERROR : {1}", lFallbackDir, lCreateErrorText);
                            lFallbackDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                        }
                    }

                    StringBuilder lErrorText = new StringBuilder();
                    Logger.Log(Level.Error, "{0} {1}", ex, lErrorText);
                    Logger.Log(Level.Warn, "The backup files directory {0} does not exist and cannot be created. Using {1} + instead. ERROR : {2}", lBackupDir, lFallbackDir, lErrorText);
                    lBackupDir = lFallbackDir;
                }
            }
            return lBackupDir;
        }

        #endregion

        /// <summary>
        /// Posts a configuration-changed message to the device-changed queue naming the operation
        /// and, when called inside a WCF operation, the caller's IP and port. A settings switch
        /// turns it off, and every error is caught and logged so callers never fail because of
        /// notification.
        /// </summary>
        private static void OnConfigurationDataChanged(string lDescription)
        {
            try
            {
                if (Properties.Settings.Default.DisableConfigChanged)
                    return;
                string lAddress = "Modified by Unknown";
                try
                {
                    // Outside a WCF call OperationContext.Current is null and the address stays
                    // Modified by Unknown; any error reading it is ignored for the same result.
                    var lContext = System.ServiceModel.OperationContext.Current;
                    if (lContext != null)
                    {
                        var lProperties = lContext.IncomingMessageProperties;
                        if (lProperties != null)
                        {
                            var lEndpointProperty = lProperties[System.ServiceModel.Channels.RemoteEndpointMessageProperty.Name] as System.ServiceModel.Channels.RemoteEndpointMessageProperty;
                            if (lEndpointProperty != null)
                                lAddress = string.Format("Modified by IP:{0} Port:{1}", lEndpointProperty.Address, lEndpointProperty.Port);

                        }
                    }
                }
                catch { }
     
                Logger.Log(Level.Info, "Configuration Data Changed via {0} {1}. Sending notification", lDescription, lAddress);

                EntityDataChange lMessageToSend =
                  new EntityDataChange(Guid.Empty, lDescription, EntityDataChangeType.Edit, "Enterprise", "jaltaRen.BusinessObjects.Enterprise", DateTime.Now, lAddress, "", 0, "");
                
                // A new queue object is opened and disposed for each message; SetupQueue creates
                // the queue first if needed.
                using (MessageQueue lMQ = SetupQueue(DeviceChangedQueueName))
                    lMQ.Send(lMessageToSend);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error OnConfigurationDataChanged {0}", ex);
            }
        }

        private void OnUpgradeStatus(string upgradeStatus)
        {
            OnUpgradeStatus(new UpgradeStatusEventArgs(upgradeStatus));
        }

        /// <summary>
        /// Fills in the remaining time from m_taskEstimates when the event carries none, then
        /// raises UpdateStatus. Any failure, including a missing estimate list, is logged and not
        /// rethrown, so status reporting never stops an upgrade.
        /// </summary>
        private void OnUpgradeStatus(UpgradeStatusEventArgs e)
        {
            try
            {
                if (e.EstimatedTimeRemaining == default(TimeSpan))
                {
                    var timeRemaining = TaskEstimate.CalculateTotal(m_taskEstimates.ToArray());
                    Logger.Log(Level.Info, e.UpgradeStatus + " Time remaining " + timeRemaining);
                    e.EstimatedTimeRemaining = timeRemaining;
                }
                else
                {
                    Logger.Log(Level.Info, e.UpgradeStatus);
                }
                if (UpdateStatus != null)
                    UpdateStatus(this, e);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error OnUpgradeStatus {0}", ex);
            }
        }

        /// <summary>
        /// Raises the local and remote restore-started events only for full restores; partial
        /// restores start silently.
        /// </summary>
        private void OnRestoreStarted(RestoreRequest aRequest)
        {
            try
            {
                if (aRequest.IsPartial == false)
                {
                    RestoreStartedEventArgs args = new RestoreStartedEventArgs();
                    if (RestoreStarted != null)
                        RestoreStarted(this, args);
                    RemoteEventUtil.FireEvent("http://www.jaltaren.com/events/restorestarted.evt", args, true);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error OnRestoreStarted {0}", ex);
            }
        }

        /// <summary>
        /// Full restores raise the local and remote completion events, but every restore, partial
        /// or not, sends a configuration-changed notification.
        /// </summary>
        private void OnRestoreComplete(RestoreResponse aResponse, RestoreRequest aRequest)
        {
            try
            {
                if (aRequest.IsPartial == false)
                {
                    RestoreCompleteEventArgs args = new RestoreCompleteEventArgs(aResponse);
                    if (RestoreComplete != null)
                        RestoreComplete(this, args);
                    RemoteEventUtil.FireEvent("http://www.jaltaren.com/events/restorecomplete.evt", args, true);
                }
                OnConfigurationDataChanged("RestoreCompleted");
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error OnRestoreComplete {0}", ex);
            }
        }

        /// <summary>
        /// Raises the local and remote backup-started events; errors from handlers are only logged
        /// so the backup still runs.
        /// </summary>
        private void OnBackupStarted()
        {
            try
            {
                BackupStartedEventArgs args = new BackupStartedEventArgs();
                if (BackupStarted != null)
                    BackupStarted(this, args);
                RemoteEventUtil.FireEvent("http://www.jaltaren.com/events/backupstarted.evt", args, true);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error OnBackupStarted {0}", ex);
            }
        }

        private void OnBackupComplete(BackupResponse aResponse)
        {
            try
            {
                BackupCompleteEventArgs args = new BackupCompleteEventArgs(aResponse);
                if (BackupComplete != null)
                    BackupComplete(this, args);
                RemoteEventUtil.FireEvent("http://www.jaltaren.com/events/backupcomplete.evt", args, true);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error OnBackupComplete {0}", ex);
            }
        }

        /// <summary>
        /// Raised only after settings and tables have both been updated; failures in handlers are
        /// logged and do not undo the change.
        /// </summary>
        private void OnServerAddressChanged(string address)
        {
            try
            {
                ServerAddressChangedEventArgs args = new ServerAddressChangedEventArgs(address);
                if (ServerAddressChanged != null)
                    ServerAddressChanged(this, args);
                RemoteEventUtil.FireEvent("http://www.jaltaren.com/events/serveraddresschanged.evt", args, true);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error OnServerAddressChanged {0}", ex);
            }
        }

        /// <summary>
        /// Opens the named queue, creating it if it does not exist, and prepares it for
        /// EntityDataChange messages with XML formatting and arrival times read. Granting the
        /// Everyone group full control is attempted every time; if that fails the error is logged
        /// and the queue is still returned. The caller owns and disposes the queue.
        /// </summary>
        private static MessageQueue SetupQueue(string queueName)
        {
            if (string.IsNullOrEmpty(queueName))
                throw new ArgumentException("queue name not set");

            MessageQueue lMQ;
            if (!MessageQueue.Exists(queueName))
            {
                Logger.Log(Level.Debug, "{0}: Message queue does not exist. Creating ", queueName);

                lMQ = MessageQueue.Create(queueName);
            }
            else
            {
                lMQ = new MessageQueue(queueName);

            }
            try
            {
                lMQ.Formatter = new XmlMessageFormatter(new Type[] { typeof(EntityDataChange) });
                lMQ.MessageReadPropertyFilter.ArrivedTime = true;
                //Give the Everyone Full Control permission on the queue..
                var lEveryOneSID = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null);
                lMQ.SetPermissions(jaltaRen.Security.SidTranslator.GetName(lEveryOneSID.Value), MessageQueueAccessRights.FullControl);
            }
            catch (MessageQueueException exMSMQ)
            {
                Logger.Log(Level.Error, "{0}: MessageQueueException on SetupQueue setting security permissions. ErrorCode:{1} MessageQueueErrorCode:{2} {3}",
                    queueName, exMSMQ.ErrorCode, exMSMQ.MessageQueueErrorCode, exMSMQ);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warn, "{0}: Error setting security permissions on queue. Queue does exist however:{1}", queueName, ex);
            }
            return lMQ;
        }

        /// <summary>
        /// Adds a fixed list of state, adherence and live queue tables to the request's exclusions
        /// so these data sets are read without them. Names are appended without checking for ones
        /// already present.
        /// </summary>
        private static void SetStandardExclusions(GetDataRequest request)
        {
            string[] lTablesToExclude =
              new string[] {"tblState","tblAgentShift","tblVoiceData",
                    "tblEmailData","tblChatData","tblFaxData","tblMultimediaState",
                    "tblEmployeeAdherence","tblShiftAdherence","tblShiftOutOfAdherenceEvent",
                    "tblEmbeddedAdherence","tblEmbeddedOutOfAdherenceEvent",
                    "tblQueueGroupNow","tblQueueNow","tblQueueByPeriod","tblQueueTotal","tblAgentGroupShift"};
            if (request.ExcludedTables == null)
                request.ExcludedTables = new List<string>(lTablesToExclude);
            else
                request.ExcludedTables.AddRange(lTablesToExclude);

        }

        /// <summary>
        /// Forwards migration progress through OnUpgradeStatus with a new event so the remaining
        /// time is recalculated from the upgrade's estimates.
        /// </summary>
        void datamigration_DataMigrationStatus(object sender, UpgradeStatusEventArgs e)
        {
            OnUpgradeStatus(new UpgradeStatusEventArgs(e.UpgradeStatus));
        }

        /// <summary>
        /// Accepts a data directory only if it exists, contains at least one file or subdirectory,
        /// and is not the current data directory. The comparison is exact text with a backslash
        /// added: D:\Data matches a current DataDir of D:\Data\, but D:\Data\ does not.
        /// </summary>
        private static bool validateDataDir(string datadirpath)
        {
            if (Directory.Exists(datadirpath) == false)
                return false;

            DirectoryInfo dirinfo = new DirectoryInfo(datadirpath);
            if (dirinfo.GetFiles().Length == 0 && dirinfo.GetDirectories().Length == 0)
                return false;

            if (datadirpath + "\\" == jaltaRen.BAL.Settings.Common.DataDir)
                return false;

            return true;
        }

        //to check if the connection string entered is valid.
        private static bool checkConnectionString(string connString)
        {
            bool isvalid = true;
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(connString))
                {
                    sqlConnection.Open();
                }
            }
            catch (Exception)
            {
                isvalid = false;
            }
            return isvalid;
        }

        /// <summary>
        /// Recursively copies a directory tree, overwriting existing files. Read-only targets are
        /// reset to normal attributes first because File.Copy cannot overwrite them. The estimate
        /// is updated with the shared running count after each directory's files are copied, so
        /// progress moves once per directory rather than per file.
        /// </summary>
        private void copyDirectory(string SourceDirectory, string TargetDirectory, TaskEstimate taskEstimate)
        {
            DirectoryInfo diSource = new DirectoryInfo(SourceDirectory);
            DirectoryInfo diTarget = new DirectoryInfo(TargetDirectory);
            // A missing source is skipped silently instead of failing the upgrade.
            if (diSource.Exists == false)
                return;

            if (diTarget.Exists == false)
                diTarget.Create();

            OnUpgradeStatus("Copying " + SourceDirectory);
            FileInfo[] fileInArray = diSource.GetFiles();
            foreach (FileInfo fileItem in fileInArray)
            {

                //if the file exists and has readonly attribute, then copy cause an exception
                string targetpath = diTarget.FullName + "\\" + fileItem.Name;
                if (File.Exists(targetpath))
                    File.SetAttributes(targetpath, FileAttributes.Normal);
                File.Copy(fileItem.FullName, targetpath, true);
                totalFilesCopied++;
            }
            if (taskEstimate != null)
            { taskEstimate.TaskItemsProcessed = totalFilesCopied; }
            OnUpgradeStatus("Copied " + SourceDirectory);

            DirectoryInfo[] subdirectoryArray = diSource.GetDirectories();
            foreach (DirectoryInfo diSourceSubDir in subdirectoryArray)
            {
                copyDirectory(diSourceSubDir.FullName, diTarget.FullName + "\\" + diSourceSubDir.Name, taskEstimate);
            }
        }

        private static SqlConnectionStringBuilder GetConnectionStringBuilder()
        {
           return new SqlConnectionStringBuilder(ConnectionUtilty.GetConnectionString());

        }

        /// <summary>
        /// Writes the enterprise address and machine name into settings, and unless Default is set,
        /// rebuilds the connection string with the new SQL Server name and security mode. User name
        /// and password are replaced only when integrated security is off; errors are logged and
        /// rethrown so UpdateServerAddress can roll back.
        /// </summary>
        private static void updateRegistryValue(string enterpriseIPAddress, string sqlServerName, string userName, string password, bool integratedSecurity, bool Default)
        {
            try
            {
                jaltaRen.BAL.Settings.Common.EnterpriseIPAddress = enterpriseIPAddress;
                jaltaRen.BAL.Settings.Common.ComputerName = Environment.MachineName;
                jaltaRen.BAL.Settings.Common.MediaServersEnterpriseComputerName = Environment.MachineName;
                jaltaRen.BAL.Settings.Common.MediaServersEnterpriseIpAddress = enterpriseIPAddress;
                if (!Default)
                {
                    var lCSBuilder = GetConnectionStringBuilder();
                    lCSBuilder.DataSource = checkAndSetSynonymousSQlNewAddress(sqlServerName);
                    lCSBuilder.IntegratedSecurity = integratedSecurity;
                    if (!lCSBuilder.IntegratedSecurity)
                    {
                        lCSBuilder.UserID = userName;
                        lCSBuilder.Password = password;
                    }

                    ConnectionUtilty.SetConnectionString(lCSBuilder.ConnectionString, true);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "updateRegistryValue Failed {0}", ex);
                throw;
            }
        }

        /// <summary>
        /// Rewrites a SQL Server name starting with this machine's name to the local-server
        /// shorthand: on machine MYPC, MYPC becomes . and MYPC\SQLEXPRESS becomes .\SQLEXPRESS.
        /// Other names are returned unchanged, and only the first instance segment is kept.
        /// </summary>
        private static string checkAndSetSynonymousSQlNewAddress(string sqlName)
        {
            string newSQlSrcName = sqlName;
            if (newSQlSrcName.ToLower().StartsWith(Environment.MachineName.ToLower()))
            {
                char[] sqlNameSplitter = { '\\' };
                string[] splitSqlName = sqlName.Split(sqlNameSplitter);
                if (splitSqlName.Length == 1)
                {
                    newSQlSrcName = ".";
                }
                else
                {
                    newSQlSrcName = ".\\" + splitSqlName[1];
                }
            }
            return newSQlSrcName;
        }

        /// <summary>
        /// Accepts the loopback literal, localhost, the machine name or any address DNS returns for
        /// this machine; comparison is exact text, and any DNS error counts as invalid.
        /// </summary>
        private static bool validateNewEnterpriseAddress(string newAddress)
        {
            bool isvalidEnterpriseAddress = false;
            try
            {
                if (newAddress == "127.0.0.1")
                    isvalidEnterpriseAddress = true;
                else if (newAddress == Environment.MachineName)
                    isvalidEnterpriseAddress = true;
                else if (newAddress == "localhost")
                    isvalidEnterpriseAddress = true;
                else
                {
                    int totalips = Dns.GetHostAddresses(Environment.MachineName).Length;
                    for (int index = 0; index < totalips; index++)
                    {
                        // DNS is queried again on each iteration, so the list is read once per
                        // candidate address.
                        if (newAddress == Dns.GetHostAddresses(Environment.MachineName).GetValue(index).ToString())
                        {
                            isvalidEnterpriseAddress = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                isvalidEnterpriseAddress = false;
            }
            return isvalidEnterpriseAddress;
        }

        //this will set the default value to that ip address if the new ip address is not specified and will not update the SQl Server Name.
        private static void checkAndSetDefault(UpdateServerAddressRequest updateAddressRequest)
        {
            try
            {
                jaltaRen.BAL.Settings.Common.MediaServersEnterpriseComputerName = Environment.MachineName;
                if (string.IsNullOrEmpty(updateAddressRequest.NewEnterpriseAddress))
                {
                    IPAddress[] lIPs = Dns.GetHostAddresses(Environment.MachineName);
                    if (lIPs.Length > 0)
                    {
                        String lIP;
                        foreach (IPAddress lAddress in lIPs)
                        {
                            lIP = lAddress.ToString();
                            // Skips the IPv6 loopback and any IPv6 address, so the first IPv4
                            // address in DNS order is chosen.
                            if (!string.IsNullOrEmpty(lIP) && lIP != "::1" && lAddress.AddressFamily != AddressFamily.InterNetworkV6)
                            {
                                updateAddressRequest.NewEnterpriseAddress = lIP;
                                break;
                            }
                        }
                    }


                    if (string.IsNullOrEmpty(updateAddressRequest.NewEnterpriseAddress))
                    {
                        updateAddressRequest.NewEnterpriseAddress = Environment.MachineName;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "checkAndSetDefault Failed {0}", ex);
            }
        }

        /// <summary>
        /// Updates the address in the enterprise tables. The old address is read from the first
        /// enterprise row before any change and used to find matching node and computer rows; only
        /// the resulting changes are written. Errors are rethrown so UpdateServerAddress can
        /// restore the previous settings.
        /// </summary>
        private static void updateTables(UpdateServerAddressRequest updateAddressRequest)
        {
            try
            {
                DSEnterprise dsEnterprise = getDSEnterprise();
                DSEnterprise.tblEnterpriseConfig_EnterpriseRow drEnterprise = (DSEnterprise.tblEnterpriseConfig_EnterpriseRow)dsEnterprise.tblEnterpriseConfig_Enterprise.Rows[0];
                string currentEnterpriseIPAddress = drEnterprise.ServerIPAddress;
                updatetblEnterpriseConfig_Enterprise(dsEnterprise, updateAddressRequest);
                updatetblEnterpriseConfig_Node(dsEnterprise, updateAddressRequest, currentEnterpriseIPAddress);
                updatetblEnterprise_Computer(dsEnterprise, updateAddressRequest, currentEnterpriseIPAddress);
                // GetChanges returns only rows modified above, keeping the write to the rows that
                // actually reference the address.
                DSEnterprise changedEnterpriseData = dsEnterprise.GetChanges() as DSEnterprise;
                updateEnterpriseData(changedEnterpriseData);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Update Tables Failed {0}", ex);
                throw; // Throw to higher Level to restore..
            }

        }

        /// <summary>
        /// Sets the server address on the first enterprise row; errors, such as a table with no
        /// rows, are logged as warnings and not rethrown.
        /// </summary>
        private static void updatetblEnterpriseConfig_Enterprise(DSEnterprise dsEnterprise, UpdateServerAddressRequest updateAddressRequest)
        {
            try
            {
                DSEnterprise.tblEnterpriseConfig_EnterpriseRow drEnterprise = (DSEnterprise.tblEnterpriseConfig_EnterpriseRow)dsEnterprise.tblEnterpriseConfig_Enterprise.Rows[0];
                drEnterprise.ServerIPAddress = updateAddressRequest.NewEnterpriseAddress;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warn, "Update Tables tblEnterpriseConfig_Enterprise Failed {0}", ex);
            }
        }

        /// <summary>
        /// Replaces the address on every node row that still holds the old enterprise address;
        /// nodes with other addresses are left alone. Errors are logged and swallowed so the other
        /// tables are still updated.
        /// </summary>
        private static void updatetblEnterpriseConfig_Node(DSEnterprise dsEnterprise, UpdateServerAddressRequest updateAddressRequest, string currentEnterpriseIPAddress)
        {
            try
            {
                int nodeCount = dsEnterprise.tblEnterpriseConfig_Node.Rows.Count;
                for (int index = 0; index < nodeCount; index++)
                {
                    DSEnterprise.tblEnterpriseConfig_NodeRow drEnterpriseConfigNode = (DSEnterprise.tblEnterpriseConfig_NodeRow)dsEnterprise.tblEnterpriseConfig_Node.Rows[index];
                    if (drEnterpriseConfigNode.IPAddress == currentEnterpriseIPAddress)
                    {
                        drEnterpriseConfigNode.IPAddress = updateAddressRequest.NewEnterpriseAddress;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Update Tables tblEnterpriseConfig_Node Failed {0}", ex);
            }
        }

        /// <summary>
        /// For each computer row holding the old address, sets the new address and this machine's
        /// name. Errors are logged and swallowed.
        /// </summary>
        private static void updatetblEnterprise_Computer(DSEnterprise dsEnterprise, UpdateServerAddressRequest updateAddressRequest, string currentEnterpriseIPAddress)
        {
            try
            {
                int noOfComputers = dsEnterprise.tblEnterprise_Computer.Rows.Count;
                for (int index = 0; index < noOfComputers; index++)
                {
                    DSEnterprise.tblEnterprise_ComputerRow drEnterpriseComputer = (DSEnterprise.tblEnterprise_ComputerRow)dsEnterprise.tblEnterprise_Computer.Rows[index];
                    if (drEnterpriseComputer.ComputerIP == currentEnterpriseIPAddress)
                    {
                        drEnterpriseComputer.ComputerIP = updateAddressRequest.NewEnterpriseAddress;
                        drEnterpriseComputer.ComputerName = Environment.MachineName;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Update Tables  tblEnterprise_Computer Failed {0}", ex);
            }
        }

        /// <summary>
        /// Returns the distinct non-empty MediaServer values of the telephone directory that are
        /// not among the available media servers. For rows MS1, empty, MS3, MS3 with MS1 available,
        /// the result is a list holding MS3 once.
        /// </summary>
        private static List<string> getMediaServersatTelDirifdifferentfromYourSite(DataTable dtTeldir, IEnumerable<string> avialableMediaServer)
        {
            List<string> availableMediaServeratYourSite = new List<string>();
            List<string> mediaServersatTelDirifdifferentfromYourSite = new List<string>();
            availableMediaServeratYourSite.AddRange(avialableMediaServer);

            foreach (DataRow dr in dtTeldir.Rows)
            {
                if ((dr["MediaServer"].ToString() != "") && (!availableMediaServeratYourSite.Contains(dr["MediaServer"].ToString())))
                {
                    break;
                }
            }



            foreach (DataRow dr in dtTeldir.Rows)
            {
                if ((dr["MediaServer"].ToString() != "") && !availableMediaServeratYourSite.Contains(Convert.ToString(dr["MediaServer"])) && !mediaServersatTelDirifdifferentfromYourSite.Contains(Convert.ToString(dr["MediaServer"])))
                {
                    mediaServersatTelDirifdifferentfromYourSite.Add(dr["MediaServer"].ToString());
                }
            }

            return mediaServersatTelDirifdifferentfromYourSite;

        }
        /// <summary>
        /// Only logs a warning when any telephone directory row names a media server missing from
        /// the available list; nothing is returned or thrown.
        /// </summary>
        private static void compareTelDirMediaServerwithAvailableMediaServers(System.Data.DataTable dtTeldir, IEnumerable<string> aAvailableMediaServer)
        {
            var lAvialableMediaServeratYourSite = aAvailableMediaServer.ToList();

            if (dtTeldir.AsEnumerable().Any(aRow => (aRow["MediaServer"].ToString() != "") &&
                              (!lAvialableMediaServeratYourSite.Contains(aRow["MediaServer"].ToString()))))
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warn, "Telephone directory contains some different media servers’ names than the media server names available in Your Site.");
            }
        }

        /// <summary>
        /// Date-based default backup name using the local date, for example BACKUP_ followed by
        /// yyyyMMdd; MccBackup and Backup add a numeric suffix if it already exists.
        /// </summary>
        private static string GetBackupFileName()
        {
            return c_BACKUPFILENAMEPREFIX + DateTime.Now.ToString("yyyyMMdd");
        }

        private static void CleanDir(string path)
        {
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }

        /// <summary>
        /// Extracts every file entry of a zip into the target folder, creating directories as
        /// needed. The base path gets a trailing backslash so that the prefix check does not accept
        /// a sibling folder that merely starts with the same name, and entries that resolve outside
        /// it (for example through ..) raise InvalidDataException before anything is written for
        /// them.
        /// </summary>
        private static void extractZipToDirectory(string zipFile, string targetDir)
        {
            string lBaseDir = Path.GetFullPath(targetDir);
            if (!lBaseDir.EndsWith("\\"))
                lBaseDir += "\\";
            Directory.CreateDirectory(lBaseDir);

            using (ICSharpCode.SharpZipLib.Zip.ZipFile lZip = new ICSharpCode.SharpZipLib.Zip.ZipFile(zipFile))
            {
                foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry lEntry in lZip)
                {
                    string lTargetPath = Path.GetFullPath(Path.Combine(lBaseDir, lEntry.Name));
                    if (!lTargetPath.StartsWith(lBaseDir, StringComparison.OrdinalIgnoreCase))
                        throw new InvalidDataException("Zip entry is outside the extraction directory: " + lEntry.Name);

                    if (lEntry.IsDirectory)
                    {
                        Directory.CreateDirectory(lTargetPath);
                        continue;
                    }
                    // Entries that are neither directories nor files are skipped.
                    if (!lEntry.IsFile)
                        continue;

                    Directory.CreateDirectory(Path.GetDirectoryName(lTargetPath));
                    using (Stream lInput = lZip.GetInputStream(lEntry))
                    using (FileStream lOutput = File.Create(lTargetPath))
                    {
                        lInput.CopyTo(lOutput);
                    }
                }
            }
        }

        /// <summary>
        /// Gives a fresh folder by deleting it and recreating it; if deletion fails, the failure is
        /// logged and the existing folder with its old contents is reused.
        /// </summary>
        private static void createRestoreTempDir(string path)
        {
            if (Directory.Exists(path))
            {
                try
                {
                    Directory.Delete(path, true);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Debug, "Could not delete resotre temp dir {0}: {1}", path, ex);
                }
            }
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

        }

        /// <summary>
        /// Writes the bytes to a file in the given folder, replacing any existing file. Windows
        /// path normalisation drops the trailing dot in the folder segment, so
        /// QCTemp.\QuickConfigData.zip names the same file as QCTemp\QuickConfigData.zip. Null data
        /// throws, is logged and rethrown.
        /// </summary>
        private static void writeDataToFile(string path, string fileName, byte[] data)
        {
            FileStream fileStream = null;
            string filePathName = path + ".\\" + fileName;
            try
            {
                if (File.Exists(filePathName))
                {
                    File.Delete(filePathName);
                }

                fileStream = File.Create(filePathName);
                fileStream.Write(data, 0, data.Length);
                fileStream.Flush();
            }
            catch (Exception)
            {
                Logger.Log(Level.Info, "Failed to Write Data to File");
                throw;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }
        }

        // Refactored private method for updating Enterprise
        private static void updateEnterpriseData(DataSet datachangedSet)
        {
            if (datachangedSet == null) throw new ArgumentNullException("datachangedSet");

            Logger.Log(Level.Info, "UpdateEnterpriseData Request Received from UpdateTables Refactored private method");
            try
            {
                DataSetExecution lExecutor;

                lExecutor = new DataSetExecution(datachangedSet, jaltaRen.DataAccess.Mode.Write);
                lExecutor.Execute();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Request Failed {0}", ex);
                throw;
            }
            finally
            {
                OnConfigurationDataChanged("UpdateEnterpriseData via UpdateTables");
            }
        }

        /// <summary>
        /// Loads the full enterprise data set with constraints off during the fill so related
        /// tables can load in any order. Turning them back on checks all loaded rows and throws if
        /// any constraint is broken.
        /// </summary>
        private static DSEnterprise getDSEnterprise()
        {
            DSEnterprise dsEnterprise = new DSEnterprise();
            dsEnterprise.EnforceConstraints = false;

            DataSetExecution lExecutorDataSetExecution = new DataSetExecution(dsEnterprise, jaltaRen.DataAccess.Mode.Read);

            lExecutorDataSetExecution.Execute();
            dsEnterprise.EnforceConstraints = true;

            return dsEnterprise;
        }

        #region private methods related to backup
        /// <summary>
        /// Builds the list from the top level of the backup directory only, optionally filtered by
        /// a search pattern; it returns null, not an empty collection, when no file matches.
        /// </summary>
        private BackupFileCollection GetServerBackupFiles(string searchPattern)
        {
            BackupFileCollection backupFiles = null;
            DirectoryInfo dirInfo = new DirectoryInfo(BackupFilesDirectory);
            var LFiles = !string.IsNullOrEmpty(searchPattern) ? dirInfo.GetFiles(searchPattern) : dirInfo.GetFiles();
            if (!CollectionUtil.IsNullOrEmpty(LFiles))
            {
                Logger.Log(Level.Info, "There are " + LFiles.Length + " Backup Files");
                backupFiles = new BackupFileCollection();
                foreach (var item in LFiles)
                {
                    BackupFile lFile = new BackupFile();
                    var lFileInfo = item;
                    lFile.CreationTime = lFileInfo.CreationTime;
                    lFile.DirectoryName = lFileInfo.DirectoryName;
                    lFile.FullName = lFileInfo.FullName;
                    lFile.LastWriteTime = lFileInfo.LastWriteTime;
                    lFile.Length = lFileInfo.Length;
                    lFile.Name = lFileInfo.Name;
                    backupFiles.Add(lFile);
                }
            }
            return backupFiles;
        }
        #endregion

        /// <summary>
        /// Asks the licensing service for the licence and returns its company name, or an empty
        /// string on any error so callers keep the stored name.
        /// </summary>
        private string getEnterpriseName()
        {
            string enterpriseName = string.Empty;
            try
            {
                jaltaRen.EnterpriseServices.Management.Messages.GetLicenseInformationResponse lResponse = LicenseSvc.GetLicenseInformation(new jaltaRen.EnterpriseServices.Management.Messages.GetLicenseInformationRequest());
                lResponse.CheckErrorsAndThrow();
                enterpriseName = lResponse.License.CompanyName;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error getEnterpriseName() {0}", ex);
            }
            return enterpriseName;
        }

        /// <summary>
        /// Accepts pending changes on every wallboard table except the four listed, so when the set
        /// is written only those four tables still carry changes to save. The passed set itself is
        /// modified and returned.
        /// </summary>
        private static DSWallboard AcceptChangesOnWBConfig(DSWallboard wbData)
        {
            List<string> wbTablesToLeave = new List<string>() 
            { 
                wbData.tblWallBoarder_WallSignResponse.TableName, 
                wbData.tblWallBoarder_WallSign_FirmWare.TableName, 
                wbData.tblWallBoarder_Service.TableName, 
                wbData.tblWallBoarder_Sign.TableName 
            };

            var wbTablesAccepted = 0;
            foreach (DataTable dataTable in wbData.Tables)
            {
                if (!wbTablesToLeave.Contains(dataTable.TableName))
                {
                    dataTable.AcceptChanges();
                    wbTablesAccepted++;
                }
            }

            Logger.Log(Level.Debug, "AcceptChangesOnWBConfig - Accepting changes on {0} wb tables", wbTablesAccepted);

            return wbData;
        }

        /// <summary>
        /// Runs BackupRestorer and blocks until it exits, returning its exit code, which callers
        /// treat as success only when it is 0. The path comes from the override setting if set,
        /// otherwise from the install directory; with shell execute on, the window style asks for a
        /// hidden window.
        /// </summary>
        public static int LaunchBackupRestorer(string aCommandLineArgs)
        {
            string lBackupRestorerLocation = jaltaRen.EnterpriseServices.Properties.Settings.Default.OverrideBackupRestorerLocation;
            string lFullPath = string.IsNullOrEmpty(lBackupRestorerLocation) ? Path.Combine(jaltaRen.BAL.Settings.Server.InstallDir, "Services\\ConfigService\\BackupRestorer.exe") : lBackupRestorerLocation;

            using (Process lProcess = new Process())
            {
                lProcess.StartInfo.FileName = lFullPath;
                lProcess.StartInfo.Arguments = aCommandLineArgs;
                lProcess.StartInfo.UseShellExecute = true;
                lProcess.StartInfo.CreateNoWindow = false;
                lProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                Logger.Log(Level.Debug, "Launching BackupRestorer from path {0} with arguments {1}", lFullPath, aCommandLineArgs);
                lProcess.Start();
                lProcess.WaitForExit();
                return lProcess.ExitCode;
            }
        }

        #region Private methods for logging

        /// <summary>
        /// Logs a warning naming who asked for a restore: the request identity's name, with its
        /// endpoint identifier when present, otherwise the Windows identity of this process. The
        /// format puts the request header first and the requester second.
        /// </summary>
        private static void LogRestoreWarning(RestoreRequest aRequest)
        {
            string lMessage;
            if (aRequest.RequestIdentity != null && !String.IsNullOrEmpty(aRequest.RequestIdentity.Name))
            {
                lMessage = aRequest.RequestIdentity.Name;
                if (aRequest.RequestIdentity.EndPoint != null && aRequest.RequestIdentity.EndPoint.Identifier != null)
                    lMessage += " @ " + aRequest.RequestIdentity.EndPoint.Identifier;
            }
            else
            {
                lMessage = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
            }

            Logger.Log(Level.Warn, "Received {1} request from {0}", lMessage, aRequest.GetHeader());

        }

        #endregion
    }
}
