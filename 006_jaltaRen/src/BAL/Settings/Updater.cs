using System;

namespace jaltaRen.BAL.Settings
{
	/// <summary>
	/// Settings of the updater on this machine, kept as values of the HKLM "Updater" key.
	/// UpdaterType names the CheckForUpdateType (Client, Remote or Server) that 378's transfer
	/// engine asks the update service for; a value never written reads as empty.
	/// </summary>
	public class Updater
	{
		internal const string c_UPDATER_REGISTRY_SUBKEY = @"Updater";

		public static string UpdaterType
		{
			get { return Convert.ToString(Common.GetValue(c_UPDATER_REGISTRY_SUBKEY, "UpdaterType", string.Empty)); }
			set { Common.SetValue(c_UPDATER_REGISTRY_SUBKEY, "UpdaterType", value); }
		}
	}
}
