/*
 * Entry point for a console process that runs the case and contact migration once, and returns 0
 * on success or -1 on any failure. It sets up logging and takes a named mutex so that only one
 * instance runs. It checks the arguments, logs in to the enterprise service, then finds and checks
 * the search storage folder. It then builds a CaseContactMigrator whose message, case and contact
 * index controllers share one Elasticsearch client. Tenant, LDAP and queue-address settings come
 * from live collections. The result of Run becomes the exit code, and the finally block waits for
 * the log to flush on every path.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace StorageService.CaseContactMigration
{
    internal static class CaseContactMigratorMain
    {
        /// <summary>
        /// Created as initially owned, but the WaitOne check in Main decides whether this process
        /// may go on. The static field keeps the mutex referenced for the whole process lifetime.
        /// </summary>
        static readonly Mutex mMutex = new Mutex(true, "{04624dfe-db2f-42a2-8453-0288fb90fe25}");

        [STAThread]
        static int Main(string[] args)
        {
            try
            {
                Logger.Detailed.SetupStandardLogging(Common.LogsDir, Level.Info);

                // A zero timeout makes this a non-blocking test: if another process holds the
                // named mutex it returns false at once and this run exits with -1.
                if (!mMutex.WaitOne(TimeSpan.Zero, true))
                {
                    Logger.Log(Level.Critical, "An instance is already running");
                    return -1;
                }

                // Zero or one argument is accepted and more than one is rejected; the single
                // argument is not read anywhere in Main.
                if (args == null || args.Length > 1)
                {
                    Logger.Log(Level.Critical, "Invalid argument");
                    return -1;
                }

                Logger.Log(Level.Info, "Logging to ZENVAFEN Enterprise Service...");

                // Any login status other than Success ends the run with -1.
                if (Authentication.Instance.LoginProcess(Common.EnterpriseIPAddress, false, null, null) != LoginStatus.Success)
                {
                    Logger.Log(Level.Critical, "Failed to login to ZENVAFEN Enterprise Service.");
                    return -1;
                }

                Logger.Log(Level.Info, "Logged in to ZENVAFEN Enterprise Service!");

                var searchStoragePath = Common.MultimediaStoragePath;
                // A null or empty path from settings falls back to DataDirectory\SearchStorage
                // under the install folder, with a warning logged.
                if (string.IsNullOrEmpty(searchStoragePath))
                {
                    searchStoragePath = Path.Combine(Server.InstallDir, @"DataDirectory\SearchStorage");
                    Logger.Log(Level.Warning, "Multimedia Storage Path is Empty or Null in database, setting default storage path to {0}.", searchStoragePath);
                }

                if (!Directory.Exists(searchStoragePath))
                {
                    Logger.Log(Level.Critical, "Search Storage directory {0} does not exist", searchStoragePath);
                    return -1;
                }

                // An Archive subfolder under the storage path is taken to mean the Elasticsearch
                // migration has not finished, so this run stops with -1 and migrates nothing.
                if (Directory.Exists(Path.Combine(searchStoragePath, "Archive")))
                {
                    Logger.Log(Level.Error, "The Elasticsearch migration is not complete (the SearchStorage\\Archive path still exists). The CaseContact migration will be automatically started when the Elasticsearch migration is complete.");
                    return -1;
                }

                // One client is shared by the migrator and all three index controllers, so they
                // all talk to the same cluster.
                var elasticsearchClient = Util.CreateElasticsearchClient();
                // Both enterprise flags come from the first enterprise in the collection, and
                // First throws if there is none; the catch below then logs the exception and
                // returns -1. QueueAddresses joins every email address of the email queues with
                // the Dialable and DN values of the SMS queues, dropping null or empty entries.
                var migrator = new CaseContactMigrator(
                    elasticsearchClient,
                    new MessageIndexController(elasticsearchClient),
                    new CaseIndexController(elasticsearchClient),
                    new ContactIndexController(elasticsearchClient),
                    searchStoragePath)
                {
                    IsMultiTenantEnabled = new EnterpriseCollection()
                        .ToLiveObservable(null)
                        .Query(enterprises => enterprises.First())
                        .UseSiteBasedSecurity,

                    IsLdapSearchDisabled = new EnterpriseCollection()
                        .ToLiveObservable(null)
                        .Query(enterprises => enterprises.First())
                        .DisableLdapSearching,

                    QueueAddresses =
                        new QueueCollection()
                        .WhereEmailQueuesOnly()
                        .ToLiveObservable(null)
                        .Query(c => c.Cast<EmailQueue>().SelectMany(q => q.AllEmailAddresses))
                        .Concat(
                            new QueueCollection()
                            .WhereSmsQueuesOnly()
                            .ToLiveObservable(null)
                            .Query(c => c.Cast<SMSQueue>().SelectMany(q => new[] { q.Dialable, q.DN })))
                        .Where(q => !string.IsNullOrEmpty(q))
                };

                // Run returning true maps to exit code 0; false maps to -1.
                return migrator.Run() ? 0 : -1;
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is logged and becomes exit code -1 instead of
                // an unhandled crash.
                Logger.Log(ex);
                return -1;
            }
            finally
            {
                // Runs after every return, including the early failures, so their Critical
                // messages are written before the process ends.
                Logger.Detailed.WaitUntilFinishedProcessing();
            }
        }
    }
}
