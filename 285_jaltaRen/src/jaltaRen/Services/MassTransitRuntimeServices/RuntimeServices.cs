/*
 * Topshelf service control that keeps trying to bring up the MassTransit subscription service in
 * the background. Start returns at once and begins a retry loop. Each attempt runs on a task that
 * ensures the database and schema exist, then starts the service resolved from the factory.
 * Continuations on that task either publish the result to the global ready flag or, on failure,
 * wait up to five seconds and try again. Stop sets the shared shutdown event, which ends the loop
 * at its next check and cuts any wait short. The started flag and the event are shared between the
 * host thread and the task threads.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using Topshelf;

namespace jaltaRen.Services.MassTransitRuntimeServices {

    public class RuntimeServices : ServiceControl {

        /// <summary>
        /// Typed factory from the container; Start and Stop each call Resolve to get the
        /// subscription service.
        /// </summary>
        private readonly SubscriptionServiceFactory mSubscriptionService;
        private ManualResetEvent mShutdownEvent;
        /// <summary>
        /// Set by the task thread once Start succeeds, and read by the continuation and by Stop.
        /// </summary>
        private bool mSubscriptionServiceStarted;

        public ManualResetEvent ShutdownEvent {
            // Created on first access and reused afterwards, so Reset and Set act on the same
            // event.
            get { return mShutdownEvent ?? (mShutdownEvent = new ManualResetEvent(false)); }
        }

        public RuntimeServices(SubscriptionServiceFactory subscriptionService) {
            mSubscriptionService = subscriptionService;
        }

        public bool Start(HostControl hostControl) {
            // Only when running from a console: stops an installed Windows service with the same
            // name, so the two do not compete.
            if (Environment.UserInteractive) {
                StopServiceIfRunning();
            }

            // Clears a signal left by an earlier Stop; otherwise the first check in the loop would
            // exit at once.
            ShutdownEvent.Reset();
            mSubscriptionServiceStarted = false;

            // Does not wait for success, so Topshelf sees the service as started while attempts go
            // on in the background.
            StartSubscriptionServiceUntilSuccessful();
            return true;
        }

        /// <summary>
        /// Attempts to start the subscription service if its not started yet.  Uses a task to start the service, that way if it fails it doesn't lock up the
        /// calling thread.
        /// </summary>
        private void StartSubscriptionServiceUntilSuccessful() {
            // WaitOne(0) only polls the event; it returns true once Stop has run, which ends the
            // loop.
            if (ShutdownEvent.WaitOne(0)) {
                Logger.Log(Framework.Common.Logging.Level.Debug, "Shutdown event is set. Exiting subscription service setup.");
                return;
            }

            var startTask = Task.Factory.StartNew(StartSubscriptionService);

            // Runs only if the attempt returned without throwing, and copies the started flag into
            // the global ready setting.
            startTask
                .ContinueWith(t => {
                    Logger.Log(Framework.Common.Logging.Level.Debug, "Setting Mass Transit Ready to {0}", mSubscriptionServiceStarted);
                    BAL.Settings.Common.IsMassTransitReady = mSubscriptionServiceStarted;
                    if (!BAL.Settings.Common.IsMassTransitReady) {
                        Logger.Log(Framework.Common.Logging.Level.Info, "Attempting to start subscription once again - {0}", Environment.StackTrace);
                        // Retries with no delay.
                        StartSubscriptionServiceUntilSuccessful();
                    } else {
                        Logger.Log(Framework.Common.Logging.Level.Debug, "Startup successful!");
                    }
                }, TaskContinuationOptions.OnlyOnRanToCompletion);

            // Runs only if the attempt threw. An "already running" message anywhere in the
            // exception chain is logged as a warning; anything else is logged in full.
            startTask
                .ContinueWith(t => {
                    if (t.Exception != null) {
                        if (InnerExceptionsHasTheMessage(t.Exception, "An instance of the service is already running")) {
                            Logger.Log(Framework.Common.Logging.Level.Warning, t.Exception.Message);
                        } else {
                            Logger.Log(t.Exception);
                        }
                    } else {
                        Logger.Log(Framework.Common.Logging.Level.Warning, "t.Exception is null!");
                    }
                    Logger.Log(Framework.Common.Logging.Level.Warning, "Failed to start Mass Transit Runtime Services.  Retrying in 5 seconds");
                    // Returns early if Stop sets the event, and the call below then sees the event
                    // and exits without starting another attempt.
                    ShutdownEvent.WaitOne(TimeSpan.FromSeconds(5));
                    StartSubscriptionServiceUntilSuccessful();
                }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Any exception here faults the task and triggers the delayed retry. The steps run in
        /// order: create the database, deploy the schema if needed, then start the service.
        /// </summary>
        private void StartSubscriptionService() {
            // Setup database
            new System.Data.Entity.DbContext(GetConnectionString()).Database.CreateIfNotExists();

            // Run sql script
            if (WeNeedToRunSqlScript()) {
                // A relative path, so it is resolved against the process's current directory.
                RunScript("SetupSQLServer.sql");
            }

            // Start subscription service
            mSubscriptionService.Resolve().Start();
            // Reached only after Start returns without throwing.
            mSubscriptionServiceStarted = true;
        }

        /// <summary>
        /// Follows the InnerException chain with a case-sensitive substring match. For an
        /// AggregateException it checks the aggregate's own message, then its first inner exception
        /// and so on down.
        /// </summary>
        private static bool InnerExceptionsHasTheMessage(Exception exception, string message) {
            if (exception.Message.Contains(message)) {
                return true;
            }

            if (exception.InnerException != null) {
                return InnerExceptionsHasTheMessage(exception.InnerException, message);
            }
            return false;
        }

        /// <summary>
        /// Checks to see if the subscription database exists.  We simply
        /// want to ensure that the database is there and the schema has been deployed.
        /// </summary>
        private static bool WeNeedToRunSqlScript() {
            // Reading the SubscriptionSaga table is the probe: any SqlException, such as a missing
            // table, means the script must run. Other exception types propagate to the caller.
            using (var sqlConnection = new SqlConnection(GetConnectionString())) {
                var sqlCommand = new SqlCommand("SELECT * from [SubscriptionSaga]", sqlConnection);
                var rows = 0;
                try {
                    sqlConnection.Open();
                    var reader = sqlCommand.ExecuteReader();
                    while (reader.Read()) {
                        rows++;
                    }
                    reader.Close();
                } catch (SqlException ex) {
                    return true;
                }

                // The row count is used only for this log line.
                Logger.Log(Framework.Common.Logging.Level.Verbose, "Read {0} subscriptions", rows);
                return false;
            }
        }

        /// <summary>
        /// Builds a connection string given the database credentials saved inside of the application.
        /// </summary>
        public static string GetConnectionString() {
            // An empty setting is only logged. The builder below then yields a string that holds
            // just the catalog, and the later connection fails.
            var dbSettings = BAL.Settings.Server.MCCConnectionString;
            if (string.IsNullOrEmpty(dbSettings)) {
                Logger.Log(Framework.Common.Logging.Level.Fatal, "MCC Database string is empty.  Check that your MCCConnectionString is present");
            }

            // Always targets the ZENVAFENRuntimeServices database, whatever catalog the configured
            // string names.
            var connectionStringBuilder = new SqlConnectionStringBuilder(dbSettings) {
                InitialCatalog = "ZENVAFENRuntimeServices"
            };
            return connectionStringBuilder.ToString();
        }

        /// <summary>
        /// Runs a particular script file against the runtime database.
        /// </summary>
        public static void RunScript(string scriptFile) {
            // Splits the script into batches at lines that read GO, ignoring case and surrounding
            // spaces, and sends each batch on one open connection. For example, "CREATE ...",
            // "go", "INSERT ...", "GO" gives two ExecuteNonQuery calls.
            using (var dbConnection = new SqlConnection(GetConnectionString())) {
                dbConnection.Open();
                Logger.Log(Framework.Common.Logging.Level.Debug, "Running SetupSqlServer script...");

                const string Go = "GO";
                var line = new StringBuilder();
                using (var txtReader = new StringReader(File.ReadAllText(scriptFile))) {
                    var sqlCommand = new SqlCommand {
                        CommandType = System.Data.CommandType.Text,
                        Connection = dbConnection
                    };
                    using (sqlCommand) {
                        // Peek returns -1 at end of text, which ends the loop.
                        while (txtReader.Peek() > -1) {
                            var fileLine = txtReader.ReadLine();
                            if (fileLine.Trim().ToUpper() == Go) {
                                sqlCommand.CommandText = line.ToString();
                                sqlCommand.ExecuteNonQuery();
                                // Starts an empty buffer so the next batch does not repeat the
                                // last one.
                                line = new StringBuilder();
                                continue;
                            }

                            line.Append(fileLine);
                            // Rejoins lines with CRLF, because ReadLine strips the line endings.
                            line.Append("\r\n");
                        }
                    }
                }
                Logger.Log(Framework.Common.Logging.Level.Debug, "Done running SetupSqlServer script.");
            }
        }

        /// <summary>
        /// Sets the shutdown event first, so no new attempt starts while stopping. The ready flag
        /// is cleared and the service stopped only if an attempt succeeded. Any exception is logged
        /// and reported to Topshelf as false.
        /// </summary>
        public bool Stop(HostControl hostControl) {
            try {
                ShutdownEvent.Set();
                if (mSubscriptionServiceStarted) {
                    Logger.Log(Framework.Common.Logging.Level.Debug, "Setting Mass Transit Ready to false");
                    BAL.Settings.Common.IsMassTransitReady = false;
                    mSubscriptionService.Resolve().Stop();
                }
            } catch (Exception ex) {
                Logger.Log(Framework.Common.Logging.Level.Warning, "An exception happened while trying to stop the service: {0}", ex);
                return false;
            }
            return true;
        }

        private static void StopServiceIfRunning() {
            try {
                // Uses the same name as Topshelf's SetServiceName in Program.
                var service = new ServiceController(typeof(Program).Namespace);
                if (service.Status == ServiceControllerStatus.Running) {
                    Logger.Log(Framework.Common.Logging.Level.Debug, "Stopping {0}", typeof(Program).Namespace);
                    service.Stop();
                    // Waits at most 10 seconds. A timeout throws, and the catch below logs it and
                    // lets the console run go on.
                    service.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 10));
                }
            } catch (Exception ex) {
                Logger.Log(Framework.Common.Logging.Level.Warning, "Can't stop service: {0}", ex);
            }
        }
    }
}
