/*
 * Reruns the Elasticsearch migration for global reply templates by driving an ICommandLineTask,
 * then maps the process exit code to a user message and a log entry. It does nothing in uninstall
 * mode. Exit code 0 counts as success, each known ExitCode value from the migration tool gets its
 * own message, and any other value falls to a generic one. Whatever happens, the finally block
 * reports errors with warning severity and points at the migration log file that matches the
 * outcome.
 */
using System;
using System.IO;
using DraleLio.Installer.Core.Data;
using StorageService.ElasticsearchMigration;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Actions
{
    /// <summary>
    /// Run migration process specifically for global reply templates.
    /// </summary>
    /// <remarks>
    /// Calls the migration executable. As of 8.2.0 this should have no effect since Elasticsearch
    /// migration is expected to happen right after the installation of Elasticsearch. This editor
    /// is useful for cases where the users perform a reply templates restore after upgrading DraleLio
    /// to 8.2.0
    /// </remarks>
    public class MigrateGlobalReplyTemplates : BaseActionTask
    {
        /// <summary>
        /// Runs the migration executable; this is a new CommandLineTask by default, or any
        /// ICommandLineTask given to the constructor.
        /// </summary>
        private readonly ICommandLineTask mCommandLineTask;

        public MigrateGlobalReplyTemplates(ICommandLineTask aCommandLineTask)
        {
            mCommandLineTask = aCommandLineTask;
        }

        public MigrateGlobalReplyTemplates() : this(new CommandLineTask()) {}

        public override void Process()
        {
            ClearErrorDetail();

            try
            {
                Logger.Log(Level.Info, "Started MigrateGlobalReplyTemplates task.");
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.Info, "This task will not execute in uninstall mode.");
                    // Returning here still runs the finally block, so ConfigureErrorDetail is
                    // called, but the "Finished" line at the end of the method is not logged.
                    return;
                }

                // This task's own Parameters are handed over unchanged to the command-line task
                // before it runs.
                mCommandLineTask.Parameters = Parameters;
                mCommandLineTask.Process();

                // ExitCode is read only after Process returns. Every case other than 0 appends one
                // message to mErrors and logs the numeric code together with its name.
                switch (mCommandLineTask.ExitCode)
                {
                    case 0:
                        // Only 0 is treated as success, and nothing is added to mErrors for it.
                        Logger.Log(Level.Info, "Successfully executed");
                        break;
                    case (int) ExitCode.MigrationFailure:
                        // Every message except the one for UnableToMigrate tells the user to Retry
                        // and names the general migration log, which matches the file chosen in
                        // the finally block.
                        mErrors.AppendLine("Migration failed. Please click Retry, and if the problem persists check 'StorageService.ElasticsearchMigration.log' for more information.");
                        Logger.Log(Level.Error, "{0} (MigrationFailure) received. Check 'StorageService.ElasticsearchMigration.log' for more information.", mCommandLineTask.ExitCode);
                        break;
                    case (int) ExitCode.LoggerSetupFailed:
                        mErrors.AppendLine("Logger Setup Failed. Please click Retry, and if the problem persists check 'StorageService.ElasticsearchMigration.log' for more information.");
                        Logger.Log(Level.Error, "{0} (LoggerSetupFailed) received. Check 'StorageService.ElasticsearchMigration.log' for more information.", mCommandLineTask.ExitCode);
                        break;
                    case (int) ExitCode.IncorrectArguments:
                        mErrors.AppendLine("Incorrect Number Of Arguments. Please click Retry, and if the problem persists check 'StorageService.ElasticsearchMigration.log' for more information.");
                        Logger.Log(Level.Error, "{0} (IncorrectNumberOfArguments) received. Check 'StorageService.ElasticsearchMigration.log' for more information.", mCommandLineTask.ExitCode);
                        break;
                    case (int)ExitCode.InvalidSiteKey:
                        mErrors.AppendLine("Invalid Site Key. Please click Retry, and if the problem persists check 'StorageService.ElasticsearchMigration.log' for more information.");
                        Logger.Log(Level.Error, "{0} (InvalidSiteKey) received. Check 'StorageService.ElasticsearchMigration.log' for more information.", mCommandLineTask.ExitCode);
                        break;
                    case (int)ExitCode.StorageDirDoesNotExist:
                        mErrors.AppendLine("Storage Dir Does Not Exist. Please click Retry, and if the problem persists check 'StorageService.ElasticsearchMigration.log' for more information.");
                        Logger.Log(Level.Error, "{0} (StorageDirDoesNotExist) received. Check 'StorageService.ElasticsearchMigration.log' for more information.", mCommandLineTask.ExitCode);
                        break;
                    case (int)ExitCode.IncorrectFirstArgument:
                        mErrors.AppendLine("Incorrect First Argument. Please click Retry, and if the problem persists check 'StorageService.ElasticsearchMigration.log' for more information.");
                        Logger.Log(Level.Error, "{0} (IncorrectFirstArgument) received. Check 'StorageService.ElasticsearchMigration.log' for more information.", mCommandLineTask.ExitCode);
                        break;
                    case (int)ExitCode.DataAccessFailure:
                        mErrors.AppendLine("Data Access failure detected. Please click Retry, and if the problem persists check 'StorageService.ElasticsearchMigration.log' for more information.");
                        Logger.Log(Level.Error, "{0} (DataAccessFailure) received. Check 'StorageService.ElasticsearchMigration.log' for more information.", mCommandLineTask.ExitCode);
                        break;
                    // UnableToMigrate is the only case whose message lets the user click Next to
                    // move on. It points to a separate ReplyTemplateMigrator errors log instead of
                    // the general migration log.
                    case (int) ExitCode.UnableToMigrate:
                        mErrors.AppendLine("One or several global reply templates were not indexed in Elasticsearch during the migration process. To ignore this click \"Next\". Else perform manual verification/cleanup and click \"Retry\". Check 'StorageService.ElasticsearchMigration - ReplyTemplateMigrator - Errors.log' for more information.");
                        Logger.Log(Level.Error, "{0} (UnableToMigrate) received. Check 'StorageService.ElasticsearchMigration - ReplyTemplateMigrator - Errors.log' for more information.", mCommandLineTask.ExitCode);
                        break;
                    // Any code not listed above ends up here with a generic message, whatever its
                    // value.
                    default:
                        mErrors.AppendLine("Unknown error. Please click Retry, and if the problem persists check 'StorageService.ElasticsearchMigration.log' for more information.");
                        Logger.Log(Level.Error, "{0} (Unknown error) received. Check 'StorageService.ElasticsearchMigration.log' for more information.", mCommandLineTask.ExitCode);
                        break;
                }
            }
            catch (Exception e)
            {
                // Covers exceptions thrown while starting or running the command-line task; the
                // switch on the exit code is skipped in that case.
                Logger.Log(Level.Error,
                     "Exception caught while attempting to migrate existing global reply templates: {0}", e);
                mErrors.AppendLine("Exception caught while attempting to migrate existing global reply templates. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                // The log file named in the error detail follows the exit code. For example,
                // ExitCode.UnableToMigrate selects the ReplyTemplateMigrator errors log, while 0
                // or any other code selects the general migration log; both are under LogsDir.
                string messageLogFile = mCommandLineTask.ExitCode == (int) ExitCode.UnableToMigrate 
                    ? Path.Combine(jaltaRen.BAL.Settings.SettingsCommonWrapper.LogsDir, "StorageService.ElasticsearchMigration - ReplyTemplateMigrator - Errors.log")
                    : Path.Combine(jaltaRen.BAL.Settings.SettingsCommonWrapper.LogsDir, "StorageService.ElasticsearchMigration.log");
                
                // The path is passed only if the file exists, otherwise null. The severity here is
                // always Warning, whatever the exit code or exception.
                ConfigureErrorDetail(ErrorSeverity.Warning, File.Exists(messageLogFile) ? messageLogFile : null);
            }

            Logger.Log(Level.Info, "Finished MigrateGlobalReplyTemplates task.");
        }

    }
}
