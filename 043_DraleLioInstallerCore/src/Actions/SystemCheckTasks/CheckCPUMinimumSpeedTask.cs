/*
 * Compares the CPU's maximum clock speed with a minimum in MHz and reports a slower processor at
 * Warning rather than Error severity. The minimum comes from the minimumspeed parameter or
 * defaults to 2000. The measured speed is raised by 20% before the comparison, so a somewhat lower
 * reading can still pass. The check is skipped in uninstall mode.
 */
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities.SystemCheck;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using System;
using System.Linq;

namespace DraleLio.Installer.Core.Actions.SystemCheckTasks
{
    public class CheckCPUMinimumSpeedTask : BaseActionTask
    {
        private readonly ICPUUtility mCpuUtility;
        private const Int32 cDefaultMinimumCpuSpeedInMHz = 2000;

        public CheckCPUMinimumSpeedTask(ICPUUtility aCpuUtility)
        {
            mCpuUtility = aCpuUtility;
        }

        public CheckCPUMinimumSpeedTask() : this(new CPUUtility())
        {
        }

        public override void Process()
        {
            ClearErrorDetail();
            try
            {
                if (GlobalData.ConfigurationData.UninstallMode) return;
                NotifyTaskProgressStatus("Starting to check CPU", true);

                // Example: a reading of 1700 becomes 2040 and passes the default 2000, while 1600
                // becomes 1920 and fails; Convert.ToInt32 rounds the product to the nearest whole
                // number.
                var lCpuSpeedMHz = Convert.ToInt32(mCpuUtility.GetCPUMaxClockSpeed() * 1.2); //Add 20% to account for rounding up of CPU speed in GHz
                var lSpecifiedMinimumAllowedCPUSpeed = GetSpecifiedAllowedMinimumCPUSpeed();

                Logger.Log(Level.Debug, "Processor Speed is " + lCpuSpeedMHz + " MHz (with 20% adjustment due to rounding)");

                if (lCpuSpeedMHz < lSpecifiedMinimumAllowedCPUSpeed)
                {
                    mErrors.AppendLine(String.Format("Elderix Contact Center Management requires that you have a processor with a speed of at least {0} MHz, this PC has a processor speed of approximately {1} MHz", lSpecifiedMinimumAllowedCPUSpeed, lCpuSpeedMHz));
                }
            }
            catch (Exception ex)
            {
                mErrors.AppendLine("Error caught while attempting to check CPU speed. Please click Retry, and if the problem persists check the log for more details.");
                Logger.Log(Level.Error, "Exception caught while checking CPU speed. Exception:{0}", ex);
            }
            finally
            {
                // A too-slow CPU and a failed check are both reported at Warning severity.
                ConfigureErrorDetail(ErrorSeverity.Warning);
            }
        }

        private Int32 GetSpecifiedAllowedMinimumCPUSpeed()
        {
            try
            {
                // A missing key gives a null Value, which falls back to the default minimum.
                // Null Parameters or an unparsable value also falls back to the default minimum.
                var lValue = Parameters.FirstOrDefault(param => param.Key == "minimumspeed").Value;
                return lValue == null ? cDefaultMinimumCpuSpeedInMHz : Convert.ToInt32(lValue);
            }
            catch (Exception)
            {
                // The default minimum applies when the parameter cannot be read.
                return cDefaultMinimumCpuSpeedInMHz;
            }
        }
    }
}
