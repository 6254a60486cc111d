/*
 * Stores whether the Office Communications client is installed, as an Installed value under the
 * OCSClient key of the shared 32-bit HKLM product path.
 */
using System;
using Microsoft.Win32;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;

namespace jaltaRen.BAL.Settings
{
	/// <summary>
	/// Settings for Office Communications Server
	/// </summary>
	public class OCSClient
	{
		internal const string cOCSClientSubKey = @"OCSClient";

		internal const string cInstalled = @"Installed";

		/// <summary>
		/// Gets or sets whether Office Communication Server has been installed
		/// </summary>
		public static bool Installed
		{
			get
			{
				bool installed = false;

				try
				{
					RegistryKey key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + cOCSClientSubKey);
					// A missing key or a value Convert.ToBoolean cannot read throws, is logged as
					// an error, and yields false.
					installed = Convert.ToBoolean(key.GetValue(cInstalled, false));
				}
				catch (Exception)
				{
					Logger.Log(Level.Error, @"OCSClient not installed.");
				}

				return installed;
			}
			set
			{
				RegistryKey key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + cOCSClientSubKey);
				key.SetValue(cInstalled, value);
			}
		}
	}
}
