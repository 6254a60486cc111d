/*
 * Makes sure the account name from the account manager has a SQL login with dbcreator rights. On a
 * local SQL Server it also grants that account db_owner on ZENVAFENData and
 * ZENVAFENStatisticalData. When the server connection is remote, only the login and dbcreator step
 * runs, against the MCC connection string. Failures are logged, reported with a message chosen by
 * the same local or remote test, and marked as a Warning.
 */
using System;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities.SQL;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security;

namespace DraleLio.Installer.Core.Actions.SqlTasks
{
	public class ValidatingRequiredSQLAccountsTask : BaseActionTask
    {
        private readonly ISqlUtility mSqlUtility;
        private readonly INTAccountManager mAccountManager;

        public ValidatingRequiredSQLAccountsTask(ISqlUtility sqlUtility, INTAccountManager accountManager)
        {
            mAccountManager = accountManager;
            mSqlUtility = sqlUtility;
        }

        /// <summary>
        /// Uses SqlUtility and NTAccountManagerWrapper by default.
        /// </summary>
        public ValidatingRequiredSQLAccountsTask()
              : this(new SqlUtility(), new NTAccountManagerWrapper())
        {
        }

        #region Overrides of BaseActionTask

        /// <summary>
        ///   Process the tasks functionality.
        /// </summary>
        public override void Process()
        {
            // The uninstall return below is outside the try, so on uninstall ConfigureErrorDetail
            // is not called after this reset.
            ClearErrorDetail();
            //Ignore this SQL validation during a unistall run.
            if (GlobalData.ConfigurationData.UninstallMode)
            {
				Logger.Log(Level.Info, $"SQL account validation will not be run during uninstall.");
                return;
            }
            try
            {
                // This is inside the try, so a failure to resolve the account name is reported
                // like a SQL failure.
                var accountName = mAccountManager.GetLocalSystemAccountName();
                Logger.Log(Level.Info, $"Started validating sql account login for primary database on local sql server instance");
                
                // IsSqlLocal on the main server connection string decides which connection and
                // which grants are used.
                if (mSqlUtility.IsSqlLocal(SettingsServerWrapper.ConnectionString))
                {    
                    // The login and dbcreator step runs before the db_owner grants on the two data
                    // databases.
                    mSqlUtility.TryCreateLoginAndGrantDbCreatorRights(accountName, SettingsServerWrapper.ConnectionString);
                    mSqlUtility.TryGrantUserDbOwnerRightsToZENVAFENDataAndZENVAFENStatisticalData(
                        accountName, SettingsServerWrapper.ConnectionString);
                }
                else
                {
                    Logger.Log(Level.Info, $"Remote SQL detected. Started validating sql account login for logging database on local sql server instance");
                    // This is the only case where the logging database stands alone on its own server
                    mSqlUtility.TryCreateLoginAndGrantDbCreatorRights(
                      accountName, SettingsServerWrapper.MCCConnectionString);
                }
                
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to create sql account: {0}", ex);
                // IsSqlLocal is evaluated again to choose between the two messages; if it throws
                // here, the exception leaves the catch and propagates after the finally block
                // runs.
                mErrors.AppendLine(mSqlUtility.IsSqlLocal(SettingsServerWrapper.ConnectionString)
                    ? "The system account's permission in SQL couldn't be validated.  Please verify that your local SQL instance has NT AUTHORITY\\SYSTEM allowed DBCreator rights. Verify that NT AUTHORITY\\SYSTEM has db_owner rights to ZENVAFENData and ZENVAFENStatisticalData. Check your logs for more information."
                    : "The system account's permission in SQL couldn't be validated.  Please verify that your local SQL instance has NT AUTHORITY\\SYSTEM allowed DBCreator rights.  Check your logs for more information.");
            }
            finally
            {
                // Account validation problems are reported as warnings.
                ConfigureErrorDetail(ErrorSeverity.Warning);
            }
			// Logged after success or after a caught failure, but not in uninstall mode.
			Logger.Log(Level.Info, $"Finished validating sql account login");
        }
        #endregion
    }
}
