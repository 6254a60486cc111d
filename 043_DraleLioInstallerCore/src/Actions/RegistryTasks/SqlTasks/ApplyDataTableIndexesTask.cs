/*
 * Applies data table indexes by passing the ApplyDataIndexes.sql script name to an injected SQL
 * execution wrapper. Process skips the work in uninstall mode. Otherwise it reports progress and
 * runs the script. Any exception is logged and added to the error buffer, and the finally block
 * always builds error detail through the argument-less ConfigureErrorDetail overload.
 */
using System;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Actions.RegistryTasks.SqlTasks
{
    public class ApplyDataTableIndexesTask : BaseActionTask
    {
        /// <summary>
        /// Script name passed to RunScript; how it is resolved to a file or resource is up to the
        /// wrapper.
        /// </summary>
        public const string cAddIndexesToCATrace = "ApplyDataIndexes.sql";

        private readonly ISqlExecutionWrapper _mSqlExecutionWrapper;

        /// <summary>
        /// Chains to the injecting constructor with a concrete SqlExecutionWrapper.
        /// </summary>
        public ApplyDataTableIndexesTask() : this(new SqlExecutionWrapper())
        { }

        public ApplyDataTableIndexesTask(ISqlExecutionWrapper aSqlExecutionWrapper)
        {
            _mSqlExecutionWrapper = aSqlExecutionWrapper;
        }

        public override void Process()
        {
            Logger.Log(Level.Info, "Started Apply Data Table Indexes");
            ClearErrorDetail();
            try
            {
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.Info, "Applying Data Table Indexes will be disabled during uninstall run.");
                    // The finally block still runs on this return, but the "Finished" log line
                    // after it is skipped.
                    return;
                }

                NotifyTaskProgressStatus(Level.Info, "Applying data table indexes", true);

                _mSqlExecutionWrapper.RunScript(cAddIndexesToCATrace);
            }
             catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to applying indexes to data tables: {0}", ex);
                // Only this fixed text reaches the error buffer; the exception details go only to
                // the log.
                mErrors.AppendLine("Exception caught while attempting to apply indexes to data tables. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
            Logger.Log(Level.Info, "Finished Applying Indexes to data tables.");
        }
    }
}
