/*
 * Holds the registry base path that each settings class in this namespace builds on, and reads and
 * writes the shared media, logs and install folders under its Router key. Each getter reads the
 * Router key first, and when that yields null or empty it tries the same value name under the
 * 6110ZENVAFEN Common key. Read failures are swallowed, so a getter returns the value found or an
 * empty string. Setters write only to the Router key.
 */
using System.Security.Principal;
using Microsoft.Win32;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Registry;

namespace jaltaRen.BAL.Settings
{
	/// <summary>
	/// Router Settings
	/// </summary>
	public class Router
	{
		/// <summary>
		/// Ends with a backslash so subkey names can be appended directly; adding Router gives
		/// SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Router.
		/// </summary>
		internal const string c_REGISTRY_SUBKEY_BASE = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\";
		internal const string c_REGISTRY_ROUTER_SUBKEY = @"Router";
		internal const string c_INSTALLDIR = @"InstallDir";
		internal const string c_LOGSDIR = "LogsDir";
		internal const string c_MEDIADIR = "MediaDir";

		// Since all the ZENVAFEN components share these setting in the registry, it does not make
		// sense to have public non-static wrappers for these methods, since they will always
		// return the same value regardless of component instance.
		
		/// <summary>
		/// Gets or sets the media directory
		/// </summary>
		public static string MediaDir
		{
			get
			{
				string media = string.Empty;
				try
				{
					WindowsIdentity identity = WindowsIdentity.GetCurrent();
					WindowsPrincipal principal = new WindowsPrincipal(identity);
					if (principal.IsInRole(WindowsBuiltInRole.Administrator))
					{
						RegistryKey key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, c_REGISTRY_SUBKEY_BASE + c_REGISTRY_ROUTER_SUBKEY);
						media = (string)key.GetValue(c_MEDIADIR, string.Empty);
					}
					else
					{
						// Non-administrators open the key instead. If the open call gives null,
						// GetValue throws, and the outer catch returns an empty string without
						// trying the Common fallback.
						media = (string)RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, c_REGISTRY_SUBKEY_BASE + c_REGISTRY_ROUTER_SUBKEY).GetValue(c_MEDIADIR, string.Empty);
					}
					// The fallback runs only when the primary read succeeded but gave null or an
					// empty string. Its own failure is ignored and leaves media empty.
					if (string.IsNullOrEmpty(media))
					{
						try
						{
							// Try the 6110ZENVAFEN common key
							media = (string) RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, @"SOFTWARE\jaltaRen Software Inc\6110ZENVAFEN\Common").GetValue(c_MEDIADIR, string.Empty);
						}
						catch
						{
						}
					}
				}
				catch
				{
				}
				return media;
			}
			set
			{
				RegistryKey key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, c_REGISTRY_SUBKEY_BASE + c_REGISTRY_ROUTER_SUBKEY);
				key.SetValue(c_MEDIADIR, value);
			}
		}

		/// <summary>
		/// Gets or sets the logs directory
		/// </summary>
		public static string LogsDir
		{
			get
			{
				string logs = string.Empty;
				try
				{
					WindowsIdentity identity = WindowsIdentity.GetCurrent();
					WindowsPrincipal principal = new WindowsPrincipal(identity);
					if (principal.IsInRole(WindowsBuiltInRole.Administrator))
					{
						RegistryKey key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, c_REGISTRY_SUBKEY_BASE + c_REGISTRY_ROUTER_SUBKEY);
						logs = (string)key.GetValue(c_LOGSDIR, string.Empty);
					}
					else
					{
						logs = (string)RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, c_REGISTRY_SUBKEY_BASE + c_REGISTRY_ROUTER_SUBKEY).GetValue(c_LOGSDIR, string.Empty);
					}
					// This is the same two-step lookup as MediaDir, using the LogsDir value name.
					if (string.IsNullOrEmpty(logs))
					{
						try
						{
							// Try the 6110ZENVAFEN common key
							logs = (string)RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, @"SOFTWARE\jaltaRen Software Inc\6110ZENVAFEN\Common").GetValue(c_LOGSDIR, string.Empty);
						}
						catch
						{
						}
					}
				}
				catch
				{
				}
				return logs;
			}
			set
			{
				RegistryKey key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, c_REGISTRY_SUBKEY_BASE + c_REGISTRY_ROUTER_SUBKEY);
				key.SetValue(c_LOGSDIR, value);
			}
		}

		/// <summary>
		/// Gets or sets the install directory.
		/// </summary>
		public static string InstallDir
		{
			get
			{
				string installDir = string.Empty;
				try
				{
					WindowsIdentity identity = WindowsIdentity.GetCurrent();
					WindowsPrincipal principal = new WindowsPrincipal(identity);

					// Unlike the other two getters, this one always reads through OpenSubKey32Bit
					// whatever the caller's role, so a missing Router key ends in the outer catch
					// with an empty result.
					installDir = (string)RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, c_REGISTRY_SUBKEY_BASE + c_REGISTRY_ROUTER_SUBKEY).GetValue(c_INSTALLDIR, string.Empty);
					if (string.IsNullOrEmpty(installDir))
					{
						try
						{
							// Try the 6110ZENVAFEN common key
							installDir = (string)RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, @"SOFTWARE\jaltaRen Software Inc\6110ZENVAFEN\Common").GetValue(c_INSTALLDIR, string.Empty);
						}
						catch{}
					}
				}
				catch{}
				return installDir;
			}
			set
			{
				// Setters write to the Router key only, so values in the Common key are read as a
				// fallback but are not overwritten here.
				RegistryKey key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, c_REGISTRY_SUBKEY_BASE + c_REGISTRY_ROUTER_SUBKEY);
				key.SetValue(c_INSTALLDIR, value);
			}
		}
	}
}
