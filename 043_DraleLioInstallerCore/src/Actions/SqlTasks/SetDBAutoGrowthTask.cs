/*
 * Runs the SetAutoGrowthOfDB.sql script through the SQL execution wrapper to set database
 * autogrowth, except in uninstall mode. An exception is logged and becomes a Retry message, and
 * ConfigureErrorDetail runs in the finally block.
 */
using System;
using DraleLio.Installer.Core.Properties;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Actions.SqlTasks
{
    public class SetDBAutoGrowthTask : BaseActionTask
    {
        /// <summary>
        /// The script name is passed as is to RunScript, and the wrapper resolves it to a script.
        /// </summary>
        public const string cSetAutogrowthValueOfDB = "SetAutoGrowthOfDB.sql";

        private readonly ISqlExecutionWrapper _mSqlExecutionWrapper;
        public SetDBAutoGrowthTask() : this(new SqlExecutionWrapper())
        {
            
        }

        public SetDBAutoGrowthTask(ISqlExecutionWrapper aSqlExecutionWrapper)
        {
            _mSqlExecutionWrapper = aSqlExecutionWrapper;
        }

        public override void Process()
        {
            Logger.Log(Level.Info, "Started Setting DB Autogrowth.");
            ClearErrorDetail();
            try
            {
                if (DraleLio.Installer.Core.Data.GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.Info, "Setting DB Autogrowth will not be disabled during uninstall run.");
                    // The finally block still runs, but the "Finished" log line at the end is
                    // skipped on uninstall.
                    return;
                }

                NotifyTaskProgressStatus(Level.Info, "Setting autogrowth of database", true);
                _mSqlExecutionWrapper.RunScript(cSetAutogrowthValueOfDB);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to set db autogrowth: {0}", ex);
                mErrors.AppendLine("Exception caught while attempting to set db autogrowth. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }

            // Reached after success or after a caught exception.
            Logger.Log(Level.Info, "Finished Setting DB Autogrowth.");
        }
    }
}
