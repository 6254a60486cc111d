/*
 * Checks whether the configured SQL Server connection has sysadmin rights. The task does nothing
 * in uninstall mode. An empty connection string only logs a debug note and raises no error. An
 * invalid connection, or one without sysadmin rights, records an error and calls
 * ConfigureErrorDetail with Error severity. There is no try block, so exceptions from these checks
 * reach the caller.
 */
using System;
using jaltaRen.BAL.Settings;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Properties;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Actions.SqlTasks
{
	public class SqlIsUserSysAdminTask : BaseActionTask
	{
		#region Overrides of BaseActionTask

		private const string GENERIC_MSG = "The user ({0}) does have System Administrator privileges.";
		private const string GENERIC_ERR_MSG = "This user ({0}) does not have System Administrator access, please fix this error before continuing";
        private const string GENERIC_FATAL_MSG = "There was an error trying to connect to your SQL Server, please fix this error before continuing";

		/// <summary>
		/// Process the tasks functionality.
		/// </summary>
		public override void Process()
		{
			// The Windows user name only appears in messages; the sysadmin check itself uses the
			// connection string's credentials.
			var user = Environment.UserName;
			ClearErrorDetail();

			//Ignore this mssql script during a unistall run.
			if (GlobalData.ConfigurationData.UninstallMode)
				return;

			NotifyTaskProgressStatus("Begin SQL rights check", true);
			if (!string.IsNullOrEmpty(SettingsServerWrapper.ConnectionString))
			{
				if (ConnectionUtilty.IsConnectionValid(SettingsServerWrapper.ConnectionString))
				{
					// The SQL wrapper is created here rather than injected.
					if (new SqlExecutionWrapper().IsUserSysAdmin(SettingsServerWrapper.ConnectionString))
					{
						Logger.Log(Level.Debug, GENERIC_MSG, user);
					}
					else
					{
                        Logger.Log(Level.Error, GENERIC_ERR_MSG, user);
                        // AppendFormat adds no line break, unlike the AppendLine calls elsewhere.
                        mErrors.AppendFormat(GENERIC_ERR_MSG, user);
                        // ConfigureErrorDetail is called only in the two failure branches; the
                        // success and empty-connection paths never call it.
                        ConfigureErrorDetail(ErrorSeverity.Error);
					} 
				}
				else
				{
					Logger.Log(Level.Debug, GENERIC_FATAL_MSG);
					mErrors.AppendLine(GENERIC_FATAL_MSG);
                    ConfigureErrorDetail(ErrorSeverity.Error);
				}
			}
			else
			{
				// A missing connection string is logged at debug level and does not block the
				// install.
				Logger.Log(Level.Debug, "We cannot detect that this user({0}) has System Administrator privileges, please make sure that they have System Administrator privileges for the SQL Server." , user);
			}
		}
		#endregion

	}
}
