/*
 * Checks that the machine has at least a minimum number of CPU cores and reports a shortfall at
 * Error severity. The minimum comes from the task's minimumcores parameter or defaults to 2. In
 * uninstall mode it returns early, and the finally block still configures the (empty) error
 * detail.
 */
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities.SystemCheck;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;

namespace DraleLio.Installer.Core.Actions.SystemCheckTasks
{
    public class CheckCPUMinimumCoresTask : BaseActionTask
    {
        private const Int32 cDefaultMinimumCores = 2;
        private readonly ICPUUtility mCpuUtility;

        public CheckCPUMinimumCoresTask(ICPUUtility aCpuUtility)
        {
            mCpuUtility = aCpuUtility;
        }

        public CheckCPUMinimumCoresTask() : this(new CPUUtility())
        {
        }

        public override void Process()
        {
            ClearErrorDetail();
            try
            {
                if (GlobalData.ConfigurationData.UninstallMode) return;

                var lNumberOfCores = mCpuUtility.GetNumberOfCores();
                var lSpecifiedMinimumAllowedCores = GetSpecifiedMinimumAllowedCores();

                // Equal counts pass: 2 cores against a minimum of 2 adds nothing, while 1 core
                // adds the message.
                if (lNumberOfCores < lSpecifiedMinimumAllowedCores)
                {
                    mErrors.AppendLine(String.Format("The number of cores on this system is {0} but the recommended amount is a minimum of {1} cores.", lNumberOfCores, lSpecifiedMinimumAllowedCores));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to verify number of CPU cores. Exception:{0}", ex);
                mErrors.AppendLine("Error occured while attempting to verify the number of CPU cores on this system. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail(ErrorSeverity.Error);
            }
        }

        private Int32 GetSpecifiedMinimumAllowedCores()
        {
            try
            {
                // The key match is exact and case-sensitive; a missing key, null Parameters or a
                // value Convert cannot turn into an Int32 throws and falls back to the default.
                return Convert.ToInt32(Parameters.First(param => param.Key == "minimumcores").Value);
            }
            catch (Exception)
            {
                Logger.Log(Level.Warn, "Friendly warning: minimum allowed cores could not be parsed from parameters, defaulting to {0}", cDefaultMinimumCores);
                return cDefaultMinimumCores;
            }
        }
    }
}
