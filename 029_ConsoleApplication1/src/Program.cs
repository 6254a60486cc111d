/*
 * Runs a PBX simulation engine against localhost from the console. It sets the allowed TLS
 * protocols, starts file logging and hooks the unhandled-exception handler, all before loading and
 * playing the engine. Errors thrown by Load or Play are caught and printed in red. Exceptions that
 * escape elsewhere go to the handler, which logs them and may send an error report.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using System;
using jaltaRen.PBXSimulator;

namespace ConsoleApplication1
{
    class Program
    {
        private const bool ExecuteOnStartup = true;

        static void Main(string[] args)
        {
            // Enables TLS 1.0, TLS 1.1, TLS 1.2 and TLS 1.3 protocols, but disables SSL 3.0
            System.Net.ServicePointManager.SecurityProtocol = (System.Net.SecurityProtocolType)(System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls13);

            // The engine is built outside the try, so an exception from its constructor is not
            // printed by the catch block.
            var simulationEngine = new PBXSimulationEngine("localhost");
            try
            {
                InitializeLogging();
                // Register to log unhandled exceptions from this application
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException; 

                Console.Write("Loading...");
                simulationEngine.Load();
                Console.ForegroundColor = ConsoleColor.Green;
                Console.WriteLine("COMPLETE");
                Console.ResetColor();

                Console.Write("Playing...");
                simulationEngine.Play();
            }
            catch(Exception e)
            {
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine(e.ToString());
            }

            // Waits for Enter so the console stays open after playback or an error.
            Console.ReadLine();
        }

        #region Unhandled Exceptions

        /// <summary>
        /// Log Unhandled Exceptions
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = (Exception)e.ExceptionObject;

            Logger.Log(Level.ForceAllLogging, "Unhandled Exception {0}", ex);
            try
            {
                // The report send is limited to 8000 ms, and any failure is swallowed so that the
                // handler still logs the exception.
                if (ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
                    ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(ex, "").Wait(8 * 1000);
            }
            catch { }

            if (ex != null)
            {
                Logger.Log(Level.ForceAllLogging, "UNHANDLED EXCEPTION {0}", ex);
            }
            else
            {
                Logger.Log(Level.ForceAllLogging, "UNHANDLED EXCEPTION - Unexpected ExceptionObject type");
            }
        }

        private static void InitializeLogging()
        {
            const string method = "PBXSimulatorService - InitializeLogging";

            var rootDirectory = new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).Directory;
            // Logs go in a Logs folder beside the executing assembly, which is created on first
            // run.
            String logDir = rootDirectory.ToString() + "\\" + "Logs";

            if (!System.IO.Directory.Exists(logDir))
            {
                rootDirectory.CreateSubdirectory("Logs");
            }

            var fileLogger = new jaltaRen.Framework.Common.Logging.Mediums.TextLogger(logDir + "\\PBXSimulatorLogs.log", 10485760, 3, true);
            fileLogger.UseFlatFileFormat = true;
            jaltaRen.Framework.Common.Logging.Logger.Detailed.AddLoggerMedium(fileLogger);
            // The level is raised to All before the next line, so the initialization message is
            // recorded.
            jaltaRen.Framework.Common.Logging.Logger.Detailed.LoggingLevel = Level.All;
            jaltaRen.Framework.Common.Logging.Logger.Log(Level.All, method + " - Logging Initialized");
        }
        #endregion
    }
}
