/*
 * Runs either as a Windows service or as an interactive console host that does the same work. Main
 * sets the TLS versions, registers global exception hooks, and handles the "/i" and "/u" install
 * and uninstall arguments before logging is configured. It then picks service or console mode
 * through Environment.UserInteractive. Console mode stops an installed copy that is running,
 * installs performance counters, logs in to the enterprise server and runs a ServiceStarter on a
 * background task until the user quits. Install and Uninstall wrap ProjectInstaller in a
 * TransactedInstaller that points at this executable.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using System;
using System.Collections;
using System.Configuration.Install;
using System.Reflection;
using System.ServiceProcess;
using System.Threading.Tasks;
using Storage.Services;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Threading;
using jaltaRen.BAL.Settings;

namespace Storage
{
	internal class Program
	{
		static void Main(string[] args)
		{
			try
			{
				System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls13 | System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls;

				// The hooks are registered first so that failures during install, logging setup or
				// startup still reach them.
				AppDomain.CurrentDomain.UnhandledException += appDomain_UnhandledException;
				TaskScheduler.UnobservedTaskException += taskScheduler_UnobservedTaskException;

				// Only the first argument is read, and only "/i" and "/u" act on it; any other
				// value falls through to normal startup.
				if (args.Length > 0)
				{
					switch (args[0])
					{
						case "/i":
							Console.WriteLine("Installing");
							Install();
							return;

						case "/u":
							Console.WriteLine("Uninstalling");
							Uninstall();
							return;
					}
				}

				ConfigureLogging();

				// A process started by the Service Control Manager is not interactive, while one
				// run from a prompt or a debugger is.
				if (!Environment.UserInteractive)
					InitService();
				else
					InitConsole();
			}
			catch (Exception ex)
			{
				Logger.Log( ex );
			}
		}

		static void appDomain_UnhandledException( object sender, UnhandledExceptionEventArgs e )
		{
			// ExceptionObject need not be an Exception; in that case ex is null, and the error
			// report is still built with null.
			var ex = e.ExceptionObject as Exception;

			try
			{
				if ( ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled() )
				{
					// Waits at most 8000 ms (8 s) for the report to send; any failure in reporting
					// is swallowed so that the log line below is still written.
					ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport( ex ).Wait( 8000 );
				}
			}
			catch { }

			if ( ex != null )
				Logger.Log( Level.Always, "UNHANDLED EXCEPTION {0}", ex );
			else
				Logger.Log( Level.Always, "UNHANDLED EXCEPTION - Unexpected ExceptionObject type" );
		}

		/// <summary>
		/// SetObserved stops the runtime from escalating the exception, and returning true for
		/// every inner exception keeps Handle from rethrowing an AggregateException.
		/// </summary>
		static void taskScheduler_UnobservedTaskException( object sender, UnobservedTaskExceptionEventArgs eventArgs )
		{
			// Mark observed so the runtime doesn't rethrow the exception
			eventArgs.SetObserved();

			// Handle the exception
			eventArgs.Exception.Handle( ex =>
			{
				Logger.Log( Level.Always, "UnobservedTaskException {0}", ex );
				Logger.Log( ex );
				return true;
			} );
		}

		static void InitService()
		{
			try
			{
				Logger.Log( Level.Info, "Initializing {0}...", AppDomain.CurrentDomain.FriendlyName );

				var ServicesToRun = new ServiceBase[]
					{
						// Define all services to run in this executable
						new StartServices()
					};
				Logger.Log( Level.Info, "About to run {0}...", AppDomain.CurrentDomain.FriendlyName );
				// ServiceBase.Run blocks until every service in the array has stopped.
				ServiceBase.Run( ServicesToRun );
			}
			catch ( Exception ex )
			{
				Logger.Log( ex );
			}

			// Reached after a normal stop and after a logged failure alike, so the detailed log is
			// drained on both paths.
			Logger.Detailed.WaitUntilFinishedProcessing();
		}

		static void InitConsole()
		{
			try
			{
				// Stops the installed service so that only this console instance runs the
				// services.
				StopServiceIfRunning();

				PerformanceCounterInstaller.InstallPerformanceCounters();

				//---- Login to Enterprise Server
				Authentication.Instance.LoginProcess(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress, true, null, null);

				// If login fails, nothing is started; the method still reaches the log drain at
				// the end.
				if (!Authentication.Instance.IsLoggedIn)
				{
					Logger.Log(Level.Alert, "Unable to Login To server {0}!", Common.EnterpriseIPAddress);
					return;
				}

				var ms = new ServiceStarter();
				// Start runs on a thread-pool task so the main thread stays free to read the
				// console; an exception from that task is not observed here.
				Task.Factory.StartNew(ms.Start);

				bool complete = false;
				while (!complete)
				{
					Console.WriteLine("Enter 'i' to Install Service, 'u' to Uninstall Service and 'q' to Quit.");
					var input = System.Console.ReadLine();

					// Unrecognised input just shows the prompt again; null at end of stream
					// quits.
					if (input == "i")
						Install();
					else if (input == "u")
						Uninstall();
					else if (input == "q" || input == null)
					{
						// Reached on "q" and on null, which ReadLine returns at end of input, so a
						// closed stdin also stops the services.
						ms.Stop();
						complete = true;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log( ex );
			}

			Logger.Detailed.WaitUntilFinishedProcessing();
		}

		static void ConfigureLogging()
		{
			try
			{
				// Any failure here is swallowed, so the process carries on without standard
				// logging rather than exiting.
				Logger.Detailed.SetupStandardLogging(jaltaRen.BAL.Settings.Common.LogsDir, Level.Debug);
			}
			catch (Exception)
			{
			}
		}

		public static void Install()
		{
			try
			{
				TransactedInstaller transactedInstaller = new TransactedInstaller();
				ProjectInstaller mi = new ProjectInstaller();
				transactedInstaller.Installers.Add(mi);
				// /assemblypath tells the installer which executable the service will launch, here
				// this same file.
				String path = String.Format("/assemblypath={0}", Assembly.GetExecutingAssembly().Location);
				String[] cmdline = { path };
				InstallContext ctx = new System.Configuration.Install.InstallContext("", cmdline);
				transactedInstaller.Context = ctx;
				// If any installer fails, TransactedInstaller rolls back the whole install; the
				// empty Hashtable holds saved state, whereas Uninstall passes null.
				transactedInstaller.Install(new Hashtable());
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Alert, "Install failed {0}", ex);
			}
		}

		public static void Uninstall()
		{
			try
			{
				TransactedInstaller transactedInstaller = new TransactedInstaller();
				ProjectInstaller mi = new ProjectInstaller();
				transactedInstaller.Installers.Add(mi);
				String path = String.Format("/assemblypath={0}", Assembly.GetExecutingAssembly().Location);
				String[] cmdline = { path };
				InstallContext ctx = new System.Configuration.Install.InstallContext("", cmdline);
				transactedInstaller.Context = ctx;
				transactedInstaller.Uninstall(null);
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Alert, "UnInstall failed: {0}", ex);
			}
		}

		private static void StopServiceIfRunning()
		{
			try
			{
				// The name must match ServiceName in ProjectInstaller. If no service with that
				// name exists, reading Status throws, and the exception is logged as an Alert. A
				// stop waits up to 20 s for Stopped and then another 5 s.
				using (var sc = new ServiceController("jaltaRen Storage Service"))
				if (sc.Status == ServiceControllerStatus.Running)
				{
					Logger.Log(Level.Info, "Stopping jaltaRen Storage Service");
					sc.Stop();
					sc.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 20));
					Thread.Sleep(5000);
				}
			}
			catch (System.Exception ex)
			{
				Logger.Log(Level.Alert, "Can't stop service: {0}", ex);
			}
		}
	}
}
