/*
 * Runs the conversation migration through an ICommandLineTask, handing it this task's own
 * Parameters unchanged. The exit code it reports becomes a user-facing message in mErrors plus a
 * Fatal log entry that names the code. Exit code 0 is the only success; -1 through -7 and -18 each
 * have their own message, and any other code gets the unknown-error text. The finally block also
 * runs on the uninstall early return and after an exception, and it calls ConfigureErrorDetail
 * with Warning severity and the migration log path when that file exists.
 */
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;

using DraleLio.Installer.Core.Data;

using System;
using System.IO;
using System.Diagnostics;
using jaltaRen.BAL.Settings;

namespace DraleLio.Installer.Core.Actions
{
	public class MigrateExistingConversations : BaseActionTask
	{
		private readonly ICommandLineTask mCommandLineTask = null;

		/// <summary>
		/// Lets callers supply the command-line task; the parameterless constructor below uses a
		/// new CommandLineTask.
		/// </summary>
		public MigrateExistingConversations(ICommandLineTask aCommandLineTask)
		{
			mCommandLineTask = aCommandLineTask;
		}

		public MigrateExistingConversations()
			: this(new CommandLineTask())
		{
		}

		public override void Process()
		{
			ClearErrorDetail();
		    string LogFile;

			try
			{
				Logger.Log(Level.Debug, "Started MigrateExistingConversations task.");

				if (GlobalData.ConfigurationData.UninstallMode)
				{
					Logger.Log(Level.Debug, "This task will not execute in uninstall mode.");
					return;
				}

				// The migration's command and arguments are whatever was set on this task's
				// Parameters; the exit code is read only after Process returns.
				mCommandLineTask.Parameters = Parameters;
				mCommandLineTask.Process();

				switch (mCommandLineTask.ExitCode)
				{
					case 0:
						Logger.Log(Level.Debug, "Successfully executed");
						break;
					case -1:
						mErrors.AppendLine("Migration failed. Please click Retry, and if the problem persists check StorageService.ElasticsearchMigration.log for more information.");
						Logger.Log(Level.Fatal, "{0} (MigrationFailure) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
						break;
					case -2:
						mErrors.AppendLine("Logger Setup Failed. Please click Retry, and if the problem persists check StorageService.ElasticsearchMigration.log for more information.");
						Logger.Log(Level.Fatal, "{0} (LoggerSetupFailed) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
						break;
					case -3:
						mErrors.AppendLine("Incorrect Number Of Arguments. Please click Retry, and if the problem persists check StorageService.ElasticsearchMigration.log for more information.");
						Logger.Log(Level.Fatal, "{0} (IncorrectNumberOfArguments) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
						break;
					case -4:
						mErrors.AppendLine("Invalid Site Key. Please click Retry, and if the problem persists check StorageService.ElasticsearchMigration.log for more information.");
						Logger.Log(Level.Fatal, "{0} (InvalidSiteKey) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
						break;
					case -5:
						mErrors.AppendLine("Storage Dir Does Not Exist. Please click Retry, and if the problem persists check StorageService.ElasticsearchMigration.log for more information.");
						Logger.Log(Level.Fatal, "{0} (StorageDirDoesNotExist) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
						break;
					case -6:
						mErrors.AppendLine("Incorrect First Argument. Please click Retry, and if the problem persists check StorageService.ElasticsearchMigration.log for more information.");
						Logger.Log(Level.Fatal, "{0} (IncorrectFirstArgument) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
						break;
					case -7:
						mErrors.AppendLine("Data Access failure detected. Please click Retry, and if the problem persists check StorageService.ElasticsearchMigration.log for more information.");
						Logger.Log(Level.Fatal, "{0} (IncorrectFirstArgument) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
						break;
					// -18 is a partial success: valid .MSG files were migrated, and the message
					// lets the user choose Next to skip the invalid ones or Retry after cleanup.
					case -18:
						mErrors.AppendLine("Good .MSG files were migrated but invalid .MSG files were detected during the migration process. To Ignore migration of invalid .MSG files click \"Next\". Else perform manual verification/cleanup and click \"Retry\". Check StorageService.ElasticsearchMigration.log for more information.");
						Logger.Log(Level.Fatal, "{0} (UnableToMigrate) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
						break;
					// Covers every unlisted code, positive ones included.
					default:
						mErrors.AppendLine("Unknown error. Please click Retry, and if the problem persists check StorageService.ElasticsearchMigration.log for more information.");
						Logger.Log(Level.Fatal, "{0} (Unknown error) received.  Check StorageService.ElasticsearchMigration.log for more information.", mCommandLineTask.ExitCode);
						break;
				}
			}
			catch (Exception ex)
			{
				// Exceptions thrown while running the command land here instead of in the
				// exit-code switch, so they get the generic Retry text.
				Logger.Log(Level.Fatal, "Exception caught while attempting to migrate existing conversations: {0}", ex);
				mErrors.AppendLine("Exception caught while attempting to migrate existing conversations. Please click Retry, and if the problem persists check the log for more details.");
			}
			finally
			{
			    // The log is attached only when it exists, otherwise null is passed; Warning
			    // severity applies to every outcome, including the -18 partial success.
			    LogFile = Path.Combine(SettingsCommonWrapper.LogsDir, "StorageService.ElasticsearchMigration.log");
			    ConfigureErrorDetail(ErrorSeverity.Warning, File.Exists(LogFile) ? LogFile : null);
			}
			Logger.Log(Level.Debug, "Finished MigrateExistingConversations task.");
		}
	}
}
