/*
 * Compares this machine's CPU core count, clock speed and physical memory with a recommendation
 * chosen from the license, and reports any shortfall as error text. The license comes from the
 * constructor, or from LicenseUtility when that is null; a failed fetch leaves it null. The
 * baselines are 2 cores, 2000 MHz and 8 GB. An ElderixCC license raises them to 8 cores and 32 GB
 * with MCC, or to 4 cores and 16 GB with messaging-and-routing or IVR. Each hardware helper
 * returns 0 on failure after adding its own message, and any zero ends the task with Error
 * severity before the comparison.
 */
using System;
using System.Linq;
using System.Text;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.SystemCheck;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Actions
{
    public class VerifyLicenseHardwareTask : BaseActionTask
    {
        #region cTors

        /// <summary>
        /// Stores the collaborators as given; the parameterless constructor passes null for the
        /// license so that Process fetches it.
        /// </summary>
        public VerifyLicenseHardwareTask(ICPUUtility CpuUtility, IComputerInfo ComputerInfo,
            LicenseInformation LicenseInformation)
        {
            this.LicenseInformation = LicenseInformation;
            this.ComputerInfo = ComputerInfo;
            this.CpuUtility = CpuUtility;
        }

        public VerifyLicenseHardwareTask() : this(new CPUUtility(), new ComputerInfoWrapper(), null)
        {
        }

        #endregion

        #region Members

        #region Constants

        /// <summary>
        /// Bytes per gigabyte, 2 to the 30th power; the divisor used in MemorySize.
        /// </summary>
        internal const ulong cNumberOfBytesInAGigabyte = 1073741824;

        #endregion

        #region Static Fields

        internal LicenseInformation LicenseInformation;
        internal ICPUUtility CpuUtility;
        internal IComputerInfo ComputerInfo;

        #endregion

        #endregion

        #region Functions

        #region Constants

        internal const string CORE_WARN = "Number of Cores: {0}";
        internal const string SPEED_WARN = "Core Speed: {0} GHz";
        internal const string MEM_WARN = "Physical Memory: {0} GB";
        internal const string GENERIC_WARN = "The hardware specifications ({0}) do not match the recommended hardware specifications ({1})";
        internal const string STATUS_SERVER = "Use {0} server hardware specifications";
        /// <summary>
        /// Turns a size word into a status line; for example, large gives Use large server hardware
        /// specifications.
        /// </summary>
        internal Func<string, string> insertStatus = x => string.Format(STATUS_SERVER, x);

        #endregion

        #region Other Functions

        public override void Process()
        {
            ClearErrorDetail();
            NotifyTaskProgressStatus("Beginning to check the license", true);

            // Once a license is held, later runs on the same instance reuse it; a failed fetch
            // leaves null, so the next run tries again.
            if (LicenseInformation == null)
                try
                {
                    LicenseInformation = LicenseUtility.LicenseInformation;
                }
                catch
                {
                    LicenseInformation = null;
                }

            // All three readings are taken before the license tier is applied, and each helper may
            // already have added a message to mErrors.
            var cores = NumberOfCores();
            var coreSpeed = CoreSpeed();
            var memorysize = MemorySize();

            var recommendedCores = 2;
            // Clock speed is compared in MHz, so 2000 here is 2 GHz; only the core and memory
            // targets change with the license tier.
            var recommendedCoreSpeed = 2000;
            var recommendedMemorysize = 8;

            // Without an ElderixCC license, or with no license at all, the baselines stay and no
            // size status is sent.
            if (LicenseInformation != null && LicenseInformation.IsLicensedForElderixCC)
            {
                if (LicenseInformation.IsLicensedForMCC)
                {
                    NotifyTaskProgressStatus(insertStatus("large"), true);
                    recommendedCores = 8;
                    recommendedMemorysize = 32;
                }
                else if (LicenseInformation.HasLicenseForMessagingAndRouting ||
                         LicenseInformation.HasLicenseForIVR)
                {
                    NotifyTaskProgressStatus(insertStatus("medium"), true);
                    recommendedCores = 4;
                    recommendedMemorysize = 16;
                }
                else
                {
                    NotifyTaskProgressStatus(insertStatus("small"), true);
                }
            }

            // A zero reading means a helper failed. The summary line goes in front of the helper's
            // own message in mErrors, and this path skips both the comparison and the plain
            // ConfigureErrorDetail call.
            if (cores == 0 || coreSpeed == 0 || memorysize == 0)
            {
                mErrors.Insert(0, "An error occured when fetching hardware data");
                ConfigureErrorDetail(ErrorSeverity.Error);
                return;
            }

            // Any single reading below its target fails the check; for example, 4 cores, 2400 MHz
            // and 8 GB against the medium tier fails on memory alone.
            if (cores < recommendedCores || coreSpeed < recommendedCoreSpeed || memorysize < recommendedMemorysize)
            {
                NotifyTaskProgressStatus("This computer did not meet the recommended hardware specifications given what you are licensed for", true);

                var specBuilder = new StringBuilder();
                var requirementBuilder = new StringBuilder();

                // Adds a comma separator to both builders only when something was already written,
                // so the two lists stay aligned item for item.
                Action add = () =>
                {
                    if(specBuilder.Length != 0)
                    {
                        specBuilder.Append(", ");
                        requirementBuilder.Append(", ");
                    }
                };

                // Cores are always written first, so no separator is needed before them.
                if (cores < recommendedCores)
                {
                    specBuilder.AppendFormat(CORE_WARN, cores);
                    requirementBuilder.AppendFormat(CORE_WARN, recommendedCores);
                }
                if (coreSpeed < recommendedCoreSpeed)
                {
                    add();
                    // Speeds are shown in GHz rounded to two places; for example, 2400 MHz prints
                    // as 2.4.
                    specBuilder.AppendFormat(SPEED_WARN, Math.Round(coreSpeed / 1000.0, 2));
                    requirementBuilder.AppendFormat(SPEED_WARN, Math.Round(recommendedCoreSpeed / 1000.0, 2));
                }
                if (memorysize < recommendedMemorysize)
                {
                    add();
                    specBuilder.AppendFormat(MEM_WARN, memorysize);
                    requirementBuilder.AppendFormat(MEM_WARN, recommendedMemorysize);
                }

                // Builds one sentence that pairs the failing readings with their targets, such as
                // Number of Cores: 2, Physical Memory: 8 GB against Number of Cores: 4, Physical
                // Memory: 16 GB, and appends it to mErrors with no line break.
                mErrors.AppendFormat(GENERIC_WARN, specBuilder.ToString(), requirementBuilder.ToString());

                Logger.Log(Level.Debug, GENERIC_WARN, specBuilder.ToString(), requirementBuilder.ToString());
            }
            else
            {
                NotifyTaskProgressStatus("This computers hardware specifications are above the recommendations for the types of services that you are licensed for", true);
            }

            // Reached whether or not the hardware met the targets; a shortfall leaves the warning
            // sentence in mErrors when this runs.
            ConfigureErrorDetail();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private int NumberOfCores()
        {
            var numberOfCores = 0;

            try
            {
                // Stays 0 when the utility throws, which Process treats as a failed reading.
                numberOfCores = CpuUtility.GetNumberOfCores();
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to verify number of CPU cores. Exception:{0}", exception);
                mErrors.AppendLine("Error occured while attempting to verify the number of CPU cores on this system. Please click Retry, and if the problem persists check the log for more details.");
            }

            return numberOfCores;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private int CoreSpeed()
        {
            var cpuSpeedInMHz = 0;

            try
            {
                // The reported maximum clock speed is multiplied by 1.2 and rounded to an int; for
                // example, 2000 MHz becomes 2400, and a 1700 MHz reading becomes 2040, which
                // passes the 2000 MHz target.
                cpuSpeedInMHz = Convert.ToInt32(CpuUtility.GetCPUMaxClockSpeed() * 1.2);
            }
            catch (Exception exception)
            {
                mErrors.AppendLine("Error caught while attempting to check CPU speed. Please click Retry, and if the problem persists check the log for more details.");
                Logger.Log(Level.Error, "Exception caught while checking CPU speed. Exception:{0}", exception);
            }
            return cpuSpeedInMHz;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private int MemorySize()
        {
            ulong totalMemoryInGB = 0;

            try
            {
                // Integer division drops the remainder and then 1 is added, so exactly 8 GiB
                // (8589934592 bytes) reports 9 and 7.9 GiB reports 8. Memory below 1 GiB still
                // reports 1, so 0 only comes from the catch.
                totalMemoryInGB = (ComputerInfo.TotalPhysicalMemory / cNumberOfBytesInAGigabyte) + 1;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Info, e);
                mErrors.AppendLine("Exception caught while attempting to check the amount of RAM on this system. Please click Retry, and if the problem persists check the log for more details.");
            }
            return (int) totalMemoryInGB;
        }

        #endregion

        #endregion
    }
}
