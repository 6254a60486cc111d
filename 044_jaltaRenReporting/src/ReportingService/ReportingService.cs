/*
 * A Windows service that logs in to the enterprise server and then polls on a timer for reports
 * and pending schedules. OnStart creates a Reports instance and starts a background thread running
 * Setup, which registers with monitoring, prepares counters and the Excel folder, retries login
 * until it succeeds, subscribes to restore events and starts the timer. Each tick stops the timer,
 * resets daily counters on a new day, processes reports and then schedules, and restarts the
 * timer. A database restore stops the timer and tells Reports and Schedules; completion starts a
 * new timer. OnStop unregisters, stops the timer, logs out and aborts the thread.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Settings;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using jaltaRen.Monitoring.Client.ServiceMonitoring;
using jaltaRen.Reporting.Counters;
using jaltaRen.Reporting.Rendering;
using System.Threading;
using System.Timers;
using jaltaRen.Reporting.Properties;
using System.Configuration.Install;
using Timer = System.Timers.Timer;
using System.Data.SqlClient;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging.Core;
using jaltaRen.Framework.Common.Logging.Mediums;
using jaltaRen.BAL.Settings;


namespace jaltaRen.Reporting.ReportingService
{
	public class ReportingService : System.ServiceProcess.ServiceBase
	{
		private const string cServiceName = "jaltaRen Reporting Service";

		/// <summary>
		/// Login retry delay in ms; Setup replaces this 300000 with RetryLoginInterval, which
		/// defaults to 30000.
		/// </summary>
		private int mRetryInterval = 300000;
		private Schedules mSchedules = new Schedules();
		private ServiceMonitorClient mServiceMonitorClient;
		private Thread mThread;
		private Timer mReportTimer;
		/// <summary>
		/// Day on which the daily counters were last reset; each tick compares its DayOfYear with
		/// now.
		/// </summary>
		private DateTime mCurrentDay;
		private Reports mReports;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ReportingService()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Created in the constructor so OnStop can unregister even if Setup never ran.
            mServiceMonitorClient = new ServiceMonitorClient();
		}

		/// <summary>
		/// Public wrappers that let Program drive the service from a console.
		/// </summary>
		public void Start(string[] args)
		{
			this.OnStart(args);
		}

		public void Stop()
		{
			this.OnStop();
		}

		/// <summary>
		/// Executes when the service is started.
		/// </summary>
		/// <param name="args">Any arguments passed to the service</param>
		protected override void OnStart(string[] args)
		{
            // Each start gets a fresh Reports before the worker thread exists, so restore handlers
            // and timer ticks always find it.
            mReports = new Reports();

			// Setup runs on its own thread because Login can sleep and retry indefinitely, while
			// OnStart must return promptly.
			mThread = new Thread(new ThreadStart(Setup));
			mThread.Name = "MainThread";
			mThread.Start();
		}

		/// <summary>
		/// Does nothing when the timer was never created; removing the handler stops that timer
		/// instance from calling ReportTimerElapsed again.
		/// </summary>
		protected void StopTimer()
		{
			Logger.Log(Level.Verbose, "ReportingService.StopTimer Stopping report timer.");

			if(mReportTimer != null)
			{
				mReportTimer.Stop();

				mReportTimer.Elapsed -= ReportTimerElapsed;
			}
		}
		/// <summary>
		/// Executes when the service is stopped
		/// </summary>
		protected override void OnStop()
		{
			// Order matters: monitoring is dropped first, then the timer stops so no tick starts
			// during logout, and the thread is aborted last in case it is still in Login.
			mServiceMonitorClient.Unregister(cServiceName);

			//Shutdown the Report Writer
			StopTimer();
			
			//Logout
			Logout();

			if (mThread != null)
				mThread.Abort();
		}

		/// <summary>
		/// Installs counters only when CheckCounterInstallation(true) returns true; an install
		/// failure is logged and startup continues, and the daily counters are reset once at
		/// startup.
		/// </summary>
		private void CreateCounters()
		{
			Logger.Log(Level.Info, "Setting up Performance Counters");
			try
			{
				//Install new counters for this service
				if (PerformanceHelper.CheckCounterInstallation(true))
				{
					Logger.Log(Level.Info, "Installing Performance Counters");
					try
					{
						PerformanceHelper.Install();
					}
					catch(Exception e)
					{
						Logger.Log(Level.Error, "Reporting.exe CreateCounters Error Installing Performance Counters - {0}", e);
						Logger.Log(Level.Error, "Reporting.exe CreateCounters Failure to create performance counters does NOT stop the service from running.");
					}
				}
				else
				{
					Logger.Log(Level.Info, "Performance Counters Already Configured");
				}

				mCurrentDay = DateTime.Now;
				ResetDailyCounters();
			}
			catch(Exception ex)
			{
				string strMessage = String.Format("An attempt to create or reset the performance monitor counters has caused an exception.  The reporting service will continue to run, however, the counters will be unavailable to Performance Monitor. " + ex.ToString());
				new ZenvafenSystemMessage("REP0025", strMessage, Level.Error);
				Logger.Log(Level.Error, "ReportingService.ResetDailyCounters" + ex.ToString());
			}
		}

		/// <summary>
		/// Login comes before ListenForRestore and StartReportWriter, so no report or schedule is
		/// processed until a login has succeeded.
		/// </summary>
		private void Setup()
		{
			try
			{
				// Register With Monitoring
				mServiceMonitorClient.AutoKeepAlive(cServiceName);

				CreateCounters();
				CreateFolder();

				mRetryInterval = Settings.Default.RetryLoginInterval;

				Login();

                ListenForRestore();

				StartReportWriter();
			}
			catch(ThreadAbortException)
			{
				// Thrown when OnStop aborts this thread, for example during a login retry sleep.
				Logger.Log(Level.Info, "Exiting Main thread");
			}
			catch(Exception ex)
			{
				Logger.Log(Level.Error, "ReportingService.Setup " + ex.ToString());
			}
		}

        private void ListenForRestore()
        {
            // The service instance is held only by this local; the subscriptions are the only link
            // to it.
            EnterpriseConfigService enterPriseConfigService = ServiceFactory.Configuration.CreateEnterpriseConfigService();

            enterPriseConfigService.RestoreComplete += RestoreComplete;
            enterPriseConfigService.RestoreStarted += RestoreStarted;
        }

		private void RestoreStarted(object sender, RestoreStartedEventArgs e)
		{
			Logger.Log(Level.Info, "ReportingService.RestoreStarted A database is being restored. Stopping reporting service timer.");

            // The timer stops first so no tick runs while Reports and Schedules are told about the
            // restore.
            StopTimer();

			if(mReports != null)
				mReports.RestoreStarted(sender, e);

			if(mSchedules != null)
				mSchedules.RestoreStarted(sender, e);
		}

        /// <summary>
        /// Event fired from a restore message that a restore has finished to restart the services
        /// </summary>
        private void RestoreComplete(object sender, RestoreCompleteEventArgs e)
        {
			Logger.Log(Level.Info, "ReportingService.RestoreComplete A database has been restored. Restarting reporting service timer.");

			// Schedules clears its restore flag before StartReportWriter creates a new timer, so
			// the first new tick can run schedules.
			if(mSchedules != null)
				mSchedules.RestoreComplete(sender, e);

            StartReportWriter();
        }

		/// <summary>
		/// Creates the Excel folder if it does not exist
		/// </summary>
		private void CreateFolder()
		{
			//Create Excel Folder if does not exist
            string strPath = new ESReportingSettings().ExcelFileLocation;
			if(!System.IO.Directory.Exists(strPath)) 
			{
				// CreateDirectory also creates any missing parent folders.
				System.IO.Directory.CreateDirectory(strPath);
			}
		}

		/// <summary>
		/// Perform the Login 
		/// </summary>
		private void Login()
		{
            // Starting from a non-success status makes the loop run at least once; it retries
            // forever, sleeping mRetryInterval ms between attempts, and logs the delay in whole
            // minutes, so 300000 ms logs as 5.
            LoginStatus lStatus = LoginStatus.InvalidCredentials;
			while (lStatus != LoginStatus.Success)
			{
                // Chooses a user login with the configured credentials or a process login with
                // only the server address.
                if (Settings.Default.LoginAsUser)
				{
                    lStatus = Authentication.Instance.LoginUser(Settings.Default.EnterpriseIPAddress, Settings.Default.Username, Settings.Default.Password, true);
					if (lStatus != LoginStatus.Success)
					{
						Logger.Log(Level.Warning, "Login to {0} failed with status {1}. Retry login in {2} minutes.", 
							Settings.Default.EnterpriseIPAddress,
							lStatus.ToString(),
							mRetryInterval/60000);
						Thread.Sleep(mRetryInterval);
					} else
					{
						Logger.Log(Level.Info, "Login SUCCESSFUL to {0}. Logged in as user {1}. Only local printing will be handled for this user.", 
							Settings.Default.EnterpriseIPAddress,
							Settings.Default.Username);
					}
				}
				else
				{
                    lStatus = Authentication.Instance.LoginProcess(Settings.Default.EnterpriseIPAddress, true);
					if (lStatus != LoginStatus.Success)
					{
						Logger.Log(Level.Warning, "Login to {0} failed with status {1}.  Retry login in {2} minutes", 
							Settings.Default.EnterpriseIPAddress, 
							lStatus, 
							mRetryInterval/60000);
						Thread.Sleep(mRetryInterval);
					} else
					{
						Logger.Log(Level.Info, "Login SUCCESSFUL to {0}. Logged in as a process.  When logged in as a process, all mailing and network printing is handled for all users.", Settings.Default.EnterpriseIPAddress);
					}					
				}
			}
		}

		private static void Logout()
		{
			// Logout is skipped when no login succeeded.
			if (Authentication.Instance.IsLoggedIn)
				Authentication.Instance.Logout();
		}

		/// <summary>
		/// Starts the report writer timer
		/// </summary>
		private void StartReportWriter()
		{
			mReportTimer = new Timer();
			// CheckReportsSeconds defaults to 00:00:05, giving 5000 ms.
			mReportTimer.Interval = Settings.Default.CheckReportsSeconds.TotalMilliseconds;
			mReportTimer.Elapsed += ReportTimerElapsed;
			mReportTimer.Start();
		}

		private void ReportTimerElapsed(object sender, ElapsedEventArgs e)
		{
			try
			{
				// Stopping first keeps ticks from overlapping; the finally block restarts it, so
				// the next tick comes one interval after this one ends. Re-reading the interval
				// applies changed settings.
				mReportTimer.Stop();
				mReportTimer.Interval = Settings.Default.CheckReportsSeconds.TotalMilliseconds;

				// Runs once per calendar day on the first tick after the day changes, including
				// 365 to 1 at year end.
				if (mCurrentDay.DayOfYear != DateTime.Now.DayOfYear)
				{
					mCurrentDay = DateTime.Now;
					ResetDailyCounters();
				}

				// Reports are processed before schedules within the same tick.
				mReports.ProcessReports();

                mSchedules.ProcessPendingSchedules();
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, string.Format("ReportingService.ReportTimerElapsed:  An error has occurred while processing reports.  Re-trying in 5 seconds.  The error was: {0}", ex.ToString()));
			}
			finally
			{
				// Restarts even after an error, so one failed tick does not end polling.
				mReportTimer.Start();
			}
		}

		/// <summary>
		/// Reset any counters that need to be reset nightly
		/// </summary>
		private void ResetDailyCounters()
		{
			// Only the Today counters are reset; the SinceStart counters keep counting.
			try
			{
				//Reset daily counters at the beginning of the day (i.e. ReportsProcessed Today)
				CounterHelper<ReportCounters> counters = PerformanceHelper.CreateCounterHelper<ReportCounters>();
				counters.Reset(ReportCounters.FailedReportsToday);
				counters.Reset(ReportCounters.NoDataReportsToday);
				counters.Reset(ReportCounters.TotalReportsToday);
				counters.Reset(ReportCounters.CompletedReportsToday);
				counters.Reset(ReportCounters.FailedDistributionToday);
				counters.Reset(ReportCounters.FailedMailToday);
				counters.Reset(ReportCounters.FailedPrintToday);
				counters.Reset(ReportCounters.ReportsMailedToday);
				counters.Reset(ReportCounters.ReportsPrintedToday);

				counters.Reset(ReportCounters.AverageReportsPerScheduleToday);
				counters.Reset(ReportCounters.SchedulesSubmittedToday);
			}
			catch (Exception ex)
			{
				string strMessage = String.Format("An attempt to create or reset the performance monitor counters has caused an exception.  The reporting service will continue to run, however, the counters will be unavailable to Performance Monitor. " + ex.ToString());
				new ZenvafenSystemMessage("REP0025", strMessage, Level.Error);
				Logger.Log(Level.Error, "ReportingService.ResetDailyCounters" + ex.ToString());
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			//
			// ReportingService
			// 
			this.ServiceName = "Service1";

		}
		#endregion
	}
}
