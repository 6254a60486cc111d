/*
 * Serves the configuration database to clients, with a new instance for each call. Get methods
 * fill typed DataSets through DataSetExecution and share a static response cache, guarded by a
 * lock and a static dirty flag. Update methods write the client's change set in a serializable
 * transaction, set that flag and post EntityDataChange messages to a local message queue. Backup,
 * restore and the multi-step upgrade run an external restorer program whose exit code decides
 * success, and they report progress through instance events and remote events. Server-address
 * changes rewrite settings and enterprise tables, and quick configuration imports an uploaded zip
 * of forms.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Messaging;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.ServiceModel;
using System.ServiceModel.Channels;
using jaltaRen.BAL;
using jaltaRen.BAL.Settings;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Upgrade;
using jaltaRen.Configuration.EnterpriseServices.Diagnostics;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Properties;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;
using jaltaRen.Configuration.EnterpriseServices.Settings;
using jaltaRen.Configuration.EnterpriseServices.SyncServices;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Security;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration
{
	/// <summary>
	/// Configuration Service - Allows client software to access the configuration database
	/// Implements the IEnterpriseConfigService Interface
	/// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public partial class EnterpriseConfigService : IEnterpriseConfigService, IDataSetExecutor
	{

        /// <summary>
        /// Every constructor call replaces this field, falling back to SettingsManager.Instance.
        /// Because it is static, every instance reads the provider passed to the most recent
        /// constructor, including NumberOfDailyBackups.
        /// </summary>
        private static ISettingsManager mSettingsManagerProvider;
		/// <summary>
		/// This static flag is shared by every cached Get method and every instance. It starts
		/// true, so the first Get refills. Update methods set it after writing. A refilling Get
		/// clears it before filling and sets it again on failure, and only a response filled while
		/// it stays false is written to the cache.
		/// </summary>
		private static bool m_isCacheDirty = true;
	    /// <summary>
	    /// Serializes GetWallboardData fills, which are never cached.
	    /// </summary>
	    private static readonly object syncWallboardData = new object();
		/// <summary>
		/// Guards the cache check and refill in the Get methods that take it, so two calls cannot
		/// both see a stale cache and refill at once. GetEmailContactsData and GetScheduleData do
		/// not take it.
		/// </summary>
		private static readonly object syncOldDataSets = new object();
        /// <summary>
        /// Runs the fill and the update for GetIQData and UpdateIQData. Each constructor sets it to
        /// its argument or to the new instance itself, so as a static it holds the executor of the
        /// latest constructed instance.
        /// </summary>
        private static IDataSetExecutor mDataSetExecutor;
		/// <summary>
		/// These events are raised on this instance, next to the remote events sent through
		/// RemoteEventUtil. With InstanceContextMode.PerCall each service call gets a new instance,
		/// so a handler only sees the operations run by the instance it is attached to.
		/// </summary>
		public event EventHandler<RestoreStartedEventArgs> RestoreStarted;
		public event EventHandler<RestoreCompleteEventArgs> RestoreComplete;
		public event EventHandler<BackupStartedEventArgs> BackupStarted;
		public event EventHandler<BackupCompleteEventArgs> BackupComplete;
		public event EventHandler<ServerAddressChangedEventArgs> ServerAddressChanged;
		public event EventHandler<UpgradeStatusEventArgs> UpdateStatus;

	    /// <summary>
	    /// Both are read once from the settings in the constructor and exposed through read-only
	    /// properties.
	    /// </summary>
	    private readonly string m_BackupConfigurationFileLocation = string.Empty;
	    private readonly string m_MccSchemaXSDLocation = string.Empty;
        /// <summary>
        /// Upgrade writes this registry value, under this 32-bit key, with the completion time, and
        /// only after every upgrade step has returned without an exception.
        /// </summary>
        const string c_UPGRADECOMPLETE = "UpgradeComplete";
        const string c_UPGRADEHIVE = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Upgrade";

        /// <summary>
        /// Local private message queue that receives the configuration-change notifications and the
        /// SyncStamp message. SetupQueue creates it when it does not exist.
        /// </summary>
        private const string DeviceChangedQueueName = @".\Private$\DeviceChangedQueue_new";
		/// <summary>
		/// GenerateEntityDataChanges ignores the changed rows of these tables when it turns a
		/// change set into notifications. Every other changed table yields one message per row for
		/// each entity type mapped to it.
		/// </summary>
		private static readonly IList<string> mSkippedTables = new List<string>
		{ "tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI", "tblConfig_QueueAgentGroupMembers",
        "tblConfig_AgentGroupMembers", "tblConfig_EmployeeGroupMembers", "tblConfig_QueueGroupMembers",
        "tblEnterpriseConfig_Node_Attributes_Callator5000", "tblEnterpriseConfig_Node_Attributes_Exchange",
        "tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer", "tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer",
        "tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer", "tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer",
        "tblEnterpriseConfig_Node_MCCMediaServer_FaxMediaServer_FaxProvider", "tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer_SMSModem",
        "tblConfig_Attributes_Exchange_Queue", "tblConfig_Attributes_Chat_Queue", "tblConfig_Attributes_OpenMedia_Queue",
        "tblConfig_Attributes_SMS_Queue", "tblEnterpriseConfig_Node_Attributes_FrontEnd", "tblEnterpriseConfig_Node_Attributes_OCSMediation",
        "tblConfig_Attributes_OCS_Queue", "tblConfig_HuntGroupMembers", "tblConfig_Attributes_Mitai_Queue" };

        /// <summary>
        /// Default backup names are the prefix plus the local date as yyyyMMdd. The failure name is
        /// the prefix plus FAILURE.
        /// </summary>
        public static readonly string c_BACKUPFILESFOLDER = @"BackupFiles\";
        public static readonly string c_BACKUPFILENAMEPREFIX = @"BACKUP_";
        public static readonly string c_FAILEDBACKUPFILENAME = string.Concat(c_BACKUPFILENAMEPREFIX, @"FAILURE");
        /// <summary>
        /// Computed once, when the type is initialized, and this can create the directory.
        /// BackupFilesDirectory returns this value, so a later settings change is not picked up,
        /// while GetArgStringValue calls GetBackupFilesDirectory again.
        /// </summary>
        public static string m_BackupFilesDirectory = GetBackupFilesDirectory();

	    /// <summary>
	    /// LicenseSvc creates this on first use, and getEnterpriseName reads the license through
	    /// it.
	    /// </summary>
	    private jaltaRen.Configuration.EnterpriseServices.Client.Management.LicensingService m_licenseSvc;
        public jaltaRen.Configuration.EnterpriseServices.Client.Management.LicensingService LicenseSvc
        {
            get
            {
                return m_licenseSvc ?? (m_licenseSvc = ServiceFactory.Management.CreateLicensingService());
            }
        }

        /// <summary>
        /// The list of task estimates for one upgrade run. Upgrade creates it and OnUpgradeStatus
        /// adds it up to get the remaining time.
        /// </summary>
        private List<TaskEstimate> m_taskEstimates;
        
        /// <summary>
        /// Passes nulls, so this instance becomes the executor and SettingsManager.Instance becomes
        /// the settings source.
        /// </summary>
        public EnterpriseConfigService() : this(null, null)
        {
        }


        /// <summary>
        /// Allows another executor and settings source to be used. The two file locations are read
        /// once here, so a later settings change only reaches instances built after it.
        /// </summary>
        public EnterpriseConfigService(IDataSetExecutor aExecutor, ISettingsManager aSettingsManagerProvider)
        {
            mDataSetExecutor = aExecutor ?? this;
            mSettingsManagerProvider = aSettingsManagerProvider ?? SettingsManager.Instance;
            m_BackupConfigurationFileLocation = mSettingsManagerProvider.GetSettings().ESConfigurationSettings.BackupConfigurationFileLocation;
            m_MccSchemaXSDLocation = mSettingsManagerProvider.GetSettings().ESConfigurationSettings.MccSchemaXSDLocation;
        }

        public string BackupFilesDirectory
        {
            get { return m_BackupFilesDirectory; }
        }

        /// <summary>
        /// Read from the settings on every access, not stored.
        /// </summary>
        public int NumberOfDailyBackups { get { return mSettingsManagerProvider.GetSettings().ESConfigurationSettings.NumberOfDailyBackups; } }


        public string MccSchemaXSDLocation { get { return m_MccSchemaXSDLocation; } }
	    public string BackupConfigurationFileLocation { get { return m_BackupConfigurationFileLocation; } }

        public MemoryCacheProvider Cache
		{
			get
			{
				return MemoryCacheProvider.Instance;
			}
		}

        /// <summary>
        /// Created on first use through ServiceFactory. Each per-call instance therefore builds its
        /// own.
        /// </summary>
        private MessagingService m_messagingSvc;		//Lazy Init
        public MessagingService MessagingSvc
        {
            get
            {
                return m_messagingSvc ?? (m_messagingSvc = ServiceFactory.Communications.CreateMessagingService());
            }
        }

        private WorkItemService m_workItemSvc;		//Lazy Init
        public WorkItemService WorkItemSvc
        {
            get
            {
                return m_workItemSvc ?? (m_workItemSvc = ServiceFactory.Communications.CreateWorkItemService());
            }
        }

        /// <summary>
        /// Adds a backslash only when the install folder lacks one, so C:\App and C:\App\ both give
        /// C:\App\PFLicense.lis.
        /// </summary>
        public string LicenseFile
        {
            get
            {
                var installDir = jaltaRen.BAL.Settings.Server.InstallDir;
                if (!installDir.EndsWith("\\"))
                {
                    installDir += "\\";
                }
                installDir += @"PFLicense.lis";
                return installDir;
            }
        }

        #region IEnterpriseConfigService

		/// <summary>
		/// Fetches the your site data used to build the navigation tree on the server console
		/// </summary>
		/// <returns>DataSet with your site entity</returns>
		public GetYourSiteDataResponse GetYourSiteData(GetYourSiteDataRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			GetYourSiteDataResponse lResult;

			// This is the pattern the other cached Gets share. Under the lock, a cached response
			// is reused unless the static flag is set. A refill clears the flag first. On an
			// exception the flag is set again, and the finally block asks ConfigCacheManager to
			// load the cached data into the error response. A successful fill is cached only if no
			// Update, which takes no lock, set the flag in the meantime.
			lock (syncOldDataSets)
			{
				lResult = ConfigCacheManager.LoadDataResponseFromCache(aRequest) as GetYourSiteDataResponse;

				if (m_isCacheDirty || lResult == null)
				{
					m_isCacheDirty = false;
					lResult = new GetYourSiteDataResponse();
					DSYourSite lDataSet = null;
					try
					{
						lDataSet = new DSYourSite();
						new DataSetExecution(lDataSet, Mode.Fill, aRequest.ExcludedTables).Execute();
						// AcceptChanges leaves every filled row Unchanged, so a client that edits
						// the returned set and calls GetChanges sends only its own edits.
						lDataSet.AcceptChanges();
						lResult.Data = lDataSet;
					}
					catch (Exception lException)
					{
						m_isCacheDirty = true;
						// The row errors found on the partly filled set go both to the log and
						// into the message of the error returned to the client.
						string lString = string.Empty;
						if (lDataSet != null)
							lString += DataSetUtil.GetDataSetErrors(lDataSet);
						Logger.Log(Level.Error, "GetYourSiteData Failed {0} {1}", lString, lException);

						lResult.HasErrors = true;
						lResult.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lString, lException));
					}
					finally
					{
						if (lResult.HasErrors)
							ConfigCacheManager.LoadDataSetFromCache(aRequest, lResult);
						else if (m_isCacheDirty == false)
							ConfigCacheManager.CacheDataResponse(aRequest, lResult, false, false);
					}
				}
			}
			


			return lResult;
		}

        public UpdateYourSiteDataResponse UpdateYourSiteData(UpdateYourSiteDataRequest request)
		{
			if (request == null)
				throw new ArgumentNullException("request");

            var response = new UpdateYourSiteDataResponse();
			Logger.Log(Level.Debug, "UpdateYourSiteData Request Received");

			IEnumerable<EntityDataChange> dataChanges = null;
			try
			{
                if (request.DataChangeSet == null)
					throw new ArgumentException("aRequest.DataChangeSet is null");

                // The notifications are built from the client's change set before the update runs,
                // while its rows still carry the Added, Modified and Deleted states sent. The same
                // list then drives the employee, agent and security-role passes below.
                dataChanges = GenerateEntityDataChanges("UpdateYourSiteData", request.DataChangeSet, true, request);

                // For each employee that is added or edited, a remote user is created first, so
                // that PostCloudLinkUser can write the returned CloudlinkId into the employee row.
                // The same update then saves that row.
                if (LookUpManager.Enterprise.AuthenticationType == AuthenticationType.CloudLink)
                    dataChanges.Where(
                        entity =>
                        entity.DeviceType == DeviceTypes.Employee.ToString() &&
                        (entity.ChangeType == EntityDataChangeType.Add || entity.ChangeType == EntityDataChangeType.Edit)).
                        ForEach(
                            entity => CreateCloudLinkUser(entity.ID, request.DataChangeSet.tblConfig_Employee));

			    // For each edited agent, the softphone password is sent to the gateway before the
			    // database write, using the values in the change set.
			    dataChanges.Where(
                        entity =>
                        entity.DeviceType == DeviceTypes.Agent.ToString() &&
                        entity.ChangeType == EntityDataChangeType.Edit).
                        ForEach(
                            entity => UpdateMbgIcpSidePassword(entity.ID, request.DataChangeSet.tblConfig_Agent));

				// The whole change set is written in one serializable transaction.
				new DataSetExecution(request.DataChangeSet, Mode.Update).Execute(true, IsolationLevel.Serializable);
			    // After a successful write, every device-list entity in the changes adds the
			    // security-list ids it affects. Duplicates are removed, and the roles are then
			    // updated once.
			    var affectedSecurityListIds = new List<Guid>();
                dataChanges.Where(entity => SecurityRole.DeviceListTypes.Contains(entity.DeviceType)).
                    ForEach(entity=>affectedSecurityListIds.AddRange(SecurityRole.GetAffectedDeviceListIds(new DbWrapper(), entity.ID)));

                SecurityRole.UpdateAffectedSecurityRoles(affectedSecurityListIds.Distinct());
			}
			catch (Exception lException)
			{
                string lString = DataSetUtil.GetDataSetErrors(request.DataChangeSet);
				Logger.Log(Level.Error, "Request Failed {0} {1}", lString, lException);
                
                response.HasErrors = true;
                response.Error = ESException.FromException(lException);
                // The failed change set is saved as a DiffGram, which keeps both the original and
                // the current row values. It goes to the logs directory as FailedUpdate_, then the
                // data set name, then a yyMMdd_HHmmss stamp and .xml, with no separators. A
                // failure here is only logged, so the original error still reaches the client.
                try
                {
                    string lSaveAs = Path.Combine(jaltaRen.BAL.Settings.Common.LogsDir, "FailedUpdate_" + request.DataChangeSet.DataSetName);
                    lSaveAs = lSaveAs + DateTime.Now.ToString("yyMMdd_HHmmss") + ".xml";
                    request.DataChangeSet.WriteXml(lSaveAs, XmlWriteMode.DiffGram);
                }   
                catch(Exception ex)
                {
                    Logger.Log(Level.Debug, "Error saving request changeset to disk:  {0}", ex);
                }

			}
			finally
			{
				// This runs after success and failure alike: the cache is marked stale and the
				// notifications are sent. If GenerateEntityDataChanges threw, dataChanges is still
				// null and OnConfigurationDataChanged sends nothing.
				m_isCacheDirty = true;
				OnConfigurationDataChanged(dataChanges);
			}


			return response;
		}

		public GetEnterpriseDataResponse GetEnterpriseData(GetEnterpriseDataRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			GetEnterpriseDataResponse lResult;

			lock (syncOldDataSets)
			{
				lResult = ConfigCacheManager.LoadDataResponseFromCache(aRequest) as GetEnterpriseDataResponse;

				if (m_isCacheDirty || lResult == null)
				{
					m_isCacheDirty = false;
					lResult = new GetEnterpriseDataResponse();
					DSEnterprise lDataSet = null;
					try
					{
						lDataSet = new DSEnterprise();
						new DataSetExecution(lDataSet, Mode.Fill, aRequest.ExcludedTables).Execute();
						// When a licensed company name can be read, it replaces the name of the
						// first enterprise row. It is set before AcceptChanges, so the returned
						// and cached data show it as the unchanged value. An empty name, which
						// getEnterpriseName also returns on any license error, keeps the database
						// name.
						String enterName = getEnterpriseName();
						if(!String.IsNullOrEmpty(enterName)) {
							if(lDataSet.tblEnterpriseConfig_Enterprise.Rows.Count!= 0) {
								((DSEnterprise.tblEnterpriseConfig_EnterpriseRow)lDataSet.tblEnterpriseConfig_Enterprise.Rows[0]).Name = enterName;
							}
						}
						lDataSet.AcceptChanges();
						lResult.Data = lDataSet;
					}
					catch (Exception lException)
					{
						m_isCacheDirty = true;
						string lString = string.Empty;
						if (lDataSet != null)
							lString += DataSetUtil.GetDataSetErrors(lDataSet);
						Logger.Log(Level.Error, "GetEnterpriseData Failed {0} {1}", lString, lException);

						lResult.HasErrors = true;
						lResult.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lString, lException));
					}
					finally
					{
						if (lResult.HasErrors)
							ConfigCacheManager.LoadDataSetFromCache(aRequest, lResult);
						else if (m_isCacheDirty == false)
							ConfigCacheManager.CacheDataResponse(aRequest, lResult, true, false);
					}
				}
			}


			return lResult;
		}

		public UpdateEnterpriseDataResponse UpdateEnterpriseData(UpdateEnterpriseDataRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			UpdateEnterpriseDataResponse lResult = new UpdateEnterpriseDataResponse();
			Logger.Log(Level.Debug, "UpdateEnterpriseData Request Received");
			try
			{
				if (aRequest.DataChangeSet == null)
					throw new ArgumentException("aRequest.DataChangeSet is null");

				new DataSetExecution(aRequest.DataChangeSet, Mode.Update).Execute(true, IsolationLevel.Serializable);
			}
			catch (Exception lException)
			{
				Logger.Log(Level.Error, "Request Failed {0}", lException);

				lResult.HasErrors = true;
				lResult.Error = ESException.FromException(lException);
			}
			finally
			{
				m_isCacheDirty = true;
				// With a null change set, the notification is one generic Enterprise edit rather
				// than one change per row, and it is sent whether the write succeeded or not. The
				// agent, queue, employee and extension updates do the same.
				OnConfigurationDataChanged(GenerateEntityDataChanges("UpdateEnterpriseData", null, true, aRequest));
			}

			return lResult;
		}

		public GetWallboardDataResponse GetWallboardData(GetWallboardDataRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			GetWallboardDataResponse lResult;

            // Wallboard data is filled fresh on every call. It never reads or writes the shared
            // cache or the dirty flag.
            lock (syncWallboardData)
            {
                lResult = new GetWallboardDataResponse();
                DSWallboard lDataSet = null;
                try
                {
                    lDataSet = new DSWallboard();
                    new DataSetExecution(lDataSet, Mode.Fill, aRequest.ExcludedTables).Execute();
                    lDataSet.AcceptChanges();
                    lResult.Data = lDataSet;
                }
                catch (Exception lException)
                {
                    var lString = string.Empty;
                    if (lDataSet != null)
                        lString += DataSetUtil.GetDataSetErrors(lDataSet);
                    Logger.Log(Level.Error, "GetWallboardData Failed {0} {1}", lString, lException);

                    lResult.HasErrors = true;
                    lResult.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lString, lException));
                }
            }

			return lResult;
		}

		public UpdateWallboardDataResponse UpdateWallboardData(UpdateWallboardDataRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			UpdateWallboardDataResponse lResult = new UpdateWallboardDataResponse();
			Logger.Log(Level.Debug, "UpdateWallboardData Request Received");
			try
			{
				if (aRequest.DataChangeSet == null)
					throw new ArgumentException("aRequest.DataChangeSet is null");

				// AcceptChangesOnWBConfig first clears the pending changes of every table except
				// four, so only those four reach the database. No cache flag is set and no
				// notification is sent afterwards.
				new DataSetExecution(AcceptChangesOnWBConfig(aRequest.DataChangeSet), Mode.Update).Execute(true, IsolationLevel.Serializable);
			}
			catch (Exception lException)
			{
				Logger.Log(Level.Error, "Request Failed {0}", lException);

				lResult.HasErrors = true;
				lResult.Error = ESException.FromException(lException);
			}

			return lResult;
		}

		public GetAgentDataResponse GetAgentData(GetAgentDataRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			GetAgentDataResponse lResult;

            lock (syncOldDataSets)
            {
                lResult = ConfigCacheManager.LoadDataResponseFromCache(aRequest) as GetAgentDataResponse;

                if (m_isCacheDirty || lResult == null)
                {
                    m_isCacheDirty = false;
                    lResult = new GetAgentDataResponse();
                    DSAgent lDataSet = null;
                    try
                    {
                        lDataSet = new DSAgent();
                        // The standard reporting-table exclusions are added to the request itself
                        // before filling. This happens only on a refill, after the cache lookup
                        // has used the request as it arrived.
                        SetStandardExclusions(aRequest);
                        new DataSetExecution(lDataSet, Mode.Fill, aRequest.ExcludedTables).Execute();
                        lDataSet.AcceptChanges();
                        lResult.Data = lDataSet;
                    }
                    catch (Exception lException)
                    {
                        m_isCacheDirty = true;
                        string lString = string.Empty;
                        if (lDataSet != null)
                            lString += DataSetUtil.GetDataSetErrors(lDataSet);
                        Logger.Log(Level.Error, "GetAgentData Failed {0} {1}", lString, lException);

                        lResult.HasErrors = true;
                        lResult.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lString, lException));
                    }
                    finally
                    {
                        if (lResult.HasErrors)
                            ConfigCacheManager.LoadDataSetFromCache(aRequest, lResult);
                        else if (m_isCacheDirty == false)
                            ConfigCacheManager.CacheDataResponse(aRequest, lResult, true, false);
                    }
                }
            }

			return lResult;
		}

		public UpdateAgentDataResponse UpdateAgentData(UpdateAgentDataRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			UpdateAgentDataResponse lResult = new UpdateAgentDataResponse();
			Logger.Log(Level.Debug, "UpdateAgentData Request Received");
			try
			{
				if (aRequest.DataChangeSet == null)
					throw new ArgumentException("aRequest.DataChangeSet is null");

				new DataSetExecution(aRequest.DataChangeSet, Mode.Update).Execute(true, IsolationLevel.Serializable);
			}
			catch (Exception lException)
			{
				Logger.Log(Level.Error, "Request Failed {0}", lException);

				lResult.HasErrors = true;
				lResult.Error = ESException.FromException(lException);
			}
			finally
			{
				m_isCacheDirty = true;
				OnConfigurationDataChanged(GenerateEntityDataChanges("UpdateAgentData", null, true, aRequest));
			}

			return lResult;
		}

		public GetQueueDataResponse GetQueueData(GetQueueDataRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			GetQueueDataResponse lResult;

			lock (syncOldDataSets)
			{
				lResult = ConfigCacheManager.LoadDataResponseFromCache(aRequest) as GetQueueDataResponse;

				if (m_isCacheDirty || lResult == null)
				{
					m_isCacheDirty = false;
					lResult = new GetQueueDataResponse();
					DSQueue lDataSet = null;
					try
					{
						lDataSet = new DSQueue();
						SetStandardExclusions(aRequest);
						new DataSetExecution(lDataSet, Mode.Fill, aRequest.ExcludedTables).Execute();
						lDataSet.AcceptChanges();
						lResult.Data = lDataSet;
					}
					catch (Exception lException)
					{
						m_isCacheDirty = true;
						string lString = string.Empty;
						if (lDataSet != null)
							lString += DataSetUtil.GetDataSetErrors(lDataSet);
						Logger.Log(Level.Error, "GetQueueData Failed {0} {1}", lString, lException);

						lResult.HasErrors = true;
						lResult.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lString, lException));
					}
					finally
					{
						if (lResult.HasErrors)
							ConfigCacheManager.LoadDataSetFromCache(aRequest, lResult);
						else if (m_isCacheDirty == false)
							ConfigCacheManager.CacheDataResponse(aRequest, lResult, true, false);
					}
				}
			}


			return lResult;
		}

		public UpdateQueueDataResponse UpdateQueueData(UpdateQueueDataRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			UpdateQueueDataResponse lResult = new UpdateQueueDataResponse();
			Logger.Log(Level.Debug, "UpdateQueueData Request Received");
			try
			{
				if (aRequest.DataChangeSet == null)
					throw new ArgumentException("aRequest.DataChangeSet is null");

				new DataSetExecution(aRequest.DataChangeSet, Mode.Update).Execute(true, IsolationLevel.Serializable);
			}
			catch (Exception lException)
			{
				Logger.Log(Level.Error, "Request Failed {0}", lException);

				lResult.HasErrors = true;
				lResult.Error = ESException.FromException(lException);
			}
			finally
			{
				m_isCacheDirty = true;
				OnConfigurationDataChanged(GenerateEntityDataChanges("UpdateQueueData", null, true, aRequest));
			}

			return lResult;
		}

		public GetEmployeeDataResponse GetEmployeeData(GetEmployeeDataRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			GetEmployeeDataResponse lResult;

			lock (syncOldDataSets)
			{
				lResult = ConfigCacheManager.LoadDataResponseFromCache(aRequest) as GetEmployeeDataResponse;

				if (m_isCacheDirty || lResult == null)
				{
					m_isCacheDirty = false;
					lResult = new GetEmployeeDataResponse();
					DSEmployee lDataSet = null;
					try
					{
						lDataSet = new DSEmployee();
						SetStandardExclusions(aRequest);
						new DataSetExecution(lDataSet, Mode.Fill, aRequest.ExcludedTables).Execute();
						lDataSet.AcceptChanges();
						lResult.Data = lDataSet;
					}
					catch (Exception lException)
					{
						m_isCacheDirty = true;
						string lString = string.Empty;
						if (lDataSet != null)
							lString += DataSetUtil.GetDataSetErrors(lDataSet);
						Logger.Log(Level.Error, "GetEmployeeData Failed {0} {1}", lString, lException);

						lResult.HasErrors = true;
						lResult.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lString, lException));
					}
					finally
					{
						if (lResult.HasErrors)
							ConfigCacheManager.LoadDataSetFromCache(aRequest, lResult);
						else if (m_isCacheDirty == false)
							ConfigCacheManager.CacheDataResponse(aRequest, lResult, true, false);
					}
				}
			}


			return lResult;
		}

		public UpdateEmployeeDataResponse UpdateEmployeeData(UpdateEmployeeDataRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			UpdateEmployeeDataResponse lResult = new UpdateEmployeeDataResponse();
			Logger.Log(Level.Debug, "UpdateEmployeeData Request Received");
			try
			{
				if (aRequest.DataChangeSet == null)
					throw new ArgumentException("aRequest.DataChangeSet is null");

				new DataSetExecution(aRequest.DataChangeSet, Mode.Update).Execute(true, IsolationLevel.Serializable);
			}
			catch (Exception lException)
			{
				Logger.Log(Level.Error, "Request Failed {0}", lException);

				lResult.HasErrors = true;
				lResult.Error = ESException.FromException(lException);
			}
			finally
			{
				m_isCacheDirty = true;
				OnConfigurationDataChanged(GenerateEntityDataChanges("UpdateEmployeeData", null, true, aRequest));
			}

			return lResult;
		}

		public GetExtensionDataResponse GetExtensionData(GetExtensionDataRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			GetExtensionDataResponse lResult;

			lock (syncOldDataSets)
			{
				lResult = ConfigCacheManager.LoadDataResponseFromCache(aRequest) as GetExtensionDataResponse;

				if (m_isCacheDirty || lResult == null)
				{
					m_isCacheDirty = false;
					lResult = new GetExtensionDataResponse();
					DSExtension lDataSet = null;
					try
					{
						lDataSet = new DSExtension();
						SetStandardExclusions(aRequest);
						new DataSetExecution(lDataSet, Mode.Fill, aRequest.ExcludedTables).Execute();
						lDataSet.AcceptChanges();
						lResult.Data = lDataSet;
					}
					catch (Exception lException)
					{
						m_isCacheDirty = true;
						string lString = string.Empty;
						if (lDataSet != null)
							lString += DataSetUtil.GetDataSetErrors(lDataSet);
						Logger.Log(Level.Error, "GetExtensionData Failed {0} {1}", lString, lException);

						lResult.HasErrors = true;
						lResult.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lString, lException));
					}
					finally
					{
						if (lResult.HasErrors)
							ConfigCacheManager.LoadDataSetFromCache(aRequest, lResult);
						else if (m_isCacheDirty == false)
							ConfigCacheManager.CacheDataResponse(aRequest, lResult, true, false);
					}
				}
			}


			return lResult;
		}

		public UpdateExtensionDataResponse UpdateExtensionData(UpdateExtensionDataRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			UpdateExtensionDataResponse lResult = new UpdateExtensionDataResponse();
			Logger.Log(Level.Debug, "UpdateExtensionData Request Received");
			try
			{
				if (aRequest.DataChangeSet == null)
					throw new ArgumentException("aRequest.DataChangeSet is null");

				// An empty change set skips the database call, but the finally block still marks
				// the cache stale and sends a notification.
				if (aRequest.DataChangeSet.HasChanges())
				{
					new DataSetExecution(aRequest.DataChangeSet, Mode.Update).Execute(true, IsolationLevel.Serializable);
				}
			}
			catch (Exception lException)
			{
				Logger.Log(Level.Error, "Request Failed {0}", lException);
				lResult.HasErrors = true;
				lResult.Error = ESException.FromException(lException);
			}
			finally
			{
				m_isCacheDirty = true;
				OnConfigurationDataChanged(GenerateEntityDataChanges("UpdateExtensionData", null, true, aRequest));
			}

			return lResult;
		}

		public GetIQDataResponse GetIQData(GetIQDataRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			GetIQDataResponse lResult;

			lock (syncOldDataSets)
			{
                // Unlike the other cached Gets, this always fills through mDataSetExecutor without
                // reading the cache first. The cache serves only as a fallback on failure, and it
                // is refreshed after a successful fill while the flag stays clear.
                lResult = new GetIQDataResponse();
                DSIQ lDataSet = null;
                try
                {
                    lDataSet = mDataSetExecutor.PerformFillDataSetExecution(aRequest);
                    lDataSet.AcceptChanges();
                    lResult.Data = lDataSet;
                }
                catch (Exception lException)
                {
					m_isCacheDirty = true;
                    string lString = string.Empty;
                    if (lDataSet != null)
                        lString += DataSetUtil.GetDataSetErrors(lDataSet);
                    Logger.Log(Level.Error, "GetIQData Failed {0} {1}", lString, lException);

                    lResult.HasErrors = true;
                    lResult.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lString, lException));
                }
                finally
                {
                    if (lResult.HasErrors)
                        ConfigCacheManager.LoadDataSetFromCache(aRequest, lResult);
                    else if (m_isCacheDirty == false)
                        ConfigCacheManager.CacheDataResponse(aRequest, lResult, true, false);
                }
			}

			return lResult;
		}

	    public UpdateIQDataResponse UpdateIQData(UpdateIQDataRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			UpdateIQDataResponse lResult = new UpdateIQDataResponse();
			Logger.Log(Level.Debug, "UpdateIQData  Request Received");
			try
			{
				if (aRequest.DataChangeSet == null)
					throw new ArgumentException("aRequest.DataChangeSet is null");

				if (aRequest.DataChangeSet.HasChanges())
				{
				    // Loads the complete current IQ data through the same executor. The client's
				    // edits are merged into this full set, so the update works on whole tables
				    // rather than only on the rows the client sent.
				    var lDSIQ = GetIQData(new GetIQDataRequest()).Data;
				    lDSIQ.AcceptChanges();

                    // Copies the client's rows into a fresh DSIQ by writing and reading XML
                    // without a schema. After AcceptChanges every copied row is Unchanged, which
                    // SetModified below requires.
                    var sb = new StringBuilder();
                    var swLocal = new StringWriter(sb);
                    aRequest.DataChangeSet.WriteXml(swLocal, XmlWriteMode.IgnoreSchema);
				    var lTempDSIQ = new DSIQ();
				    lTempDSIQ.ReadXml(new StringReader(sb.ToString()), XmlReadMode.Auto);
                    lTempDSIQ.AcceptChanges();

				    // For each table, deleted client rows are looked up in the full set by their
				    // original key and deleted there. The copies of added or modified client rows
				    // are marked Modified before MergeEx combines the copy with the full set.
				    foreach (DataTable lTable in lTempDSIQ.Tables)
				    {
				        DataSetUtil.ForEachRowInTable(aRequest.DataChangeSet, lTable.TableName, lChangedRow =>
				        {
				            if (lChangedRow.RowState == DataRowState.Deleted)
				            {
				                var lPkey = DataSetUtil.GetPrimaryKey(lChangedRow, DataRowVersion.Original);
				                if (lPkey != null && lDSIQ.Tables.Contains(lTable.TableName))
				                {
				                    var lRow = DataSetUtil.FindByPkey(lDSIQ.Tables[lTable.TableName], lPkey);
				                    if (lRow != null)
				                        lRow.Delete();
				                }
				            } 
                            else if (lChangedRow.RowState == DataRowState.Added || lChangedRow.RowState == DataRowState.Modified)
                            {
                                var lPkey = DataSetUtil.GetPrimaryKey(lChangedRow);
                                if (lPkey != null)
                                {
                                    var lRow = DataSetUtil.FindByPkey(lTempDSIQ.Tables[lTable.TableName], lPkey);
                                    if (lRow != null)
                                        lRow.SetModified();
                                }
                            }
				        });
				    }
				    DataSetUtil.MergeEx(lDSIQ, lTempDSIQ);

                    // The executor writes the merged full set with its pending deletes and
                    // changes. By default that is PerformUpdateDataSetExecution, in one
                    // serializable transaction.
                    mDataSetExecutor.PerformUpdateDataSetExecution(lDSIQ);
				}
			}
			catch (Exception lException)
			{
				Logger.Log(Level.Error, "Request Failed {0}", lException);

				lResult.HasErrors = true;
				lResult.Error = ESException.FromException(lException);
			}
			finally
			{
				// The notification is sent with alarm evaluation off, and this path does not set
				// the cache dirty flag.
				OnConfigurationDataChanged(GenerateEntityDataChanges("UpdateIQData", null, false, aRequest));
			}

			return lResult;
		}

        /// <summary>
        /// This is the IDataSetExecutor implementation used when no executor is passed to the
        /// constructor. It runs the same serializable update as the other Update methods.
        /// </summary>
        public void PerformUpdateDataSetExecution(DataSet aDataSet)
        {
            new DataSetExecution(aDataSet, Mode.Update).Execute(true, IsolationLevel.Serializable);
        }

        /// <summary>
        /// Fills a new DSIQ, leaving out the tables the request excludes.
        /// </summary>
        public DSIQ PerformFillDataSetExecution(GetIQDataRequest aRequest)
        {
            var lDataSet = new DSIQ();
            new DataSetExecution(lDataSet, Mode.Fill, aRequest.ExcludedTables).Execute();
            return lDataSet;
        }

		public GetEmailContactsDataResponse GetEmailContactsData(GetEmailContactsDataRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			// Only a cache miss triggers a fill. This method takes no lock and does not consult
			// the dirty flag to decide, but it does clear that shared flag before filling, which
			// lets its own successful fill be cached.
			var lResult = ConfigCacheManager.LoadDataResponseFromCache(aRequest) as GetEmailContactsDataResponse;

			if (lResult == null)
			{
				lResult = new GetEmailContactsDataResponse();
				DSContacts lDataSet = null;
				try
				{
					m_isCacheDirty = false;
					lDataSet = new DSContacts();
					new DataSetExecution(lDataSet, Mode.Fill, aRequest.ExcludedTables).Execute();
					lDataSet.AcceptChanges();
					lResult.Data = lDataSet;
				}
				catch (Exception lException)
				{
					string lString = string.Empty;
					if (lDataSet != null)
						lString += DataSetUtil.GetDataSetErrors(lDataSet);
					Logger.Log(Level.Error, "GetEmailContactsData Failed {0} {1}", lString, lException);

					lResult.HasErrors = true;
					lResult.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lString, lException));
				}
				finally
				{
					if (lResult.HasErrors)
						ConfigCacheManager.LoadDataSetFromCache(aRequest, lResult);
					else if (m_isCacheDirty == false)
						ConfigCacheManager.CacheDataResponse(aRequest, lResult, true, false);
				}
			}

			return lResult;
		}

		public GetScheduleDataResponse GetScheduleData(GetScheduleDataRequest request)
		{
			if (request == null)
				throw new ArgumentNullException("request");

			// Follows the same cache-miss-only pattern as GetEmailContactsData.
			var lResult = ConfigCacheManager.LoadDataResponseFromCache(request) as GetScheduleDataResponse;

			if (lResult == null)
			{
				lResult = new GetScheduleDataResponse();
				DSSchedule lDataSet = null;
				try
				{
					m_isCacheDirty = false;
					lDataSet = new DSSchedule();
					new DataSetExecution(lDataSet, Mode.Fill, request.ExcludedTables).Execute();
					lDataSet.AcceptChanges();
					lResult.Data = lDataSet;
				}
				catch (Exception lException)
				{
					string lString = string.Empty;
					if (lDataSet != null)
						lString += DataSetUtil.GetDataSetErrors(lDataSet);
					Logger.Log(Level.Error, "GetScheduleData Failed {0} {1}", lString, lException);

					lResult.HasErrors = true;
					lResult.Error = ESException.FromException(new Exception("Error Filling DataSet: " + lString, lException));
				}
				finally
				{
					if (lResult.HasErrors)
						ConfigCacheManager.LoadDataSetFromCache(request, lResult);
					else if (m_isCacheDirty == false)
						ConfigCacheManager.CacheDataResponse(request, lResult, true, false);
				}
			}

			return lResult;
		}
  
		public void ClearCache(ClearCacheRequest aRequest)
		{
 
		}
       
        public UpdateServerAddressResponse UpdateServerAddress(UpdateServerAddressRequest updateAddressRequest)
		{
            // The current address, server name and credentials are captured before anything
            // changes. The catch block uses them to restore the settings, and the response uses
            // them to report the old values.
            var builder = GetConnectionStringBuilder();

            string enterpriseIPAddress = jaltaRen.BAL.Settings.Common.EnterpriseIPAddress;
            string sqlServerName = builder.DataSource;
            string userName = builder.UserID;
            string password = builder.Password;
            bool integratedSecurity = builder.IntegratedSecurity;
            var response = new UpdateServerAddressResponse();
            // An empty requested address is filled first. Then any address that is not the
            // loopback address, the machine name, localhost or one of this host's DNS addresses is
            // replaced by the first address DNS returns for the machine.
            checkAndSetDefault(updateAddressRequest);
            bool validateAddress = validateNewEnterpriseAddress(updateAddressRequest.NewEnterpriseAddress);
            if (validateAddress == false)
            {
                updateAddressRequest.NewEnterpriseAddress = Dns.GetHostAddresses(Environment.MachineName).GetValue(0).ToString();
            }
            // The order is: settings first, then the enterprise, node and computer tables, then
            // the address-changed events. If either of the first two throws, the rollback rewrites
            // the settings with the captured values. The tables are not touched by the rollback.
            try
            {
                updateRegistryValue(updateAddressRequest.NewEnterpriseAddress, updateAddressRequest.NewSQLServerName, updateAddressRequest.UserName, updateAddressRequest.Password, updateAddressRequest.IntefratedSecurity, updateAddressRequest.Default);
                updateTables(updateAddressRequest);
                OnServerAddressChanged(updateAddressRequest.NewEnterpriseAddress);
            }
            catch(Exception ex)
            {
                try
                {
                    updateRegistryValue(enterpriseIPAddress, sqlServerName, userName, password, integratedSecurity, updateAddressRequest.Default);
                }
                catch (Exception rollbackEx)
                {
                    Logger.Log(Level.Error, "Restoring previous address settings failed {0}", rollbackEx);
                }
                Logger.Log(Level.Info, "Update Address Request Failed");
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            // Server names are reported only when Default is false, the only case in which the
            // connection string is rebuilt. The addresses are reported even when the update
            // failed.
            if (updateAddressRequest.Default == false)
            {
                response.OldSQLServerName = sqlServerName;
                response.NewSqlServerName = updateAddressRequest.NewSQLServerName;
            }
            response.OldEnterpriseAddress = enterpriseIPAddress;
            response.NewEnterpriseAddress = updateAddressRequest.NewEnterpriseAddress;
            return response;
		}

	    public UpgradeResponse Upgrade(UpgradeRequest request)
		{
			if (request == null)
				throw new ArgumentNullException("request");

			var lResult = new UpgradeResponse();
			var allWarnings = new List<string>();

			Logger.Log(Level.Info, "Upgrade Request Received");

			// A fresh estimate list for each run. Every estimate added below stays in it, so
			// OnUpgradeStatus can report the total remaining time.
			m_taskEstimates = new List<TaskEstimate>();
            Stopwatch stopWatch = new Stopwatch();
            
			try
			{
                stopWatch.Start();
                DataMigration datamigration = null;
                string sourceConnectionString = request.Version4ConnectionString;
                string destinationConnectionString = ConnectionUtilty.GetConnectionString();
                Logger.Log(Level.Info, "Calculating estimated upgrade time");
				TaskEstimate copyDataDirTaskEstimate = new TaskEstimate();
				TaskEstimate summarizeTaskEstimate = new TaskEstimate();
				// All checks come before any work. Missing restore data or file name, an unusable
				// data directory, or an unreachable version 4 database each throw, and the catch
				// turns that into an error response before the restore starts.
				if ((request.RestoreData == null) || (string.IsNullOrEmpty(request.RestoreFileName)))
				{
					throw new ArgumentException("Restore failed because no file data was provided or the name is missing");
				}
				// The restore counts as a single item at a fixed rate.
				var restoreTaskEstimate = new TaskEstimate(1, 0.00476, "RestoreTask");
				m_taskEstimates.Add(restoreTaskEstimate);
				Logger.Log(Level.Info, "Restore task = {0}", restoreTaskEstimate.TimeRemaining);

				int fileCount = 0;
				if (request.CopyDataDir)
				{
					if (!validateDataDir(request.DataDirPath))   
					{
						throw new ArgumentException("The data directory given appears to be wrong or is inaccessible. Please choose a valid data directory or do not select this option");
					}
					// The copy estimate counts every file in the whole source tree, as one item
					// per file at a rate of 1.00.
					fileCount = Directory.GetFiles(request.DataDirPath, "*", SearchOption.AllDirectories).Length;
					copyDataDirTaskEstimate = new TaskEstimate(fileCount, 1.00, "Copy DataDir Task");
					m_taskEstimates.Add(copyDataDirTaskEstimate);
					Logger.Log(Level.Info, "Copy Data Dir task = {0}", copyDataDirTaskEstimate.TimeRemaining);
				}
				if (request.MigrateData)
				{
					if (!checkConnectionString(sourceConnectionString))  
					{
						throw new ArgumentException("The connection information for the version 4 database does not appear to be correct");
					}
					datamigration = new DataMigration(sourceConnectionString, destinationConnectionString);
					m_taskEstimates.Add(datamigration.TaskEstimate);
					Logger.Log(Level.Info, "Data Migration task = {0}", datamigration.TaskEstimate.TimeRemaining);
				}

				if (request.SummarizeAfterUpgrade)
				{
                    
				    // The days to summarize run from the creation date of the install folder to
				    // today, so a folder created ten days ago gives 10. Below one day no summarize
				    // estimate is added.
				    var dirInfo = new DirectoryInfo(jaltaRen.BAL.Settings.Server.InstallDir);
				    var lSInstallDate = dirInfo.CreationTime;
                    TimeSpan ts = DateTime.Now.Date - lSInstallDate.Date;

				    if (ts.TotalDays >= 1)
				    {
                        int daysSinceInstall = (int) ts.TotalDays;
                        // When enterprise data can be read, the rate becomes the node count times
                        // 0.033, so 3 nodes give 0.099. Otherwise it stays at 0.033.
                        double numberofdaysPerSecond = 33.0 / 1000.0;// .033 days per second
				        GetEnterpriseDataResponse enterpriseDataResponse = GetEnterpriseData(new GetEnterpriseDataRequest());

				        if (enterpriseDataResponse.HasErrors == false && enterpriseDataResponse.Data != null)
				        {
				            numberofdaysPerSecond = enterpriseDataResponse.Data.tblEnterpriseConfig_Node.Rows.Count * 0.033; //node counted  * average reporting server rate of summarization
				        }
                        
					    summarizeTaskEstimate = new TaskEstimate(daysSinceInstall, numberofdaysPerSecond, "SummarizeTask");
					    m_taskEstimates.Add(summarizeTaskEstimate);
					    Logger.Log(Level.Info, "Summarize Task : # of days {0} - # days per second {1} - Estimated Time For Summarize {2}", daysSinceInstall, numberofdaysPerSecond, summarizeTaskEstimate.TimeRemaining);
				    }

				}

				OnUpgradeStatus(new UpgradeStatusEventArgs("Upgrade is starting"));

                // The restore always runs first. Restore returns an error response rather than
                // throwing, so CheckErrorsAndThrow turns a failed restore into the exception that
                // stops the upgrade. Its warnings are collected for the response.
                restoreTaskEstimate.Start();
                OnUpgradeStatus(new UpgradeStatusEventArgs("Starting restore"));
                var restoreRequest = new RestoreRequest();
                restoreRequest.FileName = request.RestoreFileName;
                restoreRequest.RestoreData = request.RestoreData;
                restoreRequest.UpdateIPAddressAfterRestore = true;
                restoreRequest.IsLocal = false;
                var restoreResponse = Restore(restoreRequest);
                restoreResponse.CheckErrorsAndThrow();
                if (restoreResponse.Warnings != null && restoreResponse.Warnings.Length > 0)
                    allWarnings.AddRange(restoreResponse.Warnings);
                restoreTaskEstimate.TaskItemsProcessed = 1;
                restoreTaskEstimate.Complete();
                OnUpgradeStatus(new UpgradeStatusEventArgs("Finished restore"));
				
				if (request.CopyDataDir)
				{
					Logger.Log(Level.Info, "Copying data directory. " + request.DataDirPath);
					copyDataDirTaskEstimate.Start();
					// copyDirectory increments this instance counter as it recurses. It is reset
					// here so the log and the estimate count only this run.
					totalFilesCopied = 0;
					string destinationDir = jaltaRen.BAL.Settings.Common.DataDir;
					Logger.Log(Level.Info, "Copying data directory. " + fileCount.ToString() + " files to copy");
					copyDirectory(request.DataDirPath, destinationDir, copyDataDirTaskEstimate);
					lResult.CopyDataDirectoryCompleted = true;
					Logger.Log(Level.Info, "Copying data directory. complete" + totalFilesCopied.ToString() + " total files copied");
					copyDataDirTaskEstimate.Complete();
				}
				if (request.MigrateData)
				{
                    // The migration object built during validation is reused. Its status events
                    // are forwarded as upgrade status only while it runs.
                    if (datamigration == null)
                        datamigration = new DataMigration(sourceConnectionString, destinationConnectionString);
					datamigration.DataMigrationStatus += datamigration_DataMigrationStatus;
					datamigration.StartDataMigration();
					lResult.DataMigrationCompleted = true;
					datamigration.DataMigrationStatus -= datamigration_DataMigrationStatus;
				}
				if (request.SummarizeAfterUpgrade)
				{
					Logger.Log(Level.Info, "User wants to Summarize after upgrade.");

				    // Recomputes the same install-date span as the estimate above, so the estimate
				    // and the actual summarize cover the same days.
				    var dirInfo = new DirectoryInfo(jaltaRen.BAL.Settings.Server.InstallDir);
				    var lSInstallDate = dirInfo.CreationTime;
				    var reportingService = new DataService();
				    TimeSpan ts = DateTime.Now.Date - lSInstallDate.Date;

				    if (ts.TotalDays >= 1)
				    {
					    Logger.Log(Level.Info, "Summarizing after upgrade. From " +
						    lSInstallDate.Date.ToShortDateString() + " to " +
						    DateTime.Now.Date.ToShortDateString());

					    summarizeTaskEstimate.Start();
					    OnUpgradeStatus("Starting summarize");
					    var startSummarizeRequest = new StartSummarizeRequest();

					    startSummarizeRequest.StartDate = lSInstallDate.Date;
					    startSummarizeRequest.EndDate = DateTime.Now.Date;
					    // Starts summarizing on the reporting data service from the install date
					    // through today, then polls with the ticket that comes back.
					    StartSummarizeResponse startResponse = reportingService.StartSummarize(startSummarizeRequest);
					    startResponse.CheckErrorsAndThrow();

					    Guid ticketId = startResponse.Ticket;
					    Logger.Log(Level.Info, "Ticket id {0}", ticketId);
					    int checkFailureCount = 0;
					    bool keepChecking = true;

					    // Polls every 10 seconds until the status is Complete. A successful check
					    // resets the failure count, and six failed checks in a row end the loop,
					    // after which the upgrade carries on and marks the summarize complete.
					    // While it runs, the processed-days figure is the span from the install
					    // date to the current time the service reports.
					    while (keepChecking && checkFailureCount <= 5)
					    {
						    Thread.Sleep(10000);
						    try
						    {
							    OnUpgradeStatus("Checking summarize status");
							    var checkSummarizeStatusRequest = new CheckSummarizeStatusRequest { Ticket = ticketId };
							    CheckSummarizeStatusResponse checkResponse = reportingService.CheckSummarizeStatus(checkSummarizeStatusRequest);
							    checkResponse.CheckErrorsAndThrow();
							    checkFailureCount = 0;

							    if (checkResponse.ItemStatus == WorkItemStatus.Complete)
							    {
								    Logger.Log(Level.Info, "Summarize status complete");
								    keepChecking = false;
							    }
							    else
							    {
								    var currentTime = checkResponse.CurrentTime;
								    if (currentTime >= lSInstallDate.Date)
								    {
									    TimeSpan diff = currentTime.Date - lSInstallDate.Date;
									    summarizeTaskEstimate.TaskItemsProcessed = (int)diff.TotalDays;
									    OnUpgradeStatus(string.Format("Processed {0} number of days at {1}", summarizeTaskEstimate.TaskItemsProcessed, checkResponse.CurrentTime));
								    }
								    else
								    {
									    Logger.Log(Level.Warn, "WARNING: Current data is less than install date ???? Current Summarize time is " + currentTime + " : InstallDate is " + lSInstallDate.Date);
								    }
							    }
						    }
						    catch (Exception e)
							 {
								 Logger.Log(Level.Error, "Check status failure. {0}", e);
								 checkFailureCount++;
							 }
					    }
					    summarizeTaskEstimate.Complete();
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

                // The completion time is written to the 32-bit registry view only when every
                // earlier step returned without an exception.
                using (RegistryKey lRegKey = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, c_UPGRADEHIVE))
                {
                    lRegKey.SetValue(c_UPGRADECOMPLETE, (DateTime.Now).ToString());
                }
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, "Error during upgrade : {0}", e);
				lResult.HasErrors = true;
				lResult.Error = ESException.FromException(e);
				
			}
			finally
			{
                // The elapsed time, the warnings and the final status event are set after success
                // and failure alike.
                stopWatch.Stop();
			    lResult.ElapsedTime = stopWatch.Elapsed;
                lResult.Warnings = allWarnings.ToArray();
                Logger.Log(Level.Info, "Total Elapsed time = {0}", stopWatch.Elapsed);
				OnUpgradeStatus("Upgrade complete");
				Logger.Log(Level.Info, "Upgrade Completed.");
			}

			return lResult;
		}
       

        public BackupResponse MccBackup(MccBackupRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");
			OnBackupStarted();
			var lResult = new BackupResponse() { IsLocal = aRequest.IsLocal };

			Logger.Log(Level.Info, "Backup Request Received");
			string fileName = "";
			if (String.IsNullOrEmpty(aRequest.FileName))
			{
				fileName = GetBackupFileName();
			}
			else
			{
				fileName = aRequest.FileName;
			}

			// Picks the first free archive name in the backup folder. With the name nightly it
			// tries nightly.zip, then nightly.1.zip, nightly.2.zip and so on. A name that already
			// ends in .zip, such as a.zip, is tried as a.zip, then a.zip.1.zip. The chosen name,
			// without any added extension, is written back to the request so the restorer receives
			// it.
			string finalFileName;
			string finalPath;
			int count = 0;
			do
			{
				finalFileName = fileName;
				if (count > 0)
					finalFileName = finalFileName + "." + count;
				count++;
				finalPath = Path.Combine(BackupFilesDirectory, finalFileName);
				if (!finalPath.EndsWith(".zip"))
					finalPath += ".zip";
			} while (File.Exists(finalPath));

			aRequest.FileName = finalFileName;

			// Blocks until the external restorer exits. Any nonzero exit code is reported as
			// FailedBackup.
			int backupReturnCode = LaunchBackupRestorer(CreateArgsFrom("mccbackup", aRequest));

			try
			{
				if (backupReturnCode != 0)
				{

					lResult.HasErrors = true;
					lResult.Error = new ESException()
					{
						ExceptionType = "FailedBackup",
						Message = "Error! The backup could not be performed successfully. Check logs for more details.",
					};

				}
				else
				{
					// On success, both path fields of the response hold the backup folder rather
					// than the file.
					var fileInfo = new FileInfo(finalPath);
					lResult.DefaultServerBackupPath = fileInfo.DirectoryName;
					lResult.BackedupFilePath = lResult.DefaultServerBackupPath;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Info, "Error: {0}", ex.Message);
			}

			Logger.Log(Level.Info, "Finished Backup");

			// The started and completed events are raised whatever the outcome.
			OnBackupComplete(lResult);

			return lResult;
		}

        public void BeginBackup(BackupRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			// Runs Backup on a thread-pool thread and returns at once. The caller never receives
			// the response; the result is delivered only through the BackupComplete events.
			System.Threading.ThreadPool.QueueUserWorkItem(obj => Backup(obj as BackupRequest), aRequest);
		}


        public BackupResponse Backup(BackupRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			OnBackupStarted();
			var lResult = new BackupResponse() { IsLocal = aRequest.IsLocal };

			Logger.Log(Level.Info, "Backup Request Received");
			string fileName = "";
			if (String.IsNullOrEmpty(aRequest.FileName))
			{
				fileName = GetBackupFileName();
			}
			else
			{
				fileName = aRequest.FileName;
			}

			string finalFileName;
			string finalPath;
			int count = 0;
			do
			{
				finalFileName = fileName;
				if (count > 0)
					finalFileName = finalFileName + "." + count;
				count++;
				finalPath = Path.Combine(BackupFilesDirectory, finalFileName);
				if (!finalPath.EndsWith(".zip"))
					finalPath += ".zip";
			} while(File.Exists(finalPath));

			aRequest.FileName = finalFileName;
			// Uses the same naming and launch as MccBackup, but in backup mode.
			int backupReturnCode = LaunchBackupRestorer(CreateArgsFrom("backup", aRequest));

			if (backupReturnCode != 0)
			{
				lResult.HasErrors = true;
				lResult.Error = new ESException()
				{
					ExceptionType = "FailedBackup",
					Message = "Error! The backup could not be performed successfully. Check logs for more details.",
				};

			}
			else
			{
				var fileInfo = new FileInfo(finalPath);
				lResult.DefaultServerBackupPath = fileInfo.DirectoryName;
                // On success the response carries a download link, built from the server address,
                // the file name with .zip and the backup folder, as well as the archive file name
                // itself.
                lResult.BackedupFilePath = string.Format(@"{0}/ZENVAFENWeb/filedownloader.ashx?FILE={1}.zip&FOLDER={2}", jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.ServerAddress, aRequest.FileName, lResult.DefaultServerBackupPath);
                lResult.BackedupFileFullName = string.Format("{0}.zip",finalFileName);
			}

			Logger.Log(Level.Info, "Finished Backup");

			OnBackupComplete(lResult);

			return lResult;
		}

        public void BeginRestore(RestoreRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			// Runs Restore on a thread-pool thread. The result arrives only through the
			// RestoreComplete events.
			System.Threading.ThreadPool.QueueUserWorkItem(obj => Restore(obj as RestoreRequest), aRequest);
		}

	    public RestoreResponse Restore(RestoreRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");

			// Logs who asked for the restore, then raises the started events unless the restore is
			// partial.
			LogRestoreWarning(aRequest);
			OnRestoreStarted(aRequest);

			var lResult = new RestoreResponse();
			// CreateArgsFrom may first write uploaded restore data to a temp file and change the
			// request's FileName and RestoreData in place. Any nonzero exit code becomes a
			// FailedRestore error.
			int retval = LaunchBackupRestorer(CreateArgsFrom("restore", aRequest));
			if (retval != 0)
			{
				lResult.HasErrors = true;
				lResult.Error = new ESException()
				{
					ExceptionType = "FailedRestore",
					Message = "Error! The restore could not be performed successfully. Check logs for more details.",
				};
			}

			// OnRestoreComplete also sends a configuration-changed notification, for partial and
			// failed restores too.
			OnRestoreComplete(lResult, aRequest);

			return lResult;
		}

		public static System.Data.DataSet LoadCompresedDataSet(string fileName)
		{
			// Extracts the archive into its own folder and reads only its first entry as XML. An
			// archive with no entries makes the index throw. The extracted file is deleted
			// afterwards, and a failed delete is only logged.
			var path = Path.GetDirectoryName(fileName);
			string[] compressedFileList = CompressionManager.GetCompressedFileContents(fileName);
			CompressionManager.UnCompress(fileName, path);
			var lResult = new System.Data.DataSet();
			string uncompressedFile = Path.Combine(path, compressedFileList[0]);
			lResult.ReadXml(uncompressedFile);
			try
			{
				File.Delete(uncompressedFile);
			}
			catch(Exception ex)
			{
				Logger.Log(Level.Debug,"Could not temp uncompressed file {0}: {1}",uncompressedFile,ex);
			}
			return lResult;
		}

		public Guid GetSyncStamp()
		{
			// Convenience overload that turns any read error into Guid.Empty.
			var response = GetSyncStamp(new GetSyncStampRequest());
			if (response.HasErrors)
				return Guid.Empty;
			else
				return response.SyncStamp;
		}

		public GetBackupFileListResponse GetBackupFileList(GetBackupFileListRequest request)
		{
			if (request == null)
				throw new ArgumentNullException("request");

			var result = new GetBackupFileListResponse();

			Logger.Log(Level.Info, "GetBackupFileList request received");

			try
			{
				// The collection is null, not empty, when the folder holds no matching files.
				BackupFileCollection files = GetServerBackupFiles(request.SearchPattern);
				result.BackupFiles = files;
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "GetBackupFileList Failed {0}", ex);
				result.HasErrors = true;
				result.Error = ESException.FromException(ex);
			}

			Logger.Log(Level.Info, "Finished GetBackupFileList");
			return result;
		}

        public ProcessQuickConfigurationResponse ProcessQuickConfiguration(ProcessQuickConfigurationRequest aRequest)
        {
            if (aRequest == null)
                throw new ArgumentException("aRequest is null");

            var response = new ProcessQuickConfigurationResponse();

            // Two temp folders under the common application data folder: QCTemp holds the uploaded
            // zip, and QuickConfigTemp holds its extracted forms. The finally block deletes both.
            string restoreDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\QCTemp";
            string qcDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\QuickConfigTemp";

            try
            {
                //Clean and create the restore temp directory
                createRestoreTempDir(restoreDir);

                //Write the data to a zip file within the temp restore dir
                writeDataToFile(restoreDir, "QuickConfigData.zip", aRequest.Data);

                // This is the file writeDataToFile just created.
                string zipFile = restoreDir + @"\QuickConfigData.zip";
                string unzipDir = qcDir + "\\" + "QuickConfigData";

                //clean the unzip directory
                if (Directory.Exists(unzipDir))
                {
                    Directory.Delete(unzipDir, true);
                }

               //Unzip the file passed to the temp restore dir
              
                extractZipToDirectory(zipFile, unzipDir);

                // IsCosted is 1 when extensions are costed and 0 otherwise.
                var manager = new QCManager(ConnectionUtilty.GetConnectionString())
                {
                    Directory = unzipDir, // forms directory
	                FKMediaServer = aRequest.MediaServerID,
                    IsCosted = aRequest.QuickConfig.ExtensionsAreCosted ? 1 : 0
                };

                // When both device options are set, the later assignment wins and directory
                // entries become extensions.
                if (aRequest.QuickConfig.CreateAgentsForEachDevice)
                {
                    manager.TelDirDeviceType = CFormReader.eDeviceType.Agent;
                }

                if (aRequest.QuickConfig.CreateExtensionForEachDevice)
                {
                    manager.TelDirDeviceType = CFormReader.eDeviceType.Extension;
                }

                // The media server name is static on QCManager and is set only when exactly one
                // server is available. Otherwise it keeps any value an earlier call set.
                if (aRequest.AvailableMediaServersNames.Length == 1)
                {
                    QCManager.MeidaServerName = aRequest.AvailableMediaServersNames[0];
                }
               
                // Reads the forms and checks the directory's media servers against the available
                // ones, where a mismatch is only logged. It then commits the devices, and adds
                // employee relations first for extensions and then for agents, as requested.
                manager.ProcessDirectory();
                compareTelDirMediaServerwithAvailableMediaServers(manager.FormsData.TelDir, aRequest.AvailableMediaServersNames);
                manager.CommitAllDevices();
                
                if (aRequest.QuickConfig.CreateEmpoyeeForEachExtensions)
                {
                    manager.CommitEmployeeRelations(CFormReader.eDeviceType.Extension);
                }

                if (aRequest.QuickConfig.CreateEmployeeForEachAgents)
                {
                    manager.CommitEmployeeRelations(CFormReader.eDeviceType.Agent);
                }

                response.QcStatus = manager.GetDeviceStatus();

                // One generic Enterprise edit notification follows a successful import.
                OnConfigurationDataChanged(GenerateEntityDataChanges("Quick configuration", null, true, aRequest));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "ProcessQuickConfiguration Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            finally
            {
                CleanDir(qcDir);
                CleanDir(restoreDir);
            }

            return response;
        }

        public PreprocessQuickConfigurationResponse PreProcessQuickConfiguration(PreprocessQuickConfigurationRequest aRequest)
        {
            if (aRequest == null)
                throw new ArgumentException("aRequest is null");

            var response = new PreprocessQuickConfigurationResponse();
            string restoreDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\QCTemp";
            string qcDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\QuickConfigTemp";

            try
            {
                //Clean and create the restore temp directory
                createRestoreTempDir(restoreDir);

                //Write the data to a zip file within the temp restore dir
                writeDataToFile(restoreDir, "QuickConfigData.zip", aRequest.Data);

                string zipFile = restoreDir + @"\QuickConfigData.zip";
                string unzipDir = qcDir + "\\" + "QuickConfigData";

                //clean the unzip directory
                if (Directory.Exists(unzipDir))
                {
                    Directory.Delete(unzipDir, true);
                }

                //Unzip the file passed to the temp restore dir
                extractZipToDirectory(zipFile, unzipDir);

                var manager = new QCManager(ConnectionUtilty.GetConnectionString())
                {
                    Directory = unzipDir, // forms directory
                    FKMediaServer = aRequest.MediaServerID
                };

                // Here IsCosted follows the employee options: 0 when an employee is created per
                // agent, otherwise 1 when one is created per extension, otherwise the QCManager
                // default.
                if (aRequest.QuickConfig.CreateEmployeeForEachAgents)
                {
                    manager.IsCosted = 0;
                }
                else if (aRequest.QuickConfig.CreateEmpoyeeForEachExtensions)
                {
                    manager.IsCosted = 1;
                }

                 if (aRequest.QuickConfig.CreateAgentsForEachDevice)
                {
                    manager.TelDirDeviceType = CFormReader.eDeviceType.Agent;
                }

                if (aRequest.QuickConfig.CreateExtensionForEachDevice)
                {
                    manager.TelDirDeviceType = CFormReader.eDeviceType.Extension;
                }

			    if (aRequest.AvailableMediaServersNames.Length == 1)
                {
                    QCManager.MeidaServerName = aRequest.AvailableMediaServersNames[0];
                }
                // Runs the same directory processing as the import but calls none of the commit
                // methods. It reports the media servers named in the telephone directory that are
                // not available, and a separate PreprocessFormReader pass over the same folder
                // counts each form type.
                manager.ProcessDirectory();
                response.MediaServersatTelDirForm = getMediaServersatTelDirifdifferentfromYourSite(manager.FormsData.TelDir, aRequest.AvailableMediaServersNames);

                var preprocessManager = new PreprocessFormReader(PreprocessFormReader.eSelectionType.Directory, unzipDir);
                preprocessManager.PreprocessSelection();

                response.NumberofAgentGroupForms = preprocessManager.FormStats.NumberAgentGroupForms;
                response.NumberofQueueForms = preprocessManager.FormStats.NumberQueueForms;
                response.NumberofExtensionForms = preprocessManager.FormStats.NumberExtensionForms;
                response.NumberofTrunkForms = preprocessManager.FormStats.NumberTrunkForms;
                response.NumberofTrunkGroupForms = preprocessManager.FormStats.NumberTrunkGroupForms;
                response.NumberofTelDirForms = preprocessManager.FormStats.NumberTelDirForms;
                response.NumberofOpsManTelDirForms = preprocessManager.FormStats.NumberOpsManTelDirForms;
                response.NumberofUnknownForm = preprocessManager.FormStats.NumberUnknownForms;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "PreprocessingProcessQuickConfiguration Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            finally
            {
                CleanDir(qcDir);
                CleanDir(restoreDir);
            }

            return response;
        }

		#region GetSyncStamp
		public GetSyncStampResponse GetSyncStamp(GetSyncStampRequest aRequest)
		{
			try
			{
                // Reads the stamp from the enterprise table. ExecuteScalar returns the first
                // column of the first row; a missing row or a null value makes the Guid cast
                // throw, and that becomes an error response.
                using(var lConnection = ConnectionUtilty.CreateConnection())
                {
                    lConnection.Open();
                    using(var lCommand = lConnection.CreateCommand())
                    {
                        lCommand.CommandText = "SELECT [SyncStamp] FROM [tblEnterpriseConfig_Enterprise]";
                        return new GetSyncStampResponse((Guid)lCommand.ExecuteScalar());
                    }
                }
			}
			catch (Exception e)
			{
				return new GetSyncStampResponse() { HasErrors = true, Error = ESException.FromException(e) };
			}
		}

        public SetSyncStampResponse SetSyncStamp(SetSyncStampRequest aRequest)
        {
          
			try
			{
				// The version is regenerated first. On failure the failed-operation counter is
				// incremented, the two since-last-set counters are reset, and the exception is
				// rethrown, so no message is sent.
				VersionUtil.ResyncCurrentVersion();
			}
			catch
			{
				if (EnterpriseConfigServicePerformanceCounters.Instance.CreatedSuccessfully)
				{
					EnterpriseConfigServicePerformanceCounters.Instance.TotalFailedSyncStampOps.Increment();
					EnterpriseConfigServicePerformanceCounters.Instance.NumberOfSuccessfulGetFullConfigDataOpsSinceLastSyncStampSet.RawValue = 0;
					EnterpriseConfigServicePerformanceCounters.Instance.NumberOfSyncGetChangesRequestsSinceLastSyncStampSet.RawValue = 0;
				}
				throw;
			}

            // The new stamp is read back and announced as a single SyncStamp edit on the
            // device-changed queue, carrying the process command line. The queue is disposed after
            // sending.
            var lSyncStamp = GetSyncStamp(new GetSyncStampRequest()).SyncStamp;

            using (var queue = SetupQueue(DeviceChangedQueueName))
			queue.Send(new EntityDataChange(Guid.Empty, @"SyncStamp", EntityDataChangeType.Edit,
				"jaltaRen.Configuration.BusinessObjects.Enterprise", "SyncStamp",
				DateTime.Now, "SyncStamp", "SyncStamp",  0,
                Environment.CommandLine)
				{
					ChangedProperties = new List<string> { "SyncStamp" }
				});

			// The counters are only touched when the performance counters were created.
			if (EnterpriseConfigServicePerformanceCounters.Instance.CreatedSuccessfully)
			{
				EnterpriseConfigServicePerformanceCounters.Instance.TotalSyncStampSetOps.Increment();
				EnterpriseConfigServicePerformanceCounters.Instance.NumberOfSuccessfulGetFullConfigDataOpsSinceLastSyncStampSet.RawValue = 0;
				EnterpriseConfigServicePerformanceCounters.Instance.NumberOfSyncGetChangesRequestsSinceLastSyncStampSet.RawValue = 0;
			}

			return new SetSyncStampResponse(lSyncStamp);
		}
		#endregion

		#region SyncDataSet

		public SyncYourSiteResponse SyncYourSite(SyncYourSiteRequest aRequest)
		{
			SyncYourSiteResponse response;
			try
			{
				// Returns the compressed DSYourSite from the sync factory, stamped with the
				// current UTC time. A failure is counted and rethrown to the caller instead of
				// becoming an error response.
				response = new SyncYourSiteResponse(DataSetSyncFactory.GetInstance().GetCompressedDataSet<DSYourSite>(), DateTime.UtcNow);
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
				if (EnterpriseConfigServicePerformanceCounters.Instance.CreatedSuccessfully)
					EnterpriseConfigServicePerformanceCounters.Instance.TotalFailedGetFullConfigDataOps.Increment();
				throw;
			}
			if (EnterpriseConfigServicePerformanceCounters.Instance.CreatedSuccessfully)
			{
				EnterpriseConfigServicePerformanceCounters.Instance.NumberOfSuccessfulGetFullConfigDataOpsSinceLastSyncStampSet.Increment();
				EnterpriseConfigServicePerformanceCounters.Instance.TotalSuccessfulGetFullConfigDataOps.Increment();
			}
			return response;
		}
		

		#endregion



		public DeleteTrackingCleanupResponse DeleteTrackingCleanup(DeleteTrackingCleanupRequest aRequest)
		{
			if (aRequest == null)
				throw new ArgumentNullException("aRequest");
			using (var lConnection = ConnectionUtilty.CreateConnection())
			{
				lConnection.Open();
				using (var lCommand = lConnection.CreateCommand())
				{
					lCommand.CommandTimeout = (int) TimeSpan.FromMinutes(15).TotalSeconds; // give it 15 minutes to complete
					// Deletes tracking rows older than the given number of days. The DSYourSite
					// sync data is then rebuilt with the current stamp, which is Guid.Empty if the
					// stamp cannot be read.
					lCommand.CommandText = BuildDeleteTrackingQuery(aRequest.NumberOfDaysToDelete);
					lCommand.ExecuteNonQuery();
				}
			}
            DataSetSyncFactory.GetInstance().SyncDataSet<DSYourSite>(GetSyncStamp());
			return new DeleteTrackingCleanupResponse();
		}

		#endregion

        private void CreateCloudLinkUser(Guid pkey, DSYourSite.tblConfig_EmployeeDataTable tblConfig_Employee)
        {
            // Only an employee row with this key and a non-empty email address is posted;
            // otherwise nothing happens.
            var employeeRow = tblConfig_Employee.Where(e => !CollectionUtil.IsNullOrEmpty(e.EmailAddress) && pkey.Equals(e.Pkey)).FirstOrDefault();
            if (employeeRow != null)
                PostCloudLinkUser(employeeRow);
        }

        /// <summary>
        /// Writes an edited agent's integrated softphone password through to the SIP device on its
        /// border gateway, as saving the agent does, when that gateway has write-back on.
        /// </summary>
        private void UpdateMbgIcpSidePassword(Guid pkey, DSYourSite.tblConfig_AgentDataTable tblConfig_Agent)
        {
            // Deleted rows are skipped. Nothing is written when the row has no password or no
            // gateway, or when the gateway is missing from the lookup, is of another type or has
            // write-back off.
            var agentRow = tblConfig_Agent.FirstOrDefault(a => a.RowState != DataRowState.Deleted && pkey.Equals(a.Pkey));
            if (agentRow == null || agentRow.IsIntegratedSoftphonePasswordNull() || agentRow.IsFKGatewayMediaServerNull())
                return;

            var gateway = LookUpManager.GatewayMediaServers.FirstOrDefault<GatewayMediaServer>(g => g.ID == agentRow.FKGatewayMediaServer);
            if (gateway == null || gateway.ServerType != GatewayMediaServerType.ElderixBorderGateway || !gateway.WriteBack)
                return;

            // The stored agent is loaded and given the gateway and password from the pending row,
            // so the gateway gets the new values before the database update runs.
            var agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent.GetByID(pkey);
            agent.GatewayMediaServerRefId = agentRow.FKGatewayMediaServer;
            agent.IntegratedSoftphonePassword = agentRow.IntegratedSoftphonePassword;
            ElderixBorderGatewayWriteBackHelper.UpsertSipDevice(agent);
        }

        private void PostCloudLinkUser(DSYourSite.tblConfig_EmployeeRow employeeRow)
        {
            const bool isSecureLync = false;

            try
            {
                // Failures, including an empty id, are only logged. The employee is then still
                // saved, without a CloudlinkId.
                var cloudlinkId = CloudlinkConfigurationHelper.PostUser(employeeRow, isSecureLync, CloudlinkConfigurationHelper.UseAgentNickname);

                if (CollectionUtil.IsNullOrEmpty(cloudlinkId))
                    Logger.Log(Level.Error, "Unable to create a CloudLink user using employee email address [{0}] & employee PKey {1}", employeeRow.EmailAddress, employeeRow.Pkey);
                else
                    employeeRow.CloudlinkId = cloudlinkId;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Unable to create a CloudLink user using employee email address [{0}] & employee PKey {1}. Exception [{2}]", employeeRow.EmailAddress, employeeRow.Pkey, ex.Message);
            }
        }

		#region helpers
        internal string BuildDeleteTrackingQuery(int aNumberOfDaysToDelete)
        {
            // The cutoff is the current UTC time minus the given days, written into the SQL as a
            // quoted yyyyMMdd HH:mm:ss literal followed by a newline. For 30 days, it deletes rows
            // whose ModifiedOn is earlier than that instant 30 days ago.
            return string.Format("delete from tblConfig_DeleteTracking where ModifiedOn <'{0:yyyyMMdd HH:mm:ss}'{1}", DateTime.UtcNow.Subtract(TimeSpan.FromDays(aNumberOfDaysToDelete)), Environment.NewLine);
	    }

        

	    private void OnUpgradeStatus(string upgradeStatus)
		{
			OnUpgradeStatus(new UpgradeStatusEventArgs(upgradeStatus));
		}

		private int totalFilesCopied = 0;

		private void OnUpgradeStatus(UpgradeStatusEventArgs e)
		{
			try
			{
				// An estimate left at zero is filled with the summed remaining time of the current
				// task estimates. Errors, including errors in handlers, are only logged, so status
				// reporting never stops an upgrade.
				if (e.EstimatedTimeRemaining == default(TimeSpan))
				{
					var time = TaskEstimate.CalculateTotal(m_taskEstimates.ToArray());
					Logger.Log(Level.Info, e.UpgradeStatus + " Time remaining " + time.ToString());
					e.EstimatedTimeRemaining = time;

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

		private void OnRestoreStarted(RestoreRequest aRequest)
		{
			try
			{
                // A partial restore raises no started event, either locally or remotely.
                if (!aRequest.IsPartial)
				{
					var lEventArgs = new RestoreStartedEventArgs();

					if (RestoreStarted != null)
						RestoreStarted(this, lEventArgs);
                    RemoteEventUtil.FireEvent(jaltaRen.Configuration.EnterpriseServices.Communications.MessagingConsts.RestoreStartedEvent, lEventArgs, true);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "Error OnRestoreStarted {0}", ex);
			}
		}

		private void OnBackupStarted()
		{
			try
			{
				// Local handlers run first, then the remote event. A failure in either is logged
				// and not rethrown, and the other event helpers do the same.
				var lEventArgs = new BackupStartedEventArgs();

				if (BackupStarted != null)
					BackupStarted(this, lEventArgs);
				RemoteEventUtil.FireEvent(jaltaRen.Configuration.EnterpriseServices.Communications.MessagingConsts.BackupStartedEvent, lEventArgs, true);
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
                var lEventArgs = new BackupCompleteEventArgs(aResponse);

                if (BackupComplete != null)
					BackupComplete(this, lEventArgs);
				RemoteEventUtil.FireEvent(jaltaRen.Configuration.EnterpriseServices.Communications.MessagingConsts.BackupCompleteEvent, lEventArgs, true);
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "Error OnBackupComplete {0}", ex);
			}
		}

        private void OnRestoreComplete(RestoreResponse aResponse, RestoreRequest aRequest)
		{
			try
			{
                if(!aRequest.IsPartial)
				{
					var lEventArgs = new RestoreCompleteEventArgs(aResponse);

					if (RestoreComplete != null)
						RestoreComplete(this, lEventArgs);
					RemoteEventUtil.FireEvent(jaltaRen.Configuration.EnterpriseServices.Communications.MessagingConsts.RestoreCompleteEvent, lEventArgs, true);
				}
				// The configuration-changed notification is sent for every restore, partial ones
				// included.
				OnConfigurationDataChanged(GenerateEntityDataChanges("RestoreCompleted", null, true, aRequest));
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "Error OnRestoreComplete {0}", ex);
			}
		}

		/// <summary>
		/// Folder for restore data uploaded by clients. GetArgStringValue creates it when missing
		/// and writes one uniquely named file per restore.
		/// </summary>
		private static readonly string cRestoreTempDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\RestoreTemp";

		private static void OnConfigurationDataChanged(IEnumerable<EntityDataChange> entityChanges)
		{
			
			try
			{
				// Nothing is sent when the setting disables notifications or the list is null or
				// empty. Otherwise each change becomes one queue message. Errors are logged and
				// swallowed, so a notification problem never changes an update's response.
				if (!Properties.Settings.Default.DisableConfigChanged && entityChanges != null && entityChanges.Any())
				{
					var firstEntry = entityChanges.First();
					Logger.Log(Level.Info, "Configuration Data Changed via {0} {1}. Sending notification",
										   firstEntry.Name, firstEntry.LastModifiedBy);

					using (MessageQueue queue = SetupQueue(DeviceChangedQueueName))
					{
						entityChanges.ForEach(queue.Send);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "Error OnConfigurationDataChanged {0}", ex);
			}
		}

		private static IEnumerable<EntityDataChange> GenerateEntityDataChanges(string description, DataSet changeSet, bool alarmEvaluationRequired, Request request)
        {
            var modifiedBy = GetModifiedByFromContext();
            var entityChanges = new List<EntityDataChange>();
            
            // With a change set, every changed row of every table not in mSkippedTables yields one
            // change for each entity type DbWrapper maps to that table. The id is the key when the
            // key is a single Guid column, otherwise Guid.Empty, so a two-column key gives
            // Guid.Empty. Without a change set, a single Enterprise edit with an empty id stands
            // for the whole request.
            if (changeSet != null)
            {
                var dbWrapper = new DbWrapper();

				changeSet.Tables.Cast<DataTable>()
					.Where(table => !mSkippedTables.Contains(table.TableName))
					.ForEach(table =>
							{
								var entityTypes = dbWrapper.GetTypesForTable(table.TableName);
								table.Rows.Cast<DataRow>()
									.Where(row => row.RowState != DataRowState.Unchanged)
									.ForEach(row =>
												{
													var pkey = DataSetUtil.GetPrimaryKey(row, row.RowState.ToRowVersion());
													var id = (pkey.Length == 1 && pkey[0] is Guid) ? (Guid)pkey[0] : Guid.Empty;
													entityTypes.ForEach(type => entityChanges.Add(
														CreateEntityDataChange(description, id, ToChangeType(row.RowState), type, modifiedBy, alarmEvaluationRequired, request)));
												});
							});
            }
            else
            {
                var configType = typeof(jaltaRen.Configuration.BusinessObjects.Enterprise);
                var entityChange = CreateEntityDataChange(description, Guid.Empty, EntityDataChangeType.Edit, configType, modifiedBy,  alarmEvaluationRequired, request);
                entityChanges.Add(entityChange);
            }

            // Returns a built list, so callers can enumerate it several times and see the same
            // objects.
            return entityChanges;
        }

        private static EntityDataChange CreateEntityDataChange(string description, Guid id, EntityDataChangeType changeType, Type type, string modifiedBy, bool alarmEvaluationRequired, Request request)
        {
            // Stamped with local time. The process name, process id and computer come from the
            // request, which is Request.Empty for internal updates.
            return new EntityDataChange(id, description, changeType, type.Name, type.FullName, DateTime.Now, modifiedBy, request.RequestProcessName, request.RequestProcessId, request.RequestComputerName, alarmEvaluationRequired);
        }

		private static EntityDataChangeType ToChangeType(DataRowState rowState)
		{
			// Detached and Deleted both map to Delete. Unchanged throws, and
			// GenerateEntityDataChanges avoids that by filtering out unchanged rows first.
			switch (rowState)
			{
				case DataRowState.Detached:
				case DataRowState.Deleted:
					return EntityDataChangeType.Delete;
				case DataRowState.Added:
					return EntityDataChangeType.Add;
				case DataRowState.Modified:
					return EntityDataChangeType.Edit;
			}
			throw new ArgumentOutOfRangeException("rowState");
		}

	    private static string GetModifiedByFromContext()
        {
            var modifiedBy = @"Modified by Unknown";
            try
            {
                // Outside a service call, or when there is no remote endpoint information, the
                // text stays Modified by Unknown. Otherwise it names the caller's IP address and
                // port. Any exception keeps the default.
                var ctx = OperationContext.Current;
                if (ctx != null)
                {
                    var properties = ctx.IncomingMessageProperties;
                    if (properties != null)
                    {
                        var remoteEndpointProperty =
                            properties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
                        if (remoteEndpointProperty != null)
                        {
                            modifiedBy = String.Format("Modified by IP:{0} Port:{1}",
                                                       remoteEndpointProperty.Address,
                                                       remoteEndpointProperty.Port);
                        }
                    }
                }
            }
            catch
            {
                //Just in case, not to jeopardize the whole thing.
            }
            return modifiedBy;
        }

		private void OnServerAddressChanged(string address)
		{
			try
			{
				// Raises the local event, then the remote one.
				var lEventArgs = new ServerAddressChangedEventArgs(address);

				if (ServerAddressChanged != null)
					ServerAddressChanged(this, lEventArgs);
				RemoteEventUtil.FireEvent(jaltaRen.Configuration.EnterpriseServices.Communications.MessagingConsts.ServerAddressChangedEvent, lEventArgs, true);
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "Error OnServerAddressChanged {0}", ex);
			}
		}

		private static MessageQueue SetupQueue(string queueName)
		{
			if (string.IsNullOrEmpty(queueName))
			{
				throw new ArgumentException("queue name not set");
			}

			MessageQueue queue;
			// Creates the queue when it is missing. The formatter serializes EntityDataChange
			// objects as XML, ArrivedTime is read with each message, and the everyone group gets
			// full control. A failure while setting these is logged and the queue is still
			// returned. Callers own the queue and dispose it.
			if (!MessageQueue.Exists(queueName))
			{
				Logger.Log(Level.Debug, "{0}: Message queue does not exist. Creating ", queueName);
				queue = MessageQueue.Create(queueName);
			}
			else
			{
				queue = new MessageQueue(queueName);
			}

			try
			{
				queue.Formatter = new XmlMessageFormatter(new[]
                { typeof(EntityDataChange) });

				queue.MessageReadPropertyFilter.ArrivedTime = true;
				queue.SetPermissions(NTAccountManager.GetEveryoneAccountName(), MessageQueueAccessRights.FullControl);
			}
			catch (MessageQueueException ex)
			{
				Logger.Log(Level.Error, "{0}: MessageQueueException on SetupQueue setting security permissions. ErrorCode:{1} MessageQueueErrorCode:{2} {3}",
					queueName,ex.ErrorCode, ex.MessageQueueErrorCode, ex);
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Warn, "{0}: Error setting security permissions on queue. Queue does exist however:{1}",queueName, ex);
			}

			return queue;
		}

		private static void SetStandardExclusions(GetDataRequest request)
		{

			// These seventeen reporting tables are always excluded from the agent, queue, employee
			// and extension fills. The list on the request itself is created or appended to.
			string[] myCriteria = {"tblState","tblAgentShift","tblVoiceData","tblEmailData","tblChatData",
                            "tblFaxData","tblMultimediaState", "tblEmployeeAdherence","tblShiftAdherence","tblShiftOutOfAdherenceEvent",
                            "tblEmbeddedAdherence","tblEmbeddedOutOfAdherenceEvent","tblQueueGroupNow",
                            "tblQueueNow","tblQueueByPeriod","tblQueueTotal", "tblAgentGroupShift"};

			if (null == request.ExcludedTables)
				request.ExcludedTables = new List<string>(myCriteria);
			else
				request.ExcludedTables.AddRange(myCriteria);
		}

		private void datamigration_DataMigrationStatus(object sender, UpgradeStatusEventArgs e)
		{
			// Forwards only the status text, so OnUpgradeStatus attaches this service's combined
			// time estimate.
			OnUpgradeStatus(new UpgradeStatusEventArgs(e.UpgradeStatus)); 
		}

		private static bool validateDataDir(string datadirpath)
		{
			// Rejects a missing directory, a directory with no files and no subdirectories, and
			// the data directory itself. The path plus a backslash is compared as an exact string
			// with DataDir, so D:\Data is rejected when DataDir is D:\Data\.
			if (!Directory.Exists(datadirpath))
				return false;

			var dirinfo = new DirectoryInfo(datadirpath);
			if (dirinfo.GetFiles().Length == 0 && dirinfo.GetDirectories().Length == 0)
				return false;
			if (datadirpath + '\\' == jaltaRen.BAL.Settings.Common.DataDir)
				return false;

			return true;
		}

		private static bool checkConnectionString(string connString)
		{
			// A connection string counts as valid when a connection can be opened with it; any
			// exception gives false.
			bool isvalid = true;
			try
			{
				using (var sqlconn = new SqlConnection(connString))
				{
					sqlconn.Open();
				}
			}
			catch (Exception)
			{
				isvalid = false;
			}
			return isvalid;
		}

		private void copyDirectory(string SourceDirectory, string TargetDirectory, TaskEstimate taskEstimate)
		{
			// Copies the files of one level at a time, overwriting existing ones after resetting
			// their attributes so read-only targets can be replaced. It then recurses into each
			// subdirectory under the same name. A missing source is ignored. After each
			// directory's files, the running total goes to the estimate, and status events mark
			// the start and end of each directory.
			var source = new DirectoryInfo(SourceDirectory);
			var destination = new DirectoryInfo(TargetDirectory);

			if (!source.Exists)
				return;

			if (!destination.Exists)
				destination.Create();

			OnUpgradeStatus("Copying " + SourceDirectory);

			// Copy all files.
			FileInfo[] files = source.GetFiles();
			foreach (var file in files)
			{
				string destinationFilename = destination.FullName + "\\" + file.Name;
				if (File.Exists(destinationFilename))
				{
					File.SetAttributes(destinationFilename, FileAttributes.Normal);
				}
				File.Copy(file.FullName, destinationFilename, true);
				totalFilesCopied++;
			}
			if (taskEstimate != null)
			{
				taskEstimate.TaskItemsProcessed = totalFilesCopied;
			}
			OnUpgradeStatus("Copied " + SourceDirectory);

            // Process subdirectories.
			DirectoryInfo[] dirs = source.GetDirectories();
			foreach (var dir in dirs)
			{
				// Call CopyDirectory() recursively.
				copyDirectory(dir.FullName, destination.FullName + "\\" + dir.Name, taskEstimate);
			}
		}

		private static System.Data.SqlClient.SqlConnectionStringBuilder GetConnectionStringBuilder()
		{
			return new SqlConnectionStringBuilder(ConnectionUtilty.GetConnectionString());
		}



		private static void updateRegistryValue(string enterpriseIPAddress, string sqlServerName, string userName, string password, bool integratedSecurity, bool Default)
		{
			try
			{
                
                // The address and machine names are always written. The connection string is
                // rebuilt only when Default is false: the server name goes through
                // checkAndSetSynonymousSQlNewAddress, and credentials are set only for SQL
                // authentication. Any failure is logged and rethrown so the caller can roll back.
                jaltaRen.BAL.Settings.Common.EnterpriseIPAddress = enterpriseIPAddress;
                jaltaRen.BAL.Settings.Common.ComputerName = Environment.MachineName;
                jaltaRen.BAL.Settings.Common.MediaServersEnterpriseComputerName = Environment.MachineName;
                jaltaRen.BAL.Settings.Common.MediaServersEnterpriseIpAddress = enterpriseIPAddress;

				if (Default == false)
				{
					var builder = GetConnectionStringBuilder();
					builder.DataSource = checkAndSetSynonymousSQlNewAddress(sqlServerName);
					builder.IntegratedSecurity = integratedSecurity;
					if (builder.IntegratedSecurity == false)
					{
						builder.UserID = userName;
						builder.Password = password;
					}
					ConnectionUtilty.SetConnectionString(builder.ConnectionString, true);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "updateRegistryValue Failed {0}", ex);
				throw;
			}
		}

		private static string checkAndSetSynonymousSQlNewAddress(string sqlName)
		{
			string sqlNewAddressName = sqlName;
			// A server name that starts with this machine's name, compared case-insensitively,
			// becomes the local form: SRV01 gives a period, and SRV01\SQLEXPRESS gives
			// .\SQLEXPRESS. Only the part after the first backslash is kept. Other names pass
			// through unchanged.
			if (sqlNewAddressName.ToLower().StartsWith(Environment.MachineName.ToLower()))
			{
				var seperator = new char[1];
				seperator[0] = '\\';
				string[] array = sqlName.Split(seperator);
				if (array.Length == 1)
					sqlNewAddressName = ".";
				else
					sqlNewAddressName = @".\" + array[1];
			}
			return sqlNewAddressName;
		}

		private static bool validateNewEnterpriseAddress(string newAddress)
		{
			bool isValid = false;
			try
			{
				// Accepts the loopback address, the machine name, localhost, or any address DNS
				// returns for the machine. The comparison is on exact text, and any DNS error
				// gives false.
				if (newAddress == "127.0.0.1")
				{
					isValid = true;
				}
				else if (newAddress == Environment.MachineName)
				{
					isValid = true;
				}
				else if (newAddress == "localhost")
				{
					isValid = true;
				}
				else
				{
					int numberofAddresses = Dns.GetHostAddresses(Environment.MachineName).Length;

					for (var i = 0; i < numberofAddresses; i++)
					{
						if (newAddress == Dns.GetHostAddresses(Environment.MachineName).GetValue(i).ToString())
						{
							isValid = true;
							break;
						}
					}
				}
			}
			catch (Exception)
			{
				isValid = false;
			}
			return isValid;
		}

		private static void checkAndSetDefault(UpdateServerAddressRequest updateAddressRequest)
		{
			try
			{
                jaltaRen.BAL.Settings.Common.MediaServersEnterpriseComputerName = Environment.MachineName;
				// Only an empty requested address is filled: with the first host address that is
				// neither IPv6 nor ::1, otherwise with the machine name. Errors are logged, not
				// thrown. The media servers' enterprise computer name is set first in every case.
				if (string.IsNullOrEmpty(updateAddressRequest.NewEnterpriseAddress))
				{
					var addresslist = Dns.GetHostAddresses(Environment.MachineName);
					if (addresslist.Length != 0)
					{
						foreach (IPAddress address in addresslist)
						{
                            string addressString = address.ToString();
							if (!string.IsNullOrEmpty(addressString) && addressString != "::1" && address.AddressFamily != AddressFamily.InterNetworkV6)
							{
								updateAddressRequest.NewEnterpriseAddress = addressString;
								break;
							}
						}
					
					}
                    //IPv6 only network? we still have to provide at least the machine name
					if (string.IsNullOrEmpty(updateAddressRequest.NewEnterpriseAddress))
					    updateAddressRequest.NewEnterpriseAddress = Environment.MachineName;

				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "checkAndSetDefault Failed {0}", ex);
			}
		}

		private static void updateTables(UpdateServerAddressRequest updateAddressRequest)
		{
			try
			{
				// The enterprise row's current address is read before anything changes, and node
				// and computer rows that still hold it are then pointed at the new address. Each
				// table helper logs and swallows its own errors. Only changed rows are saved. When
				// no row changed, GetChanges returns null and the save throws
				// ArgumentNullException, which is rethrown to UpdateServerAddress like any other
				// error here.
				DSEnterprise lDSEnterprise = getDSEnterprise();
				string currentEnterpriseIPAddress = ((DSEnterprise.tblEnterpriseConfig_EnterpriseRow)lDSEnterprise.tblEnterpriseConfig_Enterprise.Rows[0]).ServerIPAddress;
				updatetblEnterpriseConfig_Enterprise(lDSEnterprise, updateAddressRequest);
				updatetblEnterpriseConfig_Node(lDSEnterprise, updateAddressRequest, currentEnterpriseIPAddress);
				updatetblEnterprise_Computer(lDSEnterprise, updateAddressRequest, currentEnterpriseIPAddress);
				var deilchangeset = lDSEnterprise.GetChanges() as DSEnterprise;
				UpdateEnterpriseData(deilchangeset);
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "Update Tables Failed {0}", ex);
                throw;  //Rethrow it so that UpdateServerAddress capture it to roll back.
			}
            

		}

		private static void updatetblEnterpriseConfig_Enterprise(DSEnterprise dsEnterprise, UpdateServerAddressRequest updateAddressRequest)
		{
			try
			{
                ((DSEnterprise.tblEnterpriseConfig_EnterpriseRow)dsEnterprise.tblEnterpriseConfig_Enterprise.Rows[0]).ServerIPAddress = updateAddressRequest.NewEnterpriseAddress;
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Warn, "Update Tables tblEnterpriseConfig_Enterprise Failed {0}", ex);
			}
		}

		private static void updatetblEnterpriseConfig_Node(DSEnterprise dsEnterprise, UpdateServerAddressRequest updateAddressRequest, string currentEnterpriseIPAddress)
		{
			try
			{
				int numberofRows = dsEnterprise.tblEnterpriseConfig_Node.Rows.Count;
				for (int i = 0; i < numberofRows; i++)
				{
					DSEnterprise.tblEnterpriseConfig_NodeRow dr = (DSEnterprise.tblEnterpriseConfig_NodeRow)dsEnterprise.tblEnterpriseConfig_Node.Rows[i];
					if (dr.IPAddress == currentEnterpriseIPAddress)
					{
						dr.IPAddress = updateAddressRequest.NewEnterpriseAddress;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "Update Tables tblEnterpriseConfig_Node Failed {0}", ex);
			}
		}

		private static void updatetblEnterprise_Computer(DSEnterprise dsEnterprise, UpdateServerAddressRequest updateAddressRequest, string currentEnterpriseIPAddress)
		{
			try
			{
				int numberofRows = dsEnterprise.tblEnterprise_Computer.Rows.Count;
				for (int i = 0; i < numberofRows; i++)
				{
					DSEnterprise.tblEnterprise_ComputerRow dr = (DSEnterprise.tblEnterprise_ComputerRow)dsEnterprise.tblEnterprise_Computer.Rows[i];
					// Matching computers also take the current machine name.
					if (dr.ComputerIP == currentEnterpriseIPAddress)
					{
						dr.ComputerIP = updateAddressRequest.NewEnterpriseAddress;
						dr.ComputerName = Environment.MachineName;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "Update Tables  tblEnterprise_Computer Failed {0}", ex);
			}
		}

		private static List<string> getMediaServersatTelDirifdifferentfromYourSite(DataTable dtTeldir, IEnumerable<string> avialableMediaServer)
		{
			var avialableMediaServeratYourSite = new List<string>();
			var mediaServersatTelDirForm = new List<string>();
			avialableMediaServeratYourSite.AddRange(avialableMediaServer);
			// Where is evaluated lazily, so each name added is seen by later rows. With directory
			// names A, empty, B, B and only A available, the result is the single name B.
			foreach (var dr in dtTeldir.Rows.Cast<DataRow>().Where(dr => dr["MediaServer"].ToString() != "" && !avialableMediaServeratYourSite.Contains(dr["MediaServer"].ToString()) && !mediaServersatTelDirForm.Contains(dr["MediaServer"].ToString())))
			{
				mediaServersatTelDirForm.Add(dr["MediaServer"].ToString());
			}
			return mediaServersatTelDirForm;
		}

		private static void compareTelDirMediaServerwithAvailableMediaServers(DataTable dtTeldir, IEnumerable<string> aAvailableMediaServer)
		{
            var availableMediaServeratYourSite = aAvailableMediaServer.ToList();
            // Logs one warning if any non-empty media server name in the directory is not
            // available. Nothing else changes.
            if (dtTeldir.AsEnumerable().Any(aRow => { var mediaServerName = aRow["MediaServer"].ToString(); return mediaServerName != "" && !availableMediaServeratYourSite.Contains(mediaServerName); }))
                Logger.Log(Level.Warn,"Telephone directory contains some different media servers’ names than the media server names available in Your Site.");
        }

	    private static string GetBackupFileName()
		{
            // Uses the local date, so backups made on the same day share a base name, and
            // MccBackup and Backup add .1, .2 and so on.
            return c_BACKUPFILENAMEPREFIX + DateTime.Now.ToString("yyyyMMdd");
		}

		private static void CleanDir(string path)
		{
			if (Directory.Exists(path))
				Directory.Delete(path, true);
		}

		private static void extractZipToDirectory(string zipFileName, string targetDir)
		{
			// Each entry's full path must lie under the normalized target folder, which ends in a
			// backslash. An entry such as ..\x.txt resolves outside it and throws
			// InvalidDataException, which stops extraction and leaves earlier files in place.
			// Directory entries are created, entries that are neither files nor directories are
			// skipped, and files are written after their parent folders are created.
			string baseDir = Path.GetFullPath(targetDir).TrimEnd('\\') + "\\";
			Directory.CreateDirectory(baseDir);
			using (var zip = new ZipFile(zipFileName))
			{
				foreach (ZipEntry entry in zip)
				{
					string destination = Path.GetFullPath(Path.Combine(baseDir, entry.Name));
					if (!destination.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
						throw new InvalidDataException("Zip entry lies outside the target directory: " + entry.Name);
					if (entry.IsDirectory)
					{
						Directory.CreateDirectory(destination);
						continue;
					}
					if (!entry.IsFile)
						continue;
					Directory.CreateDirectory(Path.GetDirectoryName(destination));
					using (var input = zip.GetInputStream(entry))
					using (var output = File.Create(destination))
					{
						input.CopyTo(output);
					}
				}
			}
		}

		private static void createRestoreTempDir(string path)
		{
			// Deleting the old folder is best effort. If it fails, the folder and its contents
			// remain and are reused.
			if (Directory.Exists(path) == true)
			{
				try
				{
					Directory.Delete(path, true);
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Debug,"Could not delete resotre temp dir {0}: {1}",path,ex);
				}
			}
			if (Directory.Exists(path) == false)
				Directory.CreateDirectory(path);
		}

		private static void writeDataToFile(string path, string fileName, byte[] data)
		{
			FileStream fs = null;

			// Joins path, .\ and the name, giving for example QCTemp.\QuickConfigData.zip. Windows
			// path normalization drops the trailing period of the QCTemp. segment, so this is the
			// same file the callers open as QCTemp\QuickConfigData.zip. An existing file is
			// replaced, and any failure is logged and rethrown.
			string pathFileName = path + ".\\" + fileName;
			try
			{
				if (File.Exists(pathFileName))
				{
					File.Delete(pathFileName);
				}
				fs = File.Create(pathFileName);
				fs.Write(data, 0, data.Length);

				fs.Flush();
			}
			catch (Exception)
			{
				Logger.Log(Level.Info, "Failed to Write Data to File");
				throw;
			}
			finally
			{
				if (fs != null)
				{
					fs.Close();
					fs.Dispose();
				}
			}
		}


		private static void UpdateEnterpriseData(DataSet datachangedSet)
		{
			if (datachangedSet == null)
				throw new ArgumentNullException("datachangedSet");

			Logger.Log(Level.Info, "UpdateEnterpriseData Request Received from UpdateTables Refactored private method");
			try
			{
				
				// Writes without the serializable transaction options that the public update
				// methods pass. Errors are logged and rethrown. The notification is sent either
				// way, with Request.Empty as its source, and the cache dirty flag is not set.
				new DataSetExecution(datachangedSet, Mode.Update).Execute();
			}
			catch (Exception lException)
			{
				Logger.Log(Level.Error, "Request Failed {0}", lException);
				throw;
			}
			finally
			{
				OnConfigurationDataChanged(GenerateEntityDataChanges("UpdateEnterpriseData via UpdateTables", null, true, Request.Empty));
			}

			
		}

		private static DSEnterprise getDSEnterprise()
		{

			// Constraints are off while filling and are switched back on afterwards. At that point
			// a ConstraintException is thrown if the filled rows break them.
			var lDataSet = new DSEnterprise
			{
				   EnforceConstraints = false
			};
			new DataSetExecution(lDataSet, Mode.Fill).Execute();
			lDataSet.EnforceConstraints = true;
			return lDataSet;
		}

	    private BackupFileCollection GetServerBackupFiles(string searchPattern)
		{
			BackupFileCollection lResult = null;

			var backupDirInfo = new DirectoryInfo(BackupFilesDirectory);

			// An empty pattern lists every file in the backup folder; otherwise GetFiles filters
			// by the pattern.
			FileInfo[] lFiles = string.IsNullOrEmpty(searchPattern) ? backupDirInfo.GetFiles() : backupDirInfo.GetFiles(searchPattern);
			if (CollectionUtil.IsNullOrEmpty(lFiles) == false)
			{
				Logger.Log(Level.Info, "There are " + lFiles.Length.ToString() + " Backup Files");
				lResult = new BackupFileCollection();
				foreach (FileInfo lInfo in lFiles)
				{
					var lBackupFile = new BackupFile();
					lBackupFile.CreationTime = lInfo.CreationTime;
					lBackupFile.DirectoryName = lInfo.DirectoryName;
					lBackupFile.FullName = lInfo.FullName;
					lBackupFile.LastWriteTime = lInfo.LastWriteTime;
					lBackupFile.Length = lInfo.Length;
					lBackupFile.Name = lInfo.Name;

                    lResult.Add(lBackupFile);
                }
            }

			return lResult;
        }

        private string getEnterpriseName()
        {
			string EnterpriseName = "";
            try
            {
                // Any license error is logged and gives an empty string.
                var response = LicenseSvc.GetLicenseInformation(new GetLicenseInformationRequest());
                response.CheckErrorsAndThrow();
                EnterpriseName = response.License.CompanyName;
            }
			catch (Exception ex)
			{
                Logger.Log(Level.Error, "Error getEnterpriseName() {0}", ex);
			}
			return EnterpriseName;
        }

        private static DSWallboard AcceptChangesOnWBConfig(DSWallboard wbData)
        {
            List<string> updateTables = new List<string>();
            updateTables.Add(wbData.tblWallBoarder_WallSignResponse.TableName);
            updateTables.Add(wbData.tblWallBoarder_WallSign_FirmWare.TableName);
            updateTables.Add(wbData.tblWallBoarder_Service.TableName);
            updateTables.Add(wbData.tblWallBoarder_Sign.TableName);
            var acceptChangeCount = 0;

            // Every table except the four listed has its pending changes accepted, so an update of
            // the returned set writes only those four. In a data set of ten tables, for example,
            // six are accepted and counted.
            var tables = (from DataTable table in wbData.Tables
                          where !updateTables.Contains(table.TableName)
                          select table);

            foreach (var table in tables)
            {
                acceptChangeCount++;
                wbData.Tables[table.TableName].AcceptChanges();
            }
            Logger.Log(Level.Debug, "AcceptChangesOnWBConfig - Accepting changes on {0} wb tables", acceptChangeCount);
            return wbData;
        }

		public static int LaunchBackupRestorer(string aCommandLineArgs)
		{
		    // A path set in the settings replaces the default executable under the install folder.
		    // The process runs hidden through the shell, and this call blocks until it exits. The
		    // exit code is returned, and callers treat anything other than 0 as failure.
		    var overrideBackupRestorerLocation = Properties.Settings.Default.OverrideBackupRestorerLocation;
            var backupRestorerLocation = String.IsNullOrEmpty(overrideBackupRestorerLocation) ? Path.Combine(jaltaRen.BAL.Settings.Server.InstallDir, @"Services\ConfigService\BackupRestorer.exe") : overrideBackupRestorerLocation;

            using (var backupRestorerProcess = new Process
            {
                StartInfo =
                {
                    FileName = backupRestorerLocation,
                    Arguments = aCommandLineArgs,
                    UseShellExecute = true,
                    CreateNoWindow = false,
                    WindowStyle = ProcessWindowStyle.Hidden
                }
            })
            {
                Logger.Log(Level.Debug, "Launching BackupRestorer from path {0} with arguments {1}", backupRestorerLocation, aCommandLineArgs);
                backupRestorerProcess.Start();
                backupRestorerProcess.WaitForExit();
                return backupRestorerProcess.ExitCode;
            }
		}

	    private static string CreateArgsFrom(string aMode, Request aRequest)
		{
			var lBuilder = new StringBuilder();
			// Builds switches of the form /name:value. Mode and silent come first, then each
			// non-null public property of the request as /Name:"value", with any quotes removed
			// from the value. A backup request named nightly yields /mode:backup /silent:True
			// followed by /FileName:"nightly" and the other properties, in reflection order.
			lBuilder.AppendFormat("/{0}:{1} ", "mode", aMode);
			lBuilder.AppendFormat("/{0}:{1} ", "silent", true);

			aRequest.GetType().GetProperties().ForEach(aInfo =>
														{
															object lObject = aInfo.GetValue(aRequest, null);
															if (lObject != null)
															{
																string lValue = GetArgStringValue(aInfo.Name, lObject, aRequest);
																if (lValue != null)
																	lBuilder.AppendFormat("/{0}:\"{1}\" ", aInfo.Name, lValue.Replace("\"", string.Empty));
															}
														});
			return lBuilder.ToString();
		}

		private static string GetArgStringValue(string aPropertyName, object aArgObject, Request aRequest)
		{
			string lValue = aArgObject.ToString();
			if (aPropertyName.Equals("IsLocal", StringComparison.InvariantCultureIgnoreCase))
				lValue = bool.TrueString;
			else if (aPropertyName.Equals("Tables", StringComparison.InvariantCultureIgnoreCase) && aArgObject is IList)
			{
				// A Tables list becomes its items joined by commas, so A, B and C give A,B,C.
				var lList = (IList)aArgObject;
				var lTables = new StringBuilder();
				for (int i = 0; i < lList.Count; i++)
				{
                    lTables.AppendFormat("{0}{1}", lList[i], ((i + 1) < lList.Count) ? "," : string.Empty);
				}
				lValue = lTables.ToString();
			}
			else if (aPropertyName.Equals("DataSetExecutionConfig", StringComparison.InvariantCultureIgnoreCase) && aArgObject is DataSetExecutionConfig)
			{
				// The execution config is written to DataSetExecutionConfig.xml in the backup
				// folder, and that path is passed. If an old file cannot be deleted, the first
				// unused DataSetExecutionConfig.N.xml, counting from 1, is used instead.
				var lConfig = (DataSetExecutionConfig)aArgObject;
				var lUniqueFile = GetBackupFilesDirectory();
                var lUniqueFilePath = Path.Combine(lUniqueFile, "DataSetExecutionConfig.xml");
                if (File.Exists(lUniqueFilePath))
                {
                    try
                    {
                        File.Delete(lUniqueFilePath);
                    }
                    catch
                    {
                        var count = 0;
                        do
                        {
                            count++;
                            lUniqueFilePath = Path.Combine(lUniqueFile, string.Format("DataSetExecutionConfig.{0}.xml", count));
                        }
                        while (File.Exists(lUniqueFilePath));
                    }
                }
                lConfig.WriteXML(lUniqueFilePath);
				lValue = lUniqueFilePath;
			}
			else if (aPropertyName.Equals("FileName", StringComparison.InvariantCultureIgnoreCase) && aRequest as RestoreRequest != null)
			{
				// Restore data uploaded by a client is written to a new GUID-named file in the
				// restore temp folder, keeping .xml or .zip from the client's file name. The
				// request is changed in place: FileName becomes that path and RestoreData is
				// cleared. Any other extension writes nothing and passes an empty path.
				var lRequest = (RestoreRequest)aRequest;
				if (lRequest.RestoreData != null)
				{
					string lFullPathName = string.Empty;
                    if (!Directory.Exists(cRestoreTempDir))
                        Directory.CreateDirectory(cRestoreTempDir);
                    Logger.Log(Level.Info, "Restoring from backup data received from client. {0}", lRequest.FileName);
					var lUniqueFile = Path.Combine(cRestoreTempDir, Guid.NewGuid().ToString());
					if (lRequest.FileName.ToLower().EndsWith(".xml"))
					{
						lFullPathName = lUniqueFile + ".xml";
						File.WriteAllBytes(lFullPathName, lRequest.RestoreData);
					}
					else if (lRequest.FileName.ToLower().EndsWith(".zip"))
					{
                        File.WriteAllBytes(lUniqueFile + ".zip", lRequest.RestoreData);
						lFullPathName = lUniqueFile + ".zip";
					}
					lValue = lRequest.FileName = lFullPathName;
					lRequest.RestoreData = null;
				}
			}
			return lValue;
		}

		private static string GetBackupFilesDirectory()
		{
			// Uses the configured backup folder, or else BackupFiles under the install folder,
			// always ending with a backslash. If that folder cannot be created, BackupFiles under
			// the common application data folder is used. If that also fails, the common
			// application data folder itself is used.
			var backupFilesDir = jaltaRen.BAL.Settings.Common.BackupDir; 
            if (string.IsNullOrEmpty(backupFilesDir))
            {
                backupFilesDir = Path.Combine(jaltaRen.BAL.Settings.Server.InstallDir, c_BACKUPFILESFOLDER);
            }
            
            if (!backupFilesDir.EndsWith("\\"))
                backupFilesDir += "\\";
			if (!Directory.Exists(backupFilesDir))
			{
				try
				{
					Directory.CreateDirectory(backupFilesDir);
				}
				catch (Exception ex)
				{
					var failedBackupDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
					if (!failedBackupDir.EndsWith("\\"))
						failedBackupDir += "\\";
					failedBackupDir += c_BACKUPFILESFOLDER;
					if (!Directory.Exists(failedBackupDir))
					{
						try
						{
							Directory.CreateDirectory(failedBackupDir);
						}
						catch (Exception createException)
						{
                            StringBuilder lTrace = new StringBuilder();
							Logger.Log(Level.Error, "{0} {1}", createException, lTrace);
							Logger.Log(Level.Warn, "Could not create temp direcotry {0}. ERROR : {1}", failedBackupDir, lTrace);
							failedBackupDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
						}
					}

					StringBuilder lStackTrace = new StringBuilder();
					Logger.Log(Level.Error, "{0} {1}", ex, lStackTrace);
					Logger.Log(Level.Warn, "The backup files directory {0} does not exist and cannot be created. Using {1} + instead. ERROR : {2}",
						backupFilesDir, failedBackupDir, lStackTrace);
					backupFilesDir = failedBackupDir;
				}
			}
			return backupFilesDir;
		}

		private static void LogRestoreWarning(RestoreRequest aRequest)
		{
			string requestSource;
			// The source is the request's identity, with its endpoint added when present, or else
			// the account this service runs under. It is logged at warning level together with the
			// request header.
			if (!string.IsNullOrEmpty(aRequest.IdentityName))
			{
				requestSource = aRequest.IdentityName;
                if (!string.IsNullOrEmpty(aRequest.EndPointIdentifier))
                    requestSource += " @ " + aRequest.EndPointIdentifier;
			}
			else
			{
				requestSource = NTAccountManager.GetCurrentUser();
			}
            Logger.Log(Level.Warn, "Received {1} request from {0}", requestSource, aRequest.GetHeader());
        }
        #endregion
	}
}
