/*
 * Runs the enterprise server's background housekeeping: it fetches and enforces the license, keeps
 * the alarm flags, watches the MSMQ filing queues, applies configuration changes pushed by the
 * config service, audits the Elasticsearch cluster, logs out over-licensed agents and sends
 * agent-group presence updates to the collector. The work runs on three paths. A worker thread
 * loops every 15 seconds for license re-reads, YourSite reload retries and MSMQ checks. A second
 * thread audits Elasticsearch. Pulse, called by its owner, runs a chain of checks, each throttled
 * by its own last-run timestamp. The license field is guarded by m_syncRoot and mirrored into
 * Global.License, and alarm flags go through UpdateAlarms. The config service and entity cache are
 * created lazily on first access, and Stop stops the recording manager and both threads before it
 * unhooks and disposes the config service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Linq;
using System.Messaging;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Microsoft.Win32;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.DataExport;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Node;
using jaltaRen.BAL;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using TblConfigAgentGroupMembersRow = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentGroupMembersRow;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Services.EnterpriseServer.PerformanceCounters;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.Services.EnterpriseServer.Properties;
using jaltaRen.Services.EnterpriseServer.RealTime;
using jaltaRen.Server.Registry;
using jaltaRen.RTStream;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.Framework.Common;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

namespace jaltaRen.Services.EnterpriseServer
{
	public class EnterpriseHelper
	{
		/// <summary>
		/// Registry path under HKLM that CheckMassTransitReadyInRegistry opens through the 32-bit
		/// registry view.
		/// </summary>
		public const string			ZENVAFENRegistryKeyBase						= @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";

		// This allows YourSite to load when the Configuration Service gets an HTTP Code 408 Timeout error.
		private const int			NumberOfConfigServiceConnectionAttempts				= 4;
		/// <summary>
		/// With 4 attempts and a 10-second sleep before each one, GetLicenseInfo can block its
		/// caller for up to about 40 seconds when the config service never accepts the login.
		/// </summary>
		private const int			DelayInMillisecondsBetweenConfigServiceAttempts		= 10 * 1000;

		/// <summary>
		/// Upper bound that Stop waits for each background thread to exit after its stop event is
		/// set.
		/// </summary>
		private static readonly TimeSpan WorkerThreadTimeout = TimeSpan.FromSeconds(10);

		/// <summary>
		/// Worker thread running Run; it is non-null only between Start and Stop, and Start checks
		/// it so a second call does not spawn another loop.
		/// </summary>
		private					Thread					            m_worker;
		/// <summary>
		/// Signalled by Stop to end Run's loop; Run uses its 15-second WaitOne both as the sleep
		/// and as the exit test.
		/// </summary>
		private					ManualResetEvent			        mStopEvent;
        /// <summary>
        /// Second background thread running RunElasticsearchAudit, created and torn down alongside
        /// m_worker.
        /// </summary>
        private Thread m_ElasticsearchWorker;
        private ManualResetEvent mElasticsearchStopEvent;
		/// <summary>
		/// Alarm bit flags; UpdateAlarms changes them and pushes the whole flag set out through
		/// AlarmWrapper.
		/// </summary>
		private					AlarmsData				            m_alarms;
		/// <summary>
		/// Created on the first SetCurrentTime call, so TimeData returns null until Pulse has run
		/// once.
		/// </summary>
		private					VoiceMediaServerTimeData			m_timeData;
		/// <summary>
		/// Kept so RegisterForEmployeeLoggedInEvents can deregister the same delegate instance
		/// before registering it again.
		/// </summary>
		private					StatisticsErrorOccurred				m_statsErrorHandler;
		/// <summary>
		/// Each m_dtLast* timestamp below throttles one periodic check: the check returns early
		/// until its interval has passed since this value and then moves the value to now.
		/// </summary>
		private					DateTime				            m_dtLastStateDump;
		private					DateTime				            m_dtLastLicenseRead;
		private					DateTime				            m_dtLastAgentLicenceCheck;
		private					DateTime				            m_dtLastYourSiteLoadCheck;
		private					DateTime				            m_dtLastNodeTimeFilingCheck; 
        private                 DateTime                            m_dtlastEmployeeOverloadCheck;
        private					DateTime							m_dtLastAgentLogoutCheck;
        private                 DateTime                            m_dtLastBlockedEmployeeLoginsCheck;
        /// <summary>
        /// Zero when auditing is disabled; in that case m_dtlastEmployeeOverloadCheck is set to
        /// DateTime.MaxValue so the elapsed time is never positive.
        /// </summary>
        private TimeSpan employeeOverloadedAuditPeriodicity;
        private					DateTime							m_dtLastTimeDriftCheck;
		/// <summary>
		/// DateTime.MinValue means no MSMQ reset has been recorded and CheckMSMQStop does nothing;
		/// CheckMsmq sets it after a successful ResetMSMQ.
		/// </summary>
		private					DateTime							m_dtLastTimeMSMQStopped;
		private					LicenseInformation		            m_licenseInfo;
		/// <summary>
		/// Single shared zero-license instance, created on the first SetZeroLicense call; Load and
		/// IsUsingZeroLicense test for it by reference.
		/// </summary>
		private					LicenseInformation		            m_zeroLicense;
		private					jaltaRen.Configuration.EnterpriseServices.Client.Configuration.EnterpriseConfigService m_configService;
		/// <summary>
		/// Login counts from the previous CheckAgentLicense run, used so that a violation is logged
		/// only when its count changes.
		/// </summary>
		private					AgentLoginLicenseInfo	            m_agentLoginLicenseInfo;
		/// <summary>
		/// Created lazily by CheckMsmq on the "MSMQ Queue" category. One counter is reused for both
		/// queues by switching InstanceName, so reads must not overlap.
		/// </summary>
		private					PerformanceCounter					m_MSMQPerfCounter;
		private					string								m_byPeriodQueue;
		private					string								m_traceQueue;
		private					CallRecordingMgr					m_callRecordingMgr;
		/// <summary>
		/// This lock object serializes access to those variables that may be passed by reference.
		/// </summary>
		private					object								m_syncRoot;
		
		/// <summary>
		/// Table names from the ConfigChangeIgnoredTables app setting. A change event whose changed
		/// rows fall only in these tables is ignored.
		/// </summary>
		private List<string> m_ignoredTablesForConfigChange;

		/// <summary>
		/// Owning server; most checks reach the BAL state machine, statistic manager and device
		/// managers through it.
		/// </summary>
		private					EnterpriseServer					mEnterpriseServer;
		private					IObservableEntityCache				mEntityCache;

	#region Constructor

		/// <summary>
		/// Sets every throttle timestamp to now, so each periodic check first fires one full
		/// interval after construction. Node time filing is the exception and is offset so it fires
		/// sooner.
		/// </summary>
		internal EnterpriseHelper(YourSiteLoader yourSiteLoader, EnterpriseServer enterpriseServer)
		{
			mEnterpriseServer			= enterpriseServer;
			m_syncRoot					= new object();
		
			// Member variables
			m_alarms					= new AlarmsData();
			m_dtLastLicenseRead			= DateTime.Now;
			m_dtLastStateDump			= DateTime.Now;
			m_dtLastAgentLicenceCheck	= DateTime.Now;
			m_dtLastYourSiteLoadCheck	= DateTime.Now;
			// Back-dated by 55 minutes against CheckFileNodeTimes' one-hour interval. Construction
			// at 10:00 stores 09:05, so the first filing happens on the first pulse after 10:05.
			m_dtLastNodeTimeFilingCheck	= DateTime.Now - TimeSpan.FromHours(1) + TimeSpan.FromMinutes(5);
			m_dtLastTimeDriftCheck		= DateTime.Now;
			DtLastTimeMsmqStopped			= DateTime.MinValue;
			m_agentLoginLicenseInfo		= new AgentLoginLicenseInfo();
			// Local private queue paths. GetMSMQMessageCount replaces the leading "." with the
			// machine name to form the counter instance name.
			m_byPeriodQueue				= @".\Private$\pf6110ZENVAFENEnterpriseRealTimeFiling";
			m_traceQueue				= @".\Private$\pf6110ZENVAFENInlineTraceFiling";
			m_callRecordingMgr			= new CallRecordingMgr();
			m_ignoredTablesForConfigChange	= new List<string>();
			if (ConfigurationManager.AppSettings["ConfigChangeIgnoredTables"] != null)
            {
				// Split only on commas with no trimming. Each entry must match a DataTable name
				// exactly, including case and any surrounding spaces.
				m_ignoredTablesForConfigChange.AddRange(ConfigurationManager.AppSettings["ConfigChangeIgnoredTables"].Split(','));
            }

            // Must run in the constructor because Pulse calls CheckEmployeeOverloaded, which
            // relies on the periodicity and timestamp set here.
            LoadOverloadedAuditingSettings();
			YourSiteLoaderInstance		= yourSiteLoader;
        }
	#endregion Constructor

	#region Startup and Shutdown
		/// <summary>
		/// Starts the two background threads and the call recording manager. The thread fields are
		/// null-checked, so repeated calls after a Start without Stop add no threads.
		/// </summary>
		public void Start()
		{
			if (m_worker == null) 
			{
				mStopEvent = new ManualResetEvent(false);
				m_worker						= new Thread(Run);
				// Both threads are background threads, so they do not keep the process alive if
				// Stop is never called.
				m_worker.Priority				= ThreadPriority.BelowNormal;
				m_worker.Name					= "Enterprise License and Alarm Manager";
				m_worker.IsBackground			= true;
				m_worker.Start();
			}

            if (m_ElasticsearchWorker == null)
            {
                mElasticsearchStopEvent = new ManualResetEvent(false);
                m_ElasticsearchWorker = new Thread(RunElasticsearchAudit);
                m_ElasticsearchWorker.Priority = ThreadPriority.BelowNormal;
                m_ElasticsearchWorker.Name = "Elasticsearch Audit (to repair shard corruption)";
                m_ElasticsearchWorker.IsBackground = true;
                m_ElasticsearchWorker.Start();
            }

			m_callRecordingMgr.Start();
		}

		/// <summary>
		/// Shuts down in the order call recording, worker, Elasticsearch worker, then config
		/// service. After this a new Start creates fresh threads and events, and the next
		/// ConfigService access builds a new service.
		/// </summary>
		public void Stop()
		{            
			m_callRecordingMgr.Stop();
            if (m_worker != null)
			{
				mStopEvent.Set();
				// Waits up to 10 seconds. A thread that does not stop is only logged, its
				// event is left open, and the field is cleared.
				if (!m_worker.Join(WorkerThreadTimeout))
				{
					Logger.Log(this, Level.Warning, "Thread '{0}' did not terminate. ThreadState: {1}", m_worker.Name, m_worker.ThreadState);
				}
				else
				{
				// else block:  Note from Microsoft documentation:
                // If you are expecting to be disposing of objects (including objects 
                // registered with ExecuteXxxxOnThread) repeatedly in an application, 
                // you should dispose of the threads explicitly by calling the Close method.
				mStopEvent.Close();
				}
				m_worker = null;
			}

            if (m_ElasticsearchWorker != null)
            {
                mElasticsearchStopEvent.Set();
                // Same 10-second wait as the main worker; here the event is closed in both
                // outcomes before the field is cleared.
                if (!m_ElasticsearchWorker.Join(WorkerThreadTimeout))
                {
                    Logger.Log(this, Level.Warning, "Thread '{0}' did not terminate. ThreadState: {1}", m_ElasticsearchWorker.Name, m_ElasticsearchWorker.ThreadState);
                }
                mElasticsearchStopEvent.Close();
                m_ElasticsearchWorker = null;
            }

			// Unhooks both handlers before Dispose so the disposed service holds no reference back
			// to this helper; the field is cleared so the ConfigService getter can create a new
			// service later.
			if (m_configService != null)
            {
                m_configService.ResilientConfigDataChanged			-= ConfigService_ResilientConfigDataChanged;
                m_configService.MitaiSyncAllDevices					-= OnMitaiSyncAllDevices;
                m_configService.Dispose();
                m_configService = null;
            }
		}
		
		/// <summary>
		/// Downloads the license only when none is held or the zero license is in use, then
		/// registers the statistics error handler. Any exception is logged rather than thrown, and
		/// a run slower than the configured threshold logs a warning.
		/// </summary>
		public void Load()
		{
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			try
			{
				// Load local license copy
				LicenseInformation licenseInfo = LocalLicenseInfo;
				// Reference comparison: before SetZeroLicense has run, m_zeroLicense is null, so a
				// null local license also matches here.
				if (licenseInfo == null || licenseInfo == m_zeroLicense)
				{
					DownloadLicenseInformation();
				}

				RegisterForEmployeeLoggedInEvents();
			}
			catch (Exception exc)
			{
				Logger.Log(Framework.Common.Logging.Level.Exception, new Token(typeof(EnterpriseHelper)), "Loading config: {0} {1}", exc.Message,exc.StackTrace );
			}
			finally
			{
				stopwatch.Stop();

				// Execution cycle warning threshold is read from registry at Server startup.
				if(stopwatch.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
					Logger.Log(Framework.Common.Logging.Level.Warning, "Enterprisehelper:Load() took {0}", stopwatch.Elapsed);
			}
		}

		/// <summary>
		/// Runs the throttled checks in sequence on the caller's thread. An exception in one step
		/// skips the steps after it for this pulse only; they run again on the next pulse.
		/// </summary>
		public void Pulse()
		{
			Stopwatch stopwatch = new Stopwatch();
			try
			{
				stopwatch.Start();

				// Update time
				SetCurrentTime();

				// See if we need to start MSMQ or not
				CheckMSMQStop();

				// Check Time drift
				CheckTimeDrift();

				// Check state dump
				CheckStateDump();

                // Check for license excess
                CheckAgentLicense();

				// Check FileNodeTimes
				CheckFileNodeTimes(); //MSMQ-FilingNodeTimeChange

                // Check for overloaded employees 
                CheckEmployeeOverloaded();

                // Logout if overlicensed agents exist
                CheckAgentsToLogout();

                // Audit blocked logins
                AuditBlockedEmployeeLogins();

                // Update call recordings
                m_callRecordingMgr.Pulse();
			}
			catch (Exception exc)
			{
				Logger.Log(Framework.Common.Logging.Level.Exception, new Token(typeof(EnterpriseHelper)), "{0} {1}", exc.Message, exc.StackTrace);
			}
			finally
			{
				stopwatch.Stop();

				// Execution cycle warning threshold is read from registry at Server startup.
				if (stopwatch.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
					Logger.Log(Framework.Common.Logging.Level.Warning, "EnterpriseHelper:Pulse() took {0}", stopwatch.Elapsed);
			}
		}

		/// <summary>
		/// After a successful MSMQ reset, re-enables MSMQ once more than an hour has passed. The
		/// timestamp is not cleared here, so StartOrEnableMsmq is called on each later pulse until
		/// DtLastTimeMsmqStopped changes.
		/// </summary>
		private void CheckMSMQStop()
        {
           //If we are not monitoring dont start the protection system

            if(DtLastTimeMsmqStopped== DateTime.MinValue)
                return;

			if(DateTime.Now - DtLastTimeMsmqStopped > Utility.OneHour)
			{ 
                    mEnterpriseServer.StartOrEnableMsmq();
            }
        }

		/// <summary>
		/// Every 15 seconds, collects the current node times and publishes the spread between them
		/// as the time-drift counter.
		/// </summary>
		private void CheckTimeDrift()
		{
			// Check for a change in time
			if (DateTime.Now - m_dtLastTimeDriftCheck > Utility.FifteenSeconds)
			{
				m_dtLastTimeDriftCheck = DateTime.Now;
				var nodeTimes = GetNodeTimes();
				UpdateTimeDriftPerformanceCounter(nodeTimes);
			}
		}

		/// <summary>
        /// Update performance counter value for time drift.
        /// We need this method to be static to be usable in RealtimeServer_NodeTimeMessage
        /// </summary>
        /// <param name="nodeTimes">List of all node times to filter</param>
        public static void UpdateTimeDriftPerformanceCounter(List<NodeTimeInfo> nodeTimes)
        {
			// Drift is the whole-second gap between the newest and oldest node clock. Nodes at
			// 10:00:00, 10:00:07 and 09:59:58 give 9. With zero or one node the counter is set to
			// 0.
			DateTime timeLatest = DateTime.MinValue;
			DateTime timeOldest = DateTime.MaxValue;
			long timeDrift = 0;
			if (nodeTimes.Count > 1)
			{
				foreach (NodeTimeInfo nodeTimeInfo in nodeTimes)
				{
					if (nodeTimeInfo.NodeTime > timeLatest)
					{
						timeLatest = nodeTimeInfo.NodeTime;
					}

					if (nodeTimeInfo.NodeTime < timeOldest)
					{
						timeOldest = nodeTimeInfo.NodeTime;
					}
				}

				timeDrift = Convert.ToInt64((timeLatest - timeOldest).TotalSeconds);
			}

			EnterpriseCounters.SetPBXTimeDrift(timeDrift);
		}

		/// <summary>
		/// Outcomes: if no license came back (any failure), the current local license is kept, or a
		/// guessed license is loaded when none exists. An unlicensed or expired-demo license is
		/// replaced by the zero license. Otherwise the downloaded license becomes LocalLicenseInfo.
		/// </summary>
		public void DownloadLicenseInformation()
		{
			LicenseInformation licenseInfo = null;
			try
			{
				licenseInfo = GetLicenseInfo(licenseInfo);
			}
			catch (System.Net.WebException exc)
			{
				Logger.Log(Framework.Common.Logging.Level.Exception, new Token(typeof(EnterpriseHelper)), "{0} {1}", exc.Message, exc.StackTrace);
			}
			catch (Exception exc)
			{
				Logger.Log(Framework.Common.Logging.Level.Exception, new Token(typeof(EnterpriseHelper)), "{0} {1}", exc.Message, exc.StackTrace);
			}
			
			if (licenseInfo == null)
			{
				if (LocalLicenseInfo == null)
				{
					SetGuessedLicense();
				}
			}
			else
			{
				if (licenseInfo.IsLicensed == false || licenseInfo.IsDemoExpired == true)
				{
					Logger.Log(Framework.Common.Logging.Level.Exception, new Token(typeof(EnterpriseHelper)), "Downloading license info - Either we are not licensed or the demo has expired.");
					SetZeroLicense();
				}
				else
				{
					LocalLicenseInfo = licenseInfo;
				}
			}
		}

		/// <summary>
		/// Retries the config service login, then asks the licensing service for the license
		/// including allocation data. The argument is returned unchanged when the login never
		/// succeeds, the service is null, the response is null, or the response reports errors.
		/// </summary>
		private LicenseInformation GetLicenseInfo(LicenseInformation licenseInfo)
		{
			for (int attempt = 0; attempt < NumberOfConfigServiceConnectionAttempts; attempt++)
			{
				if (Authentication.Instance.IsLoggedIn)
				{
					// We are logged into config service. No need to continue retries.
					break;
				}

				// The sleep comes before each login attempt, including the first, so a caller that
				// is logged out waits at least 10 seconds.
				Thread.Sleep(DelayInMillisecondsBetweenConfigServiceAttempts);

				AuthenticateAgainstConfigService();
            }

			if (Authentication.Instance.IsLoggedIn)
			{
				var licenseService = ServiceFactory.Management.CreateLicensingService();
				if (licenseService != null)
				{
					var licenseRequest = new GetLicenseInformationRequest
					{
						IncludeAllocationInformation = true //UI related & license manager.
					};
					GetLicenseInformationResponse licenseResponse = licenseService.GetLicenseInformation(licenseRequest);

					if (licenseResponse != null)
					{
						if (!licenseResponse.HasErrors)
						{
							licenseInfo = licenseResponse.License;
						}
						else
						{
							Logger.Log(Framework.Common.Logging.Level.Exception, new Token(typeof(EnterpriseHelper)), "{0} {1}", licenseResponse.Error.Message, licenseResponse.Error.Stack);
						}
					}
				}
			}
			return licenseInfo;
		}

		/// <summary>
		/// Resets the logged-in statistics of every employee and tells each MCC agent group that
		/// the day changed; nothing happens while the statistic manager is unavailable.
		/// </summary>
		public void ProcessAtMidnight()
		{
			StatisticMgr sm = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors;
			if (sm == null)
				return;

			// Tell each employee to process midnight (to handle partial logins correctly).
			foreach (Employee employee in sm.Employees.Values)
			{
				if (employee != null)
					employee.ResetLoggedInStats();
			}

			// Refresh all agent group lists (to ensure real time counters are reset)
			List<AgentGrp> agentGroups	= sm.GetMCCAgentGrps();
			foreach(AgentGrp ag in agentGroups)
			{
				ag.ACDDateChanged(); // This is a misnomer -  ACDDateChanged should be used to signify midnight loads
			}
		}

		#endregion Startup and Shutdown

	#region Access
		public VoiceMediaServerTimeData TimeData
		{
			get { return m_timeData; }
		}

		public AlarmsData Alarms
		{
			get { return m_alarms;}
		}

		/// <summary>
		/// Read and write go through m_syncRoot, which is also held by OnMitaiSyncAllDevices. The
		/// copy into Global.License is made outside the lock.
		/// </summary>
		public LicenseInformation LocalLicenseInfo
		{
			get
			{
				lock (m_syncRoot)
				{
					return m_licenseInfo;
				}
			}
			set
			{
				lock (m_syncRoot)
				{
					m_licenseInfo = value;
				}
				Global.License = value;
			}
		}

		/// <summary>
		/// Created on first access through InitConfigService; the returned instance may be null if
		/// the factory returns null.
		/// </summary>
		public jaltaRen.Configuration.EnterpriseServices.Client.Configuration.EnterpriseConfigService ConfigService
		{
			get
			{
				if (m_configService == null)
				{
					InitConfigService();
				}
				return m_configService;
			}
		}

		/// <summary>
		/// True when the current license is the shared zero-license object. It is also true when no
		/// license is held and SetZeroLicense has never run, since both sides are then null.
		/// </summary>
		public bool IsUsingZeroLicense
		{
			get { return (LocalLicenseInfo == m_zeroLicense); }
		}

		internal CallRecordingMgr CallRecordingMgr
		{
			get
			{
				return m_callRecordingMgr;
			}
		}

		public YourSiteLoader YourSiteLoaderInstance { get; protected set; }

        public DateTime DtLastTimeMsmqStopped
        {
            get { return m_dtLastTimeMSMQStopped; }
            set { m_dtLastTimeMSMQStopped = value; }
        }

		public void UpdateAlarms(AlarmTypes aAlarm, bool aIsAlerting)
		{
			UpdateAlarms((uint) aAlarm, aIsAlerting);
		}
		
        /// <summary>
        /// Sets or clears one bit, then publishes the full flag set, so listeners always receive
        /// every active alarm, not just the one changed.
        /// </summary>
        public void UpdateAlarms(uint aAlarm, bool aIsAlerting)
        {
            if (aIsAlerting)
            {
                Alarms.Set(aAlarm);
            }
            else
            {
                Alarms.Clear(aAlarm);
            }

            AlarmWrapper.UpdateAlarms(Guid.Empty, Alarms.AlarmFlags);
        }

		/// <summary>
		/// Lazy like ConfigService. If ObservableEntityCache.Create throws, the error is logged,
		/// null is returned, and the next access tries again.
		/// </summary>
		public IObservableEntityCache EntityCache
		{
			get
			{
				if (mEntityCache == null)
				{
					InitEntityCache();
				}
				return mEntityCache;
			}
		}
		#endregion Access

        /// <summary>
        /// Load the user configurable auditing settings for establishing surveillance on agent overload monitoring.
        /// </summary>
        private void LoadOverloadedAuditingSettings()
        {
            // Convert.ToInt32 turns a missing setting into 0, which disables the audit; a
            // non-numeric value throws out of the constructor.
            int overloadedEmployeeAuditPeriodicityInSeconds = Convert.ToInt32(ConfigurationManager.AppSettings["OverloadedEmployeeAuditPeriodicityInSeconds"]);

            if (overloadedEmployeeAuditPeriodicityInSeconds > 0)
            {
                m_dtlastEmployeeOverloadCheck = DateTime.Now;
                // With 60 seconds configured, the first audit runs on the first pulse at least 60
                // seconds after construction.
                employeeOverloadedAuditPeriodicity = new TimeSpan(0,0,overloadedEmployeeAuditPeriodicityInSeconds);
            }
            else
            {
                // Now minus MaxValue is negative and therefore never reaches the zero periodicity,
                // so CheckEmployeeOverloaded always returns early.
                m_dtlastEmployeeOverloadCheck = DateTime.MaxValue;
                employeeOverloadedAuditPeriodicity = new TimeSpan();
            }
        }

		#region Main thread
		/// <summary>
		/// The do-while runs the checks once at thread start and then every 15 seconds. An
		/// exception is logged and the loop continues; only setting mStopEvent ends it.
		/// </summary>
		private void Run()
		{
			do
			{
				try
				{
					// Check to see if we need re-download the license
					CheckReadLicense();

					// check to see if we need to download the YourSite
					CheckYourSiteLoad();

					// Check to see if we need to kill the MSMQ
					CheckMsmq();
				}
				catch (Exception exc)
				{
					Logger.Log(Framework.Common.Logging.Level.Exception, new Token(typeof(EnterpriseHelper)), "{0} {1}", exc.Message, exc.StackTrace);
				}
			}
			while (!mStopEvent.WaitOne(15*1000)); // 15 seconds
		}

        /// <summary>
        /// This method repairs the Elasticsearch cluster if it has shards
        /// that become stuck in either the INITIALIZING or RELOCATING status
        /// for a period of time exceeding the threshold set in the
        /// ElasticsearchShardSyncThreshold configuration setting.
        /// </summary>
        private void RunElasticsearchAudit()
        {
            // The interval is read again on each cycle, so a change to ElasticsearchAuditInterval
            // takes effect after the current wait. A failed connection check throws and skips both
            // the health test and the repair.
            TimeSpan auditInterval;
            do
            {
                auditInterval = Settings.Default.ElasticsearchAuditInterval;
                try
                {
                    if (Logger.ShouldLog(Level.Debug))
                    {
                        Logger.Log(this, Level.Debug, "Checking if the Elasticsearch cluster is healthy...");
                    }
                    ElasticsearchClusterMaintenanceClient elasticsearchClusterMaintenanceClient = new ElasticsearchClusterMaintenanceClient(mEnterpriseServer.LazyElasticClient);
                    
                    //testing connection before anything
                    mEnterpriseServer.LazyElasticClient.CheckConnection();
                    if (elasticsearchClusterMaintenanceClient.IsClusterHealthy())
                    {
                        if (Logger.ShouldLog(Level.Debug))
                        {
                            Logger.Log(this, Level.Debug, "The Elasticsearch cluster is healthy!");
                        }
                    }
                    else
                    {
                        elasticsearchClusterMaintenanceClient.RepairCluster();
                    }
                }
                catch (Exception exc)
                {
                    Logger.Log(this, Level.Exception, "{0} {1}", exc.Message, exc.StackTrace);
                }
            }
            while (!mElasticsearchStopEvent.WaitOne(auditInterval));
        }

        /// <summary>
        /// Returns the registry flag read from the ZENVAFEN common key, with "false" as the default
        /// value. Any exception, such as a value Convert.ToBoolean cannot parse, is logged and
        /// reported as false.
        /// </summary>
        public bool CheckMassTransitReadyInRegistry()
        {
            try
            {
                using (RegistryKey registryKey = RegistryKeyEx.OpenSubKey32Bit
                    (Registry.LocalMachine, ZENVAFENRegistryKeyBase))
                {
                bool readyInRegistry = Convert.ToBoolean(registryKey.GetValue("MassTransitReady","false"));
                return readyInRegistry;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

		/// <summary>
		/// Runs only while the BAL MSMQ worker thread runs. If either filing queue has reached the
		/// purge size, that filing type is disabled, and a reset is performed when the state
		/// machine asks for one.
		/// </summary>
		private void CheckMsmq()
		{
			try
			{
				if (mEnterpriseServer != null && mEnterpriseServer.BALStateMachine != null && mEnterpriseServer.BALStateMachine.IsMsmqWorkerThreadRunning())
				{
					// The counter is created only once; if creation fails it stays null and is
					// retried on the next 15-second cycle.
					if (m_MSMQPerfCounter == null)
					{
						try
						{
							m_MSMQPerfCounter = new PerformanceCounter(@"MSMQ Queue", @"Messages in Queue");
						}
						catch (Exception ex)
						{
							Logger.Log(ex);
						}
					}

					if (m_MSMQPerfCounter != null)
					{
						float byPeriodMsmqQueueSize = GetMSMQMessageCount(m_byPeriodQueue);
						float traceMsmqQueueSize = GetMSMQMessageCount(m_traceQueue);

						// Each queue is compared on its own. With a purge size of 10000 and 10000
						// messages in the by-period queue, only real-time filing is disabled while
						// trace filing continues.
						if (byPeriodMsmqQueueSize >= ELRARIOEnterpriseConfig.MSMQPurgeQueueSize)
						{
							mEnterpriseServer.BALStateMachine.DisableMSMQFiling(MSMQFilingType.RealTimeFiling);
							Logger.Log(Framework.Common.Logging.Level.Exception, new Token(typeof(EnterpriseHelper)), " By Period MSMQ Sizes have exceeded the configured Purge size, disabling writing to the queue");
						}
						if (traceMsmqQueueSize >= ELRARIOEnterpriseConfig.MSMQPurgeQueueSize)
						{
							mEnterpriseServer.BALStateMachine.DisableMSMQFiling(MSMQFilingType.TraceFiling);
							Logger.Log(Framework.Common.Logging.Level.Exception, new Token(typeof(EnterpriseHelper)), "Trace MSMQ Sizes have exceeded the configured Purge size, disabling writing to the queue");
						}

						if (mEnterpriseServer.BALStateMachine.ShouldResetMSMQ)
						{
							// Recording the time only on a successful reset arms CheckMSMQStop,
							// which re-enables MSMQ one hour later. The log line that follows is
							// written whichever way the reset went.
							if (mEnterpriseServer.BALStateMachine.ResetMSMQ())
							{
								DtLastTimeMsmqStopped  = DateTime.Now;
							}
							Logger.Log(Level.Exception, new Token(typeof(EnterpriseHelper)), "MSMQ Sizes have exceeded the configured Purge size, purging the queues");

						}
					}
				}
			}
			catch (MessageQueueException mge)
			{
				Logger.Log(Level.Exception, new Token(typeof(EnterpriseHelper)), "MSMQ Error - {0}", mge.ToString());
			}
			catch(Exception exc)
			{
				Logger.Log(exc);
			}
		}

		/// <summary>
		/// Returns 0 when the read fails, so that cycle cannot trigger a disable; the failure also
		/// asks the state machine to reset the performance monitor for that queue.
		/// </summary>
		private float GetMSMQMessageCount(string queueName)
		{
			if (queueName.StartsWith("."))
			{
				// A queue path beginning ".\Private$\..." becomes "<MachineName>\Private$\..." to
				// match the counter instance name.
				queueName = Environment.MachineName + queueName.Substring(1);
			}
			
			m_MSMQPerfCounter.InstanceName = queueName;

			float value = 0;
			
			try
			{
				value = m_MSMQPerfCounter.NextValue();
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Warning, "EnterpriseHelper :: GetMSMQMessageCount | Attempting to reset the MSMQ performance monitor. {0} | {1}", ex.Message, ex.StackTrace);

				mEnterpriseServer.BALStateMachine.ResetMsmqPerfmon(queueName);
			}

			return value;
		}

		/// <summary>
		/// Every 15 minutes, compares concurrent logins with the license and sets or clears the
		/// TooManyAgentsLoggedIn alarm. When the statistic manager is null there is no violation,
		/// so the alarm is cleared.
		/// </summary>
		private void CheckAgentLicense()
		{
			if (DateTime.Now - m_dtLastAgentLicenceCheck < Utility.FifteenMinutes)
			{
				return;
			}

			m_dtLastAgentLicenceCheck		= DateTime.Now;
			LicenseInformation liceInfo		= LocalLicenseInfo;
			if (liceInfo == null)
			{
				return;
			}

			StatisticMgr sm					= mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager;
			bool bLicenceViolation			= false;
			if (sm != null)
			{
				int iNumberAgentsLoggedInNow		= 0;
				int iNumberAgentsLoggedInToday		= 0;
				int iNumberMultipleLoggedInNow		= 0;
				int iNumberMultipleLoggedInToday	= 0;
				sm.GetAllEmployeeLoginStats(ref iNumberAgentsLoggedInNow, ref iNumberAgentsLoggedInToday, ref iNumberMultipleLoggedInNow, ref iNumberMultipleLoggedInToday);

				// The limit is voice employee licenses plus contact-centre screen-pop licenses:
				// with 40 + 10, 51 employees logged in is a violation and 50 is not.
				if (iNumberAgentsLoggedInNow > liceInfo.TotalVoiceEmployeeLicenses + liceInfo.TotalBEContactCenterScreenPopLicenses)
				{
					bLicenceViolation	= true;
					// Logged only when the count differs from the previous check, so a steady
					// violation is logged once rather than every 15 minutes.
					if (m_agentLoginLicenseInfo.TotalLoggedInNow != iNumberAgentsLoggedInNow)
					{
						Logger.Log(Framework.Common.Logging.Level.Exception, new Token(typeof(EnterpriseHelper)), "License violation. {0} employees logged in now, but only {1} are licensed. Total number of employees logged in today is {2}",
							 iNumberAgentsLoggedInNow, liceInfo.TotalVoiceEmployeeLicenses, iNumberAgentsLoggedInToday);
					}
				}

				// Any employee logged in under more than one agent ID is a violation whatever the
				// license totals.
				if (iNumberMultipleLoggedInNow > 0)
				{
					bLicenceViolation	= true;
					if (m_agentLoginLicenseInfo.TotalMultipleLoggedInNow != iNumberMultipleLoggedInNow)
					{
						Logger.Log(Framework.Common.Logging.Level.Exception, new Token(typeof(EnterpriseHelper)), "{0} employees are logged in now (total {1} today) with multiple agent login IDs. Total number of agents logged in now is {2}",
							 iNumberMultipleLoggedInNow, iNumberMultipleLoggedInToday, iNumberAgentsLoggedInNow);
					}
				}

				// The snapshot is stored whether or not there was a violation, so a count that
				// drops and rises again is logged again.
				m_agentLoginLicenseInfo.TotalLoggedInNow			= iNumberAgentsLoggedInNow;
				m_agentLoginLicenseInfo.TotalLoginsToday			= iNumberAgentsLoggedInToday;
				m_agentLoginLicenseInfo.TotalMultipleLoggedInNow	= iNumberMultipleLoggedInNow;
				m_agentLoginLicenseInfo.TotalMultipleLoginsToday	= iNumberMultipleLoggedInToday;
			}
			CheckAlarm(AlarmTypes.TooManyAgentsLoggedIn, !bLicenceViolation);
		}
		
		/// <summary>
		/// Acts only on a change of state: the alarm is set when it is not OK and not yet set, and
		/// cleared when it is OK and set. Repeated calls in the same state change nothing and log
		/// nothing.
		/// </summary>
		private void CheckAlarm(AlarmTypes alarm, bool bOK)
		{
			if (bOK && m_alarms.IsSet(alarm))
			{
				UpdateAlarms(alarm, false);
				Logger.Log(Framework.Common.Logging.Level.Info, new Token(typeof(EnterpriseHelper)), "Cleared alarm {0}", alarm); 
			}
			else if (bOK == false && !m_alarms.IsSet(alarm))
			{
				UpdateAlarms(alarm, true);
				Logger.Log(Framework.Common.Logging.Level.Exception, new Token(typeof(EnterpriseHelper)), "Set alarm {0}", alarm);
			}
		}

		/// <summary>
		/// Every 15 minutes, captures the current license before downloading so the old and new
		/// licenses can be compared.
		/// </summary>
		private void CheckReadLicense()
		{
			if (DateTime.Now - m_dtLastLicenseRead < Utility.FifteenMinutes)
			{
				return;
			}

			m_dtLastLicenseRead				= DateTime.Now;
			LicenseInformation licenseInfo	= LocalLicenseInfo;
			DownloadLicenseInformation();
			CheckReloadBasedOnLicenseChange(licenseInfo);
		}

		/// <summary>
		/// Reloads YourSite when the license appeared, disappeared, or changed in any media-server
		/// count, contact-centre feature, demo or licensed flag. Other differences in the license
		/// do not trigger a reload.
		/// </summary>
		private void CheckReloadBasedOnLicenseChange(LicenseInformation oldLicenseInfo)
		{
			LicenseInformation newLicenseInfo	= LocalLicenseInfo;
			bool	bReloadYourSite				= false;
			try
			{
				if (oldLicenseInfo == null && newLicenseInfo == null)
				{
					// We have no licenses, nothing should be loaded.  
					// DownloadLicenseInformation in Load() probably could not get licenses from config service (probably because  
					// there are no devices defined in ZENVAFEN yet).   
					// DownloadLicenseInformation in CheckMin() might also not get licenses if demo mode expired
					return;
				}

                // The return below still runs the finally block, which performs the reload; this
                // is how the one-null case reaches YourSiteLoaderInstance.Load.
                if (oldLicenseInfo == null || newLicenseInfo == null)
                {
                    bReloadYourSite = true; // Load() or demo expiry
                    return;
                }
				
				// Fields are compared by value, so replacing the license with a new object holding
				// the same totals and flags does not trigger a reload.
				if (oldLicenseInfo.TotalVoiceMediaServerLicenses != newLicenseInfo.TotalVoiceMediaServerLicenses ||
					oldLicenseInfo.TotalMCCEmailMediaServerLicenses != newLicenseInfo.TotalMCCEmailMediaServerLicenses ||
					oldLicenseInfo.TotalMCCOpenMediaMediaServerLicenses != newLicenseInfo.TotalMCCOpenMediaMediaServerLicenses ||
					oldLicenseInfo.TotalMCCChatMediaServerLicenses != newLicenseInfo.TotalMCCChatMediaServerLicenses ||
					oldLicenseInfo.TotalIVRMediaServerLicenses != newLicenseInfo.TotalIVRMediaServerLicenses ||
					oldLicenseInfo.IsLicensedForContactCentreScheduling != newLicenseInfo.IsLicensedForContactCentreScheduling ||
					oldLicenseInfo.IsLicensedForContactCentrePhoneset != newLicenseInfo.IsLicensedForContactCentrePhoneset ||
					oldLicenseInfo.IsLicensedForContactCentreSoftphone != newLicenseInfo.IsLicensedForContactCentreSoftphone ||
					oldLicenseInfo.IsDemo != newLicenseInfo.IsDemo ||
					oldLicenseInfo.IsDemoExpired != newLicenseInfo.IsDemoExpired ||
					oldLicenseInfo.IsLicensed != newLicenseInfo.IsLicensed)
				{
					bReloadYourSite = true;
				}
			}
			catch (Exception exc)
			{
				// If the comparison throws, the flag keeps whatever value it had, so the reload
				// happens only if a difference was already found.
				Logger.Log(Framework.Common.Logging.Level.Exception, new Token(typeof(EnterpriseHelper)), "{0} {1}", exc.Message, exc.StackTrace);  
			}
			finally
			{
				if (bReloadYourSite)
				{
					Logger.Log(Framework.Common.Logging.Level.Info, new Token(typeof(EnterpriseHelper)), "Detected a change in the license ... re-loading YourSite");
					YourSiteLoaderInstance.Load();
				}
			}
		}

		/// <summary>
		/// Checks at most every 60 seconds. A reload happens when this call performed a new login,
		/// or when the previous load was marked dirty.
		/// </summary>
		private void CheckYourSiteLoad()
		{
			// If we could not contact the Configuration Service, then from time to time
			// we need to check if we can connect again, and if so load YourSite.
			// This is done when we check the license because at that point we attempt
			// to connect to the Configuration service anyway.
			if (DateTime.Now - m_dtLastYourSiteLoadCheck < Utility.SixtySeconds)
			{
				return;
			}

			if (ConfigService == null)
			{
				InitConfigService();
			}

			m_dtLastYourSiteLoadCheck	= DateTime.Now;

			var madeConnection = AuthenticateAgainstConfigService();

			// Retry YourSite loading after license information has been obtained.
			if (madeConnection || YourSiteLoaderInstance.IsLastLoadDirty)
			{
				Logger.Log(Framework.Common.Logging.Level.Info, new Token(typeof(EnterpriseHelper)), "Verifying the YourSite config ... - The last attempt to load using the config service failed. Trying again ...");
				YourSiteLoaderInstance.Load();
			}
		}
        
        /// <summary>
        /// Returns true only when this call moved the service from logged out to logged in. Already
        /// being logged in returns false, which CheckYourSiteLoad reads as "no new connection".
        /// </summary>
        private bool AuthenticateAgainstConfigService()
        {
            if (Authentication.Instance.IsLoggedIn)
            {
                return false;
            }

			bool successfulLogin = false;

			Authentication.Instance.LoginProcess(V46110ZENVAFENCommon.Instance.EnterpriseIPAddress, true, null, null);

            if (Authentication.Instance.IsLoggedIn)
            {
				successfulLogin = true;
				HookResilientEntityDataChangedEvent();
                // Removing the handler before adding it keeps exactly one subscription, however
                // many times logins happen.
                ConfigService.MitaiSyncAllDevices -= OnMitaiSyncAllDevices;
                ConfigService.MitaiSyncAllDevices += OnMitaiSyncAllDevices;
            }

			return successfulLogin;
        }

		/// <summary>
		/// Same remove-then-add pattern, so InitConfigService and repeated logins never stack
		/// duplicate change handlers.
		/// </summary>
		private void HookResilientEntityDataChangedEvent()
		{
			ConfigService.ResilientConfigDataChanged -= ConfigService_ResilientConfigDataChanged;
			ConfigService.ResilientConfigDataChanged += ConfigService_ResilientConfigDataChanged;
		}

        /// <summary>
        /// Validates the pushed YourSite, filters out events with no changes or only ignored-table
        /// changes, and applies agent-group presence updates. It then accepts the changes, installs
        /// the data set globally, and forces a statistics reload followed by a media-server alarm
        /// audit. Errors are logged and never rethrown to the config service.
        /// </summary>
        private void ConfigService_ResilientConfigDataChanged(ResilientConfigDataChangedArgs args)
        {
			Logger.Log(Framework.Common.Logging.Level.Info, new Token(typeof(EnterpriseHelper)), "Processing ConfigDataChanged event");

			if(args == null || args.YourSite == null || args.YourSite.HasErrors || args.YourSite.ExtendedProperties.ContainsKey("LoadingError"))
            {
				Logger.Log(Framework.Common.Logging.Level.Exception, "ConfigDataChanged - NULL args or errorneous Yoursite. Ignoring the event");
				return;
            }

			bool relevantChange			= false;

			Stopwatch totalStopwatch	= Stopwatch.StartNew();
			try
			{
				// With no pending changes the event is dropped, but old and new row counts are
				// logged for diagnosis.
				if (!args.YourSite.HasChanges())
				{
					try
					{
						Logger.Log(Framework.Common.Logging.Level.Info, "ConfigDataChanged - Ignoring it as there are no changes");
						string logMessage =
							string.Format(
								"\tOld/New: Nodes [{0}, {1}], Agents [{2}, {3}], Employees [{4}, {5}], Queues [{6}, {7}], Extns [{8}, {9}]",
								Global.YoursiteDS.tblEnterpriseConfig_Node.Count,
								args.YourSite.tblEnterpriseConfig_Node.Count,
								Global.YoursiteDS.tblConfig_Agent.Count,
								args.YourSite.tblConfig_Agent.Count,
								Global.YoursiteDS.tblConfig_Employee.Count,
								args.YourSite.tblConfig_Employee.Count,
								Global.YoursiteDS.tblConfig_Queue.Count,
								args.YourSite.tblConfig_Queue.Count,
								Global.YoursiteDS.tblConfig_Extension.Count,
								args.YourSite.tblConfig_Extension.Count);

						Logger.Log(Framework.Common.Logging.Level.Info, logMessage);
					}
					catch (Exception ex)
					{
						Logger.Log(ex);
					}
					return;
				}

				Stopwatch stopwatch = Stopwatch.StartNew();
				DataSet dataSetChanges = args.YourSite.GetChanges();
				Logger.Log(Level.Info, "ConfigDataChanged - GetChanges took {0}", stopwatch.Elapsed);

				if (dataSetChanges == null)
				{
					Logger.Log(Framework.Common.Logging.Level.Exception, "ConfigDataChanged - GetChanges() returned null");
					return;
				}

				stopwatch.Restart();
				foreach (DataTable t in dataSetChanges.Tables)
				{
					// One changed row in any table not on the ignore list makes the whole event
					// relevant; the loop stops at the first such table.
					if (t.Rows.Count > 0 && !m_ignoredTablesForConfigChange.Contains(t.TableName))
					{
						relevantChange = true;
						break;
					}
				}
				Logger.Log(Level.Info,"ConfigDataChanged - checking black list took {0}", stopwatch.Elapsed);

				if (relevantChange == false)
				{
					Logger.Log(Framework.Common.Logging.Level.Info,
							   "ConfigDataChanged - Ignoring event because it did not contain monitored tables");
					return;
				}

				// Must run before AcceptChanges: that call turns every row state to Unchanged and
				// removes deleted rows, after which the handlers could no longer tell added or
				// deleted memberships apart.
				if (dataSetChanges.Tables.Contains("tblConfig_AgentGroupMembers"))
				{
					var agentGroupMemberChanges = args.YourSite.Tables["tblConfig_AgentGroupMembers"].GetChanges();
                    RefreshMccAgentGroupPresence(agentGroupMemberChanges);
                    SendPresenceToCollectorIfAgentLoggedOut(agentGroupMemberChanges);
				}

				stopwatch.Restart();
				args.YourSite.AcceptChanges();
				Logger.Log(Level.Info, "AcceptChanges took {0}", stopwatch.Elapsed);

				// Swapped only when a different data set instance arrived; if the global already
				// points at it, the assignment is skipped.
				if (!ReferenceEquals(Global.YoursiteDS,args.YourSite))
				{
					stopwatch.Restart();
					Global.YoursiteDS = args.YourSite;
					Logger.Log(Level.Info, "Assigning Global.YoursiteDS took {0}",stopwatch.Elapsed);
				}

				// Clearing the dirty flag stops CheckYourSiteLoad from reloading again for a
				// change that has already been applied.
				YourSiteLoaderInstance.IsLastLoadDirty = false;

				// Async YourSite load (ChangeMonitor triggered) goes on in the background and we cannot wait
				mEnterpriseServer.NeedToLoadAfterAsyncYourSiteLoad = true;

				stopwatch.Restart();
				StatisticGlobal.ForceLoad();
				Logger.Log(Level.Info, "ForceLoad took {0}", stopwatch.Elapsed);

				AuditMediaServerAlarms();
			}
            catch (Exception ex)
            {
                Logger.Log(Framework.Common.Logging.Level.Exception, new Token(typeof(EnterpriseHelper)), "ConfigDataChanged - error when processing event: {0}", ex.ToString());
            }
			finally
			{
				Logger.Log(Level.Info,"ConfigDataChanged - processing event took {0}",totalStopwatch.Elapsed);
			}
        }

		/// <summary>
		/// looking into devices so we can see the count of trunks assocated with devices
		/// isnt updated at this stage.
		/// </summary>
		private void AuditMediaServerAlarms()
		{
			Stopwatch stopwatch = Stopwatch.StartNew();
			try
			{

				if (Logger.ShouldLog(Level.Editor))
				{
					Logger.Log(Level.Editor, new Token(typeof(EnterpriseHelper)), "EnterpriseHelper - AuditMediaServerAlarms - Triggering a missing device alarm audit");
				}

				var mediaServers = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.Media;
				foreach (var deviceBase in mediaServers.Values)
				{
					VoiceMediaServer voiceMediaServer = deviceBase as VoiceMediaServer;
					if (voiceMediaServer != null)
					{
						voiceMediaServer.AuditMediaServerAlarms(true);
					}
				}
			}
			catch (Exception exception)
			{
				Logger.Log(exception);
			}
			finally
			{
				Logger.Log(Level.Info, "AuditMediaServerAlarms took {0}", stopwatch.Elapsed);
			}
		}

		/// <summary>
		/// Used to determine when EmployeePresenceRefresh{D,H}S should be triggered base on MCC AgentGroup changes.
		/// Employees must be logged in for presence to get throw to collector server assuming present/default LGN/PD got in during YourSite load.
		/// </summary>
		/// <param name="agentGroupChanges"></param>
		private void RefreshMccAgentGroupPresence(DataTable agentGroupChanges)
		{
			Stopwatch stopwatch = Stopwatch.StartNew();
			try
			{
				if (agentGroupChanges == null)
					return;

				var agentsToRefresh = new List<Agent>();

				// The foreach casts every row to the typed membership row; a row of another type
				// throws and ends the method through the catch.
				foreach (TblConfigAgentGroupMembersRow rowChange in agentGroupChanges.Rows)
				{
					DataRowVersion version;
					switch (rowChange.RowState)
					{
						case DataRowState.Added:
						case DataRowState.Unchanged:
						case DataRowState.Modified:
							version = DataRowVersion.Current;
							break;
						// A deleted row has no Current version, so its agent key is read from the
						// Original values.
						case DataRowState.Deleted:
							version = DataRowVersion.Original;
							break;
						// Detached rows are skipped.
						default:
							continue;
					}

					object oFkAgent = rowChange["FKAgent", version];

					if (oFkAgent != null &&
						oFkAgent != DBNull.Value &&
						oFkAgent is Guid)
					{
						Agent agent = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetAgentByPkey((Guid) oFkAgent);
						if (agent != null && !agentsToRefresh.Contains(agent))
						{
							agentsToRefresh.Add(agent);
						}
					}
				}

				foreach (Agent agent in agentsToRefresh)
				{
					agent.PresenceData.UpdateGroupPresenceBasedOnConfigChange();
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
			finally
			{
				Logger.Log(Level.Info, "RefreshMccAgentGroupPresence took {0}", stopwatch.Elapsed);
			}
		}
        #endregion Main thread

        #region YourSite Load

        /// <summary>
        /// Hourly state dump; the timestamp moves forward even when the server is not running, so
        /// the dump is skipped for that hour rather than retried.
        /// </summary>
        private void CheckStateDump()
        {
            if (Utility.Now - m_dtLastStateDump < TimeSpan.FromHours(1))
            {
                return;
            }

            m_dtLastStateDump = Utility.Now;
            if (mEnterpriseServer.IsRunning)
            {
                mEnterpriseServer.DumpState(true);
            }
        }

		/// <summary>
		/// Registers the statistics error handler. On later calls the same delegate is removed
		/// first, so repeated Load calls leave a single registration.
		/// </summary>
		private void RegisterForEmployeeLoggedInEvents()
		{
			EnterpriseServer yourSite = mEnterpriseServer;
			if (yourSite != null && yourSite.BALStateMachine != null && yourSite.BALStateMachine.ObjectLinkerMgr != null && yourSite.BALStateMachine.ObjectLinkerMgr.StatisticManager != null)
			{
				StatisticMgr stats = yourSite.BALStateMachine.ObjectLinkerMgr.StatisticManager;
				if (stats != null)
				{
					if (m_statsErrorHandler == null)
					{
						m_statsErrorHandler = new StatisticsErrorOccurred(OnStatsErrorHandler);
					}
					else
					{
						stats.DeregisterStatsErrors(m_statsErrorHandler);
					}
					stats.RegisterStatsErrors(m_statsErrorHandler);
				}
			}
		}

		/// <summary>
		/// Reacts only to errors about employees, recounting current multiple logins and setting or
		/// clearing the shared TooManyAgentsLoggedIn alarm. Here only multiple logins count, so an
		/// alarm set by CheckAgentLicense for an over-limit total can be cleared by this handler.
		/// </summary>
		private void OnStatsErrorHandler(object sender, jaltaRen.BAL.DataAnalysis.Statistics.EventArguments.StatisticsErrorEventArgs args)
		{
			Employee employee = args.Device as Employee;
			if (employee != null)
			{
				bool bHasMultipleLoggedInAgents = false;
				StatisticMgr sm = mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager;
				if (sm != null) 
				{
					int iNumberAgentsLoggedInNow = 0;
					int iNumberAgentsLoggedInToday = 0;
					int iNumberMultipleLoggedInNow = 0;
					int iNumberMultipleLoggedInToday = 0;
					sm.GetAllEmployeeLoginStats(ref iNumberAgentsLoggedInNow, ref iNumberAgentsLoggedInToday, ref iNumberMultipleLoggedInNow, ref iNumberMultipleLoggedInToday);
					bHasMultipleLoggedInAgents = iNumberMultipleLoggedInNow > 0;
				}
				CheckAlarm(AlarmTypes.TooManyAgentsLoggedIn, !bHasMultipleLoggedInAgents);  // No longer an automatic force logout of excess Config Voice Employees and Screen Pop Monitors, which is not how the license is sold anyway - based on concurrent agent count only.
				if (bHasMultipleLoggedInAgents)
				{
					Logger.Log(Framework.Common.Logging.Level.Warning, new Token(typeof(EnterpriseHelper)), "Stats Error Handler - Voice agent license violation. Multiple agent login IDs detected - {0} voice agents are concurrently logged in for employee ({1},{2})", employee.NumberOfAgentsLoggedInNow, args.Device.ID, args.Device.Name);
				}
			}
		}
		#endregion YourSite Load

		#region YourSite Monitoring
		/// <summary>
		/// Refreshes the cached Utility time and detects midnight by the hour moving to 0. A step
		/// from 23:59:58 to 00:00:01 fires ProcessAtMidnight once; later pulses within hour 0 see a
		/// previous hour of 0 and do not fire it again.
		/// </summary>
		private void SetCurrentTime()
		{
            DateTime dtPrev		= Utility.Now;
            Utility.SetCurrentTime();

			if (Utility.Now.Hour == 0 && dtPrev.Hour != 0)
			{
				// So get notified that the time has changed as we need to do things at midnight, aside: this is only used for UI where the time update is only once per minute
				mEnterpriseServer.ProcessAtMidnight();
			}

			if (m_timeData == null)
			{
				m_timeData = new VoiceMediaServerTimeData(mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager);
			}

			// ACD and SMDR times are both set to the same refreshed Utility.Now.
			m_timeData.ACDTime  = Utility.Now;
			m_timeData.SMDRTime = Utility.Now;
        }
		#endregion YourSiteis

        #region EnterpriseLicense

		/// <summary>
		/// Fallback used when the config service gave no license and none is held. It queries a
		/// locally constructed LicenseService; any exception, including a null response, ends in
		/// the zero license.
		/// </summary>
		private void SetGuessedLicense()
		{
			try
			{
				LicenseService licenseService = new LicenseService();
				GetLicenseInformationRequest licenseRequest = new GetLicenseInformationRequest
				{
					IncludeAllocationInformation = true
				};
				GetLicenseInformationResponse licenseResponse = licenseService.GetLicenseInformation(licenseRequest);
				Logger.Log(Framework.Common.Logging.Level.Warning, new Token(typeof(EnterpriseHelper)), "Configuration Service error - Could not load Config Service... loading alternate license");
				LocalLicenseInfo = licenseResponse.License;
			}
			catch (Exception)
			{
				Logger.Log(Framework.Common.Logging.Level.Warning, new Token(typeof(EnterpriseHelper)), "Configuration Service error - Failed to load alternate license, loading Zero license");
				SetZeroLicense();
			}
		}

		/// <summary>
		/// Installs a licensed, non-demo license with an empty allocation. The instance is created
		/// once and then reused so that reference checks against m_zeroLicense keep working.
		/// </summary>
		private void SetZeroLicense()
		{
			if(m_zeroLicense == null)
			{
				m_zeroLicense				 = new LicenseInformation();
				m_zeroLicense.IsLicensed	 = true;
				m_zeroLicense.IsDemo		 = false;
				m_zeroLicense.IsDemoExpired	 = false;
				m_zeroLicense.SetAllocation(new LicenseAllocation());
			}
			LocalLicenseInfo = m_zeroLicense;
		}

		#endregion EnterpriseLicense

        /// <summary>
        /// Once a second, hands queued over-licensed agents to a thread-pool task so Pulse is not
        /// blocked by the logout messages.
        /// </summary>
        private void CheckAgentsToLogout()
        {
            if (DateTime.Now - m_dtLastAgentLogoutCheck < Utility.OneSecond)
            {
                return;
            }

            m_dtLastAgentLogoutCheck = DateTime.Now;
            StatisticMgr sm = mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager;
            var agentsToLogout = sm.AgentsToLogout;
            if (agentsToLogout.Count > 0)
            {
                Task.Run(() =>
                {
                    string voiceAgentsLogoutString = String.Empty;
                    try
                    {
                        foreach (var agent in agentsToLogout)
                        {
                            VoiceAgent removed;
                            // Each entry is removed before its logout is sent; if a send throws,
                            // the entries not yet reached stay queued for a later pass.
                            agentsToLogout.TryRemove(agent.Key, out removed);
                            mEnterpriseServer.RealtimeServer.EnterpriseRTMsgMgr.OnDeviceCtrl(
                                new DeviceCtrlMsg(agent.Value.PKey, String.Empty, String.Empty,
                                                  DeviceCtrlActionType.AgentLogout, null),
                                0,
                                mEnterpriseServer.ServerIPAddress,
                                "LicenseExceeded");
                            voiceAgentsLogoutString += string.Format("|{0}", agent.Value.ID);

                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Exception, new Token(typeof(EnterpriseHelper)),
             "Error logging out agent. " + ex.ToString());
                    }
                    finally
                    {
                        if (!String.IsNullOrEmpty(voiceAgentsLogoutString))
                        {
                            // The string has the form "|id1|id2", and splitting on '|' gives an
                            // empty first element, so "|7|9" gives 3 parts and reports 2 logouts.
                            Logger.Log(Level.Warning,
                                       new Token(typeof (EnterpriseHelper)),
                                       "CheckAgentsToLogout() - Logged out [{0}] overlicensed voice agents: {1}|",
                                       voiceAgentsLogoutString.Split('|').Length - 1, voiceAgentsLogoutString);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Once a second, drops blocked-login entries older than the configured alarm time. Entries
        /// without DateAdded are never removed by this audit.
        /// </summary>
        private void AuditBlockedEmployeeLogins()
        {
            if (DateTime.Now - m_dtLastBlockedEmployeeLoginsCheck < Utility.OneSecond)
            {
                return;
            }
            m_dtLastBlockedEmployeeLoginsCheck = DateTime.Now;
            StatisticMgr sm = mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager;
            var ConcurrentAgentData = sm.ConcurrentAgentData;
            var blockedLoginsDictionary = ConcurrentAgentData.BlockedLoginsDictionary;
            if (blockedLoginsDictionary.Count > 0)
            {

                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                List<string> auditedIDs = new List<string>();
                // Captured before removals so the log can report "removed N of M".
                int blockedLoginsDictionaryCount = blockedLoginsDictionary.Count;

                try
                {
                    foreach (var blockedLogin in blockedLoginsDictionary.Values)
                    {
                        if (blockedLogin.DateAdded.HasValue)
                        {
                            DateTime blockedLoginTime = blockedLogin.DateAdded.Value;
                            
                            // An entry added at 10:00:00 with a 30-second alarm time is removed on
                            // the first audit after 10:00:30.
                            if (blockedLoginTime.AddSeconds(ConcurrentAgentData.BlockedLoginAlarmTime.TotalSeconds) < DateTime.Now)
                            {
                                ConcurrentAgentData.RemoveBlockedLoginFromDictionary(blockedLogin);
                                auditedIDs.Add(blockedLogin.Key);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, new Token(typeof(EnterpriseHelper)), ex.ToString());
                }
                finally
                {
                    if (auditedIDs.Count > 0)
                        Logger.Log(Level.Info, new Token(typeof(EnterpriseHelper)), "AuditBlockedEmployeeLogins() - Removed {0} of {1} blocked {2} from dictionary [{3}] older than [{4}] took {5}ms",
                            auditedIDs.Count,
                            blockedLoginsDictionaryCount,
                            auditedIDs.Count == 1 ? "login" : "logins",
                            FormattedList(auditedIDs),
                            ConcurrentAgentData.BlockedLoginAlarmTime,
                            stopwatch.ElapsedMilliseconds);

                    stopwatch.Stop();
                }
            }
        }

        /// <summary>
        /// Shortens a list of IDs for logging: 1 item gives "a", 2 give "a, b", and 3 or more give
        /// only the first and last, as "a...d".
        /// </summary>
        private string FormattedList(List<string> list)
        {
            try
            {
                switch (list.Count)
                {
                    case -1:
                    case 0:
                        return "";

                    case 1:
                        return list[0];

                    case 2:
                        return string.Format("{0}, {1}", list[0], list[1]);

                    default:
                        return string.Format("{0}...{1}", list[0], list[list.Count - 1]);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Exception, new Token(typeof(EnterpriseHelper)), "There was an error formatting the list of items. {0}", ex.Message.ToString());
                return "";
            }
        }

		/// <summary>
		/// Audits the overload state of every employee at the configured period. The period is a
		/// zero TimeSpan and the timestamp MaxValue when auditing is off, so the check never
		/// passes.
		/// </summary>
		private void CheckEmployeeOverloaded()
        {
            if (DateTime.Now - m_dtlastEmployeeOverloadCheck < employeeOverloadedAuditPeriodicity)
            {
                return;
            }

            // Audit the overloaded states.
            m_dtlastEmployeeOverloadCheck = DateTime.Now;
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            StatisticMgr sm = mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager;
            if (sm != null)
            {
                foreach (Employee empl in sm.Employees.Values)
                {
                    // Audit the overloaded state of each agent belonging to the employee.
                    // The audit generates log entries that reveal the state of overloading for the employee when it changes.
                    Utility.OverloadedAgentCheck(mEnterpriseServer, empl, null);
                }

                if (Logger.ShouldLog(Level.Editor))
                {
                    Logger.Log(Level.Editor, "Auditing employee overloaded states took {0}ms for {1} employees", stopwatch.ElapsedMilliseconds, sm.Employees.Count);
                }
            }

            stopwatch.Stop();
        }

		#region Node Time Filing

		/// <summary>
		/// Hourly, files the current realtime node times through the state machine's node-time
		/// delta provider.
		/// </summary>
		private void CheckFileNodeTimes() 
		{
			if (DateTime.Now - m_dtLastNodeTimeFilingCheck < Utility.OneHour)
			{
				return;
			}

			m_dtLastNodeTimeFilingCheck = DateTime.Now; 
			List<NodeTimeInfo> voiceMediaServerTimes = GetNodeTimes();
			mEnterpriseServer.BALStateMachine.NodeTimeDeltaProvider.FileNodeTimes(voiceMediaServerTimes);
		}

		/// <summary>
		/// Includes only media servers whose node files in realtime, whose device implements
		/// IStatisticsMedia, and whose type accepts the SX2K stream, except SmartBar and
		/// SmartMedia. Each media server ID must parse as an int, or the exception reaches the
		/// caller.
		/// </summary>
		private List<NodeTimeInfo> GetNodeTimes()
		{
			List<NodeTimeInfo> voiceMediaServerTimes = new List<NodeTimeInfo>();

			var mediaServers = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.Media;
			foreach (var mediaServer in mediaServers.Values)
			{
				Node node = mEnterpriseServer.NodeMgr.GetNode(int.Parse(mediaServer.ID));   
				
                IStatisticsMedia media = mediaServer as IStatisticsMedia;
                if (node != null && node.IsFilingInRealtime && media != null)
                {
                    if (media.NodeType != NodeTypes.SmartBar && media.NodeType != NodeTypes.SmartMedia && MediaTypeHelper.IsMediaAcceptingSX2KStream(media.NodeType))
                    {
                        voiceMediaServerTimes.Add(new NodeTimeInfo(mediaServer.PKey, mediaServer.ID, media.ACDTime));
                    }
                }
			}

			return voiceMediaServerTimes;
		}

		#endregion Node Time Filing

		/// <summary>
		/// Hooks the change and sync handlers only when a login already exists. Otherwise
		/// AuthenticateAgainstConfigService hooks them after its login succeeds.
		/// </summary>
		private void InitConfigService()
		{
			if (m_configService == null)
			{
				m_configService							= ServiceFactory.Configuration.CreateEnterpriseConfigService();

				// This request should be ignored until the server is shutting down: If we are updating YourSite, EnterpriseServer will not shutdown gracefully.
				if (Authentication.Instance.IsLoggedIn)
				{
					HookResilientEntityDataChangedEvent();
					m_configService.MitaiSyncAllDevices		+= OnMitaiSyncAllDevices;
				}
			}
		}

		private void InitEntityCache()
		{
			try
			{
				mEntityCache = ObservableEntityCache.Create(null);
			}
			catch (Exception exc)
			{
				Logger.Log(exc);
			}
		}

		/// <summary>
		/// Sends a database sync message to every voice media node. It holds m_syncRoot, so it runs
		/// one at a time and also excludes license reads and writes while it runs.
		/// </summary>
		private void OnMitaiSyncAllDevices(object sender, ReceivedEventArgs e)
		{
			lock(m_syncRoot)
			{
				ArrayList voiceMedias = mEnterpriseServer.GetVoiceMedias();
				foreach (Node node in voiceMedias)
				{
					node.SendSyncDBMsg(); // used to be update devices aka SendMessageUpdateDevices
				}
			}
		}

        /// <summary>
        /// For logged-out voice agents in added, modified or unchanged membership rows, groups the
        /// group dialables by agent. Presence 1 becomes one ConfigDefaults message per agent and
        /// presence 0 one ConfigLGN message; other presence values and deleted rows send nothing.
        /// </summary>
        public void SendPresenceToCollectorIfAgentLoggedOut(DataTable agentGroupChanges)
        {
			Stopwatch stopwatch = Stopwatch.StartNew();
            try
            {
                Dictionary<VoiceAgent, List<string>> defaultsToSend = new Dictionary<VoiceAgent, List<string>>();
                Dictionary<VoiceAgent, List<string>> LGNsToSend     = new Dictionary<VoiceAgent, List<string>>();

				if (agentGroupChanges != null)
                {
                    foreach (TblConfigAgentGroupMembersRow rowChange in agentGroupChanges.Rows)
                    {
                        DataRowVersion version;
                        switch (rowChange.RowState)
                        {
                            case DataRowState.Added:
                            case DataRowState.Unchanged:
                            case DataRowState.Modified:
                                version = DataRowVersion.Current;
                                break;
                            case DataRowState.Deleted:
                                version = DataRowVersion.Original;
                                break;
                            default:
                                continue;
                        }

                        // Deleted rows were given the Original version above and are dropped here,
                        // so only current memberships produce messages.
                        if(version != DataRowVersion.Original)
                        {
                            object oFkAgent = rowChange["FKAgent", version];
                            object oFkAgentGrp = rowChange["FKAgentGroup", version];

                            if (oFkAgent != null &&
                                oFkAgent != DBNull.Value &&
                                oFkAgent is Guid &&
                                oFkAgentGrp != null &&
                                oFkAgentGrp != DBNull.Value &&
                                oFkAgentGrp is Guid)
                            {
                                // Find out if the voice agent being reconfigured
                                // is logged out; send to the Collector server in this case.
                                Agent voiceAgent = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetAgentByPkey((Guid)oFkAgent);
                                AgentGrp aGrp = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetAgentGrpByPkey((Guid)oFkAgentGrp);
                                if (voiceAgent != null && aGrp != null && voiceAgent.LoggedIn == false && voiceAgent is VoiceAgent) // This should be polymorphic, but is not currently for Agent class
                                {
                                    if (rowChange.Presence == 1)
                                    {
                                        if (!defaultsToSend.ContainsKey(voiceAgent as VoiceAgent))
                                            defaultsToSend.Add(voiceAgent as VoiceAgent, new List<string> { });

                                        var newDefaults = defaultsToSend[voiceAgent as VoiceAgent];
                                        newDefaults.Add(aGrp.Dialable);
                                        defaultsToSend[voiceAgent as VoiceAgent] = newDefaults;
                                    }
                                    else if (rowChange.Presence == 0)
                                    {
                                        if (!LGNsToSend.ContainsKey(voiceAgent as VoiceAgent))
                                            LGNsToSend.Add(voiceAgent as VoiceAgent, new List<string> { });

                                        var newLGNs = LGNsToSend[voiceAgent as VoiceAgent];
                                        newLGNs.Add(aGrp.Dialable);
                                        LGNsToSend[voiceAgent as VoiceAgent] = newLGNs;
                                    }
                                }
                            }
                        }
                    }

                    if (defaultsToSend.Count > 0)
                    {
                        foreach (var defaults in defaultsToSend)
                        {
                            // An agent added to groups dialled 5001 and 5002 with presence 1 gets
                            // a single ConfigDefaults message carrying "5001,5002".
                            var defaultList = String.Join(",", defaults.Value.ToArray());
                            SendUpdatePresenceByDefaultMessage(defaults.Key, DeviceCtrlActionType.ConfigDefaults, defaultList);
                        }
                    }
                    if (LGNsToSend.Count > 0)
                    {
                        foreach (var LGNs in LGNsToSend)
                        {
                            var LGNList = String.Join(",", LGNs.Value.ToArray());
                            SendUpdatePresenceByDefaultMessage(LGNs.Key, DeviceCtrlActionType.ConfigLGN, LGNList);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
			finally
			{
				Logger.Log(Level.Info, "EnterpriseHelper::SendPresenceToCollectorIfAgentLoggedOut took {0}",stopwatch.Elapsed);
			}
        }

        /// <summary>
        /// Does nothing for an empty group list. The collector node is the agent's media server ID
        /// parsed as an int, the extension is empty when the agent has none, and errors are logged
        /// with the agent ID.
        /// </summary>
        public void SendUpdatePresenceByDefaultMessage(VoiceAgent voiceAgent, DeviceCtrlActionType action, string groups)
        {
            if (!string.IsNullOrEmpty(groups))
            {
                try
                {
                    int nNodeId = int.Parse(voiceAgent.MediaServer.ID);
                    mEnterpriseServer.CollectorServer.SendToCollector(nNodeId, CollectorServerMsg.CreateDeviceControlMsg(0, mEnterpriseServer.ServerIPAddress, "", 0, nNodeId, voiceAgent.ID, voiceAgent.AssocExtn == null ? "" : voiceAgent.AssocExtn.ID, "0", groups, "", "", "", "", "", "", (Int16)action));
                }
                catch (Exception exc)
                {
                    Logger.Log(Level.Exception, "EnterpriseHelper::SendUpdatePresenceByDefaultMessage - {0}, voiceAgent[{1}]", exc.Message, voiceAgent.ID);
                }
            }
        }

        #region Nested Types
        /// <summary>
        /// Mutable struct held in a field and updated field by field in place; it keeps the
        /// previous CheckAgentLicense counts used to suppress repeated violation logs.
        /// </summary>
        private struct AgentLoginLicenseInfo
		{
			public int TotalLoggedInNow;
			public int TotalLoginsToday;
			public int TotalMultipleLoggedInNow;
			public int TotalMultipleLoginsToday;
		}
		#endregion Nested Types
	}
}
