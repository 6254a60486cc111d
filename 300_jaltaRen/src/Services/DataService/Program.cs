/*
 * Starts the data processor as a Windows service when launched with no arguments, or as an
 * in-process console session when any argument is given. Both paths configure logging and build a
 * DataService. The console path also stops an installed running copy and starts the service
 * directly. It then reads commands that queue summarize, ACD inspector or SMDR inspector jobs
 * through SummarizeController for a typed date and count. The three job helpers share one cached
 * array of media server keys. Unhandled exceptions are logged and, when enabled, sent as an error
 * report.
 */
using System;
using System.Data.SqlClient;
using System.Net;
using System.ServiceProcess;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Mediums;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.IO;
using jaltaRen.BAL.Settings;
using jaltaRen.BAL.DataAnalysis.SummarizeServer;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;
using System.Threading;
using jaltaRen.Framework.Common.Logging.Core;

namespace jaltaRen.Services.DataService
{
	class Program
	{
		static void Main(string[] args)
		{
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls13 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls;

			// Registered first, so exceptions thrown while the service is being built or started,
			// in either mode, still reach the handler.
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

			// Any argument, whatever its text, selects console mode.
			if (args.Length > 0)
			{
				Console.WriteLine("Running interactivly");
				ConfigureLogging(true);
				// An installed copy running under the service manager is stopped before this
				// in-process instance starts.
				StopServices();
				var svc = new DataService();
				svc.Start();

				//run interactively
				bool stop = false;
				while (!stop)
				{
					Logger.Log(Level.Info, "To exit type exit");
					// End of input exits like "exit".
					var txt = Console.ReadLine() ?? "exit";
					// Commands are matched by lower-cased prefix in this order, so any input
					// starting with "e" stops. "sum" and "smdr" are told apart by their second
					// letter, and anything starting with "c" clears the screen.
					if (txt.ToLower().StartsWith("e"))
					{
						svc.Stop();
						stop = true;
					}
					else if (txt.ToLower().StartsWith("sum"))
					{
						Console.WriteLine("Submit Summarize Job");
						Console.WriteLine("Enter a date YYYY/MM/DD");
						DateTime date = DateTime.Now;
						// TryParse sets date to DateTime.MinValue on failure, so no job is queued
						// in that case.
						if (DateTime.TryParse(Console.ReadLine(), out date) == false)
						{
							Console.WriteLine("Bad date");
							continue;
						}

						Console.WriteLine("Enter Number of Jobs to Queue.");
						// Text that is not a number is rejected and no job is queued.
						int jobs;
						if (int.TryParse(Console.ReadLine(), out jobs) == false)
						{
							Console.WriteLine("Bad number");
							continue;
						}

						// A count of zero or less queues nothing; each pass calls the controller
						// once with the same date.
						for (int i = 0; i < jobs; i++)
						{
							PerformSummarize(date);
						}
					}
					else if (txt.ToLower().StartsWith("acd"))
					{
						Console.WriteLine("Submit acd Job");
						Console.WriteLine("Enter a date YYYY/MM/DD");
						DateTime date = DateTime.Now;
						if (DateTime.TryParse(Console.ReadLine(), out date) == false)
						{
							Console.WriteLine("Bad date");
							continue;
						}

						Console.WriteLine("Enter Number of Jobs to Queue.");
						int jobs;
						if (int.TryParse(Console.ReadLine(), out jobs) == false)
						{
							Console.WriteLine("Bad number");
							continue;
						}

						for (int i = 0; i < jobs; i++)
						{
							PerformACDInspector(date);
						}
					}
					else if (txt.ToLower().StartsWith("smdr"))
					{
						Console.WriteLine("Submit smdr Job");
						Console.WriteLine("Enter a date YYYY/MM/DD");
						DateTime date = DateTime.Now;
						if (DateTime.TryParse(Console.ReadLine(), out date) == false)
						{
							Console.WriteLine("Bad date");
							continue;
						}

						Console.WriteLine("Enter Number of Jobs to Queue.");
						int jobs;
						if (int.TryParse(Console.ReadLine(), out jobs) == false)
						{
							Console.WriteLine("Bad number");
							continue;
						}

						for (int i = 0; i < jobs; i++)
						{
							PerformSMDRInspector(date);
						}
					}
					else if (txt.ToLower().StartsWith("c"))
					{
						Console.Clear();
					}
					else
					{
						Logger.Log(Level.Warning, "Invalid arguments");
					}
				}
			}
			else
			{
				ConfigureLogging(false);
				// Run as a service
				ServiceBase[] servicesToRun = new ServiceBase[]
				{
				new DataService()
				};

				ServiceBase.Run(servicesToRun);
			}
		}

