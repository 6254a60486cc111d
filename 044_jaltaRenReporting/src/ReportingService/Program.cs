/*
 * Runs the reporting service either under the Windows service control manager or, when given any
 * argument, interactively from a console. Interactive runs log to the console, stop an installed
 * running copy of the service, and then install, uninstall, or host the service in-process. When
 * hosted, a command loop lets the operator exit, clear the screen, or mark reports in
 * tblReport_Base by setting FKState to 1. Unhandled exceptions are logged as fatal and, when
 * auto-send is enabled, reported first.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using jaltaRen.BAL.Settings;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Mediums;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using System.Security.Authentication;

namespace jaltaRen.Reporting.ReportingService
{
	static class Program
	{
		/// <summary>
		/// Main entry point for the application.
		/// </summary>
		static void Main(string[] args)
		{
            // Enables TLS 1.0 through 1.3 for connections made through ServicePointManager; it is
            // set before any connection is opened.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
			// Registered first so failures anywhere later in startup still reach the fatal log.
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

			// Any argument at all selects console mode; the service control manager starts the
			// process with none.
			if(args.Length > 0)
			{
				Console.WriteLine("Running interactively");
				ConfigureLogging(true);

				// Runs before every console action, so an installed instance is stopped before
				// install, uninstall or an in-process run.
				StopServices();

				if(args[0] == "/i")
				{
					Console.WriteLine("Installing");
					Install();
					// Keeps the console window open until Enter so the installer output can be
					// read.
					Console.ReadLine();
				}
				else if(args[0] == "/u")
				{
					Console.WriteLine("Uninstalling");
					Uninstall();
					Console.ReadLine();
				}
				else
				{
					// Start calls OnStart, which hands the work to a background thread, so the
					// command loop below stays responsive while login and report processing run.
					ReportingService service = new ReportingService();
					service.Start(args);
					bool blnDone = false;
					while(!blnDone)
					{
						Logger.Log(Level.Info, "To exit type exit");
						int nValue;
						// End of input exits like "exit".
						string r = Console.ReadLine() ?? "exit";
						// Only the first letter is checked, case-insensitively, so "exit", "E" or
						// "eject" all stop the service; the checks run in order e, c, s, then
						// number.
						if(r.ToLower().StartsWith("e"))
						{
							service.Stop();
							blnDone = true;
							Logger.Log(Level.Info, "Exiting");
						}
						else if(r.ToLower().StartsWith("c"))
						{
							Console.Clear();
						}
						else if (r.ToLower().StartsWith("s"))
						{
							SubmitAllReports();
						}
						else if (int.TryParse(r, out nValue))
						{
							SubmitReportType(r);
						}
						else
						{
							Logger.Log(Level.Warning, "Invalid arguments");
						}
					}
				}
			}
			else
			{
				ConfigureLogging(false);

				ServiceBase[] ServicesToRun;
				ServicesToRun = new ServiceBase[] 
							{ 
								new ReportingService()
							};
				// Blocks until the service control manager stops the service.
				ServiceBase.Run(ServicesToRun);
			}
		}

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;

            try
            {
                // Sending is capped at 8000 ms and any failure is swallowed, so the fatal log
                // entry below is always attempted.
                if (ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
                {
                    ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(ex, "").Wait(8000);
                }
            }
            catch { }

            // ExceptionObject need not be an Exception, in which case the cast yields null.
            if (ex != null)
                Logger.Log(Level.Fatal, "An AppDomain unhandled exception was thrown {0}", ex);
            else
                Logger.Log(Level.Fatal, "An AppDomain unhandled exception was thrown. Exception object not provided.");
        }

        /// <summary>
        /// Sets FKState to 1 on every row of tblReport_Base, with no filter; it is the same value
        /// SubmitReportType sets for a single report.
        /// </summary>
        private static void SubmitAllReports()
        {
            using (var sqlConnection = new SqlConnection(ConnectionUtilty.GetConnectionString()))
            {
                sqlConnection.Open();

                using (var sqlCommand = new SqlCommand("update tblReport_Base set FKState=1", sqlConnection))
                {
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }

        private static void SubmitReportType(string report)
        {
            using (var sqlConnection = new SqlConnection(ConnectionUtilty.GetConnectionString()))
            {
                sqlConnection.Open();

                using (var sqlCommand = new SqlCommand("update tblReport_Base set FKState=1 where FKReport=@report", sqlConnection))
                {
                    // The typed text is sent as a parameter value and is never spliced into the
                    // SQL.
                    sqlCommand.Parameters.AddWithValue("@report", (object)report ?? DBNull.Value);
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Event log gets Error and above only; the console medium is added only interactively; the
        /// text log goes to LogsDir under the entry assembly name with a size of 10485760 bytes (10
        /// MiB).
        /// </summary>
        private static void ConfigureLogging(bool supportsInteractiveConsole)
		{
			try
			{
				string svcName = Assembly.GetEntryAssembly().GetName().Name;

				EventViewerLogger evLogger = new EventViewerLogger(svcName, "jaltaRen")
					{
						UseFlatFileFormat = true
					};

				Logger.Detailed.AddLoggerMedium(Level.Error, evLogger, string.Empty);

				if(supportsInteractiveConsole)
				{
					ConsoleLogger console = new ConsoleLogger();
					Logger.Detailed.AddLoggerMedium(console);
				}

				TextLogger textLogger = new TextLogger(Path.Combine(jaltaRen.BAL.Settings.Common.LogsDir, svcName + ".log"), 10485760, 3, true) {UseFlatFileFormat = true};
				Logger.Detailed.AddLoggerMedium(textLogger);

				// The integer setting, 4 by default, is cast straight to Level.
				Logger.Detailed.LoggingLevel = (Level)Properties.Settings.Default.LoggingLevel;

                Properties.Settings.Default.WatchConfiguration();
			}
			catch(Exception ex)
			{
				// Also written to stderr because the logger may be the thing that failed to
				// configure.
				Console.Error.WriteLine("Logging configuration failed: {0}", ex);
				Logger.Log(Level.Error, "Logging configuration failed {0}", ex);
			}
		}

		/// <summary>
		/// Waits up to 20 seconds for the Stopped status and then 5 more; any exception, such as
		/// the service not being installed, is logged and ignored.
		/// </summary>
		private static void StopServices()
		{
			try
			{
				using (ServiceController oReportSvc = new ServiceController(@"jaltaRen Reporting Service"))
				if(oReportSvc != null && oReportSvc.Status == ServiceControllerStatus.Running)
				{
					Logger.Log(Level.Info, "Stoping jaltaRen Reporting Service");

					oReportSvc.Stop();
					oReportSvc.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 20));
					Thread.Sleep(5000);
				}
			}
			catch(Exception ex)
			{
				Logger.Log(Level.Error, "Can't stop service {0}", ex);
			}
		}

		/// <summary>
		/// Runs ProjectInstaller inside a TransactedInstaller pointed at this executable via
		/// /assemblypath; failures are logged, not rethrown.
		/// </summary>
		public static void Install()
		{
			try
			{
				TransactedInstaller transInstaller = new TransactedInstaller();
				ProjectInstaller install = new ProjectInstaller();
				transInstaller.Installers.Add(install);
				string path = String.Format("/assemblypath={0}", Assembly.GetExecutingAssembly().Location);
				string[] cmdline = { path };
				InstallContext ctx = new InstallContext("", cmdline);
				transInstaller.Context = ctx;
				transInstaller.Install(new Hashtable());
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "Install failed {0}", ex);
			}
		}
		public static void Uninstall()
		{
			try
			{
				TransactedInstaller transInstaller = new TransactedInstaller();
				ProjectInstaller install = new ProjectInstaller();
				transInstaller.Installers.Add(install);
				string path = String.Format("/assemblypath={0}", Assembly.GetExecutingAssembly().Location);
				string[] cmdline = { path };
				InstallContext ctx = new InstallContext("", cmdline);
				transInstaller.Context = ctx;
				// Uninstall is given no saved state from the install step.
				transInstaller.Uninstall(null);
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "UnInstall failed {0}", ex);
			}
		}
	}
}
