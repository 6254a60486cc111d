/*
 * Reads and writes the Archive server's installed flag and install folder as values under the
 * Archive key of the shared 32-bit HKLM product path built from Router's base. Each getter opens
 * the key afresh and falls back to false or an empty string when it is missing; each setter writes
 * the value as given.
 */
using System;
using Microsoft.Win32;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;

namespace jaltaRen.BAL.Settings
{
	/// <summary>
	/// Settings for the Archive server
	/// </summary>
	public class ArchiveServer
	{
		/// <summary>
		/// Appended to Router's base path, which ends in a backslash, giving SOFTWARE\jaltaRen
		/// Software Inc\ZENVAFEN\Archive.
		/// </summary>
		private const string c_ARCHIVESERVER_REGISTRY_SUBKEY = @"Archive";
		private const string c_Installed_Subkey = @"Installed";

		/// <summary>
		/// Gets or sets whether the Archive Server is installed.
		/// </summary>
		public static bool Installed
		{
			get
			{
				bool installed = false;

				try
				{
					RegistryKey key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_ARCHIVESERVER_REGISTRY_SUBKEY);
					// A null key makes GetValue throw, and text other than True or False makes
					// Convert.ToBoolean throw; both end in the catch, so the getter reports false.
					installed = Convert.ToBoolean(key.GetValue(c_Installed_Subkey, false));
				}
				catch
				{
					Logger.Log(Level.Debug, @"exception caught while fetching ArchiveServer.Installed, returning false");
				}

				return installed;
			}
			set
			{
				RegistryKey key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_ARCHIVESERVER_REGISTRY_SUBKEY);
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
				RegistryKey key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_ARCHIVESERVER_REGISTRY_SUBKEY);
				return key == null ? string.Empty : (string) key.GetValue(@"InstallDir", string.Empty);
			}
			set
			{
				RegistryKey key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_ARCHIVESERVER_REGISTRY_SUBKEY);
				key.SetValue(@"InstallDir", value);
			}
		}
	}
}