		private static void PerformSummarize(DateTime date)
		{
			loadMedias();
			// The same date is passed as both bounds of the range.
			SummarizeController.Summarize(medias, date, date);

		}
		private static void PerformACDInspector(DateTime date)
		{
			loadMedias();
			SummarizeController.ACDInspector(medias, date);
		}
		private static void PerformSMDRInspector(DateTime date)
		{
			loadMedias();
			SummarizeController.SMDRInspector(medias, date);
		}

		private static Guid[] medias;
		/// <summary>
		/// Media server keys are fetched once and reused by every later job. The fetch is repeated
		/// only while the cached array is null or empty, so servers added later are not picked up
		/// for the life of the process.
		/// </summary>
		private static void loadMedias()
		{
			if (medias == null || medias.Length == 0)
			{
				var servers = SummarizeController.GetMediaServers();
				medias = new Guid[servers.Length];
				for (int i = 0; i < servers.Length; i++)
				{
					medias[i] = servers[i].Pkey;
				}
			}
		}

		//------------------------------------------------------
		private static void StopServices()
		{
			try
			{
				System.ServiceProcess.ServiceController ctl =
				 new System.ServiceProcess.ServiceController("jaltaRen Data Processor Service");
				// Status throws if no service of that name exists; the catch below logs it and the
				// interactive start continues.
				if (ctl != null && ctl.Status == ServiceControllerStatus.Running)
				{
					Logger.Log(Level.Info, "Stoping jaltaRen Data Processor Service");
					ctl.Stop();
					// WaitForStatus throws a timeout if the service has not stopped within 20
					// seconds; this is also logged rather than ending startup.
					ctl.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 20));
					Thread.Sleep(5000);
				}
			}
			catch (Exception err)
			{
				Logger.Log(Level.Error, "Can't stop service {0}", err);
			}
		}
		//------------------------------------------------------

		static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// The empty catch keeps a failure in logging or reporting from raising a second
			// exception inside the handler.
			try
			{
				Exception ex = (Exception)e.ExceptionObject;
				Logger.Log(Level.Fatal, "Unhandled Exception {0}", ex);

				if (jaltaRen.Framework.ContactCenterManagement.Diagnostics.ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
				{
					// Waits at most 8 seconds for the report task before returning.
					jaltaRen.Framework.ContactCenterManagement.Diagnostics.ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(ex, "").Wait(8000);
				}
			}
			catch
			{
			}
		}
		//------------------------------------------------------

		private static void ConfigureLogging(bool supportsInteractiveConsole)
		{
			// Any failure is swallowed, leaving in place whatever mediums were added before it.
			try
			{
				TextLogger logger = new TextLogger(
					Path.Combine(jaltaRen.BAL.Settings.Common.LogsDir, "DataProcessor.log"), 10000000, 3, true);
				logger.UseFlatFileFormat = true;
				Logger.Detailed.AddLoggerMedium(logger);

				EventViewerLogger evlogger = new EventViewerLogger("DataProcessorService", "jaltaRen");
				evlogger.UseFlatFileFormat = true;
				// The event log medium is registered with Level.Error, unlike the file and console
				// mediums.
				Logger.Detailed.AddLoggerMedium(Level.Error, evlogger, string.Empty, false);

				if (supportsInteractiveConsole)
				{
					ConsoleLogger clogger = new ConsoleLogger();
					Logger.Detailed.AddLoggerMedium(clogger);
				}

				// The level comes from Properties.Settings, not from
				// SummarizeServerSettings.GetLoggingLevel.
				Logger.Detailed.LoggingLevel = (Level)Properties.Settings.Default.LoggingLevel;

				Properties.Settings.Default.WatchConfiguration();
			}
			catch (Exception)
			{
			}
		}
		//------------------------------------------------------
	}
}
