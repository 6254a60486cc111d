/*
 * Reads the total bytes held in all MSMQ queues from a performance counter, converts it to
 * gigabytes and warns when it reaches a threshold. The threshold comes from the
 * messagesizewarningingb parameter or defaults to 0.5 GB. The check runs only when an install
 * directory is recorded and otherwise reports nothing. Reaching the threshold gives a warning,
 * while failing to read the counter gives an error.
 */
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using System;

namespace DraleLio.Installer.Core.Actions.SystemCheckTasks
{
    public class CheckMSMQSizeTask : BaseActionTask
    {
        private const String mGenericMSMQError = "Could not get preformance data on MSMQ, be sure that the software is installed and that the dead letter queues are empty";
        private const String mGenericMSMQWarning = "The size of the MSMQ Queues are reaching the limit of 1 GB at {0} GB, please pruge the System Dead Letter Queues to free up space";
        /// <summary>
        /// 2^30 bytes, used to turn the counter's byte total into gigabytes.
        /// </summary>
        private const Int32 mNumberOfBytesInAGigaByte = 1073741824;
        private const Single mDefaultSizeWarningInGB = .5f;
        /// <summary>
        /// Reset by Initialize on every Process call, so a value from an earlier run never carries
        /// over.
        /// </summary>
        private Single mSizeWarningInGB;
        private IPerformanceCounterWrapper mPerformanceCounterWrapper;

        public CheckMSMQSizeTask(IPerformanceCounterWrapper wrapper)
        {
            mPerformanceCounterWrapper = wrapper;
        }

        public CheckMSMQSizeTask()
            : this(new PerformanceCounterWrapper("MSMQ Service", "Total bytes in all queues"))
        {
        }

        public override void Process()
        {
            ClearErrorDetail();
            ErrorSeverity lSeverity = ErrorSeverity.Warning;
            RegistryManager lRegistry = new RegistryManager();
            if (!String.IsNullOrEmpty(SettingsCommonWrapper.InstallDir))
            {
                Initialize();
                NotifyTaskProgressStatus(String.Format(@"Getting MSMQ size data"), true);

                try
                {
                    // Example: 805306368 bytes divided by 1073741824 gives 0.75, which meets the
                    // 0.5 default and is reported as 0.75 GB.
                    var size = (Single)(mPerformanceCounterWrapper.GetNextValue() / mNumberOfBytesInAGigaByte);
                    if (size >= mSizeWarningInGB)
                    {
                        Logger.Log(Level.Info, mGenericMSMQWarning, Math.Round(size, 2));
                        mErrors.AppendFormat(mGenericMSMQWarning, Math.Round(size, 2));
                    }
                    else
                    {
                        Logger.Log(Level.Info, "Size of the MSMQ Queues are under the warning threshold");
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                    Logger.Log(Level.Info, ex.StackTrace);
                    Logger.Log(Level.Info, mGenericMSMQError);
                    // Only reached when InstallDir is set, so counter failures are reported as
                    // an error.
                    if (!String.IsNullOrEmpty(SettingsCommonWrapper.InstallDir))
                    {
                        mErrors.AppendLine(mGenericMSMQError);
                        lSeverity = ErrorSeverity.Error;
                    }
                }
            }
            else
            {
                Logger.Log(Level.Info, "Not installed, we wont find the MSMQ software");
            }

            // Called on every path, including the not-installed one, where mErrors is empty.
            ConfigureErrorDetail(lSeverity);
        }

        /// <summary>
        /// The key comparison ignores case, and if the parameter appears more than once the last
        /// one wins.
        /// </summary>
        private void Initialize()
        {
            mSizeWarningInGB = mDefaultSizeWarningInGB;
            if (Parameters != null)
            {
                foreach (TaskParameter tp in Parameters)
                {
                    if (tp.Key.ToLower() == "messagesizewarningingb")
                    {
                        // TryParse writes 0 to the field when it fails, so the default is restored
                        // explicitly; a threshold of 0 would warn on any queue size.
                        if (!Single.TryParse(tp.Value, out mSizeWarningInGB))
                        {
                            Logger.Log(Level.Warn, "Failed to parse messageSizeWarning parameter, using default warning threshold");
                            mSizeWarningInGB = mDefaultSizeWarningInGB;
                        }
                    }
                }
            }
        }
    }
}
