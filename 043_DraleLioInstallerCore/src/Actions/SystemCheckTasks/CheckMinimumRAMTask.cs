/*
 * Compares installed physical memory, rounded up to whole gigabytes, with a minimum taken from the
 * minimumram parameter or defaulting to 2GB, and records a recommendation message when memory
 * falls short. Uninstall runs skip the check, and any shortfall or failure is reported with
 * Warning severity only.
 */
#region Using Directives

#region .NET
using System;
using System.Linq;
#endregion // .NET

#region jaltaRen




#endregion
#region Project
using jaltaRen.Configuration.TaskManagement;

using Level = jaltaRen.Framework.Common.Logging.Level;
using Logger = jaltaRen.Framework.Common.Logging.Logger;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities.Wrappers;

#endregion
#endregion

namespace DraleLio.Installer.Core.Actions.SystemCheckTasks
{
	public class CheckMinimumRAMTask : BaseActionTask
	{
		public const ulong cNumberOfBytesInAGigabyte = 1024UL * 1024UL * 1024UL;

		private IComputerInfo mComputerInfo;
		private ulong mMinimumAllowedMemoryInGB = 2;

		#region Constructors

		public CheckMinimumRAMTask(IComputerInfo computerInfo)
		{
			mComputerInfo = computerInfo;
		}

		public CheckMinimumRAMTask() : this(new ComputerInfoWrapper())
		{
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Set by Process and left at its last value, so callers can read the rounded figure after
		/// the task runs.
		/// </summary>
		public ulong TotalInstalledMemoryInGB { get; set; }

		#endregion
		#region Public Members

		public override void Process()
		{
			ClearErrorDetail();
			mErrors.Clear();

			try
			{
                if (GlobalData.ConfigurationData.UninstallMode)
                    return;

				NotifyTaskProgressStatus("Starting memory checking");

				// Integer division truncates, so one is added to round up: a machine reporting
				// 7.8GB gives 7 + 1 = 8. An exact 8GB (8589934592 bytes) stays 8.
				TotalInstalledMemoryInGB = (mComputerInfo.TotalPhysicalMemory/cNumberOfBytesInAGigabyte) +
					(mComputerInfo.TotalPhysicalMemory % cNumberOfBytesInAGigabyte == 0 ? 0UL : 1UL);

				if (Parameters != null)
				{
					// Only the first minimumram entry is used, and its key is matched
					// case-sensitively. A value UInt64.Parse cannot read throws into the catch
					// below.
					var minimumRamParam =
					(from param in Parameters
					 where param.Key == "minimumram"
					 select param).FirstOrDefault();
					if (minimumRamParam != null)
						mMinimumAllowedMemoryInGB = UInt64.Parse(minimumRamParam.Value);
				}

				// Example: 7.8GB installed rounds up to 8, so a minimum of 8 passes and a minimum
				// of 9 fails.
				if (TotalInstalledMemoryInGB < mMinimumAllowedMemoryInGB)
				{
					mErrors.AppendLine(
						string.Format(
							"The amount of RAM on this system is {0}GB but the recommended amount is a minimum of {1}GB.",
							TotalInstalledMemoryInGB, mMinimumAllowedMemoryInGB));
				}

				Logger.Log(Level.Info, "Total physical memory is " + TotalInstalledMemoryInGB + "GB");
			}
			catch (Exception ex)
			{
				// Failures are logged at Info level and surfaced as a generic retry message.
				Logger.Log(Level.Info, ex);
				mErrors.AppendLine(
					"Exception caught while attempting to check the amount of RAM on this system. Please click Retry, and if the problem persists check the log for more details.");
			}
			finally
			{
				ConfigureErrorDetail(ErrorSeverity.Warning);
			}
		}

		#endregion
	}
}
