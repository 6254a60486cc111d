#region Using Directives

using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections;
using System.Configuration.Install;
using System.Reflection;
using System.ServiceProcess;
using System.Net;

#endregion Using Directives

namespace SQLWriterService
{
    /// <summary>
    /// Entry point for both the installed service and the console mode; any command-line argument
    /// selects console mode.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        private static void Main( string[] args )
        {
            //
            // select the tls protocol versions
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            //
            // add feedback catcher
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            //
            // are we running as an interactive console (debug)
            //
            if (args.Length > 0)
            {
                // From here on only the first argument is read; anything other than /i or /u
                // starts the interactive loop.
                Console.WriteLine( "Running interactively" );
                //
                // set up logging on the console
                //
                ConfigureLogging( true );

                //
                // stop other services that might be running
                //
                StopServices();
                //
                // process other command lines here. Install/Uninstall 
                if ( args[0] == "/i" )
                {
                    Console.WriteLine( "Installing" );
                    Install();
                    // Holds the console open so the install output can be read before the process
                    // exits.
                    Console.ReadLine();
                    return;
                }

                if ( args[0] == "/u" )
                {
                    Console.WriteLine( "Uninstalling" );
                    Uninstall();
                    Console.ReadLine();
                    return;
                }

                // The service object is created directly here, so OnStart never runs and no
                // auto-recovery is set up in console mode.
                var svc1 = new SQLWriterService();
                var exiting = false;
                while ( !exiting )
                {
                    // ConfigureService retries until it succeeds and runs again on every pass of
                    // the loop, so each command line is handled by a fresh set of queue
                    // processors.
                    svc1.ConfigureService();

                    Logger.Log( Level.Command, "To exit type exit" );
                    Logger.Log( Level.Command, "To post messages to queue. type queuename:sql statement" );
                    Logger.Log( Level.Command, "To count messages on a queue. type count:queuename" );

                    var line = Console.ReadLine() ?? "exit";

                    // Apart from "count", only the first letter counts, so any line starting with "e",
                    // "c" or "a" is a command, and a queue name starting with one of those letters can
                    // never be posted to from here.
                    if ( line.ToLower().StartsWith( "e" ) )
                    {
                        svc1.TearDownService();
                        exiting = true;
                        // Processors are torn down only on exit, so each new pass adds processors
                        // next to those already running.
                        continue;
                    }
                    else if ( line.ToLower().StartsWith( "c" ) && !line.ToLower().StartsWith( "count" ) )
                    {
                        Console.Clear();
                        continue;
                    }
                    else if ( line.ToLower().StartsWith( "a" ) )
                    {
                        svc1.AuditAll();
                        continue;
                    }
                    // Get Count for a queue.
                    var terms = line.Split( new string[] { ":" }, 2, StringSplitOptions.RemoveEmptyEntries );

                    // A line with no colon, or an empty part on either side of it, gives fewer
                    // than two terms.
                    if ( terms.Length < 2 )
                    {
                        Logger.Log( Level.Warning, "Invalid arguments" );
                        continue;
                    }

                    try
                    {
                        // The comparison ignores case, so "Count:queue" and "COUNT:queue" both ask
                        // for a count.
                        if (String.Compare(terms[0].Trim(), "count", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                        {
                            var count = jaltaRen.Framework.Common.MessageQueueing.MessageQueueUtilities.GetMessageCount( terms[1].Trim() );
                            Logger.Log( Level.Command, "Count of messages : " + count.ToString() );
                        }
                        else
                        {
                            var queueName = terms[0].Trim();
                            var sql = terms[1].Trim();
                            // An optional trailing term repeats the post, as in "queue:sql:10" to
                            // send the same statement 10 times. Other colons stay in the statement.
                            int count = 1;

                            var lastColon = sql.LastIndexOf( ':' );
                            int repeat;
                            if (lastColon >= 0 && int.TryParse( sql.Substring( lastColon + 1 ), out repeat ))
                            {
                                // A non-numeric trailing term is kept as part of the statement.
                                count = repeat;//number of  times to post message to msmq
                                sql = sql.Substring( 0, lastColon ).Trim();
                            }

                            for (int i = 0; i < count; i++)
                            {
                                jaltaRen.Framework.Sql.AsyncSqlCommandProcessor.Send( sql, queueName );
                            }
                        }
                    }
                    catch ( Exception ex )
                    {
                        Logger.Log( Level.Error, "Error {0}", ex );
                        continue;
                    }
                }
            }
            else
            {
                //
                // set up logging to go to the logs folder
                // 
                ConfigureLogging( false );
                ServiceBase[] ServicesToRun = { new SQLWriterService() };
                ServiceBase.Run( ServicesToRun );
            }
        }

        /// <summary>
        /// Stops the installed service before console work so it and this process don't both read
        /// the same queues. The waits add up to about 25 seconds at most.
        /// </summary>
        private static void StopServices()
        {
            try
            {
                using ( var sl = new ServiceController( "jaltaRen SQLWriter" ) )
                if ( sl != null )
                {
                    if ( sl.Status == ServiceControllerStatus.Running )
                    {
                        Logger.Log( Level.Command, "Stopping jaltaRen SQLWriter service" );
                        sl.Stop();
                        sl.WaitForStatus( ServiceControllerStatus.Stopped, new TimeSpan( 0, 0, 20 ) );
                        // leave a little extra time for messages to be cleared out of memory.
                        System.Threading.Thread.Sleep( 5000 );
                    }
                }
            }
            catch ( Exception ex )
            {
                Logger.Log( Level.Error, "Can't stop service - {0}", ex );
            }
            return;
        }

        #region install and uninstall

        /// <summary>
        /// Installs through a TransactedInstaller, so a failure part-way rolls back whatever was
        /// already done.
        /// </summary>
        public static void Install()
        {
            try
            {
                var ti = new TransactedInstaller();
                // the install process
                var pi = new ProjectInstaller();
                ti.Installers.Add( pi );
                // The installer needs the path of this executable to register it as the service
                // binary.
                var path = string.Format( "/assemblypath={0}", Assembly.GetExecutingAssembly().Location );

                // no state to preserve or change
                String[] cmdline = { path };
                var ctx = new InstallContext( "", cmdline );
                ti.Context = ctx;
                // Install needs a state dictionary, even an empty one; Uninstall is passed null.
                ti.Install( new Hashtable() );
            }
            catch ( Exception ex )
            {
                Logger.Log( Level.Error, "Install failed - {0}", ex );
            }
        }

        public static void Uninstall()
        {
            try
            {
                var ti = new TransactedInstaller();
                // the install process
                var pi = new ProjectInstaller();
                ti.Installers.Add( pi );
                var path = string.Format( "/assemblypath={0}", Assembly.GetExecutingAssembly().Location );

                // no state to preserve or change
                String[] cmdline = { path };
                var ctx = new InstallContext( "", cmdline );
                ti.Context = ctx;
                ti.Uninstall( null );
            }
            catch ( Exception ex )
            {
                Logger.Log( Level.Error, "UnInstall failed - {0}", ex );
            }
        }
        #endregion install and uninstall

        /// <summary>
        /// Last-chance handler. Logging and sending the report are both wrapped so that a failure
        /// here can't throw from inside the handler.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) 
        {
            try
            {
                var ex = (Exception)e.ExceptionObject;
                Logger.Log(Level.Critical, "Unhandled Exception - {0}", ex);

                // Send error report
                if (jaltaRen.Framework.ContactCenterManagement.Diagnostics.ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
                {
                    // Waits at most 8 seconds for the report so process shutdown isn't held up
                    // much longer.
                    jaltaRen.Framework.ContactCenterManagement.Diagnostics.ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(ex, "").Wait(8000);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The parameter isn't used: both modes log to the same logs folder at Information level.
        /// </summary>
        private static void ConfigureLogging( bool supportsInteractiveConsole )
        {
            try
            {

                Logger.Detailed.SetupStandardLogging( Common.LogsDir, Level.Information );
            }
            catch ( Exception )
            {
                // can't log if this fails.
            }
        }
    }
}
