/*
 * Keeps one connection string in a fixed HKLM Enterprise key, passing it through the injected
 * CryptoProvider's Encrypt on save and Decrypt on load; with a null provider it is stored and read
 * as given.
 */
using System;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Security.Cryptography;

namespace jaltaRen.BAL.Settings
{
	public class RegistryConnectionStringStorage : IConnectionStringStorage
	{
		internal const string c_ENTERPRISE_REGISTRY_SUBKEY = "Enterprise";
		internal const string cMCCConnectionString = "MCCConnectionString";

		private CryptoProvider cryptoProvider;

		public RegistryConnectionStringStorage(CryptoProvider cryptoProviderInstance)
		{
			cryptoProvider = cryptoProviderInstance;
		}

		public string LoadConnectionString()
		{
			var storedConnectionString = Convert.ToString(RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Enterprise").GetValue(cMCCConnectionString, string.Empty));
			// Empty or missing values are returned as they are, without calling Decrypt, so an
			// unset key reads as an empty string.
			return cryptoProvider == null || string.IsNullOrEmpty(storedConnectionString) ? storedConnectionString : cryptoProvider.Decrypt(storedConnectionString);
		}

		public void SaveConnectionString(string connectionString)
		{
			RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Enterprise").SetValue(cMCCConnectionString, cryptoProvider == null ? connectionString : cryptoProvider.Encrypt(connectionString));
		}
	}
}
