/*
 * Migrates stored conversations by running an injected command-line task, and is skipped in
 * uninstall mode. Process copies its own Parameters onto that task, runs it and maps the exit code
 * to a user message. Zero means success; every other code appends text to mErrors and logs an
 * error that names the migration log. Only ExitCode is checked, not the runner's own error
 * properties. The finally block builds the error detail with Error severity, linking
 * StorageService.ElasticsearchMigration.log under LogsDir when that file exists.
 */
using System;
using System.IO;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.TaskManagement;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions.Elasticsearch
{
    public class MigrateExistingConversations : BaseActionTask
    {
        #region Constructor

        /// <summary>
        /// Set once in a constructor and used for the single run in Process.
        /// </summary>
        private readonly ICommandLineTask mCommandLineTask;

        /// <summary>
        /// Accepts any ICommandLineTask implementation as the runner.
        /// </summary>
        public MigrateExistingConversations(ICommandLineTask aCommandLineTask) : base()
        {
            mCommandLineTask = aCommandLineTask;
        }

        /// <summary>
        /// The parameterless constructor chains to the one above with a new CommandLineTask.
        /// </summary>
        public MigrateExistingConversations() : this(new CommandLineTask())
        {
        }

        #endregion Constructor

        #region Public Methods

        public override void Process()
        {
            ClearErrorDetail();

            try
            {
                Logger.Log(this, Level.Info, "Started MigrateExistingConversations task...");

                //Do not run during uninstall mode.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(this, Level.Info, "This task will not execute in uninstall mode.");
                    return;
                }

                // Parameters must be assigned before Process, because the runner receives nothing
                // else from this task.
                mCommandLineTask.Parameters = Parameters;
                mCommandLineTask.Process();

                // Codes -1 to -7 and -18 have their own messages. Any other code, such as -10 or
                // 3, falls to default as an unknown error.
                switch (mCommandLineTask.ExitCode)
                {
                    case 0:
                        Logger.Log(this, Level.Info, "Successfully executed");
                        break;
                    case -1:
                        mErrors.AppendLine("Migration failed. Please click Retry, and if the problem persists check StorageService.ElasticsearchMigration.log for more information.");
                        Logger.Log(this, Level.Error, "{0} (MigrationFailure) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
                        break;
                    case -2:
                        mErrors.AppendLine("Logger Setup Failed. Please click Retry, and if the problem persists check StorageService.ElasticsearchMigration.log for more information.");
                        Logger.Log(this, Level.Error, "{0} (LoggerSetupFailed) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
                        break;
                    case -3:
                        mErrors.AppendLine("Incorrect Number Of Arguments. Please click Retry, and if the problem persists check StorageService.ElasticsearchMigration.log for more information.");
                        Logger.Log(this, Level.Error, "{0} (IncorrectArguments) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
                        break;
                    case -4:
                        mErrors.AppendLine("Invalid Site Key. Please click Retry, and if the problem persists check StorageService.ElasticsearchMigration.log for more information.");
                        Logger.Log(this, Level.Error, "{0} (InvalidSiteKey) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
                        break;
                    case -5:
                        mErrors.AppendLine("Storage Dir Does Not Exist. Please click Retry, and if the problem persists check StorageService.ElasticsearchMigration.log for more information.");
                        Logger.Log(this, Level.Error, "{0} (StorageDirDoesNotExist) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
                        break;
                    case -6:
                        mErrors.AppendLine("Incorrect First Argument. Please click Retry, and if the problem persists check StorageService.ElasticsearchMigration.log for more information.");
                        Logger.Log(this, Level.Error, "{0} (IncorrectFirstArgument) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
                        break;
                    case -7:
                        mErrors.AppendLine("Data Access failure detected. Please click Retry, and if the problem persists check StorageService.ElasticsearchMigration.log for more information.");
                        Logger.Log(this, Level.Error, "{0} (DataAccessFailure) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
                        break;
                    case -18: // Invalid MSG files detected.
                        // This text invites the user to continue with Next, but the code still
                        // appends it to mErrors like every other failure.
                        mErrors.AppendLine("Good .MSG files were migrated but invalid .MSG files were detected during the migration process. To Ignore migration of invalid .MSG files click \"Next\". Else perform manual verification/cleanup and click \"Retry\". Check StorageService.ElasticsearchMigration.log for more information.");
                        Logger.Log(this, Level.Error, "{0} (UnableToMigrate) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
                        break;
                    default:
                        mErrors.AppendLine("Unknown error. Please click Retry, and if the problem persists check StorageService.ElasticsearchMigration.log for more information.");
                        Logger.Log(this, Level.Error, "{0} (Unknown error) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
                        break;
                }
            }
            catch (Exception e)
            {
                // An exception thrown by the runner, as opposed to a non-zero exit code, is
                // recorded here and not rethrown.
                Logger.Log(this, Level.Error, "Exception caught while attempting to migrate existing conversations: {0}", e);
                mErrors.AppendLine("Exception caught while attempting to migrate existing conversations. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                var logFile = Path.Combine(SettingsCommonWrapper.LogsDir, "StorageService.ElasticsearchMigration.log");
                // The link is passed as null when the file does not exist, so no path to a missing
                // file is offered.
                ConfigureErrorDetail(ErrorSeverity.Error, File.Exists(logFile) ? logFile : null);
            }

            // Skipped after the uninstall-mode return, though the finally block still runs.
            Logger.Log(this, Level.Info, "Finished MigrateExistingConversations task");
        }

        #endregion Public Methods
    }
}
