/*
 * Reads and writes the Remote server's installed flag and install folder under the Remote key of
 * the shared 32-bit HKLM product path, in the same way as ArchiveServer but with its own subkey.
 */
using System;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.Common;

namespace jaltaRen.BAL.Settings
{
	/// <summary>
	/// Settings for the Remote server
	/// </summary>
	public class RemoteServer
	{
		private const string c_REMOTESERVER_REGISTRY_SUBKEY = @"Remote";
		private const string c_Installed_Subkey = @"Installed";

		/// <summary>
		/// Gets or sets whether the Remote Server is installed.
		/// </summary>
		public static bool Installed
		{
			get
			{
				bool installed = false;

				try
				{
					RegistryKey key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_REMOTESERVER_REGISTRY_SUBKEY);
					// A null key or an unreadable value throws here, and the catch turns the
					// failure into false, so any read problem is reported as not installed.
					installed = Convert.ToBoolean(key.GetValue(c_Installed_Subkey, false));
				}
				catch (Exception)
				{
					// The log line is built and written only when Debug logging is enabled.
					if (Logger.ShouldLog(Level.Debug))
					{
						Logger.Log(Level.Debug, @"exception caught while fetching RemoteServer.Installed, returning false");
					}
				}

				return installed;
			}
			set
			{
				RegistryKey key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_REMOTESERVER_REGISTRY_SUBKEY);
				key.SetValue(c_Installed_Subkey, value);
			}
		}

		/// <summary>
		/// Gets or sets the installation directory for the server
		/// </summary>
		public static string InstallDir
		{
			get
			{
				RegistryKey key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_REMOTESERVER_REGISTRY_SUBKEY);
				// A missing key gives an empty string, while a value stored as a non-string type
				// makes the cast throw to the caller.
				return key == null ? string.Empty : (string)key.GetValue(@"InstallDir", string.Empty);
			}
			set
			{
				RegistryKey key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_REMOTESERVER_REGISTRY_SUBKEY);
				key.SetValue(@"InstallDir", value);
			}
		}
	}
}
