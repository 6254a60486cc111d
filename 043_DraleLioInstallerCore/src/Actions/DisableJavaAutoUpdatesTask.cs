/*
 * During install, writes DWORD 0 to EnableJavaUpdate under HKLM\SOFTWARE\JavaSoft\Java
 * Update\Policy through the registry manager's 32-bit call, and skips the write in uninstall mode.
 */
using System;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;

using Microsoft.Win32;

namespace DraleLio.Installer.Core.Actions
{
	public class DisableJavaAutoUpdatesTask : BaseActionTask
	{
		private IRegistryManager mRegistryManager;

		public DisableJavaAutoUpdatesTask() : this(new RegistryManager())
		{
		}

		/// <summary>
		/// Takes the registry manager so callers can substitute it; the parameterless constructor
		/// uses a new RegistryManager.
		/// </summary>
		public DisableJavaAutoUpdatesTask(IRegistryManager aRegistryManager)
		{
			mRegistryManager = aRegistryManager;
		}

		public override void Process()
		{
			Logger.Log(Level.Debug, "Started DisableJavaAutoUpdates");
			ClearErrorDetail();

			try
			{
				if (Data.GlobalData.ConfigurationData.UninstallMode)
				{
					Logger.Log(Level.Debug, "Skipping DisableJavaAutoUpdates since this is an uninstall.");
					return;
				}

                Logger.Log(Level.Debug, "Setting HKLM\\SOFTWARE\\JavaSoft\\Java Update\\Policy\\EnableJavaUpdate to 0");
                mRegistryManager.SetKeyValue32Bit(RegistryHive.LocalMachine, @"SOFTWARE\JavaSoft\Java Update\Policy", "EnableJavaUpdate", 0, RegistryValueKind.DWord);
			}
			catch (Exception ex)
			{
				mErrors.Append("Exception caught while attempting to disable java auto updates.");
				Logger.Log(Level.Fatal, "Exception caught while attempting to disable java auto updates: {0}", ex);
			}
			finally
			{
				// Runs on success, on failure and on the uninstall early return, so the error
				// detail always reflects this run's mErrors.
				ConfigureErrorDetail();
			}

			Logger.Log(Level.Debug, "Finished DisableJavaAutoUpdates");
		}

	}
}
