/*
 * Opens the main window only when the process holds the Windows Administrator role. Otherwise it
 * relaunches its own entry assembly with the shell's elevation verb and returns without showing a
 * window.
 */
#region

using System;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Logging;

#endregion

namespace GlobalAppSettingsEditor;

internal static class Program
{
	/// <summary>
	///     The main entry point for the application.
	/// </summary>
	[STAThread]
	private static void Main()
	{
		// Sets the TLS versions allowed for later connections made through
		// ServicePointManager-based networking.
		ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
		Logger.Detailed.SetupStandardLogging();
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);

		if (!IsRunningAsAdministrator())
		{
			Logger.Log(Level.Warning, "Restarting application and running as Administrator. ");
			// Restart program and run as admin
			var exeName = Assembly.GetEntryAssembly().CodeBase;
			var startInfo = new ProcessStartInfo(exeName)
			{
				UseShellExecute = true,
				Verb = "runas"
			};
			try
			{
				// If the user declines the elevation prompt, Process.Start throws; the exception
				// is logged and no window opens in either process.
				Process.Start(startInfo);
			}
			catch (Exception exception)
			{
				Logger.Log(Level.Critical, "Error running as administrator {0}", exception);
			}
		}
		else
		{
			Application.Run(new FormMain());
		}
	}

	private static bool IsRunningAsAdministrator()
	{
		var result = false;
		var currentIdentity = WindowsIdentity.GetCurrent();
		if (currentIdentity != null)
		{
			// Under UAC, a non-elevated token reports false here even for an administrator
			// account, which triggers the relaunch.
			result = new WindowsPrincipal(currentIdentity).IsInRole(WindowsBuiltInRole.Administrator);
		}
		return result;
	}
}
